namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Three methods for the difference between the shaft and hub active lengths: DIN6892, equal
	/// lengths or independent lengths.
	/// </summary>
	public enum MethodOfCalculationDifferenceOfShaftAndHubActiveLengths
	{
		DIN6892,
		EqualLengths,
		IndependentLengths
	}
}
