/*
 * Abstract holder for the input of a joint subcommand that is bound to a shaft step or a wheel
 * part. The constructor stores the document, the change handler and the joint operation, and
 * refreshes the references of a shaft operation. One of the two SetData overloads copies the shaft
 * step or wheel part input into the properties and derives CreationMode from Action.
 * UpdateParentInfo later writes those values into a ParentInformation. The take-to-owner and
 * back-to-assembly hooks do nothing here; subclasses override them.
 */
using System;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Machinery
{
    /// <summary>
    /// Хранит неоходимую информацию о свойствах субкоманд пользователя.
    /// </summary>
    internal abstract class JointGearingInputData
    {
        /// <summary>
        /// Document used to resolve OwnerObjectId in UpdateParentInfo; subclasses replace it in
        /// their update hooks so lookups use the current document.
        /// </summary>
        protected TFlex.Model.Document _assembly;

        internal BindingOptions Options { get; set; }

        /// <summary>
        /// Свойства. отвечающие за базовые параметры субкоманды.
        /// </summary>
        public MachineryLocationTagValues LocationTag { get; set; }

        public bool IsEdited { get; set; }

        public int SelectedStepId { get; set; }

        public int EntityNumber { get; set; }

        internal int OwnerType { get; set; } 

        public ulong OwnerObjectId { get; set; }

        public ulong LCSObjectId { get; set; }
        internal bool IsDependent { get; set; }

        public double Height { get; set; }

        public OwnerActionWithGear Action { get; set; }

        public GearingCreationMode CreationMode { get; set; }

        protected ExternalOperation _oper { get; }

        public DocumentChangesHandler DocumentHandler { get; protected set; }

        /// <summary>
        /// Stays null unless shaft step input reports that the subcommand button was clicked; it
        /// then holds that input's entity number.
        /// </summary>
        internal int? SubCommandClickedEntityNumber { get; set; } = null;

        public JointGearingInputData(TFlex.Model.Document assembly, DocumentChangesHandler docHandler, ExternalOperation oper)
        {
            _assembly = assembly;
            _oper = oper;
            DocumentHandler = docHandler;

            // Only a joint operation whose ConstObject is a ShaftOperation gets its references
            // refreshed against the given document; a null operation skips this.
            if ((oper?.ConstObject as ProxyObjects.ShaftOperation) is { } shaftOper)
                shaftOper.UpdateReferences(_assembly);
        }

        /// <summary>
        /// TakeFromAssembly maps to OnPluginDetail and CreateAsSubcommand maps to Subcommand; None
        /// and any other value fall through to None.
        /// </summary>
        protected GearingCreationMode SetectCreationOption(OwnerActionWithGear action)
        {
            switch (action)
            {
                case (OwnerActionWithGear.None):
                    {
                        break;
                    }
                case (OwnerActionWithGear.TakeFromAssembly):
                    {
                        return GearingCreationMode.OnPluginDetail;
                    }
                case (OwnerActionWithGear.CreateAsSubcommand):
                    {
                        return GearingCreationMode.Subcommand;
                    }
            }
            return GearingCreationMode.None;
        }

        public virtual void UpdateTakeToOwner(ExternalOperation exOper, TFlex.Model.Document assembly) { }

        public virtual void UpdateBackToAssembly(ExternalOperation exOper, TFlex.Model.Document assembly) { }

        public virtual void SetData(ShaftStepModificationInput input, ExternalOperation exOper)
        {
            // A missing entity length gives a height of 0 instead of throwing.
            Height = input.EntityLength?.In_mm() ?? 0;
            EntityNumber = input.EntityNumber;
            Action = input.Action;
            SelectedStepId = input.StepId;
            OwnerObjectId = exOper.GetObjectId();
            IsDependent = input.IsDependent;
            LCSObjectId = input.GearBindingObjectId;
            // Every location other than Internal is treated as an outer step.
            LocationTag = input.Location == StepLocation.Internal
                ? MachineryLocationTagValues.InternalShaftStep
                : MachineryLocationTagValues.OuterShaftStep;
            Options = input.BindingOption;
            OwnerType = exOper.TypeID;

            // AsSubCommandClicked is nullable, so only an explicit true records the number; false
            // or null keep any earlier value.
            if (input.AsSubCommandClicked == true)
                SubCommandClickedEntityNumber = input.EntityNumber;

            // Must run after Action is assigned, since the mode is derived from it.
            CreationMode = SetectCreationOption(Action);
        }

        public virtual void SetData(Wheel.WheelPartModificationInput input, ExternalOperation exOper)
        {
            Height = input.EntityLength.In_mm();
            LCSObjectId = input.BindingId;
            EntityNumber = input.EntityNumber;
            Action = input.Action;
            SelectedStepId = input.EntityIndex;
            OwnerObjectId = exOper.GetObjectId();
            // Wheel parts are always treated as dependent, unlike shaft steps, which take the flag
            // from the input.
            IsDependent = true;
            // Any wheel part other than Rim is tagged as Hub.
            LocationTag = ((input.WheelPart == Wheel.WheelPart.Rim) ? MachineryLocationTagValues.Rim : MachineryLocationTagValues.Hub);
            OwnerType = exOper.TypeID;
            CreationMode = SetectCreationOption(Action);
        }

        /// <summary>
        /// A null parentInfo leaves it untouched. Otherwise the owner is looked up by OwnerObjectId
        /// in the current _assembly, and the stored step, dependency, location and binding values
        /// are copied onto the same object.
        /// </summary>
        internal void UpdateParentInfo(ref ParentInformation parentInfo)
        {
            if (parentInfo == null) return;
            var objExOper = _assembly.GetObjectById(OwnerObjectId) as ExternalOperation;

            parentInfo.SetData(objExOper);
            parentInfo.SetSelectedId(SelectedStepId);
            parentInfo.IsDependent = IsDependent;
            parentInfo.ParentProxyId = OwnerObjectId;
            parentInfo.JointProxyId = _oper.GetObjectId();
            parentInfo.JointProxyName = _oper?.Name ?? string.Empty;
            parentInfo.LocationTag = LocationTag;
            parentInfo.BindingOption = Options;
        }
    }
}
