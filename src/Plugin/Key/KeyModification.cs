namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Internal two-way key modification: Left is 0 and Right is 1.
	/// </summary>
	internal enum KeyModification
	{
		Left,
		Right
	}
}
