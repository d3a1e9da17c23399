namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Keyways to create: the shaft keyway only, the hub keyway only, or Both.
	/// </summary>
	public enum KeywaysToCreate
	{
		ShaftKeyway,
		HubKeyway,
		Both
	}
}
