namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Key gauge search scope: the exact shaft diameter, exact and smaller gauges, or all gauges.
	/// </summary>
	public enum TypeOfKeyGaugeSearch
	{
		UseExactShaftDiameter,
		FindExactAndSmallerGauges,
		FindAll
	}
}
