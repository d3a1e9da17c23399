namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Continuous load extent: FullLoad (0) or SpecificLoad (1).
	/// </summary>
	public enum ContiniousLoadType
	{
		FullLoad,
		SpecificLoad
	}
}
