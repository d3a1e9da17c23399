/*
 * Builds and updates the splined-detail operations that cut a spline into a shaft part and a hub
 * part of a joint. SplineJointParts holds one ShaftSplinePart and one HubSplinePart built from the
 * same context. Each part opens its part fragment read-only to find a SplinedDetail tagged with a
 * stored attribute name. Depending on the creation mode, it then copies and edits a spline
 * prototype, the external one for the shaft and the internal one for the hub. Finally it edits the
 * part fragment to create or update the SplinedDetail that points at that prototype copy.
 * EditInContextInCommand chains document-open waits and system commands for in-place editing,
 * while SplineJointBindingInfo and ShaftBindingTopolIdentifiers carry face data read back from the
 * parts.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Spline;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Model3D = TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.SplineJoints
{
    /// <summary>
    /// Both parts receive the same context, so they read and write one SplineJoint input and share
    /// one SplineGeometry.
    /// </summary>
    class SplineJointParts
    {
        internal ShaftSplinePart Shaft { get; }
        internal HubSplinePart Hub { get; }

        public SplineJointParts(BaseSplineJointContext context)
        {
            Shaft = new ShaftSplinePart(context);
            Hub = new HubSplinePart(context);
        }
        /// <summary>
        /// Runs the shaft part's whole edit sequence; false means one of its steps failed or a
        /// fragment could not be opened.
        /// </summary>
        public bool EditSplineShaftDetail()
        {
            return Shaft.EditSplineDetail();
        }
        public bool EditSplineHubDetail()
        {
            return Hub.EditSplineDetail();
        }

        /// <summary>
        /// Each member is null when that side has no part fragment, its fragment cannot be opened,
        /// or it holds no tagged SplinedDetail.
        /// </summary>
        public SplineJointBindingInfo FillBindingInfoFromOper()
        {
            return new SplineJointBindingInfo
            {
                Shaft = Shaft.GetBindingInfoFromFragment(),
                Hub = Hub.GetBindingInfoFromFragment()
            };
        }
    }

    /// <summary>
    /// One side of the joint. Subclasses choose the native info, the fragment reference, the detail
    /// method and the face lookup. This base runs the shared sequence: resolve the part, read the
    /// existing detail, build the prototype copy, then create or update the detail.
    /// </summary>
    abstract class SplineJointPart : PrototypeFragment
    {
        protected readonly BaseSplineJointContext _context;
        /// <summary>
        /// Reads and writes the path held in NativeInfo, so the value is kept in the joint input
        /// rather than in this object.
        /// </summary>
        protected string RelativePath
        {
            get => NativeInfo.FragmentRelativePath;
            set => NativeInfo.FragmentRelativePath = value;
        }
        /// <summary>
        /// Name of the attribute that tags the SplinedDetail inside the part fragment. It is stored
        /// in NativeInfo's OperationGuid and is filled with a new GUID string the first time a
        /// detail is created.
        /// </summary>
        protected string SplineDetailAttribute 
        { 
            get => NativeInfo.OperationGuid; 
            set => NativeInfo.OperationGuid = value; 
        }
        protected abstract TFlex.Gears.Plugin.ProxyObjects.ReferenceHolder<Fragment3D> FragmentReference { get; set; }
        /// <summary>
        /// The document that the base fragment machinery opens and edits is the part fragment
        /// itself, so EditFragmentDocument below runs on the shaft or hub part and not on the
        /// spline prototype.
        /// </summary>
        protected override string RelativePrototypePath => PartOperationPath;
        protected override string PrototypeCopyPrefix => DetailPrefix;
        protected Fragment3D PartOper => FragmentReference.Value;
        /// <summary>
        /// Null when no fragment is referenced; HasPart depends on this.
        /// </summary>
        protected string PartOperationPath => PartOper?.FullFilePath;
        /// <summary>
        /// The shaft keeps PlaneEntity3, while the hub overrides this with PlaneEntity2.
        /// </summary>
        protected virtual Model3D.SplinedDetail.MethodType SplineDetailMethod => Model3D.SplinedDetail.MethodType.PlaneEntity3;
        protected abstract NativeJointCommandInformation NativeInfo { get; set; }
        protected string DetailPrefix { get; }
        protected TFlex.Gears.Plugin.Spline.SplineGeometry SplineGeometry => _context.SplineGeometry;
        
        protected TFlex.Gears.Plugin.ProxyObjects.SplineJoint SplineJoint => _context.SplineJoint;

        /// <summary>
        /// Full path of the copied spline prototype. It is set by CreateShaftPrototype or
        /// CreateHubPrototype, or read back from an existing detail, and EditFragmentDocument
        /// requires it to be non-empty.
        /// </summary>
        public string SplineJointFragmentPath { get; protected set; }
        /// <summary>
        /// When true, building a prototype copy stops once its path is known, and the prototype
        /// geometry is not edited.
        /// </summary>
        public bool IsInSimplifiedMode { get; set; }
        
        /// <summary>
        /// Radians taken from the face-selection angle; create and edit both convert it to degrees
        /// before storing it on the operation.
        /// </summary>
        protected virtual double RotationAngle => SplineJoint.Input.FaceSelectionInput.Angle.In_Rad();

        protected SplineJointPart(BaseSplineJointContext context, string detailPrefix)
            : base(context.Document)
        {
            DetailPrefix = detailPrefix;
            _context = context;
        }

        /// <summary>
        /// Without a prototype path there is nothing for the detail to reference, so the edit fails
        /// before the part document is touched.
        /// </summary>
        public override bool EditFragmentDocument()
        {
            if (string.IsNullOrEmpty(SplineJointFragmentPath))
                return false;

            return SetSplineDetail();
        }

        /// <summary>
        /// Updates the tagged detail if the part document already has one; otherwise creates it.
        /// </summary>
        protected bool SetSplineDetail()
        {
            Model3D.SplinedDetail detail = GetSplineDetail();
            if(detail != null)
                return EditSplinedDetailOper(detail);

            return CreateSplinedDetailOper();
        }

        /// <summary>
        /// The lookup receives null because no operation exists yet. Creation needs both the end
        /// face and the cylinder face, and fails if either is missing.
        /// </summary>
        private bool CreateSplinedDetailOper()
        {
            ShaftBindingTopols topols = GetSplinedDetailTopols(FragmentDocument, null);

            var endFace = topols.EndFace;
            var cylinderFace = topols.CylinderFace;
            
            if (endFace == null || cylinderFace == null)
                return false;

            Model3D.SplinedDetail oper = new Model3D.SplinedDetail(FragmentDocument, SplineJointFragmentPath, SplineDetailMethod, endFace, cylinderFace);

            oper.Angle = new TFlex.Model.Parameter(Utils.RadiansToDegree(RotationAngle));

            // A new attribute name is generated only when none is stored, so a later creation
            // reuses the tag kept in NativeInfo.
            if (string.IsNullOrEmpty(SplineDetailAttribute))
                SplineDetailAttribute = System.Guid.NewGuid().ToString();

            // Tagging the operation lets GetSplineDetail and EditInContextInCommand find it later
            // by attribute name.
            oper.GetAttributes().SetTextAttribute(SplineDetailAttribute, "1");

            return true;
        }


        /// <summary>
        /// Copies the external shaft prototype through the preparer using parent information index
        /// 0. The resulting copy path is stored on the fragment and in SplineJointFragmentPath.
        /// </summary>
        protected bool CreateShaftPrototype()
        {
            SplineJointExternalFragment fragment = new SplineJointExternalFragment(SplineGeometry, _assembly);
            ParentInformation parentInfo = GearingAndJointHelper.GetParentInformationToBuild(SplineJoint.Input, 0);
            // The document's file path is what is passed in the preparer's assembly identifier
            // argument.
            string assemblyGuid = _context.Document.FilePath;
            MachineryFragmentPreparerByCopyPrototype prototypePreparer = new MachineryFragmentPreparerByCopyPrototype(
                SplineJoint, _context.Document, parentInfo.FragmentData, fragment.GetPrototypePrefix(), fragment.GetFullPrototypePath(), false, assemblyGuid);

            fragment.PrototypePath = prototypePreparer.PrototypePath;
            SplineJointFragmentPath = fragment.PrototypePath.Path;
            // In simplified mode the copy path is kept and true is returned without editing the
            // prototype geometry.
            if (IsInSimplifiedMode)
                return IsInSimplifiedMode;

            // Otherwise the copied prototype gets its paths, teeth array and rotation written from
            // SplineGeometry.
            return fragment.EditFragment();
        }

        /// <summary>
        /// Mirrors CreateShaftPrototype for the hub, using the internal prototype and parent
        /// information index 1.
        /// </summary>
        protected bool CreateHubPrototype()
        {

            SplineJointInternalFragment fragment = new SplineJointInternalFragment(SplineGeometry, _assembly);
            ParentInformation parentInfo = GearingAndJointHelper.GetParentInformationToBuild(SplineJoint.Input, 1);
            string assemblyGuid = _context.Document.FilePath;
            MachineryFragmentPreparerByCopyPrototype prototypePreparer = new MachineryFragmentPreparerByCopyPrototype(
                SplineJoint, _context.Document, parentInfo.FragmentData, fragment.GetPrototypePrefix(), fragment.GetFullPrototypePath(), false, assemblyGuid);

            fragment.PrototypePath = prototypePreparer.PrototypePath;
            SplineJointFragmentPath = fragment.PrototypePath.Path;
            if (IsInSimplifiedMode)
                return IsInSimplifiedMode;

            return fragment.EditFragment();
        }

        /// <summary>
        /// Receives the existing operation when updating and null when creating. It returns the
        /// faces in doc on which the detail is placed.
        /// </summary>
        protected abstract ShaftBindingTopols GetSplinedDetailTopols(Document doc, Model3D.SplinedDetail existingOper);

        /// <summary>
        /// Rolls back to the operation's parents before looking up faces, so they are found in the
        /// model as it was before the spline cut. It reassigns every input and cancels the rollback
        /// only if the rollback itself succeeded.
        /// </summary>
        private bool EditSplinedDetailOper(Model3D.SplinedDetail splineOper)
        {
            var rollbackResult = splineOper.RollbackToParents();

            ShaftBindingTopols topols = GetSplinedDetailTopols(FragmentDocument, splineOper);

            var endFace = topols.EndFace;
            var cylinderFace = topols.CylinderFace;

            if (endFace == null || cylinderFace == null)
                return false;

            splineOper.SplineFragmentPath = SplineJointFragmentPath;
            splineOper.Method = SplineDetailMethod;
            splineOper.ShaftEndFace = endFace;
            splineOper.ShaftSideFace = cylinderFace;
            // On edit the angle is converted to degrees from RotationAngle, as on create.
            splineOper.Angle = new TFlex.Model.Parameter(Utils.RadiansToDegree(RotationAngle));
            // Offset is assigned only on this edit path; CreateSplinedDetailOper does not set it.
            splineOper.Offset = new TFlex.Model.Parameter((double)SplineJoint.Input.FaceSelectionInput.Offset);

            if (rollbackResult)
                splineOper.CancelRollback();
            return true;
        }

        /// <summary>
        /// True when a part fragment is referenced and that fragment reports a file path.
        /// </summary>
        public bool HasPart()
        {
            return !string.IsNullOrEmpty(PartOperationPath);
        }

        /// <summary>
        /// Order matters in this sequence. First resolve the part fragment, then read the existing
        /// detail's prototype path read-only. Next build the prototype copy as the creation mode
        /// requires, then edit the part fragment to create or update the detail, and regenerate the
        /// fragment on success.
        /// </summary>
        public bool EditSplineDetail()
        {
            // With no referenced fragment, the path comes from the stored relative path and
            // fragment GUID. The found fragment is stored in the reference only while the document
            // is changing.
            if (PartOper == null)
            {
                Document doc = _context.Document;
                var fragmentInfo = NativeInfo;
                string rel = fragmentInfo.FragmentRelativePath;
                string guid = fragmentInfo.FragmentGuid;
                var part = InitializeFragmentPrototypePath(doc, rel, guid);

                if (doc.IsChanging())
                    FragmentReference.SetReference(part);
            }
            else
            {
                InitializeFragmentPrototypePath(PartOper);
            }

            // The read-only pass can fill SplineJointFragmentPath from an existing detail, and the
            // finally block closes the fragment even if the lookup throws.
            if (OpenFragmentReadonly() == false)
                return false;
            try
            {
                if (FindExistingSplineDetail() == false)
                    return false;
            }
            finally
            {
                CloseFragment();
            }

            // This must follow the read-only pass, because building a prototype copy overwrites
            // SplineJointFragmentPath with the new copy's path.
            if (EditCreateJointFragment() == false)
                return false;

            var editFragmentDocument = EditFragment();
            // The part fragment is regenerated only when the edit succeeded.
            if (editFragmentDocument)
                PartOper?.Regenerate(true);

            return editFragmentDocument;
        }


        public abstract bool EditCreateJointFragment();

        /// <summary>
        /// Returns shaft body info built from the end and side faces of the existing detail. It
        /// returns null when there is no part, the fragment fails to open, or no tagged detail is
        /// found.
        /// </summary>
        public ShaftBodyInfo GetBindingInfoFromFragment()
        {
            if (!HasPart())
                return null;

            this.InitializeFragmentPrototypePath(PartOper);
            if (OpenFragmentReadonly() == false)
                return null;
            try
            {
                Model3D.SplinedDetail detail = GetSplineDetail();
                if (detail == null)
                    return null;

                // Faces are read with the model rolled back, that is, in the state before the
                // spline operation.
                detail.RollbackToParents();
                var bodyInfo = new ShaftBody(detail.ShaftEndFace, detail.ShaftSideFace).GetInfo();
                // Geometry is cleared from the returned info; SplineJointBindingInfo reads only
                // the cylinder diameter and the inner-face flag.
                bodyInfo.Geometry = null;
                return bodyInfo;
            }
            finally
            {
                CloseFragment();
            }
        }

        /// <summary>
        /// Always returns true. A missing detail leaves SplineJointFragmentPath unchanged, and a
        /// relative stored path is combined with the fragment document's FilePath.
        /// </summary>
        private bool FindExistingSplineDetail()
        {
            Model3D.SplinedDetail splinedDetail = GetSplineDetail();
            if (splinedDetail != null)
            {
                SplineJointFragmentPath = splinedDetail.SplineFragmentPath;
                if (!Path.IsPathRooted(SplineJointFragmentPath))
                    SplineJointFragmentPath = Path.Combine(FragmentDocument.FilePath, SplineJointFragmentPath);
            }
            return true;
        }

        /// <summary>
        /// Null when no fragment document is open or when no SplinedDetail carries the attribute.
        /// </summary>
        private Model3D.SplinedDetail GetSplineDetail()
        {
            return FragmentDocument?.GetObjectByAttribute<Model3D.SplinedDetail>(SplineDetailAttribute);
        }

        /// <summary>
        /// Starts in-place editing of the tagged detail inside the part fragment and returns to
        /// editing the owner object afterwards.
        /// </summary>
        internal void EditSplinedDetailInContext()
        {
            new EditInContextInCommand(_context.Owner, PartOper, SplineDetailAttribute, "SplinedDetail").Run();
        }
    }

    /// <summary>
    /// Chains callbacks. When the fragment opens in place, it runs EditObject on the tagged detail
    /// and waits for that command. It then applies or closes in-place editing, and when the owner
    /// document is open again it reopens the owner object's edit. The owner is kept as a file name
    /// and ObjectId so it can be looked up again in the reopened document.
    /// </summary>
    class EditInContextInCommand
    {
        private readonly Fragment3D _fragment;
        private readonly string _attributeForEdit;
        private readonly string _editCommandName;
        private readonly string _ownerDocumentPath;
        private readonly ObjectId _ownerObjectId;

        internal EditInContextInCommand(ModelObject currentObject, Fragment3D fragment, string attributeForEdit, string editCommandName)
        {
            _fragment = fragment;
            _attributeForEdit = attributeForEdit;
            _editCommandName = editCommandName;
            _ownerDocumentPath = currentObject.Document.FileName;
            _ownerObjectId = currentObject.ObjectId;
        }

        /// <summary>
        /// The waiter is set up before in-place editing starts, so the open of the fragment is
        /// caught by OnFragmentOpen.
        /// </summary>
        internal void Run()
        {
            new DocumentOpenWaiter(_fragment.FullFilePath, OnFragmentOpen).Run();
            _fragment.EditInContext();
        }

        private void OnFragmentOpen(Document document)
        {
            Model3D.SplinedDetail splinedOper = document.GetObjectByAttribute<Model3D.SplinedDetail>(_attributeForEdit);
            if (splinedOper == null)
                return;
            // The edit command is queued at ApplicationIdle priority, so it runs after the current
            // open handling has returned.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() =>
            {
                Application.RunSystemCommand("EditObject", new ModelObject[] { splinedOper }, null);
                Application.WaitForSystemCommandFinished(_editCommandName, OnEditFinished);
            }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

        private void OnEditFinished(SystemCommandFinishedResult result)
        {
            new DocumentOpenWaiter(_ownerDocumentPath, OnOwnerDocumentOpen).Run();
            // A null result or a false result closes in-place editing without applying changes.
            string applyCommand = result?.Result == true ? "FragmentInplaceApply" : "FragmentInplaceClose";
            Application.RunSystemCommand(applyCommand, null, null);
        }

        /// <summary>
        /// If the owner object is no longer found in the reopened document, nothing is run.
        /// </summary>
        private void OnOwnerDocumentOpen(Document document)
        {
            ModelObject obj = document.GetObjectById(_ownerObjectId);
            if (obj == null)
                return;
            Application.RunSystemCommand("EditObject", new ModelObject[] { obj }, null);
        }
    }

    /// <summary>
    /// Shaft side: uses the native shaft info, the shaft fragment reference, the shaft face lookup
    /// and the shaft prefix from resources.
    /// </summary>
    class ShaftSplinePart : SplineJointPart
    {
        protected override Model3D.SplinedDetail.MethodType SplineDetailMethod => Model3D.SplinedDetail.MethodType.PlaneEntity3;
        protected override NativeJointCommandInformation NativeInfo
        {
            get => SplineJoint.Input.SplineCreationInfo.NativeShaft;
            set => SplineJoint.Input.SplineCreationInfo.NativeShaft = value;
        }
        protected override ReferenceHolder<Fragment3D> FragmentReference
        {
            get => SplineJoint.ShaftFragment;
            set => SplineJoint.ShaftFragment = value;
        }

        public ShaftSplinePart(BaseSplineJointContext context) : base(context, Resources.IDS_ShaftCommand_FragmentPrefix)
        {
        }
        protected override ShaftBindingTopols GetSplinedDetailTopols(Document doc, Model3D.SplinedDetail existingOper)
        {
            return _context.GetShaftSplinedDetailTopols(doc, existingOper);
        }

        /// <summary>
        /// OnPluginDetail and Subcommand always build a new shaft prototype copy. Other modes build
        /// one only when a part fragment exists, and otherwise succeed without doing anything.
        /// </summary>
        public override bool EditCreateJointFragment()
        {
            switch (SplineJoint.Input.SplineCreationInfo.Shaft)
            {
                case GearingCreationMode.OnPluginDetail:
                case GearingCreationMode.Subcommand:
                    return CreateShaftPrototype();
                default:
                    if (HasPart())
                        return CreateShaftPrototype();
                    return true;
            }
        }
    }

    /// <summary>
    /// Hub side; its copy prefix is the literal "Hub_".
    /// </summary>
    class HubSplinePart : SplineJointPart
    {
        protected override NativeJointCommandInformation NativeInfo
        {
            get => SplineJoint.Input.SplineCreationInfo.NativeHub;
            set => SplineJoint.Input.SplineCreationInfo.NativeHub = value;
        }
        protected override Model3D.SplinedDetail.MethodType SplineDetailMethod => Model3D.SplinedDetail.MethodType.PlaneEntity2;
        /// <summary>
        /// For example, a 10° face angle (0.1745 rad) plus a HubRotationAngle of 0.05 gives 0.2245
        /// rad, stored as about 12.86°.
        /// </summary>
        protected override double RotationAngle => SplineJoint.Input.FaceSelectionInput.Angle.In_Rad() + SplineGeometry.Orientation.HubRotationAngle;
        protected override ReferenceHolder<Fragment3D> FragmentReference
        {
            get => SplineJoint.HubFragment;
            set => SplineJoint.HubFragment = value;
        }

        public HubSplinePart(BaseSplineJointContext splineGeometry) : base(splineGeometry, "Hub_")
        {
        }
        protected override ShaftBindingTopols GetSplinedDetailTopols(Document doc, Model3D.SplinedDetail existingOper)
        {
            return _context.GetHubSplinedDetailTopols(doc, existingOper);
        }

        /// <summary>
        /// Follows the same mode rules as the shaft, building the internal hub prototype instead.
        /// </summary>
        public override bool EditCreateJointFragment()
        {
            switch (SplineJoint.Input.SplineCreationInfo.Hub)
            {
                case GearingCreationMode.OnPluginDetail:
                case GearingCreationMode.Subcommand:
                    return CreateHubPrototype();
                default:
                    if (HasPart())
                        return CreateHubPrototype();
                    return true;
            }
        }
    }

    /// <summary>
    /// Edits the copied external shaft prototype. It writes the section and sweep path points, sets
    /// the teeth array step and rotates the array body. The steps run in order joined by
    /// &amp;&amp;, so the first failure stops the rest.
    /// </summary>
    class SplineJointExternalFragment : PrototypeFragment
    {
        private const string SectionPathAttrib = "TFlexGearPlugin_SplineJoint_ShaftSplineSection";
        private const string ShaftPathAttrib = "TFlexGearPlugin_SplineJoint_ShaftSweepPath";
        private const string RevolveArrayAttrib = "TFlexGearPlugin_SplineJoint_ShaftTeethNumberArray";
        private readonly Spline.SplineGeometry _splineData;

        protected override string RelativePrototypePath => Resources.IDS_Constants_SplineJoint_KeyPrototypeExternalPath;
        protected override string PrototypeCopyPrefix => Resources.IDS_SplineJointCommand_FragmentPrefix;

        public SplineJointExternalFragment(Spline.SplineGeometry splineData, Document assembly) :
            base(assembly)
        {
            _splineData = splineData;
        }

        public override bool EditFragmentDocument()
        {
            Spline.PrototypeData dataPrototype = _splineData.Prototype;
            return
                EditPath(SectionPathAttrib, dataPrototype.ShaftSplineSection.PipePathSegments) &&
                EditPath(ShaftPathAttrib, dataPrototype.ShaftSweepPath.PipePathSegments)
                && EditRevolveArray()
                && EditRotation();
        }

        /// <summary>
        /// Top operation of the body produced by the tagged teeth array.
        /// </summary>
        Operation GetTopOperation()
        {
            var array = FragmentDocument.GetObjectByAttribute<TFlex.Model.Model3D.CircularArrayOperation>(RevolveArrayAttrib);
            return array.Body.TopOperation;
        }

        /// <summary>
        /// The angle is 0 unless the shaft parent id is non-zero, in which case it is the
        /// prototype's user rotation. Existing base transforms are removed and replaced by a single
        /// global rotation.
        /// </summary>
        bool EditRotation()
        {
            Operation op = GetTopOperation();
            if (op == null)
                return false;

            double angle = 0;
            var area = _splineData.CreationInfo.AreParentModelsReversed(_assembly);
            if (_splineData.CreationInfo.ShaftParent.ParentProxyId != 0)
            {
                angle += _splineData.Prototype.UserRotationAngle;
            }

            op.Transformations.DeleteAllBaseTransfGroups();
            op.Transformations.AddBaseTransfGroup().AddRotateTransf(Model3D.TransformationCoordinate.GLOBAL, angle);
            return true;
        }

        /// <summary>
        /// Merges the points of all segments, in order, into one segment; for example, segments of
        /// 3 and 2 points give one segment of 5 points.
        /// </summary>
        List<PipePathSegment> SingleSegmentTransformation(List<PipePathSegment> multiplySegments)
        {
            List<PipePathSegment> result = new List<PipePathSegment>();
            var sectionSegment = new PipePathSegment();
            multiplySegments.ForEach(it =>
            {
                it.Points.ForEach(point =>
                {
                    sectionSegment.Points.Add(point);
                });
            });

            result.Add(sectionSegment);
            return result;
        }

        /// <summary>
        /// A zero teeth number is rejected before the division. The step is 360 divided by the
        /// teeth number, so 12 teeth give a 30° step.
        /// </summary>
        bool EditRevolveArray()
        {
            var revolveArray = GetObjectByAttribute<Model3D.CircularArrayOperation>(RevolveArrayAttrib);
            if (revolveArray == null)
                return false;

            if (Utils.DoublesAreEqual(_splineData.Prototype.TeethNumber, 0))
                return false;

            revolveArray.RotateType = Model3D.ArrayDirectionType.UseStep;
            revolveArray.RotateStep = new TFlex.Model.Parameter(360.0 / _splineData.Prototype.TeethNumber);

            return true;
        }

        /// <summary>
        /// Builds new segment objects that carry each source segment's points and path, and hands
        /// them to PipePathEditor.
        /// </summary>
        protected bool EditPath(string attribName, List<PipePathSegment> routeSections)
        {
            var oper = FragmentDocument.GetObjectByAttribute<Model3D.PipePath3D>(attribName);
            var edited = routeSections.Select(it => new PipePathSegment { Points = it.Points, PipePath = it.PipePath });
            return new PipePathEditor(oper).EditPath(edited);
        }
    }

    /// <summary>
    /// Edits the copied internal hub prototype in this order: hub section path, removal cylinder,
    /// teeth array, extrusion length, rotation, stopping at the first failure. It looks up the
    /// teeth array by the same attribute string as the external prototype.
    /// </summary>
    class SplineJointInternalFragment : PrototypeFragment
    {
        private const string HubSplineSectionPathAttrib = "TFlexGearPlugin_SplineJoint_HubSplineSection";
        private const string RevolveArrayAttrib = "TFlexGearPlugin_SplineJoint_ShaftTeethNumberArray";
        private const string InnerCylinderAttrib = "TFlexGearPlugin_SplineJoint_Cylinder";
        private const string ExtrusionLengthAttrib = "TFlexGearPlugin_SplineJoint_ExtrusionLength";
        private readonly Spline.SplineGeometry _splineData;

        protected override string RelativePrototypePath => Resources.IDS_Constants_SplineJoint_KeyPrototypeInternalPath;
        protected override string PrototypeCopyPrefix => Resources.IDS_SplineJointCommand_FragmentPrefix;

        public SplineJointInternalFragment(Spline.SplineGeometry splineData, Document assembly) :
            base(assembly)
        {
            _splineData = splineData;
        }

        public override bool EditFragmentDocument()
        {
            Spline.PrototypeData dataPrototype = _splineData.Prototype;
            return EditPipePath(HubSplineSectionPathAttrib, dataPrototype.HubSplineSection) && EditCylinder()
                && EditRevolveArray() && EditExtrudes() && EditRotation();
        }

        Operation GetTopOperation()
        {
            var array = FragmentDocument.GetObjectByAttribute<TFlex.Model.Model3D.CircularArrayOperation>(RevolveArrayAttrib);
            return array.Body.TopOperation;
        }

        /// <summary>
        /// Starts from the negated AdditionalAngle, adds UserRotationAngle when the hub parent id
        /// is non-zero, and negates the sum if the parents are reversed. For example, additional 5
        /// and user 20 with reversed parents give (−5 + 20) × −1 = −15.
        /// </summary>
        bool EditRotation()
        {
            Operation op = GetTopOperation();
            if (op == null)
                return false;
            Spline.PrototypeData dataPrototype = _splineData.Prototype;
            SplineCreationInfo splineInfo = _splineData.CreationInfo;
            double angle = -1 * dataPrototype.AdditionalAngle;
            var reversed = splineInfo.AreParentModelsReversed(_assembly);
            if (splineInfo.HubParent.ParentProxyId != 0)
            {
                angle += dataPrototype.UserRotationAngle;
            }
            if (reversed == true)
                angle *= -1;

            op.Transformations.DeleteAllBaseTransfGroups();
            op.Transformations.AddBaseTransfGroup().AddRotateTransf(Model3D.TransformationCoordinate.GLOBAL, angle);
            return true;
        }

        /// <summary>
        /// Sets the extrusion tagged with the length attribute to HubExtrusionLength.
        /// </summary>
        bool EditExtrudes()
        {
            return SetExtrudeOperParameters(ExtrusionLengthAttrib, _splineData.Prototype.HubExtrusionLength, 0);
        }

        /// <summary>
        /// Fails if the tagged cylinder is missing; otherwise it copies height and diameter from
        /// the hub removal body.
        /// </summary>
        bool EditCylinder()
        {
            var cylinder = GetObjectByAttribute<Model3D.Cylinder>(InnerCylinderAttrib);
            if (cylinder == null)
                return false;

            Spline.PrototypeData data = _splineData.Prototype;
            cylinder.Height = new TFlex.Model.Parameter(data.HubRemoveBody.Height);
            cylinder.Diameter = new TFlex.Model.Parameter(data.HubRemoveBody.Diameter);
            return true;
        }

        /// <summary>
        /// Same step rule as the external prototype: zero teeth fail, otherwise the step is 360
        /// divided by the teeth number.
        /// </summary>
        bool EditRevolveArray()
        {
            var revolveArray = GetObjectByAttribute<Model3D.CircularArrayOperation>(RevolveArrayAttrib);
            if (revolveArray == null)
                return false;

            if (Utils.DoublesAreEqual(_splineData.Prototype.TeethNumber, 0))
                return false;

            revolveArray.RotateType = Model3D.ArrayDirectionType.UseStep;
            revolveArray.RotateStep = new TFlex.Model.Parameter(360.0 / _splineData.Prototype.TeethNumber);

            return true;
        }

        /// <summary>
        /// Rebuilds the path: deletes all segments, adds one per data segment by its path, then
        /// edits each one by index in the same order. EndEdit runs in finally, and false is
        /// returned only when the tagged path is missing.
        /// </summary>
        bool EditPipePath(string attributeName, Spline.PipePathOperation pipePathData)
        {
            Model3D.PipePath3D pipe = GetObjectByAttribute<Model3D.PipePath3D>(attributeName);
            if (pipe == null)
                return false;

            var editor = new PipePathEditor(pipe);

            editor.BeginEdit();
            try
            {
                editor.DeleteAllSegments();
                editor.AddSegments(pipePathData.PipePathSegments.Select(it => it.PipePath).ToArray());

                int index = 0;

                foreach (PipePathSegment segmentData in pipePathData.PipePathSegments)
                {
                    editor.EditSegment(index, segmentData);
                    index++;
                }
            }
            finally
            {
                editor.EndEdit();
            }

            return true;
        }
    }
    /// <summary>
    /// A side counts as bound only when its cylinder diameter is non-zero. A null side gives a
    /// diameter of 0 and false for both flags.
    /// </summary>
    class SplineJointBindingInfo
    {
        internal ShaftBodyInfo Shaft { get; set; }
        internal ShaftBodyInfo Hub { get; set; }

        internal double ShaftCylinderDiam => Shaft?.CylinderDiameter ?? 0;
        internal double HubCylinderDiam => Hub?.CylinderDiameter ?? 0;

        internal bool HasShaftBinding => !Utils.DoublesAreEqual(ShaftCylinderDiam, 0);
        internal bool HasHubBinding => !Utils.DoublesAreEqual(HubCylinderDiam, 0);
        internal bool IsShaftDiameterInner => Shaft?.IsCylinderFaceInner ?? false;
        internal bool IsHubDiameterInner => Hub?.IsCylinderFaceInner ?? false;
    }

    /// <summary>
    /// Класс-обертка над вложными именем, который содержит идентификаторы топоид 
    /// каждой из граней для привязки квадратного шлица
    /// </summary>
    public class ShaftBindingTopolIdentifiers
    {
        /// <summary>
        /// Defaults to empty strings; IsEmpty is true only when all three identifiers are null or
        /// empty.
        /// </summary>
        public string End { get; set; } = "";
        public string Cylinder { get; set; } = "";
        public string Cone { get; set; } = "";

        /// <summary>
        /// Copies all three identifiers from other.
        /// </summary>
        public void Assign(ShaftBindingTopolIdentifiers other)
        {
            End = other.End;
            Cylinder = other.Cylinder;
            Cone = other.Cone;
        }
        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(End) && string.IsNullOrEmpty(Cylinder) && string.IsNullOrEmpty(Cone);
        }

        /// <summary>
        /// Each identifier is resolved to a face separately; an unresolved identifier or a non-face
        /// topology leaves that field null.
        /// </summary>
        internal ShaftBindingTopols FindInDocument(Document doc)
        {
            return new ShaftBindingTopols()
            {
                EndFace = TFlexUtils.FindTopolRefById(doc, End)?.Topol as ModelFace,
                CylinderFace = TFlexUtils.FindTopolRefById(doc, Cylinder)?.Topol as ModelFace,
                ConeFace = TFlexUtils.FindTopolRefById(doc, Cone)?.Topol as ModelFace
            };
        }
    }
}
