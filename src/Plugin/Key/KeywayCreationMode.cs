namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Four keyway creation modes; None is first, so it is 0 and the default value.
	/// </summary>
	public enum KeywayCreationMode
	{
		None,
		UsingNativeCommand,
		Subcommand,
		OnPluginDetail
	}
}
