namespace TFlex.Gears.Plugin.KeyJoints
{
	/// <summary>
	/// Key positioning source: none, a native command LCS, or a plugin entity LCS.
	/// </summary>
	public enum KeyPositioningType
	{
		None,
		UsingNativeCommandLCS,
		UsingPluginEntityLCS
	}
}
