namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Two versions of the DIN6892 standard, with ordinals 0 and 1.
	/// </summary>
	public enum VersionOfStandard
	{
		DIN6892_1998,
		DIN6892_2012
	}
}
