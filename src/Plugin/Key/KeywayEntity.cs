namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Part that carries a keyway: Shaft (0) or Hub (1).
	/// </summary>
	public enum KeywayEntity
	{
		Shaft,
		Hub
	}
}
