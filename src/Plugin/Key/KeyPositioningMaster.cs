namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Positioning master for a key: None (the default 0), Shaft or Hub.
	/// </summary>
	public enum KeyPositioningMaster
	{
		None,
		Shaft,
		Hub
	}
}
