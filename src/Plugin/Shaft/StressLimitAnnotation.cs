/*
 * Builds a red dashed horizontal OxyPlot line at a stress limit, labelled as "text = value
 * shortName", for example "Limit = 250 MPa". Negative limits get top-aligned text and others
 * bottom-aligned text. GetAnnotations wraps the single line in a new list on each call.
 */
using OxyPlot.Annotations;
using OxyPlot;
using TFlex.Model.Units;
using System.Collections.Generic;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class StressLimitAnnotation
    {
        internal LineAnnotation Line;
        internal double Value;

        public StressLimitAnnotation(double value, string text, Unit unit)
        {
            Value = value;
            Line = new LineAnnotation();
            Line.Type = LineAnnotationType.Horizontal;
            Line.Color = OxyColors.Red;
            Line.LineStyle = LineStyle.Dash;
            Line.Y = Value;
            Line.Text = text + " = " + value.ToString() + " " + unit.ShortName;
            Line.TextVerticalAlignment = Value < 0 ? VerticalAlignment.Top : VerticalAlignment.Bottom;
        }

        internal List<Annotation> GetAnnotations()
        {
            return new List<Annotation>()
            {
                this.Line
            };
        }
    }
}
