
/*
 * Declares bevel gear parameters as static readonly PsTableParameter fields, each built from a key
 * string, a display name from the Resources class, a symbol string and a false flag, then tagged
 * through an object initializer. The flags split the 62 entries into five groups: 20 set only
 * IsRequired, 6 set IsRequired and IsControlParameter, 22 set only IsControlParameter, 9 set
 * IsRequired and IsReferenceParameter, and 5 set only IsReferenceParameter. The fields are created
 * once, in textual order, when the type initializes. The display name each parameter receives is
 * whatever the Resources property returned at that moment. No method is declared, and other code
 * reads the fields by name.
 */
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// It declares no instance members, so callers use its static fields directly without creating
    /// an instance.
    /// </summary>
    public class BevelPsTableParameter
    {
        /// <summary>
        /// внешний окружной модуль, мм
        /// </summary>
        public static readonly PsTableParameter OuterTransverseModule =
            new PsTableParameter("outer_transverse_module",
                                Resources.IDS_BevelPsTableParameter_OuterTransverseModule,
                                @"m<<^te>>",
                                false)
            { IsRequired = true };

        /// <summary>
        /// Outer normal module, required like the transverse module above and keyed
        /// outer_normal_module. Its symbol uses the same letter-then-&lt;&lt;^...&gt;&gt; form,
        /// here m followed by ne.
        /// </summary>
        public static readonly PsTableParameter OuterNormalModule =
            new PsTableParameter("outer_normal_module",
                                Resources.IDS_BevelPsTableParameter_OuterNormalModule,
                                @"m<<^ne>>",
                                false)
            { IsRequired = true };

        /// <summary>
        /// Mean normal module. MeanNormalModuleAdd further down is built with this same display
        /// resource and the same m&lt;&lt;^n&gt;&gt; symbol, so the two differ only in key and
        /// flags.
        /// </summary>
        public static readonly PsTableParameter MeanNormalModule =
            new PsTableParameter("mean_normal_module",
                                Resources.IDS_BevelPsTableParameter_MeanNormalModule,
                                @"m<<^n>>",
                                false)
            { IsRequired = true };

        /// <summary>
        /// Teeth number, stored under the key teeth_number with the bare symbol z and no
        /// &lt;&lt;^...&gt;&gt; part.
        /// </summary>
        public static readonly PsTableParameter TeethNumber =
            new PsTableParameter("teeth_number",
                                Resources.IDS_BevelPsTableParameter_TeethNumber,
                                @"z",
                                false) 
            { IsRequired = true };

        /// <summary>
        /// This entry passes an empty symbol string, so it has a key and a display name but no
        /// symbol. ToothFormStandard, ToothAngleDirection, SourceContourStandard,
        /// AccuracyGradeAndBacklashAccuracyType and PairDrawingTitle do the same.
        /// </summary>
        public static readonly PsTableParameter ToothFormType =
            new PsTableParameter("tooth_form_type",
                                Resources.IDS_BevelPsTableParameter_ToothFormType,
                                "",
                                false) 
            { IsRequired = true };

        /// <summary>
        /// Tooth form standard, another required entry with no symbol, keyed tooth_form_standard.
        /// </summary>
        public static readonly PsTableParameter ToothFormStandard =
            new PsTableParameter("tooth_form_standard",
                                Resources.IDS_BevelPsTableParameter_ToothFormStandard,
                                "",
                                false) 
            { IsRequired = true };

        /// <summary>
        /// Outer spiral angle, β with e. IsRequired is set on the same line as the constructor
        /// call; only the layout differs, and the result matches the other required entries.
        /// </summary>
        public static readonly PsTableParameter OuterSpiralAngle =
            new PsTableParameter("outer_spiral_angle",
                                Resources.IDS_BevelPsTableParameter_OuterSpiralAngle,
                                @"β<<^e>>",
                                false) { IsRequired = true };

        /// <summary>
        /// Mean spiral angle, β with n. The &lt;&lt;^n&gt;&gt; part is the same one used by the
        /// mean normal module and the mean normal pressure angle.
        /// </summary>
        public static readonly PsTableParameter MeanSpiralAngle =
            new PsTableParameter("mean_spiral_angle",
                                Resources.IDS_BevelPsTableParameter_MeanSpiralAngle,
                                @"β<<^n>>",
                                false) 
            { IsRequired = true };

        /// <summary>
        /// Tooth angle direction, keyed tooth_angle_direction, required and with no symbol.
        /// </summary>
        public static readonly PsTableParameter ToothAngleDirection =
            new PsTableParameter("tooth_angle_direction",
                                Resources.IDS_BevelPsTableParameter_ToothAngleDirection,
                                "",
                                false) 
            { IsRequired = true };

        /// <summary>
        /// Source contour standard, a required entry with no symbol.
        /// </summary>
        public static readonly PsTableParameter SourceContourStandard =
            new PsTableParameter("source_contour_standard",
                                Resources.IDS_BevelPsTableParameter_SourceContourStandard,
                                "",
                                false) 
            { IsRequired = true };

        /// <summary>
        /// Mean normal pressure angle, α with n, sharing the n part with the other mean normal
        /// entries.
        /// </summary>
        public static readonly PsTableParameter MeanNormalPressureAngle =
            new PsTableParameter("mean_normal_pressure_angle",
                                Resources.IDS_BevelPsTableParameter_MeanNormalPressureAngle,
                                @"α<<^n>>",
                                false)
            { IsRequired = true };

        /// <summary>
        /// Coefficient keyed ha_coefficient. Its symbol puts an asterisk after h and before the
        /// &lt;&lt;^a&gt;&gt; part, and FilletRadiusCoefficient and RadialGapCoefficient use the
        /// same asterisk form.
        /// </summary>
        public static readonly PsTableParameter HaCoefficient =
            new PsTableParameter("ha_coefficient",
                                Resources.IDS_BevelPsTableParameter_HaCoefficient,
                                @"h*<<^a>>",
                                false) 
            { IsRequired = true };

        /// <summary>
        /// Fillet radius coefficient, ρ* with f.
        /// </summary>
        public static readonly PsTableParameter FilletRadiusCoefficient =
            new PsTableParameter("fillet_radius_coefficient",
                                Resources.IDS_BevelPsTableParameter_FilletRadiusCoefficient,
                                @"ρ*<<^f>>",
                                false) 
            { IsRequired = true };

        /// <summary>
        /// Radial gap coefficient. The symbol c* is a plain literal rather than an @-verbatim
        /// string, which makes no difference because it holds no backslash.
        /// </summary>
        public static readonly PsTableParameter RadialGapCoefficient =
            new PsTableParameter("radial_gap_coefficient",
                                Resources.IDS_BevelPsTableParameter_RadialGapCoefficient,
                                "c*",
                                false) 
            { IsRequired = true };

        /// <summary>
        /// Profile shift coefficient, x with n.
        /// </summary>
        public static readonly PsTableParameter ProfileShiftCoefficient =
            new PsTableParameter("profile_shift_coefficient",
                                Resources.IDS_BevelPsTableParameter_ProfileShiftCoefficient,
                                @"x<<^n>>",
                                false) 
            { IsRequired = true };

        /// <summary>
        /// Thickness correction coefficient. The field name shortens Coefficient to Coef, and the
        /// key thickness_correction_coef follows the same shortening.
        /// </summary>
        public static readonly PsTableParameter ThicknessCorrectionCoef =
            new PsTableParameter("thickness_correction_coef",
                                Resources.IDS_BevelPsTableParameter_ThicknessCorrectionCoef,
                                @"x<<^τ>>",
                                false) 
            { IsRequired = true };

        /// <summary>
        /// Pitch angle, the bare symbol δ with no &lt;&lt;^...&gt;&gt; part. RootAngle further down
        /// uses δ with f; δ is likewise a plain rather than verbatim literal, with the same result.
        /// </summary>
        public static readonly PsTableParameter PitchAngle =
            new PsTableParameter("pitch_angle",
                                Resources.IDS_BevelPsTableParameter_PitchAngle,
                                "δ",
                                false) 
            { IsRequired = true };

        /// <summary>
        /// Cutter head diameter, d with 0 in the &lt;&lt;^...&gt;&gt; part.
        /// </summary>
        public static readonly PsTableParameter CutterHeadDiameter =
            new PsTableParameter("cutter_head_diameter",
                                Resources.IDS_BevelPsTableParameter_CutterHeadDiameter,
                                @"d<<^0>>",
                                false) 
            { IsRequired = true };

        /// <summary>
        /// A required entry with no symbol, whose single key combines accuracy grade and backlash
        /// accuracy type into one parameter rather than two.
        /// </summary>
        public static readonly PsTableParameter AccuracyGradeAndBacklashAccuracyType =
            new PsTableParameter("accuracy_grade_and_backlash_accuracy_type",
                                Resources.IDS_BevelPsTableParameter_AccuracyGradeAndBacklashAccuracyType,
                                "",
                                false) 
            { IsRequired = true };

        /// <summary>
        /// First of six entries, running down to HeightToMeanConstantChord, that set both
        /// IsRequired and IsControlParameter. Their symbols place a combining overline after s or
        /// h, so each symbol begins with two characters before the &lt;&lt;^...&gt;&gt; part.
        /// </summary>
        public static readonly PsTableParameter PitchChordThicknessInMeasureSection =
            new PsTableParameter("pitch_chord_thickness_in_measure_section",
                                Resources.IDS_BevelPsTableParameter_PitchChordThicknessInMeasureSection,
                                @"s̅<<^x>>",
                                false) 
            { IsRequired = true, IsControlParameter = true };

        /// <summary>
        /// Height to the pitch chord in the same measure section as the thickness above. The two
        /// entries share the x part in their symbols.
        /// </summary>
        public static readonly PsTableParameter HeightToPitchChordInMeasureSection =
            new PsTableParameter("height_to_pitch_chord_in_measure_section",
                                Resources.IDS_BevelPsTableParameter_HeightToPitchChordInMeasureSection,
                                @"h̅<<^x>>",
                                false)
            { IsRequired = true, IsControlParameter = true };

        /// <summary>
        /// Outer constant chord. Together with the height entry below it forms a pair marked by the
        /// ce part, mirroring the x pair above.
        /// </summary>
        public static readonly PsTableParameter OuterConstantChord =
            new PsTableParameter("outer_constant_chord",
                                Resources.IDS_BevelPsTableParameter_OuterConstantChord,
                                @"s̅<<^ce>>",
                                false) 
            { IsRequired = true, IsControlParameter = true };

        /// <summary>
        /// Height to the outer constant chord, h with overline and ce.
        /// </summary>
        public static readonly PsTableParameter HeightToOuterConstantChord =
            new PsTableParameter("height_to_outer_constant_chord",
                                Resources.IDS_BevelPsTableParameter_HeightToOuterConstantChord,
                                @"h̅<<^ce>>",
                                false) 
            { IsRequired = true, IsControlParameter = true };

        /// <summary>
        /// Mean constant chord, with the c part, the mean counterpart of the outer ce pair.
        /// </summary>
        public static readonly PsTableParameter MeanConstantChord =
            new PsTableParameter("mean_constant_chord",
                                Resources.IDS_BevelPsTableParameter_MeanConstantChord,
                                @"s̅<<^c>>",
                                false) 
            { IsRequired = true, IsControlParameter = true };

        /// <summary>
        /// Height to the mean constant chord, the last entry of the required control group.
        /// </summary>
        public static readonly PsTableParameter HeightToMeanConstantChord =
            new PsTableParameter("height_to_mean_constant_chord",
                                Resources.IDS_BevelPsTableParameter_HeightToMeanConstantChord,
                                @"h̅<<^c>>",
                                false) 
            { IsRequired = true, IsControlParameter = true };

        /// <summary>
        /// First of 22 entries, ending with Backlash_TH, that set only IsControlParameter. Unlike
        /// the groups above they do not set IsRequired, so that property keeps whatever default
        /// PsTableParameter gives it.
        /// </summary>
        public static readonly PsTableParameter FDashi0Param =
            new PsTableParameter("f_dashi0_param",
                                Resources.IDS_BevelPsTableParameter_FDashi0Param,
                                @"F'<<^i0>>",
                                false) { IsControlParameter = true };

        /// <summary>
        /// Keyed f_dashi_param. Its symbol drops the 0 from F'&lt;&lt;^i0&gt;&gt; above, so the two
        /// fields differ only there and in the key.
        /// </summary>
        public static readonly PsTableParameter FDashiParam =
            new PsTableParameter("f_dashi_param",
                                Resources.IDS_BevelPsTableParameter_FDashiParam,
                                @"F'<<^i>>",
                                false) { IsControlParameter = true };

        /// <summary>
        /// F with r, keyed f_r_param.
        /// </summary>
        public static readonly PsTableParameter FrParam =
            new PsTableParameter("f_r_param",
                                Resources.IDS_BevelPsTableParameter_FrParam,
                                @"F<<^r>>",
                                false) { IsControlParameter = true };

        /// <summary>
        /// F with c, keyed f_c_param. Smooth_fcParam below has the lowercase symbol
        /// f&lt;&lt;^c&gt;&gt;.
        /// </summary>
        public static readonly PsTableParameter FcParam =
            new PsTableParameter("f_c_param",
                                Resources.IDS_BevelPsTableParameter_FcParam,
                                @"F<<^c>>",
                                false) { IsControlParameter = true };

        /// <summary>
        /// The symbol uses two prime marks after F and puts Σ in the &lt;&lt;^...&gt;&gt; part.
        /// Smooth_fDoubleDashiSumm0Param repeats this with a lowercase f.
        /// </summary>
        public static readonly PsTableParameter FDoubleDashiSumm0Param =
            new PsTableParameter("f_double_dashi_summ0_param",
                                Resources.IDS_BevelPsTableParameter_FDoubleDashiSumm0Param,
                                @"F''<<^iΣ0>>",
                                false) { IsControlParameter = true };

        /// <summary>
        /// F with υj, keyed f_upsilonj_param, where the key spells out the Greek letter in the
        /// symbol.
        /// </summary>
        public static readonly PsTableParameter FupsilonjParam =
            new PsTableParameter("f_upsilonj_param",
                                Resources.IDS_BevelPsTableParameter_FupsilonjParam,
                                @"F<<^υj>>",
                                false) { IsControlParameter = true };

        /// <summary>
        /// F with pk, keyed f_pk_param.
        /// </summary>
        public static readonly PsTableParameter FpkParam =
            new PsTableParameter("f_pk_param",
                                Resources.IDS_BevelPsTableParameter_FpkParam,
                                @"F<<^pk>>",
                                false) { IsControlParameter = true };

        /// <summary>
        /// F with p, the last entry in this group whose field name has no prefix before the Smooth_
        /// entries begin.
        /// </summary>
        public static readonly PsTableParameter FpParam =
            new PsTableParameter("f_p_param",
                                Resources.IDS_BevelPsTableParameter_FpParam,
                                @"F<<^p>>",
                                false) { IsControlParameter = true };

        /// <summary>
        /// First of seven Smooth_ entries, through Smooth_fzk0Param. Their field names and keys
        /// share the smooth prefix, and their symbols all start with a lowercase f.
        /// </summary>
        public static readonly PsTableParameter Smooth_fptParam =
            new PsTableParameter("smooth_fpt_param",
                                Resources.IDS_BevelPsTableParameter_Smooth_fptParam,
                                @"f<<^pt>>",
                                false) { IsControlParameter = true };

        /// <summary>
        /// Lowercase counterpart of FDoubleDashiSumm0Param, with a smooth_ prefix on its key.
        /// </summary>
        public static readonly PsTableParameter Smooth_fDoubleDashiSumm0Param =
            new PsTableParameter("smooth_f_double_dashi_summ0_param",
                                Resources.IDS_BevelPsTableParameter_Smooth_fDoubleDashiSumm0Param,
                                @"f''<<^iΣ0>>",
                                false) { IsControlParameter = true };

        /// <summary>
        /// f with c. Smooth_fcParam differs from FcParam only in its prefix, its letter case and
        /// its key.
        /// </summary>
        public static readonly PsTableParameter Smooth_fcParam =
            new PsTableParameter("smooth_fc_param",
                                Resources.IDS_BevelPsTableParameter_Smooth_fcParam,
                                @"f<<^c>>",
                                false) { IsControlParameter = true };

        /// <summary>
        /// The key smooth_f_am_param lowercases the AM of the field name, and the symbol uses am as
        /// well.
        /// </summary>
        public static readonly PsTableParameter Smooth_fAMParam =
            new PsTableParameter("smooth_f_am_param",
                                Resources.IDS_BevelPsTableParameter_Smooth_fAMParam,
                                @"f<<^am>>",
                                false) { IsControlParameter = true };

        /// <summary>
        /// f with zz0, keyed smooth_fzz0_param.
        /// </summary>
        public static readonly PsTableParameter Smooth_fzz0Param =
            new PsTableParameter("smooth_fzz0_param",
                                Resources.IDS_BevelPsTableParameter_Smooth_fzz0Param,
                                @"f<<^zz0>>",
                                false) { IsControlParameter = true };

        /// <summary>
        /// f with zk. Smooth_fzk0Param below adds a 0 to both the symbol and the key.
        /// </summary>
        public static readonly PsTableParameter Smooth_fzkParam =
            new PsTableParameter("smooth_fzk_param",
                                Resources.IDS_BevelPsTableParameter_Smooth_fzkParam,
                                @"f<<^zk>>",
                                false) { IsControlParameter = true };

        /// <summary>
        /// f with zk0, the last of the Smooth_ entries.
        /// </summary>
        public static readonly PsTableParameter Smooth_fzk0Param =
            new PsTableParameter("smooth_fzk0_param",
                                Resources.IDS_BevelPsTableParameter_Smooth_fzk0Param,
                                @"f<<^zk0>>",
                                false) { IsControlParameter = true };

        /// <summary>
        /// First of three Contact_ entries. Its symbol is f with α, and its key is
        /// contact_fa_param.
        /// </summary>
        public static readonly PsTableParameter Contact_faParam =
            new PsTableParameter("contact_fa_param",
                                Resources.IDS_BevelPsTableParameter_Contact_faParam,
                                @"f<<^α>>",
                                false) { IsControlParameter = true };

        /// <summary>
        /// Minimum contact dimension along tooth length, keyed with the contact_ prefix. Its symbol
        /// F'&lt;&lt;^si&gt;&gt; differs from the depth entry below only in i versus h.
        /// </summary>
        public static readonly PsTableParameter Contact_MinContactDimensionByToothLength =
            new PsTableParameter("contact_min_contact_dimension_by_tooth_length",
                                Resources.IDS_BevelPsTableParameter_Contact_MinContactDimensionByToothLength,
                                @"F'<<^si>>",
                                false) { IsControlParameter = true };

        /// <summary>
        /// Minimum contact dimension along tooth depth, F' with sh.
        /// </summary>
        public static readonly PsTableParameter Contact_MinContactDimensionByToothDepth =
            new PsTableParameter("contact_min_contact_dimension_by_tooth_depth",
                                Resources.IDS_BevelPsTableParameter_Contact_MinContactDimensionByToothDepth,
                                @"F'<<^sh>>",
                                false) { IsControlParameter = true };

        /// <summary>
        /// First of four Backlash_ entries. Their keys begin with a capital B, while every other
        /// key in this class is all lowercase, and the keys are passed exactly as written.
        /// </summary>
        public static readonly PsTableParameter Backlash_jnminParam =
            new PsTableParameter("Backlash_jnmin_param",
                                Resources.IDS_BevelPsTableParameter_Backlash_jnminParam,
                                @"j<<^nmin>>",
                                false) { IsControlParameter = true };

        /// <summary>
        /// E with Σ, keyed Backlash_e_summ.
        /// </summary>
        public static readonly PsTableParameter Backlash_Esumm =
            new PsTableParameter("Backlash_e_summ",
                                Resources.IDS_BevelPsTableParameter_Backlash_Esumm,
                                @"E<<^Σ>>",
                                false) { IsControlParameter = true };

        /// <summary>
        /// E with scs, keyed Backlash_e_scs.
        /// </summary>
        public static readonly PsTableParameter Backlash_Escs =
            new PsTableParameter("Backlash_e_scs",
                                Resources.IDS_BevelPsTableParameter_Backlash_Escs,
                                @"E<<^scs>>",
                                false) { IsControlParameter = true };

        /// <summary>
        /// T with H, the last control-only entry. The reference entries follow after the heading
        /// comment below.
        /// </summary>
        public static readonly PsTableParameter Backlash_TH =
            new PsTableParameter("Backlash_t_h",
                                Resources.IDS_BevelPsTableParameter_Backlash_TH,
                                @"T<<^H>>",
                                false) { IsControlParameter = true };


        //cправочные параметры
        /// <summary>
        /// угол между осями валов, град
        /// </summary>
        public static readonly PsTableParameter ShaftAngle =
            new PsTableParameter("shaft_angle",
                                Resources.IDS_BevelPsTableParameter_ShaftAngle,
                                @"Σ",
                                false) { IsRequired = true, IsReferenceParameter = true };

        /// <summary>
        /// ShaftAngle through OuterWholeDepth, nine entries in all, set both IsRequired and
        /// IsReferenceParameter. This one is the mean transverse module, built with its own display
        /// resource.
        /// </summary>
        public static readonly PsTableParameter MeanTransverseModuleAdd =
            new PsTableParameter("mean_transverse_module_add",
                                Resources.IDS_BevelPsTableParameter_MeanTransverseModuleAdd,
                                @"m<<^t>>",
                                false) { IsRequired = true, IsReferenceParameter = true };

        /// <summary>
        /// Built with the same display resource and symbol as MeanNormalModule. Only the key
        /// mean_normal_module_add and the IsReferenceParameter flag tell the two apart.
        /// </summary>
        public static readonly PsTableParameter MeanNormalModuleAdd =
            new PsTableParameter("mean_normal_module_add",
                                Resources.IDS_BevelPsTableParameter_MeanNormalModule,
                                @"m<<^n>>",
                                false) { IsRequired = true, IsReferenceParameter = true };

        /// <summary>
        /// Likewise built with OuterTransverseModule's display resource and its
        /// m&lt;&lt;^te&gt;&gt; symbol, differing only by key and the reference flag.
        /// </summary>
        public static readonly PsTableParameter OuterTransverseModuleAdd =
            new PsTableParameter("outer_transverse_module_add",
                                Resources.IDS_BevelPsTableParameter_OuterTransverseModule,
                                @"m<<^te>>",
                                false) { IsRequired = true, IsReferenceParameter = true };

        /// <summary>
        /// Outer pitch cone distance, R with e.
        /// </summary>
        public static readonly PsTableParameter OuterPitchConeDistance =
            new PsTableParameter("outer_pitch_cone_distance",
                                Resources.IDS_BevelPsTableParameter_OuterPitchConeDistance,
                                @"R<<^e>>",
                                false) { IsRequired = true, IsReferenceParameter = true };

        /// <summary>
        /// Mean pitch cone distance, the bare symbol R, the mean counterpart of R&lt;&lt;^e&gt;&gt;
        /// above.
        /// </summary>
        public static readonly PsTableParameter MeanPitchConeDistance =
            new PsTableParameter("mean_pitch_cone_distance",
                                Resources.IDS_BevelPsTableParameter_MeanPitchConeDistance,
                                @"R",
                                false) { IsRequired = true, IsReferenceParameter = true };

        /// <summary>
        /// Mean pitch diameter, the bare symbol d. CutterHeadDiameter uses d with 0, so the two
        /// symbols differ only by that part.
        /// </summary>
        public static readonly PsTableParameter MeanPitchDiameter =
            new PsTableParameter("mean_pitch_diameter",
                                Resources.IDS_BevelPsTableParameter_MeanPitchDiameter,
                                @"d",
                                false) { IsRequired = true, IsReferenceParameter = true };

        /// <summary>
        /// Root angle, δ with f, alongside the required PitchAngle δ.
        /// </summary>
        public static readonly PsTableParameter RootAngle =
            new PsTableParameter("root_angle",
                                Resources.IDS_BevelPsTableParameter_RootAngle,
                                @"δ<<^f>>",
                                false) { IsRequired = true, IsReferenceParameter = true };

        /// <summary>
        /// Outer whole depth, h with e, the last entry that sets both IsRequired and
        /// IsReferenceParameter.
        /// </summary>
        public static readonly PsTableParameter OuterWholeDepth =
            new PsTableParameter("outer_whole_depth",
                                Resources.IDS_BevelPsTableParameter_OuterWholeDepth,
                                @"h<<^e>>",
                                false) { IsRequired = true, IsReferenceParameter = true };

        /// <summary>
        /// Pair drawing title sits among the reference entries but sets only IsRequired, not
        /// IsReferenceParameter, and has no symbol.
        /// </summary>
        public static readonly PsTableParameter PairDrawingTitle =
            new PsTableParameter("pair_drawing_title",
                                Resources.IDS_BevelPsTableParameter_PairDrawingTitle,
                                "",
                                false) { IsRequired = true };

        /// <summary>
        /// First of five reference entries that do not set IsRequired. They run to the end of the
        /// class.
        /// </summary>
        public static readonly PsTableParameter OuterAddendum =
           new PsTableParameter("outer_addendum",
                               Resources.IDS_BevelPsTableParameter_OuterAddendum,
                               @"h<<^ae>>",
                               false) { IsReferenceParameter = true };

        /// <summary>
        /// Outer transverse circular thickness, s with te, matching the te part of the outer
        /// transverse module.
        /// </summary>
        public static readonly PsTableParameter OuterTransverseCircularThickness =
            new PsTableParameter("outer_transverse_circular_thickness",
                                Resources.IDS_BevelPsTableParameter_OuterTransverseCircularThickness,
                                @"s<<^te>>",
                                false) { IsReferenceParameter = true };

        /// <summary>
        /// Outer normal circular tooth thickness, s with ne, matching the outer normal module's ne
        /// part.
        /// </summary>
        public static readonly PsTableParameter OuterNormalCircularToothThickness =
            new PsTableParameter("outer_normal_circular_tooth_thickness",
                                Resources.IDS_BevelPsTableParameter_OuterNormalCircularToothThickness,
                                @"s<<^ne>>",
                                false) { IsReferenceParameter = true };

        /// <summary>
        /// Mean transverse circular thickness, s with t, matching MeanTransverseModuleAdd's t part.
        /// </summary>
        public static readonly PsTableParameter MeanTransverseCircularThickness =
            new PsTableParameter("mean_transverse_circular_thickness",
                                Resources.IDS_BevelPsTableParameter_MeanTransverseCircularThickness,
                                @"s<<^t>>",
                                false) { IsReferenceParameter = true };

        /// <summary>
        /// Mean normal circular tooth thickness, s with n. Unlike the chord entries, these
        /// thickness symbols carry no overline.
        /// </summary>
        public static readonly PsTableParameter MeanNormalCircularToothThickness =
            new PsTableParameter("mean_normal_circular_tooth_thickness",
                                Resources.IDS_BevelPsTableParameter_MeanNormalCircularToothThickness,
                                @"s<<^n>>",
                                false) { IsReferenceParameter = true };
    }
}
