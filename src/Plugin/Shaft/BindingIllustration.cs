/*
 * Builds plot decorations marking where a shaft step's start and end edges are bound. Each binding
 * gets a filled ellipse placed at its projected position along the shaft axis. When the step has
 * no connected proxy operation, each projected binding also gets a dotted vertical line. The
 * constructor runs Calculate once, so Elipses and Lines are filled as soon as the object exists.
 */
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Series;
using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class BindingIllustration : Annotation
    {
        PlotModel _plot;
        internal List<LineSeries> Lines { get; } = new List<LineSeries>();

        internal ShaftStepInput _sourceStep;
        internal List<EllipseAnnotation> Elipses = new List<EllipseAnnotation>();

        internal LineStyle LineStyle;
        internal OxyColor LineColor = OxyColors.Gray;
        internal OxyColor ElipseColor;
        double _radius = 6;

        public BindingIllustration(ShaftStepInput sourceStep, bool hasInternal, PlotModel plot, bool isExternal)
        {
            _plot = plot;
            // The color must be set before Calculate runs, because every ellipse reads it.
            ElipseColor = isExternal ? OxyColors.Blue : OxyColors.LightBlue;
            _sourceStep = sourceStep;
            Calculate(hasInternal);
        }

        void Calculate(bool hasInternal)
        {
            var start = this._sourceStep.Body.StartBindingInfo;
            var end = _sourceStep.Body.EndBindingInfo;
            // Bindings with DisplayedObjectId 0 get no marker. X is the binding's projection on
            // the shaft base coordinate system; when that projection is null, it falls back to the
            // step's start or end coordinate, chosen by the side that owns the binding.
            void AddElipse(ShaftEdgeBindingInfoBase edgeInfo)
            {
                if (edgeInfo.DisplayedObjectId == 0)
                    return;

                var elps1 = new EllipseAnnotation();
                elps1.Fill = ElipseColor;

                var y1 = edgeInfo.OwnerStepSide
                 == EdgeOfShaftStep.Start
                    ? this._sourceStep.Body.StartCoordinate : this._sourceStep.Body.EndCoordinate;
                elps1.X = edgeInfo.GetProjectionOnShaftBaseLCS() ?? y1;
                elps1.Height = _radius;
                elps1.Width = _radius;
                Elipses.Add(elps1);
            }

            var proxieOperation = _sourceStep.Modification.ConnectedProxyOperation;

            // Only the first step gets a start marker, while every step gets an end marker.
            if (_sourceStep.Index == 0)
                AddElipse(start);

            AddElipse(end);

            // Lines are drawn only without a connected proxy operation; the markers above are
            // added either way.
            if (proxieOperation is null)
            {
                if (start.DisplayedObjectId != 0)
                {
                    var startProj = start.GetProjectionOnShaftBaseLCS() ?? 0;
                    var startCoordinate = _sourceStep.Body.StartCoordinate;
                    var diaOnSharp = _sourceStep.Body.GetDiameterAtAnyLength(start.BindingOffset.In_mm(), true);

                    // A line appears only when the projection lies away from the step edge. A
                    // diameter of 40 gives (x, 20) to (x, -20), or (x, 20) to (x, 0) when
                    // hasInternal is set.
                    if (!Utils.DoublesAreEqual(startCoordinate, startProj))
                    {
                        var p1 = new DataPoint(startProj, diaOnSharp / 2);
                        var p2 = !hasInternal ? new DataPoint(startProj, -diaOnSharp / 2) : new DataPoint(startProj, 0);
                        var line = new LineSeries() { LineStyle = LineStyle.Dot };
                        line.Color = LineColor;
                        line.Points.AddRange(new List<DataPoint> { p1, p2 });
                        Lines.Add(line);
                    }
                }

                if (end.DisplayedObjectId != 0)
                {
                    // This mirrors the start case, but the diameter is looked up with false as the
                    // second argument and compared with the end coordinate.
                    var endDiaOnSharp = _sourceStep.Body.GetDiameterAtAnyLength(end.BindingOffset.In_mm(), false);
                    var endProj = end.GetProjectionOnShaftBaseLCS() ?? 0;
                    var endCoordinate = _sourceStep.Body.EndCoordinate;

                    if (!Utils.DoublesAreEqual(endCoordinate, endProj))
                    {
                        var p1 = new DataPoint(endProj, endDiaOnSharp / 2);
                        var p2 = !hasInternal ? new DataPoint(endProj, -endDiaOnSharp / 2) : new DataPoint(endProj, 0);
                        var line = new LineSeries() { LineStyle = LineStyle.Dot };
                        line.Color = LineColor;
                        line.Points.AddRange(new List<DataPoint> { p1, p2 });
                        Lines.Add(line);
                    }
                }
            }
        }
    }
}
