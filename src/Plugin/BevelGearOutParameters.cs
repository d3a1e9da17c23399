using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Класс выходных параметров конических передач
    /// </summary>
    class BevelGearOutParameters
    {
        /// <summary>
        /// Высота начального конуса
        /// </summary>
        public double PitchConeHeight { get; set; }
        /// <summary>
        /// Пересчитанное внешнее конусное расстояние после корректирования положения касательной плоскости
        /// </summary>
        public double CorrectionPitchConeDistanceOuter { get; set; }
        /// <summary>
        /// Пересчитанное внутреннее конусное расстояние после корректирования положения касательной плоскости
        /// </summary>
        public double CorrectionPitchConeDistanceInner { get; set; }
        /// <summary>
        /// Угол вращения при пересчете профиля зуба после корректирования положения касательной плоскости
        /// </summary>
        public double ToothProfileRotationAroundX { get; set; }
        /// <summary>
        /// Cписок углов наклона исходной линии зуба на внешнем конусе и после корректирования
        /// </summary>
        public List<double> SourceSpiralAngle { get; set; } = new List<double>();
        /// <summary>
        /// Коэффициент расчета радиуса зуба
        /// </summary>
        public double FilletRadiusCoefficient { get; set; }
        /// <summary>
        /// Cписок точек исходной линии зуба на внешнем конусе и после корректирования
        /// </summary>
        public List<Point3D> SourceSpiralPath { get; set; } = new  List<Point3D>();
        /// <summary>
        /// CПересчитанный список точек исходной линии зуба на внешнем конусе после корректирования положения касательной плоскости
        /// </summary>
        public List<Point3D> CorrectionSpiralPath { get; set; } = new List<Point3D>();
        /// <summary>
        /// Cписок углов поворота (рад) для расчета угла поворота вершины зуба вокруг оси x
        /// </summary>
        public List<double> SourceRotationAngleConeRadius = new List<double>();
        /// <summary>
        /// Контрольные точки зуба после корректирования
        /// </summary>
        public ToothProfilePoints Points{ get; set; } = new ToothProfilePoints();
        /// <summary>
        /// Кривые зуба после корректирования
        /// </summary>
        public List<AdditionalPointParameters> SourceScalingByThicknessPointParameters { get; set; } = 
                                                            new List<AdditionalPointParameters>();
        /// <summary>
        /// Кривые зуба до корректирования
        /// </summary>
        public List<AdditionalPointParameters> SourceConeDistanceParameters { get; set; } = 
                                                             new List<AdditionalPointParameters>();
        /// <summary>
        /// Список углов искажения и радиусов конусного расстояния
        /// </summary>
        public List<HypoidConeDistanceAndSpiralRotation> ConeDistanceAndSpiralRotation { get; set; } = new List<HypoidConeDistanceAndSpiralRotation>();
        /// <summary>
        /// Cписок ключевых точки исходного контура зуба с положениями относительно осей координат (DXF).
        /// Включает в себя контрольные контурные точки для масштабирования (DXF)
        /// </summary>
        public BevelBodyProfilePoints BodyProfilePoints { get; set; } = new BevelBodyProfilePoints();
        /// <summary>
        /// Положение осей координат сборки
        /// </summary>
        public AssemblyPositioningParams AssemblyParameters { get; set; } = new AssemblyPositioningParams();

        /// <summary>
        /// Only this and FilletRadiusCoefficient are scalars among the output values; they default
        /// to zero.
        /// </summary>
        public double RealSpiralLength { get; set; } 

        /// <summary>
        /// Tooth sections, one profile point set per section.
        /// </summary>
        public List<ToothProfilePoints> Sections { get; set; } = new List<ToothProfilePoints>();
        /// <summary>
        /// Радиусы кривизны зуба
        /// </summary>
        public BevelDoubleTypeSide FilletRadius { get; set; } = new BevelDoubleTypeSide();
        /// <summary>
        /// Параметры соединения колеса и вала
        /// </summary>
        public BevelShaftAndWheelConnectionParameters ShaftAndWheelConnection { get; set; } = new BevelShaftAndWheelConnectionParameters();
    }
}
