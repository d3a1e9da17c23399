/*
 * Links a drawing projection's leader lines to gear symbol connectors. GetProjectionInfoList pairs
 * each straight outline ending in a Profile45 arrow with the connectors whose projected origin
 * sits at the line start and whose Y axis projects along the line. GetFragmentProjectionInfoMap
 * keys those pairs by the 3D fragment that owns each connector, and GetFragments returns those
 * fragments. Connectors come from the projection's parents first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin
{
	internal class ProjectionInfoGenerator
	{
		private readonly SimpleDrawingProjection _projection;

		public ProjectionInfoGenerator(SimpleDrawingProjection projection)
		{
			_projection = projection;
		}

		public List<Fragment3D> GetFragments()
		{
			return GetFragmentProjectionInfoMap().Select(pair => pair.Key).ToList();
		}

		private List<LCS> GetDocumentConnectors()
		{
			List<LCS> lcss = _projection.Parents
				.Where(p => p.Object.IsKindOf(ObjectType.LineLCS))
				.Select(p => p.Object)
				.Distinct()
				.OfType<LCS>()
				.Where(lcs => GostDrawingConnector.IsValid(lcs))
				.ToList();

			// The search widens to every valid connector in the document only when the projection
			// has no valid connector parents.
			if (lcss.Any())
				return lcss;

			return Document3D.GetLCSs(_projection.Document).Where(lcs => GostDrawingConnector.IsValid(lcs)).ToList();
		}

		internal Dictionary<Fragment3D, ProjectionInfo> GetFragmentProjectionInfoMap()
		{
			List<ProjectionInfo> all = GetProjectionInfoList();

			Dictionary<Fragment3D, ProjectionInfo> map = new Dictionary<Fragment3D, ProjectionInfo>();
			foreach (LCS lcs in GetDocumentConnectors())
			{
				// A connector without a Fragment3D parent is skipped. When two connectors share
				// one fragment, the later connector overwrites the earlier entry.
				if ((lcs.Parents.FirstOrDefault(obj => obj.Object is Fragment3D)?.Object as Fragment3D) is Fragment3D fragment3D)
				{
					ProjectionInfo projectionInfo = all.FirstOrDefault(info => info.Connector.LCS == lcs);
					if (projectionInfo != null)
						map[fragment3D] = projectionInfo;
				}
			}

			return map;
		}

		/// <summary>
		/// Removes the page scale, shifts by the offset of the view corner from its origin, then
		/// reapplies the scale. For example, with scale 2, point (10,10), dx 1 and dy 0, the steps
		/// give (5,5), then (4,5), then (8,10). Returns null if the point, page or view is missing.
		/// </summary>
		private Point3D TransformToDrawingViewCoordinates(Point3D point)
		{
			if (point == null)
				return null;

			Page projectionPage = _projection.GetDrawingViewPage();
			if (projectionPage == null)
				return null;

			DrawingView drawingView = _projection.Document.GetDrawingViews()
				.Where(view => view.ShowPage == projectionPage)
				.FirstOrDefault();
			if (drawingView == null)
				return null;

			Double dx = drawingView.X1 - drawingView.OriginX;
			Double dy = drawingView.Y1 - drawingView.OriginY;

			Double pageScale = drawingView.PageScale;
			point *= 1.0 / pageScale;

			point = new Point3D(point.X - dx, point.Y - dy, point.Z);

			return point * pageScale;
		}

		public List<ProjectionInfo> GetProjectionInfoList()
		{
			List<LCS> connectors = GetDocumentConnectors();

			List<ProjectionInfo> projections = new List<ProjectionInfo>();

			foreach (var ss in new ProjectionOutlineArray(_projection))
				if (ss is ProjectionOutline line && line.Geometry is LineGeometry geometry && line.EndArrowType == ArrowType.Profile45)
				{
					void AddProjectionInfo(LCS lcs)
					{
						ProjectionInfo projection = new ProjectionInfo() { BindingLine = line, Connector = new GostDrawingConnector(lcs) };
						projections.Add(projection);
					}

					foreach (LCS lcs in connectors
						.Where(lcs =>
						{
							Direction direction = new Direction(geometry.X2 - geometry.X1, geometry.Y2 - geometry.Y1, 0);
							Direction directionLCS = lcs.Geometry.AxisY.Direction.NormalizedVector();
							// The origin is scaled by 1000. A unit step along the connector's Y
							// axis gives the second point, and projecting both points yields the
							// axis direction in the view.
							Point3D point1 = lcs.Geometry.Origin * 1000;
							Point3D point2 = point1 + directionLCS;
							Point3D point11 = TransformToDrawingViewCoordinates(_projection.ProjectPoint(point2));
							Point3D point12 = TransformToDrawingViewCoordinates(_projection.ProjectPoint(point1));
							if (point11 == null || point12 == null)
								return false;

							if (!direction.Colinear(point11 - point12))
								return false;

							if (!(point12.X.DoublesAreEqual(geometry.X1) && point12.Y.DoublesAreEqual(geometry.Y1)))
								return false;

							Direction directionProjection = new Direction(geometry.X2 - geometry.X1, geometry.Y2 - geometry.Y1, 0).NormalizedVector();
							// Colinear accepts either orientation. This dot-product test keeps
							// only the same direction, within about 2.6 degrees, since
							// cos⁻¹(0.999) ≈ 2.56°.
							if ((point11 - point12).NormalizedVector() * directionProjection < 0.999)
								return false;

							return true;
						})
						.Where(lcs => projections.All(info => info.Connector.LCS != lcs))
						.ToList())
					{
						AddProjectionInfo(lcs);
					}
				}

			return projections;
		}

		public class ProjectionInfo
		{
			public GostDrawingConnector Connector { get; set; }
			public ProjectionOutline BindingLine { get; set; }
		}
	}
}
