namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Four driven machine load kinds, from Uniform (0) to HeavyShocks (3).
	/// </summary>
	public enum TypeOfLoadOfDrivenMachine
	{
		Uniform,
		LightShocks,
		ModerateShocks,
		HeavyShocks
	}
}
