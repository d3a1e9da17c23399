/*
 * Creates a single-row planetary mechanism. The control values are saved into the input, the
 * candidate variants are calculated in the background, and the user picks one in a chooser window.
 * The chosen variant becomes sun, crown and satellite gear pairs that are built as a batch, and a
 * new planetary object referring to the built operations is added to the document. A small handler
 * recalculates the mechanism after each control change.
 */
using System.Linq;
using TFlex.Gears.Plugin.Interface;
using TFlex.Gears.Plugin.Mechanism;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    class CreateSingleRowMechanismCommand : CreateMechanismCommand<SingleRowPlanetaryGear>
    {
        public override int ID => (int)Commands.CreateSingleRowMechanism;  
                
        public CreateSingleRowMechanismCommand(LorroRex OwnerPlugin, Document document)
            : base(OwnerPlugin, document)
        {

        }

        protected override void BuildMechanism()
        {
            _controls.SaveFromControls(_input);

            var calculation = new SingleRowPlanetaryGearCalculation(_standardValuesLoader);

            // The result callback shows the chooser only when the calculation returned variants
            // and warns otherwise; it refreshes the selection in both cases.
            _backgroundOperationHandler.Start(() => calculation.CalculateParam(_input, _input.BuildVersion),
                results =>
                {
                    if (results.Any())
                    {
                        var resultWindow = new MechanismChooserWindow();
                        var resultModel = new MechanismChooserWindowVM(results);
                        resultWindow.VM = resultModel;

                        // Pairs are created only when the dialog is confirmed; cancelling creates
                        // nothing.
                        if (resultWindow.ShowDialog() == true)
                        {
                            CreatePairs(calculation, resultModel.SelectedItem);
                        }
                    }
                    else
                    {
                        AlertUtils.ShowWarning(Resources.IDS_MechanismCreationError);
                    }
                    UpdateSelection();
                }, true);
        }

        /// <summary>
        /// Formation of pairs
        /// </summary>
        /// <param name="calculation">Calculation of row transmission</param>
        /// <param name="planetaryGear">Row calculation options</param>
        private void CreatePairs(SingleRowPlanetaryGearCalculation calculation, SingleRowPlanetaryGear planetaryGear)
        {
            var builder = new GearingBatchBuilder(_document, this.Owner, Resources.IDS_CreateSingleRowMechanism);
            // The mechanism's element binding is converted to an LCS binding before the gears are
            // filled in.
            builder.ConvertToLcsBinding(planetaryGear.GetElementBinding());
            planetaryGear.Set3DBindingsID();

            var rowGears = new SingleRowGearPairs();
            calculation.FillGearPairs(planetaryGear, rowGears, planetaryGear.BuildVersion);

            // Every generated pair, the sun, the crown and each satellite, is set to build version
            // 1.
            rowGears.Sun.Parameters.BuildVersion = CylindricalBuildVersion.Version1;
            rowGears.Crown.Parameters.BuildVersion = CylindricalBuildVersion.Version1;

            foreach (var satellite in rowGears.Satellites)
            {
                satellite.Parameters.BuildVersion = CylindricalBuildVersion.Version1;
            }

            // Pairs are added in a fixed order, sun, crown and then satellites, and the operation
            // indices below depend on it: operations[0] is the sun, operations[1] the crown and
            // operations[i + 2] satellite i.
            builder.AddPair(rowGears.Sun, Resources.IDS_SunCalculation);
            builder.AddPair(rowGears.Crown, Resources.IDS_CrownCalculation);

            int count = 1;
            foreach (GearPair pair in rowGears.Satellites)
            {
                // Satellite labels count from one; with three satellites they read (1/3), (2/3)
                // and (3/3).
                builder.AddPair(pair, $"{Resources.IDS_SatelliteCalculation} ({count++}/{rowGears.Satellites.Count})");
            }

            var operations = builder.BuildPairsForNewVersion();

            var external = new ExternalOperation(new SingleRowPlanetaryGear(), _document, _owner);
            var newPlanetaryGear = external.VolatileObject as SingleRowPlanetaryGear;

            // The new object takes the chosen variant's parameters and references, and then its
            // gear references are pointed at the built operations.
            newPlanetaryGear.Assign(planetaryGear);
            newPlanetaryGear.ApplyReferences(planetaryGear);

            newPlanetaryGear.SunGear.SetReference(operations[0]);
            newPlanetaryGear.CrownGear.SetReference(operations[1]);

            for (int i = 0; i < rowGears.Satellites.Count; i++)
            {
                newPlanetaryGear.Satellites.SetReference(operations[i + 2], i);
            }

            // The chosen variant gives up its references once the new object holds them.
            planetaryGear.RevokeReferences();

            // The document changes are ended and merged with the builder's undo block when the
            // builder created one.
            _document.EndChanges(new EndChangesOptions { Merge = builder.UndoBlockCreated });
        }


        /// <summary>
        /// LCS picks are not stored; only the binding object is kept in the input.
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
            this.SelectObject(_input.BindingObject.Value);
        }


        protected override SingleRowPlanetaryGear GetDefaultInput()
        {
            // A new mechanism takes only the contour, module and geometric-calculation standards
            // from the document's default pair.
            var gear = new SingleRowPlanetaryGear();

            var context = _gearPairDocumentDefault.Load();
            gear.Parameters.ContourStandard = context.Parameters.ContourStandard;
            gear.Parameters.ModuleStandard = context.Parameters.ModuleStandard;
            gear.Parameters.GeometricCalculationStandard = context.Parameters.GeometricCalculationStandard;
            return gear;
        }

        public override IPropertiesData<SingleRowPlanetaryGear> NewControls()
        {
            return new SinglePairMechanismControls(_standardValuesLoader);
        }

        protected override IMechanismControlsHandler SetupHandler(IPropertiesData<SingleRowPlanetaryGear> controls, SingleRowPlanetaryGear gear, bool isModalDialog = false)
        {
            return new SinglePairMechanismControlsHandler(controls as SinglePairMechanismControls, gear);
        }
    }

    class SinglePairMechanismControlsHandler : IMechanismControlsHandler
    {

        private SingleRowPlanetaryGear _rowGear;

        public SinglePairMechanismControlsHandler(SinglePairMechanismControls controls, SingleRowPlanetaryGear gear)
        {
            _rowGear = gear;

            // Each control change saves the values into the gear, runs the intermediate
            // recalculation and reloads the window, so derived values show at once.
            controls.InputChanged += (sender, e) =>
            {
                controls.SaveFromControls(gear);
                gear.OnIntermediateRecalculation();
                controls.LoadData(gear);
                controls.UpdateAvailability();
            };
        }

        /// <summary>
        /// OK is always allowed, and cleanup has nothing to release.
        /// </summary>
        public bool CanExecuteOk() => true;


        public void Cleanup()
        {
        }

        public DocumentChangesHandler GetDocumentHandler() => _rowGear.DocumentChangeHandler;
    }
};
