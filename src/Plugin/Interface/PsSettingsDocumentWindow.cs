/*
 * Code-behind for the product structure settings dialog. The caller sets the view model through
 * DataContext, OK and Cancel only set DialogResult, and the Closing and reset handlers pass on to
 * the view model.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Interface
{
    public partial class PsSettingsDocumentWindow
    {
        #region props

        public PsSettingsDocumentWindowVM VM
        {
            // Null when DataContext holds anything else, which is why the handlers below use
            // null-conditional calls.
            get => DataContext as PsSettingsDocumentWindowVM;
            set => DataContext = value;
        }
        #endregion

        public PsSettingsDocumentWindow()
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
            e.CanExecute = true;
        }

        private void OnOkExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            e.Handled = true;
            DialogResult = true;
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            // Runs however the window closes, and the close is never cancelled here.
            VM?.OnClosing();
        }

        private void OnRefreshClicked(object sender, RoutedEventArgs e)
        {
            VM?.OnRefreshClicked();
        }
    }
}
