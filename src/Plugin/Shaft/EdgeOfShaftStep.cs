namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Shaft step edge: Start (0) or End (1).
	/// </summary>
	public enum EdgeOfShaftStep
	{
		Start,
		End
	}
}
