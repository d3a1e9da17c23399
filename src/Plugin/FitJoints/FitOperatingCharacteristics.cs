using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.FitJoints
{
    /// <summary>
    /// Operating load of a fit joint. Two of power, speed and torque are inputs, and the third is
    /// derived according to SelectedAnalysisParameters, as for key joints.
    /// </summary>
    public class FitOperatingCharacteristics
    {
        /// <summary>
        /// When set, speed and torque follow the loads diagram of the connected shaft.
        /// </summary>
        public bool IsByDiagram { get; set; } = true;

        public SelectedAnalysisParameters SelectedAnalysisParameters { get; set; }

        public DoubleUnitParameter Power { get; set; } = new DoubleUnitParameter(5000, StandardUnits.Power.Watt);

        public DoubleUnitParameter RotationSpeed { get; set; } = new DoubleUnitParameter(120, StandardUnits.AngularVelocity.RevolutionsPerMinute);

        public DoubleUnitParameter Torque { get; set; } = new DoubleUnitParameter(397.887358, StandardUnits.Torque.NewtonMeter);

        /// <summary>
        /// Recalculates the dependent value from P = π·T·n/30 (n in rpm); a zero divisor gives 0.
        /// </summary>
        public void SetOperatingCharacteristics()
        {
            switch (SelectedAnalysisParameters)
            {
                case SelectedAnalysisParameters.PowerAndRevolutions:
                    if (((double)RotationSpeed).DoublesAreEqual(0))
                    {
                        Torque.Set(0);
                        return;
                    }
                    Torque.Set(30 * Power / (Math.PI * RotationSpeed));
                    break;
                case SelectedAnalysisParameters.RevolutionsAndTorque:
                    Power.Set(Math.PI * Torque * RotationSpeed / 30);
                    break;
                case SelectedAnalysisParameters.PowerAndTorque:
                    if (((double)Torque).DoublesAreEqual(0))
                    {
                        RotationSpeed.Set(0);
                        return;
                    }
                    RotationSpeed.Set(30 * Power / (Math.PI * Torque));
                    break;
            }
        }

        /// <summary>
        /// Takes speed and torque from the loads diagram; power is updated by the next
        /// SetOperatingCharacteristics.
        /// </summary>
        public void SetLoadByComplexLoad(Shaft.ComplexLoadInput_Gearing complexLoad)
        {
            SelectedAnalysisParameters = SelectedAnalysisParameters.RevolutionsAndTorque;
            RotationSpeed.Set(complexLoad.Rotation.NominalLoadValue);
            Torque.Set(complexLoad.Torque.NominalLoadValue);
        }

        /// <summary>
        /// Copies the mode; the load values stay those of this object, as for key joints.
        /// </summary>
        public void Assign(FitOperatingCharacteristics other)
        {
            IsByDiagram = other.IsByDiagram;
            SelectedAnalysisParameters = other.SelectedAnalysisParameters;
        }
    }
}
