namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Internal dimension tabs: step body, left edge, right edge and modification.
	/// </summary>
	internal enum DimensionTabs
	{
		StepBody,
		LeftEdge,
		RightEdge,
		Modification
	}
}
