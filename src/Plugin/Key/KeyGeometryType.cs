namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Key geometry kinds Parallel, Woodruff and Whitney, with ordinals 0 to 2.
	/// </summary>
	public enum KeyGeometryType
	{
		Parallel,
		Woodruff,
		Whitney
	}
}
