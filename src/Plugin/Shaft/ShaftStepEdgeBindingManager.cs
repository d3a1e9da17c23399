/*
 * Keeps the start and end edges of shaft steps bound to outside objects (LCS, wheel hub,
 * workplane, planar model face, another shaft step, 3D node, step modification) and keeps the
 * facing edges of neighbouring steps consistent with them. Each Init method builds a binding info,
 * installs it on the step with ChangeEdgeBinding, and then calls SetDependentEdgeBindingInfoBase,
 * so that an Empty facing edge on the neighbour becomes DependentOnNear. The reset methods turn
 * edges back into node bindings or empty ones and clear neighbour dependencies that no longer have
 * a source. The update and check methods walk the outer and internal step lists of a shaft and
 * refresh or normalise every edge binding, all of which live on the step bodies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using static TFlex.Gears.Plugin.Machinery.GearingAndJointHelper;

namespace TFlex.Gears.Plugin.Shaft
{
    // Это обобщенный для всех посторяемых объектов класс, который занимается привязками StepEdge.
    internal class ShaftStepEdgeBindingManager
    {
        /// <summary>
        /// Any value other than End maps to End. Callers use this to address the neighbour's facing
        /// edge: one step's End meets the next step's Start.
        /// </summary>
        internal static EdgeOfShaftStep GetOtherSide(EdgeOfShaftStep edge) =>
            edge == EdgeOfShaftStep.End ? EdgeOfShaftStep.Start : EdgeOfShaftStep.End;

        internal static SideOfConnected GetOtherSide(SideOfConnected side) =>
            side == SideOfConnected.End ? SideOfConnected.Start : SideOfConnected.End;


        /// <summary>
        /// The new binding is installed on the step without any validity check, and only then are
        /// neighbours adjusted through its NearInfo.
        /// </summary>
        public static ShaftEdgeBindingInfo_ToLCS InitLCSBind(LCS lcs, ShaftStepInput step, EdgeOfShaftStep edge)
        {
            var newLcsBind = new ShaftEdgeBindingInfo_ToLCS(lcs, step, edge);
            step.ChangeEdgeBinding(newLcsBind, edge);

            SetDependentEdgeBindingInfoBase(newLcsBind);

            return newLcsBind;
        }

        public static ShaftEdgeBindingInfo_ToWheelHub InitWheelEdgeBind(ExternalOperation wheelOper, ShaftStepInput step, EdgeOfShaftStep edge)
        {
            var newWheelBind = new ShaftEdgeBindingInfo_ToWheelHub(wheelOper, step, edge);
            step.ChangeEdgeBinding(newWheelBind, edge);

            SetDependentEdgeBindingInfoBase(newWheelBind);

            return newWheelBind;
        }

        /// <summary>
        /// Update runs before installing, and the binding is installed only when it comes out
        /// valid. An invalid binding is still returned while the step keeps its previous binding,
        /// so callers must check IsValid themselves.
        /// </summary>
        public static ShaftEdgeBindingInfo_ToWorkplane InitWorkplaneEdgeBind(Workplane wPlane, ShaftStepInput step, EdgeOfShaftStep edge)
        {
            var wpBind = new ShaftEdgeBindingInfo_ToWorkplane(wPlane, step, edge);

            wpBind.Update();
            if (wpBind.IsValid)
            {
                step.ChangeEdgeBinding(wpBind, edge);
                SetDependentEdgeBindingInfoBase(wpBind);
            }

            return wpBind;
        }

        /// <summary>
        /// Only planar faces are accepted, and a non-plane reference returns null. A plane that
        /// fails Update is returned but not installed, the same as for workplanes.
        /// </summary>
        public static ShaftEdgeBindingInfo_ToModelFace InitTopolReferenceEdgeBind(TopolReference topolRef, ShaftStepInput step, EdgeOfShaftStep edge)
        {
            if (topolRef.GeometryType == GeometryType.Plane)
            {
                var newBind = new ShaftEdgeBindingInfo_ToModelFace(topolRef, step, edge);

                newBind.Update();
                if (newBind.IsValid)
                {
                    step.ChangeEdgeBinding(newBind, edge);
                    SetDependentEdgeBindingInfoBase(newBind);
                }

                return newBind;

            }

            return null;
        }

        /// <summary>
        /// This overload identifies the target shaft by its operation object; the next one does so
        /// by operation id. Otherwise the two behave the same.
        /// </summary>
        public static ShaftEdgeBindingInfo_ToShaftStep InitShaftEdgeBind(ExternalOperation shaftOper, int connectedStepId, ShaftStepInput step, EdgeOfShaftStep edge, BindingOptions bindingEdge, StepLocation location)
        {
            var newShaftBind = new ShaftEdgeBindingInfo_ToShaftStep(shaftOper, connectedStepId, step, edge, bindingEdge, location);
            step.ChangeEdgeBinding(newShaftBind, edge);

            SetDependentEdgeBindingInfoBase(newShaftBind);

            return newShaftBind;
        }

        public static ShaftEdgeBindingInfo_ToShaftStep InitShaftEdgeBind(ulong shaftExOperId, int shaftStepId, ShaftStepInput towingStep, EdgeOfShaftStep edge, BindingOptions bindingEdge, StepLocation location)
        {
            var newShaftBind = new ShaftEdgeBindingInfo_ToShaftStep(shaftExOperId, shaftStepId, towingStep, edge, bindingEdge, location);
            towingStep.ChangeEdgeBinding(newShaftBind, edge);

            SetDependentEdgeBindingInfoBase(newShaftBind);

            return newShaftBind;
        }

        /// <summary>
        /// Re-runs the neighbour-dependency step for a binding that is already installed, without
        /// replacing it on the step.
        /// </summary>
        public static ShaftEdgeBindingInfo_ToShaftStep UpdateDependent(ShaftEdgeBindingInfo_ToShaftStep bind)
        {
            SetDependentEdgeBindingInfoBase(bind);

            return bind;
        }

        public static ShaftEdgeBindingInfo_ToCoordinateNode3D InitNodeEdgeBind(Node3D node, ShaftStepInput step, EdgeOfShaftStep edge)
        {
            var newNodeBind = new ShaftEdgeBindingInfo_ToCoordinateNode3D(node, step, edge);
            step.ChangeEdgeBinding(newNodeBind, edge);

            SetDependentEdgeBindingInfoBase(newNodeBind);

            return newNodeBind;
        }

        /// <summary>
        /// Binds both edges to the step modification, Start first and then End, and adjusts the
        /// neighbours of each.
        /// </summary>
        public static void InitStepModificationEdgeBind(ShaftStepInput step)
        {
            void Init(EdgeOfShaftStep edge)
            {
                var newStmBind = new ShaftEdgeBindingInfo_ToStepModification(step, edge);
                step.ChangeEdgeBinding(newStmBind, edge);

                SetDependentEdgeBindingInfoBase(newStmBind);
            }

            Init(EdgeOfShaftStep.Start);
            Init(EdgeOfShaftStep.End);
        }

        /// <summary>
        /// A null step is ignored. If the displayed binding on this edge is a step-modification
        /// binding, it is replaced by a node binding on the same BindingNode. Otherwise the edge
        /// becomes DefaultEmpty, and a neighbour that depended on it is emptied too. Example: step
        /// A End is bound to a workplane and step B Start is Dependent; resetting A End leaves both
        /// edges empty.
        /// </summary>
        public static void ResetBinding(ShaftStepInput step, EdgeOfShaftStep edge)
        {
            if (step == null)
                return;


            // The DisplayedInstance of the edge's binding info is what gets tested, so the cast
            // yields null for any binding type other than step modification.
            var bind = (edge == EdgeOfShaftStep.Start
                                ? step.Body.StartBindingInfo.DisplayedInstance
                                : step.Body.EndBindingInfo.DisplayedInstance) as ShaftEdgeBindingInfo_ToStepModification;

            if (bind != null)
            {
                var newEdgeInfo = new ShaftEdgeBindingInfo_ToCoordinateNode3D(bind.BindingNode, step, edge);
                step?.ChangeEdgeBinding(newEdgeInfo, edge);

                var nearInfo = newEdgeInfo?.NearInfo;

                // After the node binding is restored, an empty neighbour is made to depend on
                // it again.
                if (nearInfo != null && nearInfo.Type == EdgeBindType.Empty)
                {
                    var nearStep = nearInfo.GetOwnerStep();
                    var inverseEdge = GetOtherSide(edge);
                    nearStep?.ChangeEdgeBinding(new ShaftEdgeBindingInfo_DependentOnNear(nearStep, inverseEdge), inverseEdge);
                }

                // The restored node binding marks its binding object as not auxiliary. This
                // happens after the neighbour has been re-linked.
                newEdgeInfo.ChangeAuxilaryOfBindingObject(false);
            }
            else
            {
                var newEdgeInfo = new ShaftEdgeBindingInfo_DefaultEmpty(step, edge);
                step?.ChangeEdgeBinding(newEdgeInfo, edge);

                var nearInfo = newEdgeInfo?.NearInfo;

                // Only a Dependent neighbour is cleared here, because it would otherwise follow an
                // edge that no longer has a source. A neighbour with its own real binding is left
                // alone.
                if (nearInfo != null && nearInfo.Type == EdgeBindType.Dependent)
                {
                    var nearStep = nearInfo.GetOwnerStep();
                    var inverseEdge = GetOtherSide(edge);
                    nearStep?.ChangeEdgeBinding(new ShaftEdgeBindingInfo_DefaultEmpty(nearStep, inverseEdge), inverseEdge);
                }
            }
        }

        public static void ResetAllBindingsOnStep(ShaftStepInput step)
        {
            ResetBinding(step, EdgeOfShaftStep.Start);
            ResetBinding(step, EdgeOfShaftStep.End);
        }



        /// <summary>
        /// Every edge of every outer and internal step whose bound object no longer exists is
        /// Reset. Edges whose object still exists are not touched.
        /// </summary>
        public static void CheckBindObjectExists(ShaftOperation shaft)
        {
            void Check(ShaftEdgeBindingInfoBase info)
            {
                if (!info.ObjectExists())
                {
                    info.Reset();
                }
            }
            

            var externalShafts = shaft.Input.Geometry.OuterShaftSteps.List;
            var internalShafts = shaft.Input.Geometry.InternalShaftSteps.List;

            foreach (var externalShaft in externalShafts)
            {
                var startBind = externalShaft.Body.StartBindingInfo;
                var endBind = externalShaft.Body.EndBindingInfo;

                Check(startBind);
                Check(endBind);
            }

            foreach (var internalShaft in internalShafts)
            {
                var startBind = internalShaft.Body.StartBindingInfo;
                var endBind = internalShaft.Body.EndBindingInfo;

                Check(startBind);
                Check(endBind);
            }
        }

        /// <summary>
        /// Runs only while the document change handler is mid-change and binding information
        /// exists; otherwise it returns without touching anything. It finds at most one edge that
        /// drives relocation, refreshes every edge, applies the handler's changes, relocates the
        /// shaft from that edge and recomputes step coordinates.
        /// </summary>
        public static void UpdateNodeBinding(ShaftOperation shaft)
        {
            var externalShafts = shaft.Input.Geometry.OuterShaftSteps.List;
            var internalShafts = shaft.Input.Geometry.InternalShaftSteps.List;
            var binding = shaft.Input.BindingInformation;
            var handler = shaft.DocumentChangeHandler;

            // This early return also guarantees that handler is non-null when handler.Document is
            // used at the end.
            if (!(handler?.IsChanging == true))
            {
                return;
            }

            if (binding == null)
            {
                return;
            }

            ShaftEdgeBindingInfoBase changedBind = null;

            // The scan goes through outer steps from the first, checking Start before End. It
            // stops at the first edge that is a binding source, or at the first edge that is
            // neither a source nor Dependent nor Empty, and only the latter is recorded. Example:
            // if step 1 has Empty, Empty and step 2 Start is bound to an LCS that is not a source,
            // step 2 Start is chosen.
            foreach (var it in externalShafts)
            {
                var startBind = it.Body.StartBindingInfo;
                var endBind = it.Body.EndBindingInfo;

                if (!binding.IsBindingSource(startBind) && startBind.Type != EdgeBindType.Dependent && startBind.Type != EdgeBindType.Empty)
                {
                    changedBind = startBind;
                    break;
                }

                if (binding.IsBindingSource(startBind))
                {
                    break;
                }

                if (!binding.IsBindingSource(endBind) && endBind.Type != EdgeBindType.Dependent && endBind.Type != EdgeBindType.Empty)
                {
                    changedBind = endBind;
                    break;
                }

                if (binding.IsBindingSource(endBind))
                {
                    break;
                }
            }


            // Internal steps are refreshed here but are never scanned for changedBind.
            externalShafts.ForEach(it =>
            {
                it.Body.StartBindingInfo.Update();
                it.Body.EndBindingInfo.Update();
            });

            internalShafts.ForEach(it =>
            {
                it.Body.StartBindingInfo.Update();
                it.Body.EndBindingInfo.Update();
            });

            // Pending changes are applied before relocation, so UpdateWithShaftRelocation and the
            // coordinate update work on the applied state.
            handler?.ApplyChanges();

            changedBind?.UpdateWithShaftRelocation(handler);
            shaft.UpdateStepCoodinates(handler.Document, false);
        }

        /// <summary>
        /// Performs the same refresh of every edge as UpdateNodeBinding, but without the handler
        /// check, relocation or coordinate update.
        /// </summary>
        public static void UpdateAllNodes(ShaftInput shaftInput)
        {
            var externalShafts = shaftInput.Geometry.OuterShaftSteps.List;
            var internalShafts = shaftInput.Geometry.InternalShaftSteps.List;

            externalShafts.ForEach(it =>
            {
                it.Body.StartBindingInfo.Update();
                it.Body.EndBindingInfo.Update();
            });

            internalShafts.ForEach(it =>
            {
                it.Body.StartBindingInfo.Update();
                it.Body.EndBindingInfo.Update();
            });
        }

        public static void CheckBindingObjects(ShaftStepInput step)
        {

        }



        /// <summary>
        /// If either argument is null, source is left as it is. Otherwise source is replaced by a
        /// new instance of the same concrete type as other, built with its copy constructor and
        /// then given other's data through Assign(other, true, false). Any type not listed throws.
        /// With setDependent, an Empty neighbour is made dependent on the new copy.
        /// </summary>
        public static void Assign(ref ShaftEdgeBindingInfoBase source, ShaftEdgeBindingInfoBase other, bool setDependent = false)
        {
            if (other == null || source == null)
            {
                return;
            }

            if (other is ShaftEdgeBindingInfo_DefaultEmpty defaultBind)
            {
                source = new ShaftEdgeBindingInfo_DefaultEmpty(defaultBind);
                source.Assign(defaultBind, true, false);
            }
            else if (other is ShaftEdgeBindingInfo_DependentOnNear dependentBind)
            {
                source = new ShaftEdgeBindingInfo_DependentOnNear(dependentBind);
                source.Assign(dependentBind, true, false);
            }
            else if (other is ShaftEdgeBindingInfo_ToShaftStep shaftBind)
            {
                source = new ShaftEdgeBindingInfo_ToShaftStep(shaftBind);
                source.Assign(shaftBind, true, false);
            }
            else if (other is ShaftEdgeBindingInfo_ToWorkplane wBind)
            {
                source = new ShaftEdgeBindingInfo_ToWorkplane(wBind);
                source.Assign(wBind, true, false);
            }
            else if (other is ShaftEdgeBindingInfo_ToModelFace mfBind)
            {
                source = new ShaftEdgeBindingInfo_ToModelFace(mfBind);
                source.Assign(mfBind, true, false);
            }
            else if (other is ShaftEdgeBindingInfo_ToWheelHub wheelBind)
            {
                source = new ShaftEdgeBindingInfo_ToWheelHub(wheelBind);
                source.Assign(wheelBind, true, false);
            }
            else if (other is ShaftEdgeBindingInfo_ToStepModification stmBind)
            {
                source = new ShaftEdgeBindingInfo_ToStepModification(stmBind);
                source.Assign(stmBind, true, false);
            }
            else if (other is ShaftEdgeBindingInfo_ToCoordinateNode3D nodeBind)
            {
                source = new ShaftEdgeBindingInfo_ToCoordinateNode3D(nodeBind);
                source.Assign(nodeBind, true, false);
            }
            else if (other is ShaftEdgeBindingInfo_ToLCS lcsBind)
            {
                source = new ShaftEdgeBindingInfo_ToLCS(lcsBind);
                source.Assign(lcsBind, true, false);
            }
            else
                throw new Exception("Incorrect Type in InitStepEdgeBindingType");

            if (setDependent)
                SetDependentEdgeBindingInfoBase(source);
        }


        /// <summary>
        /// A null source is ignored. Only an Empty facing edge is changed, and it becomes
        /// DependentOnNear; Dependent or really bound neighbours stay as they are. Example: if
        /// source is step 2 Start and its NearInfo belongs to step 1, step 1's End is replaced.
        /// </summary>
        public static void SetDependentEdgeBindingInfoBase(ShaftEdgeBindingInfoBase source)
        {
            if (source == null)
                return;

            var ownSide = source.OwnerStepSide;
            var nearInfo = source.NearInfo;

            if (nearInfo != null && nearInfo.Type == EdgeBindType.Empty)
            {
                var stepNear = nearInfo.GetOwnerStep();
                var inverseEdge = GetOtherSide(ownSide);
                stepNear?.ChangeEdgeBinding(new ShaftEdgeBindingInfo_DependentOnNear(stepNear, inverseEdge), inverseEdge);
            }
        }

        /// <summary>
        /// Проверяет корректность типов binding'а торцов ступеней
        /// </summary>
        public static void CheckEdgeDependence(StepList steps)
        {
            // The dependency pass runs first, and the independence pass then removes dependencies
            // left without a source.
            CheckEdgeDependency(steps);
            CheckIfEdgeIndependent(steps);
        }

        /// <summary>
        /// First() throws on an empty list. The first step's Start has no neighbour to depend on,
        /// so a Dependent value there is reset to empty.
        /// </summary>
        private static void CheckEdgeDependency(StepList steps)
        {
            var stepList = steps.List;

            var firstStep = stepList.First();
            if (firstStep.Body.StartBindingInfo.Type == EdgeBindType.Dependent)
                firstStep.Body.StartBindingInfo.ResetToEmptyType();

            foreach (var step in stepList)
            {
                var endEdge = step.Body.GetEdgeBinding(EdgeOfShaftStep.End);
                var nextStep = step.Next;

                // On the last step, a Dependent End has no next step to follow and is emptied; the
                // loop ends there in both branches.
                if (nextStep == null)
                {
                    if (endEdge.Type == EdgeBindType.Dependent)
                    {
                        endEdge.ResetToEmptyType();
                        break;
                    }
                    break;
                }

                var startEdgeNext = nextStep.Body.GetEdgeBinding(EdgeOfShaftStep.Start);

                // Two facing edges that both depend on each other have no source, so both are
                // emptied and the walk stops at this pair.
                if (endEdge.Type == EdgeBindType.Dependent && startEdgeNext.Type == EdgeBindType.Dependent)
                {
                    endEdge.ResetToEmptyType();
                    startEdgeNext?.ResetToEmptyType();
                    break;
                }

                // A really bound End makes an Empty next Start dependent. Example: step 1 End is
                // bound to an LCS and step 2 Start is Empty, so step 2 Start becomes
                // DependentOnNear.
                if (endEdge.Type != EdgeBindType.Empty && endEdge.Type != EdgeBindType.Dependent && startEdgeNext.Type != EdgeBindType.Dependent)
                {
                    SetDependentEdgeBindingInfoBase(endEdge);
                    continue;
                }

                // This is the mirror case: a really bound next Start makes an Empty End on this
                // step dependent.
                if (startEdgeNext.Type != EdgeBindType.Empty && startEdgeNext.Type != EdgeBindType.Dependent && endEdge.Type != EdgeBindType.Dependent)
                {
                    SetDependentEdgeBindingInfoBase(startEdgeNext);
                    continue;
                }
            }
        }

        /// <summary>
        /// For each adjacent pair, a Dependent edge whose facing partner is Empty has nothing to
        /// follow and is Reset. The walk returns at the last step, which has no partner.
        /// </summary>
        private static void CheckIfEdgeIndependent(StepList steps)
        {
            foreach (var step in steps.List)
            {
                var nextStep = step.Next;
                if (nextStep == null)
                    return;

                var endEdge = step.Body.GetEdgeBinding(EdgeOfShaftStep.End);
                var startEdge = nextStep.Body.GetEdgeBinding(EdgeOfShaftStep.Start);

                if (endEdge.Type == EdgeBindType.Dependent && startEdge.Type == EdgeBindType.Empty)
                {
                    endEdge.Reset();
                }
                else if (startEdge.Type == EdgeBindType.Dependent && endEdge.Type == EdgeBindType.Empty)
                {
                    startEdge.Reset();
                }
            }
        }
    }
}
