using System.Collections.Generic;
using OxyPlot;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Wheel;

namespace TFlex.Gears.Plugin.Interface.Wheel
{
    /// <summary>
    /// The construction hint shown in the wheel preview: which dimension is being edited, and the
    /// polyline that marks it.
    /// </summary>
    public class PreviewHint
    {
        WheelElementConstructionHint _hint = WheelElementConstructionHint.None;

        public List<DataPoint> Points { get; } = new List<DataPoint>();

        public WheelElementConstructionHint GetHint()
        {
            return _hint;
        }

        public void SetHint(WheelElementConstructionHint hint)
        {
            _hint = hint;
        }

        /// <summary>
        /// Takes the hint of the field while it has the focus; when the field that set the
        /// current hint loses the focus, the hint goes back to none.
        /// </summary>
        internal void SetHint(NumericInputControlWithHint control)
        {
            if (control == null)
                return;
            if (control.IsFocused)
                _hint = control.Hint;
            else if (_hint == control.Hint)
                _hint = WheelElementConstructionHint.None;
        }

        public void ResetHint()
        {
            _hint = WheelElementConstructionHint.None;
            Points.Clear();
        }
    }
}
