/*
 * Models the link from a wheel hub to another wheel in the document, held as an ExternalOperation
 * that wraps a WheelOperation. Candidate rims (entityNumber 0) and hubs (any other number) are
 * each kept as four parallel lists. SetData passes the other wheel to the hub creation info for
 * the bound side, or removes the link when that wheel is gone. UpdateBinding positions the hub's
 * WheelBinding from the other wheel's inner hub step length and this hub's X offset, and copies
 * the binding LCS id. The inherited SelectedIndex picks the other wheel's hub, whose coordinate
 * system GetMasterLCS reads; neither positioning-offset method adds anything.
 */
using System.Collections.Generic;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Model.Model3D;
using TFlex.Model;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Uses the same list layout as the shaft link: ResetParts and Assign always handle all eight
    /// lists together.
    /// </summary>
    public class ConnectedWheel : ConnectedPluginEntity, IAssignedParameter
    {
        // Доступный обод
        public List<int> AvailableRims { get; set; } = new List<int>();

        // Имя доступного обода
        public List<string> AvailableRimNames { get; set; } = new List<string>();

        // Признак доступности кандидата на звание обода
        public List<bool> AvailabilityOfRims { get; set; } = new List<bool>();

        // Id доступного обода
        public List<int> AvailableRimIds { get; set; } = new List<int>();

        // Доступные ступицы
        public List<int> AvailableHubs { get; set; } = new List<int>();

        // Имя доступной ступицы
        public List<string> AvailableHubNames { get; set; } = new List<string>();

        // Признак доступности кандидата на звание ступицы
        public List<bool> AvailabilityOfHubs { get; set; } = new List<bool>();

        // Id доступной ступицы
        public List<int> AvailableHubIds { get; set; } = new List<int>();

        // Сброс параметров к значениям по умолчанию
        public override void Reset()
        {
            // Resets the base fields first, then the rim and hub candidate lists.
            base.Reset();
            ResetParts();
        }

        // Сброс доступностей ободов и ступиц
        public override void ResetParts()
        {
            // The lists are cleared in place, so references already returned by the Get* methods
            // see the empty state.
            AvailableRims.Clear();
            AvailableHubs.Clear();

            AvailabilityOfRims.Clear();
            AvailableRimNames.Clear();
            AvailableRimIds.Clear();

            AvailableHubNames.Clear();
            AvailabilityOfHubs.Clear();
            AvailableHubIds.Clear();
        }

        // Назначение со стороны колеса
        public void Assign(ConnectedWheel other)
        {
            base.Assign(other);

            // New list instances are created, so the two objects never share candidate lists.
            this.AvailableRims = new List<int>(other.AvailableRims);
            this.AvailableRimNames = new List<string>(other.AvailableRimNames);
            this.AvailabilityOfRims = new List<bool>(other.AvailabilityOfRims);
            this.AvailableRimIds = new List<int>(other.AvailableRimIds);

            this.AvailableHubs = new List<int>(other.AvailableHubs);
            this.AvailableHubNames = new List<string>(other.AvailableHubNames);
            this.AvailabilityOfHubs = new List<bool>(other.AvailabilityOfHubs);
            this.AvailableHubIds = new List<int>(other.AvailableHubIds);
        }

        public void Assign(IAssignedParameter other)
        {
            // An argument that is not a ConnectedWheel reaches the typed overload as null.
            Assign(other as ConnectedWheel);
        }

        public override void SetNewSelectedIndexById(int targetId, ExternalOperation externalOperation, int entityNumber)
        {
            if (!(externalOperation.ConstObject is WheelOperation))
            {
                return;
            }
        }

        /// <summary>
        /// Возвращает список доступных индексов подключенных элементов.
        /// </summary>
        /// <param name="entityNumber">Номер связанного объекта.</param>
        /// <returns>Список индексов.</returns>
        public override List<int> GetIndexes(int entityNumber)
        {
            // Any entityNumber other than 0, including a negative one, selects the hub lists. Each
            // Get* method returns the list itself, not a copy, so a caller's edits change this
            // object.
            if (entityNumber == 0)
            {
                return AvailableRims;
            }
            else
            {
                return AvailableHubs;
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
                return AvailableRimNames;
            }
            else
            {
                return AvailableHubNames;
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
                return AvailableRimIds;
            }
            else
            {
                return AvailableHubIds;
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
                return AvailabilityOfRims;
            }
            else
            {
                return AvailabilityOfHubs;
            }
        }

        internal override void UpdateBinding(Document document, WheelOperation wheel, int currentHubIndex, int currentStepIndex)
        {
            WheelBinding wb;
            WheelOperation wo;

            // The part index is fixed at 0, so only the first part of the other wheel's hub is
            // measured.
            int currentPartIndex = 0;
            int hubId = wheel.Input.GetHubId(currentHubIndex);

            // Start side: the hub sits at its own X offset, moved further by the other wheel's
            // inner hub step length when it binds to that step's end.
            if (BindingPosition == BindingPosition.Start)
            {
                // If Id no longer resolves to a wheel-backed external operation, nothing is
                // changed.
                if (document.GetObjectById(Id) is ExternalOperation EO && EO.ConstObject is WheelOperation)
                {
                    wo = EO.ConstObject as WheelOperation;

                    // The hub creation info is set before the SelectedIndex check, so it is
                    // updated even when no hub is selected.
                    wheel.Input.GetHubCreationInfo(BindingPosition.Start, currentHubIndex, currentStepIndex).SetData(EO);
                }
                else
                    return;

                int index = SelectedIndex;

                // -1 means no hub of the other wheel is selected.
                if (index == -1)
                    return;

                wb = wheel.Input.Model.BindingMaster.GetBindingByItemData(WheelEntity.Hub, hubId, BindingPosition.Start);
                if (wb != null)
                {
                    if (BindingOption == BindingPosition.Start)
                    {
                        // Binding to the other hub's start uses the X offset alone, so an offset
                        // of 4 gives 4. The binding also takes the BindingLCSId of the start-side
                        // entity.
                        wb.OffsetAlongLeadingAxis = +(wheel.Input.GetConnectedPluginEntity(WheelEntity.Hub, BindingPosition.Start, wb.OwnerIndex, currentStepIndex).HubXOffset.Value);
                        wb.OffsetFromWheelOrigin = wb.OffsetAlongLeadingAxis;
                        wb.LCSId = wheel.Input.GetConnectedPluginEntity(WheelEntity.Hub, BindingPosition.Start, wb.OwnerIndex, currentStepIndex).BindingLCSId;
                    }
                    else if (BindingOption == BindingPosition.End)
                    {
                        // Example: an inner step length of 50 on the other hub and an X offset of
                        // 4 give 54.
                        wb.OffsetAlongLeadingAxis = wo.Input.GetStepLength(WheelEntity.Hub, StepSide.Inner, index, currentPartIndex) + (wheel.Input.GetConnectedPluginEntity(WheelEntity.Hub, BindingPosition.Start, wb.OwnerIndex, currentStepIndex).HubXOffset.Value);
                        wb.OffsetFromWheelOrigin = wb.OffsetAlongLeadingAxis;
                        wb.LCSId = wheel.Input.GetConnectedPluginEntity(WheelEntity.Hub, BindingPosition.Start, wb.OwnerIndex, currentStepIndex).BindingLCSId;
                    }

                    // A binding that is not the leading one gets OffsetX measured from the
                    // permanent origin binding. For example, 54 minus 20 gives 34.
                    if (!wheel.Input.Model.BindingMaster.IsLeadingBinding(wb.Owner, wb.OwnerIndex, wb.BindingPosition))
                    {
                        wb.OffsetX = wb.OffsetAlongLeadingAxis - wheel.Input.Model.BindingMaster.PermanentOriginBinding.OffsetToLeadingBinding;
                    }
                }

                if (wheel.Input.Model.BindingMaster.HasLeadingBinding())
                {
                    // Unlike the shaft link, the leading offset is set to 0 rather than to a step
                    // coordinate.
                    wheel.Input.Model.LeadingBindingOffset = 0;
                }

                return;
            }

            // End side: this wheel's own inner hub step length and the scaled end-side X offset
            // are subtracted. OffsetFromWheelOrigin is not set on this side.
            if (BindingPosition == BindingPosition.End)
            {
                if (document.GetObjectById(Id) is ExternalOperation EO && EO.ConstObject is WheelOperation)
                {
                    wo = EO.ConstObject as WheelOperation;

                    wheel.Input.GetHubCreationInfo(BindingPosition.End, currentHubIndex, currentStepIndex).SetData(EO);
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
                        // Example with reverseEndDirectionOffset 1: an own step length of 30 and
                        // an X offset of 4 give -34.
                        wb.OffsetAlongLeadingAxis = -wheel.Input.GetStepLength(WheelEntity.Hub, StepSide.Inner, wb.OwnerIndex, wb.OwnerStepIndex) - reverseEndDirectionOffset * (wheel.Input.GetConnectedPluginEntity(WheelEntity.Hub, BindingPosition.End, wb.OwnerIndex, currentStepIndex).HubXOffset.Value);
                        wb.LCSId = wheel.Input.GetConnectedPluginEntity(WheelEntity.Hub, BindingPosition.End, wb.OwnerIndex, currentStepIndex).BindingLCSId;
                    }
                    else if (BindingOption == BindingPosition.End)
                    {
                        // Example: other step length 50, own step length 30, X offset 4 and
                        // reverseEndDirectionOffset 1 give 50 - 30 - 4 = 16.
                        wb.OffsetAlongLeadingAxis = wo.Input.GetStepLength(WheelEntity.Hub, StepSide.Inner, index, currentPartIndex) -
                            wheel.Input.GetStepLength(WheelEntity.Hub, StepSide.Inner, wb.OwnerIndex, wb.OwnerStepIndex) - reverseEndDirectionOffset * (wheel.Input.GetConnectedPluginEntity(WheelEntity.Hub, BindingPosition.End, wb.OwnerIndex, currentStepIndex).HubXOffset.Value);

                        wb.LCSId = wheel.Input.GetConnectedPluginEntity(WheelEntity.Hub, BindingPosition.End, wb.OwnerIndex, currentStepIndex).BindingLCSId;
                    }

                    if (!wheel.Input.Model.BindingMaster.IsLeadingBinding(wb.Owner, wb.OwnerIndex, wb.BindingPosition))
                    {
                        wb.OffsetX = wb.OffsetAlongLeadingAxis - wheel.Input.Model.BindingMaster.PermanentOriginBinding.OffsetToLeadingBinding;
                    }
                }

                if (wheel.Input.Model.BindingMaster.HasLeadingBinding())
                {
                    wheel.Input.Model.LeadingBindingOffset = 0;
                }

                return;
            }
        }

        /// <summary>
        /// Expects Id to resolve to a wheel-backed external operation. HubFragmentLCSArray is read
        /// as a two-dimensional array at [SelectedIndex, 0], and an entry that is not an LCS comes
        /// back as null.
        /// </summary>
        internal override LCS GetMasterLCS(Document document)
        {
            int currentPartIndex = 0;

            return ((document.GetObjectById(Id) as ExternalOperation).ConstObject as WheelOperation).HubFragmentLCSArray.GetValue(this.SelectedIndex, currentPartIndex) as LCS;
        }

        /// <summary>
        /// A wheel-to-wheel link adds no extra positioning offset for an end binding.
        /// </summary>
        internal override double GetAdditionalPositioningOffsetUsingEndBinding(Document document, WheelOperation wheel, int currentHubIndex, int currentStepIndex)
        {
            return 0;
        }

        /// <summary>
        /// Likewise returns 0 for a start binding, whatever the side or selection.
        /// </summary>
        internal override double GetAdditionalPositioningOffsetUsingStartBinding(Document document, WheelOperation wheel, int currentHubIndex, int currentStepIndex)
        {
            return 0;
        }

        internal override bool SetData(Document document, WheelOperation wheel, int currentHubIndex, int currentStepIndex)
        {
            // Both creation infos are fetched up front, but only the one matching BindingPosition
            // is written.
            var startHubCreationInfo = wheel.Input.GetHubCreationInfo(BindingPosition.Start, currentHubIndex, currentStepIndex);
            var endHubCreationInfo = wheel.Input.GetHubCreationInfo(BindingPosition.End, currentHubIndex, currentStepIndex);

            if (BindingPosition == BindingPosition.Start)
            {
                if (document.GetObjectById(Id) is ExternalOperation element && element.ConstObject is WheelOperation o2)
                {
                    var wo = element.ConstObject as WheelOperation;

                    // Unlike the shaft link, no reference update runs before the external
                    // operation is passed on.
                    startHubCreationInfo.SetData(element);

                    if (element.ConstObject as WheelOperation is WheelOperation wheelOperation)
                    {
                        return true;
                    }
                }
                else
                {
                    // If the other wheel has disappeared or is no longer a WheelOperation, the
                    // link is deleted from this wheel by Id and false is returned.
                    ulong idToDelete = Id;
                    wheel.DeleteConnectedObject(idToDelete);
                }

                return false;
            }

            if (BindingPosition == BindingPosition.End)
            {
                if (document.GetObjectById(Id) is ExternalOperation element && element.ConstObject is WheelOperation o2)
                {
                    var wo = element.ConstObject as WheelOperation;

                    endHubCreationInfo.SetData(element);

                    if (element.ConstObject as WheelOperation is WheelOperation wheelOperation)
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

            // Any other BindingPosition leaves both creation infos untouched and returns false.
            return false;
        }
    }
}
