/*
 * Tolerances are shown either as Deviations (0) or as Limits (1).
 */
namespace TFlex.Gears.Plugin.Key
{
	public enum ToleranceViewingMode
	{
		Deviations,
		Limits
	}
}
