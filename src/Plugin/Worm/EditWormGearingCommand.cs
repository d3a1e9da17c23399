/*
 * Rebuilds an existing worm gear pair. The pair being edited is filled from the pair held by the
 * given external operation, and OK runs WormGearBuilder against that operation. As in the create
 * command, _recalcCount keeps OK attempts with blocking warnings in one change batch. Here,
 * however, diagnostics are shown after every build attempt, and a successful build ends the
 * command without starting a new pair.
 */
namespace TFlex.Gears.Plugin.Worm
{
    using TFlex.Gears.Plugin.Machinery;
    using TFlex.Model;
    using TFlex.Model.Model3D;

    /// <summary>
    /// Команда перестроения/редактирования червячной передачи.
    /// </summary>
    internal class EditWormGearingCommand : BaseWormGearingCommand
    {
        private int _recalcCount;
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="EditWormGearingCommand"/>.
        /// </summary>
        /// <param name="gearsPlugin">Плагин интерфейса построения передачи.</param>
        /// <param name="externalOperation">Внешняя операция (пара).</param>
        /// <param name="document">Документ построения передачи.</param>
        public EditWormGearingCommand(LorroRex gearsPlugin, ExternalOperation externalOperation, Document document) : base(gearsPlugin, document)
        {
            // CreateNewObject reads this property, so it must be set before the pair is created.
            ExternalOperation = externalOperation;
        }

        /// <summary>
        /// Создание нового объекта команды построения передачи.
        /// </summary>
        protected override WormGearPair CreateNewObject()
        {
            var gear = base.CreateNewObject();

            // DeepAssign fills the fresh pair from the stored one; when the stored object is not a
            // WormGearPair, the fresh default pair is kept.
            if (ExternalOperation.ConstObject is WormGearPair source)
                gear.DeepAssign(source, true);

            return gear;
        }

        protected override void OnOk()
        {
            base.OnOk();

            if (LongBuildGearChecker.Check(Object))
            {
                var handler = Object.DocumentChangeHandler;
                if (_recalcCount == 0)
                    handler.BeginChanges();

                // Unlike the create command, the existing operation is handed to the builder.
                var builder = new WormGearBuilder(Object, Document, ExternalOperation);

                if (builder.Run(false) && !Object.HasBlockingWarnings)
                {
                    // After a successful build, Object refers to the operation's stored pair,
                    // which the blocking-warning check below then reads.
                    Object = ExternalOperation.ConstObject as WormGearPair;
                    Terminate();

                    if (!Plugin.IsSubcommand)
                    {
                        GearingAndJointHelper.UpdateLinkedExternalOperations(builder.ExternalOperation, Document, handler);
                    }
                }

                // Diagnostics are shown after every build attempt, whether it succeeded or not.
                _dialogHandler.ShowDiagnosticMessages();
                ReinitAutomenuAndButtons();

                if (Object.HasBlockingWarnings)
                {
                    // The change batch stays open for the next OK attempt.
                    _recalcCount++;
                    return;
                }
                _recalcCount = 0;
                handler.EndChanges(builder.ExternalOperation);
            }
            else
            {
                _dialogHandler.ShowDiagnosticMessages();
                ReinitAutomenuAndButtons();
            }
        }
    }
}
