using System;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Holds the geometry for one pass of the ISO 10300-3 table 1 and table 2 iteration. The three
    /// nested parameter sets are filled by their own static Calc methods and carried between passes
    /// by the caller.
    /// </summary>
    class BevelCalculationISOMethod2
    {
        /// <summary>
        /// Starting values from table 1. They depend only on the input data, so they do not change
        /// between iterations.
        /// </summary>
        public InitionalParameters InitionalParam { get; set; } = new InitionalParameters();
        /// <summary>
        /// Values handed from the starting step (or the previous pass) into the next recalculation.
        /// ImprovedPitchAngleWheel_delta2_imp is read here only on iterations after the first.
        /// </summary>
        public InitReclacParameters InitReclacParam { get; set; } = new InitReclacParameters();
        /// <summary>
        /// Result of the latest recalculation pass. StopParameter and CheckSignParameter decide
        /// whether to stop and which way to step.
        /// </summary>
        public ReclaculationParameters ReclaculationParam { get; set; } = new ReclaculationParameters();

        /// <summary>
        /// Table 1 values. All angles are in radians and lengths in the units of the wheel
        /// diameter.
        /// </summary>
        internal class InitionalParameters
        {
            public double LeadAngleOfCutter_nu { get; set; }                //Угол продольной кривизны нарезаемой зубьями винтовой поверхности, абсолютная величина, рад.
            public double FirstAuxiliaryAngle_lamda { get; set; }           //Первый вспомогательный угол, рад.
            public double GearRatio_u { get; set; }                         //Передаточное отношение
            public double FirstApproxPitchAnglePinion_delta1_app { get; set; }  //первое прибл. углы делит. сям шестерни, рад.
            public double FirstApproxPitchAngleWheel_delta2_app { get; set; }   //первое прибл. углы делит. сям колеса, рад.
            public double FirstApproxOffsetAngleInAxialPlanePinion_zetam_app { get; set; }  //Первый приближённый угол смещения шестерни в осевой плоскости, рад.
            public double ApproxHypoidDimensionFactor_F_app { get; set; }           //приближённый коэффициент размера гипоидной передачи колеса
            public double ApproxMeanPitchDiameterPinion_dm1_app { get; set; }       //приближённый средний диаметр делительного конуса шестерни, мм.
            public double IntermediateAngle_phi2 { get; set; }              //промежут. угол, рад.
            public double ApproxMeanRadiusOfCrown_Rm_app { get; set; }      //приближённый средний радиус образующей делительного конуса шестерни, мм.
            public double SecondAuxiliaryAngle_eta1 { get; set; }           //Второй вспомогательный угол, рад
            public double IntermediateAngle_phi3 { get; set; }              //промежут. угол, рад.
            public double SecondApproxPitchAnglePinion_delta_DuobleDash1 { get; set; }  //второй приближённый угол делительного конуса шестерни, рад.
            public double ApproxPitchAngleWheel_delta_DoubleDash2 { get; set; }     //приближённый угол делительного конуса колеса, рад.

            /// <summary>
            /// Computes table 1 once. Each step uses earlier results, so the statements must keep
            /// this order. Math.Asin gives NaN when its argument leaves [-1, 1], for example when
            /// z0·dm2·cos(betam2) exceeds 2·z2·rc0 or when the offset is too large for the wheel
            /// diameter. Such a NaN spreads into every later value.
            /// </summary>
            public static InitionalParameters InitionalParametersCalc
                (BevelDoublePair conicTeethNumber_z, double gearRatio_u, double shaftAngle_summ, double hypoidOffset_a, 
                double meanPitchDiameterWheel_dm2, double spiralAngleWheel_betam2, double numberOfBladeGroups_z0,
                double cutterRadius_rc0)
            {
                InitionalParameters initionalParam = new InitionalParameters();

                //Формулы взяты из стандарта ISO_10300-3-2001 таблица 1 пункт номер 6; 8; 10; 11; 12; 13; 15; 16; 17; 20; 21.
                initionalParam.LeadAngleOfCutter_nu = Math.Asin(numberOfBladeGroups_z0 * meanPitchDiameterWheel_dm2 * Math.Cos(spiralAngleWheel_betam2) / (2 * conicTeethNumber_z.Wheel * cutterRadius_rc0));
                                
                // lamda is measured from the spiral angle. With betam2 = 35° and nu = 5°, lamda =
                // 90° − 35° + 5° = 60°.
                initionalParam.FirstAuxiliaryAngle_lamda =  Math.PI/2 - spiralAngleWheel_betam2 + initionalParam.LeadAngleOfCutter_nu;

                initionalParam.GearRatio_u = gearRatio_u;

                // This is the plain bevel pitch angle with the offset ignored. With a shaft angle
                // of 90° and u = 3, delta1 = atan(1/3) ≈ 18.43°, and delta2 = 90° − 18.43° =
                // 71.57°.
                initionalParam.FirstApproxPitchAnglePinion_delta1_app = Math.Atan(Math.Sin(shaftAngle_summ) / (initionalParam.GearRatio_u + Math.Cos(shaftAngle_summ)));

                initionalParam.FirstApproxPitchAngleWheel_delta2_app = shaftAngle_summ - initionalParam.FirstApproxPitchAnglePinion_delta1_app;

                // Divides 2a/dm2 by (1 + cos delta2 / (u·cos delta1)). With a = 0 the result is 0,
                // and the hypoid case reduces to a spiral bevel pair.
                initionalParam.FirstApproxOffsetAngleInAxialPlanePinion_zetam_app = 
                    Math.Asin(2 * hypoidOffset_a / meanPitchDiameterWheel_dm2 / (1 + Math.Cos(initionalParam.FirstApproxPitchAngleWheel_delta2_app) / 
                    (initionalParam.GearRatio_u * Math.Cos(initionalParam.FirstApproxPitchAnglePinion_delta1_app))));

                // F = cos betam2 / cos(betam2 + zetam). It equals 1 when zetam is 0 and grows as
                // the offset angle grows.
                initionalParam.ApproxHypoidDimensionFactor_F_app = Math.Cos(spiralAngleWheel_betam2) / Math.Cos(spiralAngleWheel_betam2 + initionalParam.FirstApproxOffsetAngleInAxialPlanePinion_zetam_app);

                // The pinion diameter grows by F over the plain ratio. With dm2 = 150, u = 3 and F
                // = 1.1, dm1 ≈ 55.
                initionalParam.ApproxMeanPitchDiameterPinion_dm1_app = initionalParam.ApproxHypoidDimensionFactor_F_app * meanPitchDiameterWheel_dm2 / initionalParam.GearRatio_u;

                // phi2 must be computed before Rm_app, because Rm_app divides by sin(phi2).
                initionalParam.IntermediateAngle_phi2 = IntermediateAngle_phi2_Calc(shaftAngle_summ, gearRatio_u, initionalParam.FirstApproxOffsetAngleInAxialPlanePinion_zetam_app,
                    initionalParam.FirstApproxPitchAngleWheel_delta2_app, initionalParam.ApproxHypoidDimensionFactor_F_app);

                initionalParam.ApproxMeanRadiusOfCrown_Rm_app = ApproxMeanRadiusOfCrown_Rm_app_Calc(meanPitchDiameterWheel_dm2, initionalParam.IntermediateAngle_phi2);

                initionalParam.SecondAuxiliaryAngle_eta1 = SecondAuxiliaryAngle_eta1_Calc(spiralAngleWheel_betam2, cutterRadius_rc0, initionalParam.LeadAngleOfCutter_nu, initionalParam.ApproxMeanRadiusOfCrown_Rm_app);

                // phi3 divides by sin(phi2), so phi2 must not be zero.
                initionalParam.IntermediateAngle_phi3 = Math.Atan(Math.Tan(spiralAngleWheel_betam2 + initionalParam.SecondAuxiliaryAngle_eta1) / Math.Sin(initionalParam.IntermediateAngle_phi2));

                // This is the second approximation of the pinion pitch angle, corrected for the
                // offset a through the phi3 + zetam term. With a = 0 that term drops out.
                initionalParam.SecondApproxPitchAnglePinion_delta_DuobleDash1 =
                    Math.Atan(initionalParam.ApproxMeanPitchDiameterPinion_dm1_app * Math.Sin(shaftAngle_summ) /
                    (meanPitchDiameterWheel_dm2 * Math.Cos(initionalParam.FirstApproxOffsetAngleInAxialPlanePinion_zetam_app) + initionalParam.ApproxMeanPitchDiameterPinion_dm1_app *
                    Math.Cos(shaftAngle_summ) - 2 * hypoidOffset_a / Math.Tan(initionalParam.IntermediateAngle_phi3 + initionalParam.FirstApproxOffsetAngleInAxialPlanePinion_zetam_app)));

                // The wheel angle is the complement of the pinion angle to the shaft angle, so the
                // two always add up to shaftAngle_summ.
                initionalParam.ApproxPitchAngleWheel_delta_DoubleDash2 = shaftAngle_summ - initionalParam.SecondApproxPitchAnglePinion_delta_DuobleDash1;
                
                return initionalParam;
            }

            /// <summary>
            /// Table 1 item 9. When F = 1 and the offset angle is 0, this gives atan(tan delta2),
            /// which is just delta2.
            /// </summary>
            public static double IntermediateAngle_phi2_Calc(double shaftAngle_summ, double gearRatio_u, double firstApproxOffsetAngleInAxialPlanePinion_zetam_app, double firstApproxPitchAngleWheel_delta2_app,
                double approxHypoidDimensionFactor_F_app)
            {
                //Формула из стандрата ISO_10300-3-2001 таблица 1 пункт номер 9.
                return
                    Math.Atan(gearRatio_u * Math.Cos(firstApproxOffsetAngleInAxialPlanePinion_zetam_app) / 
                    (gearRatio_u/Math.Tan(firstApproxPitchAngleWheel_delta2_app) + (approxHypoidDimensionFactor_F_app - 1) * Math.Sin(shaftAngle_summ)));
            }

            /// <summary>
            /// This is half the wheel diameter over sin(phi2). For example, 150 / (2·sin 60°) ≈
            /// 86.6.
            /// </summary>
            public static double ApproxMeanRadiusOfCrown_Rm_app_Calc (double meanPitchDiameterWheel_dm2, double intermediateAngle_phi2)
            {
                //Формула из стандрата ISO_10300-3-2001 таблица 1 пункт номер 14.
                return meanPitchDiameterWheel_dm2 / (2 * Math.Sin(intermediateAngle_phi2));
            }

            /// <summary>
            /// The numerator and denominator come from the cutter radius and Rm_app, projected by
            /// nu and betam2. The angle is used in phi3 and again in table 2 item 8.
            /// </summary>
            public static double SecondAuxiliaryAngle_eta1_Calc(double spiralAngleWheel_betam2, double cutterRadius_rc0, double leadAngleOfCutter_nu, double approxMeanRadiusOfCrown_Rm_app)
            {
                //Формула из стандрата ISO_10300-3-2001 таблица 1 пункт номер 18.
                return Math.Atan((cutterRadius_rc0 * Math.Cos(leadAngleOfCutter_nu) - approxMeanRadiusOfCrown_Rm_app * Math.Sin(spiralAngleWheel_betam2)) /
                    (cutterRadius_rc0 * Math.Sin(leadAngleOfCutter_nu) + approxMeanRadiusOfCrown_Rm_app * Math.Cos(spiralAngleWheel_betam2)));
            }
        }

        /// <summary>
        /// Carries values between iterations. The caller fills it from table 1 at first and from
        /// the previous pass afterwards.
        /// </summary>
        internal class InitReclacParameters
        {
            public double FirstApproxOffsetAngleInAxialPlanePinion_zetam_app { get; set; }      //Первый приближённый угол смещения шестерни в осевой плоскости, рад.
            public double ApproxPitchAngleWheel_delta_DoubleDash2 { get; set; }                 //приближённый угол делительного конуса колеса, рад.
            public double ApproxMeanPitchDiameterPinion_dm1_app { get; set; }                   //приближённый средний диаметр делительного конуса шестерни, мм.
            public double ApproxHypoidDimensionFactor_F_app { get; set; }                       //приближённый коэффициент размера гипоидной передачи колеса
            public double ImprovedPitchAngleWheel_delta2_imp { get; set; }                      //исправленный угол делительного конуса колеса,
        }

        /// <summary>
        /// Results of one table 2 pass, evaluated for a given trial wheel pitch angle.
        /// </summary>
        internal class ReclaculationParameters
        {
            public double ImprovedPitchAngleWheel_delta2_imp { get; set; }                      //исправленный угол делительного конуса колеса, рад.
            public double AuxiliaryAngle_etap { get; set; }                                     //вспомогательный угол, рад.
            public double ApproxOffsetAngleWheel_eta_app { get; set; }                          //Угол aппрокс.смещения колеса в осевой плоскости, рад.
            public double ImprovedOffsetAngleInAxialPlanePinion_zetam_imp { get; set; }         //исправленный угол смещения шестерни в осевой плоскости, рад.
            public double ImprovedOffsetAngleInPitchPlanePinion_zetamp_imp { get; set; }        //исправленный угол смещения шестерни в делит. пл, рад.
            public double HypoidDimensionFactor_F {  get; set; }                                //Коэффициент размера F гипоидной передачи
            public double MeanPitchDiameterPinion_dm1_calc1 { get; set; }                       //Средний делительный диаметр шестерни, вычисленный 1, мм
            public BevelDoublePair PitchAngle_delta { get; set; } = new BevelDoublePair();      //исправленный угол делительного конуса, рад.
            public BevelDoublePair MeanConeDistance_Rm { get; set; } = new BevelDoublePair();
            public double IntermediateAngle_phi4 { get; set; }                                  //промежут. угол, рад.
            public double ImprovedPitchAnglePinion_deltaDoubleDash1_imp { get; set; }           //исправленный угол делительного конуса шестерни, рад.
            public double ImprovedPitchAngleWheel_deltaDoubleDash2_imp { get; set; }            //исправленный угол делительного конуса колеса, рад.
            public double IntermediateAngle_phi5 { get; set; }                                  //промежут. угол, рад.
            public double ImprovedAuxiliaryAngle_etap_imp { get; set; }                         //исправленный вспомогательный угол
            public double OffsetAngleInAxialPlaneWheel_eta { get; set; }                        //Угол смещения колеса в осевой плоскости.
            public double OffsetAngleInAxialPlanePinion_zetam { get; set; }                     //Угол смещения шестерни в осевой плоскости.
            public double OffsetAngleInPitchPlanePinion_zetamp { get; set; }                    //Угол смещения шестерни в делительной плоскости.
            public double SpiralAnglePinion_betam1 { get; set; }                                //Угол наклона шестерни, рад.
            public double MeanPitchDiameterPinion_dm1_calc2 { get; set; }                       //Средний делительный диаметр шестерни, вычисленный 2, мм
            public double AuxiliaryAngle_xi { get; set; }                                       //Вспомогательный угол.
            public double CrownToCutterCentreDistance_roP0 { get; set; }                        //расстояние образующей колеса до центра резца
            public double IntermediateAngle_phi6 { get; set; }                                  //промежут. угол, рад.
            public double ComplementaryAngle_phi_comp { get; set; }                             //дополнительный угол, рад.
            public double CheckingVariable_Rm_check { get; set; }                               //Проверочный параметр
            public double StopParameter { get; set; }                                           //Прерыватель расчета
            public double CheckSignParameter { get; set; }                                      //Определение знака проверочного параметра

            /// <summary>
            /// Runs one table 2 pass. On iteration 0 the trial wheel angle comes from the table 1
            /// approximation. On later iterations it is the previous improved angle plus increment,
            /// and the sign and size of the step are left to the caller. The steps depend on one
            /// another, so their order must be kept.
            /// </summary>
            public static ReclaculationParameters ReclaculationParametersCalc
                (double shaftAngle_summ, double hypoidOffset_a, double meanPitchDiameterWheel_dm2, double spiralAngleWheel_betam2,
                double cutterRadius_rc0, InitionalParameters init, InitReclacParameters initReclacParam, double increment, int numberIterration)
            {
                ReclaculationParameters reclaculationParam = new ReclaculationParameters();

                // Only the first pass derives the trial angle. Later passes move it by a fixed
                // increment, so a zero increment repeats the same result.
                if (numberIterration == 0)
                {
                    reclaculationParam.ImprovedPitchAngleWheel_delta2_imp =
                        Math.Atan(Math.Tan(initReclacParam.ApproxPitchAngleWheel_delta_DoubleDash2) * Math.Cos(initReclacParam.FirstApproxOffsetAngleInAxialPlanePinion_zetam_app));
                }
                else
                {
                    // This reads the value stored in initReclacParam, not the result of this pass,
                    // so the caller must copy it back before each call.
                    reclaculationParam.ImprovedPitchAngleWheel_delta2_imp = initReclacParam.ImprovedPitchAngleWheel_delta2_imp + increment;
                }

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 6.
                reclaculationParam.AuxiliaryAngle_etap =
                    Math.Atan(Math.Sin(initReclacParam.FirstApproxOffsetAngleInAxialPlanePinion_zetam_app) * Math.Cos(reclaculationParam.ImprovedPitchAngleWheel_delta2_imp) /
                    Math.Cos(shaftAngle_summ - reclaculationParam.ImprovedPitchAngleWheel_delta2_imp));

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 8.
                reclaculationParam.ApproxOffsetAngleWheel_eta_app = 
                    Math.Atan(2 * hypoidOffset_a / (meanPitchDiameterWheel_dm2 * Math.Tan(reclaculationParam.ImprovedPitchAngleWheel_delta2_imp) + 
                    initReclacParam.ApproxMeanPitchDiameterPinion_dm1_app * Math.Cos(reclaculationParam.AuxiliaryAngle_etap) *
                    Math.Sin(spiralAngleWheel_betam2 + init.SecondAuxiliaryAngle_eta1) / Math.Cos(shaftAngle_summ - reclaculationParam.ImprovedPitchAngleWheel_delta2_imp)));

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 10.
                reclaculationParam.ImprovedOffsetAngleInAxialPlanePinion_zetam_imp =
                    Math.Asin(2 * hypoidOffset_a / meanPitchDiameterWheel_dm2 - initReclacParam.ApproxHypoidDimensionFactor_F_app * Math.Tan(reclaculationParam.ApproxOffsetAngleWheel_eta_app) *
                    Math.Sin(reclaculationParam.ImprovedPitchAngleWheel_delta2_imp) * Math.Cos(reclaculationParam.AuxiliaryAngle_etap) /
                    (init.GearRatio_u * Math.Cos(shaftAngle_summ - reclaculationParam.ImprovedPitchAngleWheel_delta2_imp)));

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 12.
                reclaculationParam.ImprovedOffsetAngleInPitchPlanePinion_zetamp_imp = 
                    Math.Atan(Math.Tan(reclaculationParam.ImprovedOffsetAngleInAxialPlanePinion_zetam_imp) * Math.Sin(shaftAngle_summ) 
                    / Math.Cos(shaftAngle_summ - reclaculationParam.ImprovedPitchAngleWheel_delta2_imp));

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 30.
                reclaculationParam.HypoidDimensionFactor_F = Math.Cos(spiralAngleWheel_betam2) / Math.Cos(spiralAngleWheel_betam2 +
                    reclaculationParam.ImprovedOffsetAngleInPitchPlanePinion_zetamp_imp);

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 31.
                reclaculationParam.MeanPitchDiameterPinion_dm1_calc1 = reclaculationParam.HypoidDimensionFactor_F * meanPitchDiameterWheel_dm2 / init.GearRatio_u;

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 40.
                reclaculationParam.IntermediateAngle_phi4 = 
                    Math.Atan(Math.Sin(init.FirstAuxiliaryAngle_lamda) * Math.Sin(shaftAngle_summ) / 
                    (0.5 * meanPitchDiameterWheel_dm2 / cutterRadius_rc0 - Math.Cos(init.FirstAuxiliaryAngle_lamda) * Math.Sin(reclaculationParam.ImprovedPitchAngleWheel_delta2_imp)));

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 41.
                reclaculationParam.ImprovedPitchAnglePinion_deltaDoubleDash1_imp = 
                    Math.Atan(reclaculationParam.MeanPitchDiameterPinion_dm1_calc1 * Math.Sin(shaftAngle_summ) /
                    (meanPitchDiameterWheel_dm2 * Math.Cos(reclaculationParam.ImprovedOffsetAngleInAxialPlanePinion_zetam_imp) + reclaculationParam.MeanPitchDiameterPinion_dm1_calc1 * Math.Cos(shaftAngle_summ) *
                    Math.Cos(reclaculationParam.AuxiliaryAngle_etap) - 2 * hypoidOffset_a / Math.Tan(reclaculationParam.IntermediateAngle_phi4 + reclaculationParam.ImprovedOffsetAngleInAxialPlanePinion_zetam_imp)));

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 42.
                reclaculationParam.ImprovedPitchAngleWheel_deltaDoubleDash2_imp = shaftAngle_summ - reclaculationParam.ImprovedPitchAnglePinion_deltaDoubleDash1_imp;

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 43.
                reclaculationParam.PitchAngle_delta.Wheel = Math.Atan(Math.Tan(reclaculationParam.ImprovedPitchAngleWheel_deltaDoubleDash2_imp) * Math.Cos(reclaculationParam.ImprovedOffsetAngleInPitchPlanePinion_zetamp_imp));

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 46.
                reclaculationParam.IntermediateAngle_phi5 = Math.Atan(Math.Tan(reclaculationParam.PitchAngle_delta.Wheel) / Math.Cos(reclaculationParam.ImprovedOffsetAngleInAxialPlanePinion_zetam_imp));

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 47.
                reclaculationParam.ImprovedAuxiliaryAngle_etap_imp = Math.Atan(Math.Tan(reclaculationParam.ApproxOffsetAngleWheel_eta_app) * Math.Sin(reclaculationParam.IntermediateAngle_phi5) / 
                    Math.Cos(shaftAngle_summ - reclaculationParam.IntermediateAngle_phi5));

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 50.
                reclaculationParam.OffsetAngleInAxialPlaneWheel_eta = Math.Atan(2 * hypoidOffset_a / (meanPitchDiameterWheel_dm2 * Math.Tan(reclaculationParam.PitchAngle_delta.Wheel) + 
                    reclaculationParam.MeanPitchDiameterPinion_dm1_calc1 * Math.Cos(reclaculationParam.ImprovedAuxiliaryAngle_etap_imp) * Math.Sin(reclaculationParam.IntermediateAngle_phi5) / 
                    Math.Cos(shaftAngle_summ - reclaculationParam.IntermediateAngle_phi5)));

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 53.
                reclaculationParam.OffsetAngleInAxialPlanePinion_zetam = Math.Asin(Math.Tan(reclaculationParam.PitchAngle_delta.Wheel) * Math.Tan(reclaculationParam.OffsetAngleInAxialPlaneWheel_eta));

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 55.
                reclaculationParam.OffsetAngleInPitchPlanePinion_zetamp = 
                    Math.Atan(Math.Tan(reclaculationParam.OffsetAngleInAxialPlanePinion_zetam) * Math.Sin(shaftAngle_summ)/
                    Math.Cos(shaftAngle_summ - reclaculationParam.PitchAngle_delta.Wheel));

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 57.
                reclaculationParam.SpiralAnglePinion_betam1 = spiralAngleWheel_betam2 + reclaculationParam.OffsetAngleInPitchPlanePinion_zetamp;

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 61.
                reclaculationParam.MeanPitchDiameterPinion_dm1_calc2 = meanPitchDiameterWheel_dm2 * Math.Cos(spiralAngleWheel_betam2) / (init.GearRatio_u * Math.Cos(reclaculationParam.SpiralAnglePinion_betam1));

                // This is an exact floating comparison. A 90° shaft angle passed as Math.PI/2
                // takes this branch, which avoids tan(π/2) in item 62.1. Any other representation
                // of 90° falls through to the general formula.
                if (shaftAngle_summ == Math.PI/2)
                {
                    // With a 90° shaft angle, xi is 90° − delta2.
                    reclaculationParam.AuxiliaryAngle_xi = Math.PI / 2 - reclaculationParam.PitchAngle_delta.Wheel;
                }
                else
                {
                    //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 62.1.
                    reclaculationParam.AuxiliaryAngle_xi = Math.Atan(Math.Tan(shaftAngle_summ) * Math.Cos(reclaculationParam.OffsetAngleInAxialPlanePinion_zetam)) -
                        reclaculationParam.PitchAngle_delta.Wheel;
                }

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 62.2.
                reclaculationParam.PitchAngle_delta.Pinion = Math.Atan(Math.Tan(reclaculationParam.AuxiliaryAngle_xi) * Math.Cos(reclaculationParam.OffsetAngleInPitchPlanePinion_zetamp));

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 63.1.
                reclaculationParam.MeanConeDistance_Rm.Pinion = 0.5 * reclaculationParam.MeanPitchDiameterPinion_dm1_calc2 / Math.Sin(reclaculationParam.PitchAngle_delta.Pinion);

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 63.2.
                reclaculationParam.MeanConeDistance_Rm.Wheel = 0.5 * meanPitchDiameterWheel_dm2 / Math.Sin(reclaculationParam.PitchAngle_delta.Wheel);

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 64.
                reclaculationParam.CrownToCutterCentreDistance_roP0 = Math.Sqrt(Math.Pow(cutterRadius_rc0, 2) + Math.Pow(reclaculationParam.MeanConeDistance_Rm.Wheel, 2) -
                    2 * cutterRadius_rc0 * reclaculationParam.MeanConeDistance_Rm.Wheel * Math.Cos(init.FirstAuxiliaryAngle_lamda));

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 65.
                reclaculationParam.IntermediateAngle_phi6 = Math.Asin(cutterRadius_rc0 * Math.Sin(init.FirstAuxiliaryAngle_lamda)/
                    reclaculationParam.CrownToCutterCentreDistance_roP0);

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 66.
                reclaculationParam.ComplementaryAngle_phi_comp = Math.PI - reclaculationParam.OffsetAngleInPitchPlanePinion_zetamp - reclaculationParam.IntermediateAngle_phi6;

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 67.
                reclaculationParam.CheckingVariable_Rm_check = reclaculationParam.MeanConeDistance_Rm.Wheel * Math.Sin(reclaculationParam.IntermediateAngle_phi6) / Math.Sin(reclaculationParam.ComplementaryAngle_phi_comp);

                //Формула взята из стандрата ISO_10300-3-2001 таблица 2 пункт номер 68.
                reclaculationParam.StopParameter = Math.Abs(reclaculationParam.MeanConeDistance_Rm.Pinion / reclaculationParam.CheckingVariable_Rm_check - 1);

                // The signed difference tells the caller on which side of the check value Rm1
                // lies, which sets the direction of the next increment. StopParameter carries only
                // the relative size of the mismatch.
                reclaculationParam.CheckSignParameter = reclaculationParam.MeanConeDistance_Rm.Pinion - reclaculationParam.CheckingVariable_Rm_check;

                return reclaculationParam;
            }
        }
    }
}
