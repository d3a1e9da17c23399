/*
 * Group holding one numeric input for the model's pattern taper. The input is synced with
 * ModelInput.PatternTaper in the direction given by handler.IsSaved, and the group is disabled for
 * weld constructions.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Wheel
{
	internal class PatternTaperDialog : WheelEntityAbstractDialog
	{
		internal NumericInputControl PatternTaperNumeric { get; }

		public PatternTaperDialog(DialogEvents dialogEvents)
		{
			// The same resource string labels both the numeric input and its group.
			PatternTaperNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Model_PatternTaper);
			Parent.Label = Resources.IDS_Wheel_Model_PatternTaper;
		}

		public void UpdateData(WheelDialogHandler handler)
		{
			ModelInput modelInput = handler.Input.Model;
			PatternTaperNumeric.UpdateData(modelInput.PatternTaper, handler.IsSaved);
			// This is re-evaluated on every update, so the group follows IsWeldConstruction both
			// ways.
			Parent.IsEnabled = !modelInput.IsWeldConstruction;
		}
	}
}
