using TFlex.Gears.Plugin.Properties;
using static TFlex.Gears.Plugin.Shaft.ShaftNames;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Gets or sets value for design relation
    /// </summary>
    internal class ShaftGearRelationSelect : EnumSelectControl<ShaftGearRelations>
    {
        /// <summary>
        /// Selector for the design mode relating a shaft to a gear.
        /// </summary>
        public ShaftGearRelationSelect() : base(GetDescription) =>
            Label = Resources.IDS_Shaft_Geometry_DesignMode;
    }
}
