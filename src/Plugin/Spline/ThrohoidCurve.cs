using System;

using TFlex.Model.Model3D;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;

// трохоида
namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Builds the trochoid fillet segments and the involute–trochoid meeting radius for the shaft
    /// (external) and hub (internal) teeth of a spline connection.
    /// </summary>
    class ThrohoidCurve
    {

        /// <summary>
        /// Сегменты трохоиды и эвольвенты для вала
        /// </summary>
        /// <returns></returns>
        public PipePathSegment ThrohoiSegmentCalcShaft(ThrohoidInputData throhoid, PipePathPoint involuteLastPoint, double thicknessTolerance)
        {
            // Исходные данные для расчета трохоиды

            // Тип расчетной зубчатой формы производящего инструмента
            GearManufacturingType toolGeometry;
            // Rack maps to a rounded rack and the groove cutter to a gear cutter. Every other tool
            // value, including WheelCutter, falls back to a milling cutter.
            if (throhoid.ToolGeometry == ToolGeometry.Rack) toolGeometry = GearManufacturingType.RoundedRack;
            else if (throhoid.ToolGeometry == ToolGeometry.WheelCutter) toolGeometry = GearManufacturingType.MillingCutter;
            else if (throhoid.ToolGeometry == ToolGeometry.GearWheelCutterGroove) toolGeometry = GearManufacturingType.GearCutter;
            else toolGeometry = GearManufacturingType.MillingCutter;

            // Входные данные для расчета трохоиды
            TFlex.Gears.Cylindrical.Calculation.ThrohoidInputData evolTeethCalcInputData = new TFlex.Gears.Cylindrical.Calculation.ThrohoidInputData();

            // Расчет для шестерни
            // Диаметр делительной окружности
            evolTeethCalcInputData.PitchDiameter.Pinion = throhoid.PitchDiameter;
            // Диаметр впадин зубьев
            evolTeethCalcInputData.Df.Pinion = throhoid.ShaftRootDiam;
            // Угол исходного контура в нормальном сечении зубчатого колеса
            evolTeethCalcInputData.TanPresseAngle = Utils.DegreeToRadians(throhoid.PressAngleDeg);
            // Радиус скругления
            evolTeethCalcInputData.RoundedRadius.Pinion = throhoid.ShaftRackRounding;
            // Рабочий диаметр заготовки
            evolTeethCalcInputData.WorkDiameterObj.Pinion = throhoid.WorkDiameterObj;
            // Рабочий диаметр фрезы
            evolTeethCalcInputData.WorkDiameterCutter.Pinion = throhoid.WorkDiameterCutter;
            // Диаметр вершин инструмента
            evolTeethCalcInputData.DaCutter.Pinion = throhoid.DaCutter;
            // Межосевое расстояние станочного зацепления
            evolTeethCalcInputData.CutterCenerDistance.Pinion = throhoid.CutterCenterDistance;
            // Толщина зуба в теоретическом сечении на делительном диаметре заготовки
            evolTeethCalcInputData.AngleThicknessWork.Pinion = throhoid.AngleThicknessWork;
            // Угловое положение инструмента
            evolTeethCalcInputData.TetaCutter.Pinion = throhoid.TetaCutter;


            // The involute inputs are filled here, but this method never passes them on. Only the
            // trochoid inputs reach Throhoid.Coordinates.
            EvolInputData evolCalcInputData = new EvolInputData();
            // Делительный диаметр
            evolCalcInputData.PitchDiameter.Pinion = throhoid.PitchDiameter;
            // Диаметр основной окружности
            evolCalcInputData.BasicDiameter.Pinion = throhoid.BaseDiam;
            // Угол зацепления
            evolCalcInputData.TanPresseAngle.Pinion = evolTeethCalcInputData.TanPresseAngle;
            // Both the tangent field and the angle field get the same value, converted from
            // degrees to radians.
            evolCalcInputData.PresseAngle.Pinion = evolTeethCalcInputData.TanPresseAngle;
            // Диаметр впадин зубьев
            evolCalcInputData.Df.Pinion = throhoid.ShaftRootDiam;
            // Диаметр вершин зубьев
            evolCalcInputData.Da.Pinion = throhoid.ShaftTipDiam;
            // Коэффициент смещения инструмента
            evolCalcInputData.Offset.Pinion = throhoid.Shift;
            // Количество зубьев
            evolCalcInputData.TeethNumber.Pinion = throhoid.TeethNumber;
            // Тип расчета эвольвенты
            evolCalcInputData.TypeCalculationEvol = TypeCalculationEvol.AtThickness;
            // Тип расчетной зубчатой формы производящего инструмента
            evolCalcInputData.GeometricCalculationStandard = GeometricCalculationStandard.Gost;

            // Arc tooth thickness on the pitch circle is pi*m/2 plus the shift term, plus the
            // caller's tolerance. For example, m = 2, shift 0 and tolerance 0.05 give 3.1416 +
            // 0.05 = 3.1916.
            double arcThick = ShaftToothThicknessCalc(evolTeethCalcInputData.TanPresseAngle, throhoid.Shift, throhoid.Module) + thicknessTolerance;

            // Угол эвольвенты делительной окружности
            evolTeethCalcInputData.AngleThicknessPitch.Pinion = (double)new Circle().ArcAngle( // угол дуги делениельной окружности, 
                arcThick,
                throhoid.PitchDiameter);
            // Угол эвольвенты делительной окружности
            evolCalcInputData.ThicknessAngle.Pinion = new Circle().ArcAngle( // угол дуги основной окружности, равный толщине зуба
                arcThick, 
                throhoid.BaseDiam).In_Rad();

            // External tooth form, because this is the shaft side. The hub method uses Internal.
            TFlex.Gears.GeneralUtils.Type type_ = TFlex.Gears.GeneralUtils.Type.External;

            // The Pinion slot of each paired input is the one filled above, so the analysis must
            // target Pinion to read it.
            AnalysisType analysisType = AnalysisType.Pinion;
            TypeRotation teethRightRotation = TypeRotation.Left;
            // The walk starts at the fillet start radius and moves inward toward the root, one
            // increment per step.
            double radiFilletAdder = throhoid.ShaftStartDiam / 2; // диаметр окружности трохоиды
            PipePathSegment segment = new PipePathSegment();
            // The step count is points minus one, so the full point count spans from the start
            // diameter to the end diameter.
            double incrementRadii = new InvoluteCurve().FindRadIncrement(throhoid.ShaftEndDiam, throhoid.ShaftStartDiam, throhoid.ShaftFilletPointNumber - 1);

            // добавляем в сегмент трохоиды точку эвольвенты
            segment.Points.Add(involuteLastPoint);

            // The involute end point is added first, so the segment joins the involute flank
            // without a gap.
            for (int i = 0; i != throhoid.ShaftFilletPointNumber; i++) // создания фаски трохоиды
            {
                // The radius is stepped before the first point is computed, so no fillet point is
                // taken at the start radius itself.
                radiFilletAdder -= incrementRadii;
                // Going below the root radius would put points inside the root circle. The loop
                // stops instead of clamping.
                if (radiFilletAdder < throhoid.ShaftRootDiam / 2)
                {
                    // The clamped value is never used, because the loop breaks right after this
                    // assignment.
                    radiFilletAdder = throhoid.ShaftRootDiam / 2 + 0.00001;
                    break;
                }

                // рассчитываем координаты
                double[,] matrix = Throhoid.Coordinates(
                    toolGeometry, evolTeethCalcInputData, type_, analysisType, teethRightRotation, 0, 0, radiFilletAdder);

                // Only Y and Z are set, so X keeps its default value for every fillet point.
                PipePathPoint point = new PipePathPoint();
                point.Y = matrix[0, 0];
                point.Z = matrix[0, 1];

                // отсеим точки с координатой X = 0
                if (double.IsNaN(point.Y) || double.IsNaN(point.X) || (point.X == 0 && point.Y == 0))
                    break;

                // добавляем в сегмент трохоиды точку эвольвенты
                segment.Points.Add(point);
            }

            // These are the same spline type and degree that the ellipse segments use. Keeping
            // them equal lets the segments join into one path.
            segment.PipePath = SegmentPipePathType.SplineHyperbolaAxis3;
            segment.Degree = throhoid.ShaftFilletDegree; // вырвнивание точек эвольвенты в данном сегменте
            return segment;
        }



        /// <summary>
        /// Сегмент трохоиды и эвольвенты для втулки
        /// </summary>
        /// <returns></returns>
        public PipePathSegment ThrohoiSegmentCalcHub(ThrohoidInputData throhoid, PipePathPoint involuteLastPoint)
        {
            // Тип расчетной зубчатой формы производящего инструмента
            GearManufacturingType toolGeometry;
            // Maps the tool type to a manufacturing type in the same way as the shaft method.
            if (throhoid.ToolGeometry == ToolGeometry.Rack) toolGeometry = GearManufacturingType.RoundedRack;
            else if (throhoid.ToolGeometry == ToolGeometry.WheelCutter) toolGeometry = GearManufacturingType.MillingCutter;
            else if (throhoid.ToolGeometry == ToolGeometry.GearWheelCutterGroove) toolGeometry = GearManufacturingType.GearCutter;
            else toolGeometry = GearManufacturingType.MillingCutter;

            // Входные данные для расчета эвольвенты
            TFlex.Gears.Cylindrical.Calculation.ThrohoidInputData evolTeethCalcInputData = new TFlex.Gears.Cylindrical.Calculation.ThrohoidInputData();

            // Расчет для втулки
            // Делительный диаметр
            evolTeethCalcInputData.PitchDiameter.Gear = throhoid.PitchDiameter;
            // Диаметр впадин зубьев
            evolTeethCalcInputData.Df.Pinion = throhoid.HubToothRootDiam;
            // Угол исходного контура в нормальном сечении зубчатого колеса
            evolTeethCalcInputData.TanPresseAngle = Utils.DegreeToRadians(throhoid.PressAngleDeg);
            // Теоретическая толщина зуба на делительной окружности
            evolTeethCalcInputData.AngleThicknessPitch.Gear = throhoid.HubAngleThicknessPitch;
            // Радиус скругления
            evolTeethCalcInputData.RoundedRadius.Gear = throhoid.HubRackRounding;
            // Рабочий диаметр заготовки
            evolTeethCalcInputData.WorkDiameterObj.Pinion = throhoid.WorkDiameterObj;
            // Рабочий диаметр фрезы
            evolTeethCalcInputData.WorkDiameterCutter.Pinion = throhoid.WorkDiameterCutter;
            // Диаметр вершин инструмента
            evolTeethCalcInputData.DaCutter.Pinion = throhoid.DaCutter;
            // Межосевое расстояние станочного зацепления
            evolTeethCalcInputData.CutterCenerDistance.Pinion = throhoid.CutterCenterDistance;
            // Толщина зуба в теоретическом сечении на делительном диаметре заготовки
            evolTeethCalcInputData.AngleThicknessWork.Pinion = throhoid.AngleThicknessWork;
            // Угловое положение инструмента
            evolTeethCalcInputData.TetaCutter.Pinion = throhoid.TetaCutter;

            // These involute inputs go unused here as well. Only the trochoid inputs reach the
            // point calculation.
            EvolInputData evolCalcInputData = new EvolInputData();
            // Делительный диаметр
            evolCalcInputData.PitchDiameter.Gear = throhoid.PitchDiameter;
            // Диаметр основной окружности
            evolCalcInputData.BasicDiameter.Gear = throhoid.BaseDiam;
            // Угол зацепления
            evolCalcInputData.TanPresseAngle.Gear = evolTeethCalcInputData.TanPresseAngle;
            // As on the shaft side, the angle field receives the radian value that is also stored
            // as the tangent.
            evolCalcInputData.PresseAngle.Gear = evolTeethCalcInputData.TanPresseAngle;
            // Диаметр впадин зубьев
            evolCalcInputData.Df.Gear = throhoid.HubToothRootDiam;
            // Диаметр вершин зубьев
            evolCalcInputData.Da.Gear = throhoid.HubTipDiam;
            // Коэффициент смещения инструмента
            evolCalcInputData.Offset.Gear = throhoid.Shift;
            // Количество зубьев
            evolCalcInputData.TeethNumber.Gear = throhoid.TeethNumber;
            // Тип расчета эвольвенты
            evolCalcInputData.TypeCalculationEvol = TypeCalculationEvol.AtThickness;
            // Тип расчетной зубчатой формы производящего инструмента
            evolCalcInputData.GeometricCalculationStandard = GeometricCalculationStandard.Gost;

            // The hub thickness comes from AnyDiamArcThicknessOfTooth with Delta applied. The
            // shaft formula and its tolerance are not used here.
            double arcThick = InvoluteCurve.AnyDiamArcThicknessOfTooth(
                throhoid.Module,
                0,
                Utils.DegreeToRadians(throhoid.PressAngleDeg),
                throhoid.TeethNumber,
                throhoid.Delta);
            // The result goes into the Pinion slot, while the other hub involute fields go into
            // Gear.
            evolCalcInputData.ThicknessAngle.Pinion = new Circle().ArcAngle(
                arcThick, 
                throhoid.BaseDiam).In_Rad();

            // Internal teeth: the hub fillet grows outward, from the start radius toward the root.
            TFlex.Gears.GeneralUtils.Type type_ = TFlex.Gears.GeneralUtils.Type.Internal;
            AnalysisType analysisType = AnalysisType.Pinion;
            TypeRotation teethRightRotation = TypeRotation.Left;
            // The start is half of the hub start diameter. The radius increases on each step.
            double radiFilletAdder = throhoid.HubStartDiam / 2;
            PipePathSegment segment = new PipePathSegment();

            // Set once the radius has been clamped at the root. The point at that radius is still
            // added, and then the loop stops.
            bool isTrohoidRootDiamShaft = false;
            // This assumes HubEndDiam > HubStartDiam, so that the added increment moves outward.
            double incrementRadii = new InvoluteCurve().FindRadIncrement(throhoid.HubEndDiam, throhoid.HubStartDiam, throhoid.HubFilletPointNumber - 1);
            // добавляем в сегмент трохоиды точку эвольвенты
            segment.Points.Add(involuteLastPoint);
            for (int i = 0; i != throhoid.HubFilletPointNumber; i++) // создания фаски трохоиды
            {
                // The radius grows by one step before each point, mirroring the shaft loop in the
                // other direction.
                radiFilletAdder += incrementRadii;
                // The radius is pulled to just under the root radius, so the last point stays on
                // the tooth side of the root circle.
                if(radiFilletAdder > throhoid.HubToothRootDiam / 2)
                {
                    // опускаем самую последнюю точку втулку, так что бы скруглить угол
                    radiFilletAdder = throhoid.HubToothRootDiam / 2 - 0.00001;
                    // Unlike the shaft loop, the clamped point is kept, and the break comes after
                    // the point is added.
                    isTrohoidRootDiamShaft = true;
                }

                // The pi/z argument is half an angular pitch, a value the shaft call leaves at 0.
                double[,] matrix = Throhoid.Coordinates(
                    toolGeometry, 
                    evolTeethCalcInputData,
                    type_,
                    analysisType,
                    teethRightRotation,
                    (Math.PI / throhoid.TeethNumber),
                    0,
                    radiFilletAdder);

                // X keeps its default here too. Only the Y and Z coordinates come from the matrix.
                PipePathPoint point = new PipePathPoint();
                point.Y = matrix[0, 0];
                point.Z = matrix[0, 1];

                // отсеим точки с координатой X = 0
                if (double.IsNaN(point.Y) || double.IsNaN(point.X) || (point.X == 0 && point.Y == 0))
                    break;

                // добавляем в сегмент трохоиды точку эвольвенты
                segment.Points.Add(point);

                // если достигли дна, заканчиваем цикл
                if (isTrohoidRootDiamShaft)
                    break;
            }

            // This matches the shaft segment's spline settings, so the path stays consistent.
            segment.PipePath = SegmentPipePathType.SplineHyperbolaAxis3;
            segment.Degree = throhoid.HubFilletDegree; // вырвнивание точек эвольвенты в данном сегменте
            return segment;
        }


        /// <summary>
        /// Returns the radius at which the shaft involute flank meets the trochoid fillet.
        /// </summary>
        public double EvolvAndTrohoidIntersectionRadiusShaft(ThrohoidInputData throhoid)
        {
            // Тип расчетной зубчатой формы производящего инструмента
            GearManufacturingType toolGeometry;
            // The same tool mapping is used here as in the point-building methods.
            if (throhoid.ToolGeometry == ToolGeometry.Rack) toolGeometry = GearManufacturingType.RoundedRack;
            else if (throhoid.ToolGeometry == ToolGeometry.WheelCutter) toolGeometry = GearManufacturingType.MillingCutter;
            else if (throhoid.ToolGeometry == ToolGeometry.GearWheelCutterGroove) toolGeometry = GearManufacturingType.GearCutter;
            else toolGeometry = GearManufacturingType.MillingCutter;

            // Входные данные для расчета эвольвенты
            TFlex.Gears.Cylindrical.Calculation.ThrohoidInputData evolTeethCalcInputData = new TFlex.Gears.Cylindrical.Calculation.ThrohoidInputData();

            // Расчет для шестерни
            // Диаметр делительной окружности
            evolTeethCalcInputData.PitchDiameter.Pinion = throhoid.PitchDiameter;
            // Диаметр впадин зубьев
            evolTeethCalcInputData.Df.Pinion = throhoid.ShaftRootDiam;
            // Угол исходного контура в нормальном сечении зубчатого колеса
            evolTeethCalcInputData.TanPresseAngle = Utils.DegreeToRadians(throhoid.PressAngleDeg);
            // Теоретическая толщина зуба на делительной окружности
            evolTeethCalcInputData.AngleThicknessPitch.Pinion = throhoid.ShaftAngleThicknessPitch;
            // Радиус скругления
            evolTeethCalcInputData.RoundedRadius.Pinion = throhoid.ShaftRackRounding;
            // Рабочий диаметр заготовки
            evolTeethCalcInputData.WorkDiameterObj.Pinion = throhoid.WorkDiameterObj;
            // Рабочий диаметр фрезы
            evolTeethCalcInputData.WorkDiameterCutter.Pinion = throhoid.WorkDiameterCutter;
            // Диаметр вершин инструмента
            evolTeethCalcInputData.DaCutter.Pinion = throhoid.DaCutter;
            // Межосевое расстояние станочного зацепления
            evolTeethCalcInputData.CutterCenerDistance.Pinion = throhoid.CutterCenterDistance;
            // Толщина зуба в теоретическом сечении на делительном диаметре заготовки
            evolTeethCalcInputData.AngleThicknessWork.Pinion = throhoid.ShaftAngleThicknessPitch;
            // Угловое положение инструмента
            evolTeethCalcInputData.TetaCutter.Pinion = throhoid.TetaCutter;

            // Here the involute inputs are passed to the intersection solver, unlike in the point
            // builders.
            EvolInputData evolCalcInputData = new EvolInputData();
            // Делительный диаметр
            evolCalcInputData.PitchDiameter.Pinion = throhoid.PitchDiameter;
            // Диаметр основной окружности
            evolCalcInputData.BasicDiameter.Pinion = throhoid.BaseDiam;
            // Угол зацепления
            evolCalcInputData.TanPresseAngle.Pinion = evolTeethCalcInputData.TanPresseAngle;
            // Both fields receive the same radian value.
            evolCalcInputData.PresseAngle.Pinion = evolTeethCalcInputData.TanPresseAngle;
            // Диаметр впадин зубьев
            evolCalcInputData.Df.Pinion = throhoid.ShaftRootDiam;
            // Диаметр вершин зубьев
            evolCalcInputData.Da.Pinion = throhoid.ShaftTipDiam;
            // Коэффициент смещения инструмента
            evolCalcInputData.Offset.Pinion = throhoid.Shift / throhoid.Module;
            // Количество зубьев
            evolCalcInputData.TeethNumber.Pinion = throhoid.TeethNumber;
            // Тип расчета эвольвенты
            evolCalcInputData.TypeCalculationEvol = TypeCalculationEvol.AtThickness;
            // Тип расчетной зубчатой формы производящего инструмента
            evolCalcInputData.GeometricCalculationStandard = GeometricCalculationStandard.Gost;

            // Thickness angle on the base circle, from the Delta-based thickness. The point
            // builder uses a different thickness source.
            evolCalcInputData.ThicknessAngle.Pinion = new Circle().ArcAngle(
                InvoluteCurve.AnyDiamArcThicknessOfTooth(
                throhoid.Module,
                0,
                Utils.DegreeToRadians(throhoid.PressAngleDeg),
                throhoid.TeethNumber,
                throhoid.Delta), 
                throhoid.BaseDiam).In_Rad();

            // External, Pinion and Left must match the settings used to build the shaft fillet
            // points.
            double intersectionRadius = CalculateTEIntersection.Radius(
                toolGeometry,
                evolTeethCalcInputData,
                evolCalcInputData,
                TFlex.Gears.GeneralUtils.Type.External, 
                AnalysisType.Pinion,
                TypeRotation.Left);
            // The radius is in the same units as the input diameters.
            return intersectionRadius;
        }

        /// <summary>
        /// The hub counterpart of the intersection radius, using the Internal tooth form.
        /// </summary>
        public double EvolvAndTrohoidIntersectionRadiusHub(ThrohoidInputData throhoid)
        {
            // Тип расчетной зубчатой формы производящего инструмента
            GearManufacturingType toolGeometry;
            // The tool mapping matches the other three methods.
            if (throhoid.ToolGeometry == ToolGeometry.Rack) toolGeometry = GearManufacturingType.RoundedRack;
            else if (throhoid.ToolGeometry == ToolGeometry.WheelCutter) toolGeometry = GearManufacturingType.MillingCutter;
            else if (throhoid.ToolGeometry == ToolGeometry.GearWheelCutterGroove) toolGeometry = GearManufacturingType.GearCutter;
            else toolGeometry = GearManufacturingType.MillingCutter;

            // Входные данные для расчета эвольвенты
            TFlex.Gears.Cylindrical.Calculation.ThrohoidInputData evolTeethCalcInputData = new TFlex.Gears.Cylindrical.Calculation.ThrohoidInputData();

            // Расчет для втулки
            // Делительный диаметр
            evolTeethCalcInputData.PitchDiameter.Gear = throhoid.PitchDiameter;
            // Диаметр впадин зубьев
            evolTeethCalcInputData.Df.Gear = throhoid.HubToothRootDiam;
            // Угол исходного контура в нормальном сечении зубчатого колеса
            evolTeethCalcInputData.TanPresseAngle = Utils.DegreeToRadians(throhoid.PressAngleDeg);
            // Теоретическая толщина зуба на делительной окружности
            evolTeethCalcInputData.AngleThicknessPitch.Gear = throhoid.HubAngleThicknessPitch;
            // Радиус скругления
            evolTeethCalcInputData.RoundedRadius.Gear = throhoid.HubRackRounding;
            // Рабочий диаметр заготовки
            evolTeethCalcInputData.WorkDiameterObj.Pinion = throhoid.WorkDiameterObj;
            // Рабочий диаметр фрезы
            evolTeethCalcInputData.WorkDiameterCutter.Pinion = throhoid.WorkDiameterCutter;
            // Диаметр вершин инструмента
            evolTeethCalcInputData.DaCutter.Pinion = throhoid.DaCutter;
            // Межосевое расстояние станочного зацепления
            evolTeethCalcInputData.CutterCenerDistance.Pinion = throhoid.CutterCenterDistance;
            // Толщина зуба в теоретическом сечении на делительном диаметре заготовки
            evolTeethCalcInputData.AngleThicknessWork.Pinion = throhoid.HubAngleThicknessPitch;
            // Угловое положение инструмента
            evolTeethCalcInputData.TetaCutter.Pinion = throhoid.TetaCutter;

            // These involute inputs go into Gear slots, while the thickness angle below goes into
            // Pinion.
            EvolInputData evolCalcInputData = new EvolInputData();
            // Делительный диаметр
            evolCalcInputData.PitchDiameter.Gear = throhoid.PitchDiameter;
            // Диаметр основной окружности
            evolCalcInputData.BasicDiameter.Gear = throhoid.BaseDiam;
            // Угол зацепления
            evolCalcInputData.TanPresseAngle.Gear = evolTeethCalcInputData.TanPresseAngle;
            // This is the same radian value as the field above.
            evolCalcInputData.PresseAngle.Gear = evolTeethCalcInputData.TanPresseAngle;
            // Диаметр впадин зубьев
            evolCalcInputData.Df.Gear = throhoid.HubToothRootDiam;
            // Диаметр вершин зубьев
            evolCalcInputData.Da.Gear = throhoid.HubTipDiam;
            // Коэффициент смещения инструмента
            evolCalcInputData.Offset.Gear = throhoid.Shift;
            // Количество зубьев
            evolCalcInputData.TeethNumber.Gear = throhoid.TeethNumber;
            // Тип расчета эвольвенты
            evolCalcInputData.TypeCalculationEvol = TypeCalculationEvol.AtThickness;
            // Тип расчетной зубчатой формы производящего инструмента
            evolCalcInputData.GeometricCalculationStandard = GeometricCalculationStandard.Gost;

            // The hub thickness angle uses the same formula as the shaft intersection.
            evolCalcInputData.ThicknessAngle.Pinion = new Circle().ArcAngle(
                InvoluteCurve.AnyDiamArcThicknessOfTooth(
                throhoid.Module,
                0,
                Utils.DegreeToRadians(throhoid.PressAngleDeg),
                throhoid.TeethNumber,
                throhoid.Delta), 
                throhoid.BaseDiam).In_Rad();

            // Internal, Pinion and Left mirror the arguments of the hub point-building call.
            double intersectionRadius = CalculateTEIntersection.Radius(
                toolGeometry,
                evolTeethCalcInputData,
                evolCalcInputData,
                TFlex.Gears.GeneralUtils.Type.Internal,
                AnalysisType.Pinion,
                TypeRotation.Left);
            // Returns the intersection radius as produced by the solver.
            return intersectionRadius;
        }

        /// <summary>
        /// Толщина зуба вала по дуге делительной окружности
        /// </summary>
        /// <returns></returns>
        private double ShaftToothThicknessCalc(double pressureAngleRad, double shift_xm, double module)
        {
            // Formula: s = pi*m/2 + 2*x*tan(alpha). For m = 2, x = 0.1 and alpha of 30 deg this
            // gives 3.1416 + 0.1155 = 3.2571.
            double teethThickPerimeter = module * Math.PI / 2 + 2 * shift_xm * (Math.Tan(pressureAngleRad));

            // The result is an arc length, not an angle. The caller converts it with ArcAngle.
            return teethThickPerimeter;
        }

        /// <summary>
        /// Holds the geometry shared by the shaft and hub calculations, along with the fillet
        /// sampling settings.
        /// </summary>
        internal class ThrohoidInputData
        {
            public double PitchDiameter { get; set; }
            public double ShaftTipDiam { get; set; }
            public double HubTipDiam { get; set; }
            public double ShaftToothRootDiam { get; set; }
            public double HubToothRootDiam { get; set; }
            public double PressAngleDeg { get; set; }
            public double ShaftAngleThicknessPitch { get; set; }
            public double HubAngleThicknessPitch { get; set; }
            /// <summary>
            /// Default rack tip rounding. It is passed as the trochoid rounding radius.
            /// </summary>
            public double ShaftRackRounding { get; set; } = 0.1;
            public double HubRackRounding { get; set; } = 0.1;
            public double ShaftStartDiam { get; set; }
            public double HubStartDiam { get; set; }
            public double ShaftEndDiam { get; set; }
            public double HubEndDiam { get; set; }
            /// <summary>
            /// The default gives 25 fillet points, which means 24 radial steps.
            /// </summary>
            public int ShaftFilletPointNumber { get; set; } = 25;
            /// <summary>
            /// The default spline degree is 3, the same degree as the ellipse segments.
            /// </summary>
            public int ShaftFilletDegree { get; set; } = 3;
            public int HubFilletPointNumber { get; set; } = 25;
            public int HubFilletDegree { get; set; } = 3;
            /// <summary>
            /// Rack is the default tool and maps to RoundedRack.
            /// </summary>
            public ToolGeometry ToolGeometry { get; set; } = ToolGeometry.Rack;
            public PartOfConnection PartOfConnection { get; set; }
            public double Module { get; set; }
            public double ThicknessDeviation { get; set; }
            public double TeethNumber { get; set; }
            public double Delta { get; set; }
            public double BaseDiam { get; set; }
            public double ShaftRootDiam { get; set; }
            public double Shift { get; set; }
            public double WorkDiameterObj { get; set; }
            public double WorkDiameterCutter { get; set; }
            public double DaCutter { get; set; }
            public double CutterCenterDistance { get; set; }
            public double TetaCutter { get; set; }
            public double AngleThicknessWork { get; set; }
        }
    }
}
