/*
 * Draws one shaft load or support as a group of OxyPlot annotations and lets the user drag it
 * along the shaft. A constructor picks the drawing routine for a continuous load, a point load or
 * a support, and sizes the shapes from the axis maxima. Every shape it creates is wired to the
 * same three mouse handlers. A left press recolours the group and pushes the selection into the
 * handler and strength window. Each move shifts both the model element and the shapes by the
 * clamped X delta, and release restores the colour and marks the results for recalculation.
 */
using System.Collections.Generic;
using System.Linq;
using OxyPlot;
using OxyPlot.Annotations;
using TFlex.Gears.GeneralUtils;


namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Holds the shapes for one input element in four lists; all of them share this instance's
	/// colour state and drag state.
	/// </summary>
	internal class LoadIllustrationOnScheme
	{
		#region Properties
		
			private StrengthInputElement _inputSource;
			private PlotModel _plot;
			private readonly ShaftDialogHandler _handler;
			/// <summary>
			/// Half of the y-axis maximum. Force arrows and torque circles sit this far above or
			/// below the shaft axis, and the sign of the load picks the side.
			/// </summary>
			private double _height;
			private double _shaftLength;
			private double _xAxisMax;
			/// <summary>
			/// Last cursor position in data coordinates. Each mouse move measures its X delta from
			/// here and then overwrites it.
			/// </summary>
			private DataPoint lastPoint;
			private List<PolygonAnnotation> Polygons { get; } = new List<PolygonAnnotation>();
			private List<ArrowAnnotation> Arrows { get; } = new List<ArrowAnnotation>();
			private List<EllipseAnnotation> Elipses { get; } = new List<EllipseAnnotation>();
			private List<PolylineAnnotation> Lines { get; } = new List<PolylineAnnotation>();
			/// <summary>
			/// Resting colour restored on release: blue for a non-negative load, red for a negative
			/// one, translucent red for supports.
			/// </summary>
			private OxyColor _staticColor;
			private OxyColor _clickedColour = OxyColors.Aquamarine;
			private OxyColor _selectedColor = OxyColor.FromAColor(150, OxyColors.Green);
			private bool _isSupport => _inputSource is SupportInput;
			/// <summary>
			/// Arrow head width, and also the basis for spacing the interior arrows of a continuous
			/// load.
			/// </summary>
			internal double Width { get; } = 2.5;
			private int Id => _inputSource.Id;
			private int Index => _inputSource.Index;
			private string Hint => _inputSource.Name;
			/// <summary>
			/// One hundredth of the x-axis maximum; VerticalScale is one hundredth of twice the
			/// y-axis maximum. The fixed sizes below therefore scale with the axis ranges, e.g.
			/// yAxisMax 50 gives _height 25 and VerticalScale 1.
			/// </summary>
			private double HorizontalScale;
			private double VerticalScale;
			private StrengthInputType _type;
			private LoadInputType? _loadType;
			/// <summary>
			/// List position of the element at the previous move. It starts at zero and is compared
			/// with the current Index to find the rows that need refreshing.
			/// </summary>
			private int _startIndex;
		#endregion Properties

		#region KeyMethods
		#region ctors
			/// <summary>
			/// Each constructor stores the same plot context and derives the scales, then draws one
			/// kind of element; the support constructor leaves _loadType null.
			/// </summary>
			public LoadIllustrationOnScheme(ShaftDialogHandler handler, ContinuiousLoadInput inputSource, PlotModel plot,	
				double xAxisMax, double yAxisMax, double shaftLength)
			{
				_inputSource = inputSource;
				_plot = plot;
				_handler = handler;
				_height = yAxisMax/ 2;
				_shaftLength = shaftLength;
				_xAxisMax = xAxisMax;
				_loadType = inputSource.InputType;
				_type = StrengthInputType.Loads;
				
				HorizontalScale = xAxisMax / 100;
				VerticalScale = 4 * _height / 100 ;

				CreateArrows(inputSource);
			}

			public LoadIllustrationOnScheme(ShaftDialogHandler handler, PointLoadInput inputSource, PlotModel plot,
				double xAxisMax, double yAxisMax, double shaftLength)
			{
				_inputSource = inputSource;
				_plot = plot;
				_handler = handler;
				_height = yAxisMax / 2;
				_shaftLength = shaftLength;
				_xAxisMax = xAxisMax;
				_loadType = inputSource.InputType;
				_type = StrengthInputType.Loads;

				HorizontalScale = xAxisMax / 100;
				VerticalScale = 4 * _height / 100;

				CreateSingleArrow(inputSource);
			}
			
			public LoadIllustrationOnScheme(ShaftDialogHandler handler, SupportInput inputSource, PlotModel plot,	
				double xAxisMax, double yAxisMax, double shaftLength)
			{
				_inputSource = inputSource;
				_plot = plot;
				_handler = handler;
				_height = yAxisMax/ 2;	
				_shaftLength = shaftLength;
				_xAxisMax = xAxisMax;
				_type = StrengthInputType.Supports;
				
				HorizontalScale = xAxisMax / 100;
				VerticalScale = 4 * _height / 100 ;

				CreateSupportIllustration(inputSource);
			}
			#endregion ctors

			/// <summary>
			/// Builds an arrow with its head at end and hooks it to the drag handlers. Every
			/// factory here does the same, so any shape in the group can be grabbed.
			/// </summary>
			private ArrowAnnotation CreateArrow(DataPoint start, DataPoint end, OxyColor color)
			{
				ArrowAnnotation ellipse = new ArrowAnnotation
				{
					StartPoint = start, EndPoint = end, Color = color, HeadWidth = this.Width
				};
				ellipse.MouseDown += MouseDownEvent;
				ellipse.MouseUp += MouseUpEvent;
				ellipse.MouseMove += MouseMoveEvent;

				return ellipse;
			}
			/// <summary>
			/// Lines default to thickness 3; some callers override it after creation.
			/// </summary>
			private PolylineAnnotation CreateLine(OxyColor color, params DataPoint[] points)
			{
				PolylineAnnotation line = new PolylineAnnotation();
				line.Points.AddRange(points);
				line.Color = color;
				line.MouseDown += MouseDownEvent;
				line.MouseUp += MouseUpEvent;
				line.MouseMove += MouseMoveEvent;
				line.LineStyle = LineStyle.Solid;
				line.StrokeThickness = 3;

				return line;
			}
			private EllipseAnnotation CreateElipse(double centerX, double centerY, double width, double height, OxyColor color)
			{
				EllipseAnnotation ellipse = new EllipseAnnotation
				{
					X = centerX, Y = centerY, Width = width, Height = height, Fill = color
				};
				ellipse.MouseDown += MouseDownEvent;
				ellipse.MouseUp += MouseUpEvent;
				ellipse.MouseMove += MouseMoveEvent;

				return ellipse;
			}
			#region creation meat
				private void CreateArrows(ContinuiousLoadInput cLoad)
				{
					// Gives +1 or -1 from the sign of the nominal value, with zero counted as
					// positive.
					var isPositive = (double)(DoubleUnitParameter)cLoad.NominalLoadValue >= 0 ? 1 : -1;
					
					double lenght = 2 * Width * HorizontalScale; 
					// Worked example: xAxisMax 200 gives HorizontalScale 2 and spacing 10. A
					// 45-long load gives Math.Round(4.5) = 4 (rounding to even), so step = 45/5 =
					// 9 and interior arrows sit at start+9, +18, +27 and +36.
					int number = (int) System.Math.Round((double)(DoubleUnitParameter)cLoad.Length / lenght);
					double step = (double)(DoubleUnitParameter)cLoad.Length / (number + 1);
					double height = isPositive * _height;
					_staticColor = (double)(DoubleUnitParameter)cLoad.NominalLoadValue >= 0 ? OxyColors.Blue : OxyColors.Red;

					// Corners of the area the load covers. The edge arrows run from the height
					// line down to the axis at the start and end coordinates.
					DataPoint lefttdwnc = new DataPoint((double)(DoubleUnitParameter)cLoad.StartCoordinate, 0);
					DataPoint leftupc = new DataPoint((double)(DoubleUnitParameter)cLoad.StartCoordinate, height);
					DataPoint riupc = new DataPoint((double)(DoubleUnitParameter)cLoad.EndCoordinate, height);
					DataPoint ritdwnc = new DataPoint((double)(DoubleUnitParameter)cLoad.EndCoordinate, 0);

					ArrowAnnotation leftArrow = CreateArrow(leftupc, lefttdwnc, _staticColor);
					ArrowAnnotation rightArrow = CreateArrow(riupc, ritdwnc, _staticColor);
					// With number zero the load is drawn with only the two edge arrows and the top
					// line.
					if (number != 0)
					{
						InteriorRadialContinuousArrows(cLoad, _staticColor, height, step, number);
					}
					
					DataPoint upLeftc = new DataPoint((double)(DoubleUnitParameter)cLoad.StartCoordinate, height);
					DataPoint upRightc = new DataPoint((double)(DoubleUnitParameter)cLoad.EndCoordinate, height);
					PolylineAnnotation line = CreateLine(_staticColor, upLeftc, upRightc);
					line.StrokeThickness = 2;
					Lines.Add(line);

					Arrows.Add(leftArrow);
					Arrows.Add(rightArrow);
				}

				private void CreateSupportIllustration(SupportInput sprt)
				{
					_staticColor = OxyColor.FromAColor(105, OxyColors.Red);
					// tan(pi/4) is 1, so before scaling the triangle is as wide as it is high.
					double h = 7, w = h * System.Math.Tan(System.Math.PI / 4), offsetFix = 4;
					h *= VerticalScale;
					w *= HorizontalScale;

					//for fixed support 
					int number = 4;	
					double rectWidth = w / number;

					DataPoint nodePoint = new DataPoint((double)sprt.AbsoluteCoordinate, 0);
					DataPoint leftTweakPoint = new DataPoint((double)sprt.AbsoluteCoordinate - w / 2, -h);
					DataPoint rightTweakPoint = new DataPoint((double)sprt.AbsoluteCoordinate + w / 2, -h);
					DataPoint finalPoint = new DataPoint((double)sprt.AbsoluteCoordinate, 0);

					// Closed triangle from the node on the axis down to both base corners and back
					// to the node; bevel joins cut the corners off rather than mitring them.
					PolylineAnnotation tweak = CreateLine(_staticColor, nodePoint, leftTweakPoint, rightTweakPoint, finalPoint);
					tweak.LineJoin = LineJoin.Bevel;
					Lines.Add(tweak);

					//static line for movable support
					if (sprt.Type == SupportType.Movable)
					{
						// Movable support adds a ground line a further 4 vertical units below the
						// triangle base. Support types other than movable and fixed get only the
						// triangle.
						DataPoint leftc = new DataPoint((double)sprt.AbsoluteCoordinate - w / 2, -h - offsetFix * VerticalScale);
						DataPoint rightc = new DataPoint((double)sprt.AbsoluteCoordinate + w / 2, -h - offsetFix * VerticalScale);
						PolylineAnnotation line1 = CreateLine(_staticColor, leftc, rightc);
						Lines.Add(line1);
					}
					else if (sprt.Type == SupportType.Fixed)
					{
						// Fixed support adds four diagonal hatch strokes. Each runs from the lower
						// level at -h-offset up to the triangle base at -h, ending one quarter of
						// the base width to the right.
						double rectVertocity = -h - offsetFix * VerticalScale;
						double leftStart = (double) sprt.AbsoluteCoordinate - w / 2;

						double rightStart = leftStart + rectWidth;
						double rightVertocity = -h;
						for (int i = 0; i < number; i++)
						{
							DataPoint upLeft = new DataPoint(leftStart + rectWidth * i, rectVertocity);
							DataPoint upRight = new DataPoint(rightStart + rectWidth * i, rightVertocity);
							PolylineAnnotation line1 = CreateLine(_staticColor, upLeft, upRight);
							line1.StrokeThickness = 2;
							Lines.Add(line1);
						}
					}
				}
				
				private void InteriorRadialContinuousArrows(ContinuiousLoadInput cLoad, OxyColor color, 
					double height, double step, int number)
				{
					// Places arrows at i = 1..number, which skips the start and end points already
					// drawn as edge arrows.
					for (int i = 1; i < number + 1; i++)
					{
						double start = (double)(DoubleUnitParameter)cLoad.StartCoordinate + step * i;
						DataPoint up = new DataPoint(start, height);
						DataPoint down = new DataPoint(start, 0);
						ArrowAnnotation arrow = CreateArrow(up, down, color);
						if (arrow!=null)
							Arrows.Add(arrow);
					}
				}
				private void CreateSingleArrow(PointLoadInput pLoad)
				{
					if (pLoad == null)
						return;

					_staticColor = pLoad.NominalLoadValue.Value >= 0 ? OxyColors.Blue : OxyColors.Red;
					int isPositive = pLoad.NominalLoadValue.Value >= 0 ? 1 : -1;

					// Each case draws one symbol. An unlisted load type returns with nothing
					// drawn, leaving all the annotation lists empty.
					switch (pLoad.Type)
					{
						case LoadTypes.Torque:
						{
							// Torque: two outlined circles on opposite sides of the axis, joined
							// by a vertical line. One holds a filled dot and the other a cross,
							// and the load sign swaps which side holds which.
							double middle = 5, r = middle / 2, verticalScaled = 4, horizontalScaled = 2;
							double width = middle, height = middle * 2;
							verticalScaled *= VerticalScale;
							height *= VerticalScale;
							horizontalScaled *= HorizontalScale;
							width *= HorizontalScale;

							// vert adds the unscaled radius to _height, which puts the circle
							// centres just beyond the force-arrow height.
							var vert = _height + r;
							EllipseAnnotation axle = CreateElipse((double)_inputSource.AbsoluteCoordinate,
								isPositive * (vert), horizontalScaled, verticalScaled, OxyColors.Black);
							EllipseAnnotation upper = CreateElipse((double)_inputSource.AbsoluteCoordinate,
								-isPositive * (vert), width, height, OxyColors.Transparent);
							upper.Stroke = _staticColor;
							upper.StrokeThickness = 2;
							EllipseAnnotation lower = CreateElipse((double)_inputSource.AbsoluteCoordinate,
								isPositive * (vert), width, height, OxyColors.Transparent);
							lower.Stroke = _staticColor;
							lower.StrokeThickness = 2;

							// Half-extents of the cross. The two black lines below run corner to
							// corner through the circle centre at -isPositive*vert.
							double upTweakH = r * System.Math.Cos(System.Math.PI / 4) * HorizontalScale;
							double upTweakV = 2 * r * System.Math.Sin(System.Math.PI / 4) * VerticalScale;
							DataPoint up = new DataPoint((double)_inputSource.AbsoluteCoordinate + upTweakH,
								-isPositive * (vert + upTweakV));
							DataPoint down = new DataPoint((double)_inputSource.AbsoluteCoordinate - upTweakH,
								-isPositive * (vert - upTweakV));
							PolylineAnnotation lineUp = CreateLine(OxyColors.Black, up, down);

							DataPoint up1 = new DataPoint((double)_inputSource.AbsoluteCoordinate - upTweakH,
								-isPositive * (vert + upTweakV));
							DataPoint down1 = new DataPoint((double)_inputSource.AbsoluteCoordinate + upTweakH,
								-isPositive * (vert - upTweakV));
							PolylineAnnotation lineDown = CreateLine(OxyColors.Black, up1, down1);

							// Joins the inner edges of the two circles, since height/2 is each
							// circle's half height. This line does not depend on the sign.
							DataPoint up2 = new DataPoint((double)_inputSource.AbsoluteCoordinate, -(vert - height / 2));
							DataPoint down2 = new DataPoint((double)_inputSource.AbsoluteCoordinate, (vert - height / 2));
							PolylineAnnotation lineMiddle = CreateLine(_staticColor, up2, down2);

							Elipses.Add(lower);
							Elipses.Add(axle);
							Elipses.Add(upper);
							Lines.Add(lineUp);
							Lines.Add(lineDown);
							Lines.Add(lineMiddle);
							break;
						}
						case LoadTypes.RadialForce:

							// Radial force: a vertical arrow from the height line to the shaft
							// axis, with its head on the axis. A negative value draws it from
							// below.
							DataPoint vertDown = new DataPoint((double) pLoad.AbsoluteCoordinate, 0);
							DataPoint vertUp = new DataPoint((double) pLoad.AbsoluteCoordinate,
								isPositive * _height);
							ArrowAnnotation vertArr = CreateArrow(vertUp, vertDown, _staticColor);
							vertArr.StrokeThickness = 3;

							Arrows.Add(vertArr);
							break;
						case LoadTypes.AxialForce:

							// Axial force: a horizontal arrow 15 horizontal units long ending at
							// the application point. It points right for a positive value and left
							// for a negative one.
							double len = 15;
							len *= HorizontalScale;
							DataPoint left = new DataPoint((double)pLoad.AbsoluteCoordinate -  isPositive * len, 0);
							DataPoint right = new DataPoint((double)pLoad.AbsoluteCoordinate, 0);
							ArrowAnnotation horAr = CreateArrow(left, right, _staticColor);
							horAr.StrokeThickness = 3;
							Arrows.Add(horAr);
							break;
						case LoadTypes.Moment:

							// Moment: a vertical line through the point, with 10-unit arrows at
							// both ends pointing in opposite directions. A negative value swaps
							// the top and bottom ends, which reverses both arrows.
							double width1 = 10;
							width1 *= HorizontalScale;
							double height1 = isPositive * _height;

							DataPoint upDown = new DataPoint((double)pLoad.AbsoluteCoordinate, height1);
							DataPoint downDown = new DataPoint((double)pLoad.AbsoluteCoordinate, -height1);
							PolylineAnnotation line1 = CreateLine(_staticColor, upDown, downDown);

							DataPoint upUp = new DataPoint((double)pLoad.AbsoluteCoordinate, height1);
							DataPoint upLeft = new DataPoint((double)pLoad.AbsoluteCoordinate - width1, height1);
							ArrowAnnotation downArr = CreateArrow(upUp, upLeft, _staticColor);

							DataPoint downUp = new DataPoint((double)pLoad.AbsoluteCoordinate, -height1);
							DataPoint downRight = new DataPoint((double)pLoad.AbsoluteCoordinate + width1, -height1);
							ArrowAnnotation upArr = CreateArrow(downUp, downRight, _staticColor);

							Arrows.Add(downArr);
							Lines.Add(line1);
							Arrows.Add(upArr);
							break;
						default:
							return;
					}
				}
			#endregion creation
		#endregion KeyMethods

		#region OutwardMethod
			//main method
			internal List<Annotation> GetAnnotations()
			{
				// Collects the shapes in the order arrows, lines, ellipses, polygons. The result
				// holds the same annotation objects, so later moves and recolouring in this class
				// act on them.
				List<Annotation> result = new List<Annotation>();
				result.AddRange(Arrows);
				result.AddRange(Lines);
				result.AddRange(Elipses);
				result.AddRange(Polygons);

				return result;
			}

			private void MoveWholeElement(double deltaX, double deltaY)
			{
				// Skips a move that is zero on both axes within the Utils tolerance.
				if (Utils.DoublesAreEqual(deltaX, 0) && Utils.DoublesAreEqual(deltaY, 0))
					return;

				Lines.ForEach(it => Move(it.Points, deltaX, deltaY));
				Polygons.ForEach(it => Move(it.Points, deltaX, deltaY));
				Arrows.ForEach(it =>
				{
					it.StartPoint = Move(it.StartPoint, deltaX, deltaY);
					it.EndPoint = Move(it.EndPoint, deltaX, deltaY);
				});
				// Ellipses shift only in X; the single caller passes a dy of 0.
				Elipses.ForEach(it =>
				{
					it.X += deltaX;
				});
			}

			private void ChangeColourByClick(bool isClicked)
			{
				// Transparent fills are kept, so the torque circles stay hollow. Every other
				// stroke and fill, including the black dot and cross, takes the chosen colour, so
				// after release those shapes carry _staticColor.
				OxyColor color = isClicked ? _clickedColour : _staticColor;
				Lines.ForEach(it =>
				{
					it.Color = color;
				});
				Arrows.ForEach(it =>
				{
					it.Color = color;
				});
				Elipses.ForEach(it =>
				{
					if (it.Fill != OxyColors.Transparent)
						it.Fill = color;
					it.Stroke = color;
				});
				Polygons.ForEach(it =>
				{
					if (it.Fill != OxyColors.Transparent)
						it.Fill = color;
					it.Stroke = color;
				});
			}

			private void MouseDownEvent(object sender, OxyMouseDownEventArgs arg)
			{
				// Externally provided elements ignore all mouse input, so they cannot be selected
				// or dragged here.
				if (_inputSource.IsExternalyProvided)
					return;

				//reload data
				ShaftStrengthInput strength = _handler.Input.Strength;
				// True when the window currently shows the other category (loads versus supports)
				// from this element. It is written to the window even for non-left buttons.
				bool reloadList = strength.CurrentType == StrengthInputType.Loads && _isSupport ||
								  strength.CurrentType == StrengthInputType.Supports && !_isSupport;
				var window = _handler.strengthWindow;
				ShaftStrengthInput str = _handler.Input.Strength;
				_handler.strengthWindow.ReloadList = reloadList;


				if (arg.ChangedButton != OxyMouseButton.Left)
					return;
				if (sender is TextualAnnotation annotaion)
					lastPoint = annotaion.InverseTransform(arg.Position);

				ChangeColourByClick(true);
				// Switches the window's category to this element's and passes the click to the
				// handler by Id. The selected element is read only after that.
				_handler.Shaft.Input.Strength.CurrentType = _type;
				_handler.ClickToAnnotation(Id);
				StrengthInputElement selInput = str.SelectedElement;
				
				// Refreshes the window in this order: data input panel, input values, list, type
				// selector, then the load type frame for the selection.
				window.DataInputChange(_handler);

				//input
				window.DataInput.UpdateData(_handler);
				
				//list
				window.LoadList(_handler);

				window.InputTypeSelect.UpdateData(_type, false);
				_handler.strengthWindow.UpdateLoadTypeSelectionFrame(selInput);

				// false redraws without updating data. Marking the event handled keeps OxyPlot
				// from treating the press as a plot action and routes the following move and up
				// events to this annotation.
				_plot.InvalidatePlot(false);
				arg.Handled = true;
			}

			private void MouseMoveEvent(object sender, OxyMouseEventArgs arg)
			{
				if (_inputSource.IsExternalyProvided)
					return;

				// Converts the cursor to data coordinates through whichever annotation raised the
				// event; any other sender leaves it at (0, 0).
				DataPoint current = default;
				if (sender is ArrowAnnotation arrow)
				{
					current = arrow.InverseTransform(arg.Position);
				}
				else if (sender is PolygonAnnotation polygon)
				{
					current = polygon.InverseTransform(arg.Position);
				}
				else if (sender is EllipseAnnotation eli)
				{
					current = eli.InverseTransform(arg.Position);
				}
				else if (sender is PolylineAnnotation polline)
				{
					current = polline.InverseTransform(arg.Position);
				}

 				double deltaX = current.X - lastPoint.X;
				lastPoint = current;

				// The input element clamps the delta against the shaft length. The clamped value
				// then moves the element, divided by 1000 (12.5 plot units becomes 0.0125), and
				// also moves the shapes.
				deltaX = _inputSource.CheckLimitsOfMovement(deltaX, _shaftLength);
				_inputSource.MoveAnnotaionAlongAxis(deltaX / 1000);

				_handler.strengthWindow.DataInput.UpdateData(_handler);
				// Moving can change the element's list position, so every row between the previous
				// and the new index is refreshed. Going from index 5 to 2 updates rows 2, 3, 4 and
				// 5.
				int endIndex = _inputSource.Index;
				FindIndices(_startIndex, endIndex).Select(it => _handler.Input.Strength.HandledList.FullList[it])
					.ToList().ForEach(it=> _handler.strengthWindow.UpdateListRowData(it));
				

				if (endIndex != _startIndex)
					_handler.strengthWindow.SetSelectedIndex(endIndex);

				MoveWholeElement(deltaX, 0);

				_startIndex = endIndex;
				// true asks OxyPlot to update data as well as redraw.
				_plot.InvalidatePlot(true);
				arg.Handled = true;

			}

			private void MouseUpEvent(object sender, OxyMouseEventArgs arg)
			{
				if (_inputSource.IsExternalyProvided)
					return;

				// Restores the resting colour and flags the loads and supports as changed, so the
				// results are recomputed when the window reloads.
				ChangeColourByClick(false);
				_handler.UpdateEpureResults = true;
				_handler.Input.StrengthCalculation.IsLoadsOrSupportChanged = true;
				_handler.strengthWindow.UpdateLoadTypeSelect(_handler);
				_handler.LoadStrengthWindow();
				
			}
		#endregion OutwardMethod

		#region Utils
			/// <summary>
			/// Returns the inclusive range between start and end in either order, dropping
			/// negatives; start -1 and end 1 give [0, 1]. Equal ends return that single index
			/// unfiltered.
			/// </summary>
			private List<int> FindIndices(int start, int end)
			{
				if (start == end)
				{
					return new List<int> {start};
				}
				
				List<int> segment = new List<int>();
				if (start > end)
				{
					for (int i = end; i < start + 1; i++)
					{
						segment.Add(i);
					}
				}
				
				if (start < end)
				{
					for (int i = start; i < end + 1; i++)
					{
						segment.Add(i);
					}
				}

				return segment.Where(it => it >= 0).Distinct().ToList();
			}

			//technical methods
			#region ColorSet
				internal void SetAsSelected()
				{
					// Paints the group translucent green (alpha 150), with the same rule for
					// transparent fills. ChangeColourByClick overwrites this on the next press or
					// release.
					Lines.ForEach(it => it.Color = _selectedColor);
					Arrows.ForEach(it => it.Color = _selectedColor);
					Elipses.ForEach(it =>
					{
						if (it.Fill != OxyColors.Transparent)
							it.Fill = _selectedColor;
						it.Stroke = _selectedColor;
					});
					Polygons.ForEach(it =>
					{
						if (it.Fill != OxyColors.Transparent)
							it.Fill = _selectedColor;
						it.Stroke = _selectedColor;
					});
				}

				internal static void Move(List<DataPoint> points, double dx, double dy)
				{
					// Rebuilds the list in place from a copy, which keeps the annotation's own
					// Points list object. Because DataPoint is immutable, each point is replaced
					// rather than edited.
					var old = new List<DataPoint>(points);
					points.Clear();
					
					foreach (var item in old)
					{
						points.Add(Move(item, dx, dy));
					}
				}

				/// <summary>
				/// Returns a new point offset by dx and dy.
				/// </summary>
				internal static DataPoint Move(DataPoint point, double dx, double dy)
				{
					return new DataPoint(point.X + dx, point.Y + dy);
				}
			#endregion
		#endregion Utils
	}
}
