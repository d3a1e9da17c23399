/*
 * Holds the full input set for a worm gear pair calculation as one mutable object. Scalar choices
 * such as the calculation standard, input modes, profile type, ratio and backlash sit on the outer
 * class. Related values are grouped into nested parameter classes, and each group is created empty
 * by its property initializer. Values that come in twos are kept in WormDoublePair objects with
 * Wheel and Worm members. No setter validates or cross-checks anything, so values that depend on
 * each other, such as modules, pitches and lead, can disagree unless the caller keeps them in
 * step. Clone builds a new instance by copying values group by group rather than by copying the
 * object graph.
 */
namespace TFlex.Gears.Worm.Calculation
{
    using System;

    /// <summary>
    /// Clone returns object, as ICloneable requires, so callers cast the result back to
    /// TypeModelData before use.
    /// </summary>
    internal class TypeModelData : ICloneable
    {
        /// <summary>
        /// Stores the nine module, pitch, lead and diameter-quotient values side by side, and
        /// nothing in this class derives one value from another. How they were entered is recorded
        /// separately in WormPitchModuleInputType and WormPitchModuleType on the outer class. Clone
        /// copies all nine into a freshly built instance.
        /// </summary>
        internal class PitchModuleParmeters
        {
            public double AxialModule_mx1 { get; set; }
            public double NormalModule_mn { get; set; }
            public double TransverseModule_mt2 { get; set; }
            public double AxialPitch_px1 { get; set; }
            public double NormalPitch_pn1 { get; set; }
            public double TransversePitch_pt2 { get; set; }
            public double Lead_pz1 { get; set; }
            public double UnitLead_pzu1 { get; set; }
            public double DiameterQuotient_q1 { get; set; }
        }

        /// <summary>
        /// TypeModelDataFunctions.BaiscRelativeParameres ties centre distance, worm reference
        /// diameter and wheel profile shift together. With axial module mx1 and wheel teeth z2
        /// known, any two of them give the third, since a = 0.5·dm1 + mx1·(0.5·z2 + x2). This class
        /// stores them without enforcing that relation.
        /// </summary>
        internal class BaiscRelativeParameres
        {
            public bool ParametersIsCorrections { get; set; } = true;
            public double CentreDistance_a { get; set; }
            public double ReferenceDiameterWorm_dm1 { get; set; }
            public double ReferenceLeadAngle_gammam1 { get; set; }
            public double ProfileShiftCoefficientWheel_x2 { get; set; }
        }

        internal class ToolParameters
        {
            public double ToolNormalPressureAngle_alfa0n { get; set; }

            public double ToolTransversePressureAngle_alfa0t { get; set; }

            /// <summary>
            /// Because of the default instance, Tool.ToolGrindingWheel is not null on a new object.
            /// Clone passes this reference through, so writing TipDiameter_DGa or
            /// CurvatureRadius_roGm through a clone also changes the source object, and the
            /// reverse.
            /// </summary>
            public GrindingWheelForWormParam ToolGrindingWheel { get; set; } = new GrindingWheelForWormParam(); 

            internal class GrindingWheelForWormParam
            {
                public double TipDiameter_DGa { get; set; }
                public double CurvatureRadius_roGm { get; set; }
            }
        } 

        internal class BasicRackParameters
        {
            /// <summary>
            /// Both coefficients hold separate Wheel and Worm values. Clone copies each side into
            /// the new object's own pair, so source and clone do not share these pairs.
            /// </summary>
            public WormDoublePair AddendumCoefficient_star_ham { get; set; } = new WormDoublePair();
            public WormDoublePair DedendumCoefficient_star_hfm { get; set; } = new WormDoublePair();
        }
        
        internal class WormAdditionalParameters
        {
            public double WormFaceWidth_b1 { get; set; }

            public bool UserWormFaceWidth_b1 { get; set; }

            public bool IsChamfer { get; set; }

            /// <summary>
            /// Left and right chamfers start as separate instances. Clone copies Offset1 and
            /// Offset2 into the clone's own instances, so editing one side, or one copy, leaves the
            /// others unchanged.
            /// </summary>
            public ChamferParam LeftChamfer { get; set; } = new ChamferParam();

            public ChamferParam RightChamfer { get; set; } = new ChamferParam();

            /// <summary>
            /// This flag exists only on the worm side, and WheelAdditionalParameters has no
            /// counterpart; Clone carries it over.
            /// </summary>
            public bool CalculationChamferByShaftDiameter { get; set; }
        }

        /// <summary>
        /// Outside diameter, rim width and throat radius each have a matching bool flag beside
        /// them, and Clone copies every value and flag as well as both chamfers.
        /// </summary>
        internal class WheelAdditionalParameters
        {
            public double OutsideDiameter_de2 { get; set; }

            public bool UserOutsideDiameter_de2 { get; set; }

            public double WheelRimWidth_b2R { get; set; }

            public bool UserWheelRimWidth_b2R { get; set; }

            public double ThroatFormRadius_rg2 { get; set; }

            public bool UserThroatFormRadius_rg2 { get; set; }

            public bool IsChamfer { get; set; }

            public ChamferParam LeftChamfer { get; set; } = new ChamferParam();

            public ChamferParam RightChamfer { get; set; } = new ChamferParam();
        }

        internal class ChamferParam
        {
            public double Offset1 { get; set; }

            public double Offset2 { get; set; }
        }

        /// <summary>
        /// Each of the seven point counts starts at 7 on a new object, and Clone copies all seven
        /// counts.
        /// </summary>
        internal class UserGeomAccuracyInput
        {
            public int WormLeftEvolPointNumber { get; set; } = 7;

            public int WormRightEvolPointNumber { get; set; } = 7;

            public int WheelLeftEvolPointNumber { get; set; } = 7;

            public int WheelRightEvolPointNumber { get; set; } = 7;

            public int WheelLeftTrochPointNumber { get; set; } = 7;

            public int WheelRightTrochPointNumber { get; set; } = 7;

            public int DSectionNumber { get; set; } = 7;

            public bool TrochCreate { get; set; } = true;
        }

        /// <summary>
        /// OffsetCalculationType has no initializer, so it starts at the default value of its enum.
        /// The other three switches start at the values given below.
        /// </summary>
        internal class InternalSwitchCalcType
        {
            public OffsetCalculationType OffsetCalculationType { get; set; }

            public ProfilesXoffsetType XoffsetType { get; set; } = ProfilesXoffsetType.ByDelta2;

            public RelativeDiameterType RelativeDiameterType { get; set; } = RelativeDiameterType.ByPitchDiameter_dw;

            public WheelDerivatesCalcType DerivatesCKCalcType { get; set; } = WheelDerivatesCalcType.Numerical;
        }

        /// <summary>
        /// WheelBasicDimensions.ThicknessParamCalc takes a WormDoublePair tolerance together with a
        /// byTolerance flag. There the Worm value is added to normal thread thickness sn1 and the
        /// Wheel value to normal tooth thickness sn2.
        /// </summary>
        internal class DeviationsParameters
        {
            public bool IsByDeviations { get; set; }

            public WormDoublePair ThicknessNormalDeviations { get; set; } = new WormDoublePair();
        }

        public WormCalcStandard CalcStandard { get; set; }

        public WormPitchModuleInputType WormPitchModuleInputType { get; set; }

        public WormPitchModuleType WormPitchModuleType { get; set; }

        /// <summary>
        /// Clone rebuilds PitchModule and BaiscRelative with new, so for these two groups it does
        /// not rely on the property initializer.
        /// </summary>
        public PitchModuleParmeters PitchModule { get; set; } = new PitchModuleParmeters();

        public BasicRelativeParametersInputType BasicRelativeParametersInputType { get; set; }

        public BaiscRelativeParameres BaiscRelative { get; set; } = new BaiscRelativeParameres();

        /// <summary>
        /// For groups that Clone fills with nested initializers, such as TeethNumber_z = { ... } or
        /// Tool = { ... }, the values are written into the object the new instance already holds.
        /// Every such property therefore needs a non-null default from its initializer, or Clone
        /// throws a NullReferenceException.
        /// </summary>
        public WormDoublePair TeethNumber_z { get; set; } = new WormDoublePair();

        public WormRatioInputType RatioModel { get; set; }

        /// <summary>
        /// WheelBasicDimensions.ThicknessParamCalc multiplies a coefficient of this name by the
        /// axial pitch to get axial thread thickness smx1, and the space width emx1 is the rest of
        /// the pitch. With the default 0.5 and px1 = 10, smx1 = 5 and emx1 = 5.
        /// </summary>
        public double ThreadThicknessCoefficientWorm_starSmx1 { get; set; } = 0.5;

        public WormProfilesType WormProfilesType { get; set; }

        public ToolParameters Tool { get; set; } = new ToolParameters();

        public BasicRackParameters BasicRack { get; set; } = new BasicRackParameters();

        /// <summary>
        /// Clone copies the GOST basic rack and tool groups field by field. Their radial gap
        /// coefficient is a Wheel/Worm pair and is copied into the clone's own pair.
        /// </summary>
        public GeometricalParameters.BasicRackGostParam BasicRackGost { get; set; } = new GeometricalParameters.BasicRackGostParam();

        public GeometricalParameters.ToolBasicRackGostParam ToolGost { get; set; } = new GeometricalParameters.ToolBasicRackGostParam();

        /// <summary>
        /// Clone copies Value, UpperLimit, LowerLimit and LimitCondition into the new instance's
        /// own StandardizedParameter.
        /// </summary>
        public Plugin.StandardizedParameter ProfileShiftCoefficientWormGost_x { get; set; } = new Plugin.StandardizedParameter();

        public WormLeadAngleTilt WormLeadAngleType { get; set; }

        public WormAdditionalParameters WormAdditional { get; set; } = new WormAdditionalParameters();

        public WheelAdditionalParameters WheelAdditional { get; set; } = new WheelAdditionalParameters();

        public UserGeomAccuracyInput UserGeomAccuracy { get; set; } = new UserGeomAccuracyInput();

        public double GearRatio_u { get; set; }

        /// <summary>
        /// Without tolerances, WheelBasicDimensions.ThicknessParamCalc subtracts an axial backlash
        /// from the worm space width to get wheel thickness sm2, and wheel space width em2 is the
        /// pitch minus sm2. With px1 = 10, coefficient 0.5 and backlash 0.2, sm2 = 4.8 and em2 =
        /// 5.2.
        /// </summary>
        public double AxialBacklash { get; set; }

        public DeviationsParameters DeviationsParam { get; set; } = new DeviationsParameters();

        public InternalSwitchCalcType InternalSwitchCalc { get; set; } = new InternalSwitchCalcType();

        /// <summary>
        /// Only some values are copied one by one. Tool.ToolGrindingWheel,
        /// BaiscRelative.ParametersIsCorrections, UserGeomAccuracy.TrochCreate and the other three
        /// InternalSwitchCalc settings are either shared by reference or left at their defaults in
        /// the result.
        /// </summary>
        public object Clone() => new TypeModelData
        {
            CalcStandard = CalcStandard,
            WormPitchModuleType = WormPitchModuleType,
            WormPitchModuleInputType = WormPitchModuleInputType,
            PitchModule = new PitchModuleParmeters()
            {
                AxialModule_mx1 = PitchModule.AxialModule_mx1,
                NormalModule_mn = PitchModule.NormalModule_mn,
                TransverseModule_mt2 = PitchModule.TransverseModule_mt2,
                AxialPitch_px1 = PitchModule.AxialPitch_px1,
                NormalPitch_pn1 = PitchModule.NormalPitch_pn1,
                TransversePitch_pt2 = PitchModule.TransversePitch_pt2,
                Lead_pz1 = PitchModule.Lead_pz1,
                UnitLead_pzu1 = PitchModule.UnitLead_pzu1,
                DiameterQuotient_q1 = PitchModule.DiameterQuotient_q1
            },
            BasicRelativeParametersInputType = BasicRelativeParametersInputType,
            BaiscRelative = new BaiscRelativeParameres()
            {
                CentreDistance_a = BaiscRelative.CentreDistance_a,
                ReferenceDiameterWorm_dm1 = BaiscRelative.ReferenceDiameterWorm_dm1,
                ReferenceLeadAngle_gammam1 = BaiscRelative.ReferenceLeadAngle_gammam1,
                ProfileShiftCoefficientWheel_x2 = BaiscRelative.ProfileShiftCoefficientWheel_x2,
            },
            RatioModel = RatioModel,
            TeethNumber_z = {Wheel = TeethNumber_z.Wheel, Worm = TeethNumber_z.Worm},
            ThreadThicknessCoefficientWorm_starSmx1 = ThreadThicknessCoefficientWorm_starSmx1,
            WormProfilesType = WormProfilesType,
            Tool = {
                ToolNormalPressureAngle_alfa0n = Tool.ToolNormalPressureAngle_alfa0n,
                ToolTransversePressureAngle_alfa0t = Tool.ToolTransversePressureAngle_alfa0t,
                ToolGrindingWheel = Tool.ToolGrindingWheel,
            },
            BasicRack = {
                AddendumCoefficient_star_ham = { Wheel = BasicRack.AddendumCoefficient_star_ham.Wheel, Worm = BasicRack.AddendumCoefficient_star_ham.Worm },
                DedendumCoefficient_star_hfm = { Wheel = BasicRack.DedendumCoefficient_star_hfm.Wheel, Worm = BasicRack.DedendumCoefficient_star_hfm.Worm }
            },
            BasicRackGost = {
                PressureAngle_Alfa = BasicRackGost.PressureAngle_Alfa,
                DepthCoeff_star_h1 = BasicRackGost.DepthCoeff_star_h1,
                AddendumCoeff_star_ha1 = BasicRackGost.AddendumCoeff_star_ha1,
                DedendumCoeff_star_hf1 = BasicRackGost.DedendumCoeff_star_hf1,
                RadialGapCoef_star_c = { Wheel = BasicRackGost.RadialGapCoef_star_c.Wheel, Worm = BasicRackGost.RadialGapCoef_star_c.Worm },
                ThicknessCoeff_star_s = BasicRackGost.ThicknessCoeff_star_s,
                CurvatureCoeff_star_rof1 = BasicRackGost.CurvatureCoeff_star_rof1
            },
            ToolGost = {
                PressureAngle_Alfa = ToolGost.PressureAngle_Alfa,
                DepthCoeff_star_h1 = ToolGost.DepthCoeff_star_h1,
                AddendumCoeff_star_ha1 = ToolGost.AddendumCoeff_star_ha1,
                DedendumCoeff_star_hf1 = ToolGost.DedendumCoeff_star_hf1,
                RadialGapCoef_star_c = { Wheel = ToolGost.RadialGapCoef_star_c.Wheel, Worm = ToolGost.RadialGapCoef_star_c.Worm },
                ThicknessCoeff_star_s = ToolGost.ThicknessCoeff_star_s,
                CurvatureCoeff_star_rof1 = ToolGost.CurvatureCoeff_star_rof1,
                CurvatureCoeff_star_ro0 = ToolGost.CurvatureCoeff_star_ro0,
                TeethNumber_z10 = ToolGost.TeethNumber_z10,
                Module_m0 = ToolGost.Module_m0,
                DiameterQuotient_q0 = ToolGost.DiameterQuotient_q0,
                ReferenceLeadAngle_gamma0 = ToolGost.ReferenceLeadAngle_gamma0
            },
            WormLeadAngleType = WormLeadAngleType,
            WormAdditional = {
                WormFaceWidth_b1 = WormAdditional.WormFaceWidth_b1,
                UserWormFaceWidth_b1 = WormAdditional.UserWormFaceWidth_b1,
                IsChamfer = WormAdditional.IsChamfer,
                LeftChamfer = {
                    Offset1 = WormAdditional.LeftChamfer.Offset1,
                    Offset2 = WormAdditional.LeftChamfer.Offset2
                },
                RightChamfer = {
                    Offset1 = WormAdditional.RightChamfer.Offset1,
                    Offset2 = WormAdditional.RightChamfer.Offset2
                },
                CalculationChamferByShaftDiameter = WormAdditional.CalculationChamferByShaftDiameter
            },
            WheelAdditional = {
                OutsideDiameter_de2 = WheelAdditional.OutsideDiameter_de2,
                UserOutsideDiameter_de2 = WheelAdditional.UserOutsideDiameter_de2,
                WheelRimWidth_b2R = WheelAdditional.WheelRimWidth_b2R,
                UserWheelRimWidth_b2R = WheelAdditional.UserWheelRimWidth_b2R,
                ThroatFormRadius_rg2 = WheelAdditional.ThroatFormRadius_rg2,
                UserThroatFormRadius_rg2 = WheelAdditional.UserThroatFormRadius_rg2,
                IsChamfer = WheelAdditional.IsChamfer,
                LeftChamfer = {
                    Offset1 = WheelAdditional.LeftChamfer.Offset1,
                    Offset2 = WheelAdditional.LeftChamfer.Offset2
                },
                RightChamfer = {
                    Offset1 = WheelAdditional.RightChamfer.Offset1,
                    Offset2 = WheelAdditional.RightChamfer.Offset2
                },
            },
            UserGeomAccuracy = {
                WormLeftEvolPointNumber = UserGeomAccuracy.WormLeftEvolPointNumber,
                WormRightEvolPointNumber = UserGeomAccuracy.WormRightEvolPointNumber,
                WheelLeftEvolPointNumber = UserGeomAccuracy.WheelLeftEvolPointNumber,
                WheelRightEvolPointNumber = UserGeomAccuracy.WheelRightEvolPointNumber,
                WheelLeftTrochPointNumber = UserGeomAccuracy.WheelLeftTrochPointNumber,
                WheelRightTrochPointNumber = UserGeomAccuracy.WheelRightTrochPointNumber,
                DSectionNumber = UserGeomAccuracy.DSectionNumber
            },
            GearRatio_u = GearRatio_u,
            AxialBacklash = AxialBacklash,
            DeviationsParam = {
                IsByDeviations = DeviationsParam.IsByDeviations,
                ThicknessNormalDeviations = {
                    Wheel = DeviationsParam.ThicknessNormalDeviations.Wheel,
                    Worm = DeviationsParam.ThicknessNormalDeviations.Worm
                }
            },
            ProfileShiftCoefficientWormGost_x = {
                Value = ProfileShiftCoefficientWormGost_x.Value,
                UpperLimit = ProfileShiftCoefficientWormGost_x.UpperLimit,
                LowerLimit = ProfileShiftCoefficientWormGost_x.LowerLimit,
                LimitCondition = ProfileShiftCoefficientWormGost_x.LimitCondition
            },
            InternalSwitchCalc = {
                XoffsetType = InternalSwitchCalc.XoffsetType
            }
        };
    }
}
