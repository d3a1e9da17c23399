namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Strength result plane: XY, XZ or Summed, with ordinals 0 to 2.
	/// </summary>
	public enum StrengthResultPlane
	{
		XY,
		XZ,
		Summed
	}
}
