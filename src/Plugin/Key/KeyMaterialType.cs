namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Six key material kinds, from RawSteel (0) to CastSteel (5).
	/// </summary>
	public enum KeyMaterialType
	{
		RawSteel,
		BrightSteel,
		QuenchedSteel,
		CarburizedSteel,
		DuctileIron,
		CastSteel
	}
}
