/*
 * Adds the opening strength-calculation table to a spline joint report. CanFill decides whether
 * the section belongs in a chapter, FillReport appends one two-row table naming the chosen
 * calculation standard and calculation mode, and GetTitle supplies the heading text.
 */
using System.Collections.Generic;

namespace TFlex.Gears.Plugin
{
	class SplineStrengthCommonDataReportFiller : ISplineReportFiller
	{
		#region Method		
		public bool CanFill(ReportChapterBase chapters)
		{
			if (chapters is SplineJointReportChapter splineChapter)
			{
				// GetValueOrDefault turns a null IsChecked into false. The section is therefore
				// included when at least one of these five strength options is checked; for
				// example, checking only MaterialInformation still returns true.
				if (!splineChapter.StrengthLoad.IsChecked.GetValueOrDefault() &&
					!splineChapter.StrengthFactors.IsChecked.GetValueOrDefault() &&
					!splineChapter.StrengthStress.IsChecked.GetValueOrDefault() &&
					!splineChapter.MaterialInformation.IsChecked.GetValueOrDefault() &&
					!splineChapter.StrengthResult.IsChecked.GetValueOrDefault())
					return false;

				return true;
			}
			// Chapters that are not SplineJointReportChapter never receive this section.
			return false;
		}

		public void FillReport(ReportTemplateBuilder builder, ProxyObjects.SplineJoint spline)
		{
			var table = new TwoColumnTable();

			var strInput = spline.Input.StrengthInput;

			var calculationStandards = Properties.Resources.IDS_SplineJoint_Strength_Main_CalculationStandards;
			var calculationArt = Properties.Resources.IDS_SplineJoint_Strength_Main_CalculationArt;

			var calcStandard = SplineJoints.SplineJointsNames.GetDescription(strInput.CalculationStandard);
			var calculationMethod = SplineJoints.SplineJointsNames.GetDescription(strInput.CalculationMode);

			var row1 = new TwoColumnTableRow(calculationStandards, calcStandard);
			var row2 = new TwoColumnTableRow(calculationArt, calculationMethod);

			table.AddRow(row1);
			table.AddRow(row2);

			builder.AddTable(table);
		}
		#endregion

		public string GetTitle()
		{
			return Properties.Resources.IDS_SplineJoint_MainParams_MainParametersLabel;
		}
	}
}
