namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Leading entity for a key: None, or a native or plugin shaft or hub; None is 0 and the
	/// default value.
	/// </summary>
	public enum KeyLeadingEntity
	{
		None,
		NativeShaft,
		NativeHub,
		PluginShaft,
		PluginHub,
	}
}
