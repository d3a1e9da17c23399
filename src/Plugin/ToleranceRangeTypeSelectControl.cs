/*
 * Tolerance-range selector that also acts as a tolerance-range provider, with SelectedValue
 * returning the current selection. The order of its items depends on whether the application runs
 * as the Russian version. A change reports an input change and then re-runs availability.
 * UpdateAvailability enables each non-nominal range according to the flags in Status.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
	internal class ToleranceRangeTypeSelectControl : EnumSelectControl<ToleranceRangeType>, IToleranceRangeTypeProvider
	{
		private readonly IControlsData _controlsData;

		public ToleranceRangeType SelectedValue
		{
			get { return this.SelectedEnum; }
		}

		public IAnalysisResultsStatus Status { get; internal set; }

		public ToleranceRangeTypeSelectControl(IControlsData controlsData) : base((ToleranceRangeType val) => val.GetDescription(), GetEnumItems())
		{
			_controlsData = controlsData;
			Label = Resources.IDS_GeometricParameters_ToleranceRangeType;
			SelectedItemChanged += OnSelectedItemChanged;
		}

		private static ToleranceRangeType[] GetEnumItems()
		{
			// Both lists hold the same five values, with Nominal first. The Russian version puts
			// GOST precision next, and the other version puts the DIN ISO 21771 variants next and
			// GOST last.
			if (LorroRex.CurrentInstance.IsRussianVersion)
			{
				return new ToleranceRangeType[] { ToleranceRangeType.Nominal, ToleranceRangeType.PrecisionGost164381, ToleranceRangeType.PrecisionDin, ToleranceRangeType.DinIso21771, ToleranceRangeType.DinIso21771WithAppendix };
			}
			return new ToleranceRangeType[] { ToleranceRangeType.Nominal, ToleranceRangeType.DinIso21771, ToleranceRangeType.DinIso21771WithAppendix, ToleranceRangeType.PrecisionDin, ToleranceRangeType.PrecisionGost164381 };
		}

		private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			_controlsData.TriggerInputChanged(null);
			_controlsData.UpdateAvailability();
		}

		public void UpdateAvailability()
		{
			// Until Status is set, item availability is left as it is. Nominal is never changed
			// here.
			if (Status == null)
				return;
			SetEnumItemEnabled(ToleranceRangeType.DinIso21771WithAppendix, Status.HasDinIso21771WithAppendix);
			SetEnumItemEnabled(ToleranceRangeType.DinIso21771, Status.HasDinIso21771);
			SetEnumItemEnabled(ToleranceRangeType.PrecisionGost164381, Status.HasPrecisionGost164381);
			SetEnumItemEnabled(ToleranceRangeType.PrecisionDin, Status.HasPrecisionDin);

		}
	}
}
