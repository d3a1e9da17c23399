namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Cone side: Left (0) or Right (1).
	/// </summary>
	public enum ConeSide
	{
		Left,
		Right
	}
}
