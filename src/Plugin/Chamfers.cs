/*
 * Holds two icon-only enum pickers. One chooses how a chamfer is given, by length and angle or by
 * offsets. The other chooses whether the edge gets a chamfer at all and starts on no modification.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Wheel;

namespace TFlex.Gears.Plugin
{
	class ChamferTypeSelectControl : EnumSelectControl<TypeGearsChamers>
	{
		public ChamferTypeSelectControl()
		{
            Label = Resources.IDS_ChamferType;
            LabelPosition = LabelPosition.Left;
            LabelPadding = LabelPadding.Small;

			SetupIconOnlyMode();

            AddIconItem(TypeGearsChamers.LengthAngle, SplineCommandIcons.ChamferLengthAngleEdgeIcon, Resources.IDS_ChamferTypeAngle);
            AddIconItem(TypeGearsChamers.Offsets, SplineCommandIcons.ChamferByOffsetsIcon, Resources.IDS_ChamferTypeOffsets);
            SelectedEnum = TypeGearsChamers.LengthAngle;
		}
	}

	class ChamferEnabledSelectControl : EnumSelectControl<GearingChamferEdgeType>
    {
		public ChamferEnabledSelectControl()
		{
			this.Label = Resources.IDS_Shaft_Geometry_EdgeType;
			this.LabelPosition = LabelPosition.Top;
            LabelPadding = LabelPadding.Small;

			this.SetupIconOnlyMode();

			// Only None and Edge are offered. CorrectionParametersGroup maps Edge to
			// ChamferParameters.Enabled and any other value to disabled.
			this.AddIconItem(GearingChamferEdgeType.None, CommonData.NoEdgeModificationEdgeIcon, Resources.IDS_Shaft_Geometry_EdgeModNone);
			this.AddIconItem(GearingChamferEdgeType.Edge, CommonData.ChamferEdgeIcon, Resources.IDS_Shaft_Geometry_Chamfer);
			this.SelectedEnum = GearingChamferEdgeType.None;
		}
	}
}
