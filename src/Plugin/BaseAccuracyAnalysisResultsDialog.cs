/*
 * Builds a tabbed modal results dialog. Each table passed to AddTable gets its own page holding
 * the table's grid, and is also kept in a list. LoadFromData, SaveToDialogData and
 * UpdateAvailability forward to every table in that list, in the order the tables were added.
 * Derived dialogs call AddTable from their constructors, and the one SaveReportControls instance
 * is placed on any page that asks for report buttons.
 */
using System.Collections.Generic;
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Диалог с результатами анализа точности.
    /// </summary>
    internal class BaseAccuracyAnalysisResultsDialog : ModalDialog
    {
        /// <summary>
        /// The forwarding methods walk only this list, so a table that is never passed to AddTable
        /// is never loaded, saved or refreshed.
        /// </summary>
        private readonly List<BaseResultsTable> _tables = new List<BaseResultsTable>();

        public SaveReportControls SaveReportControls { get; set; } = new SaveReportControls();

        public BaseAccuracyAnalysisResultsDialog() : base(Properties.Resources.IDS_AccuracyAnalysis_ResultsDialogTitle)
        {
        }

        protected void AddTable(BaseResultsTable table, string tabName, bool addReportButtons = false)
        {
            _tables.Add(table);
            var tab = new ControlsWindowForm
            {
                Caption = tabName
            };

            tab.Controls.Add(table.CoeffGrid);
            if (addReportButtons)
            {
                tab.Controls.Add(SaveReportControls);
            }

            Pages.Add(new ModalDialogPage(tab));
        }

        internal void LoadFromData(DialogData dialogData, GearData gearData)
        {
            foreach (var table in _tables)
            {
                table.LoadFromData(dialogData, gearData);
            }
        }

        internal void SaveToDialogData(DialogData dialogData)
        {
            foreach (var table in _tables)
            {
                table.SaveToDialogData(dialogData);
            }
        }

        internal void UpdateAvailability()
        {
            foreach (var table in _tables)
            {
                table.UpdateAvailability();
            }
        }
    }
}
