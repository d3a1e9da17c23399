/*
 * Creates a new three-pinion chain mechanism. The control values are saved into the input,
 * candidate chains are calculated in the background, and the user picks one in a chooser window.
 * The chosen chain's two gear pairs are filled, set to build version Version1 and built by a
 * GearingBatchBuilder. A new external operation then stores the mechanism in the document and
 * references the built pair clones. ThreePinionChainControlsHandler keeps the controls and the
 * chain in step while the user edits input.
 */
using System.Linq;

using TFlex.Model;
using TFlex.Model.Model3D;

using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Interface;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    class CreateThreePinionChainCommand : CreateMechanismCommand<ThreePinionChain>
    {
        public override int ID => 5;

        public CreateThreePinionChainCommand(LorroRex OwnerPlugin, Document document):
            base(OwnerPlugin, document)
        {
        }

        public override IPropertiesData<ThreePinionChain> NewControls()
        {
            return new ThreePinionChainControls(_standardValuesLoader);
        }

        protected override void BuildMechanism()
        {
            _controls.SaveFromControls(_input);

            var calculation = new ThreePinionChainCalculation(_standardValuesLoader);

            // The calculation runs in the background and the completion callback does the rest.
            // With an empty result only a warning is shown. UpdateSelection runs in every case,
            // including when the user closes the chooser without confirming.
            _backgroundOperationHandler.Start(
                () => calculation.CalculateParam(_input, _input.BuildVersion),
                (results) =>
                {
                    if (results.Any())
                    {
                        var chooserWindow = new ThreePinionMechanismChooserWindow();

                        var chooserWindowVM = new ThreeGearChooserVM(results);
                        chooserWindow.VM = chooserWindowVM;
                        if (chooserWindow.ShowDialog() == true)
                        {
                            CreatePairs(calculation, chooserWindowVM.SelectedItem);
                        }
                    }
                    else
                    {   
                        AlertUtils.ShowWarning(Resources.IDS_MechanismCreationError);
                    }

                    UpdateSelection();
                });
        }


        private void CreatePairs(ThreePinionChainCalculation calculation, ThreePinionChain chain)
        {
            var batch = new GearingBatchBuilder(_document, Owner, Resources.IDS_CreateThreePinionChain);
            batch.ConvertToLcsBinding(chain.GetElementBinding());
            chain.Set3DBindingsID();
            var pairs = new ThreePinionChainPairs();
            
            calculation.FillGearPairs(chain, pairs, chain.BuildVersion);
            // Both pairs are forced to Version1 after FillGearPairs, whatever version it assigned
            // from chain.BuildVersion.
            pairs.First.Parameters.BuildVersion = CylindricalBuildVersion.Version1;
            pairs.Second.Parameters.BuildVersion = CylindricalBuildVersion.Version1;

            batch.AddPair(pairs.First, Resources.IDS_GearingBuildMessage);
            batch.AddPair(pairs.Second, Resources.IDS_GearingBuildMessage);

            // реальная перестройка в одной транзакции
            var pairClones = batch.BuildPairsForNewVersion();


            // сохраняем редуктор в документ как внешнюю операцию
            var extOper = new ExternalOperation(chain, _document, _owner); 
            // The new operation's mechanism object is filled by copying values and references from
            // the temporary chain. chain.RevokeReferences at the end then releases the references
            // the temporary chain still holds.
            var savedMechanism = (ThreePinionChain) extOper.VolatileObject;

            savedMechanism.Assign(chain);
            savedMechanism.ApplyReferences(chain);

            // комбинируем инстанс редуктора из инстанса зацепления
            savedMechanism.FirstPair.SetReference(pairClones[0]);

            // This reads pairClones by index 0 and 1, so BuildPairsForNewVersion must return at
            // least two clones.
            savedMechanism.SecondPair.SetReference(pairClones[1]);

            chain.RevokeReferences();
            // Merge takes UndoBlockCreated, so the changes are merged with the batch's undo block
            // when the batch created one.
            _document.EndChanges(new EndChangesOptions() { Merge = batch.UndoBlockCreated });
        }


        /// <summary>
        /// Starts from an empty chain and copies only the contour, module and geometric calculation
        /// standards from the stored gear pair defaults. Every other parameter keeps the value of a
        /// new ThreePinionChain.
        /// </summary>
        protected override ThreePinionChain GetDefaultInput()
        {
            var result = new ThreePinionChain();
            var gearPairDefaults = _gearPairDocumentDefault.Load();
            
            result.Parameters.ContourStandard = gearPairDefaults.Parameters.ContourStandard;
            result.Parameters.ModuleStandard = gearPairDefaults.Parameters.ModuleStandard;
            result.Parameters.GeometricCalculationStandard = gearPairDefaults.Parameters.GeometricCalculationStandard;
            return result;
        }

        /// <summary>
        /// Left empty, so picking an LCS does not change the input. The chain takes its binding
        /// only from UpdateInputBindingObject.
        /// </summary>
        protected override void UpdateInputBindingLcs(LCS lcs)
        {
        }

        protected override void UpdateInputBindingObject(Object3D object3D)
        {
            _input.BindingObject.SetReference(object3D);
        }

        protected override void UpdateSelection()
        {
            base.UpdateSelection();
            // The current binding object is selected in addition to what the base class selects.
            SelectObject(_input.BindingObject.Value);
        }

        protected override IMechanismControlsHandler SetupHandler(IPropertiesData<ThreePinionChain> controls, ThreePinionChain input, bool isModalDialog = false)
        {
            return new ThreePinionChainControlsHandler(controls as ThreePinionChainControls, input);
        }
    }


    /// <summary>
    /// On every InputChanged event the controls are saved into the chain, the chain recalculates
    /// its intermediate values, and the refreshed values and availability are loaded back into the
    /// controls. OK is always allowed and Cleanup does nothing.
    /// </summary>
    class ThreePinionChainControlsHandler : IMechanismControlsHandler
    {
        private ThreePinionChain _chain;
        public ThreePinionChainControlsHandler(ThreePinionChainControls controls, ThreePinionChain chain)
        {
            _chain = chain;

            controls.InputChanged += delegate
            {
                controls.SaveFromControls(chain);
                chain.OnIntermediateRecalculation();
                controls.LoadData(chain);
                controls.UpdateAvailability();
            };
        }

        public bool CanExecuteOk()
        {
            return true;
        }

        public void Cleanup()
        {
            return;
        }

        public DocumentChangesHandler GetDocumentHandler()
        {
            return _chain.DocumentChangeHandler;
        }
    }
}
