/*
 * Code-behind for the settings dialog. OK is always enabled. OK and Cancel only set DialogResult.
 * The closing handler forwards to the view model.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Utils = TFlex.Gears.GeneralUtils.Utils;

namespace TFlex.Gears.Plugin.Interface
{
    public partial class SettingsWindow
    {
        public SettingsVM VM { get => DataContext as SettingsVM; set => DataContext = value; }

        public SettingsWindow()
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
            e.Handled = true;
            // OK never depends on the settings state.
            e.CanExecute = true;
        }

        private void OnOkExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            e.Handled = true;
            DialogResult = true;
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            // Leaves e.Cancel untouched, so the view model is notified but cannot stop the window
            // from closing here.
            VM?.OnClosing();
        }
    }
}
