/*
 * Gathers the strength inputs: a diagram flag, which member the power is given for, rotational
 * speed and torque, the chosen strength standard, and two sub-inputs. Assign and LoadIntermediate
 * both pass through to the ISO/DIN and globoid AGMA sub-inputs.
 */
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Worm;
using TFlex.Gears.Worm.Calculation;
using static TFlex.Model.Units.StandardUnits;

namespace TFlex.Gears.Plugin.Worm
{
    public class StrengthInput
    {
        public bool IsByDiagram { get; set; } = true;

        public WormPowerInputType PowerInputType { get; set; } = WormPowerInputType.ByWheel;

        /// <summary>
        /// Defaults are 10 rpm and 50 N·m.
        /// </summary>
        public DoubleUnitParameter RotationalSpeed_n { get; set; } = new DoubleUnitParameter(10, AngularVelocity.RevolutionsPerMinute);
        public DoubleUnitParameter Torque_T { get; set; } = new DoubleUnitParameter(50, Torque.NewtonMeter);

        public WormStrengthStandard Standard { get; set; }
        public StrengthInputIsoAndDin IsoAndDin { get; set; } = new StrengthInputIsoAndDin();
        public GloboidStrengthInputAGMA GloboidAGMA { get; set; } = new GloboidStrengthInputAGMA();

        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            IsoAndDin.LoadIntermediate(computedWormData);
            GloboidAGMA.LoadIntermediate(computedWormData);
        }
        /// <summary>
        /// Copies the flags, the standard and both sub-inputs. RotationalSpeed_n and Torque_T are
        /// not copied.
        /// </summary>
        internal void Assign(StrengthInput other)
        {
            IsByDiagram = other.IsByDiagram;
            PowerInputType = other.PowerInputType;
            Standard = other.Standard;
            IsoAndDin.Assign(other.IsoAndDin);
            GloboidAGMA.Assign(other.GloboidAGMA);
        }
        /// <summary>
        /// Takes the nominal rotation and nominal torque from a complex gearing load, along with
        /// the member they apply to. For example, a nominal rotation of 1450 sets RotationalSpeed_n
        /// to 1450.
        /// </summary>
        public void SetLoadByComplexLoadAndRevolutions(WormPowerInputType powerInputType, ComplexLoadInput_Gearing complexLoad)
        {
            PowerInputType = powerInputType;
            RotationalSpeed_n.Set(complexLoad.Rotation.NominalLoadValue);
            Torque_T.Set(complexLoad.Torque.NominalLoadValue);
        }
    }
}
