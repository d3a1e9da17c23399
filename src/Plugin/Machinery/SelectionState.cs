namespace TFlex.Gears.Plugin.Machinery
{
	/// <summary>
	/// Internal selection states, from SelectionNotAllowed (0) through PauseDispose (3).
	/// </summary>
	internal enum SelectionState
	{
		SelectionNotAllowed,
		NoSelectionObject,
		HoverOnSelectionObject,
		PauseDispose,
	}
}
