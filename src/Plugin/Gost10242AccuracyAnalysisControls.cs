/*
 * Connects the GOST 10242 accuracy parameters of a dialog to three enum selects and a button for
 * viewing backlash norms. LoadData copies the stored parameters into the selects.
 * LoadDataFromControls writes them back. LoadFromIntermediate refreshes the selects that follow
 * the calculation and narrows the pairing choices. Each of these returns at once, without calling
 * the base, unless the dialog's standard is Gost10242. Throughout, a lock in the Checked state
 * marks a calculated value and Normal marks a value the user chose.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
	internal class Gost10242AccuracyAnalysisControls : GostAccuracyAnalysisControlsBase
	{
		public GostPairingTypeSelectControl10242 PairingTypeSelectControl10242 { get; private set; }
		public GostCenterDistanceAccuracySelectControl10242 GostCenterDistanceAccuracy10242 { get; private set; }
		public Gost10242BacklashAccuracySelectControl BacklashAccuracyTypeGost10242 { get; private set; }

		public ButtonControl ViewBacklashNorms { get; private set; }

		//Конструктор
		public Gost10242AccuracyAnalysisControls(IControlsData controlsData, ToleranceRangeTypeSelectControl toleranceRangeType, IGearEditMode gearEditMode) : base(controlsData, toleranceRangeType, gearEditMode)
		{
			PairingTypeSelectControl10242 = AddSelect(new GostPairingTypeSelectControl10242(), false);

			GostCenterDistanceAccuracy10242 = AddSelect(new GostCenterDistanceAccuracySelectControl10242(), true);

			BacklashAccuracyTypeGost10242 = AddSelect(new Gost10242BacklashAccuracySelectControl(), true);

			// The button sits alone in a compact horizontal grid that is centered in the group;
			// UpdateAvailability sets whether it is enabled.
			ViewBacklashNorms = new ButtonControl { Text = Resources.IDS_AccuracyParameters_Gost_ViewBacklashNorms };
			var viewGridControl = TFlexUtils.GetCompactHorizontalGridControl(new[] { ViewBacklashNorms });
			Add(viewGridControl).HorizontalAlignment = HorizontalAlignment.Center;
		}

		//Загрузка данных из диалога
		internal override void LoadData(DialogData data)
		{
			// Because the return comes before base.LoadData, the shared base controls are not
			// loaded by this group for any other standard either.
			if (data.AccuracyAnalysisParameters.Standard != PrecisionAnalysisStandard.Gost10242) return;

			base.LoadData(data);

			// All three selects are filled inside SuppressEvents scopes, which are opened together
			// and disposed when the block ends.
			using (PairingTypeSelectControl10242.SuppressEvents())
			using (GostCenterDistanceAccuracy10242.SuppressEvents())
			using (BacklashAccuracyTypeGost10242.SuppressEvents())
			{
				var parameters = data.AccuracyAnalysisParameters.RackGost;

				//Тип сопряжения
				PairingTypeSelectControl10242.SelectedEnum = parameters.PairingsType;

				//Класс точности межосевого расстояния
				GostCenterDistanceAccuracy10242.SelectedEnum = parameters.CenterDistanceAccuracyClass;
				// A custom value maps to Normal and a calculated one to Checked.
				// LoadDataFromControls reverses this mapping, and LoadFromIntermediate overwrites
				// only Checked selects, so a user's choice survives recalculation.
				GostCenterDistanceAccuracy10242.LockState = (parameters.CustomCenterDistanceAccuracyClass) ?
					CheckState.Normal :
					CheckState.Checked;

				//Вид сопряжения
				BacklashAccuracyTypeGost10242.SelectedEnum = parameters.BacklashAccuracyType;
				BacklashAccuracyTypeGost10242.LockState = (parameters.CustomBacklashAccuracyType) ?
					CheckState.Normal :
					CheckState.Checked;
			}
		}

		//Активация состояния элементов
		internal override void UpdateAvailability()
		{
			base.UpdateAvailability();

			// The center distance class select is shown only while a full gear is edited, but
			// LoadData and LoadDataFromControls still read and write it when it is hidden.
			var isFullGear = _gearEditMode.IsFullGear();

			GostCenterDistanceAccuracy10242.IsVisible = isFullGear;

			//Активировать "Просмотр норм бокового зазора" только в том случае, когда ТД находится в номинале
			ViewBacklashNorms.IsEnabled = _toleranceRangeType.SelectedEnum == ToleranceRangeType.Nominal;
		}

		//Сохранение данных
		internal override void LoadDataFromControls(DialogData data)
		{
			if (data.AccuracyAnalysisParameters.Standard != PrecisionAnalysisStandard.Gost10242) return;

			base.LoadDataFromControls(data);
			
			var parameters = data.AccuracyAnalysisParameters.RackGost;

			//Тип сопряжения
			parameters.PairingsType = PairingTypeSelectControl10242.SelectedEnum;

			//Класс точности межосевого расстояния
			parameters.CenterDistanceAccuracyClass = GostCenterDistanceAccuracy10242.SelectedEnum;
			// Only Normal counts as custom, so any other lock state stores the value as
			// calculated.
			parameters.CustomCenterDistanceAccuracyClass = GostCenterDistanceAccuracy10242.LockState == CheckState.Normal;

			//Вид бокового зазора
			parameters.BacklashAccuracyType = BacklashAccuracyTypeGost10242.SelectedEnum;
			parameters.CustomBacklashAccuracyType = BacklashAccuracyTypeGost10242.LockState == CheckState.Normal;
		}

		//Загрузка данных из смарт-документа в контролы
		internal override void LoadFromIntermediate(GearData gearData, DialogData data)
		{
			if (data.AccuracyAnalysisParameters.Standard != PrecisionAnalysisStandard.Gost10242) return;
			base.LoadFromIntermediate(gearData, data);
			var result = gearData.AccuracyAnalysisResults.RackGost;
			// The null-conditional makes calculationResults null whenever RackGost is null, which
			// skips the range filter below.
			var calculationResults = gearData.AccuracyAnalysisResults.RackGost?.StandardAccuracyNumbersRack;
			if (result != null)
			{
				// Only a Checked select takes the calculated value; a class the user set by hand
				// has LockState Normal and is left unchanged.
				if (GostCenterDistanceAccuracy10242.LockState == CheckState.Checked)
				{
					using (GostCenterDistanceAccuracy10242.SuppressEvents())
					{
						GostCenterDistanceAccuracy10242.SelectedEnum = result.CenterDistanceAccuracyClassGost10242;
					}
				}
				if (BacklashAccuracyTypeGost10242.LockState == CheckState.Checked)
				{
					using (BacklashAccuracyTypeGost10242.SuppressEvents())
					{
						BacklashAccuracyTypeGost10242.SelectedEnum = result.BacklashAccuracyTypeGost10242;
					}
				}
			}
			var isfilterRange = (FilterRangeToggle.IsChecked == true);
			//контрол пары
			PairingTypeSelectControl10242.SetEnabledAllItems();
			if (isfilterRange && calculationResults!=null)
			{
				// The limit object is built from the pairing item count, the general norm limits
				// and the current gearing limits. The same object then decides which items are
				// enabled and where the selection is moved to stay in range.
				var replaceContorolLimit = new AccuracySelectContorolDisableLimit(PairingTypeSelectControl10242.Items.Count,
					calculationResults.CouplingRangeLimits.GeneralNormLimits,
					calculationResults.CouplingRangeLimits.CurrentLimitsGearing);
				PairingTypeSelectControl10242.SetEnabledItems(replaceContorolLimit);
				PairingTypeSelectControl10242.SetSelectValueInRange(replaceContorolLimit);
			}
		}
	}
}
