using System;

using TFlex.Model.Model3D;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Эллипс, является переходной кривой, от 
    /// кривой впадины шлица до
    /// кривой степеришка (трохоиды)
    /// Параметры эллипса:
    /// 1. Координаты точки отрисовки (ось ОУ);
    /// 2. Координаты точки отрисовки (ось ОZ);
    /// 3. Полуось эллипса по оси ОУ;
    /// 4. Полуось эллипса по оси ОZ;
    /// 5. Начальный угол отрисовки эллипса (радианы);
    /// 6. Конечный угол отрисовки эллипса (радианы);
    /// Эллипс будет нарисован по точкам.
    /// 
    /// ВАЖНО. ШАГ ВЫЧИСЛЕНИЯ ТОЧЕК ВЫЧИСЛЯЕТСЯ АВТОМАТОМ, 
    /// обратить внимание на быстродействие при необходимости
    /// вычисления большого значения точек
    /// </summary>
    class ElypseCurve
    {
        /// <summary>
        /// Координаты центра эллипса
        /// </summary>
        public PipePathPoint Center { get; set; } = new PipePathPoint(0, 0, 0);
        /// <summary>
        /// Полуось эллипса по оси OZ
        /// </summary>
        public double VerticalThick { get; set; }
        /// <summary>
        /// Полуось эллипса по оси OY
        /// </summary>
        public double HorizontalThick { get; set; }


        /// <summary>
        /// Находит центр и полуоси эллипса у дна эвольвенты
        /// </summary>
        /// <returns></returns>
        public void FindElypseForInvoluteBottom(StraightLine tangentLine, PipePathPoint invLastPoint, double shaftRootDiam)
        {
            // The center is reset before the Z center is projected from the involute end point.
            Center.Y = 0;
            Center.Z = 0;
            // находим координату центра эллипса
            #region
            // проецируемся по касательной
            double dist = HorizontalThick - invLastPoint.Y;
            // The Z center uses HorizontalThick before this method recomputes it, so its previous
            // value matters.
            Center.Z = invLastPoint.Z + dist * tangentLine.TangensAlfa;
            #endregion

            // вычисляем длинны полуось
            #region
            VerticalThick = FindVerticalThick_B(shaftRootDiam);
            // This must run after VerticalThick, because the A formula divides by the B semi-axis.
            HorizontalThick = FindHorizontalThick_A(invLastPoint, this);
            #endregion
        }


        /// <summary>
        /// Вычисляем полуось A по оси OY, по двум известным координатам точки, лежащий на эллипсе
        /// и одной полуоси
        /// </summary>
        /// <param name="anyPointOnElypse">Точка, лежащая на эллипсе</param>
        /// <param name="elypse">ДАННЫЕ эллипса</param>
        public double FindHorizontalThick_A(PipePathPoint anyPointOnElypse, ElypseCurve elypse)
        {
            // формула для эллипса

            double q_minus_w_in_pow = Math.Pow(anyPointOnElypse.Y - elypse.Center.Y, 2);
            // If the point's Z offset equals B, this becomes zero. Abs hides any sign change, not
            // a division by zero.
            double one_minus_ratio = 1 - (Math.Pow(anyPointOnElypse.Z - elypse.Center.Z, 2) / Math.Pow(elypse.VerticalThick, 2));
            // результат
            return Math.Sqrt(Math.Abs(q_minus_w_in_pow / one_minus_ratio));
        }


        /// <summary>
        /// Вычисляем полуось B по оси OZ как положительный корень квадратного уравнения,
        /// заданного диаметром впадин вала
        /// </summary>
        /// <param name="shaftRootDiam">Диаметр впадин вала</param>
        public double FindVerticalThick_B(double shaftRootDiam)
        {
            // The equation is -0.75*b^2 + d*b + d^2 = 0. For d = 20 the roots are 40 and -13.33,
            // so b = 40.
            QuadraticEquation qe = new QuadraticEquation();
            qe.Coeff_a = -3.0 / 4.0;
            qe.Coeff_b = shaftRootDiam;
            qe.Coeff_c = Math.Pow(shaftRootDiam, 2);

            // всегда выбираем положительный корень
            if (qe.RootOne > 0)
                return qe.RootOne;

            // Used when RootOne is not positive. It is not checked for sign.
            return qe.RootTwo;
        }


        /// <summary>
        /// Используя формулы параметрического задания эллипса,
        /// находим координаты нужной точки эллипса
        /// </summary>
        /// <param name="angleRad">Параметрический угол точки эллипса в радианах</param>
        /// <param name="elypse">ДАННЫЕ эллипса</param>
        public PipePathPoint PointOnElypseByAngle(double angleRad, ElypseCurve elypse)
        {
            // Parametric ellipse in the YZ plane: Y uses cos with semi-axis A, and Z uses sin with
            // semi-axis B.
            return new PipePathPoint()
            {
                Z = (elypse.VerticalThick * Math.Sin(angleRad)) + elypse.Center.Z,
                Y = (elypse.HorizontalThick * Math.Cos(angleRad)) + elypse.Center.Y
            };
        }

        /// <summary>
        /// Возвращает массив координат отрезка точек эллипса
        /// </summary>
        /// <returns></returns>
        public PipePathSegment FindElypsePoints(double startAngle, double finishAngle, ElypseCurve elypse, int pointNumber = 10)
        {
            // массив координат точек
            PipePathSegment pipePathSegments = new PipePathSegment();

            // Мера дуги для одного отрезка
            double angleRadiusOneSement = finishAngle - startAngle;

            // количество дуг разбиения
            angleRadiusOneSement /= pointNumber;

            // The walk runs from the finish angle back to the start, so the points come out in
            // reverse angle order.
            double angle = finishAngle;

            // The count is pointNumber + 1 points, so both end angles are included. For example,
            // 10 steps give 11 points.
            for (int i = 0; i != pointNumber + 1; i++)
            {
                PipePathPoint localPoint = PointOnElypseByAngle(angle, elypse);
                pipePathSegments.Points.Add(localPoint);
                angle -= angleRadiusOneSement;
            }
            // The degree and spline type match the trochoid segments.
            pipePathSegments.Degree = 3;
            pipePathSegments.PipePath = SegmentPipePathType.SplineHyperbolaAxis3;

            return pipePathSegments;
        }

        /// <summary>
        /// Unlike the overload above, this one emits only pointNumber points and never reaches
        /// finishAngleRad. It also leaves the degree and path type unset.
        /// </summary>
        public PipePathSegment FindElypsePoints(StraightLine tangent, double finishAngleRad, ElypseCurve elypse, int pointNumber = 10)
        {
            PipePathSegment pipePathSegment = new PipePathSegment();
            // The start angle comes from the tangent slope, so the ellipse joins the tangent
            // direction.
            double startAngleRad = FindStartAngleByTangentLineRad(tangent);
            // угол для вычесления каждой точки
            double angleRad = finishAngleRad - startAngleRad;
            angleRad /= pointNumber;

            double localAngle = startAngleRad;
            for (int i = 0; i < pointNumber; i++)
            {
                PipePathPoint localPoint = PointOnElypseByAngle(localAngle, elypse);
                pipePathSegment.Points.Add(localPoint);
                localAngle += angleRad;
            }
            return pipePathSegment;
        }

        /// <summary>
        /// Both semi-axes get the radius of the circle.
        /// </summary>
        public void AssignCirce(Circle circle)
        {
            Center.X = circle.Center.X;
            Center.Y = circle.Center.Y;
            Center.Z = circle.Center.Z;
            VerticalThick = circle.Radius;
            HorizontalThick = circle.Radius;

        }
        /// <summary>
        /// Default values
        /// </summary>
        public void DefaultElypse()
        {
            // Fixed values: A = 10, B = 5, with the center at Z = 3.
            HorizontalThick = 10;
            VerticalThick = 5;
            Center.Y = 0;
            Center.Z = 3;
        }


        public double FindStartAngleByTangentLineRad(StraightLine tangent)
        {
            // 90*5 deg is 450 deg, which is 2.5*pi and equivalent to pi/2. The result is pi/2
            // minus the tangent angle, modulo 2*pi.
            return Utils.DegreeToRadians(90 * 5) - Math.Atan(tangent.TangensAlfa);
        }
    }
}
