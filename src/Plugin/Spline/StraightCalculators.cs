/*
 * Builds the flat geometry of a straight-sided spline profile and computes the control points of
 * its contour. StraighGeomObjectsInput carries the raw dimensions. The
 * StraightSplineGeometryObjects constructor turns them into the tip, root and d1 circles, the
 * tooth side line, the width-m line and two fillet circles, building each later object from
 * earlier ones. StraightPointCalculation has no fields: each method takes a finished geometry
 * object and intersects, offsets or projects its circles and lines to return one PipePathPoint,
 * often with a fillet radius stored in Rounding. The mirror and closing-segment helpers then join
 * such points into PipePathSegments, including copies mirrored to negative Y.
 */
using System;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Входные папаметры прямобочнвого профиля контура
    /// </summary>
    internal class StraighGeomObjectsInput
    {
        /// <summary>
        /// Stored as a double and passed straight to SplineAngleCalculation, both in the
        /// constructor and again inside SideLine, so every angle here depends only on this count.
        /// </summary>
        public double TeethNumber { get; set; }
        public double OuterShaftDiam { get; set; }
        public double InnerShaftDiam { get; set; }
        /// <summary>
        /// Becomes SplineCircle_d1, which both the groove circle A and the DIN 5471 fillet circle
        /// are anchored to.
        /// </summary>
        public double GrooveBottomDiameter { get; set; }
        /// <summary>
        /// Gives the intercept of SplineToothSideLine, while Width_m gives a second line with the
        /// same slope through the same SideLine routine.
        /// </summary>
        public double TeethWidth { get; set; }
        public double Width_m { get; set; }
        /// <summary>
        /// Copied into BottomWidth_a (note the differing spelling) and used as the width a by
        /// BottomGrooveCircle and the groove-point methods.
        /// </summary>
        public double BootomWidth_a { get; set; }
        /// <summary>
        /// Copied unchanged; the flat-surface methods use Distance_h as the radius of their helper
        /// circle.
        /// </summary>
        public double Distance_h { get; set; }
        public double Height_n { get; set; }
        /// <summary>
        /// Becomes the radius of RoundingCirclDIN5471.
        /// </summary>
        public double GrooveRounding2 { get; set; }

    }

    /// <summary>
    /// Класс объектов геометрии шлицевого вала
    /// </summary>
    internal class StraightSplineGeometryObjects
    {
        /// <summary>
        /// Leaves every circle and line at its freshly constructed default and every double at
        /// zero; point methods given such an instance compute against those defaults.
        /// </summary>
        public StraightSplineGeometryObjects() { }

        /// <summary>
        /// The order of assignments matters: SplineCircle_d1 and SplineToothSideLine must exist
        /// before BottomGrooveCircle reads them, and SplineToothWidth_m before GrooveRoundingDIN.
        /// The getter-only properties can be assigned only here.
        /// </summary>
        public StraightSplineGeometryObjects(StraighGeomObjectsInput input)
        {
            // Set first because BottomGrooveCircle is handed the property, not the input value.
            BottomWidth_a = input.BootomWidth_a;
            //вычисление углов
            Angle_ARad_Output = SplineAngleCalculation.Angle_ARad_Output(input.TeethNumber);
            // Both angles come from the tooth count alone, so two inputs with the same count get
            // identical angles.
            Angle_A1Rad_Output = SplineAngleCalculation.Angle_A1Rad_Output(input.TeethNumber);
            //формирование окружностей вершин, впадин и внутреннего диаметра 
            SplineCircle_D = TypicalGeometricTasks.SplineCircle(input.OuterShaftDiam);
            // The three circles differ only in the value handed to SplineCircle; the later
            // constructions reuse their centres.
            SplineCircle_d = TypicalGeometricTasks.SplineCircle(input.InnerShaftDiam);
            SplineCircle_d1 = TypicalGeometricTasks.SplineCircle(input.GrooveBottomDiameter);
            //формирование прямых боковой стороны зуба и впадин
            SplineToothSideLine = SideLine(input.TeethNumber, input.TeethWidth);
            // Needs the side line and d1 from the previous steps; see BottomGrooveCircle for how
            // its radius is solved.
            GrooveACircle = BottomGrooveCircle(BottomWidth_a, SplineToothSideLine, SplineCircle_d1);
            // Built by the same SideLine routine as the tooth side line, so it has the same slope
            // and differs only in intercept, taken from Width_m.
            SplineToothWidth_m = SideLine(input.TeethNumber, input.Width_m);
            Distance_h = input.Distance_h;
            Height_n = input.Height_n;
            // Comes last because it depends on both SplineCircle_d1 and SplineToothWidth_m.
            RoundingCirclDIN5471 = GrooveRoundingDIN(SplineCircle_d1, input.GrooveRounding2, SplineToothWidth_m);
        }

        /// <summary>
        /// Окружность вершин впадины
        /// </summary>
        internal Circle SplineCircle_D { get; } = new Circle();
        /// <summary>
        /// Окружность впадин
        /// </summary>
        internal Circle SplineCircle_d { get; } = new Circle();
        /// <summary>
        /// Окружность впадин, заданный по углу А1
        /// </summary>
        internal Circle SplineCircle_d1 { get; } = new Circle();
        /// <summary>
        /// Прямая боковой стороны зуба шлицевого вала
        /// </summary>
        internal StraightLine SplineToothSideLine { get; } = new StraightLine();
        /// <summary>
        /// Прямая ширины пазов по окружности m
        /// </summary>
        internal StraightLine SplineToothWidth_m { get; } = new StraightLine();
        /// <summary>
        /// Окружность скругления дна впадины а
        /// </summary>
        internal Circle GrooveACircle { get; } = new Circle();
        /// <summary>
        /// Окружность скругления вершины зуба
        /// </summary>
        internal Circle RoundingCirclDIN5471 { get; } = new Circle();
        /// <summary>
        /// Дуга угла зуба
        /// </summary>
        internal double Angle_ARad_Output { get; }
        /// <summary>
        /// The A1 angle in radians for the same tooth count; SideLine takes its tangent as the
        /// slope of both lines.
        /// </summary>
        internal double Angle_A1Rad_Output { get; }
        /// <summary>
        /// Ширина впадины по окружности а
        /// </summary>
        internal double BottomWidth_a { get; }
        /// <summary>
        /// Расстояние по оси вала от впадины до вершины зуба
        /// </summary>
        internal double Distance_h { get; }
        /// <summary>
        /// Глубина захвата по Х от вершины зуба до точки пересечения с впадиной
        /// </summary>
        internal double Height_n { get; }

        /// <summary>
        /// Округление вершины зуба по DIN 5471 стандарт
        /// </summary>
        /// <param name="splineCircle_d1">окружность впадин</param>
        /// <param name="grooveRounding">округление</param>
        /// <param name="splineToothWidth_m">ширина впадин </param>
        private Circle GrooveRoundingDIN(Circle splineCircle_d1, double grooveRounding, StraightLine splineToothWidth_m)
        {
            Circle roundingCircl = new Circle();
            Circle circle1 = new Circle();
            circle1.Center = splineCircle_d1.Center;
            // circle1 is d1 grown by the rounding radius, so every point on it lies exactly
            // grooveRounding outside d1.
            circle1.Radius = splineCircle_d1.Radius + grooveRounding;
            // The m line shifted by grooveRounding with directionUp true. A centre lying on both
            // circle1 and this line is r from d1 and from line m, so a circle of radius r there
            // touches both.
            StraightLine line1 = TypicalGeometricTasks.StraightLineOffset(splineToothWidth_m, grooveRounding, true);
            // Of the two intersections, the positive root is taken; Point1 to Point6_2 later read
            // this centre and radius.
            roundingCircl.Center = TypicalGeometricTasks.CircleAndLineIntersection(circle1, line1, true);
            roundingCircl.Radius = grooveRounding;
            return roundingCircl;
        }

        /// <summary>
        /// Радиус окружности A вершины зуба инструмента
        /// </summary>
        /// <param name="distance_A">Ширина впадины по окружности A</param>
        /// <param name="splineToothSideLine"> прямая боковой стороны зуба шлицевого вала</param>
        /// <param name="circle_d1">окружность впадины, построенная по углу A1</param>
        private Circle BottomGrooveCircle(double distance_A, StraightLine splineToothSideLine, Circle circle_d1)
        {
            Circle result = new Circle();
            QuadraticEquation quadraticEquation = new QuadraticEquation();
            // angle_tau is the side line's inclination, and 1/cos(tau) equals sqrt(1 + k²) for
            // slope k. So betta = k + sqrt(1 + k²), which is 1 for slope 0 and about 2.414 for
            // slope 1.
            double angle_tau = Math.Atan(splineToothSideLine.TangensAlfa);
            double betta = splineToothSideLine.TangensAlfa +
                1.0 / Math.Cos(angle_tau);
            // alfa is the side line's value at half the groove width, k·a/2 + b.
            double alfa = splineToothSideLine.TangensAlfa * (distance_A / 2.0) +
                splineToothSideLine.Faktor_b;
            // The three coefficients form a quadratic in the groove radius. Worked example: slope
            // 0, intercept 3, a = 4, d1 radius 10 give betta 1 and alfa 3, so the coefficients are
            // 1, −10 and −87.
            quadraticEquation.Coeff_a = Math.Pow(betta, 2.0);
            quadraticEquation.Coeff_b = 2.0 * (betta * alfa - circle_d1.Radius + (distance_A / 2));
            quadraticEquation.Coeff_c = Math.Pow(alfa, 2.0) - Math.Pow(circle_d1.Radius, 2.0) + Math.Pow(distance_A / 2.0, 2.0);
            // RootOne of the quadratic is taken as the radius; the centre is then placed from it.
            result.Radius = quadraticEquation.RootOne;
            // Centre Y = a/2 + r puts the circle's lowest Y exactly on a/2, the point
            // GrooveAtARight5 returns.
            result.Center.Y = distance_A / 2 + result.Radius;
            //Вычисление координат
            Circle circleZYcoord = new Circle();
            // A helper circle of radius d1 + r around d1's centre: a groove centre on it sits r
            // outside d1, so the groove circle touches d1 from outside.
            circleZYcoord.Radius = circle_d1.Radius + result.Radius;
            circleZYcoord.Center = circle_d1.Center;
            // Ordinat_z gives the Z on that helper circle for the already known Y, using its
            // positive branch.
            result.Center.Z = circleZYcoord.Ordinat_z(result.Center.Y, true);
            return result;
        }
        /// <summary>
        /// Прямая боковой стороны зуба шлицевого вала
        /// </summary>
        /// <param name="teethNumber_z">Число зубьев</param>
        /// <param name="toothWidth_B">Ширина впадины</param>
        /// <returns>Прямая боковой стороны зуба</returns>
        public StraightLine SideLine(double teethNumber_z, double toothWidth_B)
        {
            StraightLine result = new StraightLine();
            // The degree values are used only to choose the branch, and the radian values feed the
            // trigonometry.
            double angle_A1Deg_Output = SplineAngleCalculation.Angle_A1Deg_Output(teethNumber_z);
            double angle_ADeg_Output = SplineAngleCalculation.Angle_ADeg_Output(teethNumber_z);
            double angle_A1Rad_Output = SplineAngleCalculation.Angle_A1Rad_Output(teethNumber_z);
            double angle_ARad_Output = SplineAngleCalculation.Angle_ARad_Output(teethNumber_z);
            // Only exactly 90 and exactly 0 degrees take the special branches. Every other value
            // takes this one, so result always receives a Faktor_b. Example: A1 = 45° and A = 30°
            // with width 6 give slope tan 45° = 1 and intercept 3 / sin 30° = 6.
            if ((angle_A1Deg_Output != 90) && (angle_A1Deg_Output != 0))
            {
                result.TangensAlfa = Math.Tan(angle_A1Rad_Output);
                result.Faktor_b = (0.5 * toothWidth_B) / Math.Sin(angle_ARad_Output);
            }
            else if (angle_A1Deg_Output == 90)
            {
                // At 90° the tangent is unbounded, so the line is flagged vertical instead, and
                // the intercept is plain half width.
                result.SetVertical();
                result.Faktor_b = toothWidth_B / 2;
            }
            else if (angle_A1Deg_Output == 0)
            {
                // At 0° the line is flagged horizontal, again with half width as intercept.
                result.SetHorizontal();
                result.Faktor_b = toothWidth_B / 2;
            }
            return result;
        }
    }
    /// <summary>
    /// Вычисление типовых точек проекции профиля прямобочного зуба шлицевого вала
    /// </summary>
    internal class StraightPointCalculation
    {
        /// <summary>
        /// Фаска на диаметре вершин зубьев
        /// </summary>
        /// <param name="straightSpline">Объекты прямобочного шлицевого вала</param>
        /// <param name="chamfer">Размер фаски</param>
        public PipePathPoint OuterDiamChamfer(StraightSplineGeometryObjects straightSpline, double chamfer)
        {
            // The side line offset by chamfer with directionUp false, intersected with the tip
            // circle, gives the chamfer's end on the tip diameter. ToothSide_OuterDiamChamfer
            // takes this point as its input.
            StraightLine straightLine = TypicalGeometricTasks.StraightLineOffset(straightSpline.SplineToothSideLine, chamfer, false);
            return TypicalGeometricTasks.CircleAndLineIntersection(straightSpline.SplineCircle_D, straightLine, positiveRoot: true);
        }

        /// <summary>
        /// Скругление на вершине зубьев
        /// </summary>
        /// <param name="straightSpline">Объекты прямобочного шлицевого вала</param>
        /// <param name="rounding">Размер скругления</param>
        public PipePathPoint OuterDiamRounding(StraightSplineGeometryObjects straightSpline, double rounding)
        {
            // Built from 2R − 2r, the same diameter form the constructor passes to SplineCircle,
            // so this is the tip circle shrunk by the rounding. Example: tip radius 20 and
            // rounding 1 give the argument 38.
            Circle spline_D0 = TypicalGeometricTasks.SplineCircle(straightSpline.SplineCircle_D.Radius * 2.0 - rounding * 2.0);
            // Offset away from the tip with directionUp false; the fillet centre is the
            // intersection of this line with spline_D0, r from both the flank and the tip.
            StraightLine straightLine = TypicalGeometricTasks.StraightLineOffset(straightSpline.SplineToothSideLine, rounding, false);
            Circle circle_r_a = new Circle();
            circle_r_a.Center = TypicalGeometricTasks.CircleAndLineIntersection(spline_D0, straightLine, positiveRoot: true);
            circle_r_a.Radius = rounding;
            // A radial line from the fillet centre through the shaft centre crosses the tip circle
            // where the fillet touches it, which is the returned point.
            StraightLine straightLine2 = TypicalGeometricTasks.LineByTwoPoints(circle_r_a.Center, straightSpline.SplineCircle_D.Center);
            return TypicalGeometricTasks.CircleAndLineIntersection(straightSpline.SplineCircle_D, straightLine2, positiveRoot: true);
        }
        /// <summary>
        /// Точка на диаметре вершин пересечения с боковой стороной зуба
        /// </summary>
        /// <param name="straightSpline">Объекты прямобочного шлицевого вала</param>
        public PipePathPoint OuterDiam_ToothSide(StraightSplineGeometryObjects straightSpline)
        {
            // The sharp corner of flank and tip circle, with neither chamfer nor rounding.
            return TypicalGeometricTasks.CircleAndLineIntersection(straightSpline.SplineCircle_D, straightSpline.SplineToothSideLine, positiveRoot: true);
        }
        /// <summary>
        /// Точка на диаметре вершин пересечения с боковой стороной зуба +0.5
        /// </summary>
        /// <param name="straightSpline">Объекты прямобочного шлицевого вала</param>
        public PipePathPoint OuterDiam_ToothSideAdd(StraightSplineGeometryObjects straightSpline)
        {
            Circle circle = new Circle();
            // The tip radius enlarged by 0.5, so the returned point lies on the side line just
            // beyond the tip circle.
            circle.Radius = straightSpline.SplineCircle_D.Radius + 0.5;
            circle.Center = straightSpline.SplineCircle_D.Center;
            return TypicalGeometricTasks.CircleAndLineIntersection(circle, straightSpline.SplineToothSideLine, positiveRoot: true);
        }
        /// <summary>
        /// Центр скругления по диаметру вершин
        /// </summary>
        /// <param name="straightSpline">Объекты прямобочного шлицевого вала</param>
        /// <param name="rounding">Размер скругления</param>
        public PipePathPoint OuterDiamRoundCenter(StraightSplineGeometryObjects straightSpline, double rounding)
        {
            // OuterDiamRounding returns only the tangent point, so the same fillet centre is
            // rebuilt below with identical steps.
            PipePathPoint roundPoint = OuterDiamRounding(straightSpline, rounding);
            Circle spline_D0 = TypicalGeometricTasks.SplineCircle(straightSpline.SplineCircle_D.Radius * 2.0 - rounding * 2.0);
            StraightLine straightLine = TypicalGeometricTasks.StraightLineOffset(straightSpline.SplineToothSideLine, rounding, false);
            Circle circle_r_a = new Circle();
            circle_r_a.Center = TypicalGeometricTasks.CircleAndLineIntersection(spline_D0, straightLine, positiveRoot: true);
            circle_r_a.Radius = rounding;
            // The normal to the centre-to-centre line through the tangent point is the tangent to
            // the tip circle there. Its intersection with the side line is the corner vertex of
            // two tangents, and Rounding = r lets the path round that vertex back into the fillet.
            StraightLine straightLine1 = TypicalGeometricTasks.LineNormalToLineThrPoint(
                TypicalGeometricTasks.LineByTwoPoints(circle_r_a.Center, straightSpline.SplineCircle_D.Center), roundPoint);
            PipePathPoint pipePathPoint = TypicalGeometricTasks.TwoStraightLinesIntersection(straightSpline.SplineToothSideLine, straightLine1);
            pipePathPoint.Rounding = circle_r_a.Radius;
            return pipePathPoint;
        }
        /// <summary>
        /// Точка фаски на боковой стороне зуба (по диаметру вершин)
        /// </summary>
        /// <param name="straightSpline">Объекты прямобочного шлицевого вала</param>
        /// <param name="chamfer">Размер фаски</param>
        /// <param name="chmfPointOnDiam">Точка на диаметре вершин где заканчивается фаска</param>
        public PipePathPoint ToothSide_OuterDiamChamfer(StraightSplineGeometryObjects straightSpline, double chamfer, PipePathPoint chmfPointOnDiam)
        {
            // A normal to the side line through chmfPointOnDiam, shifted by chamfer with
            // directionUp false, crosses the side line a chamfer's distance along the flank from
            // that point's foot.
            return TypicalGeometricTasks.TwoStraightLinesIntersection(
                TypicalGeometricTasks.StraightLineOffset(
                    TypicalGeometricTasks.LineNormalToLineThrPoint(straightSpline.SplineToothSideLine, chmfPointOnDiam), chamfer, false), straightSpline.SplineToothSideLine);
        }

        /// <summary>
        /// Точка скругления на боковой стороне зуба (по диаметру вершин)
        /// </summary>
        /// <param name="straightSpline">Объекты прямобочного шлицевого вала</param>
        /// <param name="rounding">Размер скругления</param>
        public PipePathPoint ToothSide_OuterDiamRounding(StraightSplineGeometryObjects straightSpline, double rounding)
        {
            // Same fillet centre as in OuterDiamRounding; its foot on the side line below is where
            // the fillet meets the flank.
            Circle spline_D0 = TypicalGeometricTasks.SplineCircle(straightSpline.SplineCircle_D.Radius * 2.0 - rounding * 2.0);
            StraightLine straightLine = TypicalGeometricTasks.StraightLineOffset(straightSpline.SplineToothSideLine, rounding, false);
            Circle circle_r_a = new Circle();
            circle_r_a.Center = TypicalGeometricTasks.CircleAndLineIntersection(spline_D0, straightLine, positiveRoot: true);
            circle_r_a.Radius = rounding;
            StraightLine straightLine2 = TypicalGeometricTasks.LineNormalToLineThrPoint(straightSpline.SplineToothSideLine, circle_r_a.Center);
            return TypicalGeometricTasks.TwoStraightLinesIntersection(straightSpline.SplineToothSideLine, straightLine2);
        }

        /// <summary>
        /// Точка скругления на боковой стороне зуба (по диаметру впадин)
        /// </summary>
        /// <param name="straightSpline">Объекты прямобочного шлицевого вала</param>
        /// <param name="rounding">Размер скругления</param>
        public PipePathPoint ToothSide_InnerDiamRounding(StraightSplineGeometryObjects straightSpline, double rounding)
        {
            // The root circle grown by r, with the side line offset toward it with directionUp
            // true, mirroring the tip-side construction.
            Circle spline_d0 = TypicalGeometricTasks.SplineCircle(straightSpline.SplineCircle_d.Radius * 2.0 + rounding * 2.0);
            StraightLine straightLine = TypicalGeometricTasks.StraightLineOffset(straightSpline.SplineToothSideLine, rounding, true);
            Circle circle_r_in = new Circle();
            circle_r_in.Center = TypicalGeometricTasks.CircleAndLineIntersection(spline_d0, straightLine, positiveRoot: true);
            circle_r_in.Radius = rounding;
            StraightLine straightLine2 = TypicalGeometricTasks.LineNormalToLineThrPoint(straightSpline.SplineToothSideLine, circle_r_in.Center);
            // The perpendicular foot from the fillet centre on the side line is where the root
            // fillet meets the flank.
            return TypicalGeometricTasks.TwoStraightLinesIntersection(straightSpline.SplineToothSideLine, straightLine2);
        }
        /// <summary>
        /// Точка скругления на боковой стороне зуба повернутая на угол а (по диаметру впадин d1)
        /// </summary>
        public PipePathPoint ToothSide_InnerDiamRounding_d1(StraightSplineGeometryObjects straightSpline, double rounding)
        {
            // Same construction as ToothSide_InnerDiamRounding, but around d1 grown by the
            // rounding.
            Circle spline_d1 = TypicalGeometricTasks.SplineCircle(straightSpline.SplineCircle_d1.Radius * 2.0 + rounding * 2.0);
            StraightLine straightLine = TypicalGeometricTasks.StraightLineOffset(straightSpline.SplineToothSideLine, rounding, true);
            Circle circle_r_in = new Circle();
            circle_r_in.Center = TypicalGeometricTasks.CircleAndLineIntersection(spline_d1, straightLine, positiveRoot: true);
            circle_r_in.Radius = rounding;
            StraightLine straightLine2 = TypicalGeometricTasks.LineNormalToLineThrPoint(straightSpline.SplineToothSideLine, circle_r_in.Center);
            return TypicalGeometricTasks.TwoStraightLinesIntersection(straightSpline.SplineToothSideLine, straightLine2);
        }
        /// <summary>
        /// Точка фаски на боковой стороне зуба (по диаметру впадин)
        /// </summary>
        /// <param name="straightSpline">Объекты прямобочного шлицевого вала</param>
        /// <param name="chamfer">Размер фаски</param>
        /// <param name="chmfPointOnDiam">Точка на диаметре вершин где заканчивается фаска</param>
        public PipePathPoint ToothSide_InnerDiamChamfer(StraightSplineGeometryObjects straightSpline, double chamfer, PipePathPoint chmfPointOnDiam)
        {
            // Same as ToothSide_OuterDiamChamfer, but the normal is shifted with directionUp true,
            // toward the root side.
            return TypicalGeometricTasks.TwoStraightLinesIntersection(
                TypicalGeometricTasks.StraightLineOffset(
                    TypicalGeometricTasks.LineNormalToLineThrPoint(straightSpline.SplineToothSideLine, chmfPointOnDiam), chamfer, true), straightSpline.SplineToothSideLine);
        }

        /// <summary>
        /// The body reads no d1 geometry and matches ToothSide_InnerDiamChamfer; any d1 dependence
        /// comes through chmfPointOnDiam, for example from InnerDiamChamfer_d1.
        /// </summary>
        public PipePathPoint ToothSide_InnerDiamChamfer_d1(StraightSplineGeometryObjects straightSpline, double chamfer, PipePathPoint chmfPointOnDiam)
        {
            return TypicalGeometricTasks.TwoStraightLinesIntersection(
                TypicalGeometricTasks.StraightLineOffset(
                    TypicalGeometricTasks.LineNormalToLineThrPoint(straightSpline.SplineToothSideLine, chmfPointOnDiam),
                    chamfer, true), straightSpline.SplineToothSideLine);
        }
        /// <summary>
        /// Точка на диаметре впадин пересечения с боковой стороной зуба
        /// </summary>
        /// <param name="straightSpline">Объекты прямобочного шлицевого вала</param>
        public PipePathPoint InnerDiam_ToothSide(StraightSplineGeometryObjects straightSpline)
        {
            // The sharp corner of flank and root circle d.
            return TypicalGeometricTasks.CircleAndLineIntersection(straightSpline.SplineCircle_d, straightSpline.SplineToothSideLine, positiveRoot: true);
        }

        public PipePathPoint InnerDiam_ToothSide_d1(StraightSplineGeometryObjects straightSpline)
        {
            // The same corner against d1 instead of d.
            return TypicalGeometricTasks.CircleAndLineIntersection(straightSpline.SplineCircle_d1, straightSpline.SplineToothSideLine, positiveRoot: true);
        }
        /// <summary>
        ///  Скругление на диаметре впадин
        /// </summary>
        /// <param name="straightSpline">Объекты прямобочного шлицевого вала</param>
        /// <param name="rounding">Размер скругления</param>
        public PipePathPoint InnerDiamRounding(StraightSplineGeometryObjects straightSpline, double rounding)
        {
            // dayljinu copies the side line's slope and raises its intercept by r / sin(90° − atan
            // k), which is r·sqrt(1 + k²), the shift of a parallel line r away. Example: k = 1, r
            // = 2 gives about 2.828.
            StraightLine dayljinu = new StraightLine();
            dayljinu.TangensAlfa = straightSpline.SplineToothSideLine.TangensAlfa;
            dayljinu.Faktor_b = straightSpline.SplineToothSideLine.Faktor_b + rounding / Math.Sin(Utils.DegreeToRadians(90.0) - Math.Atan(dayljinu.TangensAlfa));
            // The root circle grown by r; the fillet centre is where it meets the shifted line.
            Circle spline_d0 = TypicalGeometricTasks.SplineCircle(straightSpline.SplineCircle_d.Radius * 2.0 + rounding * 2.0);
            Circle circle_r_in = new Circle();
            circle_r_in.Center = TypicalGeometricTasks.CircleAndLineIntersection(spline_d0, dayljinu, positiveRoot: true);
            circle_r_in.Radius = rounding;
            // The radial line from the fillet centre to the root centre crosses circle d where the
            // fillet touches it.
            StraightLine straightLine2 = TypicalGeometricTasks.LineByTwoPoints(circle_r_in.Center, straightSpline.SplineCircle_d.Center);
            return TypicalGeometricTasks.CircleAndLineIntersection(straightSpline.SplineCircle_d, straightLine2, positiveRoot: true);
        }

        /// <summary>
        /// Same construction as InnerDiamRounding, with every circle taken from d1.
        /// </summary>
        public PipePathPoint InnerDiamRounding_d1(StraightSplineGeometryObjects straightSpline, double rounding)
        {
            StraightLine dayljinu = new StraightLine();
            dayljinu.TangensAlfa = straightSpline.SplineToothSideLine.TangensAlfa;
            dayljinu.Faktor_b = straightSpline.SplineToothSideLine.Faktor_b + rounding / Math.Sin(Utils.DegreeToRadians(90.0) - Math.Atan(dayljinu.TangensAlfa));
            Circle spline_d1 = TypicalGeometricTasks.SplineCircle(straightSpline.SplineCircle_d1.Radius * 2.0 + rounding * 2.0);
            Circle circle_r_in = new Circle();
            circle_r_in.Center = TypicalGeometricTasks.CircleAndLineIntersection(spline_d1, dayljinu, positiveRoot: true);
            circle_r_in.Radius = rounding;
            // Both the radial line and the final intersection use d1's centre and circle.
            StraightLine straightLine2 = TypicalGeometricTasks.LineByTwoPoints(circle_r_in.Center, straightSpline.SplineCircle_d1.Center);
            return TypicalGeometricTasks.CircleAndLineIntersection(straightSpline.SplineCircle_d1, straightLine2, positiveRoot: true);
        }
        /// <summary>
        /// Центр скругления на диаметре впадин
        /// </summary>
        /// <param name="straightSpline">Объекты прямобочного шлицевого вала</param>
        /// <param name="rounding">Размер скругления</param>
        public PipePathPoint InnerDiamRoundCenter(StraightSplineGeometryObjects straightSpline, double rounding)
        {
            // InnerDiamRounding returns only the tangent point, so the fillet centre is rebuilt
            // below with identical steps.
            PipePathPoint roundPoint = InnerDiamRounding(straightSpline, rounding);
            StraightLine dayljinu = new StraightLine();
            dayljinu.TangensAlfa = straightSpline.SplineToothSideLine.TangensAlfa;
            dayljinu.Faktor_b = straightSpline.SplineToothSideLine.Faktor_b + rounding / Math.Sin(Utils.DegreeToRadians(90.0) - Math.Atan(dayljinu.TangensAlfa));
            Circle spline_d0 = TypicalGeometricTasks.SplineCircle(straightSpline.SplineCircle_d.Radius * 2.0 + rounding * 2.0);
            Circle circle_r_in = new Circle();
            circle_r_in.Center = TypicalGeometricTasks.CircleAndLineIntersection(spline_d0, dayljinu, positiveRoot: true);
            circle_r_in.Radius = rounding;
            // Tangent to the root circle at the fillet's tangent point; where it meets the side
            // line is the corner vertex, and Rounding = r rounds it back into the fillet.
            StraightLine straightLine1 = TypicalGeometricTasks.LineNormalToLineThrPoint(
                TypicalGeometricTasks.LineByTwoPoints(circle_r_in.Center, straightSpline.SplineCircle_d.Center), roundPoint);
            PipePathPoint pipePathPoint = TypicalGeometricTasks.TwoStraightLinesIntersection(straightSpline.SplineToothSideLine, straightLine1);
            pipePathPoint.Rounding = rounding;
            return pipePathPoint;
        }

        public PipePathPoint InnerDiamRoundCenter_d1(StraightSplineGeometryObjects straightSpline, double rounding)
        {
            // The tangent point comes from d1, but below the radial line is drawn toward
            // SplineCircle_d's centre.
            PipePathPoint roundPoint = InnerDiamRounding_d1(straightSpline, rounding);
            StraightLine dayljinu = new StraightLine();
            dayljinu.TangensAlfa = straightSpline.SplineToothSideLine.TangensAlfa;
            dayljinu.Faktor_b = straightSpline.SplineToothSideLine.Faktor_b + rounding / Math.Sin(Utils.DegreeToRadians(90.0) - Math.Atan(dayljinu.TangensAlfa));
            Circle spline_d1 = TypicalGeometricTasks.SplineCircle(straightSpline.SplineCircle_d1.Radius * 2.0 + rounding * 2.0);
            Circle circle_r_in = new Circle();
            circle_r_in.Center = TypicalGeometricTasks.CircleAndLineIntersection(spline_d1, dayljinu, positiveRoot: true);
            circle_r_in.Radius = rounding;
            StraightLine straightLine1 = TypicalGeometricTasks.LineNormalToLineThrPoint(
                TypicalGeometricTasks.LineByTwoPoints(circle_r_in.Center, straightSpline.SplineCircle_d.Center), roundPoint);
            PipePathPoint pipePathPoint = TypicalGeometricTasks.TwoStraightLinesIntersection(straightSpline.SplineToothSideLine, straightLine1);
            pipePathPoint.Rounding = rounding;
            return pipePathPoint;
        }
        /// <summary>
        /// Фаска на диаметре впадин
        /// </summary>
        /// <param name="straightSpline">Объекты прямобочного шлицевого вала</param>
        /// <param name="chamferLength">Размер фаски</param>
        public PipePathPoint InnerDiamChamfer(StraightSplineGeometryObjects straightSpline, double chamferLength)
        {
            // The side line offset toward the root by chamferLength, intersected with circle d,
            // gives the chamfer's end on the root diameter.
            StraightLine straightLine = TypicalGeometricTasks.StraightLineOffset(straightSpline.SplineToothSideLine, chamferLength, directionUp: true);
            return TypicalGeometricTasks.CircleAndLineIntersection(straightSpline.SplineCircle_d, straightLine, positiveRoot: true);
        }
        /// <summary>
        /// Фаска на диаметре впадин сгенерированая по углу а1
        /// </summary>
        public PipePathPoint InnerDiamChamfer_d1(StraightSplineGeometryObjects straightSpline, double chamferLength)
        {
            StraightLine straightLine = TypicalGeometricTasks.StraightLineOffset(
                straightSpline.SplineToothSideLine, chamferLength, directionUp: true);
            // Same as InnerDiamChamfer but against d1.
            return TypicalGeometricTasks.CircleAndLineIntersection(straightSpline.SplineCircle_d1, straightLine, positiveRoot: true);
        }

        /// <summary>
        /// Дуга относительно заданного центра
        /// </summary>
        /// <param name="circleCenter">Центр дуги</param>
        /// <param name="point1">Точка1</param>
        /// <param name="point2">Точка2</param>
        /// <param name="radius">Радиус</param>
        public PipePathPoint DiameterArc(PipePathPoint circleCenter, PipePathPoint point1, PipePathPoint point2, double radius)
        {
            // Each normal to a radius line through its point is the tangent there, and the two
            // tangents meet at the vertex returned. Example: centre (0, 0), points (Y 10, Z 0) and
            // (Y 0, Z 10) give tangents Y = 10 and Z = 10 meeting at (10, 10); with Rounding =
            // radius the path rounds that corner into the arc.
            StraightLine straightLine1 = TypicalGeometricTasks.LineByTwoPoints(point1, circleCenter);
            StraightLine straightLine2 = TypicalGeometricTasks.LineByTwoPoints(point2, circleCenter);
            StraightLine straightLine3 = TypicalGeometricTasks.LineNormalToLineThrPoint(straightLine1, point1);
            StraightLine straightLine4 = TypicalGeometricTasks.LineNormalToLineThrPoint(straightLine2, point2);
            PipePathPoint pipePathPoint = TypicalGeometricTasks.TwoStraightLinesIntersection(straightLine3, straightLine4);
            pipePathPoint.Rounding = radius;
            return pipePathPoint;
        }

        /// <summary>
        /// Дополнительное замыкающее звенно
        /// </summary>
        /// <param name="startPoint">Точка стартового звена</param>
        /// <param name="endPoint"> Точка конечной точкой контура</param>
        /// <param name="innerDiam">Внутренний диаметр вала</param>
        public PipePathSegment AdditionalClosingSegment(PipePathPoint startPoint, PipePathPoint endPoint, double innerDiam, double cutterDiam)
        {
            // Builds a detour: start, up to Z = innerDiam/2 + cutterDiam/2 at start's Y, across to
            // the mirrored −Y at the same Z, then end. Example: innerDiam 20, cutter 6 and start Y
            // 4 give two points at Z 13, Y 4 and Y −4.
            PipePathSegment pipePathSegment = new PipePathSegment();
            PipePathPoint pipePathPoint = new PipePathPoint();
            PipePathPoint pipePathPoint2 = new PipePathPoint();
            pipePathPoint.Y = 0.0;
            pipePathPoint.Z = innerDiam / 2.0 + cutterDiam / 2.0;
            pipePathPoint2.Z = innerDiam / 2.0 + cutterDiam / 2.0;
            pipePathPoint2.Y = startPoint.Y;
            PipePathPoint pipePathPoint3 = new PipePathPoint();
            pipePathPoint3.Y = (0.0 - pipePathPoint2.Y);
            // X is copied from pipePathPoint2, whose X is never set, so both detour points carry
            // PipePathPoint's default X.
            pipePathPoint3.X = pipePathPoint2.X;
            pipePathPoint3.Z = pipePathPoint2.Z;
            pipePathSegment.Points.Add(startPoint);
            pipePathSegment.Points.Add(pipePathPoint2);
            pipePathSegment.Points.Add(pipePathPoint3);
            pipePathSegment.Points.Add(endPoint);
            return pipePathSegment;
        }

        public PipePathSegment AdditionalClosingSegmentHub(PipePathPoint startPoint, PipePathPoint endPoint, double outerRadius)
        {
            PipePathSegment pipePathSegment = new PipePathSegment();
            PipePathPoint pipePathPoint = new PipePathPoint();
            PipePathPoint pipePathPoint2 = new PipePathPoint();
            // The detour rises outerRadius + 15 above the start's Z. Example: start Z 12,
            // outerRadius 25 gives Z 52 for both middle points.
            pipePathPoint2.Z = startPoint.Z + outerRadius + 15;
            pipePathPoint2.Y = startPoint.Y;
            PipePathPoint pipePathPoint3 = new PipePathPoint();
            // Y is negated so the detour ends on the mirrored side before joining endPoint.
            pipePathPoint3.Y = (0.0 - pipePathPoint2.Y);
            pipePathPoint3.X = pipePathPoint2.X;
            pipePathPoint3.Z = pipePathPoint2.Z;
            pipePathSegment.Points.Add(startPoint);
            pipePathSegment.Points.Add(pipePathPoint2);
            pipePathSegment.Points.Add(pipePathPoint3);
            pipePathSegment.Points.Add(endPoint);
            return pipePathSegment;
        }

        /// <summary>
        /// Скругление на боковой стороне зуба  переднее (left)
        /// </summary>
        public PipePathPoint ToothSide_RoundARight1(StraightSplineGeometryObjects straightSpline)
        {
            // The foot of the perpendicular from the groove circle's centre onto the side line,
            // which is where that circle touches the flank when tangent to it.
            StraightLine straightLine = TypicalGeometricTasks.
                LineNormalToLineThrPoint(straightSpline.SplineToothSideLine, straightSpline.GrooveACircle.Center);
            return TypicalGeometricTasks.TwoStraightLinesIntersection(straightSpline.SplineToothSideLine, straightLine);
        }
        /// <summary>
        ///  Вычисление точки А с лева
        /// </summary>
        public PipePathPoint GrooveAtARight5(StraightSplineGeometryObjects straightSpline)
        {
            PipePathPoint result = new PipePathPoint();
            // With the groove centre at Y = a/2 + r, this point at Y = a/2 and the centre's Z lies
            // on the groove circle, r from its centre.
            result.Y = straightSpline.BottomWidth_a / 2.0;
            result.Z = straightSpline.GrooveACircle.Center.Z;
            return result;
        }
        /// <summary>
        /// Дополнительная точка ДИН5478 6
        /// </summary>
        public PipePathPoint Distance_ADiam_d6(StraightSplineGeometryObjects straightSpline)
        {
            PipePathPoint d5 = new PipePathPoint();
            d5.Y = straightSpline.BottomWidth_a / 2.0;
            // The same Y = a/2 placed on root circle d via its positive Z branch.
            d5.Z = straightSpline.SplineCircle_d.Ordinat_z(d5.Y, true);
            return d5;
        }
        /// <summary>
        /// Точка скругления впадины A между двумя точками касания
        /// </summary>
        /// <param name="straightSpline">Объекты прямобочного шлицевого вала</param>
        /// <param name="tanPoint1">Точка начала скругления A</param>
        /// <param name="tanPoint2">Точка конца скругления A</param>
        /// <returns>Возвращает точку на грани скругления A</returns>
        public PipePathPoint GrooveRounding(StraightSplineGeometryObjects straightSpline, PipePathPoint tanPoint1, PipePathPoint tanPoint2)
        {
            // A point returned from a branch below carries the groove radius; its position is the
            // vertex of the two tangents.
            PipePathPoint result = new PipePathPoint();
            //Прямая от центра к точке с А на диаметре
            StraightLine straightLine1 = TypicalGeometricTasks.LineByTwoPoints(straightSpline.GrooveACircle.Center, tanPoint1);
            //Прямая от центра к точке с А на диаметре впадин
            StraightLine straightLine2 = TypicalGeometricTasks.LineByTwoPoints(straightSpline.GrooveACircle.Center, tanPoint2);
            // A radius line with slope exactly 0 has a vertical normal. In that case the point on
            // the side line at that tangent point's Y is returned instead of intersecting normals.
            if (straightLine1.TangensAlfa == 0)
            {
                result = straightSpline.SplineToothSideLine.PointOnLineByY(tanPoint1.Y);
            }
            else if (straightLine2.TangensAlfa == 0)
            {
                result = straightSpline.SplineToothSideLine.PointOnLineByY(tanPoint2.Y);
            }
            else
            {
                //Прямая перпендикуляная начальной координаты А
                StraightLine straightLine4 = TypicalGeometricTasks.LineNormalToLineThrPoint(straightLine1, tanPoint1);
                //Прямая перпендикуляная конечной координаты А
                StraightLine straightLine3 = TypicalGeometricTasks.LineNormalToLineThrPoint(straightLine2, tanPoint2);
                //Определение точки пересечения перпендикуляров к граничным точкам скругления.
                result = TypicalGeometricTasks.TwoStraightLinesIntersection(straightLine4, straightLine3);
            }
            // Set after every branch, so the vertex always rounds with the groove radius.
            result.Rounding = straightSpline.GrooveACircle.Radius;
            return result;
        }

        public PipePathPoint GroveCircleIntersctn(StraightSplineGeometryObjects straightSpline)
        {
            //Цифры - переменные dt
            double _a = -2 * straightSpline.GrooveACircle.Center.Y;
            // Taking circle d as centred at the origin with radius R, subtracting its equation
            // from groove circle A's gives the radical line _a·y + _b·z + _c = 0. Points on both
            // circles satisfy it.
            double _b = -2 * straightSpline.GrooveACircle.Center.Z;
            double _c = Math.Pow(straightSpline.GrooveACircle.Center.Y, 2.0) +
                        Math.Pow(straightSpline.GrooveACircle.Center.Z, 2.0) +
                        Math.Pow(straightSpline.SplineCircle_d.Radius, 2.0) -
                        Math.Pow(straightSpline.GrooveACircle.Radius, 2.0);
            // dt_y0 is the Y of the perpendicular foot from the origin onto that line, −a·c/(a² +
            // b²).
            double dt_y0 = -(_a * _c) / (Math.Pow(_a, 2.0) + Math.Pow(_b, 2.0));
            double dt_z0 = (_b * _c) / (Math.Pow(_c, 2.0) + Math.Pow(_b, 2.0));
            // t is the half-chord sqrt(R² − c²/(a² + b²)) divided by sqrt(a² + b²), so stepping
            // b·t along the line's direction (b, −a) reaches one intersection. If the circles do
            // not meet, the inner Math.Sqrt gets a negative argument and returns NaN, which then
            // flows through.
            double t = Math.Sqrt(Math.Pow(Math.Sqrt(Math.Pow(straightSpline.SplineCircle_d.Radius, 2.0) - Math.Pow(_c, 2.0) / (Math.Pow(_a, 2.0) + Math.Pow(_b, 2.0))), 2.0) / (Math.Pow(_a, 2.0) + Math.Pow(_b, 2.0)));
            PipePathPoint ptA = new PipePathPoint();
            ptA.Y = dt_y0 + _b * t;
            // Z comes from circle d at that Y on its positive branch, not from the line.
            ptA.Z = straightSpline.SplineCircle_d.Ordinat_z(ptA.Y, true);
            return ptA;
        }

        /// <summary>
        /// Вычислене пересечения шлицевого вала с ширины шлица = нулю при условии, что у шлица нет впадин
        /// </summary>
        public PipePathPoint ToothSide_FlatSurfRight(StraightSplineGeometryObjects straightSpline, double shaftRootRounding)
        {
            // A line through the origin parallel to the flank; its intersection with the circle of
            // radius Distance_h lies Distance_h out along that direction.
            StraightLine straightLine1 = new StraightLine();
            straightLine1.TangensAlfa = straightSpline.SplineToothSideLine.TangensAlfa;
            straightLine1.Faktor_b = 0.0;

            Circle circle = new Circle();
            circle.Center = straightSpline.SplineCircle_d.Center;
            circle.Radius = straightSpline.Distance_h;

            PipePathPoint pipePathPoint = TypicalGeometricTasks.CircleAndLineIntersection(circle, straightLine1, positiveRoot: true);
            // The normal there is the flat surface line, and its intersection with the side line
            // is the flank corner, rounded with shaftRootRounding.
            StraightLine straightLine2 = TypicalGeometricTasks.LineNormalToLineThrPoint(straightLine1, pipePathPoint);
            PipePathPoint result = TypicalGeometricTasks.TwoStraightLinesIntersection(straightLine2, straightSpline.SplineToothSideLine);
            result.Rounding = shaftRootRounding;
            return result;
        }

        /// <summary>
        /// Вычислене пересечения шлицевого вала с ширины шлица = нулю
        /// </summary>
        public PipePathPoint ToothSide_InnerDiamRight(StraightSplineGeometryObjects straightSpline)
        {
            // Builds the same flat surface line as ToothSide_FlatSurfRight, then meets it with
            // circle d instead of the flank.
            StraightLine straightLine1 = new StraightLine();
            straightLine1.TangensAlfa = straightSpline.SplineToothSideLine.TangensAlfa;
            straightLine1.Faktor_b = 0.0;

            Circle circle = new Circle();
            circle.Center = straightSpline.SplineCircle_d.Center;
            circle.Radius = straightSpline.Distance_h;

            PipePathPoint pipePathPoint = TypicalGeometricTasks.CircleAndLineIntersection(circle, straightLine1, positiveRoot: true);
            StraightLine straightLine2 = TypicalGeometricTasks.LineNormalToLineThrPoint(straightLine1, pipePathPoint);
            // positiveRoot: false takes the other intersection of the flat-surface line with circle d,
            // and the corner gets no rounding.
            PipePathPoint result = TypicalGeometricTasks.CircleAndLineIntersection(straightSpline.SplineCircle_d, straightLine2, positiveRoot: false);
            result.Rounding = 0;
            return result;
        }

        /// <summary>
        /// Фаска, вычислене пересечения плоской поверхности шлицевого вала с окружностью dt и боковой стороны зуба, пересечение точек линий проведенными под углом 45
        /// </summary>
        public PipePathPoint FlatSurfChamfer(StraightSplineGeometryObjects straightSpline, double shaftRootChamfer)
        {
            // The flat surface line as in ToothSide_FlatSurfRight, built from the circle of radius
            // Distance_h.
            Circle circle = new Circle();
            circle.Center = straightSpline.SplineCircle_d.Center;
            circle.Radius = straightSpline.Distance_h;

            StraightLine straightLine1 = new StraightLine();
            straightLine1.TangensAlfa = straightSpline.SplineToothSideLine.TangensAlfa;
            straightLine1.Faktor_b = 0.0;
            PipePathPoint pipePathPoint = TypicalGeometricTasks.CircleAndLineIntersection(circle, straightLine1, positiveRoot: true);

            StraightLine straightLine2 = TypicalGeometricTasks.LineNormalToLineThrPoint(straightLine1, pipePathPoint);

            // Intersects the flat line with the flank shifted by the chamfer, giving the chamfer's
            // end on the flat surface; ToothSideChamfer gives its other end.
            return TypicalGeometricTasks.TwoStraightLinesIntersection(
                TypicalGeometricTasks.StraightLineOffset(straightSpline.SplineToothSideLine, shaftRootChamfer, directionUp: true),
                straightLine2);
        }

        /// <summary>
        /// Фаска, вычислене пересечения плоской поверхности шлицевого вала с окружностью dt и боковой стороны зуба, пересечение точек линий проведенными под углом 45
        /// </summary>
        public PipePathPoint ToothSideChamfer(StraightSplineGeometryObjects straightSpline, double shaftRootChamfer)
        {
            Circle circle = new Circle();
            circle.Center = straightSpline.SplineCircle_d.Center;
            circle.Radius = straightSpline.Distance_h;

            StraightLine straightLine1 = new StraightLine();
            straightLine1.TangensAlfa = straightSpline.SplineToothSideLine.TangensAlfa;
            straightLine1.Faktor_b = 0.0;
            PipePathPoint pipePathPoint = TypicalGeometricTasks.CircleAndLineIntersection(circle, straightLine1, positiveRoot: true);

            // Shifts the flat line by the chamfer and meets it with the flank, giving the
            // chamfer's end on the tooth side.
            return TypicalGeometricTasks.TwoStraightLinesIntersection(
                TypicalGeometricTasks.StraightLineOffset(
                    TypicalGeometricTasks.LineNormalToLineThrPoint(straightLine1, pipePathPoint), shaftRootChamfer, directionUp: true),
                straightSpline.SplineToothSideLine);
        }

        public PipePathPoint Point1(StraightSplineGeometryObjects straightSpline)
        {
            // Point1 to Point6_2 trace the DIN 5471 fillet; Y = centre.Y + R is its extreme Y, and
            // Point1 is the flank at that Y.
            PipePathPoint result = straightSpline.SplineToothSideLine.PointOnLineByY
                (straightSpline.RoundingCirclDIN5471.Center.Y + straightSpline.RoundingCirclDIN5471.Radius);
            return result;
        }

        public PipePathPoint Point2(StraightSplineGeometryObjects straightSpline)
        {
            PipePathPoint result = new PipePathPoint();
            // The fillet circle's point at its centre Z and extreme Y.
            result.Z = straightSpline.RoundingCirclDIN5471.Center.Z;
            result.Y = straightSpline.RoundingCirclDIN5471.Center.Y + straightSpline.RoundingCirclDIN5471.Radius;
            return result;
        }

        public PipePathPoint Point3(StraightSplineGeometryObjects straightSpline)
        {
            // Line m at the same Y; its Rounding lets the path round this vertex into the fillet.
            PipePathPoint result = straightSpline.SplineToothWidth_m.PointOnLineByY
                (straightSpline.RoundingCirclDIN5471.Center.Y + straightSpline.RoundingCirclDIN5471.Radius);
            result.Rounding = straightSpline.RoundingCirclDIN5471.Radius;
            return result;
        }

        public PipePathPoint Point4(StraightSplineGeometryObjects straightSpline)
        {
            // The foot of the perpendicular from the fillet centre onto line m, where the circle
            // touches m, since GrooveRoundingDIN placed its centre r from m.
            StraightLine normalLine = TypicalGeometricTasks.LineNormalToLineThrPoint
                (straightSpline.SplineToothWidth_m, straightSpline.RoundingCirclDIN5471.Center);
            return TypicalGeometricTasks.TwoStraightLinesIntersection
                    (straightSpline.SplineToothWidth_m, normalLine);
        }
        public PipePathPoint Point5(StraightSplineGeometryObjects straightSpline)
        {
            // Line m at the opposite extreme, centre.Y − R, also carrying the fillet radius.
            PipePathPoint result = straightSpline.SplineToothWidth_m.PointOnLineByY
                (straightSpline.RoundingCirclDIN5471.Center.Y - straightSpline.RoundingCirclDIN5471.Radius);
            result.Rounding = straightSpline.RoundingCirclDIN5471.Radius;
            return result;
        }

        public PipePathPoint Point6_1(StraightSplineGeometryObjects straightSpline)
        {
            PipePathPoint result = new PipePathPoint();
            result.Z = straightSpline.RoundingCirclDIN5471.Center.Z;
            // The fillet circle's point at its centre Z and lower extreme Y.
            result.Y = straightSpline.RoundingCirclDIN5471.Center.Y - straightSpline.RoundingCirclDIN5471.Radius;
            return result;
        }

        public PipePathPoint Point6_2(StraightSplineGeometryObjects straightSpline)
        {
            PipePathPoint result = new PipePathPoint();
            result.Y = straightSpline.RoundingCirclDIN5471.Center.Y - straightSpline.RoundingCirclDIN5471.Radius;

            // The same lower Y placed on root circle d, not d1, via its positive branch.
            result.Z = straightSpline.SplineCircle_d.Ordinat_z(result.Y, true);
            return result;

        }
        public PipePathPoint PointMirror(PipePathPoint point)
        {
            // A new point is built so the input stays unchanged; all four fields are copied and
            // then Y is negated. Example: Y 3.5 becomes −3.5, with Rounding kept so fillets
            // survive mirroring.
            PipePathPoint result = new PipePathPoint();
            result.X = point.X;
            result.Y = point.Y;
            result.Z = point.Z;
            result.Rounding = point.Rounding;
            result.Y = (-1.0) * point.Y;

            return result;
        }
        public PipePathSegment SegmentMirror(PipePathSegment segment)
        {
            PipePathSegment result = new PipePathSegment();
            // Each point is mirrored in its original order; Degree and PipePath are copied over.
            foreach (PipePathPoint point in segment.Points)
            {
                result.Points.Add(PointMirror(point));
            }
            result.Degree = segment.Degree;
            result.PipePath = segment.PipePath;
            // Reverse is called once all mirrored points are in; with a List, Y values 1, 2, 3 end
            // up as −3, −2, −1.
            result.Points.Reverse();


            return result;
        }

    }

}
