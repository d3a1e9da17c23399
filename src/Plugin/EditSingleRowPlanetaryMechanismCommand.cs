/*
 * Edits an existing single-row planetary gear stored in an external operation. On OK the stored
 * gear is deep-assigned into a new input and the control values are saved over it. The user is
 * then asked whether to update prototypes, and candidate gears are calculated in the background.
 * The user picks one, and SingleRowPlanetaryConstruction rebuilds the mechanism into the same
 * operation, terminating the command on success. The input shown in the controls is built from the
 * stored gear, with its references moved over.
 */
using System.Linq;

using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Interface;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.Mechanism;

namespace TFlex.Gears.Plugin
{
	internal class EditSingleRowPlanetaryMechanismCommand : CreateMechanismCommand<SingleRowPlanetaryGear>
	{
        public override int ID => 4;

		private ExternalOperation _externalOperation;

		public EditSingleRowPlanetaryMechanismCommand(LorroRex ownerPlugin, ExternalOperation externalOperation, Document document) : base(ownerPlugin, document)
		{
			_externalOperation = externalOperation;
			// Tells the base class that this command edits an existing mechanism.
			_isMechanismEditMode = true;
		}

		public override IPropertiesData<SingleRowPlanetaryGear> NewControls()
		{
			var controls = new TFlex.Gears.Plugin.Mechanism.SinglePairMechanismControls(_standardValuesLoader);
			// The controls are locked according to the stored gear's build version.
			controls.LockControlsForEditMode((_externalOperation.ConstObject as SingleRowPlanetaryGear).BuildVersion);
            return controls;
		}

		protected override void BuildMechanism()
		{
			base.BuildMechanism();
			EditDocumentGearing();
		}


        private void EditDocumentGearing()
        {
            var input = new SingleRowPlanetaryGear();

            var oldSingleGear = _externalOperation.ConstObject as SingleRowPlanetaryGear;

            // Starting from the stored gear and overlaying only what the controls save keeps every
            // value the controls do not hold.
            input.DeepAssign(oldSingleGear);
            
            _controls.SaveFromControls(input);

            bool updatePrototypes = CylindricalCheck.AskUpdatePrototypes(input.BuildVersion);

            // Accepting the prototype update calculates with Version1; declining keeps the stored
            // build version.
            var newVersion = updatePrototypes ? CylindricalBuildVersion.Version1 : input.BuildVersion;

            var calculation = new SingleRowPlanetaryGearCalculation(_standardValuesLoader);

            _backgroundOperationHandler.Start(
                () => calculation.CalculateParam(input, newVersion),
                (results) =>
                {
                    if (results.Any())
                    {
                        var chooserWindow = new MechanismChooserWindow();

                        var chooserWindowVM = new MechanismChooserWindowVM(results);
                        chooserWindow.VM = chooserWindowVM;
                        if (chooserWindow.ShowDialog() == true)
                        {
                            var gear = chooserWindowVM.SelectedItem;
                            input.DeepAssign(gear);

                            // The chosen candidate is deep-assigned onto input before rebuilding.
                            // The construction runs on the calling thread, so Terminate runs on
                            // success, and the warning is shown when its recalculation returns
                            // null.
                            new SingleRowPlanetaryConstruction(_document, _owner, _externalOperation, updatePrototypes)
                                .RebuildMechanism(input,
                                    () => 
                                    {
                                        Terminate();
                                    },
                                    () =>
                                    {
                                        AlertUtils.ShowWarning(Resources.IDS_MechanismCreationError);
                                    });
                        }                        
                    }
                    else
                    {
                        AlertUtils.ShowWarning(Resources.IDS_MechanismCreationError);
                    }

                    // Runs after every outcome, including an empty result or a closed chooser, so
                    // the selection is refreshed while the command stays open.
                    UpdateSelection();
                });
        }

        protected override SingleRowPlanetaryGear GetDefaultInput()
        {
            return CreateSingleRowGear();
        }

        /// <summary>
        /// Values and references are copied from the stored gear and then revoked on it. When the
        /// stored gear has no binding object but has a binding LCS, that LCS becomes the copy's
        /// binding object.
        /// </summary>
        private SingleRowPlanetaryGear CreateSingleRowGear()
        {
            SingleRowPlanetaryGear singleGear = new SingleRowPlanetaryGear();

            var oldSingleGear = _externalOperation.ConstObject as SingleRowPlanetaryGear;

            singleGear.Assign(oldSingleGear);
            singleGear.ApplyReferences(oldSingleGear);
            oldSingleGear.RevokeReferences();
            
            if (oldSingleGear.BindingObject.Value == null && oldSingleGear.BindingLcs.Value != null)
            {
                singleGear.BindingObject.Value = oldSingleGear.BindingLcs.Value;
            }

            return singleGear;

        }

        /// <summary>
        /// Left empty, so picking an LCS leaves the input unchanged; the binding comes only from
        /// UpdateInputBindingObject.
        /// </summary>
        protected override void UpdateInputBindingLcs(LCS lcs)
        {
        }

        protected override void UpdateInputBindingObject(Object3D object3D)
        {
            _input.BindingObject.SetReference(object3D);
        }

        /// <summary>
        /// Besides the binding object, the fragments of each child gear pair of the stored
        /// mechanism are selected.
        /// </summary>
        protected override void UpdateSelection()
        {
            base.UpdateSelection();
            SelectObject(_input.BindingObject.Value);

            var startupOperation = _externalOperation.ConstObject as SingleRowPlanetaryGear;
            foreach (var child in startupOperation.GetChildOperations())
            {
                SelectFragments3D(child.ConstObject as GearPair);
            }
        }

        protected override IMechanismControlsHandler SetupHandler(IPropertiesData<SingleRowPlanetaryGear> controls, SingleRowPlanetaryGear gear, bool isModalDialog = false)
        {
            return new SinglePairMechanismControlsHandler(controls as TFlex.Gears.Plugin.Mechanism.SinglePairMechanismControls, gear);
        }
    }
}
