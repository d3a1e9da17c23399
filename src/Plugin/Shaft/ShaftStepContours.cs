/*
 * Builds the side-view outline of a shaft from its input geometry as a list of ShaftStepAreaPoints
 * and hands them to OxyPlot as area series. Each constructor picks a layout once: either outer
 * steps only, each mirrored above and below the axis as one closed loop, or outer steps above the
 * axis with internal steps and a grey filler area below it. Every generator calls CheckGeometry
 * first and reads step diameters from the geometry checker's checked arrays by step Index. Contour
 * then feeds the series, visibility and plotting methods, and AreaSeries builds new series on
 * every read.
 */
using System.Collections.Generic;
using System.Linq;
using OxyPlot;
using OxyPlot.Series;
using TFlex.Gears.Plugin.ProxyObjects;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class ShaftStepContours
    {
        private ShaftInput _shaftInput;

        private OxyColor _graphLinesColour = OxyColors.Black;
        private OxyColor _areaFillColour = OxyColor.FromAColor(100, OxyColors.LightGray); 
        private OxyColor _innerStepsColour = OxyColor.FromAColor(150, OxyColors.LightYellow); 
        private OxyColor _outerStepsColour = OxyColor.FromAColor(80, OxyColors.Automatic); 
        private OxyColor _selectionColour = OxyColor.FromAColor(150, OxyColors.Green);

        /// <summary>
        /// Computed on each read, so every access creates new AreaSeries objects from Contour.
        /// </summary>
        public List<AreaSeries> AreaSeries => CreateAreaSeries();

        /// <summary>
        /// Filled once by a constructor, with outer pieces before inner ones.
        /// </summary>
        public List<ShaftStepAreaPoints> Contour = new List<ShaftStepAreaPoints>();

        public ShaftStepContours(ShaftInput shaft, bool setSelectionColour)
        {
            _shaftInput = shaft;
            // Only a drawable internal step selects the split layout; otherwise each outer step
            // becomes one closed, mirrored loop.
            var hasAnyInternalStep = _shaftInput.Geometry.InternalShaftSteps.HasDrawableInteralStep();

            if (hasAnyInternalStep)
            {
                var contourOuter = GenerateOuterPoints(hasAnyInternalStep, setSelectionColour);
                var contourInner = GenerateInnerContour(setSelectionColour);
                Contour.AddRange(contourOuter);
                if (contourInner != null)
                    Contour.AddRange(contourInner);
            }
            else
            {
                Contour.AddRange(OnlyOuterSteps(setSelectionColour));
            }
        }
        /// <summary>
        /// Unlike the ShaftInput constructor, the split layout is used whenever onlyOuterSteps is
        /// false, so without a bore GenerateOuterPoints draws the lower halves as separate open
        /// pieces.
        /// </summary>
        public ShaftStepContours(ShaftOperation shaftOper, bool setSelectionColour, bool onlyOuterSteps = false)
        {
            _shaftInput = shaftOper.Input;
            if(onlyOuterSteps)
            {
                // False is passed here, so no step is highlighted even when setSelectionColour is
                // true.
                List<ShaftStepAreaPoints> onlyOuterStepse = OnlyOuterSteps(false);
                Contour.AddRange(onlyOuterStepse);
                return;
            }
            // As in the other constructor, only a drawable bore counts here. GenerateInnerContour
            // still returns null when no step is drawable, and the null check below covers that
            // case.
            var hasAnyInternalStep = _shaftInput.Geometry.InternalShaftSteps.HasDrawableInteralStep();
            var contourOuter = GenerateOuterPoints(hasAnyInternalStep, setSelectionColour);
            var contourInner = GenerateInnerContour(setSelectionColour);
            Contour.AddRange(contourOuter);
            if (contourInner != null)
            {
                Contour.AddRange(contourInner);
            }
        }

        private List<ShaftStepAreaPoints> OnlyOuterSteps(bool setSelectionColour)
        {
            var outerSteps = _shaftInput.Geometry.OuterShaftSteps;
            var areaPointsList = new List<ShaftStepAreaPoints>();

            // checking the error in graphical view as well
            _shaftInput.Geometry.CheckGeometry();
            var geometryChecker = _shaftInput.Geometry.GeometryChecker;

            ShaftStepInput selectedStep = null;
            if (setSelectionColour)
            {
                selectedStep = _shaftInput.Geometry.SelectedStep;
            }

            foreach (var outerStep in outerSteps.List)
            {
                // A step is highlighted only when it is the selected external step and the shaft
                // has more than one outer step; a single-step shaft keeps the outer colour.
                var fillColour = setSelectionColour &&
                                 selectedStep != null &&
                                 outerStep.Id == selectedStep.Id &&
                                 selectedStep.StepLocationValue == StepLocation.External && outerSteps.List.Count > 1
                                     ? _selectionColour
                                     : _outerStepsColour;

                var points = outerStep.PointsForPreview(geometryChecker.OuterStepDiamsChecked[outerStep.Index], false);
                var upperSide = new List<DataPoint>();
                var bottomSide = new List<DataPoint>();

                // The outline runs left to right along the top edge, then right to left along the
                // mirrored bottom edge: top (0,10),(50,10) gives (0,10),(50,10),(50,-10),(0,-10),
                // and the list constructor appends (0,10) to close it.
                var upperSidePoints = points
                                      .Select(it => new DataPoint(it.X, it.Y)).ToList();
                var bottomSidePoints = points
                                       .Select(it => new DataPoint(it.X, -it.Y)).Reverse()
                                       .ToList();

                upperSide.AddRange(upperSidePoints);
                upperSide.AddRange(bottomSidePoints);

                var step = new ShaftStepAreaPoints(fillColour, _graphLinesColour, upperSide);
                areaPointsList.Add(step);
            }
            return areaPointsList;
        }

        private List<ShaftStepAreaPoints> GenerateOuterPoints(bool hasAnyInternalStep, bool setSelectionColour, bool closeSegments = false)
        {
            var areaPointsList = new List<ShaftStepAreaPoints>();
            var outerSteps = _shaftInput.Geometry.OuterShaftSteps;

            // checking the error in graphical view as well
            _shaftInput.Geometry.CheckGeometry();
            var geometryChecker = _shaftInput.Geometry.GeometryChecker;

            ShaftStepInput selectedStep = null;
            if(setSelectionColour)
            {
                selectedStep = _shaftInput.Geometry.SelectedStep;
            }

            foreach(var outerStep in outerSteps.List)
            {
                var isSelectedStep = setSelectionColour && 
                                     selectedStep != null && 
                                     outerStep.Id == selectedStep.Id && 
                                     selectedStep.StepLocationValue == StepLocation.External && outerSteps.List.Count > 1;
                // closeSegments is passed on to PointsForPreview; both constructors call this
                // method without it, so it stays false.
                var points = outerStep.PointsForPreview(geometryChecker.OuterStepDiamsChecked[outerStep.Index], closeSegments);
                var fillColour = isSelectedStep ? _selectionColour : _outerStepsColour;

                // Dropping both ends to y = 0 bounds the top edge by the axis: top (10,15),(40,15)
                // becomes (10,0),(10,15),(40,15),(40,0). The points are inserted into the list
                // PointsForPreview returned.
                var boundary = points.First();
                points.Insert(0, new PipePathPoint(boundary.X, 0, 0));

                boundary = points.Last();
                points.Add(new PipePathPoint(boundary.X, 0, 0));
                var step = new ShaftStepAreaPoints(fillColour, _graphLinesColour, false, points.Select(it => new DataPoint(it.X, it.Y)).ToArray());

                areaPointsList.Add(step);
            }

            // With no bore, the lower half of each outer step is drawn mirrored. This branch uses
            // OuterStepDiamsChecked, indexed by the outer step's Index, and its highlight test
            // does not check StepLocation.
            if(!hasAnyInternalStep)
            {
                foreach (var outerStep in outerSteps.List)
                {
                    var fillColour = setSelectionColour &&
                                     selectedStep != null &&
                                     outerStep.Id == selectedStep.Id && outerSteps.List.Count > 1 
                                         ? _selectionColour
                                         : _outerStepsColour;
                    // These lower halves stay open, with no drop to the axis at their ends.
                    var step = new ShaftStepAreaPoints(fillColour, _graphLinesColour, false,
                        outerStep.PointsForPreview(geometryChecker.OuterStepDiamsChecked[outerStep.Index], false).Select(it => new DataPoint(it.X, -it.Y)).ToArray());

                    areaPointsList.Add(step);
                }
            }
            else
            {
                // Assumes at least one outer step, since First and Last throw on an empty list.
                // With a bore drawn below the axis, only the two end faces are drawn here, each a
                // two-point line from the axis down to minus half the end diameter; a left
                // diameter of 40 after In_mm gives (start, 0) to (start, -20).
                var firstStep = outerSteps.List.First();
                var lastStep = outerSteps.List.Last();

                var leftBeginPoint = new DataPoint(firstStep.Body.StartCoordinate, 0);
                var leftEndPoint = new DataPoint(firstStep.Body.StartCoordinate, -firstStep.Body.DiameterLeft.In_mm() / 2);
                
                var rightBeginPoint = new DataPoint(lastStep.Body.EndCoordinate, 0);
                var rightEndPoint = new DataPoint(lastStep.Body.EndCoordinate, -lastStep.Body.DiameterRight.In_mm() / 2);

                var leftToDraw = new ShaftStepAreaPoints(_outerStepsColour, _graphLinesColour, false, new DataPoint[] { leftBeginPoint, leftEndPoint });
                areaPointsList.Add(leftToDraw);

                var rightToDraw = new ShaftStepAreaPoints(_outerStepsColour, _graphLinesColour, false, new DataPoint[] { rightBeginPoint, rightEndPoint });
                areaPointsList.Add(rightToDraw);
            }
            return areaPointsList;
        }

        private List<ShaftStepAreaPoints> GenerateInnerContour(bool setSelectionColour)
        {
            var outerSteps = _shaftInput.Geometry.OuterShaftSteps;
            var innerSteps = _shaftInput.Geometry.InternalShaftSteps;
            // Read even when setSelectionColour is false; the highlight test below then ignores
            // it.
            var selectedStep = _shaftInput.Geometry.SelectedStep;

            // checking the error in graphical view as well
            _shaftInput.Geometry.CheckGeometry();
            var geometryChecker = _shaftInput.Geometry.GeometryChecker;
            // CheckGeometry runs before this early exit, so the check happens even when no inner
            // contour is drawn.
            if (innerSteps.List.Count == 0 || !innerSteps.HasDrawableInteralStep())
            {
                return null;
            }

            var areaPointsList = new List<ShaftStepAreaPoints>();

            #region filling the empty space between steps with the invisible contour
            // The filler starts at the origin and follows the mirrored lower edge of every outer
            // step in order, and it gets the semi-transparent grey _areaFillColour.
            var invisibleContur = new List<DataPoint>();
            // left and bottom sides
            invisibleContur.Add(new DataPoint(0, 0));

            // filling the left and bottom sides of the contur with the dots of outer steps,
            foreach (var outerStep in outerSteps.List)
            {
                var points = outerStep.PointsForPreview(geometryChecker.OuterStepDiamsChecked[outerStep.Index], false)
                                      .Select(it => new DataPoint(it.X, -it.Y)).ToArray();
                invisibleContur.AddRange(points);
            }
            #endregion
            
            // Internal steps are also dropped to the axis at both ends and then mirrored, so each
            // becomes a shape below the axis; only the selected step with location Internal is
            // highlighted, whatever the outer step count.
            foreach (var innerStep in innerSteps.List)
            {
                var isSelectedStep = setSelectionColour &&
                                     selectedStep != null &&
                                     innerStep.Id == selectedStep.Id &&
                                     selectedStep.StepLocationValue == StepLocation.Internal;
                var points = innerStep.PointsForPreview(geometryChecker.InternalStepDiamsCheched[innerStep.Index], false);
                var first = points.First();
                var last = points.Last();
                var leftPoint = new PipePathPoint(first.X, 0, 0);
                var rightPoint = new PipePathPoint(last.X, 0, 0);

                points.Insert(0, leftPoint);
                points.Add(rightPoint);
                var fillColour = isSelectedStep ? _selectionColour : _innerStepsColour;
                var step = new ShaftStepAreaPoints(fillColour, _graphLinesColour, false, points.Select(it => new DataPoint(it.X, -it.Y)).ToArray());
                areaPointsList.Add(step);
            }

            #region restricting the contour from the front( from the first internal step to first external step)
            var firstInnerStep = innerSteps.List.First();
            var lastInnerStep = innerSteps.List.Last();
            
            var firstStep = outerSteps.List.First();
            var lastStep = outerSteps.List.Last();
            // When the bore does not start at x = 0, the filler begins on the axis at the first
            // outer step's start; the end check below likewise adds an axis point at the shaft's
            // right end when the bore stops short of it.
            if (innerSteps.List.Count != 0 && firstInnerStep.Body.StartCoordinate != 0)
            {
                var upperOuterBoundary = new DataPoint(firstStep.Body.StartCoordinate, 0);
                invisibleContur.Insert(0, upperOuterBoundary);
            }

            if (innerSteps.List.Count != 0 && lastInnerStep.Body.EndCoordinate != lastStep.Body.EndCoordinate)
            {
                var upperOuterBoundary = new DataPoint(lastStep.Body.EndCoordinate, 0);
                invisibleContur.Add(upperOuterBoundary);
            }
            #endregion

            #region rightSide
            // With one outer step, an axis point at its end is appended regardless of the check
            // above, so that point may appear twice.
            if (outerSteps.List.Count == 1)
            {
                var step = outerSteps.List[0];
                invisibleContur.Add(new DataPoint(step.Body.EndCoordinate, 0));
            }
            #endregion

            // Repeating the last x with y = 0 makes the filler end on the axis; if it already
            // does, a duplicate point is added.
            var finalPoint = invisibleContur.Last();
            invisibleContur.Add(new DataPoint(finalPoint.X, 0));

            // The list constructor closes the filler back to its first point, and it is listed
            // after all inner steps.
            var invisibleArea = new ShaftStepAreaPoints(_areaFillColour, _graphLinesColour, invisibleContur);

            areaPointsList.Add(invisibleArea);

            return areaPointsList;
        }

        public List<AreaSeries> CreateAreaSeries()
        {
            var areaSeriesList = new List<AreaSeries>();
            // Each entry yields a series with all its points, even an empty one.
            foreach (var step in Contour)
            {
                areaSeriesList.Add(step.GetFullAreas());
            }
            return areaSeriesList;
        }

        /// <summary>
        /// Entries with no point left of xAxisMax yield empty series here rather than being
        /// dropped, unlike GetVisibleContour.
        /// </summary>
        public List<AreaSeries> GetVisibleAreaSeries(double xAxisMax, bool cutByMaxAxis = true)
        {
            var areaSeriesList = new List<AreaSeries>();
            foreach (var step in Contour)
            {
                areaSeriesList.Add(step.GetVisibleAreas(xAxisMax, cutByMaxAxis));
            }
            return areaSeriesList;
        }

        public void AddAreaSerisToPlot(PlotModel model)
        {
            foreach (var series in AreaSeries)
            {
                // Empty series are skipped; because AreaSeries builds new objects, calling this
                // again adds a second set of series.
                if (series != null && series.Points.Count != 0)
                {
                    model.Series.Add(series);
                }
            }
        }

        /// <summary>
        /// Creates the centre line of the shaft at the given offset
        /// </summary>
        /// <param name="xOffset"></param>
        /// <param name="yOffset"></param>
        /// <param name="shaft"></param>
        public LineSeries GetAxis(double xOffset, double yOffset,  ShaftOperation shaft)
        {
            // The length comes from the given operation, not from the shaft stored in this
            // instance.
            var length = shaft.Input.Geometry.TotalShaftLength;

            var axis = new LineSeries
            {
                LineStyle = LineStyle.DashDot,
                Color = OxyColors.Red
            };

            var begin = new DataPoint(xOffset, yOffset);
            var end = new DataPoint(xOffset + length, yOffset);

            axis.Points.AddRange(new List<DataPoint> { begin, end });

            return axis;
        }

        public List<ShaftStepAreaPoints> GetVisibleContour(double xAxisMax)
        {
            // Each remaining entry is rebuilt through the list constructor; entries lying wholly
            // at or beyond xAxisMax are removed.
            return Contour?.Select(it => it.GetVisibleContour(xAxisMax, true)).Where(it => it != null).ToList();
        }
    }
}
