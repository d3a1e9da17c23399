/*
 * Sets the pinion and gear parent descriptors that a bevel pair uses for plugin binding.
 */
namespace TFlex.Gears.Plugin.Bevel
{
    using TFlex.Gears.Plugin.SplineJoints;

    public class BevelGearingOnPluginBinding : GearingOnPluginBinding
    {
        public BevelGearingOnPluginBinding()
        {
            // The deletion descriptors repeat the pinion and gear values.
            PinionParent = new ParentInformation(0, 4); 
            GearParent = new ParentInformation(1, 4);
            PinionParentToDelete = new ParentInformation(0, 4);
            GearParentToDelete = new ParentInformation(1, 4);
        }
    }


}
