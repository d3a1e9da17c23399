/*
 * Edits the prototype documents of a bearing's dummy and rings by finding operations tagged with
 * fixed attribute names and writing calculated values into them. Each generator's
 * SetElementsParameters runs the base step first, then edits the section paths, then the
 * operations. It returns false at the first step that fails, so later steps are skipped when a
 * tagged object is missing. The ring generator also drives two subtract operations, a rotation and
 * an extrusion, setting their sizes, an X offset and whether they are suppressed.
 */
using JetBrains.Annotations;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.RollingBearing
{
    internal class RollingBearingDummyGenerator : BaseGenerator
    {
        /// <summary>
        /// Holds only the parameters, taken from the item in the constructor; the item's prototype
        /// path goes to the base class.
        /// </summary>
        [NotNull] private readonly RotationEntityOutParameters _input;
        private const string PathAttributeName = "TFGearPlugin_RollingBearingDummyPrototype_RotationEntitySectionPathway";
        private const string RotationAttributeName = "TFGearPlugin_RollingBearingDummyPrototype_RotationOper";
        
        public RollingBearingDummyGenerator(
            [NotNull] RollingBearingGeneratorInput.RollingBearingDummy input) : base(input.PrototypeSourcePath)
        {
            _input = input.Input;
        }
        
        protected override bool SetElementsParameters()
        {
            if (!base.SetElementsParameters())
            {
                return false;
            }

            if (!EditPath(PathAttributeName, _input.RotationEntitySections))
            {
                return false;
            }

            if (!EditRotation())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fails when no Rotation carries the attribute; otherwise it sets the angle and start
        /// angle from the section rotation values.
        /// </summary>
        private bool EditRotation()
        {
            var rotation = FragmentDocument.GetObjectByAttribute<Rotation>(RotationAttributeName);
            if (rotation == null)
            {
                return false;
            }

            rotation.Angle = new Parameter(_input.RotationEntitySectionRotationAngleValue);
            rotation.StartAngle = new Parameter(_input.RotationEntitySectionRotationStartAngle);
            return true;
        }
    }

    internal class RingGenerator : BaseGenerator
    {
        [NotNull] private readonly RotationEntityOutParameters _input;
        private const string PathAttributeName = "TFGearPlugin_RingPrototype_RotationEntitySectionPathway";
        private const string RotationAttributeName = "TFGearPlugin_RingPrototype_RotationOper";
        
        /// <summary>
        /// The subtract paths and operations in the ring prototype are looked up by these names.
        /// </summary>
        [NotNull] private const string PathRotationSubtractAttributeName = "TFGearPlugin_RollingBodyPrototype_SubtractRotationEntitySectionPathway";
        private const string RotationSubtractAttributeName = "TFGearPlugin_RollingBodyPrototype_SubtractRotationOper";
        private const string PathExtrusionSubtractAttributeName = "TFGearPlugin_RollingBodyPrototype_SubtractExtrusionEntitySectionPathway";
        private const string ExtrusionSubtractAttributeName = "TFGearPlugin_RollingBodyPrototype_SubtractExtrusionOper";

        public RingGenerator(
            [NotNull] RollingBearingGeneratorInput.Ring input) : base(input.PrototypeSourcePath)
        {
            _input = input.Input;
        }

        /// <summary>
        /// Order: the base parameters, the three section paths, the main rotation, the two subtract
        /// operations, and then their placement in EditTranspose.
        /// </summary>
        protected override bool SetElementsParameters()
        {
            if (!base.SetElementsParameters())
            {
                return false;
            }

            if (!EditPath(PathAttributeName, _input.RotationEntitySections))
            {
                return false;
            }
            
            if (!EditPath(PathRotationSubtractAttributeName, _input.RotationSubtractEntitySections))
            {
                return false;
            }
            
            if (!EditPath(PathExtrusionSubtractAttributeName, _input.ExtrusionSubtractEntitySections))
            {
                return false;
            }

            if (!EditRotation())
            {
                return false;
            }

            if (!EditSubtractRotation())
            {
                return false;
            }

            if (!EditSubtractExtrusion())
            {
                return false;
            }

            if (!EditTranspose())
            {
                return false;
            }

            return true;
        }

        private bool EditRotation()
        {
            var rotation = FragmentDocument.GetObjectByAttribute<Rotation>(RotationAttributeName);
            if (rotation == null)
            {
                return false;
            }
            
            rotation.Angle = new Parameter(_input.RotationEntitySectionRotationAngleValue);
            rotation.StartAngle = new Parameter(_input.RotationEntitySectionRotationStartAngle);
            return true;
        }
        
        /// <summary>
        /// The subtract rotation takes the same angle and start angle as the main rotation, so both
        /// sweep the same range.
        /// </summary>
        private bool EditSubtractRotation()
        {
            var rotation = FragmentDocument.GetObjectByAttribute<Rotation>(RotationSubtractAttributeName);
            if (rotation == null)
            {
                return false;
            }
            
            rotation.Angle = new Parameter(_input.RotationEntitySectionRotationAngleValue);
            rotation.StartAngle = new Parameter(_input.RotationEntitySectionRotationStartAngle);
            return true;
        }
        
        /// <summary>
        /// Only the forward length is set, from the extrusion section value.
        /// </summary>
        private bool EditSubtractExtrusion()
        {
            var extrusion = FragmentDocument.GetObjectByAttribute<ThickenExtrusion>(ExtrusionSubtractAttributeName);
            if (extrusion == null)
            {
                return false;
            }
            
            extrusion.ForwardLength = new Parameter(_input.ExtrusionEntitySectionExtrusionValue);
            return true;
        }
        
        /// <summary>
        /// Replaces any base transformations on each subtract operation with a single move along X,
        /// and suppresses the operation when the input marks it hidden. Example: an offset of 5
        /// with hidden false moves the subtract rotation 5 along X and leaves it active.
        /// </summary>
        protected bool EditTranspose()
        {
            // The Rotation is fetched again and held as an Operation, so the same variable and
            // steps can then serve the ThickenExtrusion.
            Operation operation = FragmentDocument.GetObjectByAttribute<Rotation>(RotationSubtractAttributeName);
            if (operation == null)
            {
                return false;
            }
            operation.Transformations.DeleteAllBaseTransfGroups();
            operation.Transformations.AddBaseTransfGroup().AddMoveTransf(TransformationCoordinate.X, _input.RotationEntitySectionXOffsetValue);
            operation.Suppression = _input.IsRotationSubtractEntityHidden;
            
            // If the extrusion is missing, the method returns false after the rotation has already
            // been changed.
            operation = FragmentDocument.GetObjectByAttribute<ThickenExtrusion>(ExtrusionSubtractAttributeName);
            if (operation == null)
            {
                return false;
            }
            operation.Transformations.DeleteAllBaseTransfGroups();
            operation.Transformations.AddBaseTransfGroup().AddMoveTransf(TransformationCoordinate.X, _input.ExtrusionEntitySectionXOffsetValue);
            operation.Suppression = _input.IsExtrusionSubtractEntityHidden;
            return true;
        }
    }
}
