/*
 * Builds the rolling bodies of a bearing by editing a prototype fragment loaded from the path
 * passed to the base generator. SetElementsParameters runs the steps in order and stops at the
 * first one that fails: base parameters, section path, rotation angles, then placement. Placement
 * moves the body produced by the tagged rotation, removes earlier LCS objects, and links rotated
 * copies around the axis so that NumberOfElements bodies sit evenly spaced.
 */
namespace TFlex.Gears.Plugin.RollingBearing
{
    using System.Linq;
    using TFlex.Gears.Plugin.Connector.RollingBearing;
    using TFlex.Gears.Plugin.Wheel;
    using TFlex.Model;
    using TFlex.Model.Model3D;

    internal class RollingBodyGenerator : BaseGenerator
    {
        /// <summary>
        /// Created by EditTranspose the first time and reused on later calls while it is non-null.
        /// </summary>
        private PointsLCS RotationAxisLCS;

        private readonly RollingBodyEntityOutParameters _input;

        private const string PathAttributeName = "TFGearPlugin_RollingBodyPrototype_RotationEntitySectionPathway";
        private const string RotationAttributeName = "TFGearPlugin_RollingBodyPrototype_RotationOper";

        private const string MainLCSAttribName = "TFlexGearPlugin_RollingBodyPrototypeMainLCS";

        public RollingBodyGenerator(RollingBearingGeneratorInput.RollingBody input) : base(input.PrototypeSourcePath)
        {
            _input = input.Input;
        }

        protected override bool SetElementsParameters()
        {
            if (!base.SetElementsParameters())
                return false;

            if (!EditPath(PathAttributeName, _input.RotationEntitySections))
                return false;

            if (!EditRotation())
                return false;

            if (!EditTranspose())
                return false;

            return true;
        }

        /// <summary>
        /// Returns the top operation of the body that the tagged rotation belongs to, so that
        /// placement transformations are applied to that body's latest operation.
        /// </summary>
        protected Operation GetTopOperation()
        {
            Rotation rotation = FragmentDocument.GetObjectByAttribute<Rotation>(RotationAttributeName);
            return rotation.Body.TopOperation;
        }

        protected bool EditTranspose()
        {
            // Collects every 3D LCS except the main one, which every copy is measured from, and
            // deletes them so each run starts again from the main LCS alone.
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

            // Applies pending edits first, so the path and angle changes are in the body before
            // its top operation is read.
            FragmentDocument.ApplyChanges();
            var transposedBody = GetTopOperation();
            if (transposedBody == null)
                return false;
            // Old transformation groups are dropped before the new one is added, so offsets don't
            // pile up across runs. The new group moves along axis 0 by OffsetX, moves along axis 2
            // by OffsetZ, and turns about axis 1 by TiltY.
            transposedBody.Transformations.DeleteAllBaseTransfGroups();
            var group = transposedBody.Transformations.AddBaseTransfGroup();
            group.AddMoveTransf(0, _input.OffsetX);
            group.AddMoveTransf(2, _input.OffsetZ);
            group.AddRotateTransf(1, _input.TiltY);

            DeleteCopies();

            if (RotationAxisLCS == null)
                CreateRotationAxis();

            double angle = 0;
            // The original body stands for angle zero, so only NumberOfElements minus one copies
            // are made. With 8 elements the step is 45 degrees and copies go at 45, 90, up to 315.
            // With 1 element no copy is made.
            var angleOffset = 360d / _input.NumberOfElements;
            for (int i = 1; i < _input.NumberOfElements; i++)
            {
                angle = i * angleOffset;
                CopyBodyByRotation(transposedBody, angle);
            }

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
        /// Builds a new LCS turned by the negative angle about axis 0, then a linked copy that maps
        /// the body from the main LCS onto it. Always returns true.
        /// </summary>
        protected bool CopyBodyByRotation(Operation body, double angle)
        {
            var LCS = new PointsLCS(FragmentDocument);
            LCS.Transformations.DeleteAllBaseTransfGroups();
            LCS.Transformations.AddBaseTransfGroup().AddRotateTransf(0, -1 * angle);

            var rotationCopy = new CopyOperation2(FragmentDocument);
            rotationCopy.CopyMode = CopyBaseOperation2.Mode.Link;
            rotationCopy.Operations.Add(body);
            rotationCopy.SourceLCS = FragmentDocument.GetObjectByAttribute<LCS>(MainLCSAttribName);
            rotationCopy.TargetLCS = LCS;

            return true;
        }

        /// <summary>
        /// Fails when the prototype lacks the tagged rotation. Otherwise it sets the rotation's
        /// sweep angle and start angle from the input.
        /// </summary>
        private bool EditRotation()
        {
            var rotation = FragmentDocument.GetObjectByAttribute<Rotation>(RotationAttributeName);
            if (rotation == null)
                return false;

            rotation.Angle = new Parameter(_input.RotationEntitySectionRotationAngleValue);
            rotation.StartAngle = new Parameter(_input.RotationEntitySectionRotationStartAngle);

            return true;
        }

        private bool EditArray()
        {
            return true;
        }
    }
}
