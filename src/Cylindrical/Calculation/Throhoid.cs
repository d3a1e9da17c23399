using System;
using static System.Math;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс для расчёта координат точек трохоиды
    /// </summary>
    class Throhoid
    {
        #region Методы

        /// <summary>
        /// Функция, рассчитывающая координаты трохоиды с учетом вращения
        /// </summary>
        /// <param name="type">типа исходной производящей поверхности</param>
        /// <param name="ptd">Структура с необходимыми данными</param>
        /// <param name="gearingType">Тип зацепления</param>
        /// <param name="typeObject">Тип объекта</param>
        /// <param name="typeRotation">тип вращения (на левую или правую)</param>
        /// <param name="rotationAngle">Текущий угол поворота</param>
        /// <param name="rotationEllipseAngle">Угол вращения эллипса</param>
        /// <param name="radiusVector">Радиус-вектор</param>
        /// <returns>Массив координат для одной точки</returns>
        public static double[,] Coordinates(GearManufacturingType type, ThrohoidInputData ptd, Type gearingType, AnalysisType typeObject, TypeRotation typeRotation, double rotationAngle, double rotationEllipseAngle, double radiusVector)
        {
            // Left rotation gives n = 1 and Right gives n = -1; any other value keeps n = 1, so
            // the profile is mirrored only for Right.
            double R, b, B, Tetaw;
            double pitchDiameter, df, angleThicknessPitch, roundedRadius;
            double workDiameterObj, workDiameterCutter, daCutter, cutterCenerDistance, angleThicknessWork, tetaCutter;
            double n = 1;
            if (typeRotation == TypeRotation.Left) { n = 1; }
            else if (typeRotation == TypeRotation.Right) { n = -1; }

            // The field is named TanPresseAngle but is used as an angle, since it is passed to Tan
            // below.
            double pressAngle = ptd.TanPresseAngle;
            double radToothLeaningAngle = ptd.RadToothLeaningAngle;

            // Если шестерня
            if (typeObject == AnalysisType.Pinion)
            {
                pitchDiameter = ptd.PitchDiameter.Pinion;
                df = ptd.Df.Pinion;
                angleThicknessPitch = ptd.AngleThicknessPitch.Pinion;
                roundedRadius = ptd.RoundedRadius.Pinion;
                workDiameterObj = ptd.WorkDiameterObj.Pinion;
                workDiameterCutter = ptd.WorkDiameterCutter.Pinion;
                daCutter = ptd.DaCutter.Pinion;
                cutterCenerDistance = ptd.CutterCenerDistance.Pinion;
                angleThicknessWork = ptd.AngleThicknessWork.Pinion;
                tetaCutter = ptd.TetaCutter.Pinion;
            } else
            {
                pitchDiameter = ptd.PitchDiameter.Gear;
                df = ptd.Df.Gear;
                angleThicknessPitch = ptd.AngleThicknessPitch.Gear;
                roundedRadius = ptd.RoundedRadius.Gear;
                workDiameterObj = ptd.WorkDiameterObj.Gear;
                workDiameterCutter = ptd.WorkDiameterCutter.Gear;
                daCutter = ptd.DaCutter.Gear;
                cutterCenerDistance = ptd.CutterCenerDistance.Gear;
                angleThicknessWork = ptd.AngleThicknessWork.Gear;
                tetaCutter = ptd.TetaCutter.Gear;
            }

            // A single point is returned as a 1x2 array: [0,0] is x and [0,1] is y. The y axis
            // lies along the tooth centre line at zero rotation.
            double[,] a = new double[1, 2];
            if (type == GearManufacturingType.MillingCutter)
            {
                // For milling, b is the depth from the pitch circle down to the root circle. For
                // example, pitch diameter 100 and df 90 give R = 50 and b = 5.
                R = pitchDiameter / 2.0;
                b = (pitchDiameter - df) / 2.0;
                // B is the pitch-circle arc b*tan(alpha) turned into an angle by dividing by R. It
                // shifts the trochoid from the tooth axis to the start of the cutter flank.
                B = b * Tan(pressAngle) / R;
                Tetaw = rotationAngle - n * angleThicknessPitch / 2.0 - n * B + n * AngleRVMilling_Thetat(R, b, radiusVector);
                a[0, 0] = radiusVector * Sin(Tetaw);
                a[0, 1] = radiusVector * Cos(Tetaw);
            }
            else if (type == GearManufacturingType.RoundedRack)
            {
                R = pitchDiameter / 2.0;
                // For a rounded rack the depth is measured to the centre of the tip rounding, so
                // roundedRadius is subtracted here.
                b = (pitchDiameter - df) / 2.0 - roundedRadius;
                B = Xi(pressAngle, b, roundedRadius) / R;
                Tetaw = rotationAngle - n * angleThicknessPitch / 2.0 - n * B + n * AngleRVRack_Thetaf(R, b, roundedRadius, radiusVector);
                // radiusVector is the radius of the point traced by the rounding centre. The
                // actual fillet point lies at rf, offset by roundedRadius, which is why rf is used
                // instead of radiusVector.
                a[0, 0] = RVRack_rf(R, b, roundedRadius, radiusVector) * Sin(Tetaw);
                a[0, 1] = RVRack_rf(R, b, roundedRadius, radiusVector) * Cos(Tetaw);
            }
            else if (type == GearManufacturingType.GearCutter)
            {
                // The cutter's angular thickness is scaled by the ratio of working diameters to
                // get the rotation of the workpiece.
                B = workDiameterCutter / workDiameterObj * tetaCutter;
                Tetaw = rotationAngle - n * angleThicknessWork / 2.0 - n * B
                    + n * TangentAngleCutter(workDiameterObj, workDiameterCutter, cutterCenerDistance, daCutter, typeObject, gearingType, radiusVector);
                a[0, 0] = radiusVector * Sin(Tetaw);
                a[0, 1] = radiusVector * Cos(Tetaw);
            }
            else if (type == GearManufacturingType.AtStandard)
            {
                a = EllipseCoordinateCalculation(gearingType, typeObject, typeRotation, radToothLeaningAngle, roundedRadius, df, rotationAngle, rotationEllipseAngle, radiusVector);
            }
            else
            {
                // Any unhandled manufacturing type returns the origin, and callers get (0, 0) with
                // no error.
                a[0, 0] = 0;
                a[0, 1] = 0;
            }
            return a;
        }

        /// <summary>
        /// Функция, рассчитывающая угол тета-t, который состоит из alfa-w и alfa-v
        /// </summary>
        /// <param name="R">Радиус</param>
        /// <param name="b">Толщина зуба зацепления</param>
        /// <param name="radiusVector">Длина радиус-вектора</param>
        /// <returns>Угол</returns>
        public static double AngleRVMilling_Thetat(double R, double b, double radiusVector)
        {
            // This is the involute-style angle of the centre path: atan(t/(R-b)) - t/R, where t is
            // the tangent length sqrt(r^2 - (R-b)^2). It is NaN when radiusVector < R - b.
            return Atan(Sqrt(Pow(radiusVector, 2) - Pow(R - b, 2)) / (R - b)) - Sqrt(Pow(radiusVector, 2) - Pow(R - b, 2)) / R;
        }

        /// <summary>
        /// Функция, рассчитывающая угол тета-f для исходной производящей поверхности в виде рейки
        /// </summary>
        /// <param name="R">Радиус</param>
        /// <param name="b">Толщина зуба зацепления</param>
        /// <param name="roundedRadius">Радиус закругления</param>
        /// <param name="radiusVector">Радиус-вектор</param>
        /// <returns>Угол</returns>
        public static double AngleRVRack_Thetaf(double R, double b, double roundedRadius, double radiusVector)
        {
            // Acos needs its argument in [-1, 1]. Outside that range, or when rf is 0, the result
            // is NaN.
            return AngleRVMilling_Thetat(R, b, radiusVector) + Acos((radiusVector - roundedRadius * Sin(TangentAngleRack(R, b, radiusVector)))
                / RVRack_rf(R, b, roundedRadius, radiusVector));
        }

        /// <summary>
        /// Функция, рассчитывающая r-f для исходной производящей поверхности в виде рейки
        /// </summary>
        /// <param name="R">Радиус</param>
        /// <param name="b">Толщина зуба зацепления</param>
        /// <param name="roundedRadius">Радиус закругления</param>
        /// <param name="radiusVector">Радиус-вектор</param>
        /// <returns>Значение</returns>
        public static double RVRack_rf(double R, double b, double roundedRadius, double radiusVector)
        {
            // This is the law of cosines: the distance from the gear axis to the fillet point,
            // offset by roundedRadius from the centre path at the angle alpha-v.
            return Sqrt(Pow(radiusVector, 2) + Pow(roundedRadius, 2) - 2 * roundedRadius * radiusVector * Sin(TangentAngleRack(R, b, radiusVector)));
        }

        /// <summary>
        /// Функция, рассчитывающая угол альфа-v
        /// </summary>
        /// <param name="R">Радиус</param>
        /// <param name="b">Толщина зуба зацепления</param>
        /// <param name="radiusVector">Радиус-вектор</param>
        /// <returns></returns>
        public static double TangentAngleRack(double R, double b, double radiusVector)
        {
            // The denominator is zero when radiusVector = R - b. Atan then receives ±infinity and
            // returns ±pi/2.
            return Atan((R * (R - b) - Pow(radiusVector, 2)) / (R * Sqrt(Pow(radiusVector, 2) - Pow(R - b, 2))));
        }

        /// <summary>
        /// Функция, расчитывающая r-f трохоиды для введённого r-ev эвольвенты
        /// </summary>
        /// <param name="ptd">Структура с необходимыми данными</param>
        /// <param name="typeObject">Выбранный объект</param>
        /// <param name="radiusVectorEvol">r-ev эвольвенты</param>
        /// <returns></returns>
        public static double EvolRadiusToThrohoidRackRadius(ThrohoidInputData ptd, AnalysisType typeObject, double radiusVectorEvol)
        {
            // This solves for the centre-path radius whose offset fillet point lies at
            // radiusVectorEvol, by finding a root of rf(x) - radiusVectorEvol.
            double tolerance;
            double workDiameterObj, roundedRadius, df;

            tolerance = 1e-7;

            if (typeObject == AnalysisType.Pinion)
            {
                workDiameterObj = ptd.PitchDiameter.Pinion;
                df = ptd.Df.Pinion;
                roundedRadius = ptd.RoundedRadius.Pinion;
            } else {
                workDiameterObj = ptd.PitchDiameter.Gear;
                df = ptd.Df.Gear;
                roundedRadius = ptd.RoundedRadius.Gear;
            }

            double R = workDiameterObj / 2.0;
            double b = (workDiameterObj - df) / 2.0 - roundedRadius;
            // If no root is found, the fallback is radiusVectorEvol + roundedRadius.
            double r_ex2 = (radiusVectorEvol + roundedRadius);

            double rfNear = (radiusVectorEvol + roundedRadius);

            double xi = 1000; // количество итераций
            double h, deltaX;
            int nCount = 1;

            // There are up to 41 restarts. Each time the secant iteration diverges below the root
            // circle or gives NaN, the start point is moved.
            for (int iCount = 0; iCount <= 40; iCount++)
            {
                // Forward-difference derivative with step rfNear/100. It is used only to produce
                // the second seed for the secant method.
                h = rfNear / (100);
                deltaX = 1;

                double df_ex = ((DifferentBetweenRfAndRadius(R, b, roundedRadius, radiusVectorEvol, rfNear) - DifferentBetweenRfAndRadius(R, b, roundedRadius, radiusVectorEvol, rfNear + h)) / (h));

                double[] m = new double[3];
                m[0] = rfNear;//метод ньютона
                m[1] = m[0] - DifferentBetweenRfAndRadius(R, b, roundedRadius, radiusVectorEvol, m[0]) / df_ex;

                int counti = 2;
                while (deltaX > tolerance && counti <= xi - 2)
                {
                    m[2] = m[1] - DifferentBetweenRfAndRadius(R, b, roundedRadius, radiusVectorEvol, m[1]) * (m[1] - m[0]) / (DifferentBetweenRfAndRadius(R, b, roundedRadius, radiusVectorEvol, m[1]) - DifferentBetweenRfAndRadius(R, b, roundedRadius, radiusVectorEvol, m[0]));

                    deltaX = Abs(DifferentBetweenRfAndRadius(R, b, roundedRadius, radiusVectorEvol, m[2]));

                    // Guesses at or below 0.5*df + roundedRadius are outside the domain of the
                    // centre path. Restarts 1 to 20 step the seed up by rfNear/30*nCount. Restart
                    // 21 resets the seed, and restarts 21 to 40 step it down.
                    if (m[2] <= 0.5 * df + roundedRadius || Double.IsNaN(m[2]) || Double.IsInfinity(m[2]))
                    {
                        if (nCount <= 20)
                        {
                            rfNear += rfNear / 30 * nCount;
                            nCount++;
                            break;
                        }

                        if (nCount == 21)
                        {
                            rfNear = (radiusVectorEvol + roundedRadius);
                        }

                        if (nCount > 20 && nCount <= 40)
                        {
                            rfNear -= rfNear / 30 * (nCount - 20);
                            nCount++;
                            break;
                        }
                    }

                    m[0] = m[1];
                    m[1] = m[2];
                    m[2] = 0;

                    counti++;
                }
                // On convergence m[2] has already been shifted into m[1], so m[1] holds the root.
                if (deltaX < tolerance)
                {
                    r_ex2 = m[1];
                    break;
                }

                // Once 40 restarts are used up, the result falls back to the initial guess.
                if (nCount >= 40)
                {
                    r_ex2 = (radiusVectorEvol + roundedRadius);
                }
            }

            return r_ex2;
        }

        /// <summary>
        /// Ф-ция, для рассчета rf трохоиды. Исходная производящая поверхность в виде рейки
        /// </summary>
        /// <param name="R">Радиус</param>
        /// <param name="b">Толщина зуба зацепления</param>
        /// <param name="roundedRadius">Радиус закругления</param>
        /// <param name="radiusVectorEvol">ver эвольвенты</param>
        /// <param name="radiusVectorThrohoidRack">Радиус-вектор трохоиды для исходной производящей поверхности в виде рейки</param>
        /// <returns></returns>
        public static double DifferentBetweenRfAndRadius(double R, double b, double roundedRadius, double radiusVectorEvol, double radiusVectorThrohoidRack)
        {
            return RVRack_rf(R, b, roundedRadius, radiusVectorThrohoidRack) - radiusVectorEvol; //rf
        }

        /// <summary>
        /// Расчёт Xi (для среза плоской рейки)
        /// </summary>
        /// <param name="presseAngle">Альфа на делительном цилиндре</param>
        /// <param name="b">Угол толщины зуба</param>
        /// <param name="roundedRadius">Радиус закругления</param>
        /// <returns></returns>
        public static double Xi(double presseAngle, double b, double roundedRadius)
        {
            // Xi is the horizontal offset of the rack rounding centre: r/cos(alpha) - r*tan(alpha)
            // + (b + r)*tan(alpha). For alpha = 0 it reduces to r.
            return (roundedRadius / Cos(presseAngle) - roundedRadius * Tan(presseAngle) +
                (b + roundedRadius) * Tan(presseAngle));
        }

        /// <summary>
        /// Функция, рассчитывающая угол тета-v
        /// </summary>
        /// <param name="workDiameterObj">Диаметр рабочий сопрягаемый</param>
        /// <param name="workDiameterCutter">Диаметр рабочий инструмента</param>
        /// <param name="cutterCenerDistance">Межцентровое расстояние</param>
        /// <param name="daCutter">Внешний диаметр инструмента</param>
        /// <param name="typeObject">Тип объекта</param>
        /// <param name="gearingType">Тип зацепления</param>
        /// <param name="radiusVector">Радиус-вектор</param>
        /// <returns>Угол</returns>
        public static double TangentAngleCutter(double workDiameterObj, double workDiameterCutter, double cutterCenerDistance, double daCutter,
            AnalysisType typeObject, Type gearingType, double radiusVector)
        {
            // Asin needs daCutter/2 * sin(phi) / radiusVector to lie within [-1, 1]; otherwise the
            // result is NaN.
            return Asin((daCutter / 2) * Sin(RotationCutter(cutterCenerDistance, daCutter, typeObject, gearingType, radiusVector)) / radiusVector) - (workDiameterCutter / workDiameterObj) *
                RotationCutter(cutterCenerDistance, daCutter, typeObject, gearingType, radiusVector);
        }

        /// <summary>
        /// Функция, рассчитывающая угол поворота резца
        /// </summary>
        /// <param name="cutterCenerDistance">Межцентровое расстояние</param>
        /// <param name="daCutter">Внешний диаметр инструмента</param>
        /// <param name="typeObject">Тип объекта</param>
        /// <param name="gearingType">Тип зацепления</param>
        /// <param name="radiusVector">Радиус-вектор</param>
        /// <returns>Угол</returns>
        public static double RotationCutter(double cutterCenerDistance, double daCutter, AnalysisType typeObject, Type gearingType, double radiusVector)
        {
            // Если внутреннее зацепление
            if (typeObject == AnalysisType.Gear && gearingType == Type.Internal)
            {
                // This is the law of cosines in the triangle formed by the centre distance, the
                // cutter tip radius and radiusVector. For an internal gear the supplementary angle
                // is used because the cutter sits inside the ring.
                return Convert.ToDouble(PI - Acos((Pow(cutterCenerDistance, 2) + Pow(daCutter / 2, 2)
                    - Pow(radiusVector, 2)) / (2 * cutterCenerDistance * (daCutter / 2))));
            } else {
                // Acos is NaN when radiusVector cannot close the triangle, that is when it lies
                // outside |a - ra| to a + ra.
                return Convert.ToDouble(Acos((Pow(cutterCenerDistance, 2) + Pow(daCutter / 2, 2) - Pow(radiusVector, 2))
                    / (2 * cutterCenerDistance * (daCutter / 2))));
            }
        }

        /// <summary>
        /// Функция, рассчитывающая точки трохоиды, описываемой эллипсом
        /// </summary>
        /// <param name="gearingType">Тип зацепления</param>
        /// <param name="typeObject">Тип объекта</param>
        /// <param name="typeRotation">Тип вращения</param>
        /// <param name="radToothLeaningAngle">Угол наклона зуба</param>
        /// <param name="roundedRadius">Радиус закругления</param>
        /// <param name="df">Диаметр впадин</param>
        /// <param name="rotationAngle">Угол вращения</param>
        /// <param name="rotationEllipseAngle">Угол вращения эллипса</param>
        /// <param name="radiusVector">Радиус-вектор</param>
        /// <returns></returns>
        public static double[,] EllipseCoordinateCalculation(Type gearingType, AnalysisType typeObject, TypeRotation typeRotation, double radToothLeaningAngle, double roundedRadius,
            double df, double rotationAngle, double rotationEllipseAngle, double radiusVector)
        {
            double n;
            // Unlike Coordinates, any value other than Left, including an unrecognised one,
            // mirrors the profile here.
            if (typeRotation == TypeRotation.Left) { n = 1; } else { n = -1; }
            double[,] a = new double[1, 2];
            // In the transverse section the rounding circle becomes an ellipse. Its semi-axis is
            // lengthened by dividing by the cosine of the helix angle, while the other semi-axis
            // stays roundedRadius.
            double a_t = roundedRadius / Cos(radToothLeaningAngle);
            double b_t = roundedRadius;
            double f0_t;

            if (gearingType == Type.Internal && typeObject == AnalysisType.Gear)
            {
                // The ellipse centre lies one semi-axis away from the root circle: outward for an
                // internal ring gear and inward for all other cases.
                f0_t = 0.5 * df - b_t;
            } else {
                f0_t = 0.5 * df + b_t;
            }

            // The square roots need |radiusVector - f0_t| <= b_t, so outside the ellipse band the
            // angle is NaN.
            double p_t = Asin(n * (a_t * Sqrt(b_t + radiusVector - f0_t) * Sqrt(b_t - radiusVector + f0_t) / b_t) / radiusVector);
            a[0, 0] = radiusVector * Sin(p_t - n * rotationEllipseAngle + rotationAngle);
            a[0, 1] = radiusVector * Cos(p_t - n * rotationEllipseAngle + rotationAngle);

            return a;
        }
        #endregion
    }
}
