namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Tooth use: Gearing (0) or Spline (1).
	/// </summary>
	public enum ToothUseType
	{
		Gearing,
		Spline
	}
}
