/*
 * Derives a shaft's dimensions from two faces of a T-FLEX 3D body: a planar end face and a side
 * face that is either cylindrical or conical. GetInfo is the entry point. It picks a branch by the
 * side surface type and fills a ShaftBodyInfo with the diameter, the length to the other end, the
 * inner/outer flag and the end-face geometry. It then derives local points from that geometry and
 * fills the paired inner/outer diameters through FindCylFaceBySideFace. The two faces live in
 * readonly fields that instance methods read. Static helpers take a face directly and convert
 * lengths with TFlexUtils.ConvertToDocUnits, using the document of the face's existing or newly
 * created reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    /// <summary> Класс для описания конструктивно-топологических параметров вала </summary>
    partial class ShaftBody
    {
        /// <summary>
        /// Planar end face of the shaft; instance methods treat null or a non-planar face as "no
        /// end geometry" rather than failing.
        /// </summary>
        readonly ModelFace _endFace;
        /// <summary>
        /// Side face of the shaft, which may be cylindrical or conical; GetInfo chooses its branch
        /// by this face's surface type.
        /// </summary>
        readonly ModelFace _cylinderFace;

        internal ShaftBody(ModelFace endFace, ModelFace cylinderFace)
        {
            _endFace = endFace;
            _cylinderFace = cylinderFace;
        }

        /// <summary>
        /// Prefers the cylinder reference and uses the cone reference only when Cylinder is null; a
        /// topol that is not a ModelFace leaves the field null.
        /// </summary>
        internal ShaftBody(ShaftBindingTopolRefs topolRefs)
        {
            _endFace = topolRefs.End?.Topol as ModelFace;
            _cylinderFace = topolRefs.Cylinder != null ? topolRefs.Cylinder.Topol as ModelFace : topolRefs.Cone?.Topol as ModelFace;
        }

        /// <summary> Обнаружить диаметр цилиндрической грани</summary>
        internal static double GetCylinderFaceDiameter(ModelFace modelFace)
        {
            // Null faces and non-cylindrical surfaces yield 0. The radius is doubled before unit
            // conversion, so a radius of 12.5 is converted as 25.
            if (modelFace?.Surface is CylinderSurface cylSurf)
            {
                double diameter = 2d * cylSurf.Radius;
                return TFlexUtils.ConvertToDocUnits(
                    (modelFace.ExistentReference ?? modelFace.CreateReference())?.Document, diameter);
            }
            return 0;
        }

        /// <summary> Обнаружить диаметр конической грани</summary>
        internal static double GetConeFaceDiameter(ModelFace modelFace)
        {
            // Returns the mean diameter of the cone from its first two circular edges, for example
            // radii 10 and 20 give 2 × 15 before conversion. It returns 0 if there are fewer than
            // two circles.
            double retVal = 0;

            //Находим подходящие рёбра модели с типом кривой окружности
            var radiuses = new double[2];
            int radiusIndex = 0;
            if (modelFace?.Surface is ConeSurface)
            {
                foreach (ModelEdge topol in modelFace.Edges)
                {
                    if (topol.Curve is CircleCurve circle)
                    {
                        radiuses[radiusIndex++] = circle.Radius;
                    }
                    // Stopping at two keeps radiusIndex inside the two-slot array when the face
                    // has more circular edges.
                    if (radiusIndex == 2)
                    {
                        break;
                    }
                }
                Document doc = (modelFace.ExistentReference ?? modelFace.CreateReference())?.Document;
                if (radiusIndex == 2)
                {
                    retVal = 2d * TFlexUtils.ConvertToDocUnits(doc, (radiuses[0] + radiuses[1]) / 2d);
                }
            }

            return retVal;
        }

        /// <summary> Обнаружить диаметры конической грани</summary>
        internal static double[] GetConeFaceDiameters(ModelFace modelFace)
        {
            // Same edge scan as GetConeFaceDiameter, but both diameters are kept in ascending
            // order. Slot 0 is the smaller end and slot 1 the larger; both stay 0 when fewer than
            // two circles are found.
            double[] retVal = new double[2];

            //Находим подходящие рёбра модели с типом кривой окружности
            var radiuses = new double[2];
            int radiusIndex = 0;
            if (modelFace?.Surface is ConeSurface)
            {
                foreach (ModelEdge topol in modelFace.Edges)
                {
                    if (topol.Curve is CircleCurve circle)
                    {
                        radiuses[radiusIndex++] = circle.Radius;
                    }
                    if (radiusIndex == 2)
                    {
                        break;
                    }
                }
                Document doc = (modelFace.ExistentReference ?? modelFace.CreateReference())?.Document;
                if (radiusIndex == 2)
                {
                    // Equal radii take the else branch, which yields the same pair.
                    if(radiuses[0]< radiuses[1])
                    {
                        retVal[0] = 2d * TFlexUtils.ConvertToDocUnits(doc, radiuses[0]);
                        retVal[1] = 2d * TFlexUtils.ConvertToDocUnits(doc, radiuses[1]);
                    }
                    else
                    {
                        retVal[1] = 2d * TFlexUtils.ConvertToDocUnits(doc, radiuses[0]);
                        retVal[0] = 2d * TFlexUtils.ConvertToDocUnits(doc, radiuses[1]);
                    }
                }
            }

            return retVal;
        }

        /// <summary> Обнаружить, хранится ли грань в тополе с паттерном внутренней петли </summary>
        internal static bool IsFaceInner(ModelFace face)
        {
            // Walks every loop that each of the face's edges belongs to and reports true on the
            // first Hole, Ring or Edge loop type; a face with no edges returns false.
            foreach (ModelLoop loop in face.Edges.OfType<ModelEdge>().SelectMany(edge => edge.Loops.OfType<ModelLoop>()))
            {
                if (loop.LoopType == LoopType.Hole || loop.LoopType == LoopType.Ring || loop.LoopType == LoopType.Edge)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary> Получить вторую грань ребра(ищем вне отработанной грани) </summary>
        private static ModelFace GetAnotherFace(ModelEdge edge, ModelFace face)
        {
            // Returns null when the edge has no face other than the given one.
            return edge.Faces.OfType<ModelFace>().FirstOrDefault(it => it != face);
        }

        /// <summary> Получить информацию о концевой грани вала </summary>
        internal ShaftBodyInfo GetInfo()
        {
            // Stays null when the side face is missing or is neither a cylinder nor a cone, which
            // leads to the zeroed fallback below.
            ShaftBodyInfo shaftBodyInfo = null;

            if (_cylinderFace?.Surface is CylinderSurface)
            {
                shaftBodyInfo = new ShaftBodyInfo
                {
                    CylinderDiameter = GetCylinderFaceDiameter(_cylinderFace),
                    EndToEndDistance = FindDistanceToOtherEnd(_endFace, _cylinderFace),
                    Geometry = GetEndFaceTopols(),
                    IsCylinderFaceInner = IsCylinderFaceInner(_cylinderFace)
                };
            }
            // For a cone the single-argument FindConeDistanceToOtherEnd is used, and
            // CylinderDiameter holds the mean of the two end diameters, while ConeDiameter1/2 hold
            // the smaller and larger ones.
            if (_cylinderFace?.Surface is ConeSurface)
            {
                shaftBodyInfo = new ShaftBodyInfo
                {
                    EndToEndDistance = FindConeDistanceToOtherEnd(_cylinderFace),
                    IsCylinderFaceInner = IsConeFaceInner(_cylinderFace),
                    CylinderDiameter = GetConeFaceDiameter(_cylinderFace),
                    ConeDiameter1= GetConeFaceDiameters(_cylinderFace)[0],
                    ConeDiameter2= GetConeFaceDiameters(_cylinderFace)[1],
                    Geometry = GetEndFaceTopols()
                };
            }

            if (shaftBodyInfo == null)
            {
                shaftBodyInfo = new ShaftBodyInfo
                {
                    EndToEndDistance = 0,
                    CylinderDiameter = 0,
                    Geometry = null,
                    IsCylinderFaceInner = false
                };
            }

            // LocalPoints becomes null whenever Geometry is null, as in the fallback case.
            shaftBodyInfo.LocalPoints = GetGeometryPoints(shaftBodyInfo.Geometry);
            // Must run after CylinderDiameter and IsCylinderFaceInner are set, because it copies
            // them into the inner/outer slots.
            FindInnerOuterDiameters(shaftBodyInfo);

            return shaftBodyInfo;
        }

        /// <summary> Находим парную цилиндрическую грань и её диаметр</summary>
        private void FindInnerOuterDiameters(ShaftBodyInfo info)
        {
            // Without an end face there is no face to search from, so the inner/outer diameters
            // are left as they are.
            if (info == null || _endFace == null)
            {
                return;
            }
            bool isCylinderFaceInner = info.IsCylinderFaceInner;
            if (isCylinderFaceInner)
            {
                info.InnerCylinderDiameter = info.CylinderDiameter;
            }
            else
            {
                info.OuterCylinderDiameter = info.CylinderDiameter;
            }

            // The known face's inner flag is passed as the search flag, and the diameter found
            // goes into the opposite slot. For example, an outer face of diameter 40 sets
            // OuterCylinderDiameter = 40, and a face found by the search sets
            // InnerCylinderDiameter.
            bool innerLookingFor = isCylinderFaceInner;
            var lookingForFace = FindCylFaceBySideFace(_endFace, innerLookingFor);
            // If no paired face is found, the opposite diameter slot keeps its previous value.
            if (lookingForFace == null)
            {
                return;
            }

            // A paired face that is not cylindrical gives 0 here.
            double diameter = GetCylinderFaceDiameter(lookingForFace);

            if (innerLookingFor)
            {
                info.OuterCylinderDiameter = diameter;
            }
            else
            {
                info.InnerCylinderDiameter = diameter;
            }
        }

        /// <summary> Находим, является ли цилиндрическая граница внутренней или внешней</summary>
        internal static bool IsCylinderFaceInner(ModelFace cylinderFace)
        {
            // Takes a point at the centre of the face's UV box, projects it onto the axis, and
            // checks whether the oriented normal points toward the axis. Any null intermediate
            // result, or a non-cylindrical surface, answers false.
            if (!(cylinderFace?.Surface is CylinderSurface cylinderSurface))
            {
                return false;
            }

            // Получаем центральную точку на поверхности
            BaseUVBox boundingBox = cylinderFace.UVBox;
            UV inDot2 = new UV
            {
                U = 0.5 * (boundingBox.LowU + boundingBox.HighU),
                V = 0.5 * (boundingBox.LowV + boundingBox.HighV)
            };
            Point3D evalPoint = cylinderSurface.Eval(inDot2);
            if (evalPoint == null)
            {
                return false;
            }

            Point3D pointOnAxle = cylinderSurface.Axis.PointProjection(evalPoint);
            if (pointOnAxle == null)
            {
                return false;
            }

            Direction faceDirection = cylinderSurface.Normal(inDot2);
            if (faceDirection == null)
            {
                return false;
            }
            // Выбираем направление нормали (если так задано в модели)
            if (!cylinderFace.Sense)
            {
                // Sense false means the face is oriented opposite to the surface normal, so the
                // normal is flipped to match the face.
                faceDirection *= -1;
            }

            // For a bore of radius 5 along Z, the point (5,0,0) projects to (0,0,0), giving the
            // vector (−5,0,0). A normal of (−1,0,0) gives a positive product (inner); a normal of
            // (1,0,0) gives a negative one (outer).
            return (pointOnAxle - evalPoint) * faceDirection > 0;
        }

        /// <summary> Находим, является ли коническая граница внутренней или внешней</summary>
        static bool IsConeFaceInner(ModelFace coneFace)
        {
            // Same test as IsCylinderFaceInner applied to a cone; the sign of the product with the
            // vector toward the axis decides inner or outer.
            if (!(coneFace?.Surface is ConeSurface coneSurface))
            {
                return false;
            }

            // Получаем центральную точку на поверхности
            BaseUVBox boundingBox = coneFace.UVBox;
            UV inDot2 = new UV
            {
                U = 0.5 * (boundingBox.LowU + boundingBox.HighU),
                V = 0.5 * (boundingBox.LowV + boundingBox.HighV)
            };
            Point3D evalPoint = coneSurface.Eval(inDot2);
            if (evalPoint == null)
            {
                return false;
            }

            Point3D pointOnAxle = coneSurface.Axis.PointProjection(evalPoint);
            if (pointOnAxle == null)
            {
                return false;
            }

            Direction faceDirection = coneSurface.Normal(inDot2);
            if (faceDirection == null)
            {
                return false;
            }
            // Выбираем направление нормали (если так задано в модели)
            if (!coneFace.Sense)
            {
                faceDirection *= -1;
            }

            return (pointOnAxle - evalPoint) * faceDirection > 0;
        }

        /// <summary> Найти геометрию торцевой грани вала </summary>
        internal ShaftBodyGeometry GetEndFaceTopols()
        {
            // Returns null unless the end face is planar and has a circular edge with geometry
            // whose start can be evaluated.
            if (!(_endFace?.Surface is PlaneSurface))
            {
                return null;
            }

            var edge = _endFace.GetPlaneSurfaceCircleEdge();
            if (edge?.Geometry == null)
                return null;

            Point3D startPoint;

            // The curve and the interval are disposed right after evaluation; startPoint serves
            // only as the validity check before the result is built.
            using (var topolCurve = edge.Curve)
            using (var interval = edge.Interval)
            {
                startPoint = topolCurve.Eval(interval.Start);
            }

            if (startPoint == null)
                return null;

            // CenterPoint is the circle edge's CurvePoint, and FaceNormal is the end plane's
            // direction.
            return new ShaftBodyGeometry
            {
                CenterPoint = edge.Geometry.CurvePoint,
                CircleEdge = edge,
                FaceNormal = _endFace.Geometry.Direction
            };
        }

        /// <summary> Получить точки геометрии </summary>
        ShaftBodyPoints GetGeometryPoints(ShaftBodyGeometry geometry)
        {
            // Null geometry, an invalid edge curve or a failed evaluation all yield null, which
            // GetInfo stores as LocalPoints.
            if (geometry == null)
            {
                return null;
            }

            var circleEdge = geometry.CircleEdge;

            Point3D startPoint;

            using (var edgeCurve = circleEdge.Geometry.Curve)
            {
                if (!edgeCurve.Valid)
                {
                    return null;
                }
                // The edge's start is taken at the lower end of the curve's parameter interval.
                double start = edgeCurve.Param.Interval.Start;
                startPoint = edgeCurve.Eval(start);
            }

            if (startPoint == null)
            {
                return null;
            }

            // CenterPosition is built as a new Point3D from the edge's CurvePoint. DirectionInto
            // is the end-face direction reversed.
            return new ShaftBodyPoints
            {
                CenterPosition = new Point3D(circleEdge.Geometry.CurvePoint),
                EdgeStartPosition = startPoint,
                DirectionInto = _endFace.Geometry.Direction * -1
            };
        }
        
        /// <summary> Найти расстояние до второго конца вала. Используется как запасной вариант </summary>
        /// <param name="endFace"> Торцевая поверхность Цилиндра </param>
        /// <param name="cylinderFace"> Цилиндрическая поверхность Цилиндра </param>
        static double FindDistanceToOtherEnd(ModelFace endFace, ModelFace cylinderFace)
        {
            // Both faces must have the expected surface types; otherwise the distance is 0 and no
            // conversion is done.
            if (!(endFace?.Surface is PlaneSurface endPlane) ||
                !(cylinderFace?.Surface is CylinderSurface))
            {
                return 0;
            }

            Box cylinderFaceBoundBox = cylinderFace.FindBoundBox();
            
            // The centre of the side face's bounding box is projected onto the line through the
            // end plane's origin along its normal. dirToPlane then points from the body's middle
            // toward the end.
            Point3D cylinderFaceCenter = new Point3D(cylinderFaceBoundBox.Minimum) +
                                         (cylinderFaceBoundBox.Maximum - cylinderFaceBoundBox.Minimum) * 0.5;
            cylinderFaceCenter = new Axis(endPlane.Plane.Origin, endPlane.Plane.Normal)
                .PointProjection(cylinderFaceCenter);
            Direction dirToPlane = new Direction(endPlane.Plane.Origin - cylinderFaceCenter);

            // Candidates are the other planar faces of the body that are parallel to the end face
            // and lie on the far side of the centre. The chosen one is the nearest: ordering
            // descending and taking the last gives the smallest distance. Example: end at z=0,
            // centre at z=−25, planes at z=−50 and z=−80 qualify with distances 50 and 80, and 50
            // is chosen. A plane at z=−10 is rejected because its direction from the centre
            // matches dirToPlane.
            var result = endFace.Body?
                .Faces.OfType<ModelFace>()
                .Where(it => it != endFace
                             && it.Surface is PlaneSurface surface
                             && surface.Plane.Normal.Colinear(endPlane.Plane.Normal)
                             && dirToPlane * new Direction(surface.Plane.Origin - cylinderFaceCenter) < 0)
                .Select(it =>
                {
                    BasePoint3D point = ((PlaneSurface)it.Surface).Plane.Origin;
                    // The distance is measured from the candidate plane's origin to its projection
                    // on the end plane, which is the gap between the two parallel planes.
                    return Tuple.Create((endPlane.Plane.PointProjection(point) - point).Magnitude, it);
                })
                .OrderByDescending(it => it.Item1)
                .LastOrDefault();

            // When no candidate exists the distance falls back to 0 and the document to null.
            double distance = result?.Item1 ?? 0;
            var resultFace = result?.Item2;
            var doc = (resultFace?.ExistentReference ?? resultFace?.CreateReference())?.Document;

            return TFlexUtils.ConvertToDocUnits(doc, distance);
        }

        /// <summary> Найти расстояние до второго конца вала. Используется как запасной вариант </summary>
        /// <param name="endFace"> Торцевая поверхность Цилиндра </param>
        /// <param name="cylinderFace"> Цилиндрическая поверхность Цилиндра </param>
        static double FindConeDistanceToOtherEnd(ModelFace endFace, ModelFace cylinderFace)
        {
            // Same search as FindDistanceToOtherEnd, except that the side face must be conical;
            // the bounding-box centre of the cone face is used in the same way.
            if (!(endFace?.Surface is PlaneSurface endPlane) ||
                !(cylinderFace?.Surface is ConeSurface))
            {
                return 0;
            }

            Box cylinderFaceBoundBox = cylinderFace.FindBoundBox();

            Point3D cylinderFaceCenter = new Point3D(cylinderFaceBoundBox.Minimum) +
                                         (cylinderFaceBoundBox.Maximum - cylinderFaceBoundBox.Minimum) * 0.5;
            cylinderFaceCenter = new Axis(endPlane.Plane.Origin, endPlane.Plane.Normal)
                .PointProjection(cylinderFaceCenter);
            Direction dirToPlane = new Direction(endPlane.Plane.Origin - cylinderFaceCenter);

            var result = endFace.Body?
                .Faces.OfType<ModelFace>()
                .Where(it => it != endFace
                             && it.Surface is PlaneSurface surface
                             && surface.Plane.Normal.Colinear(endPlane.Plane.Normal)
                             && dirToPlane * new Direction(surface.Plane.Origin - cylinderFaceCenter) < 0)
                .Select(it =>
                {
                    BasePoint3D point = ((PlaneSurface)it.Surface).Plane.Origin;
                    return Tuple.Create((endPlane.Plane.PointProjection(point) - point).Magnitude, it);
                })
                .OrderByDescending(it => it.Item1)
                .LastOrDefault();

            double distance = result?.Item1 ?? 0;
            var resultFace = result?.Item2;
            var doc = (resultFace?.ExistentReference ?? resultFace?.CreateReference())?.Document;

            return TFlexUtils.ConvertToDocUnits(doc, distance);
        }

        /// <summary> Найти расстояние до второго конца вала. Используется как запасной вариант </summary>
        /// <param name="coneFace"> конусная поверхность </param>
        static double FindConeDistanceToOtherEnd(ModelFace coneFace)
        {
            // Measures a cone's length as the largest distance between the points reported by its
            // circular edges; it needs no end face.
            if (!(coneFace?.Surface is ConeSurface))
            {
                return 0;
            }

            //Находим подходящие рёбра модели с типом кривой окружности
            var conesEdge = coneFace.Edges.OfType<ModelEdge>().ToList();
            List<Point3D> points = new List<Point3D>();
            for (int i = 0; i < conesEdge.Count; i++)
            {
                var edge = conesEdge.ElementAt(i);
                if (edge.Curve is CircleCurve)
                {
                    // Each point is copied from the edge geometry's CurvePoint, the same value
                    // GetEndFaceTopols uses as the circle's CenterPoint.
                    points.Add(new Point3D(edge.Geometry.CurvePoint.X, edge.Geometry.CurvePoint.Y, edge.Geometry.CurvePoint.Z));
                }
            }

            // At least two circles are needed to form a distance, so a cone with one or no
            // circular edge gives 0.
            if (points.Count< 2)
            {
                return 0;
            }
            double distance=0;
            // Every ordered pair is compared. For points at z=0, 30 and 50, the maximum is 50, the
            // span between the outermost circles.
            for (int i = 0; i < points.Count; i++)
            {
                for (int j = 0; j < points.Count; j++)
                {
                    if (i==j)
                    {
                        continue;
                    }
                    if (points.ElementAt(i).Distance(points.ElementAt(j)) > distance)
                    {
                        distance = points.ElementAt(i).Distance(points.ElementAt(j));
                    }
                }
            }

            // The face is cast to ModelTopol to reach its references, and the document for unit
            // conversion comes from either reference.
            var doc =  (((ModelTopol)coneFace)?.ExistentReference ?? ((ModelTopol)coneFace)?.CreateReference())?.Document;

            return TFlexUtils.ConvertToDocUnits(doc, distance);
        }
    }
}
