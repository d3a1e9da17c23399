namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Shaft chamfer input: by length and angle (0) or by offsets (1).
	/// </summary>
	public enum ChamferOptions
	{
		ByLenghtAndAngle,
		ByOffsets
	}
}
