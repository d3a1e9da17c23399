/*
 * Modal dialog with two pages, contact and bending coefficient grids, generic over the defaults
 * type the grids load from. An input change in either grid is raised again as the window's own
 * OnInputChanged. LoadFromData fills both grids and picks header labels by whether the gearing
 * type is Rack; SaveToDialogData writes both back. The GOST subclass supplies GOST control sets
 * and links the bending page's dubbed KA control to the contact page's KA control.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    internal class OperationalCoefficientsWindow<TDefaults> : ModalDialog
    {
        public BaseGearPairCoefficientControls<TDefaults> Contact { get; }
        public BaseGearPairCoefficientControls<TDefaults> Bending{ get; }

        public event EventHandler OnInputChanged;

        public OperationalCoefficientsWindow(
            BaseGearPairCoefficientControls<TDefaults> contact,
            BaseGearPairCoefficientControls<TDefaults> bending) : base(Resources.IDS_CoefficientsTitle) {

            Contact = contact;

            var coeffContact = new ControlsWindowForm
            {
                Caption = Resources.IDS_ContactCoefficientsTitle
            };
            coeffContact.Controls.Add(Contact.CoeffGrid);
            base.Pages.Add(new ModalDialogPage(coeffContact));

            Bending = bending;

            var coeffBending = new ControlsWindowForm
            {
                Caption = Resources.IDS_BendingCoefficientsTitle
            };
            coeffBending.Controls.Add(Bending.CoeffGrid);
            base.Pages.Add(new ModalDialogPage(coeffBending));

            // Subscribed after both pages are built; either grid raises the same window event,
            // with the window as sender.
            Contact.OnInputChanged += OnControlsInputChanged;
            Bending.OnInputChanged += OnControlsInputChanged;
        }

        private void OnControlsInputChanged(object sender, EventArgs e)
        {
            OnInputChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void LoadFromData(DialogData dialogData, TDefaults defaults)
        {
            Contact.LoadFromData(dialogData, defaults);
            Bending.LoadFromData(dialogData, defaults);

            // Rack gearing gets rack header labels on both grids; every other type gets the
            // original labels.
            if (dialogData.Type == TFlex.Gears.GeneralUtils.Type.Rack)
            {
                Contact.SetHeaderLabelsTextByRack();
                Bending.SetHeaderLabelsTextByRack();
            }
            else
            {
                Contact.SetHeaderLabelsTextByOriginal();
                Bending.SetHeaderLabelsTextByOriginal();
            }
        }

        internal void SaveToDialogData(DialogData dialogData)
        {
            Contact.SaveToDialogData(dialogData);
            Bending.SaveToDialogData(dialogData);
        }
    }

    internal class GostOperationalCoefficientsWindow : OperationalCoefficientsWindow<GostOperationalAnalysisData>
    {
        public GostOperationalCoefficientsWindow() : base(new GostOperationalCoefficientControls(), new GostBendingCoefficientControls())
        {
            // These casts hold because this constructor passed exactly these control types to the
            // base.
            var contactControls = (GostOperationalCoefficientControls)Contact;
            var bendingControls = (GostBendingCoefficientControls)Bending;

            bendingControls.Link(bendingControls.DubbedCoefficientKAControl, contactControls.CoefficientKAControl);
        }
    }
}
