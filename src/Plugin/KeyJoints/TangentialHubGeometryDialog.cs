/*
 * Shows the hub keyway width and height of a tangential key joint as read-only millimetre fields,
 * followed by a note text. UpdateData reads both values from the tangential tolerance parameters
 * and evaluates them under the parallel key's tolerance setting. It rounds them for display and
 * hides the height and note for two DIN standards.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Key;
using ModelUnits = TFlex.Model.Units;

namespace TFlex.Gears.Plugin.KeyJoints
{
	using StandardUnits = ModelUnits.StandardUnits;

	/// <summary>
	/// Диалог параметров шпоночного паза втулки для тангенциального шпоночного соединения
	/// </summary>
	class TangentialHubGeometryDialog : KeyJointAbstractDialog
	{
		public NumericInputControl WidthNumeric { get; }

		public NumericInputControl HeightNumeric { get; }

		private StaticTextControl TableDataText { get; }

		#region Конструктор

		/// <summary>
		/// Конструктор диалога
		/// </summary>
		public TangentialHubGeometryDialog()
			: base()
		{
			this.WidthNumeric = AddReadonlyNumeric(Properties.Resources.IDS_KeyJoint_Geometry_Width, StandardUnits.Length.Millimeter);
			
			// The asterisk on the height label goes with the note added below, and UpdateData
			// shows or hides both together.
			this.HeightNumeric = AddReadonlyNumeric(Properties.Resources.IDS_KeyJoint_Geometry_Height + "*", StandardUnits.Length.Millimeter);

			this.TableDataText = new StaticTextControl
			{
				Text = Properties.Resources.IDS_KeyJoint_Connection_TableDataText
			};
			this.Parent.Add(this.TableDataText);
		}
		#endregion

		public void UpdateData(KeyJointDialogHandler handler)
		{
			KeyJointTangentialKeyInput input = handler.Input.Tangential;
			GeometryCalculationWithTolerances keyTolerances = handler.Input.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
			TangentialKeyParameterTolerance tolerances = handler.Input.Tangential.Tolerances.Parameters;
			// Each value is evaluated for the current tolerance setting, then rounded by the
			// general precision before display.
			this.HeightNumeric.SetValue(Utils.RoundByGeneralPrecision(tolerances.HubKeywayHeight.GetCurrentValue(keyTolerances)));
			this.WidthNumeric.SetValue(Utils.RoundByGeneralPrecision(tolerances.HubKeywayWidth.GetCurrentValue(keyTolerances)));

			// Height is hidden for DIN268 and DIN271 and shown for any other standard, though its
			// value is still set above.
			this.HeightNumeric.IsVisible = input.Model.StandardForTangentialKey != StandardForTangentialKey.DIN268 &&
				input.Model.StandardForTangentialKey != StandardForTangentialKey.DIN271;
			this.TableDataText.IsVisible = this.HeightNumeric.IsVisible;
		}
	}
}
