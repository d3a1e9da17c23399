/*
 * Icon-only selector for how a facet is parameterised. The label is collapsed, and each item's
 * icon comes from GetIconByType, which maps LengthAngle and Offsets to their chamfer icons.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Shaft;

namespace TFlex.Gears.Plugin.Wheel
{
	internal class FacetParametersTypeSelect : EnumSelectControl<FacetParametersType>
	{
		public FacetParametersTypeSelect() : base(WheelEnumNames.GetDescription)
		{
			Label = Resources.IDS_Wheel_HubBoreParametersSelect;
			SetupIconOnlyMode();
			LabelPosition = LabelPosition.Collapsed;
			// Each item's enum value must be LengthAngle or Offsets, because any other value
			// throws in GetIconByType and aborts construction.
			foreach (var item in Items)
				item.Icon = GetIconByType(GetEnumByItem(item));
		}

		public static Icon GetIconByType(FacetParametersType type)
		{
			switch (type)
			{
				case FacetParametersType.LengthAngle:
					return CommonData.ChamferLengthAngle;
				case FacetParametersType.Offsets:
					return CommonData.ChamferOffsets;
				// A FacetParametersType member added without a case here makes the constructor
				// throw.
				default:
					throw new ArgumentOutOfRangeException(nameof(type), type, null);
			}
		}
	}
}
