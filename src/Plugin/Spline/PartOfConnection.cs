/*
 * Part of a spline connection: the shaft, the hub, or both together.
 */
namespace TFlex.Gears.Plugin.Spline
{
    public enum PartOfConnection
    {
        Shaft,   // 0 - SHAFTANDHUB_DPRESETWIZ_ENTITY1_2
        Hub,     // 1 - SHAFTANDHUB_DPRESETWIZ_ENTITY_1
        ShaftAndHub // 2 - SHAFTANDHUB_DPRESETWIZ_BOTH_2
    }
}
