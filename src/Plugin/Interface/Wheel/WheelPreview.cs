/*
 * Holds the helpers and data types behind the wheel positioning preview. LineSlotInRow first calls
 * GetSlotLeftSectionPreviewType to classify a slot's section points, then adds the accepted points
 * to the plot series at index entityIndexInPreview + currentSlotInRow. LineSlotInRow reports back
 * through isValid on the args it receives by ref. ShouldAllowPreview allows a preview only for a
 * bevel gear pair found through the leading binding. The remaining classes hold the colours,
 * points and flags for preview entities, contours, marker points and polylines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Interop;
using TFlex.Drawing;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Wheel;

namespace TFlex.Gears.Plugin.Interface.Wheel
{
	internal partial class WheelPositioningPreviewDialog
	{
		/// <summary>
		/// Builds a new list and leaves the input untouched, moving each point by the offsets; for
		/// example, (1, 2) shifted by (3, -1) becomes (4, 1), and an empty input gives an empty
		/// list.
		/// </summary>
		internal static List<OxyPlot.DataPoint> Shift(List<OxyPlot.DataPoint> input, double xOffset, double yOffset)
		{
			List<OxyPlot.DataPoint> output = new List<OxyPlot.DataPoint>();

			for (int i = 0; i < input.Count; i++)
			{
				output.Add(new OxyPlot.DataPoint(input.ElementAt(i).X + xOffset, input.ElementAt(i).Y + yOffset));
			}

			return output;
		}

		/// <summary>
		/// For a Full section, every point is drawn as it is. For a Partial section, points above
		/// GateValue keep their Y, and points between -GateValue and GateValue are drawn with Y
		/// forced to 0; for example, a point at Y = -GateValue/2 lands on the axis. Points at or
		/// below -GateValue are dropped.
		/// </summary>
		private void LineSlotInRow(List<Point2D> list, int currentSlotInRow, ref LineSlotInRowArgs a)
		{
            SlotLeftSectionPreviewType type = GetSlotLeftSectionPreviewType(list);
            if (type == SlotLeftSectionPreviewType.None) return;

            for (int i = 0; i < list.Count; i++)
            {
                if (type == SlotLeftSectionPreviewType.Full)
                {
                    a.isValid = true;
                    // The series index is range-checked, so a point with no matching series is not
                    // drawn, although isValid has already been set.
                    if (Utils.InRange(a.entityIndexInPreview + currentSlotInRow, 0, a.plotGraphicsControl.Series.Count))
                        a.plotGraphicsControl.Series[a.entityIndexInPreview + currentSlotInRow].Points.Add(new TFlex.Drawing.Point(list[i].X, list[i].Y));
                    continue;
                }

                if (list[i].Y > CommonData.GateValue)
                {
                    a.isValid = true;
                    if (Utils.InRange(a.entityIndexInPreview + currentSlotInRow, 0, a.plotGraphicsControl.Series.Count))
                        a.plotGraphicsControl.Series[a.entityIndexInPreview + currentSlotInRow].Points.Add(new TFlex.Drawing.Point(list[i].X, list[i].Y));
                    continue;
                }

                if (list[i].Y > -CommonData.GateValue)
                {
                    a.isValid = true;
                    if (Utils.InRange(a.entityIndexInPreview + currentSlotInRow, 0, a.plotGraphicsControl.Series.Count))
                        a.plotGraphicsControl.Series[a.entityIndexInPreview + currentSlotInRow].Points.Add(new TFlex.Drawing.Point(list[i].X, 0));
                }
            }
        }

        /// <summary>
        /// Sorts on the sign of Y: no negative Y gives Full, no positive Y gives None, and a mix
        /// gives Partial. For example, Y values {0, 0} give Full, because that test comes first;
        /// {0, -2} gives None; {1, -1} gives Partial. A null or empty list gives None.
        /// </summary>
        internal static SlotLeftSectionPreviewType GetSlotLeftSectionPreviewType(List<Point2D> list)
        {
            if (list == null || list.Count == 0) return SlotLeftSectionPreviewType.None;

            bool shouldPlotNone = true;
            bool shouldPlotFull = true;

            foreach (Point2D point in list)
            {
                if (point.Y < 0) shouldPlotNone = false;
                if (point.Y > 0) shouldPlotFull = false;
            }

            if (shouldPlotNone)
            {
                return SlotLeftSectionPreviewType.Full;
            }
            else if (shouldPlotFull)
            {
                return SlotLeftSectionPreviewType.None;
            }
            else
            {
                return SlotLeftSectionPreviewType.Partial;
            }
        }

        /// <summary>
        /// Returns true only when a leading binding exists and the document object with its
        /// ObjectId is an ExternalOperation whose ConstObject is a BevelGearPair. Any other object
        /// type fails the as-cast and yields false.
        /// </summary>
        private static bool ShouldAllowPreview(ref PlotDataPreviewGenerationArgs a)
        {
            WheelBinding binding = a.handler.Wheel.Input.Model.BindingMaster.LeadingBinding;

            if (binding != null)
            {
                TFlex.Model.Model3D.ExternalOperation op = a.handler.Document.GetObjectById(binding.ObjectId) as TFlex.Model.Model3D.ExternalOperation;

                if (op != null && op.ConstObject is BevelGearPair)
                {
                    return true;
                }
            }

            return false;
        }

		/// <summary>
		/// Passed by ref, so the callee works on the caller's copy of the struct.
		/// </summary>
		struct PlotDataPreviewGenerationArgs
		{
			public WheelDialogHandler handler;
		}
		/// <summary>
		/// Passed by ref into LineSlotInRow, so the isValid it sets is visible to the caller
		/// afterwards.
		/// </summary>
		struct LineSlotInRowArgs
		{
			public WheelTypeModelData data;
			public int currentSlot;
			public double slotRadius;
			public bool isWheelTopHalfUsedOnly;
			public WheelPositioningPreviewDialog ewr;
			public int slotRowIndex;
			/// <summary>
			/// LineSlotInRow only ever sets this to true and never clears it, so the caller must
			/// reset it before reuse.
			/// </summary>
			public bool isValid;
			public int entityIndexInPreview;
            public PlotGraphicsControl plotGraphicsControl;
		}
	}

	internal class PreviewEntityData
	{
		private List<PreviewEntityDataElement> _previewEntityDataElements = new List<PreviewEntityDataElement>();
		internal List<PreviewEntityDataElement> PreviewEntityDataElements { get { return _previewEntityDataElements; } set { _previewEntityDataElements = value; } }
		internal WheelEntity WheelEntity { get; set; }
		internal bool IsPlacedCorrectly { get; set; }
		internal int EntityIndex { get; set; }
	}

	internal class PreviewEntityDataElement
	{
		internal int EntityContourIndex { get; set; }
		internal PreviewImagePart PreviewImagePart { get; set; }
		internal WheelEntityView View { get; set; }
		internal bool IsSelected { get; set; }
		/// <summary>
		/// Elements start visible unless they are hidden explicitly.
		/// </summary>
		internal bool IsVisible { get; set; } = true;
	}

	internal class EntityContour
	{
		private OxyPlot.OxyColor _color = CommonData.UnselectedColor;
		private OxyPlot.OxyColor _fillColor = CommonData.UnselectedColor;
		private List<Point> _points = new List<Point>();
		internal OxyPlot.OxyColor Color { get { return _color; } set { _color = value; } }
		internal OxyPlot.OxyColor FillColor { get { return _fillColor; } set { _fillColor = value; } }
		internal List<Point> Points { get { return _points; } set { _points = value; } }

		/// <summary>
		/// Получить минимальную координату x
		/// </summary>
		public double GetMinX()
		{
			// Tracks the smallest X despite the variable's name, starting from Double.MaxValue.
			// The flag separates an empty list, which returns 0.0, from a real minimum; for
			// example, X values {3, -2, 5} give -2.
			double maxX = Double.MaxValue;
			bool maxXSelected = false;
			foreach (Point point in Points)
			{
				if (point.X < maxX)
				{
					maxXSelected = true;
					maxX = point.X;
				}
			}
			if (maxXSelected)
				return maxX;
			return 0.0;
		}
		/// <summary>
		/// Получить максимальную координату x
		/// </summary>
		public double GetMaxX()
		{
			// Starts from Double.MinValue and keeps the largest X; for example, {3, -2, 5} gives
			// 5, and an empty list gives 0.0 rather than the sentinel.
			double maxX = Double.MinValue;
			bool maxXSelected = false;
			foreach (Point point in Points)
			{
				if (point.X > maxX)
				{
					maxXSelected = true;
					maxX = point.X;
				}
			}
			if (maxXSelected)
				return maxX;
			return 0.0;
		}
		/// <summary>
		/// Получить максимальную координату y
		/// </summary>
		public double GetMaxY()
		{
			// Same scan as GetMaxX but on Y, with no caching, so each call walks the whole Points
			// list.
			double maxY = Double.MinValue;
			bool maxYSelected = false;
			foreach (Point point in Points)
			{
				if (point.Y > maxY)
				{
					maxYSelected = true;
					maxY = point.Y;
				}
			}
			if (maxYSelected)
				return maxY;
			return 0.0;
		}
	}

	internal class SpecificPoint
	{
		/// <summary>
		/// New marker points take the origin-point colour until the colour is set.
		/// </summary>
		OxyPlot.OxyColor _color = CommonData.OriginPointColor;
		Point _point;
		internal OxyPlot.OxyColor Color { get { return _color; } set { _color = value; } }
		internal Point Point { get { return _point; } set { _point = value; } }
	}

	internal class GraphicsPolyLine
	{
		private OxyPlot.OxyColor _color = CommonData.UnselectedColor;
		private List<Point> _points = new List<Point>();
		internal OxyPlot.OxyColor Color { get { return _color; } set { _color = value; } }
		internal List<Point> Points { get { return _points; } set { _points = value; } }
		/// <summary>
		/// Defaults to false, so a new polyline is not shown until it is enabled.
		/// </summary>
		internal bool IsShown { get; set; }
	}
}
