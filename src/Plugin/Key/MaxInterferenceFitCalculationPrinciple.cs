namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Basis for the maximum interference fit: the current fit or the maximum possible fit.
	/// </summary>
	public enum MaxInterferenceFitCalculationPrinciple
	{
		UsingCurrentFit,
		UsingMaxPossibleFit
	}
}
