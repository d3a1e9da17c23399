/*
 * Modal result windows for the operating analysis. The generic window has two pages, contact
 * stress and bending stress, each showing a grid above its own report-saving controls. The GOST
 * and ISO subclasses supply their grid types and choose header texts by the isRack flag.
 * LoadFromData hands one results object to both grids. GeometricalReportButtons extends the report
 * controls with a recalculate button.
 */
using TFlex.Gears.Plugin.Properties;
using TFlex.Dialogs;
using System.Windows.Forms;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// TResults is the analysis data type that both grids accept in LoadFromData.
    /// </summary>
    class OperatingAnalysisResultsWindow<TResults> : ModalDialog, IAnalysisReportControls
    {
        public BaseOperationResultsGrid<TResults> ContactStressGrid { get; private set; }
        public BaseOperationResultsGrid<TResults> BendingStressGrid { get; private set; }

        public SaveReportControls ContactStressReportControls { get; }
        public SaveReportControls BendingStressReportControls { get; }

        /// <summary>
        /// The grids are built by the caller, so a subclass decides their concrete types. Each grid
        /// gets its own page and its own SaveReportControls.
        /// </summary>
        public OperatingAnalysisResultsWindow(BaseOperationResultsGrid<TResults> contactStressGrid,
            BaseOperationResultsGrid<TResults> bendingStressGrid, string windowTitle) : base(windowTitle)
        {

            ContactStressGrid = contactStressGrid;
            BendingStressGrid = bendingStressGrid;

            ControlsWindowForm contactStressWindowForm = new ControlsWindowForm();
            contactStressWindowForm.Caption = Resources.IDS_ContactCoefficientsTitle;
            contactStressWindowForm.Controls.Add(ContactStressGrid);
            ContactStressReportControls = new SaveReportControls();
            contactStressWindowForm.Controls.Add(ContactStressReportControls);
            Pages.Add(new ModalDialogPage(contactStressWindowForm));

            ControlsWindowForm bendingStressWindowForm = new ControlsWindowForm();
            bendingStressWindowForm.Caption = Resources.IDS_BendingCoefficientsTitle;
            bendingStressWindowForm.Controls.Add(BendingStressGrid);
            BendingStressReportControls = new SaveReportControls();
            bendingStressWindowForm.Controls.Add(BendingStressReportControls);
            Pages.Add(new ModalDialogPage(bendingStressWindowForm));
        }

        /// <summary>
        /// The same results object goes to both grids; each grid shows its own part of it.
        /// </summary>
        internal void LoadFromData(TResults defaults)
        {
            ContactStressGrid.LoadFromData(defaults);
            BendingStressGrid.LoadFromData(defaults);
        }
    }

    /// <summary>
    /// Base for the contact and bending grids; each subclass fills its cells from T.
    /// </summary>
    abstract class BaseOperationResultsGrid<T> : AnalysisGridControl
    {
        public abstract void LoadFromData(T data);
    }

    class GostOperatingAnalysisResultsWindow : OperatingAnalysisResultsWindow<GostOperationalAnalysisData>
    {
        public GostOperatingAnalysisResultsWindow(bool isRack)
            : base(new GostContactStressGridControl(), new GostBendingStressGridControl(),
                Resources.IDS_OperatingAnalysisResultsTitle)
        {
            // Header texts depend on whether the analysis is for a rack.
            if (isRack)
            {
                ContactStressGrid.HeaderStaticTexts.SetHeaderLabelsTextByRack();
                BendingStressGrid.HeaderStaticTexts.SetHeaderLabelsTextByRack();
            }
            else
            {
                ContactStressGrid.HeaderStaticTexts.SetHeaderLabelsTextByOriginal();
                BendingStressGrid.HeaderStaticTexts.SetHeaderLabelsTextByOriginal();
            }
        }
    }

    class IsoOperatingAnalysisResultsWindow : OperatingAnalysisResultsWindow<IsoOperationalAnalysisData>
    {
        public IsoOperatingAnalysisResultsWindow(bool isRack)
            : base(new IsoContactStressGridControl(), new IsoBendingStressGridControl(),
                Resources.IDS_OperatingAnalysisResultsTitle)
        {
            if (isRack)
            {
                ContactStressGrid.HeaderStaticTexts.SetHeaderLabelsTextByRack();
                BendingStressGrid.HeaderStaticTexts.SetHeaderLabelsTextByRack();
            }
            else
            {
                ContactStressGrid.HeaderStaticTexts.SetHeaderLabelsTextByOriginal();
                BendingStressGrid.HeaderStaticTexts.SetHeaderLabelsTextByOriginal();
            }
        }
    }

    /// <summary>
    /// Report controls with an extra recalculate button appended after the inherited children.
    /// </summary>
    class GeometricalReportButtons : SaveReportControls
    {
        public ButtonControl Recalculate { get; private set; }

        public GeometricalReportButtons()
        {
            Recalculate = new ButtonControl();
            Recalculate.Text = Resources.IDS_CalcGridLbl;
            Children.Add(Recalculate);
        }
    }
}
