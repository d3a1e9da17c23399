namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Load plane: XY (0), XZ (1) or Angle (2).
	/// </summary>
	public enum LoadPlane
	{
		XY,
		XZ,
		Angle
	}
}
