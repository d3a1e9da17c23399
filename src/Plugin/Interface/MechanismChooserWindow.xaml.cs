/*
 * Code-behind for a modal mechanism picker. OK is enabled only while the view model has a selected
 * item, and OK or Cancel ends the dialog by setting DialogResult.
 */
using System.Windows;
using System.Windows.Input;
using Utils = TFlex.Gears.GeneralUtils.Utils;

namespace TFlex.Gears.Plugin.Interface
{
    public partial class MechanismChooserWindow
    {
        internal MechanismChooserWindowVM VM
        {
            // Returns null when DataContext is not this view-model type, which is why
            // OnCanOkExecute uses ?. on it.
            get { return DataContext as MechanismChooserWindowVM; }
            set { DataContext = value; }
        }

        public MechanismChooserWindow()
        {
            InitializeComponent();
            Utils.SetTFlexDefaultOwner(this);
            // Deferred to Loaded because the native window handle that PrepareDialogWindow edits
            // exists by then.
            Loaded += (a, b) => this.PrepareDialogWindow();
        }

        private void OnCancelClicked(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            e.Handled = true;
        }

        private void OnCanOkExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = VM?.SelectedItem != null;
            e.Handled = true;
        }

        private void OnOkExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            DialogResult = true;
            e.Handled = true;
        }
    }
}
