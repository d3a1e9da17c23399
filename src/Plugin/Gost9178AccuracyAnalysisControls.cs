/*
 * Connects the GOST 9178-81 accuracy parameters, stored in the dialog's Gost parameter set under
 * 9178-suffixed names, to three enum selects and a backlash norms button. LoadData and
 * LoadDataFromControls move values between the stored parameters and the selects.
 * LoadFromIntermediate copies calculated values into the selects whose lock is Checked and can
 * limit the pairing type items to the calculated coupling range. Every one of these methods
 * returns without calling the base unless the standard is Gost9178_81.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
	/// <summary>
	/// Группа средств управления ГОСТ 9178-81
	/// </summary>
	internal class Gost9178AccuracyAnalysisControls : GostAccuracyAnalysisControlsBase
	{
		public GostPairingTypeSelectControl9178 PairingTypeSelectControl9178 { get; private set; }
		public GostCenterDistanceAccuracySelectControl9178 GostCenterDistanceAccuracy9178 { get; private set; }
		public Gost9178BacklashAccuracySelectControl BacklashAccuracyTypeGost9178 { get; private set; }

		public ButtonControl ViewBacklashNorms { get; private set; }

		//Конструктор
		public Gost9178AccuracyAnalysisControls(IControlsData controlsData, ToleranceRangeTypeSelectControl toleranceRangeType, IGearEditMode gearEditMode) : base(controlsData, toleranceRangeType, gearEditMode)
		{
			PairingTypeSelectControl9178 = AddSelect(new GostPairingTypeSelectControl9178(), false);

			GostCenterDistanceAccuracy9178 = AddSelect(new GostCenterDistanceAccuracySelectControl9178(), true);

			BacklashAccuracyTypeGost9178 = AddSelect(new Gost9178BacklashAccuracySelectControl(), true);

			// The button is placed alone in a compact horizontal grid and centered; its enabled
			// state comes from UpdateAvailability.
			ViewBacklashNorms = new ButtonControl { Text = Resources.IDS_AccuracyParameters_Gost_ViewBacklashNorms };
			var viewGridControl = TFlexUtils.GetCompactHorizontalGridControl(new[] { ViewBacklashNorms });
			Add(viewGridControl).HorizontalAlignment = HorizontalAlignment.Center;
		}

		//Загрузка данных из диалога
		internal override void LoadData(DialogData data)
		{
			// Because the check comes before base.LoadData, the base controls are not loaded by
			// this group for other standards.
			if (data.AccuracyAnalysisParameters.Standard != PrecisionAnalysisStandard.Gost9178_81) return;

			base.LoadData(data);

			// The three selects are filled inside SuppressEvents scopes that end together when the
			// block closes.
			using (PairingTypeSelectControl9178.SuppressEvents())
			using (GostCenterDistanceAccuracy9178.SuppressEvents())
			using (BacklashAccuracyTypeGost9178.SuppressEvents())
			{
				var parameters = data.AccuracyAnalysisParameters.Gost;

				//Тип сопряжения
				PairingTypeSelectControl9178.SelectedEnum = parameters.PairingsType9178;

				//Класс точности межосевого расстояния
				GostCenterDistanceAccuracy9178.SelectedEnum = parameters.CenterDistanceAccuracyClass9178;
				// A true custom flag gives Normal and a false flag gives Checked;
				// LoadDataFromControls turns Normal back into true.
				GostCenterDistanceAccuracy9178.LockState = (parameters.CustomCenterDistanceAccuracyClass9178) ?
					CheckState.Normal :
					CheckState.Checked;

				//Вид сопряжения
				BacklashAccuracyTypeGost9178.SelectedEnum = parameters.BacklashAccuracyTypeGost9178;
				BacklashAccuracyTypeGost9178.LockState = (parameters.CustomBacklashAccuracyTypeGost9178) ?
					CheckState.Normal :
					CheckState.Checked;
			}
		}

		//Активация состояния элементов
		internal override void UpdateAvailability()
		{
			base.UpdateAvailability();

			var isFullGear = _gearEditMode.IsFullGear();

			// The center distance class select is visible only for a full gear, but its value is
			// still loaded and saved while it is hidden.
			GostCenterDistanceAccuracy9178.IsVisible = isFullGear;

			//Активировать "Просмотр норм бокового зазора" только в том случае, когда ТД находится в номинале
			ViewBacklashNorms.IsEnabled = _toleranceRangeType.SelectedEnum == ToleranceRangeType.Nominal;
		}

		//Сохранение данных
		internal override void LoadDataFromControls(DialogData data)
		{
			if (data.AccuracyAnalysisParameters.Standard != PrecisionAnalysisStandard.Gost9178_81) return;

			base.LoadDataFromControls(data);
			
			var parameters = data.AccuracyAnalysisParameters.Gost;

			//Тип сопряжения
			parameters.PairingsType9178 = PairingTypeSelectControl9178.SelectedEnum;

			//Класс точности межосевого расстояния
			parameters.CenterDistanceAccuracyClass9178 = GostCenterDistanceAccuracy9178.SelectedEnum;
			// Any lock state other than Normal is saved as not custom.
			parameters.CustomCenterDistanceAccuracyClass9178 = GostCenterDistanceAccuracy9178.LockState == CheckState.Normal;

			//Вид бокового зазора
			parameters.BacklashAccuracyTypeGost9178 = BacklashAccuracyTypeGost9178.SelectedEnum;
			parameters.CustomBacklashAccuracyTypeGost9178 = BacklashAccuracyTypeGost9178.LockState == CheckState.Normal;
		}

		//Загрузка данных из смарт-документа в контролы
		internal override void LoadFromIntermediate(GearData gearData, DialogData data)
		{
			if (data.AccuracyAnalysisParameters.Standard != PrecisionAnalysisStandard.Gost9178_81) return;
			base.LoadFromIntermediate(gearData, data);
			// Unlike the rack variant, the same result object both feeds the locked selects and
			// provides the coupling range limits below.
			var result = gearData.AccuracyAnalysisResults.Gost;
			if (result != null)
			{
				// Only a calculated (Checked) select is overwritten, so a value the user chose by
				// hand is kept across recalculation.
				if (GostCenterDistanceAccuracy9178.LockState == CheckState.Checked)
				{
					using (GostCenterDistanceAccuracy9178.SuppressEvents())
					{
						GostCenterDistanceAccuracy9178.SelectedEnum = result.CenterDistanceAccuracyClassGost9178;
					}
				}
				if (BacklashAccuracyTypeGost9178.LockState == CheckState.Checked)
				{
					using (BacklashAccuracyTypeGost9178.SuppressEvents())
					{
						BacklashAccuracyTypeGost9178.SelectedEnum = result.BacklashAccuracyTypeGost9178;
					}
				}
			}
			var isfilterRange = (FilterRangeToggle.IsChecked == true);
			//контрол пары
			PairingTypeSelectControl9178.SetEnabledAllItems();
			if (isfilterRange && result != null)
			{
				// The item count and the two sets of coupling limits from the result form one
				// object. The pairing select uses it both to enable items and to keep its
				// selection in range.
				var replaceContorolLimit = new AccuracySelectContorolDisableLimit(PairingTypeSelectControl9178.Items.Count,
					result.StandardAccuracyNumbers.CouplingRangeLimits.GeneralNormLimits,
					result.StandardAccuracyNumbers.CouplingRangeLimits.CurrentLimitsGearing);
				PairingTypeSelectControl9178.SetEnabledItems(replaceContorolLimit);
				PairingTypeSelectControl9178.SetSelectValueInRange(replaceContorolLimit);
			}
		}
	}
}
