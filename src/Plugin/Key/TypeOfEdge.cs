namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Internal edge kinds Line, Circle and Ellipse, with ordinals 0 to 2.
	/// </summary>
	internal enum TypeOfEdge
	{
		Line,
		Circle,
		Ellipse
	}
}
