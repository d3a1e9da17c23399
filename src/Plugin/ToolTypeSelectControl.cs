/*
 * A drop-down of manufacturing tool types whose entries depend on the pairing type chosen in a
 * linked PairingTypeSelectControl. PopulateItems rebuilds the items and the enumPairs map from
 * that pairing type, or uses the full tool set for a pinion not treated as a gear. It then
 * restores the previous choice if it is still offered, or falls back to a default for the pairing
 * type. Load accepts a stored value only when it is among the current entries and otherwise picks
 * a default from the pairing type. Rebuilding and fallback selection run with events suppressed.
 */
using TFlex.Gears.GeneralUtils;
using static TFlex.Gears.Plugin.Properties.Resources;

namespace TFlex.Gears.Plugin
{
    internal class ToolTypeSelectControl : EnumSelectControl<GearManufacturingType>
    {
        /// <summary>
        /// Linked pairing control, read on every populate and on a fallback load; it must be
        /// non-null before the constructor calls PopulateItems.
        /// </summary>
        private readonly PairingTypeSelectControl _pairing;
        /// <summary>
        /// Pairing type seen at the last PopulateItems call; the constructor seeds it with
        /// External.
        /// </summary>
        private Type _lastType;

        public ToolTypeSelectControl(PairingTypeSelectControl pairing)
        {
            _pairing = pairing;
            Mode = default(TFlex.Dialogs.SelectControlMode);
            _lastType = Type.External;
            // Builds the initial list from the pairing control's current value.
            PopulateItems();
        }

        internal override void Load(GearManufacturingType selectedValue)
        {
            // Example: with pairing Internal the list holds GearCutter and AtStandard, so loading
            // MillingCutter falls back to GearCutter. External and Rack fall back to
            // MillingCutter.
            if (!enumPairs.ContainsKey(selectedValue))
            {
                using (SuppressEvents())
                {
                    SelectedEnum = _pairing.SelectedEnum == Type.External || _pairing.SelectedEnum == Type.Rack ?
                        GearManufacturingType.MillingCutter : GearManufacturingType.GearCutter;
                }
            }
            else
            {
                base.Load(selectedValue);
            }
        }

        /// <summary>
        /// Обновить список доступных инструментов, в зависимости от выбранной пары зп. также добавляется пункт 'По стандарту'
        /// </summary>
        internal void PopulateItems(bool isPinion = false, bool asGear = false)
        {
            using (SuppressEvents())
            {
                // Captured before the clear so it can be restored if the new list still offers it.
                GearManufacturingType previousValue = SelectedEnum;
                _lastType = _pairing.SelectedEnum;
                Items.Clear();
                enumPairs.Clear();

                // A pinion not treated as a gear gets all four entries whatever the pairing, but
                // the fallback below still uses the pairing type. For example, with pairing
                // Internal a previous RoundedRack is kept, and a missing previous value becomes
                // GearCutter.
                if (isPinion && !asGear)
                {
                    AddItem(GearManufacturingType.MillingCutter, IDS_MillingCutterToolName);
                    AddItem(GearManufacturingType.RoundedRack, IDS_RackToolName);
                    AddItem(GearManufacturingType.GearCutter, IDS_GearCutterToolName);
                    AddItem(GearManufacturingType.AtStandard, IDS_ToolType_AtStandard);
                }
                else
                {
                    // External offers all four tools, Internal only the gear cutter and Rack only
                    // the milling cutter, each plus the standard entry.
                    switch (_pairing.SelectedEnum)
                    {
                        case Type.External:
                        {
                            AddItem(GearManufacturingType.MillingCutter, IDS_MillingCutterToolName);
                            AddItem(GearManufacturingType.RoundedRack, IDS_RackToolName);
                            AddItem(GearManufacturingType.GearCutter, IDS_GearCutterToolName);
                            AddItem(GearManufacturingType.AtStandard, IDS_ToolType_AtStandard);
                            break;
                        }
                        case Type.Internal:
                        {
                            AddItem(GearManufacturingType.GearCutter, IDS_GearCutterToolName);
                            AddItem(GearManufacturingType.AtStandard, IDS_ToolType_AtStandard);
                            break;
                        }
                        case Type.Rack:
                        {
                            AddItem(GearManufacturingType.MillingCutter, IDS_MillingCutterToolName);
                            AddItem(GearManufacturingType.AtStandard, IDS_ToolType_AtStandard);
                            break;
                        }
                    }
                }
                // Example: switching the pairing from External with RoundedRack selected to Rack
                // drops RoundedRack from the list, so MillingCutter is selected; a pairing value
                // outside these three cases leaves the selection unset here.
                switch (_pairing.SelectedEnum)
                {
                    case Type.External:
                    {
                        if (enumPairs.ContainsKey(previousValue))
                        {
                            SelectedEnum = previousValue;
                        }
                        else
                        {
                            SelectedEnum = GearManufacturingType.MillingCutter;
                        }
                        break;
                    }
                    case Type.Internal:
                    {
                        if (enumPairs.ContainsKey(previousValue))
                        {
                            SelectedEnum = previousValue;
                        }
                        else
                        {
                            SelectedEnum = GearManufacturingType.GearCutter;
                        }
                        break;
                    }
                    case Type.Rack:
                    {
                        if (enumPairs.ContainsKey(previousValue))
                        {
                            SelectedEnum = previousValue;
                        }
                        else
                        {
                            SelectedEnum = GearManufacturingType.MillingCutter;
                        }
                        break;
                    }
                }
            }
        }
    }
}
