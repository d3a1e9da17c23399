namespace TFlex.Gears.Plugin
{
    using System;
    using System.Collections.Generic;
    using TFlex.Model.Model3D.Geometry;
    

    /// <summary>
    /// Дополнительные геометрические параметры
    /// </summary>
    class BevelAdditionalGeometricalParameters
    {
        /// <summary>
        /// Every pair is created at construction, so readers never get null unless a setter assigns
        /// it.
        /// </summary>
        public BevelDoublePair OuterNormalPitch { get; set; } = new BevelDoublePair();  
        public BevelDoublePair MeanNormalPitch { get; set; } = new BevelDoublePair();  
        public BevelDoublePair MeanTransverseCircularSpaceThickness { get; set; } = new BevelDoublePair();  
        public BevelDoublePair OuterNormalModule { get; set; } = new BevelDoublePair();  //нормальный внешний окружной модуль
        public BevelDoublePair MeanPitchBackConeDistance { get; set; } = new BevelDoublePair();

        //Формулы 15.25-15.28 (стр 372) Reshetov
        public static double StadartProfileTransverseScaleByConeDistanceCalculation(double numeratorConeDistace, double denominatorConeDistace)
        {
            // This is a plain ratio of two cone distances, so a zero denominator gives infinity or
            // NaN rather than an exception. Example: 80/100 gives a scale of 0.8.
            return numeratorConeDistace / denominatorConeDistace;

        }
        //формула 15.37 (стр 376)
        public static double StadartProfileScaleByToothDepthCalculation(double currentWholeDepth, double wholeDepth)
        {
            // This is the ratio of the current whole depth to the full whole depth, for example
            // 8/10 = 0.8. A whole depth of zero is not guarded.
            return currentWholeDepth / wholeDepth;

        }
        //формула 15.41 стр 377  
        public static double StadartCurrentWholeDepthCalculation(double meanWholeDepth, double meanConeDistance, double currentConeDistance, double depthScaleCoef)
        {
            // The mean whole depth is scaled linearly with cone distance and then by
            // depthScaleCoef. Example: depth 10 at mean distance 100, read at distance 80 with
            // coefficient 1, gives 8. A mean cone distance of zero yields infinity or NaN.
            return depthScaleCoef * currentConeDistance * meanWholeDepth / meanConeDistance;
        }

        //Формула 15.32 (стр 373) в Reshetov
        /// <summary>
        /// Средняя делительная окружная ширина впадины
        /// </summary>
        public static double StadardMeanTransverseCircularSpaceThickness(double teethNumber, double meanPitchDiameter, double maenTransverseCircularToothThickness)
        {
            // Space width is the pitch circumference share per tooth minus the tooth thickness:
            // (PI*d - z*s)/z = PI*d/z - s. Example: z=20, d=100, s=7 gives 15.708-7 = 8.708. A
            // teeth number of zero divides by zero and yields infinity or NaN with no exception.
            return (Math.PI * meanPitchDiameter - teethNumber * maenTransverseCircularToothThickness) / teethNumber;
        }
        //формула 15.14
        public static double BackConeDistance(double coneDistance, double coneAngle)
        {
            // Tan(PI/2 - angle) is the cotangent, so this is coneDistance * tan(coneAngle). Angles
            // are in radians. Example: 100 at a cone angle of PI/4 gives 100. At an angle of 0 the
            // tangent of PI/2 is huge but finite, so the result comes out near zero.
            return coneDistance / Math.Tan(Math.PI / 2 - coneAngle);
        }
    }



    /// <summary>
    /// Упрощенная методика замещения конического колеса через плоское колесо (применяется для конических передач с круговым углом и конических передач с прямым наклонным зубом)
    /// </summary>
    class BevelTregoldsApproximation
    {
        public BevelTregoldsСonvertibleParameters MeanTregoldsparameters { get; set; } = new BevelTregoldsСonvertibleParameters();

        //если ширина обода задана или идет расчет, то справочно задаем радиусы обода
        public BevelDoublePair EquivalentMeanDa { get; set; } = new BevelDoublePair(); //средний диаметр выступов эквивалентного колеса
        public BevelDoublePair EquivalentMeanDf { get; set; } = new BevelDoublePair();  //средний диаметр впадин эквивалентного колеса

        public double OperatingPressureAngle { get; set; } //угол зацепления
        public double EquivalentModule { get; set; }
        public double EquivalentTransverseModule { get; set; }
        public double EquivalentCenterDistance { get; set; } //Межосевое расстояние эквивалентной передачи

       /// <summary>
       /// Это параметр viPlPressureAngle из TfGvUsrParamValsBlock (УГОЛ ЗАЦЕПЛЕНИЯ) (уже равен []alpha_wt)
       /// </summary>
        public BevelDoubleTypeSide HypOperatingPressureAngle { get; set; } = new BevelDoubleTypeSide();

        /// <summary>
        ///  Угол зацепления эквивалентного цилиндрического колеса
        /// </summary>
        public double EquivalentGearingAngle { get; set; }

       //зацепление коническое колесо с колесом (cone-cone), конических колесо с плоским колесом (cone-flat)
       public TFlex.Gears.Cylindrical.Calculation.EvolInputData MeanEvolInputData { get; set; } = new TFlex.Gears.Cylindrical.Calculation.EvolInputData();  //начальная проверочная информация эквивалентного колеса, которая меняется на стадии геометрического расчета
       public TFlex.Gears.Cylindrical.Calculation.EvolInputData MeanEvolInputDataDrive { get; set; } = new TFlex.Gears.Cylindrical.Calculation.EvolInputData();  //начальная проверочная информация эквивалентного колеса, которая меняется на стадии геометрического расчета
       public TFlex.Gears.Cylindrical.Calculation.EvolInputData MeanEvolInputDataCoast { get; set; } = new TFlex.Gears.Cylindrical.Calculation.EvolInputData(); //начальная проверочная информация эквивалентного колеса, которая меняется на стадии геометрического расчета
       public BevelDoublePair ActiveDiameter { get; set; } = new BevelDoublePair(); //рабочий диаметр эквивалентного колеса
       public BevelDoublePair ActiveDiameterDrive { get; set; } = new BevelDoublePair(); //рабочий диаметр эквивалентного колеса
       public BevelDoublePair ActiveDiameterCoast { get; set; } = new BevelDoublePair(); //рабочий диаметр эквивалентного колеса

       public BevelDoublePair MeanTransverseCircularToothThickness { get; set; } = new BevelDoublePair();  //средняя окружная поперечная толщина зуба эквивалентного колеса 
       public BevelDoublePair MeanNormalCircularToothThickness { get; set; } = new BevelDoublePair();  //средняя нормальная толщина зуба эквивалентного колеса 
       public BevelDoublePair EquivalentTransversePitch { get; set; } = new BevelDoublePair();  //средний торцовый (или окружной) ШАГ зубьев эквивалентного колеса 
       public BevelTregoldsApproximation() { }
       public BevelThicknessAngleToothCalcVariants ToothSpaceCalcType { get; set; } //способ расчета межзубных пространств эквивалентного колеса  


        /// 15.63  (для косозубых колес, для прямозубых равен 1)
        public static double EquivalentTeethNumberCalculation(double teethNumber, double pitchAngle)
        {
            // The angle is in radians. Example: z=20 at PI/3 gives 40. The value grows without
            // bound as the angle nears PI/2, and it equals the teeth number at an angle of zero.
            return teethNumber / Math.Cos(pitchAngle);
        }

        // формула 15.93   обратить внимание упрощено. Предполагаем, что aux_toothThick_h = 0. 
        public static double StadardMaenNormalCircularSpaceThickness(double equivTeethNumber, double equivPitchDiameter, double meanSpiralAngle, double meanTransverseCircularToothThickness)
        {
            // Cos(meanSpiralAngle) multiplies the whole transverse space width, which turns it
            // into a normal width. It is applied after the division, not to the denominator. With
            // a spiral angle of zero the value equals the transverse space width.
            return (Math.PI * equivPitchDiameter - meanTransverseCircularToothThickness * equivTeethNumber) / equivTeethNumber * Math.Cos(meanSpiralAngle);
        }

        // формула 15.90
        public static double EquivalentNormalToothThickness(double module, double pressureAngle, double offset, double spiralAngle)
        {
            // At zero offset this is half the normal pitch, PI/2 * m * cos(beta). Example: m=4,
            // beta=0 gives 6.283. A positive offset thickens the tooth by 2*x*tan(alpha)*m before
            // the cos(beta) scaling.
            return (Math.PI / 2 + 2 * offset * Math.Tan(pressureAngle)) * module * Math.Cos(spiralAngle);
        }
    }

    /// <summary>
    /// Точки профиля контура зуба
    /// </summary>
    class ToothProfilePoints
    {

        /// <summary>
        /// The six lists are named in order around the tooth outline, from root arc through the
        /// left flank to the tip arc and back down the right flank. Each list starts empty and is
        /// never null until it is reassigned.
        /// </summary>
        public List<Point3D> BottomArcPathSegment1 { get; set; } = new List<Point3D>(); //точки контура зуба со стороны впадины
        public List<Point3D> LeftThrohoidPathSegment2 { get; set; } = new List<Point3D>();//точки контура зуба слева
        public List<Point3D> LeftEvolPathSegment3 { get; set; } = new List<Point3D>();//точки контура зуба слева со стороны головки 
        public List<Point3D> TipArcPathSegment4 { get; set; } = new List<Point3D>();//точки контура зуба со стороны головки
        public List<Point3D> RightEvolPathSegment5 { get; set; } = new List<Point3D>();//точки контура зуба справа со стороны головки 
        public List<Point3D> RightThrohoidPathSegment6 { get; set; } = new List<Point3D>();//точки контура зуба справа
    }

    /// <summary>
    /// Точки профилей цилиндрической части заготовки
    /// </summary>
    class BevelBodyProfilePoints
    {
        /// <summary>
        /// The six lists are named in order around the blank outline, and each starts empty.
        /// </summary>
        public List<Point3D> AxisLineSegment1 { get; set; } = new List<Point3D>();
        public List<Point3D> TopLineSegment2 { get; set; } = new List<Point3D>();
        public List<Point3D> InnerLineSegment3 { get; set; } = new List<Point3D>();
        public List<Point3D> ConeLineSegment4 { get; set; } = new List<Point3D>();
        public List<Point3D> OuterLineSegment5 { get; set; } = new List<Point3D>();
        public List<Point3D> BottomLineSegment6 { get; set; } = new List<Point3D>();
    }

}
