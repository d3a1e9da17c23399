/*
 * Lays out and draws one detail of a loads diagram on an OxyPlot model and lets the user drag it.
 * ConnectionViewObject cuts a slot for each joint out of the detail's rectangle. The slots run
 * along the width for a shaft and along the height for a wheel. LoadsSchemeViewObject turns those
 * slots, the detail's background and its contour into area series and annotations shifted by an
 * offset, colours them by object type and strength validity, and hooks mouse handlers to them.
 * Dragging adds offsets to the scheme's movement list and asks the scheme to redraw. LoadLinePoint
 * and LoadLineSegment hold the centre points and segments of load lines.
 */
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Series;
using System.Collections.Generic;
using System.Linq;
using TFlex.Drawing;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.Spline;
using static TFlex.Gears.Plugin.LoadsDiagram.LoadsDiagramInput;

namespace TFlex.Gears.Plugin.LoadsDiagram
{
    /// <summary>
    /// Places one joint inside its detail's rectangle and builds the coloured square for it; all of
    /// it is computed once, in the constructor.
    /// </summary>
    internal class ConnectionViewObject
    {
        public int OrderNumber { get; set; }
        public bool IsTo { get; set; }
        public double HorizontalDimension { get; set; }
        public double VerticalDimension { get; set; }
        public double HorizontalOffset { get; set; }
        public double VerticalOffset { get; set; }
        public ShaftStepAreaPoints ConnectionSquare { get; set; }
        public TextAnnotation ConnectionTextAnnotation { get; set; } = new TextAnnotation();
        public VisualConnectionObject ConnectionObject { get; set; } = new VisualConnectionObject();
        /// <summary>
        /// Starts from the detail's offsets and sizes the slot by dividing the detail's span by the
        /// number of joints on both lists. It then moves the slot by OrderNumber slots, where
        /// OrderNumber counts the joints that sort before this one.
        /// </summary>
        public ConnectionViewObject(VisualConnectionObject connectionObject, SchemeViewObject schemeObj)
        {
            HorizontalOffset = schemeObj.HorizontalOffset;
            VerticalOffset = schemeObj.VerticalOffset;
            ConnectionObject = connectionObject;
            int countAll = schemeObj.SchemeDataObject.ConnectionObjects_From.Count + schemeObj.SchemeDataObject.ConnectionObjects_To.Count;
            if (schemeObj.SchemeDataObject.ProxyObjectsType == TFProxyObjectsId.Shaft)
            {
                HorizontalDimension = schemeObj.HorizontalDimension / countAll;
                VerticalDimension = SchemeViewCommonData.VerticalCoeffOfConnectDimension * schemeObj.VerticalDimension;
                foreach (VisualConnectionObject otherJoint in schemeObj.SchemeDataObject.ConnectionObjects_To)
                {
                    // Only joints on a lower shaft step count, and a step of -1 is skipped. Joints
                    // on the same step get the same OrderNumber and so the same slot. Example: a
                    // 120-wide shaft with joints on steps 0, 2 and 5 gives 40-wide slots, and the
                    // joint on step 5 gets order 2, so its x offset grows by 80.
                    if (connectionObject.SaftStepNumber > otherJoint.SaftStepNumber & otherJoint.SaftStepNumber != -1)
                    OrderNumber++;
                }
                foreach (VisualConnectionObject otherJoint in schemeObj.SchemeDataObject.ConnectionObjects_From)
                {
                    if (connectionObject.SaftStepNumber > otherJoint.SaftStepNumber & otherJoint.SaftStepNumber != -1)
                        OrderNumber++;
                }
                HorizontalOffset += (HorizontalDimension) * OrderNumber;
                // The joint strip starts at the detail's vertical middle; its height is a fixed
                // fraction of the detail's height.
                VerticalOffset += 0.5 * schemeObj.VerticalDimension;
            }
            if (schemeObj.SchemeDataObject.ProxyObjectsType == TFProxyObjectsId.Wheel)
            {
                VerticalDimension = schemeObj.VerticalDimension / countAll;
                HorizontalDimension = SchemeViewCommonData.HorizontalCoeffOfConnectDimension * schemeObj.HorizontalDimension;
                // Joints on a hub are stacked first, and rim joints start counting after all hub
                // joints.
                int hubJointCount = schemeObj.SchemeDataObject.ConnectionObjects_To.Where(it => it.WheelHubNumber != -1).ToList().Count +
                                    schemeObj.SchemeDataObject.ConnectionObjects_From.Where(it => it.WheelHubNumber != -1).ToList().Count;
                if (connectionObject.WheelHubNumber == -1)
                {
                    OrderNumber += hubJointCount;
                    foreach (VisualConnectionObject otherJoint in schemeObj.SchemeDataObject.ConnectionObjects_To)
                    {
                        // Rim joints are ordered among themselves by rim number, and a rim number
                        // of -1 is ignored. Example: a 90-high wheel with one hub joint and rim
                        // joints 1 and 3 gives 30-high slots; rim joint 3 gets order 1 + 1 = 2, so
                        // +60, then -45 below.
                        if (connectionObject.WheelRimNumber > otherJoint.WheelRimNumber && otherJoint.WheelRimNumber != -1)
                            OrderNumber++;
                    }
                    foreach (VisualConnectionObject otherJoint in schemeObj.SchemeDataObject.ConnectionObjects_From)
                    {
                        if (connectionObject.WheelRimNumber > otherJoint.WheelRimNumber && otherJoint.WheelRimNumber != -1)
                            OrderNumber++;
                    }
                }
                else
                {
                    // A hub joint is ordered only by hub number against the other hub joints.
                    foreach (VisualConnectionObject otherJoint in schemeObj.SchemeDataObject.ConnectionObjects_To)
                    {
                        if (connectionObject.WheelHubNumber > otherJoint.WheelHubNumber && otherJoint.WheelHubNumber != -1)
                            OrderNumber++;
                    }
                    foreach (VisualConnectionObject otherJoint in schemeObj.SchemeDataObject.ConnectionObjects_From)
                    {
                        if (connectionObject.WheelHubNumber > otherJoint.WheelHubNumber && otherJoint.WheelHubNumber != -1)
                            OrderNumber++;
                    }
                }
                VerticalOffset += (VerticalDimension) * OrderNumber;
                // Stacking starts half the detail's height below its offset. The slot is then
                // moved one slot width to the left, so its right edge ends at the detail's
                // horizontal offset.
                VerticalOffset -= 0.5 * schemeObj.VerticalDimension;
                HorizontalOffset -= HorizontalDimension;
            }
            // The slot's far x, near x, far y and near y edges are passed in that order.
            var boundingPointsOfJoint = LoadsDiagramScheme.SquareGeneration(HorizontalDimension + HorizontalOffset, HorizontalOffset,
                VerticalDimension + VerticalOffset, VerticalOffset);
            // The joint type picks the fill, and types not listed keep the gearing colour. The
            // outline is LineColor for every type.
            var gearingColor = SchemeViewCommonData.GearingColor;
            var lineColor = SchemeViewCommonData.LineColor;
            if (connectionObject.ProxyObjectsType == TFProxyObjectsId.KeyJoint)
            {
                gearingColor = SchemeViewCommonData.KeyColor;
                lineColor = SchemeViewCommonData.LineColor;
            }
            if (connectionObject.ProxyObjectsType == TFProxyObjectsId.SplineJoint)
            {
                gearingColor = SchemeViewCommonData.SplineColor;
                lineColor = SchemeViewCommonData.LineColor;
            }
            if (connectionObject.ProxyObjectsType == TFProxyObjectsId.FitJoint)
            {
                gearingColor = SchemeViewCommonData.FitColor;
                lineColor = SchemeViewCommonData.LineColor;
            }
            ConnectionSquare = new ShaftStepAreaPoints(gearingColor, lineColor, boundingPointsOfJoint);
        }

    }
    /// <summary>
    /// One point of a load line: the centre of a square, tagged with its line number, its row order
    /// and the machinery it refers to.
    /// </summary>
    class LoadLinePoint
    {
        public int LineNumber { get; private set; } = -1;
        public double RowOrder { get; private set; } = -1;
        public int BaseDetailMachineryID { get; set; } = -1;
        public DataPoint Point { get; set; }
        public LoadDiagram.MachineryObjectID MachineryObjectID { get; set; }
        public LoadLinePoint(int lineNumber, double rowNumber, int baseDetailMachineryID, List<DataPoint> points, LoadDiagram.MachineryObjectID machineryObjectID)
        {
            LineNumber = lineNumber;
            RowOrder = rowNumber;
            BaseDetailMachineryID = baseDetailMachineryID;
            Point = LoadsDiagramScheme.SquareCentralPoint(points);
            MachineryObjectID = machineryObjectID;
        }
        /// <summary>
        /// Builds the machinery ID from the detail behind the scheme object. The load line number
        /// and base part ID come from its external ID, the machinery ID from its visual detail ID,
        /// and the part name from its proxy name.
        /// </summary>
        public LoadLinePoint(int lineNumber, double rowNumber, int baseDetailMachineryID, List<DataPoint> points, SchemeViewObject schViewObject)
        {
            LineNumber = lineNumber;
            RowOrder = rowNumber;
            BaseDetailMachineryID = baseDetailMachineryID;
            Point = LoadsDiagramScheme.SquareCentralPoint(points);
            MachineryObjectID = new LoadDiagram.MachineryObjectID(schViewObject.SchemeDataObject.MachineryExternalObjectID.LoadLineNumber);
            MachineryObjectID.MachineryID = schViewObject.SchemeDataObject.VisualDetailID;
            MachineryObjectID.BasePartID = schViewObject.SchemeDataObject.MachineryExternalObjectID.BasePartID;
            MachineryObjectID.BasePartname = schViewObject.SchemeDataObject.DetailProxyObjectName;

        }
    }
    /// <summary>
    /// Segment between two load line points; the line number comes from the first point, and the
    /// second point's line number is not checked.
    /// </summary>
    class LoadLineSegment
    {
        public int LineNumber { get; private set; } = -1;
        public int StartBaseMachineryID { get; set; } = -1;
        public int EndBaseMachineryID { get; set; } = -1;
        public DataPoint StartPoint { get; set; }
        public DataPoint EndPoint { get; set; }
        public LoadLineSegment(LoadLinePoint connectionPointFirst, LoadLinePoint connectionPointSecond)
        {
            LineNumber = connectionPointFirst.LineNumber;
            StartPoint = connectionPointFirst.Point;
            StartBaseMachineryID = connectionPointFirst.BaseDetailMachineryID;
            EndPoint = connectionPointSecond.Point;
            EndBaseMachineryID = connectionPointSecond.BaseDetailMachineryID;
        }
    }

    /// <summary>
    /// Plot elements for one detail: background rectangle, contour areas, joint areas and their
    /// labels. The Set methods rebuild these from area points shifted by dx and dy.
    /// SetBackgroundDetailArea must run before SetDetailAnnotation, which reads the points it
    /// produces.
    /// </summary>
    internal class LoadsSchemeViewObject
    {
        PlotModel _scheme;
        LoadsDiagramScheme _loadsDiagramScheme;
        SchemeViewObject _schemeObject;
        /// <summary>
        /// Position of the previous mouse event during a drag, in data coordinates; each move
        /// measures its delta from here.
        /// </summary>
        DataPoint _lastPoint;
        public int VisualDetailID { get; private set; }
        public TFProxyObjectsId ProxyObjectsType { get; set; }
        public string DetailProxyObjectName { get; set; } = "";
        public bool AreStrengthResultsValid { get; set; } = true;
        public TextAnnotation DetailTextAnnotation { get; set; } = new TextAnnotation();
        public List<ConnectionViewObject> ConnectionObjects { get; set; } = new List<ConnectionViewObject>();
        public List<AreaSeries> ConnectionObjectsContour { get; set; } = new List<AreaSeries>();
        public RectangleAnnotation DetailSquare { get; set; } = new RectangleAnnotation();
        public AreaSeries DetailSquareSeries { get; set; } = new AreaSeries();
        public List<AreaSeries> DetailContour { get; set; } = new List<AreaSeries>();
        /// <summary>
        /// Dx and Dy hold the delta of the latest mouse move only, not the total drag.
        /// </summary>
        public double Dx { get; set; }
        public double Dy { get; set; }
        public LoadsSchemeViewObject(PlotModel scheme, LoadsDiagramScheme loadsDiagramScheme, SchemeViewObject schemeObject)
        {
            _scheme = scheme;
            _loadsDiagramScheme = loadsDiagramScheme;
            _schemeObject = schemeObject;
            VisualDetailID = schemeObject.SchemeDataObject.VisualDetailID;
            DetailProxyObjectName = schemeObject.SchemeDataObject.DetailProxyObjectName;
            ProxyObjectsType = schemeObject.SchemeDataObject.ProxyObjectsType;
            AreStrengthResultsValid = schemeObject.SchemeDataObject.AreStrengthResultsValid;
        }
        /// <summary>
        /// Takes the visible part of the area up to the x-axis maximum, shifted and clamped, and
        /// spans a rectangle over its extreme points. It needs at least one point, because Min and
        /// Max throw on an empty sequence.
        /// </summary>
        public void SetBackgroundDetailArea(ShaftStepAreaPoints shaftStepAreaPoints, double xAxisActualMaximum, double dx, double dy)
        {
            DetailSquareSeries = AreaSeriesMover(shaftStepAreaPoints.GetVisibleAreas(xAxisActualMaximum), dx, dy, xAxisActualMaximum);
            double minX = DetailSquareSeries.Points.Min(p => p.X);
            double maxX = DetailSquareSeries.Points.Max(p => p.X);
            double minY = DetailSquareSeries.Points.Min(p => p.Y);
            double maxY = DetailSquareSeries.Points.Max(p => p.Y);
            DetailSquare = new RectangleAnnotation()
            {
                MinimumX = minX,
                MaximumX = maxX,
                MinimumY = minY,
                MaximumY = maxY,
                Fill = SchemeViewCommonData.DetailSquareColor,
                Stroke = SchemeViewCommonData.DetailSquareColor
            };
            // The mouse handlers go on the rectangle, not on the series, so grabbing the
            // background drags the detail.
            DetailSquare.MouseDown += MouseDownEvent;
            DetailSquare.MouseUp += MouseUpEvent;
            DetailSquare.MouseMove += MouseMoveEvent;
        }
        public void SetDetailContour(List<ShaftStepAreaPoints> shaftStepAreaPoints, double xAxisActualMaximum, double dx, double dy)
        {
            // Clearing first makes each call replace the contour with fresh series that carry
            // their own handlers.
            DetailContour.Clear();
            foreach (ShaftStepAreaPoints contourArea in shaftStepAreaPoints)
            {
                var area = AreaSeriesMover(contourArea.GetVisibleAreas(xAxisActualMaximum), dx, dy, xAxisActualMaximum);
                SetCommonLineProperty(area, ProxyObjectsType, AreStrengthResultsValid);
                area.TrackerFormatString = "";
                area.MouseDown += MouseDownEvent;
                area.MouseUp += MouseUpEvent;
                area.MouseMove += MouseMoveEvent;
                DetailContour.Add(area);
            }
        }
        public void SetJointObj(double xAxisActualMaximum, double dx, double dy)
        {
            // Rebuilt from ConnectionObjects on each call, so joints must be added before this
            // runs.
            ConnectionObjectsContour.Clear();
            foreach (var joint in ConnectionObjects)
            {
                var area = AreaSeriesMover(joint.ConnectionSquare.GetVisibleAreas(xAxisActualMaximum), dx, dy, xAxisActualMaximum);
                SetCommonLineProperty(area, joint.ConnectionObject.ProxyObjectsType, joint.ConnectionObject.AreStrengthResultsValid);
                area.TrackerFormatString = "";
                area.MouseDown += MouseDownEvent;
                area.MouseUp += MouseUpEvent;
                area.MouseMove += MouseMoveEvent;
                ConnectionObjectsContour.Add(area);
            }
        }
        public void SetDetailAnnotation(double calcFontSize)
        {
            // Anchors the label at the background series' second point, so SetBackgroundDetailArea
            // must already have produced at least two points. A shaft label moves down by the
            // joint strip's height, and a wheel label moves right by the joint strip's width.
            double xCoordinateText = DetailSquareSeries.Points[1].X;
            double yCoordinateText = DetailSquareSeries.Points[1].Y;
            if (ProxyObjectsType == TFProxyObjectsId.Shaft)
            {
                yCoordinateText -= SchemeViewCommonData.VerticalCoeffOfConnectDimension * _schemeObject.VerticalDimension;
            }
            if (ProxyObjectsType == TFProxyObjectsId.Wheel)
            {
                xCoordinateText += SchemeViewCommonData.HorizontalCoeffOfConnectDimension * _schemeObject.HorizontalDimension;
            }
            var detailTextPoint = new DataPoint(xCoordinateText, yCoordinateText);
            SetTextAnnotation(DetailTextAnnotation, detailTextPoint, DetailProxyObjectName, calcFontSize);
        }
        public void SetJoinAnnotation(double calcFontSize, double xAxisActualMaximum, double dx, double dy)
        {
            // Wheel joints are stacked vertically, so their labels are rotated by -90 degrees and
            // anchored at square point 0. Shaft joint labels use point 1 and are not rotated.
            bool isRotation = ProxyObjectsType == TFProxyObjectsId.Wheel;
            int indexPointSquare = 1;
            if (isRotation)
            {
                indexPointSquare = 0;
            }
            foreach (var joint in ConnectionObjects)
            {
                // Labels are shifted by dx and dy like the areas, but without the x-axis clamp.
                SetTextAnnotation(joint.ConnectionTextAnnotation, DataPointMover(joint.ConnectionSquare.Points[indexPointSquare], dx, dy), joint.ConnectionObject.MachineryObjectID.BasePartname, calcFontSize, isRotation);
            }
        }
        /// <summary>
        /// Starts a drag by recording where the press landed, in data coordinates, and setting the
        /// scheme's moving flag. Marking the event handled keeps the press from going on to other
        /// handlers.
        /// </summary>
        private void MouseDownEvent(object sender, OxyMouseDownEventArgs arg)
        {
            if (sender is AreaSeries serSender)
            {
                _lastPoint = serSender.InverseTransform(arg.Position);
            }
            if (sender is RectangleAnnotation boxSender)
            {
                _lastPoint = boxSender.InverseTransform(arg.Position);
            }
            _loadsDiagramScheme._isMovingObject = true;
            arg.Handled = true;
        }
        private void MouseMoveEvent(object sender, OxyMouseEventArgs arg)
        {
            // If the sender is neither an area series nor a rectangle, the current point stays (0,
            // 0).
            DataPoint currentPoint = new DataPoint(0, 0);
            if (sender is AreaSeries serSender)
            {
                currentPoint = serSender.InverseTransform(arg.Position);
            }
            if (sender is RectangleAnnotation boxSender)
            {
                currentPoint = boxSender.InverseTransform(arg.Position);
            }
            // Delta since the previous event; for example, moving from (10, 5) to (12, 4) gives Dx
            // 2 and Dy -1.
            Dx = currentPoint.X - _lastPoint.X;
            Dy = currentPoint.Y - _lastPoint.Y;
            var moveObj = _loadsDiagramScheme.SchemObjectMovements.Where(it => it.VisualDetailID == this.VisualDetailID).ToList();
            // The delta is added to this detail's movement entry only when exactly one entry has
            // its VisualDetailID. With none or several, nothing is added, but the redraw still
            // runs.
            if (moveObj.Count == 1)
            {
                moveObj[0].Dx += Dx;
                moveObj[0].Dy += Dy;
            }
            // Moving the reference point forward keeps each delta incremental, so the deltas add
            // up to the whole drag.
            _lastPoint = currentPoint;
            _loadsDiagramScheme.UpdateChanges(false, true);
            arg.Handled = true;
        }
        //Окончить передвижение
        private void MouseUpEvent(object sender, OxyMouseEventArgs arg)
        {
            // Redraws once more, then clears the moving flag.
            _loadsDiagramScheme.UpdateChanges(false, true);
            _loadsDiagramScheme._isMovingObject = false;
        }
        /// <summary>
        /// The outline is always LineColor at thickness 2. Invalid strength results override the
        /// type colour with StrengthInvalid; otherwise the type picks the fill, and unlisted types
        /// get gray.
        /// </summary>
        private void SetCommonLineProperty(AreaSeries areaSeries, TFProxyObjectsId objType, bool areStrengthResultsValid)
        {
            areaSeries.Color = SchemeViewCommonData.LineColor;
            areaSeries.StrokeThickness = 2;
            if (areStrengthResultsValid)
            {
                switch (objType)
                {
                    case TFProxyObjectsId.BevelGearing:
                        areaSeries.Fill = SchemeViewCommonData.GearingColor;
                        break;
                    case TFProxyObjectsId.Gearing:
                        areaSeries.Fill = SchemeViewCommonData.GearingColor;
                        break;
                    case TFProxyObjectsId.KeyJoint:
                        areaSeries.Fill = SchemeViewCommonData.KeyColor;
                        break;
                    case TFProxyObjectsId.Shaft:
                        areaSeries.Fill = SchemeViewCommonData.ShaftColor;
                        break;
                    case TFProxyObjectsId.SplineJoint:
                        areaSeries.Fill = SchemeViewCommonData.SplineColor;
                        break;
                    case TFProxyObjectsId.FitJoint:
                        areaSeries.Fill = SchemeViewCommonData.FitColor;
                        break;
                    case TFProxyObjectsId.Wheel:
                        areaSeries.Fill = SchemeViewCommonData.WheelColor;
                        break;
                    case TFProxyObjectsId.WormGearing:
                        areaSeries.Fill = SchemeViewCommonData.GearingColor;
                        break;
                    default:
                        areaSeries.Fill = OxyColors.Gray;
                        break;
                }

            }
            else
            {
                areaSeries.Fill = SchemeViewCommonData.StrengthInvalid;
            }
        }
        /// <summary>
        /// Text is anchored at its top-left corner. Rotation is only set when asked, so a reused
        /// annotation keeps any rotation it had before.
        /// </summary>
        private void SetTextAnnotation(TextAnnotation textAnnotation, DataPoint sourceRoint, string basePartname, double fontSize, bool isRotation = false)
        {
            textAnnotation.Text = basePartname;
            textAnnotation.TextPosition = sourceRoint;
            textAnnotation.TextColor = SchemeViewCommonData.TextColor;
            textAnnotation.TextHorizontalAlignment = HorizontalAlignment.Left;
            textAnnotation.TextVerticalAlignment = VerticalAlignment.Top;
            textAnnotation.StrokeThickness = 0.0;
            textAnnotation.FontSize = fontSize;
            if (isRotation)
            {
                textAnnotation.TextRotation = -90;
            }
        }
        /// <summary>
        /// Copies only the points of the series into a new series, shifted by dx and dy; callers
        /// add styling and handlers. An x beyond maxX is pulled back to just inside it: with maxX
        /// 500, x 520 becomes 499.95. Y is not limited.
        /// </summary>
        private AreaSeries AreaSeriesMover(AreaSeries series, double dx, double dy, double maxX)
        {
            AreaSeries AreaSerie = new AreaSeries();
            foreach (var item in series.Points)
            {
                var pointItem = new TFlex.Drawing.Point(item.X, item.Y);
                pointItem.X += dx;
                if (pointItem.X > maxX)
                {
                    pointItem.X = maxX - 0.0001 * maxX;
                }
                pointItem.Y += dy;
                AreaSerie.Points.Add(new DataPoint(pointItem.X, pointItem.Y));
            }
            return AreaSerie;
        }
        /// <summary>
        /// Shifts a point without any clamping.
        /// </summary>
        public static DataPoint DataPointMover(DataPoint point, double dx, double dy)
        {
            TFlex.Drawing.Point pointItem = new TFlex.Drawing.Point(point.X, point.Y);
            pointItem.X += dx;
            pointItem.Y += dy;
            return new DataPoint(pointItem.X, pointItem.Y);
        }
    }
}
