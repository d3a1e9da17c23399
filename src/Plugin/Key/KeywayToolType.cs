namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Four keyway cutter choices: an endmill or a face cutter, each with or without wayout.
	/// </summary>
	public enum KeywayToolType
	{
		EndmillCutterWithoutWayout,
		EndmillCutterWithWayout,
		FaceCutterWithoutWayout,
		FaceCutterWithWayout
	}
}
