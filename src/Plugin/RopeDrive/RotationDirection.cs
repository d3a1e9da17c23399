namespace TFlex.Gears.Plugin.RopeDrive
{
	/// <summary>
	/// Rotation direction: ClockWise (0) or CountClockWise (1).
	/// </summary>
	public enum RotationDirection
	{
		ClockWise,
		CountClockWise
	}
}
