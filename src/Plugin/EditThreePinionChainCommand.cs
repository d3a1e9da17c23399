/*
 * Edits an existing three-pinion chain stored in an external operation. On OK the stored chain is
 * deep-assigned into a fresh input and the control values are saved over it. The user then decides
 * whether prototypes are updated, and candidate chains are calculated in the background for the
 * chooser window. ThreePinionChainConstruction rebuilds the picked chain into the same operation
 * and terminates the command when it succeeds. The input the controls work on is a copy of the
 * stored chain, with the references moved over from it.
 */
using System.Linq;

using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Interface;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    class EditThreePinionChainCommand : CreateMechanismCommand<ThreePinionChain>
    {
        private ExternalOperation _externalOperation;

        public EditThreePinionChainCommand(LorroRex ownerPlugin, ExternalOperation externalOperation, Document document) : base(ownerPlugin, document)
        {
            _externalOperation = externalOperation;
            // Marks the command for the base class as editing an existing mechanism.
            _isMechanismEditMode = true;
        }

        public override IPropertiesData<ThreePinionChain> NewControls()
        {
            var controls = new ThreePinionChainControls(_standardValuesLoader);
            // Which controls stay editable depends on the stored chain's build version.
            controls.LockControlsForEditMode((_externalOperation.ConstObject as ThreePinionChain).BuildVersion);
            return controls;
        }

        protected override void BuildMechanism()
        {
            base.BuildMechanism();
            EditDocumentGearing();
        }


        private void EditDocumentGearing()
        {
            var input = new ThreePinionChain();

            var oldThreePinionChain = _externalOperation.ConstObject as ThreePinionChain;

            // The control values are laid over the stored chain, so anything the controls do not
            // save keeps its stored value.
            input.DeepAssign(oldThreePinionChain);
            
            _controls.SaveFromControls(input);

            bool updatePrototypes = CylindricalCheck.AskUpdatePrototypes(input.BuildVersion);

            // With the prototype update accepted the candidates are calculated for Version1;
            // otherwise for the stored build version.
            var newVersion = updatePrototypes ? CylindricalBuildVersion.Version1 : input.BuildVersion;

            var calculation = new ThreePinionChainCalculation(_standardValuesLoader);
            
            _backgroundOperationHandler.Start(
                () => calculation.CalculateParam(input, newVersion),
                (results) =>
                {
                    if (results.Any())
                    {
                        var chooserWindow = new ThreePinionMechanismChooserWindow();

                        var chooserWindowVM = new ThreeGearChooserVM(results);
                        chooserWindow.VM = chooserWindowVM;
                        if (chooserWindow.ShowDialog() == true)
                        {
                            var threePinionChain = chooserWindowVM.SelectedItem;
                            input.DeepAssign(threePinionChain);

                            // The selected chain is deep-assigned onto input first. The
                            // construction is not on a background thread, so the success callback
                            // terminates the command right away and a null recalculation result
                            // shows the warning.
                            new ThreePinionChainConstruction(_document, _owner, _externalOperation, updatePrototypes)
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

                    // Reached on every path, including an empty result and a cancelled chooser, so
                    // the selection is refreshed while the command remains open.
                    UpdateSelection();
                });
        }

        protected override ThreePinionChain GetDefaultInput()
        {
            return CreateThreePinionChain();
        }

        /// <summary>
        /// Copies values and references from the stored chain and revokes them there. A stored
        /// chain with a binding LCS but no binding object gets that LCS as the copy's binding
        /// object.
        /// </summary>
        private ThreePinionChain CreateThreePinionChain()
        {
            ThreePinionChain threePinionChain = new ThreePinionChain();

            var oldThreePinionChain = _externalOperation.ConstObject as ThreePinionChain;

            threePinionChain.Assign(oldThreePinionChain);
            threePinionChain.ApplyReferences(oldThreePinionChain);
            oldThreePinionChain.RevokeReferences();
            
            if (oldThreePinionChain.BindingObject.Value == null && oldThreePinionChain.BindingLcs.Value != null)
            {
                threePinionChain.BindingObject.Value = oldThreePinionChain.BindingLcs.Value;
            }

            return threePinionChain;
        }

        /// <summary>
        /// Intentionally inert: an LCS pick does not alter the input, whose binding is set in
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
        /// The fragments of each child gear pair of the stored chain are selected along with the
        /// binding object.
        /// </summary>
        protected override void UpdateSelection()
        {
            base.UpdateSelection();
            SelectObject(_input.BindingObject.Value);

            var startupOperation = _externalOperation.ConstObject as ThreePinionChain;
            foreach (var child in startupOperation.GetChildOperations())
            {
                SelectFragments3D(child.ConstObject as GearPair);
            }
        }

        protected override IMechanismControlsHandler SetupHandler(IPropertiesData<ThreePinionChain> controls, ThreePinionChain input, bool isModalDialog = false)
        {
            return new ThreePinionChainControlsHandler(controls as ThreePinionChainControls, input);
        }
    }
}
