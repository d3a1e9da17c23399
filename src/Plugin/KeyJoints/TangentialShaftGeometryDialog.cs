/*
 * Shows the shaft keyway width and height of a tangential key joint as read-only millimetre fields
 * with a note text below, laid out the same way as the hub dialog. UpdateData evaluates both
 * values from the tangential tolerance parameters under the parallel key's tolerance setting and
 * rounds them. It then sets field visibility by the selected standard.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Key;
using ModelUnits = TFlex.Model.Units;

namespace TFlex.Gears.Plugin.KeyJoints
{
	using StandardUnits = ModelUnits.StandardUnits;

	/// <summary>
	/// Диалог параметров шпоночного паза вала для тангенциального шпоночного соединения
	/// </summary>
	class TangentialShaftGeometryDialog : KeyJointAbstractDialog
	{
		public NumericInputControl WidthNumeric { get; }

		public NumericInputControl HeightNumeric { get; }

		private StaticTextControl TableDataText { get; }

		#region Конструктор

		public TangentialShaftGeometryDialog()
			: base()
		{
			this.WidthNumeric = AddReadonlyNumeric(Properties.Resources.IDS_KeyJoint_Geometry_Width, StandardUnits.Length.Millimeter);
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
			// keyTolerances is read from the ParallelKey input and passed to each GetCurrentValue
			// call.
			GeometryCalculationWithTolerances keyTolerances = handler.Input.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
			TangentialKeyParameterTolerance tolerances = handler.Input.Tangential.Tolerances.Parameters;

			this.HeightNumeric.SetValue(Utils.RoundByGeneralPrecision(tolerances.ShaftKeywayHeight.GetCurrentValue(keyTolerances)));
			this.WidthNumeric.SetValue(Utils.RoundByGeneralPrecision(tolerances.ShaftKeywayWidth.GetCurrentValue(keyTolerances)));

			// For example, with DIN268 selected the height field and note are hidden while the
			// width stays visible.
			this.HeightNumeric.IsVisible = input.Model.StandardForTangentialKey != StandardForTangentialKey.DIN268 &&
				input.Model.StandardForTangentialKey != StandardForTangentialKey.DIN271;
			// This must follow the height visibility step, because the note copies the visibility
			// just set on the height field.
			this.TableDataText.IsVisible = this.HeightNumeric.IsVisible;
		}
	}
}
