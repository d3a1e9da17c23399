

/*
 * Carries a bevel binding type and gear offsets as two settable properties.
 */
namespace TFlex.Gears.Plugin
{
    internal class BevelBindingInfo
    {
        public BevelBindingType BindingType { get; set; }
        public TFlex.Gears.Plugin.Bevel.GearOffsets GearOffsets { get; set; }
    }
}
