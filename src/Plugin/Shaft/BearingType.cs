namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Bearing types for shafts; BallBearing is the only member and has the value 0.
	/// </summary>
	public enum BearingType
	{
		BallBearing
	}
}
