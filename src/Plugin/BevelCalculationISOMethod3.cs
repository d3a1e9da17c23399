/*
 * Computes hypoid bevel pair geometry in two steps. InitionalParametersCalc gets a gear ratio and
 * first pitch angles from tooth counts and shaft angle, with the dimension factor fixed at 1.
 * ReclaculationParametersCalc takes that result plus cutter and blank data and derives mean
 * diameters, offset angles, spiral angles and mean cone distances. It ends with CheckParam, the
 * gap between a cutter-based cone distance Rm_int and the pinion mean cone distance, and with
 * pitch angles recomputed from Rm_int. Angles are in radians, and any Asin or Acos step gives NaN
 * once its argument leaves [-1, 1].
 */
using System;

namespace TFlex.Gears.Plugin
{
    class BevelCalculationISOMethod3
    {
        /// <summary>
        /// Both properties start as empty objects; the static Calc methods return new instances and
        /// never write here, so storing their results is up to the caller.
        /// </summary>
        public InitionalRecalcParameters InitionalParam { get; set; } = new InitionalRecalcParameters();
        public ReclaculationParameters ReclaculationParam { get; set; } = new ReclaculationParameters();

        internal class InitionalRecalcParameters
        {
            public double GearRatio_u { get; set; }                             //Передаточное отношение
            public BevelDoublePair PitchAngle_delta { get; set; } = new BevelDoublePair();
            public double HypoidDimensionFactor_F { get; set; }                 //Коэффициент размера F гипоидной передачи

            /// <summary>
            /// Рассчет начальных параметров
            /// </summary>
            /// <param name="teethNumber">Числа зубьев, nums</param>
            /// <param name="shaftAngle">Межосевой угол, rad</param>
            public static InitionalRecalcParameters InitionalParametersCalc(BevelDoublePair teethNumber, double shaftAngle)
            {
                InitionalRecalcParameters initionalParam = new InitionalRecalcParameters();
                initionalParam.GearRatio_u = teethNumber.Wheel / teethNumber.Pinion;
                // With F pinned at 1, the next line reduces to tan δ2 = sin Σ / (1/u + cos Σ), the
                // plain bevel pitch angle.
                initionalParam.HypoidDimensionFactor_F = 1;
                // Example: z1 = 10, z2 = 40, Σ = π/2 give u = 4, δ2 = atan 4 ≈ 1.3258 rad and δ1 ≈
                // 0.2450 rad.
                initionalParam.PitchAngle_delta.Wheel = Math.Atan(Math.Sin(shaftAngle) / (initionalParam.HypoidDimensionFactor_F / initionalParam.GearRatio_u + Math.Cos(shaftAngle)));
                initionalParam.PitchAngle_delta.Pinion = shaftAngle - initionalParam.PitchAngle_delta.Wheel;
                return initionalParam;
            }
        }

        internal class ReclaculationParameters
        {
            public BevelDoublePair MeanPitchDiameter_dm { get; set; } = new BevelDoublePair();
            public double OffsetAngleInAxialPlanePinion_zetam { get; set; }         //Угол смещения шестерни в осевой плоскости.
            public double PitchAnglePinion_delta1 { get; set; }                     //Угол конуса передачи шестерни, рад.
            public double OffsetAngleInPitchPlanePinion_zetamp { get; set; }        //Угол смещения шестерни в делительной плоскости.
            public double MeanNormalModule_mmn { get; set; }                        //Средний нормальный модуль.
            public double MeanSpiralAnglePinion_betam1 { get; set; }                //Угол наклона шестерни, рад.
            public double HypoidDimensionFactor_F { get; set; }                     //Коэффициент размера F гипоидной передачи
            public double LeadAngleCutter_nu { get; set; }                          //Угол продольной кривизны нарезаемой зубьями винтовой поверхности
            public double AuxiliaryAngle_thetam { get; set; }                       //Вспомогательный угол
            public BevelDoublePair MeanConeDistance_Rm { get; set; } = new BevelDoublePair();
            public IntermediateVariables IntermediateVariables_A { get; set; } = new IntermediateVariables();
            public double CheckParam { get; set; }
            public BevelDoublePair PitchAngle_delta { get; set; } = new BevelDoublePair();

            public static ReclaculationParameters ReclaculationParametersCalc(InitionalRecalcParameters init, BevelDoublePair teethNumber, double shaftAngle, 
                double meanSpiraleAngleWheel_betam2, double faceWidthWheel_b2, double outerPitchDiameter_de2, double hypoidOffset_a, 
                double numberOfBladeGroups_z0, double cutterRadius_rc0)
            {
                // The wheel mean diameter below is the outer diameter minus b2·sin δ2: de2 = 200,
                // b2 = 30 and sin(atan 4) ≈ 0.970 give about 170.9.
                ReclaculationParameters reclaculationParam = new ReclaculationParameters();

                //Расчет по формулам из табл 1 ISO 10300-3-2001
                //0 - исходные
                reclaculationParam.MeanPitchDiameter_dm.Wheel = outerPitchDiameter_de2 - faceWidthWheel_b2 * Math.Sin(init.PitchAngle_delta.Wheel);

                // Uses init.HypoidDimensionFactor_F (1 from the first step), not the F recomputed
                // further down. With zero offset the argument is 0, so zetam, zetamp and thetam
                // all come out 0.
                reclaculationParam.OffsetAngleInAxialPlanePinion_zetam = 
                    Math.Asin(2 * hypoidOffset_a / (reclaculationParam.MeanPitchDiameter_dm.Wheel * (1 + init.HypoidDimensionFactor_F * Math.Cos(init.PitchAngle_delta.Wheel) / 
                    (init.GearRatio_u * Math.Cos(init.PitchAngle_delta.Pinion)))));

                // For Σ = π/2 and zetam = 0 this is asin(cos δ2) = π/2 − δ2, the same pinion angle
                // the first step produced.
                reclaculationParam.PitchAnglePinion_delta1 = Math.Asin(Math.Cos(reclaculationParam.OffsetAngleInAxialPlanePinion_zetam) * Math.Sin(shaftAngle) * 
                    Math.Cos(init.PitchAngle_delta.Wheel) - Math.Cos(shaftAngle) * Math.Sin(init.PitchAngle_delta.Wheel));

                reclaculationParam.OffsetAngleInPitchPlanePinion_zetamp = 
                    Math.Asin(Math.Sin(reclaculationParam.OffsetAngleInAxialPlanePinion_zetam) * Math.Sin(shaftAngle) / Math.Cos(reclaculationParam.PitchAnglePinion_delta1));

                // Normal module from the wheel: cos β2 times dm2 per wheel tooth.
                reclaculationParam.MeanNormalModule_mmn = Math.Cos(meanSpiraleAngleWheel_betam2) * reclaculationParam.MeanPitchDiameter_dm.Wheel / teethNumber.Wheel;

                reclaculationParam.MeanSpiralAnglePinion_betam1 = meanSpiraleAngleWheel_betam2 + reclaculationParam.OffsetAngleInPitchPlanePinion_zetamp;

                // The pinion spiral angle exceeds β2 by zetamp, so F > 1 when the offset tilts the
                // pinion; with zero offset F = 1 and dm1 = dm2 / u.
                reclaculationParam.HypoidDimensionFactor_F = Math.Cos(meanSpiraleAngleWheel_betam2) / Math.Cos(reclaculationParam.MeanSpiralAnglePinion_betam1);

                reclaculationParam.MeanPitchDiameter_dm.Pinion = reclaculationParam.MeanPitchDiameter_dm.Wheel * reclaculationParam.HypoidDimensionFactor_F / init.GearRatio_u;

                //Расчет конструктивный
                //1 - итерация


                reclaculationParam.MeanConeDistance_Rm.Pinion = 0.5 * reclaculationParam.MeanPitchDiameter_dm.Pinion / Math.Sin(reclaculationParam.PitchAnglePinion_delta1);

                reclaculationParam.MeanConeDistance_Rm.Wheel = 0.5 * reclaculationParam.MeanPitchDiameter_dm.Wheel / Math.Sin(init.PitchAngle_delta.Wheel);

                // NaN when half of z0·mmn exceeds the cutter radius.
                reclaculationParam.LeadAngleCutter_nu = Math.Asin(0.5 * numberOfBladeGroups_z0 * reclaculationParam.MeanNormalModule_mmn / cutterRadius_rc0);

                reclaculationParam.AuxiliaryAngle_thetam = Math.Atan(Math.Sin(init.PitchAngle_delta.Wheel) * Math.Tan(reclaculationParam.OffsetAngleInAxialPlanePinion_zetam));

                // A3 to A7 are the factors of the Rm_int quotient below; each one only reads
                // values set above, so their order among themselves does not matter.
                reclaculationParam.IntermediateVariables_A.A3 = cutterRadius_rc0 * Math.Pow(Math.Cos(meanSpiraleAngleWheel_betam2 - reclaculationParam.LeadAngleCutter_nu), 2);

                reclaculationParam.IntermediateVariables_A.A4 = reclaculationParam.MeanConeDistance_Rm.Wheel * Math.Cos(meanSpiraleAngleWheel_betam2 + reclaculationParam.AuxiliaryAngle_thetam) *
                    Math.Cos(meanSpiraleAngleWheel_betam2);

                reclaculationParam.IntermediateVariables_A.A5 = Math.Sin(reclaculationParam.OffsetAngleInPitchPlanePinion_zetamp) * Math.Cos(reclaculationParam.AuxiliaryAngle_thetam)
                    * Math.Cos(reclaculationParam.LeadAngleCutter_nu);

                reclaculationParam.IntermediateVariables_A.A6 = reclaculationParam.MeanConeDistance_Rm.Wheel * Math.Cos(meanSpiraleAngleWheel_betam2) + cutterRadius_rc0 *
                    Math.Sin(reclaculationParam.LeadAngleCutter_nu);

                reclaculationParam.IntermediateVariables_A.A7 = Math.Cos(reclaculationParam.MeanSpiralAnglePinion_betam1) * Math.Cos(meanSpiraleAngleWheel_betam2 + reclaculationParam.AuxiliaryAngle_thetam) -
                    Math.Sin(meanSpiraleAngleWheel_betam2 + reclaculationParam.AuxiliaryAngle_thetam - reclaculationParam.LeadAngleCutter_nu) * Math.Sin(reclaculationParam.OffsetAngleInPitchPlanePinion_zetamp) /
                    Math.Cos(meanSpiraleAngleWheel_betam2 - reclaculationParam.LeadAngleCutter_nu);

                // With zero offset A5 = 0, A4 = Rm2·cos²β2 and A7 = cos²β2, so Rm_int collapses to
                // the wheel mean cone distance Rm2.
                reclaculationParam.IntermediateVariables_A.Rm_int = reclaculationParam.IntermediateVariables_A.A3 * reclaculationParam.IntermediateVariables_A.A4 /
                    (reclaculationParam.IntermediateVariables_A.A5 * reclaculationParam.IntermediateVariables_A.A6 + reclaculationParam.IntermediateVariables_A.A3 *
                    reclaculationParam.IntermediateVariables_A.A7);

                // Zero when the cutter-based distance matches the pinion mean cone distance; the
                // sign shows which one is larger. In the 10/40, Σ = π/2, zero-offset case Rm1 =
                // 0.5·(dm2/4)/(1/√17) = dm2·√17/8 = Rm2, so CheckParam is 0.
                reclaculationParam.CheckParam = reclaculationParam.IntermediateVariables_A.Rm_int - reclaculationParam.MeanConeDistance_Rm.Pinion;

                /* Исправление начальных данных */
                reclaculationParam.PitchAngle_delta.Pinion = Math.Asin(0.5 * reclaculationParam.MeanPitchDiameter_dm.Pinion / reclaculationParam.IntermediateVariables_A.Rm_int);

                // The pinion angle above comes from Rm_int rather than Rm1, and the wheel angle
                // follows from it. In the zero-offset example δ1 stays asin(1/√17) and δ2 =
                // acos(sin δ1) = π/2 − δ1, so the angles are unchanged. The denominator is zero
                // when Σ = π/2 and zetam = ±π/2.
                reclaculationParam.PitchAngle_delta.Wheel = Math.Acos((Math.Sin(reclaculationParam.PitchAngle_delta.Pinion) * Math.Cos(reclaculationParam.OffsetAngleInAxialPlanePinion_zetam) *
                    Math.Sin(shaftAngle) + Math.Cos(reclaculationParam.PitchAngle_delta.Pinion) * Math.Cos(reclaculationParam.OffsetAngleInPitchPlanePinion_zetamp) * Math.Cos(shaftAngle))
                    / (1 - Math.Pow(Math.Sin(shaftAngle), 2) * Math.Pow(Math.Sin(reclaculationParam.OffsetAngleInAxialPlanePinion_zetam), 2)));

                // init is only read; the corrected angles live in this object's PitchAngle_delta,
                // separate from init.PitchAngle_delta.
                return reclaculationParam;
            }

            /// <summary>
            /// Holds only the values from the latest call; Rm_int is the single one read again, by
            /// CheckParam and the corrected pinion angle.
            /// </summary>
            internal class IntermediateVariables
            {
                public double A3 {  get; set; }
                public double A4 {  get; set; }
                public double A5 {  get; set; }
                public double A6 {  get; set; }
                public double A7 {  get; set; }
                public double Rm_int { get; set; }
            }
        }
    }
}
