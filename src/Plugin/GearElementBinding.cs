/*
 * Binds one gear of a pair to a picked 3D object, which is either an LCS or a topological
 * reference to a plane or cylinder face, and keeps a second holder for the LCS the gear is placed
 * by. In edit mode the constructor keeps that LCS holder in step with the picked object. CreateLCS
 * turns a face reference into a PointsLCS, built from the edge and normal that GetBindingInfo
 * picks. GetDistanceMeasurer picks one of three nested measurers by whether each side is a face or
 * an LCS. Each measurer returns a signed offset of the gear from the pinion along the pinion's
 * axis, converted from metres to millimetres.
 */
using System.Linq;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
	internal class GearElementBinding
	{
		/// <summary>
		/// The user's pick; HasLcs, GetFace and _topolReference test its type on every read, so
		/// they follow later changes to the holder.
		/// </summary>
		private readonly ReferenceHolder<Object3D> _object3DHolder;
		/// <summary>
		/// The LCS actually used for placement; it is written only in edit mode, here in the
		/// constructor and in CreateLCS, and LcsDistance and FaceLCSDistance read it.
		/// </summary>
		private ReferenceHolder<LCS> _bindingLCS;

		private bool _editMode;
		/// <summary>
		/// Set only by the edit-mode constructor: true when nothing is bound yet or the bound LCS's
		/// Y direction did not come from this same object, compared by ObjectId.
		/// </summary>
		private bool _isNewTopolReference;

		public bool HasLcs
		{
			get
			{
				return _object3DHolder.Value is LCS;
			}
		}

		public bool CanCreateLCS
		{
			get
			{
				// An LCS is only built for a plane or cylinder face reference that is not yet the
				// source of the bound LCS; an existing LCS is used as is.
				return _topolReference != null && GetFace() != null && !(_object3DHolder.Value is LCS) && _isNewTopolReference;
			}
		}

		private TopolReference _topolReference
		{
			get
			{
				// Null when the pick is an LCS or nothing.
				return _object3DHolder.Value as TopolReference;
			}
		}

		public GearElementBinding(ReferenceHolder<Object3D> pinionObject, ReferenceHolder<LCS> bindingLCS, bool editMode = true)
		{
			_editMode = editMode;
			_object3DHolder = pinionObject;
			_bindingLCS = bindingLCS;
			if (_editMode)
			{
				if (_object3DHolder.Value is LCS lcs)
				{
					// A picked LCS is bound as is, which also keeps CanCreateLCS false for it.
					_bindingLCS.Value = lcs;
				}

				if (_object3DHolder.Value == null)
				{
					// Clearing the pick also clears the binding.
					_bindingLCS.SetReference(null);
				}

				if (_topolReference != null)
				{
					if (bindingLCS.Value == null)
					{
						_isNewTopolReference = true;
						return;
					}

					// If the bound LCS's Y reference is not a PointsLCS, the ?. chain gives null,
					// which is compared against the ObjectId, so the face counts as a new
					// reference and a fresh LCS may be built.
					var pointsLCS = bindingLCS.Value.Geometry.DirectionY.Reference as PointsLCS;
					_isNewTopolReference = pointsLCS?.DirectionToAxisY.Reference.ObjectId != _topolReference.ObjectId;
				}
			}
		}

		/// <summary>
		/// Checks run in a fixed order: two usable faces, then two LCSs, then one of each. A pick
		/// that is neither, such as a cone face or nothing, gives null.
		/// </summary>
		public static IDistanceMeasurer GetDistanceMeasurer(GearElementBinding pinion, GearElementBinding gear)
		{
			if (pinion.GetFace() != null && gear.GetFace() != null)
			{
				return new FaceDistance(pinion, gear);
			}

			if (pinion.HasLcs && gear.HasLcs)
			{
				return new LcsDistance(pinion, gear);
			}

			if (pinion.HasLcs && gear.GetFace() != null || pinion.GetFace() != null && gear.HasLcs)
			{
				return new FaceLCSDistance(pinion, gear);
			}

			return null;
		}

		/// <summary>
		/// Only plane and cylinder faces count; any other topology, or an LCS pick, gives null.
		/// </summary>
		public ModelFace GetFace()
		{
			if (_object3DHolder.Value is TopolReference topolReference)
			{
				if (topolReference.Topol is ModelFace face)
				{
					if (face.Surface is PlaneSurface || face.Surface is CylinderSurface)
					{
						return face;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Pass the other gear's info so that a cylinder face picks its edge to match it. Outside
		/// edit mode the LCS is built but not bound, and only the info is returned.
		/// </summary>
		public BindingInfo CreateLCS(Document document, BindingInfo other = null)
		{
			if (!CanCreateLCS)
			{
				return null;
			}

			var lcs = CreateLcsForTopolReference(document, other, out var bindingInfo);
			if (_editMode)
			{
				_bindingLCS.SetReference(lcs);
			}

			return bindingInfo;
		}

		private BindingInfo GetBindingInfo(BindingInfo otherInfo = null)
		{
			if (_object3DHolder.Value is PointsLCS pointsLCS)
			{
				// A picked PointsLCS reuses the edge its X point lies on and its Y direction,
				// without flipping.
				var edge = (pointsLCS.PointToAxisX.Owner as TopolReference).Topol as ModelEdge;
				var normal = pointsLCS.DirectionToAxisY;
				if (edge != null && normal != null)
				{
					return new BindingInfo
					{
						SelectedEdge = edge,
						Normal = normal,
						FlipNormal = false
					};
				}
			}

			var face = _topolReference.Topol as ModelFace;

			if (face != null && !(face.Surface is CylinderSurface) && !(face.Surface is PlaneSurface))
			{
				return null;
			}

			var faceNormal = face?.Geometry?.Direction;
			var flipNormal = false;
			ModelEdge selectedEdge = null;
			// coordY is the unit vector from the first circle's centre to the second. With another
			// gear's direction given, the edge is chosen so that coordY matches that direction: a
			// match keeps circles[0]; otherwise circles[1] is taken and coordY is reversed.
			if (face.Surface is CylinderSurface)
			{
				var circles = TFlexUtils.GetCylindricalSurfaceCircleEdges(face).ToList();
				if (circles.Count == 2)
				{
					var coordY = (circles[1].Geometry.CurvePoint - circles[0].Geometry.CurvePoint).NormalizedVector();
					var normCyl = ((BaseDirection) faceNormal).NormalizedVector();
					var otherCoordY = otherInfo?.GetDirection();
					if (otherCoordY != null)
					{
						var otherCoordYNorm = ((Direction) otherCoordY).NormalizedVector();
						if (coordY == otherCoordYNorm)
						{
							selectedEdge = circles[0];
						}
						else
						{
							selectedEdge = circles[1];
							coordY *= -1;
						}
					}
					else
					{
						selectedEdge = circles.First();
					}

					// If the face axis is opposite to coordY, flipping makes GetDirection equal
					// coordY; any other mismatch also sets the flag.
					if (normCyl != coordY)
					{
						flipNormal = true;
					}
				}

				// When there are not exactly two circles, the first one is used; with none, the
				// method returns null at the end.
				if (selectedEdge == null)
				{
					selectedEdge = circles.FirstOrDefault();
				}
			}
			else if (face.Surface is PlaneSurface)
			{
				selectedEdge = TFlexUtils.GetPlaneSurfaceCircleEdge(face);
				// Plane faces are always flipped, so GetDirection returns the reverse of the
				// plane's direction.
				flipNormal = true;
			}

			if (selectedEdge != null && faceNormal != null)
			{
				return new BindingInfo
				{
					FlipNormal = flipNormal,
					SelectedEdge = selectedEdge,
					Normal = faceNormal
				};
			}

			return null;
		}

		/// <summary>
		/// The origin is the circle's centre, the X axis passes through the curve's middle point,
		/// and Y is the chosen normal; SwitchAroundZ is applied twice when FlipNormal is set.
		/// </summary>
		private PointsLCS CreateLcsForTopolReference(Document document, BindingInfo otherGearInfo, out BindingInfo bindingInfo)
		{
			var lcs = new PointsLCS(document);

			bindingInfo = GetBindingInfo(otherGearInfo);
			var circle = bindingInfo.SelectedEdge;
			var circleCenter = circle?.Geometry?.CurvePoint;
			if (circleCenter?.Valid == true)
			{
				lcs.PointToOrigin = circleCenter;
				lcs.PointToAxisX = circle.Geometry.MiddlePoint;
				lcs.DirectionToAxisY = bindingInfo.Normal;
				if (bindingInfo.FlipNormal)
				{
					lcs.SwitchAroundZ();
					lcs.SwitchAroundZ();
				}

				return lcs;
			}

			// With no valid centre, the PointsLCS is returned without points, and CreateLCS still
			// binds it in edit mode.
			return lcs;
		}

		/// <summary>
		/// Measures the distance between the two gears' edge planes along the pinion's direction.
		/// </summary>
		private sealed class FaceDistance : IDistanceMeasurer
		{
			private GearElementBinding pinion;
			private GearElementBinding gear;

			public FaceDistance(GearElementBinding pinion, GearElementBinding gear)
			{
				this.pinion = pinion;
				this.gear = gear;
			}

			public bool TryGetDistance(out double xzDistance)
			{
				xzDistance = 0;
				var pinionFace = pinion.GetFace();
				var gearFace = gear.GetFace();
				if (pinionFace == null || gearFace == null)
				{
					return false;
				}

				var pinionInfo = pinion.GetBindingInfo();
				// The gear's info is chosen relative to the pinion's, so on a cylinder it picks
				// the end that faces the same way.
				var gearInfo = gear.GetBindingInfo(otherInfo: pinionInfo);
				if (pinionInfo == null || gearInfo == null)
				{
					return false;
				}

				var pinionEdge = pinionInfo.SelectedEdge;
				var pinionDirection = pinionInfo.GetDirection();

				var gearEdge = gearInfo.SelectedEdge;
				var gearDirection = gearInfo.GetDirection();

				// Only parallel or antiparallel axes are measured; other pairs return false with
				// 0.
				if (pinionDirection.Colinear(gearDirection))
				{
					var gearPoint = gearEdge.Geometry.CurvePoint;
					var planeProj = pinionEdge?.Geometry.Plane.PointProjection(gearPoint);
					// This is the distance from the gear edge's centre to the pinion edge's plane.
					// It is negative when the gear lies against the pinion direction.
					xzDistance = ((BasePoint3D) planeProj).Distance(gearPoint);
					var normProj = ((BasePoint3D) gearPoint - planeProj).NormalizedVector();
					if (normProj != ((Direction) pinionDirection).NormalizedVector())
					{
						xzDistance *= -1;
					}

					// Converts metres to millimetres, for example 0.025 becomes 25.
					xzDistance = Unit.Convert(StandardUnits.Length.Meter, StandardUnits.Length.Millimeter, xzDistance);

					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Uses the bound LCSs, not the picks, and does not check that their axes are parallel.
		/// </summary>
		private sealed class LcsDistance : IDistanceMeasurer
		{
			private GearElementBinding pinion;
			private GearElementBinding gear;

			public LcsDistance(GearElementBinding pinion, GearElementBinding gear)
			{
				this.pinion = pinion;
				this.gear = gear;
			}

			public bool TryGetDistance(out double xzDistance)
			{
				var pinionLCS = pinion._bindingLCS.Value;
				var gearLCS = gear._bindingLCS.Value;
				if (pinionLCS == null || gearLCS == null)
				{
					xzDistance = 0;
					return false;
				}

				// The distance is measured from the pinion origin to the gear origin projected on
				// the pinion's Y axis. It is negated when the gear origin lies on the side of
				// PlaneXZ against that plane's normal.
				var pointProj = pinionLCS.Geometry.AxisY.PointProjection(gearLCS.Geometry.Origin);
				xzDistance = pointProj.Distance(pinionLCS.Geometry.Origin);

				var planeProjection = pinionLCS.Geometry.PlaneXZ.PointProjection(gearLCS.Geometry.Origin);
				var direction = ((BasePoint3D) gearLCS.Geometry.Origin - planeProjection).NormalizedVector();
				var normal = pinionLCS.Geometry.PlaneXZ.Normal;
				if (direction != normal)
				{
					xzDistance *= -1;
				}

				xzDistance = Unit.Convert(StandardUnits.Length.Meter, StandardUnits.Length.Millimeter, xzDistance);

				return true;
			}
		}

		/// <summary>
		/// Handles one face and one LCS, in either order.
		/// </summary>
		private sealed class FaceLCSDistance : IDistanceMeasurer
		{
			private GearElementBinding pinion;
			private GearElementBinding gear;

			public FaceLCSDistance(GearElementBinding pinion, GearElementBinding gear)
			{
				this.pinion = pinion;
				this.gear = gear;
			}

			public bool TryGetDistance(out double xzDistance)
			{
				var hasGearFace = false;
				var hasPinionFace = false;
				xzDistance = 0;
				var pinionFace = pinion.GetFace();
				var gearFace = gear.GetFace();

				// Exactly one side must have a face; both or neither give false.
				if (pinionFace == null && gearFace == null ||
				    pinionFace != null && gearFace != null)
				{
					return false;
				}

				if (pinionFace != null)
				{
					hasPinionFace = true;
				}

				if (gearFace != null)
				{
					hasGearFace = true;
				}

				LCS lcs = null;
				BindingInfo info = null;

				// The LCS comes from the side without the face, and the info from the face side.
				if (hasGearFace)
				{
					lcs = pinion._bindingLCS.Value;
					info = gear.GetBindingInfo();
				}

				if (hasPinionFace)
				{
					lcs = gear._bindingLCS.Value;
					info = pinion.GetBindingInfo();
				}

				if (info == null || lcs == null)
				{
					return false;
				}

				var edge = info.SelectedEdge;
				var direction = info.GetDirection();

				if (lcs.Geometry.AxisY.Direction.Colinear(direction))
				{
					var facePoint = edge.Geometry.CurvePoint;
					var lcsPoint = lcs.Geometry.Origin;
					// The face edge's centre is projected onto the LCS Y axis, and the distance is
					// measured from the LCS origin.
					var pointProj = lcs.Geometry.AxisY.PointProjection(facePoint);
					xzDistance = pointProj.Distance(lcsPoint);
					var norm = ((BasePoint3D) pointProj - lcsPoint).NormalizedVector();
					// The two sign rules are opposite, because the measuring frame belongs to the
					// pinion in one case and to the gear in the other. Either way, a positive
					// result means the gear lies along +Y from the pinion.
					if (norm != lcs.Geometry.AxisY.Direction && hasGearFace)
					{
						xzDistance *= -1;
					}

					if (norm == lcs.Geometry.AxisY.Direction && hasPinionFace)
					{
						xzDistance *= -1;
					}

					xzDistance = Unit.Convert(StandardUnits.Length.Meter, StandardUnits.Length.Millimeter, xzDistance);
					return true;
				}

				return false;
			}
		}
	}
}
