/*
 * Edits copies of key-joint prototype documents so that their geometry matches computed key
 * parameters. PrototypeFragment finds a prototype file, either by copying it into a target folder
 * or by reading it from an assembly's Fragment3D. It then opens the file, wraps the subclass edit
 * in one change block, runs queued regenerations and deletions, and closes the document.
 * KeyJointFragment finds model objects by attribute name and rewrites pipe paths, extrusion
 * lengths, edge blends, holes and LCS copies from its Input parameters. KeyFragment runs these
 * edits in a fixed order and stops at the first failure, then sets specification variables and,
 * for tangential joints, adds a mirrored twin of the body.
 */
using TFlex.Model;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TFlex.Gears;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using static TFlex.Model.Document;

namespace TFlex.Gears.Plugin.KeyJoints
{
	/// <summary>
	/// Base for fragments whose prototype file is located through PrototypePath and edited while
	/// FragmentDocument holds the opened document; subclasses supply the file location, the copy
	/// prefix and the edit itself.
	/// </summary>
	internal abstract class PrototypeFragment
	{
		/// <summary>
		/// Set by CopyFragment or by either InitializeFragmentPrototypePath overload; the open
		/// methods read its FileLink first and fall back to Path, and EditFragment and
		/// DoesFragmentExist dereference it without a null check.
		/// </summary>
		public PrototypePath PrototypePath { get; set; }

		/// <summary>
		/// Non-null only between an open call and EditFragment's close or CloseFragment;
		/// GetObjectByAttribute returns null while it is unset.
		/// </summary>
		internal Document FragmentDocument { get; private set; }

		/// <summary>
		/// Assigned only by the assembly constructor, so it stays null for fragments built with the
		/// parameterless constructor, such as KeyJointFragment.
		/// </summary>
		protected Document _assembly;

        /// <summary>
        /// Joins the application's source-prototype directory with the subclass's relative path, so
        /// it always points at the shipped prototype and never at a copy.
        /// </summary>
        protected string FullPrototypePath => Path.Combine(Utils.GetApplicationDirectoryPath(Constants.SourcePrototypesRelativePath), RelativePrototypePath);
        /// <summary>
        /// Each object queued here is regenerated in OnBeforeEndChanges, before the deletions and
        /// before the change block closes.
        /// </summary>
        protected readonly List<ModelObject> ObjectsToRegenerate = new List<ModelObject>();
        /// <summary>
        /// Queued objects are deleted together in one DeleteObjects call in OnBeforeEndChanges,
        /// after the regenerations.
        /// </summary>
        protected readonly List<ModelObject> ObjectsToDelete = new List<ModelObject>();

        public PrototypeFragment(Document assembly)
        {
            _assembly = assembly;
        }

        public PrototypeFragment()
		{

		}

        protected abstract string RelativePrototypePath { get; }

        protected abstract string PrototypeCopyPrefix { get; }


        /// <summary>
        /// Runs inside the change block opened by EditFragment, with FragmentDocument open;
        /// returning false makes EditFragment report failure, but the document is still ended and
        /// closed.
        /// </summary>
        public abstract bool EditFragmentDocument();

        /// <summary>
        /// Copies the shipped prototype into targetFolder under the subclass prefix and points
        /// PrototypePath at the path FileCopyUtils.Copy returns, so later opens and edits use that
        /// file and not the source.
        /// </summary>
        internal void CopyFragment(string targetFolder)
        {
            PrototypePath = new PrototypePath(FileCopyUtils.Copy(targetFolder, PrototypeCopyPrefix, FullPrototypePath));
        }

        internal string GetPrototypePrefix()
        {
            return PrototypeCopyPrefix;
        }

        internal string GetRelativePrototypePath()
        {
            return RelativePrototypePath;
        }

        internal string GetFullPrototypePath()
        {
            return FullPrototypePath;
        }

        internal bool EditFragment()
        {
            // A file link, when present, takes precedence over the plain path for opening the
            // document.
            FragmentDocument = PrototypePath.FileLink != null
                ? Application.OpenDocument(PrototypePath.FileLink, false)
                : Application.OpenDocument(PrototypePath.Path, false);
            if (FragmentDocument == null)
            {
                // The error message names PrototypePath.Path even when the open was attempted
                // through FileLink.
                AlertUtils.ShowError(Resources.IDS_NotOpenDocumentMsg + ": " + PrototypePath.Path);
                return false;
            }

            // All edits below happen inside one change block; EndChanges must follow even if the
            // subclass edit returns false, so its result is kept and returned after close.
            FragmentDocument.BeginChanges(Resources.IDS_EditGearFragments);
            // A failed edit still goes through EndChanges and close, and this method then
            // reports false.
            var isEdited = EditFragmentDocument();
            // Queued regenerations and deletions run while the change block is still open, so they
            // become part of the same change as the subclass edit.
            OnBeforeEndChanges(FragmentDocument);
            FragmentDocument.EndChanges();
            Utils.NotSaveDocumentMsg(FragmentDocument, PrototypePath.Path);
            FragmentDocument.Close();
            // Clearing the reference makes GetObjectByAttribute return null after close instead of
            // reaching into a closed document.
            FragmentDocument = null;
            return isEdited;
        }
        
        /// <summary>
        /// Opens the document the same way EditFragment does, but leaves it in FragmentDocument;
        /// the caller releases it through CloseFragment.
        /// </summary>
        internal bool DoesFragmentExist()
        {
            FragmentDocument =
                PrototypePath.FileLink != null
                    ? Application.OpenDocument(PrototypePath.FileLink, false)
                    : Application.OpenDocument(PrototypePath.Path, false);
            return FragmentDocument != null;
        }

        /// <summary>
        /// Tries the file link first and falls back to OpenFragmentDocument on Path when there is
        /// no link or the link open returns null.
        /// </summary>
        internal bool OpenFragmentReadonly()
        {
            if (PrototypePath == null)
                return false;

            if (PrototypePath.FileLink != null)
            {
                FragmentDocument = Application.OpenDocument(PrototypePath.FileLink, false, true);
            }
            // A document already held in FragmentDocument from an earlier open also passes this
            // check, and that document is then kept as it is.
            if (FragmentDocument != null)
            {
                return true;
            }

            FragmentDocument = Application.OpenFragmentDocument(PrototypePath.Path);
            return FragmentDocument != null;
        }

        /// <summary>
        /// Safe to call with nothing open; either way FragmentDocument ends up null.
        /// </summary>
        internal void CloseFragment()
        {
            FragmentDocument?.Close();
            FragmentDocument = null;
        }

        /// <summary>
        /// Virtual hook run by EditFragment just before EndChanges; overrides that skip the base
        /// call also skip the queued regenerations and deletions.
        /// </summary>
        protected virtual void OnBeforeEndChanges(Document document)
        {
            foreach (var obj in ObjectsToRegenerate)
            {
                obj.Regenerate(true);
            }
            var options = new DeleteOptions(true);
            document.DeleteObjects(new ObjectArray(ObjectsToDelete), options);
        }

        protected T GetObjectByAttribute<T>(string attributeName)
            where T : ModelObject
        {
            return FragmentDocument?.GetObjectByAttribute<T>(attributeName);
        }

        /// <summary>
        /// Looks up a ThickenExtrusion by attribute and sets its forward length; returns false when
        /// no such extrusion exists.
        /// </summary>
        protected bool SetExtrudeOperParameters(string name, double forwardLength, double backwardLength = 0d)
        {
            var oper = GetObjectByAttribute<ThickenExtrusion>(name);
            if (oper == null)
            {
                return false;
            }
            oper.ForwardLength = new Parameter(forwardLength);
            // A backward length equal to zero within DoublesAreEqual's tolerance is not written,
            // so the prototype keeps its existing backward value; for example, backwardLength 0
            // leaves BackwardLength untouched, while 2.5 replaces it.
            if (!Utils.DoublesAreEqual(backwardLength, 0))
            {
                oper.BackwardLength = new Parameter(backwardLength);
            }

            return true;
        }
        /// <summary>
        /// Finds the Fragment3D tagged with fragmentGuid in the assembly and takes its FullFilePath
        /// as PrototypePath. The operation is returned even when its path is empty, in which case
        /// PrototypePath is left unchanged. A null assembly or a missing tag gives null.
        /// </summary>
        protected Fragment3D InitializeFragmentPrototypePath(Document assembly, string relativePath, string fragmentGuid)
        {
            Fragment3D prototypeOperation = assembly?.GetObjectByAttribute<Fragment3D>(fragmentGuid);
            string prototypePath = prototypeOperation?.FullFilePath;

            if (!string.IsNullOrEmpty(prototypePath))
            {
                PrototypePath = new PrototypePath(prototypePath);
            }

            return prototypeOperation;
        }

        /// <summary>
        /// Sets PrototypePath from the fragment's file link; a null fragment or a null link leaves
        /// PrototypePath unchanged.
        /// </summary>
        protected void InitializeFragmentPrototypePath(Fragment3D fragment)
        {
            if (fragment == null)
                return;

            var link = fragment.FileLink;
            if (link != null)
            {
                PrototypePath = new PrototypePath(link);
                return;
            }
        }
    }

    /// <summary>
    /// Edits a key prototype document from a Key.KeyOutParameters set; every target object is found
    /// by one of the attribute names below, so a prototype lacking an attribute makes the matching
    /// edit return false.
    /// </summary>
    internal class KeyJointFragment : PrototypeFragment
    {
        private const string HorizontalPlanePathAtrib = "TFGearPlugin_KeyPrototype_HorizontalPlanePathway";
        private const string VerticalPlanePathAttrib = "TFGearPlugin_KeyPrototype_VerticalPlanePathway";
        private const string LeftSidePathAttrib = "TFGearPlugin_KeyPrototype_LeftSidePlanePathway";
        private const string VerticalAdditionalPlanePathAttrib = "TFGearPlugin_KeyPrototype_VerticalAdditionalPlanePathway";
        private const string HubBorePlanePathAttrib = "TFGearPlugin_KeyPrototype_HubBorePlanePathway";
        private const string HorizontalPlaneExtrudeAttrib = "TFGearPlugin_KeyPrototype_HorizontalPlaneExtrusion";
        private const string VerticalPlaneExtrudeAttrib = "TFGearPlugin_KeyPrototype_VerticalPlaneExtrusion";
        private const string LeftSidePlaneExtrudeAttrib = "TFGearPlugin_KeyPrototype_LeftSidePlaneExtrusion";

        protected const string EdgeBlendOperAttribName = "TFGearPlugin_KeyJoint_BlendOperation";
        protected const string MainLCSAttribName = "TFlexGearPlugin_KeyPrototypeMainLCS";

        protected const string BooleanOperation1Attrib = "TFGearPlugin_KeyPrototype_BooleanOperation1";
        protected const string BooleanOperation2Attrib = "TFGearPlugin_KeyPrototype_BooleanOperation2";
        protected const string BooleanOperation3Attrib = "TFGearPlugin_KeyPrototype_BooleanOperation3";
        protected const string BooleanOperation4Attrib = "TFGearPlugin_KeyPrototype_BooleanOperation4";

        /// <summary>
        /// Computed key geometry and options that drive every edit in this class and in
        /// KeyFragment.
        /// </summary>
        public Key.KeyOutParameters Input { get; }

        protected override string RelativePrototypePath => Resources.IDS_Constants_KeyJoint_KeyPrototypePath;

        protected override string PrototypeCopyPrefix => string.Empty;

        public KeyJointFragment(Key.KeyOutParameters input)
        {
            Input = input;
        }

        /// <summary>
        /// Base edit: clears the top operation's transformations, removes extra LCS copies, and
        /// applies changes; it reports success whatever UndoTransformations returns.
        /// </summary>
        public override bool EditFragmentDocument()
        {
            UndoTransformations();

            DeleteCopies();
            FragmentDocument.ApplyChanges();
            return true;
        }

        /// <summary>
        /// Removes all base transformation groups from the blend, if one is tagged, or otherwise
        /// from the top operation of the body of the fourth boolean operation.
        /// </summary>
        protected bool UndoTransformations()
        {
            var topOperation = GetTopOperation();
            if (topOperation == null)
            {
                return false;
            }

            topOperation.Transformations.DeleteAllBaseTransfGroups();

            return true;
        }

        /// <summary>
        /// Short-circuits, so the first path that fails stops the remaining paths from being
        /// edited; the hub-bore path is not part of this chain.
        /// </summary>
        protected bool EditPipePaths()
        {
            return
                EditHorizontalPlanePath()
                && EditVerticalPlanePath()
                && EditLeftSidePlanePlanePath()
                && EditVerticalAdditionalPlanePath();

        }

        #region Pipe Paths

        /// <summary>
        /// Total equals the number of real members (2) and is compared with the editor's segment
        /// count before any segment is changed.
        /// </summary>
        private enum HorizontalPlanePathSegments
        {
            LeftSide,
            RightSide,
            Total
        }

        protected bool EditHorizontalPlanePath()
        {
            var pipePath = GetObjectByAttribute<PipePath3D>(HorizontalPlanePathAtrib);
            if (pipePath == null)
            {
                return false;
            }

            var pipePathEditor = new PipePathEditor(pipePath);
            pipePathEditor.BeginEdit();
            // The prototype must have exactly two segments, with the left side at index 0 and the
            // right side at index 1; any other count returns false before any segment is edited.
            if (pipePathEditor.GetNumSegments() != (int)HorizontalPlanePathSegments.Total)
            {
                return false;
            }

            // EndEdit in finally closes the edit session even if setting a segment or a radius
            // throws.
            try
            {
                pipePathEditor.EditSegment((int)HorizontalPlanePathSegments.LeftSide, Input.HoriziontalPlaneLeftSidePoints);
                pipePathEditor.SetPolylineBlendRadius((int)HorizontalPlanePathSegments.LeftSide, Input.HoriziontalPlaneLeftSideRadius);
                pipePathEditor.EditSegment((int)HorizontalPlanePathSegments.RightSide, Input.HoriziontalPlaneRightSidePoints);
                pipePathEditor.SetPolylineBlendRadius((int)HorizontalPlanePathSegments.RightSide, Input.HoriziontalPlaneRightSideRadius);
            }
            finally
            {
                pipePathEditor.EndEdit();
            }

            return true;
        }

        protected bool EditVerticalPlanePath()
        {
            var pipePath = GetObjectByAttribute<PipePath3D>(VerticalPlanePathAttrib);
            if (pipePath == null)
            {
                return false;
            }

            var pipePathEditor = new PipePathEditor(pipePath);
            pipePathEditor.BeginEdit();
            // The vertical path must consist of a single segment, which is replaced entirely by
            // VerticalPlanePoints.
            if (pipePathEditor.GetNumSegments() != 1)
            {
                return false;
            }

            try
            {
                pipePathEditor.EditSegment(0, Input.VerticalPlanePoints);
            }
            finally
            {
                pipePathEditor.EndEdit();
            }
            return true;
        }

        private enum LeftSidePlanePathSegments
        {
            LeftSide,
            RightSide,
            Total
        }

        protected bool EditLeftSidePlanePlanePath()
        {
            var pipePath = GetObjectByAttribute<PipePath3D>(LeftSidePathAttrib);
            if (pipePath == null)
            {
                return false;
            }

            var pipePathEditor = new PipePathEditor(pipePath);
            pipePathEditor.BeginEdit();
            if (pipePathEditor.GetNumSegments() != (int)LeftSidePlanePathSegments.Total)
            {
                return false;
            }

            try
            {
                pipePathEditor.EditSegment((int)LeftSidePlanePathSegments.LeftSide, Input.LeftSidePlaneLeftSidePoints);
                // Both left-side segments receive the same blend radius, LeftSidePlaneRadius.
                pipePathEditor.SetPolylineBlendRadius((int)LeftSidePlanePathSegments.LeftSide, Input.LeftSidePlaneRadius);
                pipePathEditor.EditSegment((int)LeftSidePlanePathSegments.RightSide, Input.LeftSidePlaneRightSidePoints);
                pipePathEditor.SetPolylineBlendRadius((int)LeftSidePlanePathSegments.RightSide, Input.LeftSidePlaneRadius);
            }
            finally
            {
                pipePathEditor.EndEdit();
            }

            return true;
        }
        /// <summary>
        /// Total is 4, so the path must have exactly four segments ordered top, left, bottom,
        /// right.
        /// </summary>
        private enum VerticalAdditionalPlanePathSegments
        {
            Top,
            Left,
            Bottom,
            Right,
            Total
        }

        protected bool EditVerticalAdditionalPlanePath()
        {
            var pipePath = GetObjectByAttribute<PipePath3D>(VerticalAdditionalPlanePathAttrib);
            if (pipePath == null)
            {
                return false;
            }

            var pipePathEditor = new PipePathEditor(pipePath);
            pipePathEditor.BeginEdit();
            if (pipePathEditor.GetNumSegments() != (int)VerticalAdditionalPlanePathSegments.Total)
            {
                return false;
            }

            try
            {
                // Only the left and right segments get a blend radius; the top and bottom segments
                // keep only their new points.
                pipePathEditor.EditSegment((int)VerticalAdditionalPlanePathSegments.Top, Input.VerticalAdditionalPlaneTopPoints);
                pipePathEditor.EditSegment((int)VerticalAdditionalPlanePathSegments.Left, Input.VerticalAdditionalPlaneLeftPoints);
                pipePathEditor.SetPolylineBlendRadius((int)VerticalAdditionalPlanePathSegments.Left, Input.VerticalAdditionalPlaneLeftRadius);
                pipePathEditor.EditSegment((int)VerticalAdditionalPlanePathSegments.Bottom, Input.VerticalAdditionalPlaneBottomPoints);
                pipePathEditor.EditSegment((int)VerticalAdditionalPlanePathSegments.Right, Input.VerticalAdditionalPlaneRightPoints);
                pipePathEditor.SetPolylineBlendRadius((int)VerticalAdditionalPlanePathSegments.Right, Input.VerticalAdditionalPlaneRightRadius);
            }
            finally
            {
                pipePathEditor.EndEdit();
            }

            return true;
        }
        /// <summary>
        /// Called separately by KeyFragment and not through EditPipePaths; it works like the
        /// vertical path and replaces the single hub-bore segment with HubBorePlanePoints.
        /// </summary>
        protected bool EditHubBorePlanePath()
        {
            var pipePath = GetObjectByAttribute<PipePath3D>(HubBorePlanePathAttrib);
            if (pipePath == null)
            {
                return false;
            }

            var pipePathEditor = new PipePathEditor(pipePath);
            pipePathEditor.BeginEdit();
            if (pipePathEditor.GetNumSegments() != 1)
            {
                return false;
            }

            try
            {
                pipePathEditor.EditSegment(0, Input.HubBorePlanePoints);
            }
            finally
            {
                pipePathEditor.EndEdit();
            }
            return true;
        }

        #endregion

        #region Extrudes

        /// <summary>
        /// The first two extrusions rely on the default backward length of 0, so only their forward
        /// lengths change; the left-side extrusion also receives a reverse length.
        /// </summary>
        protected bool EditExtrudes()
        {
            return
                SetExtrudeOperParameters(HorizontalPlaneExtrudeAttrib, Input.HoriziontalPlaneExtrusionValue)
                && SetExtrudeOperParameters(VerticalPlaneExtrudeAttrib, Input.VerticalPlaneExtrusionValue)
                && SetExtrudeOperParameters(LeftSidePlaneExtrudeAttrib, Input.LeftSidePlaneExtrusionValue, Input.LeftSidePlaneReverseExtrusionValue)
                ;
        }

        #endregion

        #region Blend

        /// <summary>
        /// Makes the tagged edge blend cover exactly the edges described by the four facet routes,
        /// creating, rebuilding or deleting the blend as needed.
        /// </summary>
        protected bool EditBlend()
        {
            // ToList builds a new list, so BlendModelEdge can remove matched facets without
            // changing Input's own route collections.
            var facetedBrep = Input.KeyFacetRouteUpperLeftSide
                .Concat(Input.KeyFacetRouteUpperRightSide)
                .Concat(Input.KeyFacetRouteLowerLeftSide)
                .Concat(Input.KeyFacetRouteLowerRightSide)
                .ToList();
            var existShemeBlend = facetedBrep.Any();
            var blend = GetObjectByAttribute<EdgeBlending>(EdgeBlendOperAttribName);
            // With no facet edges requested, any existing blend is deleted and the method
            // succeeds; failing to delete returns false.
            if (!existShemeBlend)
            {
                if (blend != null)
                {
                    var deleteOptions = new DeleteOptions { Silent = true, Exclude = false };
                    if (!FragmentDocument.DeleteObjects(new ObjectArray(blend), deleteOptions))
                        return false;
                }
                return true;
            }
            // Applies pending changes, such as the new extrusion lengths, before reading the
            // geometry of the source operation.
            FragmentDocument.ApplyChanges(true);
            var isRolledBack = false;
            var totalResult = false;
            try
            {
                var isCreateBlend = blend == null;
                if (blend != null)
                {
                    // Rolling an existing blend back to its parents makes the model state before
                    // the blend current while its edges are replaced; the finally block cancels
                    // this only if the rollback took place.
                    isRolledBack = blend.RollbackToParents();
                }
                else
                {
                    blend = new EdgeBlending(FragmentDocument) { Propagate = false };
                    // The attribute tags the new blend so that later GetObjectByAttribute and
                    // GetTopOperation calls find it.
                    blend.GetAttributes().SetTextAttribute(EdgeBlendOperAttribName, "1");
                }
                Operation source = null;
                if (isCreateBlend)
                {
                    // A new blend takes its edges from the top operation of the horizontal-plane
                    // extrusion.
                    var sourceBody = GetObjectByAttribute<ThickenExtrusion>(HorizontalPlaneExtrudeAttrib);
                    if (sourceBody == null)
                    {
                        return false;
                    }
                    source = sourceBody.TopOperation;
                }
                else
                {
                    // For an existing blend, the source is the operation just before it in its
                    // body's chain; for example, with the chain [extrusion, boolean, blend] the
                    // blend is found at index 2 and the boolean at index 1 becomes the source.
                    var body = blend.Body;
                    var count = body.CountOperationChain;
                    uint numberExt = 0;
                    for (uint i = 0; i < count; i++)
                    {
                        var curOperation = body.GetOperationChain(i);
                        if (ReferenceEquals(curOperation, blend))
                        {
                            numberExt = i;
                            break;
                        }
                    }
                    // An index of 0 means either that the blend is first in the chain or that it
                    // was not found, and in both cases no prior operation exists.
                    if (numberExt == 0)
                        return false;
                    source = body.GetOperationChain(numberExt - 1);
                }

                if (source == null)
                {
                    return false;
                }
                // Rounded uses EdgeBlendFirstParameter as a constant radius, and Chamfered uses
                // both parameters as chamfer lengths; any other edge type leaves CommonAttrib as
                // it was.
                switch (Input.EdgeBlendType)
                {
                    case Key.KeyEdgeType.Rounded:
                        blend.CommonAttrib = new EdgeBlending.ConstantBlendAttribute(Input.EdgeBlendFirstParameter);
                        break;
                    case Key.KeyEdgeType.Chamfered:
                        blend.CommonAttrib = new EdgeBlending.ChamferLengthAttribute(Input.EdgeBlendFirstParameter, Input.EdgeBlendSecondParameter);
                        break;
                }

                // Clears the previous edge set so that only the edges matched below end up in the
                // blend.
                blend.RemoveAllTopols();
                // Every body and edge obtained from the source solid is disposed through using
                // blocks after it has been checked.
                using (var solid = source.Geometry.Solid)
                {
                    foreach (var solidBody in solid)
                    {
                        if (solidBody is ModelBody modelBody)
                        {
                            using (modelBody)
                            {
                                foreach (var edgeBody in modelBody.Edges)
                                {
                                    if (edgeBody is ModelEdge edge)
                                    {
                                        using (edge)
                                        {
                                            BlendModelEdge(blend, edge, facetedBrep);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Only reached when every edge has been examined; the early false returns above
                // still pass through the finally block.
                totalResult = true;
            }
            finally
            {
                if (isRolledBack)
                {
                    blend.CancelRollback();
                }
            }
            return totalResult;
        }

        /// <summary>
        /// Adds the edge to the blend when its curve type and end points match a remaining facet;
        /// the matched facet is removed, so each facet selects at most one edge.
        /// </summary>
        private void BlendModelEdge(EdgeBlending edgeBlending, ModelEdge modelEdge, List<Key.FacetEdge> facets)
        {
            using (var curve = modelEdge.Curve)
            {
                var edgeType = Key.TypeOfEdge.Line;
                // Edges whose curves are not lines, circles or ellipses are skipped.
                if (!GetCurveType(curve, ref edgeType))
                {
                    return;
                }
                using (var interval = modelEdge.Interval)
                {
                    // The edge end points come from evaluating the curve at the ends of the edge's
                    // parameter interval.
                    var start = curve.Eval(interval.Start);
                    var end = curve.Eval(interval.End);

                    var facet = facets.FirstOrDefault(info => IsFacetEdge(info, edgeType, start, end));
                    if (facet == null)
                        return;
                    facets.Remove(facet);
                    edgeBlending.AddTopol(modelEdge);
                }
            }
        }

        /// <summary>
        /// Matches when the curve types agree and the end points coincide in either direction, so
        /// an edge that runs opposite to the facet still counts.
        /// </summary>
        private bool IsFacetEdge(Key.FacetEdge info, Key.TypeOfEdge edgeType, Point3D start, Point3D end)
        {
            if (info.FacetEdgeType != edgeType)
            {
                return false;
            }
            // Facet points are scaled by 0.001 before comparison; for example, a facet start at
            // (12, 0, 4) is compared as (0.012, 0, 0.004).
            var left = info.FacetStartPoint * 0.001;
            var right = info.FacetEndPoint * 0.001;
            return EqualPoints(start, left) && EqualPoints(end, right) ||
                EqualPoints(start, right) && EqualPoints(end, left);
        }

        /// <summary>
        /// Maps the curve's runtime type to a Key.TypeOfEdge and returns false for any other curve
        /// kind, leaving edgeType unchanged.
        /// </summary>
        private static bool GetCurveType(BaseCurve curve, ref Key.TypeOfEdge edgeType)
        {
            switch (curve)
            {
                case LineCurve _:
                    edgeType = Key.TypeOfEdge.Line;
                    break;
                case CircleCurve _:
                    edgeType = Key.TypeOfEdge.Circle;
                    break;
                case EllipseCurve _:
                    edgeType = Key.TypeOfEdge.Ellipse;
                    break;
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Points are equal when every coordinate differs by no more than the 0.0001 tolerance
        /// passed to DoublesAreEqual.
        /// </summary>
        private static bool EqualPoints(Point3D first, Point3D second)
        {
            var tolerance = 0.0001;
            return Utils.DoublesAreEqual(first.X, second.X, tolerance) && 
                Utils.DoublesAreEqual(first.Y, second.Y, tolerance) && 
                Utils.DoublesAreEqual(first.Z, second.Z, tolerance);
        }
        #endregion

        #region Holes
        /// <summary>
        /// Applies up to five bore definitions in order, and each created hole becomes the source
        /// operation for the next one.
        /// </summary>
        protected bool EditHoles()
        {
            var holes = new[] { Input.Bore1, Input.Bore2, Input.Bore3, Input.Bore4, Input.Bore5 };

            FragmentDocument.ApplyChanges();
            var extrusion = GetObjectByAttribute<ThickenExtrusion>(HorizontalPlaneExtrudeAttrib);
            if (extrusion == null)
            {
                return false;
            }

            // Uses the extrusion's top operation as the first source, or the extrusion itself when
            // it has none.
            var source = extrusion.TopOperation ?? extrusion as Operation;
            var doc = extrusion.Document;

            var number = 0;
            foreach (var hole in holes)
            {
                // The number is incremented before the null check, so bore slot N always receives
                // number N even when earlier slots produce no editor.
                number++;
                // A null editor means that slot adds no hole and is skipped without failing.
                var editor = HoleEditor.NewInstance(hole, number, source, doc);
                if (editor != null)
                {
                    if (!editor.Run())
                    {
                        return false;
                    }

                    // Applied after each hole so that the next editor builds on the updated model.
                    FragmentDocument.ApplyChanges();
                    var newSource = editor.GetHoleOperation() as Operation;
                    if (newSource != null)
                    {
                        source = newSource;
                    }

                }
            }
           
            return true;
        }
        #endregion

        #region Clean up and delete

        /// <summary>
        /// Deletes a blend that sits on top of the fourth boolean operation's body, then clears the
        /// transformations of the last operation left in the chain.
        /// </summary>
        protected bool CleanUp()
        {
            var body = GetObjectByAttribute<BooleanOperation>(BooleanOperation4Attrib).Body;
            var topOperation = body.TopOperation;
            // Retaken after the blend is deleted, so this index points at the last chain entry
            // that remains.
            var prevOperationIndex = body.CountOperationChain - 1;

            // A body with no top operation needs no cleanup and counts as success.
            if (topOperation == null)
            {
                return true;
            }

            if (topOperation is EdgeBlending blend)
            {
                // Exclude is true here, while EditBlend deletes with Exclude false.
                var deleteOptions = new DeleteOptions { Silent = true, Exclude = true };
                FragmentDocument.DeleteObjects(new ObjectArray(blend), deleteOptions);
                FragmentDocument.ApplyChanges(true);
                prevOperationIndex = body.CountOperationChain - 1;
            }

            var prevOperation = body.GetOperationChain(prevOperationIndex);
            prevOperation.Transformations.DeleteAllBaseTransfGroups();

            return true;
        }

        /// <summary>
        /// A tagged blend takes precedence over the body's own top operation, so transformations
        /// are applied to the blend when it exists.
        /// </summary>
        protected Operation GetTopOperation()
        {
            var body = GetObjectByAttribute<BooleanOperation>(BooleanOperation4Attrib).Body;
            var blend = GetObjectByAttribute<EdgeBlending>(EdgeBlendOperAttribName);
            if (blend != null)
            {
                return blend;
            }

            return body.TopOperation;
        }

        /// <summary>
        /// Deletes every PointsLCS except the one tagged as the main LCS; if no main LCS is tagged,
        /// mainLCS is null and every PointsLCS is deleted.
        /// </summary>
        protected bool DeleteCopies()
        {
            var mainLCS = GetObjectByAttribute<PointsLCS>(MainLCSAttribName);
            var objectsToDelete = new ObjectArray();
            foreach (var obj in FragmentDocument.GetObjects().Where(it =>
                it.GroupType == ObjectType.PointsLCS))
            {
                if (!ReferenceEquals(obj, mainLCS))
                {
                    objectsToDelete.Add(obj);
                }
            }
            return FragmentDocument.DeleteObjects(objectsToDelete, new DeleteOptions(true));
        }


        #endregion

        /// <summary>
        /// Default does nothing and reports success; subclasses may override it.
        /// </summary>
        protected virtual bool CopyBodyByRotation(Operation body, double angle, bool isSymmetryUsed = false)
        {
            return true;
        }

        /// <summary>
        /// Default reports success without changes; KeyFragment overrides it to place tangential
        /// keys.
        /// </summary>
        protected virtual bool EditTranspose()
        {
            return true;
        }
    }
    
    /// <summary>
    /// Full key edit: applies every geometry step from KeyJointFragment, then specification
    /// variables and tangential placement, within the change block opened by EditFragment.
    /// </summary>
    internal class KeyFragment : KeyJointFragment
    {
        public KeyFragment(Key.KeyOutParameters input)
            : base(input)
        {
        }

        protected override string PrototypeCopyPrefix => Resources.IDS_KeyJoint_FragmentPrefix_Key;

        /// <summary>
        /// The order matters: paths and extrusions must be set before EditBlend matches edges on
        /// the resulting geometry, and holes are built on top of that. The first failing step
        /// returns false, and the remaining steps do not run.
        /// </summary>
        public override bool EditFragmentDocument()
        {
            if (Input == null)
            {
                return false;
            }

            if (!EditPipePaths())
            {
                return false;
            }

            if (!EditHubBorePlanePath())
            {
                return false;
            }

            if (!EditExtrudes())
            {
                return false;
            }
            if (!EditBlend())
            {
                return false;
            }

            if (!EditHoles())
            {
                return false;
            }

            if (!EditSpecificationVariables())
            {
                return false;
            }

            if (!EditTranspose())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Always returns true: variables that are missing or of the wrong kind are skipped.
        /// </summary>
        protected bool EditSpecificationVariables()
        {
            var vars = Input.KeyPrototypeVariables;
            UpdateStringVariable("$spFull", vars.SpecificationNameFull);
            UpdateStringVariable("$Description", vars.SpecificationNameFullEn);
            UpdateStringVariable("$spCommon", vars.SpecificationNameCommon);
            UpdateStringVariable("$spUnique", vars.SpecificationNameUnique);
            UpdateStringVariable("$classificationInSp", vars.ClassificationInSpecification);
            UpdateIntVariable("isPurchasable", vars.IsPurchasable);
            UpdateIntVariable("isIncludedIntoSp", vars.IsIncludedIntoSp);
            UpdateIntVariable("isIncludedIntoAssembly", vars.IsIncludedIntoAssembly);

            return true;
        }

        /// <summary>
        /// Writes only to real-valued variables, so an int such as IsPurchasable = 1 is stored as
        /// 1.0; a variable with no matching name or a text variable is left untouched.
        /// </summary>
        private void UpdateIntVariable(string name, int value)
        {
            var var = FragmentDocument.GetVariables().FirstOrDefault(it => it.Name == name);
            if (var == null || !var.IsReal)
            {
                return;
            }

            var.RealValue = value;
        }

        /// <summary>
        /// Writes only when a variable with this exact name exists and is a text variable.
        /// </summary>
        private void UpdateStringVariable(string name, string value)
        {
            var var = FragmentDocument.GetVariables().FirstOrDefault(it => it.Name == name);
            if (var == null || !var.IsText)
            {
                return;
            }

            var.TextValue = value;
        }

        /// <summary>
        /// Non-tangential joints only lose their extra LCS copies. Tangential joints get a fresh
        /// transformation group that shifts the top operation along X by the negated offset, so an
        /// offset of 5 moves it to X = -5.
        /// </summary>
        protected override bool EditTranspose()
        {
            if (!Input.IsTangentialKeyJoint)
            {
                DeleteCopies();
                return true;
            }

            var body = GetTopOperation();

            if (body == null)
            {
                return false;
            }

            body.Transformations.DeleteAllBaseTransfGroups();
            var transf = body.Transformations.AddBaseTransfGroup();
            transf.AddMoveTransf(TransformationCoordinate.X, -Input.TangentialKeyXOffset);
            // Old copies are removed before CreateTangentialTwin adds its two new PointsLCS,
            // because a later DeleteCopies call would delete them too, as they are not the main
            // LCS.
            DeleteCopies();
            CreateTangentialTwin(body);
            return true;
        }

        /// <summary>
        /// Builds a source LCS raised to the neutral height and a target LCS at the same height
        /// rotated 180 degrees about Y, then configures a CopyOperation2 that copies the body
        /// between them with XZ symmetry.
        /// </summary>
        protected void CreateTangentialTwin(Operation body)
        {
            var sourceLCS = new PointsLCS(FragmentDocument);
            var targetLCS = new PointsLCS(FragmentDocument);

            sourceLCS.Transformations.DeleteAllBaseTransfGroups();
            targetLCS.Transformations.DeleteAllBaseTransfGroups();

            var sourceTransformations = sourceLCS.Transformations.AddBaseTransfGroup();
            var targetTransformations = targetLCS.Transformations.AddBaseTransfGroup();

            sourceTransformations.AddMoveTransf(TransformationCoordinate.Z, Input.TangentialKeyNeutralHeight);
            targetTransformations.AddMoveTransf(TransformationCoordinate.Z, Input.TangentialKeyNeutralHeight);
            targetTransformations.AddRotateTransf(TransformationCoordinate.Y, 180d);

            var copyOperation = new CopyOperation2(FragmentDocument)
            {
                CopyMode = CopyBaseOperation2.Mode.LCS,
                Operations = { body },
                SourceLCS = sourceLCS,
                TargetLCS = targetLCS,
                Symmetry = CopyOperation2.SymmetryPlane.XZ
            };
        }
    }
}
