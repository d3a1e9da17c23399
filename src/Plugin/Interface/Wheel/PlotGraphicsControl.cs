/*
 * Draws a 2D preview of the parts of a wheel (hub, rim, disk, spoke, slot and rib groups) on an
 * OxyPlot Cartesian plot hosted in a WinForms control. Geometry and colors live in two shared
 * lists: Series holds one EntityContour per contour, and PreviewPartDatas groups elements that
 * point into Series by EntityContourIndex, each tagged with a part kind and a view. The expected
 * order is: fill both lists, call Restart to build one empty OxyPlot series per element plus
 * optional origin and hint series, recolor with SetPreviewEntityState, then call Redraw to copy
 * points and colors into the plot and refit the axes. Redraw finds each plot series at the same
 * position as its contour index, so the k-th element Restart enumerates must have contour index k.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using TFlex.Dialogs;
using TFlex.Drawing;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Interface.Wheel
{
    class PlotGraphicsControl : BasePlotView
    {
        /// <summary>
        /// Both axes are created once in the constructor and stay in Model.Axes for the control's
        /// lifetime; only their range is reset, by OnResize and Redraw.
        /// </summary>
        private LinearAxis _verticalAxis;
        public LinearAxis _horizontalAxis;
        /// <summary>
        /// Groups of preview elements, one per wheel entity instance; each element's
        /// EntityContourIndex is a position in Series and, after Restart, also in Model.Series.
        /// </summary>
        public List<PreviewEntityData> PreviewPartDatas { get; set; } = new List<PreviewEntityData>();
        /// <summary>
        /// Source geometry and colors for every contour; SetPreviewEntityState writes Color and
        /// FillColor here, and the per-entity image methods copy them into the OxyPlot series.
        /// </summary>
        public List<EntityContour> Series { get; set; } = new List<EntityContour>();
        /// <summary>
        /// Read by Redraw, which shows the origin and hint series only in TwoViews and
        /// FrontViewOnly modes.
        /// </summary>
        public PreviewDrawingMode PreviewDrawingMode { get; set; } = PreviewDrawingMode.FrontViewOnly;
        /// <summary>
        /// Set by CreateNative; until then OnResize leaves ViewWidth and ViewHeight at 0.
        /// </summary>
        public WinFormsWindow CurrentWindow { get; set; }
        public bool IsOriginPointShown { get; set; } = true;
        public double ViewWidth { get; set; }
        public double ViewHeight { get; set; }
        public bool IsZoomEnabled { get; set; }
        public bool IsPanEnabled { get; set; }

        /// <summary>
        /// Single point drawn with a circle marker by the series Restart appends right after the
        /// contour series.
        /// </summary>
        public SpecificPoint OriginPoint { get; set; } = new SpecificPoint();
        /// <summary>
        /// Polyline drawn by the dashed series Restart appends last; its points are copied by
        /// Redraw only when there are points, showHint is true and Hint.IsShown holds.
        /// </summary>
        public GraphicsPolyLine Hint { get; set; } = new GraphicsPolyLine()
        {
            Color = CommonData.HintColor
        };

        public PlotGraphicsControl()
        {

            // Both axes share the same dotted major and minor grid. IsZoomEnabled and IsPanEnabled
            // are read here during construction, when these auto-properties still hold false, so
            // the axes start with zoom and pan off and later assignments to the properties don't
            // reach them.
            _verticalAxis = new LinearAxis
            {
                Position = AxisPosition.Left,
                TitlePosition = 0.5,
                AxislineThickness = 1,
                IsZoomEnabled = IsZoomEnabled,
                IsPanEnabled = IsPanEnabled,
                MajorGridlineStyle = LineStyle.Dot,
                MajorGridlineThickness = 1,
                MajorGridlineColor = OxyColors.DarkGray,
                MinorGridlineStyle = LineStyle.Dot,
                MinorGridlineThickness = 0.5,
                MinorGridlineColor = OxyColors.LightGray
            };

            _horizontalAxis = new LinearAxis
            {
                Position = AxisPosition.Bottom,
                TitlePosition = 0.5,
                AxislineThickness = 1,
                IsZoomEnabled = IsZoomEnabled,
                IsPanEnabled = IsPanEnabled,
                MajorGridlineStyle = LineStyle.Dot,
                MajorGridlineThickness = 1,
                MajorGridlineColor = OxyColors.DarkGray,
                MinorGridlineStyle = LineStyle.Dot,
                MinorGridlineThickness = 0.5,
                MinorGridlineColor = OxyColors.LightGray
            };

            // PlotType.Cartesian makes OxyPlot keep equal scale on both axes, so contours keep
            // their proportions when the control's aspect ratio changes; margins come from
            // CommonData and the plot-area border is hidden.
            Model = new PlotModel
            {
                PlotMargins = new OxyThickness(CommonData.LeftPlotOffset, CommonData.TopPlotOffset, CommonData.RightPlotOffset, CommonData.BottomPlotOffset),
                PlotAreaBorderThickness = new OxyThickness(0),
                PlotType = PlotType.Cartesian
            };

            // Only the axes are added here; series are created later by Restart.
            this.Model.Axes.Add(_verticalAxis);
            this.Model.Axes.Add(_horizontalAxis);
        }

        /// <summary>
        /// Finds the group that owns the contour with this index by scanning every element of every
        /// group; returns the first owner in list order, or null when no element uses the index.
        /// </summary>
        public PreviewEntityData GetPreviewPartDataByIndex(int index)
        {
            for (int i = 0; i < this.PreviewPartDatas.Count; i++)
            {
                for (int j = 0; j < this.PreviewPartDatas[i].PreviewEntityDataElements.Count; j++)
                {
                    if (this.PreviewPartDatas[i].PreviewEntityDataElements[j].EntityContourIndex == index)
                    {
                        return this.PreviewPartDatas[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Reports whether the first element found with this contour index belongs to the left
        /// view; an index no element uses gives false, the same answer as for a front-view element.
        /// </summary>
        public bool IsElementFromLeftView(int contourIndex)
        {
            foreach (var preview in PreviewPartDatas)
            {
                foreach (var element in preview.PreviewEntityDataElements)
                {
                    if (element.EntityContourIndex == contourIndex )
                    {
                        return (element.View == WheelEntityView.Left);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Keeps the cached view size in step with the hosting window and refits the axes so the
        /// drawing stays in view after the resize.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            if (CurrentWindow != null)
            {
                ViewHeight = CurrentWindow.Control.Height;
                ViewWidth = CurrentWindow.Control.Width;
            }

            // ResetAllAxes drops any zoom or pan and lets the axes recompute their range from the
            // data at the next render.
            this.Model.ResetAllAxes();
        }

        /// <summary>
        /// Looks up a group by both its entity kind and its EntityIndex, so several groups of one
        /// kind, say two spokes with different EntityIndex values, are told apart; returns the
        /// first match or null.
        /// </summary>
        internal PreviewEntityData GetPreviewEntityData(WheelEntity wheelEntity, int partIndex)
        {
            for (int i = 0; i < this.PreviewPartDatas.Count; i++)
            {
                if (this.PreviewPartDatas[i].WheelEntity == wheelEntity && this.PreviewPartDatas[i].EntityIndex == partIndex)
                {
                    return this.PreviewPartDatas[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Recolors, in Series only, every contour of one group for the given state; nothing
        /// changes on screen until Redraw copies the colors into the plot series. A group that
        /// isn't found is ignored.
        /// </summary>
        internal void SetPreviewEntityState(WheelEntity wheelEntity, int partIndex, PreviewEntityState state)
        {
            PreviewEntityData previewEntityData = this.GetPreviewEntityData(wheelEntity, partIndex);

            if (previewEntityData == null)
            {
                return;
            }

            foreach (var element in previewEntityData.PreviewEntityDataElements)
            {
                // Stops at the first element whose contour index is past the end of Series;
                // elements handled before it keep their new colors and the rest stay untouched.
                if (Series.Count - 1 < element.EntityContourIndex)
                {
                    return;
                }

                // Left-view elements keep neutral colors whatever the state: gaps take the
                // background color and everything else the unselected color, and FillColor isn't
                // touched. Slot groups, Solid spoke elements and SolidRib elements are excluded
                // and go on to the state switch below.
                if (element.View == WheelEntityView.Left && wheelEntity != WheelEntity.Slot &&
                    !(wheelEntity == WheelEntity.Spoke && element.PreviewImagePart == PreviewImagePart.Solid) &&
                    element.PreviewImagePart != PreviewImagePart.SolidRib)
                {
                    if (element.PreviewImagePart == PreviewImagePart.Gap)
                    {
                        this.Series[element.EntityContourIndex].Color = CommonData.BackgroundColor;
                    }
                    else
                    {
                        this.Series[element.EntityContourIndex].Color = CommonData.UnselectedColor;
                    }

                    continue;
                }

                // Outcome by part kind, e.g. state Error gives a Solid element ErrorColor for both
                // outline and fill, but a Rib element only an ErrorColor outline over a background
                // fill.
                switch (element.PreviewImagePart)
                {
                    case PreviewImagePart.Solid:
                    case PreviewImagePart.SolidRib:
                        switch (state)
                        {
                            case PreviewEntityState.Unactive:
                                this.Series[element.EntityContourIndex].Color = CommonData.UnselectedColor;
                                this.Series[element.EntityContourIndex].FillColor = CommonData.UnselectedColor;
                                break;
                            case PreviewEntityState.Active:
                                // In Active state only selected elements change; an unselected one
                                // keeps whatever colors it already had.
                                if (element.IsSelected)
                                {
                                    this.Series[element.EntityContourIndex].Color = CommonData.SelectedColor;
                                    this.Series[element.EntityContourIndex].FillColor = CommonData.SelectedColor;
                                }
                                break;
                            case PreviewEntityState.Error:
                                this.Series[element.EntityContourIndex].Color = CommonData.ErrorColor;
                                this.Series[element.EntityContourIndex].FillColor = CommonData.ErrorColor;
                                break;
                            default:
                                this.Series[element.EntityContourIndex].Color = CommonData.UnselectedColor;
                                this.Series[element.EntityContourIndex].FillColor = CommonData.UnselectedColor;
                                break;
                        }

                        break;
                    // A Rib gets a colored fill only when active and selected; in every other case
                    // its fill is the background color.
                    case PreviewImagePart.Rib:
                        switch (state)
                        {
                            case PreviewEntityState.Active:
                                if (element.IsSelected)
                                {
                                    this.Series[element.EntityContourIndex].Color = CommonData.SelectedColor;
                                    this.Series[element.EntityContourIndex].FillColor = CommonData.SelectedColor;
                                }
                                break;
                            case PreviewEntityState.Error:
                                this.Series[element.EntityContourIndex].Color = CommonData.ErrorColor;
                                this.Series[element.EntityContourIndex].FillColor = CommonData.BackgroundColor;
                                break;
                            default:
                                this.Series[element.EntityContourIndex].Color = CommonData.UnselectedColor;
                                this.Series[element.EntityContourIndex].FillColor = CommonData.BackgroundColor;
                                break;
                        }

                        break;
                    // Background and gear-tooth contours always keep a background fill; only the
                    // outline shows the state.
                    case PreviewImagePart.Background:
                    case PreviewImagePart.GearTooth:
                        switch (state)
                        {
                            case PreviewEntityState.Active:
                                if (element.IsSelected)
                                {
                                    this.Series[element.EntityContourIndex].Color = CommonData.SelectedColor;
                                    this.Series[element.EntityContourIndex].FillColor = CommonData.BackgroundColor;
                                }
                                break;
                            case PreviewEntityState.Error:
                                this.Series[element.EntityContourIndex].Color = CommonData.ErrorColor;
                                this.Series[element.EntityContourIndex].FillColor = CommonData.BackgroundColor;
                                break;
                            default:
                                this.Series[element.EntityContourIndex].Color = CommonData.UnselectedColor;
                                this.Series[element.EntityContourIndex].FillColor = CommonData.BackgroundColor;
                                break;
                        }

                        break;
                    // The gear axis is drawn as a line, so only Color is set; Active uses
                    // AxisColor regardless of selection.
                    case PreviewImagePart.GearAxis:
                        switch (state)
                        {
                            case PreviewEntityState.Active:
                                this.Series[element.EntityContourIndex].Color = CommonData.AxisColor;
                                break;
                            case PreviewEntityState.Error:
                                this.Series[element.EntityContourIndex].Color = CommonData.ErrorColor;
                                break;
                            default:
                                this.Series[element.EntityContourIndex].Color = CommonData.UnselectedColor;
                                break;
                        }

                        break;
                    // Connection lines and gaps take the background color in every state.
                    case PreviewImagePart.ConnectionLine:
                        this.Series[element.EntityContourIndex].Color = CommonData.BackgroundColor;
                        break;
                    case PreviewImagePart.Gap:
                        this.Series[element.EntityContourIndex].Color = CommonData.BackgroundColor;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns 0 both for a missing group and for a group with no elements, so callers can't
        /// tell the two apart.
        /// </summary>
        internal int GetNumberOfElements(WheelEntity wheelEntity, int partIndex)
        {
            PreviewEntityData previewEntityData = this.GetPreviewEntityData(wheelEntity, partIndex);

            if (previewEntityData == null)
            {
                return 0;
            }

            return previewEntityData.PreviewEntityDataElements.Count;
        }

        /// <summary>
        /// Fills the parent container from its top-left corner; the MinimumSize set here also caps
        /// the preferred size, see GetPreferredSize.
        /// </summary>
        internal void FinishSetup()
        {
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimumSize = new System.Drawing.Size(CommonData.PlotWidth, CommonData.PlotHeight);
        }

        /// <summary>
        /// Clamps each dimension of the base preferred size down to MinimumSize, so auto-sizing
        /// layouts ask for no more than the minimum; e.g. a base size of 900x700 with a 600x400
        /// minimum yields 600x400, while 500x700 yields 500x400.
        /// </summary>
        public override System.Drawing.Size GetPreferredSize(System.Drawing.Size proposedSize)
        {
            System.Drawing.Size s = base.GetPreferredSize(proposedSize);
            System.Drawing.Size min = this.MinimumSize;

            if (s.Width > min.Width)
            {
                s.Width = min.Width;
            }

            if (s.Height > min.Height)
            {
                s.Height = min.Height;
            }

            return s;
        }

        /// <summary>
        /// Rebuilds the plot's series list: one empty series per element in PreviewPartDatas order,
        /// then the optional origin and hint series. Points are added later by Redraw, so the plot
        /// shows no data until Redraw runs.
        /// </summary>
        internal void Restart(bool showOriginalPoint = true, bool showHint = true)
        {
            // Clearing first discards series from the previous layout, so a changed set of
            // elements doesn't leave old series at shifted positions.
            Model.Series.Clear();

            // The position of each new series equals the number of elements enumerated before it;
            // Redraw reaches it by EntityContourIndex, and every element's contour index must be a
            // valid position in Series or the lookups below throw.
            foreach (var preview in PreviewPartDatas)
            {
                for (int i = 0; i < preview.PreviewEntityDataElements.Count; i++)
                {
                    switch (preview.PreviewEntityDataElements[i].PreviewImagePart)
                    {
                        // A gap is drawn in its fill color for both outline and interior.
                        case PreviewImagePart.Gap:
                            Model.Series.Add(new AreaSeries
                            {
                                Color = this.Series[preview.PreviewEntityDataElements[i].EntityContourIndex].FillColor,
                                Fill = this.Series[preview.PreviewEntityDataElements[i].EntityContourIndex].FillColor
                            });
                            break;
                        // Gear-axis and connection-line elements become line series; among the
                        // per-entity image methods only SetRimImage refills line series.
                        case PreviewImagePart.GearAxis:
                            Model.Series.Add(new LineSeries
                            {
                                Color = this.Series[preview.PreviewEntityDataElements[i].EntityContourIndex].Color,
                                StrokeThickness = 2,
                                LineStyle = LineStyle.LongDashDot
                            });
                            break;
                        case PreviewImagePart.ConnectionLine:
                            Model.Series.Add(new LineSeries
                            {
                                Color = this.Series[preview.PreviewEntityDataElements[i].EntityContourIndex].Color,
                                StrokeThickness = 1,
                                LineStyle = LineStyle.Solid
                            });
                            break;
                        // All other parts become filled areas; Redraw later overwrites Color and
                        // Fill from Series.
                        default:
                            Model.Series.Add(new AreaSeries
                            {
                                Color = this.Series[preview.PreviewEntityDataElements[i].EntityContourIndex].Color,
                                Fill = this.Series[preview.PreviewEntityDataElements[i].EntityContourIndex].FillColor
                            });
                            break;
                    }
                }
            }

            // The origin series lands at index Series.Count only when the element count equals
            // Series.Count, which is where Redraw looks for it.
            if (showOriginalPoint)
            {
                Model.Series.Add(new LineSeries()
                {
                    Color = this.OriginPoint.Color,
                    StrokeThickness = 1,
                    LineStyle = LineStyle.Dot,
                    MarkerSize = 5,
                    MarkerStrokeThickness = 1,
                    MarkerType = MarkerType.Circle
                });
            }

            // If the origin series was omitted, the hint series takes position Series.Count, where
            // Redraw treats it as the origin series when its own showOriginalPoint is true;
            // otherwise Redraw looks for the hint at Series.Count + 1.
            if (showHint)
            {
                Model.Series.Add(new LineSeries()
                {
                    Color = this.Hint.Color,
                    StrokeThickness = 1.5,
                    LineStyle = LineStyle.Dash,
                    MarkerSize = 3,
                    MarkerStrokeThickness = 3,
                    MarkerType = MarkerType.Circle
                });
            }
        }

        /// <summary>
        /// Wraps this control in a WinFormsWindow for the host's NativeControl and keeps the window
        /// in CurrentWindow, which OnResize reads; each call creates a new window and replaces
        /// CurrentWindow.
        /// </summary>
        internal NativeControl CreateNative()
        {
            this.CurrentWindow = new WinFormsWindow(this);

            NativeControl nativeControl = new NativeControl();
            nativeControl.Window = this.CurrentWindow;

            CurrentWindow.Control.SizeChanged += Control_SizeChanged;

            return nativeControl;
        }

        private void Control_SizeChanged(object sender, EventArgs e)
        {
            _ = CurrentWindow.Control.Width;
        }

        /// <summary>
        /// Horizontal extent of the visible contours: the largest GetMaxX minus the smallest
        /// GetMinX over all visible elements. For example, visible contours spanning x from -10 to
        /// 5 and from 0 to 20 give 20 - (-10) = 30. Hidden elements don't count, and with none
        /// visible the result is 0.
        /// </summary>
        internal double GetWidth()
        {
            double minValueX = double.MaxValue;
            double maxValueX = double.MinValue;

            bool isMinValueXFound = false;
            bool isMaxValueXFound = false;

            double contourMinX = 0;

            for (int i = 0; i < PreviewPartDatas.Count; i++)
            {
                for (int j = 0; j < PreviewPartDatas[i].PreviewEntityDataElements.Count; j++)
                {
                    if (PreviewPartDatas[i].PreviewEntityDataElements[j].IsVisible)
                    {
                        // The contour is taken from Series directly by EntityContourIndex, so an
                        // index past the end of Series throws here.
                        contourMinX = Series[PreviewPartDatas[i].PreviewEntityDataElements[j].EntityContourIndex].GetMinX();
                        if (contourMinX < minValueX)
                        {
                            isMinValueXFound = true;
                            minValueX = contourMinX;
                        }

                        // From here contourMinX holds this contour's largest x.
                        contourMinX = Series[PreviewPartDatas[i].PreviewEntityDataElements[j].EntityContourIndex].GetMaxX();
                        if (contourMinX > maxValueX)
                        {
                            isMaxValueXFound = true;
                            maxValueX = contourMinX;
                        }
                    }
                }
            }

            // Both flags become true once a visible contour's bounds move past the double.MaxValue
            // and double.MinValue start values, so the result is 0 when nothing visible was found.
            if (isMaxValueXFound & isMinValueXFound)
            {
                return (maxValueX - minValueX);
            }

            return 0;
        }

        /// <summary>
        /// Only hides: when isShown is false the contour's points are cleared in Series, so the
        /// next Redraw gives it an empty plot series. Passing true does nothing and doesn't restore
        /// cleared points; out-of-range indexes are ignored.
        /// </summary>
        internal void ShowSeries(int seriesIndex, bool isShown)
        {
            if (Series.Count > seriesIndex && seriesIndex >= 0)
            {
                if (!isShown)
                {
                    Series[seriesIndex].Points.Clear();
                }
            }
        }

        /// <summary>
        /// Copies current geometry and colors from Series into the series built by Restart, places
        /// the origin and hint points, then refreshes and refits the plot. Restart must have run
        /// for the current PreviewPartDatas, since each contour index is used directly as a
        /// position in Model.Series.
        /// </summary>
        internal void Redraw(bool showOriginalPoint = true, bool showHint = true)
        {
            // Annotations from any earlier drawing are removed on every call, even when there is
            // nothing to draw.
            this.Model.Annotations.Clear();

            // With no contours nothing is copied and the plot isn't invalidated, so the previous
            // render stays on screen.
            if (Series.Count == 0)
            {
                return;
            }

            // Each group is sent to the image method for its WheelEntity; groups of any other kind
            // get no points.
            for (int i = 0; i < this.PreviewPartDatas.Count; i++)
            {
                if (this.PreviewPartDatas[i].WheelEntity == WheelEntity.Hub)
                {
                    this.SetHubImage(this.PreviewPartDatas[i]);
                }

                if (this.PreviewPartDatas[i].WheelEntity == WheelEntity.Rim)
                {
                    this.SetRimImage(this.PreviewPartDatas[i]);
                }

                if (this.PreviewPartDatas[i].WheelEntity == WheelEntity.Disk)
                {
                    this.SetDiskImage(this.PreviewPartDatas[i]);
                }

                if (this.PreviewPartDatas[i].WheelEntity == WheelEntity.Spoke)
                {
                    this.SetSpokeImage(this.PreviewPartDatas[i]);
                }

                if (this.PreviewPartDatas[i].WheelEntity == WheelEntity.Slot)
                {
                    this.SetSlotImage(this.PreviewPartDatas[i]);
                }

                if (this.PreviewPartDatas[i].WheelEntity == WheelEntity.Rib)
                {
                    this.SetRibImage(this.PreviewPartDatas[i]);
                }
            }

            if (Series.Count > 0)
            {
                // ElementAtOrDefault gives null when Model.Series is too short, and the cast gives
                // null if an area series sits there. The point is appended to whatever the series
                // already holds; Restart is what creates it empty.
                LineSeries lsAxes = Model.Series.ElementAtOrDefault(this.Series.Count) as LineSeries;
                if ((lsAxes != null) && (this.OriginPoint != null) & showOriginalPoint)
                {
                    lsAxes.Points.Add(new DataPoint(this.OriginPoint.Point.X, this.OriginPoint.Point.Y));
                    // The origin marker is visible only in TwoViews and FrontViewOnly
                    // modes.
                    lsAxes.IsVisible = this.PreviewDrawingMode == PreviewDrawingMode.TwoViews || this.PreviewDrawingMode == PreviewDrawingMode.FrontViewOnly;
                }
            }

            if (Series.Count > 0)
            {
                // The hint series is expected one past the origin series; its points are appended
                // in order, and its visibility also depends on Hint.IsShown.
                LineSeries lsHint = Model.Series.ElementAtOrDefault(this.Series.Count + 1) as LineSeries;
                if ((lsHint != null) && (this.Hint.Points.Count > 0) & showHint)
                {
                    for (int i = 0; i < this.Hint.Points.Count; i++)
                    {
                        lsHint.Points.Add(new DataPoint(this.Hint.Points.ElementAt(i).X, this.Hint.Points.ElementAt(i).Y));
                        lsHint.IsVisible = (this.PreviewDrawingMode == PreviewDrawingMode.TwoViews || this.PreviewDrawingMode == PreviewDrawingMode.FrontViewOnly) && Hint.IsShown;
                    }
                }
            }

            // InvalidatePlot(true) makes OxyPlot re-read the series data before rendering, and
            // ResetAllAxes refits both axes to the new points.
            this.Model.InvalidatePlot(true);
            this.Model.ResetAllAxes();
        }

        /// <summary>
        /// For each hub element, refills the area series at the element's contour index: clears old
        /// points, copies the outline color, sets an empty tracker format string, picks the fill
        /// and copies the contour points. A Solid element is filled with its outline Color, not
        /// FillColor; every other kind gets the background fill.
        /// </summary>
        void SetHubImage(PreviewEntityData previewEntityData)
        {
            if (previewEntityData.PreviewEntityDataElements.Count < 1)
            {
                return;
            }

            for (int i = 0; i < previewEntityData.PreviewEntityDataElements.Count; i++)
            {
                int index = previewEntityData.PreviewEntityDataElements[i].EntityContourIndex;
                EntityContour entityContour = this.Series[index];

                // The cast yields null for the line series Restart made for gear-axis and
                // connection-line elements, so those are skipped here.
                AreaSeries areaSeries = this.Model.Series[index] as AreaSeries;

                if (areaSeries != null)
                {
                    areaSeries.Points.Clear();
                    areaSeries.Color = this.Series[index].Color;
                    areaSeries.TrackerFormatString = "";

                    switch (previewEntityData.PreviewEntityDataElements[i].PreviewImagePart)
                    {
                        case PreviewImagePart.Solid:
                            areaSeries.Fill = this.Series[index].Color;
                            break;
                        default:
                            areaSeries.Fill = CommonData.BackgroundColor;
                            break;
                    }

                    // IsVisible is assigned inside the point loop, so a contour with no points
                    // leaves the series' previous visibility unchanged.
                    foreach (var p in entityContour.Points)
                    {
                        areaSeries.Points.Add(new DataPoint(p.X, p.Y));
                        areaSeries.IsVisible = previewEntityData.PreviewEntityDataElements[i].IsVisible;
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as SetHubImage for area series, and additionally refills line series at the
        /// element's index, which Restart creates for gear-axis and connection-line elements.
        /// </summary>
        void SetRimImage(PreviewEntityData previewEntityData)
        {
            if (previewEntityData.PreviewEntityDataElements.Count < 1)
            {
                return;
            }

            for (int i = 0; i < previewEntityData.PreviewEntityDataElements.Count; i++)
            {
                int index = previewEntityData.PreviewEntityDataElements[i].EntityContourIndex;
                EntityContour entityContour = this.Series[index];

                AreaSeries areaSeries = this.Model.Series[index] as AreaSeries;

                if (areaSeries != null)
                {
                    areaSeries.Points.Clear();
                    areaSeries.Color = this.Series[index].Color;
                    areaSeries.TrackerFormatString = "";

                    switch (previewEntityData.PreviewEntityDataElements[i].PreviewImagePart)
                    {
                        case PreviewImagePart.Solid:
                            areaSeries.Fill = this.Series[index].Color;
                            break;
                        default:
                            areaSeries.Fill = CommonData.BackgroundColor;
                            break;
                    }

                    foreach (var p in entityContour.Points)
                    {
                        areaSeries.Points.Add(new DataPoint(p.X, p.Y));
                        areaSeries.IsVisible = previewEntityData.PreviewEntityDataElements[i].IsVisible;
                    }
                }

                // A line series gets only its points, outline color and visibility here; thickness
                // and dash style come from Restart.
                var gapSeries = this.Model.Series[index] as LineSeries;
                if(gapSeries != null)
                {
                    gapSeries.Points.Clear();
                    gapSeries.Color = this.Series[index].Color;

                    foreach (var p in entityContour.Points)
                    {
                        gapSeries.Points.Add(new DataPoint(p.X, p.Y));
                        gapSeries.IsVisible = previewEntityData.PreviewEntityDataElements[i].IsVisible;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the other image methods, disk elements of kind Solid, Rib and SolidRib are filled
        /// with FillColor, so the state-dependent fills set by SetPreviewEntityState, e.g. the
        /// background fill of a Rib in Error, appear here.
        /// </summary>
        void SetDiskImage(PreviewEntityData previewEntityData)
        {
            if (previewEntityData.PreviewEntityDataElements.Count < 1)
            {
                return;
            }

            for (int i = 0; i < previewEntityData.PreviewEntityDataElements.Count; i++)
            {
                int index = previewEntityData.PreviewEntityDataElements[i].EntityContourIndex;
                EntityContour entityContour = this.Series[index];

                AreaSeries areaSeries = this.Model.Series[index] as AreaSeries;

                if (areaSeries != null)
                {
                    areaSeries.Points.Clear();
                    areaSeries.Color = this.Series[index].Color;
                    areaSeries.TrackerFormatString = "";

                    // Other part kinds on a disk, such as Background or GearTooth, get the
                    // background fill.
                    switch (previewEntityData.PreviewEntityDataElements[i].PreviewImagePart)
                    {
                        case PreviewImagePart.Solid:
                        case PreviewImagePart.Rib:
                        case PreviewImagePart.SolidRib:
                            areaSeries.Fill = this.Series[index].FillColor;
                            break;
                        default:
                            areaSeries.Fill = CommonData.BackgroundColor;
                            break;
                    }

                    foreach (var p in entityContour.Points)
                    {
                        areaSeries.Points.Add(new DataPoint(p.X, p.Y));
                        areaSeries.IsVisible = previewEntityData.PreviewEntityDataElements[i].IsVisible;
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as SetHubImage: Solid spoke elements are filled with their outline Color,
        /// others with the background.
        /// </summary>
        void SetSpokeImage(PreviewEntityData previewEntityData)
        {
            if (previewEntityData.PreviewEntityDataElements.Count < 1)
            {
                return;
            }

            for (int i = 0; i < previewEntityData.PreviewEntityDataElements.Count; i++)
            {
                int index = previewEntityData.PreviewEntityDataElements[i].EntityContourIndex;
                EntityContour entityContour = this.Series[index];

                AreaSeries areaSeries = this.Model.Series[index] as AreaSeries;

                if (areaSeries != null)
                {
                    areaSeries.Points.Clear();
                    areaSeries.Color = this.Series[index].Color;
                    areaSeries.TrackerFormatString = "";

                    switch (previewEntityData.PreviewEntityDataElements[i].PreviewImagePart)
                    {
                        case PreviewImagePart.Solid:
                            areaSeries.Fill = this.Series[index].Color;
                            break;
                        default:
                            areaSeries.Fill = CommonData.BackgroundColor;
                            break;
                    }

                    foreach (var p in entityContour.Points)
                    {
                        areaSeries.Points.Add(new DataPoint(p.X, p.Y));
                        areaSeries.IsVisible = previewEntityData.PreviewEntityDataElements[i].IsVisible;
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as SetHubImage, applied to slot groups.
        /// </summary>
        void SetSlotImage(PreviewEntityData previewEntityData)
        {
            if (previewEntityData.PreviewEntityDataElements.Count < 1)
            {
                return;
            }

            for (int i = 0; i < previewEntityData.PreviewEntityDataElements.Count; i++)
            {
                int index = previewEntityData.PreviewEntityDataElements[i].EntityContourIndex;
                EntityContour entityContour = this.Series[index];

                AreaSeries areaSeries = this.Model.Series[index] as AreaSeries;

                if (areaSeries != null)
                {
                    areaSeries.Points.Clear();
                    areaSeries.Color = this.Series[index].Color;
                    areaSeries.TrackerFormatString = "";

                    switch (previewEntityData.PreviewEntityDataElements[i].PreviewImagePart)
                    {
                        case PreviewImagePart.Solid:
                            areaSeries.Fill = this.Series[index].Color;
                            break;
                        default:
                            areaSeries.Fill = CommonData.BackgroundColor;
                            break;
                    }

                    foreach (var p in entityContour.Points)
                    {
                        areaSeries.Points.Add(new DataPoint(p.X, p.Y));
                        areaSeries.IsVisible = previewEntityData.PreviewEntityDataElements[i].IsVisible;
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as SetHubImage for rib groups; only a Solid element gets a colored fill, so
        /// Rib and SolidRib elements here show the background fill whatever their FillColor.
        /// </summary>
        void SetRibImage(PreviewEntityData previewEntityData)
        {
            if (previewEntityData.PreviewEntityDataElements.Count < 1)
            {
                return;
            }

            for (int i = 0; i < previewEntityData.PreviewEntityDataElements.Count; i++)
            {
                int index = previewEntityData.PreviewEntityDataElements[i].EntityContourIndex;
                EntityContour entityContour = this.Series[index];

                AreaSeries areaSeries = this.Model.Series[index] as AreaSeries;

                if (areaSeries != null)
                {
                    areaSeries.Points.Clear();
                    areaSeries.Color = this.Series[index].Color;
                    areaSeries.TrackerFormatString = "";

                    switch (previewEntityData.PreviewEntityDataElements[i].PreviewImagePart)
                    {
                        case PreviewImagePart.Solid:
                            areaSeries.Fill = this.Series[index].Color;
                            break;
                        default:
                            areaSeries.Fill = CommonData.BackgroundColor;
                            break;
                    }

                    foreach (var p in entityContour.Points)
                    {
                        areaSeries.Points.Add(new DataPoint(p.X, p.Y));
                        areaSeries.IsVisible = previewEntityData.PreviewEntityDataElements[i].IsVisible;
                    }
                }
            }
        }
    }
}
