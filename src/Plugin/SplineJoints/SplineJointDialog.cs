/*
 * Chooses and builds the dialog object for a spline joint command and owns the mode block that
 * every such dialog shares. CreateDialog returns either a geometry dialog or the result of
 * CreateStrengthDialog. CreateStrengthDialog picks one of three strength dialogs from the
 * calculation standard and spline type in the handler's input. The base class creates a
 * SplineJointModeDialog wired to its own DialogEvents. Its UpdateData syncs the mode selection,
 * and its SetupPropertiesWindow adds the mode tab.
 */
using TFlex.Command;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Spline;


namespace TFlex.Gears.Plugin.SplineJoints
{
	internal class SplineJointDialog
	{
		public SplineJointModeDialog ModeDialog;

		// идентификаторы групп для окна свойств
		protected const string ModeGroupId = "TFlexGearsPluginSplineJointMode";
		protected const string FaceSelectionGroupId = "TFlexGearsPluginSplineJointFaceSelection";
		protected const string MainParametersGroupId = "TFlexGearsPluginSplineJointGeometricProperties";
		protected const string ToolParamsGroupId = "TFlexGearsPluginSplineJointToolParameters";
		protected const string ResultGeomeryDimensionsId = "TFlexGearsResultGeomeryDimensionsId";
		protected const string GeomParamsGroupId = "TFlexGearsPluginSplineJointGeomParams";
		protected const string ChamferGroupId = "TFlexGearsPluginSplineJointChamfer";
		protected const string PrecisionGroupId = "TFlexGearsPluginSplineJointPrecision";
		protected const string StrengthMainId = "TFlexGearsPluginSplineJointStrengthMain";
		protected const string StrengthGeometryId = "TFlexGearsPluginSplineJointStrengthGeometry";
		protected const string OperationConditionId = "TFlexGearsPluginSplineJointStrengthOperationCondition";
		protected const string MaterialId = "TFlexGearsPluginSplineJointStrengthMaterial";
		protected const string LoadsId = "TFlexGearsPluginSplineJointStrengthLoads";
		protected const string ToothGearOptionsId = "TFlexGearsPluginSplineJointStrengthToothGearOptions";
		protected const string WorkingConditionId = "TFlexGearsPluginSplineJointStrengthWorkingCondition";
		protected const string StressId = "TFlexGearsPluginSplineJointStrengthStress";
		protected const string ResultsId = "TFlexGearsPluginSplineJointStrengthResults";

		/// <summary>
		/// Created by a field initializer, so it exists before the constructor hands it to the mode
		/// block, which subscribes its select to it.
		/// </summary>
		public DialogEvents DialogEvents = new DialogEvents();

		public SplineJointDialog()
		{
			this.ModeDialog = new SplineJointModeDialog(DialogEvents);
		}

		/// <summary>
		/// Создает объект соответсвующего окна ввода для параметрической передачи
		/// </summary>
		/// <param name="dialogHandler">Обработчик диалога ввода параметров для построения</param>
		/// <param name="mode">Геометрический расчет или Прочностной расчет</param>
		/// <returns>Объект нужного окна ввода в зависимости от параметров быстрого ввода</returns>
		public static SplineJointDialog CreateDialog(SplineJointDialogHandler dialogHandler, DialogMode mode)
		{
			// The handler is used only on the strength path; any mode other than Geometry and
			// Strength falls through to the geometry dialog below.
			switch (mode)
			{
				case DialogMode.Geometry:
					{
						return new SplineJointGeometryDialog();
					}
				case DialogMode.Strength:
					{
						return CreateStrengthDialog(dialogHandler);
					}
			}
			return new SplineJointGeometryDialog();
		}

		public static SplineJointStrengthDialog CreateStrengthDialog(SplineJointDialogHandler dialogHandler)
		{
			// With no handler, the defaults are GOST21425 and a straight spline, which yields the
			// GOST 21425 dialog.
			var standard = dialogHandler?.Input.StrengthInput.CalculationStandard ?? CalculationStandards.GOST21425;
			bool state = (dialogHandler?.Input.GeometricProperties.SplineType ?? SplineType.Straight) == SplineType.Straight;
			// GOST21425 is kept only for straight splines; any other spline type gets the Anuriev
			// dialog instead, while the standard stored in the input stays unchanged.
			if (standard == CalculationStandards.GOST21425 && !state)
				standard = CalculationStandards.Anuriev;

			switch (standard)
			{
				case CalculationStandards.GOST21425:
				{
					return new SplineJointStrengthGOST21425Dialog();
				}
				case CalculationStandards.Anuriev:
				{
					return new SplineJointStrengthAnurievDialog();
				}
				case CalculationStandards.Niemann:
				{
					return new SplineJointStrengthNiemannDialog();
				}
			}

			// Standards other than these three also get the Anuriev dialog.
			return new SplineJointStrengthAnurievDialog();
		}

		/// <summary>
		/// Syncs the mode radio buttons with the handler's DialogMode, in the direction set by the
		/// handler's IsSaved flag.
		/// </summary>
		internal virtual void UpdateData(SplineJointDialogHandler dialogHandler)
		{
			ModeDialog.UpdateData(dialogHandler);
		}

		internal virtual void SetupPropertiesWindow(PropertiesWindow window)
		{
			// Only the mode tab is appended here, under ModeGroupId; the other protected group ids
			// are not used in this class.
			window.AppendTab(ModeGroupId, ModeDialog.Parent, Resources.IDS_SplineJoint_DialogMode_Title, false, false);
		}
	}
}
