/*
 * Holds the DIN control dimensions, refreshed from the StandardControl block of the worm's
 * standard geometry. LoadIntermediate always overwrites the four millimetre values. It replaces
 * the measured teeth count only when the user has not chosen to enter it.
 */
using TFlex.Gears.Worm.Calculation;
using static TFlex.Model.Units.StandardUnits;

namespace TFlex.Gears.Plugin.Worm
{
    public class StandardControllInputDin
    {
        /// <summary>
        /// Each dimension starts at 1 millimetre before the first load.
        /// </summary>
        public DoubleDefaultUnitParameter HeightChord_h { get; set; } = new DoubleDefaultUnitParameter(1, Length.Millimeter);
        public DoubleDefaultUnitParameter HeightChordWheel_h { get; set; } = new DoubleDefaultUnitParameter(1, Length.Millimeter);
        public DoubleDefaultUnitParameter RollDiameter_D { get; set; } = new DoubleDefaultUnitParameter(1, Length.Millimeter);
        public DoubleDefaultUnitParameter RollDiameterWheel_D { get; set; } = new DoubleDefaultUnitParameter(1, Length.Millimeter);
        /// <summary>
        /// When true, WheelMeasureTeethNumber_k is treated as user-entered, and loading leaves it
        /// alone.
        /// </summary>
        public bool UserTeethNumber_k { get; set; }
        /// <summary>
        /// Starts at 3, and this value is kept until a load replaces it or the user sets it.
        /// </summary>
        public IntParameter WheelMeasureTeethNumber_k { get; set; } = new IntParameter(3);
        /// <summary>
        /// Copies only the user-entry flag. The dimensions and the teeth count of this instance are
        /// not copied.
        /// </summary>
        public void Assign(StandardControllInputDin other)
        {
            UserTeethNumber_k = other.UserTeethNumber_k;
        }
        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            Gears.Worm.Calculation.GearData gearData = computedWormData.WormGearData;
            HeightChord_h.Load(gearData.WormStandardGeometricalParameters.StandardControl.DinHeightChord_h);
            HeightChordWheel_h.Load(gearData.WormStandardGeometricalParameters.StandardControl.DinHeightChordWheel_h);
            RollDiameter_D.Load(gearData.WormStandardGeometricalParameters.StandardControl.DinRollDiameter_D);
            RollDiameterWheel_D.Load(gearData.WormStandardGeometricalParameters.StandardControl.DinRollDiameterWheel_D);
            // If the flag is cleared, the computed teeth count replaces the current one. If it is
            // set, a user value such as 5 survives every recalculation.
            if (!UserTeethNumber_k)
                WheelMeasureTeethNumber_k.Set(gearData.WormStandardGeometricalParameters.StandardControl.WheelMeasureTeethNumber_k);
        }
    }
}
