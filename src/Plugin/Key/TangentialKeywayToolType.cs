/*
 * Tangential keyway cutter: EndmillCutter (0) or FaceCutter (1).
 */
namespace TFlex.Gears.Plugin.Key
{
	public enum TangentialKeywayToolType
	{
		EndmillCutter,
		FaceCutter
	}
}
