using System;
using System.Collections.Generic;
using TFlex.Gears.Cylindrical.Calculation;

namespace TFlex.Gears.Plugin
{ 
    /// <summary>
    /// Класс для расчётов по ГОСТ напряжения изгиба
    /// </summary>
    class GostBendingStressCalculation
    {
        /// <summary>
        /// Расчёт напряжения изгиба зуба в опасном сечении F (на соответствующей внешней нагрузке)
        /// </summary>
        /// <param name="coefficientKF">Коэффициент нагрузки при изгибе</param>
        /// <param name="coefficientYFS">Коэффициент формы зуба</param>
        /// <param name="coefficientYbeta">Коэффициент наклона зуба</param>
        /// <param name="coefficientYepsilon">Коэффициент, учитывающий перекрытие зубьев при расчётах на изгиб</param>
        /// <param name="workDepth">Рабочая ширина венца</param>
        /// <param name="normalModule">Нормальный модуль</param>
        /// <param name="trasverseForce">Окружная сила в зацеплении</param>
        /// <returns></returns>
        public static double CalculateSigmaF(double coefficientKF, double coefficientYFS, double coefficientYbeta, double coefficientYepsilon, double workDepth, double normalModule, double trasverseForce)
        {
            return trasverseForce * coefficientKF * coefficientYFS * coefficientYbeta * coefficientYepsilon / (workDepth * normalModule);
        }

        /// <summary>
        /// Расчёт коэффициента нагрузки при изгибе
        /// </summary>
        /// <param name="coefficientKA">Коэффициент внешней динамической нагрузки</param>
        /// <param name="coefficientKFupsilon">Динамический коэффициент</param>
        /// <param name="coefficientKFbeta">Коэффициент, учитывающий неравномерность распределения по длине зуба нагрузки в зацеплении</param>
        /// <param name="coefficientKFalfa">Коэффициент, учитывающий неравномерность распределения между зубьями</param>
        /// <returns></returns>
        public static double CalculateCoefficientKF(double coefficientKA, double coefficientKFupsilon, double coefficientKFbeta, double coefficientKFalfa)
        {
            return coefficientKA * coefficientKFupsilon * coefficientKFbeta * coefficientKFalfa;
        }

        /// <summary>
        /// Расчёт допускаемого изгибного напряжения
        /// </summary>
        /// <param name="sigmaFlimb">Предел выносливости зубьев при изгибе, соответствующий базовому числу циклов</param>
        /// <param name="sF">Коэффициент запаса прочности</param>
        /// <param name="coefficientYN">Коэффициент долговечности</param>
        /// <param name="coefficientYR">Коэффициент, учитывающий шероховатость переходной поверхности зуба</param>
        /// <param name="coefficientYX">Коэффициент, учитывающий размер зубчатого колеса</param>
        /// <param name="coefficientYdelta">Коэффициент чувствительности материала к концентрации напряжения</param>
        /// <returns></returns>
        public static double CalculateSigmaFP(double sigmaFlimb, double sF, double coefficientYN, double coefficientYR, double coefficientYX, double coefficientYdelta)
        {
            return sigmaFlimb * coefficientYN * coefficientYR * coefficientYX * coefficientYdelta / sF;
        }

        /// <summary>
        /// Расчёт динамического коэффициента
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <param name="ratio">Передаточное число</param>
        /// <param name="diameters"></param>
        /// <param name="revolutionPinion">Частота вращения шестерни</param>
        /// <param name="centerDistance">Межосевое расстояние</param>
        /// <param name="transverseForce">Окружная сила</param>
        /// <param name="coefficientKA">Коэффициент динамической нагрузки</param>
        /// <param name="workingDepth">Рабочая ширина</param>
        /// <param name="accuracyGostParameter">Степень точности зубчатой передачи</param>
        /// <param name="standardValuesLoader"></param>
        /// <returns>Динамический коэффициент</returns>
        public static double CalculateCoefficientKFupsilon(EstimatedParameters estimatedParameters, TypeModelData typeModelData, double ratio, Diameters diameters, double revolutionPinion, double centerDistance, double transverseForce, double coefficientKA, double workingDepth, int accuracyGostParameter, StandardValuesLoader standardValuesLoader)
        {
            double result = 0;
            double minLimitSpeed = 1.4;

            // Radian angle 0 is treated as spur gearing here and in the other methods of this
            // class.
            if (estimatedParameters.RadToothLeaningAngle == 0)
            {
                minLimitSpeed = 1.0;
            }

            // Both branches compute the same expression, so the pinion speed threshold (1.4, or
            // 1.0 for spur teeth) does not change the result.
            if ((GostContactStressCalculation.CalculateUpsilon(diameters.PinionPitchDiameter, revolutionPinion) * typeModelData.PinionTeethNumber / 1000) < minLimitSpeed)
            {
                result = 1 +
                    CalculateOmegaFupsilon(estimatedParameters, diameters.PinionPitchDiameter, revolutionPinion, Math.Abs(centerDistance), ratio, accuracyGostParameter, standardValuesLoader)
                        * workingDepth / (transverseForce * coefficientKA);
            }
            else
            {
                result = 1 +
                    CalculateOmegaFupsilon(estimatedParameters, diameters.PinionPitchDiameter, revolutionPinion, Math.Abs(centerDistance), ratio, accuracyGostParameter, standardValuesLoader)
                        * workingDepth / (transverseForce * coefficientKA);
            }

            return result;
        }

        /// <summary>
        /// Удельная окружная динамическая сила
        /// </summary>
        /// <param name="pitchDiameterPinion">Делительный диаметр шестерни, мм</param>
        /// <param name="revolutionPinion">Частота вращения шестерни, об/мин</param>
        /// <param name="centralDistance">Межосевое расстояние</param>
        /// <param name="ratio">Передаточное число</param>
        /// <param name="accuracyGostParameter">Номер степени точности</param>
        /// <param name="standardValuesLoader"></param>
        /// <returns></returns>
        public static double CalculateOmegaFupsilon(EstimatedParameters estimatedParameters, double pitchDiameterPinion, double revolutionPinion, double centralDistance, double ratio, int accuracyGostParameter, StandardValuesLoader standardValuesLoader)
        {
            return CalculateDeltaF(estimatedParameters) *
                GostContactStressCalculation.CalculateG0(estimatedParameters.Module, accuracyGostParameter, standardValuesLoader) *
                GostContactStressCalculation.CalculateUpsilon(pitchDiameterPinion, revolutionPinion) *
                Math.Sqrt(centralDistance / ratio);
        }
        /// <summary>
        /// Расчёт коэффициент Deltaf 
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <returns></returns>
        public static double CalculateDeltaF(EstimatedParameters estimatedParameters)
        {
            double deltaF;

            if (estimatedParameters.RadToothLeaningAngle == 0)
            {
                deltaF = 0.16;
            }
            else
            {
                deltaF = 0.06;
            }

            return deltaF;
        }

        /// <summary>
        /// Расчёт коэффициента,характеризующего неравномерность распределения по длине зуба нагрузки
        /// в зацеплении.
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <param name="typeModelData"></param>
        /// <param name="gearTeethNumber">Число зубьев колеса</param>
        /// <param name="transverseForce">Окружная сила в зацеплении</param>
        /// <param name="coefficientKA">Коэффициент динамической нагрузки</param>
        /// <param name="coefficientKHupsilon">Динамический коэффициент</param>
        /// <param name="coefficientZepsilon">Коэффициент осевого перекрытия</param>
        /// <param name="parameterFkE">Расчётная степень точности по контакту</param>
        /// <param name="parameterFbeta">Параметр св шестерни к разности cв колеса и шестерни</param>
        /// <param name="hardnessPinion">Твердость шестерни</param>
        /// <param name="hardnessGear">Твердость колеса</param>
        /// <param name="surfaceHardnessUnitPinion">Единица измерения твердости шестерни</param>
        /// <param name="surfaceHardnessUnitGear">Единица измерения твердости колеса</param>
        /// <param name="standardValuesLoader">Объект для загрузки данных из таблиц значений ГОСТ</param>
        /// <param name="pitchDiameterPinion">Делительный диаметр шестерни</param>
        /// <param name="workDiameterPinion">Рабочая ширина венца шестерни</param>
        /// <param name="workDepth">Рабочая ширина</param>
        /// <param name="revolutionPinion">Частота вращения шестерни</param>
        /// <param name="epsilonAlfa">Коэффициент торцового перекрытия</param>
        /// <param name="chevron">Колеса с шевронными зубьями</param>
        /// <param name="bk">Ширина канавки между шевронными венцами</param>
        /// <returns></returns>
        public static double CalculateCoefficientKFbeta(EstimatedParameters estimatedParameters, TypeModelData typeModelData, double gearTeethNumber, double transverseForce,
            double coefficientKA, double coefficientKHupsilon, double coefficientZepsilon, double parameterFkE, double parameterFbeta,
            double hardnessPinion, double hardnessGear, TypeHardnessUnit surfaceHardnessUnitPinion, TypeHardnessUnit surfaceHardnessUnitGear,
            StandardValuesLoader standardValuesLoader, double pitchDiameterPinion, double workDiameterPinion, double workDepth, double revolutionPinion,
            double epsilonAlfa, bool chevron, double bk)
        {
            double result = 0;
            double pinionHardnessHV = HardnessConversion.Calculate(hardnessPinion, surfaceHardnessUnitPinion, TypeHardnessUnit.HV, standardValuesLoader);
            double gearHardnessHV = HardnessConversion.Calculate(hardnessGear, surfaceHardnessUnitGear, TypeHardnessUnit.HV, standardValuesLoader);
            double coefficientNF = CalculateCoefficientNF(estimatedParameters, workDepth, epsilonAlfa);

            // Both KHbeta values are computed with Bending as the calculation type. Note that
            // KHbeta0 receives hardness already converted to HV, while KHbeta receives the raw
            // values together with their units.
            double coefficientKHbeta0 = GostContactStressCalculation.CalculateCoefficientKHbeta0(estimatedParameters, typeModelData, gearTeethNumber, transverseForce,
                coefficientKA, coefficientKHupsilon, coefficientZepsilon, parameterFkE, parameterFbeta, pinionHardnessHV, gearHardnessHV, pitchDiameterPinion,
                workDiameterPinion, workDepth, chevron, bk, TypeGostStressCalculation.Bending);
            double coefficientKHbeta = GostContactStressCalculation.CalculateCoefficientKHbeta(estimatedParameters, typeModelData, gearTeethNumber, transverseForce,
                coefficientKA, coefficientKHupsilon, coefficientZepsilon, parameterFkE, parameterFbeta, hardnessPinion, hardnessGear, surfaceHardnessUnitPinion,
                surfaceHardnessUnitGear, standardValuesLoader, pitchDiameterPinion, workDiameterPinion, workDepth, revolutionPinion, chevron, bk,
                TypeGostStressCalculation.Bending);

            // The method is fixed to the graph-based KHbeta. The sheet variant using KHbeta0 is
            // never reached while this stays as it is.
            TypeCalculateCoefficientKFbeta typeCalculateCoefficientKFbeta = TypeCalculateCoefficientKFbeta.AsGostGraf;

            switch (typeCalculateCoefficientKFbeta)
            {
                case TypeCalculateCoefficientKFbeta.AsGostFormula:
                    // The exponent NF lowers KHbeta toward 1 for bending. Example: KHbeta = 1.2
                    // and NF = 0.8 give roughly 1.157.
                    result = Math.Pow(coefficientKHbeta0, coefficientNF);
                    break;
                case TypeCalculateCoefficientKFbeta.AsGostGraf:
                    result = Math.Pow(coefficientKHbeta, coefficientNF);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Расчёт поправочного коэффициента, учитывающего приработку зубьев
        /// </summary>
        /// <param name="workDepth">Рабочая ширина</param>
        /// <param name="epsilonAlfa">Коэффициент торцового перекрытия</param>
        /// <returns></returns>
        public static double CalculateCoefficientNF(EstimatedParameters estimatedParameters, double workDepth, double epsilonAlfa)
        {
            double a;

            if(estimatedParameters.RadToothLeaningAngle == 0)
            {
                // For spur teeth the reference length is divided by the transverse overlap.
                // Example: module 2 and epsilonAlfa 1.6 give a = 2.5.
                a = 2 * estimatedParameters.Module / epsilonAlfa;
            }
            else
            {
                a = 2 * estimatedParameters.Module;
            }

            // NF = x² / (x² + x + 1) with x = b / a, so the result lies in [0, 1). Example: x = 4
            // gives 16/21, about 0.76. If a is 0 (zero module, or infinite epsilonAlfa), the
            // division gives no usable value.
            return Math.Pow(workDepth / a, 2) / (Math.Pow(workDepth / a, 2) +
                    workDepth / a + 1);
        }

        /// <summary>
        /// Расчёт коэффициента, учитывающего неравномерность распределения нагрузки между 
        /// зубьями.
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <param name="typeModelData"></param>
        /// <param name="gearTeethNumber">Число зубьев колеса</param>
        /// <param name="transverseForce">Окружная сила в зацеплении</param>
        /// <param name="coefficientKA">Коэффициент динамической нагрузки</param>
        /// <param name="coefficientKHupsilon">Динамический коэффициент</param>
        /// <param name="coefficientKHbeta">Коэффициент неравномерности распределения нагрузки по длине контактной линии</param>
        /// <param name="hardnessPinion">Твердость шестерни</param>
        /// <param name="hardnessGear">Твердость колеса</param>
        /// <param name="sigmaHlimPinion">Предел контактной выносливости шестерни</param>
        /// <param name="sigmaHlimGear">Предел контактной выносливости колеса</param>
        /// <param name="parameterFpbPinion">Абсолютное значение предельного отклонения основного шага шестерни</param>
        /// <param name="parameterFpbGear">Абсолютное значение предельного отклонения основного шага колеса</param>
        /// <param name="surfaceHardnessUnitPinion">Единица измерения твердости шестерни</param>
        /// <param name="surfaceHardnessUnitGear">Единица измерения твердости колеса</param>
        /// <param name="standardValuesLoader">Объект для загрузки данных из таблиц значений ГОСТ</param>
        /// <param name="hardeningPininon">Зуб подвергся закалке</param>
        /// <param name="hardeningGear">Тип закалки зуба</param>
        /// <param name="generalOverlapcoefficient">Cуммарный приведённый коэффмциент перекрытия</param>
        /// <param name="overlapCoefficientAlfa">Коэффициент торцового перекрытия(дробная часть)</param>
        /// <param name="workingDepth">Рабочая ширина венца</param>
        /// <param name="pitchDiameterPinion">Делительный диаметр шестерни</param>
        /// <param name="revolutionPinion">Частота вращения об/мин шестерни</param>
        /// <param name="chevron">Колеса с шевронными зубьями</param>
        /// <returns></returns>
        public static double CalculateCoefficientKFalfa(EstimatedParameters estimatedParameters, TypeModelData typeModelData,
            double gearTeethNumber, double transverseForce, double coefficientKA, double coefficientKHupsilon, double coefficientKHbeta,
            double sigmaHlimPinion, double sigmaHlimGear, double parameterFpbPinion, double parameterFpbGear,
            double hardnessPinion, double hardnessGear, TypeHardnessUnit surfaceHardnessUnitPinion, TypeHardnessUnit surfaceHardnessUnitGear,
            StandardValuesLoader standardValuesLoader, SurfaceMaterialСharacteristic hardeningPininon, SurfaceMaterialСharacteristic hardeningGear,
            double generalOverlapcoefficient, double overlapCoefficientAlfa, double workingDepth,
            double pitchDiameterPinion, double revolutionPinion, bool chevron)
        {
            double result;
            // Fixed value passed into the contact-stress KHalfa routine for the bending case.
            double bk = 0.5;

            // Spur gearing uses no between-teeth load correction in bending.
            if (estimatedParameters.RadToothLeaningAngle == 0)
            {
                result = 1.0;
            }
            else
            {
                result = GostContactStressCalculation.CalculateCoefficientKHalfa(estimatedParameters, typeModelData, gearTeethNumber, transverseForce,
                coefficientKA, coefficientKHupsilon, coefficientKHbeta, sigmaHlimPinion, sigmaHlimGear, parameterFpbPinion, parameterFpbGear,
                hardnessPinion, hardnessGear, surfaceHardnessUnitPinion, surfaceHardnessUnitGear, standardValuesLoader, hardeningPininon, hardeningGear,
                generalOverlapcoefficient, overlapCoefficientAlfa, workingDepth,
                pitchDiameterPinion, revolutionPinion, chevron, TypeGostStressCalculation.Bending, bk);
            }

            return result;
        }

        /// <summary>
        /// Расчёт коэффициента формы зуба
        /// </summary>
        /// <param name="gearManufacturingType">Режущий инструмент</param>
        /// <param name="estimatedParameters"></param>
        /// <param name="teethNumber">Число зубьев колеса</param>
        /// <param name="offset">Коэффициент смещения</param>
        /// <returns></returns>
        public static double CalculateCoefficientYFS(GearManufacturingType gearManufacturingType, EstimatedParameters estimatedParameters, double teethNumber, double offset)
        {
            double coefficientYFS;
            double equivalentTeethNumber = GostContactStressCalculation.CalculateEquivalentTeethNumber(estimatedParameters, teethNumber);
            if (gearManufacturingType == GearManufacturingType.MillingCutter)
            {
                // Hob-cut teeth use this empirical fit in the equivalent tooth number and the
                // offset; other tools use the second fit. Example: zv = 20 and offset 0 give 3.61
                // + 1.265 = 4.875.
                coefficientYFS = 3.61 + 0.53 * Math.Pow(offset, 2) + 25.3 / equivalentTeethNumber - 37.6 * offset / equivalentTeethNumber;
            }
            else
            {
                coefficientYFS = 3.47 + 13.2 / equivalentTeethNumber - 27.9 * offset / equivalentTeethNumber + 0.092 * Math.Pow(offset, 2);
            }
            return coefficientYFS;
        }

        /// <summary>
        /// Расчёт коэффициента наклона зуба
        /// </summary>
        /// <param name="beta">Угол наклона зубьев, градусы</param>
        /// <param name="epsilonBeta">Осевое перекрытие</param>
        /// <returns></returns>
        public static double CalculateCoefficientYbeta(double beta, double epsilonBeta)
        {
            // Linear reduction with helix angle in degrees, weighted by axial overlap. It is
            // clamped below at 0.7. Example: beta = 15 and epsilonBeta = 1 give 0.875.
            double coefficientYbeta = 1 - epsilonBeta * beta / 120;

            if (coefficientYbeta < 0.7)
            {
                coefficientYbeta = 0.7;
            }

            return coefficientYbeta;
        }

        /// <summary>
        /// Расчёт коэффициента, учитывающего перекрытие зубьев при расчётах на изгиб
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <param name="epsilonAlfa">Коэффициент торцового перекрытия</param>
        /// <param name="epsilonBeta">Коэффициент осевого перекрытия</param>
        /// <returns></returns>
        public static double CalculateCoefficientYepsilon(EstimatedParameters estimatedParameters, double epsilonAlfa, double epsilonBeta)
        {
            double coefficientYepsilon;

            if(estimatedParameters.RadToothLeaningAngle == 0)
            {
                coefficientYepsilon = 1.0;
            }
            else if (epsilonBeta >= 1)
            {
                coefficientYepsilon = 1 / epsilonAlfa;
            }
            else
            {
                coefficientYepsilon = 0.2 + 0.8 / epsilonAlfa;
            }

            return coefficientYepsilon;
        }

        /// <summary>
        /// Расчёт коэффициента долговечности
        /// </summary>
        /// <param name="NK">Расчётное число циклов напряжений зубьев</param>
        /// <param name="NFlim">Циклическая прочность зубьев шестерни</param>
        /// <param name="hardening">Интегральная или поверхностная закалка</param>
        /// <param name="typeOfSurfaceHardening">Тип поверхностной закалки</param>
        /// <returns></returns>
        public static double CalculateCoefficientYN(double NK, double NFlim, SurfaceMaterialСharacteristic hardening, TypeOfSurfaceHardening typeOfSurfaceHardening)
        {
            double powerCurve;
            double coefficientYN;
            // Both integral hardening and volume surface hardening use a fatigue curve exponent of
            // 6 and a ceiling of 4.0. The other surface treatments use an exponent of 9 and a
            // ceiling of 2.5. Example: NFlim / NK = 64 gives 64^(1/6) = 2.
            if (hardening == SurfaceMaterialСharacteristic.WithoutHardening ||
                hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.Harding)
            {
                powerCurve = 6;
                coefficientYN = Math.Pow(NFlim / NK, 1.0 / powerCurve);

                if (coefficientYN > 4.0)
                {
                    coefficientYN = 4.0;
                }
            }
            else
            {
                powerCurve = 9;
                coefficientYN = Math.Pow(NFlim / NK, 1.0 / powerCurve);

                if (coefficientYN > 2.5)
                {
                    coefficientYN = 2.5;
                }
            }

            // The factor is floored at 1, so more cycles than NFlim never lower the allowable
            // stress below its base value. When NK is 0, the division gives infinity and the
            // result is then capped by the ceiling above.
            if (coefficientYN < 1)
            {
                coefficientYN = 1;
            }

            return coefficientYN;
        }

        /// <summary>
        /// Расчет предела выносливости при изгибе
        /// </summary>
        /// <param name="sigmaFlimb0">Предел выносливости зубьев</param>
        /// <param name="coefficientYT">Коэффициент, учитывающий технологию изготовления</param>
        /// <param name="coefficientYZ">Коэффициент, учитывающий метод получения заготовки</param>
        /// <param name="coefficientYg">Коэффициент, учитывающий шероховатость переходной поверхности зуба, и влияние деформационного упрочнения или электрохимической обработки</param>
        /// <param name="coefficientYd">Коэффициент, учитывающий влияние наклепа поверхности переходной кривой зуба</param>
        /// <param name="coefficientYA">Коэффициент, учитывающий влияние двустороннего приложения нагрузки</param>
        /// <returns></returns>
        public static double CalculateSigmaFlimb(double sigmaFlimb0, double coefficientYT, double coefficientYZ, double coefficientYg, double coefficientYd, double coefficientYA)
        {
            return sigmaFlimb0 * coefficientYT * coefficientYZ * coefficientYg * coefficientYd * coefficientYA;
        }

        /// <summary>
        /// Расчёт предела выносливости
        /// </summary>
        /// <param name="hardening">Интегральная или поверхностная закалка</param>
        /// <param name="typeOfSurfaceHardening">Тип поверхностной закалки</param>
        /// <param name="surfaceHardness">Твёрдость поверхности</param>
        /// <param name="surfaceHardnessUnit">Единица измерения твёрдости поверхности</param>
        /// <param name="bodyHardness">Твёрдость материала сердцевины зуба</param>
        /// <param name="bodyHardnessUnit">Единица измерения материала сердцевины зуба</param>
        /// <param name="standardValuesLoader">Объект для загрузки данных из таблиц значений ГОСТ</param>
        /// <returns></returns>
        public static double CalculateSigmaFlimb0(SurfaceMaterialСharacteristic hardening, TypeOfSurfaceHardening typeOfSurfaceHardening, double surfaceHardness, TypeHardnessUnit surfaceHardnessUnit,
            double bodyHardness, TypeHardnessUnit bodyHardnessUnit, StandardValuesLoader standardValuesLoader)
        {
            double sigmaFlimb0 = 0;
            double surfaceHardnessHB = HardnessConversion.Calculate(surfaceHardness, surfaceHardnessUnit, TypeHardnessUnit.HB, standardValuesLoader);
            double bodyHardnessHRC = HardnessConversion.Calculate(bodyHardness, bodyHardnessUnit, TypeHardnessUnit.HRC, standardValuesLoader);

            // Only integral hardening depends on surface hardness, which is converted to HB first.
            // Nitriding depends on core hardness in HRC. Any hardening and type combination not
            // listed returns 0, which then zeroes the endurance limit.
            if (hardening == SurfaceMaterialСharacteristic.WithoutHardening)
            {
                sigmaFlimb0 = 1.75 * surfaceHardnessHB;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.Harding)
            {
                sigmaFlimb0 = 580;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.Cementation)
            {
                sigmaFlimb0 = 800;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.NitroCementation)
            {
                sigmaFlimb0 = 750;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.Nitration)
            {
                // Example: a core of 30 HRC gives 290 + 360 = 650.
                sigmaFlimb0 = 290 + 12 * bodyHardnessHRC;
            }

            return sigmaFlimb0;
        }

        /// <summary>
        /// Расчёт коэффициента, учитывающего технологию изготовления
        /// </summary>
        /// <returns></returns>
        public static double CalculateCoefficientYT()
        {
            return 0.9;
        }

        /// <summary>
        /// Расчёт коэффициента, учитывающего метод получения заготовки
        /// </summary>
        /// <param name="typeBlankManufacturing">Характеристика материала и заготовки (поковка, штамповка)</param>
        /// <returns></returns>
        public static double CalculateCoefficientYZ(TypeBlankManufacturing typeBlankManufacturing)
        {
            double coefficientYz = 1;

            if (typeBlankManufacturing == TypeBlankManufacturing.forging)
            {
                coefficientYz = 1;
            }
            else if (typeBlankManufacturing == TypeBlankManufacturing.rolling)
            {
                coefficientYz = 0.9;
            }
            else if (typeBlankManufacturing == TypeBlankManufacturing.casting)
            {
                coefficientYz = 0.8;
            }

            return coefficientYz;
        }

        /// <summary>
        /// Расчёт коэффициента, учитывающий шероховатость переходной поверхности зуба
        /// </summary>
        /// <param name="hardening">Интегральная или поверхностная закалка</param>
        /// <param name="typeOfSurfaceHardening">Тип поверхностной закалки</param>
        /// <param name="roughness">Шероховатость переходной поверхности зуба</param>
        /// <returns></returns>
        public static double CalculateCoefficientYg(SurfaceMaterialСharacteristic hardening, TypeOfSurfaceHardening typeOfSurfaceHardening, double roughness)
        {
            double coefficientYg = 1;

            // A rough fillet (over 0.8) removes any treatment bonus. The branches below apply only
            // to fine surfaces.
            if (roughness > 0.8)
            {
                coefficientYg = 1;
            }
            else if (hardening == SurfaceMaterialСharacteristic.WithoutHardening)
            {
                coefficientYg = 1.1;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.Harding)
            {
                coefficientYg = 0.8;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.Cementation)
            {
                coefficientYg = 0.65;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.NitroCementation)
            {
                coefficientYg = 0.75;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.Nitration)
            {
                coefficientYg = 1;
            }

            return coefficientYg;
        }

        /// <summary>
        /// Расчёт коэффициента, учитывающий влияние наклепа поверхности переходной кривой зуба
        /// </summary>
        /// <param name="typeBlankManufacturing">Характеристика материала и заготовки (поковка, штамповка)</param>
        /// <param name="hardening">Интегральная или поверхностная закалка</param>
        /// <param name="typeOfSurfaceHardening">Тип поверхностной закалки</param>
        /// <returns></returns>
        public static double CalculateCoefficientYd(TypeBlankManufacturing typeBlankManufacturing, SurfaceMaterialСharacteristic hardening, TypeOfSurfaceHardening typeOfSurfaceHardening)
        {
            double coefficientYd = 1;
            // Cast blanks get no work-hardening gain, whatever the hardening method.
            if (typeBlankManufacturing == TypeBlankManufacturing.casting)
            {
                coefficientYd = 1;
            }
            else if (hardening == SurfaceMaterialСharacteristic.WithoutHardening)
            {
                coefficientYd = 1.1;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.Harding)
            {
                coefficientYd = 1.1;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.Cementation)
            {
                coefficientYd = 1.15;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.NitroCementation)
            {
                coefficientYd = 1.1;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.Nitration)
            {
                coefficientYd = 1;
            }

            return coefficientYd;
        }

        /// <summary>
        /// Расчёт коэффициента, учитывающий влияние двустороннего приложения нагрузки
        /// </summary>
        /// <param name="typeGostLoadOnObject">Тип расчета 
        /// B0 зубья не подвержены двустороннему нагружению</param>
        /// <param name="torqueFirst">Момент на первом валу</param>
        /// <param name="torqueSecond">Момент на втором валу</param>
        /// <param name="cocoefficientYN">Коэффициент долговечности для первой ступени</param>
        /// <param name="cocoefficientYNSecond">Коэффициент долговечносити для второй ступени</param>
        /// <param name="hardening">Интегральная или поверхностная закалка</param>
        /// <param name="typeOfSurfaceHardening">Тип поверхностной закалки</param>
        /// <param name="surfaceHardness">Поверхностная твёрдость</param>
        /// <param name="userUnit">Единица измерения твёрдости</param>
        /// <param name="standardValuesLoader">Объект для загрузки данных из таблиц значений ГОСТ</param>
        /// <returns></returns>
        public static double CalculateCoefficientYA(TypeGostLoadOnObject typeGostLoadOnObject, double torqueFirst, double torqueSecond, double cocoefficientYN, double cocoefficientYNSecond,
            SurfaceMaterialСharacteristic hardening, TypeOfSurfaceHardening typeOfSurfaceHardening, double surfaceHardness, TypeHardnessUnit userUnit, StandardValuesLoader standardValuesLoader)
        {
            double coefficientYA = 1;
            if (typeGostLoadOnObject == TypeGostLoadOnObject.Onesided)
            {
                coefficientYA = 1;
            }
            else if (torqueSecond < 0.6 * torqueFirst)
            {
                coefficientYA = 1;
            }
            else
            {
                double gammaA = CalculateCoefficientGammaA(hardening, typeOfSurfaceHardening, surfaceHardness, userUnit, standardValuesLoader);
                double minTorque;
                double maxTorque;

                // Each torque is divided by its own durability factor before the smaller is taken
                // against the larger, so the ratio stays in (0, 1]. Example: gammaA = 0.35 and a
                // ratio of 0.8 give YA = 0.72.
                if (torqueFirst / cocoefficientYN <= torqueSecond / cocoefficientYNSecond)
                {
                    minTorque = torqueFirst / cocoefficientYN;
                }
                else
                {
                    minTorque = torqueSecond / cocoefficientYNSecond;
                }

                if (torqueFirst / cocoefficientYN >= torqueSecond / cocoefficientYNSecond)
                {
                    maxTorque = torqueFirst / cocoefficientYN;
                }
                else
                {
                    maxTorque = torqueSecond / cocoefficientYNSecond;
                }

                coefficientYA = 1 - gammaA * minTorque / maxTorque;
            }

            return coefficientYA;
        }

        /// <summary>
        /// Расчёт coefficientGammaA
        /// </summary>
        /// <param name="hardening">Интегральная или поверхностная закалка</param>
        /// <param name="typeOfSurfaceHardening">Тип поверхностной закалки</param>
        /// <param name="surfaceHardness">Поверхностная твёрдость</param>
        /// <param name="userUnit">Единица измерения твёрдости</param>
        /// <param name="standardValuesLoader">Объект для загрузки данных из таблиц значений ГОСТ</param>
        /// <returns></returns>
        public static double CalculateCoefficientGammaA(SurfaceMaterialСharacteristic hardening, TypeOfSurfaceHardening typeOfSurfaceHardening, double surfaceHardness,
            TypeHardnessUnit userUnit, StandardValuesLoader standardValuesLoader)
        {
            double coefficientGammaA = 0.35;

            double surfaceHardnessHRC = HardnessConversion.Calculate(surfaceHardness, userUnit, TypeHardnessUnit.HRC, standardValuesLoader);

            if (surfaceHardnessHRC > 45)
            {
                coefficientGammaA = 0.25;
            }


            // This check comes after the HRC test, so nitriding always overrides it with 0.1,
            // whatever the hardness.
            if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.Nitration)
            {
                coefficientGammaA = 0.1;
            }

            return coefficientGammaA;
        }

        /// <summary>
        /// Расчёт коэффициента запаса прочности
        /// </summary>
        /// <param name="hardening">Интегральная или поверхностная закалка</param>
        /// <param name="typeOfSurfaceHardening">Тип поверхностной закалки</param>
        /// <returns></returns>
        public static double CalculateSF(SurfaceMaterialСharacteristic hardening, TypeOfSurfaceHardening typeOfSurfaceHardening)
        {
            // The default of 1.55 applies to any combination not listed.
            double sF = 1.55;
            if (hardening == SurfaceMaterialСharacteristic.WithoutHardening)
            {
                sF = 1.7;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.Harding)
            {
                sF = 1.7;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.Cementation)
            {
                sF = 1.65;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.NitroCementation)
            {
                sF = 1.55;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.Nitration)
            {
                sF = 1.7;
            }

            return sF;
        }


        /// <summary>
        /// Расчёт коэффициент YdeltaYRelT чувствительности материала к концентраии напряжений
        /// </summary>
        /// <param name="hardening">Интегральная или поверхностная закалка</param>
        /// <param name="typeOfSurfaceHardening">Тип поверхностной закалки</param>
        /// <param name="estimatedParameters"></param>
        /// <param name="SigmaT">Предел текучести материала зубчатого колеса</param>
        /// <param name="teethNumber">Число зубьев</param>
        /// <param name="offset">Коэффициент смещения</param>
        /// <returns></returns>
        public static double CalculateCoefficientYdelta(EstimatedParameters estimatedParameters, SurfaceMaterialСharacteristic hardening, TypeOfSurfaceHardening typeOfSurfaceHardening, double SigmaT,
            double teethNumber, double offset)
        {
            // This is the default sensitivity when neither branch below applies. It depends only
            // on the module: module 1 gives 1.082, module 10 gives 0.91.
            double coefficientYdelta = 1.082 - 0.172 * Math.Log10(estimatedParameters.Module);
            double radiusCurvature = CalculateRadiusCurvatureInDangerousSection(estimatedParameters, teethNumber, offset);
            // Relative stress gradient from the fillet radius. A radius of 0 makes it infinite.
            double yRelT = 2.3 / radiusCurvature;

            // The refined formulas replace the default only when the fillet radius exceeds 7. For
            // volume hardening the yield strength SigmaT also enters the exponent.
            if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.Harding
                && radiusCurvature > 7)
            {
                coefficientYdelta = (1 - 0.07 * Math.Log10(estimatedParameters.Module)) * (1 + Math.Pow(yRelT, 0.55) * Math.Pow(10, -(0.47 + SigmaT / 875)));
            }
            if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.Cementation && radiusCurvature > 7 ||
                hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.NitroCementation && radiusCurvature > 7)
            {
                coefficientYdelta = 0.84 * (1 + Math.Pow(yRelT, 0.55) * Math.Pow(10, -0.72));
            }

            return coefficientYdelta;
        }

        /// <summary>
        /// Расчёт радиуса кривизны переходной поверхности в опасном сечении
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <param name="teethNumber">Число зубьев</param>
        /// <param name="offset">Коэффициент смещения</param>
        /// <returns></returns>
        public static double CalculateRadiusCurvatureInDangerousSection(EstimatedParameters estimatedParameters, double teethNumber, double offset)
        {
            double equivalentTeethNumber = GostContactStressCalculation.CalculateEquivalentTeethNumber(estimatedParameters, teethNumber);
            // Fillet radius as an empirical polynomial in the equivalent tooth number and the
            // offset, scaled by the module.
            return (0.417 + 4.32 / equivalentTeethNumber - 10.34 * offset / equivalentTeethNumber + 6.03 *
                Math.Pow(offset, 2) / equivalentTeethNumber - 0.071 * offset + 0.036 * Math.Pow(offset, 2)) * estimatedParameters.Module;
        }

        /// <summary>
        /// Расчёт коэффициента, учитывающий шероховатость переходной поверхности зуба
        /// </summary>
        /// <param name="hardening">Интегральная или поверхностная закалка</param>
        /// <param name="roughness">Шероховатость переходной поверхности зуба</param>
        /// <returns></returns>
        public static double CalculateCoefficientYR(SurfaceMaterialСharacteristic hardening, double roughness)
        {
            double coefficientYr;

            // Rough surfaces (6.3 or more) get no bonus. Below that, integral hardening gets 1.2
            // and any other hardening gets 1.05.
            if (roughness >= 6.3)
            {
                coefficientYr = 1;
            }
            else if (hardening == SurfaceMaterialСharacteristic.WithoutHardening)
            {
                coefficientYr = 1.2;
            }
            else
            {
                coefficientYr = 1.05;
            }

            return coefficientYr;
        }

        /// <summary>
        /// Расчёт коэффициента, учитывающий размер зубчатого колеса
        /// </summary>
        /// <param name="pitchDiameter">Делительный диаметр</param>
        /// <returns></returns>
        public static double CalculateCoefficientYX(double pitchDiameter)
        {
            // Declines linearly with diameter. Example: 400 gives 1.0. It goes below 1 above 400
            // and reaches 0 at 8400.
            return 1.05 - 0.000125 * pitchDiameter;
        }

        /// <summary>
        /// Расчёт максимального расчётного напряжения изгиба
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <param name="transverseForceMax">Максимальное значение окружной силы</param>
        /// <param name="workingDept">Рабочая ширина</param>
        /// <param name="coefficientKFupsilon">Динамический коэффициент сопряжения</param>
        /// <param name="coefficientKFbeta">Коэффициент нагрузки</param>
        /// <param name="coefficientKFalfa">Коэффициент, учитывающий распределение нагрузки между зубьями</param>
        /// <param name="coefficientYFS">Коэффициент формы зуба </param>
        /// <param name="coefficientYbeta">Коэффициент, учитывающий наклон зуба </param>
        /// <param name="coefficientYepsilon">Коэффициент, учитывающий перекрытие зубьев</param>
        /// <returns></returns>
        public static double CalculateSigmaFmax(EstimatedParameters estimatedParameters, double transverseForceMax, double workingDept, double coefficientKFupsilon, double coefficientKFbeta, double coefficientKFalfa,
          double coefficientYFS, double coefficientYbeta, double coefficientYepsilon)
        {
            // Same structure as CalculateSigmaF, but KA is left out, since the peak force already
            // contains the external overload.
            return transverseForceMax * coefficientKFupsilon * coefficientKFbeta * coefficientKFalfa *
                coefficientYFS * coefficientYbeta * coefficientYepsilon / (workingDept * estimatedParameters.Module);
        }


        /// <summary>
        /// Расчёт предельного напряжения изгиба
        /// </summary>
        /// <param name="sigmaFSt">Предельное напряжение изгиба зуба при любом числе циклов изменения напряжения</param>
        /// <param name="sFSt">Коэффициент запаса прочности</param>
        /// <param name="coefficientYX">Коэффициент, учитывающий размер зубчатого колеса</param>
        /// <returns></returns>
        public static double CalculateSigmaFPmax(double sigmaFSt, double sFSt, double coefficientYX)
        {
            // Both factors are fixed at 1, so the result is sigmaFSt / sFSt * YX.
            double coefficientYndinas = 1; // Коэффициент, учитывающий способ обработки поверхности зуба
            double coefficientYRdinas = 1; // Коэффициент, учитывающий температуру масла
            return sigmaFSt / sFSt * coefficientYndinas * coefficientYX * coefficientYRdinas;
        }

        /// <summary>
        /// Расчет предельного напряжения изгиба зуба при любом числе циклов изменения напряжений
        /// </summary>
        /// <param name="typeCalculateSigmaFST">Тип расчета - рассчитать по диаграмме в ГОСТ или по приближённой формуле</param>
        /// <param name="sigmaFlimb">Предельное напряжение изгиба зуба не при любом числе циклов</param>
        /// <param name="coefficientYNmax">Коэффициент долговечности</param>
        /// <param name="coefficientKSt">Коэффициент перегрузки</param>
        /// <param name="sigmaFSt0">Предел выносливости зубьев</param>
        /// <param name="coefficientYgSt">Коэффициент, учитывающий шероховатость переходной поверхности зуба, и влияние деформационного упрочнения или электрохимической обработки</param>
        /// <param name="coefficientYdSt">Коэффициент, учитывающий влияние наклепа поверхности переходной кривой зуба</param>
        /// <returns></returns>
        public static double CalculateSigmaFSt(TypeCalculateSigmaFST typeCalculateSigmaFST, double sigmaFlimb,
            double coefficientYNmax, double coefficientKSt, double sigmaFSt0, double coefficientYgSt, double coefficientYdSt)
        {
            double sigmaFSt = 0;

            // An enum value not handled here leaves the result at 0.
            switch (typeCalculateSigmaFST)
            {
                case TypeCalculateSigmaFST.Specified:
                    sigmaFSt = sigmaFSt0 * coefficientYgSt * coefficientYdSt;
                    break;
                case TypeCalculateSigmaFST.Approximately:
                    // Example: sigmaFlimb = 400, YNmax = 4 and KSt = 1.3 give 2080.
                    sigmaFSt = sigmaFlimb * coefficientYNmax * coefficientKSt;
                    break;
            }

            return sigmaFSt;
        }

        /// <summary>
        /// Расчет предела выносливости зубьев при 10^6 циклов
        /// </summary>
        /// <param name="hardening">Интегральная или поверхностная закалка</param>
        /// <param name="typeOfSurfaceHardening">Тип поверхностной закалки</param>
        /// <returns></returns>
        public static double CalculateSigmaFSt0(SurfaceMaterialСharacteristic hardening, TypeOfSurfaceHardening typeOfSurfaceHardening)
        {
            double sigmaFSt0 = 0;

            if (hardening == SurfaceMaterialСharacteristic.WithoutHardening)
            {
                sigmaFSt0 = 2250;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.Harding)
            {
                sigmaFSt0 = 2000;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.Cementation)
            {
                sigmaFSt0 = 2400;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.NitroCementation)
            {
                sigmaFSt0 = 2350;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.Nitration)
            {
                sigmaFSt0 = 1800;
            }

            return sigmaFSt0;
        }

        /// <summary>
        /// Расчёт коэффициента, учитывающий шероховатость переходной поверхности
        ///с учётом влияния деформационного упрочнения или электрохимической обработки
        /// </summary>
        /// <param name="hardening">Интегральная или поверхностная закалка</param>
        /// <param name="typeOfSurfaceHardening">Тип поверхностной закалки</param>
        /// <param name="roughness">Шероховатость переходной поверхности зуба</param>
        /// <returns></returns>
        public static double CalculateCoefficientYgSt(SurfaceMaterialСharacteristic hardening, TypeOfSurfaceHardening typeOfSurfaceHardening, double roughness)
        {
            double coefficientYgSt = 1;

            if (roughness > 0.8)
            {
                coefficientYgSt = 1;
            }
            else if (hardening == SurfaceMaterialСharacteristic.WithoutHardening)
            {
                coefficientYgSt = 1;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.Harding)
            {
                coefficientYgSt = 0.95;
                // Finer finishes (0.4 or less) get a higher factor than the 0.4–0.8 band.
                if (roughness <= 0.4)
                {
                    coefficientYgSt = 1.10;
                }
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.Cementation)
            {
                coefficientYgSt = 1;
                if (roughness <= 0.4)
                {
                    coefficientYgSt = 1.05;
                }
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.NitroCementation)
            {
                coefficientYgSt = 0.90;
                if (roughness <= 0.4)
                {
                    coefficientYgSt = 0.95;
                }
            }
            else
            {
                coefficientYgSt = 1;
            }

            return coefficientYgSt;
        }

        /// <summary>
        /// Расчёт коэффициента, учитывающий влияние деформационного 
        ///упрочнения или электрохимической обработки
        /// </summary>
        /// <param name="typeBlankManufacturing">Характеристика материала и заготовки (поковка, штамповка)</param>
        /// <param name="roughness">Шероховатость переходной поверхности зуба</param>
        /// <returns></returns>
        public static double CalculateCoefficientYdSt(TypeBlankManufacturing typeBlankManufacturing, double roughness)
        {
            double coefficientYdSt = 1;

            if (typeBlankManufacturing == TypeBlankManufacturing.casting)
            {
                coefficientYdSt = 1;
            }
            else if (roughness > 0.8)
            {
                coefficientYdSt = 0.95;
            }
            else
            {
                coefficientYdSt = 1;
            }

            return coefficientYdSt;
        }

        /// <summary>
        /// Расчёт коэффициента долговечности
        /// </summary>
        /// <param name="hardening">Интегральная или поверхностная закалка</param>
        /// <param name="typeOfSurfaceHardening">Тип поверхностной закалки</param>
        /// <returns></returns>
        public static double CalculateCoefficientYNmax(SurfaceMaterialСharacteristic hardening, TypeOfSurfaceHardening typeOfSurfaceHardening)
        {
            double coefficientYNmax;
            if (hardening == SurfaceMaterialСharacteristic.WithoutHardening ||
                hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.Harding)
            {
                coefficientYNmax = 4;
            }
            else
            {
                coefficientYNmax = 2.5;
            }
            return coefficientYNmax;
        }

        /// <summary>
        /// Расчёт коэффициент, учитывающий возможность возникновения пластических деформаций и хрупкого излома зуба
        /// </summary>
        /// <param name="hardening">Интегральная или поверхностная закалка</param>
        /// <param name="typeOfSurfaceHardening">Тип поверхностной закалки</param>
        /// <returns></returns>
        public static double CalculateCoefficientKSt(SurfaceMaterialСharacteristic hardening, TypeOfSurfaceHardening typeOfSurfaceHardening)
        {
            double coefficientKSt;
            if (hardening == SurfaceMaterialСharacteristic.WithoutHardening ||
                hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.Harding)
            {
                coefficientKSt = 1.3;
            }
            else
            {
                coefficientKSt = 1.2;
            }
            return coefficientKSt;
        }

        /// <summary>
        /// Расчет запаса прочностии при действии кратковременной перегрузки
        /// </summary>
        /// <param name="coefficientYZ">Коэффициент учитывающий метод получения заготовки прокаткой YZ=0.9</param>
        /// <returns></returns>
        public static double CalculateSFSt(double coefficientYZ)
        {
            double sFSt0 = 1.75;
            // Example: a rolled blank with YZ = 0.9 gives 1.575.
            return coefficientYZ * sFSt0;
        }

        /// <summary>
        /// Нелинейное уравнение для расчёта NL
        /// </summary>
        /// <param name="coefficientKF">Коэффициент нагрузки</param>
        /// <param name="coefficientYFS">Коэффициент формы зуба</param>
        /// <param name="coefficientYbeta">Коэффициент наклона зуба</param>
        /// <param name="coefficientYepsilon">Коэффициент перекрытия зубьев</param>
        /// <param name="workDepth">Рабочая ширина венца</param>
        /// <param name="normalModule">Нормальный модуль</param>
        /// <param name="trasverseForce">Окружная сила в зацеплении</param>
        /// <param name="sigmaFlimb">Предел выносливости зубьев при изгибе, соответствующий базовому числу циклов</param>
        /// <param name="sF">Коэффициент запаса прочности</param>
        /// <param name="coefficientYR">Коэффициент, учитывающий шероховатость переходной поверхности зуба</param>
        /// <param name="coefficientYX">Коэффициент, учитывающий размер зубчатого колеса</param>
        /// <param name="coefficientYdelta">Коэффициент чувствительности материала к концентрации напряжения</param>
        /// <param name="NFlim">Циклическая прочность зубьев шестерни</param>
        /// <param name="hardening">Интегральная или поверхностная закалка</param>
        /// <param name="typeOfSurfaceHardening">Тип поверхностной закалки</param>
        /// <param name="nL">Число циклов напряжений зубьев колеса</param>
        /// <returns></returns>
        public static double NLEquation(double coefficientKF, double coefficientYFS, double coefficientYbeta, double coefficientYepsilon, double workDepth, double normalModule,
            double trasverseForce, double sigmaFlimb, double sF, double coefficientYR, double coefficientYX, double coefficientYdelta, double NFlim,
            SurfaceMaterialСharacteristic hardening, TypeOfSurfaceHardening typeOfSurfaceHardening, double nL)
        {
            // The durability factor depends on the trial cycle count nL. This is the only term in
            // the equation that varies with it; every other term is fixed by the caller.
            double coefficientYN = CalculateCoefficientYN(nL, NFlim, hardening, typeOfSurfaceHardening);
            // Returns the absolute gap between working and allowable bending stress. Zero means
            // the stress has reached its limit at nL cycles. Because of Math.Abs the function is
            // never negative, which lets the search minimise it.
            return Math.Abs(CalculateSigmaF(coefficientKF, coefficientYFS, coefficientYbeta, coefficientYepsilon, workDepth, normalModule, trasverseForce) 
                - CalculateSigmaFP(sigmaFlimb, sF, coefficientYN, coefficientYR, coefficientYX, coefficientYdelta));
        }


        /// <summary>
        /// Решение нелинейного уравнения для расчёта NL
        /// </summary>
        /// <param name="coefficientKF">Коэффициент нагрузки</param>
        /// <param name="coefficientYFS">Коэффициент формы зуба</param>
        /// <param name="coefficientYbeta">Коэффициент наклона зуба</param>
        /// <param name="coefficientYepsilon">Коэффициент, учитывающий перекрытие зубьев при расчётах на изгиб</param>
        /// <param name="workDepth">Рабочая ширина венца</param>
        /// <param name="normalModule">Нормальный модуль</param>
        /// <param name="trasverseForce">Окружная сила в зацеплении</param>
        /// <param name="sigmaFlimb">Предел выносливости зубьев при изгибе, соответствующий базовому числу циклов</param>
        /// <param name="sF">Коэффициент запаса прочности</param>
        /// <param name="coefficientYR">Коэффициент, учитывающий шероховатость переходной поверхности зуба</param>
        /// <param name="coefficientYX">Коэффициент, учитывающий размер зубчатого колеса</param>
        /// <param name="coefficientYdelta">Коэффициент чувствительности материала к концентрации напряжения</param>
        /// <param name="NFlim">Циклическая прочность зубьев шестерни</param>
        /// <param name="hardening">Интегральная или поверхностная закалка</param>
        /// <param name="typeOfSurfaceHardening">Тип поверхностной закалки</param>
        /// <param name="nK">Расчётное число циклов напряжений зубьев</param> 
        /// <returns></returns>
        public static double NLEquationSolution(double coefficientKF, double coefficientYFS, double coefficientYbeta, double coefficientYepsilon, double workDepth, double normalModule,
            double trasverseForce, double sigmaFlimb, double sF, double coefficientYR, double coefficientYX, double coefficientYdelta, double NFlim,
            SurfaceMaterialСharacteristic hardening, TypeOfSurfaceHardening typeOfSurfaceHardening, double nK)
        {
            // Finds the cycle count at which the bending-stress gap from NLEquation is smallest.
            // The search walks from nK in steps of floor(nK / houseNumber), starting at one tenth
            // of nK. When the gap stops shrinking or the count goes negative, it reverses
            // direction and divides the step by ten. It stops once a step of 1 would overshoot.
            // Example: nK = 5000 gives steps of 500, then 50, then 5, then 1.
            List<double> arrayOut = new List<double>();
            List<double> arrayIn = new List<double>();
            double sign = 1.0;
            double houseNumber = 10;
            double currentPointПt;
            double response = 0.0;
            arrayIn.Add(nK);
            arrayOut.Add(NLEquation(coefficientKF, coefficientYFS, coefficientYbeta, coefficientYepsilon, workDepth, normalModule, trasverseForce,
                sigmaFlimb, sF, coefficientYR, coefficientYX, coefficientYdelta, NFlim, hardening, typeOfSurfaceHardening, arrayIn[0]));
            int numberGens = 1000000;
            for (int i = 1; i <= numberGens; i++)
            {
                // Floor keeps every trial count a whole number of cycles. Once nK / houseNumber
                // drops below 1, the step is held at 1, so the walk never stalls on a zero step.
                currentPointПt = Math.Floor(nK / houseNumber);

                if (currentPointПt == 0)
                {
                    currentPointПt = 1;
                }

                arrayIn.Add(arrayIn[i - 1] + sign * currentPointПt);

                arrayOut.Add(NLEquation(coefficientKF, coefficientYFS, coefficientYbeta, coefficientYepsilon, workDepth, normalModule, trasverseForce,
                sigmaFlimb, sF, coefficientYR, coefficientYX, coefficientYdelta, NFlim, hardening, typeOfSurfaceHardening, arrayIn[i]));

                // i starts at 1, so this test always holds. arrayOut[i - 1] is always valid here.
                if (i > 0)
                {
                    // A gap that did not shrink, or a negative count, means the last step overshot
                    // the minimum or left the valid range.
                    if ((arrayOut[i] >= arrayOut[i - 1]) || (arrayIn[i] < 0))
                    {
                        // At the smallest step there is nothing finer to try, so the previous
                        // point is taken as the answer.
                        if (currentPointПt == 1)
                        {
                            response = arrayIn[i - 1];
                            break;
                        }
                        else
                        {
                            sign = -sign;
                            // The step shrinks only after the first reversal, and only while the
                            // count is positive. On the very first overshoot the search just turns
                            // back at the same step size.
                            if ((i > 1) && (arrayIn[i] > 0))
                            {
                                houseNumber = houseNumber * 10;
                            }
                        }
                    }
                }
                // If the iteration cap is reached, the last trial count is returned even though
                // the search has not settled.
                if (i == numberGens)
                {
                    response = arrayIn[i];
                }
            }
            return response;
        }
    }
}
