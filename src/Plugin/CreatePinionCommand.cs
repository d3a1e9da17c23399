/*
 * Drives the interactive creation of one gear of a pair. It builds a default GearPair for the
 * chosen meshing type, and a properties window and a CreatePinionHandler edit that shared input.
 * On OK the control values are saved into the input and the pair is created. A preview, built on F
 * or with the header button, is made from a copy of the input and is removed on exit and before
 * the real build. The handler calls back through the synchronizer methods to push control values
 * into the model and reload the controls, so both stay in step after each recalculation.
 */
using System.Collections.Generic;
using TFlex.Command;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Mechanism;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Base command for creating a single gear of a gear pair
    /// </summary>
    class CreatePinionCommand : CreateMechanismCommand<GearPair>, IGearPairSynchronizer
    {
        /// <summary>
        /// Automenu id of the preview button; the same action is also reached with F and with the
        /// properties-window preview header button.
        /// </summary>
        const int PreviewButtonId = 1;

        readonly GeneralUtils.Type _type;
        readonly bool _isPinion;
        readonly PreviewHandler _preview;

        public CreatePinionCommand(LorroRex OwnerPlugin, Document document, GeneralUtils.Type type)
           : base(OwnerPlugin, document)
        {
            _type = type;
            // Only external meshing counts as the pinion; this flag picks which binding holders of
            // the pair the command writes to and selects.
            _isPinion = _type == GeneralUtils.Type.External;
            _preview = new PreviewHandler(document, OwnerPlugin);
            Initialize += OnInitialize;
            Exit += OnExit;
        }

        void OnExit(object sender, ExitEventArgs e)
        {
            _preview.RemovePreview();
        }

        void OnInitialize(object sender, InitializeEventArgs e)
        {
            PropertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.Preview, true);
        }

        public override IPropertiesData<GearPair> NewControls()
        {
            return new CreatePinionCommandInterface(_document, _standardValuesLoader, GetDefaultInput(), (Commands)ID);
        }

        protected override void BuildMechanism()
        {
            base.BuildMechanism();
            // The preview is removed before the control values are saved and the pair is created
            // from the input; the selection is then refreshed to the input's bindings.
            _preview.RemovePreview();
            _controls.SaveFromControls(_input);
            CreateGearPair(_input);
            UpdateSelection();
        }

        protected override GearPair GetDefaultInput()
        {
            // Starts from the document's stored default pair and forces single-gear edit mode and
            // the given meshing type; internal meshing builds the gear body, external meshing the
            // pinion body.
            var gear = _gearPairDocumentDefault.Load();
            gear.Parameters.Type = _type;
            gear.Parameters.GearEditMode = GearEditMode.SingleGear;
            gear.Parameters.BuildType3D = _type == GeneralUtils.Type.Internal ? BuildType3D.Gear : BuildType3D.Pinion;
            // Set the method for calculating the number of teeth - by the teeth number
            gear.Parameters.Model = Model.NumberGearTeeth;
            // Set the shift factors model - user input
            gear.Parameters.ShiftModel = ShiftModel.Defined;
            var statControl = gear.Parameters.OperatingCharacteristics.StandardizedControlParameters;
            // Internal gearing is moved off GOST 16532 to GOST 19274, and external
            // gearing is moved off GOST 19274 to GOST 16532, so each type starts with a standard
            // the code pairs with it.
            if (_type == GeneralUtils.Type.Internal && statControl.ControlStandard == ControlStandard.Gost16532)
            {
                statControl.ControlStandard = ControlStandard.Gost19274;
            }
            else if (_type == GeneralUtils.Type.External && statControl.ControlStandard == ControlStandard.Gost19274)
            {
                statControl.ControlStandard = ControlStandard.Gost16532;
            }
            // Material parameters are reloaded after the type and standards are set, so the
            // returned pair carries materials matching them.
            _materialLoader.ReloadMaterialParameters(gear);
            return gear;
        }

        ReferenceHolder<LCS> GetBindingLcsHolder()
        {
            // External (pinion) commands bind through PinionLCS/PinionObject and internal ones
            // through GearLCS/GearObject; the update and selection methods below all go through
            // these two selectors.
            return !_isPinion ? _input.GearLCS : _input.PinionLCS;
        }

        ReferenceHolder<Object3D> GetBindingObjectHolder()
        {
            return !_isPinion ? _input.GearObject : _input.PinionObject;
        }

        protected override void UpdateInputBindingLcs(LCS lcs)
        {
            GetBindingLcsHolder().SetReference(lcs);
        }

        protected override void UpdateInputBindingObject(Object3D object3D)
        {
            GetBindingObjectHolder().SetReference(object3D);
        }

        protected override void UpdateSelection()
        {
            base.UpdateSelection();
            // Selection shows the current LCS and object bindings and, when a preview exists, the
            // fragments of its constant pair.
            this.SelectObject(this.GetBindingLcsHolder().Value);
            this.SelectObject(this.GetBindingObjectHolder().Value);

            var cPair = _preview.GetConstPair();
            if (cPair != null)
            {
                this.SelectFragments3D(cPair);
            }
        }

        protected override void UpdateAutomenu()
        {
            var buttons = new List<Button>
            {
                new DefaultButton(DefaultButton.Kind.Ok, KeyCode.Enter,
                    CanExecuteOk() ? Button.Style.Usual : Button.Style.Disabled),
                new DefaultButton(DefaultButton.Kind.Cancel),
                new SeparatorButton(),
                new SingleButton(PreviewButtonId, KeyCode.F, Button.Style.Usual),
                new SeparatorButton(),
                new DefaultButton(DefaultButton.Kind.Help)
            };

            Automenu = new Automenu(buttons.ToArray());
        }

        protected override void OnCommandKeyPressed(object sender, KeyEventArgs e)
        {
            base.OnCommandKeyPressed(sender, e);

            // F builds the preview only when the base handler has not already consumed the key.
            if (!e.Handled && e.Code == KeyCode.F)
            {
                PreviewGearing();
            }
        }

        private void PreviewGearing()
        {
            // The preview's operation takes the pair it is built from, so the preview is built from
            // a copy of the input with the current control values and bindings: the input, which
            // the handler shares, keeps its values and bindings for OK. The copy gets the document
            // change handler, so the preview is built in the command's change block.
            var preview = GetDefaultInput();
            preview.Assign(_input);
            preview.UpdateChangeHandler(_input.DocumentChangeHandler);
            _controls.SaveFromControls(preview);
            // A fresh MaterialLoader serves the calculation; its intermediate results are written
            // into the copy before the copy's materials are reloaded and the preview is rebuilt
            // from it.
            var data = new CalculatedGearData(preview, new MaterialLoader(_document));
            data.Recalculate(new CalculationOptions());
            var gearData = data.GearData;
            preview.Parameters.AssignIntermediateParameters(gearData);
            _materialLoader.ReloadMaterialParameters(preview);
            _preview.Rebuild(preview);
            UpdateSelection();
        }

        protected override void OnHeaderButtonPressed(object sender, PropetiesWindowHeaderButtonPressedEventArgs e)
        {
            base.OnHeaderButtonPressed(sender, e);

            if (e.Button == PropertiesWindowHeaderButton.Preview)
            {
                PreviewGearing();
            }
        }

        public void UpdateGearPairFromControls()
        {
            // Writes the current control values into the shared input and reloads its materials;
            // the handler calls this before each recalculation.
            _controls.SaveFromControls(_input);
            _materialLoader.ReloadMaterialParameters(_input);
        }

        public void UpdateControlsFromModel()
        {
            // Reloads the controls from the input and rebuilds the automenu, so the OK state
            // follows the new values.
            _controls.LoadData(_input);
            ReinitAutomenuAndButtons();
        }

        public void PairSynchronizer()
        {
            // Order matters: controls are saved into the model first and then read back, so values
            // changed by the model appear in the window.
            UpdateGearPairFromControls();
            UpdateControlsFromModel();
        }

        protected override IMechanismControlsHandler SetupHandler(IPropertiesData<GearPair> controls, GearPair input, bool isMadalDialog = false)
        {
            // The base setup always gets false for the modal flag, while the handler receives the
            // flag as passed in.
            base.SetupHandler(controls, input, false);
            return new CreatePinionHandler(this, _backgroundOperationHandler,_document, _input, _materialLoader, controls as CreatePinionCommandInterface, isMadalDialog);
        }

        public void FirstUpdate()
        {
            // Computes the intermediate gear data for the initial input, fills the window's
            // intermediate fields and refreshes which controls are enabled; it relies on the
            // controls being the CreatePinionCommandInterface made by NewControls.
            var gearData = new CalculatedGearData(_input, _materialLoader);
            gearData.Invalidate();
            gearData.Recalculate(new CalculationOptions());

            var cPiControls = _controls as CreatePinionCommandInterface;
            cPiControls.LoadIntermediate(_input, gearData);
            cPiControls.UpdateAvailability();
        }
    }
};
