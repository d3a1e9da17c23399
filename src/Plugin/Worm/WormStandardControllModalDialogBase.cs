using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Worm
{
    /// <summary>
    /// Window with the computed control dimensions of the worm pair for one measuring standard.
    /// The values are results only, so saving writes nothing back.
    /// </summary>
    internal abstract class WormStandardControllModalDialogBase : ModalDialog
    {
        protected WormStandardControllModalDialogBase() : base(Resources.IDS_WormGearing_StandardControll_ResultWindow_Name)
        {
        }

        /// <summary>
        /// Shows the control dimensions of the last calculation; with no results the tabs keep
        /// what they show.
        /// </summary>
        internal void UpdateData(WormDialogHandler handler)
        {
            if (handler.IsSaved)
                return;

            var controlDimensions = handler.ComputedWormData?.StandardControll;
            if (controlDimensions == null)
                return;

            Load(controlDimensions);
        }

        protected abstract void Load(TFlex.Gears.Worm.Calculation.StandardParameters controlDimensions);

        /// <summary>
        /// A tab of read-only rows, one value each.
        /// </summary>
        protected class ResultsTab : BaseCoefficientControls
        {
            public ResultsTab()
            {
                HeaderLabelsVisible = false;
            }

            public NumericInputControl AddRow(Constants.ParameterNameInfo info)
            {
                return AddSingleParameter(info, true);
            }

            public void Show(NumericInputControl control, Constants.ParameterNameInfo info, double value)
            {
                Set(control, value, info.Unit);
            }
        }
    }
}
