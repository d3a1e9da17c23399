/*
 * Holds the discretisation settings used to build bevel tooth bodies: spline degrees for each
 * gear, section and point counts, loft tolerance, and the choice of generator, section position
 * and hypoid solution method. The pinion and the wheel each own a separate PrecisionToothInput, so
 * their spline degrees can differ.
 */
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Bevel
{
    /// <summary>
    /// Both spline degrees default to 3 and are copied together by Assign.
    /// </summary>
    public class PrecisionToothInput
    {
        public int ProfileSplineDegree { get; set; } = 3;
        public int SpiralSplineDegree { get; set; } = 3;

        internal void Assign(PrecisionToothInput other)
        {
            ProfileSplineDegree = other.ProfileSplineDegree;
            SpiralSplineDegree = other.SpiralSplineDegree;
        }
    }
    public class PrecisionInput
    {
        public PrecisionToothInput Pinion { get; set; } = new PrecisionToothInput();
        public PrecisionToothInput Wheel { get; set; } = new PrecisionToothInput();
        /// <summary>
        /// Количество сечений
        /// </summary>
        public int SectionCount { get; set; } = 30;
        /// <summary>
        /// Количество точек эвольвенты
        /// </summary>
        public int EvolventPointsCount { get; set; } = 40;
        /// <summary>
        /// Количество точек переходной кривой
        /// </summary>
        public int ThrohoidPointsCount { get; set; } = 10;
        /// <summary>
        /// Точность лофта, т.е. точность построения тела зуба
        /// </summary>
        public DoubleParameter LoftPrecision { get; set; } = new DoubleParameter(1e-5);
        public BevelCalculationGeneratorType BevelGeneratorType { get; set; }
        public BevelSectionPositionType BevelSectionPositionType { get; set; } = BevelSectionPositionType.Transverse;
        public BevelEquivalentHypoidCalculationType EquivalentHypoidCalculationType { get; set; }
        public BevelHypoidSolutionConvergence HypoidSolutionConvergenceType { get; set; }
        /// <summary>
        /// Defaults to 1e-10, far tighter than the 1e-5 loft precision.
        /// </summary>
        public DoubleParameter SolutionConvergence { get; set; } = new DoubleParameter(1e-10);

        /// <summary>
        /// Copies counts, enum choices and both gears' spline degrees into the existing objects;
        /// LoftPrecision and SolutionConvergence are not copied and keep this instance's values.
        /// </summary>
        public void Assign(PrecisionInput other)
        {
            SectionCount = other.SectionCount;
            EvolventPointsCount = other.EvolventPointsCount;
            ThrohoidPointsCount = other.ThrohoidPointsCount;
            BevelSectionPositionType = other.BevelSectionPositionType;
            Pinion.Assign(other.Pinion);
            Wheel.Assign(other.Wheel);
            EquivalentHypoidCalculationType = other.EquivalentHypoidCalculationType;
            HypoidSolutionConvergenceType = other.HypoidSolutionConvergenceType;
            BevelGeneratorType = other.BevelGeneratorType;
        }
    }
}
