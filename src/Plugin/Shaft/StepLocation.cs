namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Step location: External (0) or Internal (1).
	/// </summary>
	public enum StepLocation
	{
		External,
		Internal
	}
}
