/*
 * Declares one method that returns an offset from the base LCS as a double.
 */
namespace TFlex.Gears.Plugin.Shaft
{
	interface IGetMainLocation
	{
		double GetOffsetFromBaseLCS();
	}
}
