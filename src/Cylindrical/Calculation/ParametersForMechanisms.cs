using System;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Параметры для проведения механизма.
    /// </summary>
    internal class ParametersForMechanisms
    {
        /// <summary>
        /// Количество зубьев шестерни.
        /// </summary>
        public double PinionTeethNumber { get; set; }

        /// <summary>
        /// Количество зубьев колеса.
        /// </summary>
        public double GearTeethNumber { get; set; }

        /// <summary>
        /// Коэффициент смещения зубчатого колеса для построения шестерни.
        /// </summary>
        public double OffsetFirstObj { get; set; }

        /// <summary>
        /// Коэффициент смещения зубчатого колеса для построения колеса.
        /// </summary>
        public double OffsetSecondObj { get; set; }

        /// <summary>
        /// Centre distance of the pair.
        /// </summary>
        public double CenterDistance { get; set; }

        /// <summary>
        /// Передаточное число.
        /// </summary>
        public double Ratio { get; set; }

        /// <summary>
        /// Тип произведения передачи.
        /// </summary>
        public GeneralUtils.Type Type { get; set; }

        /// <summary>
        /// Вариант модели.
        /// </summary>
        public Plugin.Model Model { get; set; }

        /// <summary>
        /// Вариант расчета межос. расст. по зуб. до выбр. модели.
        /// <see cref="Plugin.CenterDistanceToothSelectedModel"/>.
        /// </summary>
        public Plugin.CenterDistanceToothSelectedModel CenterDistanceToothSelectedModel { get; set; }

        /// <summary>
        /// Вар. межос. расст. измен. колеса
        /// A - На величину смещения исход. врем. реечного колеса,
        /// B - На сумму приращения исход. и врем. реечного колеса.
        /// </summary>
        public Plugin.CenterDistanceOffsetModel CenterDistanceOffsetModel { get; set; }

        /// <summary>
        /// Тип 3D.
        /// </summary>
        public Plugin.BuildType3D Type3D { get; set; }

        /// <summary>
        /// Исзодный контур.
        /// </summary>
        public Plugin.ContourStandard ContourStandard { get; set; }

        /// <summary>
        /// Standard used for the module.
        /// </summary>
        public Plugin.ModuleStandard ModuleStandard { get; set; }

        /// <summary>
        /// Тип расчета угла.
        /// </summary>
        public Plugin.AngleType AngleType { get; set; }

        /// <summary>
        /// Угол наклона зуба.
        /// </summary>
        public double RadToothLeaningAngle { get; set; }

        /// <summary>
        /// Угол профиля.
        /// </summary>
        public double RadPressureAngle { get; set; }

        /// <summary>
        /// Коэффициент глубины граничного зуба.
        /// </summary>
        public double BoundaryToothDepthCoefficient { get; set; }

        /// <summary>
        /// Враз. коэффициент радиального зазора.
        /// </summary>
        public double RadialBacklashCoefficient { get; set; }

        /// <summary>
        /// R скругления режущего инструмента.
        /// </summary>
        public double FilletRadius { get; set; }
    }
}
