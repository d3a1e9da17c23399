using System.Collections.Generic;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Wheel;
using System.Xml.Serialization;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Класс сущности для работы с UI и API подключаемых частей.
    /// </summary>
    [XmlInclude(typeof(ConnectedShaft))]
    [XmlInclude(typeof(ConnectedWheel))]
    public class ConnectedPluginEntity : IAssignedParameter
    {
        /// <summary>
        /// Имя сущности.
        /// </summary>
        public string Name { get; set; } = "";

        /// <summary>
        /// Id подключаемого вала/колеса в текущем индексе.
        /// </summary>
        public ulong Id { get; set; }

        /// <summary>
        /// Индекс сущности.
        /// </summary>
        public int IndexInList { get; set; }

        /// <summary>
        /// Количество деталей, которые можно подключить (например, для вала доступно 3 ступени + 1 вал).
        /// </summary>
        public int NumberOfPartsToConnect { get; set; }

        /// <summary>
        /// Индекс выбранной детали.
        /// </summary>
        public int SelectedIndex { get; set; }

        /// <summary>
        /// Id выбранной детали.
        /// </summary>
        public int SelectedId { get; set; }

        /// <summary>
        /// Главный диаметр соединения.
        /// </summary>
        public double MainDiameter { get; set; }

        /// <summary>
        /// Id LCS, от которого отсчитывается смещение.
        /// </summary>
        public ulong BindingLCSId { get; set; }

        /// <summary>
        /// Id LCS с которого идет отсчет осевого смещения и откуда создается сопряжение.
        /// </summary>
        public ulong LeadingLCSId { get; set; }

        /// <summary>
        /// Осевая длина соединения.
        /// </summary>
        public double MainLength { get; set; }


        /// <summary>
        /// Режим осевого смещения ступени/вала.
        /// </summary>
        public BindingOptions StepBindingOptions { get; set; }

        /// <summary>
        /// Смещение ступицы по оси.
        /// </summary>
        public DoubleUnitParameter HubXOffset { get; set; } = new DoubleUnitParameter(0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        /// <summary>
        /// Режим осевого смещения ступицы.
        /// </summary>
        public BindingOptions HubBindingOptions { get; set; }

        /// <summary>
        /// Сторона, с которой ступень вала выступает из ступицы.
        /// </summary>
        public EntitySide HubSide { get; set; }

        /// <summary>
        /// Инвертировать выступающую часть (для подключения только вала или только колеса).
        /// </summary>
        public bool IsEntityReversed { get; set; }

        /// <summary>
        /// Выбранное положение колеса по внешней ступени вала.
        /// </summary>
        public BindingPosition BindingPosition { get; set; }

        /// <summary>
        /// Положение, в котором ступица колеса находится в текущий момент.
        /// </summary>
        public BindingPosition BindingOption { get; set; }

        /// <summary>
        /// Направление выступающей торцевой части.
        /// </summary>
        public EntitySide ShaftStepSide { get; set; } = EntitySide.Outer;

        /// <summary>
        /// Режим сопряжения подключаемого объекта.
        /// </summary>
        public bool IsReversed { get; set; }

        /// <summary>
        /// Индекс детали, к которой подключается вал/колесо.
        /// </summary>
        public int SelectedPartIndex { get; set; } = -1;

        /// <summary>
        /// Id детали, к которой подключается вал/колесо.
        /// </summary>
        public int SelectedPartId { get; set; } = -1;

        /// Копирует параметры сущности <paramref name="other"/> себе.
        public void Assign(ConnectedPluginEntity other)
        {
            // Copies every setting listed above, so both entities select the same part and bind
            // and offset it the same way.
            Name = other.Name;
            Id = other.Id;
            IndexInList = other.IndexInList;
            NumberOfPartsToConnect = other.NumberOfPartsToConnect;
            SelectedId = other.SelectedId;
            SelectedIndex = other.SelectedIndex;
            MainDiameter = other.MainDiameter;
            MainLength = other.MainLength;
            BindingLCSId = other.BindingLCSId;
            LeadingLCSId = other.LeadingLCSId;
            IsReversed = other.IsReversed;
            SelectedPartIndex = other.SelectedPartIndex;
            SelectedPartId = other.SelectedPartId;
            StepBindingOptions = other.StepBindingOptions;
            HubBindingOptions = other.HubBindingOptions;
            ShaftStepSide = other.ShaftStepSide;
            HubSide = other.HubSide;
            BindingPosition = other.BindingPosition;
            BindingOption = other.BindingOption;
            // HubXOffset is updated through its own Assign, so this entity keeps its existing
            // parameter object instead of taking the reference held by other.
            HubXOffset.Assign(other.HubXOffset, false);
            IsEntityReversed = other.IsEntityReversed;
        }

        /// <summary>
        /// Смещение внешней стороны ступени по ее осевой длине при реверсе ступени.
        /// </summary>
        protected double reverseEndDirectionOffset = WheelConstants.endShaftOffsetMode == EndShaftOffsetMode.PositiveTowardShaftStepBody ? 1 : -1;

        /// Сброс параметров к значениям по умолчанию.
        public virtual void Reset()
        {
            // Returns the entity to the not-connected state: Id 0 and nothing selected.
            Name = "";
            Id = 0;
            IndexInList = 0;
            NumberOfPartsToConnect = 0;
            SelectedIndex = 0;
            SelectedId = 0;
            MainDiameter = 0;
            BindingLCSId = 0;
            LeadingLCSId = 0;
            MainLength = 0;
            IsReversed = false;
            // -1 marks that no part is selected, the same as the initial value.
            SelectedPartIndex = -1;
            SelectedPartId = 0;
            StepBindingOptions = BindingOptions.ToLeftEdge;
            HubBindingOptions = BindingOptions.ToLeftEdge;
            BindingPosition = BindingPosition.Start;
            BindingOption = BindingPosition.Start;
            HubXOffset.Set(0);
            IndexInList = 0;
            Id = 0;
            BindingLCSId = 0;
            Name = "";
            SelectedIndex = 0;
        }

        /// Сброс списков с данными о деталях к значениям по умолчанию.
        public virtual void ResetParts()
        {
        }

        /// Установка нового выбранного индекса по заданным параметрам.
        /// <param name="targetId">Id позиционируемого вала/колеса в .m3d файле.</param>
        /// <param name="externalOperation">Объект для LCS.</param>
        /// <param name="entityNumber">Номер сущности - 0 или 1, т.к. всего два вала/ступицы.</param>
        public virtual void SetNewSelectedIndexById(int targetId, ExternalOperation externalOperation, int entityNumber)
        {
            // Entity 0 searches the shaft's outer steps and entity 1 its internal steps; any other
            // number leaves SelectedIndex unchanged.
            if (entityNumber == 0)
            {
                // Only a shaft operation has steps to search; for any other object the current
                // selection is kept.
                var shaftOperation = externalOperation.ConstObject as ShaftOperation;

                if (shaftOperation == null)
                    return;

                for (int i = 0; i < shaftOperation.Input.Geometry.OuterShaftSteps.List.Count; i++)
                {
                    if (shaftOperation.Input.Geometry.OuterShaftSteps.List[i].Id == targetId)
                    {
                        // SelectedIndex is the position in the step list, not the step Id; if no
                        // step has targetId, the previous index stays.
                        SelectedIndex = i;
                        return;
                    }
                }
            }
            else if (entityNumber == 1)
            {
                var shaftOperation = externalOperation.ConstObject as ShaftOperation;

                if (shaftOperation == null)
                    return;

                for (int i = 0; i < shaftOperation.Input.Geometry.InternalShaftSteps.List.Count; i++)
                {
                    if (shaftOperation.Input.Geometry.InternalShaftSteps.List[i].Id == targetId)
                    {
                        SelectedIndex = i;
                        return;
                    }
                }
            }
        }

        /// Возвращает список индексов подключаемых частей.
        public virtual List<int> GetIndexes(int entityNumber)
        {
            // The base entity has no connectable parts and returns null, so callers must handle
            // null unless a derived type overrides this.
            return null;
        }

        /// Возвращает список имен подключаемых частей.
        public virtual List<string> GetNames(int entityNumber)
        {
            return null;
        }

        /// Возвращает список Id подключаемых частей.
        public virtual List<int> GetIds(int entityNumber)
        {
            return null;
        }

        /// Возвращает список с информацией об отключенных элементах.
        public virtual List<bool> GetAvailabilities(int entityNumber)
        {
            return null;
        }

        /// <summary>
        /// Обновление связей только в колесе.
        /// </summary>
        internal virtual void UpdateBinding(Document document, WheelOperation wheel, int currentHubIndex, int currentStepIndex)
        {
            
        }

        /// <summary>
        /// Получение основного LCS для создания сопряжения с позиционируемым валом/колесом.
        /// </summary>
        internal virtual TFlex.Model.Model3D.LCS GetMasterLCS(Document document)
        {
            // Null means there is no master LCS, so no mate can be built from the base entity.
            return null;
        }

        /// <summary>
        /// Получение общего смещения для позиционирования вала/колеса по конструктивным точкам.
        /// </summary>
        internal virtual double GetAdditionalPositioningOffsetUsingEndBinding(Document document, WheelOperation wheel, int currentHubIndex, int currentStepIndex)
        {
            // Zero adds no extra axial shift when the entity has no end-binding data.
            return 0;
        }

        internal virtual double GetAdditionalPositioningOffsetUsingStartBinding(Document document, WheelOperation wheel, int currentHubIndex, int currentStepIndex)
        {
            // Zero adds no extra axial shift for start binding either.
            return 0;
        }

        internal virtual bool SetData(Document document, WheelOperation wheel, int currentHubIndex, int currentStepIndex)
        {
            // False tells the caller that no data was set.
            return false;
        }

        /// Получает выбранную ступень из подключаемой детали по SelectedPartId,
        /// чтобы обновить удаленные ступени и правильно разместить выбранную ступень подключаемой детали.
        internal void UpdateConnectedStep(Document document, WheelOperation wheel, int index, WheelPositioningOnShaft wheelPositioningOnShaft, HubCreationInfo info)
        {
            // Id 0 means no part is connected, so there is nothing to update.
            if (Id == 0)
                return;

            ShaftOperation connectedShaftOperation = null;
            WheelOperation connectedWheelOperation = null;
            // The connected part is looked up by its document object Id and must be an external
            // operation; otherwise nothing changes.
            var connectedEntity = document.GetObjectById(Id) as ExternalOperation;
            if (connectedEntity != null)
            {
                connectedShaftOperation = connectedEntity.ConstObject as ShaftOperation;
                if (connectedShaftOperation != null)
                {
                    // References are refreshed first so the shaft's step lists match the current
                    // document before removed steps are updated.
                    connectedShaftOperation.UpdateReferences(document);
                    WheelDialogHandler.UpdateConnectedShaftParts(connectedShaftOperation, wheel, index, wheelPositioningOnShaft);
                    // info must be filled from the connected operation before
                    // PositioningMasterParent is read below.
                    info.SetData(connectedEntity);

                    
                    // The index is found again from SelectedPartId after the update, because the
                    // step lists may have changed and the old index could point to another step.
                    SelectedIndex = WheelDialogHandler.GetShaftStepIndexById(info.PositioningMasterParent,
                        SelectedPartId);
                }

                // The wheel case is checked separately; for a wheel the hub parts are updated and
                // SelectedIndex becomes a hub index.
                connectedWheelOperation = connectedEntity.ConstObject as WheelOperation;
                if (connectedWheelOperation != null)
                {
                    WheelDialogHandler.UpdateConnectedWheelHubParts(connectedWheelOperation, wheel, index, wheelPositioningOnShaft);
                    info.SetData(connectedEntity);

                    SelectedIndex = WheelDialogHandler.GetConnectedWheelHubIndexById(info.PositioningMasterParent,
                        SelectedPartId);
                }
            }
        }

        /// <summary>
        /// Chooses the Assign overload by the runtime type of other, testing the derived types
        /// before the base type.
        /// </summary>
        public void Assign(IAssignedParameter other)
        {
            if (other is ConnectedShaft shaft && this is ConnectedShaft thisShaft)
                thisShaft.Assign(shaft);
            else if (other is ConnectedWheel wheel && this is ConnectedWheel thisWheel)
                thisWheel.Assign(wheel);
            else
                this.Assign(other as ConnectedPluginEntity);
        }

        /// <summary>
        /// Returns a new object in its default state, of the same concrete type as other; no values
        /// are copied.
        /// </summary>
        public IAssignedParameter Create(IAssignedParameter other)
        {
            if (other is ConnectedShaft)
                return new ConnectedShaft();
            else if (other is ConnectedWheel)
                return new ConnectedWheel();
            else
                return new ConnectedPluginEntity();
        }
    }
}
