namespace TFlex.Gears.Plugin.RollingBearing
{
	/// <summary>
	/// Separator type: Stamped (0) or Massive (1).
	/// </summary>
	public enum SeparatorType
	{
		Stamped,
		Massive
	}
}
