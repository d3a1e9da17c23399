/*
 * Holds one toleranced dimension as a nominal value, upper and lower limits and upper and lower
 * deviations, kept in step through limit = nominal + deviation. Values come either from the user
 * (IsUserUpperLowerValues) or from a named tolerance field looked up with the nominal size. Update
 * picks the source, and Recalculate uses Output to decide whether limits or deviations get
 * rebuilt. AvailableTolerances holds the candidate field names that ResetIfEmpty and
 * SetRecomendedTolerances draw a default name from.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TFlex.Gears.Plugin.Spline;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.SplineJoints
{
    public class ParameterTolerances
    {
        /// <summary>
        /// Reads as empty while user limits are active, so a stored name survives but is ignored
        /// until table mode returns.
        /// </summary>
        public string Name
        {
            get
            {
                if (IsUserUpperLowerValues)
                {
                    return string.Empty;
                }
                
                return _name;
            }
            set { _name = value; }
        }

        /// <summary>
        /// Table lookup applies only in non-user mode with a non-empty name.
        /// </summary>
        public bool FindFromTable => !IsUserUpperLowerValues && !string.IsNullOrEmpty(Name);

        public bool IsUserUpperLowerValues { get; set; }

        public DoubleUnitParameter UpperLimit { get; set; }
            = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter LowerLimit { get; set; }
            = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter Nominal { get; set; }
            = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter UpperDev { get; set; }
            = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter LowerDev { get; set; }
            = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);


        /// <summary>
        /// Excluded from XML serialization, so it starts empty after loading until it is refilled.
        /// </summary>
        [XmlIgnore] public List<string> AvailableTolerances { get; set; } = new List<string>();


        public ToleranceOutput Output { get; set; }

        private string _name;


        internal void Assign(ParameterTolerances other)
        {
            Nominal.Assign(other.Nominal);
            UpperLimit.Assign(other.UpperLimit);
            LowerLimit.Assign(other.LowerLimit);
            UpperDev.Assign(other.UpperDev);
            LowerDev.Assign(other.LowerDev);
            // The candidate list is copied rather than shared with other.
            AvailableTolerances = new List<string>(other.AvailableTolerances);

            // Name is read through its getter, so a source in user mode passes an empty name.
            Name = other.Name;
            Output = other.Output;
            IsUserUpperLowerValues = other.IsUserUpperLowerValues;
        }

        internal void ResetIfEmpty(bool reset)
        {
            // Runs when forced, or in table mode with no name; with no candidates nothing changes.
            if (reset || !IsUserUpperLowerValues && string.IsNullOrEmpty(Name))
            {
                if (AvailableTolerances.Count > 0)
                {
                    IsUserUpperLowerValues = false;
                    Name = AvailableTolerances.FirstOrDefault();

                    // Limits are rebuilt from the deviations here as nominal plus
                    // deviation.
                    if (VariableTolerance.GetDeviation( Name, Nominal.Value, StandardUnits.Length.Millimeter, out var upper, out var lower))
                    {
                        // All four receive the raw deviations first; the limit values only hold
                        // until the call below replaces them.
                        UpperLimit.Set(upper);
                        LowerLimit.Set(lower);
                        UpperDev.Set(upper);
                        LowerDev.Set(lower);
                        RecalculateLimits();
                    }
                }
            }
        }


        /// <summary>
        /// Works in millimetres and converts back to each limit's own unit; for example nominal 20,
        /// lower deviation -0.021 and upper deviation 0 give limits 19.979 and 20.
        /// </summary>
        internal void RecalculateLimits()
        {
            var mm = StandardUnits.Length.Millimeter;

            LowerLimit.Set(mm.ConvertTo(LowerLimit.Unit, Nominal.In_mm() + LowerDev.In_mm() ));
            UpperLimit.Set(mm.ConvertTo(UpperLimit.Unit, Nominal.In_mm() + UpperDev.In_mm()));
        }

        /// <summary>
        /// Inverse of RecalculateLimits: deviation = limit - nominal, so limits 19.979 and 20 on
        /// nominal 20 give deviations -0.021 and 0.
        /// </summary>
        internal void RecalculateDeviations()
        {
            var mm = StandardUnits.Length.Millimeter;
            LowerDev.Set(mm.ConvertTo(LowerDev.Unit, LowerLimit.In_mm() - Nominal.In_mm()  ));
            UpperDev.Set(mm.ConvertTo(UpperDev.Unit, UpperLimit.In_mm() - Nominal.In_mm()  ));
        }

        /// <summary>
        /// Chooses which size the model is built at; the middle case is a new parameter tagged
        /// millimetres holding the average of the limits, e.g. 20 and 19.979 give 19.9895, and any
        /// other value falls back to Nominal.
        /// </summary>
        internal DoubleUnitParameter DimensionForGeometryBuild(GeometryBuild geomBuild)
        {
            switch (geomBuild)
            {
                case GeometryBuild.Nominal:
                    return Nominal;
                case GeometryBuild.Upper:
                    return UpperLimit;
                case GeometryBuild.MiddleOfTollerance:
                    return new DoubleUnitParameter((UpperLimit + LowerLimit) / 2, StandardUnits.Length.Millimeter);
                case GeometryBuild.Lower:
                    return LowerLimit;
            }

            return Nominal;
        }



        public void Recalculate()
        {
            // Output names the side the user entered: deviations rebuild the limits, limits
            // rebuild the deviations, and any other Output does nothing.
            switch (Output)
                {
                    case ToleranceOutput.AsDeviations:
                        RecalculateLimits();
                        break;
                    case ToleranceOutput.AsLimits:
                        RecalculateDeviations();
                        break;
                }
        }

        public void Update()
        {
            // User mode keeps the deviations and rebuilds the limits; table mode reloads the
            // deviations from the named field; otherwise Recalculate follows Output.
            if (IsUserUpperLowerValues)
            {
                RecalculateLimits();
            }
            else if (FindFromTable)
            {
                

                // When the lookup fails this yields zero deviations, so both limits collapse onto
                // the nominal.
                var tolerParams = SplineGeometricProperties.FindToleranceByText(Name,Nominal.In_mm());

                if (tolerParams is null)
                {
                    return;
                }

                UpperDev.Set(tolerParams.Max);
                LowerDev.Set(tolerParams.Min);

                RecalculateLimits();
            }
            else
            {
                Recalculate();
            }
        }

        public void SetRecomendedTolerances(List<string> tolernces, bool setFirstDefault =true)
        {
           // The caller's list is kept as is, not copied.
           AvailableTolerances = tolernces;

            // With setFirstDefault the first candidate becomes the name and table mode is switched
            // on; an empty list changes only AvailableTolerances.
            if (setFirstDefault && tolernces.Count > 0)
            {
                Name = AvailableTolerances.First();
                IsUserUpperLowerValues = false;
            }
        }
    }




}
