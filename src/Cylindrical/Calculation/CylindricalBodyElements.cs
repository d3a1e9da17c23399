using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Inputs for building one gear body: the tooth array, the revolve contour and axis, and the
    /// positioning plane. The rack lengths are measured from the origin on each side.
    /// </summary>
    class CylindricalBodyElements
    {
        /// <summary>
        /// Количество источников для массива зубьев
        /// </summary>
        public int ToothArrayValue { get; set; }
        /// <summary>
        /// Шаг между источниками для массива зубьев 
        /// </summary>
        public double LinearArrayStep { get; set; }
        /// <summary>
        /// Источники массива зуба (повороты вокруг точки с последующей операцией объедения)
        /// </summary>
        public List<AdditionalPointParameters> ToothContourRotation { get; set; } = new List<AdditionalPointParameters>();
        /// <summary>
        /// Контур для вращения на существующей плоскости
        /// </summary>
        public PipePathSegment BodyContour { get; set; } = new PipePathSegment();
        /// <summary>
        /// Ось и траектория для вращения
        /// </summary>
        public PipePathSegment AxisAndPath { get; set; } = new PipePathSegment();
        /// <summary>
        /// Плоскость позиционирования
        /// </summary>
        public Point3D PlanePositionPoint { get; set; } = new Point3D(0, 0, 0);
        /// <summary>
        /// Длина рейки справа от начала координат
        /// </summary>
        public double RackLenghtRight { get; set; }
        /// <summary>
        /// Длина рейки слева от начала координат
        /// </summary>
        public double RackLenghtLeft { get; set; }
    }
}
