/*
 * Builds the "dimensions and characteristics" section of a spline joint report. CanFill checks the
 * chapter's StandardDimensions flag, and FillReport creates empty tables for the joint's spline
 * type and passes them by reference to a private builder that fills their rows. Straight joints
 * get one three-column table; involute and serration joints get three two-column tables, emitted
 * in the order common, shaft, hub. Each label is a dimension name from Constants followed by ", "
 * and the unit's short name, and each value comes from a parameter of the geometry object or, for
 * spline lengths, from GeometricProperties. If the geometry class does not match the spline type,
 * the builder returns early but FillReport still writes the subtitles above the empty tables.
 */
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Spline;
using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin
{
    class SplineStandardDimensionsReportFiller : ISplineReportFiller
    {
        /// <summary>
        /// Returns true only when the chapter is a SplineJointReportChapter whose
        /// StandardDimensions flag is exactly true; a null chapter, another chapter class, or a
        /// flag that is not true gives false.
        /// </summary>
        public bool CanFill(ReportChapterBase chapters)
        {
            var value = chapters as SplineJointReportChapter;
            return value is null == false && value.StandardDimensions.IsChecked is true;
        }

        public void FillReport(ReportTemplateBuilder builder, SplineJoint splineInput)
        {
            var splineType = splineInput.Input.GeometricProperties.SplineType;
            // Only the three listed spline types produce output; any other value leaves the
            // section empty.
            switch (splineType)
            {
                case SplineType.Straight:
                    {
                        // The table is created here and filled by reference, so it exists even if
                        // StraightSpline returns early; the subtitle and table are added
                        // afterwards in either case.
                        var splineTable1 = new ThreeColumnTable("");
                        StraightSpline(ref splineTable1, splineInput);
                        builder.AddSubSubTitle(Resources.IDS_SplineJoint_StandardDimensionsTable_Common);
                        builder.AddTable(splineTable1);
                        break;
                    }

                case SplineType.Involute:
                    {
                        var splineTable1 = new TwoColumnTable("");
                        var splineTable2 = new TwoColumnTable("");
                        var splineTable3 = new TwoColumnTable("");
                        // The builder's parameters are ordered shaft, hub, common, so splineTable1
                        // receives shaft rows, splineTable2 hub rows and splineTable3 common rows.
                        InvoluteSpline(ref splineTable1, ref splineTable2, ref splineTable3, splineInput);
                        builder.AddSubSubTitle(Resources.IDS_SplineJoint_StandardDimensionsTable_Common);
                        // Output order differs from argument order: the common table is written
                        // first, then shaft, then hub, each under its own subtitle.
                        builder.AddTable(splineTable3);
                        builder.AddSubSubTitle(Resources.IDS_SplineJoint_StandardDimensionsTable_Shaft);
                        builder.AddTable(splineTable1);
                        builder.AddSubSubTitle(Resources.IDS_SplineJoint_StandardDimensionsTable_Hub);
                        builder.AddTable(splineTable2);
                        break;
                    }

                case SplineType.Serration:
                    {
                        var splineTable1 = new TwoColumnTable("");
                        var splineTable2 = new TwoColumnTable("");
                        var splineTable3 = new TwoColumnTable("");
                        // Same argument order as the involute case: splineTable1 is shaft,
                        // splineTable2 hub, splineTable3 common.
                        SerrationSpline(ref splineTable1, ref splineTable2, ref splineTable3, splineInput);
                        builder.AddSubSubTitle(Resources.IDS_SplineJoint_StandardDimensionsTable_Common);
                        builder.AddTable(splineTable3);
                        builder.AddSubSubTitle(Resources.IDS_SplineJoint_StandardDimensionsTable_Shaft);
                        builder.AddTable(splineTable1);
                        builder.AddSubSubTitle(Resources.IDS_SplineJoint_StandardDimensionsTable_Hub);
                        builder.AddTable(splineTable2);
                        break;
                    }
            }
        }

        /// <summary>
        /// Supplies the localized heading for this section.
        /// </summary>
        public string GetTitle()
        {            
            return Resources.IDS_SplineJoint_MainParams_DimensionsCharachteristics;
        }

        /// <summary>
        /// Fills a three-column table whose first row is a header (empty cell, Shaft, Hub). Every
        /// later row repeats one parameter's value in both the shaft and hub columns, because the
        /// straight geometry object holds a single value per dimension.
        /// </summary>
        private void StraightSpline(ref ThreeColumnTable table, SplineJoint spline)
        {
            // Returns without adding rows when the geometry is not the straight-spline class; the
            // caller still emits the subtitle and the empty table.
            if (spline.Input.GeometricProperties.Geometry is not StraightGeometricProperties item) return;
            var geometry = item.ToleranceData;
            GeometricProperties param = spline.Input.GeometricProperties;

            DoubleDefaultUnitParameter shaftToothTipDia = item.ShaftToothTipDiameter;
            DoubleDefaultUnitParameter shaftToothRootDia = item.ShaftToothRootDiameter;
            DoubleDefaultVarParameter shaftToothCount = item.TeethNumber;
            DoubleDefaultUnitParameter hubGrooveBottomDia = item.GrooveBottomDiameter;
            DoubleDefaultUnitParameter distanceH = item.DistanceH;
            DoubleDefaultUnitParameter Width_m = item.WidthM;
            DoubleDefaultUnitParameter hubGrooveWidth = item.HubToothGrooveWidth;
            DoubleDefaultUnitParameter shaftToothThick = item.ShaftToothThickness;
            DoubleDefaultUnitParameter shaftGrooveWidth = item.ShaftBottomGrooveWidth;
            DoubleDefaultUnitParameter heightN = item.HeightN;
            DoubleDefaultUnitParameter roundingR2 = item.RoundingR2;
            // Spline length units come from GeometricProperties rather than from the straight
            // geometry object.
            TFlex.Model.Units.Unit shaftSplineUnit = param.ShaftSplineLength.Unit;
            TFlex.Model.Units.Unit hubSplineUnit = param.HubSplineLength.Unit;

            // Labels join the name and the unit's short name, so a name "X" with a unit whose
            // short name is "mm" becomes "X, mm".
            string length = Constants.MainParameters.ShaftLength.Name + ", " + shaftSplineUnit.ShortName;
            string hubLength = Constants.MainParameters.HubLength.Name + ", " + hubSplineUnit.ShortName;
            string head = Constants.StandardDimensions.OuterDiameter.Name + ", " + shaftToothTipDia.Unit.ShortName;
            string foot = Constants.StandardDimensions.InnerDiameter.Name + ", " + shaftToothRootDia.Unit.ShortName;
            // The teeth count is unitless, so its label has no unit suffix, and a null name
            // becomes an empty label.
            string count = Constants.StandardDimensions.TeethNumber.Name ?? "";
            string grooveBotton = Constants.StandardDimensions.GrooveBottomDiameter.Name + ", " + hubGrooveBottomDia.Unit.ShortName;
            string dist_h = Constants.StandardDimensions.DistanceH.Name + ", " + distanceH.Unit.ShortName;
            string width_m = Constants.StandardDimensions.WidthM.Name + ", " + Width_m.Unit.ShortName;
            string tooth = Constants.StandardDimensions.ToothThickness.Name + ", " + shaftToothThick.Unit.ShortName;
            string toothGroove = Constants.StandardDimensions.ToothGrooveWidth.Name + ", " + hubGrooveWidth.Unit.ShortName;
            string shaftGrooveWidth_a = Constants.StandardDimensions.GrooveWidth_a.Name + ", " + shaftGrooveWidth.Unit.ShortName;
            string heightN_ = Constants.StandardDimensions.HeightN.Name + ", " + heightN.Unit.ShortName;
            string roundingR2_ = Constants.StandardDimensions.RoundingR2.Name + ", " + roundingR2.Unit.ShortName;
            // The outer diameter values are turned into strings by interpolation, while the other
            // rows pass the parameter Value directly to the row constructor.
            string shaftDiameter1 = $"{shaftToothTipDia.Value}";
            string shaftDiameter2 = $"{shaftToothTipDia.Value}";
            // Header row naming the two value columns, so it must be added first.
            ThreeColumnTableRow titleRow = new ThreeColumnTableRow("", Resources.IDS_SplineJoint_FaceSelection_Shaft, Resources.IDS_SplineJoint_FaceSelection_Hub);
            ThreeColumnTableRow outerDiameterRow = new ThreeColumnTableRow(head, shaftDiameter1, shaftDiameter2);
            ThreeColumnTableRow innerDiameterRow = new ThreeColumnTableRow(foot, shaftToothRootDia.Value, shaftToothRootDia.Value);
            ThreeColumnTableRow teethNumberRow = new ThreeColumnTableRow(count, shaftToothCount.Value, shaftToothCount.Value);
            ThreeColumnTableRow grobeBottomDiameterRow = new ThreeColumnTableRow(grooveBotton, hubGrooveBottomDia.Value, hubGrooveBottomDia.Value);
            ThreeColumnTableRow distanceHRow = new ThreeColumnTableRow(dist_h, distanceH.Value, distanceH.Value);
            ThreeColumnTableRow widthMRow = new ThreeColumnTableRow(width_m, Width_m.Value, Width_m.Value);
            ThreeColumnTableRow toothToothGrooveWidthRow = new ThreeColumnTableRow(toothGroove, hubGrooveWidth.Value, hubGrooveWidth.Value);
            ThreeColumnTableRow toothThicknessRow = new ThreeColumnTableRow(tooth, shaftToothThick.Value, shaftToothThick.Value);
            ThreeColumnTableRow shaftGrooveWidthRow = new ThreeColumnTableRow(shaftGrooveWidth_a, shaftGrooveWidth.Value, shaftGrooveWidth.Value);
            ThreeColumnTableRow heightNRow = new ThreeColumnTableRow(heightN_, heightN.Value, heightN.Value);
            ThreeColumnTableRow roundingRow = new ThreeColumnTableRow(roundingR2_, roundingR2.Value, roundingR2.Value);
            TwoColumnTableRow shaftSplineLengthRow = new TwoColumnTableRow(length, param.ShaftSplineLength.Value);
            TwoColumnTableRow hubSplineLengthRow = new TwoColumnTableRow(hubLength, param.HubSplineLength.Value);
            // Rows are added in display order; the header row has to come first for the shaft/hub
            // columns to be labelled.
            table.AddRow(titleRow);
            table.AddRow(outerDiameterRow);
            table.AddRow(innerDiameterRow);
            table.AddRow(teethNumberRow);
            table.AddRow(grobeBottomDiameterRow);
            table.AddRow(grobeBottomDiameterRow);
            table.AddRow(distanceHRow);
            table.AddRow(widthMRow);
            table.AddRow(toothThicknessRow);
            table.AddRow(toothToothGrooveWidthRow);
            table.AddRow(shaftGrooveWidthRow);
            table.AddRow(heightNRow);
            table.AddRow(roundingRow);
        }

        /// <summary>
        /// Distributes the involute dimensions over three two-column tables. The common table takes
        /// the reference diameter, pressure angle, teeth count, module, profile shift, pitch and
        /// base circle diameters, circular pitch, tooth thickness, groove width and bottom
        /// clearance. The shaft and hub tables each take their tip and root diameters, tooth
        /// height, addendum, dedendum and spline length.
        /// </summary>
        private void InvoluteSpline(ref TwoColumnTable shaftTable, ref TwoColumnTable hubTable, ref TwoColumnTable commonTable, SplineJoint spline)
        {
            // A geometry object of any other class ends the method with all three tables left
            // empty; the caller still prints their subtitles.
            if (spline.Input.GeometricProperties.Geometry is not InvoluteGeometricProperties item) return;
            GeometricProperties param = spline.Input.GeometricProperties;

            DoubleDefaultUnitParameter rangeDia = item.RangeDiameter;
            DoubleDefaultUnitParameter shaftToothTipDia = item.ShaftTipDiameter;
            DoubleDefaultUnitParameter shaftToothRootDia = item.ShaftRootDiameter;
            DoubleDefaultUnitParameter hubToothTipDia = item.HubTipDiameter;
            DoubleDefaultUnitParameter hubToothRootDia = item.HubRootDiameter;
            DoubleDefaultUnitParameter pressureAngle = item.PressureAngle;
            DoubleDefaultVarParameter teethCount = item.TeethNumber;
            DoubleDefaultVarParameter module = item.Module;
            DoubleDefaultUnitParameter circularPitch = item.CircularPitch;
            DoubleDefaultUnitParameter pitchDia = item.PitchDiameter;
            DoubleDefaultUnitParameter baseDia = item.BaseCircleDiameter;
            DoubleDefaultUnitParameter shaftToothHeight = item.ShaftToothHeight;
            DoubleDefaultUnitParameter shaftAddendum = item.ShaftAddendum;
            DoubleDefaultUnitParameter shaftDedendum = item.ShaftDedendum;
            DoubleDefaultUnitParameter hubToothHeight = item.HubToothHeight;
            DoubleDefaultUnitParameter hubAddendum = item.HubAddendum;
            DoubleDefaultUnitParameter hubDedendum = item.HubDedendum;
            DoubleDefaultUnitParameter pitchToothThick = item.RangePitchToothThick;
            DoubleDefaultUnitParameter pitchGrooveWidth = item.RangePitchGrooveWidth;
            DoubleDefaultUnitParameter bottomClearance = item.BottomClearance;
            DoubleDefaultUnitParameter profileShift = item.ProfileShift_xm;
            // Spline lengths and their units are read from GeometricProperties, not from the
            // involute geometry object.
            TFlex.Model.Units.Unit shaftSplineUnit = param.ShaftSplineLength.Unit;
            TFlex.Model.Units.Unit hubSplineUnit = param.HubSplineLength.Unit;
            string length = Constants.MainParameters.ShaftLength.Name + ", " + shaftSplineUnit.ShortName;
            string length2 = Constants.MainParameters.HubLength.Name + ", " + hubSplineUnit.ShortName;
            string head2 = Constants.StandardDimensions.RangeDiameter.Name + ", " + rangeDia.Unit.ShortName;
            string head = Constants.StandardDimensions.ShaftTipDiameter.Name + ", " + shaftToothTipDia.Unit.ShortName;
            string foot = Constants.StandardDimensions.ShaftRootDiameter.Name + ", " + shaftToothRootDia.Unit.ShortName;
            string head1 = Constants.StandardDimensions.HubTipDiameter.Name + ", " + hubToothTipDia.Unit.ShortName;
            string foot1 = Constants.StandardDimensions.HubRootDiameter.Name + ", " + hubToothRootDia.Unit.ShortName;
            string pres = Constants.StandardDimensions.PressureAngle.Name + ", " + pressureAngle.Unit.ShortName;
            // Teeth count and module labels have no unit suffix; a null name becomes an empty
            // label.
            string count = Constants.StandardDimensions.TeethNumber.Name ?? "";
            string module2 = Constants.StandardDimensions.InvoluteModule.Name ?? "";
            string pitch = Constants.StandardDimensions.CircularPitch.Name + ", " + circularPitch.Unit.ShortName;
            string pitchDia2 = Constants.StandardDimensions.PitchDiameter.Name + ", " + pitchDia.Unit.ShortName;
            string baseDia2 = Constants.StandardDimensions.BaseCircleDiameter.Name + ", " + baseDia.Unit.ShortName;
            string toothHeight = Constants.StandardDimensions.ShaftToothHeight.Name + ", " + shaftToothHeight.Unit.ShortName;
            string addendum = Constants.StandardDimensions.ShaftAddendum.Name + ", " + shaftAddendum.Unit.ShortName;
            string dedendum = Constants.StandardDimensions.ShaftDedendum.Name + ", " + shaftDedendum.Unit.ShortName;
            string toothHeight1 = Constants.StandardDimensions.HubToothHeight.Name + ", " + hubToothHeight.Unit.ShortName;
            string addendum1 = Constants.StandardDimensions.HubAddendum.Name + ", " + hubAddendum.Unit.ShortName;
            string dedendum1 = Constants.StandardDimensions.HubDedendum.Name + ", " + hubDedendum.Unit.ShortName;
            string thick = Constants.StandardDimensions.RangePitchToothThick.Name + ", " + pitchToothThick.Unit.ShortName;
            string width = Constants.StandardDimensions.RangePitchGrooveWidth.Name + ", " + pitchGrooveWidth.Unit.ShortName;
            string clearance = Constants.StandardDimensions.BottomClearance.Name + ", " + bottomClearance.Unit.ShortName;
            string deg = Constants.StandardDimensions.ProfileShift.Name + ", " + profileShift.Unit.ShortName;
            // Each row pairs a "name, unit" label with the matching parameter's Value; rows are
            // built first and then routed to the tables below.
            TwoColumnTableRow diameterRow = new TwoColumnTableRow(head2, rangeDia.Value);
            TwoColumnTableRow carDiameterRow = new TwoColumnTableRow(head, shaftToothTipDia.Value);
            TwoColumnTableRow cirDiameterRow = new TwoColumnTableRow(foot, shaftToothRootDia.Value);
            TwoColumnTableRow carDiameterRow1 = new TwoColumnTableRow(head1, hubToothTipDia.Value);
            TwoColumnTableRow cirDiameterRow1 = new TwoColumnTableRow(foot1, hubToothRootDia.Value);
            TwoColumnTableRow toothAngleRow1 = new TwoColumnTableRow(pres, pressureAngle.Value);
            TwoColumnTableRow teethNumberRow = new TwoColumnTableRow(count, teethCount.Value);
            TwoColumnTableRow moduleRow = new TwoColumnTableRow(module2, module.Value);
            TwoColumnTableRow circularPitchRow = new TwoColumnTableRow(pitch, circularPitch.Value);
            TwoColumnTableRow pitchDiameterRow = new TwoColumnTableRow(pitchDia2, pitchDia.Value);
            TwoColumnTableRow baseCircleDiameterRow = new TwoColumnTableRow(baseDia2, baseDia.Value);
            TwoColumnTableRow toothHeightRow = new TwoColumnTableRow(toothHeight, shaftToothHeight.Value);
            TwoColumnTableRow addendumRow = new TwoColumnTableRow(addendum, shaftAddendum.Value);
            TwoColumnTableRow dedendumRow = new TwoColumnTableRow(dedendum, shaftDedendum.Value);
            TwoColumnTableRow toothHeightRow1 = new TwoColumnTableRow(toothHeight1, hubToothHeight.Value);
            TwoColumnTableRow addendumRow1 = new TwoColumnTableRow(addendum1, hubAddendum.Value);
            TwoColumnTableRow dedendumRow1 = new TwoColumnTableRow(dedendum1, hubDedendum.Value);
            TwoColumnTableRow passageDiameterThickRow = new TwoColumnTableRow(thick, pitchToothThick.Value);
            TwoColumnTableRow passageDiameterWidthRow = new TwoColumnTableRow(width, pitchGrooveWidth.Value);
            TwoColumnTableRow bottomClearanceRow = new TwoColumnTableRow(clearance, bottomClearance.Value);
            TwoColumnTableRow profileShiftRow = new TwoColumnTableRow(deg, profileShift.Value);
            TwoColumnTableRow toothLengthRow = new TwoColumnTableRow(length, param.ShaftSplineLength.Value);
            TwoColumnTableRow toothLengthRow1 = new TwoColumnTableRow(length2, param.HubSplineLength.Value);

            // Common table order: reference diameter, pressure angle, teeth count, module, profile
            // shift, pitch diameter, circular pitch, base circle diameter, tooth thickness, groove
            // width, bottom clearance.
            commonTable.AddRow(diameterRow);
            commonTable.AddRow(toothAngleRow1);
            commonTable.AddRow(teethNumberRow);
            commonTable.AddRow(moduleRow);
            commonTable.AddRow(profileShiftRow);
            commonTable.AddRow(pitchDiameterRow);
            commonTable.AddRow(circularPitchRow);
            commonTable.AddRow(baseCircleDiameterRow);
            commonTable.AddRow(passageDiameterThickRow);
            commonTable.AddRow(passageDiameterWidthRow);
            commonTable.AddRow(bottomClearanceRow);

            // The shaft table ends with the shaft spline length.
            shaftTable.AddRow(carDiameterRow);
            shaftTable.AddRow(cirDiameterRow);
            shaftTable.AddRow(toothHeightRow);
            shaftTable.AddRow(addendumRow);
            shaftTable.AddRow(dedendumRow);
            shaftTable.AddRow(toothLengthRow);

            // The hub table mirrors the shaft table, using the hub values and ending with the hub
            // spline length.
            hubTable.AddRow(carDiameterRow1);
            hubTable.AddRow(cirDiameterRow1);
            hubTable.AddRow(toothHeightRow1);
            hubTable.AddRow(addendumRow1);
            hubTable.AddRow(dedendumRow1);
            hubTable.AddRow(toothLengthRow1);
        }

        /// <summary>
        /// Distributes the serration dimensions over three two-column tables. The common table gets
        /// the base diameter, involute tooth width, module, tooth thickness, groove width, teeth
        /// count, pitch diameter and pressure angle. The shaft and hub tables each get their teeth
        /// angle, tip diameter, groove rounding diameter, intersection diameter and spline length.
        /// </summary>
        private void SerrationSpline(ref TwoColumnTable shaftTable, ref TwoColumnTable hubTable, ref TwoColumnTable commonTable, SplineJoint spline)
        {
            // A geometry object of any other class ends the method with the three tables left
            // empty; the caller still prints their subtitles.
            if (spline.Input.GeometricProperties.Geometry is not SerrationGeometricProperties item) return;
            GeometricProperties param = spline.Input.GeometricProperties;

            DoubleDefaultVarParameter module = item.Module;
            DoubleDefaultUnitParameter teethThickness = item.TeethThickness;
            DoubleDefaultUnitParameter grooveWidth = item.GrooveWidth;
            DoubleDefaultVarParameter teethNumber = item.TeethNumber;
            DoubleDefaultUnitParameter pitchDia = item.PitchDiameter;
            DoubleDefaultUnitParameter hubAngle = item.HubTeethAngle;
            DoubleDefaultUnitParameter shaftAngle = item.ShaftTeethAngle;
            // Despite their names, hubTipAngle and shaftTipAngle hold the hub and shaft tip
            // diameters.
            DoubleDefaultUnitParameter hubTipAngle = item.HubTipDiameter;
            DoubleDefaultUnitParameter shaftTipAngle = item.ShaftTipDiameter;
            DoubleDefaultUnitParameter hubGrooveRound = item.HubGrooveRoundDiameter;
            DoubleDefaultUnitParameter shaftGrooveRound = item.ShaftGrooveRoundDiameter;
            DoubleDefaultUnitParameter hubIntersectDia = item.HubIntersectDiameter;
            DoubleDefaultUnitParameter shaftIntersectDia = item.ShaftIntersectDiameter;
            DoubleDefaultUnitParameter hubStartDia = item.HubRoundStartDiameter;
            DoubleDefaultUnitParameter shaftStratDia = item.ShaftRoundStartDiameter;
            DoubleDefaultVarParameter moduleInvolute = item.InvoluteModule;
            DoubleDefaultUnitParameter thicknessInvolute = item.InvoluteToothWidth;
            DoubleDefaultUnitParameter pressureAngle = item.PressureAngle;
            DoubleDefaultUnitParameter baseDia = item.InvoluteBaseDiameter;
            TFlex.Model.Units.Unit shaftSplineUnit = param.ShaftSplineLength.Unit;
            TFlex.Model.Units.Unit hubSplineUnit = param.HubSplineLength.Unit;

            string length = Constants.MainParameters.ShaftLength.Name + ", " + shaftSplineUnit.ShortName;
            string length2 = Constants.MainParameters.HubLength.Name + ", " + hubSplineUnit.ShortName;
            // Module, involute module and teeth count labels carry no unit suffix; a null name
            // becomes an empty label.
            string mod = Constants.StandardDimensions.Module.Name ?? "";
            string tooth = Constants.StandardDimensions.ToothThickness.Name + ", " + teethThickness.Unit.ShortName;
            string groove = Constants.StandardDimensions.ToothGrooveWidth.Name + ", " + grooveWidth.Unit.ShortName;
            string count = Constants.StandardDimensions.TeethNumber.Name ?? "";
            string pitch = Constants.StandardDimensions.PitchDiameter.Name + ", " + pitchDia.Unit.ShortName;
            string angle1 = Constants.StandardDimensions.HubTeethAngle.Name + ", " + hubAngle.Unit.ShortName;
            string angle2 = Constants.StandardDimensions.ShaftTeethAngle.Name + ", " + shaftAngle.Unit.ShortName;
            string tip1 = Constants.StandardDimensions.HubTipDiameter.Name + ", " + hubTipAngle.Unit.ShortName;
            string tip2 = Constants.StandardDimensions.ShaftTipDiameter.Name + ", " + shaftTipAngle.Unit.ShortName;
            string groove1 = Constants.StandardDimensions.HubGrooveRoundDiameter.Name + ", " + hubGrooveRound.Unit.ShortName;
            string groove2 = Constants.StandardDimensions.ShaftGrooveRoundDiameter.Name + ", " + shaftGrooveRound.Unit.ShortName;
            string inter1 = Constants.StandardDimensions.HubIntersectDiameter.Name + ", " + hubIntersectDia.Unit.ShortName;
            string inter2 = Constants.StandardDimensions.ShaftIntersectDiameter.Name + ", " + shaftIntersectDia.Unit.ShortName;
            string module2 = Constants.StandardDimensions.InvoluteModule.Name ?? "";
            // This label reuses the ToothThickness name with the involute tooth width's unit, so
            // the common table shows two tooth-thickness rows that differ only by their unit text
            // and value.
            string tooth2 = Constants.StandardDimensions.ToothThickness.Name + ", " + thicknessInvolute.Unit.ShortName;
            string angle = Constants.StandardDimensions.PressureAngle.Name + ", " + pressureAngle.Unit.ShortName;
            string baseDia2 = Constants.StandardDimensions.BaseDiameter.Name + ", " + baseDia.Unit.ShortName;
            TwoColumnTableRow moduleRow = new TwoColumnTableRow(mod, module.Value);
            TwoColumnTableRow toothRow1 = new TwoColumnTableRow(tooth, teethThickness.Value);
            TwoColumnTableRow grooveRow1 = new TwoColumnTableRow(groove, grooveWidth.Value);
            TwoColumnTableRow teethCountRow = new TwoColumnTableRow(count, teethNumber.Value);
            TwoColumnTableRow pitchRow = new TwoColumnTableRow(pitch, pitchDia.Value);
            TwoColumnTableRow angleRow1 = new TwoColumnTableRow(angle1, hubAngle.Value);
            TwoColumnTableRow angleRow2 = new TwoColumnTableRow(angle2, shaftAngle.Value);
            TwoColumnTableRow tipRow = new TwoColumnTableRow(tip1, hubTipAngle.Value);
            TwoColumnTableRow tipRow1 = new TwoColumnTableRow(tip2, shaftTipAngle.Value);
            TwoColumnTableRow grooveRow = new TwoColumnTableRow(groove1, hubGrooveRound.Value);
            TwoColumnTableRow startRow = new TwoColumnTableRow(groove2, shaftGrooveRound.Value);
            TwoColumnTableRow countRow = new TwoColumnTableRow(inter1, hubIntersectDia.Value);
            TwoColumnTableRow startRow1 = new TwoColumnTableRow(inter2, shaftIntersectDia.Value);
            TwoColumnTableRow module2Row = new TwoColumnTableRow(module2, moduleInvolute.Value);
            TwoColumnTableRow toothRow2 = new TwoColumnTableRow(tooth2, thicknessInvolute.Value);
            TwoColumnTableRow angleRow = new TwoColumnTableRow(angle, pressureAngle.Value);
            TwoColumnTableRow radiusRow = new TwoColumnTableRow(baseDia2, baseDia.Value);
            // hubLengthRow carries the shaft spline length and goes into the shaft table;
            // shaftLengthRow carries the hub length and goes into the hub table.
            TwoColumnTableRow hubLengthRow = new TwoColumnTableRow(length, param.ShaftSplineLength.Value);
            TwoColumnTableRow shaftLengthRow = new TwoColumnTableRow(length2, param.HubSplineLength.Value);
            // Common table order: base diameter, involute tooth width, module, tooth thickness,
            // groove width, teeth count, pitch diameter, pressure angle.
            commonTable.AddRow(radiusRow);
            commonTable.AddRow(toothRow2);
            commonTable.AddRow(moduleRow);
            commonTable.AddRow(toothRow1);
            commonTable.AddRow(grooveRow1);
            commonTable.AddRow(teethCountRow);
            commonTable.AddRow(pitchRow);
            commonTable.AddRow(angleRow);

            // Shaft table order: teeth angle, tip diameter, groove rounding diameter, intersection
            // diameter, spline length.
            shaftTable.AddRow(angleRow2);
            shaftTable.AddRow(tipRow1);
            shaftTable.AddRow(startRow);
            shaftTable.AddRow(startRow1);
            shaftTable.AddRow(hubLengthRow);

            // The hub table has the same row order as the shaft table, filled with the hub values.
            hubTable.AddRow(angleRow1);
            hubTable.AddRow(tipRow);
            hubTable.AddRow(grooveRow);
            hubTable.AddRow(countRow);
            hubTable.AddRow(shaftLengthRow);
        }
    }
}
