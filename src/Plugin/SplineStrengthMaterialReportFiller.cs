/*
 * Builds the material-properties table of a spline joint strength report, in the form that fits
 * the strength calculation standard chosen in the joint's input. CanFill accepts only spline joint
 * chapters whose material-information option is checked. FillReport then switches on the standard
 * and calls one private builder per calculation method. Each builder first checks that the
 * calculation method object has the matching type and returns without adding anything if it does
 * not, so the standard and the method object must agree for a table to appear. Each caption is
 * joined to its unit with a comma, and each table is added to the builder in one call.
 */
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Spline;
using static TFlex.Gears.Plugin.SplineJoints.SplineJointsNames;

namespace TFlex.Gears.Plugin
{
	/// <summary>
	/// Holds no fields, so one instance can fill reports for any number of joints.
	/// </summary>
	internal class SplineStrengthMaterialReportFiller : ISplineReportFiller
	{
		public bool CanFill(ReportChapterBase chapters)
		{
			// The pattern match rejects any other chapter type before its checkbox is read; only a
			// state equal to true lets the filler run.
			return chapters is SplineJointReportChapter splineChapter && 
				splineChapter.MaterialInformation.IsChecked == true;
		}

		public void FillReport(ReportTemplateBuilder builder, SplineJoint spline)
		{
			// The branch is chosen by the stored standard, not by the method object's type; each
			// builder re-checks that type itself.
			switch (spline.Input.StrengthInput.CalculationStandard)
			{
				case CalculationStandards.GOST21425:
					StrengthCalcByGost21425(ref builder, spline);
					break;

				case CalculationStandards.Anuriev:
					StrengthCalcByAnurievMethod(ref builder, spline);
					break;

				case CalculationStandards.Niemann:
					StrengthCalcByNiemann(ref builder, spline);
					break;

				// Any other standard is tried as DIN 5466; a method that is not DIN 5466 adds no
				// material table.
				default:
					StrengthCalcByDIN5466(ref builder, spline);
					break;
			}
		}

		private void StrengthCalcByGost21425(ref ReportTemplateBuilder builder, SplineJoint spline)
		{
			// Guard: if the standard says GOST 21425 but the method object is another class, no
			// table is added and the report goes on without one.
			if (!(spline.Input.StrengthInput.CalculationMethod is StressCalcGOST21425 gost21425))
				return;

			// Every value below is read from this one material block of the GOST 21425 input.
			var data = gost21425.Input.Material;

			var materialName = data.MaterialName;
			var hardness_HRC = data.Hardness_HRC;
			var hardness_HB = data.Hardness_HB;
			var heatTreatment = data.HeatTreatment;
			var heatTreatmentFromTable = data.HeatTreatmentFromTable;
			var shearModulus_G = data.ShearModulus_G;
			var yieldLimit_SigmaT = data.YieldLimit_SigmaT;

			// A null name becomes an empty string, so the first cell of the row is still text.
			var stressCalculatedSigma = Constants.Stresses.StressCalculatedSigma.Name ?? "";
			var hardnessRHC = Resources.IDS_SplineJoint_Strength_Material_Hardness_HRC;
			var hardnessHB = Resources.IDS_SplineJoint_Strength_Material_Hardness_HB;
			var heatTreatmentCaption = Resources.IDS_SplineJoint_Strength_Material_HeatTreatment;
			var heatTreatmentTable = Resources.IDS_SplineJoint_Strength_Material_HeatTreat;
			// The caption is the name plus ", " plus the unit's short name; a name "Shear modulus"
			// with unit "MPa" gives "Shear modulus, MPa".
			var shearModulus = Constants.MaterialData.Shear.Name + ", " + shearModulus_G.Unit.ShortName;
			var yieldLimit = Constants.MaterialData.Yield.Name + ", " + yieldLimit_SigmaT.Unit.ShortName;

			// The table has an empty title, and rows are added below in a fixed order: material
			// name, both hardness scales, heat treatment, heat treatment from table, shear
			// modulus, yield limit.
			var table = new TwoColumnTable("");
			var rowMaterialPropertiesName = new TwoColumnTableRow(stressCalculatedSigma, materialName);
			var rowHardness_HRC = new TwoColumnTableRow(hardnessRHC, hardness_HRC.Value);
			var rowHardness_HB = new TwoColumnTableRow(hardnessHB, hardness_HB.Value);
			// Enum-valued fields are shown through GetDescription rather than their raw values.
			var rowHeatTreatment = new TwoColumnTableRow(heatTreatmentCaption, heatTreatment.GetDescription());
			var rowHeatTreat = new TwoColumnTableRow(heatTreatmentTable, heatTreatmentFromTable.GetDescription());
			var rowShearModulus = new TwoColumnTableRow(shearModulus, shearModulus_G.Value);
			var rowYieldLimit = new TwoColumnTableRow(yieldLimit, yieldLimit_SigmaT.Value);

			table.AddRow(rowMaterialPropertiesName);
			table.AddRow(rowHardness_HRC);
			table.AddRow(rowHardness_HB);
			table.AddRow(rowHeatTreatment);
			table.AddRow(rowHeatTreat);
			table.AddRow(rowShearModulus);
			table.AddRow(rowYieldLimit);

			builder.AddTable(table);
		}


		private void StrengthCalcByAnurievMethod(ref ReportTemplateBuilder builder, SplineJoint spline)
		{
			// Guard: if the method object is not the Anuriev type, nothing is added.
			if (!(spline.Input.StrengthInput.CalculationMethod is StressCalcAnuriev anuriev))
				return;

			var data = anuriev.Input.Material;

			var table = new TwoColumnTable("");

			var loadCondition = data.LoadCondition;
			var connectionType = data.ConnectionType;
			var maxStress_sigmasm = data.AllowedStress_sigmasm;

			var strengthAnurievLoadCondition = Resources.IDS_SplineJoint_Strength_Anuriev_Material_LoadCondition;
			var strengthAnurievConnectionType = Resources.IDS_SplineJoint_Strength_Anuriev_Material_ConnectionType;
			// Only the allowed-stress row carries a unit; load condition and connection type are
			// enum descriptions.
			var strengthAnurievMaxStress = Resources.IDS_SplineJoint_Strength_Anuriev_MaxStress + ", " + maxStress_sigmasm.Unit.ShortName;

			var rowLoadCondition = new TwoColumnTableRow(strengthAnurievLoadCondition, loadCondition.GetDescription());
			var rowConnectionType = new TwoColumnTableRow(strengthAnurievConnectionType, connectionType.GetDescription());
			var rowMaxStress = new TwoColumnTableRow(strengthAnurievMaxStress, maxStress_sigmasm.Value);

			table.AddRow(rowLoadCondition);
			table.AddRow(rowConnectionType);
			table.AddRow(rowMaxStress);

			builder.AddTable(table);
		}

		private void StrengthCalcByDIN5466(ref ReportTemplateBuilder builder, SplineJoint spline)
		{
			// Reached for DIN 5466 and also for any standard without its own case; if the method
			// object is not the DIN 5466 type, nothing is added.
			if (!(spline.Input.StrengthInput.CalculationMethod is StressCalcDIN5466 din5466))
				return;

			var data = din5466.Input.Material;

			var materialDensity = data.Density_p;
			var allowedStressShaft = data.AllowedStressShaft;
			var allowedStressHub = data.AllowedStressHub;
			var elastModulHub_E1 = data.ElastModulShaft_E2;
			var elastModulShaft_E2 = data.ElastModulShaft_E2;

			// Each of the five captions is built as the caption text, ", ", and the unit short
			// name of the value in that row.
			var materialsShaftDensity = Resources.IDS_SplineJoint_Strength_Din5466_Materials_Density + ", " + materialDensity.Unit.ShortName;
			var materialsShaftAllowedStressShaft = Resources.IDS_SplineJoint_Strength_Din5466_Materials_AllowedStressShaft + ", " + allowedStressShaft.Unit.ShortName;
			var materialsShaftAllowedStressHub = Resources.IDS_SplineJoint_Strength_Din5466_Materials_AllowedStressHub + ", " + allowedStressHub.Unit.ShortName;
			var materialsShaftElastModulHub_E1 = Resources.IDS_SplineJoint_Strength_Din5466_Materials_ElastModulHub + ", " + elastModulHub_E1.Unit.ShortName;
			var materialsShaftElastModulShaft_E2 = Resources.IDS_SplineJoint_Strength_Din5466_Materials_ElastModulShaft + ", " + elastModulShaft_E2.Unit.ShortName;

			// The five rows go in as density, allowed stress for shaft, then for hub, then the two
			// elastic moduli.
			var table = new TwoColumnTable("");
			var rowMaterialsShaftDensity = new TwoColumnTableRow(materialsShaftDensity, materialDensity.Value);
			var rowMaterialsShaftAllowedStressShaft = new TwoColumnTableRow(materialsShaftAllowedStressShaft, allowedStressShaft.Value);
			var rowMaterialsShaftAllowedStressHub = new TwoColumnTableRow(materialsShaftAllowedStressHub, allowedStressHub.Value);
			var rowMaterialsShaftElastModulHub_E1 = new TwoColumnTableRow(materialsShaftElastModulHub_E1, elastModulHub_E1.Value);
			var rowmaterialsShaftElastModulShaft_E2 = new TwoColumnTableRow(materialsShaftElastModulShaft_E2, elastModulShaft_E2.Value);
			table.AddRow(rowMaterialsShaftDensity);
			table.AddRow(rowMaterialsShaftAllowedStressShaft);
			table.AddRow(rowMaterialsShaftAllowedStressHub);
			table.AddRow(rowMaterialsShaftElastModulHub_E1);
			table.AddRow(rowmaterialsShaftElastModulShaft_E2);
			builder.AddTable(table);
		}

		private void StrengthCalcByNiemann(ref ReportTemplateBuilder builder, SplineJoint spline)
		{
			// Guard: if the method object is not the Niemann type, nothing is added.
			if (!(spline.Input.StrengthInput.CalculationMethod is StressCalcNiemann niemann))
				return;

			var data = niemann.Input.Material;

			var yieldStrengthShaftRp = data.MaterialPropShaft_Rp;
			var tensileStrengthShaftRm = data.MaterialPropShaft_Rm;
			var yieldStrengthHubRp = data.MaterialPropHub_Rp;
			var tensileStrengthHubRm = data.MaterialPropHub_Rm;
			var factorShaft_fs = data.FactorShaft_fs;
			var factorHub_fs = data.FactorHub_fs;
			var materialPropShaft = data.MaterialPropShaft;
			var materialPropHub = data.MaterialPropHub;

			var strengthNiemannMaterial_Yield = Resources.IDS_SplineJoint_Strength_Niemann_Material_Yield;
			var strengthNiemannMaterial_TensileYield = Resources.IDS_SplineJoint_Strength_Niemann_Material_TensileYield;
			var strengthNiemannMaterial_Material = Resources.IDS_SplineJoint_Strength_Niemann_Material_Material;
			var strengthNiemannMaterial_Fs = Resources.IDS_SplineJoint_Strength_Niemann_Material_SafetyFactor;
			var strengthNiemannShaft = Resources.IDS_SplineJoint_Strength_Niemann_Shaft;
			var strengthNiemannHub = Resources.IDS_SplineJoint_Strength_Niemann_Hub;

			// A three-column table is used so that shaft and hub values sit side by side in one
			// row for each property.
			var table = new ThreeColumnTable("");
			// Header row: the first cell is left blank above the property captions, and the next
			// two cells label the shaft and hub columns.
			var rowEmpty = new ThreeColumnTableRow("", strengthNiemannShaft, strengthNiemannHub);
			var rowMaterialsYieldStrength = new ThreeColumnTableRow(strengthNiemannMaterial_Yield, yieldStrengthShaftRp, yieldStrengthHubRp);
			var rowMaterialsTensileStrength = new ThreeColumnTableRow(strengthNiemannMaterial_TensileYield, tensileStrengthShaftRm, tensileStrengthHubRm);
			// Material choices for shaft and hub are shown through their GetDescription text.
			var rowMaterials = new ThreeColumnTableRow(strengthNiemannMaterial_Material, 
				materialPropShaft.GetDescription(),
				materialPropHub.GetDescription());
			// The safety factor row passes the numeric values of the shaft and hub factors.
			var rowMaterialsFS = new ThreeColumnTableRow(strengthNiemannMaterial_Fs, 
				factorShaft_fs.Value, 
				factorHub_fs.Value);
			table.AddRow(rowEmpty);
			table.AddRow(rowMaterialsYieldStrength);
			table.AddRow(rowMaterialsTensileStrength);
			table.AddRow(rowMaterials);
			table.AddRow(rowMaterialsFS);
			builder.AddTable(table);
		}

		public string GetTitle()
		{
			// Localized caption for the material-information section, the same one whatever
			// standard filled it.
			return Resources.IDS_SplineJoint_Strength_MaterialInformation;
		}
	}
}
