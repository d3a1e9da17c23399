/*
 * Static helpers for a gear plugin working on a 3D model. They hide and show objects through an
 * integer "Hidden" attribute and read positions, normals and planes from binding objects (nodes,
 * LCS, planar or cylindrical faces). They also convert meter-based geometry values to other length
 * units, build affine transformations from LCS and matrices, copy LCS, delete objects from a
 * document and test gear-pair input modes. GetCylindricalSurfaceCircleEdges and
 * GetPlaneSurfaceCircleEdge choose the edges that GetPosition, GetNormal and the plane lookup in
 * CalcDistanceByYParallel measure from, so changing which edge they pick moves every result built
 * on them. The only shared state is two constants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Configuration;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Units;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Dialogs;
using Point3D = TFlex.Model.Model3D.Geometry.Point3D;

namespace TFlex.Gears.Plugin
{
    static class TFlexUtils
    {
        /// <summary>
        /// Threshold for the dot product of two normals in CheckNormalsSameDirection; for unit
        /// directions it allows roughly 2.56 degrees between them, since acos(0.999) is about
        /// 0.0447 rad.
        /// </summary>
        private const double Precision = 0.999;
        /// <summary>
        /// Name given to the single base transformation group that CopyLCS creates on the copied
        /// LCS.
        /// </summary>
        private const string BaseTransfGroupName = "TFlexMachineryPluginTransf";


        /// <summary>
        /// Marks an object hidden by setting the "Hidden" integer attribute to 1; IsHidden reads
        /// that value back, and a null object is ignored.
        /// </summary>
        public static void HideModelObject(ModelObject modelObject)
        {
            if (modelObject != null)
                modelObject.GetAttributes().SetIntAttribute("Hidden", 1, false);
        }

        /// <summary>
        /// Up/down buttons appear only on an enabled control whose lock is either hidden, or
        /// required/allowed but currently unchecked. For example, LockMode Allowed with LockState
        /// Checked gives false.
        /// </summary>
        public static void CheckUpDownButtons(this NumericInputControl numeric)
        {
            numeric.HasUpDown = (numeric.LockMode == ToolVisibility.Required || numeric.LockMode == ToolVisibility.Allowed) && numeric.LockState == CheckState.Unchecked && numeric.IsEnabled
                                || numeric.LockMode == ToolVisibility.Hidden && numeric.IsEnabled;
            // Checked last so that a read-only control loses its buttons whatever the lock rules
            // decided above.
            if (numeric.IsReadOnly)
            {
                numeric.HasUpDown = false;
            }
        }

        /// <summary>
        /// True only when the attribute exists and equals 1; a missing attribute or any other value
        /// counts as visible, which is how ShowModelObject's deletion takes effect.
        /// </summary>
        public static bool IsHidden(ModelObject modelObject)
        {
            ModelAttributes attributes = modelObject.GetAttributes();
            return attributes.HaveAttribute("Hidden") && attributes.GetIntAttribute("Hidden") == 1;
        }

        /// <summary>
        /// Removes the attribute instead of writing 0; IsHidden treats the missing attribute as
        /// visible, and a null object is ignored.
        /// </summary>
        public static void ShowModelObject(ModelObject modelObject)
        {
            if (modelObject != null)
                modelObject.GetAttributes().DeleteAttribute("Hidden", false);
        }

        /// <summary>
        /// Maps local coordinates in the LCS to global ones as origin + x·DirectionX + y·DirectionY
        /// + z·DirectionZ. For example, origin (1,0,0), DirectionX (0,1,0) and relative (2,0,0)
        /// give (1,2,0).
        /// </summary>
        internal static Point3D LocatePointRelativeToLCS(this Point3D relativeCoord, LCS baseShaftLCS)
        {
            LCS.GeometryData geometry = baseShaftLCS.Geometry;
            ModelPoint3D globalOrigin = baseShaftLCS.Geometry.Origin;
            Point3D globalCoord = new Point3D(globalOrigin);
            if (baseShaftLCS != null)
            {
                // Each global component sums the matching component of the three axis directions,
                // each scaled by its local coordinate, then adds the origin component.
                globalCoord.X = globalOrigin.X + relativeCoord.X * geometry.DirectionX.X + relativeCoord.Y * geometry.DirectionY.X + relativeCoord.Z * geometry.DirectionZ.X;
                globalCoord.Y = globalOrigin.Y + relativeCoord.X * geometry.DirectionX.Y + relativeCoord.Y * geometry.DirectionY.Y + relativeCoord.Z * geometry.DirectionZ.Y;
                globalCoord.Z = globalOrigin.Z + relativeCoord.X * geometry.DirectionX.Z + relativeCoord.Y * geometry.DirectionY.Z + relativeCoord.Z * geometry.DirectionZ.Z;
            }
            return globalCoord;
        }

        internal static Point3D GetPlaneAndLineIntersection(BasePlane plane, Axis axis)
        {
            return plane.LineIntersection(axis);
        }

        /// <summary>
        /// Distance between two bindings measured across their Y direction, converted from model
        /// meters to the requested units. Two nodes have their global Y zeroed, so (0,5,0) and
        /// (3,1,4) become (0,0,0) and (3,0,4), giving 5 m. Otherwise the other binding's position
        /// is projected onto the first binding that has a plane, pinion first. The result is 0 when
        /// neither binding yields a plane.
        /// </summary>
        internal static double CalcDistanceByYParallel(Object3D pinionBinding, Object3D gearingBinding, Unit units)
        {
            Point3D pinionPos, gearPos, resPoint;
            if (pinionBinding is Node3D && gearingBinding is Node3D)
            {
                pinionPos = new Point3D(GetPosition(pinionBinding)) { Y = 0 };
                gearPos = new Point3D(GetPosition(gearingBinding)) { Y = 0 };
                return Unit.Convert(StandardUnits.Length.Meter, units, pinionPos.Distance(gearPos));
            }

            // An LCS contributes its XZ plane, a planar face the plane of its largest circle edge,
            // and a cylindrical face the plane of its first extreme circle edge.
            ModelPlane pinionBindingPlane = GetPlane(pinionBinding);
            if (pinionBindingPlane != null)
            {
                // Projects the gear position onto the pinion plane and measures from that foot
                // point to the pinion's own position, so only the in-plane offset counts.
                gearPos = GetPosition(gearingBinding);
                resPoint = pinionBindingPlane.PointProjection(gearPos);
                return Unit.Convert(StandardUnits.Length.Meter, units, resPoint.Distance(GetPosition(pinionBinding)));
            }

            // Reached when the pinion binding has no plane, for example a node paired with a face
            // or LCS; the roles of the two bindings are then swapped.
            ModelPlane gearingBindingPlane = GetPlane(gearingBinding);

            if (gearingBindingPlane != null)
            {
                pinionPos = GetPosition(pinionBinding);
                resPoint = gearingBindingPlane.PointProjection(pinionPos);
                return Unit.Convert(StandardUnits.Length.Meter, units, resPoint.Distance(GetPosition(gearingBinding)));
            }

            return 0;

            // Local helper; any object other than an LCS, or a planar or cylindrical face
            // reference, gives null, and so does a face whose edge lookup finds nothing.
            ModelPlane GetPlane(Object3D object3d)
            {
                if (object3d is LCS lcs)
                    return lcs.Geometry.PlaneXZ;

                if (object3d is TopolReference reference && reference.Topol is ModelFace face)
                {
                    if (face.Surface is PlaneSurface)
                    {
                        return GetPlaneSurfaceCircleEdge(face)?.Geometry?.Plane;
                    }

                    if (face.Surface is CylinderSurface)
                    {
                        return GetCylindricalSurfaceCircleEdges(face).FirstOrDefault()?.Geometry?.Plane;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Gathers the pair's parent fragments and its stored objects for selection. Null entries
        /// are dropped, but the filter runs lazily, only when the result is enumerated.
        /// </summary>
        internal static IEnumerable<ModelObject> GetSelectObjects(GearPair gearPair, Document doc)
        {
            ModelObject pinionParent = null;
            ModelObject gearParent = null;

            GearingOnPluginBinding onPluginBinding = gearPair.Parameters.OnPluginBindingParam;

            // A zero proxy id skips the lookup and leaves the parent null, so it is filtered out
            // below; the lookup itself uses the fragment object id, not the proxy id.
            if (onPluginBinding.PinionParent.ParentProxyId != 0)
                pinionParent = doc.GetObjectById(onPluginBinding.PinionParent.ParentFragmentObjectId);

            if (onPluginBinding.GearParent.ParentProxyId != 0)
                gearParent = doc.GetObjectById(onPluginBinding.GearParent.ParentFragmentObjectId);

            return new ModelObject[]
            {
                pinionParent,
                gearParent,
                gearPair.Pinion.GetValue(),
                gearPair.Gear.GetValue(),
                gearPair.PinionObject.GetValue(),
                gearPair.GearObject.GetValue(),
                gearPair.PinionLCS.GetValue(),
                gearPair.GearLCS.GetValue(),
                gearPair.PinionBaseLSC.GetValue(),
                gearPair.GearBaseLSC.GetValue(),
            }.Where(it => it != null);
        }

        /// <summary>
        /// Returns the operation itself when it is top-level, otherwise its TopOperation; null
        /// input gives null.
        /// </summary>
        internal static ModelObject GetSelectObject(Operation operation)
        {
            if (operation == null) return null;

            return operation.TopLevel
                ? operation
                : operation.TopOperation;
        }


        /// <summary>
        /// Both objects need a normal or the result is false without any message. Two LCS compare
        /// their Y axes with sign, so opposite Y axes (dot -1) fail and show the error. Any other
        /// pair uses the absolute dot, so antiparallel face normals (dot -1, abs 1) pass.
        /// </summary>
        internal static bool CheckNormalsSameDirection(Object3D first, Object3D second)
        {
            BaseDirection firsrNormal = GetNormal(first);
            if (firsrNormal == null)
                return false;

            BaseDirection secondNormal = GetNormal(second);
            if (secondNormal == null)
                return false;

            var dot = firsrNormal * secondNormal;
            if (!(first is LCS && second is LCS))
                dot = Math.Abs(dot);

            if (dot > Precision)
                return true;

            AlertUtils.ShowError(Properties.Resources.IDS_AxisYNotParallel);
            return false;
        }
        

        /// <summary>
        /// LCS gives its Y axis, a planar face its face direction, a cylindrical face the direction
        /// of its first extreme circle edge; anything else gives null.
        /// </summary>
        internal static ModelDirection GetNormal(Object3D obj)
        {
            switch (obj)
            {
                case LCS lcs:
                    return lcs.Geometry.DirectionY;
                case TopolReference reference when reference.Topol is ModelFace face:
                    {
                        if (face.Surface is PlaneSurface)
                        {
                            return face.Geometry.Direction;
                        }

                        if (face.Surface is CylinderSurface)
                        {
                            return GetCylindricalSurfaceCircleEdges(face).FirstOrDefault()?.Geometry?.Direction;
                        }

                        return null;
                    }
                default:
                    return null;
            }
        }


        /// <summary>
        /// Depth of a cylindrical face is the distance between the curve points of its two extreme
        /// circle edges, converted from meters to units. When the face's owner fragment has a
        /// descendant external operation and the external filter is on, measuring is skipped. On
        /// any failure distance is -1 and the method returns false.
        /// </summary>
        internal static bool TryGetCylinderFaceDepth(ModelFace modelFace, Unit units, Document doc, bool isExternalFiterActive, out double distance)
        {
            if (modelFace?.Surface is CylinderSurface)
            {
                bool canGoUp = false;
                if (modelFace.Owner is Fragment3D currentFragment3D && currentFragment3D.FindDescendantExternalOperation(doc) != null && isExternalFiterActive)
                {
                    canGoUp = true;
                }
                if (!canGoUp)
                {
                    List<ModelEdge> circleEdges = GetCylindricalSurfaceCircleEdges(modelFace).ToList();
                    // GetCylindricalSurfaceCircleEdges reduces two or more matching edges to
                    // exactly two, so this fails only when the face has fewer than two such edges.
                    if (circleEdges.Count == 2)
                    {
                        ModelPoint3D point1 = circleEdges[0].Geometry.CurvePoint;
                        ModelPoint3D point2 = circleEdges[1].Geometry.CurvePoint;

                        distance = Unit.Convert(StandardUnits.Length.Meter, units, point1.Distance(point2));

                        return true;
                    }
                }
            }

            distance = -1;
            return false;
        }

      
        /// <summary>
        /// Position of a binding in model meters: a node's point, the curve point of the largest
        /// circle edge on a planar face, the curve point of the first extreme edge on a cylindrical
        /// face, or an LCS origin; other objects give null.
        /// </summary>
        internal static ModelPoint3D GetPosition(Object3D value)
        {
            switch (value)
            {
                case Node3D node:
                    return node.Geometry.Point;
                case TopolReference reference when reference.Topol is ModelFace face:
                    if (face.Surface is PlaneSurface)
                    {
                        return GetPlaneSurfaceCircleEdge(face)?.Geometry?.CurvePoint;
                    }

                    if (face.Surface is CylinderSurface)
                    {
                        return GetCylindricalSurfaceCircleEdges(face).FirstOrDefault()?.Geometry?.CurvePoint;
                    }

                    return null;
                case LCS lcs:
                    {
                        var loc = lcs.Geometry;
                        if (loc == null) return null;

                        return lcs.Geometry.Origin;
                    }
                default:
                    return null;
            }
        }

        /// <summary>
        /// Keeps edges that have a curve point and a direction colinear with the cylinder face's
        /// direction. With two or more, it returns the two ends: the edges with the smallest and
        /// largest signed distance from the first edge's plane. For example, distances 0, -30 and
        /// 20 return the -30 and 20 edges. With fewer than two, the filtered list comes back as is,
        /// possibly empty.
        /// </summary>
        internal static IEnumerable<ModelEdge> GetCylindricalSurfaceCircleEdges(ModelFace face)
        {
            if (face.Surface is CylinderSurface)
            {
                var shaftDirection = face.Geometry.Direction;
                IEnumerable<ModelEdge> modelEdges = face.Edges.OfType<ModelEdge>().Where(currentEdge =>
                {
                    if (currentEdge.Geometry?.CurvePoint != null)
                    {
                        var currentDirection = currentEdge.Geometry?.Direction;
                        if (currentDirection != null)
                        {
                            return shaftDirection.Colinear(currentDirection);
                        }
                    }

                    return false;
                }).ToList();

                if (modelEdges.Count() >= 2)
                {
                    var firstEdge = modelEdges.First();
                    ModelPlane referencePlane = firstEdge.Geometry.Plane;
                    ModelDirection referenceNormal = firstEdge.Geometry.Direction;

                    // Ascending sort, so First is the most negative distance and Last the most
                    // positive; the first edge itself sits at 0.
                    var edgesWithDistance = modelEdges.Select(edge => new Tuple<double, ModelEdge>(GetSignedDistance(referencePlane, referenceNormal, edge), edge)).ToList().OrderBy(tuple => tuple.Item1).ToList();

                    return new List<ModelEdge>()
                    {
                        edgesWithDistance.First().Item2,
                        edgesWithDistance.Last().Item2
                    };
                }
                else
                    return modelEdges;
            }

            return Enumerable.Empty<ModelEdge>();
        }


        /// <summary>
        /// A planar face with exactly one edge returns that edge whatever its curve type. Otherwise
        /// the circle edge with the largest radius wins; for example, circles of radius 0.02 and
        /// 0.05 among straight edges give the 0.05 circle. Null comes back when there is no circle
        /// edge or the face is not planar.
        /// </summary>
        internal static ModelEdge GetPlaneSurfaceCircleEdge(ModelFace face)
        {
            if (face.Surface is PlaneSurface)
            {
                List<ModelEdge> modelEdges = face.Edges.OfType<ModelEdge>().ToList();
                if (modelEdges.Count == 1)
                    return modelEdges.First();

                if (modelEdges.Count > 0)
                {
                    return modelEdges.Where(edge => edge?.Geometry?.Curve is ModelCircleCurve).
                                    Select(edge => new Tuple<double, ModelEdge>(((ModelCircleCurve)edge.Geometry.Curve).Radius, edge)).
                                    OrderByDescending(tuple => tuple.Item1).FirstOrDefault()?.Item2;
                }
            }

            return null;
        }

        /// <summary>
        /// Lays the controls out in one row, one auto-width column each, plus one extra trailing
        /// column. For example, three controls fill columns 0 to 2 of a 4-column grid.
        /// </summary>
        internal static GridControl GetCompactHorizontalGridControl(params BaseControl[] controls)
        {
            int rowCount = controls.Length;
            GridControl gridControl = new GridControl()
            {
                RowCount = 1,
                ColumnCount = rowCount + 1,
            };
            for (int i = 0; i < rowCount; i++)
            {
                gridControl.SetControl(0, i, controls[i]);
                gridControl.SetAutoWidth(i);
            }
            // The extra last column holds no control and only receives this width ratio.
            gridControl.WidthRatios[rowCount] = -1;
            return gridControl;
        }

        /// <summary>
        /// Converts a meter value into the document's model unit; for example, 0.025 with
        /// Millimeters gives 25. A null document, a Custom unit or any unlisted unit returns the
        /// value unchanged.
        /// </summary>
        internal static double ConvertToDocUnits(Document doc, double value)
        {
            if (doc == null)
                return value;

            Unit initialUnit = StandardUnits.Length.Meter;
            switch (doc.Parameters.Settings3D.ModelUnit)
            {
                case LinearUnitType.Millimeters:
                    return initialUnit.ConvertTo(StandardUnits.Length.Millimeter, value);

                case LinearUnitType.Centimeters:
                    return initialUnit.ConvertTo(StandardUnits.Length.Centimeter, value);

                case LinearUnitType.Meters:
                    return initialUnit.ConvertTo(StandardUnits.Length.Meter, value);

                case LinearUnitType.Inches:
                    return initialUnit.ConvertTo(StandardUnits.Length.Inch, value);

                case LinearUnitType.Feet:
                    return initialUnit.ConvertTo(StandardUnits.Length.Foot, value);

                case LinearUnitType.Custom:
                default:
                    return value;
            }
        }

        /// <summary>
        /// Reads the matrix column by column: column 3 is the origin, column 2 the Z axis and
        /// column 0 the X axis. These feed MoveToLCS, so the Y axis is not read from the matrix.
        /// </summary>
        public static AffineTransformation GetAffineTransformation(this TransformationMatrix trMatrix)
        {
            if (trMatrix == null)
                return null;

            var zOrt = GetOrt(trMatrix, 2);
            var xOrt = GetOrt(trMatrix, 0);

            return AffineTransformation.MoveToLCS(GetOrigin(trMatrix), zOrt, xOrt);
        }

        /// <summary>
        /// Uses the LCS origin with its Z and X directions; a disposed LCS gives null.
        /// </summary>
        public static AffineTransformation GetAffineTransformation(this LCS lcs)
        {
            if (lcs.IsDisposed)
                return null;

            var lcsGeometry = lcs.Geometry;
            return AffineTransformation.MoveToLCS(lcsGeometry.Origin, lcsGeometry.DirectionZ, lcsGeometry.DirectionX);
        }

        /// <summary>
        /// Goes through the node's transformation matrix; a disposed node gives null.
        /// </summary>
        public static AffineTransformation GetAffineTransformation(this Node3D node)
        {
            if (node.IsDisposed)
                return null;

            return GetAffineTransformation(node.GetTransformationMatrix());
        }

        /// <summary>
        /// Returns column ort from the first three rows; 0, 1 and 2 give the axis columns that
        /// GetAffineTransformation reads as X and Z, and 3 the translation column that GetOrigin
        /// reads.
        /// </summary>
        public static Direction GetOrt(this TransformationMatrix matrix, int ort)
        {
            var x = matrix[0][ort];
            var y = matrix[1][ort];
            var z = matrix[2][ort];

            return new Direction(x, y, z);
        }

        /// <summary>
        /// Converts the fragment's matrix to an affine transformation first and takes the requested
        /// ort from that.
        /// </summary>
        public static Direction GetOrt(this Fragment3D fragment, int ort)
        {
            return GetAffineTransformation(fragment.GetTransformationMatrix()).GetOrt(ort);
        }

        public static Point3D GetOrigin(this TransformationMatrix matrix)
        {
            var x = matrix[0][3];
            var y = matrix[1][3];
            var z = matrix[2][3];
            return new Point3D(x, y, z);
        }

        /// <summary>
        /// Only a PointsLCS gets a new instance from Create. The copy has every base transformation
        /// group removed, then one named group that maps it by initialLCS's current affine
        /// transformation. A null initialLCS returns null.
        /// </summary>
        public static T CopyLCS<T>(Document doc, T initialLCS, bool associative = true) where T : LCS
        {
            LCS Create(T initData)
            {
                if (initData is PointsLCS)
                {
                    return new PointsLCS(doc);
                }

                return null;
            }

            if (initialLCS == null)
            {
                return null;
            }

            var newLCS = Create(initialLCS);
            TransformationGroupContainer container = newLCS.Transformations;
            // Clearing first leaves the new LCS with exactly one base group, so its placement
            // comes from that group's map alone.
            container.DeleteAllBaseTransfGroups();
            TransformationGroup group = container.AddBaseTransfGroup();
            group.Name = BaseTransfGroupName;
            group.AddMap(initialLCS.GetAffineTransformation());
            // The group's container is left as created when associative is true, the default.
            if (!associative)
                group.TransfContainer.MakeNonAssociative();

            return newLCS as T;
        }

        /// <summary>
        /// Projects the point onto the LCS X axis and returns its distance from the origin in
        /// millimeters. For example, origin (0,0,0), X axis (1,0,0) and point (0.03,0.5,0) give 30.
        /// The distance is unsigned, and a null LCS or point gives null.
        /// </summary>
        public static double? GetProjectionCoordinate(LCS baseLcs, BasePoint3D projectedPoint)
        {
            if (baseLcs == null || projectedPoint == null)
                return null;

            var res = ProjectionOnAxis<LCS>(baseLcs, projectedPoint, LeadingAxis.X).Distance(baseLcs.Geometry.Origin);

            res = Unit.Convert(StandardUnits.Length.Meter, StandardUnits.Length.Millimeter, res);
            return res;
        }

        /// <summary>
        /// Builds an axis through the LCS origin along the chosen LCS axis and projects the point
        /// onto it. A null argument or a disposed LCS gives null.
        /// </summary>
        public static Point3D ProjectionOnAxis<T>(T lcs, BasePoint3D pojectedPoint, LeadingAxis axis = LeadingAxis.X) where T : LCS
        {

            if (lcs == null || pojectedPoint == null || lcs.IsDisposed)
                return null;

            int axisIndex = SelectAxisIndex(axis);

            var xOrt = GetOrt(lcs.GetAffineTransformation(), axisIndex);
            Axis projectedAxis = new Axis(lcs.Geometry.Origin, xOrt);
            return projectedAxis.PointProjection(pojectedPoint);
        }


        /// <summary>
        /// Projects the point, then tests the projected point's coordinate at index (int)axis for
        /// being below zero.
        /// </summary>
        public static bool IsNegativeProjection<T>(T lcs, ModelPoint3D point, LeadingAxis axis = LeadingAxis.X) where T : LCS
        {
            var tempPoint = ProjectionOnAxis<T>(lcs, point, axis);
            var axisIndex = (int)axis;
            return tempPoint[axisIndex] < 0;
        }

        /// <summary>
        /// The point is projected on the chosen axis first. GetProjectionCoordinate then projects
        /// that result again on the LCS X axis and returns its distance from the origin in
        /// millimeters.
        /// </summary>
        public static double? GetProjectionCoordinate<T>(T lcs, ModelPoint3D point, LeadingAxis axis) where T : LCS
        {
            var projectedPoint = ProjectionOnAxis(lcs, point, axis);
            return GetProjectionCoordinate(lcs, projectedPoint);
        }

        /// <summary>
        /// LCS origin or node point in model meters; any other object gives null.
        /// </summary>
        public static ModelPoint3D FindPointFromBind(ModelObject object3D)
        {
            if (object3D is LCS lcs)
            {
                return lcs.Geometry.Origin;
            }

            if (object3D is Node3D node)
            {
                return node.Geometry.Point;
            }

            return null;
        }

        /// <summary>
        /// Converts each coordinate from meters to millimeters independently, so (0.1, 0, -0.002)
        /// becomes (100, 0, -2).
        /// </summary>
        public static Geometry.Point3D FindPoint3D(ModelPoint3D object3D)
        {
            Geometry.Point3D point = new Geometry.Point3D
            {
                X = Unit.Convert(StandardUnits.Length.Meter, StandardUnits.Length.Millimeter, object3D.X),
                Y = Unit.Convert(StandardUnits.Length.Meter, StandardUnits.Length.Millimeter, object3D.Y),
                Z = Unit.Convert(StandardUnits.Length.Meter, StandardUnits.Length.Millimeter, object3D.Z)
            };
            return point;
        }

        public static Geometry.Point3D FindPoint3D(Point3D point)
        {
            Geometry.Point3D point3D = new Geometry.Point3D
            {
                X = Unit.Convert(StandardUnits.Length.Meter, StandardUnits.Length.Millimeter, point.X),
                Y = Unit.Convert(StandardUnits.Length.Meter, StandardUnits.Length.Millimeter, point.Y),
                Z = Unit.Convert(StandardUnits.Length.Meter, StandardUnits.Length.Millimeter, point.Z)
            };
            return point3D;
        }


        /// <summary>
        /// X maps to 0, Y to 1 and Z to 2; any other value falls back to 0.
        /// </summary>
        public static int SelectAxisIndex(LeadingAxis axis)
        {
            int axisIndex = 0;
            if (axis == LeadingAxis.X)
                axisIndex = 0;
            else if (axis == LeadingAxis.Y)
                axisIndex = 1;
            else if (axis == LeadingAxis.Z)
                axisIndex = 2;
            return axisIndex;
        }

        /// <summary>
        /// A null object is skipped. Without options, DeleteOptions(true) is used, and non-actual
        /// file links are refreshed after each deletion.
        /// </summary>
        public static void DeleteFromDocument(this Document doc, ModelObject obj, DeleteOptions options = null)
        {
            if (obj == null)
                return;

            if (options == null)
                options = new DeleteOptions(true);

            doc.DeleteObjects(new ObjectArray(obj), options);
            doc.FileLinks.RefreshNonActual();
        }

        /// <summary>
        /// Looks up one object per attribute name; the lookup runs lazily inside the IEnumerable
        /// overload, whose null filter drops names that find nothing.
        /// </summary>
        public static void DeleteFromDocument(this Document doc, IEnumerable<IntAttribute> attributes, DeleteOptions options = null)
        {
            if (attributes == null ||
                (attributes != null && attributes.Count() == 0))
                return;

            IEnumerable<ModelObject> objects = attributes.Select(it => doc.GetObjectByAttribute<ModelObject>(it.Name));

            DeleteFromDocument(doc, objects, options);
        }

        /// <summary>
        /// Same as the IntAttribute overload, but each string is the attribute name itself.
        /// </summary>
        public static void DeleteFromDocument(this Document doc, IEnumerable<string> attributes, DeleteOptions options = null)
        {
            if (attributes == null ||
                (attributes != null && attributes.Count() == 0))
                return;

            IEnumerable<ModelObject> objects = attributes.Select(it => doc.GetObjectByAttribute<ModelObject>(it));

            DeleteFromDocument(doc, objects, options);
        }

        /// <summary>
        /// Every other overload ends here. Null or empty input returns without refreshing links,
        /// and null entries are removed before deleting. The source sequence is enumerated once by
        /// Count and again by the filter.
        /// </summary>
        public static void DeleteFromDocument(this Document doc, IEnumerable<ModelObject> objects, DeleteOptions options = null)
        {
            if (objects == null ||
                 (objects != null && objects.Count() == 0))
                return;

            if (options == null)
                options = new DeleteOptions(true);

            var activeObjects = objects.Where(it => it != null);

            doc.DeleteObjects(new ObjectArray(activeObjects), options);
            doc.FileLinks.RefreshNonActual();
        }

        /// <summary>
        /// The params array comes last, so options must be passed, even as null, before the
        /// objects.
        /// </summary>
        public static void DeleteFromDocument(this Document doc, DeleteOptions options = null, params ModelObject[] objects)
        {
            DeleteFromDocument(doc, objects as IEnumerable<ModelObject>, options);
        }

        /// <summary>
        /// Resolves each id through GetObjectById; ids that find nothing become nulls that the core
        /// overload drops.
        /// </summary>
        public static void DeleteFromDocument(this Document doc, IEnumerable<ulong> objectIds, DeleteOptions options = null)
        {
            if (objectIds == null ||
                (objectIds != null && objectIds.Count() == 0))
                return;

            IEnumerable<ModelObject> objects = objectIds.Select(it => doc.GetObjectById(it));

            DeleteFromDocument(doc, objects, options);
        }

        public static void DeleteFromDocument(this Document doc, DeleteOptions options = null, params ulong[] objectIds)
        {
            if (objectIds == null ||
                (objectIds != null && objectIds.Count() == 0))
                return;

            IEnumerable<ModelObject> objects = objectIds.Select(it => doc.GetObjectById(it));

            DeleteFromDocument(doc, objects, options);
        }

        /// <summary>
        /// The ref parameter is never reassigned; only the attribute is set on the document.
        /// </summary>
        public static void SetTextAttribute(ref Document doc, string name, string value)
        {
            doc.GetAttributes().SetTextAttribute(name, value);
        }

        public static void SetTextAttribute<T>(ref T obj, string name, string value) where T : ModelObject
        {
            obj.GetAttributes().SetTextAttribute(name, value);
        }

        /// <summary>
        /// A null object gives 0, so callers get 0 for an unset binding.
        /// </summary>
        internal static ulong GetObjectId(ModelObject obj)
        {
            return obj != null ? (ulong)obj.ObjectId : 0;
        }

        internal static ulong GetObjectId(Object3D obj)
        {
            return obj != null ? (ulong)obj.ObjectId : 0;
        }

        /// <summary>
        /// An attribute matches when any piece of its name, split by the splitter, equals nameBase
        /// exactly. For example, nameBase "Gear" matches "Pinion_Gear_1" but not "Gears_1". Matches
        /// from all objects are collected in order, duplicates included.
        /// </summary>
        internal static List<ModelAttribute> GetSuitableAttributesByBaseName<T>(string nameBase, ICollection<T> objects, char splitterByBaseName = '_')
            where T : ModelObject
        {
            List<ModelAttribute> resultList = new List<ModelAttribute>();

            foreach (T obj in objects)
            {
                foreach (ModelAttribute attribute in obj.GetAttributes())
                {
                    string name = attribute.Name;
                    string val = attribute.Value?.ToString();
                    if (name.Split(splitterByBaseName).ToList().Exists(it => it == nameBase))
                    {
                        resultList.Add(attribute);
                    }
                }
            }

            return resultList;
        }

        public static bool IsPinionByCenterDistance(GearPair gearPair)
        {
            // The two enums are compared through their integer values; only the center-distance
            // model with the pinion selected counts.
            return (int)gearPair.Parameters.Model == (int)Model.CenterDistance &&
                gearPair.Parameters.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.Pinion;
        }

        public static bool IsGearByCenterDistance(GearPair gearPair)
        {
            return (int)gearPair.Parameters.Model == (int)Model.CenterDistance &&
                gearPair.Parameters.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.Gear;
        }

        /// <summary>
        /// Center-distance model with no tooth number selected, so the ratio drives the pair.
        /// </summary>
        public static bool IsRatioCenterDistance(GearPair gearPair)
        {
            return (int)gearPair.Parameters.Model == (int)Model.CenterDistance &&
                gearPair.Parameters.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.None;
        }

        public static bool IsBevelPinionByRatio(BevelGearPair bevel)
        {
            return bevel.Parameters.MainGearingInput.BevelRatioInputType == BevelRatioInputType.Ratio &&
                bevel.Parameters.MainGearingInput.RatioToothSelectedModel == Bevel.RatioToothSelectedModel.Pinion;
        }

        public static bool IsBevelGearByRatio(BevelGearPair bevel)
        {
            return bevel.Parameters.MainGearingInput.BevelRatioInputType == BevelRatioInputType.Ratio &&
                bevel.Parameters.MainGearingInput.RatioToothSelectedModel == Bevel.RatioToothSelectedModel.Gear;
        }

        /// <summary>
        /// Each calculation standard has its own tooth-form enum, so the check is made per
        /// standard. Any standard other than these three gives false.
        /// </summary>
        public static bool IsBevelNonStraight(BevelGearPair bevel)
        {
            return ((bevel.Parameters.GeometryCalcInput.CalcStandard == Bevel.CalcStandard.ISO23509 &&
                bevel.Parameters.GeometryCalcInput.BevelToothFormType != BevelToothFormType.Straight) ||
                ((bevel.Parameters.GeometryCalcInput.CalcStandard == Bevel.CalcStandard.Gost19624_74_19326_73) &&
                bevel.Parameters.GeometryCalcInput.BevelToothFormTypeGost != BevelToothFormTypeGost.Straight) ||
                ((bevel.Parameters.GeometryCalcInput.CalcStandard == Bevel.CalcStandard.Din3971) &&
                bevel.Parameters.GeometryCalcInput.FormTypeDin != BevelToothFormTypeDin.Straight));
        }

        /// <summary>
        /// Applies only when the worm and the wheel are not both bound, the standard is GOST 19650
        /// and no user center distance is set.
        /// </summary>
        public static bool IsWormByCenterDistanceListGost(Worm.WormGearPair worm)
        {
            return !(worm.WormBinding.HasValue() && worm.WheelBinding.HasValue()) &&
                   worm.Input.GeometryInput.WormCalcStandard == TFlex.Gears.Worm.WormCalcStandard.Gost19650 &&
                   !worm.Input.MainParamsInput.IsUserCenterDistance;
        }

        /// <summary>
        /// Same binding and user-distance rules as the GOST case, but for any other standard. The
        /// input type must also be one of the two center-distance input types.
        /// </summary>
        public static bool IsWormByCenterDistanceListDinIso(Worm.WormGearPair worm)
        {
            return !(worm.WormBinding.HasValue() && worm.WheelBinding.HasValue()) &&
                   worm.Input.GeometryInput.WormCalcStandard != TFlex.Gears.Worm.WormCalcStandard.Gost19650 &&
                   !worm.Input.MainParamsInput.IsUserCenterDistance &&
                   (worm.Input.MainParamsInput.InputType == TFlex.Gears.Worm.BasicRelativeParametersInputType.ByCentereDistanceAndReferenceDiameter ||
                   worm.Input.MainParamsInput.InputType == TFlex.Gears.Worm.BasicRelativeParametersInputType.ByCentereDistanceAndShift);
        }

        /// <summary>
        /// A free center-distance value is used when the field is enabled and neither standard list
        /// case applies.
        /// </summary>
        public static bool IsWormByCenterDistanceValue(Worm.WormGearPair worm)
        {
            return worm.Input.MainParamsInput.IsCenterDistanceEnabled(worm) &&
                !IsWormByCenterDistanceListDinIso(worm) &&
                !IsWormByCenterDistanceListGost(worm);
        }

        /// <summary>
        /// Teeth-number input makes both this check and IsWormWheelByRatio true; ratio input picks
        /// one side by the selected model.
        /// </summary>
        public static bool IsWormWormByRatio(Worm.WormGearPair worm)
        {
            return (worm.Input.MainParamsInput.WormRatioInputType == TFlex.Gears.Worm.WormRatioInputType.Ratio &&
                worm.Input.MainParamsInput.RatioToothSelectedModel == Worm.WormRatioToothSelectedModel.Worm) ||
                worm.Input.MainParamsInput.WormRatioInputType == TFlex.Gears.Worm.WormRatioInputType.TeethNumber;
        }

        public static bool IsWormWheelByRatio(Worm.WormGearPair worm)
        {
            return (worm.Input.MainParamsInput.WormRatioInputType == TFlex.Gears.Worm.WormRatioInputType.Ratio &&
                worm.Input.MainParamsInput.RatioToothSelectedModel == Worm.WormRatioToothSelectedModel.Wheel) ||
                worm.Input.MainParamsInput.WormRatioInputType == TFlex.Gears.Worm.WormRatioInputType.TeethNumber;
        }

        /// <summary>
        /// True only for an external operation whose constant object is a wheel or shaft operation.
        /// </summary>
        public static bool IsDetailObject(this ModelObject modelObject)
        {
            bool isDetail = false;
            if (modelObject is ExternalOperation externalOperation)
            {
                if (externalOperation.ConstObject is WheelOperation ||
                    externalOperation.ConstObject is ShaftOperation)
                    isDetail = true;
            }
            return isDetail;
        }

        /// <summary>
        /// Scans the solids of top-level operations and returns a reference to the first face whose
        /// Identify is a prefix of identify. The search order decides which face wins when several
        /// prefixes match. A null document or empty identify gives null.
        /// </summary>
        internal static TopolReference FindTopolRefById(Document document, string identify)
        {
            if (document == null || string.IsNullOrEmpty(identify))
                return null;

            foreach (var operation in Document3D.GetOperations(document))
            {
                if (IsTopLevelOperation(operation))
                {
                    ModelSolid solid = operation.Geometry.Solid;
                    if (solid != null)
                    {
                        foreach (ModelBody body in solid)
                        {
                            foreach (ModelFace face in body.Faces)
                            {
                                if (identify.StartsWith((face as BaseTopol).Identify))
                                    return face.CreateReference();
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// For a hidden operation, visibility is switched on only while TopLevel is read, then set
        /// back to false, so the operation ends hidden as it started.
        /// </summary>
        internal static bool IsTopLevelOperation(Operation operation)
        {
            if(operation.VisibleInScene)
            {
                return operation.TopLevel;
            }

            operation.VisibleInScene = true;
            var result = operation.TopLevel;
            operation.VisibleInScene = false;

            return result;
        }

        /// <summary>
        /// Distance from the edge's curve point to the plane, negated when the vector from the foot
        /// point to the curve point, normalized, equals the normal under ==. For example, with
        /// plane z=0 and normal (0,0,1), a point at z=0.02 gives -0.02, and a point at z=-0.01
        /// gives 0.01.
        /// </summary>
        internal static double GetSignedDistance(ModelPlane plane, ModelDirection normal, ModelEdge edge)
        {
            var curvePoint = edge.Geometry.CurvePoint;
            Point3D plumb = plane.PointProjection(curvePoint);
            double result = plumb.Distance(curvePoint);
            if ((curvePoint - plumb).NormalizedVector() == normal.NormalizedVector())
            {
                result *= -1;
            }
            return result;
        }
    }
}
