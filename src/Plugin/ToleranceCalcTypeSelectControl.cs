/*
 * Selector for the cylindrical tolerance calculation type, with item text taken from each value's
 * description. Any change of selection reports an input change and then re-runs availability
 * through the shared controls data.
 */
namespace TFlex.Gears.Plugin
{
	using TFlex.Gears.Plugin.Properties;
	using TFlex.Dialogs;

	internal class ToleranceCalcTypeSelectControl : EnumSelectControl<CylindricalToleranceCalcType>
	{
		private IControlsData _controlsData;

		public ToleranceCalcTypeSelectControl(IControlsData controlsData) : base((CylindricalToleranceCalcType val) => val.GetDescription())
		{
			_controlsData = controlsData;
			Label = Resources.IDS_GeometricParameters_MiddleCalcVariant;
			SelectedItemChanged += OnSelectedItemChanged;
		}

		private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			_controlsData.TriggerInputChanged(null);
			_controlsData.UpdateAvailability();
		}
	}
}
