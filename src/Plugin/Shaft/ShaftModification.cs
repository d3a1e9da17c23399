namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Shaft modifications: None (the default 0), Spline, Key, Gear, Flat and Thread.
	/// </summary>
	public enum ShaftModification
	{
		None,
		Spline,
		Key,
		Gear,
		Flat,
		Thread
	}
}
