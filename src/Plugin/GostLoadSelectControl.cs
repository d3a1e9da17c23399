/*
 * A select control over the TypeGostLoadOnObject values that shows each value by its description
 * text under a load-type label.
 */
using TFlex.Gears.Plugin.Mechanism;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    class GostLoadSelectControl : EnumSelectControl<TypeGostLoadOnObject>
    {
        public GostLoadSelectControl()
            : base(v => v.GetDescription())
        {
            Label = Resources.IDS_LoadType;
        }
    }
}
