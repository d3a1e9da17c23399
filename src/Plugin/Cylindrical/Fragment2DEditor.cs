/*
 * Edits a 2D gear fragment for one side of a cylindrical pair. It runs the base parameter setup
 * first. When that succeeds and gear data is present, it hands the fragment document to an
 * Elements2DChanger built for the pinion or the gear.
 */
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin.Cylindrical
{
    internal class Fragment2DEditor : BaseGearFragmentEditor
    {
        GearPair gearPair;
        bool isPinion;
        GearData gearData;

        public Fragment2DEditor(PrototypePath path, GearPair gearPair, bool isPinion, GearData gearData)
            : base(path)
        {
            this.gearPair = gearPair;
            this.isPinion = isPinion;
            this.gearData = gearData;
        }

        protected override bool SetElementsParameters()
        {
            if (!base.SetElementsParameters() || gearData == null)
                return false;

            // AlertOnFail is turned off here, and the success of SetElements is passed back as
            // this method's result.
            var elementsChanger = new Elements2DChanger(gearPair, isPinion ? ToothType.Pinion : ToothType.Gear) { AlertOnFail = false };
            return elementsChanger.SetElements(FragmentDocument, gearData);
        }
    }
}
