/*
 * Shows the pinion and wheel HiCoefficient values of the GOST basic rack as read-only values. Both
 * inputs are disabled and are filled only by LoadIntermediate from calculated gear data, so the
 * group has no Save.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Bevel
{
    internal class HiCoefficientGroup : GearsNumericGroup
    {
        public HiCoefficientGroup(IControlsData data) : base(data)
        {
            Parent.Label = Constants.BevelSourceContour.GostHiCoefficient.Symbol;
            Parent.HintText = Constants.BevelSourceContour.GostHiCoefficient.Name;

            PinionControl.IsEnabled = false;
            WheelControl.IsEnabled = false;
        }

        /// <summary>
        /// The values come from calculated geometry, not from stored input.
        /// </summary>
        internal void LoadIntermediate(BevelGearData gearData)
        {
            PinionControl.SetValue(gearData.BevelStandardGeometricalParameters.GostBasicRack.HiCoefficient.Pinion);
            WheelControl .SetValue(gearData.BevelStandardGeometricalParameters.GostBasicRack.HiCoefficient.Wheel);
        }
    }
}
