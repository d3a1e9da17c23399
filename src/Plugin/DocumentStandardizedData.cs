/*
 * Plain data holders for standardized gear analysis results. Each value that has a permitted band
 * is a StandardizedParameter that carries its own limits and a range check, and
 * GearingStandardizedParameter pairs one for the gear with one for the pinion. The GOST and
 * DIN/ISO result sets share the offset, tooth-thickness and chord members of a common base.
 * NumericalComputationData holds a separate set in which the lower-limit tooth count is a list of
 * candidate values. Most members are created by their initializers, so a fresh object can be read
 * without null checks except where noted.
 */
using System.Collections.Generic;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Shared base of the GOST and DIN/ISO result classes below; every member is initialized, so
    /// both per-gear halves exist from construction.
    /// </summary>
    internal class CommonStanardizedAnalysisData
    {
        public GearingStandardizedParameter Offset { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter NormalThicknessTop { get; set; } = new GearingStandardizedParameter();
        public GearingParameter SizeD { get; set; } = new GearingParameter();
        public GearingParameter DimensionM { get; set; } = new GearingParameter();
        public GearingParameter LengthChord { get; set; } = new GearingParameter();
        public GearingParameter HeightChord { get; set; } = new GearingParameter();
    }

    internal class GostStanardizedAnalysisData : CommonStanardizedAnalysisData
    {
        public GearingStandardizedParameter GeneralNormalLength { get; set; } = new GearingStandardizedParameter();
        /// <summary>
        /// EndOverlapCoefficient, AxialOverlapCoefficient and IneteferentionParameter have no
        /// initializer and stay null until assigned, so calling IsInRange on them first throws
        /// NullReferenceException.
        /// </summary>
        public StandardizedParameter EndOverlapCoefficient { get; set; }
        public StandardizedParameter AxialOverlapCoefficient { get; set; }
        /// <summary>
        /// A plain double, unlike the two overlap coefficients above, so it carries no limits or
        /// range check.
        /// </summary>
        public double GenerallOverlapCoefficient { get; set; }
        public GearingStandardizedParameter CurvatureRadiusAtPointsDefiningChord { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter CurvatureRadiusAtPointsDefiningNormalForUpperLimit { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter CurvatureRadiusAtPointsDefiningNormalForLowerLimit { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter CurvatureRadiusAtContactPointsForUpperLimit { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter CurvatureRadiusAtContactPointsForLowerLimit { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter TopDiameter { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter BottomDiameter { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter CurvatureRadiusAtBoundaryPoints { get; set; } = new GearingStandardizedParameter();
        public GearingParameter NumberTeethInGeneralNormal { get; set; } = new GearingParameter();
        public GearingParameter CurvatureRadiusAtBottomPoint { get; set; } = new GearingParameter();
        public StandardizedParameter IneteferentionParameter { get; set; }
        public NominalOffsets NominalOffsets { get; set; } = new NominalOffsets();
    }

    internal class DinIso21771StandardizedData : CommonStanardizedAnalysisData
    {
        public GearingStandardizedParameter NumberTeethInGeneralNormalForUpperLimit { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter NumberTeethInGeneralNormalForLowerLimit { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter Depth { get; set; } = new GearingStandardizedParameter();
        public GearingParameter GeneralNormalLength { get; set; } = new GearingParameter();
        public Iso21771BacklashValue Iso21771BacklashValue { get; set; } = new Iso21771BacklashValue();
        public GearingParameter YLengthChordScy { get; set; } = new GearingParameter();
        public GearingParameter YHeightChordHcy { get; set; } = new GearingParameter();
        /// <summary>
        /// The three overlap coefficients here are plain doubles starting at 0, whereas the GOST
        /// class keeps two of them as StandardizedParameter.
        /// </summary>
        public double OverlapRatioCoefficient { get; set; } = 0;
        public double TransverceOverlapCoefficient { get; set; } = 0;
        public double GenerallOverlapCoefficient { get; set; } = 0;
        public Din21773Deviations Din21773Deviations { get; set; } = new Din21773Deviations();
        public NominalOffsets NominalOffsets { get; set; } = new NominalOffsets();
        public MiddleToleranceRanges MiddleToleranceRanges { get; set; } = new MiddleToleranceRanges();
    }


    internal class NumericalComputationData
    {
        public GearingParameter GeneralNormalLength { get; set; } = new GearingParameter();
        public GearingStandardizedParameter NumberTeethInGeneralNormalForUpperLimit { get; set; } = new GearingStandardizedParameter();
        /// <summary>
        /// The lower-limit tooth count uses the list variant while the upper-limit count stays a
        /// single value, so only the lower limit can hold several candidates.
        /// </summary>
        public GearingStandardizedListParameter NumberTeethInGeneralNormalForLowerLimit { get; set; } = new GearingStandardizedListParameter();
        public GearingStandardizedParameter Depth { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter SizeDForUpperLimit { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter SizeDForLowerLimit { get; set; } = new GearingStandardizedParameter();
        public GearingParameter DimensionM { get; set; } = new GearingParameter();
        public GearingParameter LengthChord { get; set; } = new GearingParameter();
        public GearingParameter HeightChord { get; set; } = new GearingParameter();
        public GearingParameter LengthNormalChord { get; set; } = new GearingParameter();
        public GearingParameter HeightNormalChord { get; set; } = new GearingParameter();
        public bool CheckRollDiameterPinion { get; set; } = true;
        public bool CheckRollDiameterGear { get; set; } = true;
        public NominalOffsets NominalOffsets { get; set; } = new NominalOffsets();
    }

    /// <summary>
    /// Pairs the gear and pinion instances of one standardized quantity; each half is its own
    /// object with its own limits.
    /// </summary>
    internal class GearingStandardizedParameter
    {
        public StandardizedParameter Gear { get; set; } = new StandardizedParameter();
        public StandardizedParameter Pinion { get; set; } = new StandardizedParameter();
    }

    internal class GearingStandardizedListParameter
    {
        public ListStandardizedParameter Pinion { get; set; } = new ListStandardizedParameter();
        public ListStandardizedParameter Gear { get; set; } = new ListStandardizedParameter();
    }

    internal class ListStandardizedParameter : StandardizedParameter
    {
        /// <summary>
        /// Starts with one element, 0, so with the default SelectedIndex of 0 the list is not empty
        /// and index 0 is valid before any values are loaded.
        /// </summary>
        public List<double> Values { get; set; } = new List<double>() { 0 };
        public int SelectedIndex { get; set; }
    }

    /// <summary>
    /// Unbounded gear and pinion values; both default to 0.
    /// </summary>
    internal class GearingParameter
    {
        public double Gear { get; set; }
        public double Pinion { get; set; }
    }

    internal class StandardizedParameter
    {
        /// <summary>
        /// The defaults span the full double range, so an unconfigured parameter accepts any finite
        /// value in the inclusive mode.
        /// </summary>
        public double LowerLimit { get; set; } = double.MinValue;
        public double UpperLimit { get; set; } = double.MaxValue;
        public LimitCondition LimitCondition { get; set; }
        public double Value { get; set; }

        /// <summary>
        /// Checks the stored Value against the limits, using the same rules as the overload below.
        /// </summary>
        internal bool IsInRange()
        {
            return IsInRange(Value);
        }

        /// <summary>
        /// Uses open bounds when LimitCondition is LessOrEqual or Greater and closed bounds for
        /// every other condition. For example, with limits 1 and 2, a value of 2 fails under
        /// LessOrEqual but passes otherwise. NaN fails in both modes because every comparison with
        /// it is false. With the default limits, double.MaxValue itself fails only in the open
        /// mode.
        /// </summary>
        internal bool IsInRange(double value)
        {
            return LimitCondition == LimitCondition.LessOrEqual || LimitCondition == LimitCondition.Greater ?
                LowerLimit < value && value < UpperLimit : LowerLimit <= value && value <= UpperLimit;
        }
    }
}
