/*
 * A WinForms OxyPlot view that draws a single red curve from Points, with arrow-tipped axes and
 * annotations for the curve end, an extremum, a user-chosen point and an overlay label. Callers
 * set Points, Extremum, HighlightedPoint and DisplayedLabelText and then call Redraw, which copies
 * the points into the series, rebuilds every annotation and invalidates the plot. FilterAxis shows
 * only its own MajorTicks list as major ticks and labels, so the vertical axis labels just the
 * highlighted value or zero. CustomPointAnnotation draws its text with a gray halo, and
 * OverlayTextAnnotation centres its text just above the plot area.
 */
using System;
using System.Collections.Generic;
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.Series;
using OxyPlot.WindowsForms;
using TFlex.Drawing;

namespace TFlex.Gears.Plugin
{
    internal class PlotControl : BasePlotView
    {
        public List<Point> Points { get; set; }

        /// <summary>
        /// A value of (0, 0) counts as unset in RebuildAnnotations, so an extremum that lies
        /// exactly at the origin is not drawn.
        /// </summary>
        public Point Extremum { get; set; } //максмимум / минимум

        /// <summary>
        /// Also drives the vertical axis's only major tick; (0, 0) counts as unset.
        /// </summary>
        public Point HighlightedPoint { get; set; } //заданный пользователем x, проведенный через кривую

        public string DisplayedLabelText { get; set; }

        PlotModel _model;
        private LineSeries lineSeries;
        FilterAxis _verticalAxis;

        public PlotControl(string horizontalAxisLabel, string horizontalUnit, string verticalAxisLabel,
            string verticalUnit)
        {
            Points = new List<Point>();
            lineSeries = new LineSeries() { Color = OxyColors.Red };
            // In OxyPlot's LineSeries tracker, {2} is the X value and {4} the Y value, so hovering
            // shows e.g. (1.5; 2.25) with at most two decimals.
            lineSeries.TrackerFormatString = "({2:0.##}; {4:0.##})";
            // OxyThickness takes left, top, right and bottom, giving a 60 px left margin for the
            // vertical axis labels and 35 px at the bottom.
            _model = new PlotModel
            {
                PlotMargins = new OxyThickness(60, 25, 10, 35),
                PlotAreaBorderThickness = new OxyThickness(0)
            };
            _model.Series.Add(lineSeries);

            _model.Axes.Add(new ArrowAxis
            {
                Position = AxisPosition.Bottom,
                TitlePosition = 1,
                AxislineThickness = 1.0,
                AxislineStyle = LineStyle.Solid,

                Title = horizontalAxisLabel,
                Unit = horizontalUnit,
                IsPanEnabled = false,
                IsZoomEnabled = false,

                MaximumPadding = 0.1,
                MinimumPadding = 0.1
            });
            _verticalAxis = new FilterAxis
            {
                Position = AxisPosition.Left,
                TitlePosition = 1,
                AxislineThickness = 1.0,
                AxislineStyle = LineStyle.Solid,

                Title = verticalAxisLabel,
                Unit = verticalUnit,

                IsPanEnabled = false,
                IsZoomEnabled = false,

                MaximumPadding = 0.2,
                MinimumPadding = 0.1
            };
            _model.Axes.Add(_verticalAxis);
            // Points is still empty here, so the series starts blank and only the zero tick is set
            // on the vertical axis.
            FillLineSeries();
            RebuildAnnotations();

            Model = _model;
            this.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Location = new System.Drawing.Point(0, 0); 
            this.Size = new System.Drawing.Size(200, 200);
            this.TabIndex = 0;
        }

        public void SetVerticalAxisLabels(string title, string unit)
        {
            _verticalAxis.Title = title;
            _verticalAxis.Unit = unit;
        }


        /// <summary>
        /// Properties set by callers show up only after this call; the true argument makes OxyPlot
        /// refresh its data.
        /// </summary>
        public void Redraw()
        {
            FillLineSeries();
            RebuildAnnotations();
            _model.InvalidatePlot(true);
        }

        private void RebuildAnnotations()
        {
            // Cleared every time, so annotations from earlier data never pile up.
            _model.Annotations.Clear();

            // The vertical line marks the X of the last point in the list, whatever its value.
            if (Points.Count > 0)
                _model.Annotations.Add(
                    new LineAnnotation() { Type = LineAnnotationType.Vertical, X = Points[Points.Count - 1].X, Color = OxyColors.Black });

            if (Extremum.X != 0 || Extremum.Y != 0)
            {
                _model.Annotations.Add(CreateMaximumPointAnnotation(Extremum));
            }

            if (HighlightedPoint.X != 0 || HighlightedPoint.Y != 0)
            {
                _model.Annotations.Add(new LineAnnotation() { Type = LineAnnotationType.Horizontal, Y = HighlightedPoint.Y, MaximumX = HighlightedPoint.X, Color = OxyColors.Black });
                _model.Annotations.Add(new LineAnnotation() { Type = LineAnnotationType.Vertical, X = HighlightedPoint.X, Color = OxyColors.Black });
                // The only labelled tick is the highlighted Y rounded to two places, e.g. 12.3456
                // shows as 12.35.
                _verticalAxis.MajorTicks = new List<double>() { Math.Round(HighlightedPoint.Y, 2) };
            }
            else
            {
                // With no highlighted point the axis shows a single tick at zero.
                _verticalAxis.MajorTicks = new List<double>() { 0 };
            }

            if (!string.IsNullOrEmpty(DisplayedLabelText))
            {
                _model.Annotations.Add(new OverlayTextAnnotation { Text = DisplayedLabelText });
            }
        }

        private void FillLineSeries()
        {
            // The series is rebuilt from scratch, so removing points from Points also removes them
            // from the curve.
            lineSeries.Points.Clear();
            foreach (Point point in Points)
            {
                lineSeries.Points.Add(new DataPoint(point.X, point.Y));
            }
        }

        PointAnnotation CreateMaximumPointAnnotation(Point maxPoint)
        {
            // The label uses invariant culture, so 3.14159 always shows as 3.14 with a point
            // separator, whatever the UI culture.
            return new CustomPointAnnotation
            {
                X = maxPoint.X,
                Y = maxPoint.Y,
                Text = Math.Round(maxPoint.Y, 2).ToString(System.Globalization.CultureInfo.InvariantCulture),
                Shape = MarkerType.Diamond,
                Fill = OxyColors.Red,
                TextHorizontalAlignment = OxyPlot.HorizontalAlignment.Center,
                TextVerticalAlignment = OxyPlot.VerticalAlignment.Bottom
            };
        }

    }

    internal class CustomPointAnnotation : PointAnnotation
    {
        public override void Render(IRenderContext rc)
        {
            // Data coordinates are turned into screen pixels before the marker is drawn.
            ScreenPoint point = this.Transform(this.X, this.Y);
            var clippingRectangle = this.GetClippingRect();
            rc.DrawMarker(clippingRectangle, point, this.Shape, this.CustomOutline, this.Size, this.Fill, this.Stroke, this.StrokeThickness);
            if (!string.IsNullOrEmpty(this.Text))
            {
                OxyPlot.HorizontalAlignment ha;
                OxyPlot.VerticalAlignment va;
                this.GetActualTextAlignment(out ha, out va);
                // OxyPlot alignments are -1, 0 or 1 as ints; with Center (0) and Bottom (1) and
                // Size+TextMargin of 6, the text moves 0 px sideways and 6 px up, then 5 px back
                // down.
                double textOffsetX = -(int)ha * (this.Size + this.TextMargin);
                double textOffsetY = -(int)va * (this.Size + this.TextMargin);
                var textPosition = point + new ScreenVector(textOffsetX, textOffsetY + 5);
                // Four dark-gray copies offset by one pixel in each direction, drawn before the
                // black text, give it a halo outline.
                DrawText(rc, clippingRectangle, ha, va, textPosition + new ScreenVector(1, 0));
                DrawText(rc, clippingRectangle, ha, va, textPosition + new ScreenVector(-1, 0));
                DrawText(rc, clippingRectangle, ha, va, textPosition + new ScreenVector(0, -1));
                DrawText(rc, clippingRectangle, ha, va, textPosition + new ScreenVector(0, 1));
                rc.DrawClippedText(clippingRectangle, textPosition, this.Text, OxyColors.Black, this.ActualFont, this.ActualFontSize, this.ActualFontWeight, this.TextRotation, ha, va);
            }
        }

        private void DrawText(IRenderContext rc, OxyRect clippingRectangle, OxyPlot.HorizontalAlignment ha, OxyPlot.VerticalAlignment va, OxyPlot.ScreenPoint shadowPosition)
        {
            rc.DrawClippedText(clippingRectangle, shadowPosition, this.Text, OxyColors.DarkGray, this.ActualFont, this.ActualFontSize, this.ActualFontWeight, this.TextRotation, ha, va);
        }

        protected void GetActualTextAlignment(out OxyPlot.HorizontalAlignment ha, out OxyPlot.VerticalAlignment va)
        {
            // Returns the configured alignments unchanged, without taking text rotation into
            // account.
            ha = this.TextHorizontalAlignment;
            va = this.TextVerticalAlignment;
        }
    }

    internal class FilterAxis : ArrowAxis
    {
        public FilterAxis()
        {
            MajorTicks = new List<double>() { 0 };
        }

        public List<double> MajorTicks { get; set; }

        public override void GetTickValues(out IList<double> majorLabelValues, out IList<double> majorTickValues, out IList<double> minorTickValues)
        {
            // Minor ticks follow the axis step, capped at 1000 values, while major ticks and
            // labels come only from the MajorTicks list.
            minorTickValues = CreateTickValues(this.ActualMinimum, this.ActualMaximum, this.ActualMinorStep, 1000);
            majorTickValues = MajorTicks;
            majorLabelValues = majorTickValues;
        }
    }

    internal class ArrowAxis : LinearAxis
    {

        public override void Render(IRenderContext rc, int pass)
        {
            // The arrowhead is drawn after the base axis so that it appears on top of the axis
            // line.
            base.Render(rc, pass);
            var points = new List<ScreenPoint>();

            if (this.IsHorizontal())
            {
                // The horizontal arrow tip lies 18 px right of the axis maximum, with its base 4
                // px right of it and 4 px above and below the plot bottom.
                double maxScreenCoordinate = Transform(ActualMaximum);
                points.Add(new ScreenPoint(maxScreenCoordinate + 4, this.PlotModel.PlotArea.Bottom - 4));
                points.Add(new ScreenPoint(maxScreenCoordinate + 18, this.PlotModel.PlotArea.Bottom));
                points.Add(new ScreenPoint(maxScreenCoordinate + 4, this.PlotModel.PlotArea.Bottom + 4));
            }
            else
            {
                // Screen Y grows downward, so subtracting moves the vertical arrow up: its tip is
                // 18 px above the maximum.
                double maxScreenCoordinate = Transform(ActualMaximum);
                points.Add(new ScreenPoint(this.PlotModel.PlotArea.Left - 4 , maxScreenCoordinate - 4));
                points.Add(new ScreenPoint(this.PlotModel.PlotArea.Left, maxScreenCoordinate - 18));
                points.Add(new ScreenPoint(this.PlotModel.PlotArea.Left + 4, maxScreenCoordinate - 4));
            }
            // Filled black with no outline colour.
            rc.DrawPolygon(points, OxyColors.Black, OxyColors.Undefined, 1);
        }
    }

    public class OverlayTextAnnotation : TextAnnotation
    {
        public OverlayTextAnnotation()
        {
            TextColor = OxyColors.Red;
        }

        public override void Render(IRenderContext rc)
        {
            // The base rendering draws the text at its own position, and a second copy is then
            // drawn centred horizontally over the plot area.
            base.Render(rc);
            var width = rc.MeasureText(Text, ActualFont, ActualFontSize, ActualFontWeight);
            var x = PlotModel.PlotArea.Center.X;
            // Centres the text vertically on the plot area's top edge, e.g. 14 px tall text starts
            // 7 px above it.
            var y = PlotModel.PlotArea.Top - (width.Height / 2.0);
            var point = new ScreenPoint(x, y);
            // GetSelectableFillColor swaps in OxyPlot's selection colour when the annotation is
            // selected.
            rc.DrawMathText(point, Text, GetSelectableFillColor(ActualTextColor), ActualFont, ActualFontSize, ActualFontWeight, TextRotation, TextHorizontalAlignment, TextVerticalAlignment);
        }
    }
}
