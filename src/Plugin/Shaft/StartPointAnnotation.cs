/*
 * Draws a marker for the start point of the selected strength element as two ellipses centred on
 * the coordinate, in millimetres, on the shaft scheme plot. Pressing either ellipse highlights it,
 * moves the element's start point to this coordinate, and refreshes the input panel, load list and
 * plot. Releasing it restores the colours and reloads the strength window.
 */
namespace TFlex.Gears.Plugin.Shaft
{
	using GeneralUtils;
	using global::OxyPlot;
	using global::OxyPlot.Annotations;

	internal class StartPointAnnotation
	{
		internal EllipseAnnotation InnerCircle { get; } = new EllipseAnnotation();

		internal EllipseAnnotation OuterCircle { get; } = new EllipseAnnotation();

		private DoubleUnitParameter _coordinate;
		private double _horizontalScale;
		private double _verticalScale;
		private double _height;

		private ShaftStrengthInput _strength
		{
			get { return _input.Strength; }
		}

		private StrengthInputElement _strengthElement
		{
			get { return _strength.SelectedElement; }
		}

		private PlotModel _plot
		{
			get { return _window.ShaftScheme.ActualModel; }
		}

		private ShaftInput _input;
		private ShaftStrengthCalculationWindow _window;
		private ShaftDialogHandler _handler;

		public StartPointAnnotation(ShaftStrengthCalculationWindow window, ShaftInput input, ShaftDialogHandler handler, DoubleUnitParameter coordinate, double xAxisMax, double yAxisMax, double shaftLength)
		{
			_input = input;
			_coordinate = coordinate;
			_window = window;
			_handler = handler;
			// Sizes scale with the axes: with xAxisMax 500 and yAxisMax 100, the inner ellipse is
			// 5 by 4 and the outer 12.5 by 10 in axis units.
			_height = yAxisMax / 2;
			_horizontalScale = xAxisMax / 100;
			_verticalScale = 4 * _height / 100;

			InnerCircle.Width = _horizontalScale * 1;
			InnerCircle.Height = _verticalScale * 2;
			InnerCircle.Fill = OxyColors.Gray;
			InnerCircle.Stroke = OxyColors.Black;
			InnerCircle.X = _coordinate.In_mm();
			InnerCircle.StrokeThickness = 1;

			OuterCircle.Width = _horizontalScale * 2.5;
			OuterCircle.Height = _verticalScale * 5;
			OuterCircle.Fill = OxyColors.Transparent;
			OuterCircle.X = _coordinate.In_mm();
			OuterCircle.StrokeThickness = 1;

			OuterCircle.MouseDown += MouseDown;
			InnerCircle.MouseDown += MouseDown;
			OuterCircle.MouseUp += MouseUp;
			InnerCircle.MouseUp += MouseUp;
		}

		/// <summary>
		/// ChangeStartPoint runs before the window refresh calls, so the panel and load list read
		/// the new start point.
		/// </summary>
		private void MouseDown(object sender, OxyMouseDownEventArgs e)
		{
			this.OuterCircle.Fill = OxyColors.Aquamarine;
			this.InnerCircle.Fill = OxyColors.Aquamarine;
			this.InnerCircle.Stroke = OxyColors.Aquamarine;
			ChangeStartPoint();
			_window.DataInputChange(_handler);
			_window.DataInput.UpdateData(_handler);
			_window.LoadList(_handler);
			_plot.InvalidatePlot(false);
			// Marks the press as handled, so OxyPlot sends the matching mouse-up to this
			// annotation instead of passing the press to the plot controller.
			e.Handled = true;
		}

		/// <summary>
		/// Sets UpdateEpureResults before LoadStrengthWindow so the reload sees it, even when
		/// ChangeStartPoint changed nothing.
		/// </summary>
		private void MouseUp(object sender, OxyMouseEventArgs e)
		{
			this.OuterCircle.Fill = OxyColors.Transparent;
			this.InnerCircle.Fill = OxyColors.Black;
			this.InnerCircle.Stroke = OxyColors.Black;
			_handler.UpdateEpureResults = true;
			_handler.LoadStrengthWindow();
			_plot.InvalidatePlot(false);
		}

		/// <summary>
		/// Does nothing when the element already starts at this coordinate in millimetres.
		/// Otherwise it stores the new value, clears the input's StrengthCalculation and
		/// recalculates the element before the window reloads.
		/// </summary>
		internal void ChangeStartPoint()
		{
			if (_coordinate.In_mm().DoublesAreEqual(_strengthElement.StartPointCoordinate.In_mm()))
			{
				return;
			}

			_strengthElement.StartPointCoordinate.Set((double)_coordinate);
			_handler.UpdateEpureResults = true;
			this._handler.Input.StrengthCalculation = null;
			this._strengthElement.Recalculate();
			_handler.LoadStrengthWindow();
		}
	}
}
