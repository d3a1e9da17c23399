namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Ten shaft input states, from Default (0) through Fit (9).
	/// </summary>
	public enum InputState
	{
		Default,
		GearSelection,
		ShaftBinding,
		StepStartPoint,
		StepEndPoint,
		Bevel,
		Worm,
		Spline,
		Key,
		Fit
	}
}
