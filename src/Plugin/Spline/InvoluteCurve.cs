using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Spline
{
    internal class InvoluteCurve
    {
        /// <summary>
        /// Computes the tooth thickness at this radius and then the groove width, which is the
        /// circular pitch minus the tooth. The point is placed half a groove along the arc from +Y.
        /// </summary>
        public static PipePathPoint SingleInvolutePoint(double radius, double module, double baseDiam, double pressAngleRad, double teethNumber, double delta, double thicknessDeviation)
        {
            // This gives NaN when radius is smaller than base radius, because Acos of a value
            // greater than 1 is NaN.
            var angle = InvoluteFindAngleAlfaByRadiusRad(radius, baseDiam);
            var toothThickness = AnyDiamArcThicknessOfTooth(module, angle, pressAngleRad, teethNumber, delta) + thicknessDeviation;
            var grooveWidth = radius * 2 * Math.PI / teethNumber - toothThickness;
            return new Circle().PointByArcLength(grooveWidth / 2, radius * 2);
        }

        /// <summary>
        /// Копирует координаты Double array в экземпляр класса PipePathPoint
        /// </summary>
        /// <param name="arrayFromEvolventa_Coordinates"></param>
        /// <returns></returns>
        public static PipePathPoint ConvertArrayToPoint(double[,] arrayFromEvolventa_Coordinates)
        {
            return new PipePathPoint()
            {
                Y = arrayFromEvolventa_Coordinates[0, 0],
                Z = arrayFromEvolventa_Coordinates[0, 1],
            };
        }

        /// <summary>
        /// Возвращает истинный радиус зуба эвольвенты
        /// </summary>
        /// <param name="actualAngleRad"></param>
        /// <param name="baseDiam"></param>
        /// <returns></returns>
        public static double ActualRadius(double actualAngleRad, double baseDiam)
        {
            return (baseDiam / 2) / (Math.Cos(actualAngleRad));
        }

        /// <summary>
        /// Возвращает модуль по диаметру  
        /// </summary>
        /// <param name="anyDiam"></param>
        /// <param name="teethNumber"></param>
        /// <returns></returns>
        public static double AnyDiamModule(double anyDiam, double teethNumber)
        {
            return anyDiam / teethNumber;
        }

        public static double AnyDiamArcThicknessOfTooth(double module, double actualAngleRad, double pressureAngleRad, double teethNumber, double delta)
        {
            // The thickness is m * cos(a0)/cos(a) * (PI/2 + delta - z*(inv a - inv a0)). At the
            // pitch circle, where a equals a0, this is m*(PI/2 + delta).
            return (module * (System.Math.Cos(pressureAngleRad) / Math.Cos(actualAngleRad) * (System.Math.PI / 2 + delta - (Involute(actualAngleRad) - Involute(pressureAngleRad)) * teethNumber)));
        }

        /// <summary>
        /// Возвращает Pi-овскую толщину зуба на делительном диаметре
        /// </summary>
        /// <param name="module"></param>
        /// <param name="shift"></param>
        /// <returns></returns>
        public static double PitchDiamAngleThickness(double module, double shift)
        {
            return (Math.PI * module / 2 + shift);
        }

        /// <summary>
        /// Возвращает Pi-овскую толщину зуба в любом сечении, параллельном делительному
        /// </summary>
        /// <param name="pitchDiamAngleThickness"></param>
        /// <param name="actualRadius"></param>
        /// <param name="pressureAngleRad"></param>
        /// <param name="actualAngleRad"></param>
        /// <returns></returns>
        public static double AngleThickness(double pitchDiamAngleThickness, double actualRadius, double pressureAngleRad, double actualAngleRad)
        {
            // This scales the pitch thickness to the new radius and subtracts the involute growth
            // on both flanks.
            return (pitchDiamAngleThickness * (Math.Cos(pressureAngleRad) / Math.Cos(actualAngleRad))) - ((Involute(actualAngleRad) - Involute(pressureAngleRad)) * 2 * actualRadius);
        }

        /// <summary>
        /// Возвращает угловую ширину впадины эвольвенты
        /// </summary>
        /// <param name="actualDiam"></param>
        /// <param name="teethNumber"></param>
        /// <param name="toothArcThickness"></param>
        /// <returns></returns>
        public static double AnyDiamAngleGrooveWidth(double actualDiam, double teethNumber, double toothArcThickness)
        {
            var actualDenter = new Circle
            {
                Radius = actualDiam / 2
            };

            return actualDenter.Length() / teethNumber - toothArcThickness;
        }

        /// <summary>
        /// Возвращает значение инволюты радиан
        /// </summary>
        /// <param name="angle"></param>
        /// <param name="convertToRad"></param>
        /// <returns></returns>
        public static double Involute(double angle, bool convertToRad = false)
        {
            if (convertToRad) angle = Utils.DegreeToRadians(angle);

            // inv(a) = tan(a) - a in radians. For example, 20 deg gives about 0.0149.
            return Math.Tan(angle) - (angle);
        }
        /// <summary>
        /// Возвращает угол генератрисы актуального радиуса 
        /// </summary>
        /// <param name="radius"></param>
        /// <param name="baseDiam"></param>
        /// <returns></returns>
        public static double InvoluteFindAngleAlfaByRadiusRad(double radius, double baseDiam)
        {
            return System.Math.Acos(baseDiam / 2 / radius);
        }
        /// <summary>
        /// Возвращает эвольвенту в виде PipePathSegment
        /// </summary>
        /// <param name="startRadius"></param>
        /// <param name="finishRadius"></param>
        /// <param name="pointNumber"></param>
        /// <param name="module"></param>
        /// <param name="baseDiam"></param>
        /// <param name="pressureAngleRad"></param>
        /// <param name="teethNumber"></param>
        /// <param name="delta"></param>
        /// <param name="splineDegree"></param>
        /// <param name="involuteDeviation"></param>
        /// <returns></returns>
        public PipePathSegment InvoluteSegment(double startRadius, double finishRadius, double pointNumber, double module, double baseDiam, double pressureAngleRad, double teethNumber, double delta, int splineDegree, double involuteDeviation)
        {
            var pipeSegment = new PipePathSegment();

            var increment = FindRadIncrement(finishRadius * 2, startRadius * 2, pointNumber);//Считаем шаг
            // This yields pointNumber + 1 points, going inward from startRadius. The loop compares
            // a double with !=, so a fractional pointNumber never terminates.
            for (var i = 0; i != pointNumber + 1; i++)
            {
                var X = SingleInvolutePoint(startRadius - increment * i, module, baseDiam, pressureAngleRad, teethNumber, delta, involuteDeviation);

                if (X is null)
                {
                    return null;
                }

                // Points with NaN coordinates, such as those inside the base circle, are skipped
                // rather than failing the segment.
                bool boolX = Utils.IsValid(X.X);
                bool boolY = Utils.IsValid(X.Y);
                bool boolZ = Utils.IsValid(X.Z);

                if (boolX && boolY && boolZ)
                {
                    pipeSegment.Points.Add(X);
                }
            }
            pipeSegment.Degree = splineDegree;
            pipeSegment.PipePath = SegmentPipePathType.Line;

            return pipeSegment;
        }

        public double FindRadIncrement(double finDiam, double startDiam, double pointNumber)
        {
            // This is the absolute radius step. Its direction comes from the caller, which
            // subtracts it from startRadius.
            return System.Math.Abs((startDiam / 2 - finDiam / 2) / pointNumber);
        }

        public static double FindRadiusVector(double actualRad, double diamDec, bool right)
        {

            if (right)
            {
                return actualRad - diamDec;
            }

            return actualRad + diamDec;
        }
    }
}
