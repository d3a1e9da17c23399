/*
 * Models the link from a wheel hub to a shaft that exists in the document as an ExternalOperation.
 * For each side it keeps four parallel lists of candidates: indexes, names, availability flags and
 * ids. The Get* accessors pick a side by entityNumber, where 0 means outer and any other value
 * means inner. SetData passes the shaft operation to the hub creation info for the bound side, or
 * removes the link once the shaft is gone. UpdateBinding and the two positioning-offset methods
 * turn the coordinates of the selected outer shaft step into offsets for the hub; the inherited
 * SelectedIndex chooses that step.
 */
using System.Collections.Generic;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Model.Model3D;
using TFlex.Gears.Plugin;
using TFlex.Model;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// ResetParts and Assign always clear or copy all eight candidate lists together, so position i
    /// in each list of one side describes the same candidate.
    /// </summary>
    public class ConnectedShaft : ConnectedPluginEntity, IAssignedParameter
    {
        // Доступное противоположное отверстие
        public List<int> AvailableOuterParts { get; set; } = new List<int>();

        // Имя доступного противоположного отверстия
        public List<string> AvailableOuterPartNames { get; set; } = new List<string>();

        // Признак доступности кандидата на звание противоположного вала
        public List<bool> AvailabilityOfOuterParts { get; set; } = new List<bool>();

        // Id доступного противоположного отверстия
        public List<int> AvailableOuterPartIds { get; set; } = new List<int>();

        // Доступные внутренние отверстия
        public List<int> AvailableInnerParts { get; set; } = new List<int>();

        // Имя доступного внутреннего отверстия
        public List<string> AvailableInnerPartNames { get; set; } = new List<string>();

        // Признак доступности кандидата на звание внутреннего отверстия
        public List<bool> AvailabilityOfInnerParts { get; set; } = new List<bool>();

        // Id доступного внутреннего отверстия
        public List<int> AvailableInnerPartIds { get; set; } = new List<int>();

        // Сброс параметров к значениям по умолчанию
        public override void Reset()
        {
            // Resets the base state before emptying the candidate lists. ResetParts can also be
            // called on its own when only the candidate lists need refreshing.
            base.Reset();
            ResetParts();
        }

        // Сброс доступностей валов и отверстий
        public override void ResetParts()
        {
            // The lists are cleared in place rather than replaced, so a caller still holding a
            // list returned by a Get* method sees it empty as well.
            AvailableOuterParts.Clear();
            AvailableInnerParts.Clear();

            AvailabilityOfOuterParts.Clear();
            AvailableOuterPartNames.Clear();
            AvailableOuterPartIds.Clear();

            AvailableInnerPartNames.Clear();
            AvailabilityOfInnerParts.Clear();
            AvailableInnerPartIds.Clear();
        }

        // Назначение со стороны колеса
        public void Assign(ConnectedShaft other)
        {
            // Each list is copied into a new instance rather than shared, so a later Clear or edit
            // on either object leaves the other unchanged.
            base.Assign(other);

            this.AvailableOuterParts = new List<int>(other.AvailableOuterParts);
            this.AvailableOuterPartNames = new List<string>(other.AvailableOuterPartNames);
            this.AvailabilityOfOuterParts = new List<bool>(other.AvailabilityOfOuterParts);
            this.AvailableOuterPartIds = new List<int>(other.AvailableOuterPartIds);

            this.AvailableInnerParts = new List<int>(other.AvailableInnerParts);
            this.AvailableInnerPartNames = new List<string>(other.AvailableInnerPartNames);
            this.AvailabilityOfInnerParts = new List<bool>(other.AvailabilityOfInnerParts);
            this.AvailableInnerPartIds = new List<int>(other.AvailableInnerPartIds);
        }

        public void Assign(IAssignedParameter other)
        {
            // Dispatches to the typed overload through an as-cast, so an argument of any other
            // type arrives there as null.
            Assign(other as ConnectedShaft);
        }

        public override void SetNewSelectedIndexById(int targetId, ExternalOperation externalOperation, int entityNumber)
        {
            // Only shaft-backed external operations are searched; for anything else SelectedIndex
            // keeps its value.
            ShaftOperation shaftOperation = externalOperation.ConstObject as ShaftOperation;

            if (shaftOperation == null)
            {
                return;
            }

            // entityNumber 0 searches the outer shaft steps and 1 the internal ones; other values
            // change nothing. The first step whose Id equals targetId wins. For example, outer ids
            // 7, 12, 15 with targetId 12 give SelectedIndex 1. With no match the old index stays.
            if (entityNumber == 0)
            {
                for (int i = 0; i < shaftOperation.Input.Geometry.OuterShaftSteps.List.Count; i++)
                {
                    if (shaftOperation.Input.Geometry.OuterShaftSteps.List[i].Id == targetId)
                    {
                        this.SelectedIndex = i;
                        break;
                    }
                }
            }

            else if (entityNumber == 1)
            {
                for (int i = 0; i < shaftOperation.Input.Geometry.InternalShaftSteps.List.Count; i++)
                {
                    if (shaftOperation.Input.Geometry.InternalShaftSteps.List[i].Id == targetId)
                    {
                        this.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Возвращает список доступных индексов подключенных элементов.
        /// </summary>
        /// <param name="entityNumber">Номер связанного объекта.</param>
        /// <returns>Список индексов.</returns>
        public override List<int> GetIndexes(int entityNumber)
        {
            if (entityNumber == 0)
            {
                return AvailableOuterParts;
            }
            else
            {
                return AvailableInnerParts;
            }
        }

        /// <summary>
        /// Возвращает список имен доступных подключенных элементов.
        /// </summary>
        /// <param name="entityNumber">Номер связанного объекта.</param>
        /// <returns>Список имен.</returns>
        public override List<string> GetNames(int entityNumber)
        {
            if (entityNumber == 0)
            {
                return AvailableOuterPartNames;
            }
            else
            {
                return AvailableInnerPartNames;
            }
        }

        /// <summary>
        /// Возвращает список идентификаторов доступных подключенных элементов.
        /// </summary>
        /// <param name="entityNumber">Номер связанного объекта.</param>
        /// <returns>Список идентификаторов.</returns>
        public override List<int> GetIds(int entityNumber)
        {
            if (entityNumber == 0)
            {
                return AvailableOuterPartIds;
            }
            else
            {
                return AvailableInnerPartIds;
            }
        }

        /// <summary>
        /// Возвращает список признаков доступности подключенных элементов.
        /// </summary>
        /// <param name="entityNumber">Номер связанного объекта.</param>
        /// <returns>Список признаков доступности.</returns>
        public override List<bool> GetAvailabilities(int entityNumber)
        {
            if (entityNumber == 0)
            {
                return AvailabilityOfOuterParts;
            }
            else
            {
                return AvailabilityOfInnerParts;
            }
        }

        internal override void UpdateBinding(Document document, WheelOperation wheel, int currentHubIndex, int currentStepIndex)
        {
            WheelBinding wb;
            ShaftOperation so;

            // The BindingMaster looks bindings up by this hub id together with the side, not by
            // currentHubIndex.
            int hubId = wheel.Input.GetHubId(currentHubIndex);

            // Start side: the selected shaft step's start or end coordinate, plus the start-side
            // hub X offset, becomes the binding's position along the leading axis.
            if (BindingPosition == BindingPosition.Start)
            {
                // If Id no longer resolves to a shaft-backed external operation, the method
                // returns before touching any binding or creation info.
                if (document.GetObjectById(Id) is ExternalOperation EO && EO.ConstObject is ShaftOperation)
                {
                    so = EO.ConstObject as ShaftOperation;

                    // The hub creation info receives the external operation before the
                    // SelectedIndex check, so it is updated even when no step is selected.
                    wheel.Input.GetHubCreationInfo(BindingPosition.Start, currentHubIndex, currentStepIndex).SetData(EO);
                }
                else
                    return;

                int index = SelectedIndex;

                // -1 means no shaft step is selected, so no offsets are computed.
                if (index == -1)
                    return;

                wb = wheel.Input.Model.BindingMaster.GetBindingByItemData(WheelEntity.Hub, hubId, BindingPosition.Start);
                if (wb != null)
                {
                    if (BindingOption == BindingPosition.Start)
                    {
                        // Example: step start 40 with a hub X offset of 5 gives 45.
                        // OffsetFromWheelOrigin is kept equal to it.
                        wb.OffsetAlongLeadingAxis = so.Input.Geometry.OuterShaftSteps.List[index].Body.StartCoordinate + (wheel.Input.GetConnectedPluginEntity(WheelEntity.Hub, BindingPosition.Start, wb.OwnerIndex, currentStepIndex).HubXOffset.Value);
                        wb.OffsetFromWheelOrigin = wb.OffsetAlongLeadingAxis;
                    }
                    else if (BindingOption == BindingPosition.End)
                    {
                        // BindingOption End uses the step's end coordinate instead. For example,
                        // end 65 plus offset 5 gives 70.
                        wb.OffsetAlongLeadingAxis = so.Input.Geometry.OuterShaftSteps.List[index].Body.EndCoordinate + (wheel.Input.GetConnectedPluginEntity(WheelEntity.Hub, BindingPosition.Start, wb.OwnerIndex, currentStepIndex).HubXOffset.Value);
                        wb.OffsetFromWheelOrigin = wb.OffsetAlongLeadingAxis;
                    }

                    // A binding that is not the leading one also gets OffsetX, measured from the
                    // permanent origin binding. For example, 70 minus an OffsetToLeadingBinding of
                    // 20 gives 50.
                    if (!wheel.Input.Model.BindingMaster.IsLeadingBinding(wb.Owner, wb.OwnerIndex, wb.BindingPosition))
                    {
                        wb.OffsetX = wb.OffsetAlongLeadingAxis - wheel.Input.Model.BindingMaster.PermanentOriginBinding.OffsetToLeadingBinding;
                    }
                }

                // When a leading binding exists, the model's leading offset takes the selected
                // step's start coordinate, whatever BindingOption is.
                if (wheel.Input.Model.BindingMaster.HasLeadingBinding())
                {
                    wheel.Input.Model.LeadingBindingOffset = so.Input.Geometry.OuterShaftSteps.List[index].Body.StartCoordinate;
                }

                return;
            }

            // End side: the same step coordinate is shifted back by the length of this wheel's
            // inner hub step and by the end-side hub X offset scaled by reverseEndDirectionOffset.
            // OffsetFromWheelOrigin is not updated on this side.
            if (BindingPosition == BindingPosition.End)
            {
                if (document.GetObjectById(Id) is ExternalOperation eo && eo.ConstObject is ShaftOperation)
                {
                    so = eo.ConstObject as ShaftOperation;

                    wheel.Input.GetHubCreationInfo(BindingPosition.End, currentHubIndex, currentStepIndex).SetData(eo);
                }
                else
                    return;

                int index = SelectedIndex;

                if (index == -1)
                    return;

                wb = wheel.Input.Model.BindingMaster.GetBindingByItemData(WheelEntity.Hub, hubId, BindingPosition.End);
                if (wb != null)
                {
                    if (BindingOption == BindingPosition.Start)
                    {
                        // Example: start coordinate 40, inner step length 30, hub X offset 5 and
                        // reverseEndDirectionOffset 1 give 40 - 30 - 5 = 5.
                        wb.OffsetAlongLeadingAxis = so.Input.Geometry.OuterShaftSteps.List[index].Body.StartCoordinate - wheel.Input.GetStepLength(WheelEntity.Hub, StepSide.Inner, wb.OwnerIndex, wb.OwnerStepIndex) - reverseEndDirectionOffset * (wheel.Input.GetConnectedPluginEntity(WheelEntity.Hub, BindingPosition.End, wb.OwnerIndex, currentStepIndex).HubXOffset.Value);
                    }
                    else if (BindingOption == BindingPosition.End)
                    {
                        wb.OffsetAlongLeadingAxis = so.Input.Geometry.OuterShaftSteps.List[index].Body.EndCoordinate - wheel.Input.GetStepLength(WheelEntity.Hub, StepSide.Inner, wb.OwnerIndex, wb.OwnerStepIndex) - reverseEndDirectionOffset * (wheel.Input.GetConnectedPluginEntity(WheelEntity.Hub, BindingPosition.End, wb.OwnerIndex, currentStepIndex).HubXOffset.Value);
                    }

                    if (!wheel.Input.Model.BindingMaster.IsLeadingBinding(wb.Owner, wb.OwnerIndex, wb.BindingPosition))
                    {
                        wb.OffsetX = wb.OffsetAlongLeadingAxis - wheel.Input.Model.BindingMaster.PermanentOriginBinding.OffsetToLeadingBinding;
                    }
                }

                if (wheel.Input.Model.BindingMaster.HasLeadingBinding())
                {
                    wheel.Input.Model.LeadingBindingOffset = so.Input.Geometry.OuterShaftSteps.List[index].Body.StartCoordinate;
                }
                return;
            }
        }

        /// <summary>
        /// Expects Id to resolve to an ExternalOperation wrapping a ShaftOperation, and returns
        /// that shaft's base coordinate system.
        /// </summary>
        internal override LCS GetMasterLCS(Document document)
        {
            return ((document.GetObjectById(Id) as ExternalOperation).ConstObject as ShaftOperation).BaseLCS.Value;
        }

        internal override double GetAdditionalPositioningOffsetUsingEndBinding(Document document, WheelOperation wheel, int currentHubIndex, int currentStepIndex)
        {
            // Only an end-side link contributes; a start-side link, or a shaft that can no longer
            // be found, yields 0. The result is the selected outer step's start coordinate for
            // BindingOption Start and its end coordinate for any other option.
            if (BindingPosition == BindingPosition.End)
            {
                ShaftOperation so;

                if (document.GetObjectById(Id) is ExternalOperation eo && eo.ConstObject is ShaftOperation)
                {
                    so = eo.ConstObject as ShaftOperation;
                }
                else
                    return 0;

                if (BindingOption == BindingPosition.Start)
                {
                    return so.Input.Geometry.OuterShaftSteps.List[this.SelectedIndex].Body.StartCoordinate;
                }
                else
                {
                    return so.Input.Geometry.OuterShaftSteps.List[this.SelectedIndex].Body.EndCoordinate;
                }
            }

            return 0;
        }

        internal override double GetAdditionalPositioningOffsetUsingStartBinding(Document document, WheelOperation wheel, int currentHubIndex, int currentStepIndex)
        {
            double offset = 0;
            double referencePoint = 0;
            ShaftOperation shaftOp;

            ExternalOperation wheelTwin = document.GetObjectById(Id) as ExternalOperation;
            var hubId = wheel.Input.GetHubId(currentHubIndex);

            // Runs whatever this link's own BindingPosition is. It reads the hub's start-side
            // binding, and through that binding's owner index it reads the BindingOption of the
            // end-side connected entity.
            var startWheelBinding = wheel.Input.Model.BindingMaster.GetBindingByItemData(WheelEntity.Hub, hubId, BindingPosition.Start);

            if (wheelTwin != null && wheelTwin.ConstObject is ShaftOperation)
            {
                shaftOp = wheelTwin.ConstObject as ShaftOperation;
            }
            else
                return 0;

            // The reference point is the selected outer step's end coordinate.
            if (shaftOp != null)
                referencePoint = shaftOp.Input.Geometry.OuterShaftSteps.List[this.SelectedIndex].Body.EndCoordinate;

            var position = wheel.Input.GetConnectedPluginEntity(WheelEntity.Hub, BindingPosition.End, startWheelBinding.OwnerIndex, currentStepIndex).BindingOption;

            // When the end-side entity binds to a step start, the step length is subtracted. For
            // example, end 65 and length 25 give 40; otherwise 65 is returned unchanged.
            if (position == BindingPosition.Start)
            {
                if (shaftOp != null)
                    offset = shaftOp.Input.Geometry.OuterShaftSteps.List[this.SelectedIndex].Body.Length;
            }

            return referencePoint - offset;
        }

        internal override bool SetData(Document document, WheelOperation wheel, int currentHubIndex, int currentStepIndex)
        {
            // Both creation infos are fetched up front, but only the one matching this link's
            // BindingPosition is written.
            var startHubCreationInfo = wheel.Input.GetHubCreationInfo(BindingPosition.Start, currentHubIndex, currentStepIndex);
            var endHubCreationInfo = wheel.Input.GetHubCreationInfo(BindingPosition.End, currentHubIndex, currentStepIndex);

            if (BindingPosition == BindingPosition.Start)
            {
                if (document.GetObjectById(Id) is ExternalOperation element && element.ConstObject is ShaftOperation o2)
                {
                    var shaft = element.ConstObject as ShaftOperation;
                    // The shaft refreshes its references against the document before it is passed
                    // to the hub creation info.
                    shaft.UpdateReferences(document);

                    startHubCreationInfo.SetData(element);

                    if (element.ConstObject as ShaftOperation is ShaftOperation shaftOperation)
                    {
                        return true;
                    }
                }
                else
                {
                    // If the shaft has disappeared or is no longer a ShaftOperation, the link is
                    // removed from the wheel by its Id and false is returned.
                    ulong idToDelete = Id;
                    wheel.DeleteConnectedObject(idToDelete);
                }

                return false;
            }

            if (BindingPosition == BindingPosition.End)
            {
                if (document.GetObjectById(Id) is ExternalOperation element && element.ConstObject is ShaftOperation o2)
                {
                    var shaft = element.ConstObject as ShaftOperation;
                    shaft.UpdateReferences(document);

                    endHubCreationInfo.SetData(element);

                    if (element.ConstObject as ShaftOperation is ShaftOperation shaftOperation)
                    {
                        return true;
                    }
                }
                else
                {
                    ulong idToDelete = Id;
                    wheel.DeleteConnectedObject(idToDelete);
                }

                return false;
            }

            // A BindingPosition other than Start or End writes nothing and returns false.
            return false;
        }
    }
}
