/*
 * Computes worm-gear load capacity under either IsoTs14521 or Din3996. It covers efficiency and
 * power losses, lubricant temperature, wear, pitting, worm deflection and tooth-root shear, and
 * gives safety factors for the last five. Calculate is the single entry point: it copies geometry
 * from GearData and user choices from WormGearPair into an InputParameters tree, then derives
 * speeds, torques and losses, iterating when power enters through the worm. Each stage feeds the
 * next: temperature needs the meshing loss, film thickness needs the bulk temperature, wear needs
 * the film thickness, and tooth-root stress needs the wear loss. The nested static helpers take
 * explicit arguments and return fresh objects, and a CoefficientWindowParameters with UserInput
 * set replaces its computed factor right after that factor is produced. Results are copied into
 * ResultCalculation, and AreResultsValid is cleared when any of the five safety factors is out of
 * range.
 */
using System;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Worm;

namespace TFlex.Gears.Worm.Calculation
{
    /// <summary>
    /// Holds the nested calculation types and, as instance properties, the state of one finished
    /// run. Calculate creates a new instance on every call and fills it, so an instance built any
    /// other way only holds defaults.
    /// </summary>
    class StrengthCalculationIso
    {
        #region Класс входных параметров

        /// <summary>
        /// Input snapshot that Calculate fills from the gear pair and the calculation data before
        /// computing anything. The helpers only read it; nothing is written to it once the copying
        /// phase has ended.
        /// </summary>
        internal class InputParameters
        {
            /// <summary>
            /// Selects between the IsoTs14521 and Din3996 branches throughout the class. A value
            /// matching neither leaves b2Hstd and RadbreiteByDin_b2H at 0 and leaves several
            /// factors, such as WS, at their initial values.
            /// </summary>
            public WormStrengthStandard Standard { get; set; }

            /// <summary>
            /// Worm material constants, wheel material group and lubricant data. The enum
            /// selections here pick the branches in the friction, wear-intensity, pitting-strength,
            /// density and temperature helpers.
            /// </summary>
            internal class WormMaterialAndLubrication
            {
                /// <summary>
                /// nu1 and E1 are paired with the wheel values in ElasticityEquivalentModulusCalc
                /// to give Ered.
                /// </summary>
                public double WormPoissonRatio_nu1 { get; set; }
                public double WormElasticityModulus_E1 { get; set; }
                /// <summary>
                /// Rz1 enters only through GeometryFactor_YR as (Rz1 / 6 / 0.5)^0.25, so Rz1 = 3
                /// gives YR = 1 and rougher flanks raise the friction coefficient.
                /// </summary>
                public double WormFlanksRoughness_Rz1 { get; set; }

                /// <summary>
                /// Under Din3996, Calculate overwrites this with the mapped DIN material selection.
                /// Each material table below falls back to its initial value when this matches none
                /// of its cases.
                /// </summary>
                public WormWheelMaterialTypeByIso14521 WormWheelMaterialType { get; set; }
                /// <summary>
                /// Splash or spray. It picks which temperature model Calculate runs and, together
                /// with ImmersedWheel and the standard, decides ReferenceLubricationType.
                /// </summary>
                public WormLubricationTypeByIso14521 LubricationType { get; set; }
                /// <summary>
                /// Mineral oil, polyalphaolefin or polyglycol. It selects the friction and wear
                /// curves, the pressure-viscosity and density constants, Zoil, WS and the oil sump
                /// limit.
                /// </summary>
                public WormLubricationAdditiveTypeByIso14521 LubricationAdditiveType { get; set; }

                /// <summary>
                /// The two reference viscosities fix the viscosity-temperature line used by
                /// LubricantKinematicViscosityCalc. The ISO branch returns exactly nu40 at 40 °C
                /// and nu100 at 100 °C.
                /// </summary>
                public double KinematicViscosity_nu40 { get; set; } = 200;
                public double KinematicViscosity_nu100 { get; set; } = 50;
                /// <summary>
                /// Density at 15 °C. It is scaled to the bulk temperature for film thickness and
                /// used unscaled for the spray cooling capacity PK.
                /// </summary>
                public double LubricantDensity_rooil { get; set; } = 1;

                /// <summary>
                /// Housing options read by the splash temperature model. HousingWithFan also
                /// doubles the sealing loss, and ImmersedWheel also sets the reference lubrication
                /// type under ISO.
                /// </summary>
                internal class SplashLubricationParameters
                {
                    /// <summary>
                    /// When false, OilSumpTemperaturCalc still computes ThetaS but marks it as
                    /// outside the standard's range.
                    /// </summary>
                    public bool WellRibbedHousingMadeOutOfCastIron { get; set; } = true;
                    /// <summary>
                    /// Switches between the two fitted sets of temperature-rise coefficients. It
                    /// also doubles SealingPowerLoss_PVD, whatever the lubrication type.
                    /// </summary>
                    public bool HousingWithFan { get; set; } = true;
                    /// <summary>
                    /// Under IsoTs14521 with splash lubrication, true maps to dip and false to
                    /// spray reference lubrication. False also scales the oil heat coefficient in
                    /// the bulk temperature difference by 0.8.
                    /// </summary>
                    public bool ImmersedWheel { get; set; } = true;
                }

                /// <summary>
                /// Always allocated, so the splash flags can be read even when spray lubrication is
                /// chosen.
                /// </summary>
                public SplashLubricationParameters SplashLubricationParam { get; set; } = new SplashLubricationParameters();

                /// <summary>
                /// Spray-lubrication inputs. The inlet and outlet temperatures and the flow give
                /// the cooling capacity PK and the mean spray temperature Thetaoil.
                /// </summary>
                internal class SprayLubricationParameters
                {
                    /// <summary>
                    /// Thetain and Thetaout are averaged into Thetaoil, and their difference drives
                    /// PK (5 with these defaults). Equal values give PK = 0 and so a temperature
                    /// safety factor of 0.
                    /// </summary>
                    public double OilEntranceTemperature_Thetain { get; set; } = 25;
                    public double OilEntranceTemperature_Thetaout { get; set; } = 30;

                    /// <summary>
                    /// PK grows linearly with the flow: the defaults give 1900 · 1 · 0.1 · 5 = 950.
                    /// </summary>
                    public double SprayQuantity_Qoil { get; set; } = 0.1;
                }

                public SprayLubricationParameters SprayLubricationParam { get; set; } = new SprayLubricationParameters();

                /// <summary>
                /// Lubrication regime used by the friction and wear-intensity curves. Calculate
                /// derives it from LubricationType, so this spray default only survives when
                /// neither the standard nor the lubrication type matches a case.
                /// </summary>
                public WormReferenceLubricationTypeByIso14521 ReferenceLubricationType { get;set; } = WormReferenceLubricationTypeByIso14521.SprayLubrication;
            }
            /// <summary>
            /// Allocated eagerly, so Calculate can assign sub-properties without null checks.
            /// </summary>
            public WormMaterialAndLubrication MaterialAndLubrication { get; set; } = new WormMaterialAndLubrication();

            /// <summary>
            /// Geometry copied from the standard geometrical parameters; WormDoublePair members
            /// carry a Worm and a Wheel value. Angles passed to Math trig functions are in radians.
            /// NormalPressureAngle_alfanDg holds the same angle in degrees for the fitted p*m and
            /// h* formulas.
            /// </summary>
            internal class WormGeometry
            {
                public WormDoublePair ReferenceDiameter_dm { get; set; } = new WormDoublePair();
                public WormDoublePair TeethNumber_z { get; set; } = new WormDoublePair();

                /// <summary>
                /// b2R only appears in the splash bulk-temperature difference.
                /// </summary>
                public double WheelRimWidth_b2R { get; set; }
                /// <summary>
                /// b2H drives the face-width corrections, the tooth-root stress denominator and the
                /// wrap angle in wear limit type c.
                /// </summary>
                public double WheelFaceWidth_b2H { get; set; }

                /// <summary>
                /// Most limits scale with mx1: the face-width tolerances, the deflection limit 0.04
                /// · sqrt(mx1), the tooth form factor and the rim thickness ratio.
                /// </summary>
                public double AxialModule_mx1 { get; set; }
                public double AxialPitch_px1 { get; set; }
                public double DiameterQuotient_q1 { get; set; }
                /// <summary>
                /// u links the shaft speeds (n2 = n1 / u) and torques, and appears in the sliding
                /// path, Zu, the stress cycle count and several temperature fits.
                /// </summary>
                public double GearRatio_u { get; set; }
                public double CentreDistance_a { get; set; }
                public double ProfileShiftCoefficientWheel_x2 { get; set; }
                public double NormalPressureAngle_alfan { get; set; }
                public double NormalPressureAngle_alfanDg { get; set; }
                /// <summary>
                /// Lead angle in radians. Its tangent divides the sliding path and its cosine
                /// appears in sliding velocity, tooth thickness, the lead factor and the wear
                /// limits, so values near zero make s* grow without bound.
                /// </summary>
                public double ReferenceLeadAngle_gammam1 { get; set; }
                /// <summary>
                /// Only C is singled out; every other profile type uses the second coefficient set
                /// in the p*m, h* and s* fits.
                /// </summary>
                public WormProfilesType ProfilesType { get; set; }

                public WormDoublePair TipDiameter_da { get; set; } = new WormDoublePair();
                public WormDoublePair RootDiameter_df { get; set; } = new WormDoublePair();
                public double OutsideDiameter_de2 { get; set; }
                /// <summary>
                /// Used under IsoTs14521 for the wheel tooth thickness px1 · (1 - s*mx1) and for
                /// wear limit type a; DIN replaces both with π/2 terms.
                /// </summary>
                public double ThreadThicknessCoefficientWorm_starSmx1 { get; set; }
            }
            public WormGeometry Geometry { get; set; } = new WormGeometry();

            /// <summary>
            /// Load case. The torque and speed belong to whichever shaft PowerInputType names, and
            /// KA scales the torque before use.
            /// </summary>
            internal class WormLoading
            {
                public WormDrivingTypeByIso14521 DrivingType { get; set; }
                /// <summary>
                /// ByWorm means torque and speed are given for the worm, and the wheel torque is
                /// found by iteration. ByWheel means they are given for the wheel, and the worm
                /// values follow directly.
                /// </summary>
                public WormPowerInputType PowerInputType { get; set; } = WormPowerInputType.ByWheel;

                /// <summary>
                /// Calculate multiplies this by KA and assigns it to the worm torque for ByWorm or
                /// to the wheel torque for ByWheel.
                /// </summary>
                public double NominalOutputTorque_TN { get; set; } = 50;
                /// <summary>
                /// Speed of the same shaft as the torque; the other shaft's speed follows through
                /// GearRatio_u.
                /// </summary>
                public double RotationalSpeed_n { get; set; } = 500;
                public double DynamicFactor_KA { get; set; } = 1;

                /// <summary>
                /// Lh enters NL = Lh · n1 · 60 / u and the pitting life factor Zh = (25000 /
                /// Lh)^(1/6), which is capped at 1.6.
                /// </summary>
                public double LifeTime_Lh { get; set; } = 5000;
                /// <summary>
                /// Starts per hour. The wear start factor is WNS = 1 + 0.015 · NS, so the default
                /// 10 gives 1.15.
                /// </summary>
                public double StartPerHourNumber_NS { get; set; } = 10;
            }

            public WormLoading Loading { get; set; } = new WormLoading();

            internal class WormOther
            {
                /// <summary>
                /// Base temperature to which the splash oil sump rise is added; it also enters the
                /// temperature safety factor directly.
                /// </summary>
                public double AmbientTemperature_Theta0 { get; set; } = 20;

                /// <summary>
                /// In BearingPowerLossCalc only LocatedNonLocated produces a non-zero bearing loss.
                /// </summary>
                public WormBearingTypeByIso14521 BearingType { get; set; }
                /// <summary>
                /// l1 is used in both deflection formulas. l11 and l12 are used only when they
                /// differ, through an exact floating-point comparison.
                /// </summary>
                public double BearingSpacing_l1 { get; set; }
                public double BearingSpacing_l11 { get; set; }
                public double BearingSpacing_l12 { get; set; }

                /// <summary>
                /// Rim thickness. An sk / mx1 ratio below 2 raises YK above 1, and a ratio below 1
                /// marks YK as outside the standard range.
                /// </summary>
                public double RimThickness_sk { get; set; }

                /// <summary>
                /// Selects the YNL low-cycle curve only for bronze and nickel bronze wheels; the
                /// other materials have fixed curves.
                /// </summary>
                public WormAccordingAccuracyGradeDINByIso14521 AccordingAccuracyGradeDIN { get; set; }
            }
            public WormOther Other { get; set; } = new WormOther();

            /// <summary>
            /// Per-factor overrides mirrored from the UI coefficient tabs. Each
            /// CoefficientWindowParameters carries a value and a UserInput flag, and a computed
            /// factor is replaced only when that flag is set. Some overrides are read inside
            /// helpers, others directly in Calculate.
            /// </summary>
            internal class CoefficientWindow
            {
                internal class Efficiency
                {
                    public CoefficientWindowParameters MeanLubricantFilmThickness_hstar { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters BaseFrictionCoefficient_mu0T { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters SizeFactor_YS { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters GeometryFactor_YG { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters MaterialFactor_YW { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters GeometryFactor_YR { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters IdleRunningPowerLoss_PV0 { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters BearingPowerLoss_PVLR { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters SealingPowerLoss_PVD { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters MeshingPowerLoss_PVz { get; set; } = new CoefficientWindowParameters();
                }
                /// <summary>
                /// Overrides for friction factors and the four power-loss components.
                /// </summary>
                public Efficiency EfficiencyTab { get; set; } = new Efficiency();

                internal class WearLoadCapacity
                {
                    /// <summary>
                    /// A user JOT is divided by 1e10 during copying so that it matches the units
                    /// the wear curves return; the result tab multiplies it back.
                    /// </summary>
                    public CoefficientWindowParameters ReferenceWearIntensity_JOT { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters LubricantStructureFactor_WS { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters LubricantStructureFactor_WML { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters StartFactor_WNS { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters PressureFactor_WH { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters MeanSlidingPath_sstar { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters MeanLubricantFilmThicknessMin_hminm { get; set; } = new CoefficientWindowParameters();

                    /// <summary>
                    /// Chooses one of the limit formulas a to d in WheelNormalFlankLossLimitCalc;
                    /// any other value leaves the limit at 1.
                    /// </summary>
                    public WormPermissibleWearTypeByIso14521 PermissibleWearType { get; set; }
                    /// <summary>
                    /// Read only by wear type c, where its Value is used even when UserInput is
                    /// false.
                    /// </summary>
                    public CoefficientWindowParameters MaterialLossLimit_deltamlim { get; set; } = new CoefficientWindowParameters();

                    public CoefficientWindowParameters WheelNormalFlankLoss_deltaWlimn { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters ToothRootThicknessLoss_deltas { get; set; } = new CoefficientWindowParameters();
                }
                /// <summary>
                /// Overrides for the wear-intensity chain, the sliding path, the film thickness and
                /// the wear limits.
                /// </summary>
                public WearLoadCapacity WearLoadCapacityTab { get; set; } = new WearLoadCapacity();

                internal class PittingResistance
                {
                    public CoefficientWindowParameters WheelElasticityModulus_E2 { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters WheelPoissonRatio_nu2 { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters ElasticityEquivalentModulus_Ered { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters MeanHertzianStress_pstarm { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters PittingStrength_SigmaHlimT { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters LifeFactor_Zh { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters VelocityFactor_Zv { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters SizeFactor_Zs { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters GearRatioFactor_Zu { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters LubricantFactor_Zoil { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters MeanContactStressLimit_SigmaHG { get; set; } = new CoefficientWindowParameters();
                }
                /// <summary>
                /// Overrides for the elastic constants, p*m and each factor of the contact stress
                /// limit.
                /// </summary>
                public PittingResistance PittingResistanceTab { get; set; } = new PittingResistance();

                internal class Deflection
                {
                    public CoefficientWindowParameters DeflectionLimitingValue_deltalim { get; set; } = new CoefficientWindowParameters();
                }
                public Deflection DeflectionTab { get; set; } = new Deflection();

                internal class ToothRootStrength
                {
                    public CoefficientWindowParameters ContactFactor_Yepsilon { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters FormFactor_YF { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters MeanToothRootThickness_sft2 { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters LeadFactor_Ygamma { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters RimThicknessFactor_YK { get; set; } = new CoefficientWindowParameters();

                    /// <summary>
                    /// Picks the Normal or the Reduced tauFlimT table. Any other value leaves
                    /// tauFlimT at 0 unless it is overridden.
                    /// </summary>
                    public WormShearEnduranceLimitTypeByIso14521 ShearEnduranceLimitType { get; set; }
                    public CoefficientWindowParameters ShearEnduranceLimit_tauFlimT { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters LifeFactor_YNL { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters ShearStressLimitAtToothRoot_tauFG { get; set; } = new CoefficientWindowParameters();
                }
                public ToothRootStrength ToothRootStrengthTab { get; set; } = new ToothRootStrength();

                internal class Temperature
                {
                    public CoefficientWindowParameters OilSumpTemperatureLimilt_ThetaSlim { get; set; } = new CoefficientWindowParameters();
                    public CoefficientWindowParameters CoolingCapacity_PK { get; set; } = new CoefficientWindowParameters();
                }
                public Temperature TemperatureTab { get; set; } = new Temperature();
            }
            /// <summary>
            /// Allocated eagerly, so the copying phase can fill every tab directly.
            /// </summary>
            public CoefficientWindow Coefficients { get; set; } = new CoefficientWindow();
        }

        #endregion Класс входных параметров

        #region Класс динамических параметров

        /// <summary>
        /// Intermediate quantities of one run: shaft loads and forces, contact physics, efficiency
        /// and power losses, and the wear path. Calculate fills them stage by stage, and later
        /// stages read earlier ones.
        /// </summary>
        internal class DynamicParametrs
        {
            internal class ForceParameters
            {
                /// <summary>
                /// Shaft torques. Calculate sets one from the input and derives the other through
                /// total efficiency and u. Forces are taken as 2000 · T / dm.
                /// </summary>
                public WormDoublePair Torque_T { get; set; } = new WormDoublePair();
                /// <summary>
                /// Shaft powers from PowerCalc. The iteration compares successive wheel powers
                /// against 0.1 % of the worm power.
                /// </summary>
                public WormDoublePair Power_P { get; set; } = new WormDoublePair();
                /// <summary>
                /// Holds both shafts' speeds: Worm is n1 and Wheel is n1 / u.
                /// </summary>
                public WormDoublePair WormRotationalSpeed_n { get; set; } = new WormDoublePair();
                public WormDoublePair RelativeLoadOffset { get; set; } = new WormDoublePair();
                /// <summary>
                /// Tangential forces 2000 · T / dm for each member. The wheel value drives
                /// deflection and tooth-root stress.
                /// </summary>
                public WormDoublePair TangentialForce_Ftm { get; set; } = new WormDoublePair();

                /// <summary>
                /// Axial forces, each taken as the negated tangential force of the mating member.
                /// </summary>
                public WormDoublePair TangentialForce_Fxm { get; set; } = new WormDoublePair();

                /// <summary>
                /// Radial forces, whose direction depends on which member drives.
                /// </summary>
                public WormDoublePair TangentialForce_Frm { get; set; } = new WormDoublePair();
                /// <summary>
                /// Sliding velocity from dm1, n1 and γ. It sets mu0T, Zv and the vg ≥ 0.5 range
                /// checks on σHlimT.
                /// </summary>
                public double SlidingVelocity_vg { get; set; }

                #region Функция расчёта мощности

                /// <summary>
                /// Power from speed in rpm and torque, n · T · 2π / 60: 500 rpm and 50 give about
                /// 2618. It is used for both shafts and inside each pass of the iteration.
                /// </summary>
                public static double PowerCalc(double rotationalSpeed_n, double torque_T)
                {
                    double power_P = rotationalSpeed_n * torque_T * (2 * Math.PI / 60);
                    return power_P;
                }

                #endregion Функция расчёта мощности
            }
            /// <summary>
            /// Eagerly allocated; on output, ResultWindow.LoadTab is pointed at this same object.
            /// </summary>
            public ForceParameters ForceParam { get; set; } = new ForceParameters();

            internal class PhysicalParameters
            {
                /// <summary>
                /// A SterngthParameter, so its face-width validity flag reaches the output tab
                /// together with the value.
                /// </summary>
                public SterngthParameter MeanHertzianStress_pstarm { get; set; } = new SterngthParameter();
                /// <summary>
                /// Set only under IsoTs14521; it stays 0 otherwise.
                /// </summary>
                public double StandardEffectiveWormWheelFacewidth_b2Hstd { get; set; }
                /// <summary>
                /// Set only under Din3996; it stays 0 otherwise.
                /// </summary>
                public double RadbreiteByDin_b2H { get; set; }
                /// <summary>
                /// Dimensionless h*. It feeds YG and the minimum film thickness.
                /// </summary>
                public SterngthParameter MeanLubricantFilmThickness_hstar { get; set; } = new SterngthParameter();
                public double MeanSlidingPath_sstar { get; set; }
                /// <summary>
                /// σHm from p*m, T2, Ered and a. It sets WH, the wear path and the pitting safety
                /// factor.
                /// </summary>
                public double MeanContactStress_SigmaHm { get; set; }
                public double ElasticityEquivalentModulus_Ered { get; set; }
                /// <summary>
                /// hminm, the film thickness passed to the wear-intensity chain after any override.
                /// </summary>
                public double MeanLubricantFilmThicknessMin_hminm { get; set; }

                /// <summary>
                /// Intermediate lubricant values from MeanLubricantFilmThicknessMinCalc.
                /// DynamicViscosity_eta0M is reused later for the wear factor WS.
                /// </summary>
                internal class MeanLubricantFilmThicknessParameters
                {
                    public double Coefficient_Calfa { get; set; }
                    public double DynamicViscosity_eta0M { get; set; }
                    public double LubricantDensity_rooilM { get; set; }
                    public double LubricantConstant_k { get; set; }
                    public double MeanLubricantFilmThicknessMinValue { get; set; }
                }
                public MeanLubricantFilmThicknessParameters MeanLubricantFilmThicknessParam { get; set; } = new MeanLubricantFilmThicknessParameters();

                #region Функции расчёта параметров

                /// <summary>
                /// Fitted dimensionless p*m from a/dm1, x2, q1, z2, αn in degrees and z1/q1, with
                /// one coefficient set for profile C and one for all others. Under ISO, a wheel
                /// narrower than b2Hstd is scaled by k, and a wheel narrower than b2Hstd - 2.5 ·
                /// mx1 is flagged out of range. Under DIN only the flag is used, against
                /// RadbreiteByDin_b2H.
                /// </summary>
                public static SterngthParameter MeanHertzianStressCalc(WormStrengthStandard standard, InputParameters.WormGeometry geom, double standardEffectiveWormWheelFacewidth_b2Hstd, double radbreiteByDin_b2H)
                {
                    SterngthParameter meanHertzianStress_pstarm = new SterngthParameter();

                    if (geom.ProfilesType == WormProfilesType.C)
                    {
                        // x2 · |x2|^3.18 keeps the sign of x2 while raising its magnitude, so a
                        // negative profile shift lowers the value as strongly as a positive one
                        // raises it.
                        meanHertzianStress_pstarm.Value = 0.1401 + 0.1866 * geom.CentreDistance_a / geom.ReferenceDiameter_dm.Worm + 0.0595 * geom.ProfileShiftCoefficientWheel_x2 * Math.Pow(Math.Abs(geom.ProfileShiftCoefficientWheel_x2), 3.18) + 0.0419 * geom.DiameterQuotient_q1 - 0.00288 * geom.TeethNumber_z.Wheel - 0.0089 * geom.NormalPressureAngle_alfanDg + 35.1417 * (geom.ProfileShiftCoefficientWheel_x2 + 5.657 / 1000) * Math.Pow(geom.TeethNumber_z.Worm / geom.DiameterQuotient_q1, 2.6872) / geom.TeethNumber_z.Wheel;
                    }
                    else
                    {
                        meanHertzianStress_pstarm.Value = 0.1794 + 0.2389 * geom.CentreDistance_a / geom.ReferenceDiameter_dm.Worm + 0.0761 * geom.ProfileShiftCoefficientWheel_x2 * Math.Pow(Math.Abs(geom.ProfileShiftCoefficientWheel_x2), 3.18) + 0.0536 * geom.DiameterQuotient_q1 - 0.00369 * geom.TeethNumber_z.Wheel - 0.01136 * geom.NormalPressureAngle_alfanDg + 44.9814 * (geom.ProfileShiftCoefficientWheel_x2 + 5.657 / 1000) * Math.Pow(geom.TeethNumber_z.Worm / geom.DiameterQuotient_q1, 2.6872) / geom.TeethNumber_z.Wheel;
                    }

                    if (standard == WormStrengthStandard.IsoTs14521)
                    {
                        if (geom.WheelFaceWidth_b2H < standardEffectiveWormWheelFacewidth_b2Hstd)
                        {
                            // With d = b2Hstd - b2H, the numerator reduces to 14d² + mx1·d +
                            // 300mx1², so k = 1 + (14d² + mx1·d) / (300mx1²). That is 1 at d = 0
                            // and 390/300 = 1.3 at d = 2.5 · mx1, so narrower wheels raise the
                            // stress.
                            double k = (14 * Math.Pow(geom.WheelFaceWidth_b2H, 2) - (28 * standardEffectiveWormWheelFacewidth_b2Hstd + geom.AxialModule_mx1) * geom.WheelFaceWidth_b2H + 300 * Math.Pow(geom.AxialModule_mx1, 2) + 14 * Math.Pow(standardEffectiveWormWheelFacewidth_b2Hstd, 2) + standardEffectiveWormWheelFacewidth_b2Hstd * geom.AxialModule_mx1) / (300 * Math.Pow(geom.AxialModule_mx1, 2));
                            meanHertzianStress_pstarm.Value *= k;
                        }

                        // The flag is decided on the width alone, after scaling. A width deficit
                        // above 2.5 · mx1 is out of range, and anything else resets it to true.
                        if (geom.WheelFaceWidth_b2H < standardEffectiveWormWheelFacewidth_b2Hstd - 2.5 * geom.AxialModule_mx1)
                        {
                            meanHertzianStress_pstarm.ValidRangeByStandard = false;
                        }
                        else
                        {
                            meanHertzianStress_pstarm.ValidRangeByStandard = true;
                        }
                    }

                    // DIN applies no width correction; a wheel narrower than RadbreiteByDin_b2H
                    // only clears the flag.
                    if (standard == WormStrengthStandard.Din3996 && geom.WheelFaceWidth_b2H < radbreiteByDin_b2H)
                    {
                        meanHertzianStress_pstarm.ValidRangeByStandard = false;
                    }

                    return meanHertzianStress_pstarm;
                }

                /// <summary>
                /// Fitted dimensionless h*, built as a leading constant plus a scaled product of
                /// one-variable factors in z2, αn, x2, q1, z1/q1 and a length from mx1 and dm1.
                /// Profile C only changes the constant and the scale. The ISO face-width correction
                /// mirrors MeanHertzianStressCalc but lowers the value instead.
                /// </summary>
                public static SterngthParameter MeanLubricantFilmThicknessCalc(WormStrengthStandard standard, InputParameters.WormGeometry geom, double standardEffectiveWormWheelFacewidth_b2Hstd, double radbreiteByDin_b2H)
                {
                    SterngthParameter meanLubricantFilmThickness_hstar = new SterngthParameter();

                    // A length derived from mx1 and dm1 that feeds only the last factor of the
                    // fit. 6·mx1·dm1 must be at least 9·mx1², that is dm1 ≥ 1.5·mx1, or Math.Sqrt
                    // returns NaN.
                    double wheelBulkTemperature_ThetaM = Math.Sqrt(6 * geom.AxialModule_mx1 * geom.ReferenceDiameter_dm.Worm - 9 * Math.Pow(geom.AxialModule_mx1, 2)) + geom.AxialModule_mx1;
                    if (geom.ProfilesType == WormProfilesType.C)
                    {
                        meanLubricantFilmThickness_hstar.Value = -0.511 + 0.0000037904 * Math.Pow(geom.TeethNumber_z.Wheel, -0.0847) * Math.Pow(geom.NormalPressureAngle_alfanDg, 0.0595) * (0.0000007947 * geom.ProfileShiftCoefficientWheel_x2 + 0.00005927) * ((1 - 0.038 * geom.DiameterQuotient_q1) * geom.DiameterQuotient_q1 + 65.576) * (((108.8547 * geom.TeethNumber_z.Worm / geom.DiameterQuotient_q1) - 1) * geom.TeethNumber_z.Worm / geom.DiameterQuotient_q1 - 3294.921) * ((0.003291 * wheelBulkTemperature_ThetaM + 1) * wheelBulkTemperature_ThetaM - 13064.58);
                    }
                    else
                    {
                        meanLubricantFilmThickness_hstar.Value = -0.393 + 0.0000029157 * Math.Pow(geom.TeethNumber_z.Wheel, -0.0847) * Math.Pow(geom.NormalPressureAngle_alfanDg, 0.0595) * (0.0000007947 * geom.ProfileShiftCoefficientWheel_x2 + 0.00005927) * ((1 - 0.038 * geom.DiameterQuotient_q1) * geom.DiameterQuotient_q1 + 65.576) * (((108.8547 * geom.TeethNumber_z.Worm / geom.DiameterQuotient_q1) - 1) * geom.TeethNumber_z.Worm / geom.DiameterQuotient_q1 - 3294.921) * ((0.003291 * wheelBulkTemperature_ThetaM + 1) * wheelBulkTemperature_ThetaM - 13064.58);
                    }

                    if (standard == WormStrengthStandard.IsoTs14521)
                    {
                        if (geom.WheelFaceWidth_b2H < standardEffectiveWormWheelFacewidth_b2Hstd)
                        {
                            // With d = b2Hstd - b2H, the numerator is 75mx1² - 2d² - mx1·d, so k =
                            // 1 at d = 0 and 60/75 = 0.8 at d = 2.5 · mx1.
                            double k = (-2 * Math.Pow(geom.WheelFaceWidth_b2H, 2) + (4 * standardEffectiveWormWheelFacewidth_b2Hstd + geom.AxialModule_mx1) * geom.WheelFaceWidth_b2H + 75 * Math.Pow(geom.AxialModule_mx1, 2) - 2 * Math.Pow(standardEffectiveWormWheelFacewidth_b2Hstd, 2) - standardEffectiveWormWheelFacewidth_b2Hstd * geom.AxialModule_mx1) / (75 * Math.Pow(geom.AxialModule_mx1, 2));
                            meanLubricantFilmThickness_hstar.Value *= k;
                        }

                        if (geom.WheelFaceWidth_b2H < standardEffectiveWormWheelFacewidth_b2Hstd - 2.5 * geom.AxialModule_mx1)
                        {
                            meanLubricantFilmThickness_hstar.ValidRangeByStandard = false;
                        }
                        else
                        {
                            meanLubricantFilmThickness_hstar.ValidRangeByStandard = true;
                        }
                    }

                    if (standard == WormStrengthStandard.Din3996 && geom.WheelFaceWidth_b2H < radbreiteByDin_b2H)
                    {
                        meanLubricantFilmThickness_hstar.ValidRangeByStandard = false;
                    }
                    return meanLubricantFilmThickness_hstar;
                }

                /// <summary>
                /// Fitted mean sliding path s* from u and tan γ. For example, profile C with u = 20
                /// and γ = 10° (tan ≈ 0.1763) gives 0.94 + 5 + 38.0 ≈ 43.9, so small lead angles
                /// dominate through the 1/tan term.
                /// </summary>
                public static double MeanSlidingPathCalc(InputParameters.WormGeometry geom)
                {
                    if (geom.ProfilesType == WormProfilesType.C)
                    {
                        return 0.94 + 0.25 * geom.GearRatio_u + 6.7 / Math.Tan(geom.ReferenceLeadAngle_gammam1);
                    }
                    else
                    {
                        return 0.78 + 0.21 * geom.GearRatio_u + 5.6 / Math.Tan(geom.ReferenceLeadAngle_gammam1);
                    }
                }

                /// <summary>
                /// Ered = 2 / ((1 - nu1²)/E1 + (1 - nu2²)/E2). Steel (210000, 0.3) against bronze
                /// (88300, 0.35) gives 2 / (4.33e-6 + 9.94e-6) ≈ 140100.
                /// </summary>
                public static double ElasticityEquivalentModulusCalc(WormDoublePair poissonRatio_nu, WormDoublePair elasticityModulus_E)
                {
                    return 2 / ((1 - Math.Pow(poissonRatio_nu.Worm, 2)) / elasticityModulus_E.Worm + (1 - Math.Pow(poissonRatio_nu.Wheel, 2)) / elasticityModulus_E.Wheel);
                }

                /// <summary>
                /// Table lookup of the wheel elasticity modulus by material; a material not listed
                /// gives 100000. Calculate uses it unless E2 is overridden.
                /// </summary>
                public static double WheelElasticityModulusByMaterialType(WormWheelMaterialTypeByIso14521 material)
                {
                    double elasticityModulus = 100000;
                    if (material == WormWheelMaterialTypeByIso14521.Bronze)
                    {
                        elasticityModulus = 88300;
                    }
                    if (material == WormWheelMaterialTypeByIso14521.NickelBronze_GC || material == WormWheelMaterialTypeByIso14521.NickelBronze_GZ)
                    {
                        elasticityModulus = 98100;
                    }
                    if (material == WormWheelMaterialTypeByIso14521.AluminiumBronze)
                    {
                        elasticityModulus = 122600;
                    }
                    if (material == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron)
                    {
                        elasticityModulus = 175000;
                    }
                    if (material == WormWheelMaterialTypeByIso14521.GreyCastIron)
                    {
                        elasticityModulus = 98100;
                    }
                    return elasticityModulus;
                }

                /// <summary>
                /// Poisson ratio by material: 0.35 for every bronze, and 0.3 for both cast irons
                /// and any material not listed.
                /// </summary>
                public static double WheelPoissonRatioByMaterialType(WormWheelMaterialTypeByIso14521 material)
                {
                    double poissonRatio = 0.3;
                    if (material == WormWheelMaterialTypeByIso14521.Bronze)
                    {
                        poissonRatio = 0.35;
                    }
                    if (material == WormWheelMaterialTypeByIso14521.NickelBronze_GC || material == WormWheelMaterialTypeByIso14521.NickelBronze_GZ)
                    {
                        poissonRatio = 0.35;
                    }
                    if (material == WormWheelMaterialTypeByIso14521.AluminiumBronze)
                    {
                        poissonRatio = 0.35;
                    }
                    if (material == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron)
                    {
                        poissonRatio = 0.3;
                    }
                    if (material == WormWheelMaterialTypeByIso14521.GreyCastIron)
                    {
                        poissonRatio = 0.3;
                    }
                    return poissonRatio;
                }


                /// <summary>
                /// σHm = 4/π · sqrt(p*m · T2 · 1000 · Ered / a³). With p*m = 1, T2 = 500, Ered =
                /// 150000 and a = 100, the root is sqrt(7.5e10 / 1e6) ≈ 273.9, and 4/π times that
                /// is about 348.7.
                /// </summary>
                public static double MeanContactStressCalc(double centreDistance_a, double wheelTorque_T2, double meanHertzianStress_pstarm, double elasticityEquivalentModulus_Ered)
                {
                    return 4 / Math.PI * Math.Pow(meanHertzianStress_pstarm * wheelTorque_T2 * 1000 * elasticityEquivalentModulus_Ered / Math.Pow(centreDistance_a, 3), 0.5);
                }

                /// <summary>
                /// Walther-type interpolation: log10(log10(nu + 0.7)) is taken as linear in log10
                /// of absolute temperature through the two reference viscosities. The line is then
                /// evaluated at the requested temperature in °C and inverted.
                /// </summary>
                public static double LubricantKinematicViscosityCalc(WormStrengthStandard standard, InputParameters.WormMaterialAndLubrication materialAndLubrication, double temperature)
                {
                    // The slope is log10 of the ratio of the two double logs divided by
                    // log10(0.8391...). That constant equals 313/373, the 40 °C and 100 °C points
                    // with 273 added.
                    double lgrdZ = Math.Log10(Math.Log10(materialAndLubrication.KinematicViscosity_nu40 + 0.7) / Math.Log10(materialAndLubrication.KinematicViscosity_nu100 + 0.7)) / Math.Log10(0.839142091152815);
                    // DIN uses rounded constants for the same line: -13.129 ≈ 1 / log10(313/373)
                    // and 2.496 ≈ log10(313). The two branches therefore nearly coincide.
                    if (standard == WormStrengthStandard.Din3996)
                        lgrdZ = -13.129 * Math.Log10(Math.Log10(materialAndLubrication.KinematicViscosity_nu40 + 0.7) / Math.Log10(materialAndLubrication.KinematicViscosity_nu100 + 0.7));
                    double lgrdB = Math.Log10(Math.Log10(materialAndLubrication.KinematicViscosity_nu40 + 0.7)) - lgrdZ * Math.Log10(313);
                    if (standard == WormStrengthStandard.Din3996)
                        lgrdB = Math.Log10(Math.Log10(materialAndLubrication.KinematicViscosity_nu40 + 0.7)) - 2.496 * lgrdZ;
                    // This is log10(nu + 0.7) at the target temperature. Under ISO at 40 °C it
                    // reproduces log10(nu40 + 0.7) exactly.
                    double lgrdTk = Math.Pow(10, lgrdZ * Math.Log10(temperature + 273) + lgrdB);

                    // Undoing the outer log gives nu + 0.7, and subtracting the 0.7 offset returns
                    // the kinematic viscosity.
                    return Math.Pow(10, lgrdTk) - 0.7;
                }

                /// <summary>
                /// Computes hminm = 21 · h* · Cα^0.6 · η^0.7 · n1^0.7 · a^1.39 · Ered^0.03 /
                /// T2^0.13. η is the dynamic viscosity at the bulk temperature, from the additive
                /// constants, the density and the viscosity line. It returns every intermediate so
                /// Calculate can hand η to the wear chain.
                /// </summary>
                public static MeanLubricantFilmThicknessParameters MeanLubricantFilmThicknessMinCalc(InputParameters input, double wormRotationalSpeed_n1, double wheelTorque_T2, double meanLubricantFilmThickness_hstar, double elasticityEquivalentModulus_Ered, double wheelBulkTemperature_ThetaM, double meshingPowerLoss_PVz)
                {
                    MeanLubricantFilmThicknessParameters meanLubricantFilmThicknessParameters = new MeanLubricantFilmThicknessParameters();

                    // Cα and the density constant k stay at 0 for any additive not listed, which
                    // makes hminm 0 and leaves the density unscaled.
                    if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.MineralOil)
                    {
                        meanLubricantFilmThicknessParameters.Coefficient_Calfa = 0.000000017;
                    }
                    if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
                    {
                        meanLubricantFilmThicknessParameters.Coefficient_Calfa = 0.000000014;
                    }
                    if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                    {
                        meanLubricantFilmThicknessParameters.Coefficient_Calfa = 0.000000013;
                    }

                    if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.MineralOil)
                    {
                        meanLubricantFilmThicknessParameters.LubricantConstant_k = 0.0007;
                    }
                    if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
                    {
                        meanLubricantFilmThicknessParameters.LubricantConstant_k = 0.00076;
                    }
                    if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                    {
                        meanLubricantFilmThicknessParameters.LubricantConstant_k = 0.00077;
                    }

                    double lubricantDensity_rooil = input.MaterialAndLubrication.LubricantDensity_rooil;
                    // Density scaled from 15 °C to the bulk temperature. Mineral oil with ρ = 0.9
                    // at ThetaM = 75 gives 0.9 / (1 + 0.0007 · 60) ≈ 0.864.
                    meanLubricantFilmThicknessParameters.LubricantDensity_rooilM = lubricantDensity_rooil / (1 + meanLubricantFilmThicknessParameters.LubricantConstant_k * (wheelBulkTemperature_ThetaM - 15));

                    double kinematicViscosity_nuoilM = StrengthCalculationIso.DynamicParametrs.PhysicalParameters.LubricantKinematicViscosityCalc(input.Standard, input.MaterialAndLubrication, wheelBulkTemperature_ThetaM);

                    // Dynamic viscosity is the kinematic viscosity times the scaled density,
                    // divided by 1000.
                    meanLubricantFilmThicknessParameters.DynamicViscosity_eta0M = kinematicViscosity_nuoilM * meanLubricantFilmThicknessParameters.LubricantDensity_rooilM / 1000;

                    meanLubricantFilmThicknessParameters.MeanLubricantFilmThicknessMinValue = 21 * meanLubricantFilmThickness_hstar * Math.Pow(meanLubricantFilmThicknessParameters.Coefficient_Calfa, 0.6) * Math.Pow(meanLubricantFilmThicknessParameters.DynamicViscosity_eta0M, 0.7) * Math.Pow(wormRotationalSpeed_n1, 0.7) * Math.Pow(input.Geometry.CentreDistance_a, 1.39) * Math.Pow(elasticityEquivalentModulus_Ered, 0.03) / Math.Pow(wheelTorque_T2, 0.13);
                    return meanLubricantFilmThicknessParameters;
                }

                #endregion Функции расчёта параметров
            }
            public PhysicalParameters PhysicalParam { get; set; } = new PhysicalParameters();

            /// <summary>
            /// Efficiency factors and loss components, plus the total loss and total efficiency
            /// that link the two shaft torques.
            /// </summary>
            internal class EfficiencyAndPowerLoss
            {
                /// <summary>
                /// Overall efficiency from TotalEfficiencyCalc. Depending on PowerInputType it is
                /// based on the worm or on the wheel power.
                /// </summary>
                public double TotalEfficiency_etages { get; set; }
                /// <summary>
                /// Sum of the meshing, idle-running, bearing and sealing losses. The spray
                /// temperature factor divides by it.
                /// </summary>
                public double TotalPowerLoss_PV { get; set; }

                internal class Efficiency
                {
                    /// <summary>
                    /// A SterngthParameter, so the out-of-range flag for aluminium bronze with
                    /// polyglycol reaches the output tab.
                    /// </summary>
                    public SterngthParameter BaseFrictionCoefficient_mu0T { get; set; } = new SterngthParameter();
                    public double GearEfficiency_etaz { get; set; }
                    /// <summary>
                    /// muzm = mu0T · YS · YG · YW · YR, formed in Calculate after each factor may
                    /// have been overridden.
                    /// </summary>
                    public double MeanToothFrictionCoefficient_muzm { get; set; }
                    public double SizeFactor_YS { get; set; }
                    public double GeometryFactor_YG { get; set; }
                    public double MaterialFactor_YW { get; set; }
                    public double GeometryFactor_YR { get; set; }

                    #region Функции расчёта КПД

                    /// <summary>
                    /// Meshing efficiency with friction angle ρ = atan(muzm): tan γ / tan(γ + ρ)
                    /// when the worm drives and tan(γ - ρ) / tan γ when the wheel drives. For γ =
                    /// 10° and muzm = 0.05 (ρ ≈ 2.86°) these are about 0.772 and 0.710. Any other
                    /// driving type returns 0. With the wheel driving and γ ≤ ρ, the result is 0 or
                    /// negative.
                    /// </summary>
                    public static double GearEfficiencyCalc(WormDrivingTypeByIso14521 drivingType, double referenceLeadAngle_gammam1, double meanToothFrictionCoefficient_muzm)
                    {
                        double gearEfficiency_etaz = 0;

                        if (drivingType == WormDrivingTypeByIso14521.WormDrivingWheel)
                        {
                            gearEfficiency_etaz = Math.Tan(referenceLeadAngle_gammam1) / Math.Tan(referenceLeadAngle_gammam1 + Math.Atan(meanToothFrictionCoefficient_muzm));
                        }
                        if (drivingType == WormDrivingTypeByIso14521.WheelDrivingWorm)
                        {
                            gearEfficiency_etaz = Math.Tan(referenceLeadAngle_gammam1 - Math.Atan(meanToothFrictionCoefficient_muzm)) / Math.Tan(referenceLeadAngle_gammam1);
                        }

                        return gearEfficiency_etaz;
                    }

                    /// <summary>
                    /// Picks one fitted curve a + b / (vg + c)^e by wheel material, reference
                    /// lubrication and additive, and caps it at a maximum for each oil. Cast-iron
                    /// wheels ignore the reference lubrication. Combinations not covered leave
                    /// Value at 0 with the flag true.
                    /// </summary>
                    public static SterngthParameter BaseFrictionCoefficientCalc(InputParameters.WormMaterialAndLubrication materialAndLubrication, double slidingVelocity_vg)
                    {
                        SterngthParameter baseFrictionCoefficient_mu0T = new SterngthParameter();

                        if (materialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze || materialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.Bronze || materialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GC || materialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GZ)
                        {
                            if (materialAndLubrication.ReferenceLubricationType == WormReferenceLubricationTypeByIso14521.SprayLubrication)
                            {
                                if (materialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.MineralOil)
                                {
                                    // For example, vg = 4 gives 0.028 + 0.026 / 4.17^0.76 ≈ 0.037.
                                    // At vg = 0 the curve reaches about 0.128, so the 0.1 cap
                                    // takes over at very low sliding speeds.
                                    baseFrictionCoefficient_mu0T.Value = 0.028 + 0.026 / Math.Pow(slidingVelocity_vg + 0.17, 0.76);
                                    if (baseFrictionCoefficient_mu0T.Value > 0.1)
                                    {
                                        baseFrictionCoefficient_mu0T.Value = 0.1;
                                    }
                                }
                                if (materialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
                                {
                                    baseFrictionCoefficient_mu0T.Value = 0.026 + 0.017 / Math.Pow(slidingVelocity_vg + 0.17, 0.92);
                                    if (baseFrictionCoefficient_mu0T.Value > 0.096)
                                    {
                                        baseFrictionCoefficient_mu0T.Value = 0.096;
                                    }
                                }
                                if (materialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                                {
                                    baseFrictionCoefficient_mu0T.Value = 0.02 + 0.02 / Math.Pow(slidingVelocity_vg + 0.2, 0.97);
                                    if (baseFrictionCoefficient_mu0T.Value > 0.094)
                                    {
                                        baseFrictionCoefficient_mu0T.Value = 0.094;
                                    }
                                    // Aluminium bronze with polyglycol keeps the bronze curve's
                                    // value but is flagged as outside the standard's range.
                                    if (materialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze)
                                    {
                                        baseFrictionCoefficient_mu0T.ValidRangeByStandard = false;
                                    }
                                }
                            }
                            if (materialAndLubrication.ReferenceLubricationType == WormReferenceLubricationTypeByIso14521.DipLubrication)
                            {
                                if (materialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.MineralOil)
                                {
                                    baseFrictionCoefficient_mu0T.Value = 0.033 + 0.0079 / Math.Pow(slidingVelocity_vg + 0.2, 1.55);
                                    if (baseFrictionCoefficient_mu0T.Value > 0.1)
                                    {
                                        baseFrictionCoefficient_mu0T.Value = 0.1;
                                    }
                                }
                                if (materialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
                                {
                                    baseFrictionCoefficient_mu0T.Value = 0.027 + 0.0056 / Math.Pow(slidingVelocity_vg + 0.15, 1.63);
                                    if (baseFrictionCoefficient_mu0T.Value > 0.096)
                                    {
                                        baseFrictionCoefficient_mu0T.Value = 0.096;
                                    }
                                }
                                if (materialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                                {
                                    baseFrictionCoefficient_mu0T.Value = 0.024 + 0.0032 / Math.Pow(slidingVelocity_vg + 0.1, 1.71);
                                    if (baseFrictionCoefficient_mu0T.Value > 0.094)
                                    {
                                        baseFrictionCoefficient_mu0T.Value = 0.094;
                                    }
                                    if (materialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze)
                                    {
                                        baseFrictionCoefficient_mu0T.ValidRangeByStandard = false;
                                    }
                                }
                            }
                        }
                        // Cast-iron wheels share one curve for mineral oil and polyalphaolefin and
                        // another for polyglycol, and both are capped at 0.1.
                        if (materialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.GreyCastIron || materialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron)
                        {
                            if (materialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.MineralOil || materialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
                            {
                                baseFrictionCoefficient_mu0T.Value = 0.055 + 0.015 / Math.Pow(slidingVelocity_vg + 0.2, 0.87);
                                if (baseFrictionCoefficient_mu0T.Value > 0.1)
                                {
                                    baseFrictionCoefficient_mu0T.Value = 0.1;
                                }
                            }
                            if (materialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                            {
                                baseFrictionCoefficient_mu0T.Value = 0.034 + 0.015 / Math.Pow(slidingVelocity_vg + 0.19, 0.97);
                                if (baseFrictionCoefficient_mu0T.Value > 0.1)
                                {
                                    baseFrictionCoefficient_mu0T.Value = 0.1;
                                }
                            }
                        }

                        return baseFrictionCoefficient_mu0T;
                    }

                    /// <summary>
                    /// YS by centre distance: a constant up to 65, sqrt(100 / a) up to 250, and a
                    /// constant above that; a = 160 gives about 0.791. The end constants match the
                    /// middle formula: sqrt(100/65) ≈ 1.240 and sqrt(0.4) ≈ 0.632. DIN writes them
                    /// as sqrt(24/15.6) and sqrt(16/40), and any other standard gets the ISO
                    /// values.
                    /// </summary>
                    public static double SizeFactorCalc(WormStrengthStandard standard, double centreDistance_a)
                    {
                        double sizeFactor_YS = 1;

                        if (centreDistance_a <= 65)
                        {
                            sizeFactor_YS = 1.24;
                            if (standard == WormStrengthStandard.Din3996)
                            {
                                sizeFactor_YS = Math.Sqrt(24 / 15.6);
                            }
                        }
                        else if (centreDistance_a > 65 && centreDistance_a <= 250)
                        {
                            sizeFactor_YS = Math.Sqrt(100 / centreDistance_a);
                        }
                        else
                        {
                            sizeFactor_YS = 0.632;
                            if (standard == WormStrengthStandard.Din3996)
                            {
                                sizeFactor_YS = Math.Sqrt(16.0 / 40);
                            }
                        }

                        return sizeFactor_YS;
                    }

                    /// <summary>
                    /// Material factor YW by wheel material; a material not listed keeps 1.
                    /// </summary>
                    public static double MaterialFactorCalc(WormWheelMaterialTypeByIso14521 material)
                    {
                        double materialFactor_YW = 1;

                        if (material == WormWheelMaterialTypeByIso14521.Bronze)
                        {
                            materialFactor_YW = 1;
                        }
                        if (material == WormWheelMaterialTypeByIso14521.NickelBronze_GC || material == WormWheelMaterialTypeByIso14521.NickelBronze_GZ)
                        {
                            materialFactor_YW = 0.95;
                        }
                        if (material == WormWheelMaterialTypeByIso14521.AluminiumBronze)
                        {
                            materialFactor_YW = 1.1;
                        }
                        if (material == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron)
                        {
                            materialFactor_YW = 1;
                        }
                        if (material == WormWheelMaterialTypeByIso14521.GreyCastIron)
                        {
                            materialFactor_YW = 1.05;
                        }

                        return materialFactor_YW;
                    }

                    #endregion Функции расчёта КПД
                }
                public Efficiency EfficiencyParam { get; set; } = new Efficiency();

                /// <summary>
                /// Loss components. PV0 and PVD are set once in Calculate; PVz and PVLR are set
                /// once for ByWheel and on every pass for ByWorm.
                /// </summary>
                internal class PowerLoss
                {
                    public double IdleRunningPowerLoss_PV0 { get; set; }
                    public double BearingPowerLoss_PVLR { get; set; }
                    public double SealingPowerLoss_PVD { get; set; }
                    public double MeshingPowerLoss_PVz { get; set; }

                    #region Функции расчёта потерь мощности

                    /// <summary>
                    /// Bearing loss proportional to wheel power, a^0.44 and u / dm2. For
                    /// LocatedNonLocated the value returned is 0.013 · P2 · a^0.44 · u / dm2, and
                    /// every other bearing type returns 0.
                    /// </summary>
                    public static double BearingPowerLossCalc(InputParameters input, double power_PWheel)
                    {
                        double bearingPowerLoss_PVLR = 0;
                        if (input.Other.BearingType == WormBearingTypeByIso14521.LocatedNonLocated)
                        {
                            bearingPowerLoss_PVLR = 0.03 * power_PWheel * Math.Pow(input.Geometry.CentreDistance_a, 0.44) * input.Geometry.GearRatio_u / input.Geometry.ReferenceDiameter_dm.Wheel;
                        }
                        if (input.Other.BearingType == WormBearingTypeByIso14521.LocatedNonLocated)
                        {
                            bearingPowerLoss_PVLR = 0.013 * power_PWheel * Math.Pow(input.Geometry.CentreDistance_a, 0.44) * input.Geometry.GearRatio_u / input.Geometry.ReferenceDiameter_dm.Wheel;
                        }
                        return bearingPowerLoss_PVLR;
                    }

                    #endregion Функции расчёта потерь мощности
                }
                public PowerLoss PowerLossParam { get; set; } = new PowerLoss();
                #region Функции

                /// <summary>
                /// Efficiency from the loss PV and the one power P that is known. When P is the
                /// input power the result is (P - PV) / P, and when P is the output power it is P /
                /// (P + PV). Worm driving with ByWorm, and wheel driving with ByWheel, treat P as
                /// input. P = 10 and PV = 1 give 0.9 or about 0.909. Unknown enum values return 0.
                /// </summary>
                public static double TotalEfficiencyCalc(WormDrivingTypeByIso14521 drivingType, WormPowerInputType powerInputType, double power_PV, double power_P)
                {
                    switch (drivingType)
                    {
                        case WormDrivingTypeByIso14521.WormDrivingWheel:
                            switch (powerInputType)
                            {
                                case WormPowerInputType.ByWorm:
                                    return (power_P - power_PV) / power_P;
                                case WormPowerInputType.ByWheel:
                                    return power_P / (power_P + power_PV);
                                default:
                                    return 0;
                            }

                        case WormDrivingTypeByIso14521.WheelDrivingWorm:
                            switch (powerInputType)
                            {
                                case WormPowerInputType.ByWorm:
                                    return power_P / (power_P + power_PV);
                                case WormPowerInputType.ByWheel:
                                    return (power_P - power_PV) / power_P;
                                default:
                                    return 0;
                            }

                        default:
                            return 0;
                    }
                }

                #endregion
            }
            /// <summary>
            /// Eagerly allocated; Calculate fills the efficiency factors first and the losses
            /// afterwards.
            /// </summary>
            public EfficiencyAndPowerLoss Loss { get; set; } = new EfficiencyAndPowerLoss();

            /// <summary>
            /// Stress cycle count NL and wear path sWm, both set in Calculate. NL also selects the
            /// tooth-root life factor.
            /// </summary>
            internal class WearPathParameters
            {
                public double WearPath_sWm { get; set; }
                public double StressCyclesNumber_NL { get; set; }
            }
            public WearPathParameters WearPath { get; set; } = new WearPathParameters();
        }

        #endregion Класс динамических параметров

        #region Класс сопротивления истиранию

        /// <summary>
        /// Wear state: intensity JW, normal flank loss δWn and its limit δWlimn, root thickness
        /// loss δs, and the wear safety factor SW = δWlimn / δWn with a minimum of 1.1.
        /// </summary>
        internal class WormWearLoadCapacity
        {
            public double WearSafetyFactor_SW { get; set; }
            public double WearSafetyFactor_SWmin { get; set; }
            public double WheelNormalFlankLoss_deltaWn { get; set; }
            public double WheelNormalFlankLoss_deltaWlimn { get; set; }
            /// <summary>
            /// Calculate always overwrites this 0.1 starting value with δWn / cos γ or the user
            /// value.
            /// </summary>
            public double ToothRootThicknessLoss_deltas { get; set; } = 0.1;

            /// <summary>
            /// Calculate points this at WearIntensityParam.WearIntensityValue, so both names refer
            /// to one object.
            /// </summary>
            public SterngthParameter WearIntensity_JW { get; set; } = new SterngthParameter();

            internal class WearIntensityParameters
            {
                /// <summary>
                /// KW = hminm · WS · WH, the film parameter fed into the JOT curves.
                /// </summary>
                public double FilmThicknessParameter_KW { get; set; }
                public double LubricantStructureFactor_WS { get; set; }
                public double StartFactor_WNS { get; set; }
                public double PressureFactor_WH { get; set; }

                /// <summary>
                /// JW itself; its flag only reflects the aluminium bronze with polyglycol check.
                /// </summary>
                public SterngthParameter WearIntensityValue { get; set; } = new SterngthParameter();
                public SterngthParameter ReferenceWearIntensity_JOT { get; set; } = new SterngthParameter();
                public SterngthParameter LubricantStructureFactor_WML { get; set; } = new SterngthParameter();

                #region Функция расчёта параметров

                /// <summary>
                /// WML from a material-by-additive table, plus a validity flag. Aluminium bronze
                /// with polyglycol is always out of range, and under ISO so is aluminium bronze
                /// with mineral oil once hminm ≥ 0.07. Combinations not covered keep Value at 0.
                /// </summary>
                public static SterngthParameter LubricantStructureFactorCalc(WormStrengthStandard standard, InputParameters.WormMaterialAndLubrication materialInpit, double meanLubricantFilmThicknessMin_hminm)
                {
                    SterngthParameter lubricantStructureFactor_WML = new SterngthParameter();

                    if (materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze && materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                    {
                        lubricantStructureFactor_WML.ValidRangeByStandard = false;
                    }
                    else
                    {
                        lubricantStructureFactor_WML.ValidRangeByStandard = true;
                    }
                    if (standard == WormStrengthStandard.IsoTs14521 && materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze && materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.MineralOil && meanLubricantFilmThicknessMin_hminm >= 0.07)
                    {
                        lubricantStructureFactor_WML.ValidRangeByStandard = false;
                    }

                    // Only nickel bronze GZ (1.75 with polyglycol) and plain bronze (2.25 with
                    // polyglycol) vary with the additive. Nickel bronze GC is 4.1 for every oil,
                    // and the remaining materials are 1.
                    if (materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GZ)
                    {
                        if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.MineralOil)
                        {
                            lubricantStructureFactor_WML.Value = 1;
                        }
                        if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
                        {
                            lubricantStructureFactor_WML.Value = 1;
                        }
                        if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                        {
                            lubricantStructureFactor_WML.Value = 1.75;
                        }
                    }
                    if (materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GC)
                    {
                        if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.MineralOil)
                        {
                            lubricantStructureFactor_WML.Value = 4.1;
                        }
                        if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
                        {
                            lubricantStructureFactor_WML.Value = 4.1;
                        }
                        if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                        {
                            lubricantStructureFactor_WML.Value = 4.1;
                        }
                    }
                    if (materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.Bronze)
                    {
                        if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.MineralOil)
                        {
                            lubricantStructureFactor_WML.Value = 1.6;
                        }
                        if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
                        {
                            lubricantStructureFactor_WML.Value = 1.6;
                        }
                        if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                        {
                            lubricantStructureFactor_WML.Value = 2.25;
                        }
                    }
                    if (materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze)
                    {
                        if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.MineralOil)
                        {
                            lubricantStructureFactor_WML.Value = 1;
                        }
                        if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
                        {
                            lubricantStructureFactor_WML.Value = 1;
                        }
                        if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                        {
                            lubricantStructureFactor_WML.Value = 1;
                        }
                    }
                    if (materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron)
                    {
                        if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.MineralOil)
                        {
                            lubricantStructureFactor_WML.Value = 1;
                        }
                        if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
                        {
                            lubricantStructureFactor_WML.Value = 1;
                        }
                        if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                        {
                            lubricantStructureFactor_WML.Value = 1;
                        }
                    }
                    if (materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.GreyCastIron)
                    {
                        if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.MineralOil)
                        {
                            lubricantStructureFactor_WML.Value = 1;
                        }
                        if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
                        {
                            lubricantStructureFactor_WML.Value = 1;
                        }
                        if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                        {
                            lubricantStructureFactor_WML.Value = 1;
                        }
                    }
                    return lubricantStructureFactor_WML;
                }

                /// <summary>
                /// JOT = c · KW^(-e), chosen by material, reference lubrication and additive, so a
                /// thinner film parameter means more wear. The mineral-oil and cast-iron curves are
                /// capped at 400e-9. Only the bronze and nickel bronze curves differ between spray
                /// and dip.
                /// </summary>
                public static SterngthParameter ReferenceWearIntensityCalc(InputParameters.WormMaterialAndLubrication materialInpit, double filmThicknessParameter_KW)
                {
                    SterngthParameter referenceWearIntensity_JOT = new SterngthParameter();

                    // Aluminium bronze with polyglycol gets 1 and an out-of-range flag. The
                    // aluminium bronze block below has no polyglycol case, so this 1 is what is
                    // returned.
                    if (materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze && materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                    {
                        referenceWearIntensity_JOT.ValidRangeByStandard = false;
                        referenceWearIntensity_JOT.Value = 1;
                    }
                    if (materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.Bronze || materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GC || materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GZ)
                    {
                        if (materialInpit.ReferenceLubricationType == WormReferenceLubricationTypeByIso14521.SprayLubrication)
                        {
                            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.MineralOil)
                            {
                                // For example, KW = 0.1 gives 24e-12 · 0.1^-3.1 ≈ 3.0e-8. The
                                // 400e-9 cap applies once KW falls below about 0.043.
                                referenceWearIntensity_JOT.Value = 24.0 / 1000000000000 * Math.Pow(filmThicknessParameter_KW, -3.1);
                                if (referenceWearIntensity_JOT.Value > 400.0 / 1000000000)
                                {
                                    referenceWearIntensity_JOT.Value = 400.0 / 1000000000;
                                }
                            }
                            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
                            {
                                // The synthetic-oil curves have no cap, so their value grows
                                // without bound as KW approaches 0.
                                referenceWearIntensity_JOT.Value = 318.0 / 1000000000000 * Math.Pow(filmThicknessParameter_KW, -2.24);
                            }
                            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                            {
                                referenceWearIntensity_JOT.Value = 127.0 / 1000000000000 * Math.Pow(filmThicknessParameter_KW, -2.24);
                            }
                        }
                        if (materialInpit.ReferenceLubricationType == WormReferenceLubricationTypeByIso14521.DipLubrication)
                        {
                            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.MineralOil)
                            {
                                referenceWearIntensity_JOT.Value = 65.0 / 1000000000000 * Math.Pow(filmThicknessParameter_KW, -2.68);
                                if (referenceWearIntensity_JOT.Value > 400.0 / 1000000000)
                                {
                                    referenceWearIntensity_JOT.Value = 400.0 / 1000000000;
                                }
                            }
                            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
                            {
                                referenceWearIntensity_JOT.Value = 558.0 / 1000000000000 * Math.Pow(filmThicknessParameter_KW, -1.91);
                            }
                            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                            {
                                referenceWearIntensity_JOT.Value = 223.0 / 1000000000000 * Math.Pow(filmThicknessParameter_KW, -1.91);
                            }
                        }
                    }
                    if (materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze)
                    {
                        if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.MineralOil)
                        {
                            referenceWearIntensity_JOT.Value = 5450.0 / 1000000000000 * Math.Pow(filmThicknessParameter_KW, -1.23);
                            if (referenceWearIntensity_JOT.Value > 400.0 / 1000000000)
                            {
                                referenceWearIntensity_JOT.Value = 400.0 / 1000000000;
                            }
                        }
                        if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
                        {
                            referenceWearIntensity_JOT.Value = 16600.0 / 1000000000000 * Math.Pow(filmThicknessParameter_KW, -1.17);
                        }
                    }
                    if (materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.GreyCastIron || materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron)
                    {
                        if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.MineralOil)
                        {
                            referenceWearIntensity_JOT.Value = 90.0 / 1000000000000 * Math.Pow(filmThicknessParameter_KW, -3.7);
                            if (referenceWearIntensity_JOT.Value > 400.0 / 1000000000)
                            {
                                referenceWearIntensity_JOT.Value = 400.0 / 1000000000;
                            }
                        }
                        if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
                        {
                            referenceWearIntensity_JOT.Value = 90.0 / 1000000000000 * Math.Pow(filmThicknessParameter_KW, -3.7);
                            if (referenceWearIntensity_JOT.Value > 400.0 / 1000000000)
                            {
                                referenceWearIntensity_JOT.Value = 400.0 / 1000000000;
                            }
                        }
                        if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                        {
                            referenceWearIntensity_JOT.Value = 580.0 / 1000000000000 * Math.Pow(filmThicknessParameter_KW, -1.58);
                        }
                    }
                    // A material not covered by any block returns Value 0, which makes JW and δWn
                    // zero.
                    return referenceWearIntensity_JOT;
                }

                #endregion Функция расчёта параметров
            }

            public WearIntensityParameters WearIntensityParam { get; set; } = new WearIntensityParameters();

            /// <summary>
            /// Builds JW = JOT · WML · WNS in a fixed order: WML, then WS and WH, then KW = hminm ·
            /// WS · WH, then JOT from KW, then WNS. Each factor is replaced by the user value right
            /// after it is computed, so an overridden WS or WH changes KW and therefore the
            /// computed JOT.
            /// </summary>
            public static WearIntensityParameters WearIntensityParametersCalc(InputParameters input, double meanLubricantFilmThicknessMin_hminm, double meanContactStress_SigmaHm, double dynamicViscosity_eta0M)
            {
                WearIntensityParameters wearIntensityParam = new WearIntensityParameters();

                wearIntensityParam.LubricantStructureFactor_WML = StrengthCalculationIso.WormWearLoadCapacity.WearIntensityParameters.LubricantStructureFactorCalc(input.Standard, input.MaterialAndLubrication, meanLubricantFilmThicknessMin_hminm);

                if (input.Coefficients.WearLoadCapacityTab.LubricantStructureFactor_WML.UserInput)
                {
                    wearIntensityParam.LubricantStructureFactor_WML.Value = input.Coefficients.WearLoadCapacityTab.LubricantStructureFactor_WML.Value;
                }

                // ISO: mineral oil gives WS = 1 and both synthetics give η^-0.35; η = 0.05 gives
                // about 2.85.
                if (input.Standard == WormStrengthStandard.IsoTs14521)
                {
                    if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.MineralOil)
                    {
                        wearIntensityParam.LubricantStructureFactor_WS = 1;
                    }
                    if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin || input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                    {
                        wearIntensityParam.LubricantStructureFactor_WS = 1 / Math.Pow(dynamicViscosity_eta0M, 0.35);
                    }
                }

                // DIN matches ISO except for polyalphaolefin on cast-iron wheels, which goes back
                // to 1.
                if (input.Standard == WormStrengthStandard.Din3996)
                {
                    if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.MineralOil)
                    {
                        wearIntensityParam.LubricantStructureFactor_WS = 1;
                    }
                    if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
                    {
                        wearIntensityParam.LubricantStructureFactor_WS = 1 / Math.Pow(dynamicViscosity_eta0M, 0.35);
                        if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.GreyCastIron || input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron)
                        {
                            wearIntensityParam.LubricantStructureFactor_WS = 1;
                        }
                    }
                    if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                    {
                        wearIntensityParam.LubricantStructureFactor_WS = 1 / Math.Pow(dynamicViscosity_eta0M, 0.35);
                    }
                }
                if (input.Coefficients.WearLoadCapacityTab.LubricantStructureFactor_WS.UserInput)
                {
                    wearIntensityParam.LubricantStructureFactor_WS = input.Coefficients.WearLoadCapacityTab.LubricantStructureFactor_WS.Value;
                }

                // Bronze wheels: WH is 1 below σHm = 450 and (450 / σHm)^4.5 from there on, so WH
                // never exceeds 1 and σHm = 500 gives about 0.62.
                if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.Bronze || input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GC || input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GZ || input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze)
                {
                    wearIntensityParam.PressureFactor_WH = 1;
                    if (meanContactStress_SigmaHm >= 450)
                    {
                        wearIntensityParam.PressureFactor_WH = Math.Pow(450 / meanContactStress_SigmaHm, 4.5);
                    }
                }
                if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.GreyCastIron || input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron)
                {
                    // Cast-iron wheels use (300 / σHm)^1.4 with neither floor nor cap, so σHm
                    // below 300 gives WH above 1.
                    wearIntensityParam.PressureFactor_WH = Math.Pow(300 / meanContactStress_SigmaHm, 1.4);
                }

                if (input.Coefficients.WearLoadCapacityTab.PressureFactor_WH.UserInput)
                {
                    wearIntensityParam.PressureFactor_WH = input.Coefficients.WearLoadCapacityTab.PressureFactor_WH.Value;
                }

                // KW uses the WS and WH that follow any overrides, and the hminm passed in, which
                // already includes its own override.
                wearIntensityParam.FilmThicknessParameter_KW = meanLubricantFilmThicknessMin_hminm * wearIntensityParam.LubricantStructureFactor_WS * wearIntensityParam.PressureFactor_WH;

                wearIntensityParam.ReferenceWearIntensity_JOT = StrengthCalculationIso.WormWearLoadCapacity.WearIntensityParameters.ReferenceWearIntensityCalc(input.MaterialAndLubrication, wearIntensityParam.FilmThicknessParameter_KW);

                if (input.Coefficients.WearLoadCapacityTab.ReferenceWearIntensity_JOT.UserInput)
                {
                    wearIntensityParam.ReferenceWearIntensity_JOT.Value = input.Coefficients.WearLoadCapacityTab.ReferenceWearIntensity_JOT.Value;
                }

                // NS = 10 gives 1.15. The DIN cap of 3 is reached at about 133 starts per hour,
                // and ISO applies no cap.
                wearIntensityParam.StartFactor_WNS = 1 + 0.015 * input.Loading.StartPerHourNumber_NS;

                if (input.Standard == WormStrengthStandard.Din3996 && wearIntensityParam.StartFactor_WNS > 3)
                {
                    wearIntensityParam.StartFactor_WNS = 3;
                }

                if (input.Coefficients.WearLoadCapacityTab.StartFactor_WNS.UserInput)
                {
                    wearIntensityParam.StartFactor_WNS = input.Coefficients.WearLoadCapacityTab.StartFactor_WNS.Value;
                }

                wearIntensityParam.WearIntensityValue.Value = wearIntensityParam.ReferenceWearIntensity_JOT.Value * wearIntensityParam.LubricantStructureFactor_WML.Value * wearIntensityParam.StartFactor_WNS;

                // The validity of JW depends only on aluminium bronze with polyglycol; the WML and
                // JOT flags are kept separately.
                if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze && input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                {
                    wearIntensityParam.WearIntensityValue.ValidRangeByStandard = false;
                }
                else
                {
                    wearIntensityParam.WearIntensityValue.ValidRangeByStandard = true;
                }

                // Aluminium bronze with mineral oil and hminm ≥ 0.07 forces JW to 600e-9 under
                // either standard. This replaces the product just computed, including any user
                // JOT, WML or WNS.
                if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze && input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.MineralOil && meanLubricantFilmThicknessMin_hminm >= 0.07)
                {
                    wearIntensityParam.WearIntensityValue.Value = 600.0 / 1000000000;
                }
                return wearIntensityParam;
            }
            #region Функция расчёта рабочей кривой

            /// <summary>
            /// Wear limit δWlimn by permissible wear type. Type a comes from tooth geometry, type b
            /// from the root thickness loss, type c from a material loss limit, and type d is 0.3 ·
            /// mx1 · cos γ. Any other type returns 1.
            /// </summary>
            public static double WheelNormalFlankLossLimitCalc(InputParameters input, double toothRootThicknessLoss_deltas)
            {
                double wheelNormalFlankLoss_deltaWlimn = 1;
                if (input.Coefficients.WearLoadCapacityTab.PermissibleWearType == WormPermissibleWearTypeByIso14521.a)
                {
                    if (input.Standard == WormStrengthStandard.IsoTs14521)
                    {
                        // ISO uses the actual thread thickness coefficient, while DIN uses a fixed
                        // π/2. For example, DIN with mx1 = 4, γ = 10° and αn = 20° gives 4 · 0.985
                        // · (1.571 - 0.728) ≈ 3.32.
                        wheelNormalFlankLoss_deltaWlimn = input.Geometry.AxialModule_mx1 * Math.Cos(input.Geometry.ReferenceLeadAngle_gammam1) * (Math.PI * (1 - input.Geometry.ThreadThicknessCoefficientWorm_starSmx1) - 2 * Math.Tan(input.Geometry.NormalPressureAngle_alfan));
                    }
                    if (input.Standard == WormStrengthStandard.Din3996)
                    {
                        wheelNormalFlankLoss_deltaWlimn = input.Geometry.AxialModule_mx1 * Math.Cos(input.Geometry.ReferenceLeadAngle_gammam1) * (Math.PI / 2 - 2 * Math.Tan(input.Geometry.NormalPressureAngle_alfan));
                    }
                }
                if (input.Coefficients.WearLoadCapacityTab.PermissibleWearType == WormPermissibleWearTypeByIso14521.b)
                {
                    // Projects the δs passed in from Calculate back onto the flank normal as δs ·
                    // cos γ.
                    wheelNormalFlankLoss_deltaWlimn = toothRootThicknessLoss_deltas * Math.Cos(input.Geometry.ReferenceLeadAngle_gammam1);
                }
                if (input.Coefficients.WearLoadCapacityTab.PermissibleWearType == WormPermissibleWearTypeByIso14521.c)
                {
                    // k combines z2, mx1, dm1, the wrap angle asin(b2H / da1) and the cosines of γ
                    // and αn. b2H must not exceed da1, or Math.Asin returns NaN.
                    double k = input.Geometry.TeethNumber_z.Wheel * 2 * input.Geometry.AxialModule_mx1 * input.Geometry.ReferenceDiameter_dm.Worm * Math.Asin(input.Geometry.WheelFaceWidth_b2H / input.Geometry.TipDiameter_da.Worm) / (Math.Cos(input.Geometry.ReferenceLeadAngle_gammam1) * Math.Cos(input.Geometry.NormalPressureAngle_alfan));

                    // cWorm is 8.8 for bronze and nickel bronze, 7.4 for aluminium bronze and 7
                    // for both cast irons; the loss limit is divided by k · cWorm.
                    double cWorm = 8.8;
                    if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze)
                    {
                        cWorm = 7.4;
                    }
                    if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron || input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.GreyCastIron)
                    {
                        cWorm = 7;
                    }

                    wheelNormalFlankLoss_deltaWlimn = input.Coefficients.WearLoadCapacityTab.MaterialLossLimit_deltamlim.Value / (k * cWorm);
                }
                if (input.Coefficients.WearLoadCapacityTab.PermissibleWearType == WormPermissibleWearTypeByIso14521.d)
                {
                    // For example, mx1 = 4 and γ = 10° give 0.3 · 4 · 0.985 ≈ 1.18.
                    wheelNormalFlankLoss_deltaWlimn = 0.3 * input.Geometry.AxialModule_mx1 * Math.Cos(input.Geometry.ReferenceLeadAngle_gammam1);
                }

                return wheelNormalFlankLoss_deltaWlimn;
            }

            #endregion Функция расчёта рабочей кривой

            /// <summary>
            /// δs = δWn / cos γ; at γ = 10° a flank loss of 0.1 becomes about 0.1015.
            /// </summary>
            public static double TootRrootThicknessLossCalc(double wheelNormalFlankLoss_deltaWn, double referenceLeadAngle_gammam1)
            {
                double toothRootThicknessLoss_deltas = wheelNormalFlankLoss_deltaWn / Math.Cos(referenceLeadAngle_gammam1);
                return toothRootThicknessLoss_deltas;
            }
        }

        #endregion Класс сопротивления истиранию

        #region Класс сопротивления поверхности

        /// <summary>
        /// Pitting check: the limit σHG, computed or given by the user, divided by σHm gives SH,
        /// with a minimum of 1.
        /// </summary>
        internal class PittingResistanceParametrs
        {
            public double PittingSafetyFactor_SH { get; set; }
            public double PittingSafetyFactor_SHmin { get; set; }
            public double MeanContactStressLimit_SigmaHG { get; set; }

            internal class MeanContactStressLimitParameters
            {
                public SterngthParameter PittingStrength_SigmaHlimT { get; set; } = new SterngthParameter();
                public double MeanContactStressLimitValue { get; set; }
                public double LifeFactor_Zh { get; set; }
                public double VelocityFactor_Zv { get; set; }
                public double SizeFactor_Zs { get; set; }
                public double GearRatioFactor_Zu { get; set; }
                public double LubricantFactor_Zoil { get; set; }
            }
            public MeanContactStressLimitParameters ContactStressLimitParam { get; set; } = new MeanContactStressLimitParameters();

            /// <summary>
            /// σHG = σHlimT · Zh · Zv · Zs · Zu · Zoil, and each factor can be overridden. For
            /// example, a bronze wheel with Lh = 5000, vg = 1, a = 100, u ≥ 20.5 and mineral oil
            /// gives 425 · 1.308 · 1 · 1 · 1 · 0.89 ≈ 494.6.
            /// </summary>
            public static MeanContactStressLimitParameters MeanContactStressLimitParametersCalc(InputParameters input, double slidingVelocity_vg)
            {
                MeanContactStressLimitParameters contactStressLimitParam = new MeanContactStressLimitParameters();

                // σHlimT by material. Aluminium bronze and both cast irons are flagged out of
                // range from vg ≥ 0.5, and materials not listed leave 0.
                if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.Bronze)
                {
                    contactStressLimitParam.PittingStrength_SigmaHlimT.Value = 425;
                }
                if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GC || input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GZ)
                {
                    contactStressLimitParam.PittingStrength_SigmaHlimT.Value = 520;
                }
                if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze)
                {
                    contactStressLimitParam.PittingStrength_SigmaHlimT.Value = 660;
                    if (slidingVelocity_vg >= 0.5)
                    {
                        contactStressLimitParam.PittingStrength_SigmaHlimT.ValidRangeByStandard = false;
                    }
                }
                if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron)
                {
                    contactStressLimitParam.PittingStrength_SigmaHlimT.Value = 490;
                    if (slidingVelocity_vg >= 0.5)
                    {
                        contactStressLimitParam.PittingStrength_SigmaHlimT.ValidRangeByStandard = false;
                    }
                }
                if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.GreyCastIron)
                {
                    contactStressLimitParam.PittingStrength_SigmaHlimT.Value = 350;
                    if (slidingVelocity_vg >= 0.5)
                    {
                        contactStressLimitParam.PittingStrength_SigmaHlimT.ValidRangeByStandard = false;
                    }
                }

                // A user σHlimT also resets the flag to true, so the range warning applies only to
                // table values.
                if (input.Coefficients.PittingResistanceTab.PittingStrength_SigmaHlimT.UserInput)
                {
                    contactStressLimitParam.PittingStrength_SigmaHlimT.Value = input.Coefficients.PittingResistanceTab.PittingStrength_SigmaHlimT.Value;
                    contactStressLimitParam.PittingStrength_SigmaHlimT.ValidRangeByStandard = true;
                }

                // Zh = (25000 / Lh)^(1/6): 5000 h gives about 1.308. The 1.6 cap applies below
                // roughly 1490 h, and lives above 25000 h give values below 1.
                contactStressLimitParam.LifeFactor_Zh = Math.Pow(25000 / input.Loading.LifeTime_Lh, 1.0 / 6.0);
                if (contactStressLimitParam.LifeFactor_Zh > 1.6)
                {
                    contactStressLimitParam.LifeFactor_Zh = 1.6;
                }

                if (input.Coefficients.PittingResistanceTab.LifeFactor_Zh.UserInput)
                {
                    contactStressLimitParam.LifeFactor_Zh = input.Coefficients.PittingResistanceTab.LifeFactor_Zh.Value;
                }

                // Zv = sqrt(5 / (4 + vg)): 1 at vg = 1 and about 0.707 at vg = 6.
                contactStressLimitParam.VelocityFactor_Zv = Math.Sqrt(5 / (4 + slidingVelocity_vg));

                if (input.Coefficients.PittingResistanceTab.VelocityFactor_Zv.UserInput)
                {
                    contactStressLimitParam.VelocityFactor_Zv = input.Coefficients.PittingResistanceTab.VelocityFactor_Zv.Value;
                }

                // Zs = sqrt(3000 / (2900 + a)), which is exactly 1 at a = 100 and decreases for
                // larger gears.
                contactStressLimitParam.SizeFactor_Zs = Math.Sqrt(3000 / (2900 + input.Geometry.CentreDistance_a));

                if (input.Coefficients.PittingResistanceTab.SizeFactor_Zs.UserInput)
                {
                    contactStressLimitParam.SizeFactor_Zs = input.Coefficients.PittingResistanceTab.SizeFactor_Zs.Value;
                }

                // Zu = (u / 20.5)^(1/6) below 20.5 and 1 from there on; u = 10 gives about 0.887.
                contactStressLimitParam.GearRatioFactor_Zu = Math.Pow(input.Geometry.GearRatio_u / 20.5, 1.0 / 6.0);
                if (input.Geometry.GearRatio_u >= 20.5)
                {
                    contactStressLimitParam.GearRatioFactor_Zu = 1;
                }

                if (input.Coefficients.PittingResistanceTab.GearRatioFactor_Zu.UserInput)
                {
                    contactStressLimitParam.GearRatioFactor_Zu = input.Coefficients.PittingResistanceTab.GearRatioFactor_Zu.Value;
                }

                // Zoil is 1 for polyglycol, 0.94 for polyalphaolefin, 0.89 for mineral oil and 0
                // for any other additive.
                if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                {
                    contactStressLimitParam.LubricantFactor_Zoil = 1;
                }
                if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
                {
                    contactStressLimitParam.LubricantFactor_Zoil = 0.94;
                }
                if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.MineralOil)
                {
                    contactStressLimitParam.LubricantFactor_Zoil = 0.89;
                }

                if (input.Coefficients.PittingResistanceTab.LubricantFactor_Zoil.UserInput)
                {
                    contactStressLimitParam.LubricantFactor_Zoil = input.Coefficients.PittingResistanceTab.LubricantFactor_Zoil.Value;
                }

                contactStressLimitParam.MeanContactStressLimitValue = contactStressLimitParam.PittingStrength_SigmaHlimT.Value * contactStressLimitParam.LifeFactor_Zh * contactStressLimitParam.VelocityFactor_Zv * contactStressLimitParam.SizeFactor_Zs * contactStressLimitParam.GearRatioFactor_Zu * contactStressLimitParam.LubricantFactor_Zoil;
                return contactStressLimitParam;
            }
        }

        #endregion Класс сопротивления поверхности

        #region Класс деформации червяка

        /// <summary>
        /// Worm shaft deflection against a limit. Sdelta = δlim / δm, with a minimum of 1.
        /// </summary>
        internal class WormDeflection
        {
            public double DeflectionSafetyFactor_Sdelta { get; set; }
            public double DeflectionSafetyFactor_Sdeltamin { get; set; }
            public double WormDeflection_deltam { get; set; }
            public double DeflectionLimitingValue_deltalim { get; set; }

            /// <summary>
            /// δm scales with Ftm2, the direction factor sqrt(tan²(γ + atan muzm) + tan²αn / cos²γ)
            /// and 1 / (1.1 · df1)^4. Unequal spans use 3.2e-5 · l11² · l12² / l1, and equal spans
            /// use 2e-6 · l1³. With l11 = l12 = l1 / 2 the first form gives 3.2e-5 · l1³ / 16 =
            /// 2e-6 · l1³, so the two forms agree there.
            /// </summary>
            public static double WormDeflectionCalc(InputParameters input, double wheelTangentialForce_Ftm2, double meanToothFrictionCoefficient_muzm)
            {
                double wormDeflection_deltam = 0;
                if (input.Other.BearingSpacing_l11 != input.Other.BearingSpacing_l12)
                {
                    wormDeflection_deltam = 0.000032 * Math.Pow(input.Other.BearingSpacing_l11, 2) * Math.Pow(input.Other.BearingSpacing_l12, 2) * wheelTangentialForce_Ftm2 * Math.Sqrt(Math.Pow(Math.Tan(input.Geometry.ReferenceLeadAngle_gammam1 + Math.Atan(meanToothFrictionCoefficient_muzm)), 2) + Math.Pow(Math.Tan(input.Geometry.NormalPressureAngle_alfan), 2) / Math.Pow(Math.Cos(input.Geometry.ReferenceLeadAngle_gammam1), 2)) / (Math.Pow(1.1 * input.Geometry.RootDiameter_df.Worm, 4) * input.Other.BearingSpacing_l1);
                }
                else
                {
                    wormDeflection_deltam = 0.000002 * Math.Pow(input.Other.BearingSpacing_l1, 3) * wheelTangentialForce_Ftm2 * Math.Sqrt(Math.Pow(Math.Tan(input.Geometry.ReferenceLeadAngle_gammam1 + Math.Atan(meanToothFrictionCoefficient_muzm)), 2) + Math.Pow(Math.Tan(input.Geometry.NormalPressureAngle_alfan), 2) / Math.Pow(Math.Cos(input.Geometry.ReferenceLeadAngle_gammam1), 2)) / Math.Pow(1.1 * input.Geometry.RootDiameter_df.Worm, 4);
                }
                return wormDeflection_deltam;
            }
        }

        #endregion Класс деформации червяка

        #region Класс прочности зуба на излом

        /// <summary>
        /// Tooth-root check: τF comes from the wheel tangential force and shape factors, τFG from
        /// the endurance limit and YNL. SF = τFG / τF, with a minimum of 1.1.
        /// </summary>
        internal class ToothRootStrengthParametrs
        {
            public double ToothBreakageSafetyFactor_SF { get; set; }
            public double ToothBreakageSafetyFactor_SFmin { get; set; }
            public double ShearStressAtToothRoot_tauF { get; set; }
            public double ShearStressLimitAtToothRoot_tauFG { get; set; }

            internal class ShearStressParameters
            {
                public double ShearStressAtToothRootValue { get;set; }
                public double ContactFactor_Yepsilon { get; set; }
                public double FormFactor_YF { get; set; }
                public double MeanToothRootThickness_sft2 { get; set; }
                public double LeadFactor_Ygamma { get; set; }
                public SterngthParameter RimThicknessFactor_YK { get; set; } = new SterngthParameter();
            }
            public ShearStressParameters ShearStressParam { get; set; } = new ShearStressParameters();

            internal class ShearStressLimitParameters
            {
                public double ShearStressLimitAtToothRootValue { get; set; }
                public double ShearEnduranceLimit_tauFlimT { get; set;}
                public double LifeFactor_YNL { get; set; }
            }
            public ShearStressLimitParameters ShearStressLimitParam { get; set; } = new ShearStressLimitParameters();

            #region Функция расчёта действительного напряжения

            /// <summary>
            /// τF = Ftm2 · Yε · YF · Yγ · YK / (b2H · mx1). The factors are built in order because
            /// YF uses sft2 after its override, and sft2 uses the root thickness loss δs from the
            /// wear stage.
            /// </summary>
            public static ShearStressParameters ShearStressParametersCalc(InputParameters input, double wheelTangentialForce_Ftm2, double toothRootThicknessLoss_deltas)
            {
                ShearStressParameters shearStressParam = new ShearStressParameters();

                shearStressParam.ContactFactor_Yepsilon = 0.5;

                if (input.Coefficients.ToothRootStrengthTab.ContactFactor_Yepsilon.UserInput)
                {
                    shearStressParam.ContactFactor_Yepsilon = input.Coefficients.ToothRootStrengthTab.ContactFactor_Yepsilon.Value;
                }

                // ISO tooth thickness is px1 · (1 - s*mx1); DIN replaces it with mx1 · π / 2.
                double toothThickness_SAN2a = input.Geometry.AxialPitch_px1 * (1 - input.Geometry.ThreadThicknessCoefficientWorm_starSmx1);
                if (input.Standard == WormStrengthStandard.Din3996)
                {
                    toothThickness_SAN2a = input.Geometry.AxialModule_mx1 * Math.PI / 2;
                }

                // Subtracts the wear loss δs and adds (dm2 - df2) · tan αn / cos γ; sft2 is then
                // 1.06 times this value.
                double meanToothRootThicknessTemp_sfm2 = toothThickness_SAN2a - toothRootThicknessLoss_deltas + (input.Geometry.ReferenceDiameter_dm.Wheel - input.Geometry.RootDiameter_df.Wheel) * Math.Tan(input.Geometry.NormalPressureAngle_alfan) / Math.Cos(input.Geometry.ReferenceLeadAngle_gammam1);

                shearStressParam.MeanToothRootThickness_sft2 = 1.06 * meanToothRootThicknessTemp_sfm2;
                if (input.Coefficients.ToothRootStrengthTab.MeanToothRootThickness_sft2.UserInput)
                {
                    shearStressParam.MeanToothRootThickness_sft2 = input.Coefficients.ToothRootStrengthTab.MeanToothRootThickness_sft2.Value;
                }

                // YF = 2.9 · mx1 / sft2; for example, mx1 = 4 and sft2 = 8 give 1.45.
                shearStressParam.FormFactor_YF = 2.9 * input.Geometry.AxialModule_mx1 / shearStressParam.MeanToothRootThickness_sft2;
                if (input.Coefficients.ToothRootStrengthTab.FormFactor_YF.UserInput)
                {
                    shearStressParam.FormFactor_YF = input.Coefficients.ToothRootStrengthTab.FormFactor_YF.Value;
                }

                shearStressParam.LeadFactor_Ygamma = 1 / Math.Cos(input.Geometry.ReferenceLeadAngle_gammam1);
                if (input.Coefficients.ToothRootStrengthTab.LeadFactor_Ygamma.UserInput)
                {
                    shearStressParam.LeadFactor_Ygamma = input.Coefficients.ToothRootStrengthTab.LeadFactor_Ygamma.Value;
                }

                shearStressParam.RimThicknessFactor_YK.Value = 1;
                // YK = 1.043 · ln(5.218 · mx1 / sk) when sk < 2 · mx1. This is about 1.0 at sk = 2
                // · mx1 and 1.72 at sk = mx1, and below that ratio the range flag is cleared.
                if (input.Other.RimThickness_sk / input.Geometry.AxialModule_mx1 < 2)
                {
                    shearStressParam.RimThicknessFactor_YK.Value = 1.043 * Math.Log(5.218 * input.Geometry.AxialModule_mx1 / input.Other.RimThickness_sk);
                }
                if (input.Other.RimThickness_sk / input.Geometry.AxialModule_mx1 < 1)
                {
                    shearStressParam.RimThicknessFactor_YK.ValidRangeByStandard = false;
                }

                // A user YK replaces only the value; the flag from the computed sk / mx1 check
                // stays.
                if (input.Coefficients.ToothRootStrengthTab.RimThicknessFactor_YK.UserInput)
                {
                    shearStressParam.RimThicknessFactor_YK.Value = input.Coefficients.ToothRootStrengthTab.RimThicknessFactor_YK.Value;
                }

                shearStressParam.ShearStressAtToothRootValue = wheelTangentialForce_Ftm2 * shearStressParam.ContactFactor_Yepsilon * shearStressParam.FormFactor_YF * shearStressParam.LeadFactor_Ygamma * shearStressParam.RimThicknessFactor_YK.Value / (input.Geometry.WheelFaceWidth_b2H * input.Geometry.AxialModule_mx1);

                return shearStressParam;
            }

            #endregion Функция расчёта действительного напряжения

            #region Функция расчёта предельного напряжения

            /// <summary>
            /// τFG = τFlimT · YNL. τFlimT comes from the Normal or Reduced material table. YNL
            /// rises as NL falls below 3e6, following the accuracy grade for bronze and nickel
            /// bronze and a fixed curve per material otherwise.
            /// </summary>
            public static ShearStressLimitParameters ShearStressLimitParametersCalc(InputParameters input, double stressCyclesNumber_NL)
            {
                ShearStressLimitParameters shearStressLimitParam = new ShearStressLimitParameters();

                if (input.Coefficients.ToothRootStrengthTab.ShearEnduranceLimitType == WormShearEnduranceLimitTypeByIso14521.Normal)
                {
                    if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.Bronze)
                    {
                        shearStressLimitParam.ShearEnduranceLimit_tauFlimT = 92;
                    }
                    if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GC || input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GZ)
                    {
                        shearStressLimitParam.ShearEnduranceLimit_tauFlimT = 100;
                    }
                    if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze)
                    {
                        shearStressLimitParam.ShearEnduranceLimit_tauFlimT = 128;
                    }
                    if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron)
                    {
                        shearStressLimitParam.ShearEnduranceLimit_tauFlimT = 115;
                    }
                    if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.GreyCastIron)
                    {
                        shearStressLimitParam.ShearEnduranceLimit_tauFlimT = 70;
                    }
                }
                if (input.Coefficients.ToothRootStrengthTab.ShearEnduranceLimitType == WormShearEnduranceLimitTypeByIso14521.Reduced)
                {
                    if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.Bronze)
                    {
                        shearStressLimitParam.ShearEnduranceLimit_tauFlimT = 82;
                    }
                    if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GC || input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GZ)
                    {
                        shearStressLimitParam.ShearEnduranceLimit_tauFlimT = 90;
                    }
                    if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze)
                    {
                        shearStressLimitParam.ShearEnduranceLimit_tauFlimT = 120;
                    }
                    if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron)
                    {
                        shearStressLimitParam.ShearEnduranceLimit_tauFlimT = 115;
                    }
                    if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.GreyCastIron)
                    {
                        shearStressLimitParam.ShearEnduranceLimit_tauFlimT = 70;
                    }
                }
                if (input.Coefficients.ToothRootStrengthTab.ShearEnduranceLimit_tauFlimT.UserInput)
                {
                    shearStressLimitParam.ShearEnduranceLimit_tauFlimT = input.Coefficients.ToothRootStrengthTab.ShearEnduranceLimit_tauFlimT.Value;
                }

                // For bronze and nickel bronze, DinUpTo7 gives 1, and each coarser grade has its
                // own low-cycle cap and threshold. The curve (3e6 / NL)^0.16 nearly meets each cap
                // at its threshold: Din9 at 230000 gives about 1.508 against 1.5. A grade not
                // listed leaves YNL at 0.
                if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.Bronze || input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GZ || input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GC)
                {
                    if (input.Other.AccordingAccuracyGradeDIN == WormAccordingAccuracyGradeDINByIso14521.DinUpTo7)
                    {
                        shearStressLimitParam.LifeFactor_YNL = 1;
                    }
                    if (input.Other.AccordingAccuracyGradeDIN == WormAccordingAccuracyGradeDINByIso14521.Din8)
                    {
                        if (stressCyclesNumber_NL < 830000)
                        {
                            shearStressLimitParam.LifeFactor_YNL = 1.25;
                        }
                        else if (stressCyclesNumber_NL >= 830000 && stressCyclesNumber_NL < 3000000)

                        {
                            // NL = 1e6 gives 3^0.16 ≈ 1.192; from 3e6 cycles on, the factor is 1.
                            shearStressLimitParam.LifeFactor_YNL = Math.Pow(3000000 / stressCyclesNumber_NL, 0.16);
                        }
                        else
                        {
                            shearStressLimitParam.LifeFactor_YNL = 1;
                        }
                    }
                    if (input.Other.AccordingAccuracyGradeDIN == WormAccordingAccuracyGradeDINByIso14521.Din9)
                    {
                        if (stressCyclesNumber_NL < 230000)
                        {
                            shearStressLimitParam.LifeFactor_YNL = 1.5;
                        }
                        else if (stressCyclesNumber_NL >= 230000 && stressCyclesNumber_NL < 3000000)

                        {
                            shearStressLimitParam.LifeFactor_YNL = Math.Pow(3000000 / stressCyclesNumber_NL, 0.16);
                        }
                        else
                        {
                            shearStressLimitParam.LifeFactor_YNL = 1;
                        }
                    }
                    if (input.Other.AccordingAccuracyGradeDIN == WormAccordingAccuracyGradeDINByIso14521.Din10)
                    {
                        if (stressCyclesNumber_NL < 95000)
                        {
                            shearStressLimitParam.LifeFactor_YNL = 1.75;
                        }
                        else if (stressCyclesNumber_NL >= 95000 && stressCyclesNumber_NL < 3000000)

                        {
                            shearStressLimitParam.LifeFactor_YNL = Math.Pow(3000000 / stressCyclesNumber_NL, 0.16);
                        }
                        else
                        {
                            shearStressLimitParam.LifeFactor_YNL = 1;
                        }
                    }
                    if (input.Other.AccordingAccuracyGradeDIN == WormAccordingAccuracyGradeDINByIso14521.Din11)
                    {
                        if (stressCyclesNumber_NL < 40000)
                        {
                            shearStressLimitParam.LifeFactor_YNL = 2;
                        }
                        else if (stressCyclesNumber_NL >= 40000 && stressCyclesNumber_NL < 3000000)

                        {
                            shearStressLimitParam.LifeFactor_YNL = Math.Pow(3000000 / stressCyclesNumber_NL, 0.16);
                        }
                        else
                        {
                            shearStressLimitParam.LifeFactor_YNL = 1;
                        }
                    }
                    if (input.Other.AccordingAccuracyGradeDIN == WormAccordingAccuracyGradeDINByIso14521.Din12)
                    {
                        if (stressCyclesNumber_NL < 10000)
                        {
                            shearStressLimitParam.LifeFactor_YNL = 2.5;
                        }
                        else if (stressCyclesNumber_NL >= 10000 && stressCyclesNumber_NL < 3000000)

                        {
                            shearStressLimitParam.LifeFactor_YNL = Math.Pow(3000000 / stressCyclesNumber_NL, 0.16);
                        }
                        else
                        {
                            shearStressLimitParam.LifeFactor_YNL = 1;
                        }
                    }
                }
                // Aluminium bronze uses the Din11-shaped curve and spheroidal graphite iron the
                // Din12-shaped one, whatever the accuracy grade.
                if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze)
                {
                    if (stressCyclesNumber_NL < 40000)
                    {
                        shearStressLimitParam.LifeFactor_YNL = 2;
                    }
                    else if (stressCyclesNumber_NL >= 40000 && stressCyclesNumber_NL < 3000000)

                    {
                        shearStressLimitParam.LifeFactor_YNL = Math.Pow(3000000 / stressCyclesNumber_NL, 0.16);
                    }
                    else
                    {
                        shearStressLimitParam.LifeFactor_YNL = 1;
                    }
                }
                if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron)
                {
                    if (stressCyclesNumber_NL < 10000)
                    {
                        shearStressLimitParam.LifeFactor_YNL = 2.5;
                    }
                    else if (stressCyclesNumber_NL >= 10000 && stressCyclesNumber_NL < 3000000)

                    {
                        shearStressLimitParam.LifeFactor_YNL = Math.Pow(3000000 / stressCyclesNumber_NL, 0.16);
                    }
                    else
                    {
                        shearStressLimitParam.LifeFactor_YNL = 1;
                    }
                }
                if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.GreyCastIron)
                {
                    // Grey cast iron uses exponent 0.09, giving 3000^0.09 ≈ 2.06 at its 1000-cycle
                    // threshold, close to its cap of 2.
                    if (stressCyclesNumber_NL < 1000)
                    {
                        shearStressLimitParam.LifeFactor_YNL = 2;
                    }
                    else if (stressCyclesNumber_NL >= 1000 && stressCyclesNumber_NL < 3000000)

                    {
                        shearStressLimitParam.LifeFactor_YNL = Math.Pow(3000000 / stressCyclesNumber_NL, 0.09);
                    }
                    else
                    {
                        shearStressLimitParam.LifeFactor_YNL = 1;
                    }
                }

                if (input.Coefficients.ToothRootStrengthTab.LifeFactor_YNL.UserInput)
                {
                    shearStressLimitParam.LifeFactor_YNL = input.Coefficients.ToothRootStrengthTab.LifeFactor_YNL.Value;
                }

                shearStressLimitParam.ShearStressLimitAtToothRootValue = shearStressLimitParam.ShearEnduranceLimit_tauFlimT * shearStressLimitParam.LifeFactor_YNL;

                return shearStressLimitParam;
            }

            #endregion Функция расчёта предельного напряжения
        }

        #endregion Класс прочности зуба на излом

        #region Класс расчёта температуры масла

        /// <summary>
        /// Temperature state for whichever lubrication type ran. ST is ThetaSlim / ThetaS for
        /// splash and PK / PV for spray, with a minimum of 1.1 in both cases. ThetaM from either
        /// branch feeds the film thickness calculation.
        /// </summary>
        internal class CalculationTemperature
        {
            public double TemperatureSafetyFactor_ST { get; set; }
            public double TemperatureMinimumSafetyFactor_STmin { get; set; }
            public double WheelBulkTemperature_ThetaM { get; set; }

            internal class SplashLubricationParameters
            {
                public double OilSumpTemperatureLimilt_ThetaSlim { get; set; }

                public SterngthParameter OilSumpTemperature_ThetaS { get; set; } = new SterngthParameter();
                public double OilSumpAndWheelBulkTemperatureDifference_deltaTheta { get; set; }

                #region Функции расчёта параметров

                /// <summary>
                /// ThetaS = Theta0 + (Δ2 · T2 / (a / 63)³ + Δ1) · a universal factor, where Δ1 and
                /// Δ2 are fitted to n1, nu40, u and a, with separate fits for housings with and
                /// without a fan. Outside a 63..400, n1 60..3000 or u 10..40, or without a
                /// well-ribbed cast-iron housing, the value is still computed but flagged out of
                /// range.
                /// </summary>
                public static SterngthParameter OilSumpTemperaturCalc(InputParameters input, double wormRotationalSpeed_n1, double WheelTorque_T2)
                {
                    SterngthParameter oilSumpTemperature_ThetaS = new SterngthParameter();
                    if (input.Geometry.CentreDistance_a < 63 || input.Geometry.CentreDistance_a > 400 || wormRotationalSpeed_n1 < 60 || wormRotationalSpeed_n1 > 3000 || input.Geometry.GearRatio_u < 10 || input.Geometry.GearRatio_u > 40 || !input.MaterialAndLubrication.SplashLubricationParam.WellRibbedHousingMadeOutOfCastIron)
                    {
                        oilSumpTemperature_ThetaS.ValidRangeByStandard = false;
                    }

                    double deltaTemperature1 = 0;
                    double deltaTemperature2 = 0;
                    double universalFactor = 0;
                    // The bases must stay positive for Math.Pow with fractional exponents. n1
                    // below about 13.8 rpm, a below 48 with a fan, or nu40 above 1080 without a
                    // fan gives NaN.
                    if (input.MaterialAndLubrication.SplashLubricationParam.HousingWithFan)
                    {
                        deltaTemperature2 = 0.039 * Math.Pow(wormRotationalSpeed_n1 / 60 + 2, 0.34) * Math.Pow(input.MaterialAndLubrication.KinematicViscosity_nu40 / 100, -0.17) * Math.Pow(input.Geometry.GearRatio_u, -0.22) * Math.Pow(input.Geometry.CentreDistance_a - 48, 0.34);
                        deltaTemperature1 = 0.081 * Math.Pow(wormRotationalSpeed_n1 / 60 - 0.23, 0.70) * Math.Pow(input.MaterialAndLubrication.KinematicViscosity_nu40 / 100, 0.41) * Math.Pow(input.Geometry.CentreDistance_a + 32, 0.63);
                    }
                    if (!input.MaterialAndLubrication.SplashLubricationParam.HousingWithFan)
                    {
                        deltaTemperature2 = 0.034 * Math.Pow(wormRotationalSpeed_n1 / 60 + 0.22, 0.43) * Math.Pow(10.8 - input.MaterialAndLubrication.KinematicViscosity_nu40 / 100, -0.0636) * Math.Pow(input.Geometry.GearRatio_u, -0.18) * Math.Pow(input.Geometry.CentreDistance_a - 20.4, 0.26);
                        deltaTemperature1 = 0.0523 * Math.Pow(wormRotationalSpeed_n1 / 60 + 0.28, 0.68) * Math.Pow((Math.Abs(input.MaterialAndLubrication.KinematicViscosity_nu40 / 100 - 2.203)), 0.0237) * Math.Pow(input.Geometry.CentreDistance_a + 22.36, 0.915);
                    }

                    // Mineral oil gets the largest correction (numerator 9), polyalphaolefin gets
                    // 5 and polyglycol none. An additive not listed leaves the factor at 0, so
                    // ThetaS equals Theta0.
                    if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.MineralOil)
                    {
                        universalFactor = 1 + 9 / ((0.012 * input.Geometry.GearRatio_u + 0.092) * Math.Pow(wormRotationalSpeed_n1, 0.5) - 0.754 * input.Geometry.GearRatio_u + 82.877);
                    }
                    if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
                    {
                        universalFactor = 1 + 5 / ((0.012 * input.Geometry.GearRatio_u + 0.092) * Math.Pow(wormRotationalSpeed_n1, 0.5) - 0.754 * input.Geometry.GearRatio_u + 82.877);
                    }
                    if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                    {
                        universalFactor = 1;

                    }

                    // The (a / 63)³ divisor is 1 at a = 63, so larger gears reduce the
                    // torque-dependent rise with the cube of their size.
                    oilSumpTemperature_ThetaS.Value = input.Other.AmbientTemperature_Theta0 + (deltaTemperature2 * WheelTorque_T2 / Math.Pow(input.Geometry.CentreDistance_a / 63, 3) + deltaTemperature1) * universalFactor;
                    return oilSumpTemperature_ThetaS;
                }

                /// <summary>
                /// 90 °C for mineral oil and any unlisted additive, and 100 °C for both synthetics.
                /// </summary>
                public static double OilSumpTemperatureLimiltCalc(WormLubricationAdditiveTypeByIso14521 lubricationAdditiveType)
                {
                    double oilSumpTemperatureLimilt_ThetaSlim = 90;
                    if (lubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin || lubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                    {
                        oilSumpTemperatureLimilt_ThetaSlim = 100;
                    }

                    return oilSumpTemperatureLimilt_ThetaSlim;
                }

                /// <summary>
                /// ΔTheta = PVz / (cOil · b2R · dm2 · 1e-6). cOil is 4190 below 150 rpm and 1940 +
                /// 15 · n1 from there on, and the two meet at 4190 for n1 = 150. Both shrink by 0.8
                /// when the wheel is not immersed; n1 = 1500 gives 24440.
                /// </summary>
                public static double OilSumpAndWheelBulkTemperatureDifferenceCalc(InputParameters input, double wormRotationalSpeed_n1, double meshingPowerLoss_PVz)
                {
                    double immersedWheel = 1;
                    if (!input.MaterialAndLubrication.SplashLubricationParam.ImmersedWheel)
                    {
                        immersedWheel = 0.8;
                    }

                    double cOil = 4190 * immersedWheel;
                    if (wormRotationalSpeed_n1 >= 150)
                    {
                        cOil = immersedWheel * (1940 + 15 * wormRotationalSpeed_n1);
                    }

                    double tempValue1 = input.Geometry.WheelRimWidth_b2R * input.Geometry.ReferenceDiameter_dm.Wheel * 0.000001;

                    return meshingPowerLoss_PVz / (cOil * tempValue1);
                }

                #endregion Функции расчёта параметров
            }
            public SplashLubricationParameters SplashLubricationParam { get; set; } = new SplashLubricationParameters();

            internal class SprayLubricationParameters
            {
                public double CoolingCapacity_PK { get; set; }
                public double LubricantKinematicViscosity_nuE { get; set; }
                public double SprayTemperature_Thetaoil { get; set; }

                #region Функции расчёта параметров

                /// <summary>
                /// PK = 1900 · ρ · Qoil · (Thetaout - Thetain); the defaults give 950.
                /// </summary>
                public static double CoolingCapacityCalc(InputParameters.WormMaterialAndLubrication lubricationParam)
                {
                    double cOil = 1900;
                    double deltaTheta = lubricationParam.SprayLubricationParam.OilEntranceTemperature_Thetaout - lubricationParam.SprayLubricationParam.OilEntranceTemperature_Thetain;

                    double coolingCapacity_PK = cOil * lubricationParam.LubricantDensity_rooil * lubricationParam.SprayLubricationParam.SprayQuantity_Qoil * deltaTheta;
                    return coolingCapacity_PK;
                }

                /// <summary>
                /// ThetaM = Thetaoil + 16 · (72.5 u / n1)^0.35 · (nuE / 55)^0.35 · (160 / a)^0.6 ·
                /// PVz / 1000, with n1 floored at 150 in the first term. At u = 20, n1 = 1450, nuE
                /// = 55 and a = 160 all three power terms are 1, so ThetaM = Thetaoil + 0.016 ·
                /// PVz.
                /// </summary>
                public static double WheelBulkTemperatureCalc(InputParameters.WormGeometry geom, double wormRotationalSpeed_n1, double meshingPowerLoss_PVz, double SprayTemperature_Thetaoil, double lubricantKinematicViscosity_nuE)
                {
                    double tempValue1 = Math.Pow(geom.GearRatio_u * 72.5 / wormRotationalSpeed_n1, 0.35);
                    if (wormRotationalSpeed_n1 < 150)
                    {
                        tempValue1 = Math.Pow(geom.GearRatio_u * 72.5 / 150, 0.35);
                    }
                    double tempValue2 = Math.Pow(lubricantKinematicViscosity_nuE / 55, 0.35);
                    double tempValue3 = Math.Pow(160 / geom.CentreDistance_a, 0.6);
                    double wheelBulkTemperature_ThetaM = SprayTemperature_Thetaoil + 16 * tempValue1 * tempValue2 * tempValue3 * meshingPowerLoss_PVz / 1000;
                    return wheelBulkTemperature_ThetaM;
                }

                #endregion Функции расчёта параметров
            }
            public SprayLubricationParameters SprayLubricationParam { get; set; } = new SprayLubricationParameters();
        }

        #endregion Класс расчёта температуры масла

        #region Класс результатов расчёта

        /// <summary>
        /// Output view filled at the end of Calculate. Its SterngthParameter and ForceParameters
        /// members are the same objects as the calculation state, not copies.
        /// </summary>
        internal class ResultCalculation
        {
            /// <summary>
            /// Factors shown in the coefficient window, both those computed and those replaced by
            /// the user.
            /// </summary>
            internal class CoefficientWindow
            {
                internal class Efficiency
                {
                    public SterngthParameter MeanLubricantFilmThickness_hstar { get; set; } = new SterngthParameter();
                    public SterngthParameter BaseFrictionCoefficient_mu0T { get; set; } = new SterngthParameter();
                    public double SizeFactor_YS { get; set; }
                    public double GeometryFactor_YG { get; set; }
                    public double MaterialFactor_YW { get; set; }
                    public double GeometryFactor_YR { get; set; }
                    public double IdleRunningPowerLoss_PV0 { get; set; }
                    public double BearingPowerLoss_PVLR { get; set; }
                    public double SealingPowerLoss_PVD { get; set; }
                    public double MeshingPowerLoss_PVz { get; set; }
                }
                public Efficiency EfficiencyTab { get; set; } = new Efficiency();

                internal class WearLoadCapacity
                {
                    public SterngthParameter ReferenceWearIntensity_JOT { get; set; } = new SterngthParameter();
                    public double LubricantStructureFactor_WS { get; set; }
                    public SterngthParameter LubricantStructureFactor_WML { get; set; } = new SterngthParameter();
                    public double StartFactor_WNS { get; set; }
                    public double PressureFactor_WH { get; set; }
                    public double MeanSlidingPath_sstar { get; set; }
                    public double MeanLubricantFilmThicknessMin_hminm { get; set; }
                    /// <summary>
                    /// Always overwritten by Calculate with the δs actually used.
                    /// </summary>
                    public double ToothRootThicknessLoss_deltas { get; set; } = 0.1;
                    public WormPermissibleWearTypeByIso14521 PermissibleWearType { get; set; }
                    public double MaterialLossLimit_deltamlim { get; set; }
                    public double WheelNormalFlankLoss_deltaWlimn { get; set; }
                }
                public WearLoadCapacity WearLoadCapacityTab { get; set; } = new WearLoadCapacity();

                internal class PittingResistance
                {
                    public double WheelElasticityModulus_E2 { get; set; }
                    public double WheelPoissonRatio_nu2 { get; set; }
                    public double ElasticityEquivalentModulus_Ered { get; set; }
                    public SterngthParameter MeanHertzianStress_pstarm { get; set; } = new SterngthParameter();
                    public SterngthParameter PittingStrength_SigmaHlimT { get; set; } = new SterngthParameter();
                    public double LifeFactor_Zh { get; set; }
                    public double VelocityFactor_Zv { get; set; }
                    public double SizeFactor_Zs { get; set; }
                    public double GearRatioFactor_Zu { get; set; }
                    public double LubricantFactor_Zoil { get; set; }
                    public double MeanContactStressLimit_SigmaHG { get; set; }
                }
                public PittingResistance PittingResistanceTab { get; set; } = new PittingResistance();

                internal class Deflection
                {
                    public double DeflectionLimitingValue_deltalim { get; set; }
                }
                public Deflection DeflectionTab { get; set; } = new Deflection();

                internal class ToothRootStrength
                {
                    public double ContactFactor_Yepsilon { get; set; }
                    public double FormFactor_YF { get; set; }
                    public double MeanToothRootThickness_sft2 { get; set; }
                    public double LeadFactor_Ygamma { get; set; }
                    public SterngthParameter RimThicknessFactor_YK { get; set; } = new SterngthParameter();
                    public WormShearEnduranceLimitTypeByIso14521 ShearEnduranceLimitType { get;set; }
                    public double ShearEnduranceLimit_tauFlimT { get;set; }
                    public double LifeFactor_YNL { get; set; }
                    public double ShearStressLimitAtToothRoot_tauFG { get; set; }
                }
                public ToothRootStrength ToothRootStrengthTab { get; set; } = new ToothRootStrength();

                internal class Temperature
                {
                    public double OilSumpTemperatureLimilt_ThetaSlim { get; set; }
                    public double CoolingCapacity_PK { get; set; }
                }
                public Temperature TemperatureTab { get; set; } = new Temperature();
            }
            public CoefficientWindow Coefficient { get; set; } = new CoefficientWindow();

            /// <summary>
            /// Final loads, stresses and safety factors shown in the results window.
            /// </summary>
            internal class ResultWindow
            {
                /// <summary>
                /// Calculate replaces this with DynamicParam.ForceParam itself.
                /// </summary>
                public DynamicParametrs.ForceParameters LoadTab { get; set; } = new DynamicParametrs.ForceParameters();

                internal class Efficiency
                {
                    public double TotalEfficiency_etages { get; set; }
                    public double TotalPowerLoss_PV { get; set; }
                    public double MeanToothFrictionCoefficient_muzm { get; set; }
                }
                public Efficiency EfficiencyTab { get; set; } = new Efficiency();

                internal class WearLoadCapacity
                {
                    public double WheelNormalFlankLoss_deltaWn { get; set; }
                    public double WearPath_sWm { get; set; }
                    /// <summary>
                    /// Value with LowerLimit and LimitCondition. IsInRange on the five safety
                    /// factors decides AreResultsValid.
                    /// </summary>
                    public StandardizedParameter WearSafetyFactor_SW { get; set;} = new StandardizedParameter();
                }
                public WearLoadCapacity WearLoadCapacityTab { get; set; } = new WearLoadCapacity();

                internal class PittingResistance
                {
                    public double MeanContactStress_SigmaHm { get; set; }
                    public StandardizedParameter PittingSafetyFactor_SH { get; set; } = new StandardizedParameter();
                }
                public PittingResistance PittingResistanceTab { get; set; } = new PittingResistance();

                internal class Deflection
                {
                    public double WormDeflection_deltam { get; set; }
                    public StandardizedParameter DeflectionSafetyFactor_Sdelta { get; set;} = new StandardizedParameter();
                }
                public Deflection DeflectionTab { get; set; } = new Deflection();

                internal class ToothRootStrength
                {
                    public double ShearStressAtToothRoot_tauF { get; set; }
                    public StandardizedParameter ToothBreakageSafetyFactor_SF { get; set; } = new StandardizedParameter();
                }
                public ToothRootStrength ToothRootStrengthTab { get; set; } = new ToothRootStrength();

                internal class Temperature
                {
                    /// <summary>
                    /// For spray lubrication this keeps the default SterngthParameter, because only
                    /// the splash branch computes ThetaS.
                    /// </summary>
                    public SterngthParameter OilSumpTemperature_ThetaS { get; set; } = new SterngthParameter();
                    public StandardizedParameter TemperatureSafetyFactor_ST { get; set; } = new StandardizedParameter();
                    public double WheelBulkTemperature_ThetaM { get; set; }
                }
                public Temperature TemperatureTab { get; set; } = new Temperature();
            }
            public ResultWindow Result { get; set; } = new ResultWindow();
        }

        #endregion Класс результатов расчёта

        #region Вспомагательные классы

        /// <summary>
        /// A value plus a flag saying whether the inputs that produced it lie inside the standard's
        /// validity range. The flag starts true and is cleared by the helpers for out-of-range
        /// cases.
        /// </summary>
        internal class SterngthParameter
        {
            public double Value { get; set; }
            public bool ValidRangeByStandard { get; set; } = true;
        }

        /// <summary>
        /// Override slot: Value replaces the computed factor only when UserInput is true.
        /// </summary>
        internal class CoefficientWindowParameters
        {
            public double Value { get; set; }
            public bool UserInput { get; set; }
        }

        #endregion Вспомагательные классы

        #region Поля

        /// <summary>
        /// State of the finished run, filled stage by stage by Calculate.
        /// </summary>
        public InputParameters Input { get; set; } = new InputParameters();
        public DynamicParametrs DynamicParam { get; set; } = new DynamicParametrs();

        public WormWearLoadCapacity WearLoadCapacity { get; set; } =  new WormWearLoadCapacity();

        public PittingResistanceParametrs PittingResistance { get; set; } = new PittingResistanceParametrs();

        public WormDeflection Deflection { get; set; } = new WormDeflection();

        public ToothRootStrengthParametrs ToothRootStrength { get; set; } = new ToothRootStrengthParametrs();

        public CalculationTemperature Temperature { get; set; } = new CalculationTemperature();

        public ResultCalculation OutputWindows { get; set; } = new ResultCalculation();

        /// <summary>
        /// Starts true and is cleared only by Calculate, when a safety factor is out of range.
        /// </summary>
        public bool AreResultsValid { get; set; } = true;

        #endregion Поля

        #region Основной метод Расчета прочностных характеристик

        /// <summary>
        /// Runs the whole calculation for one gear pair and returns a new instance. The order
        /// matters: inputs are copied first, then speeds, torques and losses, then contact stress
        /// and temperature. Film thickness, wear, pitting, deflection and tooth root follow, and
        /// the output windows and AreResultsValid come last.
        /// </summary>
        public static StrengthCalculationIso Calculate(WormGearPair wormGear, GearData calcData)
        {
            // Copies the value and the UseValue flag from a unit-bearing UI parameter into an
            // override slot.
            void ConvertFromInputUnitParameterToParameters(CoefficientWindowParameters param, DoubleDefaultUnitParameter inputUnitParam)
            {
                param.Value = inputUnitParam.Value;
                param.UserInput = inputUnitParam.UseValue;
            }

            // The same copy for UI parameters without a unit.
            void ConvertFromInputParameterToParameters(CoefficientWindowParameters param, DoubleDefaultVarParameter inputParam)
            {
                param.Value = inputParam.Value;
                param.UserInput = inputParam.UseValue;
            }

            // Both local functions below capture these two objects, so they see the input only
            // after the copying section has filled it.
            StrengthCalculationIso strength = new StrengthCalculationIso();
            InputParameters input = new InputParameters();

            //Потери мощности при вводе мощности через червяк (итерационно)
            void WormPowerInputCalc(bool isUserBearingPowerLoss, bool isUserMeshingPowerLoss)
            {
                // Used for ByWorm only: the wheel torque depends on the losses, and the losses
                // depend on wheel power, so the loop repeats up to 15 times. With both the bearing
                // and the meshing loss overridden there is nothing to iterate, and one
                // InternalCalc pass is enough.
                if (isUserBearingPowerLoss && isUserMeshingPowerLoss)
                {
                    strength.DynamicParam.Loss.PowerLossParam.BearingPowerLoss_PVLR = input.Coefficients.EfficiencyTab.BearingPowerLoss_PVLR.Value;
                    strength.DynamicParam.Loss.PowerLossParam.MeshingPowerLoss_PVz = input.Coefficients.EfficiencyTab.MeshingPowerLoss_PVz.Value;
                    InternalCalc();
                    return;
                }

                for (int i = 0; i < 15; i++)
                {
                    // Wheel power from the previous pass, compared after this pass's InternalCalc
                    // to test convergence.
                    double power_PV_i = strength.DynamicParam.ForceParam.Power_P.Wheel;
                    //Потери на зацепление в возможно первом приближении
                    if (i == 0)
                    {
                        // The first pass leaves out meshing and bearing losses, unless
                        // InternalCalc applies an override, to obtain a starting wheel torque.
                        strength.DynamicParam.Loss.PowerLossParam.BearingPowerLoss_PVLR = 0;
                        strength.DynamicParam.Loss.PowerLossParam.MeshingPowerLoss_PVz = 0;
                    }
                    else
                    {
                        // Later passes recompute PVz from the current T2 and ηz, and PVLR from the
                        // current P2.
                        strength.DynamicParam.Loss.PowerLossParam.MeshingPowerLoss_PVz = 0.1 * strength.DynamicParam.ForceParam.Torque_T.Wheel * strength.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm / input.Geometry.GearRatio_u * (1 / strength.DynamicParam.Loss.EfficiencyParam.GearEfficiency_etaz - 1);
                        strength.DynamicParam.Loss.PowerLossParam.BearingPowerLoss_PVLR = DynamicParametrs.EfficiencyAndPowerLoss.PowerLoss.BearingPowerLossCalc(input, strength.DynamicParam.ForceParam.Power_P.Wheel);
                    }

                    // Stops after any pass but the first once P2 changes by less than 0.1 % of
                    // worm power. Otherwise the values after the 15th pass remain.
                    InternalCalc();

                    //Ищем погрешность первого и нашего приближения, если как на задано выходим
                    if (i != 0 && Math.Abs(power_PV_i - strength.DynamicParam.ForceParam.Power_P.Wheel) < 0.001 * strength.DynamicParam.ForceParam.Power_P.Worm) break;
                }
            }

            // One pass: applies the loss overrides, sums PV, takes the efficiency from worm power
            // and derives the wheel torque and power. The torque step is skipped for any driving
            // type other than the two listed.
            void InternalCalc()
            {
                // Overrides are applied on every pass so that the iteration cannot replace them.
                if (input.Coefficients.EfficiencyTab.MeshingPowerLoss_PVz.UserInput)
                {
                    strength.DynamicParam.Loss.PowerLossParam.MeshingPowerLoss_PVz = input.Coefficients.EfficiencyTab.MeshingPowerLoss_PVz.Value;
                }
                if (input.Coefficients.EfficiencyTab.BearingPowerLoss_PVLR.UserInput)
                {
                    strength.DynamicParam.Loss.PowerLossParam.BearingPowerLoss_PVLR = input.Coefficients.EfficiencyTab.BearingPowerLoss_PVLR.Value;
                }

                //Вычисляем потери передачи и шпинделя
                strength.DynamicParam.Loss.TotalPowerLoss_PV = strength.DynamicParam.Loss.PowerLossParam.MeshingPowerLoss_PVz + strength.DynamicParam.Loss.PowerLossParam.IdleRunningPowerLoss_PV0 + strength.DynamicParam.Loss.PowerLossParam.BearingPowerLoss_PVLR + strength.DynamicParam.Loss.PowerLossParam.SealingPowerLoss_PVD;
                //Вычисляем общий КПД
                strength.DynamicParam.Loss.TotalEfficiency_etages = DynamicParametrs.EfficiencyAndPowerLoss.TotalEfficiencyCalc(input.Loading.DrivingType, input.Loading.PowerInputType, strength.DynamicParam.Loss.TotalPowerLoss_PV, strength.DynamicParam.ForceParam.Power_P.Worm);
                //Вычисляем момент вращения
                if (input.Loading.DrivingType == WormDrivingTypeByIso14521.WormDrivingWheel)
                {
                    // Worm driving: T2 = T1 · η · u.
                    strength.DynamicParam.ForceParam.Torque_T.Wheel = strength.DynamicParam.ForceParam.Torque_T.Worm * strength.DynamicParam.Loss.TotalEfficiency_etages * input.Geometry.GearRatio_u;
                }
                if (input.Loading.DrivingType == WormDrivingTypeByIso14521.WheelDrivingWorm)
                {
                    // Wheel driving: T2 = T1 · u / η, because the worm is then the output.
                    strength.DynamicParam.ForceParam.Torque_T.Wheel = strength.DynamicParam.ForceParam.Torque_T.Worm * input.Geometry.GearRatio_u / strength.DynamicParam.Loss.TotalEfficiency_etages;
                }

                //Вычисляем мощность
                strength.DynamicParam.ForceParam.Power_P.Wheel = DynamicParametrs.ForceParameters.PowerCalc(strength.DynamicParam.ForceParam.WormRotationalSpeed_n.Wheel, strength.DynamicParam.ForceParam.Torque_T.Wheel);
            }

            #region преобразование входных данных из таблиц конструктора передачи в класс

            //Геометрия передачи 
            #region Преобразование данных геометрии из онляйн модели в параметры в классе

            input.Geometry.AxialPitch_px1 = calcData.WormStandardGeometricalParameters.Pitch.AxialPitch_px1;
            // Geometry comes straight from the standard geometrical parameters, with no unit
            // conversion.
            input.Geometry.AxialModule_mx1 = calcData.WormStandardGeometricalParameters.Module.AxialModule_mx1;
            input.Geometry.CentreDistance_a = calcData.WormStandardGeometricalParameters.CentreDistance_a;
            input.Geometry.DiameterQuotient_q1 = calcData.WormStandardGeometricalParameters.Pitch.DiameterQuotient_q1;
            input.Geometry.GearRatio_u = calcData.WormStandardGeometricalParameters.GearRatio_u;
            input.Geometry.NormalPressureAngle_alfan = calcData.WormStandardGeometricalParameters.Angle.NormalPressureAngle_alfan;
            input.Geometry.NormalPressureAngle_alfanDg = calcData.WormStandardGeometricalParameters.AngleInDg.NormalPressureAngle_alfan;
            input.Geometry.OutsideDiameter_de2 = calcData.WormStandardGeometricalParameters.DiameterAndRadius.OutsideDiameter_de2.Value;
            input.Geometry.ProfileShiftCoefficientWheel_x2 = calcData.WormStandardGeometricalParameters.Thickness.ProfileShiftCoefficientWheel_x2;
            input.Geometry.ProfilesType = calcData.WormTypeModelData.WormProfilesType;
            input.Geometry.ReferenceDiameter_dm = calcData.WormStandardGeometricalParameters.DiameterAndRadius.ReferenceDiameter_dm;
            input.Geometry.ReferenceLeadAngle_gammam1 = calcData.WormStandardGeometricalParameters.Angle.ReferenceLeadAngle_gammam1;
            input.Geometry.RootDiameter_df = calcData.WormStandardGeometricalParameters.DiameterAndRadius.RootDiameter_df;
            input.Geometry.TeethNumber_z = calcData.WormStandardGeometricalParameters.TeethNumber_z;
            input.Geometry.ThreadThicknessCoefficientWorm_starSmx1 = calcData.WormStandardGeometricalParameters.Thickness.ThreadThicknessCoefficientWorm_starSmx1;
            input.Geometry.TipDiameter_da = calcData.WormStandardGeometricalParameters.DiameterAndRadius.TipDiameter_da;
            input.Geometry.WheelFaceWidth_b2H = calcData.WormStandardGeometricalParameters.FaceWidth.WheelRimWidth_b2R.Value;
            input.Geometry.WheelRimWidth_b2R = calcData.WormStandardGeometricalParameters.FaceWidth.WheelRimWidth_b2R.Value;

            #endregion Преобразование данных геометрии из онляйн модели в параметры в классе

            //Входные параметры
            StrengthInputIsoAndDin isoAndDinInput = wormGear.Input.StrengthInput.IsoAndDin;
            StrengthInput strengthInput = wormGear.Input.StrengthInput;

            #region Преобразование входных данных из итерфеса в параметры в классе

            // From here the UI inputs are copied. Under DIN the material selection is replaced
            // afterwards.
            input.Standard = wormGear.Input.StrengthInput.Standard;
            input.Loading.DrivingType = isoAndDinInput.Loading.DrivingType;// Тип передачи
            input.Loading.DynamicFactor_KA = isoAndDinInput.Loading.DynamicFactor_KA;// Фактор динамичности KA
            input.Loading.LifeTime_Lh = isoAndDinInput.Loading.LifeTime_Lh;//Lh Срок службы
            // Takes the UI torque; PowerInputType later decides which shaft it belongs to.
            input.Loading.NominalOutputTorque_TN = strengthInput.Torque_T;// T,N Крутящий момент на червяке
            input.Loading.PowerInputType = strengthInput.PowerInputType;// Вычисление
            input.Loading.RotationalSpeed_n = strengthInput.RotationalSpeed_n;// n Частота вращения
            input.Loading.StartPerHourNumber_NS = isoAndDinInput.Loading.StartPerHourNumber_NS; // Ns Количество пусков в час

            input.MaterialAndLubrication.KinematicViscosity_nu40 = isoAndDinInput.Lubrication.KinematicViscosity_nu40;// nu40 Кинематическая вязкость масла для вращателя при 40 Град Цельсия
            input.MaterialAndLubrication.KinematicViscosity_nu100 = isoAndDinInput.Lubrication.KinematicViscosity_nu100;//nu100 Кинематическая вязкость масла для вращателя при 100 Град Цельсия
            input.MaterialAndLubrication.LubricantDensity_rooil = isoAndDinInput.Lubrication.LubricantDensity_rooil;//rho_oil Плотность масла при 15 град Цельсия
            input.MaterialAndLubrication.LubricationAdditiveType = isoAndDinInput.Lubrication.LubricationAdditiveType; // Тип масла
            input.MaterialAndLubrication.LubricationType = isoAndDinInput.Lubrication.LubricationType; // Тип смазки
            input.MaterialAndLubrication.SplashLubricationParam.HousingWithFan = isoAndDinInput.Lubrication.HousingWithFan; //PQST_HousingWithFan Корпус с вентилятором
            input.MaterialAndLubrication.SplashLubricationParam.ImmersedWheel = isoAndDinInput.Lubrication.ImmersedWheel; // PQST_ImmersedWheel Червяк погружен в масло
            input.MaterialAndLubrication.SplashLubricationParam.WellRibbedHousingMadeOutOfCastIron = isoAndDinInput.Lubrication.WellRibbedHousingMadeOutOfCastIron; // PQST_WellRibbedHousingMadeOutOfCastIron Хорошо ребристый корпус из литого железа
            input.MaterialAndLubrication.SprayLubricationParam.OilEntranceTemperature_Thetain = isoAndDinInput.Lubrication.OilEntranceTemperature_Thetain;// QG_OilEntranceTemperature_Thetain Температура масла на входе
            input.MaterialAndLubrication.SprayLubricationParam.OilEntranceTemperature_Thetaout = isoAndDinInput.Lubrication.OilEntranceTemperature_Thetaout; // QG_OilEntranceTemperature_Thetaout Температура масла на выходе
            input.MaterialAndLubrication.SprayLubricationParam.SprayQuantity_Qoil = isoAndDinInput.Lubrication.SprayQuantity_Qoil; //Q_oil Объёмный расход масла на выходе
            input.MaterialAndLubrication.WormElasticityModulus_E1 = isoAndDinInput.Material.WormMaterialObject.ElasticModulus; // E1 Модуль Юнга для червяка
            input.MaterialAndLubrication.WormFlanksRoughness_Rz1 = isoAndDinInput.Material.WormFlanksRoughness_Rz1; //Rz1 Шероховатость боковых поверхностей червяка
            input.MaterialAndLubrication.WormPoissonRatio_nu1 = isoAndDinInput.Material.WormMaterialObject.PoissonRatio; // nu1 Коэффициент Пуассона для червяка
            input.MaterialAndLubrication.WormWheelMaterialType = isoAndDinInput.Material.WormWheelMaterialType; //Материа (Группа червячного колеса)

            // Under DIN the DIN material selection overrides the ISO one. A DIN value with no
            // match keeps the ISO selection.
            if (input.Standard == WormStrengthStandard.Din3996)
            {
                if (isoAndDinInput.Material.WormWheelMaterialTypeDin == WormWheelMaterialTypeByDIN3996.AluminiumBronze)
                {
                    input.MaterialAndLubrication.WormWheelMaterialType = WormWheelMaterialTypeByIso14521.AluminiumBronze;
                }
                if (isoAndDinInput.Material.WormWheelMaterialTypeDin == WormWheelMaterialTypeByDIN3996.Bronze)
                {
                    input.MaterialAndLubrication.WormWheelMaterialType = WormWheelMaterialTypeByIso14521.Bronze;
                }

                if (isoAndDinInput.Material.WormWheelMaterialTypeDin == WormWheelMaterialTypeByDIN3996.GreyCastIron)
                {
                    input.MaterialAndLubrication.WormWheelMaterialType = WormWheelMaterialTypeByIso14521.GreyCastIron;
                }
                if (isoAndDinInput.Material.WormWheelMaterialTypeDin == WormWheelMaterialTypeByDIN3996.NickelBronze_GC)
                {
                    input.MaterialAndLubrication.WormWheelMaterialType = WormWheelMaterialTypeByIso14521.NickelBronze_GC;
                }
                if (isoAndDinInput.Material.WormWheelMaterialTypeDin == WormWheelMaterialTypeByDIN3996.NickelBronze_GZ)
                {
                    input.MaterialAndLubrication.WormWheelMaterialType = WormWheelMaterialTypeByIso14521.NickelBronze_GZ;
                }
                if (isoAndDinInput.Material.WormWheelMaterialTypeDin == WormWheelMaterialTypeByDIN3996.SpheroidalGraphiteCastIron)
                {
                    input.MaterialAndLubrication.WormWheelMaterialType = WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron;
                }
            }

            // Accuracy grade, ambient temperature, bearing spans and type, and rim thickness.
            input.Other.AccordingAccuracyGradeDIN = isoAndDinInput.Other.AccordingAccuracyGradeDIN; // Точность передачи по DIN
            input.Other.AmbientTemperature_Theta0 = isoAndDinInput.Other.AmbientTemperature_Theta0; // Theta0 Температура окружающей среды
            input.Other.BearingSpacing_l1 = isoAndDinInput.Other.BearingSpacing_l1; // l1 Расстояние между опорами(подшипниками) червяка
            input.Other.BearingSpacing_l11 = isoAndDinInput.Other.BearingSpacing_l11; // l11 Расстояние между ближайшей опорой червяка и средней плоскостью червячного колеса
            input.Other.BearingSpacing_l12 = isoAndDinInput.Other.BearingSpacing_l12; // l12 Расстояние между дальней опорой червяка и серединой червячного колеса
            input.Other.BearingType = isoAndDinInput.Other.BearingType; //Тип опоры (подшипника)
            input.Other.RimThickness_sk = isoAndDinInput.Other.RimThickness_sk; //s_k Толщина обода под зубчатым венцом

            //Опорный тип смазки для расчёта трения и износа
            if (input.Standard == WormStrengthStandard.IsoTs14521)
            {
                // ISO: splash with an immersed wheel counts as dip, otherwise as spray.
                if (input.MaterialAndLubrication.LubricationType == WormLubricationTypeByIso14521.SplashLubrication)
                {
                    if (input.MaterialAndLubrication.SplashLubricationParam.ImmersedWheel)
                    {
                        input.MaterialAndLubrication.ReferenceLubricationType = WormReferenceLubricationTypeByIso14521.DipLubrication;
                    }
                    else
                    {
                        input.MaterialAndLubrication.ReferenceLubricationType = WormReferenceLubricationTypeByIso14521.SprayLubrication;
                    }
                }
                if (input.MaterialAndLubrication.LubricationType == WormLubricationTypeByIso14521.SprayLubrication)
                {
                    input.MaterialAndLubrication.ReferenceLubricationType = WormReferenceLubricationTypeByIso14521.SprayLubrication;
                }
            }
            if (input.Standard == WormStrengthStandard.Din3996)
            {
                // DIN: splash always counts as dip.
                if (input.MaterialAndLubrication.LubricationType == WormLubricationTypeByIso14521.SplashLubrication)
                {
                    input.MaterialAndLubrication.ReferenceLubricationType = WormReferenceLubricationTypeByIso14521.DipLubrication;
                }
                if (input.MaterialAndLubrication.LubricationType == WormLubricationTypeByIso14521.SprayLubrication)
                {
                    input.MaterialAndLubrication.ReferenceLubricationType = WormReferenceLubricationTypeByIso14521.SprayLubrication;
                }
            }

            // From here every coefficient override is copied; all must be in place before any
            // computation reads them.
            ConvertFromInputUnitParameterToParameters(input.Coefficients.DeflectionTab.DeflectionLimitingValue_deltalim, isoAndDinInput.Coeff.DeflectionTab.DeflectionLimitingValue_deltalim); // deltalim Предельное значение деформации червяка

            ConvertFromInputParameterToParameters(input.Coefficients.EfficiencyTab.BaseFrictionCoefficient_mu0T, isoAndDinInput.Coeff.EfficiencyTab.BaseFrictionCoefficient_mu0T);// mu0T Базовый коэффициент трения
            ConvertFromInputUnitParameterToParameters(input.Coefficients.EfficiencyTab.BearingPowerLoss_PVLR, isoAndDinInput.Coeff.EfficiencyTab.BearingPowerLoss_PVLR);
            ConvertFromInputParameterToParameters(input.Coefficients.EfficiencyTab.GeometryFactor_YG, isoAndDinInput.Coeff.EfficiencyTab.GeometryFactor_YG); // GeometryFactor YG Геометричкский фактор поверхности
            ConvertFromInputParameterToParameters(input.Coefficients.EfficiencyTab.GeometryFactor_YR, isoAndDinInput.Coeff.EfficiencyTab.GeometryFactor_YR); // GeometryFactor YR Геометричкский фактор поверхности
            ConvertFromInputUnitParameterToParameters(input.Coefficients.EfficiencyTab.IdleRunningPowerLoss_PV0, isoAndDinInput.Coeff.EfficiencyTab.IdleRunningPowerLoss_PV0); //P_V0 Потери мощности на вращение
            ConvertFromInputParameterToParameters(input.Coefficients.EfficiencyTab.MaterialFactor_YW, isoAndDinInput.Coeff.EfficiencyTab.MaterialFactor_YW); // MaterialFactor YW
            ConvertFromInputParameterToParameters(input.Coefficients.EfficiencyTab.MeanLubricantFilmThickness_hstar, isoAndDinInput.Coeff.EfficiencyTab.MeanLubricantFilmThickness_hstar); // hstar Средняя шероховатость поверхности
            ConvertFromInputUnitParameterToParameters(input.Coefficients.EfficiencyTab.MeshingPowerLoss_PVz, isoAndDinInput.Coeff.EfficiencyTab.MeshingPowerLoss_PVz); // Потери мощьности при погружении
            ConvertFromInputUnitParameterToParameters(input.Coefficients.EfficiencyTab.SealingPowerLoss_PVD, isoAndDinInput.Coeff.EfficiencyTab.SealingPowerLoss_PVD); // P_VD Потери мощности на трение о рафинированное масло
            ConvertFromInputParameterToParameters(input.Coefficients.EfficiencyTab.SizeFactor_YS, isoAndDinInput.Coeff.EfficiencyTab.SizeFactor_YS); // SizeFactor YS Размерный фактор

            ConvertFromInputUnitParameterToParameters(input.Coefficients.PittingResistanceTab.ElasticityEquivalentModulus_Ered, isoAndDinInput.Coeff.PittingResistanceTab.ElasticityEquivalentModulus_Ered); // Ered Эквивалентный модуль упргости
            ConvertFromInputParameterToParameters(input.Coefficients.PittingResistanceTab.GearRatioFactor_Zu, isoAndDinInput.Coeff.PittingResistanceTab.GearRatioFactor_Zu); // GearRatioFactor Zu 
            ConvertFromInputParameterToParameters(input.Coefficients.PittingResistanceTab.LifeFactor_Zh, isoAndDinInput.Coeff.PittingResistanceTab.LifeFactor_Zh);
            ConvertFromInputParameterToParameters(input.Coefficients.PittingResistanceTab.LubricantFactor_Zoil, isoAndDinInput.Coeff.PittingResistanceTab.LubricantFactor_Zoil); // LubricantFactor Z.Oil
            ConvertFromInputUnitParameterToParameters(input.Coefficients.PittingResistanceTab.MeanContactStressLimit_SigmaHG, isoAndDinInput.Coeff.PittingResistanceTab.MeanContactStressLimit_SigmaHG); // SigmaHG Предельная средняя Контактная напряженность
            ConvertFromInputParameterToParameters(input.Coefficients.PittingResistanceTab.MeanHertzianStress_pstarm, isoAndDinInput.Coeff.PittingResistanceTab.MeanHertzianStress_pstarm); // pstarm Средняя Герцианская напряженности
            ConvertFromInputUnitParameterToParameters(input.Coefficients.PittingResistanceTab.PittingStrength_SigmaHlimT, isoAndDinInput.Coeff.PittingResistanceTab.PittingStrength_SigmaHlimT); // SigmaHlimT Прочность на выкрашивание
            ConvertFromInputParameterToParameters(input.Coefficients.PittingResistanceTab.SizeFactor_Zs, isoAndDinInput.Coeff.PittingResistanceTab.SizeFactor_Zs);
            ConvertFromInputParameterToParameters(input.Coefficients.PittingResistanceTab.VelocityFactor_Zv, isoAndDinInput.Coeff.PittingResistanceTab.VelocityFactor_Zv);
            ConvertFromInputUnitParameterToParameters(input.Coefficients.PittingResistanceTab.WheelElasticityModulus_E2, isoAndDinInput.Coeff.PittingResistanceTab.WheelElasticityModulus_E2); // E2 Модуль уругости червячного колеса
            ConvertFromInputParameterToParameters(input.Coefficients.PittingResistanceTab.WheelPoissonRatio_nu2, isoAndDinInput.Coeff.PittingResistanceTab.WheelPoissonRatio_nu2); // nu2 Коэффициент Пуасона для червячного колеса

            ConvertFromInputUnitParameterToParameters(input.Coefficients.TemperatureTab.CoolingCapacity_PK, isoAndDinInput.Coeff.TemperatureTab.CoolingCapacity_PK); // PK Требуемая теплопроводность
            ConvertFromInputUnitParameterToParameters(input.Coefficients.TemperatureTab.OilSumpTemperatureLimilt_ThetaSlim, isoAndDinInput.Coeff.TemperatureTab.OilSumpTemperatureLimilt_ThetaSlim); // ThetaSlim Максимальная температура масле

            ConvertFromInputParameterToParameters(input.Coefficients.ToothRootStrengthTab.ContactFactor_Yepsilon, isoAndDinInput.Coeff.ToothRootStrengthTab.ContactFactor_Yepsilon); //ContactFactor Ye
            ConvertFromInputParameterToParameters(input.Coefficients.ToothRootStrengthTab.FormFactor_YF, isoAndDinInput.Coeff.ToothRootStrengthTab.FormFactor_YF); // FormFactor YF
            ConvertFromInputParameterToParameters(input.Coefficients.ToothRootStrengthTab.LeadFactor_Ygamma, isoAndDinInput.Coeff.ToothRootStrengthTab.LeadFactor_Ygamma); // LeadFactor Ygamma
            ConvertFromInputParameterToParameters(input.Coefficients.ToothRootStrengthTab.LifeFactor_YNL, isoAndDinInput.Coeff.ToothRootStrengthTab.LifeFactor_YNL); // LifeFactor YNL
            ConvertFromInputParameterToParameters(input.Coefficients.ToothRootStrengthTab.MeanToothRootThickness_sft2, isoAndDinInput.Coeff.ToothRootStrengthTab.MeanToothRootThickness_sft2); // MeanToothRootThickness but2 Средняя толщина зуба червячного колеса у основания
            ConvertFromInputParameterToParameters(input.Coefficients.ToothRootStrengthTab.RimThicknessFactor_YK, isoAndDinInput.Coeff.ToothRootStrengthTab.RimThicknessFactor_YK); // RimThicknessFactor Yk
            input.Coefficients.ToothRootStrengthTab.ShearEnduranceLimitType = isoAndDinInput.Coeff.ToothRootStrengthTab.ShearEnduranceLimitType; // WormTooth strength permissible shear stresses type
            ConvertFromInputUnitParameterToParameters(input.Coefficients.ToothRootStrengthTab.ShearEnduranceLimit_tauFlimT, isoAndDinInput.Coeff.ToothRootStrengthTab.ShearEnduranceLimit_tauFlimT); // tauFlimT Предел выносливости
            ConvertFromInputUnitParameterToParameters(input.Coefficients.ToothRootStrengthTab.ShearStressLimitAtToothRoot_tauFG, isoAndDinInput.Coeff.ToothRootStrengthTab.ShearStressLimitAtToothRoot_tauFG); // tauFG Предельное напряжение у основания зуба

            ConvertFromInputParameterToParameters(input.Coefficients.WearLoadCapacityTab.LubricantStructureFactor_WML, isoAndDinInput.Coeff.WearLoadCapacityTab.LubricantStructureFactor_WML); // LubricantStructureFactor_WML Структурный mf актор смазки
            ConvertFromInputParameterToParameters(input.Coefficients.WearLoadCapacityTab.LubricantStructureFactor_WS, isoAndDinInput.Coeff.WearLoadCapacityTab.LubricantStructureFactor_WS); //  LubricantStructureFactor_WS Структурный фактор смазки
            ConvertFromInputUnitParameterToParameters(input.Coefficients.WearLoadCapacityTab.MaterialLossLimit_deltamlim, isoAndDinInput.Coeff.WearLoadCapacityTab.MaterialLossLimit_deltamlim); // materiallosslimit deltalim Предельное значение потери материала
            ConvertFromInputUnitParameterToParameters(input.Coefficients.WearLoadCapacityTab.MeanLubricantFilmThicknessMin_hminm, isoAndDinInput.Coeff.WearLoadCapacityTab.MeanLubricantFilmThicknessMin_hminm); // hminm Минимальная средняя толщина смазочного слоя
            ConvertFromInputParameterToParameters(input.Coefficients.WearLoadCapacityTab.MeanSlidingPath_sstar, isoAndDinInput.Coeff.WearLoadCapacityTab.MeanSlidingPath_sstar); // sstar Средний путь скольжения
            input.Coefficients.WearLoadCapacityTab.PermissibleWearType = isoAndDinInput.Coeff.WearLoadCapacityTab.PermissibleWearType; // Permissible wear type Тип допустимого износа
            ConvertFromInputParameterToParameters(input.Coefficients.WearLoadCapacityTab.PressureFactor_WH, isoAndDinInput.Coeff.WearLoadCapacityTab.PressureFactor_WH); // WH Фактор давления
            ConvertFromInputParameterToParameters(input.Coefficients.WearLoadCapacityTab.ReferenceWearIntensity_JOT, isoAndDinInput.Coeff.WearLoadCapacityTab.ReferenceWearIntensity_JOT); //JOT Эталонная интенсивность износ
            // The UI holds JOT scaled by 1e10; dividing here puts a user JOT in the same units
            // that ReferenceWearIntensityCalc returns.
            input.Coefficients.WearLoadCapacityTab.ReferenceWearIntensity_JOT.Value /= 1e10;
            ConvertFromInputParameterToParameters(input.Coefficients.WearLoadCapacityTab.StartFactor_WNS, isoAndDinInput.Coeff.WearLoadCapacityTab.StartFactor_WNS); // WNS Начальный фактор
            ConvertFromInputUnitParameterToParameters(input.Coefficients.WearLoadCapacityTab.WheelNormalFlankLoss_deltaWlimn, isoAndDinInput.Coeff.WearLoadCapacityTab.WheelNormalFlankLoss_deltaWlimn); // WheelNormalFlankLoss deltaWlimn Предельное падение червячного колеса
            ConvertFromInputUnitParameterToParameters(input.Coefficients.WearLoadCapacityTab.ToothRootThicknessLoss_deltas, isoAndDinInput.Coeff.WearLoadCapacityTab.ToothRootThicknessLoss_deltas); // ToothRootThicknessLoss deltaToothRootThickness Потеря толщины зуба у основания
            #endregion Преобразование входных данных из итерфеса в параметры в классе

            #endregion преобразование входных данных из таблиц конструктора передачи в класс

            #region Вычисление динамических параметров для расчёта геометрии

            #region Крутящие моменты, мощность и угловая скорость вала

            strength.DynamicParam.ForceParam.RelativeLoadOffset.Worm = 0;
            strength.DynamicParam.ForceParam.RelativeLoadOffset.Wheel = 0;

            // ByWorm fixes the worm speed, torque and power. The wheel speed is n1 / u, and the
            // wheel torque comes later from the loss iteration.
            if (input.Loading.PowerInputType == WormPowerInputType.ByWorm)
            {
                strength.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm = input.Loading.RotationalSpeed_n;
                // The torque includes the application factor KA.
                strength.DynamicParam.ForceParam.Torque_T.Worm = input.Loading.NominalOutputTorque_TN * input.Loading.DynamicFactor_KA;
                strength.DynamicParam.ForceParam.Power_P.Worm = DynamicParametrs.ForceParameters.PowerCalc(input.Loading.RotationalSpeed_n, strength.DynamicParam.ForceParam.Torque_T.Worm);
                strength.DynamicParam.ForceParam.WormRotationalSpeed_n.Wheel = strength.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm / input.Geometry.GearRatio_u;
            }
            // ByWheel fixes the wheel side. The worm speed is n2 · u, and the worm torque follows
            // once the losses are known.
            if (input.Loading.PowerInputType == WormPowerInputType.ByWheel)
            {
                strength.DynamicParam.ForceParam.WormRotationalSpeed_n.Wheel = input.Loading.RotationalSpeed_n;
                strength.DynamicParam.ForceParam.Torque_T.Wheel = input.Loading.NominalOutputTorque_TN * input.Loading.DynamicFactor_KA;
                strength.DynamicParam.ForceParam.Power_P.Wheel = DynamicParametrs.ForceParameters.PowerCalc(input.Loading.RotationalSpeed_n, strength.DynamicParam.ForceParam.Torque_T.Wheel);
                strength.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm = strength.DynamicParam.ForceParam.WormRotationalSpeed_n.Wheel * input.Geometry.GearRatio_u;
            }

            #endregion Крутящие моменты, мощность и угловая скорость вала

            #region Скорость скольжения

            // vg = dm1 · n1 / (19098 · cos γ); 19098 ≈ 60000 / π, so this is π · dm1 · n1 / 60000
            // / cos γ. dm1 = 50, n1 = 1500 and γ = 10° give about 3.99.
            strength.DynamicParam.ForceParam.SlidingVelocity_vg = input.Geometry.ReferenceDiameter_dm.Worm * strength.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm / (19098 * (Math.Cos(input.Geometry.ReferenceLeadAngle_gammam1)));
            #endregion Скорость скольжения

            //Физические параметры

            //Стандартная эффективная ширана зубчатого венца червячного колеса 
            if (input.Standard == WormStrengthStandard.IsoTs14521)
            {
                // b2Hstd = mx1 · (sqrt(6 q1 - 9) + 1); q1 = 10 and mx1 = 4 give 4 · (7.14 + 1) ≈
                // 32.6.
                strength.DynamicParam.PhysicalParam.StandardEffectiveWormWheelFacewidth_b2Hstd = input.Geometry.AxialModule_mx1 * (Math.Sqrt((Math.Pow(input.Geometry.DiameterQuotient_q1, 2) - Math.Pow(input.Geometry.DiameterQuotient_q1 - 3, 2))) + 1);
            }
            if (input.Standard == WormStrengthStandard.Din3996)
            {
                // 2 · sqrt((dm1 / 2)² - (a - de2 / 2)²) + mx1. A negative radicand gives NaN,
                // which makes the DIN width comparison false.
                strength.DynamicParam.PhysicalParam.RadbreiteByDin_b2H = 2 * Math.Sqrt((Math.Pow(0.5 * input.Geometry.ReferenceDiameter_dm.Worm, 2) - Math.Pow((input.Geometry.CentreDistance_a - 0.5 * input.Geometry.OutsideDiameter_de2), 2))) + input.Geometry.AxialModule_mx1;
            }

            #region Средняя Герцианская напряженность

            // Both widths are passed, and each standard reads only its own. An override replaces
            // the value but keeps the computed range flag.
            strength.DynamicParam.PhysicalParam.MeanHertzianStress_pstarm = DynamicParametrs.PhysicalParameters.MeanHertzianStressCalc(input.Standard, input.Geometry, strength.DynamicParam.PhysicalParam.StandardEffectiveWormWheelFacewidth_b2Hstd, strength.DynamicParam.PhysicalParam.RadbreiteByDin_b2H);
            if (input.Coefficients.PittingResistanceTab.MeanHertzianStress_pstarm.UserInput)
            {
                strength.DynamicParam.PhysicalParam.MeanHertzianStress_pstarm.Value = input.Coefficients.PittingResistanceTab.MeanHertzianStress_pstarm.Value;
            }

            #endregion Средняя Герцианская напряженность

            #region Средняя шероховатость поверхности 

            // h* must be final here because YG and hminm both read it later.
            strength.DynamicParam.PhysicalParam.MeanLubricantFilmThickness_hstar = DynamicParametrs.PhysicalParameters.MeanLubricantFilmThicknessCalc(input.Standard, input.Geometry, strength.DynamicParam.PhysicalParam.StandardEffectiveWormWheelFacewidth_b2Hstd, strength.DynamicParam.PhysicalParam.RadbreiteByDin_b2H);
            if (input.Coefficients.EfficiencyTab.MeanLubricantFilmThickness_hstar.UserInput)
            {
                strength.DynamicParam.PhysicalParam.MeanLubricantFilmThickness_hstar.Value = input.Coefficients.EfficiencyTab.MeanLubricantFilmThickness_hstar.Value;
            }

            #endregion Средняя шероховатость поверхности

            #region Средний путь скольжения 

            // s* is read only by the wear path sWm.
            strength.DynamicParam.PhysicalParam.MeanSlidingPath_sstar = DynamicParametrs.PhysicalParameters.MeanSlidingPathCalc(input.Geometry);
            if (input.Coefficients.WearLoadCapacityTab.MeanSlidingPath_sstar.UserInput)
            {
                strength.DynamicParam.PhysicalParam.MeanSlidingPath_sstar = input.Coefficients.WearLoadCapacityTab.MeanSlidingPath_sstar.Value;
            }

            #endregion Средний путь скольжения

            //Эффективность передачи и потери мощности

            #region Базовый коэффициент трения 

            strength.DynamicParam.Loss.EfficiencyParam.BaseFrictionCoefficient_mu0T = DynamicParametrs.EfficiencyAndPowerLoss.Efficiency.BaseFrictionCoefficientCalc(input.MaterialAndLubrication, strength.DynamicParam.ForceParam.SlidingVelocity_vg);
            // The override replaces only the value; the aluminium bronze with polyglycol flag
            // stays.
            if (input.Coefficients.EfficiencyTab.BaseFrictionCoefficient_mu0T.UserInput)
            {
                strength.DynamicParam.Loss.EfficiencyParam.BaseFrictionCoefficient_mu0T.Value = input.Coefficients.EfficiencyTab.BaseFrictionCoefficient_mu0T.Value;
            }

            #endregion Базовый коэффициент трения

            #region Коэффициент размерности

            // Overridable size factor; it multiplies straight into muzm.
            strength.DynamicParam.Loss.EfficiencyParam.SizeFactor_YS = DynamicParametrs.EfficiencyAndPowerLoss.Efficiency.SizeFactorCalc(input.Standard, input.Geometry.CentreDistance_a);
            if (input.Coefficients.EfficiencyTab.SizeFactor_YS.UserInput)
            {
                strength.DynamicParam.Loss.EfficiencyParam.SizeFactor_YS = input.Coefficients.EfficiencyTab.SizeFactor_YS.Value;
            }

            #endregion Коэффициент размерности

            #region Геометричкский фактор поверхности

            // YG = sqrt(0.07 / h*), which is 1 at h* = 0.07; h* already includes its own override
            // here.
            strength.DynamicParam.Loss.EfficiencyParam.GeometryFactor_YG = Math.Pow(0.070 / strength.DynamicParam.PhysicalParam.MeanLubricantFilmThickness_hstar.Value, 0.5);
            if (input.Coefficients.EfficiencyTab.GeometryFactor_YG.UserInput)
            {
                strength.DynamicParam.Loss.EfficiencyParam.GeometryFactor_YG = input.Coefficients.EfficiencyTab.GeometryFactor_YG.Value;
            }

            #endregion Геометричкский фактор поверхности

            #region Коэффициент материала

            strength.DynamicParam.Loss.EfficiencyParam.MaterialFactor_YW = DynamicParametrs.EfficiencyAndPowerLoss.Efficiency.MaterialFactorCalc(input.MaterialAndLubrication.WormWheelMaterialType);
            if (input.Coefficients.EfficiencyTab.MaterialFactor_YW.UserInput)
            {
                strength.DynamicParam.Loss.EfficiencyParam.MaterialFactor_YW = input.Coefficients.EfficiencyTab.MaterialFactor_YW.Value;
            }

            #endregion Коэффициент материала

            #region Геометричкский фактор поверхности

            // Rz1 / 6, then (value / 0.5)^0.25, so Rz1 = 6 gives 2^0.25 ≈ 1.19.
            double averageSurfaceRoughness_Hstar = input.MaterialAndLubrication.WormFlanksRoughness_Rz1 / 6.0;
            strength.DynamicParam.Loss.EfficiencyParam.GeometryFactor_YR = Math.Pow(averageSurfaceRoughness_Hstar / 0.5, 0.25);
            if (input.Coefficients.EfficiencyTab.GeometryFactor_YR.UserInput)
            {
                strength.DynamicParam.Loss.EfficiencyParam.GeometryFactor_YR = input.Coefficients.EfficiencyTab.GeometryFactor_YR.Value;
            }

            #endregion Геометричкский фактор поверхности

            #region Средний коэффициент трения 

            // muzm is not overridable and is formed from the five final factors.
            strength.DynamicParam.Loss.EfficiencyParam.MeanToothFrictionCoefficient_muzm = strength.DynamicParam.Loss.EfficiencyParam.BaseFrictionCoefficient_mu0T.Value * strength.DynamicParam.Loss.EfficiencyParam.SizeFactor_YS * strength.DynamicParam.Loss.EfficiencyParam.GeometryFactor_YG * strength.DynamicParam.Loss.EfficiencyParam.MaterialFactor_YW * strength.DynamicParam.Loss.EfficiencyParam.GeometryFactor_YR;

            #endregion Средний коэффициент трения

            #region Эффективность передачи 

            // ηz has to come before the loss section, which uses 1 / ηz - 1 for PVz.
            strength.DynamicParam.Loss.EfficiencyParam.GearEfficiency_etaz = DynamicParametrs.EfficiencyAndPowerLoss.Efficiency.GearEfficiencyCalc(input.Loading.DrivingType, input.Geometry.ReferenceLeadAngle_gammam1, strength.DynamicParam.Loss.EfficiencyParam.MeanToothFrictionCoefficient_muzm);

            #endregion  Эффективность передачи

            #region Потери мощности при вращении 

            // PV0 = 8.9e-5 · a · n1^(4/3); a = 100 and n1 = 1500 give about 153.
            strength.DynamicParam.Loss.PowerLossParam.IdleRunningPowerLoss_PV0 = 0.000089 * input.Geometry.CentreDistance_a * Math.Pow(strength.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm, 4.0 / 3.0);
            if (input.Coefficients.EfficiencyTab.IdleRunningPowerLoss_PV0.UserInput)
            {
                strength.DynamicParam.Loss.PowerLossParam.IdleRunningPowerLoss_PV0 = input.Coefficients.EfficiencyTab.IdleRunningPowerLoss_PV0.Value;
            }
            #endregion Потери мощности при вращении

            #region Потери мощности при трении о рафинированное масло 

            // PVD = 1.18e-5 · dm1² · n1, doubled with a fan. dm1 = 50 and n1 = 1500 give about
            // 44.3, or 88.5 with a fan.
            strength.DynamicParam.Loss.PowerLossParam.SealingPowerLoss_PVD = 0.0000118 * Math.Pow(input.Geometry.ReferenceDiameter_dm.Worm, 2) * strength.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm;
            if (input.MaterialAndLubrication.SplashLubricationParam.HousingWithFan)
            {
                strength.DynamicParam.Loss.PowerLossParam.SealingPowerLoss_PVD *= 2;
            }
            if (input.Coefficients.EfficiencyTab.SealingPowerLoss_PVD.UserInput)
            {
                strength.DynamicParam.Loss.PowerLossParam.SealingPowerLoss_PVD = input.Coefficients.EfficiencyTab.SealingPowerLoss_PVD.Value;
            }
            #endregion Потери мощности при трении о рафинированное масло 

            #region Потери мощности при погружении и подшипники

            // ByWorm: the iterative path sets the meshing and bearing losses, the total loss and
            // efficiency, and the wheel torque and power.
            if (input.Loading.PowerInputType == WormPowerInputType.ByWorm)
            {
                WormPowerInputCalc(input.Coefficients.EfficiencyTab.BearingPowerLoss_PVLR.UserInput, input.Coefficients.EfficiencyTab.MeshingPowerLoss_PVz.UserInput);
            }
            if (input.Loading.PowerInputType == WormPowerInputType.ByWheel)
            {
                // PVz = 0.1 · T2 · (n1 / u) · (1 / ηz - 1); T2 = 500, n1 = 1500, u = 20 and ηz =
                // 0.8 give 937.5.
                strength.DynamicParam.Loss.PowerLossParam.MeshingPowerLoss_PVz = 0.1 * strength.DynamicParam.ForceParam.Torque_T.Wheel * strength.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm / input.Geometry.GearRatio_u * (1 / strength.DynamicParam.Loss.EfficiencyParam.GearEfficiency_etaz - 1);
                if (input.Coefficients.EfficiencyTab.MeshingPowerLoss_PVz.UserInput)
                {
                    strength.DynamicParam.Loss.PowerLossParam.MeshingPowerLoss_PVz = input.Coefficients.EfficiencyTab.MeshingPowerLoss_PVz.Value;
                }
                // The bearing loss uses the wheel power already fixed by the input.
                strength.DynamicParam.Loss.PowerLossParam.BearingPowerLoss_PVLR = DynamicParametrs.EfficiencyAndPowerLoss.PowerLoss.BearingPowerLossCalc(input, strength.DynamicParam.ForceParam.Power_P.Wheel);
                if (input.Coefficients.EfficiencyTab.BearingPowerLoss_PVLR.UserInput)
                {
                    strength.DynamicParam.Loss.PowerLossParam.BearingPowerLoss_PVLR = input.Coefficients.EfficiencyTab.BearingPowerLoss_PVLR.Value;
                }
                strength.DynamicParam.Loss.TotalPowerLoss_PV = strength.DynamicParam.Loss.PowerLossParam.MeshingPowerLoss_PVz + strength.DynamicParam.Loss.PowerLossParam.IdleRunningPowerLoss_PV0 + strength.DynamicParam.Loss.PowerLossParam.BearingPowerLoss_PVLR + strength.DynamicParam.Loss.PowerLossParam.SealingPowerLoss_PVD;
                // Efficiency is based on wheel power here, matching the ByWheel cases of
                // TotalEfficiencyCalc.
                strength.DynamicParam.Loss.TotalEfficiency_etages = DynamicParametrs.EfficiencyAndPowerLoss.TotalEfficiencyCalc(input.Loading.DrivingType, input.Loading.PowerInputType, strength.DynamicParam.Loss.TotalPowerLoss_PV, strength.DynamicParam.ForceParam.Power_P.Wheel);
                if (input.Loading.DrivingType == WormDrivingTypeByIso14521.WormDrivingWheel)
                {
                    // Worm driving: T1 = T2 / (η · u); for example 500 / (0.8 · 20) = 31.25.
                    strength.DynamicParam.ForceParam.Torque_T.Worm = strength.DynamicParam.ForceParam.Torque_T.Wheel / (strength.DynamicParam.Loss.TotalEfficiency_etages * input.Geometry.GearRatio_u);
                }
                if (input.Loading.DrivingType == WormDrivingTypeByIso14521.WheelDrivingWorm)
                {
                    // Wheel driving: the worm is the output, so T1 = T2 · η / u.
                    strength.DynamicParam.ForceParam.Torque_T.Worm = strength.DynamicParam.ForceParam.Torque_T.Wheel * strength.DynamicParam.Loss.TotalEfficiency_etages / input.Geometry.GearRatio_u;
                }

                strength.DynamicParam.ForceParam.Power_P.Worm = DynamicParametrs.ForceParameters.PowerCalc(strength.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm, strength.DynamicParam.ForceParam.Torque_T.Worm);
            }
            #endregion Потери мощности при погружении и подшипники

            #region Сила на зубе червяка

            // Ftm1 = 2000 · T1 / dm1, so 31.25 with dm1 = 50 gives 1250.
            strength.DynamicParam.ForceParam.TangentialForce_Ftm.Worm = 2000 * strength.DynamicParam.ForceParam.Torque_T.Worm / input.Geometry.ReferenceDiameter_dm.Worm;
            strength.DynamicParam.ForceParam.TangentialForce_Ftm.Wheel = 2000 * strength.DynamicParam.ForceParam.Torque_T.Wheel / input.Geometry.ReferenceDiameter_dm.Wheel;
            // The axial force on each member is minus the tangential force of the other.
            strength.DynamicParam.ForceParam.TangentialForce_Fxm.Worm = -strength.DynamicParam.ForceParam.TangentialForce_Ftm.Wheel;
            strength.DynamicParam.ForceParam.TangentialForce_Fxm.Wheel = -strength.DynamicParam.ForceParam.TangentialForce_Ftm.Worm;

            if (input.Loading.DrivingType == WormDrivingTypeByIso14521.WormDrivingWheel)
            {
                // Worm driving: Frm1 = Ftm1 · tan αn / sin(γ + ρ), and the wheel gets the negated
                // value.
                strength.DynamicParam.ForceParam.TangentialForce_Frm.Worm = strength.DynamicParam.ForceParam.TangentialForce_Ftm.Worm * Math.Tan(input.Geometry.NormalPressureAngle_alfan) / Math.Sin(input.Geometry.ReferenceLeadAngle_gammam1 + Math.Atan(strength.DynamicParam.Loss.EfficiencyParam.MeanToothFrictionCoefficient_muzm));
                strength.DynamicParam.ForceParam.TangentialForce_Frm.Wheel = -strength.DynamicParam.ForceParam.TangentialForce_Frm.Worm;
            }
            if (input.Loading.DrivingType == WormDrivingTypeByIso14521.WheelDrivingWorm)
            {
                // Wheel driving: Frm2 = Ftm2 · tan αn / cos(γ - ρ), and the worm gets the same
                // value.
                strength.DynamicParam.ForceParam.TangentialForce_Frm.Wheel = strength.DynamicParam.ForceParam.TangentialForce_Ftm.Wheel * Math.Tan(input.Geometry.NormalPressureAngle_alfan) / Math.Cos(input.Geometry.ReferenceLeadAngle_gammam1 - Math.Atan(strength.DynamicParam.Loss.EfficiencyParam.MeanToothFrictionCoefficient_muzm));
                strength.DynamicParam.ForceParam.TangentialForce_Frm.Worm = strength.DynamicParam.ForceParam.TangentialForce_Frm.Wheel;
            }

            #endregion Сила на зубе червяка

            #region Вычисление прочностных характеристик

            //Вычисление модуля Юнга и коэффицтента Пуассона червячного колеса в зависимости от типа материала
            WormDoublePair wormElasticityModulus_E = new WormDoublePair();
            // Worm E1 from the material object; the wheel value comes from the table or the
            // override.
            wormElasticityModulus_E.Worm = input.MaterialAndLubrication.WormElasticityModulus_E1;
            wormElasticityModulus_E.Wheel = DynamicParametrs.PhysicalParameters.WheelElasticityModulusByMaterialType(input.MaterialAndLubrication.WormWheelMaterialType);
            if (input.Coefficients.PittingResistanceTab.WheelElasticityModulus_E2.UserInput)
            {
                wormElasticityModulus_E.Wheel = input.Coefficients.PittingResistanceTab.WheelElasticityModulus_E2.Value;
            }

            // Poisson ratios paired the same way, ready for ElasticityEquivalentModulusCalc.
            WormDoublePair wormPoissonRatio_nu = new WormDoublePair();
            wormPoissonRatio_nu.Worm = input.MaterialAndLubrication.WormPoissonRatio_nu1;
            wormPoissonRatio_nu.Wheel = DynamicParametrs.PhysicalParameters.WheelPoissonRatioByMaterialType(input.MaterialAndLubrication.WormWheelMaterialType);
            if (input.Coefficients.PittingResistanceTab.WheelPoissonRatio_nu2.UserInput)
            {
                wormPoissonRatio_nu.Wheel = input.Coefficients.PittingResistanceTab.WheelPoissonRatio_nu2.Value;
            }

            // An overridden Ered replaces the value derived from both pairs, while the pairs still
            // go to the output tab.
            strength.DynamicParam.PhysicalParam.ElasticityEquivalentModulus_Ered = DynamicParametrs.PhysicalParameters.ElasticityEquivalentModulusCalc(wormPoissonRatio_nu, wormElasticityModulus_E);
            if (input.Coefficients.PittingResistanceTab.ElasticityEquivalentModulus_Ered.UserInput)
            {
                strength.DynamicParam.PhysicalParam.ElasticityEquivalentModulus_Ered = input.Coefficients.PittingResistanceTab.ElasticityEquivalentModulus_Ered.Value;
            }


            // Uses T2 after the loss section and the p*m and Ered after their overrides.
            strength.DynamicParam.PhysicalParam.MeanContactStress_SigmaHm = DynamicParametrs.PhysicalParameters.MeanContactStressCalc(input.Geometry.CentreDistance_a, strength.DynamicParam.ForceParam.Torque_T.Wheel, strength.DynamicParam.PhysicalParam.MeanHertzianStress_pstarm.Value, strength.DynamicParam.PhysicalParam.ElasticityEquivalentModulus_Ered);

            #endregion Вычисление прочностных характеристик

            #region Вычсиление температуры масла

            if (input.MaterialAndLubrication.LubricationType == WormLubricationTypeByIso14521.SplashLubrication)
            {
                // Splash: ThetaS from the fitted model, then ST against the limit, then ThetaM
                // from ThetaS plus the meshing-loss difference.
                strength.Temperature.SplashLubricationParam.OilSumpTemperature_ThetaS = CalculationTemperature.SplashLubricationParameters.OilSumpTemperaturCalc(input, strength.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm, strength.DynamicParam.ForceParam.Torque_T.Wheel);

                strength.Temperature.SplashLubricationParam.OilSumpTemperatureLimilt_ThetaSlim = CalculationTemperature.SplashLubricationParameters.OilSumpTemperatureLimiltCalc(input.MaterialAndLubrication.LubricationAdditiveType);

                if (input.Coefficients.TemperatureTab.OilSumpTemperatureLimilt_ThetaSlim.UserInput)
                {
                    strength.Temperature.SplashLubricationParam.OilSumpTemperatureLimilt_ThetaSlim = input.Coefficients.TemperatureTab.OilSumpTemperatureLimilt_ThetaSlim.Value;
                }

                // ST = ThetaSlim / ThetaS in °C; ThetaS includes Theta0, so the ambient
                // temperature affects the factor directly.
                strength.Temperature.TemperatureSafetyFactor_ST = strength.Temperature.SplashLubricationParam.OilSumpTemperatureLimilt_ThetaSlim / strength.Temperature.SplashLubricationParam.OilSumpTemperature_ThetaS.Value;
                strength.Temperature.TemperatureMinimumSafetyFactor_STmin = 1.1;

                strength.Temperature.SplashLubricationParam.OilSumpAndWheelBulkTemperatureDifference_deltaTheta = CalculationTemperature.SplashLubricationParameters.OilSumpAndWheelBulkTemperatureDifferenceCalc(input, strength.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm, strength.DynamicParam.Loss.PowerLossParam.MeshingPowerLoss_PVz);
                strength.Temperature.WheelBulkTemperature_ThetaM = strength.Temperature.SplashLubricationParam.OilSumpTemperature_ThetaS.Value + strength.Temperature.SplashLubricationParam.OilSumpAndWheelBulkTemperatureDifference_deltaTheta;
            }
            if (input.MaterialAndLubrication.LubricationType == WormLubricationTypeByIso14521.SprayLubrication)
            {
                // Spray: PK, then ST = PK / PV, then ThetaM from the mean spray temperature and
                // its viscosity.
                strength.Temperature.SprayLubricationParam.CoolingCapacity_PK = CalculationTemperature.SprayLubricationParameters.CoolingCapacityCalc(input.MaterialAndLubrication);
                if (input.Coefficients.TemperatureTab.CoolingCapacity_PK.UserInput)
                {
                    strength.Temperature.SprayLubricationParam.CoolingCapacity_PK = input.Coefficients.TemperatureTab.CoolingCapacity_PK.Value;
                }
                // Compares cooling capacity with the total loss, not one temperature with another.
                strength.Temperature.TemperatureSafetyFactor_ST = strength.Temperature.SprayLubricationParam.CoolingCapacity_PK / strength.DynamicParam.Loss.TotalPowerLoss_PV;
                strength.Temperature.TemperatureMinimumSafetyFactor_STmin = 1.1;
                // Mean of the inlet and outlet temperatures, used both for viscosity and as the
                // base of ThetaM.
                strength.Temperature.SprayLubricationParam.SprayTemperature_Thetaoil = 0.5 * (input.MaterialAndLubrication.SprayLubricationParam.OilEntranceTemperature_Thetain + input.MaterialAndLubrication.SprayLubricationParam.OilEntranceTemperature_Thetaout);
                strength.Temperature.SprayLubricationParam.LubricantKinematicViscosity_nuE = DynamicParametrs.PhysicalParameters.LubricantKinematicViscosityCalc(input.Standard, input.MaterialAndLubrication, strength.Temperature.SprayLubricationParam.SprayTemperature_Thetaoil);
                strength.Temperature.WheelBulkTemperature_ThetaM = CalculationTemperature.SprayLubricationParameters.WheelBulkTemperatureCalc(input.Geometry, strength.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm, strength.DynamicParam.Loss.PowerLossParam.MeshingPowerLoss_PVz, strength.Temperature.SprayLubricationParam.SprayTemperature_Thetaoil, strength.Temperature.SprayLubricationParam.LubricantKinematicViscosity_nuE);
            }

            #endregion Вычсиление температуры масла

            // Runs after the temperature block because it needs ThetaM. If LubricationType matched
            // neither branch, ThetaM stays 0.
            strength.DynamicParam.PhysicalParam.MeanLubricantFilmThicknessParam = DynamicParametrs.PhysicalParameters.MeanLubricantFilmThicknessMinCalc(input, strength.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm, strength.DynamicParam.ForceParam.Torque_T.Wheel, strength.DynamicParam.PhysicalParam.MeanLubricantFilmThickness_hstar.Value, strength.DynamicParam.PhysicalParam.ElasticityEquivalentModulus_Ered, strength.Temperature.WheelBulkTemperature_ThetaM, strength.DynamicParam.Loss.PowerLossParam.MeshingPowerLoss_PVz);
            strength.DynamicParam.PhysicalParam.MeanLubricantFilmThicknessMin_hminm = strength.DynamicParam.PhysicalParam.MeanLubricantFilmThicknessParam.MeanLubricantFilmThicknessMinValue;
            if (input.Coefficients.WearLoadCapacityTab.MeanLubricantFilmThicknessMin_hminm.UserInput)
            {
                strength.DynamicParam.PhysicalParam.MeanLubricantFilmThicknessMin_hminm = input.Coefficients.WearLoadCapacityTab.MeanLubricantFilmThicknessMin_hminm.Value;
            }

            #endregion Вычисление динамических параметров для расчёта геометрии

            #region Вычисление износа зубьев

            // NL = Lh · n1 · 60 / u, the wheel revolutions over the life; 5000 h, 1500 rpm and u =
            // 20 give 22.5e6.
            strength.DynamicParam.WearPath.StressCyclesNumber_NL = input.Loading.LifeTime_Lh * strength.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm * 60 / input.Geometry.GearRatio_u;
            // sWm = s* · σHm · a · NL / Ered.
            strength.DynamicParam.WearPath.WearPath_sWm = strength.DynamicParam.PhysicalParam.MeanSlidingPath_sstar * strength.DynamicParam.PhysicalParam.MeanContactStress_SigmaHm * input.Geometry.CentreDistance_a * strength.DynamicParam.WearPath.StressCyclesNumber_NL / strength.DynamicParam.PhysicalParam.ElasticityEquivalentModulus_Ered;

            #endregion Вычисление износа зубьев

            #region Вычисление рабочей кривой скольжения

            //Вычисление рабочей кривой скольжения 
            //Вычисление ожидаемой интенсивности износа JW	
            strength.WearLoadCapacity.WearIntensityParam = WormWearLoadCapacity.WearIntensityParametersCalc(input, strength.DynamicParam.PhysicalParam.MeanLubricantFilmThicknessMin_hminm, strength.DynamicParam.PhysicalParam.MeanContactStress_SigmaHm, strength.DynamicParam.PhysicalParam.MeanLubricantFilmThicknessParam.DynamicViscosity_eta0M);
            // Shares the object, so later changes through either name are seen through both.
            strength.WearLoadCapacity.WearIntensity_JW = strength.WearLoadCapacity.WearIntensityParam.WearIntensityValue;

            #endregion Вычисление рабочей кривой скольжения

            #region Вычисление изнашиваемости

            //Вычисление утончения зуба у его основания 
            strength.WearLoadCapacity.WheelNormalFlankLoss_deltaWn = strength.WearLoadCapacity.WearIntensity_JW.Value * strength.DynamicParam.WearPath.WearPath_sWm;
            // δWn = JW · sWm, then δs = δWn / cos γ. δs feeds both the wear limit for type b and
            // the tooth-root thickness.
            strength.WearLoadCapacity.ToothRootThicknessLoss_deltas = WormWearLoadCapacity.TootRrootThicknessLossCalc(strength.WearLoadCapacity.WheelNormalFlankLoss_deltaWn, input.Geometry.ReferenceLeadAngle_gammam1);
            if (input.Coefficients.WearLoadCapacityTab.ToothRootThicknessLoss_deltas.UserInput)
            {
                strength.WearLoadCapacity.ToothRootThicknessLoss_deltas = input.Coefficients.WearLoadCapacityTab.ToothRootThicknessLoss_deltas.Value;
            }

            #region Вычисление предельного падения червячного колеса

            // The limit is computed after δs, since type b reads it.
            strength.WearLoadCapacity.WheelNormalFlankLoss_deltaWlimn = WormWearLoadCapacity.WheelNormalFlankLossLimitCalc(input, strength.WearLoadCapacity.ToothRootThicknessLoss_deltas);
            if (input.Coefficients.WearLoadCapacityTab.WheelNormalFlankLoss_deltaWlimn.UserInput)
            {
                strength.WearLoadCapacity.WheelNormalFlankLoss_deltaWlimn = input.Coefficients.WearLoadCapacityTab.WheelNormalFlankLoss_deltaWlimn.Value;
            }


            #endregion Вычисление предельного падения червячного колеса

            // SW = δWlimn / δWn; δWn = 0, for example JW = 0 from a material not covered, gives
            // infinity.
            strength.WearLoadCapacity.WearSafetyFactor_SW = strength.WearLoadCapacity.WheelNormalFlankLoss_deltaWlimn / strength.WearLoadCapacity.WheelNormalFlankLoss_deltaWn;
            strength.WearLoadCapacity.WearSafetyFactor_SWmin = 1.1;

            #endregion Вычисление изнашиваемости

            #region Вычисление критерия прочности поверхности

            //Вычисление предельной контактной напряжённости
            strength.PittingResistance.ContactStressLimitParam = PittingResistanceParametrs.MeanContactStressLimitParametersCalc(input, strength.DynamicParam.ForceParam.SlidingVelocity_vg);

            // The user σHG replaces the whole product, not a single factor.
            strength.PittingResistance.MeanContactStressLimit_SigmaHG = strength.PittingResistance.ContactStressLimitParam.MeanContactStressLimitValue;
            if (input.Coefficients.PittingResistanceTab.MeanContactStressLimit_SigmaHG.UserInput)
            {
                strength.PittingResistance.MeanContactStressLimit_SigmaHG = input.Coefficients.PittingResistanceTab.MeanContactStressLimit_SigmaHG.Value;
            }

            // SH = σHG / σHm with a minimum of 1.
            strength.PittingResistance.PittingSafetyFactor_SH = strength.PittingResistance.MeanContactStressLimit_SigmaHG / strength.DynamicParam.PhysicalParam.MeanContactStress_SigmaHm;
            strength.PittingResistance.PittingSafetyFactor_SHmin = 1;

            #endregion Вычисление критерия прочности поверхности

            #region Вычисление деформации червяка

            // Uses the wheel tangential force and muzm for the load direction.
            strength.Deflection.WormDeflection_deltam = WormDeflection.WormDeflectionCalc(input, strength.DynamicParam.ForceParam.TangentialForce_Ftm.Wheel, strength.DynamicParam.Loss.EfficiencyParam.MeanToothFrictionCoefficient_muzm);

            // δlim = 0.04 · sqrt(mx1), so mx1 = 4 gives 0.08.
            strength.Deflection.DeflectionLimitingValue_deltalim = 0.04 * Math.Sqrt(input.Geometry.AxialModule_mx1);
            if (input.Coefficients.DeflectionTab.DeflectionLimitingValue_deltalim.UserInput)
            {
                strength.Deflection.DeflectionLimitingValue_deltalim = input.Coefficients.DeflectionTab.DeflectionLimitingValue_deltalim.Value;
            }

            // Sdelta = δlim / δm, with a minimum of 1.
            strength.Deflection.DeflectionSafetyFactor_Sdelta = strength.Deflection.DeflectionLimitingValue_deltalim / strength.Deflection.WormDeflection_deltam;
            strength.Deflection.DeflectionSafetyFactor_Sdeltamin = 1;

            #endregion Вычисление деформации червяка

            #region Вычисление прочности зуба на излом

            #region Вычисление действительного напряжения

            // Uses δs from the wear stage, so wear has to be computed before tooth-root stress.
            strength.ToothRootStrength.ShearStressParam = ToothRootStrengthParametrs.ShearStressParametersCalc(input, strength.DynamicParam.ForceParam.TangentialForce_Ftm.Wheel, strength.WearLoadCapacity.ToothRootThicknessLoss_deltas);

            strength.ToothRootStrength.ShearStressAtToothRoot_tauF = strength.ToothRootStrength.ShearStressParam.ShearStressAtToothRootValue;

            #endregion Вычисление действительного напряжения

            #region Вычисление предельного напряжения

            // NL from the wear section selects YNL.
            strength.ToothRootStrength.ShearStressLimitParam = ToothRootStrengthParametrs.ShearStressLimitParametersCalc(input, strength.DynamicParam.WearPath.StressCyclesNumber_NL);

            strength.ToothRootStrength.ShearStressLimitAtToothRoot_tauFG = strength.ToothRootStrength.ShearStressLimitParam.ShearStressLimitAtToothRootValue;

            if (input.Coefficients.ToothRootStrengthTab.ShearStressLimitAtToothRoot_tauFG.UserInput)
            {
                strength.ToothRootStrength.ShearStressLimitAtToothRoot_tauFG = input.Coefficients.ToothRootStrengthTab.ShearStressLimitAtToothRoot_tauFG.Value;
            }

            #endregion Вычисление предельного напряжения

            // SF = τFG / τF, with a minimum of 1.1.
            strength.ToothRootStrength.ToothBreakageSafetyFactor_SF = strength.ToothRootStrength.ShearStressLimitAtToothRoot_tauFG / strength.ToothRootStrength.ShearStressAtToothRoot_tauF;
            strength.ToothRootStrength.ToothBreakageSafetyFactor_SFmin = 1.1;

            #endregion Вычисление прочности зуба на излом

            #region Запись данных в окна и вычисление коэффициентов запаса прочности по входимости

            //Данные в оконо Коэффицентов

            strength.OutputWindows.Coefficient.DeflectionTab.DeflectionLimitingValue_deltalim = strength.Deflection.DeflectionLimitingValue_deltalim;

            // SterngthParameter values are assigned by reference, so the output tabs share them
            // with the calculation state.
            strength.OutputWindows.Coefficient.EfficiencyTab.BaseFrictionCoefficient_mu0T = strength.DynamicParam.Loss.EfficiencyParam.BaseFrictionCoefficient_mu0T;
            strength.OutputWindows.Coefficient.EfficiencyTab.BearingPowerLoss_PVLR = strength.DynamicParam.Loss.PowerLossParam.BearingPowerLoss_PVLR;
            strength.OutputWindows.Coefficient.EfficiencyTab.GeometryFactor_YG = strength.DynamicParam.Loss.EfficiencyParam.GeometryFactor_YG;
            strength.OutputWindows.Coefficient.EfficiencyTab.GeometryFactor_YR = strength.DynamicParam.Loss.EfficiencyParam.GeometryFactor_YR;
            strength.OutputWindows.Coefficient.EfficiencyTab.IdleRunningPowerLoss_PV0 = strength.DynamicParam.Loss.PowerLossParam.IdleRunningPowerLoss_PV0;
            strength.OutputWindows.Coefficient.EfficiencyTab.MaterialFactor_YW = strength.DynamicParam.Loss.EfficiencyParam.MaterialFactor_YW;
            strength.OutputWindows.Coefficient.EfficiencyTab.MeanLubricantFilmThickness_hstar = strength.DynamicParam.PhysicalParam.MeanLubricantFilmThickness_hstar;
            strength.OutputWindows.Coefficient.EfficiencyTab.MeshingPowerLoss_PVz = strength.DynamicParam.Loss.PowerLossParam.MeshingPowerLoss_PVz;
            strength.OutputWindows.Coefficient.EfficiencyTab.SealingPowerLoss_PVD = strength.DynamicParam.Loss.PowerLossParam.SealingPowerLoss_PVD;
            strength.OutputWindows.Coefficient.EfficiencyTab.SizeFactor_YS = strength.DynamicParam.Loss.EfficiencyParam.SizeFactor_YS;

            strength.OutputWindows.Coefficient.PittingResistanceTab.ElasticityEquivalentModulus_Ered = strength.DynamicParam.PhysicalParam.ElasticityEquivalentModulus_Ered;
            strength.OutputWindows.Coefficient.PittingResistanceTab.WheelElasticityModulus_E2 = wormElasticityModulus_E.Wheel;
            strength.OutputWindows.Coefficient.PittingResistanceTab.WheelPoissonRatio_nu2 = wormPoissonRatio_nu.Wheel;
            strength.OutputWindows.Coefficient.PittingResistanceTab.GearRatioFactor_Zu = strength.PittingResistance.ContactStressLimitParam.GearRatioFactor_Zu;
            strength.OutputWindows.Coefficient.PittingResistanceTab.LifeFactor_Zh = strength.PittingResistance.ContactStressLimitParam.LifeFactor_Zh;
            strength.OutputWindows.Coefficient.PittingResistanceTab.LubricantFactor_Zoil = strength.PittingResistance.ContactStressLimitParam.LubricantFactor_Zoil;
            strength.OutputWindows.Coefficient.PittingResistanceTab.MeanContactStressLimit_SigmaHG = strength.PittingResistance.MeanContactStressLimit_SigmaHG;
            strength.OutputWindows.Coefficient.PittingResistanceTab.MeanHertzianStress_pstarm = strength.DynamicParam.PhysicalParam.MeanHertzianStress_pstarm;
            strength.OutputWindows.Coefficient.PittingResistanceTab.PittingStrength_SigmaHlimT = strength.PittingResistance.ContactStressLimitParam.PittingStrength_SigmaHlimT;
            strength.OutputWindows.Coefficient.PittingResistanceTab.SizeFactor_Zs = strength.PittingResistance.ContactStressLimitParam.SizeFactor_Zs;
            strength.OutputWindows.Coefficient.PittingResistanceTab.VelocityFactor_Zv = strength.PittingResistance.ContactStressLimitParam.VelocityFactor_Zv;

            // Both temperature tabs are copied. The branch that did not run leaves its defaults,
            // such as PK = 0 for splash.
            strength.OutputWindows.Coefficient.TemperatureTab.CoolingCapacity_PK = strength.Temperature.SprayLubricationParam.CoolingCapacity_PK;
            strength.OutputWindows.Coefficient.TemperatureTab.OilSumpTemperatureLimilt_ThetaSlim = strength.Temperature.SplashLubricationParam.OilSumpTemperatureLimilt_ThetaSlim;

            strength.OutputWindows.Coefficient.ToothRootStrengthTab.ContactFactor_Yepsilon = strength.ToothRootStrength.ShearStressParam.ContactFactor_Yepsilon;
            strength.OutputWindows.Coefficient.ToothRootStrengthTab.FormFactor_YF = strength.ToothRootStrength.ShearStressParam.FormFactor_YF;
            strength.OutputWindows.Coefficient.ToothRootStrengthTab.LeadFactor_Ygamma = strength.ToothRootStrength.ShearStressParam.LeadFactor_Ygamma;
            strength.OutputWindows.Coefficient.ToothRootStrengthTab.LifeFactor_YNL = strength.ToothRootStrength.ShearStressLimitParam.LifeFactor_YNL;
            strength.OutputWindows.Coefficient.ToothRootStrengthTab.MeanToothRootThickness_sft2 = strength.ToothRootStrength.ShearStressParam.MeanToothRootThickness_sft2;
            strength.OutputWindows.Coefficient.ToothRootStrengthTab.RimThicknessFactor_YK = strength.ToothRootStrength.ShearStressParam.RimThicknessFactor_YK;
            strength.OutputWindows.Coefficient.ToothRootStrengthTab.ShearEnduranceLimit_tauFlimT = strength.ToothRootStrength.ShearStressLimitParam.ShearEnduranceLimit_tauFlimT;
            strength.OutputWindows.Coefficient.ToothRootStrengthTab.ShearStressLimitAtToothRoot_tauFG = strength.ToothRootStrength.ShearStressLimitAtToothRoot_tauFG;

            strength.OutputWindows.Coefficient.WearLoadCapacityTab.LubricantStructureFactor_WML = strength.WearLoadCapacity.WearIntensityParam.LubricantStructureFactor_WML;
            strength.OutputWindows.Coefficient.WearLoadCapacityTab.LubricantStructureFactor_WS = strength.WearLoadCapacity.WearIntensityParam.LubricantStructureFactor_WS;
            strength.OutputWindows.Coefficient.WearLoadCapacityTab.MeanLubricantFilmThicknessMin_hminm = strength.DynamicParam.PhysicalParam.MeanLubricantFilmThicknessMin_hminm;
            strength.OutputWindows.Coefficient.WearLoadCapacityTab.MeanSlidingPath_sstar = strength.DynamicParam.PhysicalParam.MeanSlidingPath_sstar;
            strength.OutputWindows.Coefficient.WearLoadCapacityTab.PermissibleWearType = input.Coefficients.WearLoadCapacityTab.PermissibleWearType;
            strength.OutputWindows.Coefficient.WearLoadCapacityTab.PressureFactor_WH = strength.WearLoadCapacity.WearIntensityParam.PressureFactor_WH;
            // This assigns the same JOT object, so the 1e10 scaling on the next line also changes
            // WearLoadCapacity.WearIntensityParam.ReferenceWearIntensity_JOT.
            strength.OutputWindows.Coefficient.WearLoadCapacityTab.ReferenceWearIntensity_JOT = strength.WearLoadCapacity.WearIntensityParam.ReferenceWearIntensity_JOT;
            strength.OutputWindows.Coefficient.WearLoadCapacityTab.ReferenceWearIntensity_JOT.Value *= 1e10;
            strength.OutputWindows.Coefficient.WearLoadCapacityTab.StartFactor_WNS = strength.WearLoadCapacity.WearIntensityParam.StartFactor_WNS;
            strength.OutputWindows.Coefficient.WearLoadCapacityTab.WheelNormalFlankLoss_deltaWlimn = strength.WearLoadCapacity.WheelNormalFlankLoss_deltaWlimn;

            strength.OutputWindows.Coefficient.WearLoadCapacityTab.ToothRootThicknessLoss_deltas = strength.WearLoadCapacity.ToothRootThicknessLoss_deltas;

            //Данные в окно Результаты

            strength.OutputWindows.Result.DeflectionTab.DeflectionSafetyFactor_Sdelta.Value = strength.Deflection.DeflectionSafetyFactor_Sdelta;
            // Each safety factor gets its minimum as LowerLimit with GreaterOrEqual, which
            // IsInRange tests below.
            strength.OutputWindows.Result.DeflectionTab.DeflectionSafetyFactor_Sdelta.LowerLimit = strength.Deflection.DeflectionSafetyFactor_Sdeltamin;
            strength.OutputWindows.Result.DeflectionTab.DeflectionSafetyFactor_Sdelta.LimitCondition = LimitCondition.GreaterOrEqual;
            strength.OutputWindows.Result.DeflectionTab.WormDeflection_deltam = strength.Deflection.WormDeflection_deltam;

            strength.OutputWindows.Result.EfficiencyTab.MeanToothFrictionCoefficient_muzm = strength.DynamicParam.Loss.EfficiencyParam.MeanToothFrictionCoefficient_muzm;
            strength.OutputWindows.Result.EfficiencyTab.TotalEfficiency_etages = strength.DynamicParam.Loss.TotalEfficiency_etages;
            strength.OutputWindows.Result.EfficiencyTab.TotalPowerLoss_PV = strength.DynamicParam.Loss.TotalPowerLoss_PV;

            // The load tab is the live ForceParameters object, not a copy.
            strength.OutputWindows.Result.LoadTab = strength.DynamicParam.ForceParam;

            strength.OutputWindows.Result.PittingResistanceTab.MeanContactStress_SigmaHm = strength.DynamicParam.PhysicalParam.MeanContactStress_SigmaHm;
            strength.OutputWindows.Result.PittingResistanceTab.PittingSafetyFactor_SH.Value = strength.PittingResistance.PittingSafetyFactor_SH;
            strength.OutputWindows.Result.PittingResistanceTab.PittingSafetyFactor_SH.LowerLimit = strength.PittingResistance.PittingSafetyFactor_SHmin;
            strength.OutputWindows.Result.PittingResistanceTab.PittingSafetyFactor_SH.LimitCondition = LimitCondition.GreaterOrEqual;

            strength.OutputWindows.Result.TemperatureTab.OilSumpTemperature_ThetaS = strength.Temperature.SplashLubricationParam.OilSumpTemperature_ThetaS;
            strength.OutputWindows.Result.TemperatureTab.TemperatureSafetyFactor_ST.Value = strength.Temperature.TemperatureSafetyFactor_ST;
            strength.OutputWindows.Result.TemperatureTab.TemperatureSafetyFactor_ST.LowerLimit = strength.Temperature.TemperatureMinimumSafetyFactor_STmin;
            strength.OutputWindows.Result.TemperatureTab.TemperatureSafetyFactor_ST.LimitCondition = LimitCondition.GreaterOrEqual;
            strength.OutputWindows.Result.TemperatureTab.WheelBulkTemperature_ThetaM = strength.Temperature.WheelBulkTemperature_ThetaM;

            strength.OutputWindows.Result.ToothRootStrengthTab.ShearStressAtToothRoot_tauF = strength.ToothRootStrength.ShearStressAtToothRoot_tauF;
            strength.OutputWindows.Result.ToothRootStrengthTab.ToothBreakageSafetyFactor_SF.Value = strength.ToothRootStrength.ToothBreakageSafetyFactor_SF;
            strength.OutputWindows.Result.ToothRootStrengthTab.ToothBreakageSafetyFactor_SF.LowerLimit = strength.ToothRootStrength.ToothBreakageSafetyFactor_SFmin;
            strength.OutputWindows.Result.ToothRootStrengthTab.ToothBreakageSafetyFactor_SF.LimitCondition = LimitCondition.GreaterOrEqual;

            strength.OutputWindows.Result.WearLoadCapacityTab.WearPath_sWm = strength.DynamicParam.WearPath.WearPath_sWm;
            strength.OutputWindows.Result.WearLoadCapacityTab.WearSafetyFactor_SW.Value = strength.WearLoadCapacity.WearSafetyFactor_SW;
            strength.OutputWindows.Result.WearLoadCapacityTab.WearSafetyFactor_SW.LowerLimit = strength.WearLoadCapacity.WearSafetyFactor_SWmin;
            strength.OutputWindows.Result.WearLoadCapacityTab.WearSafetyFactor_SW.LimitCondition = LimitCondition.GreaterOrEqual;
            strength.OutputWindows.Result.WearLoadCapacityTab.WheelNormalFlankLoss_deltaWn = strength.WearLoadCapacity.WheelNormalFlankLoss_deltaWn;

            //Прочие результаты
            if (!strength.OutputWindows.Result.DeflectionTab.DeflectionSafetyFactor_Sdelta.IsInRange() || !strength.OutputWindows.Result.PittingResistanceTab.PittingSafetyFactor_SH.IsInRange() || !strength.OutputWindows.Result.TemperatureTab.TemperatureSafetyFactor_ST.IsInRange() || !strength.OutputWindows.Result.ToothRootStrengthTab.ToothBreakageSafetyFactor_SF.IsInRange() || !strength.OutputWindows.Result.WearLoadCapacityTab.WearSafetyFactor_SW.IsInRange())
            {
                // Only the five safety factors count here; the ValidRangeByStandard flags do not
                // affect AreResultsValid.
                strength.AreResultsValid = false;
            }

            #endregion Запись данных в окна и вычисление коэффициентов запаса прочности по входимости

            // Returns the filled instance; nothing here throws on NaN or infinite intermediate
            // values.
            return strength;
        }

        #endregion Основной метод Расчета прочностных характеристик
    }
}
