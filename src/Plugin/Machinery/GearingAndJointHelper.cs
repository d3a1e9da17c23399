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
        /// The base coordinate system of an object: of the shaft or wheel itself, or of the pinion
        /// (entity 0) or gear (entity 1) of a gearing.
        /// </summary>
        internal static LCS GetBaseLCS(int entityNumber, ExternalOperation operation)
        {
            switch (operation?.ConstObject)
            {
                case ShaftOperation shaft:
                    return shaft.BaseLCS?.Value;
                case WheelOperation wheel:
                    return wheel.BaseLCS?.Value;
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
        internal static bool AreLCSsOnSameAxis(LCS first, LeadingAxis firstAxis, LCS second, LeadingAxis secondAxis, bool recalculateForcibly)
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
