namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Woodruff key series: Series1 (0) or Series2 (1).
	/// </summary>
	public enum WoodruffKeyTypeSeries
	{
		Series1,
		Series2
	}
}
