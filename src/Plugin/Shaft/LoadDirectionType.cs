namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Load direction: Neutral, Input, Output or Merge, with ordinals 0 to 3.
	/// </summary>
	public enum LoadDirectionType
	{
		Neutral,
		Input,
		Output,
		Merge
	}
}
