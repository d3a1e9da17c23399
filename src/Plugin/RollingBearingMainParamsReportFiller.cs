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
            typeTable.AddRow(Resources.IDS_RollingBearing_MainParameters_Name, type.Name ?? string.Empty);
            AddRow(typeTable, Resources.IDS_RollingBearing_MainParameters_StaticLoad, type.StaticLoad);
            AddRow(typeTable, Resources.IDS_RollingBearing_MainParameters_DynamicLoad, type.DynamicLoad);
            builder.AddTable(typeTable);

            RollingBearingOperating operating = rollingBearingInput.Model.OperatingConditions;
            builder.AddSubtitle(Resources.IDS_RollingBearing_Operating_Title);
            var operatingTable = new TwoColumnTable();
            AddRow(operatingTable, Resources.IDS_RollingBearing_OperatingDialog_RadialForce, operating.RadialForce);
            AddRow(operatingTable, Resources.IDS_RollingBearing_OperatingDialog_AxialForce, operating.AxialForce);
            AddRow(operatingTable, Resources.IDS_RollingBearing_OperatingDialog_RingRotationSpeed, operating.RingRotationSpeed);
            AddRow(operatingTable, Resources.IDS_RollingBearing_OperatingDialog_DynamicFactor, operating.DynamicFactor);
            AddRow(operatingTable, Resources.IDS_RollingBearing_OperatingDialog_OperatingTemperature, operating.OperatingTemperature);
            AddRow(operatingTable, Resources.IDS_RollingBearing_OperatingDialog_ServiceLife, operating.ServiceLife);
            builder.AddTable(operatingTable);
        }

        /// <summary>
        /// The unit short name, when the parameter has a unit, follows the row name, so the value
        /// cell holds only the number.
        /// </summary>
        internal static void AddRow(TwoColumnTable table, string name, RealParameter parameter)
        {
            table.AddRow(parameter.Unit == null ? name : name + ", " + parameter.Unit.ShortName, parameter.Value);
        }
    }
}
