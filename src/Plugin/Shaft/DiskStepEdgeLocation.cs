namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Disk step edge places: a groove or a rim, on the outer or the inner diameter.
	/// </summary>
	public enum DiskStepEdgeLocation
	{
		OuterDiameterGroove,
		InnerDiameterGroove,
		OuterDiameterRim,
		InnerDiameterRim
	}
}
