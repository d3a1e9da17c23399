namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// DIN509 stress option: Normal (0) or HighLoad (1).
	/// </summary>
	public enum StressOptionDIN509
	{
		Normal, 
		HighLoad 
	}
}
