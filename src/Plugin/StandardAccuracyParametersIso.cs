/*
 * Computes the ISO tolerance set for pinion and gear and returns it as
 * IsoStandardizedAccuracyAnalysisData. CalculateParam resolves the two accuracy grades and pitch
 * diameters and fills the four nested deviation objects of a fresh instance. It then reads three
 * tabulated values per wheel from the StandardValuesLoader singleton and passes the instance to
 * MapToIsoStandardizedAccuracyAnalysisData. Order matters: fpT precedes fpb and FpkT, FpT precedes
 * FrT, fHAlfaT and ffAlfaT precede FAlfaT, and fHBetaT and ffBetaT precede FBetaT, because each
 * derived value reads stored, already rounded inputs.
 */
using System;
using TFlex.Gears.Cylindrical.Calculation;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Plugin
{
    internal class StandardAccuracyParametersIso
    {
        /// <summary>
        /// Each formula-based value marks its entry regulated and stores a rounded result;
        /// table-based values are stored only when the lookup succeeds.
        /// </summary>
        public static IsoStandardizedAccuracyAnalysisData CalculateParam(DialogData data, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData)
        {
            StandardAccuracyParametersIso standardAccuracyParameters = new StandardAccuracyParametersIso();
            // StandardValuesLoader.Instance supplies the preloaded tables read near the end.
            StandardValuesLoader standardValuesLoader = StandardValuesLoader.Instance;
            // Full edit mode is the only case in which a separate gear grade may apply.
            bool isFullGearData = data.GearEditMode == GearEditMode.Full;

            int accuracyIsoPinion = data.AccuracyAnalysisParameters.IsoAccuracyGrade;

            // The gear grade falls back to the pinion grade unless the user flag is set in full
            // edit mode.
            int accuracyIsoGear = accuracyIsoPinion;
            if (data.AccuracyAnalysisParameters.IsoAccuracyGradeGearUser && isFullGearData)
                accuracyIsoGear = data.AccuracyAnalysisParameters.IsoAccuracyGradeGear;

            // The diameters are copied into locals, so the NaN and rack adjustments below work on
            // these values only.
            double pinionPitchDiameter = diameters.PinionPitchDiameter;
            double gearPitchDiameter = diameters.GearPitchDiameter;

            // NaN diameters become 0, so the formulas get finite numbers; a zero diameter also
            // fails the 5–15000 check below, which leaves FrT unregulated.
            if (double.IsNaN(pinionPitchDiameter))
                pinionPitchDiameter = 0;
            if (double.IsNaN(gearPitchDiameter))
                gearPitchDiameter = 0;

            // For a rack the gear side reuses the pinion diameter, taken after the NaN
            // replacement.
            if (data.Type == Type.Rack)
                gearPitchDiameter = pinionPitchDiameter;

            //разделы 7.1.1, 7.1.2
            standardAccuracyParameters.PitchDeviations.Parameter_fpT.Pinion.AccuracyIsRegulated = true;
            // The grade enters as √2^(grade − 5), about 1.41 per grade. Example: grade 5, diameter
            // 100 and module 2 give 0.01 + 0.8 + 5 = 5.81, which the 5–10 band rounds to 6.0.
            standardAccuracyParameters.PitchDeviations.Parameter_fpT.Pinion.Value = PitchDeviations.CalculateParameter_fpT(accuracyIsoPinion, pinionPitchDiameter, estimatedParameters.Module);

            standardAccuracyParameters.PitchDeviations.Parameter_fpT.Gear.AccuracyIsRegulated = true;
            standardAccuracyParameters.PitchDeviations.Parameter_fpT.Gear.Value = PitchDeviations.CalculateParameter_fpT(accuracyIsoGear, gearPitchDiameter, estimatedParameters.Module);

            //разделы 7.1.3, 7.1.4
            standardAccuracyParameters.PitchDeviations.Parameter_fpb.Pinion.AccuracyIsRegulated = true;
            // fpb reads the stored, already rounded fpT, so it is rounded twice and must follow
            // the fpT step.
            standardAccuracyParameters.PitchDeviations.Parameter_fpb.Pinion.Value = PitchDeviations.CalculateParameter_fpb(standardAccuracyParameters.PitchDeviations.Parameter_fpT.Pinion.Value, estimatedParameters);

            standardAccuracyParameters.PitchDeviations.Parameter_fpb.Gear.AccuracyIsRegulated = true;
            standardAccuracyParameters.PitchDeviations.Parameter_fpb.Gear.Value = PitchDeviations.CalculateParameter_fpb(standardAccuracyParameters.PitchDeviations.Parameter_fpT.Gear.Value, estimatedParameters);

            //разделы 7.2.1, 7.2.2
            standardAccuracyParameters.PitchDeviations.ParameterFpT.Pinion.AccuracyIsRegulated = true;
            // FpT uses the same grade factor with a larger base term that grows with the square
            // root of the diameter.
            standardAccuracyParameters.PitchDeviations.ParameterFpT.Pinion.Value = PitchDeviations.CalculateParameterFpT(accuracyIsoPinion, pinionPitchDiameter, estimatedParameters.Module);

            standardAccuracyParameters.PitchDeviations.ParameterFpT.Gear.AccuracyIsRegulated = true;
            standardAccuracyParameters.PitchDeviations.ParameterFpT.Gear.Value = PitchDeviations.CalculateParameterFpT(accuracyIsoGear, gearPitchDiameter, estimatedParameters.Module);

            //разделы 8.1.1, 8.1.2
            if (typeModelData.PinionTeethNumber >= 12)
            {
                // FpkT needs at least 12 teeth; below that the entry is only marked unregulated
                // and no value is written.
                standardAccuracyParameters.PitchDeviations.ParameterFpkT.Pinion.AccuracyIsRegulated = true;
                // CalculateParameterFpkT divides the tooth count by 8 and rounds it to get k, so
                // 24 teeth give k = 3.
                standardAccuracyParameters.PitchDeviations.ParameterFpkT.Pinion.SetStandardValue(PitchDeviations.CalculateParameterFpkT(accuracyIsoPinion, standardAccuracyParameters.PitchDeviations.Parameter_fpT.Pinion.Value, pinionPitchDiameter, estimatedParameters.Module, typeModelData.PinionTeethNumber));
            }
            else
            {
                standardAccuracyParameters.PitchDeviations.ParameterFpkT.Pinion.AccuracyIsRegulated = false;
            }

            // The gear follows the same rule, using its own tooth count and grade.
            if (typeModelData.GearTeethNumber >= 12)
            {
                standardAccuracyParameters.PitchDeviations.ParameterFpkT.Gear.AccuracyIsRegulated = true;
                standardAccuracyParameters.PitchDeviations.ParameterFpkT.Gear.SetStandardValue(PitchDeviations.CalculateParameterFpkT(accuracyIsoGear, standardAccuracyParameters.PitchDeviations.Parameter_fpT.Gear.Value, gearPitchDiameter, estimatedParameters.Module, typeModelData.GearTeethNumber));
            }
            else
            {
                standardAccuracyParameters.PitchDeviations.ParameterFpkT.Gear.AccuracyIsRegulated = false;
            }

            //раздел 8.2.1.1
            standardAccuracyParameters.ProfileDeviations.Parameter_fHAlfaT.Pinion.AccuracyIsRegulated = true;
            // fHAlfaT is computed per wheel from that wheel's grade and diameter and the common
            // module.
            standardAccuracyParameters.ProfileDeviations.Parameter_fHAlfaT.Pinion.Value = ProfileDeviations.CalculateParameter_fHAlfaT(accuracyIsoPinion, pinionPitchDiameter, estimatedParameters.Module);

            standardAccuracyParameters.ProfileDeviations.Parameter_fHAlfaT.Gear.AccuracyIsRegulated = true;
            standardAccuracyParameters.ProfileDeviations.Parameter_fHAlfaT.Gear.Value = ProfileDeviations.CalculateParameter_fHAlfaT(accuracyIsoGear, gearPitchDiameter, estimatedParameters.Module);

            // ffAlfaT is a single value, not a pinion/gear pair, and always uses the pinion grade,
            // so a different gear grade does not change it.
            standardAccuracyParameters.ProfileDeviations.Parameter_ffAlfaT.AccuracyIsRegulated = true;
            standardAccuracyParameters.ProfileDeviations.Parameter_ffAlfaT.Value = ProfileDeviations.CalculateParameter_ffAlfaT(accuracyIsoPinion, estimatedParameters.Module);

            //раздел 8.2.2.1
            standardAccuracyParameters.ProfileDeviations.ParameterFAlfaT.Pinion.AccuracyIsRegulated = true;
            // FAlfaT combines the stored rounded fHAlfaT and the shared ffAlfaT by root sum of
            // squares, then rounds again; for example 6 and 8 give 10.
            standardAccuracyParameters.ProfileDeviations.ParameterFAlfaT.Pinion.Value = ProfileDeviations.CalculateParameterFAlfaT(standardAccuracyParameters.ProfileDeviations.Parameter_fHAlfaT.Pinion.Value, standardAccuracyParameters.ProfileDeviations.Parameter_ffAlfaT.Value);

            standardAccuracyParameters.ProfileDeviations.ParameterFAlfaT.Gear.AccuracyIsRegulated = true;
            standardAccuracyParameters.ProfileDeviations.ParameterFAlfaT.Gear.Value = ProfileDeviations.CalculateParameterFAlfaT(standardAccuracyParameters.ProfileDeviations.Parameter_fHAlfaT.Gear.Value, standardAccuracyParameters.ProfileDeviations.Parameter_ffAlfaT.Value);

            //раздел 8.3.1.1
            standardAccuracyParameters.HelixDeviations.Parameter_fHBetaT.Pinion.AccuracyIsRegulated = true;
            // The helix values use each wheel's work depth in place of the module.
            standardAccuracyParameters.HelixDeviations.Parameter_fHBetaT.Pinion.Value = HelixDeviations.CalculateParameter_fHBetaT(accuracyIsoPinion, pinionPitchDiameter, typeModelData.WorkPinionDepth);

            standardAccuracyParameters.HelixDeviations.Parameter_fHBetaT.Gear.AccuracyIsRegulated = true;
            standardAccuracyParameters.HelixDeviations.Parameter_fHBetaT.Gear.Value = HelixDeviations.CalculateParameter_fHBetaT(accuracyIsoGear, gearPitchDiameter, typeModelData.WorkGearDepth);

            standardAccuracyParameters.HelixDeviations.Parameter_fHBetaT6.Pinion.AccuracyIsRegulated = true;
            // fHBetaT6 always uses grade 6, which gives a factor of √2 whatever grade is selected.
            standardAccuracyParameters.HelixDeviations.Parameter_fHBetaT6.Pinion.Value = HelixDeviations.CalculateParameter_fHBetaT(6, pinionPitchDiameter, typeModelData.WorkPinionDepth);

            standardAccuracyParameters.HelixDeviations.Parameter_fHBetaT6.Gear.AccuracyIsRegulated = true;
            standardAccuracyParameters.HelixDeviations.Parameter_fHBetaT6.Gear.Value = HelixDeviations.CalculateParameter_fHBetaT(6, gearPitchDiameter, typeModelData.WorkGearDepth);

            standardAccuracyParameters.HelixDeviations.Parameter_ffBetaT.Pinion.AccuracyIsRegulated = true;
            // ffBetaT takes the same inputs as fHBetaT with larger coefficients, so for the same
            // inputs it is never smaller.
            standardAccuracyParameters.HelixDeviations.Parameter_ffBetaT.Pinion.Value = HelixDeviations.CalculateParameter_ffBetaT(accuracyIsoPinion, pinionPitchDiameter, typeModelData.WorkPinionDepth);

            standardAccuracyParameters.HelixDeviations.Parameter_ffBetaT.Gear.AccuracyIsRegulated = true;
            standardAccuracyParameters.HelixDeviations.Parameter_ffBetaT.Gear.Value = HelixDeviations.CalculateParameter_ffBetaT(accuracyIsoGear, gearPitchDiameter, typeModelData.WorkGearDepth);

            //раздел 8.3.2.1
            standardAccuracyParameters.HelixDeviations.ParameterFBetaT.Pinion.AccuracyIsRegulated = true;
            // FBetaT must follow both fHBetaT and ffBetaT for the same wheel, because it combines
            // their stored rounded values.
            standardAccuracyParameters.HelixDeviations.ParameterFBetaT.Pinion.Value = HelixDeviations.CalculateParameterFBetaT(standardAccuracyParameters.HelixDeviations.Parameter_fHBetaT.Pinion.Value, standardAccuracyParameters.HelixDeviations.Parameter_ffBetaT.Pinion.Value);

            standardAccuracyParameters.HelixDeviations.ParameterFBetaT.Gear.AccuracyIsRegulated = true;
            standardAccuracyParameters.HelixDeviations.ParameterFBetaT.Gear.Value = HelixDeviations.CalculateParameterFBetaT(standardAccuracyParameters.HelixDeviations.Parameter_fHBetaT.Gear.Value, standardAccuracyParameters.HelixDeviations.Parameter_ffBetaT.Gear.Value);

            // Рассчитаем параметры AccuracyIsoPinion параметры.
            if (accuracyIsoPinion >= 1 && accuracyIsoPinion <= 11 && typeModelData.PinionTeethNumber >= 5
                && typeModelData.PinionTeethNumber <= 1000 && pinionPitchDiameter >= 5 && pinionPitchDiameter <= 15000
                && estimatedParameters.Module >= 0.5 && estimatedParameters.Module <= 70)
            {
                // FrT is regulated only when grade 1–11, tooth count 5–1000, pitch diameter
                // 5–15000 and module 0.5–70 all hold, with inclusive bounds; otherwise the entry
                // is only marked unregulated.
                standardAccuracyParameters.RadialDeviations.ParameterFrT.Pinion.AccuracyIsRegulated = true;
                // This reads the rounded FpT stored earlier, so FpT must already be set.
                standardAccuracyParameters.RadialDeviations.ParameterFrT.Pinion.SetStandardValue(RadialDeviations.CalculateParameterFrT(standardAccuracyParameters.PitchDeviations.ParameterFpT.Pinion.Value));
            }
            else
            {
                standardAccuracyParameters.RadialDeviations.ParameterFrT.Pinion.AccuracyIsRegulated = false;
            }

            // Рассчитаем параметры accuracyIsoGear параметры.
            if (accuracyIsoGear >= 1 && accuracyIsoGear <= 11 && typeModelData.GearTeethNumber >= 5
                && typeModelData.GearTeethNumber <= 1000 && gearPitchDiameter >= 5 && gearPitchDiameter <= 15000
                && estimatedParameters.Module >= 0.5 && estimatedParameters.Module <= 70)
            {
                // The gear gets the same range check with its own grade, tooth count and diameter.
                standardAccuracyParameters.RadialDeviations.ParameterFrT.Gear.AccuracyIsRegulated = true;
                standardAccuracyParameters.RadialDeviations.ParameterFrT.Gear.SetStandardValue(RadialDeviations.CalculateParameterFrT(standardAccuracyParameters.PitchDeviations.ParameterFpT.Gear.Value));
            }
            else
            {
                standardAccuracyParameters.RadialDeviations.ParameterFrT.Gear.AccuracyIsRegulated = false;
            }

            //таблица B1.1
            double fr;
            // Table lookups are keyed by grade, module, a column name and diameter; when
            // TryGetValue returns false nothing is stored and AccuracyIsRegulated is left as it
            // was.
            if (standardValuesLoader.Iso1328_2TableB1.TryGetValue(accuracyIsoPinion, estimatedParameters.Module, "Fr", pinionPitchDiameter, out fr))
            {
                standardAccuracyParameters.RadialDeviations.ParameterFr.Pinion.SetStandardValue(fr);
            }
            double fr2;
            if (standardValuesLoader.Iso1328_2TableB1.TryGetValue(accuracyIsoGear, estimatedParameters.Module, "Fr", gearPitchDiameter, out fr2))
            {
                standardAccuracyParameters.RadialDeviations.ParameterFr.Gear.SetStandardValue(fr2);
            }
            double accuracyDataPairF1;
            // Fdoubledash_i and f_doubledash_i come from a second table with the same key shape;
            // each wheel uses its own grade and diameter.
            if (standardValuesLoader.Iso1328_2TableA1andA2.TryGetValue(accuracyIsoPinion, estimatedParameters.Module, "Fdoubledash_i", pinionPitchDiameter, out accuracyDataPairF1))
            {
                standardAccuracyParameters.RadialDeviations.ParameterFdoubleDashi.Pinion.SetStandardValue(accuracyDataPairF1);
            }
            double accuracyDataPairF2;
            if (standardValuesLoader.Iso1328_2TableA1andA2.TryGetValue(accuracyIsoGear, estimatedParameters.Module, "Fdoubledash_i", gearPitchDiameter, out accuracyDataPairF2))
            {
                standardAccuracyParameters.RadialDeviations.ParameterFdoubleDashi.Gear.SetStandardValue(accuracyDataPairF2);
            }
            double accuracyDataPairFF1;
            if (standardValuesLoader.Iso1328_2TableA1andA2.TryGetValue(accuracyIsoPinion, estimatedParameters.Module, "f_doubledash_i", pinionPitchDiameter, out accuracyDataPairFF1))
            {
                standardAccuracyParameters.RadialDeviations.Parameter_fDoubledashi.Pinion.SetStandardValue(accuracyDataPairFF1);
            }
            double accuracyDataPairFF2;
            if (standardValuesLoader.Iso1328_2TableA1andA2.TryGetValue(accuracyIsoGear, estimatedParameters.Module, "f_doubledash_i", gearPitchDiameter, out accuracyDataPairFF2))
            {
                standardAccuracyParameters.RadialDeviations.Parameter_fDoubledashi.Gear.SetStandardValue(accuracyDataPairFF2);
            }
            // The mapping reads the four groups filled above, so it runs last.
            return MapToIsoStandardizedAccuracyAnalysisData(standardAccuracyParameters);
        }
        public static IsoStandardizedAccuracyAnalysisData MapToIsoStandardizedAccuracyAnalysisData(StandardAccuracyParametersIso standardAccuracyParametersIso)
        {
            // The nested braces set properties on the objects returned by the result's own getters
            // instead of replacing them, so IsoStandardizedAccuracyAnalysisData must create those
            // four groups itself; a null group would throw NullReferenceException.
            IsoStandardizedAccuracyAnalysisData standardAccuracyAnalysisDataIso = new IsoStandardizedAccuracyAnalysisData()
            {
                ISO1328PitchDeviations =
                {
                    Parameter_fpT = standardAccuracyParametersIso.PitchDeviations.Parameter_fpT,
                    Parameter_fpb = standardAccuracyParametersIso.PitchDeviations.Parameter_fpb,
                    ParameterFpkT = standardAccuracyParametersIso.PitchDeviations.ParameterFpkT,
                    ParameterFpT = standardAccuracyParametersIso.PitchDeviations.ParameterFpT,
                },
                ISO1328ProfileDeviations =
                {
                    ParameterFAlfaT = standardAccuracyParametersIso.ProfileDeviations.ParameterFAlfaT,
                    Parameter_ffAlfaT = standardAccuracyParametersIso.ProfileDeviations.Parameter_ffAlfaT,
                    Parameter_fHAlfaT = standardAccuracyParametersIso.ProfileDeviations.Parameter_fHAlfaT,
                },
                ISO1328HelixDeviations =
                {
                    Parameter_fHBetaT = standardAccuracyParametersIso.HelixDeviations.Parameter_fHBetaT,
                    Parameter_fHBetaT6 = standardAccuracyParametersIso.HelixDeviations.Parameter_fHBetaT6,
                    Parameter_ffBetaT = standardAccuracyParametersIso.HelixDeviations.Parameter_ffBetaT,
                    ParameterFBetaT = standardAccuracyParametersIso.HelixDeviations.ParameterFBetaT,
                },
                ISO1328RadialDeviations =
                {
                    ParameterFdoubleDashi = standardAccuracyParametersIso.RadialDeviations.ParameterFdoubleDashi,
                    ParameterFr = standardAccuracyParametersIso.RadialDeviations.ParameterFr,
                    ParameterFrT = standardAccuracyParametersIso.RadialDeviations.ParameterFrT,
                    Parameter_fDoubledashi = standardAccuracyParametersIso.RadialDeviations.Parameter_fDoubledashi,
                }
            };
            return standardAccuracyAnalysisDataIso;
        }
        /// <summary>
        /// Each group is created together with the instance, so CalculateParam can write into it
        /// without null checks.
        /// </summary>
        public PitchDeviations PitchDeviations
        {
            get;
            set;
        } = new PitchDeviations();
        public ProfileDeviations ProfileDeviations
        {
            get;
            set;
        } = new ProfileDeviations();
        public HelixDeviations HelixDeviations
        {
            get;
            set;
        } = new HelixDeviations();
        public RadialDeviations RadialDeviations
        {
            get;
            set;
        } = new RadialDeviations();
    }
}
