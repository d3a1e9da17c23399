using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.FitJoints
{
    /// <summary>
    /// Size of a fit joint: the diameter of the fit and the length over which it holds.
    /// </summary>
    public class FitMainParameters
    {
        public DoubleDefaultUnitParameter MainDiameter { get; set; } = new DoubleDefaultUnitParameter(50, StandardUnits.Length.Millimeter);

        public DoubleDefaultUnitParameter ActiveLength { get; set; } = new DoubleDefaultUnitParameter(50, StandardUnits.Length.Millimeter);

        public void Assign(FitMainParameters other)
        {
            MainDiameter.Assign(other.MainDiameter);
            ActiveLength.Assign(other.ActiveLength);
        }
    }
}
