using System;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Класс отрезка прямой на плоскости Y-Z
    /// </summary>
    class StraightLine
    {
        public double Faktor_b { get; set; }//Смещение по оси z от оси y
        public double AngleDeg//Угол от оси y
        {
            get
            {
                return Utils.RadiansToDegree(Math.Atan(TangensAlfa)); ;
            }
        }
        public double TangensAlfa { get; set; }// тангенс угла к оси y 
        public enum LineOrientation { Angled, Vertical, Horizontal}
        public LineOrientation Orientation { get; set; }
        /// <summary>
        /// Пустой конструктор
        /// </summary>
        public StraightLine() { }
        /// <summary>
        /// Конструктор задания линии через тангенс угла к оси у и смещения от центра координат
        /// </summary>
        /// <param name="tanAlfa">Тангенс угла к оси у</param>
        /// <param name="factorB">Смещение от центра координат по оси z</param>
        public StraightLine(double tanAlfa, double factorB)
        {
            Faktor_b = factorB;
            TangensAlfa = tanAlfa;
        }
        /// <summary>
        /// Конструктор задания линии через тангенс угла наклона и точку горизонтали вертикали лежащих на ней
        /// </summary>
        /// <param name="tanAlfa">Тангенс угла к оси у</param>
        /// <param name="absciss">Координата точки ось у</param>
        /// <param name="ordinat">Координата точки ось z</param>
        public StraightLine(double tanAlfa, double absciss, double ordinat)
        {
            TangensAlfa = tanAlfa;
            Faktor_b = Factor_b(TangensAlfa, ordinat, absciss);
        }
        public void Assign(StraightLine line)
        {
            Faktor_b = line.Faktor_b;
            TangensAlfa = line.TangensAlfa;
            Orientation = line.Orientation;
        }
        public void SetHorizontal()
        {
            Orientation = LineOrientation.Horizontal;
        }
        public void SetVertical()
        {
            Orientation = LineOrientation.Vertical;
        }
        public void SetAngled()
        {
            Orientation = LineOrientation.Angled;
        }
        public PipePathPoint PointOnLineByY(double absciss_y)
        {
            return new PipePathPoint
            {
                Y = absciss_y,
                Z = Ordinat_Z(absciss_y)
            };
        }
        public PipePathPoint PointOnLineByZ(double ordinat_z)
        {
            return new PipePathPoint
            {
                Z = ordinat_z,
                Y = Absciss_y(ordinat_z)
            };
        }
        /// <summary>
        /// расчет координаты по оси y
        /// </summary>
        /// <param name="ordinat_z">Координата по оси z</param>
        /// <returns>Координата по оси y</returns>
        public double Absciss_y(double ordinat_z)
        {
            // Divides by the slope, so this gives infinity or NaN for a horizontal line.
            return (ordinat_z - Faktor_b) / TangensAlfa;
        }
        /// <summary>
        /// Расчет координаты по оси z
        /// </summary>
        /// <param name="absciss_y">Координата по оси y</param>
        /// <returns>Координата по оси z</returns>
        public double Ordinat_Z(double absciss_y)
        {
            return TangensAlfa * absciss_y + Faktor_b;
        }
        /// <summary>
        /// Расчет смещения для линии
        /// </summary>
        /// <param name="tangensAlfa">тангенс угла к оси у</param>
        /// <param name="ordinat_z">Координата первой точки лежащей на закладываемой прямой по оси z</param>
        /// <param name="absciss_y">Координата первой точки лежащей на закладываемой прямой по оси y</param>
        /// <returns>Смещение по оси z от оси y</returns>
        public double Factor_b(double tangensAlfa, double ordinat_z, double absciss_y)
        {
            return ordinat_z - tangensAlfa * absciss_y;
        }
        public bool IsPointOnLine(PipePathPoint point)
        {
            if (TangensAlfa == 0)
            {
                return Utils.DoublesAreEqual(Ordinat_Z(point.Y), point.Z);
            }
            return Utils.DoublesAreEqual(Absciss_y(point.Z), point.Y);
        }
        /// <summary>
        /// Ignores Orientation. Parallel lines divide by zero and give infinite or NaN coordinates,
        /// never null.
        /// </summary>
        public PipePathPoint TwoStraightLinesIntersection(StraightLine line1, StraightLine line2) //Пересечение 2х линий
        {
            PipePathPoint point = new PipePathPoint();
            point.Y = (line2.Faktor_b - line1.Faktor_b) / (line1.TangensAlfa - line2.TangensAlfa);
            point.Z = line1.Ordinat_Z(point.Y);
            return point;
        }
        /// <summary>
        /// Vertical lines are compared by Y against Faktor_b, which serves as their Y position.
        /// Other lines compare intercepts with the parallel through point: a larger own intercept
        /// means the point is below.
        /// </summary>
        public PointOnLineOption RelationToPoint(PipePathPoint point)
        {
            if (Orientation == LineOrientation.Vertical)
            {
                if (Utils.DoublesAreEqual(Faktor_b, point.Y))
                {
                    return PointOnLineOption.OnLine;
                }
                else if (Faktor_b > point.Y)
                {
                    return PointOnLineOption.LeftFromVertical;
                }
                else
                {
                    return PointOnLineOption.RightFromVertical;
                }
            }
            StraightLine parallel = TypicalGeometricTasks.ParallLineThrPoint(point, this);
            if (Utils.DoublesAreEqual(Faktor_b, parallel.Faktor_b))
            {
                return PointOnLineOption.OnLine;
            }
            else if (Faktor_b > parallel.Faktor_b)
            {
                return PointOnLineOption.Bellow;
            }
            else
            {
                return PointOnLineOption.Upper;
            }
        }
    }
}
