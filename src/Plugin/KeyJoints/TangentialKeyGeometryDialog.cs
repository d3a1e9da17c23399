/*
 * Shows the key's width, height and length for a tangential key joint as read-only millimetre
 * fields with a note text below. UpdateData takes width and height from the tangential tolerance
 * parameters, evaluated under the parallel key's tolerance setting. It takes length straight from
 * the assembly input and rounds all three values.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Key;
using ModelUnits = TFlex.Model.Units;

namespace TFlex.Gears.Plugin.KeyJoints
{
	using StandardUnits = ModelUnits.StandardUnits;

	/// <summary>
	/// Диалог параметров шпонки для тангенциального соединения
	/// </summary>
	class TangentialKeyGeometryDialog : KeyJointAbstractDialog
	{
		public NumericInputControl WidthNumeric { get; }

		public NumericInputControl HeightNumeric { get; }

		public NumericInputControl LengthNumeric { get; }

		private StaticTextControl TableDataText { get; }

		#region Конструктор

		public TangentialKeyGeometryDialog()
			: base()
		{
			this.WidthNumeric = AddReadonlyNumeric(Properties.Resources.IDS_KeyJoint_Geometry_Width, StandardUnits.Length.Millimeter);
			// Unlike the shaft and hub dialogs, this class never changes the visibility of the
			// asterisked height field or the note.
			this.HeightNumeric = AddReadonlyNumeric(Properties.Resources.IDS_KeyJoint_Geometry_Height + "*", StandardUnits.Length.Millimeter);
			this.LengthNumeric = AddReadonlyNumeric(Properties.Resources.IDS_KeyJoint_Geometry_Length, StandardUnits.Length.Millimeter);
			this.TableDataText = new StaticTextControl
			{
				Text = Properties.Resources.IDS_KeyJoint_Connection_TableDataText
			};
			this.Parent.Add(this.TableDataText);
		}
		#endregion

		public void UpdateData(KeyJointDialogHandler handler)
		{
			// The tolerance setting comes from the ParallelKey input even though the parameters it
			// evaluates are the tangential ones.
			GeometryCalculationWithTolerances keyTolerances = handler.Input.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
			TangentialKeyParameterTolerance tolerances = handler.Input.Tangential.Tolerances.Parameters;

			this.HeightNumeric.SetValue(Utils.RoundByGeneralPrecision(tolerances.KeyHeight.GetCurrentValue(keyTolerances)));
			this.WidthNumeric.SetValue(Utils.RoundByGeneralPrecision(tolerances.KeyWidth.GetCurrentValue(keyTolerances)));
			// Length is not a tolerance parameter, so it is rounded directly without any tolerance
			// evaluation.
			this.LengthNumeric.SetValue(Utils.RoundByGeneralPrecision(handler.Input.Tangential.Assembly.KeyLength));
		}
	}
}
