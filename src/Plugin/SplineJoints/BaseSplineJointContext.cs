/*
 * Rebuilds a spline joint in the document. It first checks that each selected side (shaft, hub or
 * both) has something to bind to, deletes queued native operations and computes the spline
 * geometry. It then creates or edits the shaft and hub fragments or parts. The context holds the
 * document, the joint model, the owning external operation and the live shaft and hub face
 * references. Run reads IsCorrect, calls DoCalculation, and edits Parts only after SplineGeometry
 * comes back non-null. Subclasses supply BindingInfo, and UpdateSelection copies the joint's
 * objects and the held face references into the document selection.
 */
namespace TFlex.Gears.Plugin.SplineJoints

{
    using System;
    using System.Linq;

    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;

    using Plugin.ProxyObjects;
    using Plugin.Spline;

    using Utils = GeneralUtils.Utils;

    abstract class BaseSplineJointContext
    {
        internal Document Document { get; }
        internal SplineJoint SplineJoint { get; private set; }
        public abstract SplineJointBindingInfo BindingInfo { get; }
        public ExternalOperation Owner { get; protected set; }
        internal SplineJointParts Parts { get; }

        /// <summary>
        /// Result of the last DoCalculation; it is null when that calculation threw, and Run stops
        /// in that case.
        /// </summary>
        public SplineGeometry SplineGeometry { get; protected set; }
        internal bool HasWarnings { get; set; }
        /// <summary>
        /// Needs both a bindable selection, as judged by CanOkExecute, and no flagged warnings; Run
        /// returns false at once when this is false.
        /// </summary>
        public virtual bool IsCorrect => CanOkExecute() && !HasWarnings;

        /// <summary>
        /// Stored identifiers of the native shaft faces, read from the joint's creation info;
        /// GetShaftSplinedDetailTopols uses them to find the faces in a document when no splined
        /// detail is given.
        /// </summary>
        internal ShaftBindingTopolIdentifiers ShaftTopolIdentifiers =>
            SplineJoint.Input.SplineCreationInfo.NativeShaft.TopolIdentifiers;

        internal ShaftBindingTopolIdentifiers HubTopolIdentifiers =>
            SplineJoint.Input.SplineCreationInfo.NativeHub.TopolIdentifiers;

        /// <summary>
        /// Live face references that start empty and are kept apart from the identifier sets above;
        /// CanOkExecute counts a side as surface-bound only when both its End and Cylinder are set.
        /// </summary>
        internal ShaftBindingTopolRefs ShaftTopolRefs { get; } = new ShaftBindingTopolRefs();
        internal ShaftBindingTopolRefs HubTopolRefs { get; } = new ShaftBindingTopolRefs();

        protected BaseSplineJointContext(Document document, SplineJoint splineJoint,
            ExternalOperation owner)
        {
            Document = document;
            SplineJoint = splineJoint;
            Owner = owner;
            // Parts receives this context, so document, joint and owner are assigned before it is
            // created.
            Parts = new SplineJointParts(this);
        }

        /// <summary>
        /// A side is usable when it has both surface references, a parent proxy id other than zero,
        /// or a parametric fragment value. For example, JointPart Shaft with only ShaftFragment set
        /// returns true without any face references, while ShaftAndHub needs one of the three on
        /// each side. Unlisted JointPart values return true.
        /// </summary>
        private bool CanOkExecute()
        {
            bool canOkOnShaftSurface = ShaftTopolRefs.End != null && ShaftTopolRefs.Cylinder != null;
            bool canOkOnHubSurface = HubTopolRefs.End != null && HubTopolRefs.Cylinder != null;
            bool canOkOnHubParametric = SplineJoint.HubFragment.Value != null;
            bool canOkOnShaftParametric = SplineJoint.ShaftFragment.Value != null;
            var shaftParent = SplineJoint.Input.SplineCreationInfo.ShaftParent;
            var hubParent = SplineJoint.Input.SplineCreationInfo.HubParent;
            switch (SplineJoint.Input.FaceSelectionInput.JointPart)
            {
                case PartOfConnection.ShaftAndHub:
                    return (canOkOnShaftSurface || shaftParent.ParentProxyId != 0 ||
                            canOkOnShaftParametric) && (canOkOnHubSurface || hubParent.ParentProxyId != 0 ||
                                canOkOnHubParametric);
                case PartOfConnection.Shaft:
                    return canOkOnShaftSurface || shaftParent.ParentProxyId != 0 || canOkOnShaftParametric;
                case PartOfConnection.Hub:
                    return canOkOnHubSurface || hubParent.ParentProxyId != 0 || canOkOnHubParametric;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Returns false at the first failing step: invalid input, no geometry, or a failed unload
        /// or part edit. Changes are applied through DocumentChangeHandler only when both sides
        /// have finished.
        /// </summary>
        internal virtual bool Run()
        {
            if (!IsCorrect)
            {
                return false;
            }

            var input = SplineJoint.Input;
            var info = SplineJoint.Input.SplineCreationInfo;
            var deletedNatives = SplineJoint.Input.SplineCreationInfo.NativesToDelete;
            // Queued native operations are deleted and the list is cleared before the calculation,
            // so a later Run does not delete them again.
            deletedNatives.ForEach(it => { it.DeleteOperation(Document, null); });
            deletedNatives.Clear();

            DoCalculation();
            if (SplineGeometry == null)
            {
                return false;
            }

            var selectionInput = input.FaceSelectionInput;
            var shaftType = info.Shaft;
            var hubType = info.Hub;
            var shaftParent = info.ShaftParent;
            var hubParent = info.HubParent;
            var shaftParentObj = Document.GetObjectById((ObjectId)shaftParent.ParentProxyId);
            var hubParentObj = Document.GetObjectById((ObjectId)hubParent.ParentProxyId);
            // The extra X rotation angle is stored in the intermediate calculation before either
            // side is edited.
            input.IntermediateCalculation.AdditionalAngle =
                Machinery.GearingAndJointHelper.GetAdditionalXRotationAngle(SplineJoint, Document);
            // The plug-in detail and sub-command modes build a fragment directly; other modes need the
            // shaft exported to a part first.
            if (shaftType is GearingCreationMode.OnPluginDetail or GearingCreationMode.Subcommand )
            {
                // The simplified-mode flag is reset on every run and set only when a parent proxy
                // exists and the helper reports that parent detail as simplified, so a true value
                // from an earlier run never carries over.
                Parts.Shaft.IsInSimplifiedMode = false;
                if (shaftParent.ParentProxyId != 0 && Document is not null && Utils.IsDetailInSimplifiedMod(Document, shaftParent))
                {
                    Parts.Shaft.IsInSimplifiedMode = true;
                }

                Parts.Shaft.EditCreateJointFragment();
            }
            else if (selectionInput.HasShaft)
            {
                // For a selected shaft in any other mode, the native shaft is unloaded first and
                // the splined part is edited afterwards; either failure ends Run before the hub is
                // touched.
                if (!UnloadShaftPart())
                {
                    return false;
                }

                if (!Parts.EditSplineShaftDetail())
                {
                    return false;
                }
            }

            // Same steps as the shaft branch, for the hub; this is reached only if the shaft
            // branch did not return false.
            if (hubType is GearingCreationMode.OnPluginDetail or GearingCreationMode.Subcommand)
            {
                Parts.Hub.IsInSimplifiedMode = false;
                if (hubParent.ParentProxyId != 0 && Document is not null && Utils.IsDetailInSimplifiedMod(Document, hubParent))
                {
                    Parts.Hub.IsInSimplifiedMode = true;
                }

                Parts.Hub.EditCreateJointFragment();
            }
            else if (selectionInput.HasHub)
            {
                if (!UnloadHubPart())
                {
                    return false;
                }

                if (!Parts.EditSplineHubDetail())
                {
                    return false;
                }
            }

            // Applied last, so nothing is applied when any earlier step returned false.
            SplineJoint.DocumentChangeHandler?.ApplyChanges();
            return true;
        }

        /// <summary>
        /// SplineGeometry is cleared first, so an exception thrown by Recalculate is swallowed and
        /// leaves it null. Cleanup runs on both paths, after the geometry has been copied out.
        /// </summary>
        internal void DoCalculation()
        {
            SplineGeometry = null;
            var interCalc = new SplineJointIntermediateCalculation();
            try
            {
                interCalc.Recalculate(this);
                SplineGeometry = interCalc.SplineGeometry;
            }
            catch (Exception)
            {
            }
            finally
            {
                interCalc.Cleanup();
            }
        }

        /// <summary>
        /// Rebuilds the selection from scratch: the joint's objects are marked as parents, then any
        /// non-null face references are marked as links.
        /// </summary>
        public virtual void UpdateSelection()
        {
            Document.Selection.DeselectAll();
            foreach (var modelObject in SplineJoint.GetSelectableObjects(Document))
            {
                Document.Selection.Select(modelObject, SelectionContainer.MarkType.Parent);
            }

            foreach (var topolRef in new[] { ShaftTopolRefs.Cylinder, ShaftTopolRefs.End, HubTopolRefs.Cylinder, HubTopolRefs.End }.Where(
                it => it != null))
            {
                Document.Selection.Select(topolRef, SelectionContainer.MarkType.Link);
            }
        }

        /// <summary>
        /// An existing splined detail takes precedence and supplies its shaft end and side faces;
        /// otherwise the stored shaft identifiers are looked up in doc.
        /// </summary>
        public ShaftBindingTopols GetShaftSplinedDetailTopols (Document doc , SplinedDetail existingOper)
        {
            if (existingOper != null)
            {
                return GetSplinedDetailTopols(existingOper);
            }

            return ShaftTopolIdentifiers.FindInDocument(doc);
        }

        /// <summary>
        /// Falls back to the hub identifiers, but with an existing detail it returns the same
        /// ShaftEndFace and ShaftSideFace as the shaft version.
        /// </summary>
        public ShaftBindingTopols GetHubSplinedDetailTopols(Document doc, SplinedDetail existingOper)
        {
            if (existingOper != null)
            {
                return GetSplinedDetailTopols(existingOper);
            }

            return HubTopolIdentifiers.FindInDocument(doc);
        }

        static ShaftBindingTopols GetSplinedDetailTopols(
            SplinedDetail existingOper)
        {
            // ConeFace is left null.
            return new ShaftBindingTopols
            {
                EndFace = existingOper.ShaftEndFace,
                CylinderFace = existingOper.ShaftSideFace,
            };
        }

        private bool UnloadShaftPart()
        {
            var referenceHolder = SplineJoint.ShaftFragment;
            var changeHandler = SplineJoint.DocumentChangeHandler;
            var information = SplineJoint.Input.SplineCreationInfo.NativeShaft;
            var type = SplineJoint.Input.SplineCreationInfo.Shaft;
            var shaftRefs = ShaftTopolRefs;
            // Succeeds at once when the shaft fragment holder already has a value, and the helper
            // is not called then; entity index 0 is passed here and 1 in the hub version.
            return referenceHolder.HasValue() ||
                   Machinery.GearingAndJointHelper.NativeJointUnloader(ShaftTopolIdentifiers, shaftRefs, changeHandler,
                       ref information, 0, ref type, ref referenceHolder, Owner, SplineJoint);
        }

        private bool UnloadHubPart()
        {
            var referenceHolder = SplineJoint.HubFragment;
            var changeHandler = SplineJoint.DocumentChangeHandler;
            var information = SplineJoint.Input.SplineCreationInfo.NativeHub;
            var type = SplineJoint.Input.SplineCreationInfo.Hub;
            var shaftRefs = HubTopolRefs;
            return referenceHolder.HasValue() ||
                   Machinery.GearingAndJointHelper.NativeJointUnloader(HubTopolIdentifiers, shaftRefs, changeHandler,
                       ref information, 1, ref type, ref referenceHolder, Owner, SplineJoint);
        }

        /// <summary>
        /// Subclasses use this to derive binding info from the current face references of either
        /// side.
        /// </summary>
        protected ShaftBodyInfo GetShaftBodyInfo(ShaftBindingTopolRefs topolRefs)
            => new ShaftBody(topolRefs).GetInfo();
    }
}
