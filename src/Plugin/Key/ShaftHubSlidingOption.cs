namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Shaft and hub sliding option: Disabled (the default 0), DIN6892 or Recalculated.
	/// </summary>
	public enum ShaftHubSlidingOption
	{
		Disabled,
		DIN6892,
		Recalculated
	}
}
