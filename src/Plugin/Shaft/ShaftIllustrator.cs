/*
 * Draws a shaft schematic on an OxyPlot view. The shaft contour is drawn as area series, with
 * binding markers, gearing previews, load and support annotations and clickable anchor points on
 * top. The handler-based constructor sizes the axes to the shaft and draws the contour at once.
 * The boolean-only constructor just prepares empty axes and a model. UpadateShaftContour rebuilds
 * the contour and axis limits, and UpdateLoadsIllustration clears every annotation and redraws
 * loads, supports, gearing and anchor points from the current input, using axis maxima captured at
 * that moment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.Series;
using TFlex.Model.Units;
using Axis = OxyPlot.Axes.Axis;

namespace TFlex.Gears.Plugin.Shaft {
  internal class ShaftIllustrator : BasePlotView
  {
    /// <summary>
    /// Kept alongside the Model property so drawing helpers can add series to it directly;
    /// UpadateShaftContour reassigns Model from this field.
    /// </summary>
    private PlotModel _model;
    /// <summary>
    /// Dash-dot line at y = 0 marking the shaft centreline; every Annotations.Clear removes it, so
    /// it is added back after each clear.
    /// </summary>
    private LineAnnotation _shaftAxisLine;
    private LinearAxis _horizontalAxis { get; }
    private LinearAxis _verticalAxis;
    /// <summary>
    /// Cleared before every redraw; AddLineSeries copies into the model only the series here that
    /// have points.
    /// </summary>
    private List<LineSeries> ShaftStepDraw { get; } = new List<LineSeries>();
    /// <summary>
    /// Remembers exactly which series AddGearingPreview put into the model, so the next call can
    /// remove them before adding new ones.
    /// </summary>
    private readonly List<OxyPlot.Series.Series> _gearingSeries = new List<OxyPlot.Series.Series>();

    /// <summary>
    /// Owner window and handler are passed to each StartPointAnnotation created for the anchor
    /// points.
    /// </summary>
    private ShaftStrengthCalculationWindow _owner;
    private ShaftDialogHandler _handler;
    private DefaulValues _def = new DefaulValues();
    
    // высота оси Y и ширина оси X в единицах измерения эксиза
    private double _maxXAxis;
    /// <summary>
    /// Both values are copied from the axes' Maximum in UpdateLoadsIllustration and handed to load
    /// and anchor illustrations for sizing.
    /// </summary>
    private double _maxYAxis;
    private bool _isForPreview;
    private OxyColor _selectionColour = OxyColor.FromAColor(200, OxyPlot.OxyColors.Green);
    /// <summary>
    /// Full constructor: builds axes sized to the shaft, draws the contour and disables
    /// interaction.
    /// </summary>
    public ShaftIllustrator(ShaftDialogHandler handler, ShaftStrengthCalculationWindow owner, bool isForPreview)
    {
      _owner = owner;
      _handler = handler;
      _isForPreview = isForPreview;
      _verticalAxis = new LinearAxis
      {
        Position = AxisPosition.Left,
        TitlePosition = 0.5,
        AxislineThickness = 1,
        AxislineStyle = _def.AxisLineStyle,
        IsZoomEnabled = false,
        MajorGridlineStyle = _def.GridLineStyle,
        MajorGridlineThickness = _def.MajorGridThick,
        MajorGridlineColor = _def.MajorGridColor,
        MinorGridlineStyle = _def.GridLineStyle,
        MinorGridlineThickness = _def.MinorGridThick,
        MinorGridlineColor = _def.MinorGridColor
      };
      // Upper limit is the largest radius plus 10 %; for a largest diameter of 40 the radius is 20
      // and the maximum is 22. The minimum is left to auto-range with 5 % padding.
      _verticalAxis.Maximum = handler.Input.Geometry.OuterShaftSteps.FindMaxDiam() / 2 +
                              0.1 * handler.Input.Geometry.OuterShaftSteps.FindMaxDiam() / 2;
      // In this constructor the length axis sits at the top of the plot.
      _horizontalAxis = new LinearAxis { Position = AxisPosition.Top, AxislineThickness = 1, AxislineStyle = _def.AxisLineStyle, MajorGridlineStyle = _def.GridLineStyle, MajorGridlineThickness = _def.MajorGridThick, MajorGridlineColor = _def.MajorGridColor, MinorGridlineStyle = _def.GridLineStyle, MinorGridlineThickness = _def.MinorGridThick, MinorGridlineColor = _def.MinorGridColor };
      // Length plus 2 % headroom, e.g. 200 gives 204; AbsoluteMinimum 0 keeps the view from moving
      // left of the shaft start.
      _horizontalAxis.Maximum = (handler.Input.Geometry.TotalShaftLength) + 0.02 * handler.Input.Geometry.TotalShaftLength;
      _horizontalAxis.AbsoluteMinimum = 0;
      _verticalAxis.MinimumPadding = 0.05;
      _verticalAxis.MaximumPadding = 0.05;
      
      _shaftAxisLine = new LineAnnotation()
      {
        Type = LineAnnotationType.LinearEquation,
        LineStyle = _def.ZeroLineStyle,
        Y = 0,
        MinimumX = double.NegativeInfinity,
        MaximumX = double.PositiveInfinity,
        Color = _def.ZeroLineColour
      };
      ShaftStepDraw.Clear();
      _model = new PlotModel
      {
        PlotMargins = isForPreview ? new OxyThickness(40, 10, 10, 25) : _def.PlotMargins,
        PlotAreaBorderThickness = new OxyThickness(0)
      };
      
      _model.Series.Clear();
     
      // Model must be set before DrawShaft, because AddBindingPoints returns early while Model is
      // null.
      Model = _model;
      
      // Contour and binding markers are drawn before the axes are added to the model.
      DrawShaft(_handler.Shaft.Input);

      _model.Axes.Add(_verticalAxis);
      _model.Axes.Add(_horizontalAxis);
      
      AddLineSeries(ShaftStepDraw);
      Dock = DockStyle.Fill;
      Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      Location = new Point(0, 0);
      TabIndex = _def.TabIndex;
      // A fresh controller with every binding removed, so default mouse and keyboard gestures do
      // nothing on this view.
      Controller = new PlotController();
      Controller.UnbindAll();
      TabIndex = 0;
      
    }

    /// <summary>
    /// Light constructor: no handler, owner or shaft, and no axis maxima are set;
    /// PlotType.Cartesian keeps equal scaling of both axes.
    /// </summary>
    public ShaftIllustrator(bool isForPreview)
    {
      _isForPreview = isForPreview;
      _verticalAxis = new LinearAxis
      {
        Position = AxisPosition.Left,
        TitlePosition = 0.5,
        AxislineThickness = 1,
        AxislineStyle = _def.AxisLineStyle,
        IsZoomEnabled = false,
        MajorGridlineStyle = _def.GridLineStyle,
        MajorGridlineThickness = _def.MajorGridThick,
        MajorGridlineColor = _def.MajorGridColor,
        MinorGridlineStyle = _def.GridLineStyle,
        MinorGridlineThickness = _def.MinorGridThick,
        MinorGridlineColor = _def.MinorGridColor
      };
      // Here the length axis is at the bottom and zoom on it is disabled.
      _horizontalAxis = new LinearAxis
      {
        Position = AxisPosition.Bottom,
        AxislineThickness = 1,
        AxislineStyle = _def.AxisLineStyle,
        IsZoomEnabled = false,
        MajorGridlineStyle = _def.GridLineStyle,
        MajorGridlineThickness = _def.MajorGridThick,
        MajorGridlineColor = _def.MajorGridColor,
        MinorGridlineStyle = _def.GridLineStyle,
        MinorGridlineThickness = _def.MinorGridThick,
        MinorGridlineColor = _def.MinorGridColor
      };
      // The view may reach just below zero on the length axis but no further left.
      _horizontalAxis.AbsoluteMinimum = -0.001;
      _verticalAxis.MinimumPadding = 0.05;
      _verticalAxis.MaximumPadding = 0.05;

      _shaftAxisLine = new LineAnnotation()
      {
        Type = LineAnnotationType.LinearEquation,
        LineStyle = _def.ZeroLineStyle,
        Y = 0,
        MinimumX = double.NegativeInfinity,
        MaximumX = double.PositiveInfinity,
        Color = _def.ZeroLineColour
      };
      
      _model = new PlotModel
      {
        PlotMargins = isForPreview ? new OxyThickness(40, 10, 10, 25) : new OxyThickness(60, 25, 10, 35),
        PlotAreaBorderThickness = new OxyThickness(0),
        PlotType = PlotType.Cartesian
      };
      
      Model = _model;

      _model.Axes.Add(_verticalAxis);
      _model.Axes.Add(_horizontalAxis);
      
      Dock = DockStyle.Bottom;
      Location = new Point(0, 0);
      Size = new Size(200, 300);
      TabIndex = 0;
    }

    
    /// <summary>
    /// The axis maxima are snapshotted first because every illustration below is sized from them.
    /// Supports are added before loads, so load annotations follow them in the collection.
    /// </summary>
    internal void UpdateLoadsIllustration(ShaftInput input)
    {
      StrengthInputList loads = input.Strength.Loads;
      StrengthInputList supports = input.Strength.Supports;
      ShaftGeometryInput shaftGeometry = input.Geometry;
      
      _maxYAxis = _verticalAxis.Maximum;
      _maxXAxis = _horizontalAxis.Maximum;

      // Removes the previous load markers and anchor points, and also the centreline, which is
      // re-added at the end.
      Model.Annotations.Clear();
      
      UpdateStrengthAnnotation(supports);
      UpdateStrengthAnnotation(loads);
      
      AddGearingPreview(shaftGeometry.OuterShaftSteps, shaftGeometry.InternalShaftSteps);
      AddAncorPoints(input);
      
      Model.Annotations.Add(_shaftAxisLine);
      // Passing true makes OxyPlot refresh series data before repainting.
      Model.InvalidatePlot(true);
      
    }

    /// <summary>
    /// Each step yields three coordinates: start, midpoint and end. Steps 0–50 and 50–120 give 0,
    /// 25, 50, 50, 85 and 120. Distinct then drops repeats such as the shared 50, as far as
    /// DoubleUnitParameter equality allows. Only the InnerCircle of each StartPointAnnotation is
    /// put on the plot.
    /// </summary>
    public void AddAncorPoints(ShaftInput input)
    {
      List<ShaftStepInput> bodyList = input.Geometry.OuterShaftSteps.List;
      List<ShaftStepInput> internalList = input.Geometry.InternalShaftSteps.List;
      List<DoubleUnitParameter> coords = new List<DoubleUnitParameter>();
      bodyList.ForEach(it =>
      {
        coords.Add(new DoubleUnitParameter(it.Body.StartCoordinate, StandardUnits.Length.Millimeter));
        coords.Add(new DoubleUnitParameter((it.Body.StartCoordinate+it.Body.EndCoordinate)/2, StandardUnits.Length.Millimeter));
        coords.Add(new DoubleUnitParameter(it.Body.EndCoordinate, StandardUnits.Length.Millimeter));
      });
      
      // Internal steps contribute anchors only when at least one of them is drawable.
      if(input.Geometry.InternalShaftSteps.HasDrawableInteralStep())
      internalList.ForEach(it =>
      {
        coords.Add(new DoubleUnitParameter(it.Body.StartCoordinate, StandardUnits.Length.Millimeter));
        coords.Add(new DoubleUnitParameter((it.Body.StartCoordinate+it.Body.EndCoordinate)/2, StandardUnits.Length.Millimeter));
        coords.Add(new DoubleUnitParameter(it.Body.EndCoordinate, StandardUnits.Length.Millimeter));
      });
      coords.Distinct().ToList().ForEach(it =>
      {
        StartPointAnnotation start = new StartPointAnnotation(_owner, input, _handler, it, _maxXAxis, _maxYAxis, FontHeight);
        Model.Annotations.Add(start.InnerCircle);
      });
    }

    /// <summary>
    /// Rebuilds the contour for the given handler and resizes the axes; loads and anchor points are
    /// not redrawn here.
    /// </summary>
    public void UpadateShaftContour(ShaftDialogHandler handler)
    {
      _handler = handler;
      ShaftStepInput selectedStep = _handler.Shaft.Input.Geometry.SelectedStep;
      ShaftGeometryInput shaftGeometry = handler.Input.Geometry;

      // Discards any pan or zoom so the new limits below take effect.
      ActualModel.ResetAllAxes();

      Model.Annotations.Clear();
      Model.Annotations.Add(_shaftAxisLine);
      ShaftStepDraw.Clear();
      // Clearing all series also removes the old gearing series; _gearingSeries still lists them,
      // so removing them again in AddGearingPreview changes nothing.
      _model.Series.Clear();
      _horizontalAxis.Maximum = (handler.Input.Geometry.TotalShaftLength) + 0.02 * handler.Input.Geometry.TotalShaftLength;
      _verticalAxis.Maximum = handler.Input.Geometry.OuterShaftSteps.FindMaxDiam() / 2 + 0.1 * handler.Input.Geometry.OuterShaftSteps.FindMaxDiam() / 2;
      // Minimum mirrors the maximum, so the centreline sits in the middle; a radius of 20 gives
      // limits of -22 and 22.
      _verticalAxis.Minimum = -handler.Input.Geometry.OuterShaftSteps.FindMaxDiam() / 2 - 0.1 * handler.Input.Geometry.OuterShaftSteps.FindMaxDiam() / 2;

      DrawShaft(_handler.Shaft.Input);
      
      AddLineSeries(ShaftStepDraw);
      AddGearingPreview(shaftGeometry.OuterShaftSteps, shaftGeometry.InternalShaftSteps);
      
      Model = _model;
      Model.InvalidatePlot(true);
    }

    

    

    /// <summary>
    /// Adds graph annotations for one load or support list. Selection is shown only for elements of
    /// the list whose type is the current type and whose Id equals the selected element's Id; -1
    /// stands for no selection.
    /// </summary>
    private void UpdateStrengthAnnotation(StrengthInputList list)
    {
      double shaftLength = _handler.Input.Geometry.TotalShaftLength;
      bool areSelected = list.Type == _handler.Input.Strength.CurrentType;

      int selectedItemId = _handler.Input.Strength.SelectedElement?.Id ?? -1;
      // The expanded full list is drawn, not just the top-level items.
      List<StrengthInputElement> listToDraw = list.ExpandedList(list.FullList);
      if (listToDraw.Count>0)
      {
        foreach (StrengthInputElement element in listToDraw)
        {
          if (element.IsVisibleOnGraph)
          {
            // A null illustration or null annotation is skipped instead of added.
            LoadIllustrationOnScheme illustration = element.GetIllustrationForGraph(_handler, _maxXAxis, _maxYAxis, shaftLength, Model);
            if (areSelected && selectedItemId == element.Id)
            {
              illustration?.SetAsSelected();
            }

            if (illustration != null)
            {
              foreach (var annotation in illustration.GetAnnotations())
              {
                if (annotation != null) Model.Annotations.Add(annotation);
              }
            }
          }
         
        }
      }
      
    }

    
    /// <summary>
    /// Adds the centreline without checking whether it is already present.
    /// </summary>
    internal void AddShaftAxis()
    {
      Model.Annotations.Add(_shaftAxisLine);
    }
    
    /// <summary>
    /// The contour area series go into _model; binding markers then go into Model.
    /// </summary>
    public void DrawShaft(ShaftInput shaft)
    {
      StepList outerSteps = shaft.Geometry.OuterShaftSteps;
      StepList innerSteps = shaft.Geometry.InternalShaftSteps;
      ShaftStepContours contours = new ShaftStepContours(shaft, _isForPreview);
      contours.AddAreaSerisToPlot(_model);
      AddBindingPoints(outerSteps, innerSteps);
    }

    /// <summary>
    /// Null lists, null series and series without points are skipped.
    /// </summary>
    private void AddLineSeries(params List<LineSeries>[] series)
    {
      foreach (List<LineSeries> lineSerieses in series)
      {
        if (lineSerieses != null)

          foreach (LineSeries lineSeries in lineSerieses)
          {
            if (lineSeries != null && lineSeries.Points.Count != 0)
            {
              _model.Series.Add(lineSeries);
            }
          }
      }
    }
    
    private void AddBindingPoints(StepList outerSteps, StepList innerSteps)
    {
      // True when any inner step exists; this is different from HasDrawableInteralStep, which
      // decides whether inner steps are drawn.
      bool hasInternal = innerSteps.List.Count > 0;
      if (Model == null) return;

      // Each step's ellipses become annotations and its lines become series.
      void method(ShaftStepInput step, bool isExternal)
      {
        BindingIllustration bindinglllustration = new BindingIllustration(step, hasInternal, Model, isExternal);
        bindinglllustration.Elipses.ForEach(it => Model.Annotations.Add(it));
        bindinglllustration.Lines.ForEach(it => Model.Series.Add(it));
      }

      foreach (ShaftStepInput step in outerSteps.List)
      {
        method(step, true);
      }

      foreach (ShaftStepInput internalStep in innerSteps.List)
      {
        // When no inner step is drawable this returns on the first pass, so either all inner steps
        // get markers or none do.
        if (!innerSteps.HasDrawableInteralStep()) return;
        method(internalStep, false);
      }
    }

    private void AddGearingPreview(StepList outerSteps, StepList innerSteps)
    {
      // Old gearing series are removed first, so repeated calls do not stack duplicates.
      bool hasInternalSteps = innerSteps.HasDrawableInteralStep();
      foreach (var oldSeries in _gearingSeries) Model.Series.Remove(oldSeries);
      _gearingSeries.Clear();
      foreach (ShaftStepInput step in outerSteps.List)
      {
        // Only steps with a non-empty Modification get a gearing preview.
        if (!step.Modification.IsEmpty())
        {
          GearingOnShaftPreview tmp = new GearingOnShaftPreview(step,hasInternalSteps,_handler.Document);
          tmp.ProxyIllustration.ForEach(it => { Model.Series.Add(it); _gearingSeries.Add(it); });
        }
      }
      foreach (ShaftStepInput step in innerSteps.List)
      {
        if (!step.Modification.IsEmpty())
        {
          GearingOnShaftPreview gear = new GearingOnShaftPreview(step, hasInternalSteps,_handler.Document);
          gear.ProxyIllustration.ForEach(it => { Model.Series.Add(it); _gearingSeries.Add(it); });
        }
      }
      
      //Projection internal lines
      InnernalStepContourProjectionLines lines = new InnernalStepContourProjectionLines(innerSteps);
      // Projection lines are created for every call; Lines may be null, and then nothing is added.
      lines.Lines?.ForEach(it => { Model.Series.Add(it); _gearingSeries.Add(it); });
      
    }
    
    
    /// <summary>
    /// Styling defaults shared by both constructors; AxisLineStyle and TabIndex keep their type
    /// defaults.
    /// </summary>
    private class DefaulValues
    {
      public LineStyle AxisLineStyle;
      public int TabIndex;
      public LineStyle ZeroLineStyle = LineStyle.LongDashDot;
      public OxyColor ZeroLineColour = OxyColors.OrangeRed;

      public LineStyle GridLineStyle = LineStyle.Dot;
      public OxyColor MajorGridColor = OxyColors.DarkGray;
      public OxyColor MinorGridColor = OxyColors.LightGray;
      public double MajorGridThick = 1;
      public double MinorGridThick = 0.5;
      public OxyThickness PlotMargins = new OxyThickness(40, 25, 10, 0);

      public DockStyle Dock = DockStyle.Fill;
      public System.Drawing.Point Location = new System.Drawing.Point(0, 0);

      public OxyColor GraphLinesColour = OxyColors.Black;
      public string GraphLinesTrackerFormatString = "({2:0.##}; {4:0.##})";
      public OxyColor AreaFillColour = OxyColor.FromAColor(100, OxyColors.LightGray);
    }
    
    
    /// <summary>
    /// After each resize the axes are reset, so the plot refits the new size and any zoom is lost.
    /// </summary>
    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);
      Model.ResetAllAxes();
    }
  }
}
