/*
 * Rebuilds the filled profile of one gear wheel in a fragment. The base class first writes the
 * computed geometry into named constructions. The fragment is then regenerated, and the area on
 * the front workplane page is emptied, or created with a color. The outlines that are parents of
 * the gear profile object are read into SortItem endpoint records and chained end to end into one
 * contour of that area. For the gear of an internal pair, a second contour holding the outer
 * circle outline is appended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Drawing;
using TFlex.Gears.Cylindrical;
using TFlex.Gears.GeneralUtils;
using TFlex.Model;
using TFlex.Model.Model2D;
using Utils = TFlex.Gears.GeneralUtils.Utils;
using Contour = TFlex.Model.Model2D.Contour;

namespace TFlex.Gears.Plugin
{
	class Animation2DElementsChanger : Elements2DChanger
	{
		/// <summary>
		/// Alerts are turned off, so the base class's chevron step succeeds when its construction
		/// lines are missing.
		/// </summary>
		public Animation2DElementsChanger(GearPair gearPair, ToothType toothType) : base(gearPair, toothType)
		{
			AlertOnFail = false;
		}

		public override bool SetElements(Document fragmentDocument, GearData gearData)
		{
			// The base result is only returned at the end; the area is rebuilt even when it is
			// false.
			bool result = base.SetElements(fragmentDocument, gearData);

			// Перестроение до изменения замкнутого контура!
			fragmentDocument.Regenerate(new RegenerateOptions
			{
				Full = false,
				UpdateBillOfMaterials = false
			});

			var page = fragmentDocument.GetPages().Where(p => p.Name == Constants.frontWorkplanePageName).FirstOrDefault();
			var area = fragmentDocument.GetAreas().Where(a => a.Page == page).FirstOrDefault();
			if (area != null)
				// Если замкнутый контур в рабочей плоскости найден удаляем все его дочерние объекты
				area.DeleteAllContours();
			else
			{
				// В случае если замкнутый контур в рабочей плоскости не найден - создаём его
				area = new Area(fragmentDocument)
				{
					FillStyle = AreaFillStyle.Color,
					Color = (TFlex.Model.Parameter)(toothType == ToothType.Pinion ? 103 : 127),
					Page = page
				};
			}

			var gearProfile = fragmentDocument.GetObjectByName(Constants.GearProfileName);
			if (gearProfile != null)
			{
				// Takes every parent of the profile that is an Outline; the same sequence is
				// enumerated again below to find the outer circle.
				var parentOutlines = gearProfile.Parents.Where(p => p.Object is Outline).Select(p => p.Object).Cast<Outline>();

				var contour = area.AppendContour();
				GetSortedOutlines(contour, parentOutlines);

				if (type == GeneralUtils.Type.Internal && toothType == ToothType.Gear)
				{
					var outerContour = area.AppendContour();

					// Picks the first outline that has a parent displayed with the outer circle
					// name, or null when none has one.
					var outerCircleOutline = parentOutlines
						.Where(c => c.Parents
							.Where(parent => parent.Object.DisplayName == Constants.outerCircleName)
							.Any())
						.FirstOrDefault();

					var segment = new OutlineContourSegment(outerContour);
					segment.Outline = outerCircleOutline;
					segment.Direction = true;
				}
			}
			return result;
		}

		void GetSortedOutlines(Contour contour, IEnumerable<Outline> items)
		{
			// Outlines whose geometry is neither a polyline nor a circle arc become null and are
			// dropped, so they never reach the contour; if none remain, First throws
			// InvalidOperationException.
			var sortItems = items.Select(i => GetSortItem(i)).Where(i => i != null).ToList();

			var sortItem = sortItems.First();

			List<Tuple<Outline, bool>> result = new List<Tuple<Outline, bool>>();
			Point p = sortItem.Start;

			var cnt = sortItems.Count;

			// Runs one attach pass per item, and a pass that finds nothing touching the current
			// point adds nothing. Example: A runs from (0,0) to (1,0) and B from (1,1) to (1,0),
			// starting at (0,0). A matches by its start and is stored with false, and the point
			// moves to (1,0). B then matches by its end and is stored with true.
			for (int i = 0; i < cnt; i++)
			{
				AttachSegment(sortItems, result, ref p);
			}

			for (int i = 0; i < result.Count; i++)
			{
				var x = result[i].Item1;
				var b = result[i].Item2;
				var segm = new OutlineContourSegment(contour);
				segm.Outline = x;
				segm.Direction = b;
			}
		}

		/// <summary>
		/// Takes the first remaining item whose start or end lies at the current point and records
		/// its outline with false if the start matched or true if the end matched. It then moves
		/// the point to that item's other end and removes it from the pool. Insertion at index 0
		/// leaves the list in reverse order of attachment, so the example above yields B then A.
		/// </summary>
		void AttachSegment(List<SortItem> sourceItems, List<Tuple<Outline, bool>> segments, ref Point firstPoint)
		{
			for (int i = 0; i < sourceItems.Count; i++)
			{
				SortItem item = sourceItems[i];
				if (AreEqual(item.Start, firstPoint))
				{
					firstPoint = item.End;
					segments.Insert(0, new Tuple<Outline, bool>(item.Outline, false));
					sourceItems.RemoveAt(i);
					return;
				}
				if (AreEqual(item.End, firstPoint))
				{
					firstPoint = item.Start;
					segments.Insert(0, new Tuple<Outline, bool>(item.Outline, true));
					sourceItems.RemoveAt(i);
					return;
				}
			}
		}

		/// <summary>
		/// This tolerance is passed to Utils.DoublesAreEqual for X and for Y separately, and both
		/// must pass for two endpoints to count as one point.
		/// </summary>
		const double pointEqualsDx = 0.02;
		bool AreEqual(Point start, Point end)
		{
			return Utils.DoublesAreEqual(start.X, end.X, pointEqualsDx) &&
					Utils.DoublesAreEqual(start.Y, end.Y, pointEqualsDx);
		}

		SortItem GetSortItem(Outline arg)
		{
			// A polyline's endpoints are its first and last vertex, and an arc's come from its
			// start and end coordinates; any other geometry yields null.
			if (arg.Geometry is PolylineGeometry geom)
			{
				Point start = new Drawing.Point(geom.GetX(0), geom.GetY(0));
				Point end = new Drawing.Point(geom.GetX(geom.Count - 1), geom.GetY(geom.Count - 1));

				return new SortItem
				{
					Start = start,
					End = end,
					Outline = arg
				};
			}
			else if (arg.Geometry is CircleArcGeometry circleArc)
			{
				Point start = new Point(circleArc.StartX, circleArc.StartY);
				Point end = new Point(circleArc.EndX, circleArc.EndY);

				return new SortItem
				{
					Start = start,
					End = end,
					Outline = arg
				};

			}
			return null;
		}
	}

	class SortItem
	{
		public Point Start
		{
			get;
			set;
		}

		public Point End
		{
			get;
			set;
		}

		public Outline Outline
		{
			get;
			set;
		}

		public SortItem()
		{
		}
	}
}
