using TFlex.Gears.Plugin.Properties;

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
        public ShaftGearRelationSelect() : base(ShaftNames.GetDescription) =>
            Label = Resources.IDS_Shaft_Geometry_DesignMode;
    }
}
