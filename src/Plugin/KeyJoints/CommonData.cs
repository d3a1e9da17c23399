/*
 * String tags put on dialog tabs, so that code can find or select a tab by comparing its Tag.
 */
namespace TFlex.Gears.Plugin.KeyJoints
{
	static class CommonData
	{
		public readonly static string AssemblyTabTag = "Connection";
		public readonly static string KeyTabTag = "Key";
		public readonly static string ShaftTabTag = "Shaft";
		public readonly static string HubTabTag = "Hub";
	}
}
