namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// DIN construction types TypeE to TypeH, with ordinals 0 to 3.
	/// </summary>
	public enum DINConstructionType
	{
		TypeE,
		TypeF,
		TypeG,
		TypeH
	}
}
