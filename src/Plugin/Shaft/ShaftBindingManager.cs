/*
 * Binds shaft steps to gear wheels, gearings and coordinate systems, and re-places the shaft
 * fragment after a binding changes. The entry methods recalculate a step's input from an external
 * operation and fill in its parent information. They then update the edge binding nodes and
 * offsets and end in UpdateShaftLocation or RelocateShaft, which fix the fragment to the binding
 * LCS and apply the binding's transformations in a new base transformation group. Document edits
 * are bracketed by the shaft's DocumentChangeHandler, and RelocateShaft does nothing unless that
 * handler is already changing. The UpdateBindingBy* methods keep the shaft-level binding on a
 * valid step after a step is divided, moved or removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Model.Model3D;

using TFlex.Model;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
    internal static class ShaftBindingManager
    {
        /// <summary>
        /// Calls UpdateShaftBindingByOperation first, then handles only the requested edge, and
        /// only when that edge is bound to a wheel hub. Edges with any other binding type are left
        /// untouched apart from that first call.
        /// </summary>
        internal static void SetShaftBindToWheel(
            ShaftOperation shaft, ExternalOperation operation,
            ShaftStepInput currentStep, EdgeOfShaftStep edge, Document doc
            )
        {
            // The returned flag is written below into the chosen edge's IsMainBindingSource.
            bool isLocationFromFirstStepBindToWheel =
                ShaftUtils.UpdateShaftBindingByOperation(operation, shaft, currentStep, doc);

            var startEdgeInfo = currentStep.Body.StartBindingInfo;
            var endEdgeInfo = currentStep.Body.EndBindingInfo;
            if (edge == EdgeOfShaftStep.Start)
            {
                if (startEdgeInfo is ShaftEdgeBindingInfo_ToWheelHub toWheel)
                {
                    var hubIndex = toWheel.SelectedHubIndex;
                    // The wheel edge bind is initialized only when the recalculated binding nodes
                    // lack an attribute with the coordinate-node base name, so an edge that
                    // already has one is not set up again.
                    if (!MachineryFragmentManager.HasAttributeByBaseName(toWheel.RecalculateBindingNodes(), CoordinateNodeCreatorBase.BaseName))
                        ShaftStepEdgeBindingManager.InitWheelEdgeBind(operation, currentStep, EdgeOfShaftStep.Start);

                    currentStep.Body.StartBindingInfo.IsMainBindingSource =
                        isLocationFromFirstStepBindToWheel;
                }
            }
            else if (edge == EdgeOfShaftStep.End)
            {
                if (endEdgeInfo is ShaftEdgeBindingInfo_ToWheelHub toWheel)
                {
                    var hubIndex = toWheel.SelectedHubIndex;
                    if (!MachineryFragmentManager.HasAttributeByBaseName(toWheel.RecalculateBindingNodes(), CoordinateNodeCreatorBase.BaseName))
                        ShaftStepEdgeBindingManager.InitWheelEdgeBind(operation, currentStep, EdgeOfShaftStep.End);
                    currentStep.Body.EndBindingInfo.IsMainBindingSource =
                        isLocationFromFirstStepBindToWheel;
                }
            }
        }
        /// <summary>
        /// Makes the gear follow the shaft. The steps run in this order: recalculate the step
        /// input, mark the parent information as dependent on the selected step, recalculate the
        /// offset, bind the transformed input's LCS to the shaft base LCS, relocate the shaft, then
        /// set the binding option to the left edge.
        /// </summary>
        internal static void SetGearDependentOnShaft(ShaftOperation shaft, ExternalOperation operation,
            ShaftStepInput currentStep, Document doc, bool changed = false)
        {
            var step = currentStep.Modification;
            var backward = currentStep.Previous;
            var baseLCS = shaft.BaseLCS.Value;
            var shaftInput = shaft.Input;
            // Only reads happen above this point, so a null operation leaves the step unchanged.
            if (operation == null) return;
            var handler = shaft.DocumentChangeHandler;
            step.RecalculateInput(operation);
            var pInfo = GearingAndJointHelper.GetParentInformationToBuild(operation, step.EntityNumber); // вычисление информации о зависимостях
            // True here, while both SetShaftDependentOnGear variants set it to false, which is
            // what separates gear-follows-shaft from shaft-follows-gear.
            pInfo.IsDependent = true;
            pInfo.SetSelectedId(currentStep.Id);
            pInfo.CreationOption = TFlex.Gears.Plugin.SplineJoints.JointCreationOption.Creation;

            var binding = shaft.Binding.Value;

            // Only a first-time setup (changed == false) forces TakeFromAssembly; on an edit the
            // step's existing action is kept.
            if (!changed)
                step.Action = OwnerActionWithGear.TakeFromAssembly;


            // Passes true on first-time setup and false on an edit.
            step.RecalculateOffset(!changed);
            var gearBindingLCS = GearingAndJointHelper.GetGearingBindLCS(step.EntityNumber, operation);
            var jointBaseLCS = step.JointBaseLCS;
            var gearing = GearingAndJointHelper.GetLeadingAxis(step.EntityNumber, operation); // информация о передаче (зубчатое зацепление)
            // Captured before binding, so it records whether a gearing bind LCS existed before
            // this call.
            bool reconstruct = gearBindingLCS != null;

            var input = step.TransformInput();
            var bound = GearingAndJointHelper.BindLCSToShaft(input, baseLCS, doc);
            // Storing the id lets FindAllBindingObjects report it for steps whose relation is
            // BindGearToShaft.
            step.GearBindingObjectId = bound.GetObjectId();
            // Uses the shaft's own handler; RelocateShaft returns at once when that handler is
            // null or not changing.
            RelocateShaft(doc, shaft);

            // Clears the Auxiliary flag on whichever of the start and end nodes exist.
            if (step.StartNodeObject != null)
                step.StartNodeObject.Auxiliary = false;
            if (step.EndNodeObject != null)
                step.EndNodeObject.Auxiliary = false;
            // Repeats the bind after RelocateShaft when a gearing bind LCS existed before, using
            // the same input and the base LCS read at the top of the method.
            if (reconstruct)
            {
                GearingAndJointHelper.BindLCSToShaft(input, baseLCS, doc);
            }

            var lcs = GearingAndJointHelper.GetGearingBindLCS(step.EntityNumber, operation);

            step.BindingOption = BindingOptions.ToLeftEdge;
        }

        /// <summary>
        /// Makes the shaft follow the gear. The edge binds are initialized before the handler's
        /// changes begin. Shaft-level binding comes from the operation unless a gearing binding is
        /// already set. The step's end offset is derived from its first selection, and a gearing
        /// binding takes its offset from the start edge before the shaft location and base LCS are
        /// updated and the changes applied.
        /// </summary>
        internal static void SetShaftDependentOnGear(ShaftOperation shaft, ExternalOperation operation,
            ShaftStepInput currentStep, Document doc, bool changed = false)
        {
            var handler = shaft.DocumentChangeHandler;
            ShaftStepModificationInput step = currentStep.Modification;
            var edgeInfoStart = currentStep.Body.StartBindingInfo;
            var edgeInfoEnd = currentStep.Body.EndBindingInfo;
            if (operation == null) return;
            ShaftStepEdgeBindingManager.InitStepModificationEdgeBind(currentStep);
            handler?.BeginChanges();
            bool isNewBindingSourceCoordinate = false;
            // With a gearing binding already present this block is skipped, the flag stays false
            // and step.IsMainBindingSource keeps its previous value.
            if (!(shaft.Input.BindingInformation is ShaftBindingToGearing))
            {
                isNewBindingSourceCoordinate = ShaftUtils.UpdateShaftBindingByOperation(operation, shaft, currentStep, doc);
                step.IsMainBindingSource = isNewBindingSourceCoordinate;
            }
            step.RecalculateInput(operation);
         
            if (step.RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft)
            {
                // Gearing binding is initialized when the step either was already the main binding
                // source or has just become one.
                if (step.IsMainBindingSource || isNewBindingSourceCoordinate)
                {
                    shaft.Input.InitializeBindingToGearing(currentStep, doc);
                }
            }

            var pInfo = GearingAndJointHelper.GetParentInformationToBuild(operation, step.EntityNumber); // вычисление информации о зависимостях
            pInfo.SetSelectedId(currentStep.Id);
            pInfo.CreationOption = TFlex.Gears.Plugin.SplineJoints.JointCreationOption.Creation;
            pInfo.IsDependent = false;

            if (!changed)
                step.Action = OwnerActionWithGear.TakeFromAssembly;

            // Applies pending handler and document changes after updating both edges, so the
            // offset calculation below sees the updated edge data.
            LocateNodesForStepBinding(currentStep, doc);
            BindingOffsetByFirstSelection(currentStep);

            if (shaft.Input.BindingInformation is ShaftBindingToGearing bToG)
            {
                // The gearing offset is taken from the start edge, in millimetres.
                bToG.OffsetValue_mm = edgeInfoStart.BindingOffset.In_mm();
                bToG.Recalculate(doc, shaft);
            }
            // UpdateShaftLocation opens its own BeginChanges inside the bracket started above; the
            // final ApplyChanges below closes this method's edits.
            UpdateShaftLocation(shaft, handler);
            shaft.UpdateShaftBaseLCS(doc, handler);
            handler?.ApplyChanges();
        }
        /// <summary>
        /// Variant for a shaft bound to an LCS. Gearing binding is initialized only when none
        /// exists, the step is not empty and the relation is BindGearToShaft. Offsets are then
        /// measured from the edge projections, and the LCS binding copies the offset of the edge it
        /// uses.
        /// </summary>
        internal static void SetShaftDependentOnGearWhileBindingToLCS(ShaftOperation shaft, ExternalOperation operation,
            ShaftStepInput currentStep, Document doc, bool changed = false)
        {
            var handler = shaft.DocumentChangeHandler;
            ShaftStepModificationInput step = currentStep.Modification;
            var edgeInfoStart = currentStep.Body.StartBindingInfo;
            var edgeInfoEnd = currentStep.Body.EndBindingInfo;

            if (operation == null)
                return;

            var nearInfoStart = edgeInfoStart.NearInfo;
            var nearInfoEnd = edgeInfoEnd.NearInfo;

            ShaftStepEdgeBindingManager.InitStepModificationEdgeBind(currentStep);
            handler?.BeginChanges();
            if (!(shaft.Input.BindingInformation is ShaftBindingToGearing) && !step.IsEmpty() && 
                step.RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft)
            {
                shaft.Input.InitializeBindingToGearing(currentStep, doc);
            }


            step.RecalculateInput(operation);

            var pInfo = GearingAndJointHelper.GetParentInformationToBuild(operation, step.EntityNumber); // вычисление информации о зависимостях
            pInfo.SetSelectedId(currentStep.Id);
            pInfo.CreationOption = TFlex.Gears.Plugin.SplineJoints.JointCreationOption.Creation;
            pInfo.IsDependent = false;

            if (!changed)
                step.Action = OwnerActionWithGear.TakeFromAssembly;

            LocateNodesForStepBinding(currentStep, doc);
            // On first-time setup (!changed is true) the offset difference is recalculated as
            // well.
            RecalculateOffsetByClick(shaft, currentStep, doc, !changed);
            // Left uses the start edge offset and Right the end edge offset; any other EdgeSide
            // leaves OffsetValue_mm as it was.
            if (shaft.Input.BindingInformation is ShaftStepBindingToLCS bToLCS)
                switch (bToLCS.EdgeSide)
                {
                    case EditedEdge.Left:
                        bToLCS.OffsetValue_mm = edgeInfoStart.BindingOffset.In_mm();
                        break;
                    case EditedEdge.Right:
                        bToLCS.OffsetValue_mm = edgeInfoEnd.BindingOffset.In_mm();
                        break;
                }
            // Runs for whatever binding type the shaft holds, not only an LCS binding.
            shaft.Input.BindingInformation.Recalculate(doc, shaft);
            UpdateShaftLocation(shaft, handler);
            shaft.UpdateShaftBaseLCS(doc, handler);
            handler?.ApplyChanges();
        }

        /// <summary>
        /// The start offset is the distance from the step's start coordinate to the start edge's
        /// projection on the shaft base LCS. The end offset is the distance from the end edge's
        /// projection to the step's end coordinate. Negative results are clamped to 0. Example:
        /// start 10 and projection 14 give 4; end 50 and projection 53 give -3, which becomes 0.
        /// </summary>
        private static void RecalculateOffsetByClick(ShaftOperation shaft, ShaftStepInput currentStep, Document doc, bool recalcOffsetDifference)
        {
            ShaftEdgeBindingInfoBase edgeInfoStart = currentStep.Body.StartBindingInfo;
            ShaftEdgeBindingInfoBase edgeInfoEnd = currentStep.Body.EndBindingInfo;
            var offsetStart = (double)edgeInfoStart.GetProjectionOnShaftBaseLCS().Value - currentStep.Body.StartCoordinate;
            var offsetEnd = currentStep.Body.EndCoordinate - (double)edgeInfoEnd.GetProjectionOnShaftBaseLCS().Value;
            offsetStart = offsetStart < 0 ? 0 : offsetStart;
            offsetEnd = offsetEnd < 0 ? 0 : offsetEnd;
            var offsetStartValue = new RealParameter(offsetStart, StandardUnits.Length.Millimeter);
            var offsetEndValue = new RealParameter(offsetEnd, StandardUnits.Length.Millimeter);

            edgeInfoStart.SetOffsetChange(offsetStartValue, recalcOffsetDifference);
            edgeInfoEnd.SetOffsetChange(offsetEndValue, recalcOffsetDifference);
            edgeInfoStart.BindingOffset.Set((double)offsetStartValue);
            edgeInfoEnd.BindingOffset.Set((double)offsetEndValue);
            // Step coordinates are refreshed after both offsets are set, so they are computed from
            // the new values.
            shaft.UpdateStepCoodinates(doc, false);
        }

        /// <summary>
        /// Takes the operation from the step's connected proxy and clears the shaft Binding
        /// reference first. The reference is cleared even when the step has no connected operation,
        /// in which case the called overload returns before changing anything else.
        /// </summary>
        internal static void SetShaftDependentOnGear(ShaftOperation shaft,
            ShaftStepInput currentStep, Document doc, bool changed = false)
        {
            ExternalOperation operation = currentStep.Modification.ConnectedProxyOperation;
            shaft.Binding.SetReference(null);
            SetShaftDependentOnGear(shaft, operation, currentStep, doc, changed);
        }

        /// <summary>
        /// Updates both edge binding infos of the step. It then applies pending changes through the
        /// shaft's handler, if the step has a shaft and handler, and always applies document
        /// changes and refreshes non-actual file links.
        /// </summary>
        internal static void LocateNodesForStepBinding(ShaftStepInput step, Document doc)
        {
            var currentStep = step.Modification;
            var handler = step.ShaftOperation?.DocumentChangeHandler;
            var startEdgeInfo = step.Body.StartBindingInfo;
            var endEdgeInfo = step.Body.EndBindingInfo;
            startEdgeInfo.Update();
            endEdgeInfo.Update();
            if (handler == null)
            {
            }
            else
            {
                handler?.ApplyChanges();
            }
            doc.ApplyChanges();
            doc.FileLinks.RefreshNonActual();
        }

        /// <summary>
        /// The end offset equals body length minus entity length plus the start edge's offset.
        /// Example: body 60 mm, entity 40 mm, start offset 5 gives an end offset of 25 mm. It is
        /// written both as an offset change, with difference recalculation, and as BindingOffset.
        /// </summary>
        private static void BindingOffsetByFirstSelection(ShaftStepInput step)
        {
            var currentStep = step.Modification;
            var startEdgeInfo = step.Body.StartBindingInfo;
            var endEdgeInfo = step.Body.EndBindingInfo;
            var binoffset = new RealParameter(step.Body.Length.In_mm() -
                currentStep.EntityLength.In_mm() + startEdgeInfo.CalculateOffsetValue, StandardUnits.Length.Millimeter);
            endEdgeInfo.SetOffsetChange(binoffset, true);
            endEdgeInfo.BindingOffset.Set((double)binoffset);
        }

        /// <summary>
        /// Re-places the shaft fragment. A null shaft or a missing fragment ends the method.
        /// Otherwise the fragment is fixed to the binding LCS, every old base transformation group
        /// is deleted and one new named group is filled with the binding's transformations,
        /// rotations first.
        /// </summary>
        public static void UpdateShaftLocation(ShaftOperation shaft, DocumentChangesHandler docHandler)
        {
            if (null == shaft) return;

            docHandler?.BeginChanges();

            shaft.Input.Geometry.OuterShaftSteps.List.Exists
            (it => it.Modification.ConnectedProxyObjectId != 0 &&
            it.Modification.RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft ||
            it .Body.StartBindingInfo.ObjectUsedAsBindOfEdge != null ||
            it.Body.EndBindingInfo.ObjectUsedAsBindOfEdge != null);

            shaft.Input.Geometry.InternalShaftSteps.List.Exists
            (it => it.Modification.ConnectedProxyObjectId != 0 &&
            it.Modification.RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft ||
            it.Body.StartBindingInfo.ObjectUsedAsBindOfEdge != null ||
            it.Body.EndBindingInfo.ObjectUsedAsBindOfEdge != null);

            var shaftFragment = shaft.ShaftFragment.Value;
            var binding = shaft.Binding.Value;

            if (shaftFragment == null)
            {
                return;
            }
            {
                // Deleting all base groups before adding one keeps repeated calls from stacking
                // transformations on the fragment.
                SetFragmentsOriginAndDirection(binding, shaftFragment);
                var group = shaftFragment.Transformations.AddBaseTransfGroup();
                group.Name = string.Format(TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_TransformationName, shaftFragment.Name);

                docHandler?.ApplyChanges();

                shaft.Input.BindingInformation.Transformations.ForEach (
                        it => group.ApplyTransformations(TFlexExtensions.TransformationSequience.RotationsFirst, it)
                    );

                docHandler?.ApplyChanges();
            }
        }
        /// <summary>
        /// Same placement as UpdateShaftLocation but for the preview fragment, and only while the
        /// handler is changing. It applies no changes itself.
        /// </summary>
        internal static void LocatePreviewFragment(ShaftOperation shaft, DocumentChangesHandler docHandler)
        {
            if (null == shaft) return;
            if (!(docHandler?.IsChanging ?? false)) return;
            var leadingLCS = shaft.Binding.GetValue() as LCS;
            var previewFragment = shaft.ShaftPreview.Value;
            if (previewFragment == null) return;
            // When the binding is not an LCS, SetFragmentsOriginAndDirection is skipped, so
            // existing base groups are not deleted and the new group is added alongside them.
            if (leadingLCS != null && previewFragment != null)
                SetFragmentsOriginAndDirection(leadingLCS, previewFragment);

            var group = previewFragment.Transformations.AddBaseTransfGroup();
            group.Name = string.Format(TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_TransformationName, previewFragment.Name);

            shaft.Input.BindingInformation.Transformations.ForEach(
                    it => group.ApplyTransformations(TFlexExtensions.TransformationSequience.RotationsFirst, it)
            );
        }
        private static void RecalculateCoordinatesByLengths(ShaftOperation shaft)
        {
            // External steps are laid out before internal ones; each list is handled
            // independently.
            RecalculateShaftStepsCoordinates(StepLocation.External, shaft);
            RecalculateShaftStepsCoordinates(StepLocation.Internal, shaft);
        }
        /// <summary>
        /// Lays steps end to end: a step without a previous one starts at 0, and every other step
        /// starts at its previous step's end. Example: lengths 20 and 30 give [0, 20] and [20, 50].
        /// Iterating in list order means a Previous that is the preceding item has already been
        /// updated.
        /// </summary>
        private static void RecalculateShaftStepsCoordinates(StepLocation location, ShaftOperation shaft)
        {
            ShaftInput shaftInput = shaft.Input;
            foreach (ShaftStepInput step in location == StepLocation.Internal ?
                shaftInput.Geometry.InternalShaftSteps.List :
                shaftInput.Geometry.OuterShaftSteps.List)
            {
                var stepPrevious = step.Previous;
                step.Body.StartCoordinate = stepPrevious == null ? 0 : stepPrevious.Body.EndCoordinate;
                step.Body.EndCoordinate = step.Body.StartCoordinate + step.Body.Length.In_mm();
            }
        }
        /// <summary>
        /// With a null LCS only the base transformation groups are deleted and the fragment is not
        /// re-fixed.
        /// </summary>
        internal static void SetFragmentsOriginAndDirection(LCS leadingLCS, Fragment3D fragment3D)
        {
            if (leadingLCS != null) fragment3D.FixByFragmentLCS(fragment3D.GetDefaultLCS(), leadingLCS);
            fragment3D.Transformations.DeleteAllBaseTransfGroups();
        }

        /// <summary>
        /// Пересчитать чертеж вала.
        /// </summary>
        /// <param name="doc">Документ. <see cref="TFlex.Model.Document"/></param>
        internal static void RelocateShaft(Document doc, ShaftOperation shaft)
        {
            // Delegates with the shaft's own change handler.
            var docHandler = shaft.DocumentChangeHandler;
            RelocateShaft(doc, shaft, docHandler);
        }
        /// <summary>
        /// Full relocation. A missing base LCS is created first, then the binding info and its
        /// transformations are recalculated and the fragment re-placed. Base LCS, file links and
        /// step coordinates are refreshed for both flag values, and finally every connected gear
        /// whose step binds gear to shaft is rebound to the base LCS.
        /// </summary>
        internal static void RelocateShaft(Document doc, ShaftOperation shaft, DocumentChangesHandler docHandler)
        {
            ShaftBindingInfo bIngInfo = shaft.Input.BindingInformation;
            // Callers must have begun changes on the handler; otherwise nothing is recalculated.
            if (!(docHandler?.IsChanging ?? false)) return;

            if (null == shaft.BaseLCS.Value)
            {
                shaft.UpdateShaftBaseLCS ( doc, docHandler );
            }

            bIngInfo.Recalculate(doc, shaft);
            bIngInfo.UpdateTransformations();
          
            UpdateShaftLocation(shaft, docHandler);

            shaft.UpdateShaftBaseLCS(doc, docHandler);
            doc.FileLinks.RefreshNonActual();
            shaft.UpdateStepCoodinates(doc, true);
            shaft.UpdateStepCoodinates(doc, false);
            // Only connections whose relation is BindGearToShaft get their LCS rebound; the others
            // are skipped.
            foreach (var operation in shaft.GetAllConnectedExternalOperatons())
            {
                ShaftStepModificationInput step = shaft.GetConnectedModification(operation.GetObjectId ());
                if (step.RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft)
                {
                    GearingAndJointHelper.BindLCSToShaft(step.TransformInput(), shaft.BaseLCS.Value, doc);
                }
            }
        }

        /// <summary>
        /// Creates a points LCS with its switch cleared and "Base_" prefixed to its name; its scene
        /// visibility is taken from the settings flag.
        /// </summary>
        private static PointsLCS CreateBaseShaftLCS(Document doc)
        {
            var baseLCS = new PointsLCS(doc);
            baseLCS.ClearSwitch();
            baseLCS.Name = "Base_" + baseLCS.Name;
            baseLCS.VisibleInScene = Settings.Instance.SystemLCSIsNonVisible;
            return baseLCS;
        }



        /// <summary>
        /// Метод вычисляет коррекцию смещения для роутинга расчета размеров
        /// </summary>
        private static double FindBindingOffsetCorrection(ShaftOperation shaft)
        {
            // Starts from the first outer step's start offset, then walks outer steps and then
            // internal steps. It adds the offset of the first edge whose displayed object is the
            // leading LCS and returns. Example: start offset 2 plus a matching end edge offset of
            // 7 gives 9. The outer list must not be empty, because First() throws otherwise.
            var it = shaft.Input;
            var leadLCS = shaft.Binding.Value;
            var leadingLcsId = leadLCS.GetObjectId();
            if (leadLCS == null)
            {
                return 0.0;
            }
            var sBodyOuterBinding = it.Geometry.OuterShaftSteps.List;
            var sBodyEndBinding = it.Geometry.InternalShaftSteps.List;
            List<ShaftStepInput> sBodyStepsBinding = new List<ShaftStepInput>();
            sBodyStepsBinding.AddRange(sBodyOuterBinding);
            sBodyStepsBinding.AddRange(sBodyEndBinding);

            double offset = 0.0;
            ShaftStepInput outerStep = sBodyOuterBinding.First();
            offset += outerStep.Body.StartBindingInfo.CalculateOffsetValue;
            foreach (var sb in sBodyStepsBinding)
            {
                ShaftEdgeBindingInfoBase sBegInfo = sb.Body.StartBindingInfo;
                ShaftEdgeBindingInfoBase sEndInfo = sb.Body.EndBindingInfo;
                // Start edges of steps with Index 0 are not matched; for the first outer step that
                // offset is already in the sum.
                if (sBegInfo.DisplayedObjectId == leadingLcsId && sb.Index != 0)
                {
                    offset += sBegInfo.CalculateOffsetValue;
                    return offset;
                }
                else if (sEndInfo.DisplayedObjectId == leadingLcsId)
                {
                    offset += sEndInfo.CalculateOffsetValue;
                    return offset;
                }
            }
            // Without a matching edge only the first outer step's start offset is returned.
            return offset;
        }

        /// <summary>
        /// Counts distinct nonzero binding object ids other than the excluded ones. Example: ids
        /// {5, 7, 9} with 7 excluded gives 2.
        /// </summary>
        internal static int CountBindingObjects(ShaftOperation shaft, params ulong[] exclude)
        {
            return CountBindingObjects(shaft, exclude.ToList()); 
        }
        internal static int CountBindingObjects (ShaftOperation shaft, List<ulong> exclude)
        {
            // Except also removes duplicates, so each id is counted once.
            return FindAllBindingObjects(shaft).Except(exclude).Count();
        }

        /// <summary>
        /// Collects the gear binding object id of every step whose relation is BindGearToShaft, and
        /// the displayed object id of each step edge. It also adds the main LCS id when the shaft
        /// is bound to one.
        /// </summary>
        internal static List<ulong> FindAllBindingObjects(ShaftOperation shaft)
        {
            List<ulong> bindingIDs = new List<ulong>();
            var outBody  = shaft.Input.Geometry.OuterShaftSteps;
            var innBody  = shaft.Input.Geometry.InternalShaftSteps;
            var bindInfo = shaft.Input.BindingInformation;

            void FindIDs(List<ShaftStepInput> input)
            {
                foreach (ShaftStepInput step in input)
                {
                    ShaftEdgeBindingInfoBase edgeInfoStart = step.Body.StartBindingInfo;
                    ShaftEdgeBindingInfoBase edgeInfoEnd = step.Body.EndBindingInfo;
                    ShaftStepModificationInput modfInfo = step.Modification;
                    if (modfInfo.RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft)
                    {
                        bindingIDs.Add(modfInfo.GearBindingObjectId);
                    }

                    // Empty, dependent and work-plane edges carry no bound object id, so they
                    // are left out.
                    if (edgeInfoStart.Type != EdgeBindType.Empty &&
                        edgeInfoStart.Type != EdgeBindType.Dependent && 
                        edgeInfoStart.Type != EdgeBindType.ToWorkPlane)
                    {
                        bindingIDs.Add(edgeInfoStart.DisplayedObjectId);
                    }
                    if (edgeInfoEnd.Type != EdgeBindType.Empty &&
                        edgeInfoEnd.Type != EdgeBindType.Dependent && 
                        edgeInfoEnd.Type != EdgeBindType.ToWorkPlane)
                    {
                        bindingIDs.Add(edgeInfoEnd.DisplayedObjectId);
                    }
                }
            }

            FindIDs(outBody.List);
            FindIDs(innBody.List);

            // Only a ShaftMainBindingToLCS contributes a shaft-level id; other binding types add
            // nothing here.
            if (bindInfo is ShaftMainBindingToLCS mainLCSInfo)
            {
                bindingIDs.Add(mainLCSInfo.LCSObjectId);
            }

            // Id 0 means no object and is dropped; an object bound by several edges is listed
            // once.
            return
                bindingIDs.
                Where(it => it != 0).
                Distinct().
                ToList();
        }

        /// <summary>
        /// Returns the nonzero connected proxy ids of outer then internal steps, without removing
        /// duplicates, so an operation connected to two steps appears twice.
        /// </summary>
        internal static IEnumerable<ulong> FindAllConnectedOperations(ShaftOperation shaft) 
        {
            var connectedOperationsIDs = new List<ulong>();
            var outBody = shaft.Input.Geometry.OuterShaftSteps.List;
            var innBody = shaft.Input.Geometry.InternalShaftSteps.List;

            outBody.ForEach(it => connectedOperationsIDs.Add(it.Modification.ConnectedProxyObjectId));
            innBody.ForEach(it => connectedOperationsIDs.Add(it.Modification.ConnectedProxyObjectId));

            return connectedOperationsIDs.Where (it => it != 0);
        }
        internal static bool IsConnectedOperationPresent(ulong proxyExOperId, ShaftOperation shaft)
        {
            return FindAllConnectedOperations(shaft).ToList ().Exists (id => id == proxyExOperId);
        }
        #region BindingUpdateByEntityChanges
        /// <summary>
        /// Fixes the shaft-level binding after currentStep is split into a left and a right step. A
        /// gearing binding on the divided step moves to the side given by newMainStepSide and the
        /// method returns false. LCS and wheel bindings are reinitialized on the first new step,
        /// left before right, whose edge refers to the bound object, and the method returns true.
        /// Otherwise it returns false.
        /// </summary>
        internal static bool UpdateBindingByDivision(
            Document doc,
            ShaftStepInput newLeftStep, ShaftStepInput newRightStep, ShaftStepInput currentStep,
            ShaftOperation shaft, EditedEdge newMainStepSide)
        {
            var bindInfo = shaft.Input.BindingInformation;
            #region MaiinStepChanged
            if (bindInfo is ShaftBindingToGearing bindingToTheGear &&
                bindingToTheGear.ShaftStepId == currentStep.Id)
            {
                bindingToTheGear.ShaftStepId =
                    newMainStepSide == EditedEdge.Left ?
                    newLeftStep.Id : newRightStep.Id;
                return false;
            }
            #endregion
            #region ToLCSUpdate
            else if (bindInfo is ShaftStepBindingToLCS toLCSBindInfo)
            {
                if (InitializeStepBindToLCS(newLeftStep, toLCSBindInfo, shaft, doc)) return true ;
                if (InitializeStepBindToLCS(newRightStep, toLCSBindInfo, shaft, doc)) return true;
            }
            #endregion
            #region ToWheelUpdate
            else if (bindInfo is ShaftBindingToWheel toWheelBindInfo)
            {
                if (InitializeStepBindToWheel(newLeftStep, toWheelBindInfo, shaft, doc)) return true;
                if (InitializeStepBindToWheel(newRightStep, toWheelBindInfo, shaft, doc)) return true;
            }
            #endregion
            return false;
        }
        /// <summary>
        /// For a gearing binding it returns false. For LCS and wheel bindings the near step is
        /// tried before the current one, and true means the binding was reinitialized on one of
        /// them.
        /// </summary>
        internal static bool UpdateBindingByMoving(
            ShaftStepInput nearStep, ShaftStepInput currentStep, ShaftOperation shaft,
            Document doc)
        {
            var bindInfo = shaft.Input.BindingInformation;
            if (bindInfo is ShaftBindingToGearing bindingToTheGear)
            {
                if (bindingToTheGear.ShaftStepId == currentStep.Id)
                {
                    bindingToTheGear.ShaftStepId = currentStep.Id;
                }
                else
                {
                    if (bindingToTheGear.ShaftStepId == nearStep.Id)
                    {
                        bindingToTheGear.ShaftStepId = nearStep.Id;
                    }
                }
                return false;
            }
            #region ToLCSUpdate
            else if (bindInfo is ShaftStepBindingToLCS toLCSBindInfo) 
            {
                if (InitializeStepBindToLCS(nearStep, toLCSBindInfo, shaft, doc)) return true;
                if (InitializeStepBindToLCS(currentStep, toLCSBindInfo, shaft, doc)) return true;
            }
            #endregion
            #region ToWheelUpdate
            else if (bindInfo is ShaftBindingToWheel toWheelBindInfo)
            {
                if (InitializeStepBindToWheel(nearStep, toWheelBindInfo, shaft, doc)) return true;
                if (InitializeStepBindToWheel(currentStep, toWheelBindInfo, shaft, doc)) return true;
            }
            #endregion
            return false;
        }
        /// <summary>
        /// Negates the start edge's BindingOffset value (12 becomes -12) and passes it as an offset
        /// change without difference recalculation. This happens for every binding type. The
        /// binding is reset, returning true, only when it is a gearing binding on this step.
        /// </summary>
        internal static bool UpdateBindingByProxyRemoval(
            ShaftStepInput currentStep, ShaftOperation shaft, Document doc)
        {
            var bindInfo = shaft.Input.BindingInformation;

            var edgeInfoStart = currentStep.Body.StartBindingInfo;

            var dist = edgeInfoStart.BindingOffset;
            dist.Value *= -1;
            edgeInfoStart.SetOffsetChange(dist, false);

            if (bindInfo is ShaftBindingToGearing bindingToTheGear &&
                   currentStep.Id == bindingToTheGear.ShaftStepId)
            {
                shaft.Input.ResetBinding(doc);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns true only when the shaft binding was reset: a gearing binding on this step is
        /// reset and its start offset then negated, while an LCS binding on this step is only
        /// reset.
        /// </summary>
        internal static bool UpdateBindingByStepRemoval(
            ShaftStepInput currentStep, ShaftOperation shaft, Document doc)
        {
            var bindInfo = shaft.Input.BindingInformation;
            if (bindInfo is ShaftBindingToGearing bindingToTheGear &&
                currentStep.Id == bindingToTheGear.ShaftStepId)
            {
                shaft.Input.ResetBinding(doc);
                var edgeInfoStart = currentStep.Body.StartBindingInfo;
                var dist = edgeInfoStart.BindingOffset;
                dist.Value *= -1;
                edgeInfoStart.SetOffsetChange(dist, false);
                return true;
            }
            if (bindInfo is ShaftStepBindingToLCS toLCSBindInfo &&
                currentStep.Id == toLCSBindInfo.ShaftStepId)
            {
                shaft.Input.ResetBinding(doc);
                return true;
            }
            return false;
        }
        #endregion
        /// <summary>
        /// Checks the start edge first, so a step whose two edges show the same LCS is bound on its
        /// Left edge.
        /// </summary>
        private static bool InitializeStepBindToLCS(ShaftStepInput step, ShaftStepBindingToLCS toLCS, ShaftOperation shaft, Document doc)
        {
            var edgeInfoStart = step.Body.StartBindingInfo;
            var edgeInfoEnd = step.Body.EndBindingInfo;
            
            if (toLCS.LCSObjectId == edgeInfoStart.DisplayedObjectId)
            {
                shaft.Input.InitializeStepBindingToLCS(step, doc, edgeInfoStart.DisplayedObjectId, shaft, EditedEdge.Left
                );
                return true;
            }
            if (toLCS.LCSObjectId == edgeInfoEnd.DisplayedObjectId)
            {
                shaft.Input.InitializeStepBindingToLCS(step, doc, edgeInfoEnd.DisplayedObjectId, shaft, EditedEdge.Right
                );
                return true;
            }
            return false;
        }
        /// <summary>
        /// A null step yields null edge infos, both type tests fail and the method returns false. A
        /// match compares the edge's wheel operation id with the binding's wheel object id, start
        /// edge first.
        /// </summary>
        private static bool InitializeStepBindToWheel(ShaftStepInput step, ShaftBindingToWheel toWheel, ShaftOperation shaft, Document doc)
        {
            var edgeInfoStart = step?.Body.StartBindingInfo;
            var edgeInfoEnd = step?.Body.EndBindingInfo;
            if (edgeInfoStart is ShaftEdgeBindingInfo_ToWheelHub wheel &&
                wheel.WheelExternalOperationId == toWheel.WheelObjectId)
            {
                shaft.Input.InitializeStepToWheel(wheel, step, doc, EditedEdge.Left);
                return true;
            }
            if (edgeInfoEnd is ShaftEdgeBindingInfo_ToWheelHub wheel2 &&
               wheel2.WheelExternalOperationId == toWheel.WheelObjectId)
            {
                shaft.Input.InitializeStepToWheel(wheel2, step, doc, EditedEdge.Right);
                return true;
            }
            return false;
        }
    }
}
