/*
 * Creates a worm gearing whose pair is first built by the base command and then switched to
 * globoid, with input by centre distance and reference diameter. Russian-version instances also
 * get GOST-based defaults.
 */
using TFlex.Model;
using TFlex.Gears.Worm;

namespace TFlex.Gears.Plugin.Worm
{
    class CreateGloboidWormGearingCommand : CreateWormGearingCommand
    {
        public override int ID
        {
            get
            {
                return 111;
            }
        }

        public CreateGloboidWormGearingCommand(LorroRex gearsPlugin, Document document)
            : base(gearsPlugin, document)
        {
        }

        protected override WormGearPair CreateNewObject()
        {
            // Base defaults come first, so the settings below override them.
            WormGearPair newObject = base.CreateNewObject();

            newObject.Input.GeometryInput.CylindricalOrGloboid = WormType.Globoid;
            
            newObject.Input.MainParamsInput.InputType =
                BasicRelativeParametersInputType.ByCentereDistanceAndReferenceDiameter;

            // Outside this branch, the base command's defaults remain.
            if (LorroRex.CurrentInstance.IsRussianVersion)
            {
                newObject.Input.StandardizedInput.PressureAngle.Value = 25;
                newObject.Input.AccuracyInput.AccuracyStandard = AccuracyStandard.Gost16502;

                newObject.Input.StandardControllInput.Standard = StandardParametersType.GloboidGost;
            }

            // This is set whatever the version.
            newObject.Input.StrengthInput.Standard = WormStrengthStandard.AGMA6135A02;
            return newObject;
        }
    }
}
