
namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Turns the bevel gear input data into DIN calculation parameters for the pinion and wheel and
    /// for the cutting tool. User angle overrides are read from Data.MainGearingInput and tool
    /// input from Data.ToolInput.
    /// </summary>
    internal partial class BevelModelDataCalculation
    {
        /// <summary>
        /// Builds the adjusted pinion and wheel geometry from the pitch cone angles, basic
        /// parameters, basic rack and planar parameters. Angles in, and angles out, are in radians.
        /// Lengths are in mm. The steps depend on each other in this order: addendum angles first,
        /// then dedendum angles copied crosswise from them, then tooth heights, then whole depth
        /// and face and root angles, then pitch diameters, and last the outer tip and root
        /// diameters. The outer tip and root diameters use the outer addendum, outer dedendum and
        /// outer pitch diameter already stored on the result, so those must be filled first. The
        /// thickness coefficient is built with zero deviation, and the thickness calls are made
        /// with the flag set to false.
        /// </summary>
        private BevelDinCalculation.PinionWheelParametersDin CalculationPinionWheelParametersDin(BevelTypeModelData typeModelData, BevelDinCalculation.PithConeAngleDin pithConeAngle,
            BevelDinCalculation.BasicParametersDin basicParameters, BevelDinCalculation.BasicRackDin basicRack, BevelDinCalculation.PlanardParametersDin planardParameters)
        {
            //Основные параметры зубчатого венца
            var calcPinionWheelParametersDin = new BevelDinCalculation.PinionWheelParametersDin();
#region 8.2	Адаптированные значения

            #region 8.2.4	Адаптированные значения толщины (мм)

            #region Адаптированные значения нормальной толщины (мм)

            #region Адаптированное значение 8.2.4.3	Нормальная толщина на внешнем торце

            //Коэффициент
            var localThicknessCorrectionCoef = new BevelThicknessCalculationByDeviationParamDin
            {
                Deviation = 0,
                MeanConeDistance = basicParameters.MeanConeDistance.Wheel,
                MeanSpiraleAngle = basicParameters.MeanSpiraleAngle
            };

            //Адаптированное значение нормальной толщины на наружном торце шестерни (номинальное и максимальное) 
            calcPinionWheelParametersDin.MeanNormalThickness.Pinion = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedToothNormalThickness(basicRack.NormalPressureAngleRad,//  Угол профиля исходного производящего контура (рейки)
                basicParameters.OffsetCoef.Pinion,//  Коэффициент смещения для шестерни
                basicRack.ThicknessCorrectionCoef.Pinion,//  Коэффициент расчетной толщины рейки для шестерни
                planardParameters.GeneralConePlanardTeethNumber,//  Эквивалентное число конических зубьев
                basicParameters.MeanSpiraleAngle, //  Средний угол наклона зубьев на средней высоте
                basicParameters.MeanConeDistance.Wheel, //  Среднее конусное расстояние (для колеса)
                false, // Просчитывается максимальная толщина
                localThicknessCorrectionCoef//  Коэффициент, учитывающий максимальное заданное отклонение толщины зубьев
            );

            //Адаптированное значение нормальной толщины на наружном торце колеса (номинальное и максимальное) 
            calcPinionWheelParametersDin.MeanNormalThickness.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedToothNormalThickness(basicRack.NormalPressureAngleRad,//  Угол профиля исходного производящего контура (рейки)
                basicParameters.OffsetCoef.Wheel, //  Коэффициент смещения для колеса
                basicRack.ThicknessCorrectionCoef.Wheel,//  Коэффициент расчетной толщины рейки для колеса
                planardParameters.GeneralConePlanardTeethNumber,//  Эквивалентное число конических зубьев
                basicParameters.MeanSpiraleAngle, //  Средний угол наклона зубьев на средней высоте
                basicParameters.MeanConeDistance.Wheel, //  Среднее конусное расстояние (для колеса)
                false, // Просчитывается максимальная толщина
                localThicknessCorrectionCoef//  Коэффициент, учитывающий максимальное заданное отклонение толщины зубьев
            );

            #endregion

            #region Адаптированное значение 8.2.4.4 Тангенциальная (окружная) толщина на внешнем торце

            //Адаптированное значение тангенциальной толщины на наружном торце шестерни (номинальное и максимальное) 
            calcPinionWheelParametersDin.MeanTransverseThickness.Pinion = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedToothTransverseThickness(basicRack.NormalPressureAngleRad,//  Угол профиля исходного производящего контура (рейки)
                basicParameters.OffsetCoef.Pinion, //  Коэффициент смещения для шестерни
                basicRack.ThicknessCorrectionCoef.Pinion,//  Коэффициент расчетной толщины рейки для шестерни
                planardParameters.GeneralConePlanardTeethNumber,//  Эквивалентное число конических зубьев
                basicParameters.MeanSpiraleAngle, //  Средний угол наклона зубьев на средней высоте
                basicParameters.MeanConeDistance.Wheel, //  Среднее конусное расстояние (для колеса)
                false, // Просчитывается максимальная толщина
                localThicknessCorrectionCoef//  Коэффициент, учитывающий максимальное заданное отклонение толщины зубьев
            );

            //Адаптированное значение тангенциальной толщины на наружном торце колеса (номинальное и максимальное) 
            calcPinionWheelParametersDin.MeanTransverseThickness.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedToothTransverseThickness(basicRack.NormalPressureAngleRad,//  Угол профиля исходного производящего контура (рейки)
                basicParameters.OffsetCoef.Wheel, //  Коэффициент смещения для колеса
                basicRack.ThicknessCorrectionCoef.Wheel,//  Коэффициент расчетной толщины рейки для колеса
                planardParameters.GeneralConePlanardTeethNumber,//  Эквивалентное число конических зубьев
                basicParameters.MeanSpiraleAngle, //  Средний угол наклона зубьев на средней высоте
                basicParameters.MeanConeDistance.Wheel, //  Среднее конусное расстояние (для колеса)
                false, // Просчитывается максимальная толщина
                localThicknessCorrectionCoef//  Коэффициент, учитывающий максимальное заданное отклонение толщины зубьев
            );
            #endregion

            #endregion

            #region 8.2.4.5	Угол поверхности головки зуба

            //Адаптированные значения углов поверхностей головок зубов шестерни присчитываем. Если пользователь не определил их сам
            if (Data.MainGearingInput.AddendumAngle.Pinion.UseValue)
            {
                // A user-given addendum angle replaces the computed one outright. Later in this
                // method the wheel's dedendum angle is copied from this value, so overriding the
                // pinion addendum angle also changes the wheel's root angle and its inner and
                // outer dedendum and root diameters.
                calcPinionWheelParametersDin.AddendumAngle.Pinion = Data.MainGearingInput.AddendumAngle.Pinion.Value * KoefPi;
            }
            else
            {
                // Computed addendum angle in radians, the arctangent of mean addendum over mean
                // cone distance. For a mean addendum of 4 mm and a mean cone distance of 80 mm
                // this gives atan(0.05) = 0.04996 rad, about 2.86 degrees. A zero cone distance
                // gives pi/2 when the addendum is positive, and NaN when both are zero. That value
                // then flows into every angle and diameter below.
                calcPinionWheelParametersDin.AddendumAngle.Pinion = System.Math.Atan((planardParameters.MeanAddendum.Pinion / basicParameters.MeanConeDistance.Pinion));
            }

            //Адаптированные значения углов поверхностей головок зубов колеса присчитываем. Если пользователь не определил их сам
            if (Data.MainGearingInput.AddendumAngle.Gear.UseValue)
            {
                // A user-given wheel addendum angle also becomes the pinion's dedendum angle
                // below. The pinion root angle and root diameters therefore follow this input.
                calcPinionWheelParametersDin.AddendumAngle.Wheel = Data.MainGearingInput.AddendumAngle.Gear.Value * KoefPi;
            }
            else
            {
                // Both addendum angles must be settled before the dedendum angles are assigned,
                // because each dedendum angle is copied from the mating member's addendum angle.
                // With the 0.04996 rad example above, the mating member's root angle is its pitch
                // angle minus 0.04996 rad.
                calcPinionWheelParametersDin.AddendumAngle.Wheel = System.Math.Atan((planardParameters.MeanAddendum.Wheel / basicParameters.MeanConeDistance.Wheel));
            }
            #endregion

            #region 8.2.4.6	Угол поверхности ножки зуба

            //Адаптированные значения углов поверхностей ножек зубов шестерни присчитываем
            calcPinionWheelParametersDin.DedendumAngle.Pinion = calcPinionWheelParametersDin.AddendumAngle.Wheel;

            //Адаптированные значения углов поверхностей ножек зубов колеса присчитываем
            calcPinionWheelParametersDin.DedendumAngle.Wheel = calcPinionWheelParametersDin.AddendumAngle.Pinion;

            #endregion

            #region 8.2.4.7	Высота зуба

            #region 8.2.4.7.1	Внутренний торец

            //Адаптированные значения головки зубьев шестерни присчитываем
            calcPinionWheelParametersDin.InnerAddendum.Pinion = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedAddendum(planardParameters.MeanAddendum.Pinion,
                calcPinionWheelParametersDin.AddendumAngle.Pinion, basicParameters.MeanConeDistance.Pinion, basicParameters.InnerConeDistance.Pinion);

            //Адаптированные значения головки зубьев колеса присчитываем
            calcPinionWheelParametersDin.InnerAddendum.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedAddendum(planardParameters.MeanAddendum.Wheel,
                calcPinionWheelParametersDin.AddendumAngle.Wheel, basicParameters.MeanConeDistance.Wheel, basicParameters.InnerConeDistance.Wheel);

            //Адаптированные значения ножек зубьев шестерни присчитываем
            calcPinionWheelParametersDin.InnerDedendum.Pinion = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedAddendum(planardParameters.MeanDedendum.Pinion,
                calcPinionWheelParametersDin.DedendumAngle.Pinion, basicParameters.MeanConeDistance.Pinion, basicParameters.InnerConeDistance.Pinion);

            //Адаптированные значения ножек зубьев колеса присчитываем
            calcPinionWheelParametersDin.InnerDedendum.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedAddendum(planardParameters.MeanDedendum.Wheel,
                calcPinionWheelParametersDin.DedendumAngle.Wheel, basicParameters.MeanConeDistance.Wheel, basicParameters.InnerConeDistance.Wheel);
            #endregion

            #region 8.2.4.7.2 Наружный торец

            //Адаптированные значения головки зубьев шестерни присчитываем
            calcPinionWheelParametersDin.OuterAddendum.Pinion = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedAddendum(planardParameters.MeanAddendum.Pinion,
                calcPinionWheelParametersDin.AddendumAngle.Pinion, basicParameters.MeanConeDistance.Pinion, basicParameters.OuterConeDistance.Pinion);

            //Адаптированные значения головки зубьев колеса присчитываем
            calcPinionWheelParametersDin.OuterAddendum.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedAddendum(planardParameters.MeanAddendum.Wheel,
                calcPinionWheelParametersDin.AddendumAngle.Wheel, basicParameters.MeanConeDistance.Wheel, basicParameters.OuterConeDistance.Wheel);

            //Адаптированные значения ножек зубьев шестерни присчитываем
            calcPinionWheelParametersDin.OuterDedendum.Pinion = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedDedendum(planardParameters.MeanDedendum.Pinion,
                calcPinionWheelParametersDin.DedendumAngle.Pinion, basicParameters.MeanConeDistance.Pinion, basicParameters.OuterConeDistance.Pinion);

            //Адаптированные значения ножек зубьев колеса присчитываем
            calcPinionWheelParametersDin.OuterDedendum.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedDedendum(planardParameters.MeanDedendum.Wheel,
                calcPinionWheelParametersDin.DedendumAngle.Wheel, basicParameters.MeanConeDistance.Wheel, basicParameters.OuterConeDistance.Wheel);

            #endregion

            #region 8.2.4.7.3 Высота зуба
            //Полная высота зуба шестерни на наружном торце присчитывается
            calcPinionWheelParametersDin.OuterWholeDepth.Pinion = calcPinionWheelParametersDin.OuterAddendum.Pinion + calcPinionWheelParametersDin.OuterDedendum.Pinion;

            //Полная высота зуба колеса на наружном торце присчитывается
            calcPinionWheelParametersDin.OuterWholeDepth.Wheel = calcPinionWheelParametersDin.OuterAddendum.Wheel + calcPinionWheelParametersDin.OuterDedendum.Wheel;
            #endregion

            #endregion

            #region 8.2.4.8	Угловые размеры контура зуба

            //Адаптированные значения углов конуса вершин зубьев шестерни присчитываем
            calcPinionWheelParametersDin.FaceAngle.Pinion = pithConeAngle.PitchAngle.Pinion + calcPinionWheelParametersDin.AddendumAngle.Pinion;

            //Адаптированные значения углов конуса вершин зубьев колеса присчитываем
            calcPinionWheelParametersDin.FaceAngle.Wheel = pithConeAngle.PitchAngle.Wheel + calcPinionWheelParametersDin.AddendumAngle.Wheel;

            //Адаптированные значения углов конуса впадин зубьев шестерни присчитываем
            calcPinionWheelParametersDin.RootAngle.Pinion = pithConeAngle.PitchAngle.Pinion - calcPinionWheelParametersDin.DedendumAngle.Pinion;

            //Адаптированные значения углов конуса впадин зубьев колеса присчитываем
            calcPinionWheelParametersDin.RootAngle.Wheel = pithConeAngle.PitchAngle.Wheel - calcPinionWheelParametersDin.DedendumAngle.Wheel;

            #endregion

            #region 8.2.4.9	Диаметры

            #region 8.2.4.9.1	Делительный диаметр зубца

            //Адаптированные значения внутреннего делительного диаметра шестерни
            calcPinionWheelParametersDin.InnerPitchDiameter.Pinion = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedDiameter(pithConeAngle.PitchAngle.Pinion,
                basicParameters.InnerConeDistance.Pinion);

            //Адаптированные значения внутреннего делительного диаметра для колеса 
            calcPinionWheelParametersDin.InnerPitchDiameter.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedDiameter(pithConeAngle.PitchAngle.Wheel,
                basicParameters.InnerConeDistance.Wheel);

            //Адаптированные значения среднегоделительного диаметра для шестерни
            calcPinionWheelParametersDin.MeanPitchDiameter.Pinion = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedDiameter(pithConeAngle.PitchAngle.Pinion,
                basicParameters.MeanConeDistance.Pinion);

            //Адаптированные значения среднего делительного диаметра для колеса 
            calcPinionWheelParametersDin.MeanPitchDiameter.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedDiameter(pithConeAngle.PitchAngle.Wheel,
                basicParameters.MeanConeDistance.Wheel);

            //Адаптированные значения внешнего делительного диаметра для шестерни
            calcPinionWheelParametersDin.OuterPitchDiameter.Pinion = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedDiameter(pithConeAngle.PitchAngle.Pinion,
                basicParameters.OuterConeDistance.Pinion);

            //Адаптированные значения внешнего делительного диаметра для колеса 
            calcPinionWheelParametersDin.OuterPitchDiameter.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedDiameter(pithConeAngle.PitchAngle.Wheel,
                basicParameters.OuterConeDistance.Wheel);

            #endregion

            #region 8.2.4.9.2	Диаметр головки зубьев

            //Адаптированные значения внутреннего диаметра головки зубьев для шестерни
            calcPinionWheelParametersDin.InsideDiameterOfAddendumDai.Pinion = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedDiameterOfAddendum(pithConeAngle.PitchAngle.Pinion,
                planardParameters.MeanAddendum.Pinion, calcPinionWheelParametersDin.AddendumAngle.Pinion, basicParameters.MeanConeDistance.Pinion, basicParameters.InnerConeDistance.Pinion);

            //Адаптированные значения внутреннего диаметра головки зубьев для колеса
            calcPinionWheelParametersDin.InsideDiameterOfAddendumDai.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedDiameterOfAddendum(pithConeAngle.PitchAngle.Wheel,
                planardParameters.MeanAddendum.Wheel, calcPinionWheelParametersDin.AddendumAngle.Wheel, basicParameters.MeanConeDistance.Wheel, basicParameters.InnerConeDistance.Wheel);

            #endregion

            #region 8.2.4.9.3	Диаметр ножств зубьев

            //Адаптированные значения внутреннего диаметра ножки зубьев для шестерни
            calcPinionWheelParametersDin.InsideDiameterOfDedendumDfi.Pinion = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedDiameterOfDedendum(pithConeAngle.PitchAngle.Pinion,
                planardParameters.MeanDedendum.Pinion, calcPinionWheelParametersDin.DedendumAngle.Pinion, basicParameters.MeanConeDistance.Pinion, basicParameters.InnerConeDistance.Pinion);

            //Адаптированные значения внутреннего диаметра ножки зубьев  для колеса
            calcPinionWheelParametersDin.InsideDiameterOfDedendumDfi.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedDiameterOfDedendum(pithConeAngle.PitchAngle.Wheel,
                planardParameters.MeanDedendum.Wheel, calcPinionWheelParametersDin.DedendumAngle.Wheel, basicParameters.MeanConeDistance.Wheel, basicParameters.InnerConeDistance.Wheel);
            #endregion

            #region 8.2.4.9.4	Диаметр головки зубьев на наружном торце

            //Адаптированные значения величины диаметра головки зубьев на наружном торце для шестерни
            calcPinionWheelParametersDin.OutsideDiameterOfAddendumDae.Pinion = BevelDinCalculation.PinionWheelParametersDin.OutsideDiameterOfAddendumDaeCalcDin(pithConeAngle.PitchAngle.Pinion,
                calcPinionWheelParametersDin.OuterAddendum.Pinion, calcPinionWheelParametersDin.OuterPitchDiameter.Pinion);

            //Адаптированные значения величины диаметра головки зубьев на наружном торце для колеса
            calcPinionWheelParametersDin.OutsideDiameterOfAddendumDae.Wheel = BevelDinCalculation.PinionWheelParametersDin.OutsideDiameterOfAddendumDaeCalcDin(pithConeAngle.PitchAngle.Wheel,
                calcPinionWheelParametersDin.OuterAddendum.Wheel, calcPinionWheelParametersDin.OuterPitchDiameter.Wheel);

            #endregion

            #region 8.2.4.9.5	Диаметр ножки зубьев на наружном торце

            //Адаптированные значения величины диаметра ножки зубьев на наружном торце
            calcPinionWheelParametersDin.OutsideDiameterOfDedendumDfe.Pinion = BevelDinCalculation.PinionWheelParametersDin.OutsideDiameterOfDedendumDfeCalcDin(pithConeAngle.PitchAngle.Pinion,
                calcPinionWheelParametersDin.OuterDedendum.Pinion, calcPinionWheelParametersDin.OuterPitchDiameter.Pinion);

            //Адаптированные значения величины диаметра ножки зубьев на наружном торце для колеса
            calcPinionWheelParametersDin.OutsideDiameterOfDedendumDfe.Wheel = BevelDinCalculation.PinionWheelParametersDin.OutsideDiameterOfDedendumDfeCalcDin(pithConeAngle.PitchAngle.Wheel,
                calcPinionWheelParametersDin.OuterDedendum.Wheel, calcPinionWheelParametersDin.OuterPitchDiameter.Wheel);

            #endregion

            #endregion

            #endregion

            #endregion

            // Every field assigned above is filled on each call. No input branch skips a group, so
            // callers can read any of them.
            return calcPinionWheelParametersDin;
        }

        /// <summary>
        /// Only the cutter head diameter is set. Any other tool parameter keeps the default from
        /// the ToolParametersDin constructor. The input value is cast to double with no range
        /// check, so zero or negative values pass through unchanged.
        /// </summary>
        private BevelDinCalculation.ToolParametersDin CalculationToolParametersDin()
        {
            //Инструментальные параметры
            return new BevelDinCalculation.ToolParametersDin
            {
                CutterHeadDiameter = (double) Data.ToolInput.DinCutterHeadDiameter
            };
        }
    }
}
