/*
 * Fills the tooth depth panel with reference depth, addendum, dedendum and tip clearance as
 * read-only worm and wheel pairs, plus the wheel outside addendum as a single control. UpdateData
 * copies values from the Depth group of the standard geometry and changes no visibility.
 */
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Plugin.Worm
{
	internal class WormToothNominalParams : WormNominalControlsBase
	{
		public NumericControlPair ReferenceToothDepth { get; }
		public NumericControlPair ReferenceAddendum { get; }
		public NumericControlPair ReferenceDedendum { get; }
		public Dialogs.NumericInputControl OutsideAddendumWheel { get; }
		public NumericControlPair TipClearance { get; }

		public WormToothNominalParams()
		{
			CoeffGrid.Label = Properties.Resources.IDS_WormGearing_Nominal_Tooth;

			ReferenceToothDepth = AddPairReadonly(Constants.WormNominal.ReferenceToothDepth);
			ReferenceAddendum = AddPairReadonly(Constants.WormNominal.ReferenceAddendum);
			ReferenceDedendum = AddPairReadonly(Constants.WormNominal.ReferenceDedendum);
			TipClearance = AddPairReadonly(Constants.WormNominal.TipClearance);
			// A single control in the second column, unlike the pairs added above.
			OutsideAddendumWheel = AddNumeric(Constants.WormNominal.OutsideAddendumWheel, ColumnPosition.Second, "");
		}

		public override void UpdateData(WormDialogHandler dialogHandler)
		{
			// Returns when the Depth group is null, leaving the controls as they were. Only the
			// links before WormStandardGeometricalParameters use the null-conditional operator.
			GeometricalParameters.StandardDepth StandardDepth = dialogHandler.ComputedWormData?.WormGearData?.WormStandardGeometricalParameters.Depth;
			if (StandardDepth == null)
			{
				return;
			}

			Set(ReferenceToothDepth, StandardDepth.ReferenceToothDepth_h);
			Set(ReferenceAddendum, StandardDepth.ReferenceAddendum_ham);
			Set(ReferenceDedendum, StandardDepth.ReferenceDedendum_hfm);
			Set(OutsideAddendumWheel, StandardDepth.OutsideAddendumWheel_he2);
			Set(TipClearance, StandardDepth.TipClearance_c);
		}
	}
}
