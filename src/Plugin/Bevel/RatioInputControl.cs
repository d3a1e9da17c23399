/*
 * Selectors for the ratio input mode and the tolerance calculation type.
 */
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin.Bevel
{
	internal class ModelTypeSelectControl : EnumSelectControl<BevelRatioInputType>
	{
		private IControlsData _controlsData;
		/// <summary>
		/// Icon-only choice between entering a gear ratio or teeth numbers, starting at teeth
		/// numbers.
		/// </summary>
		public ModelTypeSelectControl(IControlsData controlsData)
		{
			_controlsData = controlsData;
			Label = Properties.Resources.IDS_ModelRadioBtnsLbl;
			LabelPosition = LabelPosition.Top;
			SetupIconOnlyMode();			
			AddIconItem(BevelRatioInputType.Ratio, "ModelRatio", Properties.Resources.IDS_GearRatioItem);
			AddIconItem(BevelRatioInputType.TeethNumber, "ModelTeethNumber", Properties.Resources.IDS_TeethNumberItem);
			
			SelectedEnum = BevelRatioInputType.TeethNumber;			
			SelectedItemChanged += OnSelectedItemChanged;
		}

		/// <summary>
		/// Refreshes control availability for the new mode first, then raises the input change.
		/// </summary>
		private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			_controlsData.UpdateAvailability();
			_controlsData.TriggerInputChanged(null);
		}
	}

	internal class ToleranceCalcTypeSelectControl : EnumSelectControl<ToleranceCalcType>
	{
		public ToleranceCalcTypeSelectControl()
			: base(it => it.GetDescription())
		{
			Label = Properties.Resources.IDS_CalcGridLbl;
		}
	}

}
