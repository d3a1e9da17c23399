/*
 * Assembles the nominal-parameters view as a tab control with one tab for each of seven panels.
 * Each panel's root from GetParent becomes a tab in list order, and UpdateData passes the same
 * handler to every panel in that same order.
 */
using System.Collections.Generic;
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin.Worm
{
    /// <summary>
    /// Контрол для задания номинальных параметров.
    /// </summary>
    internal class WormNominalParameters
    {
        public TFlex.Dialogs.TabControl Parent { get; }

        /// <summary>
        /// One list drives both tab creation and updates, so tab order matches update order.
        /// </summary>
        private readonly List<IWormDialog> _controls;
        /// <summary> Параметры </summary>
        public WormNominalParameters()
        {
            Parent       = new TFlex.Dialogs.TabControl();
            _controls    = new List<IWormDialog>
            {
                new WormMainNominalParams(),
                new WormAngleNominalParams(),
                new WormDiameterNominalParams(),
                new WormToothNominalParams(),
                new WormThicknessNominalParams(),
                new WormWidthNominalParams(), 
                new WormToolNominalParams()
            };
            foreach (var controlDlg in _controls)
            {
                Parent.Tabs.Add(new TFlex.Dialogs.Tab
                {
                    Control = controlDlg.GetParent(),
                });
            }
        }

        internal void UpdateData(WormDialogHandler dialogHandler)
        {
            foreach (var controlDlg in _controls)
            {
                controlDlg.UpdateData(dialogHandler);
            }
        }
    }
}
