/*
 * Edits an existing bevel gearing operation. A working gear pair is copied from the operation's
 * stored object and shown in the dialog. On OK the input is saved and the gears are rebuilt
 * through BevelGearsBuilder. Linked operations are then updated unless the plugin runs as a
 * subcommand. All of this runs between BeginChanges and EndChanges of the document change handler.
 */
using TFlex.Model.Model3D;
using TFlex.Model;

using TFlex.Gears.Plugin.Machinery;

namespace TFlex.Gears.Plugin.Bevel
{
    class EditBevelGearingCommand : BaseBevelGearingCommand
    {
        Document _document;

        /// <summary>
        /// The operation being edited is kept so later steps can read and rebuild it.
        /// </summary>
        public EditBevelGearingCommand(LorroRex gearsPlugin, ExternalOperation externalOperation, Document document)
            : base(gearsPlugin, document)
        {
            ExternalOperation = externalOperation;
            _document = document;
        }

        public override BevelGearPair CreateNewGearPair()
        {
            var newGearPair = new BevelGearPair();

            var source = ExternalOperation.ConstObject as BevelGearPair;
            newGearPair.DeepAssign(source);

            // When no binding object is set but a binding coordinate system is, that coordinate
            // system becomes the binding object of the copy. The same rule applies to the wheel
            // below.
            if (source.PinionBindingObject.Value == null && source.PinionBindingLCS.Value != null)
            {
                newGearPair.PinionBindingObject.Value = source.PinionBindingLCS.Value;
            }
            if (source.WheelBindingObject.Value == null && source.WheelBindingLCS.Value != null)
            {
                newGearPair.WheelBindingObject.Value = source.WheelBindingLCS.Value;
            }

            return newGearPair;
        }

        protected override void OnOk()
        {
            // The handler is read before Terminate, so EndChanges still runs after the command
            // ends and receives the edited operation.
            var docChangesHandler = BevelGear.DocumentChangeHandler;
            docChangesHandler?.BeginChanges();

            _propWindowHandler.Cleanup();
            EditGearing();

            // не требуется если это поддокумент, в этом случае генерация сопряжений вызывается с основного документа
            if (!Plugin.IsSubcommand)
                GearingAndJointHelper.UpdateLinkedExternalOperations(ExternalOperation, _document, docChangesHandler);

            Terminate();
            docChangesHandler?.EndChanges(ExternalOperation);
        }

        protected override void UpdateSelection(Document doc)
        {
            base.UpdateSelection(doc);

            // Besides the base selection, both gear fragments are highlighted.
            SafeSelectObject(BevelGear.PinionFragment.Value);
            SafeSelectObject(BevelGear.WheelFragment.Value);
        }

        private void EditGearing()
        {
            _propWindowHandler.SaveInput();
            BevelGear?.DocumentChangeHandler?.BeginChanges();

            // The rebuild happens only when the checker returns true; otherwise only the input is
            // saved.
            if (LongBuildGearChecker.Check(BevelGear))
            {
                new BevelGearsBuilder(BevelGear, Document, Plugin)?.EditGearing(ExternalOperation);
            }
        }

        protected override GearingDialog NewControls()
        {
            var controls = base.NewControls();
            controls.LockForEditMode();

            return controls;
        }
    }
}
