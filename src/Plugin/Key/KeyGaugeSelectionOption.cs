namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Internal gauge selection choices: all gauges, an exact gauge, or gauges not bigger than
	/// nominal.
	/// </summary>
	internal enum KeyGaugeSelectionOption
	{
		AllGauges,
		ExactGauge,
		NotBiggerThanNominalGauge
	}
}
