using System.Collections.Generic;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Wheel;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Fills the main-parameters chapter of the wheel report: one table per hub, per rim and per
    /// disk with its main sizes, in that order, each under the element's name.
    /// </summary>
    class WheelMainParamsReportFiller : IWheelReportFiller
    {
        /// <summary>
        /// Applies only to a wheel chapter whose main box is checked.
        /// </summary>
        public bool CanFill(ReportChapterBase chapters)
        {
            return chapters is WheelReportChapter chapter && chapter.Gost.IsChecked == true;
        }

        public string GetTitle()
        {
            return Resources.IDS_Report_Title_MainParams;
        }

        public void FillReport(ReportTemplateBuilder builder, WheelInput wheelInput)
        {
            List<string> hubNames = wheelInput.Hub.CreateHubNamesList();
            for (int i = 0; i < wheelInput.GetNumberOfHubs(); i++)
            {
                builder.AddSubtitle(GetName(Resources.IDS_Wheel_Model_Hub, hubNames, i));
                var table = new TwoColumnTable();
                table.AddRow(Resources.IDS_Wheel_Hub_Length, wheelInput.Hub.Lengths[i]);
                table.AddRow(Resources.IDS_Wheel_Hub_InnerDiameter, wheelInput.Hub.InnerDiameters[i]);
                table.AddRow(Resources.IDS_Wheel_Hub_OuterDiameter, wheelInput.Hub.OuterDiameters[i]);
                builder.AddTable(table);
            }

            List<string> rimNames = wheelInput.Rim.CreateRimNamesList();
            for (int i = 0; i < wheelInput.GetNumberOfRims(); i++)
            {
                builder.AddSubtitle(GetName(Resources.IDS_Wheel_Model_Rim, rimNames, i));
                var table = new TwoColumnTable();
                table.AddRow(Resources.IDS_Wheel_Rim_Length, wheelInput.Rim.Lengths[i]);
                table.AddRow(Resources.IDS_Wheel_Rim_InnerDiameter, wheelInput.Rim.InnerDiameters[i]);
                table.AddRow(Resources.IDS_Wheel_Rim_MiddleDiameter, wheelInput.Rim.MiddleDiameters[i]);
                table.AddRow(Resources.IDS_Wheel_Rim_OuterDiameter, wheelInput.Rim.OuterDiameters[i]);
                builder.AddTable(table);
            }

            List<string> diskNames = wheelInput.Disk.CreateDiskNamesList();
            for (int i = 0; i < wheelInput.GetNumberOfDisks(); i++)
            {
                builder.AddSubtitle(GetName(Resources.IDS_Wheel_Model_Disk, diskNames, i));
                var table = new TwoColumnTable();
                table.AddRow(Resources.IDS_Wheel_Disk_Thickness, wheelInput.Disk.Thickness[i]);
                builder.AddTable(table);
            }
        }

        /// <summary>
        /// The element's own name, or the kind of element with its number when it has none.
        /// </summary>
        private static string GetName(string kind, List<string> names, int index)
        {
            return index < names.Count && !string.IsNullOrEmpty(names[index]) ? names[index] : kind + " " + (index + 1);
        }
    }
}
