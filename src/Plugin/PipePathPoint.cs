using TFlex.Gears.Plugin.Geometry;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Точка полилинии трубного пути с закруглением
    /// </summary>
    public class PipePathPoint : Point3D
    {
        /// <summary>
        /// Закругление угла при вершине
        /// </summary>
        public double Rounding { get; set; }
        /// <summary>
        /// Создает точку трубного пути
        /// </summary>
        public PipePathPoint()
            : base()
        { }
        /// <summary>
        /// Создает точку трубного пути со значениями закругления и координат, установленными в точку <paramref name="point"/>.
        /// </summary>
        /// <param name="point">Значения координат копируемой точки</param>
        public PipePathPoint(PipePathPoint point)
            : base(point.X, point.Y, point.Z)
        {
            // Coordinates come from the base constructor; only the rounding needs copying here.
            Rounding = point.Rounding;
        }
        /// <summary>
        /// Создает точку трубного пути с координатами, установленными в точку (<paramref name="x"/>, <paramref name="y"/>, <paramref name="z"/>).
        /// </summary>
        /// <param name="x">Значение оси x</param>
        /// <param name="y">Значение оси y</param>
        /// <param name="z">Значение оси z</param>
        public PipePathPoint(double x, double y, double z)
            : base(x, y, z)
        { }
        /// <summary>
        /// Создает точку трубного пути с координатами, установленными в точку (<paramref name="x"/>, <paramref name="y"/>, <paramref name="z"/>).
        /// </summary>
        /// <param name="x">Значение оси x</param>
        /// <param name="y">Значение оси y</param>
        /// <param name="z">Значение оси z</param>
        /// <param name="rounding">Закругление точки</param>
        public PipePathPoint(double x, double y, double z, double rounding)
            : base(x, y, z)
        {
            Rounding = rounding;
        }
        /// <summary>
        /// Перезаписывает точку с заданной точкой
        /// </summary>
        /// <param name="other">Точка источник</param>
        public void Assign(PipePathPoint other)
        {
            // Copies the coordinates through the base; the rounding is copied separately because
            // the base does not know about it.
            base.Assign(other);
            Rounding = other.Rounding;
        }
        /// <summary>
        /// Создает точку трубного пути с значениями координат и закруглением, установленными в копируемую точку.
        /// </summary>
        /// <returns>Точка совпадающая с текущей</returns>
        public new PipePathPoint Copy()
        {
            // Hides the base Copy so the result keeps its type and rounding; a call through a
            // Point3D reference gets the base version instead.
            PipePathPoint point = new PipePathPoint();
            point.Assign(this);
            return point;
        }
    }
}
