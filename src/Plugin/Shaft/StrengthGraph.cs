/*
 * Draws a shaft strength diagram (an epure of force, moment, torque or stress along the shaft) in
 * a WinForms OxyPlot view, taking its data from the strength calculation reached through the
 * dialog handler. The constructor only builds the axes, a zero line and the mouse controller;
 * UpdateIllustration must be called to load the current points, rescale both axes and add the
 * negative and positive line series. After the series are added, ForcesOnGraphAnnotation rebuilds
 * every annotation for the displayed epure type. Depending on that type it adds arrows at
 * deduplicated load or support coordinates, or allowed-stress limit lines, and then re-adds the
 * shared zero line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using OxyPlot.WindowsForms;
using OxyPlot.Annotations;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;


namespace TFlex.Gears.Plugin.Shaft
{
    class StrengthGraph : BasePlotView
    {
        /// <summary>
        /// Style settings from the nested DefaulValues; created first because the axis and model
        /// initializers in the constructor read from it.
        /// </summary>
        DefaulValues def;
        /// <summary>
        /// Points of the currently displayed epure; in this class they are only used to find the
        /// vertical range in UpdateIllustration, and they are replaced on each update.
        /// </summary>
        List<DataPoint> Points { get; set; }
        /// <summary>
        /// Kept as a field because ForcesOnGraphAnnotation clears Model.Annotations and must add
        /// this same instance back afterwards.
        /// </summary>
        LineAnnotation _zeroLine;
        /// <summary>
        /// Kept as fields so UpdateIllustration can change limits and unit directly without looking
        /// them up in Model.Axes.
        /// </summary>
        LinearAxis _verticalAxis;
        LinearAxis _horizontalAxis;
        /// <summary>
        /// The annotation helpers read inputs from this constructor handler, while
        /// UpdateIllustration reads the calculation and geometry from its own parameter.
        /// </summary>
        ShaftDialogHandler _handler;
        public StrengthGraph (ShaftDialogHandler handler)
        {
            def = new DefaulValues ();
            _handler = handler;
            ShaftStrengthCalculator strengthCalculate 
                = _handler.Shaft.Input.StrengthCalculation;
            ShaftGeometryInput geom = _handler.Shaft.Input.Geometry;
            ShaftStrengthInput strength = _handler.Shaft.Input.Strength;
            // Vertical axis with 10% padding at both ends; its unit is the one shown at
            // construction and UpdateIllustration overwrites it.
            _verticalAxis = new LinearAxis ()
            {
                Key = "Vertiacal",
                Position = def.Y_AxisPosition,
                TitlePosition = 0.5,
                AxislineThickness = 1,
                AxislineStyle = def.Y_LineStyle,

                Unit = strengthCalculate.EpureToDisplay.VerticalAxisName,

                IsPanEnabled = true,
                IsZoomEnabled = true,

                MaximumPadding = 0.1,
                MinimumPadding = 0.1,
                MajorGridlineStyle = def.GridLineStyle,
                MajorGridlineThickness = def.MajorGridThick,
                MajorGridlineColor = def.MajorGridColor,

                MinorGridlineStyle = def.GridLineStyle,
                MinorGridlineThickness = def.MinorGridThick,
                MinorGridlineColor = def.MinorGridColor,
            };

            // Horizontal axis starts at the shaft origin: MinimumPadding 0 and AbsoluteMinimum 0
            // stop panning or zooming to the left of x = 0.
            _horizontalAxis = new LinearAxis ()
            {
                Key = "Horizontal",
                Position = def.X_AxisPosition,
                TitlePosition = 0.5,
                AxislineThickness = 1,
                AxislineStyle = def.X_LineStyle,

                Unit = strengthCalculate.EpureToDisplay.HorizontalAxisName,

                IsPanEnabled = true,
                IsZoomEnabled = true,

                MinimumPadding = 0,
                AbsoluteMinimum = 0,

                MajorGridlineStyle = def.GridLineStyle,
                MajorGridlineThickness = def.MajorGridThick,
                MajorGridlineColor = def.MajorGridColor,

                MinorGridlineStyle = def.GridLineStyle,
                MinorGridlineThickness = def.MinorGridThick,
                MinorGridlineColor = def.MinorGridColor,
            };

            // The pan limit is the shaft length plus 2%, for example 500 gives 510.
            // UpdateIllustration changes Maximum but not this bound, so it keeps the length known
            // at construction.
            _horizontalAxis.AbsoluteMaximum = handler.Input.Geometry.TotalShaftLength
                + 0.02 * handler.Input.Geometry.TotalShaftLength;

            _horizontalAxis.Maximum = handler.Input.Geometry.TotalShaftLength
                + 0.02 * handler.Input.Geometry.TotalShaftLength;

            _horizontalAxis.AbsoluteMinimum = 0;

            // Margins come from DefaulValues as left 45, top 0, right 10, bottom 45, leaving room
            // for the left and bottom axis labels; no border is drawn around the plot area.
            Model = new PlotModel ()
            {
                PlotMargins = def.PlotMargins,
                PlotAreaBorderThickness = new OxyThickness (0),
            };

            Points = strengthCalculate.EpureToDisplay.Points;

            // Infinite X limits keep the line across the full width at any zoom or pan.
            _zeroLine = new LineAnnotation ()
            {
                Type = LineAnnotationType.Horizontal,

                LineStyle = def.ZeroLineStyle,
                Y = 0,

                MinimumX = double.NegativeInfinity,
                MaximumX = double.PositiveInfinity,

                Color = def.ZeroLineColour,
            };
            Model.Annotations.Add (_zeroLine);

            Model.Axes.Add (_verticalAxis);
            Model.Axes.Add (_horizontalAxis);

            Dock = DockStyle.Fill;
            Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Location = def.Location;
            TabIndex = def.TabIndex;

            // Right-button actions are removed, the left button is bound to panning and zoom
            // rectangle, and hovering shows the tracker only at series points.
            PlotController control = new PlotController ();
            control.UnbindMouseDown (OxyMouseButton.Right);
            control.BindMouseDown (OxyMouseButton.Left, PlotCommands.PanAt);
            control.BindMouseDown (OxyMouseButton.Left, PlotCommands.ZoomRectangle);
            control.BindMouseEnter (PlotCommands.HoverPointsOnlyTrack);
            Controller = control;

            // No series exist yet, so this only lays out the empty axes until UpdateIllustration
            // runs.
            Model.InvalidatePlot (true);
        }

        /// <summary>
        /// Replaces every series in the model with those from the given lists. Null lists, null
        /// series and series without points are skipped, and the remaining series are added in
        /// argument order.
        /// </summary>
        void AddLineSeries(params List<LineSeries>[] series)
        {
            // Clearing first makes repeated updates replace the previous curves instead of piling
            // them up.
            Model.Series.Clear();

            foreach (List<LineSeries> serie in series)
            {
                if (serie != null)
                {
                    foreach (LineSeries currentSerie in serie)
                    {
                        if (currentSerie != null && currentSerie.Points.Count > 0)
                        {
                            Model.Series.Add(currentSerie);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the graph after the calculation changes. Steps run in this order: reset zoom,
        /// set axis limits and unit, add series, rebuild annotations, then update and redraw.
        /// </summary>
        internal void UpdateIllustration (ShaftDialogHandler handler)
        {
            ShaftStrengthCalculator strengthCalculate 
                = handler.Shaft.Input.StrengthCalculation;
            ShaftGeometryInput geom = handler.Shaft.Input.Geometry;
            ShaftStrengthInput strength = handler.Shaft.Input.Strength;

            // Drops any user pan or zoom so the Minimum and Maximum set below take effect.
            ActualModel.ResetAllAxes ();

            Points = strengthCalculate.EpureToDisplay.Points;
            // Shows the whole shaft plus a 2% margin on the right, starting at zero.
            _horizontalAxis.Maximum = handler.Input.Geometry.TotalShaftLength
                + 0.02 * handler.Input.Geometry.TotalShaftLength;

            _horizontalAxis.Minimum = 0;

            _verticalAxis.Unit = strengthCalculate.EpureToDisplay.VerticalAxisName;

            // With no points the range falls back to -50..50, so the axis still has a usable span.
            double Ymin = Points != null && Points.Count > 0 ? Points.Min (it => it.Y) : -50;
            double Ymax = Points != null && Points.Count > 0 ? Points.Max (it => it.Y) : 50;

            // Forces zero into the range when all values share a sign: Ymin 20 and Ymax 80 become
            // 0..80, and Ymin -60 and Ymax -10 become -60..0. Mixed signs are left unchanged.
            if (Ymin > 0 && Ymax > 0) Ymin = 0;
            if (Ymin < 0 && Ymax < 0) Ymax = 0;

            // Adds 15% beyond each extreme: 0..80 becomes 0..92, and -40..60 becomes -46..69.
            _verticalAxis.Maximum = Ymax * 1.15;
            _verticalAxis.Minimum = Ymin * 1.15;

            // The negative series is added before the positive one.
            AddLineSeries(strengthCalculate.EpureToDisplay.NegativeSerie, strengthCalculate.EpureToDisplay.PositiveSerie);

            // Called after the series are added; it clears and rebuilds all annotations, including
            // the zero line.
            ForcesOnGraphAnnotation();

            ((IPlotModel)Model).Update (true);
            // Redraws without another data update, because Update(true) above has already
            // refreshed the model.
            Model.InvalidatePlot(false);
        }

        /// <summary>
        /// Chooses the annotations for the epure selected in the strength input. Force and moment
        /// epures get arrows, and stress epures get allowed-value lines in the display stress unit.
        /// </summary>
        private void ForcesOnGraphAnnotation ()
        {
            ShaftStrengthInput strength = _handler.Input.Strength;
            StrengthInputList supports = strength.Supports;
            ShaftStrengthCalculator strengthCalculate 
                = _handler.Input.StrengthCalculation;
            double L = _handler.Input.Geometry.TotalShaftLength;

            EpureTypeResult displayType = strength.DisplayedEpure;

            // Removes the previous epure's arrows and limits together with the zero line, which is
            // added back at the end.
            Model.Annotations.Clear ();

            switch (displayType)
            {
                // Shear force shows arrows at all supports and at nonzero radial point forces.
                case EpureTypeResult.ShearForce:
                    GenerateArrowAnnotations (ArrowsOnGraphIllustration.DisplayOption.RadialSupports);
                    GenerateArrowAnnotations (ArrowsOnGraphIllustration.DisplayOption.PontedForces);
                    break;

                case EpureTypeResult.BendingMoment:
                    GenerateArrowAnnotations (ArrowsOnGraphIllustration.DisplayOption.BendingMoment);
                    break;

                // The allowed value is converted from its parameter's own unit into the display
                // stress unit so that it lines up with the plotted stresses.
                case EpureTypeResult.BendingStress:
                    {
                        DoubleDefaultUnitParameter permissible = strength.BendingStressAllowed;
                        double permissibleValue = permissible.Unit.ConvertTo(ShaftStrengthInput.DisplayUnits.Stress, permissible.Value);
                        AddLimitAnnotations (
                            permissibleValue,
                            Resources.IDS_Shaft_StrengthBendingAllowedDesignation,
                            ShaftStrengthInput.DisplayUnits.Stress);
                    }
                    break;

                case EpureTypeResult.ShearStress:
                    {
                        DoubleDefaultUnitParameter permissible = strength.ShearStressAllowed;
                        double permissibleValue = permissible.Unit.ConvertTo(ShaftStrengthInput.DisplayUnits.Stress, permissible.Value);
                        AddLimitAnnotations (
                            permissibleValue,
                            Resources.IDS_Shaft_StrengthShearAllowedDesignation,
                            ShaftStrengthInput.DisplayUnits.Stress);
                    }
                    break;
                case EpureTypeResult.TorsionalStress:
                    {
                        DoubleDefaultUnitParameter permissible = strength.TorsionalStressAllowed;
                        double permissibleValue = permissible.Unit.ConvertTo(ShaftStrengthInput.DisplayUnits.Stress, permissible.Value);
                        AddLimitAnnotations (
                            permissibleValue,
                            Resources.IDS_Shaft_StrengthTorsionAllowedDesignation,
                            ShaftStrengthInput.DisplayUnits.Stress);
                    }
                    break;
                case EpureTypeResult.TensionStress:
                    {
                        DoubleDefaultUnitParameter permissible = strength.TensionStressAllowed;
                        double permissibleValue = permissible.Unit.ConvertTo(ShaftStrengthInput.DisplayUnits.Stress, permissible.Value);
                        AddLimitAnnotations (
                            permissibleValue,
                            Resources.IDS_Shaft_StrengthTensionAllowedDesignation,
                            ShaftStrengthInput.DisplayUnits.Stress);
                    }
                    break;
                // Tension force shows arrows at fixed supports only and at nonzero axial forces.
                case EpureTypeResult.TensionForce:
                    GenerateArrowAnnotations (ArrowsOnGraphIllustration.DisplayOption.AxialSupports);
                    GenerateArrowAnnotations (ArrowsOnGraphIllustration.DisplayOption.AxialForces);
                    break;
                case EpureTypeResult.Torque:
                    GenerateArrowAnnotations (ArrowsOnGraphIllustration.DisplayOption.Torsion);
                    break;
                // Any other epure type gets no annotation except the zero line.
                default:
                    break;
            }
            Model.Annotations.Add (_zeroLine);
        }

        /// <summary>
        /// Collects the supports or loads that match the option, takes their distinct coordinates
        /// and adds one arrow annotation at each coordinate. The option also decides the isSupport
        /// flag passed to each arrow.
        /// </summary>
        private void GenerateArrowAnnotations (ArrowsOnGraphIllustration.DisplayOption option)
        {
            List<ArrowsOnGraphIllustration> arrows = new List<ArrowsOnGraphIllustration>();
            ShaftStrengthInput strength = _handler.Input.Strength;
            StrengthInputList loads = _handler.Input.Strength.HandledList;
            StrengthInputList supp = strength.Supports;
            ShaftStrengthCalculator strengthCalculate 
                = _handler.Input.StrengthCalculation;
            double L = _handler.Input.Geometry.TotalShaftLength;
            bool isSupport = false;

            // The load list is expanded with the prepared user loads for every option, including
            // the support options that do not use it.
            List<StrengthInputElement> expandedListLoads = loads.ExpandedList (
                strengthCalculate.PreparedData.UserLoads);
            List<StrengthInputElement> temp = new List<StrengthInputElement>();
            switch (option)
            {
                // An option not handled below adds nothing.
                default:
                    return;
                case ArrowsOnGraphIllustration.DisplayOption.RadialSupports:
                    // Radial supports include every support in the expanded list, whatever its
                    // type.
                    temp = supp.ExpandedList(supp.FullList);
                    isSupport = true;
                    break;

                case ArrowsOnGraphIllustration.DisplayOption.AxialSupports:
                    // Only supports of type Fixed are taken for the axial case.
                    supp.ExpandedList (supp.FullList).ForEach (it =>
                    {
                        SupportInput sup = it as SupportInput;
                        if (sup != null && sup.Type == SupportType.Fixed)
                        {
                            temp.Add (it);
                        }
                    });
                    isSupport = true;
                    break;

                // Only point loads of the matching type with a nonzero nominal value are taken;
                // the same filter is repeated for axial forces, moments and torques.
                case ArrowsOnGraphIllustration.DisplayOption.PontedForces:
                    expandedListLoads.ForEach (it =>
                    {
                        PointLoadInput load = it as PointLoadInput; 
                        if (load != null && load.Type == LoadTypes.RadialForce 
                            && load.NominalLoadValue.Value != 0)
                        {
                            temp.Add(it);
                        }
                    });
                    break;

                case ArrowsOnGraphIllustration.DisplayOption.AxialForces:
                    expandedListLoads.ForEach(it =>
                    {
                        PointLoadInput load = it as PointLoadInput; 
                        if (load != null && load.Type == LoadTypes.AxialForce
                            && load.NominalLoadValue.Value != 0)
                        {
                            temp.Add(it);
                        }
                    });
                    break;

                case ArrowsOnGraphIllustration.DisplayOption.BendingMoment:
                    expandedListLoads.ForEach(it => 
                    { 
                        PointLoadInput load = it as PointLoadInput; 
                        if (load != null && load.Type == LoadTypes.Moment
                            && load.NominalLoadValue.Value != 0)
                        {
                            temp.Add(it); 
                        }
                    });
                    break;
                case ArrowsOnGraphIllustration.DisplayOption.Torsion:
                    expandedListLoads.ForEach(it =>
                    {
                        PointLoadInput load = it as PointLoadInput; 
                        if (load != null && load.Type == LoadTypes.Torque 
                            && load.NominalLoadValue.Value != 0)
                        { 
                            temp.Add(it); 
                        }
                    });
                    break;
            }

            // Loads or supports that share a coordinate collapse to a single arrow position.
            List<DoubleUnitParameter> coords = FindCoordinates(temp);

            // Arrow objects whose GetAnnotation returns null are skipped.
            AddArrowAnnotations(coords, isSupport).ForEach(it =>
            {
                ArrowAnnotation annotation = it.GetAnnotation();
                if (annotation != null)
                {
                    Model.Annotations.Add(annotation);
                }
            });
        }

        /// <summary>
        /// Keeps the first element at each coordinate, comparing values with Utils.DoublesAreEqual,
        /// and returns their AbsoluteCoordinate parameters in input order. For example, coordinates
        /// 10, 10 and 25 give 10 and 25. Each element is checked against all kept ones, so the cost
        /// grows quadratically.
        /// </summary>
        private List<DoubleUnitParameter> FindCoordinates (List<StrengthInputElement> initial)
        {
            List<StrengthInputElement> temp = new List<StrengthInputElement>();
            initial.ForEach (it =>
            {
                if (!temp.Exists (item => Utils.DoublesAreEqual ((double)item.AbsoluteCoordinate,
                (double)it.AbsoluteCoordinate)))
                {
                    temp.Add (it);
                }
            });
            return temp.Select (it => it.AbsoluteCoordinate).ToList ();
        }

        /// <summary>
        /// Builds one arrow object per coordinate from the current displayed epure, result plane,
        /// calculator, display units and support flag. Nothing is added to the model here;
        /// GenerateArrowAnnotations does that.
        /// </summary>
        private List<ArrowsOnGraphIllustration> AddArrowAnnotations (List<DoubleUnitParameter> coords, bool isSupport)
        {
            ShaftStrengthInput strength = _handler.Input.Strength;
            StrengthInputList supports = strength.Supports;
            ShaftStrengthCalculator strengthCalculate 
                = _handler.Input.StrengthCalculation;
            ResultDisplayUnits units = ShaftStrengthInput.DisplayUnits;

            List<ArrowsOnGraphIllustration> ArrowList = coords.Select (it => new ArrowsOnGraphIllustration (
                it,
                strength.DisplayedEpure,
                strength.StrengthResultPlane,
                strengthCalculate,
                units,
                isSupport
                )).ToList ();
            return ArrowList;
        }

        private void AddMinMaxVisual(double value)
        {
            if (value == 0)
            {
                return;
            }
            LineAnnotation line = new LineAnnotation();

            line.Y = value;
        }


        /// <summary>
        /// Adds allowed-stress lines for the current result plane. The XZ and XY planes get a pair
        /// at +value and -value, for example 120 gives lines at 120 and -120, while Summed gets
        /// only +value. Any other plane adds nothing.
        /// </summary>
        private void AddLimitAnnotations (double value,string text, Unit unit)
        {
            List<StressLimitAnnotation> temp = new List<StressLimitAnnotation>();
            ShaftStrengthInput strength = _handler.Input.Strength;
            EpureTypeResult displayType = strength.DisplayedEpure;
            StrengthResultPlane strengthPlane = strength.StrengthResultPlane;

            switch (strengthPlane)
            {
                case StrengthResultPlane.XZ:
                case StrengthResultPlane.XY:
                    StressLimitAnnotation positive = new StressLimitAnnotation (value, text, unit);
                    StressLimitAnnotation negative = new StressLimitAnnotation (-value, text, unit);
                    temp.Add (positive);
                    temp.Add (negative);
                    break;
                case StrengthResultPlane.Summed:
                    StressLimitAnnotation summ = new StressLimitAnnotation (value, text, unit);
                    temp.Add (summ);
                    break;
                default:
                    break;
            }

            temp.ForEach (it =>
            {
                // Each limit may yield several annotations, and null ones are dropped before they
                // are added.
                it.GetAnnotations ().Where (ann => ann != null).ToList ().ForEach (ann =>
                {
                    Model.Annotations.Add (ann);
                });
            });
        }

        /// <summary>
        /// Plain holder of plot style settings, read by the StrengthGraph constructor when building
        /// the axes, model and zero line.
        /// </summary>
        class DefaulValues
        {
            public LineStyle GridLineStyle = LineStyle.Dot;
            public OxyColor MajorGridColor = OxyColors.DarkGray;
            public OxyColor MinorGridColor = OxyColors.LightGray;
            public OxyColor GraphLinesColour = OxyColors.Red;
            public OxyColor ZeroAxisColour = OxyColors.Chocolate;
            public OxyColor GridLinesColour = OxyColors.LightBlue;
            public LineStyle X_LineStyle;
            public LineStyle Y_LineStyle;
            public OxyColor PositiveGraphLinesColour = OxyColor.FromAColor (100, OxyColors.Blue);
            public OxyColor NegativeGraphLinesColour = OxyColor.FromAColor (100, OxyColors.Red);
            public string TrackerFormatString = "({2:0.##}; {4:0.#####})";
            public AxisPosition X_AxisPosition = AxisPosition.Bottom;
            public AxisPosition Y_AxisPosition = AxisPosition.Left;
            public LineStyle ZeroLineStyle = LineStyle.LongDashDot;
            public OxyColor ZeroLineColour = OxyColors.OrangeRed;
            public OxyColor AnnotationLineColour = OxyColors.LightCyan;
            public MarkerType AnnotationPointShape = MarkerType.Diamond;
            public OxyThickness PlotMargins = new OxyThickness (45, 0, 10, 45);
            public DockStyle Dock = DockStyle.Fill;
            public System.Drawing.Point Location = new System.Drawing.Point (0, 0);
            public double MajorGridThick = 1;
            public double MinorGridThick = 0.5;
            public int TabIndex = 1; //порядок выбора
        }
    }
}
