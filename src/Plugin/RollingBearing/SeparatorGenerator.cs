/*
 * Builds the separator by editing a prototype fragment. It sets three section paths, the angles of
 * the main and subtracting rotations, and the depth of the subtracting extrusion. It then places
 * the subtracting rotation and spreads copies of it evenly around the axis. SetElementsParameters
 * runs these steps in order and stops at the first failure, so a prototype missing any tagged
 * path, rotation or extrusion leaves the later steps undone. The extrusion is placed once, without
 * copies, after the rotation copies are made.
 */
namespace TFlex.Gears.Plugin.RollingBearing
{
    using System.Linq;
    using TFlex.Gears.Plugin.Connector.RollingBearing;
    using TFlex.Gears.Plugin.Wheel;
    using TFlex.Model;
    using TFlex.Model.Model3D;

    internal class SeparatorGenerator : BaseGenerator
    {
        private PointsLCS RotationAxisLCS;

        private const string PathAttributeName = "TFGearPlugin_SeparatorPrototype_RotationEntitySectionPathway";
        private const string RotationAttributeName = "TFGearPlugin_SeparatorPrototype_RotationOper";

        private const string PathRotationSubtractAttributeName = "TFGearPlugin_SeparatorPrototype_SubtractRotationEntitySectionPathway";
        private const string RotationSubtractAttributeName = "TFGearPlugin_SeparatorPrototype_SubtractRotationOper";

        private const string PathExtrusionSubtractAttributeName = "TFGearPlugin_SeparatorPrototype_SubtractExtrusionEntitySectionPathway";
        private const string ExtrusionSubtractAttributeName = "TFGearPlugin_SeparatorPrototype_SubtractExtrusionOper";

        private const string MainLCSAttribName = "TFlexGearPlugin_SeparatorPrototypeMainLCS";

        private readonly SeparatorEntityOutParameters _input;

        public SeparatorGenerator(RollingBearingGeneratorInput.Separator input) : base(input.PrototypeSourcePath)
        {
            _input = input.Input;
        }

        protected override bool SetElementsParameters()
        {
            if (!base.SetElementsParameters())
                return false;

            if (!EditPath(PathAttributeName, _input.RotationEntitySections))
                return false;

            if (!EditPath(PathRotationSubtractAttributeName, _input.RotationSubtractEntitySections))
                return false;

            if (!EditPath(PathExtrusionSubtractAttributeName, _input.ExtrusionSubtractEntitySections))
                return false;

            if (!EditRotation())
                return false;

            if (!EditSubtractRotation())
                return false;

            if (!EditSubtractExtrusion())
                return false;

            if (!EditTranspose())
                return false;

            return true;
        }

        private bool EditRotation()
        {
            var rotation = FragmentDocument.GetObjectByAttribute<Rotation>(RotationAttributeName);
            if (rotation == null)
                return false;

            rotation.Angle = new Parameter(_input.RotationEntitySectionRotationAngleValue);
            rotation.StartAngle = new Parameter(_input.RotationEntitySectionRotationStartAngle);

            return true;
        }

        /// <summary>
        /// Uses the same angle and start angle as the main rotation, so the subtracting revolve
        /// always spans the same arc.
        /// </summary>
        private bool EditSubtractRotation()
        {
            var rotation = FragmentDocument.GetObjectByAttribute<Rotation>(RotationSubtractAttributeName);
            if (rotation == null)
                return false;

            rotation.Angle = new Parameter(_input.RotationEntitySectionRotationAngleValue);
            rotation.StartAngle = new Parameter(_input.RotationEntitySectionRotationStartAngle);

            return true;
        }

        /// <summary>
        /// Only the forward length is set from the input; the prototype's other extrusion settings
        /// stay as they are.
        /// </summary>
        private bool EditSubtractExtrusion()
        {
            var extrusion = FragmentDocument.GetObjectByAttribute<ThickenExtrusion>(ExtrusionSubtractAttributeName);
            if (extrusion == null)
                return false;

            extrusion.ForwardLength = new Parameter(_input.ExtrusionEntitySectionExtrusionValue);

            return true;
        }



        protected bool EditTranspose()
        {
            // Removes every 3D LCS except the main one, so targets from an earlier run don't
            // remain when the copies are made again.
            bool DeleteCopies()
            {
                var mainLCS = FragmentDocument.GetObjectByAttribute<TFlex.Model.Model3D.PointsLCS>(MainLCSAttribName);
                var copiesToDelete = new ObjectArray();

                foreach (var item in FragmentDocument.GetObjects().Where(it => it.GroupType == TFlex.Model.ObjectType.LCS_3D))
                {
                    if (item != mainLCS)
                    {
                        copiesToDelete.Add(item);
                    }
                }

                return FragmentDocument.DeleteObjects(copiesToDelete, new DeleteOptions(true));
            }

            // Unlike in the rolling body generator, the object moved and copied here is the
            // subtracting rotation itself, not a body's top operation.
            var transposedBody = FragmentDocument.GetObjectByAttribute<Rotation>(RotationSubtractAttributeName);
            if (transposedBody == null)
                return false;
            // Replaces all transformation groups with one that moves along axis 0, moves along
            // axis 2 and turns about axis 1, so repeated runs don't stack offsets on top of each
            // other.
            transposedBody.Transformations.DeleteAllBaseTransfGroups();
            var group = transposedBody.Transformations.AddBaseTransfGroup();
            group.AddMoveTransf(0, _input.RotationEntitySectionXOffsetValue);
            group.AddMoveTransf(2, _input.RotationEntitySectionZOffsetValue);
            group.AddRotateTransf(1, _input.RotationEntitySectionYRotateValue);
            // The hidden flag is cast straight to Suppression, so its underlying value decides
            // whether the subtracting rotation is suppressed.
            transposedBody.Suppression = (Suppression)_input.IsRotationSubtractEntityHidden;

            DeleteCopies();

            if (RotationAxisLCS == null)
                CreateRotationAxis();

            double angle = 0;
            // The original counts as angle zero. With 12 elements the step is 30 degrees and 11
            // copies go at 30 through 330.
            var angleOffset = 360d / _input.NumberOfElements;
            for (int i = 1; i < _input.NumberOfElements; i++)
            {
                angle = i * angleOffset;
                CopyBodyByRotation(transposedBody, angle);
            }


            // Looked up only after the copies are made, so a missing extrusion returns false with
            // the copies already in place.
            var extrusion = FragmentDocument.GetObjectByAttribute<ThickenExtrusion>(ExtrusionSubtractAttributeName);
            if (extrusion == null)
                return false;
            // Only an axis 0 offset is applied to the extrusion, and the extrusion is not copied
            // around the axis.
            extrusion.Transformations.DeleteAllBaseTransfGroups();
            var group1 = extrusion.Transformations.AddBaseTransfGroup();
            group1.AddMoveTransf(0, _input.ExtrusionEntitySectionXOffsetValue);
            extrusion.Suppression = (Suppression)_input.IsExtrusionSubtractEntityHidden;



            return true;
        }

        protected void CreateRotationAxis()
        {
            RotationAxisLCS = new PointsLCS(FragmentDocument);
            RotationAxisLCS.SetUniqueName("RotationLCS");

            RotationAxisLCS.SwitchAroundZ();
            RotationAxisLCS.SwitchAroundZ();
        }

        /// <summary>
        /// Makes a new LCS turned by the negative angle about axis 0, then a copy mapping the body
        /// from the main LCS onto it. CopyMode is not set here, and the method returns true
        /// regardless.
        /// </summary>
        protected bool CopyBodyByRotation(Operation body, double angle)
        {
            var LCS = new PointsLCS(FragmentDocument);
            LCS.Transformations.DeleteAllBaseTransfGroups();
            LCS.Transformations.AddBaseTransfGroup().AddRotateTransf(0, -1 * angle);

            var rotationCopy = new CopyOperation2(FragmentDocument);
            rotationCopy.Operations.Add(body);
            rotationCopy.SourceLCS = FragmentDocument.GetObjectByAttribute<LCS>(MainLCSAttribName);
            rotationCopy.TargetLCS = LCS;

            return true;
        }
    }
}
