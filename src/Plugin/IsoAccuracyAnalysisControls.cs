/*
 * Binds the ISO accuracy grade to two selects: a general grade and a separate gear grade that the
 * user can override. It also provides a button that starts the standardized analysis. The gear
 * select's lock state records whether its value is the user's own (Normal) or follows the general
 * grade (Checked). LoadData and LoadFromIntermediate keep the gear select equal to the general
 * grade while it is Checked. LoadDataFromControls saves both grades and the user flag.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
	/// <summary>
	/// Группа средств управления для параметров ISO
	/// </summary>
	internal class IsoAccuracyAnalysisControls : BaseControls
	{
		//Точность ISO 
		public AccuracyPrecisionSelectControl IsoAccuracyGradeSelectControl { get; private set; }
		/// <summary>
		/// The gear select uses the same list of standard grades as the general select but gets its
		/// own label and lock settings.
		/// </summary>
		public AccuracyPrecisionSelectControl IsoAccuracyGradeSelectControlGear { get; private set; }
		//Просмотреть результаты
		public ButtonControl ViewResults { get; private set; }

		//контрол выбора типа допуска
		public readonly ToleranceRangeTypeSelectControl _toleranceRangeType;

		//Режим
		private readonly IGearEditMode _gearEditMode;

		//Конструктор
		public IsoAccuracyAnalysisControls(IControlsData controlsData, ToleranceRangeTypeSelectControl toleranceRangeType, IGearEditMode gearEditMode) : base(controlsData)
		{
			// The tolerance range select and the edit mode are kept so that UpdateAvailability can
			// read them later.
			_toleranceRangeType = toleranceRangeType;
			_gearEditMode = gearEditMode;

			IsoAccuracyGradeSelectControl = AddSelect(new AccuracyPrecisionSelectControl(StandardValuesLoader.Instance.IsoAccuracyGradePrecision), false);
			IsoAccuracyGradeSelectControlGear = AddSelect(new AccuracyPrecisionSelectControl(StandardValuesLoader.Instance.IsoAccuracyGradePrecision), false);
			IsoAccuracyGradeSelectControlGear.Label = Resources.IDS_AccuracyAnalysis_Iso_AccuracyGrade_Gear;
			// The gear select has no lock tool shown (ToolVisibility.None) and uses ShowOnLock
			// behavior, unlike the general select, which keeps its defaults.
			IsoAccuracyGradeSelectControlGear.LockMode = ToolVisibility.None;
			IsoAccuracyGradeSelectControlGear.LockBehavior = ControlLockBehavior.ShowOnLock;
			ViewResults = new ButtonControl { Text = Resources.IDS_StartStanardizedAnalysis };

			var bbx = TFlexUtils.GetCompactHorizontalGridControl(new[] {  ViewResults });
			Add(bbx).HorizontalAlignment = HorizontalAlignment.Center;
		}

		//Загрузка данных из диалога
		internal override void LoadData(DialogData data)
		{
			base.LoadData(data);

			using (IsoAccuracyGradeSelectControl.SuppressEvents())
			using (IsoAccuracyGradeSelectControlGear.SuppressEvents())
			{
				IsoAccuracyGradeSelectControl.Current = data.AccuracyAnalysisParameters.IsoAccuracyGrade;
				// A true IsoAccuracyGradeGearUser flag maps to Normal, and false maps to Checked.
				IsoAccuracyGradeSelectControlGear.LockState = (data.AccuracyAnalysisParameters.IsoAccuracyGradeGearUser) ?
					CheckState.Normal :
					CheckState.Checked;

				// When the gear grade is not user-set, the stored gear grade is ignored and the
				// general grade is shown in its place.
				if (data.AccuracyAnalysisParameters.IsoAccuracyGradeGearUser)
					IsoAccuracyGradeSelectControlGear.Current = data.AccuracyAnalysisParameters.IsoAccuracyGradeGear;
				else
					IsoAccuracyGradeSelectControlGear.Current = data.AccuracyAnalysisParameters.IsoAccuracyGrade;
			}
		}

		internal override void LoadDataFromControls(DialogData data)
		{
			base.LoadDataFromControls(data);

			// Current is nullable, so an empty select is saved as grade 6; for example, no
			// selection gives IsoAccuracyGrade = 6.
			data.AccuracyAnalysisParameters.IsoAccuracyGrade = IsoAccuracyGradeSelectControl.Current.GetValueOrDefault(6);
			// The gear grade is saved even when it is not user-set, and in that case it holds the
			// copied general grade.
			data.AccuracyAnalysisParameters.IsoAccuracyGradeGear = IsoAccuracyGradeSelectControlGear.Current.GetValueOrDefault(6);
			data.AccuracyAnalysisParameters.IsoAccuracyGradeGearUser = IsoAccuracyGradeSelectControlGear.LockState == CheckState.Normal;
		}

		//Загрузка данных из смарт-документа в контролы
		internal override void LoadFromIntermediate(GearData gearData, DialogData data)
		{
			base.LoadFromIntermediate(gearData, data);

			//Если НЕТ слияния визуалов, то скопировать данные с элемента "точность окружной шестерни" к "точность окружной колеса" 
			if (IsoAccuracyGradeSelectControlGear.LockState == CheckState.Checked)
			{
				// Copying the general grade under suppressed events keeps the Checked gear select
				// in step after the document data has been loaded.
				using (IsoAccuracyGradeSelectControlGear.SuppressEvents())
				{
					IsoAccuracyGradeSelectControlGear.Current = IsoAccuracyGradeSelectControl.Current;
				}
			}
		}

		internal override void UpdateAvailability()
		{
			base.UpdateAvailability();

			//Активировать "Просмотр результатов", только если ТД находится в номинале
			ViewResults.IsEnabled = _toleranceRangeType.SelectedEnum == ToleranceRangeType.Nominal;

			//только если редктирование полного колеса
			var isFullGear = _gearEditMode.IsFullGear();

			// The gear grade select is visible only while a full gear is edited; its value is
			// still saved when it is hidden.
			IsoAccuracyGradeSelectControlGear.IsVisible = isFullGear;
		}
	}
}
