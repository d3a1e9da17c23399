/*
 * Edit mode that always reports the gear is not a full gear.
 */
namespace TFlex.Gears.Plugin
{
	internal class SingleGearEditMode : IGearEditMode
	{
		public bool IsFullGear()
		{
			return false;
		}
	}
}
