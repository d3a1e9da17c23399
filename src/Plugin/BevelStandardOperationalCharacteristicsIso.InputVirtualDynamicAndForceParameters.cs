/*
 * Holds the inputs and intermediate results of a bevel gear load rating, and provides static
 * formulas that turn geometry, material and load data into virtual-gear sizes, contact ratios,
 * dynamic factors and forces. The partial class creates one instance of each parameter section.
 * The static helpers take every input as an argument and return a result without writing any
 * property, so the caller must store each result in the matching property. Values chain forward:
 * virtual pitch diameter and module give teeth number, base and tip diameters; these give path of
 * contact, base pitch and contact ratios; the total contact ratio then selects influence factors.
 * All angles go straight into Math trigonometric calls, so they are in radians.
 */
using TFlex.Model.Model3D;
using System;
using System.Windows;

using static TFlex.Gears.Plugin.BevelStandardOperationalСharacteristicsIso;

namespace TFlex.Gears.Plugin
{
    partial class BevelStandardOperationalСharacteristicsIso
    {
        /// <summary>
        /// Each section starts as its own new instance, so its nested pairs can be filled in
        /// without a null check until a caller replaces the section through its public setter.
        /// </summary>
        public InputParameters InputParam { get; set; } = new InputParameters();
        public CalcMaterialParametrs CalcMaterialParam { get; set; } = new CalcMaterialParametrs();
        public BasicVirtualParameters BasicVirtualParam { get; set; } = new BasicVirtualParameters();
        public AdditionalVirtualParameters AdditionalVirtualParam { get; set; } = new AdditionalVirtualParameters();
        public ContactLineLengthParametrs ContactLineLength { get; set; } = new ContactLineLengthParametrs();
        public DynamicParametrs DynamicParam { get; set; } = new DynamicParametrs();
        public ContactStressParametrs ContactStress { get; set; } = new ContactStressParametrs();
        public BendingStressParametrs BendingStress { get; set; } = new BendingStressParametrs();
        public CalculationStresses Stresses { get; set; } = new CalculationStresses();
        public OutputParameters OutputParam { get; set; } = new OutputParameters();

        internal class InputParameters
        {
            public BevelMethodBSwitch BevelMethodB { get; set; }
            /// <summary>
            /// Defaults to 1000 until it is set from the gear category.
            /// </summary>
            public double WorkResource { get; set; } = 1000;// Заполняется в зависимости от категории передачи
            public MaterialPhysicalProperties Material { get; set; } = new MaterialPhysicalProperties();
            public ManufacturingPrecision Manufacturing { get; set; } = new ManufacturingPrecision();
            public ContactParameres Contact { get; set; } = new ContactParameres();

            internal class ManufacturingPrecision
            {
                /// <summary>
                /// Each BevelDoublePair holds a Pinion and a Wheel value; the same convention runs
                /// through every pair in this class.
                /// </summary>
                public BevelDoublePair Roughness { get; set; } = new BevelDoublePair();//300		//Rz;шероховатость поверхности витка		//Шестерня	//Колесо// 0;		//Шестерня	//Колесо) Ra = Rz/7
                public BevelDoublePair RoughnessTransition { get; set; } = new BevelDoublePair();//300		//Rzо;шероховатость выступа и ножки зуба		//Шестерня	//Колесо// 0;		//Шестерня	//Колесо) Ra = Rzo/7
                public BevelDoublePair FptSinglePitchDeviation { get; set; } = new BevelDoublePair();//мкм //370		//Поле допуска на основном конусе
                public IsoStrengthTypeQuality IsoStrengthTypeQualityPinion { get; set; }//6
                public IsoStrengthTypeQuality IsoStrengthTypeQualityWheel { get; set; }//6

                public BevelDoubleTypeSide FilletRadiusPinion { get; set; } = new BevelDoubleTypeSide();//Радиус переходной поверхности ведущего
                public BevelDoubleTypeSide FilletRadiusWheel { get; set; } = new BevelDoubleTypeSide();//Радиус переходной поверхности ведомого
            }

            internal class MaterialPhysicalProperties
            {

                public IsoMaterialsAbbreviation MaterialsAbbreviationPinion { get; set; }//Марка стали шестерни
                public IsoMaterialsAbbreviation MaterialsAbbreviationWheel { get; set; }//Марка стали колеса
                public IsoMaterialsDeterminationType MaterialsDeterminationTypePinion { get; set; }
                public IsoMaterialsDeterminationType MaterialsDeterminationTypeWheel { get; set; }
                public bool HaveFatigueStressLimitPinion { get; set; }
                public bool HaveFatigueStressLimitWheel { get; set; }


                public BevelDoublePair YoungModulus { get; set; } = new BevelDoublePair();//Модуль Юнга
                public BevelDoublePair PoissonRatio { get; set; } = new BevelDoublePair();//Коэффициента Пуассона
                public BevelDoublePair YieldStress { get; set; } = new BevelDoublePair();//213		//Предел текучести Для стали
                public BevelDoublePair Density { get; set; } = new BevelDoublePair();// Плотность


            }

            internal class ContactParameres
            {

                public IsoPitsPermissible IsoPitsPermissiblePinion { get; set; }
                public IsoPitsPermissible IsoPitsPermissibleWheel { get; set; }

                public BevelContactPattern ContactPattern { get; set; }
                public BevelProfileCrowning ProfileCrowning { get; set; }//Бочкообразность
                /// <summary>
                /// This default matters downstream: the KHBetaBe table gives its highest value in
                /// each contact-pattern row for this mounting.
                /// </summary>
                public BevelMountingConditionsOfPinionAndWheel MountingConditions { get; set; } = BevelMountingConditionsOfPinionAndWheel.BothMembersCantileverMounted;
                /// <summary>
                /// Defaults to 100 unless set by the caller.
                /// </summary>
                public double V40NominalViscosity { get; set; } = 100;



            }

        }




        internal class CalcMaterialParametrs
        {
            public TypeHardnessUnit ConactHardnessUnitPinion { get; set; }//Единица твердости контактной поверхности шестерни HV;HRC
            public TypeHardnessUnit ToothHardnessUnitPinion { get; set; }//Единица твердости поновехности зуба шестерни HV;HRC
            public TypeHardnessUnit ConactHardnessUnitWheel { get; set; }//Единица твердости контактной поверхности колеса HV;HRC
            public TypeHardnessUnit ToothHardnessUnitWheel { get; set; }//Единица твердости поновехности зуба колеса HV;HRC

            public BevelDoublePair HBContactHardness { get; set; } = new BevelDoublePair();//Твердость контактной поверхности при разных единицах измерения
            public BevelDoublePair ConactHardnessValue { get; set; } = new BevelDoublePair();//Значение контактной твердости в спросе 1
            public BevelDoublePair BendingHardnessValue { get; set; } = new BevelDoublePair();//Значение твердости поверхности зуба = Значение контактной твердости в спросе 1 Считается у колеса по делительному цилиндру

            public BevelDoublePair SigmaHlim { get; set; } = new BevelDoublePair();//Пределы контактной выносливости зубьев		//Предельное контактное напряжение, соответствующее базовому числу циклов напряжений, Н/мм2 //79		//Шестерня //(1.16,17.7)		//Колесо //80 - для 664 -  Предел контактной выносливости материала зубчатого колеса
            public BevelDoublePair SigmaFlim { get; set; } = new BevelDoublePair();//Пределы выносливости зубьев при изгибе	//Предельное напряжение при изгибе, соответствующее базовому числу циклов напряжений от ведущей стороны зубьев, Н/мм2 //81		//Шестерня Sigma_FP1 + Sigma_FP2 //82		//Колесо //83 - Предел выносливости материала зубчатого колеса при изгибе

        }



        internal class BasicVirtualParameters
        {
            /// <summary>
            /// Filled from PitchDiameterCalc, then read by TeethNumberCalc, the tip and root
            /// diameter helpers, and the path-of-contact formula.
            /// </summary>
            public BevelDoublePair PitchDiameter { get; set; } = new BevelDoublePair();//59		////Диаметр делительный виртуальных колес	//Шестерня //Колесо
            public BevelDoublePair TeethNumber { get; set; } = new BevelDoublePair();//60		////Число зубьев виртуального колеса 	//Шестерня //Колесо

            public BevelDoublePair DvaTipDiameter { get; set; } = new BevelDoublePair();//61		////Виртуальный диаметр вершин зубьев	//Шестерня //Колесо
            public BevelDoublePair DvfRootDiameter { get; set; } = new BevelDoublePair();//62		////Виртуальный диаметр впадин зубьев	//Шестерня //Колесо
            public double TransverseModule { get; set; }//0.87// Виртуальный того же торцевого модуля зубчатого колеса на внешнем торце в плоскости средних точек
            public double LinearToothAngle { get; set; }//Виртуальный линейный угол наклона на внешнем торце в плоскости средних точек 
            public double GearRatio { get; set; }//0.26//H15	//Передаточное число внешняя торцевая используется 
            /// <summary>
            /// Turns a mean pitch diameter into a virtual one by dividing by cos of the pitch
            /// angle; for example 60 at a pitch angle of pi/3 (cos 0.5) gives 120. Nears infinity
            /// as the pitch angle nears pi/2.
            /// </summary>
            public static double PitchDiameterCalc(double pitchAngle, double meanPitchDiameter)
            {
                return meanPitchDiameter / Math.Cos(pitchAngle);
            }
            /// <summary>
            /// One virtual spiral angle replaces the two members' angles by taking their plain
            /// average; pinion 0.6 and wheel 0.5 give 0.55.
            /// </summary>
            public static double LinearToothAngleCalc(BevelDoublePair spiraleAngle)
            {
                return 0.5 * (spiraleAngle.Pinion + spiraleAngle.Wheel);
            }
            /// <summary>
            /// Dividing by cos of the virtual spiral angle gives the transverse module; normal
            /// module 3 at angle 0 stays 3, and at pi/3 becomes 6.
            /// </summary>
            public static double TransverseModuleCalc(double meanNormalModule, double virtualLinearToothAngle)
            {
                return meanNormalModule / Math.Cos(virtualLinearToothAngle);
            }
            /// <summary>
            /// The virtual teeth number is left as a fractional double, not rounded: 120 / 4 gives
            /// 30, and 125 / 4 gives 31.25.
            /// </summary>
            public static double TeethNumberCalc(double virtualPitchDiameter, double virtualTransverseModule)
            {
                return virtualPitchDiameter / virtualTransverseModule;
            }
            /// <summary>
            /// Adds the addendum on both sides of the diameter; 120 with addendum 3 gives 126.
            /// </summary>
            public static double DvaTipDiameterCalc(double virtualPitchDiameter, double meanAddendum)
            {
              return virtualPitchDiameter + 2 * meanAddendum;
            }
            /// <summary>
            /// Subtracts the dedendum on both sides; 120 with dedendum 3.6 gives 112.8.
            /// </summary>
            public static double DvfRootDiameterCalc(double virtualPitchDiameter, double meanDedendum)
            {
              return virtualPitchDiameter - 2 * meanDedendum;
            }










        }


        /// <summary>
        /// Virtual-gear quantities that depend on the pressure angle, or on the flank through
        /// BevelDoubleTypeSide values, plus a separate side-specific set for the drive side and the
        /// coast side.
        /// </summary>
        internal class AdditionalVirtualParameters
        {
            public double VthetampAngle { get; set; }//Контанта профильная виртуальная установочный угол колеса
            public double GammaDashAngle { get; set; }//угол смещения
            public BevelDoubleTypeSide AlfaVetAngleVirtual { get; set; } = new BevelDoubleTypeSide();//Виртуальный профильный угол зацепления
            public BevelDoubleTypeSide BetaVbAngleVirtual { get; set; } = new BevelDoubleTypeSide();//Виртуальный основной угол наклона на внешнем торце в плоскости средних точек
            public BevelDoubleTypeSide GammaAngle { get; set; } = new BevelDoubleTypeSide();//Угол смещения
            public BevelDoubleTypeSide GvaLengthOfPathOfContactVirtual { get; set; } = new BevelDoubleTypeSide();//Длина активного контура зацепления
            public BevelDoubleTypeSide BveffEffectiveFaceWidthVirtual { get; set; } = new BevelDoubleTypeSide();//Расчетная ширина виртуальной передачи
            public BevelDoubleTypeSide BvFaceWidthVirtual { get; set; } = new BevelDoubleTypeSide();//Ширина зубчатого венца виртуального колеса
            public BevelDoubleTypeSide BetaBAngle { get; set; } = new BevelDoubleTypeSide();//Средний угол наклона зубьев виртуальной передачи
            public BevelDoubleTypeSide RoTRelativeCurvatureRadius { get; set; } = new BevelDoubleTypeSide();//Относительный радиус кривизны виртуального зубчатого колеса
            public BevelDoubleTypeSide RoRelRelativeCurvatureRadius { get; set; } = new BevelDoubleTypeSide();//Относительный радиус кривизны виртуального зубчатого колеса на внешнем торце в плоскости средних точек 
            public BevelDoubleTypeSide PvetTransverseBasePitch { get; set; } = new BevelDoubleTypeSide();//Виртуальный торцевой шаг для колеса на внешнем торце в плоскости средних точек
            /// <summary>
            /// The drive and coast sides are two independent instances of the same shape, so each
            /// side's diameters and contact ratios are stored apart.
            /// </summary>
            public BySideVirtualParameters ByDriveSideVirtualParam { get; set; } = new BySideVirtualParameters();
            public BySideVirtualParameters ByCoastSideVirtualParam { get; set; } = new BySideVirtualParameters();

            internal class BySideVirtualParameters
            {
                public BevelDoublePair DvbBaseDiameterVirtual { get; set; } = new BevelDoublePair();//Виртуальный основной диаметр
                public BevelDoublePair ZvnTeethNumberNormalVirtual { get; set; } = new BevelDoublePair();//Эквивалентное число зубцов у внешних торцевых колес зубчатых передач
                public BevelDoublePair DvnPitchDiameterNormalVirtual { get; set; } = new BevelDoublePair();//Эквивалентный делительный диаметру с торцевых колес внешней зубчатой передачи
                public BevelDoublePair DvanTipDiameterNormalVirtual { get; set; } = new BevelDoublePair();//Эквивалентный диаметр вершин зубцевнешних торцевых колес зубчатых передач
                public BevelDoublePair DvbnBaseDiameterNormalVirtual { get; set; } = new BevelDoublePair();//Эквивалентных колес диаметр основания зубчатого зацепления на внешнем торце в плоскости средних точек

                public OverlapCoefficients OverlapCoeff { get; set; } = new OverlapCoefficients();
            }

            internal class OverlapCoefficients
            {
                public double EpsilonVAlfaTransverseContactRatio { get; set; }//Торцевый коэффициент перекрытия 
                public double EpsilonVBetaFaceContactRatio { get; set; }//Осевой коэффициент перекрытия		//88		- осевой коэффициент перекрытия зубьев
                public double EpsilonVGammaVirtualContactRatio { get; set; }//Суммарный коэффициент перекрытия 
                public double EpsilonVAlfanProfileContactRatio { get; set; }//Профильный коэффициент перекрытия
            }
            /// <summary>
            /// Projects the pressure angle into the transverse plane, atan(tan(alpha) / cos(beta));
            /// with a virtual spiral angle of 0 the result equals the input pressure angle.
            /// </summary>
            public static double AlfaVetAngleVirtualCalc(double linearToothAngleVirtual, double alfaEAngle)
            {
                return Math.Atan(Math.Tan(alfaEAngle) / Math.Cos(linearToothAngleVirtual));
            }
            /// <summary>
            /// Base diameter equals pitch diameter times cos of the transverse pressure angle; it
            /// must stay below the tip diameter for the path-of-contact square roots to be real.
            /// </summary>
            public static double DvbBaseDiameterVirtualCalc(double virtualPitchDiameter, double alfaVetAngleVirtual)
            {
                return virtualPitchDiameter * Math.Cos(alfaVetAngleVirtual);
            }
            /// <summary>
            /// asin(sin(beta) * cos(alpha)) gives the base spiral angle; a spiral angle of 0 gives
            /// 0, and the result never exceeds the input spiral angle in size.
            /// </summary>
            public static double BetaVbAngleVirtualCalc(double linearToothAngleVirtual, double alfaEAngle)
            {
                return Math.Asin(Math.Sin(linearToothAngleVirtual) * Math.Cos(alfaEAngle));
            }
            /// <summary>
            /// Uses the wheel pitch angle and the pinion offset angle in the axial plane; with an
            /// offset angle of 0 the tangent is 0, so the result is 0.
            /// </summary>
            public static double VthetampAngleCalc(double pitchAngleWheel, double pinionOffsetAngleInAxialPlane)
            {
                return Math.Atan(Math.Sin(pitchAngleWheel) * Math.Tan(pinionOffsetAngleInAxialPlane));
            }
            /// <summary>
            /// Subtracts half the offset angle in the pitch plane; with both angles 0 the result is
            /// 0.
            /// </summary>
            public static double GammaDashAngleCalc(double offsetAngleInPitchPlane, double vthetampAngle)
            {
                return vthetampAngle - 0.5 * offsetAngleInPitchPlane;
            }
            /// <summary>
            /// Same atan(tan / cos) projection as the transverse pressure angle, applied here to
            /// the offset angle.
            /// </summary>
            public static double GammaAngleCalc(double alfaVetAngleVirtual, double gammaDashAngle)
            {
                return Math.Atan(Math.Tan(gammaDashAngle) / Math.Cos(alfaVetAngleVirtual));
            }
            /// <summary>
            /// Adds each member's share: half of sqrt(tip^2 - base^2) minus half of pitch diameter
            /// * sin(alpha). If a tip diameter is below its base diameter, Math.Sqrt returns NaN
            /// and that NaN carries through every contact ratio that uses this length.
            /// </summary>
            public static double GvaLengthOfPathOfContactVirtualCalc(double alfaVetAngleVirtual, BevelDoublePair pitchDiameterVirtual, BevelDoublePair baseDiameterVirtual, BevelDoublePair tipDiameterVirtual)
            {
                return 0.5 * (Math.Sqrt(Math.Pow(tipDiameterVirtual.Pinion, 2) - Math.Pow(baseDiameterVirtual.Pinion, 2)) - pitchDiameterVirtual.Pinion * Math.Sin(alfaVetAngleVirtual) + (Math.Sqrt(Math.Pow(tipDiameterVirtual.Wheel, 2) - Math.Pow(baseDiameterVirtual.Wheel, 2)) - pitchDiameterVirtual.Wheel * Math.Sin(alfaVetAngleVirtual)));
            }
            /// <summary>
            /// Only the wheel face width counts, scaled by 0.85; a wheel width of 40 gives 34,
            /// whatever the pinion width.
            /// </summary>
            public static double BveffEffectiveFaceWidthVirtualNonHypoid(BevelDoublePair faceWidth)
            {
                return 0.85 * faceWidth.Wheel;
            }
            /// <summary>
            /// Returns the smaller face width; when both are equal the else branch returns the
            /// wheel value, which is the same number.
            /// </summary>
            public static double BvFaceWidthVirtualNonHypoid(BevelDoublePair faceWidth)
            {
                if (faceWidth.Pinion < faceWidth.Wheel)
                {
                    return faceWidth.Pinion;
                }
                else
                {
                    return faceWidth.Wheel;
                }
            }
            /// <summary>
            /// Recomputes the wheel offset angle and the offset difference angle inline with the
            /// same formulas as VthetampAngleCalc and GammaDashAngleCalc, then corrects the
            /// non-hypoid width. With an offset angle in the pitch plane of 0, cos is 1 and both
            /// tangent terms are 0, so the result reduces to 0.85 times the wheel width. The result
            /// becomes infinite if tan(GammaDash) * tan(half offset) reaches 1.
            /// </summary>
            public static double BveffEffectiveFaceWidthVirtualHypoid(BevelDoublePair faceWidth, double pitchAngleWheel, double offsetAngleInPitchPlane_zetamp, double pinionOffsetAngleInAxialPlane_zetam, double alfaVetAngleVirtual, double gvaLengthOfPathOfContactVirtual)
            {
                double VthetampAngle = Math.Atan(Math.Sin(pitchAngleWheel) * Math.Tan(pinionOffsetAngleInAxialPlane_zetam));// 15.18
                double GammaDashAngle = VthetampAngle - 0.5 * offsetAngleInPitchPlane_zetamp;// 15.17
                double BveffEffectiveFaceWidthVirtualNonHypoidd = BveffEffectiveFaceWidthVirtualNonHypoid(faceWidth);
                return (BveffEffectiveFaceWidthVirtualNonHypoidd / (Math.Cos(0.5 * offsetAngleInPitchPlane_zetamp)) - gvaLengthOfPathOfContactVirtual * Math.Cos(alfaVetAngleVirtual) * Math.Tan(0.5 * offsetAngleInPitchPlane_zetamp)) / (1 - Math.Tan(GammaDashAngle) * Math.Tan(0.5 * offsetAngleInPitchPlane_zetamp));//15.16
            }
            /// <summary>
            /// Scales the wheel width by the ratio of hypoid to non-hypoid effective width; with
            /// zero offset that ratio is 1 and the wheel width comes back unchanged. A wheel width
            /// of 0 divides by zero.
            /// </summary>
            public static double BvFaceWidthVirtualHypoid(BevelDoublePair faceWidth, double bveffEffectiveFaceWidthVirtualHypoid)
            {
                double BveffEffectiveFaceWidthVirtualNonHypoidd = BveffEffectiveFaceWidthVirtualNonHypoid(faceWidth);
                return faceWidth.Wheel * bveffEffectiveFaceWidthVirtualHypoid / BveffEffectiveFaceWidthVirtualNonHypoidd;
            }
            /// <summary>
            /// atan(tan(beta) * sin(alpha)) gives the mean helix angle used for the curvature
            /// radius and, squared through cos, in RoRelRelativeCurvatureRadiusCalc.
            /// </summary>
            public static double BetaBAngleCalc(double alfaEAngle, double linearToothAngleVirtual)
            {
                return Math.Atan(Math.Tan(linearToothAngleVirtual) * Math.Sin(alfaEAngle));
            }
            /// <summary>
            /// Only computed when method B1 is selected; otherwise 0 is returned. The coast
            /// side flips the sign of the pressure-angle and offset terms, which can make the
            /// radius negative.
            /// </summary>
            public static double RoTRelativeCurvatureRadiusCalc(BevelMethodBSwitch methodB, BevelSideType typeSide, double alfaNAngle, double alfaLim, double offsetAngleInPitchPlane, double betaBAngle, BevelDoublePair meanSpiraleAngle, BevelDoublePair pithAngle, BevelDoublePair meanConeDistance)
            {
                if (methodB == BevelMethodBSwitch.MethodB1)
                {
                    // The sign is applied inside tan(alpha_n) and to the offset product, so the
                    // coast flank reverses both the pressure-angle term and the hypoid-offset term
                    // at the same time.
                    double typeSideSign = 1;
                    if (typeSide == BevelSideType.CoastSide)
                        typeSideSign = -1;

                    // Reciprocal of: cos(beta1) * cos(beta2) divided by the flank-angle bracket
                    // times cos(offset), multiplied by the summed inverse curvatures 1 / (Rm *
                    // tan(delta)) of wheel and pinion. A bracket of exactly 0 makes the inner
                    // division infinite, and the final result then becomes 0.
                    return 1d / ((Math.Cos(meanSpiraleAngle.Pinion) * Math.Cos(meanSpiraleAngle.Wheel)) / (((Math.Cos(alfaNAngle) * (Math.Tan(typeSideSign * alfaNAngle) - Math.Tan(alfaLim))) + (typeSideSign * Math.Tan(offsetAngleInPitchPlane) * Math.Tan(betaBAngle))) * Math.Cos(offsetAngleInPitchPlane)) * (1 / (meanConeDistance.Wheel * Math.Tan(pithAngle.Wheel)) + 1 / (meanConeDistance.Pinion * Math.Tan(pithAngle.Pinion))));
                }

                return 0d;
            }
            /// <summary>
            /// Math.Abs turns a negative coast-side radius positive before scaling by cos^2 of the
            /// mean helix angle; a radius of -50 at helix 0 gives 50.
            /// </summary>
            public static double RoRelRelativeCurvatureRadiusCalc(double betaBAngle, double roTRelativeCurvatureRadius)
            {
                return Math.Abs(roTRelativeCurvatureRadius) * (Math.Pow(Math.Cos(betaBAngle), 2));
            }
            /// <summary>
            /// pi * mn * cos(alpha_vet) / cos(beta_v); for mn 3 with both angles 0 this gives about
            /// 9.42, the divisor for the transverse contact ratio.
            /// </summary>
            public static double PvetTransverseBasePitchClac(double meanNormalModule, double linearToothAngleVirtual, double alfaVetAngleVirtual)
            {
                return Math.PI * meanNormalModule * Math.Cos(alfaVetAngleVirtual) / Math.Cos(linearToothAngleVirtual);
            }
            /// <summary>
            /// Only the pinion value is computed from its virtual teeth number; the wheel value is
            /// the pinion value times the given ratio. Pinion 30 at angles of 0 gives 30, and with
            /// ratio 2 the wheel gets 60.
            /// </summary>
            public static BevelDoublePair ZvnTeethNumberNormalVirtualCalc(double teethNumberVirtualPinion, double linearToothAngleVirtual, double betaVbAngleVirtual, double ratioVirtual)
            {
                BevelDoublePair ZvnTeethNumberNormalVirtualCalc = new BevelDoublePair() { Pinion = teethNumberVirtualPinion / (Math.Pow(Math.Cos(betaVbAngleVirtual), 2) * Math.Cos(linearToothAngleVirtual)) };
                ZvnTeethNumberNormalVirtualCalc.Wheel = ZvnTeethNumberNormalVirtualCalc.Pinion * ratioVirtual;
                return ZvnTeethNumberNormalVirtualCalc;
            }
            /// <summary>
            /// Divides by cos^2 of the base spiral angle; at 0 the normal and transverse diameters
            /// match.
            /// </summary>
            public static double DvnPitchDiameterNormalVirtualClac(double pitchDiameterVirtual, double betaVbAngleVirtual)
            {
                return pitchDiameterVirtual / (Math.Pow(Math.Cos(betaVbAngleVirtual), 2));
            }
            /// <summary>
            /// Keeps the same radial addendum in the normal section: a virtual pitch diameter of
            /// 120, tip 126 and normal pitch 130 give a normal tip diameter of 136.
            /// </summary>
            public static double DvanTipDiameterNormalVirtualClac(double pitchDiameterVirtual, double tipDiameterVirtual, double dvnPitchDiameterNormalVirtual)
            {
                return dvnPitchDiameterNormalVirtual + tipDiameterVirtual - pitchDiameterVirtual;
            }
            /// <summary>
            /// Uses the normal pressure angle, not the transverse virtual one, to go from the
            /// normal pitch diameter to the normal base diameter.
            /// </summary>
            public static double DvbnBaseDiameterNormalVirtualClac(double alfaEAngle, double dvnPitchDiameterNormalVirtual)
            {
                return dvnPitchDiameterNormalVirtual * Math.Cos(alfaEAngle);
            }
            /// <summary>
            /// Path of contact over transverse base pitch; 14.1 over 9.42 gives about 1.5.
            /// </summary>
            public static double EpsilonVAlfaTransverseContactRatioCalc(double gvaLengthOfPathOfContactVirtual, double pvetTransverseBasePitch)
            {
                return gvaLengthOfPathOfContactVirtual / pvetTransverseBasePitch;
            }
            /// <summary>
            /// Effective width * sin(beta_v) / (pi * mn); a spiral angle of 0 gives 0, so straight
            /// teeth contribute no face overlap.
            /// </summary>
            public static double EpsilonVBetaFaceContactRatioCalc(double meanNormalModule, double betaVAngleVirtual, double bveffEffectiveFaceWidthVirtual)
            {
                return bveffEffectiveFaceWidthVirtual * Math.Sin(betaVAngleVirtual) / (Math.PI * meanNormalModule);
            }
            /// <summary>
            /// Plain sum of the transverse and face ratios; this total decides the branches in
            /// InfluenceFactorcalc.
            /// </summary>
            public static double EpsilonVGammaVirtualContactRatioCalc(double epsilonVAlfaTransverseContactRatio, double epsilonVBetaFaceContactRatio)
            {
                return epsilonVAlfaTransverseContactRatio + epsilonVBetaFaceContactRatio;
            }
            /// <summary>
            /// Divides the transverse ratio by cos^2 of the base spiral angle, so it equals the
            /// transverse ratio when that angle is 0.
            /// </summary>
            public static double EpsilonVAlfanProfileContactRatioCalc(double betaVbAngleVirtual, double epsilonVAlfaTransverseContactRatio)
            {
                return epsilonVAlfaTransverseContactRatio / Math.Pow(Math.Cos(betaVbAngleVirtual), 2);
            }




        }

        internal partial class DynamicParametrs
        {
            /// <summary>
            /// Dynamic and load-distribution factors, the nominal forces in ForceParam, and
            /// parameter holders for the Kv, KF-beta and KH/KF-alpha calculations.
            /// </summary>
            public ForceParameters ForceParam { get; set; } = new ForceParameters();
            public double KADynamicFactor { get; set; }//1
            public double ARelRelativeHypoidOffset { get; set; }//2
            public BevelDoubleTypeSide KvDynamicFactor { get; set; } = new BevelDoubleTypeSide();//2.5
            public KvBDynamicFactorParam KvPreliminaryDynamicFactor { get; set; } = new KvBDynamicFactorParam();
            /// <summary>
            /// Explicitly starts at 0 and stays 0 until a caller stores the result of
            /// KHBetaDynamicFactorCalc.
            /// </summary>
            public double KHBetaDynamicFactor { get; set; } = 0;//2.5.400
            public double KFBetaDynamicFactor { get; set; }
            public KFBetaDynamicFactorParam KFBetaDynamicFactorParameters { get; set; } = new KFBetaDynamicFactorParam();
            public BevelDoubleTypeSide KHAlfaDynamicFactor { get; set; } = new BevelDoubleTypeSide();//2.3
            public BevelDoubleTypeSide KFAlfaDynamicFactor { get; set; } = new BevelDoubleTypeSide();
            public KHFAlfaDynamicFactorParam KHFAlfaDynamicFactorParameters { get; set; } = new KHFAlfaDynamicFactorParam();
            /// <summary>
            /// Takes no inputs and returns the constant 1.
            /// </summary>
            public static double KADynamicFactorCalc()
            {
                return 1;
            }
            /// <summary>
            /// Lowers the preliminary factor linearly toward 1 as the relative offset grows, with a
            /// floor of 1. Preliminary 1.4 at offset 0.05 gives 1.4 - 0.4 * 0.5 = 1.2; any offset
            /// of 0.1 or more gives 1.
            /// </summary>
            public static double KvDynamicFactorCalc(double kvPreliminaryDynamicFactor, double aRelRelativeHypoidOffset)
            {
                double result = kvPreliminaryDynamicFactor - (kvPreliminaryDynamicFactor - 1) * aRelRelativeHypoidOffset / 0.1;
                if (result < 1)
                    return 1;
                else
                    return result;
            }
            /// <summary>
            /// The sign of the offset is dropped, so -10 and 10 both give 2 * 10 / 200 = 0.1 for a
            /// wheel mean pitch diameter of 200.
            /// </summary>
            public static double ARelRelativeHypoidOffsetCalc(double hypoidOffset, double meanPitchDiameterWheel)
            {
                return 2 * Math.Abs(hypoidOffset) / meanPitchDiameterWheel;
            }
            /// <summary>
            /// Scales the table value by 1.5; under a light test load with one member
            /// cantilever-mounted this is 1.5 * 1.1 = 1.65.
            /// </summary>
            public static double KHBetaDynamicFactorCalc(BevelContactPattern contactPattern, BevelMountingConditionsOfPinionAndWheel mountingConditions)
            {
                double khBetaBe = KHBetaBeCalc(contactPattern, mountingConditions);
                return 1.5 * khBetaBe;
            }
            /// <summary>
            /// Divides by the given coefficient; a coefficient of 0 gives infinity rather than an
            /// exception, since this is double arithmetic.
            /// </summary>
            public static double KFBetaDynamicFactorCalc(double kHBetaDynamicFactor, double kF0Coeff)
            {
                return kHBetaDynamicFactor / kF0Coeff;
            }
            /// <summary>
            /// Uses the same linear reduction and floor of 1 as KvDynamicFactorCalc, applied to the
            /// preliminary KH/KF-alpha value.
            /// </summary>
            public static double KHFAlfaDynamicFactorCalc(double kHFAlfaPreliminaryDynamicFactor, double aRelRelativeHypoidOffset)
            {
                double result = kHFAlfaPreliminaryDynamicFactor - (kHFAlfaPreliminaryDynamicFactor - 1) * aRelRelativeHypoidOffset / 0.1;
                if (result < 1)
                    return 1;
                else
                    return result;
            }
            /// <summary>
            /// Table lookup by contact pattern and mounting. Each gear set in its housing under full load gives 1 for every
            /// mounting; the other patterns rise with the number of cantilever-mounted members. Any
            /// combination not listed keeps the default of 1.
            /// </summary>
            public static double KHBetaBeCalc(BevelContactPattern contactPattern, BevelMountingConditionsOfPinionAndWheel mountingConditions)
            {
                // This starting value is what an unmatched contact pattern or mounting returns.
                double khBetaBe = 1;
                if (contactPattern == BevelContactPattern.EachGearSetInItsHousingUnderFullLoad)
                {
                    if (mountingConditions == BevelMountingConditionsOfPinionAndWheel.NeitherMemberCantileverMounted)
                    {
                        khBetaBe = 1;
                    }
                    else if (mountingConditions == BevelMountingConditionsOfPinionAndWheel.OneMemberCantileverMounted)
                    {
                        khBetaBe = 1;
                    }
                    else if (mountingConditions == BevelMountingConditionsOfPinionAndWheel.BothMembersCantileverMounted)
                    {
                        khBetaBe = 1;
                    }
                }
                else if (contactPattern == BevelContactPattern.EachGearSetUnderLightTestLoad)
                {
                    if (mountingConditions == BevelMountingConditionsOfPinionAndWheel.NeitherMemberCantileverMounted)
                    {
                        khBetaBe = 1.05;
                    }
                    else if (mountingConditions == BevelMountingConditionsOfPinionAndWheel.OneMemberCantileverMounted)
                    {
                        khBetaBe = 1.1;
                    }
                    else if (mountingConditions == BevelMountingConditionsOfPinionAndWheel.BothMembersCantileverMounted)
                    {
                        khBetaBe = 1.25;
                    }
                }
                else if (contactPattern == BevelContactPattern.SampleGearSetAndEstimatedForFullLoad)
                {
                    if (mountingConditions == BevelMountingConditionsOfPinionAndWheel.NeitherMemberCantileverMounted)
                    {
                        khBetaBe = 1.2;
                    }
                    else if (mountingConditions == BevelMountingConditionsOfPinionAndWheel.OneMemberCantileverMounted)
                    {
                        khBetaBe = 1.32;
                    }
                    else if (mountingConditions == BevelMountingConditionsOfPinionAndWheel.BothMembersCantileverMounted)
                    {
                        khBetaBe = 1.5;
                    }
                }

                return khBetaBe;
            }

            /// <summary>
            /// Nominal forces, speeds and torques per member, with static helpers that derive each
            /// from torque, power, speed and the mean geometry.
            /// </summary>
            internal class ForceParameters
            {
                public BevelDoublePair FmtNominalTangentialForce { get; set; } = new BevelDoublePair();

                public BevelDoublePair VmtNominalTangentialSpeed { get; set; } = new BevelDoublePair();//50		//Средняя окружная скорость		//м / с	//51		//Шестерня	//52		//Колесо
                public double RotationalSpeedWheel { get; set; }
                public double RotationalSpeedPinion { get; set; }
                public double TorquePinion { get; set; } //25		//Номинальный крутящий момент		//Н•м		//26		//Шестерня	//29		//Колесо
                public double TorqueWheel { get; set; }//25		//Номинальный крутящий момент		//Н•м		//26		//Шестерня	//29		//Колесо
                public double FvmtNominalTangentialForceVirtual { get; set; }
                public BevelDoubleTypeSide FnNominalNormalForceVirtual { get; set; } = new BevelDoubleTypeSide();
                public double RelativeLoadOffsetPinion { get; set; }
                public double RelativeLoadOffsetWheel { get; set; }
                public BevelDoublePair AxialForce_Fx { get; set; } = new BevelDoublePair();
                public BevelDoublePair RadialForce_Fr { get; set; } = new BevelDoublePair();


                /// <summary>
                /// 2000 times torque over mean diameter; a torque of 100 on a mean diameter of 50
                /// gives 4000.
                /// </summary>
                public static double FmtNominalTangentialForceCalc(double nominalTorque, double meanPitchDiameter)
                {
                    return 2000 * nominalTorque / meanPitchDiameter;
                }
                /// <summary>
                /// Moves the pinion tangential force from the mean spiral angle to the virtual one;
                /// with equal angles it is unchanged.
                /// </summary>
                public static double FvmtNominalTangentialForceVirtualCalc(double fmtNominalTangentialForcePinion, double meanSpiraleAngle, double spiraleAngleVirtual)
                {
                    return fmtNominalTangentialForcePinion * Math.Cos(spiraleAngleVirtual) / Math.Cos((meanSpiraleAngle));
                }
                /// <summary>
                /// Power, torque and speed are tied by one constant here and in the two helpers
                /// below, so any two determine the third: power 1000 at speed 1000 gives 9.549, and
                /// PNominalPowerCalc(9.549, 1000) returns 1000.
                /// </summary>
                public static double TNominalTorqueCalc(double pNominalPower, double rotationalSpeed)
                {
                    return 9.549 * pNominalPower / rotationalSpeed;
                }
                /// <summary>
                /// The same relation solved for speed; a torque of 0 gives infinity.
                /// </summary>
                public static double RotationalSpeedCalc(double pNominalPower, double tNominalTorque)
                {
                    return 9.549 * pNominalPower / tNominalTorque;
                }
                public static double PNominalPowerCalc(double tNominalTorque, double rotationalSpeed)
                {
                    return tNominalTorque * rotationalSpeed / 9.549;
                }
                /// <summary>
                /// Linear in both diameter and speed; a diameter of 100 at 1909.8 gives 10.
                /// </summary>
                public static double VmtNominalTangentialSpeedCalc(double meanPitchDiameter, double rotationalSpeed)
                {
                    return meanPitchDiameter * rotationalSpeed / 19098.0;
                }
                /// <summary>
                /// Divides the tangential force by cos(alpha_n) * cos(beta_m), so the normal force
                /// is never below the tangential force when both cosines lie in (0, 1].
                /// </summary>
                public static double FnNominalNormalForceVirtualCalc(double fmtNominalTangentialForcePinion, double meanSpiraleAnglePinion, double alfaNgeneratedPressureAngle)
                {
                    return fmtNominalTangentialForcePinion / (Math.Cos(alfaNgeneratedPressureAngle) * Math.Cos(meanSpiraleAnglePinion));
                }
                /// <summary>
                /// Returns the mean cone distance times cos of the given pitch cone angle, with no
                /// further scaling.
                /// </summary>
                public static double RelativeLoadOffsetCalc(double pitchConeAngle, double meanConeDistance)
                {
                    return meanConeDistance * Math.Cos(pitchConeAngle);
                }






            }

            internal partial class KvBDynamicFactorParam
            {
                /// <summary>
                /// Reduced mass of the pair, filled from MredMassPerMillimetreFaceWidthCalc and
                /// read by the resonance-speed formula.
                /// </summary>
                public double MredMassPerMillimetreFaceWidth { get; set; }
                public double FptSinglePitchDeviation { get; set; }
                public double YaRunningInAllowance { get; set; }//5.3.1661	//№1 Приработочная угол				мкрад	//1.66Допуск на направление зуба на основном конусе

                /// <summary>
                /// Ratio of the running pinion speed to its resonance speed; 1 means running at
                /// resonance.
                /// </summary>
                public static double NDimensionlessReferenceSpeedCalc(double rotationalSpeedPinion, double nEResonanceSpeecdPinion)
                {
                    return rotationalSpeedPinion / nEResonanceSpeecdPinion;
                }
                /// <summary>
                /// Resonance speed grows with sqrt(stiffness / reduced mass) and falls with the
                /// pinion cone teeth number; a reduced mass of 0 gives infinity.
                /// </summary>
                public static double NEResonanceSpeedPinionCalc(double coneTeethNumberPinion, double mredMassPerMillimetreFaceWidth, double cgammaMeanValueOfMeshStiffness)
                {
                    return 30000 * Math.Sqrt(cgammaMeanValueOfMeshStiffness / mredMassPerMillimetreFaceWidth) / (Math.PI * coneTeethNumberPinion);
                }
                /// <summary>
                /// Product over sum of the two relative masses, as for masses in series: 2 and 6
                /// give 12 / 8 = 1.5, always below the smaller input for positive values.
                /// </summary>
                public static double MredMassPerMillimetreFaceWidthCalc(BevelDoublePair relativeMass)
                {
                    return relativeMass.Pinion * relativeMass.Wheel / (relativeMass.Pinion + relativeMass.Wheel);
                }



                /// <summary>
                /// Mean mesh stiffness is 20 times the correction factor, so it tops out at 20 once
                /// the unit load reaches 100.
                /// </summary>
                public static double CgammaMeanValueOfMeshStiffnessCalc(double cFCorrectionFactor)
                {
                    return 20 * cFCorrectionFactor;
                }
                /// <summary>
                /// Load per unit effective width, taken as 100 percent at 100 or more: a force of
                /// 3000 with KA 1 over width 40 gives 75, hence 0.75. A width of 0 makes the load
                /// infinite, which returns 1.
                /// </summary>
                public static double CFCorrectionFactorCalc(double kADynamicFactor, double fvmtNominalTangentialForceVirtual, double bveffEffectiveFaceWidthVirtual)
                {
                    double unitLoad = fvmtNominalTangentialForceVirtual * kADynamicFactor / bveffEffectiveFaceWidthVirtual;
                    if (unitLoad >= 100)
                        return 1;
                    else
                        return unitLoad / 100;
                }
                /// <summary>
                /// 0.125 * density * pi * d^2, divided by cos^2 of the mean of the drive and coast
                /// pressure angles.
                /// </summary>
                public static double RelativeMassCalc(double meanPitchDiameter, double generatedPressureAngleOnDriveSide, double generatedPressureAngleOnCoastSide, double density)
                {
                    return 0.125 * density * Math.PI * meanPitchDiameter * meanPitchDiameter / Math.Pow(Math.Cos((generatedPressureAngleOnDriveSide + generatedPressureAngleOnCoastSide) / 2), 2);
                }
                /// <summary>
                /// Fixed factors up to a total contact ratio of 2, and falling formulas above it.
                /// Every denominator in the upper branch is at least 0.26 there, so it cannot
                /// divide by zero. At 2.5: Cv2 about 0.259, Cv3 about 0.102, Cv4 about 0.420, Cv6
                /// about 0.158.
                /// </summary>
                public static InfluenceFactor InfluenceFactorcalc(double epsilonVgammaOverlopCoeff)
                {
                    InfluenceFactor influenceFactor = new InfluenceFactor();
                    if (epsilonVgammaOverlopCoeff <= 2)
                    {
                        influenceFactor.Cv1 = 0.32;
                        influenceFactor.Cv2 = 0.34;
                        influenceFactor.Cv3 = 0.23;
                        influenceFactor.Cv4 = 0.9;
                        influenceFactor.Cv5 = 0.47;
                        influenceFactor.Cv6 = 0.47;
                    }
                    else
                    {
                        influenceFactor.Cv1 = 0.32;
                        influenceFactor.Cv2 = (0.57 / (epsilonVgammaOverlopCoeff - 0.30));
                        influenceFactor.Cv3 = (0.096 / (epsilonVgammaOverlopCoeff - 1.56));
                        influenceFactor.Cv4 = (0.57 - 0.05 * epsilonVgammaOverlopCoeff) / (epsilonVgammaOverlopCoeff - 1.44);
                        influenceFactor.Cv5 = 0.47;
                        influenceFactor.Cv6 = 0.12 / (epsilonVgammaOverlopCoeff - 1.74);
                    }

                    // The summed factors are taken after either branch, so they always match the
                    // Cv values stored just above.
                    influenceFactor.Cv12 = influenceFactor.Cv1 + influenceFactor.Cv2;
                    influenceFactor.Cv56 = influenceFactor.Cv5 + influenceFactor.Cv6;

                    // Cv7 moves from 0.75 to 1 along a sine curve that is continuous at both ends:
                    // 1.5 gives sin(-pi/2), so 0.75; 2 gives 0.875; 2.5 gives sin(pi/2), so 1.
                    if (epsilonVgammaOverlopCoeff <= 1.5)
                    {
                        influenceFactor.Cv7 = 0.75;
                    }
                    else if (epsilonVgammaOverlopCoeff > 1.5 && epsilonVgammaOverlopCoeff <= 2.5)
                    {
                        influenceFactor.Cv7 = 0.125 * Math.Sin(Math.PI * (epsilonVgammaOverlopCoeff - 2)) + 0.875;
                    }
                    else
                    {
                        influenceFactor.Cv7 = 1;
                    }

                    return influenceFactor;
                }
                /// <summary>
                /// Single stiffness is 14 times the correction factor, against 20 for the mean mesh
                /// stiffness, so both scale together with the unit load.
                /// </summary>
                public static double CdashSingleStiffnessCalc(double cFCorrectionFactor)
                {
                    return 14 * cFCorrectionFactor;
                }








            }



        }





    }
}
