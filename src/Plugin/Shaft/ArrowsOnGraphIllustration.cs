/*
 * Builds one vertical OxyPlot arrow that marks the jump of a shaft diagram at a given axial
 * coordinate. GetAnnotation reads the diagram value just before and just after that coordinate
 * through GetValueOnGraph1. That method uses GetNearIndex to find the bracketing sample indices in
 * the calculator's prepared coordinates, then picks the series by diagram type and plane. Both
 * values are converted from calculation units to display units, and their difference sets the
 * arrow's colour and label.
 */
namespace TFlex.Gears.Plugin.Shaft
{
	using GeneralUtils;
	using global::OxyPlot;
	using global::OxyPlot.Annotations;
	using System;
	using TFlex.Model.Units;

	internal class ArrowsOnGraphIllustration
	{
		private ShaftStrengthCalculator _calculator;

		private EpureTypeResult _epure;

		private StrengthResultPlane _plane;
		private ResultDisplayUnits _units;

		private double _value;

		/// <summary>
		/// Reads _value, so it gives the right colour only after GetAnnotation has stored the
		/// difference.
		/// </summary>
		private OxyColor StaticColor => SelectColor(_value, IsSupport);

		private bool IsSupport;
		private DoubleUnitParameter Coordinate { get; }

		internal enum DisplayOption
		{
			RadialSupports,
			AxialSupports,
			PontedForces,
			AxialForces,
			BendingMoment,
			Torsion
		}

		private double precision = 0.0000001;

		public ArrowsOnGraphIllustration(DoubleUnitParameter coordinate, EpureTypeResult epure, StrengthResultPlane plane, ShaftStrengthCalculator calculator, ResultDisplayUnits units, bool isSupport)
		{
			this.Coordinate = coordinate;
			this._calculator = calculator;
			this._units = units;
			this._epure = epure;
			this._plane = plane;
			IsSupport = isSupport;
		}

		/// <summary>
		/// Returns null when both sides are equal under DoublesAreEqual, so callers must allow for
		/// a missing arrow.
		/// </summary>
		internal ArrowAnnotation GetAnnotation()
		{
			double StartPointValueToDisplay = this.GetValueOnGraph1(true);
			double EndPointValueToDisplay = this.GetValueOnGraph1(false);
			string Unit = SelectUnitOnGraph(_epure).ShortName;
			double CoordinateToDisplay = TFlex.Model.Units.Unit.Convert(Coordinate.Unit, _units.Length, Coordinate.Value);

			DataPoint Start = new DataPoint(CoordinateToDisplay, StartPointValueToDisplay);
			DataPoint End = new DataPoint(CoordinateToDisplay, EndPointValueToDisplay);

			// Stored before the initializer below because StaticColor reads it; for example, 120
			// before and 80 after gives -40.
			_value = EndPointValueToDisplay - StartPointValueToDisplay;

			if (_value.DoublesAreEqual(0d))
			{
				return null;
			}

			// The label goes 8 mm to the left of the arrow once the coordinate is past 16 mm, and
			// otherwise 8 mm to the right, all in display length units, so for non-negative
			// coordinates its x never falls below 8 mm.
			double shiftX = CoordinateToDisplay > TFlex.Model.Units.Unit.Convert(StandardUnits.Length.Millimeter, _units.Length, 16d)
			  ? CoordinateToDisplay - TFlex.Model.Units.Unit.Convert(StandardUnits.Length.Millimeter, _units.Length, 8d)
			  : CoordinateToDisplay + TFlex.Model.Units.Unit.Convert(StandardUnits.Length.Millimeter, _units.Length, 8d);

			// Supports are labelled with the jump itself and loads with its negation, so -40 reads
			// -40 on a support and 40 on a load; the label sits halfway along the arrow and is
			// rotated to run with it.
			ArrowAnnotation Arrow = new ArrowAnnotation
			{
				StartPoint = Start,
				EndPoint = End,
				Color = StaticColor,
				HeadWidth = 3,
				LineJoin = LineJoin.Bevel,
				TextVerticalAlignment = VerticalAlignment.Middle,
				TextHorizontalAlignment = HorizontalAlignment.Center,
				TextPosition = new DataPoint(shiftX, (0.5 * (EndPointValueToDisplay + StartPointValueToDisplay))),
				TextRotation = -90,
				Text = IsSupport ? $"{Math.Round(_value, 3)} {Unit}" : $"{Math.Round(-_value, 3)} {Unit}",
				TextColor = OxyColors.Black,
				FontSize = 12,
				FontWeight = 700
			};
			return Arrow;
		}

		/// <summary>
		/// Maps the diagram type to the user's display unit: forces for shear, tension and any
		/// other type, moments for bending and torque.
		/// </summary>
		private Unit SelectUnitOnGraph(EpureTypeResult epure)
		{
			switch (epure)
			{
				case EpureTypeResult.ShearForce:
				case EpureTypeResult.TensionForce:
					return _units.Forces;

				case EpureTypeResult.BendingMoment:
				case EpureTypeResult.Torque:
					return _units.Moments;

				default:
					return _units.Forces;
			}
		}

		/// <summary>
		/// Gives the same mapping as SelectUnitOnGraph, but to the units the calculator stores
		/// results in, and serves as the source unit of each conversion.
		/// </summary>
		private Unit SelectUnitOnCalculation(EpureTypeResult epure)
		{
			switch (epure)
			{
				case EpureTypeResult.ShearForce:
				case EpureTypeResult.TensionForce:
					return ShaftUnitsConverter.PointForce;

				case EpureTypeResult.BendingMoment:
				case EpureTypeResult.Torque:
					return ShaftUnitsConverter.Moment;

				default:
					return ShaftUnitsConverter.PointForce;
			}
		}

		/// <summary>
		/// Left of the first sample and right of the last both give 0, as does an empty or null
		/// coordinate array. Plane is ignored for tension and torque.
		/// </summary>
		private double GetValueOnGraph1(bool isLeft)
		{
			var xCoords = _calculator.PreparedData.Coordinates;
			// The coordinate is compared in metres, so the prepared coordinates must be in metres
			// too.
			int LeftIndex = GetNearIndex((double)Coordinate.In_meter(), xCoords, true);
			int RightIndex = GetNearIndex((double)Coordinate.In_meter(), xCoords, false);

			if ((isLeft && LeftIndex == RightIndex && LeftIndex == 0) || (!isLeft && LeftIndex == RightIndex && LeftIndex == xCoords.Length - 1))
			{
				return 0;
			}
			if (LeftIndex == -1 || RightIndex == -1) return 0;

			int targetIndex = isLeft ? LeftIndex : RightIndex;
			double value = 0;

			switch (_epure)
			{
				case EpureTypeResult.ShearForce:
					switch (_plane)
					{
						case StrengthResultPlane.XY:
							value = _calculator.Epures_XY.ShearForce[targetIndex];
							break;

						case StrengthResultPlane.XZ:
							value = _calculator.Epures_XZ.ShearForce[targetIndex];
							break;

						case StrengthResultPlane.Summed:
							value = _calculator.Radial_Summed.ShearForce[targetIndex];
							break;
					}
					break;

				case EpureTypeResult.BendingMoment:
					switch (_plane)
					{
						case StrengthResultPlane.XY:
							value = _calculator.Epures_XY.BendingMoment[targetIndex];
							break;

						case StrengthResultPlane.XZ:
							value = _calculator.Epures_XZ.BendingMoment[targetIndex];
							break;

						case StrengthResultPlane.Summed:
							value = _calculator.Radial_Summed.BendingMoment[targetIndex];
							break;
					}
					break;

				case EpureTypeResult.TensionForce:
					value = _calculator.AxialEpure.ShearForce[targetIndex];
					break;

				case EpureTypeResult.Torque:
					value = _calculator.TorsionEpure.TorsionForce[targetIndex];
					break;
			}
			var fromUnit = SelectUnitOnCalculation(_epure);
			var unit = SelectUnitOnGraph(_epure);
			value = TFlex.Model.Units.Unit.Convert(fromUnit, unit, value);
			return value;
		}

		/// <summary>
		/// Gives 0 at or before the first sample, the last index at or after the last sample, and
		/// -1 for a null or empty array. Between samples, [0, 1, 2] with 1.5 gives 1 on the left
		/// and 2 on the right. A matching sample is skipped: [0, 0.5, 1] with 0.5 gives 0 and 2.
		/// </summary>
		private int GetNearIndex(double value, double[] arr, bool getLeft)
		{
			int length = arr == null ? 0 : arr.Length;
			if (arr == null || length == 0)
			{
				return -1;
			}

			if (arr[0] >= value)
			{
				return 0;
			}
			if (arr[length - 1] <= value)
			{
				return length - 1;
			}

			for (int i = 0; i < arr.Length - 1; i++)
			{
				int x1 = i, x2 = i + 1;
				double value1 = arr[x1];
				double value2 = arr[x2];
				if (getLeft && value1 == value && x1 != 0)
				{
					return x1 - 1;
				}

				if (!getLeft && value2 == value && x2 != length)
				{
					return x2 + 1;
				}

				if (value1 <= value && value <= value2)
				{
					return getLeft ? x1 : x2;
				}
			}
			return -1;
		}

		private double GetValueOnGraph(bool isLeft)
		{
			var coordinateToHumanUnits = TFlex.Model.Units.Unit.Convert(Coordinate.Unit, ShaftUnitsConverter.Length, (double)Coordinate.Value);
			coordinateToHumanUnits = isLeft ? coordinateToHumanUnits - precision : coordinateToHumanUnits + precision;
			double value = _calculator.GetValuesForGraphIllustration(
				_epure,
				_plane,
				coordinateToHumanUnits
				);
			var fromUnit = SelectUnitOnCalculation(_epure);
			var unit = SelectUnitOnGraph(_epure);
			value = TFlex.Model.Units.Unit.Convert(fromUnit, unit, value);
			return value;
		}

		/// <summary>
		/// Loads are always brown; supports are blue for a non-negative jump and red for a negative
		/// one.
		/// </summary>
		private OxyColor SelectColor(double value, bool isSupport)
		{
			if (!isSupport)
			{
				return OxyColors.Brown;
			}
			return value >= 0 ? OxyColors.Blue : OxyColors.Red;
		}
	}
}
