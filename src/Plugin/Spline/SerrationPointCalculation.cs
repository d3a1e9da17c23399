using System;

using TFlex.Model.Model3D;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Набор функция выдачи требуемых точек и дуг.
    /// </summary>
    class SerrationPointCalculation
    {

        #region GrooveSideLine Start&End Point
        /// <summary>
        /// Вычисляет точку окружности диаметра делительной окружности
        /// ступицы и эскизной прямой.
        /// </summary>
        public PipePathPoint HubOuterDiamSideLineRight(SerrationSplineGeometryObjects geomObjects)
        {
            return TypicalGeometricTasks.CircleAndLineIntersection(geomObjects.Diam_df1, geomObjects.GrooveSide, positiveRoot: true);
        }

        /// <summary>
        /// Вычисляет точку окружности диаметра делительной окружности
        /// вала и эскизной прямой.
        /// </summary>
        public PipePathPoint ShaftOuterDiamSideLineRight(SerrationSplineGeometryObjects geomObjects)
        {
            return TypicalGeometricTasks.CircleAndLineIntersection(geomObjects.Diam_da, geomObjects.GrooveSide, positiveRoot: true);
        }
        #endregion

        #region HubRootRound
        /// <summary>
        /// В результате вычисления получает правую начальную точку 
        /// огругления впадины ступицы.
        /// Координаты точки X,Z.
        /// </summary>
        public PipePathPoint HubRootRoundStartRight(SerrationSplineGeometryObjects geomObjects)
        {
            StraightLine line3 = TypicalGeometricTasks.LineByTwoPoints(geomObjects.HubRootRound.Center, geomObjects.Diam_da1.Center);
            return TypicalGeometricTasks.CircleAndLineIntersection(geomObjects.Diam_df1, line3, positiveRoot: true);
        }

        /// <summary>
        /// В результате вычисления получает правую начальную точку 
        /// скругления вершины зуба вала.
        /// Координаты точки X,Z.
        /// </summary>
        public PipePathPoint ShaftTipRoundStartRight(SerrationSplineGeometryObjects geomObjects)
        {
            StraightLine line1 = TypicalGeometricTasks.LineByTwoPoints(geomObjects.ShaftTipRound.Center, geomObjects.Diam_da.Center);
            return TypicalGeometricTasks.CircleAndLineIntersection(geomObjects.Diam_da, line1, positiveRoot: true);
        }


        /// <summary>
        /// В результате вычислений получает центр окружности,
        /// лежащей на скругленных впадинах зуба ступицы.
        /// </summary>
        public PipePathPoint HubRootRoundingCenterRight(SerrationSplineGeometryObjects geomObjects)
        {
            PipePathPoint point1 = this.HubRootRoundStartRight(geomObjects);

            StraightLine line1 = TypicalGeometricTasks.LineByTwoPoints(geomObjects.Diam_da1.Center, point1);
            // This is the tangent to the hub root circle at the start point. Where it crosses
            // GrooveSide gives the corner that Rounding turns into the root fillet.
            StraightLine line2 = TypicalGeometricTasks.LineNormalToLineThrPoint(line1, point1);
            PipePathPoint point2 = TypicalGeometricTasks.TwoStraightLinesIntersection(geomObjects.GrooveSide, line2);
            point2.Rounding = geomObjects.HubRootRound.Radius;
            return point2;
        }
        /// <summary>
        /// В результате вычислений получает центр окружности,
        /// лежащей на скругленных вершинах зуба вала.
        /// </summary>
        public PipePathPoint ShaftTipRoundingCenterRight(SerrationSplineGeometryObjects geomObjects)
        {   
            PipePathPoint point1 = this.ShaftTipRoundStartRight(geomObjects);
            StraightLine line1 = TypicalGeometricTasks.LineByTwoPoints(geomObjects.Diam_da.Center, point1);
            // This is the tangent to the shaft tip circle at the start point. Where it meets
            // GrooveSide gives the corner that the tip fillet radius rounds.
            StraightLine line2 = TypicalGeometricTasks.LineNormalToLineThrPoint(line1, point1);
            PipePathPoint point2 = TypicalGeometricTasks.TwoStraightLinesIntersection(geomObjects.GrooveSide, line2);
            point2.Rounding = geomObjects.ShaftTipRound.Radius;
            return point2;
        }


        /// <summary>
        /// В результате выислений возвращает конечную точку 
        /// скругления впадины зуба ступицы.
        /// </summary>
        public PipePathPoint HubRootRoundEnd(SerrationSplineGeometryObjects geomObjects)
        {
            // The foot of the perpendicular from the fillet center to GrooveSide is the tangent
            // point where the fillet meets the flank.
            StraightLine line = TypicalGeometricTasks.LineNormalToLineThrPoint
                                 (
                                 geomObjects.GrooveSide, 
                                 geomObjects.HubRootRound.Center
                                 );
            return TypicalGeometricTasks.TwoStraightLinesIntersection(geomObjects.GrooveSide, line);
        }

        /// <summary>
        /// В результате выислений возвращает конечную точку 
        /// скругления вершины зуба вала.
        /// </summary>
        public PipePathPoint ShaftTipRoundEnd(SerrationSplineGeometryObjects geomObjects)
        {
            StraightLine line = TypicalGeometricTasks.LineNormalToLineThrPoint(geomObjects.GrooveSide, geomObjects.ShaftTipRound.Center);
            return TypicalGeometricTasks.TwoStraightLinesIntersection(geomObjects.GrooveSide, line);
        }
        #endregion


        #region HubTip


        /// <summary>
        /// В результате вычислений возвращает правую конечную точку 
        /// скругления зуба ступицы, лежащего на окружности зубчатого 
        /// венца ступицы.
        /// </summary>
        public PipePathPoint HubTipRight(SerrationSplineGeometryObjects geomObjects)
        {
            PipePathPoint point1 = TypicalGeometricTasks.CircleAndLineIntersection(geomObjects.Diam_da1, geomObjects.GrooveSide, positiveRoot: true);
            // Rounding is reset to 0 so that this point stays a sharp vertex in the path.
            point1.Rounding = 0;
            return point1;
        }


        /// <summary>
        /// В результате вычислений возвращает правую точку 
        /// пересечения эскизной прямой с окружностью впадин вала.
        /// </summary>
        public PipePathPoint ShaftRootRight(SerrationSplineGeometryObjects geomObjects)
        {
            PipePathPoint point1 = TypicalGeometricTasks.CircleAndLineIntersection(geomObjects.Diam_df, geomObjects.GrooveSide, positiveRoot: true);
            point1.Rounding = 0;
            return point1;
        }

        /// <summary>
        /// В результате вычислений возвращает правую конечную окружности.
        /// </summary>
        /// <param name="circleCenter">Центр окружности </param>
        /// <param name="point1">Первая точка окружности</param>
        /// <param name="point2">Вторая точка окружности</param>
        /// <param name="radius">Радиус окружности</param>
        public PipePathPoint DiameterArc(PipePathPoint circleCenter, PipePathPoint point1, PipePathPoint point2, double radius)
        {
            StraightLine line1 = TypicalGeometricTasks.LineByTwoPoints(point1, circleCenter);
            StraightLine line2 = TypicalGeometricTasks.LineByTwoPoints(point2, circleCenter);
            // The normals to the radii at both ends are tangents to the circle. Where they meet
            // lies the control corner, whose Rounding gives an arc through point1 and point2. This
            // fails if point1 and point2 are opposite each other, because the tangents are then
            // parallel.
            StraightLine line3 = 
                TypicalGeometricTasks.LineNormalToLineThrPoint(line1, point1);
            StraightLine line4 = 
                TypicalGeometricTasks.LineNormalToLineThrPoint(line2, point2);
            PipePathPoint point3 = TypicalGeometricTasks.TwoStraightLinesIntersection(line3, line4);
            point3.Rounding = radius;
            return point3;
        }

        /// <summary>
        /// В результате вычисления получает правую начальную точку 
        /// скругления вершины зуба ступицы.
        /// Координаты точки X,Z.
        /// </summary>
        public PipePathPoint HubTipRoundStartRight(SerrationSplineGeometryObjects geomObjects)
        {
            StraightLine line = TypicalGeometricTasks.LineNormalToLineThrPoint(geomObjects.GrooveSide, geomObjects.HubTipRound.Center);
            return TypicalGeometricTasks.TwoStraightLinesIntersection(geomObjects.GrooveSide, line);
        }

        /// <summary>
        /// В результате вычисления получает правую начальную точку 
        /// скругления впадины вала.
        /// Координаты точки X,Z.
        /// </summary>
        public PipePathPoint ShaftRootRoundStartRight(SerrationSplineGeometryObjects geomObjects)
        {
            StraightLine line = TypicalGeometricTasks.LineNormalToLineThrPoint(geomObjects.GrooveSide, geomObjects.ShaftRootRound.Center);
            return TypicalGeometricTasks.TwoStraightLinesIntersection(geomObjects.GrooveSide, line);
        }


        /// <summary>
        /// В результате выислений возвращает конечную точку 
        /// скругления вершины зуба ступицы.
        /// </summary>
        public PipePathPoint HubTipRoundEndRight(SerrationSplineGeometryObjects geomObjects)
        {
            StraightLine line1 = TypicalGeometricTasks.LineByTwoPoints(geomObjects.Diam_df.Center, geomObjects.HubTipRound.Center);
            return TypicalGeometricTasks.CircleAndLineIntersection(geomObjects.Diam_da1, line1, positiveRoot: true);
        }


        /// <summary>
        /// В результате выислений возвращает конечную точку 
        /// скругления впадины зуба вала.
        /// </summary>
        public PipePathPoint ShaftRootRoundEndRight(SerrationSplineGeometryObjects geomObjects)
        {
            StraightLine line1 = TypicalGeometricTasks.LineByTwoPoints(geomObjects.Diam_df.Center, geomObjects.ShaftRootRound.Center);
            return TypicalGeometricTasks.CircleAndLineIntersection(geomObjects.Diam_df, line1, positiveRoot: true);
        }

        /// <summary>
        /// В результате вычислений возвращает центр окружности,
        /// лежащей на скругленных вершинах зубьев ( для ступицы ).
        /// </summary>
        public PipePathPoint HubTipRoundCenterRight(SerrationSplineGeometryObjects geomObjects)
        {
            StraightLine line1 = TypicalGeometricTasks.LineByTwoPoints(geomObjects.Diam_df.Center, geomObjects.HubTipRound.Center);
            PipePathPoint point1 = TypicalGeometricTasks.CircleAndLineIntersection(geomObjects.Diam_da1, line1, positiveRoot: true);
            // This is the tangent to the Da1 circle at the radial point through the fillet center.
            // Where it crosses GrooveSide gives the corner for the hub tip fillet.
            StraightLine line2 = TypicalGeometricTasks.LineNormalToLineThrPoint(line1, point1);
            PipePathPoint point2 = TypicalGeometricTasks.TwoStraightLinesIntersection(geomObjects.GrooveSide, line2);
            point2.Rounding = geomObjects.HubTipRound.Radius;
            return point2;
        }
        #endregion

        #region ShaftRootRound
        /// <summary>
        /// В результате вычислений определяет центр окружности,
        /// лежащей на скруглениях впадин
        /// (для вала)
        /// </summary>
        public PipePathPoint ShaftRootRoundCenterRight(SerrationSplineGeometryObjects geomObjects, PipePathPoint arcEnd)
        {
            StraightLine line1 = TypicalGeometricTasks.LineByTwoPoints(geomObjects.Diam_df.Center, geomObjects.ShaftRootRound.Center);
            // The tangent is taken at the arcEnd the caller passes in, not at a recomputed point.
            // arcEnd has to lie on the radial line through the shaft root fillet center.
            StraightLine line2 = TypicalGeometricTasks.LineNormalToLineThrPoint(line1, arcEnd);
            PipePathPoint point2 = TypicalGeometricTasks.TwoStraightLinesIntersection(geomObjects.GrooveSide, line2);
            point2.Rounding = geomObjects.ShaftRootRound.Radius;
            return point2;
        }

        /// <summary>
        /// В результате вычислений определяет точку на окружности DI проставки
        /// с учетом zамера до заходной фаски на выходном диаметре проставки.
        /// 
        public PipePathPoint HubRootDiamChamf(SerrationSplineGeometryObjects geomObjects, double chamfLength)
        {
            // The flank is shifted down by chamfLength. Where it crosses a diameter, that is where
            // the entry chamfer starts. directionUp is false for the hub root and shaft tip, and true
            // for the hub tip and shaft root.
            StraightLine line1 = TypicalGeometricTasks.StraightLineOffset
                (
                initialLine: geomObjects.GrooveSide,
                distance: chamfLength,
                directionUp: false
                );
            return TypicalGeometricTasks.CircleAndLineIntersection(geomObjects.Diam_df1, line1, true);
        }
        /// <summary>
        /// В результате вычислений определяет точку на окружности DE проставки
        /// с учетом zамера до заходной фаски на выходном диаметре проставки.
        /// 
        public PipePathPoint ShaftTipDiamChamf(SerrationSplineGeometryObjects geomObjects, double chamfLength)
        {
            StraightLine line1 = TypicalGeometricTasks.StraightLineOffset
                (
                initialLine: geomObjects.GrooveSide,
                distance: chamfLength,
                directionUp: false
                );
            return TypicalGeometricTasks.CircleAndLineIntersection(geomObjects.Diam_da, line1, true);
        }

        /// <summary>
        /// В результате вычислений определяет точку на окружности DI проставки
        /// с учетом затемнения осевого замера до заходной фаски на выходном диаметре проставки.
        /// 
        public PipePathPoint HubRootSideChamf(SerrationSplineGeometryObjects geomObjects, double chamfLength)
        {
            PipePathPoint point1 = this.HubOuterDiamSideLineRight(geomObjects);
            // The normal to GrooveSide is shifted by chamfLength and intersected with GrooveSide
            // again. This gives a point on the flank that lies chamfLength from its hit on the
            // diameter.
            return TypicalGeometricTasks.TwoStraightLinesIntersection(
                TypicalGeometricTasks.StraightLineOffset(TypicalGeometricTasks.LineNormalToLineThrPoint(geomObjects.GrooveSide, point1), chamfLength, false),
                geomObjects.GrooveSide);
        }
        /// <summary>
        /// В результате вычислений определяет точку на окружности DE проставки
        /// с учетом затемнения осевого замера до заходной фаски на выходном диаметре проставки.
        /// 
        public PipePathPoint ShaftTipSideChamf(SerrationSplineGeometryObjects geomObjects, double chamfLength)
        {
            PipePathPoint point1 = this.ShaftOuterDiamSideLineRight(geomObjects);
            return TypicalGeometricTasks.TwoStraightLinesIntersection(
                TypicalGeometricTasks.StraightLineOffset(
                    TypicalGeometricTasks.LineNormalToLineThrPoint(geomObjects.GrooveSide, point1), chamfLength, false),
                geomObjects.GrooveSide);
        }
        /// <summary>
        /// В результате вычислений определяет точку на окружности Da1 проставки
        /// с учетом замера до заходной фаски на входном диаметре проставки.
        /// 
        public PipePathPoint HubTipDiamChamf(SerrationSplineGeometryObjects geomObjects, double chamfLength)
        {
            StraightLine line1 = TypicalGeometricTasks.StraightLineOffset
                (
                initialLine: geomObjects.GrooveSide,
                distance: chamfLength,
                directionUp: true
                );
            return TypicalGeometricTasks.CircleAndLineIntersection(geomObjects.Diam_da1, line1, true);
        }
        /// <summary>
        /// В результате вычислений определяет точку на окружности Df проставки
        /// с учетом замера до заходной фаски на входном диаметре проставки.
        /// 
        public PipePathPoint ShaftRootDiamChamf(SerrationSplineGeometryObjects geomObjects, double chamfLength)
        {
            StraightLine line1 = TypicalGeometricTasks.StraightLineOffset
                (
                initialLine: geomObjects.GrooveSide,
                distance: chamfLength,
                directionUp: true
                );
            return TypicalGeometricTasks.CircleAndLineIntersection(geomObjects.Diam_df, line1, true);
        }

        /// <summary>
        /// В результате вычислений определяет точку на эскизной прямой проставки
        /// с учетом затемнения осевого замера до заходной фаски на входном диаметре проставки.
        /// 
        public PipePathPoint HubTipSideChamf(SerrationSplineGeometryObjects geomObjects, double chamfLength)
        {
            PipePathPoint point1 = this.HubTipRight(geomObjects);
            return TypicalGeometricTasks.TwoStraightLinesIntersection(
                geomObjects.GrooveSide,
                TypicalGeometricTasks.StraightLineOffset(
                    TypicalGeometricTasks.LineNormalToLineThrPoint(geomObjects.GrooveSide, point1), chamfLength, true));
        }
        /// <summary>
        /// В результате вычислений определяет точку на эскизной прямой проставки
        /// с учетом затемнения осевого замера до заходной фаски на входном диаметре проставки.
        /// 
        public PipePathPoint ShaftRootSideChamf(SerrationSplineGeometryObjects geomObjects, double chamfLength)
        {
            PipePathPoint point1 = this.ShaftRootRight(geomObjects);
            return TypicalGeometricTasks.TwoStraightLinesIntersection(
                geomObjects.GrooveSide,
                TypicalGeometricTasks.StraightLineOffset(
                    TypicalGeometricTasks.LineNormalToLineThrPoint(geomObjects.GrooveSide, point1), chamfLength, true));
        }
        #endregion


        #region ShaftGroove

        /// <summary>
        /// Если карман создается фрезой как получиться это и назначено по умолчанию, то 
        /// вычисляется точка пересечения эскизной прямой и окружности скругления - 
        /// в случае установки свободного расположения кармана изменяется алгоритм вычисления..
        /// Далее при расчете скругленного соединения задействуем точку на эскизной в следствии ее симметричности.
        /// </summary>
        public PipePathPoint FullRoundOnSideLineShaft(SerrationSplineGeometryObjects geomObjects)
        {
            StraightLine line = TypicalGeometricTasks.LineNormalToLineThrPoint(geomObjects.GrooveSide, geomObjects.ShaftRootRound.Center);
            return TypicalGeometricTasks.TwoStraightLinesIntersection(geomObjects.GrooveSide, line);
        }


        /// <summary>
        /// Расчет координат точки на окружности Df вала участвует в расчете координат дополнительных 
        /// точек для завершения рисования окружности с центром в центре вала.
        /// </summary>
        public PipePathPoint ShaftGrooveBottom(
            SerrationSplineGeometryObjects geomObjects
            )
        {
            PipePathPoint point1 = new PipePathPoint();
            point1.Y = 0;
            // Y = 0 picks the top of the Df circle on the symmetry plane. This is the radial depth
            // that the groove bottom is built from.
            point1.Z = geomObjects.Diam_df.Ordinat_z(point1.Y, positiveRoot: true);
            return point1;
        }


        /// <summary>
        /// Вычисляется точка потом при расчете параметров скругления при обходе 
        /// в качестве центра дуги. 
        /// </summary>
        public PipePathPoint ShaftGrooveEdgeRight(
            SerrationSplineGeometryObjects geomObjects
            )
        {

            PipePathPoint point1 = this.ShaftGrooveBottom(geomObjects);
            PipePathPoint point2 = geomObjects.GrooveSide.PointOnLineByZ(point1.Z);
            // The point takes the Z of the groove bottom, projected onto the groove-side line. It
            // uses the hub root rounding radius even though it belongs to the shaft groove, so
            // changing HubRootRound also changes this edge.
            point2.Rounding = geomObjects.HubRootRound.Radius;
            return point2;
        }

        #endregion

        #region GrooveIntersect
        public PipePathPoint GrooveIntersect(
            SerrationSplineGeometryObjects geomObjects
            )
        {
            PipePathPoint point1 = TypicalGeometricTasks.CircleAndLineIntersection(geomObjects.Diam_d0, geomObjects.GrooveSide, positiveRoot: true);
            // The intersection with the d0 circle carries the shaft root rounding radius, so the
            // contour is rounded at this point.
            point1.Rounding = geomObjects.ShaftRootRound.Radius;
            return point1;
        }
        #endregion

        #region OutOfToolGearZone
        public PipePathSegment ShaftHalfCircleInGroove(SerrationSplineGeometryObjects geomObjects, PipePathPoint startPoint, PipePathPoint endPoint)
        {
            PipePathSegment resultSegment = new PipePathSegment();
            // The arc control points lie at the lowest Z of the groove circle, which is center Z
            // minus radius. They sit at ±startPoint.Y, so the arc is symmetric about Y = 0 only
            // when endPoint mirrors startPoint.
            PipePathPoint point1 = new PipePathPoint()
            {
                Z = geomObjects.ShaftHCircleGroove.Center.Z - geomObjects.ShaftHCircleGroove.Radius,
                Y = startPoint.Y,
                Rounding = geomObjects.ShaftHCircleGroove.Radius,
            };
            PipePathPoint point2 = new PipePathPoint()
            {
                Y = -point1.Y,
                Z = point1.Z,
                X = point1.X,
                Rounding = point1.Rounding
            };
            resultSegment.Points.Add(startPoint);
            resultSegment.Points.Add(point1);
            resultSegment.Points.Add(point2);
            resultSegment.Points.Add(endPoint);
            resultSegment.PipePath = SegmentPipePathType.Arc;
            return resultSegment;

        }
        public PipePathSegment HubHalfCircleInGrooveRight(SerrationSplineGeometryObjects geomObjects, PipePathPoint grooveSidePointRight)
        {
            PipePathSegment resultSegment = new PipePathSegment();
            
            Circle HubArcCircle1 = new Circle
            {
                Center = geomObjects.Diam_df1.Center,
                Radius = geomObjects.Diam_df1.Radius + geomObjects.HubHCircleInGroove.Radius
            };
            PipePathPoint endPoint = TypicalGeometricTasks.CircleAndLineIntersection
                (
                 circle: HubArcCircle1,
                 straightLine: geomObjects.AxisLine,
                 positiveRoot: true
                 );

            StraightLine line2 = TypicalGeometricTasks.LineNormalToLineThrPoint(geomObjects.AxisLine, endPoint);
            StraightLine line3 = TypicalGeometricTasks.LineByTwoPoints(grooveSidePointRight, geomObjects.HubHCircleInGroove.Center);
            StraightLine line4 = TypicalGeometricTasks.LineNormalToLineThrPoint(line3, grooveSidePointRight);
            // The corner point is where the tangent at the groove-side point meets the normal to
            // AxisLine through the end point. Its Rounding turns this corner into an arc of the
            // groove radius.
            PipePathPoint middlePoint = TypicalGeometricTasks.TwoStraightLinesIntersection(line4, line2);
            middlePoint.Rounding = geomObjects.HubHCircleInGroove.Radius;
            resultSegment.Points.Add(endPoint);
            resultSegment.Points.Add(middlePoint);
            resultSegment.Points.Add(grooveSidePointRight);
            return resultSegment;
        }
        

        public PipePathSegment HubHalfCircleInGrooveLeft(SerrationSplineGeometryObjects geomObjects, PipePathPoint grooveSidePointRight)
        {
            PipePathSegment resultSegment = new PipePathSegment();
            Circle HubArcCircle1 = new Circle
            {
                Center = geomObjects.Diam_df1.Center,
                Radius = geomObjects.Diam_df1.Radius + geomObjects.HubHCircleInGroove.Radius
            };
            
            // This is the same intersection as point1 below, but mirrored. The left segment
            // therefore starts at the mirrored axis point, while point1 stays on the right side to
            // build the normal line.
            PipePathPoint startPoint = PointMirror(TypicalGeometricTasks.CircleAndLineIntersection
                (
                 circle: HubArcCircle1,
                 straightLine: geomObjects.AxisLine,
                 positiveRoot: true
                 ));
            PipePathPoint point1 = TypicalGeometricTasks.CircleAndLineIntersection
                (
                 circle: HubArcCircle1,
                 straightLine: geomObjects.AxisLine,
                 positiveRoot: true
                 );
            StraightLine line2 = TypicalGeometricTasks.LineNormalToLineThrPoint(geomObjects.AxisLine, point1);
            StraightLine line3 = TypicalGeometricTasks.LineByTwoPoints(grooveSidePointRight, geomObjects.HubHCircleInGroove.Center);
            StraightLine line4 = TypicalGeometricTasks.LineNormalToLineThrPoint(line3, grooveSidePointRight);
            // The corner is built on the right side and then mirrored. This keeps the left groove
            // exactly symmetric to the right one. It depends on AxisLine and the groove center
            // being symmetric about Y = 0.
            PipePathPoint middlepoint = PointMirror(TypicalGeometricTasks.TwoStraightLinesIntersection(line4, line2));
            middlepoint.Rounding = geomObjects.HubHCircleInGroove.Radius;
            // The points are added in the reverse of the right-hand order: groove side, then
            // corner, then axis point. The left half then runs toward the axis, just as the right
            // half runs away from it.
            resultSegment.Points.Add(PointMirror(grooveSidePointRight));
            resultSegment.Points.Add(middlepoint);
            resultSegment.Points.Add(startPoint);
            return resultSegment;
        }

        public PipePathSegment AdditionalClosingSegment(PipePathPoint startPoint, PipePathPoint endPoint, double innerDiam, double cutterDiam)
        {
            PipePathSegment resultSegment = new PipePathSegment();
            PipePathPoint middlepoint1 = new PipePathPoint();
            PipePathPoint middlepoint2 = new PipePathPoint();
            middlepoint1.Y = 0;
            // Z is the inner radius plus the cutter radius. For example, an inner diameter of 40
            // and a cutter diameter of 10 give Z = 25. middlepoint1 is computed but never added to
            // the segment.
            middlepoint1.Z = innerDiam / 2 + cutterDiam / 2;
            middlepoint2.Z = innerDiam / 2 + cutterDiam / 2;
            middlepoint2.Y = startPoint.Y;
            PipePathPoint middlepoint3 = new PipePathPoint();
            // Mirroring in Y makes the closing segment a level run at cutter-center height from +Y
            // to −Y. The run lies between startPoint and endPoint.
            middlepoint3.Y = -middlepoint2.Y;
            middlepoint3.X = middlepoint2.X;
            middlepoint3.Z = middlepoint2.Z;
            resultSegment.Points.Add(startPoint);
            resultSegment.Points.Add(middlepoint2);
            resultSegment.Points.Add(middlepoint3);
            resultSegment.Points.Add(endPoint);
            return resultSegment;
        }
        #endregion

        #region ShapeImage
        /// <summary>
        /// Реализация отражения точки в вертикальной плоскости X0Z.
        /// </summary>
        public PipePathPoint PointMirror(PipePathPoint point)
        {
            PipePathPoint mirroredPoint = new PipePathPoint();
            mirroredPoint.X = point.X;
            mirroredPoint.Y = point.Y;
            mirroredPoint.Z = point.Z;
            mirroredPoint.Rounding = point.Rounding;
            // Only Y changes sign, so the point is reflected in the XZ plane. X, Z and Rounding
            // are copied as they are, and the input point is left unchanged.
            mirroredPoint.Y *= -1;
            return mirroredPoint;
        }

        /// <summary>
        /// Реализация отражения сегмента контура в вертикальной плоскости X0Z.
        /// </summary>
        public PipePathSegment SegmentMirror(PipePathSegment segment)
        {
            PipePathSegment mirroredSegment = new PipePathSegment();
            foreach (PipePathPoint item in segment.Points)
            {
                mirroredSegment.Points.Add(PointMirror(item));
            }
            mirroredSegment.Degree = segment.Degree;
            mirroredSegment.PipePath = segment.PipePath;
            // Each point is mirrored in Y and then the list is reversed, so the mirrored segment
            // runs in the opposite direction to the source. A right-side contour fed in can
            // therefore continue a left-side contour without a change of direction.
            mirroredSegment.Points.Reverse();
            return mirroredSegment;
        }
        #endregion



    }

}
