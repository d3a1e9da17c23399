namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Edited edge: Left (0) or Right (1).
	/// </summary>
	public enum EditedEdge
	{
		Left,
		Right
	}
}
