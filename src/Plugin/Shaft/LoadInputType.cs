namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Load input: Pointed (0) or Continious (1).
	/// </summary>
	public enum LoadInputType
	{
		Pointed,
		Continious
	}
}
