using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.SplineJoints
{
	/// <summary>
	/// Отключаемые строки модального окна выбора допуска в параметрических зубчатых передачах
	/// </summary>
	class ToleranceModalTitleRows
	{
		private const string LowerValueTitleToleranceModalWindowtId = "TFlexSplineAccuracyWindowLowerTitle";
		private const string NominalValueTitleToleranceModalWindowtId = "TFlexSplineAccuracyWindowNominalTitle";
		private const string UpperValueTitleToleranceModalWindowtId = "TFlexSplineAccuracyWindowUpperTitle";
		/// <summary>
		/// This id is distinct from the upper value title id.
		/// </summary>
		private const string ToleranceTitleModalWindowtId = "TFlexSplineAccuracyWindowToleranceTitle";
		private const string NoTitleToleranceModalWindowtId = "TFlexSplineAccuracyWindowNoTitle";

		/// <summary>
		/// Название детали в модальном окне
		/// </summary>
		public StaticTextControl PartName { get; private set; } = new StaticTextControl(NoTitleToleranceModalWindowtId, " ");
		/// <summary>
		/// Нижнее предельное значение в модальном окне
		/// </summary>
		public StaticTextControl LowerValue { get; private set; } = new StaticTextControl(LowerValueTitleToleranceModalWindowtId);
		/// <summary>
		/// Номинальное значение в модальном окне
		/// </summary>
		public StaticTextControl NominalValue { get; private set; } = new StaticTextControl(NominalValueTitleToleranceModalWindowtId);
		/// <summary>
		/// Верхнее предельное значение в модальном окне
		/// </summary>
		public StaticTextControl UpperValue { get; private set; } = new StaticTextControl(UpperValueTitleToleranceModalWindowtId);
		/// <summary>
		/// Размер допуска в модальном окне
		/// </summary>
		public StaticTextControl Tolerance { get; private set; } = new StaticTextControl(ToleranceTitleModalWindowtId);

		/// <summary>
		/// The nominal and tolerance captions never change, so they are set once here. The lower
		/// and upper captions stay unset until DimensionDisplay is called.
		/// </summary>
		public ToleranceModalTitleRows()
		{
			NominalValue.Label = Resources.IDS_SplineJoint_AccuracyModalWindow_NominalTiltle;
			NominalValue.AutoAddLabelColon = true;
			
			Tolerance.Label = Resources.IDS_SplineJoint_AccuracyModalWindow_ToleranceTiltle;
			Tolerance.AutoAddLabelColon = true;
		}

		/// <summary>
		/// Выбор режима запись верхнего и нижнего отклонения между Отклонениями и Предельными размерами
		/// </summary>
		public void DimensionDisplay(ToleranceOutput tolerance)
		{
			// Any other ToleranceOutput value leaves the lower and upper captions unchanged.
			switch (tolerance)
			{
				case ToleranceOutput.AsDeviations:
					LoadDeviations();
					break;
				case ToleranceOutput.AsLimits:
					LoadLimits();
					break;
			}
		}

		private void LoadDeviations()
		{
			LowerValue.Label = Resources.IDS_SplineJoint_AccuracyModalWindow_LowerDeviationTiltle;
			LowerValue.AutoAddLabelColon = true;

			UpperValue.Label = Resources.IDS_SplineJoint_AccuracyModalWindow_UpperDeviationTiltle;
			UpperValue.AutoAddLabelColon = true;
		}

		private void LoadLimits()
		{
			LowerValue.Label = Resources.IDS_SplineJoint_AccuracyModalWindow_LowerLimitTiltle;
			LowerValue.AutoAddLabelColon = true;

			UpperValue.Label = Resources.IDS_SplineJoint_AccuracyModalWindow_UpperLimitTiltle;
			UpperValue.AutoAddLabelColon = true;
		}
	}
}
