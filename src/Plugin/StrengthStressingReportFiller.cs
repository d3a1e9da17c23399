/*
 * Writes the load and strength-input section of a cylindrical gear pair report when the chapter's
 * Stressing option is checked. FillReport reads the chosen operating standard once, and that value
 * decides which rows appear. Iso6336 and Din3990 add a workflow chapter and ISO-specific tolerance
 * and shaft rows. Gost213254 adds its own safety factors, load types and deviations. Dialog input
 * and calculated forces go into one two-column table, and per-wheel coefficients go into a
 * CoefficientsTable with pinion and gear columns. PrepareOptions adds the strength-analysis flag
 * to the calculation options.
 */
using System;
using System.Collections.Generic;
using TFlex.Gears.Cylindrical;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Model.Units;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Plugin
{
    class StrengthStressingReportFiller : IGearPairReportFiller
    {
        /// <summary>
        /// Only a GearingReportChapter whose Stressing option is checked qualifies; any other
        /// chapter type yields false.
        /// </summary>
        public bool CanFill(ReportChapterBase chapters)
        {
            return chapters is GearingReportChapter gearPairReportChapter && gearPairReportChapter.Stressing.IsChecked == true;
        }

        public void FillReport(ReportTemplateBuilder builder, DialogData data, CalculatedGearData calculatedGearData)
        {
            // Sections are written in a fixed order: subtitle, the workflow chapter for ISO/DIN
            // only, the drive parameters table, then the additional parameters table.
            builder.AddSubtitle(Properties.Resources.IDS_CylGearing_Report_StrengthLoad_Title);
            // The selected standard is stored on the Gost parameter object even when ISO or DIN is
            // chosen, so every later branch tests this one value.
            var op = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard;
            // The workflow description appears only for Iso6336 and Din3990; for any other
            // standard the section goes straight to the drive parameters.
            if (op == StandaridizedOperatingStandard.Iso6336 || op == StandaridizedOperatingStandard.Din3990)
            {
                var isoParams = data.OperatingCharacteristics.GetIsoOperatingParameters();
                var primaryToothTypeAddit = "";
                // Only arrangement figures TypeD and TypeE carry a contact pattern position. For
                // them it is appended after a comma to the arrangement row, giving "<figure
                // description>, <pattern description>". Other figures leave the suffix empty.
                if (isoParams.Gearing.ArrangementFigure == ArrangementFigure.TypeD ||
                    isoParams.Gearing.ArrangementFigure == ArrangementFigure.TypeE)
                {
                    primaryToothTypeAddit = ", " + isoParams.Gearing.ContactPatternPositionVariants.GetDescription();
                }

                // A label-only chapter ending in a colon comes before the chapter holding the
                // arrangement and torque position rows.
                builder.AddChapter(new List<SimpleTextRow>
                {
                    new SimpleTextRow(Properties.Resources.IDS_GearingWorkflow + ":")
                });

                var rows = new List<SimpleTextRow>
                {
                    new SimpleTextRow(isoParams.Gearing.ArrangementFigure.GetDescription() + primaryToothTypeAddit),
                    new SimpleTextRow(isoParams.Gearing.TorquePositionVariants.GetDescription())
                };

                builder.AddChapter(rows);
            }

            builder.AddSubSubTitle(Properties.Resources.IDS_DriveParameters);
            var drivingParams = new TwoColumnTable();
            // Power, revolutions and torque come from the dialog input, and each goes to whichever
            // TwoColumnTable.AddRow overload matches its type.
            drivingParams.AddRow(Properties.Resources.IDS_Power, data.OperatingCharacteristics.Power);
            drivingParams.AddRow(Properties.Resources.IDS_RevolutionsNumber, data.OperatingCharacteristics.Revolutions);
            drivingParams.AddRow(Properties.Resources.IDS_Torque, data.OperatingCharacteristics.Torque);
            //Вычисленные
            string FormatForce(string name)
            {
                // Adds the newton unit's short name after a comma, matching the "name, unit" label
                // style of the unit-aware AddRow overloads.
                return name + ", " + StandardUnits.Force.Newton.ShortName;
            }

            // The three transverse forces are read from the calculation result, not from dialog
            // input.
            var p = calculatedGearData.GearData.PowerCharacteristics;
            drivingParams.AddRow(FormatForce(Properties.Resources.IDS_PowerCharacteristicControls_Circumferential),
                p.CircumferentialTransverseForce);
            drivingParams.AddRow(FormatForce(Properties.Resources.IDS_PowerCharacteristicControls_Normal),
                p.NormalTransverseForce);
            drivingParams.AddRow(FormatForce(Properties.Resources.IDS_PowerCharacteristicControls_Radial),
                p.RadialTransverseForce);

            // Gost213254 adds a maximum torque row and takes the load step number from the GOST
            // parameters. Every other standard takes the load step number from the ISO gearing
            // parameters instead.
            if (op == StandaridizedOperatingStandard.Gost213254)
            {
                var gostOperatingParams = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost;
                // The cast selects the DoubleUnitParameter overload, which appends the unit short
                // name to the row label.
                drivingParams.AddRow(Properties.Resources.IDS_MaxTorque,
                    (DoubleUnitParameter)gostOperatingParams.MaxTorqueDefUnits);
                drivingParams.AddRow(Properties.Resources.IDS_LoadStepNumber,
                    gostOperatingParams.LoadStepNumber);
            }
            else
            {
                // This branch runs for every standard except Gost213254, so the ISO parameters are
                // read whatever else was chosen.
                var isoGearingOperatingParameters = data.OperatingCharacteristics.GetIsoOperatingParameters().Gearing;

                drivingParams.AddRow(Properties.Resources.IDS_LoadStepNumber,
                    isoGearingOperatingParameters.LoadStepNumber);
            }

            builder.AddTable(drivingParams);

            builder.AddSubSubTitle(Properties.Resources.IDS_CylGearing_Report_StrengthLoad_Additional);
            var additionalParamsTable = new CoefficientsTable();
            // Rack pairs get a different header row; the data rows below are the same either way.
            if (data.Type == Type.Rack)
            {
                additionalParamsTable.AddRackHeaderRow();
            }
            else
            {
                additionalParamsTable.AddHeaderRow();
            }

            if (op == StandaridizedOperatingStandard.Gost213254)
            {
                var gost = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost;

                additionalParamsTable.AddRow(Constants.StrengthAnalysis.SHmin, gost.ContactStresses.SHminPair, false);
                additionalParamsTable.AddRow(Constants.StrengthAnalysis.SFmin, gost.BendingStresses.SFmin, false);
                // A wheel counts as two-sided only when its load type is Twosided. These two flags
                // decide which cells of the other-gearing torque and Yn rows are filled.
                bool pinion = gost.Pinion.GostLoadType == TypeGostLoadOnObject.Twosided;
                bool gear = gost.Gear.GostLoadType == TypeGostLoadOnObject.Twosided;

                additionalParamsTable.AddRow(Constants.StrengthAnalysis.LoadType.Name,
                    Constants.StrengthAnalysis.LoadType.Symbol,
                    gost.Pinion.GostLoadType.GetDescription(),
                    gost.Gear.GostLoadType.GetDescription());

                // The torque and Yn rows appear only if at least one wheel is two-sided, and a
                // one-sided wheel gets an empty cell. For example, a Twosided pinion with a
                // one-sided gear gives rows with the pinion value and "" for the gear. The three
                // inner conditions exclude each other, so exactly one pair of rows is added.
                if (pinion || gear)
                {
                    if (pinion && !gear)
                    {
                        additionalParamsTable.AddRow(Constants.StrengthAnalysis.OtherGearingTorque.Name,
                            Constants.StrengthAnalysis.OtherGearingTorque.Symbol,
                            GeneralUtils.Utils.ToString(gost.Pinion.OtherGearingTorque.Value, 3),
                            "");
                        additionalParamsTable.AddRow(Constants.StrengthAnalysis.CoefficientYn.Name,
                            Constants.StrengthAnalysis.CoefficientYn.Symbol,
                            GeneralUtils.Utils.ToString(gost.Pinion.CoefficientYn.Value, 3),
                            "");
                    }

                    if (!pinion && gear)
                    {
                        additionalParamsTable.AddRow(Constants.StrengthAnalysis.OtherGearingTorque.Name,
                            Constants.StrengthAnalysis.OtherGearingTorque.Symbol,
                            "",
                            GeneralUtils.Utils.ToString(gost.Gear.OtherGearingTorque.Value, 3));
                        additionalParamsTable.AddRow(Constants.StrengthAnalysis.CoefficientYn.Name,
                            Constants.StrengthAnalysis.CoefficientYn.Symbol,
                            "",
                            GeneralUtils.Utils.ToString(gost.Gear.CoefficientYn.Value, 3));
                    }

                    if (pinion && gear)
                    {
                        additionalParamsTable.AddRow(Constants.StrengthAnalysis.OtherGearingTorque.Name,
                            Constants.StrengthAnalysis.OtherGearingTorque.Symbol,
                            GeneralUtils.Utils.ToString(gost.Pinion.OtherGearingTorque.Value, 3),
                            GeneralUtils.Utils.ToString(gost.Gear.OtherGearingTorque.Value, 3));
                        additionalParamsTable.AddRow(Constants.StrengthAnalysis.CoefficientYn.Name,
                            Constants.StrengthAnalysis.CoefficientYn.Symbol,
                            GeneralUtils.Utils.ToString(gost.Pinion.CoefficientYn.Value, 3),
                            GeneralUtils.Utils.ToString(gost.Gear.CoefficientYn.Value, 3));
                    }
                }


                // Fpb is shown per wheel, while bearing skew and tooth direction offset are single
                // values. Their casts unwrap each parameter through DoubleUnitParameter to a plain
                // double for the single-value overload.
                additionalParamsTable.AddRow(Constants.StrengthAnalysis.FpbGost,
                    new DoubleDefaultUnitPair { Pinion = gost.Pinion.ParameterFpb, Gear = gost.Gear.ParameterFpb },
                    false);
                additionalParamsTable.AddRow(Constants.StrengthAnalysis.FkGost, (double)(DoubleUnitParameter)gost.LineContactBearingSkew, false, "");
                additionalParamsTable.AddRow(Constants.StrengthAnalysis.FbetaGost, (double)(DoubleUnitParameter)gost.ToothDirectionOffset, false, "");
            }

            if (op == StandaridizedOperatingStandard.Iso6336 || op == StandaridizedOperatingStandard.Din3990)
            {
                var iso = data.OperatingCharacteristics.GetIsoOperatingParameters();
                // These safety factors are gearing-wide values, so the same number is written into
                // both the pinion and gear columns.
                additionalParamsTable.AddRow(Properties.Resources.IDS_ContactStressSafetyFactor, "",
                    GeneralUtils.Utils.ToString(iso.Gearing.ContactStressSafetyFactor, 3),
                    GeneralUtils.Utils.ToString(iso.Gearing.ContactStressSafetyFactor, 3));
                additionalParamsTable.AddRow(Properties.Resources.IDS_BendingStressSafetyFactor, "",
                    GeneralUtils.Utils.ToString(iso.Gearing.BendingStressSafetyFactor, 3),
                    GeneralUtils.Utils.ToString(iso.Gearing.BendingStressSafetyFactor, 3));
                // The viscosity class is written as its ToString text in a single value cell.
                additionalParamsTable.AddRow(Properties.Resources.IDS_ISOLubricantViscosity, "",
                    iso.Gearing.ISOLubricantViscosityClass.ToString());

                // Iso6336 and Din3990 label the same two parameters differently: fpb and fHBetaT
                // for ISO, fpe and fHBeta for DIN. In both cases the values come from ParameterFpb
                // and ParameterFhBeta.
                if (op == StandaridizedOperatingStandard.Iso6336)
                {
                    var fpbIso = new Constants.ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_Iso_fpb_hint, Constants.StrengthAnalysis.fpb);
                    var fHBetaT = new Constants.ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_Iso_fHBetaT_hint, Constants.StrengthAnalysis.fHBetaT);
                    additionalParamsTable.AddRow(fpbIso, new DoubleDefaultUnitPair { Pinion = iso.Pinion.ParameterFpb, Gear = iso.Gear.ParameterFpb }, false);
                    additionalParamsTable.AddRow(fHBetaT, new DoubleDefaultUnitPair { Pinion = iso.Pinion.ParameterFhBeta, Gear = iso.Gear.ParameterFhBeta }, false);
                }

                if (op == StandaridizedOperatingStandard.Din3990)
                {
                    var fpbDin = new Constants.ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_Iso_fpe_hint, Constants.StrengthAnalysis.fpe);
                    var fHBetaIso = new Constants.ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_Iso_fHBeta_hint, Constants.StrengthAnalysis.fHBeta);
                    additionalParamsTable.AddRow(fpbDin, new DoubleDefaultUnitPair { Pinion = iso.Pinion.ParameterFpb, Gear = iso.Gear.ParameterFpb }, false);
                    additionalParamsTable.AddRow(fHBetaIso, new DoubleDefaultUnitPair { Pinion = iso.Pinion.ParameterFhBeta, Gear = iso.Gear.ParameterFhBeta }, false);
                }

                // The grade row label depends on the standard, but its values always come from
                // ParameterFhBetaGrade.
                var FpbInfo = op == StandaridizedOperatingStandard.Din3990 ? Constants.StrengthAnalysis.FpbDin : Constants.StrengthAnalysis.FpbIso;

                additionalParamsTable.AddRow(FpbInfo, new DoubleDefaultUnitPair { Pinion = iso.Pinion.ParameterFhBetaGrade, Gear = iso.Gear.ParameterFhBetaGrade }, false);
                // Base thickness has an empty symbol and uses the unitless pair type, filled from
                // the ISO load parameters.
                additionalParamsTable.AddRow(new Constants.ParameterNameInfo(Properties.Resources.IDS_BaseThickness, ""), new DoubleDefaultPair { Pinion = iso.IsoLoadParameters.ThicknessSR.Pinion, Gear = iso.IsoLoadParameters.ThicknessSR.Gear }, false);

                // A row with empty cells introduces the shaft rows. Diameter, L and S are given
                // only for the pinion, so the gear column stays empty.
                additionalParamsTable.AddRow(Properties.Resources.IDS_PinionShaftParameters, "", "", "");
                additionalParamsTable.AddRow(Properties.Resources.IDS_ShaftDiameter, "",
                    GeneralUtils.Utils.ToString(iso.IsoLoadParameters.ShaftDiameter.Pinion.Value, 3), "");
                additionalParamsTable.AddRow(Properties.Resources.IDS_ShaftParameterL, "",
                    GeneralUtils.Utils.ToString(iso.IsoLoadParameters.ShaftLength.Pinion.Value, 3), "");
                additionalParamsTable.AddRow(Properties.Resources.IDS_ShaftParameterS, "",
                    GeneralUtils.Utils.ToString(iso.IsoLoadParameters.ShaftOffset.Pinion.Value, 3), "");
            }

            builder.AddTable(additionalParamsTable);
        }

        /// <summary>
        /// The title is empty; this filler's heading is written by the AddSubtitle call in
        /// FillReport.
        /// </summary>
        public string GetTitle()
        {
            return "";
        }

        public void PrepareOptions(CalculationOptions options)
        {
            // The bitwise OR adds the strength-analysis flag while keeping any flags already set
            // in Current.
            options.Current |= CalculationOption.ComputeStrengthAnalysis;
        }
    }
}
