/*
 * Writes two subtitled two-column tables into the report builder. The first holds the bearing's
 * name with its static and dynamic load ratings; the second holds six operating conditions.
 * CanFill answers for a chapter and FillReport reads both tables from rollingBearingInput.Model.
 * The order of the AddSubtitle and AddTable calls sets the order of the tables in the report.
 */
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.RollingBearing;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Fills the main-parameters chapter of the rolling bearing report: the chosen bearing with
    /// its load ratings, then the operating conditions.
    /// </summary>
    class RollingBearingMainParamsReportFiller : IRollingBearingReportFiller
    {
        /// <summary>
        /// Applies only to a rolling bearing chapter whose main box is checked.
        /// </summary>
        public bool CanFill(ReportChapterBase chapters)
        {
            // A chapter of any other type gives false. Comparing with true also makes a null
            // IsChecked count as unchecked, if the box allows null.
            return chapters is RollingBearingReportChapter chapter && chapter.Gost.IsChecked == true;
        }

        public string GetTitle()
        {
            return Resources.IDS_Report_Title_MainParams;
        }

        public void FillReport(ReportTemplateBuilder builder, RollingBearingInput rollingBearingInput)
        {
            RollingBearingTypeInput type = rollingBearingInput.Model.TypeInput;
            builder.AddSubtitle(Resources.IDS_RollingBearing_MainTypeParameters_Title);
            var typeTable = new TwoColumnTable();
            // The name row takes SelectedName from the database input, not from TypeInput, while
            // both load rows below come from TypeInput.
            typeTable.AddRow(Resources.IDS_RollingBearing_MainParameters_Name, rollingBearingInput.Model.DatabaseInput.SelectedName);
            typeTable.AddRow(Resources.IDS_RollingBearing_MainParameters_StaticLoad, type.StaticLoad);
            typeTable.AddRow(Resources.IDS_RollingBearing_MainParameters_DynamicLoad, type.DynamicLoad);
            builder.AddTable(typeTable);

            RollingBearingOperating operating = rollingBearingInput.Model.OperatingConditions;
            builder.AddSubtitle(Resources.IDS_RollingBearing_Operating_Title);
            var operatingTable = new TwoColumnTable();
            operatingTable.AddRow(Resources.IDS_RollingBearing_OperatingDialog_RadialForce, operating.RadialForce);
            operatingTable.AddRow(Resources.IDS_RollingBearing_OperatingDialog_AxialForce, operating.AxialForce);
            operatingTable.AddRow(Resources.IDS_RollingBearing_OperatingDialog_RingRotationSpeed, operating.RingRotationSpeed);
            operatingTable.AddRow(Resources.IDS_RollingBearing_OperatingDialog_DynamicFactor, operating.DynamicFactor);
            operatingTable.AddRow(Resources.IDS_RollingBearing_OperatingDialog_OperatingTemperature, operating.OperatingTemperature);
            operatingTable.AddRow(Resources.IDS_RollingBearing_OperatingDialog_ServiceLife, operating.ServiceLife);
            builder.AddTable(operatingTable);
        }
    }
}
