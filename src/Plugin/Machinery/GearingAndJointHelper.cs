using System;
using System.Linq;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.FitJoints;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Worm;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Machinery
{
    /// <summary>
    /// Ties the gearings and joints of the plug-in to the shafts and wheels they sit on. A gearing
    /// or joint has two entities: 0 is the pinion (or the shaft side of a joint) and 1 is the gear
    /// (or the hub side). Each entity keeps a ParentInformation record of the shaft or wheel it is
    /// placed on, and a second record of the parent it is being released from.
    /// </summary>
    internal static class GearingAndJointHelper
    {
        /// <summary>
        /// Tolerance of the axis comparisons (sine of the angle between two axes, and distance of
        /// a point from an axis).
        /// </summary>
        private const double AxisTolerance = 1e-6;

        /// <summary>
        /// End of a shaft step or of a gearing that a node or an offset is taken from.
        /// </summary>
        internal enum SideOfConnected
        {
            Start,
            End
        }

        /// <summary>
        /// What a gearing or joint placed on a shaft step needs to be moved to its place: the
        /// step, the entity and the coordinate system it is bound to.
        /// </summary>
        internal class TransformInput
        {
            public TransformInput(ShaftStepModificationInput modification)
            {
                Modification = modification;
                if (modification == null)
                    return;
                Entity = modification.EntityNumber;
                StepId = modification.StepId;
                LCSObjectId = modification.GearBindingObjectId;
                Reversed = modification.Reversed;
                BindingOption = modification.BindingOption;
            }

            public ShaftStepModificationInput Modification { get; }

            public int Entity { get; set; }

            public int StepId { get; set; }

            public ulong LCSObjectId { get; set; }

            public bool Reversed { get; set; }

            public BindingOptions BindingOption { get; set; }
        }

        #region Entities and their parents

        /// <summary>
        /// The other entity of a pair: 1 for 0 and 0 for anything else.
        /// </summary>
        internal static int GetAnotherEntityNumber(int entityNumber)
        {
            return entityNumber == 0 ? 1 : 0;
        }

        /// <summary>
        /// The parent record of the entity, taken from an external operation, a gearing or joint
        /// object or its input; null for an unknown holder or entity.
        /// </summary>
        internal static ParentInformation GetParentInformationToBuild(object holder, int entityNumber)
        {
            return GetParentInformation(holder, entityNumber, false);
        }

        /// <summary>
        /// The parent record of a part of a joint; the shaft part when none is named.
        /// </summary>
        internal static ParentInformation GetParentInformationToBuild(object holder, JointPart part = JointPart.Shaft)
        {
            return GetParentInformation(holder, (int)part, false);
        }

        /// <summary>
        /// The record of the parent the entity is being released from.
        /// </summary>
        internal static ParentInformation GetParentInformationToDelete(object holder, int entityNumber)
        {
            return GetParentInformation(holder, entityNumber, true);
        }

        private static ParentInformation GetParentInformation(object holder, int entityNumber, bool toDelete)
        {
            switch (holder)
            {
                case ExternalOperation operation:
                    return GetParentInformation(operation.ConstObject, entityNumber, toDelete);
                case GearPair gearPair:
                    return GetParentInformation(gearPair.Parameters, entityNumber, toDelete);
                case BevelGearPair bevelGearPair:
                    return GetParentInformation(bevelGearPair.Parameters, entityNumber, toDelete);
                case WormGearPair wormGearPair:
                    return GetParentInformation(wormGearPair.Input, entityNumber, toDelete);
                case SplineJoint splineJoint:
                    return GetParentInformation(splineJoint.Input, entityNumber, toDelete);
                case KeyJoint keyJoint:
                    return GetParentInformation(keyJoint.Input, entityNumber, toDelete);
                case FitJointOperation fitJoint:
                    return GetParentInformation(fitJoint.Input, entityNumber, toDelete);
                case DialogData dialogData:
                    return GetParentInformation(dialogData.OnPluginBindingParam, entityNumber, toDelete);
                case GearingInput bevelInput:
                    return GetParentInformation(bevelInput.OnPluginBindingParam, entityNumber, toDelete);
                case WormGearInput wormInput:
                    return GetParentInformation(wormInput.OnPluginBindingParam, entityNumber, toDelete);
                case GearingOnPluginBinding binding:
                    return toDelete
                        ? binding.GetParentInformationToDeleteByEntityNumber(entityNumber)
                        : binding.GetParentInformationByEntityNumber(entityNumber);
                case SplineJointInput splineInput:
                    return GetParentInformation(splineInput.SplineCreationInfo, entityNumber, toDelete);
                case SplineCreationInfo splineCreation:
                    return toDelete
                        ? splineCreation.GetParentInformationToDeleteByEntityNumber(entityNumber)
                        : splineCreation.GetParentInformationByEntityNumber(entityNumber);
                case KeyJointInput keyInput:
                    return GetParentInformation(keyInput.CommonParameters.KeyCreationInfo, entityNumber, toDelete);
                case KeyCreationInfo keyCreation:
                    return toDelete
                        ? keyCreation.GetParentInformationToDeleteByEntityNumber(entityNumber)
                        : keyCreation.GetParentInformationByEntityNumber(entityNumber);
                case FitJointInput fitInput:
                    if (entityNumber == 0)
                        return toDelete ? fitInput.FitCreationInfo.ShaftParentToDelete : fitInput.FitCreationInfo.ShaftParent;
                    if (entityNumber == 1)
                        return toDelete ? fitInput.FitCreationInfo.HubParentToDelete : fitInput.FitCreationInfo.HubParent;
                    return null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Releases the entity from its parent: the record is copied to the "to delete" record,
        /// which remembers how the release was started, and then cleared.
        /// </summary>
        internal static void MarkAsToDeleteParent(object holder, int entityNumber, JointCreationOption option)
        {
            var parent = GetParentInformationToBuild(holder, entityNumber);
            var toDelete = GetParentInformationToDelete(holder, entityNumber);
            if (parent == null || toDelete == null)
                return;

            toDelete.Assign(parent);
            toDelete.CreationOption = option;
            parent.Reset();
        }

        /// <summary>
        /// Makes the shaft or wheel clicked by the user the parent of the entity. False when the
        /// operation is not one of them or offers no place for the entity. With keepSelectedStep
        /// the step chosen before stays chosen when the new parent has it.
        /// </summary>
        internal static bool LoadParentInfoByClickOnShaftOrWheel(object holder, ExternalOperation operation, int entityNumber, bool keepSelectedStep)
        {
            var parent = GetParentInformationToBuild(holder, entityNumber);
            if (parent == null || !IsShaftOrWheel(operation))
                return false;

            int previousStepId = parent.SelectedId;
            if (!parent.SetData(operation))
                return false;

            parent.ParentProxyId = TFlexUtils.GetObjectId(operation);
            parent.CreationOption = JointCreationOption.Creation;
            if (keepSelectedStep && parent.Steps.Any(step => step.Id == previousStepId))
                parent.SetSelectedId(previousStepId);
            return true;
        }

        /// <summary>
        /// Places the entity on the step chosen in the parent's list of steps.
        /// </summary>
        internal static void ChangeGearingOrJointLocationSelect(int selectedIndex, object holder, int entityNumber, Document document)
        {
            var parent = GetParentInformationToBuild(holder, entityNumber);
            if (parent == null || selectedIndex < 0 || selectedIndex >= parent.Steps.Count)
                return;

            parent.SetSelectedId(parent.Steps[selectedIndex].Id);
            parent.IsGeometryBuild = false;
        }

        /// <summary>
        /// Sets which part of the parent the entity sits on: a shaft takes gearings and the shaft
        /// side of joints on an outer step and the hub side of a joint in a bore; a wheel takes
        /// gearings on its rim and joints in its hub.
        /// </summary>
        internal static void UpdateParentLocation(ParentInformation parent, object holder, int parentTypeId)
        {
            if (parent == null)
                return;

            bool isJoint = IsJointHolder(holder);
            switch ((TFProxyObjectsId)parentTypeId)
            {
                case TFProxyObjectsId.Shaft:
                    parent.LocationTag = isJoint && parent.EntityNumber == 1
                        ? MachineryLocationTagValues.InternalShaftStep
                        : MachineryLocationTagValues.OuterShaftStep;
                    break;
                case TFProxyObjectsId.Wheel:
                    parent.LocationTag = isJoint ? MachineryLocationTagValues.Hub : MachineryLocationTagValues.Rim;
                    break;
            }
        }

        /// <summary>
        /// True when the entity of the gearing is not placed on a shaft or wheel yet.
        /// </summary>
        internal static bool CheckHasVacantPlace(ExternalOperation operation, int entityNumber)
        {
            var parent = GetParentInformationToBuild(operation, entityNumber);
            return parent != null && !parent.IsEngaged;
        }

        /// <summary>
        /// Rebuilds the shafts and wheels the gearing or joint sits on, so they follow its new
        /// geometry. Each parent is rebuilt once, inside the given change block.
        /// </summary>
        internal static void UpdateLinkedExternalOperations(ExternalOperation operation, Document document, DocumentChangesHandler docHandler)
        {
            if (operation == null || document == null)
                return;

            foreach (var parentOperation in GetParentOperations(operation, document, false))
                new MachineryFullRecalculation(parentOperation, document, docHandler).Run();
        }

        /// <summary>
        /// Releases a gearing or joint that is being deleted from the shafts and wheels it sits
        /// on, and rebuilds them without it.
        /// </summary>
        internal static void RemoveJointProxyObject(ExternalOperation operation, Document document, DocumentChangesHandler docHandler)
        {
            if (operation == null || document == null)
                return;

            var parents = GetParentOperations(operation, document, false);
            for (int entity = 0; entity < 2; entity++)
            {
                var parent = GetParentInformationToBuild(operation, entity);
                if (parent != null && parent.IsEngaged)
                    MarkAsToDeleteParent(operation, entity, JointCreationOption.DeleteFromJointOrGearing);
            }

            foreach (var parentOperation in parents)
                new MachineryFullRecalculation(parentOperation, document, docHandler).Run();
        }

        /// <summary>
        /// The distinct shaft and wheel operations the entities of the gearing or joint are placed
        /// on (or, with toDelete, are being released from).
        /// </summary>
        private static System.Collections.Generic.List<ExternalOperation> GetParentOperations(ExternalOperation operation, Document document, bool toDelete)
        {
            var result = new System.Collections.Generic.List<ExternalOperation>();
            for (int entity = 0; entity < 2; entity++)
            {
                var parent = toDelete ? GetParentInformationToDelete(operation, entity) : GetParentInformationToBuild(operation, entity);
                if (parent == null || parent.ParentProxyId == 0)
                    continue;

                var parentOperation = document.GetObjectById((ObjectId)parent.ParentProxyId) as ExternalOperation;
                if (parentOperation != null && !ReferenceEquals(parentOperation, operation) && !result.Contains(parentOperation))
                    result.Add(parentOperation);
            }
            return result;
        }

        private static bool IsJointHolder(object holder)
        {
            return holder is SplineJoint || holder is KeyJoint || holder is FitJointOperation ||
                   holder is SplineJointInput || holder is KeyJointInput || holder is FitJointInput ||
                   holder is SplineCreationInfo || holder is KeyCreationInfo;
        }

        private static bool IsShaftOrWheel(ExternalOperation operation)
        {
            return operation?.ConstObject is ShaftOperation || operation?.ConstObject is WheelOperation;
        }

        #endregion

        #region Shafts and wheels

        /// <summary>
        /// The shaft (filter 0) or wheel (filter 1) operation the object belongs to, or either of
        /// them (any other filter). The object is the operation itself, or a body or face of its
        /// fragment.
        /// </summary>
        internal static ExternalOperation FindParentExternalOperation(ModelObject modelObject, Document document, int filter = -1)
        {
            if (modelObject == null)
                return null;

            if (modelObject is ExternalOperation selected && IsShaftOrWheel(selected))
                return Accepts(selected, filter) ? selected : null;

            Object3D owner = modelObject is TopolReference reference ? reference.Topol?.Owner : modelObject as Object3D;
            if (owner == null || document == null)
                return null;

            foreach (var operation in document.GetObjects().OfType<ExternalOperation>())
            {
                if (!IsShaftOrWheel(operation) || !Accepts(operation, filter))
                    continue;

                var fragment = GetOwnFragment(operation);
                if (fragment != null && (ReferenceEquals(fragment, owner) || fragment.ObjectId == owner.ObjectId))
                    return operation;
            }
            return null;

            static bool Accepts(ExternalOperation operation, int filterType)
            {
                switch (filterType)
                {
                    case 0: return operation.ConstObject is ShaftOperation;
                    case 1: return operation.ConstObject is WheelOperation;
                    default: return true;
                }
            }
        }

        private static Fragment3D GetOwnFragment(ExternalOperation operation)
        {
            switch (operation?.ConstObject)
            {
                case ShaftOperation shaft:
                    return shaft.ShaftFragment?.Value;
                case WheelOperation wheel:
                    return wheel.WheelFragment?.Value;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The fragment of the pinion or shaft side (entity 0) or of the gear or hub side
        /// (entity 1) of a gearing or joint.
        /// </summary>
        internal static Fragment3D GetFragment(ExternalOperation operation, int entityNumber, Document document)
        {
            bool first = entityNumber == 0;
            switch (operation?.ConstObject)
            {
                case GearPair gearPair:
                    return first ? gearPair.Pinion?.Value : gearPair.Gear?.Value;
                case BevelGearPair bevelGearPair:
                    return first ? bevelGearPair.PinionFragment?.Value : bevelGearPair.WheelFragment?.Value;
                case WormGearPair wormGearPair:
                    return first ? wormGearPair.WormFragment?.Value : wormGearPair.WheelFragment?.Value;
                case SplineJoint splineJoint:
                    return first ? splineJoint.ShaftFragment?.Value : splineJoint.HubFragment?.Value;
                case KeyJoint keyJoint:
                    return first ? keyJoint.ShaftFragment?.Value : keyJoint.HubFragment?.Value;
                default:
                    return null;
            }
        }

        /// <summary>
        /// A detached copy of the object of an operation, with its parameters and references, so
        /// it stays usable after the operation has left the document; null for anything that is
        /// not an object of the plug-in.
        /// </summary>
        internal static ProxyOperation CopyProxyOperation(ProxyObject proxyObject)
        {
            switch (proxyObject)
            {
                case GearPair gearPair:
                {
                    var copy = new GearPair();
                    copy.DeepAssign(gearPair);
                    return copy;
                }
                case BevelGearPair bevelGearPair:
                {
                    var copy = new BevelGearPair();
                    copy.DeepAssign(bevelGearPair);
                    return copy;
                }
                case BaseProxyOperation operation:
                {
                    var copy = (BaseProxyOperation)Activator.CreateInstance(operation.GetType(), true);
                    copy.DeepAssign(operation, true);
                    return copy;
                }
                default:
                    return null;
            }
        }

        /// <summary>
        /// The external operation a plug-in command creates or edits; null when it has none yet.
        /// </summary>
        internal static ExternalOperation GetExternalOperation(TFlex.Command.PluginCommand command)
        {
            return command?.GetType().GetProperty(nameof(BaseCommand.ExternalOperation))?.GetValue(command) as ExternalOperation;
        }

        #endregion

        #region Coordinate systems and axes

        /// <summary>
        /// Every coordinate system of a gearing: the base and the binding system of both entities.
        /// </summary>
        internal static System.Collections.Generic.List<LCS> GetAllLCS(ExternalOperation gearingOrJoint)
        {
            var result = new System.Collections.Generic.List<LCS>();
            for (int entity = 0; entity < 2; entity++)
            {
                var baseLcs = GetBaseLCS(entity, gearingOrJoint);
                if (baseLcs != null)
                    result.Add(baseLcs);
                var bindLcs = GetGearingBindLCS(entity, gearingOrJoint);
                if (bindLcs != null && !result.Contains(bindLcs))
                    result.Add(bindLcs);
            }
            return result;
        }

        /// <summary>
        /// The base coordinate system of an object: of the shaft itself, of the wheel's hub of the
        /// given index (of the wheel itself for another index), of the shaft (entity 0) or hub
        /// (entity 1) keyway of a key joint, or of the pinion (entity 0) or gear (entity 1) of a
        /// gearing.
        /// </summary>
        internal static LCS GetBaseLCS(int entityNumber, ExternalOperation operation)
        {
            switch (operation?.ConstObject)
            {
                case ShaftOperation shaft:
                    return shaft.BaseLCS?.Value;
                case WheelOperation wheel:
                    return (entityNumber >= 0 && entityNumber < wheel.Input.Hub.Count ? wheel.HubFragmentLCSArray.GetValue(entityNumber, 0) : null)
                        ?? wheel.BaseLCS?.Value;
                case KeyJoint keyJoint:
                    return entityNumber == 0 ? keyJoint.ShaftKeywayBindingLCS?.Value : keyJoint.HubKeywayBindingLCS?.Value;
                case GearPair gearPair:
                    return entityNumber == 0 ? gearPair.PinionBaseLSC?.Value : gearPair.GearBaseLSC?.Value;
                case BevelGearPair bevelGearPair:
                    return entityNumber == 0 ? bevelGearPair.PinionPitchConeTipLSC?.Value : bevelGearPair.WheelPitchConeTipLSC?.Value;
                case WormGearPair wormGearPair:
                    return entityNumber == 0 ? wormGearPair.WormBaseLSC?.Value : wormGearPair.WheelBaseLSC?.Value;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The coordinate system the pinion (0) or gear (1) of a gearing is bound to.
        /// </summary>
        internal static LCS GetGearingBindLCS(int entityNumber, object gearing)
        {
            switch (gearing)
            {
                case ExternalOperation operation:
                    return GetGearingBindLCS(entityNumber, operation.ConstObject);
                case GearPair gearPair:
                    return entityNumber == 0 ? gearPair.PinionLCS?.Value : gearPair.GearLCS?.Value;
                case BevelGearPair bevelGearPair:
                    return entityNumber == 0 ? bevelGearPair.PinionBindingLCS?.Value : bevelGearPair.WheelBindingLCS?.Value;
                case WormGearPair wormGearPair:
                    return entityNumber == 0 ? wormGearPair.WormBindingLCS?.Value : wormGearPair.WheelBindingLCS?.Value;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The axis of the base coordinate system along which the object lies: X for a shaft, the
        /// leading binding's axis for a wheel, Z (the axis of rotation) for a gear.
        /// </summary>
        internal static LeadingAxis GetLeadingAxis(int entityNumber, ExternalOperation operation)
        {
            switch (operation?.ConstObject)
            {
                case ShaftOperation _:
                    return LeadingAxis.X;
                case WheelOperation wheel:
                    return wheel.Input.Model.BindingMaster.GetLeadingAxis();
                default:
                    return LeadingAxis.Z;
            }
        }

        /// <summary>
        /// True when the leading axes of the two coordinate systems lie on one line.
        /// </summary>
        internal static bool AreLCSsOnSameAxis(LCS first, LeadingAxis firstAxis, LCS second, LeadingAxis secondAxis, bool recalculateForcibly = false)
        {
            if (first == null || second == null)
                return false;

            var a = GetAxisLine(first, firstAxis);
            var b = GetAxisLine(second, secondAxis);
            if (!AreParallel(a.Direction, b.Direction))
                return false;

            // The origin of the second system has to lie on the first axis.
            var d = Subtract(b.Origin, a.Origin);
            var cross = Cross(d, a.Direction);
            return Length(cross) < AxisTolerance * Math.Max(1.0, Length(d));
        }

        /// <summary>
        /// Whether the second object lies on the first one's axis turned the other way: null when
        /// either system is missing or the axes are not on one line.
        /// </summary>
        internal static bool? IsGearReversed(LCS first, LeadingAxis firstAxis, LCS second, LeadingAxis secondAxis, bool recalculateForcibly)
        {
            if (!AreLCSsOnSameAxis(first, firstAxis, second, secondAxis, recalculateForcibly))
                return null;

            var a = GetAxisLine(first, firstAxis);
            var b = GetAxisLine(second, secondAxis);
            return Dot(a.Direction, b.Direction) < 0;
        }

        /// <summary>
        /// A gearing suits a shaft when its axis lies on the shaft's axis.
        /// </summary>
        internal static bool IsSuitableForShaft(LCS shaftLCS, LeadingAxis shaftAxis, LCS gearingLCS, LeadingAxis gearingAxis)
        {
            return AreLCSsOnSameAxis(shaftLCS, shaftAxis, gearingLCS, gearingAxis, false);
        }

        private static (double[] Origin, double[] Direction) GetAxisLine(LCS lcs, LeadingAxis axis)
        {
            var geometry = lcs.Geometry;
            var direction = axis == LeadingAxis.X ? geometry.DirectionX : axis == LeadingAxis.Y ? geometry.DirectionY : geometry.DirectionZ;
            var origin = geometry.Origin;
            return (new[] { origin.X, origin.Y, origin.Z }, Normalize(new[] { direction.X, direction.Y, direction.Z }));
        }

        private static bool AreParallel(double[] a, double[] b) => Length(Cross(a, b)) < AxisTolerance;

        private static double[] Subtract(double[] a, double[] b) => new[] { a[0] - b[0], a[1] - b[1], a[2] - b[2] };

        private static double[] Cross(double[] a, double[] b) =>
            new[] { a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0] };

        private static double Dot(double[] a, double[] b) => a[0] * b[0] + a[1] * b[1] + a[2] * b[2];

        private static double Length(double[] a) => Math.Sqrt(Dot(a, a));

        private static double[] Normalize(double[] a)
        {
            double length = Length(a);
            return length > 0 ? new[] { a[0] / length, a[1] / length, a[2] / length } : a;
        }

        #endregion

        #region Sub-commands

        /// <summary>
        /// The data a gearing or joint sub-command started from a shaft step takes from the shaft:
        /// its kind follows the modification chosen for the step.
        /// </summary>
        internal static JointGearingInputData InputDataConnector(ShaftStepModificationInput modification, Document document,
            ExternalOperation ownerOperation, DocumentChangesHandler docHandler)
        {
            JointGearingInputData inputData = CreateInputData(Select(modification.SelectedProxyType), document, docHandler, ownerOperation);
            inputData.SetData(modification, ownerOperation);
            return inputData;
        }

        /// <summary>
        /// The data a gearing (on the rim) or joint (in the hub) sub-command started from a wheel
        /// takes from the wheel.
        /// </summary>
        internal static JointGearingInputData InputDataConnector(Wheel.WheelPartModificationInput modification, Document document,
            ExternalOperation ownerOperation, DocumentChangesHandler docHandler)
        {
            TFProxyObjectsId kind;
            if (modification.WheelPart == Wheel.WheelPart.Rim)
            {
                switch (modification.TypeOfGearOnRim)
                {
                    case TypeOfGearOnRim.Bevel: kind = TFProxyObjectsId.BevelGearing; break;
                    case TypeOfGearOnRim.Worm: kind = TFProxyObjectsId.WormGearing; break;
                    default: kind = TFProxyObjectsId.Gearing; break;
                }
            }
            else
            {
                switch (modification.TypeOfCommandOnHub)
                {
                    case TypeOfCommandOnHub.Key: kind = TFProxyObjectsId.KeyJoint; break;
                    case TypeOfCommandOnHub.Fit: kind = TFProxyObjectsId.FitJoint; break;
                    default: kind = TFProxyObjectsId.SplineJoint; break;
                }
            }

            JointGearingInputData inputData = CreateInputData(kind, document, docHandler, ownerOperation);
            inputData.SetData(modification, ownerOperation);
            return inputData;
        }

        /// <summary>
        /// Starts, as a sub-command of a shaft or wheel command, the command that creates a
        /// gearing or joint of the kind. When it ends with an object, the object is taken onto
        /// the owner as the data describe. Null for a kind that has no such command.
        /// </summary>
        internal static TFlex.Command.PluginCommand Create(TFProxyObjectsId kind, Document document, JointGearingInputData inputData,
            ExternalOperation ownerOperation)
        {
            TFlex.Command.PluginCommand command;
            switch (kind)
            {
                case TFProxyObjectsId.Gearing: command = new CreateGearCommand(LorroRex.CurrentInstance, document); break;
                case TFProxyObjectsId.BevelGearing: command = new CreateBevelGearingCommand(LorroRex.CurrentInstance, document); break;
                case TFProxyObjectsId.WormGearing: command = new CreateWormGearingCommand(LorroRex.CurrentInstance, document); break;
                case TFProxyObjectsId.SplineJoint: command = new CreateSplineJointCommand(document); break;
                case TFProxyObjectsId.KeyJoint: command = new CreateKeyJointCommand(document); break;
                case TFProxyObjectsId.FitJoint: command = new FitJointsCommand(document, null); break;
                default: return null;
            }
            return RunSubcommand(command, document, inputData);
        }

        /// <summary>
        /// Starts, as a sub-command of a shaft or wheel command, the command that edits the
        /// gearing or joint of the operation; when it ends, the object is taken onto the owner as
        /// the data describe. Null for an operation that is not a gearing or joint.
        /// </summary>
        internal static TFlex.Command.PluginCommand Edit(ExternalOperation operation, Document document, JointGearingInputData inputData)
        {
            TFlex.Command.PluginCommand command;
            switch (operation?.ConstObject)
            {
                case GearPair _: command = new EditGearCommand(LorroRex.CurrentInstance, operation, document); break;
                case BevelGearPair _: command = new EditBevelGearingCommand(LorroRex.CurrentInstance, operation, document); break;
                case WormGearPair _: command = new EditWormGearingCommand(LorroRex.CurrentInstance, operation, document); break;
                case SplineJoint _: command = new EditSplineJointCommand(operation, document); break;
                case KeyJoint _: command = new EditKeyJointCommand(operation); break;
                case FitJointOperation _: command = new FitJointsCommand(document, operation); break;
                default: return null;
            }
            return RunSubcommand(command, document, inputData);
        }

        private static TFlex.Command.PluginCommand RunSubcommand(TFlex.Command.PluginCommand command, Document document, JointGearingInputData inputData)
        {
            command.Exit += (sender, e) =>
            {
                var created = GetExternalOperation(command);
                if (created != null)
                    inputData?.UpdateTakeToOwner(created, document);
            };
            command.Run(document.ActiveView);
            return command;
        }

        /// <summary>
        /// Takes the gearing or joint of the operation onto the shaft step it is placed on: its
        /// parent record, binding and prototype mode follow the step. The owner's body mode is read
        /// by the gearing itself when it is built, so it needs nothing here.
        /// </summary>
        internal static void ExternalFragmentToOwner(ExternalOperation operation, ShaftStepModificationInput modification,
            ExternalOperation ownerOperation, Document document, DocumentChangesHandler docHandler, bool isBodyPrototypeMode)
        {
            if (operation == null || modification == null || modification.SelectedProxyType == ShaftStepModification.None)
                return;
            InputDataConnector(modification, document, ownerOperation, docHandler).UpdateTakeToOwner(operation, document);
        }

        /// <summary>
        /// Returns the gearing or joint of the operation from the shaft step to the assembly: it
        /// is built whole again and forgets its parent.
        /// </summary>
        internal static void ExternalFragmentBackToAssembly(ExternalOperation operation, ShaftStepModificationInput modification,
            ExternalOperation ownerOperation, Document document, DocumentChangesHandler docHandler)
        {
            if (operation == null || modification == null || modification.SelectedProxyType == ShaftStepModification.None)
                return;
            InputDataConnector(modification, document, ownerOperation, docHandler).UpdateBackToAssembly(operation, document);
        }

        /// <summary>
        /// Returns the gearing or joint of the operation from the rim or hub of a wheel to the
        /// assembly.
        /// </summary>
        internal static void ExternalFragmentBackToAssembly(ExternalOperation operation, Wheel.WheelPartModificationInput modification,
            ExternalOperation ownerOperation, Document document, DocumentChangesHandler docHandler)
        {
            if (operation == null || modification == null)
                return;
            InputDataConnector(modification, document, ownerOperation, docHandler).UpdateBackToAssembly(operation, document);
        }

        /// <summary>
        /// Returns the gearing or joint placed on a shaft step (found by its id) to the assembly;
        /// a step without one is left alone.
        /// </summary>
        internal static void ExternalFragmentBackToAssembly(ShaftStepModificationInput modification, ExternalOperation ownerOperation,
            Document document, DocumentChangesHandler docHandler)
        {
            if (modification == null || modification.ConnectedProxyObjectId == 0 || document == null)
                return;
            var operation = document.GetObjectById((ObjectId)modification.ConnectedProxyObjectId) as ExternalOperation;
            ExternalFragmentBackToAssembly(operation, modification, ownerOperation, document, docHandler);
        }

        /// <summary>
        /// Returns the gearing or joint placed on a wheel's rim or hub (found by its id) to the
        /// assembly.
        /// </summary>
        internal static void ExternalFragmentBackToAssembly(Wheel.WheelPartModificationInput modification, ExternalOperation ownerOperation,
            Document document, DocumentChangesHandler docHandler)
        {
            if (modification == null || modification.ConnectedProxyObjectId == 0 || document == null)
                return;
            var operation = document.GetObjectById((ObjectId)modification.ConnectedProxyObjectId) as ExternalOperation;
            ExternalFragmentBackToAssembly(operation, modification, ownerOperation, document, docHandler);
        }

        private static JointGearingInputData CreateInputData(TFProxyObjectsId kind, Document document, DocumentChangesHandler docHandler, ExternalOperation ownerOperation)
        {
            switch (kind)
            {
                case TFProxyObjectsId.Gearing: return new CylGearSubcommandInputData(document, docHandler, ownerOperation);
                case TFProxyObjectsId.BevelGearing: return new BevelSubcommandInputData(document, docHandler, ownerOperation);
                case TFProxyObjectsId.WormGearing: return new WormSubcommandInputData(document, docHandler, ownerOperation);
                case TFProxyObjectsId.SplineJoint: return new SplineSubcommandInputData(document, docHandler, ownerOperation);
                case TFProxyObjectsId.KeyJoint: return new KeySubcommandInputData(document, docHandler, ownerOperation);
                case TFProxyObjectsId.FitJoint: return new FitSubcommandInputData(document, docHandler, ownerOperation);
                default: throw new ArgumentOutOfRangeException(nameof(kind), kind, null);
            }
        }

        #endregion

        #region Worm entities

        /// <summary>
        /// The parent record of the worm (entity 0) or the worm wheel (entity 1).
        /// </summary>
        internal static ParentInformation GetParentInformationToBuild(object holder, WormGearEntity entity)
        {
            return GetParentInformation(holder, (int)entity, false);
        }

        internal static void MarkAsToDeleteParent(object holder, WormGearEntity entity, JointCreationOption option)
        {
            MarkAsToDeleteParent(holder, (int)entity, option);
        }

        /// <summary>
        /// The worm is looked for on a shaft and the worm wheel on a wheel, as the filter numbers
        /// of the entities say.
        /// </summary>
        internal static ExternalOperation FindParentExternalOperation(ModelObject modelObject, Document document, WormGearEntity entity)
        {
            return FindParentExternalOperation(modelObject, document, (int)entity);
        }

        internal static bool LoadParentInfoByClickOnShaftOrWheel(object holder, ExternalOperation operation, WormGearEntity entity, bool keepSelectedStep)
        {
            return LoadParentInfoByClickOnShaftOrWheel(holder, operation, (int)entity, keepSelectedStep);
        }

        #endregion

        #region Gearings and joints on shaft steps

        /// <summary>
        /// Places the coordinate system a gearing entity is bound to on the shaft step the
        /// modification describes: the gear's axis (Z) follows the shaft's axis (X), turned the
        /// other way for a reversed gear, and its origin lies at the binding coordinate of the
        /// step. The system named by the input is reused; without one a new system is made in the
        /// document. Returns the system, or null when there is no shaft system to bind to.
        /// </summary>
        internal static LCS BindLCSToShaft(TransformInput input, LCS shaftBaseLCS, Document document)
        {
            if (input == null || document == null)
                return null;

            LCS lcs = input.LCSObjectId != 0 ? document.GetObjectById((ObjectId)input.LCSObjectId) as LCS : null;
            if (shaftBaseLCS == null || shaftBaseLCS.IsDisposed)
                return lcs;

            if (lcs == null)
            {
                var pointsLCS = new PointsLCS(document);
                pointsLCS.ClearSwitch();
                pointsLCS.VisibleInScene = !Settings.Instance.SystemLCSIsNonVisible;
                lcs = pointsLCS;
            }

            double coordinate = input.Modification?.GearingBindingCoordinate ?? 0.0;
            lcs.Transformations.DeleteAllBaseTransfGroups();
            TransformationGroup group = lcs.Transformations.AddBaseTransfGroup();
            // Onto the shaft's base system, along its axis (X) to the coordinate, then Z turned
            // onto that axis (or onto -X).
            group.AddMap(shaftBaseLCS.GetAffineTransformation());
            group.AddMoveTransf(TransformationCoordinate.X, new Parameter(coordinate));
            group.AddRotateTransf(TransformationCoordinate.Y, new Parameter(input.Reversed ? -90.0 : 90.0));

            input.LCSObjectId = TFlexUtils.GetObjectId(lcs);
            return lcs;
        }

        /// <summary>
        /// The same, with the base coordinate system of the shaft operation.
        /// </summary>
        internal static LCS BindLCSToShaft(TransformInput input, ShaftOperation shaft, Document document)
        {
            return BindLCSToShaft(input, shaft?.BaseLCS?.Value, document);
        }

        /// <summary>
        /// After a gearing has been put on the step of a shaft it follows: its binding system is
        /// placed on the step, the gearing is bound to it and the step remembers it. A gearing the
        /// shaft follows, and joints (which have no binding system), are left as they are.
        /// </summary>
        internal static void HandleBindingLCS(ShaftOperation shaft, ExternalOperation operation, Document document, ShaftStepInput step)
        {
            var modification = step?.Modification;
            if (shaft == null || operation == null || modification == null)
                return;
            if (modification.RelationByBindingAlongAxis != ShaftGearRelations.BindGearToShaft)
                return;

            ReferenceHolder<LCS> holder = GetGearingBindLCSHolder(modification.EntityNumber, operation.ConstObject);
            if (holder == null)
                return;

            var input = modification.TransformInput();
            input.Entity = modification.EntityNumber;
            input.LCSObjectId = TFlexUtils.GetObjectId(holder.Value);
            LCS lcs = BindLCSToShaft(input, shaft, document);
            if (lcs == null)
                return;

            if (!ReferenceEquals(holder.Value, lcs))
                holder.SetReference(lcs);
            modification.GearBindingObjectId = TFlexUtils.GetObjectId(lcs);
        }

        private static ReferenceHolder<LCS> GetGearingBindLCSHolder(int entityNumber, object gearing)
        {
            bool first = entityNumber == 0;
            switch (gearing)
            {
                case GearPair gearPair:
                    return first ? gearPair.PinionLCS : gearPair.GearLCS;
                case BevelGearPair bevelGearPair:
                    return first ? bevelGearPair.PinionBindingLCS : bevelGearPair.WheelBindingLCS;
                case WormGearPair wormGearPair:
                    return first ? wormGearPair.WormBindingLCS : wormGearPair.WheelBindingLCS;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Makes the parent record of the gearing or joint on the step follow the step: the step
        /// it sits on, the list (outer or internal) it is in, its binding and the length the step
        /// allows.
        /// </summary>
        internal static void UpdateOwnerGeometry(ShaftStepInput step, ExternalOperation operation, StepLocation location)
        {
            var modification = step?.Modification;
            if (modification == null || operation == null)
                return;

            var parent = GetParentInformationToBuild(operation, modification.EntityNumber);
            if (parent == null)
                return;

            parent.LocationTag = location == StepLocation.External
                ? MachineryLocationTagValues.OuterShaftStep
                : MachineryLocationTagValues.InternalShaftStep;
            parent.SetSelectedId(step.Id);
            parent.BindingOption = modification.BindingOption;
            parent.IsDependent = modification.IsDependent;
            parent.AllowableGearOrJointLength = step.Body.Length;
            parent.JointProxyId = TFlexUtils.GetObjectId(operation);

            var shaftFragment = modification.ShaftOperation?.ShaftFragment?.Value;
            if (shaftFragment != null)
                parent.ParentFragmentObjectId = TFlexUtils.GetObjectId(shaftFragment);
        }

        /// <summary>
        /// Where the fragment of a gearing or joint entity lies in the shaft's own document: its
        /// axis (Z) turned onto the shaft's axis (X), or onto -X when reversed, and its base system
        /// moved to the coordinate the step gives it. The rotations come first, so the move is
        /// along the fragment's own axis: the coordinate, negated when reversed.
        /// </summary>
        internal static System.Collections.Generic.List<Transformations> TransformFragmentWithinOwner(TransformInput input, ExternalOperation operation)
        {
            var transformations = new Transformations();
            var step = input?.Modification?.GetOwnerStep();
            if (step != null)
            {
                double coordinate = ShaftStepModificationInput.DistanceFromGearingBaseLCSToShaftStart(operation, step);
                transformations.YAxisRotation = input.Reversed ? -90.0 : 90.0;
                transformations.ZAxisTranslation = input.Reversed ? -coordinate : coordinate;
            }
            return new System.Collections.Generic.List<Transformations> { transformations };
        }

        /// <summary>
        /// Puts the fragment of the gearing or joint entity into the shaft's document (reusing the
        /// one inserted before), marks it for the boolean of the given code and places it on its
        /// step. In the prototype mode of the shaft's body the fragment is kept but suppressed.
        /// </summary>
        internal static void InsertEntityFragmentToShaft(ExternalOperation operation, ShaftStepModificationInput modification,
            Document shaftDocument, int booleanFunctionCode, bool isBodyPrototypeMode)
        {
            if (operation == null || modification == null || shaftDocument == null)
                return;

            Fragment3D entityFragment = GetFragment(operation, modification.EntityNumber, operation.Document);
            var parent = GetParentInformationToBuild(operation, modification.EntityNumber);
            if (entityFragment == null || parent == null)
                return;

            var fragment = parent.FragmentObjectId != 0
                ? shaftDocument.GetObjectById((ObjectId)parent.FragmentObjectId) as Fragment3D
                : null;
            if (fragment == null)
                fragment = new Fragment3D(entityFragment.FullFilePath, shaftDocument) { IncludeInNewBom = IncludeInBom.According };

            MachineryFragmentManager.SetAndReturnIntAttribute(ref fragment, ShaftBooleansManager.FragmentAttributeNameBase, booleanFunctionCode, "");
            fragment.Suppression = isBodyPrototypeMode;

            string groupName = Properties.Resources.IDS_Shaft_FragmentTransfName;
            var container = fragment.Transformations;
            for (int i = container.GetBaseTransfCount() - 1; i >= 0; i--)
            {
                if (container.GetBaseTransfGroupAt(i).Name == groupName)
                    container.DeleteBaseTransfGroup(i);
            }
            TransformationGroup group = container.AddBaseTransfGroup();
            group.Name = groupName;
            group.ApplyTransformations(TFlexExtensions.TransformationSequience.RotationsFirst,
                TransformFragmentWithinOwner(modification.TransformInput(), operation));

            parent.FragmentObjectId = TFlexUtils.GetObjectId(fragment);
        }

        /// <summary>
        /// The length along its axis of an entity of a gearing or joint: the width of the pinion
        /// or gear, the depth of the worm or wheel, the spline, keyway or fit length. Null for
        /// anything else.
        /// </summary>
        internal static InputParameter GetLength(int entityNumber, ExternalOperation operation)
        {
            bool first = entityNumber == 0;
            switch (operation?.ConstObject)
            {
                case GearPair gearPair:
                    return first ? gearPair.Parameters.PinionDepth : gearPair.Parameters.GearDepth;
                case WormGearPair wormGearPair:
                    return first ? wormGearPair.Input.MainParamsInput.WormDepth : wormGearPair.Input.MainParamsInput.WheelDepth;
                case SplineJoint splineJoint:
                    return first ? splineJoint.Input.GeometricProperties.ShaftSplineLength : splineJoint.Input.GeometricProperties.HubSplineLength;
                case KeyJoint keyJoint:
                    return new RealParameter(keyJoint.Input.GetShaftKeywayFakePrototypeLength(entityNumber), TFlex.Model.Units.StandardUnits.Length.Millimeter);
                case FitJointOperation fitJoint:
                    return fitJoint.Input.MainParameters.ActiveLength;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The length of the hub or rim (by its index) of a wheel; null for another operation or
        /// an index the wheel has not.
        /// </summary>
        internal static InputParameter GetLength(int index, ExternalOperation wheelOperation, MachineryLocationTagValues location)
        {
            if (!(wheelOperation?.ConstObject is WheelOperation wheel))
                return null;

            var lengths = location == MachineryLocationTagValues.Rim ? wheel.Input.Rim.Lengths : wheel.Input.Hub.Lengths;
            return index >= 0 && index < lengths.Parameters.Count ? lengths.Parameters[index] : null;
        }

        /// <summary>
        /// Where the start or end face of the gearing or joint on the step lies from its base
        /// system, along the shaft, in mm: a gearing, spline or key starts at its base and ends a
        /// length further, a worm is centred on it, a bevel gear ends the given length further. With
        /// the binding of the step's edge the face moves out by the binding's offset; the extra
        /// offset is added last.
        /// </summary>
        internal static double GetOffsetFromBaseLCS(ShaftEdgeBindingInfoBase edgeBinding, ShaftStepInput step, ExternalOperation operation,
            SideOfConnected side, double bevelLength, double extraOffset)
        {
            bool start = side == SideOfConnected.Start;
            double length = GetLength(step?.Modification?.EntityNumber ?? 0, operation)?.In_mm() ?? 0.0;
            double offset;
            switch ((TFProxyObjectsId)(operation?.TypeID ?? 0))
            {
                case TFProxyObjectsId.Gearing:
                case TFProxyObjectsId.SplineJoint:
                case TFProxyObjectsId.KeyJoint:
                    offset = start ? 0.0 : length;
                    break;
                case TFProxyObjectsId.WormGearing:
                    offset = (start ? -1.0 : 1.0) * length / 2.0;
                    break;
                case TFProxyObjectsId.BevelGearing:
                    offset = start ? 0.0 : bevelLength;
                    break;
                default:
                    offset = 0.0;
                    break;
            }

            if (edgeBinding != null)
                offset += (start ? -1.0 : 1.0) * edgeBinding.CalculateOffsetValue;
            return offset + extraOffset;
        }

        /// <summary>
        /// The distance from the start of the step (after its offset) to the base system of the
        /// gearing on it: nothing for a gear (its width when reversed, as its base is then at the
        /// far face), half the width for a worm, the pitch cone height for a bevel gear.
        /// </summary>
        internal static DoubleUnitParameter GetGearingShiftToStart(ExternalOperation gearing, bool isReversed, ShaftStepInput step)
        {
            double shift = 0.0;
            var modification = step?.Modification;
            if (modification != null)
            {
                switch ((TFProxyObjectsId)(gearing?.TypeID ?? 0))
                {
                    case TFProxyObjectsId.Gearing:
                        shift = isReversed ? modification.EntityLength.In_mm() : 0.0;
                        break;
                    case TFProxyObjectsId.WormGearing:
                        shift = modification.EntityLength.In_mm() / 2.0;
                        break;
                    case TFProxyObjectsId.BevelGearing:
                        shift = modification.BevelContour?.BevelPitchConeHeight ?? 0.0;
                        break;
                }
            }
            return new DoubleUnitParameter(shift, TFlex.Model.Units.StandardUnits.Length.Millimeter);
        }

        #endregion

        #region Joints

        /// <summary>
        /// The extra turn (degrees) about the shaft's axis of the hub side of a spline joint: the
        /// signed angle from the Y axis of the shaft side's binding system to that of the hub
        /// side, about the shaft side's X axis. 0 when either side has no binding system.
        /// </summary>
        internal static double GetAdditionalXRotationAngle(SplineJoint splineJoint, Document document)
        {
            if (splineJoint == null || document == null)
                return 0.0;

            LCS shaftLCS = GetParentInformationToBuild(splineJoint, 0)?.GetBindingLCS(document);
            LCS hubLCS = GetParentInformationToBuild(splineJoint, 1)?.GetBindingLCS(document);
            if (shaftLCS == null || hubLCS == null)
                return 0.0;

            var shaftGeometry = shaftLCS.Geometry;
            var hubGeometry = hubLCS.Geometry;
            double[] axis = Normalize(new[] { shaftGeometry.DirectionX.X, shaftGeometry.DirectionX.Y, shaftGeometry.DirectionX.Z });
            double[] shaftY = new[] { shaftGeometry.DirectionY.X, shaftGeometry.DirectionY.Y, shaftGeometry.DirectionY.Z };
            double[] hubY = new[] { hubGeometry.DirectionY.X, hubGeometry.DirectionY.Y, hubGeometry.DirectionY.Z };
            double angle = Math.Atan2(Dot(Cross(shaftY, hubY), axis), Dot(shaftY, hubY));
            return angle * 180.0 / Math.PI;
        }

        /// <summary>
        /// When the shaft or hub side of a key or spline joint is the user's own body, exports that
        /// body (the one the selected faces belong to) into a part file beside the assembly, so the
        /// joint can cut it: the fragment goes to the holder, and the record keeps the fragment's
        /// mark, its path and the faces. True with nothing done when the side is no such body; false
        /// when the body could not be exported.
        /// </summary>
        internal static bool NativeJointUnloader(ShaftBindingTopolIdentifiers topolIdentifiers, ShaftBindingTopolRefs topolRefs,
            DocumentChangesHandler changeHandler, ref NativeJointCommandInformation information, int entityNumber,
            ref GearingCreationMode creationMode, ref ReferenceHolder<Fragment3D> holder, ExternalOperation owner, BaseProxyOperation joint)
        {
            if (topolRefs == null || holder == null)
                return false;

            // A side that is no body of the user's (a plug-in part, or nothing picked when only the
            // key is made) has nothing to export.
            var face = topolRefs.End ?? topolRefs.Cylinder ?? topolRefs.Cone;
            if (creationMode != GearingCreationMode.UsingNativeCommand || face == null)
                return true;
            Operation body = face.Owner as Operation;
            if (body == null)
                return false;

            // The faces' identifiers are kept before the unload drops the references: the keyway or
            // spline operation finds the faces in the part by them.
            topolIdentifiers?.Assign(topolRefs.GetIds());
            var unload = new TopolRefsFragmentUnload(topolRefs);
            if (!unload.TryUnload(out Fragment3D fragment, entityNumber, body) || fragment == null)
                return false;

            if (information == null)
                information = new NativeJointCommandInformation();
            if (topolIdentifiers != null && !ReferenceEquals(topolIdentifiers, information.TopolIdentifiers))
                information.TopolIdentifiers.Assign(topolIdentifiers);
            if (string.IsNullOrEmpty(information.FragmentGuid))
                information.FragmentGuid = Guid.NewGuid().ToString();
            fragment.GetAttributes().SetTextAttribute(information.FragmentGuid, TFlexUtils.GetObjectId(owner).ToString());

            // The path is kept relative to the assembly's path, as the other fragments of the
            // plug-in are.
            Document assembly = owner?.Document ?? changeHandler?.Document ?? fragment.Document;
            information.FragmentRelativePath = GeneralUtils.Utils.MakeRelativePath(assembly?.FilePath, fragment.FullFilePath);

            holder.SetReference(fragment);
            return true;
        }

        /// <summary>
        /// Removes the spline or keyway operations a key or spline joint has put into the parts of
        /// the user's own bodies: those of its shaft and hub sides and those left to delete. Other
        /// objects have none.
        /// </summary>
        internal static void DeleteSplineOrKeyOperationInDocument(ProxyOperation proxy, Document document)
        {
            if (document == null)
                return;

            switch (proxy)
            {
                case SplineJoint splineJoint:
                {
                    var info = splineJoint.Input.SplineCreationInfo;
                    DeleteNativeOperations(document, info.Shaft, info.NativeShaft, splineJoint.ShaftFragment?.Value,
                        info.Hub, info.NativeHub, splineJoint.HubFragment?.Value, info.NativesToDelete);
                    break;
                }
                case KeyJoint keyJoint:
                {
                    var info = keyJoint.Input.CommonParameters.KeyCreationInfo;
                    DeleteNativeOperations(document, info.Shaft, info.NativeShaft, keyJoint.ShaftFragment?.Value,
                        info.Hub, info.NativeHub, keyJoint.HubFragment?.Value, info.NativesToDelete);
                    break;
                }
            }
        }

        internal static void DeleteSplineOrKeyOperationInDocument(ExternalOperation operation)
        {
            DeleteSplineOrKeyOperationInDocument(operation?.ConstObject, operation?.Document);
        }

        private static void DeleteNativeOperations(Document document, GearingCreationMode shaftMode, NativeJointCommandInformation nativeShaft,
            Fragment3D shaftFragment, GearingCreationMode hubMode, NativeJointCommandInformation nativeHub, Fragment3D hubFragment,
            System.Collections.Generic.List<NativeJointCommandInformation> toDelete)
        {
            if (shaftMode == GearingCreationMode.UsingNativeCommand && nativeShaft != null && nativeShaft.HasOperation())
                nativeShaft.DeleteOperation(document, shaftFragment);
            if (hubMode == GearingCreationMode.UsingNativeCommand && nativeHub != null && nativeHub.HasOperation())
                nativeHub.DeleteOperation(document, hubFragment);

            if (toDelete == null)
                return;
            foreach (var native in toDelete.Where(native => native != null && native.HasOperation()))
                native.DeleteOperation(document, null);
            toDelete.Clear();
        }

        #endregion

        #region Kinds of objects

        /// <summary>
        /// The kind of object a shaft step modification creates.
        /// </summary>
        internal static TFProxyObjectsId Select(ShaftStepModification modification)
        {
            switch (modification)
            {
                case ShaftStepModification.CylinderGear: return TFProxyObjectsId.Gearing;
                case ShaftStepModification.BevelGear: return TFProxyObjectsId.BevelGearing;
                case ShaftStepModification.WormGear: return TFProxyObjectsId.WormGearing;
                case ShaftStepModification.Spline: return TFProxyObjectsId.SplineJoint;
                case ShaftStepModification.Key: return TFProxyObjectsId.KeyJoint;
                case ShaftStepModification.Fit: return TFProxyObjectsId.FitJoint;
                default: throw new ArgumentOutOfRangeException(nameof(modification), modification, null);
            }
        }

        /// <summary>
        /// True when the operation is the kind of gearing chosen for the rim and the entity still
        /// has no parent.
        /// </summary>
        internal static bool IsSuitable(TypeOfGearOnRim type, ExternalOperation operation, int entityNumber)
        {
            bool kindMatches;
            switch (type)
            {
                case TypeOfGearOnRim.Cylindrical: kindMatches = operation?.ConstObject is GearPair; break;
                case TypeOfGearOnRim.Bevel: kindMatches = operation?.ConstObject is BevelGearPair; break;
                case TypeOfGearOnRim.Worm: kindMatches = operation?.ConstObject is WormGearPair; break;
                default: kindMatches = false; break;
            }
            return kindMatches && CheckHasVacantPlace(operation, entityNumber);
        }

        /// <summary>
        /// True when the operation is the kind of joint chosen for the hub and the entity still has
        /// no parent.
        /// </summary>
        internal static bool IsSuitable(TypeOfCommandOnHub type, ExternalOperation operation, int entityNumber)
        {
            bool kindMatches;
            switch (type)
            {
                case TypeOfCommandOnHub.Spline: kindMatches = operation?.ConstObject is SplineJoint; break;
                case TypeOfCommandOnHub.Key: kindMatches = operation?.ConstObject is KeyJoint; break;
                case TypeOfCommandOnHub.Fit: kindMatches = operation?.ConstObject is FitJointOperation; break;
                default: kindMatches = false; break;
            }
            return kindMatches && CheckHasVacantPlace(operation, entityNumber);
        }

        /// <summary>
        /// True for a cylindrical gearing chosen for the rim whose pair is external.
        /// </summary>
        internal static bool IsCylindricalGearExternal(TypeOfGearOnRim type, ExternalOperation operation)
        {
            return type == TypeOfGearOnRim.Cylindrical && operation?.ConstObject is GearPair gearPair &&
                   gearPair.Parameters.Type == GeneralUtils.Type.External;
        }

        /// <summary>
        /// The icon of a kind of gearing or joint (its TFProxyObjectsId) in the lists of the shaft
        /// and wheel dialogs; the "no element" icon for anything else.
        /// </summary>
        internal static TFlex.Dialogs.Icon IconForList(int objectType)
        {
            switch ((TFProxyObjectsId)objectType)
            {
                case TFProxyObjectsId.Gearing: return ShaftCommandIcons.GearIcon;
                case TFProxyObjectsId.BevelGearing: return ShaftCommandIcons.BevelIcon;
                case TFProxyObjectsId.WormGearing: return ShaftCommandIcons.WormIcon;
                case TFProxyObjectsId.SplineJoint: return ShaftCommandIcons.SplineIcon;
                case TFProxyObjectsId.KeyJoint: return ShaftCommandIcons.KeyIcon;
                case TFProxyObjectsId.FitJoint: return ShaftCommandIcons.FitIcon;
                default: return ShaftCommandIcons.NoneStepModIcon;
            }
        }

        /// <summary>
        /// Name of an entity of a gearing or joint of the given kind: pinion or gear for a
        /// gearing, shaft or hub for a joint.
        /// </summary>
        internal static string GetEntityName(int objectType, int entityNumber)
        {
            bool first = entityNumber == 0;
            switch ((TFProxyObjectsId)objectType)
            {
                case TFProxyObjectsId.SplineJoint:
                case TFProxyObjectsId.KeyJoint:
                case TFProxyObjectsId.FitJoint:
                    return first ? Properties.Resources.IDS_FitJoint_ListOfConnectedPart_Shaft : Properties.Resources.IDS_FitJoint_ListOfConnectedPart_Hub;
                default:
                    return first ? Properties.Resources.IDS_PinionLabel : Properties.Resources.IDS_GearLabel;
            }
        }

        /// <summary>
        /// True for a cylindrical gearing chosen for the rim that is a rack and pinion.
        /// </summary>
        internal static bool IsCylindricalGearWithRack(TypeOfGearOnRim type, ExternalOperation operation)
        {
            return type == TypeOfGearOnRim.Cylindrical && operation?.ConstObject is GearPair gearPair &&
                   gearPair.Parameters.Type == GeneralUtils.Type.Rack;
        }

        #endregion
    }
}
