/*
 * Holds the one GOST control dimension, a roll diameter that starts at 1 millimetre and is
 * reloaded from the computed StandardControl data.
 */
using TFlex.Gears.Worm.Calculation;
using static TFlex.Model.Units.StandardUnits;

namespace TFlex.Gears.Plugin.Worm
{
    public class StandardControllInputGost
    {
        /// <summary>
        /// Assign copies nothing, so RollDiameter_D keeps whatever this instance last loaded.
        /// </summary>
        public void Assign(StandardControllInputGost other)
        {
        }
        public DoubleDefaultUnitParameter RollDiameter_D { get; set; } = new DoubleDefaultUnitParameter(1, Length.Millimeter);
        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            Gears.Worm.Calculation.GearData gearData = computedWormData.WormGearData;
            RollDiameter_D.Load(gearData.WormStandardGeometricalParameters.StandardControl.GostRollDiameter_D);
        }
    }
}
