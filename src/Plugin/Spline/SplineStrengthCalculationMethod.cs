/*
 * Base class for spline strength calculation methods. Subclasses calculate the strength, report
 * whether their results are valid, copy settings from another method, accept a complex load, and
 * expose their input parameters and a load offset for each scheme load type.
 */
using System.Collections.Generic;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Spline;
using System.Windows;

namespace TFlex.Gears.Plugin.Spline
{
    public abstract class SplineStrengthCalculationMethod
    {
        #region ╤тющёҐтр
        public bool IsByDiagram { get; set; } = true;
        #endregion

        protected SplineStrengthCalculationMethod() { }

        public abstract bool AreResultsValid { get; }
        public abstract void Calculate(CalculationMode mode);
        public abstract void Assign(SplineStrengthCalculationMethod other);
        public abstract void SetComplexLoad(ComplexLoadInput_Gearing load);
        public abstract DoubleUnitParameter GetLoadOffset(SchemeSplineLoadType type);
        public abstract IEnumerable<InputParameter> GetInputParameters();
        /// <summary>
        /// Sets every load offset a subclass returns to the shaft spline length. A load type whose
        /// offset is null is skipped.
        /// </summary>
        public virtual void LoadIntermediate(SplineJointInput spline)
        {
            var types = TFlex.Gears.GeneralUtils.Utils.GetEnumArray<SchemeSplineLoadType>();
            var splineShaftLength = new RealParameter(spline.GeometricProperties.ShaftSplineLength, false);

            foreach (var type in types)
            {
                var offset = GetLoadOffset(type);
                offset?.Assign(splineShaftLength, false);
            }
        }
    }
}
