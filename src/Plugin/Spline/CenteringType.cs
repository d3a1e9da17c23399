/*
 * Spline centering: by the outer diameter, the tooth sides or the internal diameter.
 */
namespace TFlex.Gears.Plugin.Spline
{
	public enum CenteringType
	{
		OuterDiameter,
		ToothSides,
		InternalDiameter
	}
}
