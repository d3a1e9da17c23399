/*
 * Builds a new bevel gear pair when the command is confirmed. CreateNewGearPair takes the base
 * pair and applies the calculation, geometric-analysis and accuracy standards from the shared
 * settings. OnOk saves the property-window input, copies the edited gear into a fresh pair, runs a
 * long-build check, then builds the gearing inside a document change batch and ends the command.
 */
using TFlex.Gears.Plugin.Machinery;


namespace TFlex.Gears.Plugin.Bevel
{
    internal class CreateBevelGearingCommand : BaseBevelGearingCommand
    {
        public CreateBevelGearingCommand(LorroRex gearsPlugin, TFlex.Model.Document document) : base(gearsPlugin, document)
        {
        }

        public override BevelGearPair CreateNewGearPair()
        {
            var pair = base.CreateNewGearPair();

            BevelSettings settings = Settings.Instance.BevelSettings;
            var gearParameters = pair.Parameters;
            gearParameters.GeometryCalcInput.CalcStandard = settings.CalculationStandard;
            gearParameters.GeometryAnalysis.Standard = settings.GeometricAnalysisStandard;
            gearParameters.AccuracyInput.AccuracyStandard = settings.AccuracyStandard;

            if (Plugin.IsSubcommand)
            {
                pair.Parameters.SetBySubcommandMode();
            }

            return pair;
        }

        protected override void OnOk()
        {
            _propWindowHandler.SaveInput();
            _propWindowHandler.Cleanup();

            BevelGearPair pair = CreateNewGearPair();
            pair.DeepAssign(BevelGear);
            pair.UpdateChangeHandler(BevelGear.DocumentChangeHandler);
            // If the check fails, OnOk returns before BeginChanges, so no change batch is opened
            // and Terminate is not called.
            if (!LongBuildGearChecker.Check(pair))
                return;

            DocumentChangesHandler docHandler = pair.DocumentChangeHandler;
            docHandler?.BeginChanges();

            // Applied again because DeepAssign copied the edited gear's parameters over those set
            // at creation.
            if (Plugin.IsSubcommand)
            {
                pair.Parameters.SetBySubcommandMode();
            }

            var builder = new BevelGearsBuilder(pair, Document, Plugin);
            builder.CreateGearing();

            if (Plugin.IsSubcommand)
            {
                // If the external operation is null or its object is not a BevelGearPair,
                // BevelGear becomes null.
                BevelGear = builder.ExternalOperation?.ConstObject as BevelGearPair;
            }
            else
            {
                GearingAndJointHelper.UpdateLinkedExternalOperations(builder.ExternalOperation, Document, docHandler);
            }

            Terminate();

            // Runs after Terminate and closes the batch opened by BeginChanges, passing the
            // created external operation.
            pair?.DocumentChangeHandler?.EndChanges(builder.ExternalOperation);
        }
    }
}
