/*
 * Icon-only selector for the hub bore shape, with its label collapsed. Item icons are taken from
 * the shaft command icon set through GetIconByType.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Shaft;

namespace TFlex.Gears.Plugin.Wheel
{
	internal class HubBoreTypeSelect : EnumSelectControl<HubBoreType>
	{
		public HubBoreTypeSelect() : base(WheelEnumNames.GetDescription)
		{
			Label = Resources.IDS_Wheel_HubBoreTypeSelect;
			SetupIconOnlyMode();
			LabelPosition = LabelPosition.Collapsed;

			// Each item's value must be Cylinder or Cone, or GetIconByType throws and construction
			// fails.
			foreach (var item in Items)
				item.Icon = GetIconByType(GetEnumByItem(item));
		}

		public static Icon GetIconByType(HubBoreType type)
		{
			switch (type)
			{
				case HubBoreType.Cylinder:
					return ShaftCommandIcons.CylinderIcon;
				case HubBoreType.Cone:
					return ShaftCommandIcons.ConeIconLeft;
				// This is reached by any HubBoreType member other than Cylinder or Cone.
				default:
					throw new ArgumentOutOfRangeException(nameof(type), type, null);
			}
		}
	}
}
