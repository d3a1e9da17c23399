/*
 * Dialog for choosing a three-pinion mechanism. It binds to a chooser view model and enables OK
 * only while that model has a selected item. It reports OK or Cancel through DialogResult, which
 * closes the window when it is shown with ShowDialog.
 */
using System.Windows;
using System.Windows.Input;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Interface
{
	/// <summary>
	/// Окно выбора механизма
	/// </summary>
	public partial class ThreePinionMechanismChooserWindow
	{
		/// <summary>
		/// Модель представления
		/// </summary>
		internal ThreeGearChooserVM VM
		{
			get => DataContext as ThreeGearChooserVM;
			set => DataContext = value;
		}

		public ThreePinionMechanismChooserWindow()
		{
			InitializeComponent();

			Utils.SetTFlexDefaultOwner(this);

			Loaded += (sender, args) =>
			{
				this.PrepareDialogWindow();
			};
		}

		private void OnCancelClicked(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			e.Handled = true;
		}

		private void OnCanOkExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// This is also false when DataContext is not a ThreeGearChooserVM, because VM is then
			// null.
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
