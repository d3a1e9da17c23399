/*
 * Numeric field bound to DialogData.SweepPrecision that accepts any value from 1E-9 upward.
 * LoadData and SaveFromControls copy it directly, without rounding.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;


namespace TFlex.Gears.Plugin
{
	class SweepPrecisionNumericControl : NumericInputControl
    {
		public SweepPrecisionNumericControl()
        {
			this.Label = Resources.IDS_ExtrudePrecision;
			this.Range = new Range(1E-9, Range.AnyRealValue.Max);
		}

		internal void LoadData(GearPair gearPair)
        {
			this.Value = gearPair.Parameters.SweepPrecision;
		}

		internal void SaveFromControls(GearPair gearPair)
        {
			gearPair.Parameters.SweepPrecision = this.Value;
		}
	}
}
