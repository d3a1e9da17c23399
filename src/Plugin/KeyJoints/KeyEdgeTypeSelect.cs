/*
 * Icon-only enum dropdown for KeyEdgeType with its label placed above it. The constructor gives
 * every item an icon from GetIconByType, which maps Rounded and Chamfered to the shared
 * Wheel.CommonData edge icons.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Wheel;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class KeyEdgeTypeSelect : EnumSelectControl<KeyEdgeType>
    {
        public KeyEdgeTypeSelect()
            : base((it) => KeyJointNames.GetDescription(it))
        {
            Label = Resources.IDS_Wheel_HubBoreTypeSelect;
            SetupIconOnlyMode();
            LabelPosition = LabelPosition.Top;

            foreach (var item in Items)
            {
                item.Icon = GetIconByType(GetEnumByItem(item));
            }
        }

        public static Icon GetIconByType(KeyEdgeType type)
        {
            switch (type)
            {
                case KeyEdgeType.Rounded:
                    return Wheel.CommonData.RoundingEdgeIcon;
                case KeyEdgeType.Chamfered:
                    return Wheel.CommonData.ChamferEdgeIcon;
            }

            // Any value without a case lands here, and the constructor calls this for every item,
            // so a new KeyEdgeType member needs its own case.
            throw new ArgumentOutOfRangeException(nameof(type), type, null);
        }
    }
}
