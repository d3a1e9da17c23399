/*
 * Icon-only selector for the facet edge type. The label is kept but collapsed, and each item gets
 * its icon from GetIconByType when the control is built.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Wheel
{
	internal class FacetEdgeTypeSelect : EnumSelectControl<FacetEdgeType>
	{
		public FacetEdgeTypeSelect() : base(WheelEnumNames.GetDescription)
		{
			Label = Resources.IDS_Shaft_Geometry_EdgeType;
			SetupIconOnlyMode();
			LabelPosition = LabelPosition.Collapsed;

			// Every listed enum value needs a case in GetIconByType, because a value without one
			// throws here and the control cannot be constructed.
			foreach (var item in Items)
				item.Icon = GetIconByType(GetEnumByItem(item));
		}

		public static Icon GetIconByType(FacetEdgeType type)
		{
			switch (type)
			{
				case FacetEdgeType.None:
					return CommonData.NoEdgeModificationEdgeIcon;
				case FacetEdgeType.Chamfered:
					return CommonData.ChamferEdgeIcon;
				case FacetEdgeType.Rounded:
					return CommonData.RoundingEdgeIcon;
				default:
					// Any value other than None, Chamfered or Rounded ends up here.
					throw new ArgumentOutOfRangeException(nameof(type), type, null);
			}
		}
	}
}
