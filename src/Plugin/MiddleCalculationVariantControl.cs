/*
 * Selector for the middle-calculation variant, labelled from each value's description. A user
 * change reports an input change and then re-runs availability through the shared controls data.
 * UpdateAvailability disables the variants that the given precision standard does not allow.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
	internal class MiddleCalculationVariantControl : EnumSelectControl<MiddleCalculstionVariant>
	{
		private IControlsData _controlsData;

		public MiddleCalculationVariantControl(IControlsData controlsData) : base((MiddleCalculstionVariant variant) => variant.GetDescription())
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

		/// <summary>
		/// Every call sets all three items. GOST 9178-81 disables offset and tooth thickness, GOST
		/// 10242 disables general normal, and any other standard enables all three again.
		/// </summary>
		public void UpdateAvailability(PrecisionAnalysisStandard standard)
		{
			bool isGost9178 = standard == PrecisionAnalysisStandard.Gost9178_81;
			bool isGost10242 = standard == PrecisionAnalysisStandard.Gost10242;
			SetEnumItemEnabled(MiddleCalculstionVariant.MiddleGeneralNormal, !isGost10242);
			SetEnumItemEnabled(MiddleCalculstionVariant.MiddleOffset, !isGost9178);
			SetEnumItemEnabled(MiddleCalculstionVariant.MiddleToothThickness, !isGost9178);
		}
	}
}
