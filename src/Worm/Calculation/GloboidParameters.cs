/*
 * Data holders for a globoid worm gear calculation: user input, GOST and AGMA basic profiles, GOST
 * tool data, intermediate main parameters, the grouped geometric results, chamfer settings, thread
 * point lists and the state of one spiral point. The input and result types implement ICloneable
 * and copy member by member into a new instance. Nested groups are either cloned through their own
 * Clone or filled through nested object initializers, which write into the instance that the new
 * object's property initializer has already created. Two static helpers give GOST lookups: a worm
 * reference diameter from the centre distance, and a coefficient from the wheel tooth count.
 */
using System;
using System.Collections.Generic;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Worm.Calculation
{
    /// <summary>
    /// Pairs the computed geometry with the output parameters. GeometricalParameters starts as an
    /// empty instance, but OutParameters stays null until something assigns it. The class has no
    /// Clone.
    /// </summary>
    class GloboidGearData
    {
        public GloboidGeometricalParameters GeometricalParameters { get; set; } = new GloboidGeometricalParameters();

        public OutParameters OutParameters { get; set; }
    }
    /// <summary>
    /// User input for one globoid calculation: the standard, how the ratio is given, the lead angle
    /// direction, a GAU flag, and the numeric inputs for worm and wheel.
    /// </summary>
    class GloboidTypeModelData : ICloneable
    {
        public GloboidWormCalcStandard CalcStandard { get; set; }
        public WormRatioInputType RatioModel { get; set; }
        public WormLeadAngleTilt WormLeadAngleType { get; set; }
        public bool IsGostGAU { get; set; }

        public double CenterDistance_a { get; set; }
        public double GearRatio_u { get; set; }
        /// <summary>
        /// Created here so that Clone can fill the copy's pair through a nested initializer instead
        /// of sharing the source's pair.
        /// </summary>
        public WormDoublePair TeethNumber_z { get; set; } = new WormDoublePair();
        public WormDoublePair ReferenceDiameter_d { get; set; } = new WormDoublePair();
        public double AxialModule_m { get; set; }
        public double AxialBacklash { get; set; }
        /// <summary>
        /// Holds the deviation choice; Clone copies only the flag and the worm and wheel normal
        /// thickness deviations from it.
        /// </summary>
        public TypeModelData.DeviationsParameters DeviationsParam { get; set; } = new TypeModelData.DeviationsParameters();

        public UserPointsNumberInput PointsNumber { get; set; } = new UserPointsNumberInput();
        

        /// <summary>
        /// Scalars are copied directly. The three pair-like members are written into the fresh
        /// objects that the new instance already owns, so changing the copy's pairs leaves the
        /// source untouched. PointsNumber is copied through its own Clone.
        /// </summary>
        public object Clone()
        {
            GloboidTypeModelData result = new GloboidTypeModelData()
            {
                GearRatio_u = GearRatio_u,
                AxialBacklash = AxialBacklash,
                CalcStandard = CalcStandard,
                IsGostGAU = IsGostGAU,
                CenterDistance_a = CenterDistance_a,
                AxialModule_m = AxialModule_m,
                ReferenceDiameter_d = { Worm = ReferenceDiameter_d.Worm, Wheel = ReferenceDiameter_d.Wheel },
                RatioModel = RatioModel,
                TeethNumber_z = { Worm = TeethNumber_z.Worm, Wheel = TeethNumber_z.Wheel },
                WormLeadAngleType = WormLeadAngleType,
                DeviationsParam = { IsByDeviations = DeviationsParam.IsByDeviations, ThicknessNormalDeviations = { Wheel = DeviationsParam.ThicknessNormalDeviations.Wheel, Worm = DeviationsParam.ThicknessNormalDeviations.Worm } },
                PointsNumber = (UserPointsNumberInput)PointsNumber.Clone()
            };
            return result;
        }

        /// <summary>
        /// GOST estimate of the worm reference diameter as a fixed share of the centre distance. A
        /// centre distance of 100 gives 0.4 × 100 = 40, and 160 gives 0.355 × 160 = 56.8. The step
        /// is not continuous: 125 gives 50, while a value just above 125 gives about 44.4. The
        /// input is not checked, so zero returns 0 and negative input returns a negative diameter.
        /// </summary>
        public static double WormReferenceDiameterGost(double centerDistance)
        {
            if (centerDistance <= 125.0)
            {
                return 0.4 * centerDistance;
            }
            else
            {
                return 0.355 * centerDistance;
            }
        }

        /// <summary>
        /// Point and section counts that the user sets for building the tooth profiles. There is
        /// one count per side for the worm and wheel involute parts and for the wheel trochoid
        /// part, plus a section count. Each count defaults to 7.
        /// </summary>
        internal class UserPointsNumberInput : ICloneable
        {
            public int WormLeftEvolPointNumber { get; set; } = 7;
            public int WormRightEvolPointNumber { get; set; } = 7;
            public int WheelLeftEvolPointNumber { get; set; } = 7;
            public int WheelRightEvolPointNumber { get; set; } = 7;
            public int WheelLeftTrochPointNumber { get; set; } = 7;
            public int WheelRightTrochPointNumber { get; set; } = 7;
            public int DSectionNumber { get; set; } = 7;

            /// <summary>
            /// Starts true, so trochoid creation is on unless the user turns it off.
            /// </summary>
            public bool TrochCreate { get; set; } = true;

            /// <summary>
            /// All members are value types, so this member-wise copy fully separates the clone from
            /// the source.
            /// </summary>
            public object Clone()
            {
                UserPointsNumberInput result = new UserPointsNumberInput()
                {
                    TrochCreate = TrochCreate,
                    WheelLeftEvolPointNumber = WheelLeftEvolPointNumber,
                    WheelRightEvolPointNumber = WheelRightEvolPointNumber,
                    WormLeftEvolPointNumber = WormLeftEvolPointNumber,
                    WormRightEvolPointNumber = WormRightEvolPointNumber,
                    WheelLeftTrochPointNumber = WheelLeftTrochPointNumber,
                    WheelRightTrochPointNumber = WheelRightTrochPointNumber,
                    DSectionNumber = DSectionNumber
                };
                return result;
            }
        }
    }

    /// <summary>
    /// Worm basic profile coefficients for the GOST path: pressure angle, addendum, dedendum,
    /// depth, limit height, insert, axial thickness and curvature. It also holds a radial gap
    /// coefficient for each of worm and wheel.
    /// </summary>
    class GloboidBasicProfileGost : ICloneable
    {
        public double ReferenceAxialPressureAngleWorm_alfax { get; set; }
        public double ReferenceAddendumCoefficientWorm_ha1 { get; set; }
        public double ReferenceDedendumCoefficientWorm_hf1 { get; set; }
        public double DepthCoefficientWorm_h1 { get; set; }
        public double LimitHeightCoefficientWorm_hl1 { get; set; }
        public double InsertCoefficientWorm_hw { get; set; }
        public double ReferenceAxialThicknessCoefficientWorm_sxl { get; set; }
        public double CurvatureCoefficientWorm_rof1 { get; set; }


        /// <summary>
        /// Unlike the worm-only coefficients above, this one is kept per member, with separate worm
        /// and wheel values.
        /// </summary>
        public WormDoublePair RadialGapCoefficient_c { get; set; } = new WormDoublePair();

        /// <summary>
        /// Copies the eight scalar coefficients and writes both gap values into the clone's own
        /// pair, so the clone never shares the pair with the source.
        /// </summary>
        public object Clone()
        {
            GloboidBasicProfileGost result = new GloboidBasicProfileGost()
            {
                CurvatureCoefficientWorm_rof1 = CurvatureCoefficientWorm_rof1,
                InsertCoefficientWorm_hw = InsertCoefficientWorm_hw,
                DepthCoefficientWorm_h1 = DepthCoefficientWorm_h1,
                LimitHeightCoefficientWorm_hl1 = LimitHeightCoefficientWorm_hl1,
                RadialGapCoefficient_c = { Worm = RadialGapCoefficient_c.Worm, Wheel = RadialGapCoefficient_c.Wheel },
                ReferenceAxialPressureAngleWorm_alfax = ReferenceAxialPressureAngleWorm_alfax,
                ReferenceAddendumCoefficientWorm_ha1 = ReferenceAddendumCoefficientWorm_ha1,
                ReferenceAxialThicknessCoefficientWorm_sxl = ReferenceAxialThicknessCoefficientWorm_sxl,
                ReferenceDedendumCoefficientWorm_hf1 = ReferenceDedendumCoefficientWorm_hf1
            };

            return result;
        }
    }

    /// <summary>
    /// GOST data for the tool worm and the cutting setup: addendum and tip radius coefficients,
    /// centre distance, tooth number, ratio, centre distance increment, reference diameter and
    /// profile diameter.
    /// </summary>
    class GloboidToolGost : ICloneable
    {
        public double ReferenceAddendumCoefficientToolWorm_ha10 { get; set; }
        public double TipRadiusCoefficientToolWorm_rok10 { get; set; }
        public double CenterDistance_a20 { get; set; }
        public double TeethNumber_z20 { get; set; }
        public double Ratio_u20 { get; set; }

        public double IncrCenterDistance_deltaa20 { get; set; }
        public double ReferenceDiameter_d20 { get; set; }
        public double ProfileDiameter_Dpo { get; set; }

        /// <summary>
        /// Every member is a double, so a flat copy of the eight values gives an independent clone.
        /// </summary>
        public object Clone()
        {
            GloboidToolGost result = new GloboidToolGost()
            {
                ReferenceAddendumCoefficientToolWorm_ha10 = ReferenceAddendumCoefficientToolWorm_ha10,
                TipRadiusCoefficientToolWorm_rok10 = TipRadiusCoefficientToolWorm_rok10,
                CenterDistance_a20 = CenterDistance_a20,
                TeethNumber_z20 = TeethNumber_z20,
                Ratio_u20 = Ratio_u20,
                IncrCenterDistance_deltaa20 = IncrCenterDistance_deltaa20,
                ReferenceDiameter_d20 = ReferenceDiameter_d20,
                ProfileDiameter_Dpo = ProfileDiameter_Dpo
            };

            return result;
        }
    }

    /// <summary>
    /// Intermediate results shared by the GOST and AGMA paths. It holds the lead angle, per-member
    /// depth and diameter pairs, and separate worm and wheel groups for values that apply to only
    /// one member. Each pair and group is created with the instance, so writers can set their
    /// members without null checks. There is no Clone; its values are carried into
    /// GloboidGeometricalParameters, which has one.
    /// </summary>
    class GloboidMainParameters
    {
        public double ReferenceLeadAngle_gamma { get; set; }

        public WormDoublePair ReferenceToothDepth_h { get; set; } = new WormDoublePair();
        public WormDoublePair RadialGap_c { get; set; } = new WormDoublePair();
        public WormDoublePair ReferenceAddendum_ha { get; set; } = new WormDoublePair();
        public WormDoublePair ReferenceDedendum_hf { get; set; } = new WormDoublePair();
        public WormDoublePair ReferenceTipDiameter_da { get; set; } = new WormDoublePair();
        public WormDoublePair ReferenceRootDiameter_df { get; set; } = new WormDoublePair();

        public WormAdditionalParameters WormAdditional { get; set; } = new WormAdditionalParameters();
        public WheelAdditionalParameters WheelAdditional { get; set; } = new WheelAdditionalParameters();

        /// <summary>
        /// Values that exist only for the worm: lengths and rim width, half girth angle, tip and
        /// root radii, and the largest root diameter.
        /// </summary>
        internal class WormAdditionalParameters
        {
            public double Length_bf1 { get; set; }
            public double WormRimWidth_b1 { get; set; }
            public double WormHalfGirthAngle_vc { get; set; }
            public double TipWormRadius_RFa1_rg1 { get; set; }
            public double RootWormRadius_Rf1 { get; set; }
            public double MaxWormRootDiameter_dfe1 { get; set; }
        }

        /// <summary>
        /// Values that exist only for the wheel: outside diameter, rim width, and the throat and
        /// root form radii.
        /// </summary>
        internal class WheelAdditionalParameters
        {
            public double OutsideDiameter_dae2 { get; set; }
            public double WheelRimWidth_b2 { get; set; }
            public double WheelThroatFormRadius_rk2_rg2 { get; set; }
            public double WheelRootFormGearRadius_rf2 { get; set; }
        }

    }

    /// <summary>
    /// Adds the GOST-only results to the shared main parameters: insert value, circular thickness,
    /// and a per-member curvature radius pair.
    /// </summary>
    class GloboidMainParametersGost : GloboidMainParameters
    {
        public double InsertValueWorm_hw { get; set; }
        public double ReferenceCircularThickness_smx1 { get; set; }
        public WormDoublePair CurvatureRoofRaduis_Qf { get; set; } = new WormDoublePair();

        /// <summary>
        /// Step lookup on the wheel tooth count, rising by 1.0 per band: up to 37 gives 3.55, 38–45
        /// gives 4.55, 46–53 gives 5.55, 54–61 gives 6.55, 62–69 gives 7.55, 70–78 gives 8.55, and
        /// anything above gives 9.55. Upper bounds are inclusive, so 45 gives 4.55 and 46 gives
        /// 5.55. Each lower-bound test repeats what the earlier branch already excluded, so the
        /// order of the branches alone sets the bands. A fractional count such as 37.5 falls into
        /// the 4.55 band.
        /// </summary>
        public static double CoefficientKC(double wheelTeethNumber)
        {
            if(wheelTeethNumber <= 37)
            {
                return 3.55;
            }
            else if (wheelTeethNumber > 37 && wheelTeethNumber <= 45)
            {
                return 4.55;
            }
            else if (wheelTeethNumber > 45 && wheelTeethNumber <= 53)
            {
                return 5.55;
            }
            else if (wheelTeethNumber > 53 && wheelTeethNumber <= 61)
            {
                return 6.55;
            }
            else if (wheelTeethNumber > 61 && wheelTeethNumber <= 69)
            {
                return 7.55;
            }
            else if (wheelTeethNumber > 69 && wheelTeethNumber <= 78)
            {
                return 8.55;
            }
            else
            {
                return 9.55;
            }
        }
    }

    /// <summary>
    /// Adds the AGMA-only results to the shared main parameters: pitches, normal module, working
    /// depth, axial pressure angle, minimum root diameter, effective length, base diameter, worm
    /// flat and wheel circular thickness.
    /// </summary>
    class GloboidMainParametersAGMA : GloboidMainParameters
    {
        /// <summary>
        /// Starts at 0.5 rather than zero, so the AGMA path has a usable thickness coefficient even
        /// if no caller sets one.
        /// </summary>
        public double ThreadThicknessCoefficientWorm_starSmx1 { get; set; } = 0.5;


        public double CircularPitch_pt2 { get; set; }
        public double NormalCircularPitch_pn1 { get; set; }
        public double NormalModule_mn { get; set; }

        public double WorkingToothDepth_hw { get; set; }

        public double AxialPressureAngle_alfax { get; set; }

        public double MinWormReferenceRootDiameter_dfmin { get; set; }

        public double Length_b1eff { get; set; }

        public double BaseDiameter_db { get; set; }

        public double WormFlat_bf1 { get; set; }

        public double ReferenceCircularThickness_smx2 { get; set; }
    }

    /// <summary>
    /// The AGMA basic profile holds only the normal pressure angle, and Clone copies that single
    /// value.
    /// </summary>
    class GloboidBasicProfileAGMA : ICloneable
    {
        public double NormalPressureAngle_alfan { get; set; }

        public object Clone()
        {
            GloboidBasicProfileAGMA globoidProfileAGMA = new GloboidBasicProfileAGMA()
            {
                NormalPressureAngle_alfan = NormalPressureAngle_alfan
            };

            return globoidProfileAGMA;
        }
    }

    /// <summary>
    /// The full geometric result, sorted into nested groups (modules, pitches, angles, diameters,
    /// radii, depths, thicknesses, face width), plus both basic profiles, the GOST tool data,
    /// settings and assembly placements. Each group is created with the instance, so a new object
    /// is always fully populated with zeroed groups.
    /// </summary>
    class GloboidGeometricalParameters : ICloneable
    {
        public double GearRatio_u { get; set; }
        public double CentreDistance_a { get; set; }

        public StandardModule Module { get; set; } = new StandardModule();
        public StandardPitch Pitch { get; set; } = new StandardPitch();

        public WormDoublePair TeethNumber_z { get; set; } = new WormDoublePair();
        public StandardAngle Angle { get; set; } = new StandardAngle();
        /// <summary>
        /// Has the same structure as Angle but is a separate instance, and Clone copies it on its
        /// own.
        /// </summary>
        public StandardAngle AngleInDg { get; set; } = new StandardAngle();

        public StandardDiameter Diameter { get; set; } = new StandardDiameter();
        public StandardRadius Radius { get; set; } = new StandardRadius();
        public StandardDepth Depth { get; set; } = new StandardDepth();
        public StandardThickness Thickness { get; set; } = new StandardThickness();
        public FaceWidthParam FaceWidth { get; set; } = new FaceWidthParam();

        public GloboidBasicProfileGost BasicProfileGost { get; set; } = new GloboidBasicProfileGost();
        public GloboidBasicProfileAGMA BasicProfileAGMA { get; set; } = new GloboidBasicProfileAGMA();

        public GloboidToolGost ToolGost { get; set; } = new GloboidToolGost();


        public AdditionalParameters Additional { get; set; } = new AdditionalParameters();

        public AssemblyPositioningParams WormAssembly { get; set; } = new AssemblyPositioningParams();
        public AssemblyPositioningParams WheelAssembly { get; set; } = new AssemblyPositioningParams();

        /// <summary>
        /// Each nested group that implements ICloneable is copied through its own Clone. The
        /// tooth-number pair and both assembly placements are filled through initializers with all
        /// six rotations and translations, so the clone shares no nested object with the source.
        /// </summary>
        public object Clone()
        {
            GloboidGeometricalParameters result = new GloboidGeometricalParameters()
            {
                Additional = (AdditionalParameters)Additional.Clone(),
                Angle = (StandardAngle)Angle.Clone(),
                AngleInDg = (StandardAngle)AngleInDg.Clone(),
                BasicProfileAGMA = (GloboidBasicProfileAGMA)BasicProfileAGMA.Clone(),
                BasicProfileGost = (GloboidBasicProfileGost)BasicProfileGost.Clone(),
                CentreDistance_a = CentreDistance_a,
                Depth = (StandardDepth)Depth.Clone(),
                Diameter = (StandardDiameter)Diameter.Clone(),
                FaceWidth = (FaceWidthParam)FaceWidth.Clone(),
                GearRatio_u = GearRatio_u,
                Module = (StandardModule)Module.Clone(),
                Pitch = (StandardPitch)Pitch.Clone(),
                Radius = (StandardRadius)Radius.Clone(),
                TeethNumber_z = { Wheel = TeethNumber_z.Wheel, Worm = TeethNumber_z.Worm },
                Thickness = (StandardThickness)Thickness.Clone(),
                ToolGost = (GloboidToolGost)ToolGost.Clone(),
                WormAssembly = { RotationAroundX = WormAssembly.RotationAroundX, RotationAroundY = WormAssembly.RotationAroundY, RotationAroundZ = WormAssembly.RotationAroundZ, TranslationByX = WormAssembly.TranslationByX, TranslationByY = WormAssembly.TranslationByY, TranslationByZ = WormAssembly.TranslationByZ },
                WheelAssembly = { RotationAroundX = WheelAssembly.RotationAroundX, RotationAroundY = WheelAssembly.RotationAroundY, RotationAroundZ = WheelAssembly.RotationAroundZ, TranslationByX = WheelAssembly.TranslationByX, TranslationByY = WheelAssembly.TranslationByY, TranslationByZ = WheelAssembly.TranslationByZ }
            };

            return result;
        }


        /// <summary>
        /// Repeats the three settings that GloboidTypeModelData also carries (standard, lead angle
        /// direction, GAU flag), so they travel with the results.
        /// </summary>
        internal class AdditionalParameters : ICloneable
        {
            public GloboidWormCalcStandard CalcStandard { get; set; }
            public WormLeadAngleTilt WormLeadAngleType { get; set; }
            public bool IsGostGAU { get; set; }

            public object Clone()
            {
                AdditionalParameters result = new AdditionalParameters
                {
                    CalcStandard = CalcStandard,
                    WormLeadAngleType = WormLeadAngleType,
                    IsGostGAU = IsGostGAU
                };
                return result;
            }
        }
        
        /// <summary>
        /// Holds the axial and normal module together; Clone copies both.
        /// </summary>
        internal class StandardModule : ICloneable
        {
            public double AxialModule_m { get; set; }
            public double NormalModule_mn { get; set; }

            public object Clone()
            {
                StandardModule result = new StandardModule
                {
                    AxialModule_m = AxialModule_m,
                    NormalModule_mn = NormalModule_mn
                };
                return result;
            }
        }
        /// <summary>
        /// Holds the wheel circular pitch and the worm normal pitch.
        /// </summary>
        internal class StandardPitch : ICloneable
        {
            public double CircularPitch_pt2 { get; set; }
            public double NormalCircularPitch_pn1 { get; set; }
            public object Clone()
            {
                StandardPitch result = new StandardPitch()
                {
                    CircularPitch_pt2 = CircularPitch_pt2,
                    NormalCircularPitch_pn1 = NormalCircularPitch_pn1
                };

                return result;
            }
        }

        /// <summary>
        /// Holds the pressure angles, the lead angle and the worm half girth angle as plain
        /// numbers; Clone copies all four.
        /// </summary>
        internal class StandardAngle : ICloneable
        {
            public double AxialPressureAngle_alfax { get; set; }
            public double NormalPressureAngle_alfan { get; set; }
            public double ReferenceLeadAngle_gamma { get; set; }
            public double WormHalfGirthAngle_vc { get; set; }

            public object Clone()
            {
                StandardAngle result = new StandardAngle
                {
                    AxialPressureAngle_alfax = AxialPressureAngle_alfax,
                    NormalPressureAngle_alfan = NormalPressureAngle_alfan,
                    ReferenceLeadAngle_gamma = ReferenceLeadAngle_gamma,
                    WormHalfGirthAngle_vc = WormHalfGirthAngle_vc
                };
                return result;
            }
        }

        /// <summary>
        /// The three pairs hold worm and wheel values side by side, while the worm's largest root
        /// diameter and the wheel's outside diameter belong to one member each. Clone writes the
        /// pair values into the new instance's own pairs.
        /// </summary>
        internal class StandardDiameter : ICloneable
        {
            public WormDoublePair ReferenceDiameter_d { get; set; } = new WormDoublePair();
            public WormDoublePair ReferenceTipDiameter_da { get; set; } = new WormDoublePair();
            public WormDoublePair ReferenceRootDiameter_df { get; set; } = new WormDoublePair();
            public double MaxWormRootDiameter_dfe1 { get; set; }
            public double OutsideDiameter_dae2 { get; set; }

            public object Clone()
            {
                StandardDiameter result = new StandardDiameter
                {
                    ReferenceDiameter_d = { Worm = ReferenceDiameter_d.Worm, Wheel = ReferenceDiameter_d.Wheel },
                    ReferenceTipDiameter_da = { Worm = ReferenceTipDiameter_da.Worm, Wheel = ReferenceTipDiameter_da.Wheel },
                    ReferenceRootDiameter_df = { Worm = ReferenceRootDiameter_df.Worm, Wheel = ReferenceRootDiameter_df.Wheel },
                    MaxWormRootDiameter_dfe1 = MaxWormRootDiameter_dfe1,
                    OutsideDiameter_dae2 = OutsideDiameter_dae2
                };
                return result;
            }
        }

        /// <summary>
        /// Holds the worm tip and root radii and the wheel throat and root form radii.
        /// </summary>
        internal class StandardRadius : ICloneable
        {
            public double TipWormRadius_RFa1_rg1 { get; set; }
            public double RootWormRadius_Rf1 { get; set; }
            public double WheelThroatFormRadius_rk2_rg2 { get; set; }
            public double WheelRootFormGearRadius_rf2 { get; set; }

            public object Clone()
            {
                StandardRadius result = new StandardRadius()
                {
                    TipWormRadius_RFa1_rg1 = TipWormRadius_RFa1_rg1,
                    RootWormRadius_Rf1 = RootWormRadius_Rf1,
                    WheelThroatFormRadius_rk2_rg2 = WheelThroatFormRadius_rk2_rg2,
                    WheelRootFormGearRadius_rf2 = WheelRootFormGearRadius_rf2
                };

                return result;
            }
        }

        /// <summary>
        /// Holds tooth depth, radial gap, addendum and dedendum, each as a worm and wheel pair.
        /// Clone fills the four new pairs value by value.
        /// </summary>
        internal class StandardDepth : ICloneable
        {
            public WormDoublePair ReferenceToothDepth_h { get; set; } = new WormDoublePair();
            public WormDoublePair RadialGap_c { get; set; } = new WormDoublePair();
            public WormDoublePair ReferenceAddendum_ha { get; set; } = new WormDoublePair();
            public WormDoublePair ReferenceDedendum_hf { get; set; } = new WormDoublePair();

            public object Clone()
            {
                StandardDepth result = new StandardDepth()
                {
                    ReferenceToothDepth_h = { Worm = ReferenceToothDepth_h.Worm, Wheel = ReferenceToothDepth_h.Wheel },
                    RadialGap_c = { Worm = RadialGap_c.Worm, Wheel = RadialGap_c.Wheel },
                    ReferenceAddendum_ha = { Worm = ReferenceAddendum_ha.Worm, Wheel = ReferenceAddendum_ha.Wheel },
                    ReferenceDedendum_hf = { Worm = ReferenceDedendum_hf.Worm, Wheel = ReferenceDedendum_hf.Wheel },
                };
                return result;
            }
        }

        /// <summary>
        /// Holds the axial backlash, the worm and wheel circular thicknesses, and the thread
        /// thickness coefficient.
        /// </summary>
        internal class StandardThickness : ICloneable
        {
            public double AxialBacklash { get; set; }
            public double ReferenceCircularThicknessWorm { get; set; }
            public double ReferenceCircularThicknessWheel { get; set; }

            public double ThreadThicknessCoefficientWorm_starSmx1 { get; set; }

            public object Clone()
            {
                StandardThickness result = new StandardThickness()
                {
                    AxialBacklash = AxialBacklash,
                    ReferenceCircularThicknessWorm = ReferenceCircularThicknessWorm,
                    ReferenceCircularThicknessWheel = ReferenceCircularThicknessWheel,
                    ThreadThicknessCoefficientWorm_starSmx1 = ThreadThicknessCoefficientWorm_starSmx1
                };

                return result;
            }
        }

        /// <summary>
        /// Holds the worm length and both rim widths. The two chamfer properties use the
        /// WormWheelChamferParam type from GeometricalParameters.FaceWidthParam, not the
        /// WheelChamferParam class declared inside this one.
        /// </summary>
        internal class FaceWidthParam : ICloneable
        {
            public double Length_bf1 { get; set; }
            public double WheelRimWidth_b2 { get; set; }
            public double WormRimWidth_b1 { get; set; }

            public GeometricalParameters.FaceWidthParam.WormWheelChamferParam WheelChamfer { get; set; } = new GeometricalParameters.FaceWidthParam.WormWheelChamferParam();
            public GeometricalParameters.FaceWidthParam.WormWheelChamferParam WormChamfer { get; set; } = new GeometricalParameters.FaceWidthParam.WormWheelChamferParam();


            /// <summary>
            /// Holds a big chamfer angle and its length as two plain values.
            /// </summary>
            internal class WheelChamferParam
            {
                public double BigChamferAngle_phi2 { get; set; }
                public double BigChamferLength_b_phi2 { get; set; }
            }

            /// <summary>
            /// For each chamfer, Clone copies the IsChamfer flag and both offsets of the left and
            /// right sides into the chamfer objects the new instance already owns.
            /// </summary>
            public object Clone()
            {
                FaceWidthParam result = new FaceWidthParam()
                {
                    Length_bf1 = Length_bf1,
                    WheelRimWidth_b2 = WheelRimWidth_b2,
                    WormRimWidth_b1 = WormRimWidth_b1,
                    WheelChamfer = { IsChamfer = WheelChamfer.IsChamfer, LeftChamfer = { Offset1 = WheelChamfer.LeftChamfer.Offset1, Offset2 = WheelChamfer.LeftChamfer.Offset2 }, RightChamfer = { Offset1 = WheelChamfer.RightChamfer.Offset1, Offset2 = WheelChamfer.RightChamfer.Offset2 } },
                    WormChamfer = { IsChamfer = WormChamfer.IsChamfer, LeftChamfer = { Offset1 = WormChamfer.LeftChamfer.Offset1, Offset2 = WormChamfer.LeftChamfer.Offset2 }, RightChamfer = { Offset1 = WormChamfer.RightChamfer.Offset1, Offset2 = WormChamfer.RightChamfer.Offset2 } }
                };
                return result;
            }
        }
    }

    /// <summary>
    /// Chamfer settings: an on/off flag, left and right chamfer data, and whether the chamfer is
    /// computed from the shaft diameter. Both side objects are created with the instance.
    /// </summary>
    class GloboidChamferParam
    {
        public bool IsChamfer { get; set; }

        public TypeModelData.ChamferParam LeftChamfer { get; set; } = new TypeModelData.ChamferParam();

        public TypeModelData.ChamferParam RightChamfer { get; set; } = new TypeModelData.ChamferParam();

        public bool CalculationChamferByShaftDiameter { get; set; } 
    }
    /// <summary>
    /// Point lists for building the thread: the spiral path points and a table of profile
    /// rotations. Both lists start empty, not null, so callers can add to them directly.
    /// </summary>
    class ThreadParameters
    {
        public List<PipePathPoint> SpiralePoints { get; set; } = new List<PipePathPoint>();
        public List<AdditionalPointParameters> WormProfileRotationTable { get; set; } = new List<AdditionalPointParameters>();
    }

    /// <summary>
    /// Mutable holder for one point along the spiral: its axial, Y and Z coordinates, its rotation
    /// angle, the worm reference radius there, and the profile rotation angle.
    /// </summary>
    class GloboidSpiralParameters
    {
        public double CurrentSpiraleAxisCoordinate { get; set; }
        public double CurrentSpiraleYCoordinate { get; set; }
        public double CurrentSpiraleZCoordinate { get; set; }
        public double CurrentSpiraleRotatoinAngle { get; set; }
        public double CurrentWormReferenceRadius { get; set; }
        public double CurrentPofileRotatoinAngle { get; set; }
    }
}
