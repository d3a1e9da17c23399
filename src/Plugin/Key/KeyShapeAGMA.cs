namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// AGMA key shapes: Square (0) or Rectangular (1).
	/// </summary>
	public enum KeyShapeAGMA
	{
		Square,
		Rectangular
	}
}
