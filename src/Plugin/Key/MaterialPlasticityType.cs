namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Material plasticity choice: Plastic (0) or Brittle (1).
	/// </summary>
	public enum MaterialPlasticityType
	{
		Plastic,
		Brittle
	}
}
