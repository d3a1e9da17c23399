namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Six shaft material kinds, from RawSteel (0) through FlakeGraphiteIron (5).
	/// </summary>
	public enum ShaftMaterialType
	{
		RawSteel,
		QuenchedSteel,
		CarburizedSteel,
		DuctileIron,
		CastSteel,
		FlakeGraphiteIron
	}
}
