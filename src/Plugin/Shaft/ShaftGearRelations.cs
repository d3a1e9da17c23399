namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Binding direction between a shaft and a gear, with ordinals 0 and 1.
	/// </summary>
	public enum ShaftGearRelations
	{
		BindShaftToGear,
		BindGearToShaft
	}
}
