/*
 * Builds a read-only summary table of the gear pair's input parameters. FillParametersTable
 * collects rows into a FourColumnTable from the pair's DialogData and the calculated GearData. It
 * then clears ParametersList and copies every row into it, so each call replaces the previous
 * contents instead of appending. Update only delegates to it.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
	internal class GeomParamsTableControl
	{
		/// <summary>
		/// Four columns are defined, and rows are added only at fill time; the width coefficients
		/// set in the constructor sum to 1.0 (0.4 + 3 × 0.2).
		/// </summary>
		public SimpleListControl ParametersList { get; } = new SimpleListControl
		{
			ColumnCount = 4,
			RowCount = 0,
			MinWidth = 200,
		};

		public GeomParamsTableControl()
		{
			ParametersList.SetHeaders(
				Resources.IDS_ParameterColumnTitle, Resources.IDS_PinionLabel,
				Resources.IDS_GearingBrief, Resources.IDS_GearLabel);

			ParametersList.SetWidthCoefficients(0.4, 0.2, 0.2, 0.2);
		}

		internal void FillParametersTable(GearPair gearPair, GearData gearData)
		{
			FourColumnTable table = new FourColumnTable();
			table.Rows.Clear();

			DialogData data = gearPair.Parameters;

			// The first data row repeats the column captions with an empty name, so the list shows
			// them again above the values.
			FourColumnTableRow row = new FourColumnTableRow("",
				Resources.IDS_PinionLabel,
				Resources.IDS_GearingBrief,
				Resources.IDS_GearLabel);

			table.AddRow(row);

			table.AddRow(Resources.IDS_SourceContourComboBoxLbl, data.ContourStandard.GetDescription());

			// The angle is compared with a tolerance, not exactly. A lean angle of 0 gives one
			// straight-gearing row, while 15 gives a skew row showing "(15)" plus a row of pinion
			// and gear leaning directions taken from gearData.
			if (!Utils.DoublesAreEqual(data.ToothLeaningAngle, 0))
			{
				table.AddRow(Resources.IDS_GearingType, $"{Resources.IDS_SkewGearingType} ({data.ToothLeaningAngle})");
				table.AddRow(Resources.IDS_LeaningDirection, gearData.ProfileRotationAngle.PinionObjectsType.GetDescription(), gearData.ProfileRotationAngle.GearObjectsType.GetDescription());
			}
			else
			{
				table.AddRow(Resources.IDS_GearingType, Resources.IDS_StraightGearingType);
			}

			table.AddRow(Resources.IDS_PairingTypeRadioBtnsLbl, data.Type.GetDescription());
			table.AddRow(Resources.IDS_GearRatioItem, ((double)data.GearRatio).ToString(2));
			table.AddRow(Resources.IDS_CenterDistanceInputItem, data.CenterDistance);
			// The module value is followed by its standard in parentheses.
			table.AddRow(Resources.IDS_ModulComboBoxLbl, data.Module.Value.ToString(2) + " (" + data.ModuleStandard.GetDescription() +")");

			ContourInput contourParams = data.ContourInput;

			table.AddRow(Resources.IDS_PressureAngle, contourParams.PressureAngle);
			table.AddRow(Resources.IDS_RadialBacklashCoeff, contourParams.RadialBacklashCoefficient);
			table.AddRow(Resources.IDS_TipDepthCoeff, contourParams.BoundaryToothDepthCoefficient);
			table.AddRow(Resources.IDS_FilletCoeff, contourParams.FilletRadius);
			table.AddRow(Resources.IDS_BottomDepthCoeff, contourParams.HfCoefficient);

			OperatingCharacteristics opChar = data.OperatingCharacteristics;
			table.AddRow(Resources.IDS_Power, opChar.Power);
			table.AddRow(Resources.IDS_RevolutionsNumber, opChar.Revolutions);
			table.AddRow(Resources.IDS_Torque, opChar.Torque);

			StandardizedControlParameters stand = opChar.StandardizedControlParameters;
			table.AddRow(Resources.IDS_StandardGridCtrlLbl, stand.ControlStandard.GetDescription());
			table.AddRow(Resources.IDS_PinionMeasuringRollerDiameter, stand.PinionMeasuringRollerDiameter);
			table.AddRow(Resources.IDS_GearMeasuringRollerDiameter, stand.GearMeasuringRollerDiameter);

			// Rows given two values carry the pinion value first and the gear value second,
			// matching the header order.
			table.AddRow(Resources.IDS_Materials, opChar.PinionMaterial.Name, opChar.GearMaterial.Name);
			table.AddRow(Resources.IDS_PoissonRatio, opChar.PinionMaterial.PoissonRatio, opChar.GearMaterial.PoissonRatio);
			table.AddRow(Resources.IDS_YoungModulus, opChar.PinionMaterial.ElasticModulus, opChar.GearMaterial.ElasticModulus);
			table.AddRow(Resources.IDS_TeethNumberLabel, data.PinionTeethNumber, data.GearTeethNumber);

			table.AddRow(Resources.IDS_ShiftCoefficientLabel, data.OffsetFirstObj, data.OffsetSecondObj);

			// RemoveAll before refilling keeps repeated calls from duplicating rows.
			ParametersList.RemoveAll();
			foreach (var tableRow in table.Rows)
			{
				ParametersList.AddRow(tableRow.Name, tableRow.PinionValue, tableRow.GearingValue, tableRow.GearValue
					);
			}
		}

		internal void Update(GearPair gearPair, GearData gearData)
		{
			FillParametersTable(gearPair, gearData);
		}
	}
}
