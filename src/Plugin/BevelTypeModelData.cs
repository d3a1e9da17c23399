using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// BevelTypeModelData
    /// </summary>
    class BevelTypeModelData
    {
        /// <summary>
        /// Load input: whether torque or power drives the analysis, the user values and the pinion
        /// rotation direction.
        /// </summary>
        internal class PowerInput
        {
            /// <summary>
            /// Get or set TypeCalc
            /// </summary>
            public SelectedAnalysisParameters TypeCalc { get; set; }

            /// <summary>
            /// Get or set TorqueUserValue
            /// </summary>
            public double TorqueUserValue { get; set; }

            /// <summary>
            /// Get or set PowerUserValue
            /// </summary>
            public double PowerUserValue { get; set; }

            /// <summary>
            /// Get or set SpeedUserValue
            /// </summary>
            public double SpeedUserValue { get; set; }

            /// <summary>
            /// Get or set PinionRotationDirection
            /// </summary>
            public BevelPinionRotationDirection PinionRotationDirection { get; set; }

        }

        /// <summary>
        /// ISO tooth thickness and backlash limits. Each value has a matching flag in
        /// UserInputParam.
        /// </summary>
        internal class BevelIsoAccuracyThicknessInput
        {
            /// <summary>
            /// Get or set IsoAccuracyThicknessInputType
            /// </summary>
            public BevelIsoAccuracyThicknessInputType IsoAccuracyThicknessInputType { get; set; }

            /// <summary>
            /// Get or set BevelDoublePair MeanNormalCircularToothThicknessMax
            /// </summary>
            public BevelDoublePair MeanNormalCircularToothThicknessMax { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Get or set BevelDoublePair MeanNormalCircularToothThicknessMin
            /// </summary>
            public BevelDoublePair MeanNormalCircularToothThicknessMin { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Get or set MeanNormalBacklashMax
            /// </summary>
            public double MeanNormalBacklashMax { get; set; }

            /// <summary>
            /// Get or set MeanNormalBacklashMin
            /// </summary>
            public double MeanNormalBacklashMin { get; set; }

            /// <summary>
            /// Get or set OuterNormalBacklashMax
            /// </summary>
            public double OuterNormalBacklashMax { get; set; }

            /// <summary>
            /// Get or set OuterNormalBacklashMin
            /// </summary>
            public double OuterNormalBacklashMin { get; set; }

            /// <summary>
            /// Get or set UserInputParam
            /// </summary>
            public ParametersUserInput UserInputParam { get; set; } = new ParametersUserInput();

            /// <summary>
            /// ParametersUserInput
            /// </summary>
            internal class ParametersUserInput
            {
                /// <summary>
                /// Get or set MeanNormalCircularToothThicknessMax_Pinion
                /// </summary>
                public bool MeanNormalCircularToothThicknessMax_Pinion { get; set; }

                /// <summary>
                /// Get or set MeanNormalCircularToothThicknessMax_Wheel
                /// </summary>
                public bool MeanNormalCircularToothThicknessMax_Wheel { get; set; }

                /// <summary>
                /// Get or set MeanNormalCircularToothThicknessMin_Pinion
                /// </summary>
                public bool MeanNormalCircularToothThicknessMin_Pinion { get; set; }

                /// <summary>
                /// Get or set MeanNormalCircularToothThicknessMin_Wheel
                /// </summary>
                public bool MeanNormalCircularToothThicknessMin_Wheel { get; set; }

                /// <summary>
                /// Get or set MeanNormalBacklashMax
                /// </summary>
                public bool MeanNormalBacklashMax { get; set; }

                /// <summary>
                /// Get or set MeanNormalBacklashMin
                /// </summary>
                public bool MeanNormalBacklashMin { get; set; }

                /// <summary>
                /// Get or set OuterNormalBacklashMax
                /// </summary>
                public bool OuterNormalBacklashMax { get; set; }

                /// <summary>
                /// Get or set OuterNormalBacklashMin
                /// </summary>
                public bool OuterNormalBacklashMin { get; set; }

            }

        }

        /// <summary>
        /// Wheel addendum and dedendum angles. Each flag selects the user value next to it.
        /// </summary>
        internal class AddendumDedendumWheelAnglesInpuitIso
        {
            /// <summary>
            /// Get or set AddendumAngleWheelUser
            /// </summary>
            public bool AddendumAngleWheelUser { get; set; }

            /// <summary>
            /// Get or set DedendumAngleWheelUser
            /// </summary>
            public bool DedendumAngleWheelUser { get; set; }

            /// <summary>
            /// Get or set AddendumAngleWheelValue
            /// </summary>
            public double AddendumAngleWheelValue { get; set; }

            /// <summary>
            /// Get or set DedendumAngleWheelValue
            /// </summary>
            public double DedendumAngleWheelValue { get; set; }

        }

        /// <summary>
        /// Get or set GearRatio
        /// </summary>
        public double GearRatio { get; set; }
        /// <summary>
        /// Ratio is wheel teeth over pinion teeth, for example 41 / 13 ≈ 3.154. Zero pinion teeth
        /// gives infinity in double arithmetic.
        /// </summary>
        public static double GearRatioCalculationISO(double pinionTeethNumber, double wheelTeethNumber)
        {
            return wheelTeethNumber / pinionTeethNumber;
        }

        /// <summary>
        /// Get or set Module
        /// </summary>
        public double Module { get; set; }

        /// <summary>
        /// TeethNumber
        /// </summary>
        public BevelDoublePair TeethNumber { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Get or set Diameter
        /// </summary>
        public double Diameter { get; set; }

        /// <summary>
        /// Get or set ConeDistance
        /// </summary>
        public double ConeDistance { get; set; }

        /// <summary>
        /// Get or set ShaftAngle
        /// </summary>
        public double ShaftAngle { get; set; }

        /// <summary>
        /// Get or set CuttingProcessesType
        /// </summary>
        public BevelCuttingProcessesType CuttingProcessesType { get; set; } = BevelCuttingProcessesType.FaceMilling;

        /// <summary>
        /// Get or set AngleType
        /// </summary>
        public AngleType AngleType { get; set; } = AngleType.Right;

        /// <summary>
        /// Get or set StadardType
        /// </summary>
        public CalcStandard StadardType { get; set; }

        /// <summary>
        /// Get or set ModuleType
        /// </summary>
        public BevelModuleType ModuleType { get; set; }

        /// <summary>
        /// Get or set ModDiamType
        /// </summary>
        public ModuleDiameterType ModDiamType { get; set; }

        /// <summary>
        /// Get or set FormType
        /// </summary>
        public BevelToothFormType FormType { get; set; }

        /// <summary>
        /// Get or set FormTypeGost
        /// </summary>
        public BevelToothFormTypeGost FormTypeGost { get; set; }

        /// <summary>
        /// Get or set FormTypeDin
        /// </summary>
        public BevelToothFormTypeDin FormTypeDin { get; set; }

        /// <summary>
        /// Get or set InitionalFaceWidthWheel
        /// </summary>
        public double InitionalFaceWidthWheel { get; set; }

        /// <summary>
        /// Get or set BevelDepthwiseTaper
        /// </summary>
        public BevelDepthwiseTaper BevelDepthwiseTaper { get; set; }

        /// <summary>
        /// Get or set BevelDepthwiseTaperGost
        /// </summary>
        public BevelDepthwiseTaperGost BevelDepthwiseTaperGost { get; set; }

        /// <summary>
        /// Get or set FilletRadiusCoefficientType
        /// </summary>
        public FilletRadiusCoefficientType FilletRadiusCoefficientType { get; set; }

        /// <summary>
        /// Get or set RotationAroundZ
        /// </summary>
        public BevelDoublePair RotationAroundZ { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Get or set OffsetAlongZ
        /// </summary>
        public BevelDoublePair OffsetAlongZ { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Get or set GeneralParamInputTypeGost
        /// </summary>
        public BevelGeneralParamInputTypeGost GeneralParamInputTypeGost { get; set; }

        /// <summary>
        /// Get or set WheelCutterCalcTypeGost
        /// </summary>
        public BevelWheelCutterCalcTypeGost WheelCutterCalcTypeGost { get; set; }

        /// <summary>
        /// Get or set WheelCutterTypeGost
        /// </summary>
        public BevelWheelCutterTypeGost WheelCutterTypeGost { get; set; }

        /// <summary>
        /// Get or set PowerInputType
        /// </summary>
        public PowerInput PowerInputType { get; set; } = new PowerInput();

        /// <summary>
        /// Get or set Method
        /// </summary>
        public BevelISO23509Method Method { get; set; }

        /// <summary>
        /// Get or set BevelHypoidDriveCoastSideType
        /// </summary>
        public BevelHypoidDriveCoastSideType BevelHypoidDriveCoastSideType { get; set; }

        /// <summary>
        /// Get or set HypoidShiftDirection
        /// </summary>
        public HypoidShiftDirection HypoidShiftDirection { get; set; }

        /// <summary>
        /// Get or set LoadObject
        /// </summary>
        public LoadObjectType LoadObject { get; set; }

        /// <summary>
        /// Get or set SpiralPointsNumber
        /// </summary>
        public int SpiralPointsNumber { get; set; }

        /// <summary>
        /// Get or set EvolPointsNumber
        /// </summary>
        public int EvolPointsNumber { get; set; }

        /// <summary>
        /// Get or set ThrohoidPointsNumber
        /// </summary>
        public int ThrohoidPointsNumber { get; set; }

        /// <summary>
        /// Get or set MultiplyingFactor
        /// </summary>
        public int MultiplyingFactor { get; set; }

        /// <summary>
        /// Get or set SpiralCalculationPointsNumber
        /// </summary>
        public int SpiralCalculationPointsNumber { get; set; }

        /// <summary>
        /// Get or set BindingType
        /// </summary>
        public BevelBindingType BindingType { get; set; }

        /// <summary>
        /// Get or set ContactSurfaceType
        /// </summary>
        public BevelContactSurfaceType ContactSurfaceType { get; set; }

        /// <summary>
        /// Get or set GeneratorType
        /// </summary>
        public BevelCalculationGeneratorType GeneratorType { get; set; }

        /// <summary>
        /// Get or set CreateGeometryType
        /// </summary>
        public BevelCreateGeometryType CreateGeometryType { get; set; }

        /// <summary>
        /// Get or set ToothSpaceCalcType
        /// </summary>
        public BevelThicknessAngleToothCalcVariants ToothSpaceCalcType { get; set; }

        /// <summary>
        /// Get or set AdditionalConeDimensions
        /// </summary>
        public BevelAdditionalConeDimensions AdditionalConeDimensions { get; set; }

        /// <summary>
        /// Get or set AdditionalToothDimensions
        /// </summary>
        public BevelAdditionalToothDimensions AdditionalToothDimensions { get; set; }

        /// <summary>
        /// Get or set EvolCalculationVariant
        /// </summary>
        public TypeCalculationEvol EvolCalculationVariant { get; set; }

        /// <summary>
        /// Get or set EvolCalculationStandard
        /// </summary>
        public GeometricCalculationStandard EvolCalculationStandard { get; set; }

        /// <summary>
        /// Get or set ToSpaceConversionType
        /// </summary>
        public BevelToothToSpaceConversionType ToSpaceConversionType { get; set; }

        /// <summary>
        /// Get or set PositionType
        /// </summary>
        public BevelSectionPositionType PositionType { get; set; }

        /// <summary>
        /// Get or set SweepOrLoft
        /// </summary>
        public Bevel3DOperationType SweepOrLoft { get; set; }

        /// <summary>
        /// Get or set OffsetRecalculation
        /// </summary>
        public BevelRecalculationEquivalentOffsetType OffsetRecalculation { get; set; }

        /// <summary>
        /// Get or set CurvedSectionCalulationType
        /// </summary>
        public BevelCurvedSectionCalulationType CurvedSectionCalulationType { get; set; }

        /// <summary>
        /// Get or set ObliqueCalculationType
        /// </summary>
        public BevelObliqueCalculationType ObliqueCalculationType { get; set; }

        /// <summary>
        /// Get or set DeviationCalculationType
        /// </summary>
        public ToleranceCalcType DeviationCalculationType { get; set; }

        /// <summary>
        /// Get or set IsoAccuracyThicknessInput
        /// </summary>
        public BevelIsoAccuracyThicknessInput IsoAccuracyThicknessInput { get; set; } = new BevelIsoAccuracyThicknessInput();

        /// <summary>
        /// Get or set AddendumDedendumWheelUser
        /// </summary>
        public AddendumDedendumWheelAnglesInpuitIso AddendumDedendumWheelUser { get; set; } = new AddendumDedendumWheelAnglesInpuitIso();

        /// <summary>
        /// Internal settings for the hypoid solution. Both correction switches start on.
        /// </summary>
        internal class HypodInternalCalcParam
        {
            /// <summary>
            /// Get or set HypoidSolutionConvergence
            /// </summary>
            public BevelHypoidSolutionConvergence HypoidSolutionConvergence { get; set; }

            /// <summary>
            /// Get or set HypoidSolutionConvergenceValue
            /// </summary>
            public double HypoidSolutionConvergenceValue { get; set; } = 0.0000000001;

            /// <summary>
            /// Get or set HypoidWheelConeDistanceCalcType
            /// </summary>
            public BevelHypoidWheelConeDistanceCalcType HypoidWheelConeDistanceCalcType { get; set; }

            /// <summary>
            /// Get or set HypoidSpiraleAngleCalcType
            /// </summary>
            public BevelHypoidWheelConeDistanceCalcType HypoidSpiraleAngleCalcType { get; set; }

            /// <summary>
            /// Get or set EquivalentHypoidClaculationType
            /// </summary>
            public BevelEquivalentHypoidCalculationType EquivalentHypoidClaculationType { get; set; } = BevelEquivalentHypoidCalculationType.CommonLinearAngle;

            /// <summary>
            /// Get or set ProfileCurveCorrection
            /// </summary>

            public bool ProfileCurveCorrection { get; set; } = true;

            /// <summary>
            /// Get or set SpiraleAngleCorrection
            /// </summary>

            public bool SpiraleAngleCorrection { get; set; } = true;

        }

        /// <summary>
        /// Get or set HypodCalcParam
        /// </summary>
        public HypodInternalCalcParam HypodCalcParam { get; set; } = new HypodInternalCalcParam();

        /// <summary>
        /// Get or set HypoidOffset_a
        /// </summary>
        public double HypoidOffset_a { get; set; }
    }
}
