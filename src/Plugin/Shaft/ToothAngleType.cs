namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Tooth angle: Straight (0) or Helix (1).
	/// </summary>
	public enum ToothAngleType
	{
		Straight,
		Helix
	}
}
