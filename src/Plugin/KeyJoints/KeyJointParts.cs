using System;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// One side of a key joint made on a native part (not a plug-in shaft or wheel). The part was
    /// unloaded into its own fragment file; the keyway file is built from the keyway prototype and
    /// inserted into that part document, where it is subtracted from the body that carries the
    /// chosen faces.
    /// </summary>
    internal abstract class KeyJointPart
    {
        protected readonly BaseKeyJointContext _context;

        protected KeyJointPart(BaseKeyJointContext context)
        {
            _context = context;
        }

        protected KeyJoint KeyJoint => _context.KeyJoint;

        protected abstract ReferenceHolder<Fragment3D> PartFragment { get; }

        protected abstract NativeJointCommandInformation NativeInfo { get; }

        protected abstract ShaftBindingTopolIdentifiers TopolIdentifiers { get; }

        protected abstract KeyOutParameters KeywayParameters { get; }

        protected abstract string KeywayPath { get; set; }

        protected abstract string KeywayRelativePath { get; set; }

        /// <summary>
        /// Name of the LCS on the side face in the part document; the keyway fragment is fixed to
        /// it.
        /// </summary>
        protected abstract string SideFaceLcsName { get; }

        /// <summary>
        /// A side without a calculated keyway or without an unloaded part has nothing to cut and
        /// succeeds.
        /// </summary>
        internal bool Run()
        {
            KeyOutParameters kop = KeywayParameters;
            Fragment3D part = PartFragment.Value;
            if (kop == null || part == null)
                return true;

            string partPath = part.FullFilePath;
            if (string.IsNullOrEmpty(partPath))
                return false;

            // The stored keyway file is edited when it still exists; otherwise a new copy of the
            // prototype is made in the assembly folder.
            KeywayNativeFragment keyway = new KeywayNativeFragment(kop);
            string folder = _context.Document.FilePath;
            if (!KeywayFragmentFiles.UseExisting(keyway, KeywayPath) &&
                !KeywayFragmentFiles.CopyPrototype(keyway, folder))
                return false;

            if (!keyway.EditFragment())
                return false;

            KeywayPath = keyway.PrototypePath.Path;
            KeywayRelativePath = Utils.MakeRelativePath(folder, KeywayPath);

            using (DocumentHolder holder = new DocumentHolder(new PrototypePath(partPath)))
            {
                if (!holder.IsValid)
                    return false;

                bool placed;
                using (new DocumentChangesHolder(holder.Document))
                {
                    placed = PlaceKeyway(holder.Document, KeywayPath);
                }

                if (!placed)
                    return false;
            }

            part.Regenerate(true);
            return true;
        }

        /// <summary>
        /// Finds the keyway fragment and its subtraction by the operation attribute of the side, or
        /// creates them on the first run. The first operand is the body that owns the chosen side
        /// face.
        /// </summary>
        private bool PlaceKeyway(Document partDocument, string keywayPath)
        {
            ShaftBindingTopols topols = TopolIdentifiers.FindInDocument(partDocument);
            ModelFace sideFace = topols.CylinderFace ?? topols.ConeFace;
            Operation body = sideFace?.Owner as Operation;

            if (string.IsNullOrEmpty(NativeInfo.OperationGuid))
                NativeInfo.OperationGuid = Guid.NewGuid().ToString();
            string attribute = NativeInfo.OperationGuid;

            Fragment3D keywayFragment = partDocument.GetObjectByAttribute<Fragment3D>(attribute);
            BooleanOperation subtraction = partDocument.GetObjectByAttribute<BooleanOperation>(attribute);

            if (keywayFragment == null)
            {
                keywayFragment = new Fragment3D(keywayPath, partDocument);
                keywayFragment.IncludeInNewBom = IncludeInBom.New;
                keywayFragment.GetAttributes().SetTextAttribute(attribute, "1");
            }
            else if (keywayFragment.FullFilePath != keywayPath)
            {
                keywayFragment.FilePath = keywayPath;
                keywayFragment.FileLink = new FileLink(partDocument, keywayPath, false);
            }

            LCS sideLcs = partDocument.GetObjects().OfType<LCS>().FirstOrDefault(it => it.Name == SideFaceLcsName);
            if (sideLcs != null)
                keywayFragment.FixByFragmentLCS(keywayFragment.GetDefaultLCS(), sideLcs);

            if (subtraction == null)
            {
                // Without the body of the chosen faces there is nothing to subtract from.
                if (body == null)
                    return false;

                subtraction = new BooleanOperation(partDocument);
                subtraction.Function = BooleanOperation.FunctionType.Subtract;
                subtraction.FirstOperands.Add(body);
                subtraction.SecondOperands.Add(keywayFragment);
                subtraction.GetAttributes().SetTextAttribute(attribute, "1");
            }

            return true;
        }

        /// <summary>
        /// Reads the shaft body data of the side from the unloaded part document; null when the side
        /// has no part or its faces are not found.
        /// </summary>
        internal ShaftBodyInfo GetBindingInfoFromFragment()
        {
            Fragment3D part = PartFragment.Value;
            if (string.IsNullOrEmpty(part?.FullFilePath))
                return null;

            using (DocumentHolder holder = new DocumentHolder(new PrototypePath(part.FullFilePath), false))
            {
                if (!holder.IsValid)
                    return null;

                ShaftBindingTopols topols = TopolIdentifiers.FindInDocument(holder.Document);
                if (topols.EndFace == null || (topols.CylinderFace ?? topols.ConeFace) == null)
                    return null;

                ShaftBodyInfo bodyInfo = new ShaftBody(topols.EndFace, topols.CylinderFace ?? topols.ConeFace).GetInfo();
                bodyInfo.Geometry = null;
                return bodyInfo;
            }
        }
    }

    internal class ShaftKeyPart : KeyJointPart
    {
        internal ShaftKeyPart(BaseKeyJointContext context) : base(context)
        {
        }

        protected override ReferenceHolder<Fragment3D> PartFragment => KeyJoint.ShaftFragment;

        protected override NativeJointCommandInformation NativeInfo => KeyJoint.Input.CommonParameters.KeyCreationInfo.NativeShaft;

        protected override ShaftBindingTopolIdentifiers TopolIdentifiers => _context.ShaftTopolIdentifiers;

        protected override KeyOutParameters KeywayParameters => _context.KeyCalculation?.ShaftKeywayOutParameters;

        protected override string KeywayPath
        {
            get => KeyJoint.Input.CommonParameters.ShaftKeywayPath;
            set => KeyJoint.Input.CommonParameters.ShaftKeywayPath = value;
        }

        protected override string KeywayRelativePath
        {
            get => KeyJoint.Input.CommonParameters.ShaftKeywayRelativePath;
            set => KeyJoint.Input.CommonParameters.ShaftKeywayRelativePath = value;
        }

        protected override string SideFaceLcsName => KeyJoint.Input.CommonParameters.ShaftSideFaceLcsName;
    }

    internal class HubKeyPart : KeyJointPart
    {
        internal HubKeyPart(BaseKeyJointContext context) : base(context)
        {
        }

        protected override ReferenceHolder<Fragment3D> PartFragment => KeyJoint.HubFragment;

        protected override NativeJointCommandInformation NativeInfo => KeyJoint.Input.CommonParameters.KeyCreationInfo.NativeHub;

        protected override ShaftBindingTopolIdentifiers TopolIdentifiers => _context.HubTopolIdentifiers;

        protected override KeyOutParameters KeywayParameters => _context.KeyCalculation?.HubKeywayOutParameters;

        protected override string KeywayPath
        {
            get => KeyJoint.Input.CommonParameters.HubKeywayPath;
            set => KeyJoint.Input.CommonParameters.HubKeywayPath = value;
        }

        protected override string KeywayRelativePath
        {
            get => KeyJoint.Input.CommonParameters.HubKeywayRelativePath;
            set => KeyJoint.Input.CommonParameters.HubKeywayRelativePath = value;
        }

        protected override string SideFaceLcsName => KeyJoint.Input.CommonParameters.HubSideFaceLcsName;
    }
}
