/*
 * Derives bevel pair placement from the objects or LCSs the pinion and wheel are bound to. A
 * normal comes from an LCS Z axis or from a referenced face's direction, with the LCS taking
 * precedence over the object. The angle between the two normals becomes the shaft angle, stored in
 * the parameter's own unit. When both sides are bound, the two Z axes are intersected to give each
 * side's distance from its axis origin to that point and its in-plane rotation toward a common
 * plane.
 */
using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Bevel
{
	internal class BevelBindingAngleCalculation
	{
		private readonly BevelGearPair _bevelGear;
		private readonly Document _document;

		public BevelBindingAngleCalculation(BevelGearPair bevelGear, Document document)
		{
			_bevelGear = bevelGear;
			_document = document;
		}

		/// <summary>
		/// True only when both sides yield a normal, which is when the shaft angle can be
		/// recalculated.
		/// </summary>
		public bool HasAutoShaftAngle()
		{
			return GetPinionNormal() != null && GetWheelNormal() != null;
		}

		public BaseDirection GetWheelNormal()
		{
			return GetNormal(_bevelGear.WheelBindingObject.Value, _bevelGear.WheelBindingLCS.Value);
		}

		public BaseDirection GetPinionNormal()
		{
			return GetNormal(_bevelGear.PinionBindingObject.Value, _bevelGear.PinionBindingLCS.Value);
		}

		public void RecalculateShaftAngle()
		{
			var pinionNormal = GetPinionNormal();
			if (pinionNormal == null) return;
			var wheelNormal = GetWheelNormal();
			if (wheelNormal == null) return;

			CalculateShaftAngle(pinionNormal, wheelNormal);
		}

		private void CalculateShaftAngle(BaseDirection pinionNormal, BaseDirection wheelNormal)
		{
			// Acos of the dot product gives the angle between the normals; perpendicular normals
			// give acos(0) = π/2, stored as 90 if the unit is degrees.
			var angleRadians = Math.Acos(pinionNormal * wheelNormal);
			var valueInDocUnit = StandardUnits.Angle.Radian.ConvertTo(_bevelGear.Parameters.MainGearingInput.ShaftAngle.Unit, angleRadians);
			_bevelGear.Parameters.MainGearingInput.ShaftAngle.Set(valueInDocUnit);
		}

		/// <summary>
		/// A bound LCS overrides the bound object; with both null, GetNormal(null) falls through to
		/// null.
		/// </summary>
		public BaseDirection GetNormal(Object3D object3D, LCS lcs)
		{
			if (lcs == null)
				return GetNormal(object3D);

			return GetNormal(lcs);
		}

		internal Axis GetAxis(ModelObject modelObject)
		{
			return Utils.GetAxis(modelObject);
		}

		/// <summary>
		/// Anything other than an LCS or a reference to a model face yields null.
		/// </summary>
		internal BaseDirection GetNormal(ModelObject modelObject)
		{
			var lcs = modelObject as LCS;
			if (lcs != null)
			{
				return lcs.Geometry.AxisZ.Direction;
			}

			var reper = modelObject as TopolReference;
			if (reper != null)
			{
				var modelFace = reper.Topol as ModelFace;
				if (modelFace != null)
				{
					return modelFace.Geometry.Direction;
				}
			}

			return null;
		}

		internal BindingGeometry GetBindingGeometry(Object3D object3D, LCS lcs)
		{
			if (lcs == null)
			{
				if (object3D == null)
					return null;

				return GetBindingGeometry(object3D);
			}

			return GetBindingGeometry(lcs);
		}

		internal BindingGeometry GetBindingGeometry(ModelObject modelObject)
		{
			var lcs = modelObject as LCS;
			if (lcs != null)
			{
				var geometry = new BindingGeometry()
				{
					PlaneXY = lcs.Geometry.PlaneXY,
					AxisX = new Axis(lcs.Geometry.AxisX),
					AxisZ = new Axis(lcs.Geometry.AxisZ)
				};
				return geometry;
			}

			var reper = modelObject as TopolReference;
			if (reper != null)
			{
				var modelFace = reper.Topol as ModelFace;
				if (modelFace != null)
				{
					// For a face, Z comes from Utils.GetAxis and X points from the axis origin to
					// the middle point of the face's circle edge; without such an edge the result
					// is null.
					var edge = TFlexUtils.GetPlaneSurfaceCircleEdge(modelFace);
					var middlePoint = edge?.Geometry?.MiddlePoint;

					var axis = GetAxis(modelObject);

					if (middlePoint != null)
					{
						var xDirection = (middlePoint - axis.Origin).NormalizedVector();

						var geometry = new BindingGeometry()
						{
							PlaneXY = modelFace.Geometry.Plane,
							AxisZ = axis,
							AxisX = new Axis(axis.Origin, xDirection)
						};

						return geometry;
					}
				}
			}

			return null;
		}

		internal BevelBindingInfo GetBevelBindingInfo()
		{
			var bevelBindingInfo = new BevelBindingInfo();

			// A side counts as bound when either its LCS or its object is set.
			var pinionBinding = _bevelGear.PinionBindingLCS.Value != null || _bevelGear.PinionBindingObject.Value != null;
			var wheelBinding = _bevelGear.WheelBindingLCS.Value != null || _bevelGear.WheelBindingObject.Value != null;

			if (pinionBinding && wheelBinding)
			{
				bevelBindingInfo.BindingType = BevelBindingType.ByTwoAxis;
				// Offsets are computed only when both sides are bound.
				bevelBindingInfo.GearOffsets = CalcGearOffsets();
			}
			else if (pinionBinding && !wheelBinding)
			{
				bevelBindingInfo.BindingType = BevelBindingType.ByPinion;
			}
			else if (!pinionBinding && wheelBinding)
			{
				bevelBindingInfo.BindingType = BevelBindingType.ByWheel;
			}
			else
			{
				bevelBindingInfo.BindingType = BevelBindingType.NonBinding;
			}

			return bevelBindingInfo;
		}

		internal GearOffsets CalcGearOffsets()
		{
			var axisGeometryPinion = GetBindingGeometry(_bevelGear.PinionBindingObject.Value, _bevelGear.PinionBindingLCS.Value);
			var axisGeometryWhell = GetBindingGeometry(_bevelGear.WheelBindingObject.Value, _bevelGear.WheelBindingLCS.Value);

			// An empty GearOffsets, with every value zero, is returned when either geometry or the
			// axis intersection is missing.
			if (axisGeometryPinion == null || axisGeometryWhell == null)
				return new GearOffsets();

			var axisZPinion = axisGeometryPinion.AxisZ;
			var axisZWheel = axisGeometryWhell.AxisZ;
			var pPoint = TFlexExtensions.RayIntersection(axisZPinion, axisZWheel);
			if (pPoint == null)
				return new GearOffsets();

			// The plane passes through the intersection, with its normal along the cross product
			// of the two axis directions.
			var plane = new Plane(pPoint, axisZPinion.Direction.CrossProduct(axisZWheel.Direction), axisZPinion.Direction);

			// The pinion is measured toward the opposite normal and then shifted by 180, so a raw
			// 30 degrees becomes 210.
			var rotationPinion = GetRotation(axisGeometryPinion, new Direction(plane.Normal * -1));
			rotationPinion += 180;
			var rotationWheel = GetRotation(axisGeometryWhell, new Direction(plane.Normal));

			return new GearOffsets()
			{
				PinionOffset = ConvertToDocUnits(pPoint.Distance(axisZPinion.Origin)),
				WheelOffset = ConvertToDocUnits(pPoint.Distance(axisZWheel.Origin)),
				PinionRotation = rotationPinion,
				WheelRotation = rotationWheel
			};
		}

		/// <summary>
		/// Projects the point one unit along dir from the axis origin onto the binding plane and
		/// measures the angle from AxisX, in degrees, signed by AxisZ. With X = +X and Z = +Z, a
		/// vector along +Y gives 90 and one along −Y gives −90. Colinear cases give 0 or 180, and a
		/// failed projection gives 0.
		/// </summary>
		private double GetRotation(BindingGeometry geometry, Direction dir)
		{
			var pOnBindingPlane = geometry.PlaneXY.PointProjection(geometry.AxisZ.Origin + dir);
			if (pOnBindingPlane == null)
				return 0;

			var vecToPOnPlane = (pOnBindingPlane - geometry.AxisZ.Origin).NormalizedVector();

			if (vecToPOnPlane.Colinear(geometry.AxisX.Direction))
			{
				// A dot product above 0.999 means the vector has the same direction as AxisX;
				// otherwise it is opposite.
				if (vecToPOnPlane * geometry.AxisX.Direction > 0.999)
					return 0;

				return 180;
			}
			else
			{
				var angle = Math.Acos(geometry.AxisX.Direction * vecToPOnPlane);
				if (geometry.AxisX.Direction.CrossProduct(vecToPOnPlane) * geometry.AxisZ.Direction < 0)
					angle *= -1;

				return StandardUnits.Angle.Radian.ConvertTo(StandardUnits.Angle.Degree, angle);
			}
		}

		private double ConvertToDocUnits(double value)
		{
			return TFlexUtils.ConvertToDocUnits(_document, value);
		}
	}

	/// <summary>
	/// Binding frame: the plane, the Z axis through the binding origin and the X reference axis
	/// used to measure rotation.
	/// </summary>
	internal class BindingGeometry
	{
		public ModelPlane PlaneXY { get; set; }
		public Axis AxisZ { get; set; }
		public Axis AxisX { get; set; }
	}

	/// <summary>
	/// Offsets are in document units and rotations are in degrees.
	/// </summary>
	internal class GearOffsets
	{
		public double PinionOffset { get; set; }
		public double WheelOffset { get; set; }
		public double PinionRotation { get; set; }
		public double WheelRotation { get; set; }
	}
}
