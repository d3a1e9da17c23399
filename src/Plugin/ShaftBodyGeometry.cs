/*
 * Holds measured shaft and hub geometry and places it in assembly space. ShaftBodyInfo gathers the
 * diameters, model references and local points for one body. ShaftHubAssemblyInfo transforms the
 * shaft and hub local points with their fragments' matrices and derives the signed distance along
 * the shaft axis, converted to document units. The Reset methods return every value to zero or
 * null so an instance can be refilled.
 */
using TFlex.Gears.GeneralUtils;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin
{
	class ShaftBodyPoints
	{
		public Point3D CenterPosition { get; set; } = new Point3D(0.0, 0.0, 0.0);
		public Point3D EdgeStartPosition { get; set; } = new Point3D(0.0, 0.0, 0.0);
		public Direction DirectionInto { get; set; } = new Direction(0.0, 0.0, 0.0);

		public Direction DirectionToEdgePoint
		{
			// Recomputed from the current points on each read, so it follows later changes to
			// either position.
			get => EdgeStartPosition - CenterPosition;
		}

		internal void Reset()
		{
			CenterPosition = new Point3D(0.0, 0.0, 0.0);
			EdgeStartPosition = new Point3D(0.0, 0.0, 0.0);
			DirectionInto = new Direction(0.0, 0.0, 0.0);
		}
	}

	class ShaftBodyGeometry
	{
		public ModelPoint3D CenterPoint { get; set; }
		public ModelEdge CircleEdge { get; set; }
		public ModelDirection FaceNormal { get; set; }

		internal void Reset()
		{
			CenterPoint = null;
			CircleEdge = null;
			FaceNormal = null;
		}
	}

	class ShaftBodyInfo
	{
		public double CylinderDiameter { get; set; }
		public double ConeDiameter1 { get; set; }
		public double ConeDiameter2 { get; set; }
		public bool IsCylinderFaceInner { get; set; }
		public double EndToEndDistance { get; set; }
		public double OuterCylinderDiameter { get; set; }
		public double InnerCylinderDiameter { get; set; }

		public ShaftBodyGeometry Geometry { get; set; } = new ShaftBodyGeometry();
		public ShaftBodyPoints LocalPoints { get; set; } = new ShaftBodyPoints();

		internal void Reset()
		{
			CylinderDiameter = 0;
			ConeDiameter1 = 0;
			ConeDiameter2 = 0;
			IsCylinderFaceInner = false;
			EndToEndDistance = 0;
			OuterCylinderDiameter = 0;
			InnerCylinderDiameter = 0;
			// Uses the null-conditional operator because the nested objects have public setters
			// and may have been set to null.
			Geometry?.Reset();
			LocalPoints?.Reset();
		}
	}

	class ShaftHubAssemblyInfo
	{
		public ShaftBodyInfo ShaftLocal { get; }
		public ShaftBodyPoints ShaftPointsAssembly { get; }
		public ShaftBodyInfo HubLocal { get; }
		public ShaftBodyPoints HubPointsAssembly { get; }
		public double ShaftHubDistanceByX { get; set; }

		internal ShaftHubAssemblyInfo(ShaftBodyInfo shaftInfo, ShaftBodyInfo hubInfo,
			Fragment3D shaftFragment, Fragment3D hubFragment, Document document)
		{
			ShaftLocal = shaftInfo;
			HubLocal = hubInfo;

			ShaftPointsAssembly = ConvertToAssembly(shaftInfo?.LocalPoints, shaftFragment);
			HubPointsAssembly = ConvertToAssembly(hubInfo?.LocalPoints, hubFragment);

			// If either side has no points, the distance stays 0.
			if (ShaftPointsAssembly != null && HubPointsAssembly != null)
			{
				Axis shaftAxis = new Axis(ShaftPointsAssembly.CenterPosition, ShaftPointsAssembly.DirectionInto);
				// Projects the hub center onto the shaft axis and takes the vector from the shaft
				// center to that projection. For example, shaft center (0,0,0), direction (1,0,0)
				// and hub center (-20,5,0) give projection (-20,0,0), vector (-20,0,0) and
				// magnitude 20.
				Direction hubToShaftDirection = (Point3D)shaftAxis.PointProjection(HubPointsAssembly.CenterPosition)
					- ShaftPointsAssembly.CenterPosition;
				ShaftHubDistanceByX = TFlexUtils.ConvertToDocUnits(document, hubToShaftDirection.Magnitude);
				// A negative dot product means the projection lies against DirectionInto, so the
				// example ends as the converted 20 negated.
				if (hubToShaftDirection * ShaftPointsAssembly.DirectionInto < 0)
					ShaftHubDistanceByX *= -1;
			}
		}

		private static ShaftBodyPoints ConvertToAssembly(ShaftBodyPoints points, Fragment3D fragment)
		{
			// Without a fragment, the local points are returned as the same instance,
			// untransformed.
			if (fragment == null || points == null)
				return points;
			var fragmentTransformationMatrix = fragment.GetTransformationMatrix();
			return new ShaftBodyPoints
			{
				CenterPosition = (Point3D)points.CenterPosition * fragmentTransformationMatrix,
				EdgeStartPosition = (Point3D)points.EdgeStartPosition * fragmentTransformationMatrix,
				DirectionInto = (Direction)points.DirectionInto * fragmentTransformationMatrix,
			};
		}
	}
}
