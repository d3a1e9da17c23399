/*
 * Surface pressure kind: Equivalent (0) or Maximum (1).
 */
namespace TFlex.Gears.Plugin.Key
{
	public enum SurfacePressureType
	{
		Equivalent,
		Maximum
	}
}
