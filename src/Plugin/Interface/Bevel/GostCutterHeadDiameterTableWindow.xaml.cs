/*
 * Hosts the cutter head diameter table in a window bound to its view model, which closes itself as
 * soon as it loses focus or the grid's selected cells change.
 */
using System.Windows;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
	/// <summary>
	/// Таблица диаметра режущей головки
	/// </summary>
	public partial class GostCutterHeadDiameterTableWindow
	{
		/// <summary>
		/// Set before the first Close call so that a second trigger, such as deactivation following
		/// a selection change, does not call Close again.
		/// </summary>
		private bool _isClosed;

		/// <summary>
		/// Модель представления
		/// </summary>
		internal GostCutterHeadDiameterTableWindowVM VM
		{
			get => DataContext as GostCutterHeadDiameterTableWindowVM;
			set => DataContext = value;
		}

		public GostCutterHeadDiameterTableWindow()
		{
			InitializeComponent();

			Utils.SetTFlexDefaultOwner(this);

			Loaded += (a, b) =>
			{
				this.PrepareDialogWindow();
			};
		}

		protected override void OnDeactivated(System.EventArgs e)
		{
			base.OnDeactivated(e);

			if (!_isClosed)
			{
				_isClosed = true;
				Close();
			}
		}

		private void SelectedRowChanged(object sender, System.Windows.Controls.SelectedCellsChangedEventArgs e)
		{
			if (!_isClosed)
			{
				_isClosed = true;
				Close();
			}
		}
	}
}
