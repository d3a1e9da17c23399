/*
 * Stores the operating conditions used by the load analysis of a gear pair: the load (given by
 * diagram, or by power, revolutions and torque), the sampled end sections and gearing positions,
 * the materials of both wheels, and the standardized control and operating settings. Callers copy
 * a whole set with Assign and move the plotted point with SetGraphPosition. LoadMaterialParams
 * refreshes elastic constants from the document's material library, and
 * SetLoadByComplexLoadAndRevolutions switches to revolutions-and-torque input.
 * StandardizedOperatingToothParameters holds the per-tooth hardening, hardness and roughness
 * choices.
 */
using System;
using System.Xml.Serialization;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin {
    [Serializable]
    public class OperatingCharacteristics {
        public bool IsByDiagram { get; set; } = true;
        public SelectedAnalysisParameters SelectedAnalysisParameters { get; set; }
        public DoubleUnitParameter Power { get; set; } = new DoubleUnitParameter(60, StandardUnits.Power.Watt);
        public DoubleUnitParameter Revolutions { get; set; } = new DoubleUnitParameter(60, StandardUnits.AngularVelocity.RevolutionsPerMinute);
        public DoubleUnitParameter Torque { get; set; } = new DoubleUnitParameter(0, StandardUnits.Torque.NewtonMeter);
        public LoadObjectType LoadObject { get; set; }
        public double ContactQuality { get; set; } = 100;
        /// <summary>
        /// By default 101 end sections and 31 gearing positions are sampled. The two Selected
        /// values are set together from a GraphPosition by SetGraphPosition.
        /// </summary>
        public int EndSectionsCount { get; set; } = 101;
        public int SelectedEndSection { get; set; }
        public int GearingPositionCount { get; set; } = 31;
        public int SelectedGearingPosition { get; set; }

        public SlipSpeedPlotType SlipSpeedPlotType { get; set; }
        public GearMaterial PinionMaterial { get; set; } = new GearMaterial();
        public GearMaterial GearMaterial { get; set; } = new GearMaterial();

        public AnalysisType AnalysisType { get; set; }
        public StandardizedControlParameters StandardizedControlParameters { get; set; } = new StandardizedControlParameters();
        public StandardizedOperatingParameters StandardizedOperatingParameters { get; set; } = new StandardizedOperatingParameters();

        /// <summary>
        /// Copies selections and counts by value, but the two GearMaterial objects by reference.
        /// Afterwards both instances share the same material objects, so an edit through one shows
        /// in the other. The two standardized blocks are copied member-wise through their own
        /// Assign methods.
        /// </summary>
        internal void Assign(OperatingCharacteristics other) {
            IsByDiagram = other.IsByDiagram;
            SelectedAnalysisParameters = other.SelectedAnalysisParameters;
            LoadObject = other.LoadObject;
            ContactQuality = other.ContactQuality;
            EndSectionsCount = other.EndSectionsCount;
            SelectedEndSection = other.SelectedEndSection;
            GearingPositionCount = other.GearingPositionCount;
            SelectedGearingPosition = other.SelectedGearingPosition;
            SlipSpeedPlotType = other.SlipSpeedPlotType;
            PinionMaterial = other.PinionMaterial;
            GearMaterial = other.GearMaterial;
            AnalysisType = other.AnalysisType;
            AnalysisType = other.AnalysisType;
            StandardizedControlParameters.Assign(other.StandardizedControlParameters);
            StandardizedOperatingParameters.Assign(other.StandardizedOperatingParameters);
        }

        internal void SetGraphPosition(GraphPosition graphPosition) {
            SelectedEndSection = graphPosition.EndSection;
            SelectedGearingPosition = graphPosition.GearingPosition;
        }

        /// <summary>
        /// Chooses by the OperatingStandard kept in the Gost block. Iso6336 returns the Iso block,
        /// Din3990 returns the Din block, and any other standard returns null, which callers must
        /// handle.
        /// </summary>
        internal IsoOperatingParameters GetIsoOperatingParameters() {
            if (StandardizedOperatingParameters.Gost.OperatingStandard == StandaridizedOperatingStandard.Iso6336) {
                return StandardizedOperatingParameters.Iso;
            } else if (StandardizedOperatingParameters.Gost.OperatingStandard == StandaridizedOperatingStandard.Din3990) {
                return StandardizedOperatingParameters.Din;
            }
            return null;
        }

        internal void LoadMaterialParams(Document document) {
            LoadMaterial(document, PinionMaterial);
            LoadMaterial(document, GearMaterial);
        }

        /// <summary>
        /// A material with an empty or null name is left untouched. If the library has the named
        /// material, its elasticity and Poisson ratio overwrite the stored ones. If it does not,
        /// only values equal to zero are filled, with 210000 and 0.29. For example, an unknown name
        /// with ElasticModulus 0 and PoissonRatio 0.3 ends as 210000 and 0.3.
        /// </summary>
        private void LoadMaterial(Document document, GearMaterial gearMaterial) {
            if (!string.IsNullOrEmpty(gearMaterial.Name)) {
                Material material = Material.GetFromLibrary(document, gearMaterial.Name);
                if (material != null) {
                    gearMaterial.ElasticModulus = material.Parameters.Elasticity;
                    gearMaterial.PoissonRatio = material.Parameters.Puasson;
                } else {
                    if (Utils.DoublesAreEqual(gearMaterial.ElasticModulus, 0)) {
                        gearMaterial.ElasticModulus = 210000;
                    }

                    if (Utils.DoublesAreEqual(gearMaterial.PoissonRatio, 0)) {
                        gearMaterial.PoissonRatio = 0.29;
                    }
                }
            }
        }

        /// <summary>
        /// Switches the input mode to revolutions and torque and takes both from the nominal values
        /// of the complex load, writing them into the existing parameter objects through Set. Power
        /// is not touched here.
        /// </summary>
        public void SetLoadByComplexLoadAndRevolutions(LoadObjectType loadObject, ComplexLoadInput_Gearing complexLoad) {
            LoadObject = loadObject;
            SelectedAnalysisParameters = SelectedAnalysisParameters.RevolutionsAndTorque;
            Revolutions.Set((DoubleUnitParameter)complexLoad.Rotation.NominalLoadValue);
            Torque.Set((DoubleUnitParameter)complexLoad.Torque.NominalLoadValue);
        }
    }

    [Serializable]
    public class StandardizedOperatingToothParameters {
        public SurfaceMaterialСharacteristic SurfaceHardeningEnabled { get; set; }
        public TypeOfSurfaceHardening SurfaceHardeningType { get; set; }
        public TypeBlankManufacturing TypeBlankManufacturing { get; set; }
        public TypeHardnessUnit SurfaceHardnessType { get; set; }
        public TypeHardnessUnit BodyHardnessType { get; set; }
        public TypeGostLoadOnObject GostLoadType { get; set; }

        public DoubleParameter SurfaceHardness { get; set; } = new DoubleParameter(300);
        public DoubleParameter BodyHardness { get; set; } = new DoubleParameter(300);
        public DoubleUnitParameter OtherGearingTorque { get; set; } = new DoubleUnitParameter(0.0, StandardUnits.Torque.NewtonMeter);

        public DoubleParameter CoefficientYn { get; set; } = new DoubleParameter(1.0);

        /// <summary>
        /// Serialized under the element name ParameterFpb2, so stored XML must use that name for
        /// this value to be read back.
        /// </summary>
        [XmlElement(ElementName = "ParameterFpb2")]
        public DoubleDefaultUnitParameter ParameterFpb { get; set; } = new DoubleDefaultUnitParameter(0.0, StandardUnits.Length.Micrometer);

        public DoubleUnitParameter YieldStrength { get; set; } = new DoubleUnitParameter(450.0, StandardUnits.Pressure.Megapascal);

        public double Roughness { get; set; } = 3.2;

        public double RoughnessFillet { get; set; } = 3.2;

        /// <summary>
        /// Copies only the enum selections and the two roughness values. The hardness, torque,
        /// coefficient, ParameterFpb and yield-strength parameters keep their own objects and
        /// values.
        /// </summary>
        internal void Assign(StandardizedOperatingToothParameters other) {
            SurfaceHardeningEnabled = other.SurfaceHardeningEnabled;
            SurfaceHardeningType = other.SurfaceHardeningType;
            TypeBlankManufacturing = other.TypeBlankManufacturing;
            SurfaceHardnessType = other.SurfaceHardnessType;
            BodyHardnessType = other.BodyHardnessType;
            GostLoadType = other.GostLoadType;
            Roughness = other.Roughness;
            RoughnessFillet = other.RoughnessFillet;
        }
    }
}
