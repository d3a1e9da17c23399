using System.Collections.Generic;
using TFlex.Gears.Plugin;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Worm.Calculation
{
    /// <summary>
    /// Result container for one worm pair calculation. Every list and nested object starts non-null
    /// and empty, so consumers can iterate without null checks even when a stage produced nothing.
    /// </summary>
    class OutParameters
    {
        #region Выходные параметры осевого сечения червяка

        /// <summary>
        /// Выходные параметры осевого сечения червяка.
        /// </summary>
        public AxialSectionOutParameters WormSection { get; set; } = new AxialSectionOutParameters();

        #endregion

        #region Выходные параметры червячного сечения червяка

        /// <summary>
        /// Выходные параметры червячного сечения червяка.
        /// </summary>
        public ThreadParameters ThreadParameters { get; set; } = new ThreadParameters();

        #endregion

        #region Выходные параметры червячного колеса

        /// <summary>
        /// Параметры сечений червячного колеса.
        /// </summary>
        public List<WheelTransverseSection> WheelSections { get; set; } = new List<WheelTransverseSection>();

        /// <summary>
        /// Наборы проекционных точек для сопряжения с осевым сечением червяка.
        /// </summary>
        public List<List<Point3D>> WheelSectionMatchPointsList { get; set; } = new List<List<Point3D>>();

        #endregion

        #region Выходные параметры массива телаЧК и телаЧ

        /// <summary>
        /// Тело червячного колеса.
        /// </summary>
        public List<PipePathPoint> WormWheelBodyContour { get; set; } = new List<PipePathPoint>();

        /// <summary>
        /// Контуры тел вращения червяка для дорисовки.
        /// </summary>
        public List<PipePathPoint> WormBodyContour { get; set; }= new List<PipePathPoint>();

        #endregion

        #region Выходные параметры для построения оси червяка

        /// <summary>
        /// Параметры оси червяка.
        /// </summary>
        public WheelAxis WormAxis { get; set; } = new WheelAxis();

        /// <summary>
        /// Параметры оси червячного колеса.
        /// </summary>
        public WheelAxis WheelAxis { get; set; } = new WheelAxis();

        #endregion

        #region Выходные параметры вращения червяка

        /// <summary>
        /// Угол поворота червяка.
        /// Применяется при сборке для задания вращения червяка.
        /// </summary>
        public double WormSectionRotationAngle { get; set; }

        #endregion

        #region Выходные контрольные параметры

        /// <summary>
        /// Control measurements per DIN; the bool flags inside default to false until a check sets
        /// them.
        /// </summary>
        public AdditionalOutParameters AdditionalOutParameters { get; set; } = new AdditionalOutParameters();

        #endregion

        #region Выходные доп. параметры

        /// <summary>
        /// Параметры корректности ввода номера сечения червячного колеса.
        /// </summary>
        public bool SectionNumberIsCorrect { get; set; } = true;

        /// <summary>
        /// Параметры корректности ввода номера сечения тора червяка (не дорисовки) .
        /// </summary>
        public bool SectionLineIsCorrect { get; set; } = true;

        #endregion
    }

    /// <summary>
    /// Axial section of the worm as four point lists. The numeric suffixes give the order in which
    /// the segments go into the closed contour.
    /// </summary>
    class AxialSectionOutParameters
    {
        #region Выходные параметры сегментов червяка

        /// <summary>
        /// Набор точек правого сегмента червяка (эволвента).
        /// </summary>
        public List<Point3D> WormRightEvolSegment1 { get; set; } = new List<Point3D>();

        /// <summary>
        /// Набор точек нижнего сегмента червяка (эволвента).
        /// </summary>
        public List<Point3D> TipSegment2 { get; set; } = new List<Point3D>();

        /// <summary>
        /// Набор точек левого сегмента червяка (эволвента).
        /// </summary>
        public List<Point3D> WormLeftEvolSegment3 { get; set; } = new List<Point3D>();

        /// <summary>
        /// Набор точек верхнего сегмента червяка.
        /// </summary>
        public List<Point3D> RootSegment4 { get; set; } = new List<Point3D>();

        #endregion
    }

    /// <summary>
    /// One transverse section of the wheel as six point lists, suffixes 1 to 6 giving their order
    /// round the profile. DValue records which section along the OY axis the points belong to.
    /// </summary>
    class WheelTransverseSection
    {
        /// <summary>
        /// Отрезок для оси ОУ
        /// </summary>
        public double DValue { get; set; }

        #region Выходные параметры сегментов червячного колеса

        /// <summary>
        /// Набор точек правого сегмента червячного колеса (троохоида).
        /// </summary>
        public List<Point3D> RightTrochSegment1 { get; set; } = new List<Point3D>();

        /// <summary>
        /// Набор точек правого сегмента червячного колеса (эволвента).
        /// </summary>
        public List<Point3D> RightEvolSegment2 { get; set; } = new List<Point3D>();

        /// <summary>
        /// Набор точек верхнего сегмента червячного колеса.
        /// </summary>
        public List<Point3D> TipSegment3 { get; set; } = new List<Point3D>();

        /// <summary>
        /// Набор точек левого сегмента червячного колеса (эволвента).
        /// </summary>
        public List<Point3D> LeftEvolSegment4 { get; set; } = new List<Point3D>();

        /// <summary>
        /// Набор точек левого сегмента червячного колеса (троохоида).
        /// </summary>
        public List<Point3D> LeftTrochSegment5 { get; set; } = new List<Point3D>();

        /// <summary>
        /// Набор точек нижнего сегмента червячного колеса.
        /// </summary>
        public List<Point3D> RootSegment6 { get; set; } = new List<Point3D>();

        #endregion
    }

    /// <summary>
    /// Both nodes default to the same point (0, -1, 0), so an axis that was never set has zero
    /// length. Callers must assign both nodes before building the axis.
    /// </summary>
    class WheelAxis
    {
        /// <summary>
        /// Точка начала оси червяка или червячного колеса (в соответствующем методе).
        /// </summary>
        public Point3D AxisNode1 { get; set; } = new Point3D(0, -1, 0);

        /// <summary>
        /// Точка конца оси червяка или червячного колеса (в соответствующем методе).
        /// </summary>
        public Point3D AxisNode2 { get; set; } = new Point3D(0, -1, 0);
    }

    /// <summary>
    /// Aggregate of the inputs and outputs for one gear pair. Each part is created empty, so no
    /// member is null after construction.
    /// </summary>
    class GearData
    {
        /// <summary>
        /// Стандартные входные геометрические параметры.
        /// </summary>
        public GeometricalParameters WormStandardGeometricalParameters { get; set; } = new GeometricalParameters();

        /// <summary>
        /// Выходные параметры червяка.
        /// </summary>
        public OutParameters WormOutParameters { get; set; } = new OutParameters();

        /// <summary>
        /// Основные входные параметры типа модели.
        /// </summary>
        public TypeModelData WormTypeModelData { get; set; } = new TypeModelData();

        /// <summary>
        /// Класс входных контрольных параметров.
        /// </summary>
        public CheckParameters CheckParameters { get; set; } = new CheckParameters();

        /// <summary>
        /// Входные параметры нормы точности.
        /// </summary>
        public AccuracyNumbersGost AccuracyGradesGost { get; set; } = new AccuracyNumbersGost();
    }
}
