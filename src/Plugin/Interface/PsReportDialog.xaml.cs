/*
 * Code-behind for the report dialog. OK is enabled only when at least one page is selected. On OK
 * it records the full or brief report type in the view model before closing with DialogResult
 * true.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Utils = TFlex.Gears.GeneralUtils.Utils;

namespace TFlex.Gears.Plugin.Interface
{
    public partial class PsReportDialog
    {
        internal PsReportDialogVm VM { get => DataContext as PsReportDialogVm; set => DataContext = value; }

        public PsReportDialog()
        {
            InitializeComponent();
            Utils.SetTFlexDefaultOwner(this);
            Loaded += (a, b) => this.PrepareDialogWindow();
        }

        private void OnCancelClicked(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            e.Handled = true;
        }

        private void OnCanOkExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The ?. yields a bool? that is null when VM is null; comparing with true turns that
            // null into false.
            e.CanExecute = VM?.Pages.Any(page => page.IsSelected) == true;
            e.Handled = true;
        }

        private void OnOkExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Runs only after OnCanOkExecute allowed it, which required a non-null VM. IsChecked
            // is bool?, so an unchecked or indeterminate box gives Brief.
            VM.PsReportType = FullReport.IsChecked == true ? PsReportType.Full : PsReportType.Brief;
            DialogResult = true;
            e.Handled = true;
        }

        private void ToggleFragmentSelection(object sender, RoutedEventArgs e)
        {
            VM?.ToggleFragmentSelection();
        }
    }
}
