/*
 * Holds three settable prototype paths: one for the key, one for each keyway.
 */
namespace TFlex.Gears.Plugin.ProxyObjects
{
    internal class KeyAssemblyPaths
    {
        internal PrototypePath Key { get; set; }

        internal PrototypePath ShaftKeyway { get; set; }
        
        internal PrototypePath HubKeyway { get; set; }
    }
}
