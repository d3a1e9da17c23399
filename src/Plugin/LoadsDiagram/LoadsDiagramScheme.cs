/*
 * Turns load diagram data into an OxyPlot scheme of machine parts, their connections and load
 * lines, drawn in a WinForms plot view. SetViewObjects runs the steps in a fixed order:
 * DefineDetailObjects builds view objects with bounding squares and per-object movements,
 * SetObjectsPositions stacks them diagonally, DefineConnectionObjects attaches connection views,
 * and SetLoadLine collects arrow points and segments. After that, SetPlotParameters sets the axis
 * ranges and AddObjectsToPlot fills the model. Later redraws go through UpdateChanges, either from
 * axis zoom or pan events or from callers, and reuse the stored font size, reference scale and
 * movement list. DetailViewObjects are matched to ViewObjects by position, and movements are
 * matched to objects by detail ID.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.Series;
using TFlex.Drawing;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.LoadsDiagram
{
    /// <summary>
    /// Класс реализации вывода схем участка вала в виде графика
    /// </summary>
    internal class LoadsDiagramScheme : BasePlotView
    {
        #region Inner Fields And Properties

        #region Plot Axis

        /// <summary>
        /// Both axes are kept as fields so that AxisChanged can compare the event sender against
        /// them and SetPlotParameters can set their ranges directly.
        /// </summary>
        private LinearAxis _verticalAxis;
        private LinearAxis _horizontalAxis;

        /// <summary>
        /// These are the extremes of all contour and connection square points gathered by
        /// SetPlotParameters. Each one restarts at zero, so the stored range always takes in the
        /// origin.
        /// </summary>
        private double _verticalAxisMin;
        private double _verticalAxisMax;
        private double _horizontalAxisMin;
        private double _horizontalAxisMax;

        //Коэффициент для отрисовки стрелочки нагрузочной линии
        private double _arrowCoeff;
        #endregion

        #region Work Fields

        //Результаты работы преобразователя
        private List<MachineryLoadLine> _combinedDetailSchemeObjects;
        /// <summary>
        /// These are groups of machinery IDs taken from the load diagram. SetLoadLine turns each
        /// inner list into at most one load line.
        /// </summary>
        private List<List<LoadDiagram.MachineryObjectID>> _intermediateMachineryStructList;
        //Для наложения ограничений на сохранённые данные
        public List<SchemeViewObject> ViewObjects { get; set; } = new List<SchemeViewObject>();
        //Полный список объектов для соединения
        private List<ConnectionViewObject> _totalConnectionList = new List<ConnectionViewObject>();

        //Список точек нагрузочной линии
        public List<List<LoadLinePoint>> LoadPoints { get; set; } = new List<List<LoadLinePoint>>();
        //Точки текущей нагрузочной линии
        private List<LoadLinePoint> _currentPointLine = new List<LoadLinePoint>();

        //Список сегментов нагрузочных линий
        public List<List<LoadLineSegment>> LoadLineSegmets { get; set; } = new List<List<LoadLineSegment>>();

        #endregion

        /// <summary>
        /// Holds one plot-ready view per ViewObjects entry that has at least one contour, kept in
        /// ViewObjects order. AddObjectsToPlot reuses the entries by index when a drag is in
        /// progress.
        /// </summary>
        public List<LoadsSchemeViewObject> DetailViewObjects { get; set; } = new List<LoadsSchemeViewObject>();

        //Данные для проверки объектов
        private LoadsDiagramInput _input;
        /// <summary>
        /// The smallest part or connection length and the longest name come from the last full
        /// regeneration. FindBasicFontSize picks the font size at which that name is 90% of that
        /// length wide.
        /// </summary>
        private double _smallestLength;
        private int _biggestString;
        private string _biggestName;
        /// <summary>
        /// These are scratch values for the object currently being scanned in AddObjectsToPlot.
        /// They are only meaningful inside that scan.
        /// </summary>
        private double _currentLength;
        private int _currentNameLength;
        /// <summary>
        /// These hold the font size and the smaller visible axis span from the last full
        /// regeneration. Partial redraws multiply the font by _basicScale and divide it by the
        /// current span.
        /// </summary>
        private double _basicFontSize;
        private double _basicScale;

        /// <inheritdoc cref="LoadsDiagramInput.SchemObjectMovement"/>
        public List<LoadsDiagramInput.SchemObjectMovement> SchemObjectMovements { get; set; } = new List<LoadsDiagramInput.SchemObjectMovement>();

        //for resizing
        private bool _isResizing;

        //for move objects
        public bool _isMovingObject;

        /// <summary>
        /// Guards AxisChanged so it does not run again while an earlier call is still in progress,
        /// including during its await.
        /// </summary>
        bool _isAxisChanging;

        #endregion
        /// <summary>
        /// Both axes allow zoom and draw dotted major and minor gridlines. The Cartesian plot type
        /// gives one unit the same screen length on X and Y, so part contours keep their
        /// proportions.
        /// </summary>
        public LoadsDiagramScheme()
        {
            //Vertical Axis
            _verticalAxis = new LinearAxis
            {
                Position = AxisPosition.Left,
                TitlePosition = 0.5,
                AxislineThickness = 1,

                IsZoomEnabled = true,

                MajorGridlineStyle = LineStyle.Dot,
                MajorGridlineThickness = 1,
                MajorGridlineColor = OxyColors.DarkGray,

                MinorGridlineStyle = LineStyle.Dot,
                MinorGridlineThickness = 0.5,
                MinorGridlineColor = OxyColors.LightGray,
            };

            //Horizontal Axis
            _horizontalAxis = new LinearAxis
            {
                Position = AxisPosition.Bottom,
                AxislineThickness = 1,

                IsZoomEnabled = true,

                MajorGridlineStyle = LineStyle.Dot,
                MajorGridlineThickness = 1,
                MajorGridlineColor = OxyColors.DarkGray,

                MinorGridlineStyle = LineStyle.Dot,
                MinorGridlineThickness = 0.5,
                MinorGridlineColor = OxyColors.LightGray,
            };

            // The margins are 60 on the left, 25 at the top, 10 on the right and 35 at the bottom,
            // and the plot area has no border.
            Model = new PlotModel
            {
                PlotMargins = new OxyThickness(60, 25, 10, 35),
                PlotAreaBorderThickness = new OxyThickness(0),
                PlotType = PlotType.Cartesian
            };

            Model.Axes.Add(_verticalAxis);
            Model.Axes.Add(_horizontalAxis);
        }

        #region Resize Handle

        /// <summary>
        /// Sets _isResizing so that the next AxisChanged yields once before redrawing. ResetAllAxes
        /// then puts the axes back to their set Minimum and Maximum after the size change.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            _isResizing = true;
            base.OnResize(e);
            Model.ResetAllAxes();
        }
        #endregion

        #region Native Control Definition
        /// <summary>
        /// Wraps this control in a TFlex native control by way of a WinForms window, so it can be
        /// placed in a TFlex dialog.
        /// </summary>
        internal NativeControl CreateNative()
        {
            return new NativeControl
            {
                Window = new WinFormsWindow(this)
            };
        }

        /// <summary>
        /// Places the control at the top-left corner with a minimum size of 600 by 600 and tab
        /// index 0.
        /// </summary>
        internal void FinishSetup()
        {
            Location = new System.Drawing.Point(0, 0);
            MinimumSize = new Size(600, 600);
            TabIndex = 0;
        }

        /// <summary>
        /// Caps the preferred size at MinimumSize in each dimension separately. For example, a base
        /// preference of 800x500 with a 600x600 minimum gives 600x500.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            Size defaultSize = base.GetPreferredSize(proposedSize);
            Size minSize = MinimumSize;
            if (defaultSize.Width > minSize.Width)
            {
                defaultSize.Width = minSize.Width;
            }
            if (defaultSize.Height > minSize.Height)
            {
                defaultSize.Height = minSize.Height;
            }
            return defaultSize;
        }
        #endregion

        #region Object Definition Methods
        /// <summary>
        /// Создаёт и заполняет данными объекты для вывода на схеме
        /// </summary>
        internal void DefineDetailObjects(Document document, LoadDiagram loadDiagram, bool isRedefineMovements)
        {
            //Результаты работы преобразователя
            _combinedDetailSchemeObjects = loadDiagram.CombinedDetailSchemeObjects;
            // Builds one SchemeViewObject per line entry of each combined scheme object, in that
            // order. The list is cleared first, so repeated calls do not pile up objects.
            _intermediateMachineryStructList = loadDiagram.IntermediateMachineryStructList;
            ViewObjects.Clear();
            foreach(var detail in _combinedDetailSchemeObjects)
            {
                foreach(var viewDetail in detail.Line)
                {
                    ViewObjects.Add(new SchemeViewObject(document, viewDetail));
                }
            }

            #region Обработка данных объектов

            foreach(var obj in ViewObjects)
            {
                // The extremes start at zero, so each box also takes in the origin of the object's
                // own coordinates. For example, points with X from 5 to 30 give LeftPoint 0 and
                // HorizontalDimension 30.
                double RightPoint = 0;
                double LeftPoint = 0;
                double TopPoint = 0;
                double BottomPoint = 0;
                //definition area of contour and square
                foreach(var cont in obj.ViewContour)
                {
                    foreach(var point in cont.Points)
                    {
                        if (point.X > RightPoint) RightPoint = point.X;
                        if (point.X < LeftPoint) LeftPoint = point.X;
                        if (point.Y > TopPoint) TopPoint = point.Y;
                        if (point.Y < BottomPoint) BottomPoint = point.Y;
                    }
                }

                //detail dimensions
                obj.VerticalDimension = TopPoint - BottomPoint;
                obj.HorizontalDimension = RightPoint - LeftPoint;

                //square definition
                double SquareRightPoint = TopPoint;
                double SquareLeftPoint = LeftPoint;
                // For shafts, SquareRightPoint serves as the square's top edge and is raised by
                // VerticalCoeffOfConnectDimension times the object's height. For other parts it
                // stays at TopPoint.
                if (obj.SchemeDataObject.ProxyObjectsType == TFProxyObjectsId.Shaft)
                {
                    SquareRightPoint = TopPoint + SchemeViewCommonData.VerticalCoeffOfConnectDimension * obj.VerticalDimension;
                }

                // For wheels, the square's left edge is moved left by
                // HorizontalCoeffOfConnectDimension times the width. SetObjectsPositions later
                // adds the same amount as horizontal gap.
                if (obj.SchemeDataObject.ProxyObjectsType == TFProxyObjectsId.Wheel)
                {
                    SquareLeftPoint = LeftPoint - SchemeViewCommonData.HorizontalCoeffOfConnectDimension * obj.HorizontalDimension;
                }

                //Refresh square area
                obj.DetailSquare.Points.Clear();
                // Only the points are replaced, so the DetailSquare list object itself is kept in
                // place.
                var squarePoints = SquareGeneration(RightPoint, SquareLeftPoint, SquareRightPoint, BottomPoint);
                foreach(var point in squarePoints)
                {
                    obj.DetailSquare.Points.Add(point);
                }
            }

            #endregion

            #region Movement connection

            // Movements are reset to zero offsets in two cases: when the caller asks for it, or
            // when the saved list's count differs from the view object count. Otherwise the saved
            // user offsets are taken over. This reads _input, so SetViewObjects must assign it
            // first.
            if (isRedefineMovements)
            {
                RedefineMovements();
            }
            else
            {
                // Only the counts are compared here. FindMovement later matches the individual
                // entries by VisualDetailID.
                if (ViewObjects.Count == _input.SchemObjectMovements.Count)
                {
                    SchemObjectMovements = _input.SchemObjectMovements;
                }
                else
                {
                    RedefineMovements();
                }
            }

            // This local function creates one zero-offset movement per view object, keyed by its
            // VisualDetailID and base part ID. It then writes the new list back to the input so
            // the saved data follows it.
            void RedefineMovements()
            {
                SchemObjectMovements.Clear();
                foreach (var detailObj in ViewObjects)
                {
                    var schemObjectMovement = new LoadsDiagramInput.SchemObjectMovement();

                    schemObjectMovement.VisualDetailID = detailObj.SchemeDataObject.VisualDetailID;
                    schemObjectMovement.BaseDetailProxyId = detailObj.SchemeDataObject.MachineryExternalObjectID.BasePartID;
                    schemObjectMovement.Dx = 0;
                    schemObjectMovement.Dy = 0;

                    SchemObjectMovements.Add(schemObjectMovement);
                }

                // After this assignment, the input and this control refer to the same list
                // instance.
                _input.SchemObjectMovements = SchemObjectMovements;
            }
            #endregion
        }

        /// <summary>
        /// Заполняет данные по присоединениям к деталям
        /// </summary>
        internal void DefineConnectionObjects()
        {
            // Adds a ConnectionViewObject for every incoming connection and then every outgoing
            // one. Nothing is removed first, so these entries add to whatever each view object
            // already holds. It therefore runs once, on the objects just built by
            // DefineDetailObjects.
            foreach(var obj in ViewObjects)
            {
                //Присоединения к объекту
                foreach(var connection in obj.SchemeDataObject.ConnectionObjects_To)
                {
                    obj.ConnectionViewObjects.Add(new ConnectionViewObject(connection, obj));
                }

                //Присоединения от объекта
                foreach (var connection in obj.SchemeDataObject.ConnectionObjects_From)
                {
                    obj.ConnectionViewObjects.Add(new ConnectionViewObject(connection, obj));
                }

                //Сортируем полученный список присоединений
                obj.ConnectionViewObjects
                    .OrderBy(it => it.OrderNumber);
            }

            //Сортируем общий список объектов
            ViewObjects
                .OrderBy(it => it.SchemeDataObject.MachineryExternalObjectID.GeneralRow);
        }

        /// <summary>
        /// Lays the view objects out as a staircase going up and to the right. Each object's
        /// vertical offset adds half the previous height, half its own height and an optional gap.
        /// Its horizontal offset adds the previous width plus an optional gap.
        /// </summary>
        internal void SetObjectsPositions()
        {
            //Коэффициенты сдвига
            double HorizontalCoeff = 0.0;
            double VerticalCoeff   = 0.0;

            for (int i = 0; i < ViewObjects.Count; i++)
            {
                // A wheel gets an extra horizontal gap of its own width times
                // HorizontalCoeffOfConnectDimension. This matches the square that was widened to
                // the left in DefineDetailObjects.
                if (ViewObjects[i].SchemeDataObject.ProxyObjectsType == TFProxyObjectsId.Wheel)
                {
                    HorizontalCoeff = SchemeViewCommonData.HorizontalCoeffOfConnectDimension;
                }
                else
                {
                    HorizontalCoeff = 0.0;
                }

                // The first object only gets a vertical offset of half its height. Its horizontal
                // offset is left unchanged.
                if (i == 0)
                {
                    ViewObjects[i].VerticalOffset = 0.5 * ViewObjects[i].VerticalDimension;
                }
                else
                {
                    // When the previous object is a shaft, its height times
                    // VerticalCoeffOfConnectDimension is added. That is the same amount its square
                    // was raised.
                    if (ViewObjects[i - 1].SchemeDataObject.ProxyObjectsType == TFProxyObjectsId.Shaft)
                    {
                        VerticalCoeff = SchemeViewCommonData.VerticalCoeffOfConnectDimension;
                    }
                    else
                    {
                        VerticalCoeff = 0.0;
                    }
                    // For example, a previous shaft of height 10 at offset 5, followed by an
                    // object of height 20, gives 5 + 5 + 10 + 10 ×
                    // VerticalCoeffOfConnectDimension.
                    ViewObjects[i].VerticalOffset = ViewObjects[i - 1].VerticalOffset +
                                                    0.5 * ViewObjects[i - 1].VerticalDimension + 
                                                    0.5 * ViewObjects[i].VerticalDimension + 
                                                    ViewObjects[i - 1].VerticalDimension * VerticalCoeff;
                    ViewObjects[i].HorizontalOffset = ViewObjects[i - 1].HorizontalOffset +
                                                      ViewObjects[i - 1].HorizontalDimension +
                                                      ViewObjects[i].HorizontalDimension * HorizontalCoeff;
                }
            }

            //move all points
            foreach (var obj in ViewObjects)
            {
                // Offsets are applied only after all of them are computed. Points are shifted in
                // place, so each call moves the stored contours and squares again.
                foreach (var cont in obj.ViewContour)
                {
                    MovePoints(cont.Points, obj.HorizontalOffset, obj.VerticalOffset);
                }
                MovePoints(obj.DetailSquare.Points, obj.HorizontalOffset, obj.VerticalOffset);
            }
        }

        /// <summary>
        /// Заполнение данных для построения линий нагрузок
        /// </summary>
        internal void SetLoadLine()
        {
            // First gathers every connection of every view object into one list. FoundArrowPoint
            // searches this list, so it has to be filled before the loop below.
            LoadPoints.Clear();
            _totalConnectionList.Clear();
            foreach(var detail in ViewObjects)
            {
                foreach(var connect in detail.ConnectionViewObjects)
                {
                    _totalConnectionList.Add(connect);
                }
            }
            // For each group, an ID is kept only when FoundArrowPoint returns exactly one point
            // for it. The last kept point's MachineryID_To is then resolved and appended as the
            // line's end.
            foreach(var cont in _intermediateMachineryStructList)
            {
                var points = new List<LoadLinePoint>();
                foreach(var subCont in cont)
                {
                    FoundArrowPoint(subCont.MachineryID);
                    // If an ID matches both a detail and a connection, _currentPointLine holds two
                    // entries and that ID adds no point.
                    if (_currentPointLine.Count == 1)
                    {
                        points.Add(_currentPointLine[0]);
                    }
                }
                // A group in which no ID resolved gives no load line, so LoadPoints can have fewer
                // entries than there are groups.
                if(points.Count > 0)
                {
                    FoundArrowPoint(points.Last().MachineryObjectID.MachineryID_To);
                    if(_currentPointLine.Count == 1)
                    {
                        points.Add(_currentPointLine[0]);
                    }
                    LoadPoints.Add(points);
                }
            }

            // Each point list becomes consecutive segments, with n points giving n-1 segments. A
            // list with a single point still adds an empty segment list, keeping LoadLineSegmets
            // index-aligned with LoadPoints.
            LoadLineSegmets.Clear();
            foreach(var lineSegmentCont in LoadPoints)
            {
                var lineSegments = new List<LoadLineSegment>();
                if(lineSegmentCont.Count >= 2)
                {
                    for(int i = 0; i < lineSegmentCont.Count - 1; i++)
                    {
                        lineSegments.Add(new LoadLineSegment(lineSegmentCont[i], lineSegmentCont[i+1]));
                    }
                }
                LoadLineSegmets.Add(lineSegments);
            }
        }

        /// <summary>
        /// Resolves a machinery ID into at most two points in _currentPointLine: one from the view
        /// object with that VisualDetailID and one from the connection with that MachineryID. An ID
        /// of -1 or an empty ViewObjects gives no points, and a match that is not unique is
        /// ignored.
        /// </summary>
        internal void FoundArrowPoint(int machineryID)
        {
            _currentPointLine.Clear();

            if(machineryID != -1)
            {
                if(ViewObjects.Count > 0)
                {
                    var foundDetail = ViewObjects
                    .Where(it => it.SchemeDataObject.VisualDetailID == machineryID)
                    .ToList();
                    if (foundDetail.Count == 1)
                    {
                        _currentPointLine
                            .Add(new LoadLinePoint(foundDetail[0].SchemeDataObject.MachineryExternalObjectID.LoadLineNumber,
                                                   foundDetail[0].SchemeDataObject.MachineryExternalObjectID.GeneralRow,
                                                   machineryID,
                                                   foundDetail[0].DetailSquare.Points,
                                                   foundDetail[0]));
                    }
                    var foundConnectObj = _totalConnectionList
                    .Where(it => it.ConnectionObject.MachineryObjectID.MachineryID == machineryID)
                    .ToList();
                    if (foundConnectObj.Count == 1)
                    {
                        // DetailId is the VisualDetailID of the view object that owns the
                        // connection, found by a second search. It stays -1 if no single owner is
                        // found.
                        var DetailId = -1;
                        foreach (var detail in ViewObjects)
                        {
                            var connectObj = detail.ConnectionViewObjects.Where(it => it.ConnectionObject.MachineryObjectID.MachineryID == machineryID).ToList();
                            if (connectObj.Count == 1)
                            {
                                DetailId = detail.SchemeDataObject.VisualDetailID;
                                break;
                            }
                        }

                        _currentPointLine
                            .Add(new LoadLinePoint(foundConnectObj[0].ConnectionObject.MachineryObjectID.LoadLineNumber,
                                                   foundConnectObj[0].ConnectionObject.MachineryObjectID.GeneralRow,
                                                   DetailId,
                                                   foundConnectObj[0].ConnectionSquare.Points,
                                                   foundConnectObj[0].ConnectionObject.MachineryObjectID));
                    }
                }
            }
        }
        #endregion

        #region Plot Methods
        /// <summary>
        /// Resets the axes to their set range and then drops every series and annotation. It is
        /// called before SetPlotParameters on a full rebuild.
        /// </summary>
        public void ClearPlot()
        {
            ActualModel.ResetAllAxes();
            Model.Series.Clear();
            Model.Annotations.Clear();
        }

        /// <summary>
        /// Определяет парметы графика
        /// </summary>
        internal void SetPlotParameters()
        {
            #region Min and Max for axes

            // The extremes restart at zero, so the axis range always takes in the origin even when
            // every point lies on one side of it.
            _horizontalAxisMin = 0;
            _horizontalAxisMax = 0;
            _verticalAxisMin = 0;
            _verticalAxisMax = 0;

            //DetailContour
            foreach (var obj in ViewObjects)
            {
                foreach (var cont in obj.ViewContour)
                {
                    foreach(var point in cont.Points)
                    {
                        if (point.X > _horizontalAxisMax) _horizontalAxisMax = point.X;
                        if (point.X < _horizontalAxisMin) _horizontalAxisMin = point.X;

                        if (point.Y > _verticalAxisMax) _verticalAxisMax = point.Y;
                        if (point.Y < _verticalAxisMin) _verticalAxisMin = point.Y;
                    }
                }

                //Присоединения
                foreach(var connect in obj.ConnectionViewObjects)
                {
                    foreach(var point in connect.ConnectionSquare.Points)
                    {
                        if (point.X > _horizontalAxisMax) _horizontalAxisMax = point.X;
                        if (point.X < _horizontalAxisMin) _horizontalAxisMin = point.X;

                        if (point.Y > _verticalAxisMax) _verticalAxisMax = point.Y;
                        if (point.Y < _verticalAxisMin) _verticalAxisMin = point.Y;
                    }
                }
            }

            if (Math.Abs(_verticalAxis.Minimum) < 1E-8 || _verticalAxis.Minimum < 0)
            {
                _verticalAxis.Minimum = 0;
            }
            if (Math.Abs(_horizontalAxis.Minimum) < 1E-8 || _horizontalAxis.Minimum < 0)
            {
                _horizontalAxis.Minimum = 0;
            }

            // Adds 1% above the maximum and 0.001 below the minimum. For example, X points from 0
            // to 400 give an axis range of -0.001 to 404.
            _verticalAxis.Maximum = 1.01 * _verticalAxisMax;
            _verticalAxis.Minimum = _verticalAxisMin - 0.001;
            _horizontalAxis.Maximum = 1.01 * _horizontalAxisMax;
            _horizontalAxis.Minimum = _horizontalAxisMin - 0.001;

            // The arrow stroke base is the mean of the two axis spans divided by 1000. For
            // example, spans of 404 and 202 give 606 / 2000 = 0.303.
            _arrowCoeff = ((_horizontalAxis.Maximum - _horizontalAxis.Minimum) +
                           (_verticalAxis.Maximum - _verticalAxis.Minimum)) / 2000;
            #endregion
        }

        /// <summary>
        /// Adds the contoured view objects, their labels and, optionally, the load line arrows to
        /// the model. With regenerateAnnotationProperty it uses the set axis range and recomputes
        /// the scale, smallest length, longest name and font size. Otherwise it uses the visible
        /// range and scales the stored font. Callers clear the model's series and annotations
        /// first.
        /// </summary>
        internal void AddObjectsToPlot(LinearAxis xAxis, LinearAxis yAxis,
            bool regenerateAnnotationProperty = true, bool isMovingObject = false)
        {
            double xScale;
            double yScale;

            if (regenerateAnnotationProperty)
            {
                //Получаем видимую по соответствующим осям длину и ширину
                xScale = xAxis.Maximum - xAxis.Minimum;
                yScale = yAxis.Maximum - yAxis.Minimum;
            }
            else
            {
                // Actual values describe the range currently visible after zoom or pan, not the
                // range set in SetPlotParameters.
                xScale = xAxis.ActualMaximum - xAxis.ActualMinimum;
                yScale = yAxis.ActualMaximum - yAxis.ActualMinimum;
            }

            //Вычисляем меньшую величину
            double foundXScale = Math.Min(xScale, yScale);

            // _basicScale is taken only on a full regeneration. It then serves as the reference
            // span against which later zoom levels scale the font and arrows.
            if (regenerateAnnotationProperty)
            {
                //Запоминаем эту велищину, чтобы использовать в определении положения контейнеров с объектами
                _basicScale = foundXScale;
            }

            double currAnnotationFontSize;
            // Only when a drag is in progress and the caller also asks for it: the existing views
            // are moved by their stored offsets and are not rebuilt. DetailViewObjects are matched
            // by index with the view objects that have a contour, in the order they were built.
            if (_isMovingObject && isMovingObject)
            {
                //Double moving only
                var it = 0;
                var contourObjects = ViewObjects.Where(v => v.ViewContour.Count > 0).ToList();
                foreach (var details in DetailViewObjects)
                {                
                    // Offsets come from the stored movements only when _input.UserMovements is
                    // set. Otherwise they are zero.
                    var item = FindMovement(SchemObjectMovements, details.VisualDetailID, _input.UserMovements);
                    details.SetBackgroundDetailArea(contourObjects[it].DetailSquare, xAxis.ActualMaximum, item.Dx, item.Dy);
                    details.SetDetailContour(contourObjects[it].ViewContour, xAxis.ActualMaximum, item.Dx, item.Dy);
                    details.SetJointObj(xAxis.ActualMaximum, item.Dx, item.Dy);

                    it++;
                }
            }
            else
            {
                // On the full rebuild path, new views are created from ViewObjects, and each one
                // is moved by its stored offset.
                DetailViewObjects.Clear();
                if (regenerateAnnotationProperty)
                {
                    _smallestLength = double.MaxValue;
                }
                //Формирование контуров для объектов
                foreach (var obj in ViewObjects)
                {
                    if (obj.ViewContour.Count > 0)
                    {
                        // isWheel decides below which connection dimension counts toward the
                        // smallest length: the vertical one for wheels and the horizontal one for
                        // other parts.
                        var isWheel = obj.SchemeDataObject.ProxyObjectsType == TFProxyObjectsId.Wheel;
                        var detailView = new LoadsSchemeViewObject(Model, this, obj);
                        var item = FindMovement(SchemObjectMovements, detailView.VisualDetailID, _input.UserMovements);
                        detailView.SetBackgroundDetailArea(obj.DetailSquare, xAxis.ActualMaximum, item.Dx, item.Dy);

                        // The smallest part length and the longest name are gathered only on a
                        // full regeneration. The smallest length is reset before the loop; the
                        // longest name is compared against earlier values.
                        if(regenerateAnnotationProperty)
                        {
                            _currentLength = Math.Abs(obj.HorizontalDimension);
                            if (_currentLength < _smallestLength)
                            {
                                _smallestLength = _currentLength;
                            }

                            _currentNameLength = obj.SchemeDataObject.DetailProxyObjectName.Length;
                            if (_biggestString < _currentNameLength)
                            {
                                _biggestString = _currentNameLength;
                                _biggestName = obj.SchemeDataObject.DetailProxyObjectName;
                            }
                        }

                        //Отрисовка контура
                        detailView.SetDetailContour(obj.ViewContour, xAxis.ActualMaximum, item.Dx, item.Dy);

                        //Присоединения
                        foreach (var connect in obj.ConnectionViewObjects)
                        {
                            // The detail view keeps the same connection objects, and their text
                            // annotations are added to the model further down.
                            detailView.ConnectionObjects.Add(connect);
                            if (regenerateAnnotationProperty)
                            {
                                if (isWheel)
                                {
                                    _currentLength = Math.Abs(connect.VerticalDimension);
                                }
                                else
                                {
                                    _currentLength = Math.Abs(connect.HorizontalDimension);
                                }
                                if (_currentLength < _smallestLength)
                                {
                                    _smallestLength = _currentLength;
                                }

                                _currentNameLength = connect.ConnectionObject.MachineryObjectID.BasePartname.Length;
                                if (_biggestString < _currentNameLength)
                                {
                                    _biggestString = _currentNameLength;
                                    _biggestName = connect.ConnectionObject.MachineryObjectID.BasePartname;
                                }
                            }
                        }

                        detailView.SetJointObj(xAxis.ActualMaximum, item.Dx, item.Dy);

                        DetailViewObjects.Add(detailView);
                    }
                }
            }
            // This is the default for a partial redraw: the stored font times the reference span,
            // divided below by the current span. For example, font 10 at span 200 zoomed to span
            // 100 gives 10 × 200 / 100 = 20, so text grows with zoom.
            currAnnotationFontSize = _basicFontSize * _basicScale;
            //Определяем оптимальный размер шрифта
            if (regenerateAnnotationProperty)
            {
                // A throwaway annotation with the longest name. It is added only so
                // that PlotModel is set for measuring, and the Clear below removes it again.
                var outAnnotation = new TextAnnotation
                {
                    FontSize = 1,
                    Text = _biggestName
                };

                Model.Annotations.Add(outAnnotation);

                //Вычислим и назначим оптимальный размер шрифта для всех надписей
                //Найдём оптимальный размер шрифта
                _basicFontSize = FindBasicFontSize(outAnnotation, _smallestLength, _basicScale);
                // Removes the measuring annotation, because the model is filled again below.
                Model.Annotations.Clear();
                currAnnotationFontSize = _basicFontSize;
            }
            else
            {
                currAnnotationFontSize /= foundXScale;
            }

            //Перезапишем надписи
            int iterator = 0;
            // The iterator advances only for objects with a contour, so it matches the entries
            // in DetailViewObjects.
            foreach(var obj in ViewObjects)
            {
                if (obj.ViewContour.Count > 0)
                {
                    var item = FindMovement(SchemObjectMovements, obj.SchemeDataObject.VisualDetailID, _input.UserMovements);
                    // Labels take the font size found above. The join annotation also receives the
                    // offsets, so its labels move with their part.
                    DetailViewObjects[iterator].SetDetailAnnotation(currAnnotationFontSize);
                    DetailViewObjects[iterator].SetJoinAnnotation(currAnnotationFontSize, xAxis.ActualMaximum, item.Dx, item.Dy);
                    iterator++;
                }
            }

            // For each view, the square goes in as an annotation, the contours and connection
            // contours as series, and the detail and connection labels as annotations.
            foreach (var detailView in DetailViewObjects)
            {
                #region Добавление базового квадрата детали
                Model.Annotations.Add(detailView.DetailSquare);
                #endregion

                #region Добавление контуров детали
                foreach(var contour in detailView.DetailContour)
                {
                    Model.Series.Add(contour);
                }
                Model.Annotations.Add(detailView.DetailTextAnnotation);
                #endregion

                #region Добавление присоединений
                foreach (var cont in detailView.ConnectionObjectsContour)
                {
                    Model.Series.Add(cont);
                }
                foreach (var cont in detailView.ConnectionObjects)
                {
                    Model.Annotations.Add(cont.ConnectionTextAnnotation);
                }
                #endregion
            }

            // Load lines are drawn only when the input asks for them, and legend visibility
            // follows the same flag.
            if (_input.LoadLineVisible)
            {
                //Цветовая нумерация используемых нагрузочных линий
                int colNumber = 0;
                // On a full regeneration this works out to _arrowCoeff itself. On a partial redraw
                // it is _arrowCoeff × reference span / current span, so 0.3 at span 200 zoomed to
                // 100 gives 0.6.
                double arrowcoeff = _arrowCoeff * _basicScale;
                if (regenerateAnnotationProperty)
                {
                    arrowcoeff /= _basicScale;
                }
                else
                {
                    arrowcoeff /= foundXScale;
                }

                //Отрисовка нагрузочных линий
                foreach (var line in LoadLineSegmets)
                {
                    // Colours cycle through LoadLineColors. With four colours, for example, the
                    // fifth line takes the first colour again, and its legend number restarts at 1
                    // as well.
                    if (colNumber > SchemeViewCommonData.LoadLineColors.Count - 1)
                    {
                        colNumber = 0;
                    }

                    OxyColor LoadLineColor = SchemeViewCommonData.LoadLineColors[colNumber];

                    for (int i = 0; i < line.Count; i++)
                    {
                        // The start and end of a segment each use the movement of their own part,
                        // so a segment between two moved parts stretches to connect them.
                        var movementStart = FindMovement(SchemObjectMovements, line[i].StartBaseMachineryID, _input.UserMovements);
                        var movementEnd = FindMovement(SchemObjectMovements, line[i].EndBaseMachineryID, _input.UserMovements);

                        var nagrLine = new ArrowAnnotation
                        {
                            StartPoint = LoadsSchemeViewObject.DataPointMover(line[i].StartPoint, movementStart.Dx, movementStart.Dy),
                            EndPoint = LoadsSchemeViewObject.DataPointMover(line[i].EndPoint, movementEnd.Dx, movementEnd.Dy),
                            Color = LoadLineColor,
                        };

                        // Head length and width stay fixed, and only the stroke thickness follows
                        // the zoom level.
                        nagrLine.HeadLength = 8;
                        nagrLine.HeadWidth = 2;
                        nagrLine.StrokeThickness = arrowcoeff;

                        //Отдаём линии на обработку легенды
                        if (i == 0)
                        {
                            // An empty LineSeries per load line gives the legend an entry with the
                            // line's colour and number. The arrows themselves are annotations,
                            // which the legend does not list.
                            var nagrLegend = new LineSeries
                            {
                                Title = Resources.IDS_LoadsDiagram_LoadLine_Name + "_" + (colNumber + 1).ToString(),
                                Color = LoadLineColor,
                            };
                            Model.Series.Add(nagrLegend);
                        }

                        Model.Annotations.Add(nagrLine);
                    }
                    colNumber++;
                }
            }

            //Запоминаем легенду
            Model.LegendPosition = LegendPosition.TopLeft;
            Model.LegendPlacement = LegendPlacement.Inside;
            Model.LegendOrientation = LegendOrientation.Vertical;
            Model.IsLegendVisible = _input.LoadLineVisible;
        }

        /// <summary>
        /// Redraws with the stored font scaled to the new visible span when either axis changes. It
        /// does nothing while an object is being moved or while a redraw is already running. After
        /// a resize it awaits one short delay before redrawing, which is why it is async void.
        /// </summary>
        private async void AxisChanged(object sender, EventArgs args)
        {
            if ((sender == _verticalAxis) || (sender == _horizontalAxis))
            {
                if (_isMovingObject)
                {
                    return;
                }

                if (_isAxisChanging)
                {
                    return;
                }
                // The flag is set before the await, so events that arrive during the delay return
                // early.
                _isAxisChanging = true;

                if (_isResizing)
                {
                    await Task.Delay(1);
                    _isResizing = false;
                }
                var axisArgs = args as AxisChangedEventArgs;
                // A missing AxisChangedEventArgs still leads to a redraw. Only a change where both
                // the minimum and maximum deltas are zero is skipped.
                if ((axisArgs is null) ? false : Utils.DoublesAreEqual(axisArgs.DeltaMinimum, 0) && Utils.DoublesAreEqual(axisArgs.DeltaMaximum, 0))
                {
                    _isAxisChanging = false;
                    return;
                }

                if (sender is OxyPlot.Axes.Axis)
                {
                    UpdateChanges(false);
                }

                _isAxisChanging = false;
            }
        }

        /// <summary>
        /// Обновляет график
        /// </summary>
        public void UpdateChanges(bool regenerateAnnotationProperty = true, bool isMovingObject = false)
        {
            // Clears the model before rebuilding it. Passing false keeps the font and reference
            // scale from the last full run.
            Model.Series.Clear();
            Model.Annotations.Clear();
            AddObjectsToPlot(_horizontalAxis, _verticalAxis, regenerateAnnotationProperty, isMovingObject);
            // The first call only refreshes the rendering. The second passes true, so the series
            // data is updated as well.
            Model.InvalidatePlot(false);
            Model.InvalidatePlot(true);
        }

        /// <summary>
        /// _input is set first because DefineDetailObjects and AddObjectsToPlot both read it. The
        /// remaining calls must run in this order, since each one uses what the previous one built.
        /// </summary>
        public void SetViewObjects(Document document, LoadDiagram loadDiagram, LoadsDiagramInput input, bool isRedefineMovements)
        {
            _input = input;
            DefineDetailObjects(document, loadDiagram, isRedefineMovements);
            SetObjectsPositions();
            DefineConnectionObjects();
            SetLoadLine();

            //Определяем необходимые параметры
            ClearPlot();
            SetPlotParameters();

            //Добавляем объекты
            AddObjectsToPlot(_horizontalAxis, _verticalAxis);

            //Вывод графика
            Model.InvalidatePlot(true);

            //События зума
            _horizontalAxis.AxisChanged -= AxisChanged;
            // Both handlers are removed before being added, so repeated calls leave exactly one
            // AxisChanged subscription on each axis.
            _verticalAxis.AxisChanged -= AxisChanged;
            _horizontalAxis.AxisChanged += AxisChanged;
            _verticalAxis.AxisChanged += AxisChanged;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns a closed rectangle of five points that starts and ends at the lower-left corner
        /// and goes up, right, then down. For example, (10, 0, 5, 0) gives (0,0), (0,5), (10,5),
        /// (10,0), (0,0). Only the left and bottom coordinates pass through CheckValue.
        /// </summary>
        internal static List<DataPoint> SquareGeneration(double horizontalAxisMax, double horizontalAxisMin,
            double verticalAxisMax, double verticalAxisMin)
        {
            return new List<DataPoint>
            {
                new DataPoint(CheckValue(horizontalAxisMin), CheckValue(verticalAxisMin)),
                new DataPoint(CheckValue(horizontalAxisMin), verticalAxisMax),
                new DataPoint(horizontalAxisMax, verticalAxisMax),
                new DataPoint(horizontalAxisMax, CheckValue(verticalAxisMin)),
                new DataPoint(CheckValue(horizontalAxisMin), CheckValue(verticalAxisMin))
            };
        }

        /// <summary>
        /// Snaps tiny nonzero values below 1E-7 in magnitude to exactly zero. For example, 3E-9
        /// becomes 0, while 2E-7 and exact zero come back unchanged.
        /// </summary>
        private static double CheckValue(double value)
        {
            if(Math.Abs(value) < 1E-7 && Math.Abs(value) >0)
            {
                return 0.0;
            }
            else
            {
                return value;
            }
        }
        /// <summary>
        /// Shifts the points in place: the caller's list object is kept, and its contents are
        /// replaced by new shifted points that pass through CheckValue.
        /// </summary>
        internal void MovePoints(List<DataPoint> surcePoints, double moveByX, double moveByY)
        {
            var points=  new List<TFlex.Drawing.Point>();
            foreach(var point in surcePoints)
            {
                points.Add(new TFlex.Drawing.Point(point.X + moveByX, point.Y + moveByY));
            }
            surcePoints.Clear();
            foreach(var point in points)
            {
                surcePoints.Add(new DataPoint(CheckValue(point.X), CheckValue(point.Y)));
            }
        }

        /// <summary>
        /// Returns the centre of a SquareGeneration rectangle. X is the midpoint of points 1 and 2,
        /// the top corners, and Y is the midpoint of points 0 and 1, the left side. A list with
        /// fewer than three points gives the default DataPoint at (0,0).
        /// </summary>
        internal static DataPoint SquareCentralPoint(List<DataPoint> squarePoints)
        {
            if (squarePoints.Count >= 3)
            {
                return new DataPoint(
                    CheckValue(0.5 * (squarePoints[1].X + squarePoints[2].X)),
                    CheckValue(0.5 * (squarePoints[0].Y + squarePoints[1].Y)));
            }
            return new DataPoint();
        }

        #region Font Calculating
        /// <summary>
        /// Measures the text width in pixels with GDI+ on a screen graphics context, using the
        /// model's default font at the given size, then converts it to axis units. The annotation
        /// must already belong to a PlotModel, which AddObjectsToPlot arranges by adding it first.
        /// </summary>
        private double GetTextLengthInAxisUnits(TextAnnotation annotation, double foundXScale, double fontSize)
        {
            using(var g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
            {
                var font = new System.Drawing.Font(new FontFamily(annotation.PlotModel.DefaultFont), (float)fontSize);
                var json = g.MeasureString(annotation.Text, font);
                var param = json.Width;

                return ConvertToAxisUnits(annotation, foundXScale, param);
            }
        }

        /// <summary>
        /// Converts pixels to axis units by the span over the plot area width. For example, 120 px
        /// on a 600 px wide area with span 300 gives 60 units.
        /// </summary>
        private double ConvertToAxisUnits(TextAnnotation annotation, double foundXScale, double param)
        {
            var actualWidth = annotation.PlotModel.PlotArea.Width;
            var cubeCoeff = foundXScale / actualWidth;
            return param * cubeCoeff;
        }

        /// <summary>
        /// Returns the distance between the text width and 90% of the smallest length.
        /// FindBasicFontSize drives this distance toward zero.
        /// </summary>
        private double DiffForEquation(TextAnnotation annotation, double smallestLength, double foundXScale, double fontSize)
        {
            return Math.Abs(GetTextLengthInAxisUnits(annotation, foundXScale, fontSize) - 0.9 * smallestLength);
        }

        /// <summary>
        /// Runs a step search from font size 1. It first steps by 0.1, and after every step that
        /// fails to reduce the distance it reverses direction and divides the step by ten. It stops
        /// after 10000 steps, when a non-improving step is within 1E-8, or when a size would go
        /// negative.
        /// </summary>
        private double FindBasicFontSize(TextAnnotation annotation, double smallestLength,
            double foundXScale)
        {
            #region Definitions
            int max_iter = 10000;

            //Интересующая точность решения
            double accuracy = 1E-8;
            //Выбираем стартовую точку. В нашем случае - минимальный размер шрифта, достигаемый в Freescale
            double start = 1.0;
            //начальное значение приращения
            double step = 1.0;
            //Произвольное значение, задающее степень приближения к оптимальному значению. В начале равно 10^0!
            double power = 1.0;

            //Инициализируем пустой массив для хранения двух значений x и их функционалов
            double[] xes = new double[2];
            double[] funcs = new double[2];
            #endregion

            //Точка начального приближения
            xes[0] = start;
            funcs[0] = DiffForEquation(annotation, smallestLength, foundXScale, xes[0]);

            for (int i = 0; i < max_iter; i++)
            {
                //Переводим в десятичные величины
                var power_double = power / 10;
                //Задаём приближение
                xes[1] = xes[0] + step * power_double;
                //Если шрифт получился отрицательным, то возвращаем 0
                if (xes[1] < 0)
                {
                    // A negative candidate is replaced by the current base size, and that base
                    // size is returned.
                    xes[1] = xes[0];
                    break;
                }
                //Определяем значения функционала, соответственно, функционал шага
                funcs[1] = DiffForEquation(annotation, smallestLength, foundXScale, xes[1]);

                //Решаем вопрос о том, нужно ли изменить направление.
                if (Math.Abs(funcs[1]) >= Math.Abs(funcs[0]))
                {
                    // Only a step that does not improve the distance can end the search on
                    // accuracy.
                    if (Math.Abs(funcs[1]) <= accuracy)
                    {
                        break;
                    }
                    //Снижаем остроту выполнения поиска
                    step = -step;
                    power = power / 10;
                }

                //Если функционал шага меньше функционала предыдущего значения, то проводим замену точек в паре
                if (i < max_iter - 1)
                {
                    // The trial always becomes the new base, whether it improved or not. On the
                    // last iteration it stays in xes[1] and is returned. For example, 1.0, 1.1,
                    // 1.2, then a worse 1.3 continues with 1.29, 1.28 and so on.
                    xes[0] = xes[1];
                    xes[1] = 0;
                    funcs[0] = funcs[1];
                    funcs[1] = 0;
                }
            }
            return xes[1];
        }
        #endregion

        /// <summary>
        /// Returns a new movement with zero offsets, unless user movements are on and exactly one
        /// stored movement has the ID, in which case its Dx and Dy are copied. A fresh object is
        /// returned either way, so changing it does not touch the stored list.
        /// </summary>
        private LoadsDiagramInput.SchemObjectMovement FindMovement(List<LoadsDiagramInput.SchemObjectMovement> schemObjectMovements,
            int visualDetailID, bool isUserMovements)
        {
            var sourceObj = new LoadsDiagramInput.SchemObjectMovement();

            if (isUserMovements)
            {
                // A missing ID and a duplicated ID both fall back to zero offsets.
                var cnt = schemObjectMovements.Where(it => it.VisualDetailID == visualDetailID).ToList();
                if (cnt.Count == 1)
                {
                    sourceObj.Dx = cnt[0].Dx;
                    sourceObj.Dy = cnt[0].Dy;
                }
            }


            return sourceObj;
        }
        #endregion
    }
}
