/*
 * Fits a hub prototype fragment to computed rotation data. SetElementsParameters runs the base
 * setup and rewrites the main and subtract section paths from the input sections. It then sets
 * angle and start angle on both rotation operations, stopping at the first failure.
 */
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Wheel
{
    class HubGenerator : BaseGenerator
    {
        private readonly RotationEntityOutParameters _input;
        const string PathAttributeName = "TFGearPlugin_HubPrototype_RotationEntitySectionPathway";
        const string RotationAttributeName = "TFGearPlugin_HubPrototype_RotationOper";


        const string PathSubtractAttributeName = "TFGearPlugin_HubPrototype_SubtractRotationEntitySectionPathway";
        const string RotationSubtractAttributeName = "TFGearPlugin_HubPrototype_SubtractRotationOper";
        const string ExternalBodySubtractBooleanAttributeName = "TFGearPlugin_HubPrototype_ExternalBodySubtractBoolean";

        public HubGenerator(GeneratorInput.Hub input) : base(input.PrototypeSourcePath)
        {
            _input = input.Input;
        }

        /// <summary>
        /// Both paths are edited before either rotation, and a missing path or rotation makes the
        /// call return false without touching later objects.
        /// </summary>
        protected override bool SetElementsParameters()
        {
            if (!base.SetElementsParameters())
                return false;
            if (!EditPath(PathAttributeName, _input.RotationEntitySections))
                return false;
            if (!EditPath(PathSubtractAttributeName, _input.RotationSubtractEntitySections))
                return false;
            if (!EditRotation())
                return false;
            if (!EditSubtractRotation())
                return false;
            return true;
        }
        /// <summary>
        /// Returns false if no Rotation carries the attribute; otherwise angle and start angle are
        /// copied from the input.
        /// </summary>
        private bool EditRotation()
        {
            var rotation = FragmentDocument.GetObjectByAttribute<Rotation>(RotationAttributeName);
            if (rotation == null)
                return false;
            rotation.Angle = new TFlex.Model.Parameter(_input.RotationEntitySectionRotationAngleValue);
            rotation.StartAngle = new TFlex.Model.Parameter(_input.RotationEntitySectionRotationStartAngle);
            return true;
        }
        private bool EditSubtractRotation()
        {
            var rotation = FragmentDocument.GetObjectByAttribute<Rotation>(RotationSubtractAttributeName);
            if (rotation == null)
                return false;
            // The subtract rotation takes the same angle and start angle values as the main
            // rotation, so both bodies sweep the same arc.
            rotation.Angle = new TFlex.Model.Parameter(_input.RotationEntitySectionRotationAngleValue);
            rotation.StartAngle = new TFlex.Model.Parameter(_input.RotationEntitySectionRotationStartAngle);
            return true;
        }
    }
}
