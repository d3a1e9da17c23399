/*
 * Key joint variant of the subcommand input. It carries default shaft and hub dimensions and
 * binding settings, and overrides the two owner hooks. Both hooks first replace the stored
 * document and then pass a callback to JointUpdater.UpdateKeyJointConnector. Taking the joint to
 * its owner adds a shaft sub-part for entity 0 or a hub sub-part for entity 1, then copies this
 * object's data into that entity's parent information. Going back to the assembly clears the
 * keyway mode, parent, connected plugin entity and fragment reference on the matching side, then
 * removes outside bindings.
 */
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Machinery
{
    /// <summary>
    /// Хранит неоходимую информацию о свойствах субкоманд пользователя.
    /// </summary>
    internal class KeySubcommandInputData : JointGearingInputData
    {
        /// <summary>
        /// Defaults to true; the other dimension properties also start from fixed defaults, for
        /// example a 50 shaft in a 70 hub of length 100.
        /// </summary>
        public bool IsConnectedInnerSide { get; set; } = true;

        /// <summary>
        /// Диаметр вала
        /// </summary>
        public double ShaftOuterDiameter { get; set; } = 50;

        public double HubOuterDiameter { get; set; } = 70;

        public double HubInnerDiameter { get; set; } = 50;

        public double HubInnerLeftDiameter { get; set; } = 50;

        public double HubInnerRightDiameter { get; set; } = 50;

        public double ShaftInnerDiameter { get; set; } = 0;

        public double ShaftLength { get; set; } = 100;

        public EntitySide SubCommandSide { get; set; }

        public double HubLength { get; set; } = 100;

        public PointsLCS BindingLCS { get; set; } = null;

        public LeadingAxis LeadingAxis { get; set; } = LeadingAxis.X;

        public HubBoreType HubBoreType { get; set; } = HubBoreType.Cylinder;

        public ExternalOperation ConnectedCommandOperation { get; set; }

        /// <summary>
        /// Определяет выбранную часть соединения для изменения или перестройки, если операция выполняется в субкоманде.
        /// </summary>
        public int ChosenPartIndex { get; set; }

        /// <summary>
        /// Флаг, указывающий находится ли контроллер конструктора в режиме субкоманды.
        /// </summary>
        public bool IsInSubcommandMode { get; set; }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="KeySubcommandInputData"/>.
        /// </summary>
        public KeySubcommandInputData(
            TFlex.Model.Document assembly,
            DocumentChangesHandler docHandler,
            ExternalOperation oper) : base(assembly, docHandler, oper)
        {

        }

        public override void UpdateTakeToOwner(ExternalOperation exOper, TFlex.Model.Document assembly)
        {
            var operType = exOper.TypeID;
            _assembly = assembly;
            // With Action None nothing is updated, because only subcommand creation and taking
            // from the assembly attach the joint to an owner.
            if (Action == OwnerActionWithGear.CreateAsSubcommand ||
                 Action == OwnerActionWithGear.TakeFromAssembly)
            {
                var updater = new JointUpdater();
                updater.UpdateKeyJointConnector(key =>
                {
                    // The parent record is fetched by EntityNumber before the sub-part is added;
                    // if it is null, UpdateParentInfo returns without changes.
                    var parent = key?.Input.CommonParameters.KeyCreationInfo.GetParentInformationByEntityNumber(EntityNumber);

                    // Entity 0 is the shaft side and 1 is the hub side; any other number adds no
                    // sub-part but still reaches UpdateParentInfo.
                    switch (EntityNumber)
                    {
                        case 0:
                            key.AddShaftSubPart();
                            break;
                        case 1:
                            key.AddHubSubPart();
                            break;
                    }

                    UpdateParentInfo(ref parent);
                }, exOper, assembly, DocumentHandler);
            }
        }

        /// <summary>
        /// The document is replaced before the update so that the callback and later lookups work
        /// on the given assembly.
        /// </summary>
        public override void UpdateBackToAssembly(ExternalOperation exOper, TFlex.Model.Document assembly)
        {
            _assembly = assembly;
            new JointUpdater().UpdateKeyJointConnector(BackToAssemblyFromShaft, exOper, _assembly, DocumentHandler);
        }

        /// <summary>
        /// Callback run by JointUpdater on the key joint. Entity 0 resets the shaft side and entity
        /// 1 the hub side. For any entity number, outside bindings are then deleted and the
        /// matching parent information is reset.
        /// </summary>
        private void BackToAssemblyFromShaft(KeyJoint keyJoint)
        {
            var input = keyJoint.Input;
            var commonInput = keyJoint.Input.CommonParameters;
            if (EntityNumber == 0)
            {
                input.CommonParameters.ShaftKeywayCreationMode = Key.KeywayCreationMode.None;
                commonInput.KeyCreationInfo.ShaftParent.Reset();
                commonInput.ConnectedShaftPluginEntity.Reset();
                // After Reset the connected entity id is also set to 0 explicitly.
                commonInput.ConnectedShaftPluginEntity.Id = 0;
                input.CommonParameters.IsShaftKeywayCreatedOnPluginEntity = false;
                keyJoint.ShaftKeywayFragment.ReleaseReference();
            }
            else if (EntityNumber == 1)
            {
                input.CommonParameters.HubKeywayCreationMode = Key.KeywayCreationMode.None;
                commonInput.KeyCreationInfo.HubParent.Reset();
                commonInput.ConnectedHubPluginEntity.Reset();
                commonInput.ConnectedHubPluginEntity.Id = 0;
                input.CommonParameters.IsHubKeywayCreatedOnPluginEntity = false;
                keyJoint.HubKeywayFragment.ReleaseReference();
            }

            // Runs for every entity number, including ones that matched neither side above.
            keyJoint.Input.DeleteBindingsFromOutside();
            // The helper may return null, so the reset is null-guarded.
            var parentInfo = GearingAndJointHelper.GetParentInformationToBuild(keyJoint?.Input, EntityNumber);
            parentInfo?.Reset();
        }
    }

}
