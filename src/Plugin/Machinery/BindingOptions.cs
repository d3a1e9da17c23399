namespace TFlex.Gears.Plugin.Machinery
{
	/// <summary>
	/// Binding point: the left edge (0), the center (1) or the right edge (2).
	/// </summary>
	public enum BindingOptions
	{
		ToLeftEdge,
		ToCenter,
		ToRightEdge
	}
}
