/*
 * Names four wheel settings tabs, with Construction at ordinal zero.
 */
namespace TFlex.Gears.Plugin.Wheel
{
    public enum UniversalSettingsTab
    {
        Construction,
        Connection,
        PatternTaper,
        Weilding
    }
}
