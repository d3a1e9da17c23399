/*
 * Creates a new worm gear pair. Each new pair takes its calculation, accuracy, strength and
 * control standards from the saved worm settings, and OK builds it with WormGearBuilder with no
 * existing operation. A successful build resets the command with a fresh pair and handler so
 * another pair can be made, or in subcommand mode keeps the built pair. _recalcCount groups OK
 * attempts that end in blocking warnings into one change batch, which opens on the first attempt
 * and closes on the first attempt without such warnings.
 */
namespace TFlex.Gears.Plugin.Worm
{
    using TFlex.Gears.Plugin.Machinery;
    using TFlex.Model;
    using TFlex.Model.Model3D;

    /// <summary>
    /// Команда построения червячной передачи.
    /// </summary>
    internal class CreateWormGearingCommand : BaseWormGearingCommand
    {
        /// <summary>
        /// Counts consecutive OK attempts that ended in blocking warnings; zero means no change
        /// batch is open.
        /// </summary>
        private int _recalcCount;
        public override int ID => 14;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="CreateWormGearingCommand"/>.
        /// </summary>
        /// <param name="plugin">Плагин интерфейса построения передачи.</param>
        /// <param name="document">Документ построения передачи.</param>
        public CreateWormGearingCommand(LorroRex plugin, Document document) : base(plugin, document)
        {
            if (Plugin.IsSubcommand)
            {
                // In subcommand mode the pair's input is set up for that mode as soon as the
                // command is constructed.
                Object.Input.SetBySubcommandMode();
            }
        }

        protected override void OnOk()
        {
            base.OnOk();

            if (LongBuildGearChecker.Check(Object))
            {
                var handler = Object.DocumentChangeHandler;
                // Only the first attempt of a batch opens changes, so retries add to the same
                // batch. For example, with fail, fail, succeed: BeginChanges is called once, the
                // count goes to 1 and then 2, and then EndChanges runs and the count returns to 0.
                if (_recalcCount == 0)
                    handler.BeginChanges();

                // Null is passed where the edit command passes its existing operation.
                var builder = new WormGearBuilder(Object, Document, null);

                if (Plugin.IsSubcommand && _recalcCount == 0)
                {
                    Object.Input.SetBySubcommandMode();
                }

                if (builder.Run(false) && !Object.HasBlockingWarnings)
                {
                    _dialogHandler?.Diagnostics.ClearMessages();
                    // A fresh pair and a handler bound to it replace the old ones, so the dialog
                    // then edits the new pair.
                    Object = CreateNewObject();
                    _dialogHandler = new WormDialogHandler(this, _wormDialog, Object, Document);

                    Terminate();
                    ReinitAutomenuAndButtons();

                    if (Plugin.IsSubcommand)
                    {
                        // In subcommand mode Object becomes the built operation's pair, so the
                        // blocking-warning check below reads the built result.
                        Object = builder.ExternalOperation.ConstObject as WormGearPair;
                    }
                    else
                    {
                        GearingAndJointHelper.UpdateLinkedExternalOperations(builder.ExternalOperation, Document, handler);
                    }
                }

                // Returns without EndChanges and leaves the batch open, so the user can correct
                // the inputs and press OK again.
                if (Object.HasBlockingWarnings)
                {
                    _dialogHandler.ShowDiagnosticMessages();

                    _recalcCount++;
                    return;
                }

                _recalcCount = 0;
                handler.EndChanges(builder.ExternalOperation);
            }
            else
            {
                // LongBuildGearChecker rejected the build, so only diagnostics are shown and the
                // change batch is left untouched.
                _dialogHandler.ShowDiagnosticMessages();
                ReinitAutomenuAndButtons();
            }
        }
#region BaseWormGearingCommand

        /// <summary>
        /// Создание нового объекта команды построения передачи.
        /// </summary>
        protected override WormGearPair CreateNewObject()
        {
            var gear = base.CreateNewObject();

            // Each new pair starts from the standards stored in the worm settings.
            var wormSettings = Settings.Instance.WormSettings;
            WormGearInput input = gear.Input;

            input.GeometryInput.WormCalcStandard = wormSettings.CalculationStandard;
            input.GeometryInput.GloboidWormCalcStandard = wormSettings.GloboidCalculationStandard;

            input.AccuracyInput.AccuracyStandard = wormSettings.AccuracyStandard;
            input.StrengthInput.Standard = wormSettings.StrengthStandard;
            input.StandardControllInput.Standard = wormSettings.StandardControllStandard;

            return gear;
        }
#endregion BaseWormGearingCommand
    }
}
