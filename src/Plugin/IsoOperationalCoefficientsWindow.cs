/*
 * Builds the ISO window from ISO contact and bending tabs and keeps bending KA following contact
 * KA: when unlocked contact KA applies changes and bending KA is unfocused, the value is copied
 * with bending events suppressed.
 */
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin
{
	class IsoOperationalCoefficientsWindow : OperationalCoefficientsWindow<IsoOperationalAnalysisData>
	{
		public IsoOperationalCoefficientsWindow() : base(new IsoOperationalCoefficientsControls(), new IsoBendingCoefficientsControls())
		{
			var contact = ((IsoOperationalCoefficientsControls)Contact);
			var bending = ((IsoBendingCoefficientsControls)Bending);
			var self = bending.FactorKABendingControl;
			contact.FactorKAContactControl.ChangesApplied += (sender, args) =>
			{
				using (self.SuppressEvents())
				{
					if (contact.FactorKAContactControl.LockState == CheckState.Unchecked && !self.IsFocused)
					{
						self.Value = contact.FactorKAContactControl.Value;
					}
				}
			};
		}
	}
}
