namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Three load positions, Hinten, Mitte and Vorn, with ordinals 0, 1 and 2; Spline HubLoadSide
	/// uses the same names in the same order.
	/// </summary>
	public enum LoadPosition
	{
		Hinten,
		Mitte,
		Vorn
	}
}
