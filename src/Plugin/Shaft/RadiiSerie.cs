namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Radii series: First is set explicitly to 0 and Second is 1.
	/// </summary>
	public enum RadiiSerie
	{
		First = 0,
		Second
	}
}
