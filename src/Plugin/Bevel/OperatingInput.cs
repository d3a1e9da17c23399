/*
 * Holds the operating load of a bevel gearing and the materials of both gears.
 * SelectedAnalysisParameters picks two of power, revolutions and torque as inputs, and after a
 * calculation LoadIntermediate writes the third back from the computed pinion data.
 * LoadMaterialParams looks up each material by name in the document's material library and fills
 * its density, elastic modulus and Poisson ratio.
 */
using TFlex.Gears.GeneralUtils;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Units;

using Utils = TFlex.Gears.GeneralUtils.Utils;

namespace TFlex.Gears.Plugin.Bevel
{
    public class OperatingInput
    {
        public bool IsByDiagram { get; set; } = true;
        public SelectedAnalysisParameters SelectedAnalysisParameters { get; set; }
        public DoubleUnitParameter Power { get; set; } = new DoubleUnitParameter(60, StandardUnits.Power.Watt);
        public DoubleUnitParameter Revolutions { get; set; } = new DoubleUnitParameter(60, StandardUnits.AngularVelocity.RevolutionsPerMinute);
        public DoubleUnitParameter Torque { get; set; } = new DoubleUnitParameter(0, StandardUnits.Torque.NewtonMeter);
        public LoadObjectType LoadObject { get; set; }
        public BevelPinionRotationDirection PinionRotationDirection { get; set; }
        public BevelMaterial PinionMaterial { get; set; } = new BevelMaterial();
        public BevelMaterial WheelMaterial { get; set; } = new BevelMaterial();
        /// <summary>
        /// Copies the mode flags and the contents of both materials, but not the power, revolutions
        /// and torque values; materials are copied into the existing objects rather than shared.
        /// </summary>
        public void Assign(OperatingInput other)
        {
            IsByDiagram = other.IsByDiagram;
            PinionRotationDirection = other.PinionRotationDirection;
            SelectedAnalysisParameters = other.SelectedAnalysisParameters;
            LoadObject = other.LoadObject;
            PinionMaterial.Assign(other.PinionMaterial);
            WheelMaterial.Assign(other.WheelMaterial);
        }

        internal void LoadMaterialParams(Document document)
        {
            LoadMaterial(document, PinionMaterial);
            LoadMaterial(document, WheelMaterial);
        }

        /// <summary>
        /// An empty or null name leaves the material untouched. If the library has the material,
        /// all three properties are overwritten; if not, only properties still at zero are filled,
        /// so values entered earlier survive. For example, a Density of 0 becomes 7800 while an
        /// ElasticModulus of 200000 stays.
        /// </summary>
        private void LoadMaterial(Document document, BevelMaterial gearMaterial)
        {
            if (!string.IsNullOrEmpty(gearMaterial.Name))
            {
                Material material = Material.GetFromLibrary(document, gearMaterial.Name);
                if (material != null)
                {
                    gearMaterial.Density = material.Parameters.Density;
                    gearMaterial.ElasticModulus = material.Parameters.Elasticity;
                    gearMaterial.PoissonRatio = material.Parameters.Puasson;
                }
                else
                {
                    if (Utils.DoublesAreEqual(gearMaterial.Density, 0))
                    {
                        gearMaterial.Density = 7800;
                    }
                    if (Utils.DoublesAreEqual(gearMaterial.ElasticModulus, 0))
                    {
                        gearMaterial.ElasticModulus = 210000;
                    }
                    if (Utils.DoublesAreEqual(gearMaterial.PoissonRatio, 0))
                    {
                        gearMaterial.PoissonRatio = 0.29;
                    }
                }
            }
        }

        /// <summary>
        /// Only the quantity that is not one of the two selected inputs is overwritten: with power
        /// and revolutions given, torque is taken from the pinion's nominal torque. Each computed
        /// value arrives in a fixed unit (newton-metres, watts or revolutions per minute) and is
        /// converted into the unit the parameter currently uses. A selection matching none of the
        /// three cases changes nothing.
        /// </summary>
        internal void LoadIntermediate(BevelGearData data)
        {
            switch (SelectedAnalysisParameters)
            {
                case SelectedAnalysisParameters.PowerAndRevolutions:
                    Torque.Set(StandardUnits.Torque.NewtonMeter.ConvertTo(Torque.Unit,
                        data.BevelStandardGeometricalParameters.Power.TNominalTorquePinion), (Variable)null);
                    break;
                case SelectedAnalysisParameters.RevolutionsAndTorque:
                    Power.Set(StandardUnits.Power.Watt.ConvertTo(Power.Unit,
                        data.BevelStandardGeometricalParameters.Power.PNominalPowerPinion), (Variable)null);
                    break;
                case SelectedAnalysisParameters.PowerAndTorque:
                    Revolutions.Set(StandardUnits.AngularVelocity.RevolutionsPerMinute.ConvertTo(Revolutions.Unit,
                        data.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion), (Variable)null);
                    break;
            }
        }

        /// <summary>
        /// Takes revolutions and torque from a shaft's complex load and switches the mode to
        /// revolutions-and-torque, so a later LoadIntermediate computes power from them.
        /// </summary>
        public void SetLoadByComplexLoadAndRevolutions(LoadObjectType loadObject, Shaft.ComplexLoadInput_Gearing complexLoad)
        {
            LoadObject = loadObject;
            SelectedAnalysisParameters = SelectedAnalysisParameters.RevolutionsAndTorque;
            Revolutions.Set((double)(DoubleUnitParameter)complexLoad.Rotation.NominalLoadValue);
            Torque.Set((double)(DoubleUnitParameter)complexLoad.Torque.NominalLoadValue);
        }
    }

    public class BevelMaterial
    {
        public string Name
        {
            get;
            set;
        } = Constants.DefaultFragmentMaterial;
        /// <summary>
        /// These start at zero, which LoadMaterial treats as not yet set when the library has no
        /// material of this name.
        /// </summary>
        public double Density { get; set; }
        public double PoissonRatio { get; set; }
        public double ElasticModulus { get; set; }

        internal void Assign(BevelMaterial other)
        {
            Name = other.Name;
            Density = other.Density;
            PoissonRatio = other.PoissonRatio;
            ElasticModulus = other.ElasticModulus;
        }
    }
}
