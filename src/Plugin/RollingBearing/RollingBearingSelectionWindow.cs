using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.RollingBearing
{
    /// <summary>
    /// Picks a bearing by its designation from all sizes of the standard chosen in the panel. The
    /// choice is written back through the panel's catalogue section.
    /// </summary>
    internal class RollingBearingSelectionWindow : ModalDialog
    {
        /// <summary>
        /// One size of the standard: its series and inner diameter indices and its designation.
        /// </summary>
        private struct BearingSize
        {
            internal int DiameterSeries;
            internal int WidthSeries;
            internal int InnerDiameter;
            internal string Designation;
        }

        private readonly RollingBearingDialog _dialog;

        private readonly GostResourceTableValues _standard;

        private readonly List<BearingSize> _sizes = new List<BearingSize>();

        internal DataStringSelect Designations { get; }

        internal RollingBearingSelectionWindow(RollingBearingDialog dialog)
            : base(Resources.IDS_RollingBearing_SelectionWindow_Title)
        {
            _dialog = dialog;
            var mainType = dialog.MainTypeParametersDialog;

            // Without a chosen database and standard the list stays empty.
            if (mainType.DatabaseNames.SelectedIndex >= 0 && mainType.StandardNames.SelectedIndex >= 0)
            {
                var values = StandardValuesLoader.Instance;
                string standardName = values.RollingBearingDatabase.TryGetStandardName(
                    mainType.DatabaseNames.SelectedIndex, mainType.StandardNames.SelectedIndex);
                _standard = values.GetRollingBearingStandardByName(standardName);
            }

            if (_standard != null)
            {
                for (int ds = 0; ds < _standard.TryGetDiameterSeries().Count; ds++)
                {
                    for (int ws = 0; ws < _standard.TryGetWidthSeries(ds).Count; ws++)
                    {
                        for (int d = 0; d < _standard.TryGetInnerDiameters(ds, ws).Count; d++)
                        {
                            _sizes.Add(new BearingSize
                            {
                                DiameterSeries = ds,
                                WidthSeries = ws,
                                InnerDiameter = d,
                                Designation = _standard.TryGetDesignation(ds, ws, d)
                            });
                        }
                    }
                }
            }

            // The size shown in the panel is selected at first.
            int current = _sizes.FindIndex(size => size.DiameterSeries == mainType.DiameterSeries.SelectedIndex
                                                   && size.WidthSeries == mainType.WidthSeries.SelectedIndex
                                                   && size.InnerDiameter == mainType.InnerDiameter.SelectedIndex);

            Designations = new DataStringSelect(Resources.IDS_RollingBearing_MainParameters_Name);
            Designations.Load(_sizes.Select(size => size.Designation), current);

            var form = new ControlsWindowForm { Caption = Resources.IDS_RollingBearing_SelectionWindow_SelectionType_ByName };
            form.Controls.Add(Designations);
            Pages.Add(new ModalDialogPage(form));
        }

        /// <summary>
        /// Puts the chosen size into the panel's catalogue lists and lets that section store it;
        /// the handler must be saving at this point. Nothing changes when no size is chosen.
        /// </summary>
        internal void UpdateData(RollingBearingDialogHandler handler)
        {
            int index = Designations.SelectedIndex;
            if (_standard == null || index < 0 || index >= _sizes.Count)
                return;

            BearingSize size = _sizes[index];
            var mainType = _dialog.MainTypeParametersDialog;

            mainType.DiameterSeries.Load(_standard.TryGetDiameterSeries(), size.DiameterSeries);
            mainType.WidthSeries.Load(_standard.TryGetWidthSeries(size.DiameterSeries), size.WidthSeries);
            mainType.InnerDiameter.Load(_standard.TryGetInnerDiameters(size.DiameterSeries, size.WidthSeries), size.InnerDiameter);
            mainType.RollingBearingNameSlot.Text = size.Designation;

            mainType.UpdateData(handler);
        }
    }
}
