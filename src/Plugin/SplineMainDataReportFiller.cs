/*
 * Builds the "main parameters" section of a spline joint report from the joint's geometric
 * properties. CanFill decides whether the chapter asks for this section, GetTitle supplies its
 * heading, and FillReport dispatches on the joint's spline type to one of three private builders.
 * Each builder checks that the geometry object has the concrete class matching that type. It turns
 * enum settings into display text through SplineJointsNames.GetDescription and appends a single
 * untitled two-column table of label/value rows to the builder. No state is kept between calls;
 * everything is read from the SplineJoint passed in.
 */
using System;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Spline;
using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin
{
    class SplineMainDataReportFiller : ISplineReportFiller
    {
        /// <summary>
        /// Returns true only when the chapter is a SplineJointReportChapter whose MainParametner
        /// flag is exactly true; a null chapter, any other chapter class, or a flag that is not
        /// true gives false.
        /// </summary>
        public bool CanFill(ReportChapterBase chapters)
        {
            var value = chapters as SplineJointReportChapter;
            return value is null == false && value.MainParametner.IsChecked is true;
        }

        /// <summary>
        /// Supplies the localized heading under which this filler's table appears.
        /// </summary>
        public string GetTitle()
        {
            return Resources.IDS_SplineJoint_MainParams_MainParametersLabel;
        }

        public void FillReport(ReportTemplateBuilder builder, SplineJoint splineInput)
        {
            var splineType = splineInput.Input.GeometricProperties.SplineType;
            // There is no default branch, so a spline type not listed here adds nothing to the
            // report.
            switch (splineType)
            {
                case SplineType.Straight:
                    StraightSpline(ref builder, splineInput);
                    break;

                case SplineType.Involute:
                    InvoluteSpline(ref builder, splineInput);
                    break;

                case SplineType.Serration:
                    SerrationSpline(ref builder, splineInput);
                    break;

            }            
        }

        private void StraightSpline(ref ReportTemplateBuilder builder, SplineJoint splineInput)
        {
            var param = splineInput.Input.GeometricProperties;
            // When the geometry object is not the straight-spline class, the method returns before
            // creating a table, so the section gets no rows at all.
            if (param.Geometry is not StraightGeometricProperties item) return;
            var splineTable = new TwoColumnTable("");

            var type = splineInput.Input.GeometricProperties.SplineType;
            StrSplineStandard value2 = item.Standard;
            string value = SplineJointsNames.GetDescription(value2);
            // This initial value only survives for standards the switch below does not list; each
            // listed standard overwrites it with its own version enum.
            string value5 = SplineJointsNames.GetDescription(item.Din5471Or5472Version);

            string name4 = Properties.Resources.IDS_SplineJoint_MainParams_Straight_Standard;
            string name5 = Properties.Resources.IDS_SplineJoint_MainParams_Straight_VersionGostIso;


            string name6 = Properties.Resources.IDS_SplineJoint_MainParams_SplineType;
            string typeSize = SplineJointsNames.GetDescription(type);
            string typeSize2 = param.Geometry.NominalTypeName;
            string name7 = Properties.Resources.IDS_SplineJoint_MainParams_TypeSize;
            TwoColumnTableRow high2 = null;
            // Picks the enum that supplies the version row. GOST1139 and ISODIN14 read
            // GostIsoVersion and also build a series row; DIN5471 and DIN5472 read
            // Din5471Or5472Version; DIN5464 reads Din5464Version. high2 stays null unless the
            // standard is GOST1139 or ISODIN14.
            switch (value2)
            {
                case StrSplineStandard.GOST1139:
                case StrSplineStandard.ISODIN14:
                    {
                        string value4 = SplineJointsNames.GetDescription(item.Gost1139Iso14SplineSeries);
                        string name3 = Properties.Resources.IDS_SplineJoint_MainParams_Straight_SeriesGost1139Iso14;
                        value5 = SplineJointsNames.GetDescription(item.GostIsoVersion);
                        high2 = new TwoColumnTableRow(name3, value4);
                        break;
                    }
                case StrSplineStandard.DIN5471:
                case StrSplineStandard.DIN5472:
                    value5 = SplineJointsNames.GetDescription(item.Din5471Or5472Version);
                    break;
                case StrSplineStandard.DIN5464:
                    value5 = SplineJointsNames.GetDescription(item.Din5464Version);
                    break;
            }

            var row = new TwoColumnTableRow(name5, value5);

            TwoColumnTableRow toothRow = new TwoColumnTableRow(name6, typeSize);

            TwoColumnTableRow stylusOrRow = new TwoColumnTableRow(name7, typeSize2);

            TwoColumnTableRow standartRow = new TwoColumnTableRow(name4, value);

            // Rows appear in the order spline type, standard, series, type size, version.
            splineTable.AddRow(toothRow);
            splineTable.AddRow(standartRow);
            splineTable.AddRow(high2);
            splineTable.AddRow(stylusOrRow);
            splineTable.AddRow(row);

            builder.AddTable(splineTable);
        }

        /// <summary>
        /// Builds the involute table with the rows spline type, standard, type size, bottom shape,
        /// centering type and module.
        /// </summary>
        private void InvoluteSpline(ref ReportTemplateBuilder builder, SplineJoint splineInput)
        {            
            // A geometry object of any other class ends the method without adding a table.
            if (splineInput.Input.GeometricProperties.Geometry is not InvoluteGeometricProperties item) return;
            var splineTable = new TwoColumnTable("");

            var splineType = splineInput.Input.GeometricProperties.SplineType;
            string value = SplineJointsNames.GetDescription(item.Standard);            
            string value4 = SplineJointsNames.GetDescription(splineType);
            string typeSize2 = splineInput.Input.GeometricProperties.Geometry.NominalTypeName;
            GeometricProperties param = splineInput.Input.GeometricProperties;
            InvoluteSplineBottom splineBottom = item.Bottom;
            CenteringType centring = item.Centering;
            DoubleDefaultVarParameter module = item.Module;
                                    
            string name4 = Properties.Resources.IDS_SplineJoint_MainParams_Straight_Standard;
            string name6 = Properties.Resources.IDS_SplineJoint_MainParams_SplineType;
            string typeSize = Properties.Resources.IDS_SplineJoint_MainParams_TypeSize;

            string name = Properties.Resources.IDS_SplineJoint_MainParams_Involute_Bottom;
            string name2 = Properties.Resources.IDS_SplineJoint_MainParams_Involute_CenteringType;
            string name3 = Properties.Resources.IDS_SplineJoint_MainParams_Involute_Module;

            TwoColumnTableRow toothRow = new TwoColumnTableRow(name6, value4);
            TwoColumnTableRow stylusOrRow = new TwoColumnTableRow(typeSize, typeSize2);
            TwoColumnTableRow standartRow = new TwoColumnTableRow(name4, value);
            TwoColumnTableRow roundingRow = new TwoColumnTableRow(name, SplineJointsNames.GetDescription(splineBottom));
            TwoColumnTableRow alignmentRow = new TwoColumnTableRow(name2, SplineJointsNames.GetDescription(centring));
            // Unlike the serration builder, this row uses the parameter object's own ToString
            // rather than its Value.
            TwoColumnTableRow moduleRow = new TwoColumnTableRow(name3, module.ToString());

            splineTable.AddRow(toothRow);
            splineTable.AddRow(standartRow);
            splineTable.AddRow(stylusOrRow);
            splineTable.AddRow(roundingRow);
            splineTable.AddRow(alignmentRow);
            splineTable.AddRow(moduleRow);

            builder.AddTable(splineTable);
        }

        /// <summary>
        /// Builds the serration table from SerrationGeometricProperties: spline type, standard,
        /// type size, version and shaft section.
        /// </summary>
        private void SerrationSpline(ref ReportTemplateBuilder builder, SplineJoint splineInput)
        {
            // A geometry object of any other class ends the method without adding a table.
            if (splineInput.Input.GeometricProperties.Geometry is not SerrationGeometricProperties item) return;
            var splineTable = new TwoColumnTable("");

            var splineType = splineInput.Input.GeometricProperties.SplineType;
            string value = SplineJointsNames.GetDescription(item.Standard);            
            string value4 = SplineJointsNames.GetDescription(splineType);
            string typeSize2 = splineInput.Input.GeometricProperties.Geometry.NominalTypeName;
            GeometricProperties param = splineInput.Input.GeometricProperties;
            TFlex.Model.Units.Unit shaftUnit = param.ShaftSplineLength.Unit;
            TFlex.Model.Units.Unit hubUnit = param.HubSplineLength.Unit;
            
            string name4 = Properties.Resources.IDS_SplineJoint_MainParams_Straight_Standard;
            string name6 = Properties.Resources.IDS_SplineJoint_MainParams_SplineType;
            string typeSize = Properties.Resources.IDS_SplineJoint_MainParams_TypeSize;

            string typeSize3 = Properties.Resources.IDS_SplineJoint_MainParams_Serration_Version;
            string typeSize4 = Resources.IDS_SplineJoint_GeomParams_Serration_Module;
            SerrationVersions splineTypeSerration = item.Version;
            SerratShaftSection section = item.ShaftSection;
            string typeSize5 = Properties.Resources.IDS_SplineJoint_MainParams_Serration_ShaftSection;
            DoubleDefaultVarParameter moduleSerration = item.InvoluteModule;
            TwoColumnTableRow toothRow = new TwoColumnTableRow(name6, value4);
            TwoColumnTableRow stylusOrRow = new TwoColumnTableRow(typeSize, typeSize2);
            TwoColumnTableRow standartRow = new TwoColumnTableRow(name4, value);
            TwoColumnTableRow grooveRow = new TwoColumnTableRow(typeSize3, SplineJointsNames.GetDescription(splineTypeSerration));
            TwoColumnTableRow angleRow = new TwoColumnTableRow(typeSize5, SplineJointsNames.GetDescription(section));
            TwoColumnTableRow moduleRow = new TwoColumnTableRow(typeSize4, moduleSerration.Value.ToString());      

            // Rows are appended in the order spline type, standard, type size, version, shaft
            // section.
            splineTable.AddRow(toothRow);
            splineTable.AddRow(standartRow);
            splineTable.AddRow(stylusOrRow);
            splineTable.AddRow(grooveRow);
            splineTable.AddRow(angleRow);

            builder.AddTable(splineTable);
        }
    }
}
