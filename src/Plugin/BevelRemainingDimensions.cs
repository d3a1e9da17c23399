using System;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Коническая передача с круговыми зубьями.
    /// Геометрия.
    /// Оставшиеся размеры.
    /// </summary>
    class BevelRemainingDimensions
    {
        /// <summary>
        /// Внешнее диаметральное конусное расстояние шестерни
        /// (по ISO/TR-10064-3 формула 2.2.11.4.4-116)
        /// </summary>
        public double OuterPitchConeDistancePinion { get; set; }

        /// <summary>
        /// Внутреннее диаметральное конусное расстояние шестерни
        /// (по ISO/TR-10064-3 формула 2.2.11.4.4-117)
        /// </summary>
        public double InnerPitchConeDistancePinion { get; set; }


        /// <summary>
        /// [Внутренний делительный диаметр шестерни]
        /// </summary>
        public double InnerPitchDiameterPinion { get; set; }

        /// <summary>
        /// [Внешний делительный диаметр шестерни]
        /// </summary>
        public double OuterPitchDiameterPinion { get; set; }

        /// <summary>
        /// Высота шестерни с поправкой на конус корня
        /// (по ISO/TR-10064-3 формула 2.2.11.4.4-118)
        /// </summary>
        public double PinionWholeDepthPerpendicularToRootCone { get; set; }




        /// <summary>
        /// Внешний диаметр вершин зубьев
        /// </summary>
        public BevelDoublePair OutsideDiameterOfAddendumDae { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Внешний диаметр впадин зубьев
        /// </summary>
        public BevelDoublePair OutsideDiameterOfDedendumDfe { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Внутренний диаметр вершин зубьев
        /// </summary>
        public BevelDoublePair InsideDiameterOfAddendumDai { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Внутренний диаметр впадин зубьев
        /// </summary>
        public BevelDoublePair InsideDiameterOfDedendumDfi { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Размер от точки выхода явл. до вершин зубьев по оси
        /// </summary>
        public BevelDoublePair CrossingPointToCrownAlongAxis { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Размер от точки выхода явл. до фронтальных вершин зубьев по оси
        /// </summary>
        public BevelDoublePair CrossingPointToFrontCrownAlongAxis { get; set; } = new BevelDoublePair();





        /// <summary>
        /// [Внешнее диаметральное конусное расстояние шестерни] расчет (по ISO/TR-10064-3 формула 2.2.11.4.4-116).
        /// </summary>
        /// <param name="meanPitchConeDistancePinion"> Среднее делительное конусное расстояние шестерни </param>
        /// <param name="faceWidthFromCalculationPointToOutsidePinion"> Ширина зуба от расчётной точки до внешнего конуса шестерни </param>
        /// <returns>Значение [Внешнее диаметральное конусное расстояние шестерни]</returns>
        public static double OuterPitchConeDistancePinionCalculationISO(double meanPitchConeDistancePinion, 
            double faceWidthFromCalculationPointToOutsidePinion)
        {
            // The outer cone distance is the mean cone distance plus the face-width portion from
            // the calculation point to the outer cone. Both inputs must be in the same length
            // unit.
            return meanPitchConeDistancePinion + faceWidthFromCalculationPointToOutsidePinion;
        }


        /// <summary>
        /// [Внутреннее диаметральное конусное расстояние шестерни] расчет (по ISO/TR-10064-3 формула 2.2.11.4.4-117).
        /// </summary>
        /// <param name="meanPitchConeDistancePinion"> Среднее делительное конусное расстояние шестерни </param>
        /// <param name="faceWidthFromCalculationPointToInsidePinion"> Ширина зуба от расчётной точки до внутреннего конуса шестерни </param>
        /// <returns>Значение [Внутреннее диаметральное конусное расстояние шестерни]</returns>
        public static double InnerPitchConeDistancePinionCalculationISO(double meanPitchConeDistancePinion,
            double faceWidthFromCalculationPointToInsidePinion)
        {
            // The inner cone distance is the mean cone distance minus the face-width portion
            // toward the inner cone. If that portion exceeds the mean cone distance, the result
            // goes negative and nothing here stops it.
            return meanPitchConeDistancePinion - faceWidthFromCalculationPointToInsidePinion;
        }


        /// <summary>
        /// [Внешний делительный диаметр шестерни] расчет (по ISO/TR-10064-3 формула 2.2.11.4.4-119).
        /// </summary>
        /// <param name="outerPitchConeDistancePinion"> Внешнее диаметральное конусное расстояние шестерни </param>
        /// <param name="pitchAnglePinion"> Начальный угол конуса шестерни </param>
        /// <returns>Значение [Внешний делительный диаметр шестерни]</returns>
        public static double OuterPitchDiameterPinionCalculationISO(double outerPitchConeDistancePinion, 
            double pitchAnglePinion)
        {
            // The pitch angle is passed to Math.Sin, so it must be in radians. Example: Re = 100,
            // δ = 30° (0.5236 rad) gives dpe = 2·100·0.5 = 100.
            return 2.0 * outerPitchConeDistancePinion * Math.Sin(pitchAnglePinion);
        }

        /// <summary>
        /// [Внешний диаметр вершин зубьев] расчет (по ISO/TR-10064-3 формула 2.2.11.4.4-120).
        /// </summary>
        /// <param name="outerPitchDiameter"> Внешние торцевые данные делительного диаметра (dpe) </param>
        /// <param name="pitchAngle"> Угол делительного конуса (δ) </param>
        /// <param name="outerAddendum"> Внешняя головка зуба (hae) </param>
        /// <returns>Значение [Внешний диаметр вершин зубьев]</returns>
        public static double OutsideDiameterOfAddendumDaeCalculationISO(double outerPitchDiameter, 
            double pitchAngle, double outerAddendum)
        {
            // The addendum adds to the diameter through its radial projection, hae·cos δ, applied
            // on both sides. Example: dpe = 100, hae = 4, δ = 30° gives 100 + 8·0.866 = 106.93.
            return outerPitchDiameter + 2.0 * outerAddendum * Math.Cos(pitchAngle);
        }

        /// <summary>
        /// [Внешний диаметр впадин зубьев] расчет (по ISO/TR-10064-3 формула 2.2.11.4.4-121).
        /// </summary>
        /// <param name="outerPitchDiameter"> Внешние торцевые данные делительного диаметра (dpe) </param>
        /// <param name="pitchAngle"> Угол делительного конуса (δ) </param>
        /// <param name="outerDedendum"> Внешняя ножка зуба (hfe) </param>
        /// <returns>Значение [Внешний диаметр впадин зубьев]</returns>
        public static double OutsideDiameterOfDedendumDfeCalculationISO(double outerPitchDiameter, 
            double pitchAngle, double outerDedendum)
        {
            // This mirrors the addendum diameter with the sign reversed, so the root diameter lies
            // below the pitch diameter. Example: dpe = 100, hfe = 5, δ = 30° gives 100 − 10·0.866
            // = 91.34.
            return outerPitchDiameter - 2.0 * outerDedendum * Math.Cos(pitchAngle);
        }

        /// <summary>
        /// [Внутренний диаметр вершин зубьев] расчет (по ISO/TR-10064-3 формула 2.2.11.4.4-122).
        /// </summary>
        /// <param name="innerPitchDiameter"> Внутренние торцевые данные делительного диаметра (dpi) </param>
        /// <param name="pitchAngle"> Угол делительного конуса (δ) </param>
        /// <param name="innerAddendum"> Внутренняя головка зуба (hai) </param>
        /// <returns>Значение [Внутренний диаметр вершин зубьев]</returns>
        public static double InsideDiameterOfAddendumDaiCalculationISO(double innerPitchDiameter, 
            double pitchAngle, double innerAddendum)
        {
            // This is the same projection as the outer tip diameter, applied at the inner end. The
            // inputs must be the inner-end pitch diameter and the inner-end addendum, not the
            // outer ones.
            return innerPitchDiameter + 2.0 * innerAddendum * Math.Cos(pitchAngle);
        }

        /// <summary>
        /// [Внутренний диаметр впадин зубьев] расчет (по ISO/TR-10064-3 формула 2.2.11.4.4-123).
        /// </summary>
        /// <param name="innerPitchDiameter"> Внутренние торцевые данные делительного диаметра (dpi) </param>
        /// <param name="pitchAngle"> Угол делительного конуса (δ) </param>
        /// <param name="innerDedendum"> Внутренняя ножка зуба (hfi) </param>
        /// <returns>Значение [Внутренний диаметр впадин зубьев]</returns>
        public static double InsideDiameterOfDedendumDfiCalculationISO(double innerPitchDiameter, 
            double pitchAngle, double innerDedendum)
        {
            // The inner root diameter subtracts the radial projection of the inner dedendum on
            // both sides. The angle must be in radians.
            return innerPitchDiameter - 2.0 * innerDedendum * Math.Cos(pitchAngle);
        }

        /// <summary>
        /// [Размер от точки выхода явл. до вершин зубьев по оси] расчет (по ISO/TR-10064-3 формула 2.2.11.4.4-124).
        /// </summary>
        /// <param name="pitchAngle"> Начальный угол конуса (δ) </param>
        /// <param name="crossingPointToMeanPointAlongAxis"> Расстояние от точки выпуска до средней точки по оси (OA) </param>
        /// <param name="faceWidthFromCalculationPointToOutside"> Ширина зуба от расчётной точки до внешнего конуса (Ex) </param>
        /// <param name="outerAddendum"> Внешняя головка зуба (hae) </param>
        /// <returns>Значение [Размер от точки выхода явл. до вершин зубьев по оси]</returns>
        public static double CrossingPointToCrownAlongAxisCalculationISO(double pitchAngle, 
            double crossingPointToMeanPointAlongAxis, double faceWidthFromCalculationPointToOutside, 
            double outerAddendum)
        {
            // Moving outward along the cone by Ex adds Ex·cos δ along the axis. The addendum tilts
            // the crown back toward the crossing point by hae·sin δ. Example: OA = 50, Ex = 10,
            // hae = 4, δ = 30° gives 50 + 8.66 − 2 = 56.66.
            return crossingPointToMeanPointAlongAxis + faceWidthFromCalculationPointToOutside * Math.Cos(pitchAngle) - outerAddendum * Math.Sin(pitchAngle);
        }

        /// <summary>
        /// [Размер от точки выхода явл. до фронтальных вершин зубьев по оси] расчет (по ISO/TR-10064-3 формула 2.2.11.4.4-125).
        /// </summary>
        /// <param name="pitchAngle"> Начальный угол конуса (δ) </param>
        /// <param name="crossingPointToMeanPointAlongAxis"> Расстояние от точки выпуска до средней точки по оси (OA) </param>
        /// <param name="faceWidthFromCalculationPointToInside"> Ширина зуба от расчётной точки до внутреннего конуса (Ei) </param>
        /// <param name="innerAddendum"> Внутренняя головка зуба (hai) </param>
        /// <returns>Значение [Размер от точки выхода явл. до фронтальных вершин зубьев по оси]</returns>
        public static double CrossingPointToFrontCrownAlongAxisCalculationISO(double pitchAngle, 
            double crossingPointToMeanPointAlongAxis, double faceWidthFromCalculationPointToInside, 
            double innerAddendum)
        {
            // For the front crown the face-width term is subtracted because the inner end lies on
            // the crossing-point side of the mean point. The addendum term keeps the same sign as
            // in the outer crown formula.
            return crossingPointToMeanPointAlongAxis - faceWidthFromCalculationPointToInside * Math.Cos(pitchAngle) - innerAddendum * Math.Sin(pitchAngle);
        }

        /// <summary>
        /// [Высота шестерни с поправкой на конус корня] расчет (по ISO/TR-10064-3 формула 2.2.11.4.4-126).
        /// </summary>
        /// <param name="rootAndFaceAngles"> Углы корня и лицевой поверхности </param>
        /// <param name="crossingPointToCrownAlongAxisPinion"> Размер от точки выхода явл. до вершин зубьев по оси (шестерня) </param>
        /// <returns>Значение [Высота шестерни с поправкой на конус корня]</returns>
        public static double PinionWholeDepthPerpendicularToRootConeCalculationISO(
            BevelRootAndFaceAngles rootAndFaceAngles, double crossingPointToCrownAlongAxisPinion)
        {
            // формула 2.2.11.4.4-126
            return (rootAndFaceAngles.ApexBeyondCrossingPointFace_tzF.Pinion + crossingPointToCrownAlongAxisPinion) / Math.Cos(rootAndFaceAngles.FaceAngle_deltaa.Pinion) * Math.Sin(rootAndFaceAngles.AddendumAngle_thetaa.Pinion + rootAndFaceAngles.DedendumAngle_thetaf.Pinion) -
                (rootAndFaceAngles.ApexBeyondCrossingPointRoot_tzR.Pinion - rootAndFaceAngles.ApexBeyondCrossingPointFace_tzF.Pinion) * Math.Sin(rootAndFaceAngles.RootAngle_deltaf.Pinion);
        }
    }
}
