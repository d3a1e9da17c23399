/*
 * Row wrappers for the parameter tables, one for product structure parameters and one for spline
 * parameters. Each pairs a parameter with a read-only flag.
 */
using System.Windows;
using System.Windows.Controls;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Interface;
using TFlex.Gears.Plugin.Spline;

namespace TFlex.Gears.Plugin.Interface
{
    public class PsTableDefaultParameterVm
    {
        public bool IsReadOnly { get; set; }
        public PsTableDefaultParameter Parameter { get; set; }

        public PsTableDefaultParameterVm(PsTableDefaultParameter defaultParameter)
        {
            Parameter = defaultParameter;
        }
        /// <summary>
        /// Builds a new PsTableDefaultParameter from the given parameter instead of keeping it.
        /// IsReadOnly stays false unless the caller sets it.
        /// </summary>
        public PsTableDefaultParameterVm(PsTableParameter parameter)
        {
            Parameter = new PsTableDefaultParameter(parameter);
        }
    }

    public class SplinePsTableDefaultParameterVm
    {
        public bool IsReadOnly { get; set; }
        public SplineTableParameter Parameter { get; set; }

        /// <summary>
        /// Takes the read-only flag from the spline parameter and overwrites its PartType with the
        /// given label, which changes the passed object.
        /// </summary>
        public SplinePsTableDefaultParameterVm(SplineTableParameter splineParameter, string partType)
        {
            IsReadOnly = splineParameter.IsReadOnly;
            Parameter = splineParameter;
            Parameter.PartType = partType;
        }
        public SplinePsTableDefaultParameterVm(SplineTableParameter splineParameter)
        {
            IsReadOnly = splineParameter.IsReadOnly;
            Parameter = splineParameter;
        }
        /// <summary>
        /// Leaves IsReadOnly false, so rows built this way start out editable.
        /// </summary>
        public SplinePsTableDefaultParameterVm(PsTableDefaultParameter splineParameter)
        {
            Parameter = new SplineTableParameter(splineParameter);
        }
    }
}
