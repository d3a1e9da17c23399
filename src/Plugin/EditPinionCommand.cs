/*
 * Edits one gear of a gear pair stored in an external operation: the pinion when the type is
 * External, otherwise the gear. The pair is copied from the operation into a working input, and
 * this command updates that side's LCS and object holders. The F key and the Calculate header
 * button preview the edit in the document, and OK applies it and terminates. A preview sets
 * revertPairOnExit, so exiting without OK writes the startup copy back through
 * GearingConstruction. After each document edit the input is copied again from the operation.
 */
using System.Collections.Generic;

using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;

using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Cylindrical;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
	/// <summary>
	/// Изменяет шестерню или колесо
	/// </summary>
	internal class EditPinionCommand : CreateMechanismCommand<GearPair>, IGearPairSynchronizer
	{
        private readonly bool _isPinion;
        /// <summary>
        /// Copy of the pair taken in the constructor, before any edit. It is used to lock the
        /// controls, for the first calculation, for the lock in NewControls, and to restore the
        /// pair on exit after a preview.
        /// </summary>
        private readonly GearPair _startupPair;
        /// <summary>
        /// Set by a preview and cleared by BuildMechanism, so the startup pair is restored in
        /// OnExit only after a preview that was not followed by OK.
        /// </summary>
        private bool revertPairOnExit;
        private readonly Type _type;

        /// <summary>
        /// Returns 6 for any type other than the enum's zero value and 9 for that value.
        /// NewControls passes this ID to the interface as a Commands value.
        /// </summary>
        public override int ID
        {
            get
            {
                if (_type != 0)
                {
                    return 6;
                }
                else
                {
                    return 9;
                }
            }
        }


        public EditPinionCommand(LorroRex OwnerPlugin, ExternalOperation externalOperation, Document document, Type type):
            base(OwnerPlugin, document)
        {
            _type = type;
            _isPinion = _type == Type.External;

            ExternalOperation = externalOperation;
            // ExternalOperation must be assigned first, because CreateGearPair reads its
            // ConstObject.
            _startupPair = CreateGearPair();

            Initialize += OnInitialize;
            Exit += OnExit;
        }


        /// <summary>
        /// Copies values and references from the operation's pair into a new pair, then revokes the
        /// references on the source pair. When a side has no object but has an LCS, that LCS is put
        /// into the object holder and becomes that side's binding object.
        /// </summary>
        private GearPair CreateGearPair()
        {
            var gearPair = new GearPair();

            var inMechanismPair = (ExternalOperation.ConstObject as GearPair);
            gearPair.Assign(inMechanismPair);
            gearPair.ApplyReferences(inMechanismPair);
            inMechanismPair.RevokeReferences();

            if (inMechanismPair.PinionObject.Value == null && inMechanismPair.PinionLCS.Value != null)
            {
                gearPair.PinionObject.Value = inMechanismPair.PinionLCS.Value;
            }

            if (inMechanismPair.GearObject.Value == null && inMechanismPair.GearLCS.Value != null)
            {
                gearPair.GearObject.Value = inMechanismPair.GearLCS.Value;
            }

            return gearPair;


        }

        private void OnExit(object sender, ExitEventArgs e)
        {
            if (revertPairOnExit)
            {
                _input.RevokeReferences();

                // The working input's references are revoked before the startup pair is edited
                // back into the operation. The ?. operator skips the edit when
                // FromExistingOperation returns null.
                GearingConstruction.FromExistingOperation(_document, _startupPair, Owner, ExternalOperation)?.EditAll();
            }
        }


        private void OnInitialize(object sender, InitializeEventArgs e)
        {
            PropertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.Calculate, true);
        }

        public override IPropertiesData<GearPair> NewControls()
        {
            var controls = new CreatePinionCommandInterface(_document, _standardValuesLoader, GetDefaultInput(), (Commands)ID);
            controls.LockControlsForEditMode(_startupPair);
            // Loads calculated intermediate values from the startup pair, so the controls show
            // results before the user changes anything.
            FirstCalc(controls);
            return controls;
        }

        protected override void BuildMechanism()
        {
            base.BuildMechanism();
            EditDocumentGearing(_document);

            // Cleared after the final edit, so OnExit does not revert the pair that OK just
            // applied.
            revertPairOnExit = false;
            Terminate();
        }


        protected override GearPair GetDefaultInput()
        {
            return CreateGearPair();
        }
        
        protected override void UpdateInputBindingLcs(TFlex.Model.Model3D.LCS lcs)
        {
            GetBindingLcsHolder().SetReference(lcs);
        }

        private ReferenceHolder<TFlex.Model.Model3D.LCS> GetBindingLcsHolder()
        {
            return _isPinion ? _input.PinionLCS : _input.GearLCS;
        }

        private ReferenceHolder<TFlex.Model.Model3D.Object3D> GetBindingObjectHolder()
        {
            return _isPinion ? _input.PinionObject : _input.GearObject;
        }

        protected override void UpdateInputBindingObject(Object3D object3D)
        {
            GetBindingObjectHolder().SetReference(object3D);
        }

        protected override void UpdateSelection()
        {
            base.UpdateSelection();

            if (_isPinion)
            {
                SelectObject(_input.PinionLCS.Value);
                SelectObject(_input.PinionObject.Value);
            }
            else
            {
                SelectObject(_input.GearLCS.Value);
                SelectObject(_input.GearObject.Value);
            }

            var startupPair = ExternalOperation.ConstObject as GearPair;
            SelectFragments3D(startupPair);
        }

        /// <summary>
        /// OK is shown as unavailable when CanExecuteOk returns false. Button 1, bound to F, runs
        /// the preview through OnCommandKeyPressed.
        /// </summary>
        protected override void UpdateAutomenu()
        {
            var buttons = new List<Button>()
            {
				new DefaultButton(DefaultButton.Kind.Ok, KeyCode.KEYCODE_ENTER, CanExecuteOk() ? Button.Style.Default : Button.Style.Unavailable),
                new DefaultButton(DefaultButton.Kind.Cancel),
                new SeparatorButton(),


                 new SingleButton(1, KeyCode.KEYCODE_F, Button.Style.Default),
				new SeparatorButton()
            };

            buttons.Add(new DefaultButton(DefaultButton.Kind.Help));

            Automenu = new Automenu(buttons.ToArray());

        }

        protected override void OnCommandKeyPressed(object sender, KeyEventArgs e)
        {
            base.OnCommandKeyPressed(sender, e);

            // Only an F press that the base class left unhandled starts a preview.
            if (!e.Handled && e.Code == KeyCode.KEYCODE_F)
            {
                PreviewGearing();
            }
        }

        private void PreviewGearing()
        {
            revertPairOnExit = true;
            EditDocumentGearing(_document);
        }



        protected void EditDocumentGearing(Document document)
        {
            _controls.SaveFromControls(_input);
            _materialLoader.ReloadMaterialParameters(_input);

            // The user is asked whether to update prototypes. If they agree, or the build version
            // is above 0, CylindricalGearGenerator rebuilds the gear. Otherwise
            // GearingConstruction edits it within the existing operation.
            bool updatePrototypes = CylindricalCheck.AskUpdatePrototypes(_input.Parameters.BuildVersion);

            if (updatePrototypes || _input.Parameters.BuildVersion > 0)
            {
                var construction = new CylindricalGearGenerator(_input, _document, ExternalOperation, updatePrototypes);
                var m_isSuccess = construction.Run(false);

                // A failed run only shows an error; the input is still copied again from the
                // operation below.
                if (!m_isSuccess)
                {
                    AlertUtils.ShowError(Resources.IDS_FragmentEditErrorMessage);
                }

                // The working input is copied again so that it matches the pair now stored in the
                // operation.
                _input = CreateGearPair();
            }
            else
            {
                GearingConstruction.FromExistingOperation(document, _input, Owner, ExternalOperation)?.EditAll();
                _input = CreateGearPair();
            }
        }

        protected override void OnHeaderButtonPressed(object sender, PropetiesWindowHeaderButtonPressedEventArgs e)
        {
            base.OnHeaderButtonPressed(sender, e);

            if (e.Button == PropertiesWindowHeaderButton.Calculate)
            {
                PreviewGearing();
            }
        }

        public void UpdateGearPairFromControls()
        {
            _controls.SaveFromControls(_input);
            _materialLoader.ReloadMaterialParameters(_input);
        }

        public void UpdateControlsFromModel()
        {
            _controls.LoadData(_input);
            ReinitAutomenuAndButtons();
        }

        /// <summary>
        /// Synchronises both ways: the controls are saved into the pair with materials reloaded,
        /// then the pair is loaded back into the controls and the automenu is rebuilt.
        /// </summary>
        public void PairSynchronizer()
        {
            UpdateGearPairFromControls();
            UpdateControlsFromModel();
        }

        protected override IMechanismControlsHandler SetupHandler(IPropertiesData<GearPair> controls, GearPair input, bool isModalDialog = false)
        {
            // The base result is not used. The returned CreatePinionHandler receives this command,
            // the background handler, the working input and the controls.
            base.SetupHandler(controls, input);
            return new CreatePinionHandler(this, _backgroundOperationHandler, _document, _input, _materialLoader, controls as CreatePinionCommandInterface, isModalDialog);
        }

        private void FirstCalc(CreatePinionCommandInterface controls)
        {
            var calculatedGearData = new CalculatedGearData(_startupPair, _materialLoader);
            calculatedGearData.Invalidate();
            calculatedGearData.Recalculate(new CalculationOptions());
            controls.LoadIntermediate(_startupPair, calculatedGearData);
            controls.UpdateAvailability();
        }
    }
}
