using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Holds the resulting geometry of a cylindrical pair: tooth counts, diameters, shift
    /// coefficients and meshing data, each for pinion and gear.
    /// </summary>
    internal class GeometricParameters
    {
        /// <summary>
        /// Тип зуба  - по линии зуба
        /// </summary>
        public TeethType TeethType { get; set; }

        /// <summary>
        /// Угол наклона зуба в градусах
        /// </summary>
        public double HelicalAngle { get; set; }

        /// <summary>
        /// Тип зацепления
        /// </summary>
        public Type MeshingType { get; set; }

        /// <summary>
        /// Передаточное число
        /// </summary>
        public double GearRatio { get; set; }

        /// <summary>
        /// Межосевое расстояние
        /// </summary>
        public double CenterDistance { get; set; }

        /// <summary>
        /// Модуль
        /// </summary>
        public double Module { get; set; }

        /// <summary>
        /// Угол зацепления
        /// </summary>
        public double MeshingAngle { get; set; }

        /// <summary>
        /// Исполнение
        /// </summary>
        public ManufacturingVariant manufacturingVariant { get; set; }

        /// <summary>
        /// Число зубьев шестерни
        /// </summary>
        public double PinionTeethNumber { get; set; }

        /// <summary>
        /// Число зубьев колеса
        /// </summary>
        public double GearTeethNumber { get; set; }

        /// <summary>
        /// Делительные диаметры шестерни
        /// </summary>
        public double PinionReferenceDiameter { get; set; }

        /// <summary>
        /// Делительные диаметры колеса
        /// </summary>
        public double GearReferenceDiameter { get; set; }

        /// <summary>
        /// Диаметры начальных окружностей шестерни
        /// </summary>
        public double PinionWorkingPitchDiameter { get; set; }

        /// <summary>
        /// Диаметры начальных окружностей колеса
        /// </summary>
        public double GearWorkingPitchDiameter { get; set; }

        /// <summary>
        /// Уровнительный коэффициент смешения
        /// </summary>
        public double EqualizationShiftCoefficient { get; set; }

        /// <summary>
        /// Диаметр вершин зубьев шестерни
        /// </summary>
        public double PinionTipDiameter { get; set; }

        /// <summary>
        /// Диметр вершин зубьев колеса
        /// </summary>
        public double GearTipDiameter { get; set; }

        /// <summary>
        /// Диаметр впадин шестерни
        /// </summary>
        public double PinionRootFormDiameter { get; set; }

        /// <summary>
        /// Диаметр впадин колеса
        /// </summary>
        public double GearRootFormDiameter { get; set; }

        /// <summary>
        /// Kept under its short name as it stands; no other code here reads or writes it.
        /// </summary>
        public double t { get; set; }

        /// <summary>
        /// Коэффициент смешения инструмента шестерни
        /// </summary>
        public double PinionShiftCoefficient { get; set; }

        /// <summary>
        /// Коэффициент смешения инструмента колеса
        /// </summary>
        public double GearShiftCoefficient { get; set; }

        /// <summary>
        /// Входные параметры контура передачи
        /// </summary>
        public ContourInput ContourInput { get; set; } = new ContourInput();
    }
}
