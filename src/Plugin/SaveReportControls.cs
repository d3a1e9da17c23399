/*
 * Builds a horizontal, centred group holding two buttons, one labelled for an HTML report and one
 * for a PDF report. Both buttons are public properties with private setters, so the owner can
 * attach click handlers, and this class attaches none itself.
 */
using TFlex.Dialogs;
using A = TFlex.Gears.Plugin.Constants.StrengthAnalysis;
using R = TFlex.Gears.Plugin.Properties.Resources;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Кнопки отчета
    /// </summary>
    class SaveReportControls : GroupControl
    {
        public ButtonControl SaveReportToHtmlButton { get; private set; }
        public ButtonControl SaveReportToPdfButton { get; private set; }

        public SaveReportControls()
            : base()
        {
            // Создаём контролы
            SaveReportToHtmlButton = new ButtonControl() { Text = R.IDS_MakeReportLabel };
            Children.Add(SaveReportToHtmlButton);

            SaveReportToPdfButton = new ButtonControl() { Text = R.IDS_MakePdfReportLabel };
            Children.Add(SaveReportToPdfButton);

            Orientation = GroupControlOrientation.Horizontal;
            HorizontalAlignment = HorizontalAlignment.Center;
        }
    }
}
