using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Worm
{
    /// <summary>
    /// One tab of the worm strength windows: rows of results (read-only) or of factors that
    /// show the computed value until the user unlocks them. Pair rows have a worm and a wheel
    /// column.
    /// </summary>
    internal class WormStrengthGrid : BaseCoefficientControls
    {
        public WormStrengthGrid(bool hasPairs) : base(Resources.IDS_WormGearing_Worm, Resources.IDS_WormGearing_Wheel)
        {
            HeaderLabelsVisible = hasPairs;
        }

        public NumericInputControl AddValue(Constants.ParameterNameInfo info)
        {
            return AddSingleParameter(info, true);
        }

        public NumericControlPair AddPairValue(Constants.ParameterNameInfo info)
        {
            return AddPair(info, true);
        }

        public NumericInputControl AddInput(Constants.ParameterNameInfo info)
        {
            return AddSingleParameter(info, false, true);
        }

        public void AddRow(BaseControl control)
        {
            AddBaseControl(control, true);
        }

        public void Show(NumericInputControl control, double value)
        {
            Set(control, value);
        }

        public void Show(NumericControlPair pair, Gears.Worm.WormDoublePair values)
        {
            Set(pair, values);
        }
    }
}
