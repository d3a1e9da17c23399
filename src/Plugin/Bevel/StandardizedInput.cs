/*
 * Holds the standardized tooth-profile inputs of a bevel gearing, grouped into per-method sets
 * (Type1, Type2, GOST, DIN) plus shared angles and taper choices. After a calculation,
 * LoadIntermediate copies computed values back into the fields the user has not fixed.
 * FixIncorrectInput forces a fixed depthwise taper for ISO 23509 hypoid gearing.
 */
using TFlex.Gears.GeneralUtils;
using TFlex.Model;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Bevel
{
    public class StandardizedInput
    {
        public DoubleDefaultUnitParameter
            AddendumAngle
        { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Angle.Degree);
        public DoubleDefaultUnitParameter
            DedendumAngle
        { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Angle.Degree);
        public StandardizedInputType1 Type1 { get; set; } = new StandardizedInputType1();
        public StandardizedInputType2 Type2 { get; set; } = new StandardizedInputType2();
        public StandardizedInputGost Gost { get; set; } = new StandardizedInputGost();
        public StandardizedInputDin Din { get; set; } = new StandardizedInputDin();
        /// <summary>
        /// Угол профиля исходного контура инструмента
        /// </summary>
        public DoubleUnitParameter PressureAngle { get; set; } = new DoubleUnitParameter(20, StandardUnits.Angle.Degree);
        /// <summary>
        /// Угол профиля исходного контура инструмента для нерабочей стороны
        /// </summary>
        public DoubleDefaultUnitParameter PressureAngleCoastSide { get; set; } = new DoubleDefaultUnitParameter(20, StandardUnits.Angle.Degree);
        public DoubleParameter InfluenceFactor { get; set; } = new DoubleParameter(1);
        /// <summary>
        /// Тип исходных данных для расчета профиля зуба
        /// </summary>
        public BevelInitionalDataForToothProfileParametersType DataType { get; set; }
        public BevelDepthwiseTaper BevelDepthwiseTaper { get; set; }
        public BevelDepthwiseTaperGost BevelDepthwiseTaperGost { get; set; }

        /// <summary>
        /// Copies only the data type, both taper choices and the GOST fillet coefficient mode; the
        /// angles and the Type1, Type2 and DIN sets keep this instance's values.
        /// </summary>
        internal void Assign(StandardizedInput other)
        {
            DataType = other.DataType;
            BevelDepthwiseTaper = other.BevelDepthwiseTaper;
            BevelDepthwiseTaperGost = other.BevelDepthwiseTaperGost;
            Gost.Assign(other.Gost);
        }

        internal void LoadIntermediate(BevelGearData data)
        {
            var parameters = data.BevelStandardGeometricalParameters;

            // The fillet coefficients depend on the fillet coefficient type rather than on a
            // UseValue flag: unless the type is Manual, both are overwritten on every load.
            if (Gost.FilletRadiusCoefficientType != FilletRadiusCoefficientType.Manual)
            {
                Gost.FilletRadiusCoefficientPinion.Set(parameters.GostBasicRack.FilletRadiusCoefficient.Pinion);
                Gost.FilletRadiusCoefficientWheel.Set(parameters.GostBasicRack.FilletRadiusCoefficient.Wheel);
            }

            // The DIN wheel thickness correction is refreshed only while the user has not set it;
            // the pinion correction is never written here.
            if (!Din.ThicknessCorrectionCoefWheel.UseValue)
            {
                Din.ThicknessCorrectionCoefWheel.Set(parameters.SpecialGeneralParamDin.ThicknessCorrectionCoefWheel);
            }

            // Both angles take the wheel's computed value, not the pinion's.
            if (!AddendumAngle.UseValue)
            {
                AddendumAngle.Set(parameters.AnglesInDg.AddendumAngle.Wheel, (Variable)null);
            }

            if (!DedendumAngle.UseValue)
            {
                DedendumAngle.Set(parameters.AnglesInDg.DedendumAngle.Wheel, (Variable)null);
            }

            if (!PressureAngleCoastSide.UseValue)
            {
                PressureAngleCoastSide.Set(parameters.AnglesInDg.NominalDesignPressureAngle.CoastSide);
            }

        }

        /// <summary>
        /// Only ISO 23509 hypoid gearing is affected: its depthwise taper becomes ModifiedSlotWidth
        /// whatever was chosen, and every other standard or tooth form keeps its taper.
        /// </summary>
        internal void FixIncorrectInput(GearingInput gearingInput)
        {
            if (gearingInput.GeometryCalcInput.CalcStandard == CalcStandard.ISO23509 &&
                gearingInput.GeometryCalcInput.BevelToothFormType == BevelToothFormType.Hypoid)
            {
                if (BevelDepthwiseTaper != BevelDepthwiseTaper.ModifiedSlotWidth)
                {
                    BevelDepthwiseTaper = BevelDepthwiseTaper.ModifiedSlotWidth;
                }
            }
        }
    }
}
