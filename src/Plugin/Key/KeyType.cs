namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Five key types; StandardForKeyAssembly multiplies these ordinals by 100 to set the start of
	/// each of its groups.
	/// </summary>
	public enum KeyType
	{
		Parallel,
		Woodruff,
		Taper,
		Tangential,
		Cylindrical
	}
}
