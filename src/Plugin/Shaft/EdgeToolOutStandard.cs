namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Five tool outlet standards, from GOST14775 (0) through GOST10549 (4).
	/// </summary>
	public enum EdgeToolOutStandard
	{
		GOST14775,
		GOST8820,
		DIN509,
		OST1_11144,
		GOST10549
	}
}
