namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Four driving machine load kinds, with the same names and order as the driven machine kinds.
	/// </summary>
	public enum TypeOfLoadOfDrivingMachine
	{
		Uniform,
		LightShocks,
		ModerateShocks,
		HeavyShocks
	}
}
