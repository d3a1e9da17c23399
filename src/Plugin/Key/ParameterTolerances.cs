/*
 * Holds the tolerance of one dimension: a fit name, signed lower and upper deviations, and the
 * lower limit, mean and upper limit built from the nominal. ResetIfEmpty picks a fit from the
 * available list and turns it into deviations and limits through VariableTolerance.GetDeviation,
 * or switches the record to explicit values when no fit is available. GetCurrentValue then gives
 * geometry code one of these values.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TFlex.Model.Units;
using Length = TFlex.Model.Units.StandardUnits.Length;

namespace TFlex.Gears.Plugin.Key
{
    public class ParameterTolerances
    {
        public string Name { get; set; } = "";
        public bool IsUserUpperLowerValues { get; set; } = false;
        public DoubleUnitParameter LowerValue { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
        public DoubleUnitParameter NominalValue { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
        public DoubleUnitParameter UpperValue { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
        public DoubleUnitParameter LowerLimitValue { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
        public DoubleUnitParameter MeanValue { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
        public DoubleUnitParameter UpperLimitValue { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
        /// <summary>
        /// Not serialized, so after loading from XML the list is empty and Nominal is zero until a
        /// recalculation fills them again.
        /// </summary>
        [XmlIgnore]
        public List<string> AvailableTolerances { get; set; } = new List<string>();
        public bool IsSetByUser { get; set; }
        [XmlIgnore]
        public double Nominal { get; set; }

        /// <summary>
        /// Copies the list into a new one so the two records never share it; the
        /// DoubleUnitParameter values of this record are left as they were.
        /// </summary>
        internal void Assign(ParameterTolerances other)
        {
            Nominal = other.Nominal;
            AvailableTolerances = new List<string>(other.AvailableTolerances);
            Name = other.Name;
            IsUserUpperLowerValues = other.IsUserUpperLowerValues;
            IsSetByUser = other.IsSetByUser;
        }

        /// <summary>
        /// Runs three steps in turn. First, when a reset is forced or the record is not in
        /// explicit-value mode, a record with fits that the user has not set takes the first fit
        /// and its deviations. Second, a standard record with no fits goes to explicit-value mode
        /// with no name. Third, a non-standard record with a name has its values recomputed on
        /// every call, whatever the reset flag.
        /// </summary>
        internal void ResetIfEmpty(bool reset, bool IsStandardTolerance)
        {
            if (reset || !IsUserUpperLowerValues)
            {
                if (AvailableTolerances.Count > 0)
                {
                    if (!IsSetByUser)
                    {
                        IsUserUpperLowerValues = false;
                        Name = AvailableTolerances.FirstOrDefault();
                        // Name is already changed before this lookup, so if the lookup fails the
                        // new name stays while the values keep their old numbers.
                        if (VariableTolerance.GetDeviation(
                            Name, 
                            NominalValue.Value,
                            Length.Millimeter, 
                            out double deviationLower, 
                            out double deviationUpper))
                        {
                            LowerValue.Set(deviationLower);
                            UpperValue.Set(deviationUpper);

                            // Both deviations are signed, as GetDeviation gives them, so each
                            // limit is the nominal plus its deviation.
                            LowerLimitValue.Set(Nominal + deviationLower);
                            UpperLimitValue.Set(Nominal + deviationUpper);
                            // Example: nominal 10, lower -0.036, upper 0.000 gives limits 9.964 and
                            // 10 and mean 9.982.
                            MeanValue.Set(Nominal + (deviationLower + deviationUpper) / 2.0);
                        }
                    }
                } 
            }

            // Both operands are always evaluated here.
            if (AvailableTolerances.Count == 0 & IsStandardTolerance)
            {
                IsUserUpperLowerValues = true;
                Name = "";
            }

            // Only the diameters take this path. For example, Nominal 40 with deviations -0.025
            // and 0 gives limits 39.975 and 40 and mean 39.9875.
            if (!IsStandardTolerance && !Name.Equals(""))
            {
                if (VariableTolerance.GetDeviation(
                            Name,
                            Nominal,
                            Length.Millimeter,
                            out double deviationLower,
                            out double deviationUpper))
                {
                    LowerValue.Set(deviationLower);
                    UpperValue.Set(deviationUpper);
                    
                    LowerLimitValue.Set(Nominal + deviationLower);
                    UpperLimitValue.Set(Nominal + deviationUpper);
                    MeanValue.Set(Nominal + (deviationLower + deviationUpper) / 2.0);
                }
            }
        }

        /// <summary>
        /// Returns the record's own parameter object, so changes made through it change this
        /// record; an undefined mode throws ArgumentOutOfRangeException.
        /// </summary>
        public DoubleUnitParameter GetCurrentValue(GeometryCalculationWithTolerances geometryCalculationWithTolerances)
        {
            switch (geometryCalculationWithTolerances)
            {
                case GeometryCalculationWithTolerances.ByNominal:
                    return NominalValue;

                case GeometryCalculationWithTolerances.ByLowerLimit:
                    return LowerLimitValue;

                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    return MeanValue;

                case GeometryCalculationWithTolerances.ByUpperLimit:
                    return UpperLimitValue;

                default: throw new System.ArgumentOutOfRangeException(nameof(geometryCalculationWithTolerances), geometryCalculationWithTolerances, null);
            }
        }
    }


}
