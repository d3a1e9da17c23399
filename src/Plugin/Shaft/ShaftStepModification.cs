namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Step modifications: None (0), three gear kinds, Spline, Key and Fit; Key is 5 here but 2 in
	/// ShaftModification.
	/// </summary>
	public enum ShaftStepModification
	{
		None,
		CylinderGear,
		BevelGear,
		WormGear,
		Spline,
		Key,
		Fit,
	}
}
