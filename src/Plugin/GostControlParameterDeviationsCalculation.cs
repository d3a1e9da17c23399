/*
 * Turns a pair's accuracy classes, grades, runout and dimensions into signed backlash deviations
 * and tolerances, then into a limit table and a model placed at the chosen tolerance position.
 * Calculate runs at most one standard region, picked by the dialog's Standard. In that region each
 * value is read from a StandardValuesLoader table, and a user value whose UseValue flag is set
 * replaces it. A shared tail then converts EWmsi and TWm into EMs and TM through the α_D angles,
 * divides the deviations by 1000 into W, M, Sc and centre-distance limits, and offsets the centre
 * distance and tip diameters. Last, the profile offsets come from a direct formula or from one of
 * two secant solvers built on the static residual methods.
 */
using System;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using Math = System.Math;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Computes backlash-control tolerances for one gear pair under the standard selected in the
    /// dialog: ГОСТ 1643-81 or ГОСТ 9178-81 for cylindrical pairs, or ГОСТ 10242-81 for
    /// rack-and-pinion. From these it fills the limit table used for W, M, Sc and centre distance.
    /// It then shifts the centre distance, tip diameters and profile offsets to the tolerance
    /// position the user chose (upper, middle or lower).
    /// </summary>
    internal class GostControlParameterDeviationsCalculation
    {
        /// <summary>
        /// Supplies the selected standard, the three pairing types, the gearing Type, the tolerance
        /// position, the middle-calculation variant, the user tip diameters, the Eda and Tda values
        /// and the user counts of teeth in the common-normal span.
        /// </summary>
        private readonly DialogData _dialogData;
        /// <summary>
        /// Read in Calculate for AccuracyAnalysisResults: the centre-distance classes, backlash
        /// types, smoothness and kinematic grades, and the Fr runout values that key the table
        /// lookups.
        /// </summary>
        private readonly GearData _gearData;
        /// <summary>
        /// Its Module is the second key in the ГОСТ 9178-81, ГОСТ 10242 and table 8 lookups. It
        /// also scales the offset formula and sets the difference step in both solvers.
        /// </summary>
        private readonly EstimatedParameters _estimatedParameters;
        /// <summary>
        /// Provides the nominal profile offsets OffsetFirstObj and OffsetSecondObj. Every offset
        /// calculation starts from them and falls back to them. It also supplies the tooth counts
        /// passed to the common-normal solver.
        /// </summary>
        private readonly TypeModelData _typeModelData;
        /// <summary>
        /// The pitch diameters from here are the column values for the per-wheel E_Hsi, E_Wsi, E_cs
        /// and f''_i lookups.
        /// </summary>
        private readonly Diameters _diameters;
        /// <summary>
        /// CentralDistance serves the cylindrical standards and RackCentralDistance the rack
        /// standard. Each is used as an absolute value for lookups and the limit table, and as a
        /// signed value for the positioned centre distance.
        /// </summary>
        private readonly GearingBorders _gearingBorders;
        /// <summary>
        /// Supplies the nominal W, M and Sc dimensions written into the limit table. It also
        /// supplies the α_D angles that gate and feed the EMs and TM conversions.
        /// </summary>
        private readonly NominalOffsets _nominalOffsets;
        /// <summary>
        /// Cylindrical override set. It is read by the ГОСТ 1643-81 and ГОСТ 9178-81 regions and
        /// also by the shared EMs and TM block, which runs whatever the standard.
        /// </summary>
        private readonly GostAccuracyAnalysisResultParameters _result;
        /// <summary>
        /// Rack override set. It is read only inside the ГОСТ 10242 region.
        /// </summary>
        private readonly GostAccuracyAnalysisResultParametersRack _resultRack;

        /// <summary>
        /// Holds references to the dialog and gear data and does not copy them. Calculate reads
        /// their values at call time, so any change made to them after construction shows up in the
        /// result.
        /// </summary>
        public GostControlParameterDeviationsCalculation(DialogData dialogData, GearData gearData, NominalOffsets nominalOffsets)
        {
            // Calculate assigns only to the object it creates and returns. It never writes to any
            // object held in these fields.
            _dialogData = dialogData;
            _gearData = gearData;

            // These four parts are read from gearData once, here, and Calculate uses the stored
            // fields. The accuracy results, by contrast, are read through _gearData on each call.
            _estimatedParameters = gearData.EstimatedParameters;
            _typeModelData = gearData.TypeModelData;
            _diameters = gearData.Diameters;
            _gearingBorders = gearData.GearingBorders;
            // Taken from the caller rather than from gearData. All nominal W, M and Sc dimensions
            // and all α_D angles used by Calculate come from this object.
            _nominalOffsets = nominalOffsets;

            // Both the cylindrical and the rack result sets are captured whatever the standard.
            // Their UseValue flags mark the values the user typed in, and each flagged value
            // replaces the table value after the lookup.
            _result = _dialogData.AccuracyAnalysisParameters.Gost.ResultParameters;
            _resultRack = dialogData.AccuracyAnalysisParameters.RackGost.ResultParameters;
        }

        /// <summary>
        /// Расчет контрольных параметров отклонений
        /// </summary>
        public GostControlParameterDeviations Calculate()
        {
            // Every table lookup below goes through this one loader instance. Each TryGetValue
            // returns false when it finds no value, and the target parameter then keeps whatever
            // it held before the call.
            StandardValuesLoader standardValuesLoader = StandardValuesLoader.Instance;
            // Created fresh on each call. Every result below is written here, and a parameter that
            // no lookup, override or conversion touches keeps the value it was created with.
            GostControlParameterDeviations controlParameterDeviations = new GostControlParameterDeviations();

            // Read once and used after the limits are built, where it picks one of three offset
            // schemes: the direct formula, the chordal-thickness solver or the common-normal
            // solver. Any other value leaves both offsets as the new object holds them.
            MiddleCalculstionVariant middleCalculationVariant = _dialogData.MiddleCalculationVariant;

            // All three pairing types are read whatever the standard. Only the one that belongs to
            // the region which runs is used.
            PairingsTypeGost1643 pairingTypeGost1643 = _dialogData.AccuracyAnalysisParameters.Gost.PairingsType;
            PairingsTypeGost9178 pairingTypeGost9178 = _dialogData.AccuracyAnalysisParameters.Gost.PairingsType9178;
            PairingsTypeGost10242 pairingsTypeGost10242 = _dialogData.AccuracyAnalysisParameters.RackGost.PairingsType;

            // These pitch diameters are the column values for the wheel lookups in both
            // cylindrical regions and for the rack pinion.
            double pinionPitchDiameter = _diameters.PinionPitchDiameter;
            double gearPictchDiameter = _diameters.GearPitchDiameter;
            double numberTeethPinion = _typeModelData.PinionTeethNumber;
            double numberTeethGear = _typeModelData.GearTeethNumber;

            // A NaN pitch diameter becomes 0 and a NaN gear tooth count becomes 1. This keeps NaN
            // out of the table lookups and out of the arithmetic that follows.
            if (double.IsNaN(pinionPitchDiameter))
                pinionPitchDiameter = 0;
            if (double.IsNaN(gearPictchDiameter))
                gearPictchDiameter = 0;
            if (double.IsNaN(numberTeethGear))
                numberTeethGear = 1;
            //Далее идет расчет в зависимости от выбранного стандарта, после чего контрольные параметры присваиваются в ControlParameterDeviations

            CenterDistanceAccuracyClassGost1643 centerDistanceAccuracyClassGost1643 =
                _gearData.AccuracyAnalysisResults.Gost.CenterDistanceAccuracyClassGost1643;
            // Each of these enums is cast to int and used as a table row key. The centre-distance
            // class keys j_nmin and f_a. The backlash type keys the Fr-based tolerances and the
            // rack's own tables.
            BacklashAccuracyTypeGost1643 backlashAccuracyTypeGost1643 =
                _gearData.AccuracyAnalysisResults.Gost.BacklashAccuracyTypeGost1643;

            CenterDistanceAccuracyClassGost9178 centerDistanceAccuracyClassGost9178 =
                _gearData.AccuracyAnalysisResults.Gost.CenterDistanceAccuracyClassGost9178;
            BacklashAccuracyTypeGost9178 backlashAccuracyTypeGost9178 =
                _gearData.AccuracyAnalysisResults.Gost.BacklashAccuracyTypeGost9178;

            CenterDistanceAccuracyClassGost10242 centerDistanceAccuracyClassGost10242 =
                _gearData.AccuracyAnalysisResults.RackGost.CenterDistanceAccuracyClassGost10242;
            BacklashAccuracyTypeGost10242 backlashAccuracyTypeGost10242 =
                _gearData.AccuracyAnalysisResults.RackGost.BacklashAccuracyTypeGost10242;

            // Fr holds one runout value per wheel. Its Pinion and Gear values are the column
            // argument for T_H, T_Wm, T_W, T_c and E_Wmsi2 in both cylindrical regions.
            var fr = _gearData.AccuracyAnalysisResults.Gost.Gost1643KinematicsNorm.ParameterFr;
            // The pinion and gear smoothness grades pick the accuracy column for E_Hsi, E_Wsi and
            // E_cs. In the cylindrical regions they also pick the row of table 8.
            int accuracyGradeSmoothOperationPinion =
                _gearData.AccuracyAnalysisResults.Gost.StandardAccuracyNumbers.AccuracyGradeSmoothOperation;
            int accuracyGradeSmoothOperationGear =
                _gearData.AccuracyAnalysisResults.Gost.StandardAccuracyNumbers.AccuracyGradeSmoothOperationGear;

            // A rack pair carries a single Fr value. Every Fr-based pinion lookup in the ГОСТ
            // 10242 region uses it.
            var frRack = _gearData.AccuracyAnalysisResults.RackGost.Gost10242KinematicsNormPinion.ParameterFr;
            // Smoothness grade of the pinion in a rack pair. It takes the place of the cylindrical
            // pinion grade in the ГОСТ 1643-81 tables called from the rack region.
            int accuracyGradeSmoothOperationPinionForRack_Pinion = _gearData.AccuracyAnalysisResults
                .RackGost.StandardAccuracyNumbersRack.AccuracyGradeSmoothOperationPinion;
            // Smoothness grade of the rack itself, used for the rack's E_Hs and E_ss lookups.
            int accuracyGradeSmoothOperationPinionForRack_Rack =
                _gearData.AccuracyAnalysisResults.RackGost.StandardAccuracyNumbersRack.AccuracyGradeSmoothOperationRack;
            // Kinematic grade of the rack, used for the rack's T_H and T_s lookups.
            int accuracyGradeKinematicsPinionForRack_Rack =
                _gearData.AccuracyAnalysisResults.RackGost.StandardAccuracyNumbersRack.AccuracyGradeKinematicsRack;

            // These four flags are declared outside every standard region. They record whether the
            // mean common normal deviation (EWmsi) and the TWm tolerance were found, separately
            // for pinion and gear. The EMs and TM calculations after the regions read them, so
            // whichever region ran last decides their state.
            bool hasEWmsi = false;
            // hasEWMSi and hasTWM are the gear flags, and hasEWmsi and hasTWm are the pinion
            // flags. The rack region sets only the pinion pair.
            bool hasEWMSi = false;
            bool hasTWm = false;
            bool hasTWM = false;

            #region ГОСТ 1643-81
            // The three region tests compare the same Standard value against different members, so
            // at most one region runs per call. If Standard matches none of them, the four flags
            // stay false and no EMs or TM is derived from tables.
            if (_dialogData.AccuracyAnalysisParameters.Standard ==
                PrecisionAnalysisStandard.Gost1643_81) //цилиндрические передачи
            {

                // In ГОСТ 1643-81 the centre-distance accuracy class is the row key for j_nmin and
                // f_a. The column argument is the absolute centre distance, so an internal pair
                // with a signed negative distance still finds a row.
                int standardAccuracyNumbersCenterDistanceGost1643_81 = (int)centerDistanceAccuracyClassGost1643;

                double parameterj_nmin;
                // The third argument is the constant 1.0 in this region; the ГОСТ 9178-81 calls
                // pass the module in that position. The column value is the absolute centre
                // distance.
                if (standardValuesLoader.Gost1643Table13.TryGetValue(standardAccuracyNumbersCenterDistanceGost1643_81,
                    "j_nmin", 1.0, Math.Abs(_gearingBorders.CentralDistance),
                    out parameterj_nmin, false, true))
                {
                    // SetStandardValue stores the table result. The H/II rule and then the user
                    // override may write over it, in that order.
                    controlParameterDeviations.StandardAccuracyBacklash.Parameter_j_nmin.SetStandardValue(parameterj_nmin);
                }
                // For pairing type H with class II the minimum backlash is forced to zero after
                // the table lookup. A value entered by the user still replaces it in the next
                // step.
                if (pairingTypeGost1643 == PairingsTypeGost1643.H && 
                    centerDistanceAccuracyClassGost1643 == CenterDistanceAccuracyClassGost1643.II)
                    controlParameterDeviations.StandardAccuracyBacklash.Parameter_j_nmin.Value = 0;
                
                // An entered j_nmin wins over both the table value and the H/II zero, because it
                // is applied last.
                if (_result.Parameter_j_nmin.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.Parameter_j_nmin.SetStandardValue(_result
                        .Parameter_j_nmin.Value);
                }

                double parameter_f_a;
                // f_a is read from the same row and column value as j_nmin. It later becomes the
                // symmetric ± centre-distance limits in the table.
                if (standardValuesLoader.Gost1643Table13.TryGetValue(standardAccuracyNumbersCenterDistanceGost1643_81,
                    "f_a", 1.0, Math.Abs(_gearingBorders.CentralDistance),
                    out parameter_f_a, false, true))
                {
                    controlParameterDeviations.StandardAccuracyBacklash.Parameter_fa.SetStandardValue(parameter_f_a);
                }

                // An entered f_a changes the centre-distance limits. Through them it also changes
                // the centre distance placed at the chosen tolerance position.
                if (_result.Parameter_fa.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.Parameter_fa.SetStandardValue(_result.Parameter_fa.Value);
                }

                // Sign used for the gear's upper deviations. The sign is -1 for an external pair
                // and +1 otherwise, so an internal gear's tooth deviations point the other way.
                // The pinion's deviations are always negated.
                double sign;
                
                    sign = _dialogData.Type == GeneralUtils.Type.External ? -1d : 1d;
                

                // The pairing type is passed as an integer row key. Its numeric value therefore
                // has to match the row order of the table.
                int intPairingTypeGost1643 =
                    (int)pairingTypeGost1643; //Вид сопряжения по ГОСТ 1643-81 (используется также и в ГОСТ 9178-81)
                double parameterEHsi;
                // Pinion E_Hsi uses the pairing type as row, the smoothness grade as accuracy
                // column and the pitch diameter as column value. The table magnitude is negated,
                // so 50 is stored as -50.
                if (standardValuesLoader.Gost1643Table14.TryGetValue(intPairingTypeGost1643,
                    "E_Hsi", accuracyGradeSmoothOperationPinion, pinionPitchDiameter,
                    out parameterEHsi, false, true))
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEHsi.Pinion.SetStandardValue(-parameterEHsi);
                }

                // A user value is stored exactly as entered, without the negation applied to the
                // table value, so it must carry its own sign.
                if (_result.ParameterEHsi.Pinion.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEHsi.Pinion.SetStandardValue(_result.ParameterEHsi
                        .Pinion.Value);
                }

                double parameterEHsiGear;
                // Gear E_Hsi uses the gear's grade and pitch diameter and is multiplied by sign. A
                // table value of 50 gives -50 for an external pair and +50 for any other type.
                if (standardValuesLoader.Gost1643Table14.TryGetValue(intPairingTypeGost1643,
                    "E_Hsi", accuracyGradeSmoothOperationGear, gearPictchDiameter,
                    out parameterEHsiGear, false, true))
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEHsi.Gear.SetStandardValue(sign * parameterEHsiGear);
                }

                // As for the pinion, the gear override bypasses the sign factor and is taken as
                // entered.
                if (_result.ParameterEHsi.Gear.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEHsi.Gear.SetStandardValue(_result.ParameterEHsi
                        .Gear.Value);
                }

                // The backlash type (not the centre-distance class) is the row key for the T_H,
                // T_Wm, T_W and T_c tolerances. The column value for each of these is the radial
                // runout Fr of that wheel.
                int centerDistanceAccuracyClass = (int)backlashAccuracyTypeGost1643;
                double parameterTH;
                // T_H is keyed by the backlash type, with the pinion's Fr as column value, and is
                // stored unsigned. In the offset formula it is the tolerance added, scaled by the
                // tolerance position, to E_Hsi.
                if (standardValuesLoader.Gost1643Table15.TryGetValue(centerDistanceAccuracyClass,
                    "T_H", 1.0, fr.Pinion.Value, out parameterTH, false, true))
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTH.Pinion.SetStandardValue(parameterTH);
                }

                // An entered T_H feeds the pinion offset formula at the end of Calculate, because
                // that formula reads the stored value.
                if (_result.ParameterTH.Pinion.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTH.Pinion.SetStandardValue(_result.ParameterTH
                        .Pinion.Value);
                }

                double parameterTHGear;
                // Same T_H lookup, with the gear's Fr as column value.
                if (standardValuesLoader.Gost1643Table15.TryGetValue(centerDistanceAccuracyClass,
                    "T_H", 1.0, fr.Gear.Value, out parameterTHGear, false, true))
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTH.Gear.SetStandardValue(parameterTHGear);
                }

                if (_result.ParameterTH.Gear.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTH.Gear.SetStandardValue(_result.ParameterTH.Gear.Value);
                }

                // Only the lower table value is stored here, and it is negated to give an upper
                // deviation. The same variable is reused for the gear below, so the pinion's
                // mean-normal sum has to be computed before the gear lookup overwrites it.
                double minEWsi;
                //ищем значения для шестерни
                bool hasEWsi = standardValuesLoader.Gost1643Table16.TryGetValue(intPairingTypeGost1643,
                    "E_Wsi", accuracyGradeSmoothOperationPinion, pinionPitchDiameter,
                    out minEWsi, false, true);

                // The pinion's E_Wsi is always negated. The gear's E_Wsi below takes sign instead.
                if (hasEWsi)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEWsi.Pinion.SetStandardValue(-minEWsi);
                }

                // An entered E_Wsi does not reach the EWmsi sum below. That sum uses minEWsi
                // exactly as the table returned it.
                if (_result.ParameterEWsi.Pinion.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEWsi.Pinion.SetStandardValue(_result.ParameterEWsi
                        .Pinion.Value);
                }

                double parameterEWmsi2; // верхнее отклонение для средней длины общей нормали

                // Row 1 of table 17 is always used for the extra E_Wmsi2 term, looked up by the
                // pinion's Fr. The mean-normal deviation is written only when both this term and
                // E_Wsi were found. Example: with E_Wsi 40 and E_Wmsi2 11, EWmsi comes out as -51.
                hasEWmsi = standardValuesLoader.Gost1643Table17.TryGetValue(1, "E_Wmsi2", 1.0,
                    fr.Pinion.Value, out parameterEWmsi2, false, true);
                if (hasEWmsi)
                {
                    if (hasEWsi)
                        controlParameterDeviations.StandardAccuracyBacklash.ParameterEWmsi.Pinion.SetStandardValue(-minEWsi + -parameterEWmsi2);
                }

                // An entered EWmsi replaces the sum. The shared block then converts that stored
                // value into EMs, provided hasEWmsi is true and α_D is non-zero.
                if (_result.ParameterEWmsi.Pinion.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEWmsi.Pinion.SetStandardValue(_result.ParameterEWmsi.Pinion.Value);
                }


                //ищем значения для колеса
                hasEWsi = standardValuesLoader.Gost1643Table16.TryGetValue(intPairingTypeGost1643,
                    "E_Wsi", accuracyGradeSmoothOperationGear, gearPictchDiameter,
                    out minEWsi, false, true);
                // hasEWsi is reused, and from here on it reflects only the gear lookup.
                if (hasEWsi)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEWsi.Gear.SetStandardValue(sign * minEWsi);
                }
                // The gear override is taken as entered, without the sign factor.
                if (_result.ParameterEWsi.Gear.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEWsi.Gear.SetStandardValue(_result.ParameterEWsi
                        .Gear.Value);
                }
                

                // For the gear both terms carry the same sign. Example: external pair with E_Wsi
                // 40 and E_Wmsi2 11 gives -51; an internal pair gives +51.
                hasEWMSi = standardValuesLoader.Gost1643Table17.TryGetValue(1, "E_Wmsi2",
                    1.0, fr.Gear.Value, out parameterEWmsi2, false, true);
                // If either gear lookup fails, the gear EWmsi keeps its earlier value. Even so,
                // hasEWMSi alone lets the shared block convert it when α_D is non-zero.
                if (hasEWMSi)
                {
                    if (hasEWsi)
                        controlParameterDeviations.StandardAccuracyBacklash.ParameterEWmsi.Gear.SetStandardValue(sign * minEWsi + sign * parameterEWmsi2);
                }

                // An entered gear EWmsi is what the shared block converts into the gear EMs.
                if (_result.ParameterEWmsi.Gear.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEWmsi.Gear.SetStandardValue(_result.ParameterEWmsi
                        .Gear.Value);
                }

                double parameterTWm;
                // The success flag is kept as well as the value, because the shared block converts
                // TWm into TM only when this lookup succeeded.
                hasTWm = standardValuesLoader.Gost1643Table18.TryGetValue(centerDistanceAccuracyClass,
                    "T_Wm", 1, fr.Pinion.Value, out parameterTWm, false, true);

                // TWm is stored unsigned, as a tolerance.
                if (hasTWm)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTWm.Pinion.SetStandardValue(parameterTWm);
                }

                // An entered TWm is converted into TM only when the table lookup also succeeded,
                // since the shared block checks hasTWm.
                if (_result.ParameterTWm.Pinion.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTWm.Pinion.SetStandardValue(_result.ParameterTWm
                        .Pinion.Value);
                }

                double parameterTWmGear;
                // Gear TWm, keyed the same way, with the gear's Fr as column value.
                hasTWM = standardValuesLoader.Gost1643Table18.TryGetValue(centerDistanceAccuracyClass,
                    "T_Wm", 1, fr.Gear.Value, out parameterTWmGear, false, true);
                if (hasTWM)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTWm.Gear.SetStandardValue(parameterTWmGear);
                }

                if (_result.ParameterTWm.Gear.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTWm.Gear.SetStandardValue(_result.ParameterTWm
                        .Gear.Value);
                }

                double parameterTW;
                // T_W, not TWm, is the tolerance added to EWmsi to form the W upper limit in the
                // table built later.
                if (standardValuesLoader.Gost1643Table19.TryGetValue(centerDistanceAccuracyClass,
                    "T_W", 1.0, fr.Pinion.Value, out parameterTW, false, true))
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTW.Pinion.SetStandardValue(parameterTW);
                }

                if (_result.ParameterTW.Pinion.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTW.Pinion.SetStandardValue(_result.ParameterTW
                        .Pinion.Value);
                }

                double parameterTWGear;
                // Gear T_W uses the gear's Fr and is stored unsigned.
                if (standardValuesLoader.Gost1643Table19.TryGetValue(centerDistanceAccuracyClass,
                    "T_W", 1.0, fr.Gear.Value, out parameterTWGear, false, true))
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTW.Gear.SetStandardValue(parameterTWGear);
                }

                if (_result.ParameterTW.Gear.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTW.Gear.SetStandardValue(_result.ParameterTW.Gear.Value);
                }

                double parameterECs;
                // E_cs is negated like the other pinion upper deviations. It later becomes the Sc
                // bottom limit.
                if (standardValuesLoader.Gost1643Table20.TryGetValue(intPairingTypeGost1643,
                    "E_cs", accuracyGradeSmoothOperationPinion, pinionPitchDiameter,
                    out parameterECs, false, true))
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEcs.Pinion.SetStandardValue(-parameterECs);
                }

                if (_result.ParameterEcs.Pinion.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEcs.Pinion.SetStandardValue(_result.ParameterEcs
                        .Pinion.Value);
                }

                double parameterECsGear;
                // Unlike E_Hsi and E_Wsi, the gear's E_cs is negated without the sign factor, so
                // it is negative for external and internal pairs alike.
                if (standardValuesLoader.Gost1643Table20.TryGetValue(intPairingTypeGost1643,
                    "E_cs", accuracyGradeSmoothOperationGear, gearPictchDiameter,
                    out parameterECsGear, false, true))
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEcs.Gear.SetStandardValue(-parameterECsGear);
                }

                if (_result.ParameterEcs.Gear.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEcs.Gear.SetStandardValue(_result.ParameterEcs.Gear
                        .Value);
                }


                double parameterTc;
                // T_c is the Sc tolerance. The Sc upper limit is the bottom limit plus T_c.
                if (standardValuesLoader.Gost1643Table21.TryGetValue(centerDistanceAccuracyClass,
                    "T_c", 1.0, fr.Pinion.Value, out parameterTc, false, true))
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTc.Pinion.SetStandardValue(parameterTc);
                }

                if (_result.ParameterTc.Pinion.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTc.Pinion.SetStandardValue(_result.ParameterTc.Pinion
                        .Value);
                }

                double parameterTcGear;
                // Gear T_c uses the gear's Fr.
                if (standardValuesLoader.Gost1643Table21.TryGetValue(centerDistanceAccuracyClass,
                    "T_c", 1.0, fr.Gear.Value, out parameterTcGear, false, true))
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTc.Gear.SetStandardValue(parameterTcGear);
                }

                if (_result.ParameterTc.Gear.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTc.Gear.SetStandardValue(_result.ParameterTc.Gear
                        .Value);
                }

                // The source of the two Ealfa'' parameters depends on the gearing type. For an
                // external pair, the upper one comes from table 8 (f''_i, looked up by module and
                // diameter) and the lower one from T_H. For any other type the two sources swap.
                // In both cases the lower value is negated.
                if (_dialogData.Type == GeneralUtils.Type.External)
                {
                    double fPi;
                    // Table 8 is keyed by the smoothness grade, the module and the pitch diameter.
                    // f''_i is stored unsigned as the upper Ealfa''.
                    if (standardValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeSmoothOperationPinion,
                        "f_doubledash_i", _estimatedParameters.Module, pinionPitchDiameter,
                        out fPi, false, true))
                    {
                        controlParameterDeviations.StandardAccuracyBacklash.ParameterEalfaDoubledash_s.Pinion
                            .SetStandardValue(fPi);
                    }

                    double fpi;
                    if (standardValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeSmoothOperationGear,
                        "f_doubledash_i", _estimatedParameters.Module, gearPictchDiameter,
                        out fpi, false, true))
                    {
                        controlParameterDeviations.StandardAccuracyBacklash.ParameterEalfaDoubledash_s.Gear.SetStandardValue(
                            fpi);
                    }
                }
                else
                {
                    double HParameterEalfaDoubledashSPinion;
                    // For a non-external pair the upper Ealfa'' repeats the T_H lookup made
                    // earlier, with the same row and the same Fr.
                    if (standardValuesLoader.Gost1643Table15.TryGetValue(centerDistanceAccuracyClass,
                        "T_H", 1.0, fr.Pinion.Value,
                        out HParameterEalfaDoubledashSPinion, false, true))
                    {
                        controlParameterDeviations.StandardAccuracyBacklash.ParameterEalfaDoubledash_s.Pinion
                            .SetStandardValue(HParameterEalfaDoubledashSPinion);
                    }


                    double HParameterEalfaDoubledashSGear;
                    if (standardValuesLoader.Gost1643Table15.TryGetValue(centerDistanceAccuracyClass,
                        "T_H", 1.0, fr.Gear.Value, out HParameterEalfaDoubledashSGear, false, true))
                    {
                        controlParameterDeviations.StandardAccuracyBacklash.ParameterEalfaDoubledash_s.Gear
                            .SetStandardValue(HParameterEalfaDoubledashSGear);
                    }
                }

                // These user overrides are placed after both branches, so they apply whichever
                // source filled the value.
                if (_result.ParameterEalfaDoubledash_s.Pinion.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEalfaDoubledash_s.Pinion.SetStandardValue(_result
                        .ParameterEalfaDoubledash_s.Pinion.Value);
                }
                if (_result.ParameterEalfaDoubledash_s.Gear.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEalfaDoubledash_s.Gear.SetStandardValue(_result
                        .ParameterEalfaDoubledash_s.Gear.Value);
                }

                // The lower Ealfa'' takes the other source of the pair, T_H for an external pair
                // and f''_i otherwise. Both branches negate it.
                if (_dialogData.Type == GeneralUtils.Type.External)
                {
                    double parameterEalfaDoubledashI;
                    // Example: a T_H of 60 gives an Ealfa''_i of -60.
                    if (standardValuesLoader.Gost1643Table15.TryGetValue(centerDistanceAccuracyClass,
                        "T_H", 1.0, fr.Pinion.Value, out parameterEalfaDoubledashI, false, true))
                    {
                        controlParameterDeviations.StandardAccuracyBacklash.ParameterEalfaDoubledash_i.Pinion
                            .SetStandardValue(-parameterEalfaDoubledashI);
                    }

                    double parameterEalfaDoubledashIGear;
                    if (standardValuesLoader.Gost1643Table15.TryGetValue(centerDistanceAccuracyClass,
                        "T_H", 1.0, fr.Gear.Value, out parameterEalfaDoubledashIGear, false, true))
                    {
                        controlParameterDeviations.StandardAccuracyBacklash.ParameterEalfaDoubledash_i.Gear
                            .SetStandardValue(-parameterEalfaDoubledashIGear);
                    }
                }
                else
                {
                    double parameterEalfaDoubledashI;
                    // Non-external pinion: f''_i from table 8 is negated here, while the upper
                    // value came from T_H.
                    if (standardValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeSmoothOperationPinion,
                        "f_doubledash_i", _estimatedParameters.Module, pinionPitchDiameter,
                        out parameterEalfaDoubledashI, false, true))
                    {
                        controlParameterDeviations.StandardAccuracyBacklash.ParameterEalfaDoubledash_i.Pinion
                            .SetStandardValue(-parameterEalfaDoubledashI);
                    }

                    double HParameterEalfaDoubledashIGear;
                    if (standardValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeSmoothOperationGear,
                        "f_doubledash_i", _estimatedParameters.Module, gearPictchDiameter,
                        out HParameterEalfaDoubledashIGear, false, true))
                    {
                        controlParameterDeviations.StandardAccuracyBacklash.ParameterEalfaDoubledash_i.Gear
                            .SetStandardValue(-HParameterEalfaDoubledashIGear);
                    }
                }


                // The lower-Ealfa'' overrides also come last, and they are stored without
                // negation.
                if (_result.ParameterEalfaDoubledash_i.Pinion.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEalfaDoubledash_i.Pinion.SetStandardValue(_result
                        .ParameterEalfaDoubledash_i.Pinion.Value);
                }

                if (_result.ParameterEalfaDoubledash_i.Gear.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEalfaDoubledash_i.Gear.SetStandardValue(_result
                        .ParameterEalfaDoubledash_i.Gear.Value);
                }
            }
            #endregion

            #region ГОСТ 9178-81            
            // This region fills j_nmin, f_a, E_Hsi, T_H, E_Wsi, EWmsi, TWm and T_W only. E_cs, T_c
            // and the Ealfa'' values are not set, so the Sc limits built later read those
            // parameters as the new object holds them.
            if (_dialogData.AccuracyAnalysisParameters.Standard ==
                PrecisionAnalysisStandard.Gost9178_81) //цилиндрические передачи
            {

                // Under ГОСТ 9178-81 the module is passed as the second key of the table. The last
                // two lookup flags are also reversed compared with the ГОСТ 1643-81 calls, so the
                // two standards' calls cannot simply be swapped for one another.
                int standardAccuracyNumbersCenterDistanceGost1643_81 = (int)centerDistanceAccuracyClassGost9178;

                double parameterj_nminGost9178_81;
                // j_nmin is keyed by the centre-distance class, the module and the absolute centre
                // distance.
                if (standardValuesLoader.Gost9178Table9.TryGetValue(standardAccuracyNumbersCenterDistanceGost1643_81,
                    "j_nmin", _estimatedParameters.Module,
                    Math.Abs(_gearingBorders.CentralDistance), out parameterj_nminGost9178_81, true, false))
                {
                    controlParameterDeviations.StandardAccuracyBacklash.Parameter_j_nmin.SetStandardValue(
                        parameterj_nminGost9178_81);
                }
                // The H/II zero rule applies here with the ГОСТ 9178-81 enums. The override that
                // follows still wins.
                if (pairingTypeGost9178 == PairingsTypeGost9178.H && 
                    centerDistanceAccuracyClassGost9178 == CenterDistanceAccuracyClassGost9178.II)
                    controlParameterDeviations.StandardAccuracyBacklash.Parameter_j_nmin.Value = 0;

                if (_result.Parameter_j_nmin.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.Parameter_j_nmin.SetStandardValue(_result
                        .Parameter_j_nmin.Value);
                }

                double parameter_f_aGost9178_81;
                // f_a uses the same keys and flag pair as j_nmin. It becomes the ± centre-distance
                // limits.
                if (standardValuesLoader.Gost9178Table9.TryGetValue(standardAccuracyNumbersCenterDistanceGost1643_81,
                    "f_a", _estimatedParameters.Module,
                    Math.Abs(_gearingBorders.CentralDistance), out parameter_f_aGost9178_81, true, false))
                {
                    controlParameterDeviations.StandardAccuracyBacklash.Parameter_fa.SetStandardValue(parameter_f_aGost9178_81);
                }


                if (_result.Parameter_fa.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.Parameter_fa.SetStandardValue(_result.Parameter_fa.Value);
                }

                // Same sign rule as for ГОСТ 1643-81: -1 for an external pair and +1 for an
                // internal one. It applies only to the gear.
                double signGost9178_81;

                // An internal gear therefore gets positive E_Hsi, E_Wsi and EWmsi values from this
                // region.
                signGost9178_81 = _dialogData.Type == GeneralUtils.Type.External ? -1d : 1d;


                int intPairingTypeGost9178_81 =
                    (int)pairingTypeGost9178; //Вид сопряжения по ГОСТ 1643-81 (используется также и в ГОСТ 9178-81)
                double parameterEHsiGost9178_81;
                // E_Hsi keeps the pitch diameter as column value and the ГОСТ 1643-81 flag order.
                // It does not use the module-keyed form used for j_nmin and the Fr tolerances.
                if (standardValuesLoader.Gost9178Table10.TryGetValue(intPairingTypeGost9178_81,
                    "E_Hsi", accuracyGradeSmoothOperationPinion, pinionPitchDiameter,
                    out parameterEHsiGost9178_81, false, true))
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEHsi.Pinion.SetStandardValue(-parameterEHsiGost9178_81);
                }

                if (_result.ParameterEHsi.Pinion.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEHsi.Pinion.SetStandardValue(_result.ParameterEHsi.Pinion.Value);
                }

                double parameterEHsiGearGost9178_81;
                // Gear E_Hsi: a table value of 50 gives -50 for an external pair and +50 for any
                // other type.
                if (standardValuesLoader.Gost9178Table10.TryGetValue(intPairingTypeGost9178_81,
                    "E_Hsi", accuracyGradeSmoothOperationGear, gearPictchDiameter,
                    out parameterEHsiGearGost9178_81, false, true))
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEHsi.Gear.SetStandardValue(
                        signGost9178_81 * parameterEHsiGearGost9178_81);
                }

                if (_result.ParameterEHsi.Gear.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEHsi.Gear.SetStandardValue(_result.ParameterEHsi.Gear.Value);
                }

                // As in ГОСТ 1643-81, the backlash type is the row key for the Fr-based tolerances
                // T_H, T_Wm and T_W.
                int centerDistanceAccuracyClassGost9178_81 = (int)backlashAccuracyTypeGost9178;
                double parameterTHGost9178_81;
                // These Fr-based lookups add the module as second key and use the reversed flag
                // pair.
                if (standardValuesLoader.Gost9178Table11.TryGetValue(centerDistanceAccuracyClassGost9178_81,
                    "T_H", _estimatedParameters.Module, fr.Pinion.Value,
                    out parameterTHGost9178_81, true, false))
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTH.Pinion.SetStandardValue(parameterTHGost9178_81);
                }

                if (_result.ParameterTH.Pinion.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTH.Pinion.SetStandardValue(_result.ParameterTH.Pinion.Value);
                }

                double parameterTHGearGost9178_81;
                if (standardValuesLoader.Gost9178Table11.TryGetValue(centerDistanceAccuracyClassGost9178_81,
                    "T_H", _estimatedParameters.Module, fr.Gear.Value,
                    out parameterTHGearGost9178_81, true, false))
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTH.Gear.SetStandardValue(parameterTHGearGost9178_81);
                }

                if (_result.ParameterTH.Gear.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTH.Gear.SetStandardValue(_result.ParameterTH.Gear.Value);
                }

                double minEWsiGost9178_81;
                //ищем значения для шестерни
                bool hasEWsi = standardValuesLoader.Gost9178Table12.TryGetValue(intPairingTypeGost9178_81,
                    "E_Wsi", accuracyGradeSmoothOperationPinion, pinionPitchDiameter,
                    out minEWsiGost9178_81, false, true);
                // The pinion's E_Wsi is negated, and an override below is taken as entered.
                if (hasEWsi)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEWsi.Pinion.SetStandardValue(-minEWsiGost9178_81);
                }
                

                if (_result.ParameterEWsi.Pinion.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEWsi.Pinion.SetStandardValue(_result
                        .ParameterEWsi.Pinion.Value);
                }

                // The 9178 mean-normal deviation also reads row 1 and the pinion's Fr. It is
                // combined only when E_Wsi was found as well.
                double parameterEWmsi2Gost9178_81; // верхнее отклонение для средней длины общей нормали

                // Row 1 is used with the module and the pinion's Fr. Example: E_Wsi 40 and E_Wmsi2
                // 11 give an EWmsi of -51.
                hasEWmsi = standardValuesLoader.Gost9178Table13.TryGetValue(1, "E_Wmsi2",
                    _estimatedParameters.Module, fr.Pinion.Value, out parameterEWmsi2Gost9178_81, true, false);
                if (hasEWmsi)
                {
                    if (hasEWsi)
                        controlParameterDeviations.StandardAccuracyBacklash.ParameterEWmsi.Pinion.SetStandardValue(-minEWsiGost9178_81 + -parameterEWmsi2Gost9178_81);
                }

                if (_result.ParameterEWmsi.Pinion.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEWmsi.Pinion.SetStandardValue(_result.ParameterEWmsi.Pinion.Value);
                }

                //ищем значения для колеса
                hasEWsi = standardValuesLoader.Gost9178Table12.TryGetValue(intPairingTypeGost9178_81,
                    "E_Wsi", accuracyGradeSmoothOperationGear, gearPictchDiameter,
                    out minEWsiGost9178_81, false, true);
                // Gear E_Wsi takes the sign factor, and hasEWsi now reflects the gear lookup only.
                if (hasEWsi)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEWsi.Gear.SetStandardValue(signGost9178_81 * minEWsiGost9178_81);
                }

                

                if (_result.ParameterEWsi.Gear.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEWsi.Gear.SetStandardValue(_result.ParameterEWsi.Gear.Value);
                }
                

                // Example for the gear: E_Wsi 40 and E_Wmsi2 11 give -51 for an external pair and
                // +51 otherwise.
                hasEWMSi = standardValuesLoader.Gost9178Table13.TryGetValue(1, "E_Wmsi2",
                    _estimatedParameters.Module, fr.Gear.Value, out parameterEWmsi2Gost9178_81, true, false);
                if (hasEWMSi)
                {
                    if (hasEWsi)
                        controlParameterDeviations.StandardAccuracyBacklash.ParameterEWmsi.Gear.SetStandardValue(signGost9178_81 * minEWsiGost9178_81 + signGost9178_81 * parameterEWmsi2Gost9178_81);
                }

                if (_result.ParameterEWmsi.Gear.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEWmsi.Gear.SetStandardValue(_result.ParameterEWmsi.Gear.Value);
                }

                double parameterTWmGost9178_81;
                // hasTWm set here lets the shared block convert the pinion TWm into TM.
                hasTWm = standardValuesLoader.Gost9178Table14.TryGetValue(centerDistanceAccuracyClassGost9178_81,
                    "T_Wm", _estimatedParameters.Module, fr.Pinion.Value,
                    out parameterTWmGost9178_81, true, false);

                if (hasTWm)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTWm.Pinion.SetStandardValue(parameterTWmGost9178_81);
                }

                if (_result.ParameterTWm.Pinion.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTWm.Pinion.SetStandardValue(_result.ParameterTWm.Pinion.Value);
                }

                double parameterTWmGearGost9178_81;
                // hasTWM does the same for the gear.
                hasTWM = standardValuesLoader.Gost9178Table14.TryGetValue(centerDistanceAccuracyClassGost9178_81,
                    "T_Wm", _estimatedParameters.Module, fr.Gear.Value,
                    out parameterTWmGearGost9178_81, true, false);
                if (hasTWM)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTWm.Gear.SetStandardValue(parameterTWmGearGost9178_81);
                }

                if (_result.ParameterTWm.Gear.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTWm.Gear.SetStandardValue(_result.ParameterTWm.Gear.Value);
                }

                double parameterTWGost9178_81;
                // T_W is the W tolerance added to EWmsi in the limit table.
                if (standardValuesLoader.Gost9178Table15.TryGetValue(centerDistanceAccuracyClassGost9178_81,
                    "T_W", _estimatedParameters.Module, fr.Pinion.Value,
                    out parameterTWGost9178_81, true, false))
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTW.Pinion.SetStandardValue(parameterTWGost9178_81);
                }

                if (_result.ParameterTW.Pinion.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTW.Pinion.SetStandardValue(_result.ParameterTW.Pinion.Value);
                }

                double parameterTWGearGost9178_81;
                // Gear T_W uses the gear's Fr and the module.
                if (standardValuesLoader.Gost9178Table15.TryGetValue(centerDistanceAccuracyClassGost9178_81,
                    "T_W", _estimatedParameters.Module, fr.Gear.Value,
                    out parameterTWGearGost9178_81, true, false))
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTW.Gear.SetStandardValue(parameterTWGearGost9178_81);
                }

                if (_result.ParameterTW.Gear.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTW.Gear.SetStandardValue(_result.ParameterTW.Gear.Value);
                }



            }




#endregion



        #region ГОСТ 10242-81
            // The rack-and-pinion standard. The pinion values are taken from the ГОСТ 1643-81
            // tables, using the rack pairing type and the rack accuracy grades. The rack's own
            // values come from ГОСТ 10242 tables, looked up by module. The column value here is
            // the rack centre distance, not the cylindrical one.
            if (_dialogData.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost10242)
            {
                // The row key for j_nmin and f_a is the ГОСТ 10242 centre-distance class. Unlike
                // the cylindrical regions, no pairing type sets j_nmin to zero here.
                int standardAccuracyNumbersCenterDistanceGost10242_81 = (int)centerDistanceAccuracyClassGost10242;
			    // These values go to BacklashGeneral of the rack result, so the cylindrical j_nmin
			    // and f_a stay unset in this region.
			    if (standardValuesLoader.Gost10242Table11.TryGetValue(standardAccuracyNumbersCenterDistanceGost10242_81, 
                    "j_nmin", 1.0, Math.Abs(_gearingBorders.RackCentralDistance), out double parameterj_nmin, false, true))
			    {
				    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashGeneral.Param_j_nmin.SetStandardValue(parameterj_nmin);
			    }

			    // Rack overrides come from _resultRack. Each one is applied only when flagged and
			    // is stored as entered.
			    if (_resultRack.Param_j_nmin.UseValue)
				    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashGeneral.Param_j_nmin.SetStandardValue(_resultRack.Param_j_nmin.Value);
			
			    // f_a from the same row and rack distance later sets the ± rack centre-distance
			    // limits.
			    if (standardValuesLoader.Gost10242Table11.TryGetValue(standardAccuracyNumbersCenterDistanceGost10242_81, 
                    "f_a", 1.0, Math.Abs(_gearingBorders.RackCentralDistance), out double parameter_f_a, false, true))
			    {
				    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashGeneral.Param_fa.SetStandardValue(parameter_f_a);
			    }

			    if (_resultRack.Param_fa.UseValue)
				    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashGeneral.Param_fa.SetStandardValue(_resultRack.Param_fa.Value);

                // The ГОСТ 10242 pairing type is the row key in ГОСТ 1643-81 tables 14, 16 and 20,
                // so its numeric values have to match those tables' row order.
                int intPairingTypeGost10242_81 = (int)pairingsTypeGost10242;

                // The pinion E_Hsi comes from ГОСТ 1643-81 table 14 with the rack-pinion
                // smoothness grade. It is negated and later shifts the pinion offset.
                if (standardValuesLoader.Gost1643Table14.TryGetValue(intPairingTypeGost10242_81, "E_Hsi", 
                    accuracyGradeSmoothOperationPinionForRack_Pinion, pinionPitchDiameter, out double parameterEHsi, false, true))
                {
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterEHsi.SetStandardValue(-parameterEHsi);
                }

                if (_resultRack.ParameterEHsi_Pinion.UseValue)
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterEHsi.SetStandardValue(_resultRack.ParameterEHsi_Pinion.Value);

                // Single Fr value for the pinion in a rack pair. All the Fr-based tolerances for
                // the pinion are looked up by it.
                int centerDistanceAccuracyClass_10242 = (int)backlashAccuracyTypeGost10242;
                // The backlash type is the row key for the pinion's ГОСТ 1643-81 tolerances and
                // for the rack's own ГОСТ 10242 tables 12 to 15.
                if (standardValuesLoader.Gost1643Table15.TryGetValue(centerDistanceAccuracyClass_10242, "T_H", 
                    1.0, frRack.Value, out double parameterTH, false, true))
                {
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterTH.SetStandardValue(parameterTH);
                }

                if (_resultRack.ParameterTH_Pinion.UseValue)
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterTH.SetStandardValue(
                        _resultRack.ParameterTH_Pinion.Value);

                //ищем значения для шестерни
                bool hasEWsi = standardValuesLoader.Gost1643Table16.TryGetValue(intPairingTypeGost10242_81, "E_Wsi", 
                    accuracyGradeSmoothOperationPinionForRack_Pinion, pinionPitchDiameter, out double minEWsi, false, true);
                // The negated E_Wsi is stored. The raw minEWsi is kept for the EWmsi sum below.
                if (hasEWsi)
                {
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterEWsi.SetStandardValue(-minEWsi);
                }

                if (_resultRack.ParameterEWsi_Pinion.UseValue)
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterEWsi.SetStandardValue(
                        _resultRack.ParameterEWsi_Pinion.Value);
                
                // hasEWmsi set here governs two conversions: the rack EMs just below and the
                // cylindrical pinion EMs in the shared block.
                hasEWmsi = standardValuesLoader.Gost1643Table17.TryGetValue(1, "E_Wmsi2", 1.0,
                    frRack.Value, out double parameterEWmsi2, false, true);
                if (hasEWmsi)
                {
                    if (hasEWsi)
                        controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion
                            .ParameterEWmsi.SetStandardValue(-minEWsi + -parameterEWmsi2);
                }

                if (_resultRack.ParameterEWmsi_Pinion.UseValue)
                {
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterEWmsi.SetStandardValue(
                        _resultRack.ParameterEWmsi_Pinion.Value);
                }


                // Likewise, hasTWm drives the rack TM below and the cylindrical pinion TM in the
                // shared block.
                hasTWm = standardValuesLoader.Gost1643Table18.TryGetValue(centerDistanceAccuracyClass_10242,
                    "T_Wm", 1, frRack.Value,
                    out double parameterTWm, false, true);

                if (hasTWm)
                {
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterTWm.SetStandardValue(parameterTWm);
                }

                if (_resultRack.ParameterTWm_Pinion.UseValue)
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterTWm.SetStandardValue(
                        _resultRack.ParameterTWm_Pinion.Value);

                // T_W is the tolerance of the rack pinion's W band in the limit table.
                if (standardValuesLoader.Gost1643Table19.TryGetValue(centerDistanceAccuracyClass_10242,
                    "T_W", 1.0, frRack.Value, out double parameterTW, false, true))
                {
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterTW.SetStandardValue(parameterTW);
                }

                if (_resultRack.ParameterTW_Pinion.UseValue)
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterTW.SetStandardValue(
                        _resultRack.ParameterTW_Pinion.Value);

                // The pinion E_cs is negated and later becomes the pinion Sc bottom limit.
                if (standardValuesLoader.Gost1643Table20.TryGetValue(intPairingTypeGost10242_81,
                    "E_cs", accuracyGradeSmoothOperationPinionForRack_Pinion, pinionPitchDiameter,
                    out double parameterECs, false, true))
                {
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterEcs.SetStandardValue(-parameterECs);
                }

                if (_resultRack.ParameterEcs_Pinion.UseValue)
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterEcs.SetStandardValue(
                        _resultRack.ParameterEcs_Pinion.Value);
               
                // T_c is the pinion Sc tolerance.
                if (standardValuesLoader.Gost1643Table21.TryGetValue(centerDistanceAccuracyClass_10242,
                    "T_c", 1.0, frRack.Value, out double parameterTc, false, true))
                {
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterTc.SetStandardValue(parameterTc);
                }

                if (_resultRack.ParameterTc_Pinion.UseValue)
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterTc.SetStandardValue(
                        _resultRack.ParameterTc_Pinion.Value);

                // The rack pinion follows the external scheme: f''_i from table 8 is the upper
                // Ealfa'', and T_H negated is the lower one.
                if (standardValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeSmoothOperationPinionForRack_Pinion,
                    "f_doubledash_i", _estimatedParameters.Module, pinionPitchDiameter, out double parameterFp, false, true))
                {
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterEalfaDoubledash_s.SetStandardValue(
                        parameterFp);
                }

                if (_resultRack.ParameterEalfaDoubledash_s_Pinion.UseValue)
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterEalfaDoubledash_s.SetStandardValue(
                        _resultRack.ParameterEalfaDoubledash_s_Pinion.Value);
                
                // Same T_H lookup as above, with the rack Fr, negated for the lower Ealfa''.
                if (standardValuesLoader.Gost1643Table15.TryGetValue(centerDistanceAccuracyClass_10242, "T_H", 
                    1.0, frRack.Value, out double parameterEalfaDoubledashI, false, true))
                {
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterEalfaDoubledash_i.SetStandardValue(
                        -parameterEalfaDoubledashI);
                }

                if (_resultRack.ParameterEalfaDoubledash_i_Pinion.UseValue)
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterEalfaDoubledash_i.SetStandardValue(
                        _resultRack.ParameterEalfaDoubledash_i_Pinion.Value);

                // EMs and TM can be derived only when the matching W-based value was found and the
                // pinion's α_D angle is non-zero. Otherwise they keep their earlier value, unless
                // the user overrides them.
                double value_AlfaD_Pinion = _nominalOffsets.AngleAlfaDPinion;
                // The conversion reads the stored EWmsi, so a user EWmsi override flows into EMs.
                // A zero α_D skips the conversion.
                if (hasEWmsi && value_AlfaD_Pinion != 0)
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterEMs.Value =
                        StandardAccuracyBacklash.CalculateParameterEMs(_estimatedParameters, value_AlfaD_Pinion,
                            controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterEWmsi.Value);
                if(_resultRack.ParameterEMs_Pinion.UseValue)
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterEMs.SetStandardValue(
                        _resultRack.ParameterEMs_Pinion.Value);

                // TM is derived from the stored TWm, including any override, but only when the TWm
                // lookup succeeded.
                if (hasTWm && value_AlfaD_Pinion != 0)
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterTM.Value =
                        StandardAccuracyBacklash.CalculateParameterTM(_estimatedParameters, value_AlfaD_Pinion,
                            controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterTWm.Value);
                if (_resultRack.ParameterTM_Pinion.UseValue)
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterTM.SetStandardValue(
                        _resultRack.ParameterTM_Pinion.Value);

                // The rack's E_Hs and E_ss come from the smoothness grade, while T_H and T_s come
                // from the kinematic grade. Mixing up the two grades would move the rack's
                // tolerance band.
                if (standardValuesLoader.Gost10242Table12.TryGetValue(centerDistanceAccuracyClass_10242, "E_Hs", 
                    accuracyGradeSmoothOperationPinionForRack_Rack, _estimatedParameters.Module, out double parameterEHs, false, true))
                {
                    // E_Hs is negated like the pinion's upper deviations. It later shifts the
                    // rack's profile offset.
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashRack.ParameterEHs.SetStandardValue(-parameterEHs);
                }

                if (_resultRack.ParameterEHs_Rack.UseValue)
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashRack.ParameterEHs.SetStandardValue(
                        _resultRack.ParameterEHs_Rack.Value);
                
                // The rack T_H is stored unsigned. In the rack offset formula it is scaled by the
                // tolerance position and added to E_Hs.
                if (standardValuesLoader.Gost10242Table13.TryGetValue(centerDistanceAccuracyClass_10242, "T_H", 
                    accuracyGradeKinematicsPinionForRack_Rack, _estimatedParameters.Module, out double parameterTH_RackGost10242_81, false, true))
                {
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashRack.ParameterTH.SetStandardValue(
                        parameterTH_RackGost10242_81);
                }

                if (_resultRack.ParameterTH_Rack.UseValue)
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashRack.ParameterTH.SetStandardValue(
                        _resultRack.ParameterTH_Rack.Value);
                
                // E_ss is negated and becomes the Sc bottom limit of the second object in a rack
                // pair.
                if (standardValuesLoader.Gost10242Table14.TryGetValue(centerDistanceAccuracyClass_10242, "E_ss", 
                    accuracyGradeSmoothOperationPinionForRack_Rack, _estimatedParameters.Module, out double parameterESs, false, true))
                {
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashRack
                        .ParameterEss.SetStandardValue(-parameterESs);
                }

                if (_resultRack.ParameterEss_Rack.UseValue)
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashRack.ParameterEss.SetStandardValue(
                        _resultRack.ParameterEss_Rack.Value);

                // T_s is the tolerance added to E_ss for that Sc band.
                if (standardValuesLoader.Gost10242Table15.TryGetValue(centerDistanceAccuracyClass_10242, "T_s", 
                    accuracyGradeKinematicsPinionForRack_Rack, _estimatedParameters.Module, out double parameterTs, false, true))
                {
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashRack.ParameterTs.SetStandardValue(parameterTs);
                }

                if (_resultRack.ParameterTs_Rack.UseValue)
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashRack.ParameterTs.SetStandardValue(
                        _resultRack.ParameterTs_Rack.Value);
            }

            #endregion

            // This block runs for every standard. It derives the cylindrical EMs and TM from EWmsi
            // or TWm, converted through the α_D angle. The flags it reads may have been set by any
            // region above.
            double value_AlfaD_Pinion1 = _nominalOffsets.AngleAlfaDPinion;
            // A zero angle for a wheel skips its conversion, and its EMs or TM then keeps its
            // earlier value unless overridden.
            double value_AlfaD_Gear = _nominalOffsets.AngleAlfaDGear;

            // Converts the stored pinion EWmsi, after any override, into EMs.
            if (hasEWmsi && value_AlfaD_Pinion1 != 0)
                controlParameterDeviations.StandardAccuracyBacklash.ParameterEMs.Pinion.Value =
                    StandardAccuracyBacklash.CalculateParameterEMs(_estimatedParameters, value_AlfaD_Pinion1,
                        controlParameterDeviations.StandardAccuracyBacklash.ParameterEWmsi.Pinion.Value);
            // The override is applied after the conversion, so an entered EMs wins even when the
            // conversion ran.
            if (_result.ParameterEMs.Pinion.UseValue)
                controlParameterDeviations.StandardAccuracyBacklash.ParameterEMs.Pinion.SetStandardValue(_result.ParameterEMs.Pinion.Value);

            // Gear conversion, gated by the gear flag and the gear's α_D.
            if (hasEWMSi && value_AlfaD_Gear != 0)
                controlParameterDeviations.StandardAccuracyBacklash.ParameterEMs.Gear.Value =
                    StandardAccuracyBacklash.CalculateParameterEMs(_estimatedParameters, value_AlfaD_Gear,
                        controlParameterDeviations.StandardAccuracyBacklash.ParameterEWmsi.Gear.Value);
            if (_result.ParameterEMs.Gear.UseValue)
                controlParameterDeviations.StandardAccuracyBacklash.ParameterEMs.Gear.SetStandardValue(_result.ParameterEMs.Gear.Value);

            // TM is converted from the stored pinion TWm.
            if (hasTWm && value_AlfaD_Pinion1 != 0)
                controlParameterDeviations.StandardAccuracyBacklash.ParameterTM.Pinion.Value =
                    StandardAccuracyBacklash.CalculateParameterTM(_estimatedParameters, value_AlfaD_Pinion1,
                        controlParameterDeviations.StandardAccuracyBacklash.ParameterTWm.Pinion.Value);
            if (_result.ParameterTM.Pinion.UseValue)
                controlParameterDeviations.StandardAccuracyBacklash.ParameterTM.Pinion.SetStandardValue(
                    _result.ParameterTM.Pinion.Value);

            // Gear TM, gated by hasTWM and the gear's α_D.
            if (hasTWM && value_AlfaD_Gear != 0)
                controlParameterDeviations.StandardAccuracyBacklash.ParameterTM.Gear.Value =
                    StandardAccuracyBacklash.CalculateParameterTM(_estimatedParameters, value_AlfaD_Gear,
                        controlParameterDeviations.StandardAccuracyBacklash.ParameterTWm.Gear.Value);
            // Each derived value is followed by its override, so an entered EMs or TM applies even
            // when no conversion ran.
            if (_result.ParameterTM.Gear.UseValue)
                controlParameterDeviations.StandardAccuracyBacklash.ParameterTM.Gear.SetStandardValue(
                    _result.ParameterTM.Gear.Value);

            // Table deviations are in thousandths of the nominal's unit, hence the division by
            // 1000. The upper limit is the bottom limit plus the tolerance. Example: EWmsi -51 and
            // TW 40 give limits -0.051 and -0.011.
            controlParameterDeviations.GostDevietionsForTable.DimensionW.Pinion.Nominal = _nominalOffsets.DimensionWPinion;
            // The gearing Type, not the selected standard, decides which result set feeds the
            // table.
            controlParameterDeviations.GostDevietionsForTable.DimensionW.Pinion.BottomLimit = (_dialogData.Type == GeneralUtils.Type.Rack
                ? controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterEWmsi.Value
                : controlParameterDeviations.StandardAccuracyBacklash.ParameterEWmsi.Pinion.Value) / 1000;
            // The bottom limit is already in model units, so only the tolerance is divided by 1000
            // before it is added.
            controlParameterDeviations.GostDevietionsForTable.DimensionW.Pinion.UpperLimit = controlParameterDeviations.GostDevietionsForTable.DimensionW.Pinion
                .BottomLimit + (_dialogData.Type == GeneralUtils.Type.Rack
                ? controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterTW.Value
                : controlParameterDeviations.StandardAccuracyBacklash.ParameterTW.Pinion.Value) / 1000;
            // A rack pair has no gear W or M entry, so those gear limits are left unset.
            if (_dialogData.Type != GeneralUtils.Type.Rack)
            {
                // The gear values carry the sign factor, so for an internal pair the gear W band
                // can lie above the nominal.
                controlParameterDeviations.GostDevietionsForTable.DimensionW.Gear.Nominal = _nominalOffsets.DimensionWGear;
                controlParameterDeviations.GostDevietionsForTable.DimensionW.Gear.BottomLimit = controlParameterDeviations.StandardAccuracyBacklash
                    .ParameterEWmsi.Gear.Value / 1000;
                controlParameterDeviations.GostDevietionsForTable.DimensionW.Gear.UpperLimit = controlParameterDeviations.GostDevietionsForTable.DimensionW.Gear
                    .BottomLimit + controlParameterDeviations.StandardAccuracyBacklash.ParameterTW.Gear.Value / 1000;
            }
            
            // The M limits use the derived EMs and TM. When no conversion or override set them,
            // they hold the values the new object was created with.
            controlParameterDeviations.GostDevietionsForTable.DimensionM.Pinion.Nominal = _nominalOffsets.DimensionMPinion;
            controlParameterDeviations.GostDevietionsForTable.DimensionM.Pinion.BottomLimit = (_dialogData.Type == GeneralUtils.Type.Rack
                ? controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterEMs.Value
                : controlParameterDeviations.StandardAccuracyBacklash.ParameterEMs.Pinion.Value) / 1000;
            // M upper limit = M bottom limit + TM/1000, with the rack or cylindrical set chosen by
            // Type.
            controlParameterDeviations.GostDevietionsForTable.DimensionM.Pinion.UpperLimit = controlParameterDeviations.GostDevietionsForTable.DimensionM.Pinion
                .BottomLimit + (_dialogData.Type == GeneralUtils.Type.Rack
                ? controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterTM.Value
                : controlParameterDeviations.StandardAccuracyBacklash.ParameterTM.Pinion.Value) / 1000;


            if (_dialogData.Type != GeneralUtils.Type.Rack)
            {
                // Gear M entries are written for non-rack types only.
                controlParameterDeviations.GostDevietionsForTable.DimensionM.Gear.Nominal = _nominalOffsets.DimensionMGear;
                controlParameterDeviations.GostDevietionsForTable.DimensionM.Gear.BottomLimit = controlParameterDeviations.StandardAccuracyBacklash
                    .ParameterEMs.Gear.Value / 1000;
                controlParameterDeviations.GostDevietionsForTable.DimensionM.Gear.UpperLimit = controlParameterDeviations.GostDevietionsForTable.DimensionM.Gear
                    .BottomLimit + controlParameterDeviations.StandardAccuracyBacklash.ParameterTM.Gear.Value / 1000;
            }
            
            // For a rack pair, the "gear" Sc row holds the rack's E_ss and T_s, and the centre
            // distance comes from the rack values.
            if (_dialogData.Type == GeneralUtils.Type.Rack)
            {
                // Rack Sc pinion limits take E_cs as the bottom and add T_c as the tolerance.
                controlParameterDeviations.GostDevietionsForTable.DimensionSc.Pinion.Nominal = _nominalOffsets.DimensionScPinion;
                controlParameterDeviations.GostDevietionsForTable.DimensionSc.Pinion.BottomLimit = controlParameterDeviations
                    .StandardAccuracyBacklashRack.BacklashPinion.ParameterEcs.Value / 1000;
                controlParameterDeviations.GostDevietionsForTable.DimensionSc.Pinion.UpperLimit = controlParameterDeviations
                    .GostDevietionsForTable.DimensionSc.Pinion.BottomLimit +
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterTc.Value / 1000;

                // Example: E_ss -30 and T_s 50 give Sc limits of -0.030 and +0.020 around the
                // rack's nominal Sc.
                controlParameterDeviations.GostDevietionsForTable.DimensionSc.Gear.Nominal = _nominalOffsets.DimensionScGear;
                controlParameterDeviations.GostDevietionsForTable.DimensionSc.Gear.BottomLimit = controlParameterDeviations.StandardAccuracyBacklashRack
                    .BacklashRack.ParameterEss.Value / 1000;
                controlParameterDeviations.GostDevietionsForTable.DimensionSc.Gear.UpperLimit =
                    controlParameterDeviations.GostDevietionsForTable.DimensionSc.Gear.BottomLimit + controlParameterDeviations
                        .StandardAccuracyBacklashRack.BacklashRack.ParameterTs.Value / 1000;

                // The centre-distance limits are symmetric, ±f_a. Example: f_a 40 gives limits
                // -0.040 and +0.040.
                controlParameterDeviations.GostDevietionsForTable.CenterDistance.Nominal = Math.Abs(_gearingBorders.RackCentralDistance);
                // The table nominal is the absolute rack distance, so these limits are offsets
                // from a positive value.
                controlParameterDeviations.GostDevietionsForTable.CenterDistance.BottomLimit =
                    -controlParameterDeviations.StandardAccuracyBacklashRack.BacklashGeneral.Param_fa.Value / 1000;
                controlParameterDeviations.GostDevietionsForTable.CenterDistance.UpperLimit =
                    controlParameterDeviations.StandardAccuracyBacklashRack.BacklashGeneral.Param_fa.Value / 1000;
            }
            else
            {
                // The cylindrical Sc limits use E_cs and T_c, which only the ГОСТ 1643-81 region
                // fills.
                controlParameterDeviations.GostDevietionsForTable.DimensionSc.Pinion.Nominal = _nominalOffsets.DimensionScPinion;
                controlParameterDeviations.GostDevietionsForTable.DimensionSc.Pinion.BottomLimit =
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEcs.Pinion.Value / 1000;
                controlParameterDeviations.GostDevietionsForTable.DimensionSc.Pinion.UpperLimit =
                    controlParameterDeviations.GostDevietionsForTable.DimensionSc.Pinion.BottomLimit +
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTc.Pinion.Value / 1000;

                controlParameterDeviations.GostDevietionsForTable.DimensionSc.Gear.Nominal = _nominalOffsets.DimensionScGear;
                // Example: a gear E_cs of -40 and a T_c of 60 give limits of -0.040 and +0.020.
                controlParameterDeviations.GostDevietionsForTable.DimensionSc.Gear.BottomLimit =
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterEcs.Gear.Value / 1000;
                controlParameterDeviations.GostDevietionsForTable.DimensionSc.Gear.UpperLimit =
                    controlParameterDeviations.GostDevietionsForTable.DimensionSc.Gear.BottomLimit +
                    controlParameterDeviations.StandardAccuracyBacklash.ParameterTc.Gear.Value / 1000;

                // As in the lookups, the absolute centre distance is the nominal shown in the
                // table.
                controlParameterDeviations.GostDevietionsForTable.CenterDistance.Nominal = Math.Abs(_gearingBorders.CentralDistance);
                controlParameterDeviations.GostDevietionsForTable.CenterDistance.BottomLimit =
                    -controlParameterDeviations.StandardAccuracyBacklash.Parameter_fa.Value / 1000;
                controlParameterDeviations.GostDevietionsForTable.CenterDistance.UpperLimit =
                    controlParameterDeviations.StandardAccuracyBacklash.Parameter_fa.Value / 1000;
            }


            // Offset from the nominal centre distance at the chosen tolerance position. If the
            // position matches no case, the offset stays 0, which is the nominal distance.
            // Example: limits ±0.040 give +0.040 at Upper, 0 at Middle and -0.040 at Lower.
            double constofsetCD = 0;
            // For the symmetric ±f_a limits the Middle average comes to 0 for any finite f_a.
            switch (_dialogData.ToleranceCalcType)
            {
                case CylindricalToleranceCalcType.Upper:
                    constofsetCD = controlParameterDeviations.GostDevietionsForTable.CenterDistance.UpperLimit;
                    break;
                case CylindricalToleranceCalcType.Middle:
                    constofsetCD = (controlParameterDeviations.GostDevietionsForTable.CenterDistance.BottomLimit +
                                    controlParameterDeviations.GostDevietionsForTable.CenterDistance.UpperLimit) / 2;
                    break;
                case CylindricalToleranceCalcType.Lower:
                    constofsetCD = controlParameterDeviations.GostDevietionsForTable.CenterDistance.BottomLimit;
                    break;
            }


            // The signed centre distance is used here, unlike the absolute value used in the limit
            // table, so an internal pair keeps its sign.
            if (_dialogData.Type == GeneralUtils.Type.Rack)
            {
                // Example: a rack distance of 50 with f_a 40 at Upper gives 50.040.
                controlParameterDeviations.MiddleToleranceRanges.CenterDistance =
                    _gearingBorders.RackCentralDistance + constofsetCD;
            }
            else
            {
                // Example: a signed distance of -80 with f_a 40 at Lower gives -80.040.
                controlParameterDeviations.MiddleToleranceRanges.CenterDistance =
                    _gearingBorders.CentralDistance + constofsetCD;
            }

            #region Средние радиусы выступов

            // Fraction of the tip tolerance added to its upper deviation: 1 for Upper, 0.5 for
            // Middle and 0 for Lower. If the position matches no case, it defaults to the middle
            // value.
            double valueOfSetDa = 0.5;
            // Same three fractions are used later for the profile offset.
            switch (_dialogData.ToleranceCalcType)
            {
                case CylindricalToleranceCalcType.Upper:
                    valueOfSetDa = 1.0;
                    break;
                case CylindricalToleranceCalcType.Middle:
                    valueOfSetDa = 0.5;
                    break;
                case CylindricalToleranceCalcType.Lower:
                    valueOfSetDa = 0.0;
                    break;
            }
            // The tip diameter at the chosen position is the user value plus (Eda + k·Tda)/1000.
            // Example: 100 + (-30 + 0.5·60)/1000 gives 100. Eda and Tda are read straight from the
            // ГОСТ 1643 result parameters, even for a rack.
            controlParameterDeviations.MiddleToleranceRanges.Da.Pinion = _dialogData.UserDaPinion +
                ((_dialogData.AccuracyAnalysisParameters.Gost.ResultParameters.ParameterEda.Pinion.Value +
                 (valueOfSetDa * _dialogData.AccuracyAnalysisParameters.Gost.ResultParameters.ParameterTda.Pinion.Value)) / 1000);
            // Only the pinion tip diameter is positioned for a rack pair. The gear entry is
            // written for non-rack types only.
            if (_dialogData.Type != GeneralUtils.Type.Rack)
            {
                // Example: user gear Da 200, Eda -40 and Tda 80 at Upper give 200 + (-40 +
                // 80)/1000 = 200.04.
                controlParameterDeviations.MiddleToleranceRanges.Da.Gear = _dialogData.UserDaGear +
                    ((_dialogData.AccuracyAnalysisParameters.Gost.ResultParameters.ParameterEda.Gear.Value +
                     (valueOfSetDa * _dialogData.AccuracyAnalysisParameters.Gost.ResultParameters.ParameterTda.Gear.Value)) / 1000);
            }

#endregion Средние радиусы выступов

            // The offset follows from the tooth-thickness deviation: x' = (x·m + (E_Hs +
            // k·T_H)/1000)/m. Example: m 2, x 0.3, E_Hs -50, T_H 60 and k 0.5 give (0.6 - 0.02)/2
            // = 0.29.
            if (middleCalculationVariant == MiddleCalculstionVariant.MiddleOffset)
            {
                // Same 1, 0.5 and 0 fractions as for the tip diameters, defaulting to 0.5 for any
                // other position.
                double valueOfSet = 0.5;
                switch (_dialogData.ToleranceCalcType)
                {
                    case CylindricalToleranceCalcType.Upper:
                        valueOfSet = 1.0;
                        break;
                    case CylindricalToleranceCalcType.Middle:
                        valueOfSet = 0.5;
                        break;
                    case CylindricalToleranceCalcType.Lower:
                        valueOfSet = 0.0;
                        break;
                }
                // For a rack pair, the pinion shift uses the pinion's E_Hsi and T_H, and the
                // second object's shift uses the rack's E_Hs and T_H.
                if(_dialogData.Type == GeneralUtils.Type.Rack)
                {
                    // Example: OffsetFirstObj 0.5, m 3, E_Hsi -60 and T_H 80 at Lower (k 0) give
                    // (1.5 - 0.06)/3 = 0.48.
                    controlParameterDeviations.MiddleToleranceRanges.Offset.Pinion =
                        (((_typeModelData.OffsetFirstObj * _estimatedParameters.Module) +
                        (controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterEHsi.Value +
                        (valueOfSet * controlParameterDeviations.StandardAccuracyBacklashRack.BacklashPinion.ParameterTH.Value) ) / 1000) /
                        _estimatedParameters.Module);
                    // The rack shift uses OffsetSecondObj with the rack's E_Hs and T_H from the
                    // ГОСТ 10242 tables.
                    controlParameterDeviations.MiddleToleranceRanges.Offset.Gear =
                        (((_typeModelData.OffsetSecondObj * _estimatedParameters.Module) +
                        (controlParameterDeviations.StandardAccuracyBacklashRack.BacklashRack.ParameterEHs.Value +
                        (valueOfSet * controlParameterDeviations.StandardAccuracyBacklashRack.BacklashRack.ParameterTH.Value)) / 1000) /
                        _estimatedParameters.Module);
                }
                else
                {
                    // The cylindrical offsets use E_Hsi and T_H as stored, so a user override of
                    // either moves the offset.
                    controlParameterDeviations.MiddleToleranceRanges.Offset.Pinion =
                        (((_typeModelData.OffsetFirstObj * _estimatedParameters.Module) +
                        (controlParameterDeviations.StandardAccuracyBacklash.ParameterEHsi.Pinion.Value +
                        (valueOfSet * controlParameterDeviations.StandardAccuracyBacklash.ParameterTH.Pinion.Value)) / 1000) /
                        _estimatedParameters.Module);
                    // For an internal gear E_Hsi is positive and the offset grows. Example: x 0.2,
                    // m 2, E_Hsi +50 and T_H 60 at Middle give (0.4 + 0.08)/2 = 0.24.
                    controlParameterDeviations.MiddleToleranceRanges.Offset.Gear =
                        (((_typeModelData.OffsetSecondObj * _estimatedParameters.Module) +
                        (controlParameterDeviations.StandardAccuracyBacklash.ParameterEHsi.Gear.Value +
                        (valueOfSet * controlParameterDeviations.StandardAccuracyBacklash.ParameterTH.Gear.Value)) / 1000) /
                        _estimatedParameters.Module);

                }
                
            }
            else if (middleCalculationVariant == MiddleCalculstionVariant.MiddleToothThickness)
            {
                // The target chordal thickness is the nominal Sc plus the chosen limit. The offset
                // is then solved so that the computed constant chord matches this target.
                double constofsetPinion = 0;
                // Upper, Middle and Lower pick an Sc limit or the mean of the two. Any other
                // position leaves both offsets 0, so the target equals the nominal and the solver
                // is skipped.
                double constofsetGear = 0;
                switch (_dialogData.ToleranceCalcType)
                {
                    case CylindricalToleranceCalcType.Upper:
                        constofsetPinion = controlParameterDeviations.GostDevietionsForTable.DimensionSc.Pinion.UpperLimit;
                        constofsetGear = controlParameterDeviations.GostDevietionsForTable.DimensionSc.Gear.UpperLimit;
                        break;
                    case CylindricalToleranceCalcType.Middle:
                        constofsetPinion = (controlParameterDeviations.GostDevietionsForTable.DimensionSc.Pinion.BottomLimit +
                                    controlParameterDeviations.GostDevietionsForTable.DimensionSc.Pinion.UpperLimit) / 2;
                        constofsetGear = (controlParameterDeviations.GostDevietionsForTable.DimensionSc.Gear.BottomLimit +
                                    controlParameterDeviations.GostDevietionsForTable.DimensionSc.Gear.UpperLimit) / 2;
                        break;
                    case CylindricalToleranceCalcType.Lower: 
                        constofsetPinion = controlParameterDeviations.GostDevietionsForTable.DimensionSc.Pinion.BottomLimit;
                        constofsetGear = controlParameterDeviations.GostDevietionsForTable.DimensionSc.Gear.BottomLimit;
                        break;
                }

                // Example: an Sc nominal of 3.5 with limits -0.040 and +0.020 at Middle gives a
                // target of 3.5 - 0.010 = 3.490.
                double middleHordalToothThicknessPinion = controlParameterDeviations.GostDevietionsForTable.DimensionSc.Pinion.Nominal + constofsetPinion;
                double middleHordalToothThicknessGear = controlParameterDeviations.GostDevietionsForTable.DimensionSc.Gear.Nominal + constofsetGear;

                // When the target equals the nominal within 1e-8, the solver is skipped and the
                // nominal offset is kept. This avoids a needless iteration and its fallback steps.
                if (GeneralUtils.Utils.DoublesAreEqual(controlParameterDeviations.GostDevietionsForTable.DimensionSc.Pinion.Nominal,
                    middleHordalToothThicknessPinion, 1e-8))
                    controlParameterDeviations.MiddleToleranceRanges.Offset.Pinion = _typeModelData.OffsetFirstObj;
                else
                    controlParameterDeviations.MiddleToleranceRanges.Offset.Pinion = CalcOffsetInHordalToothThickness(middleHordalToothThicknessPinion,
                        _dialogData, AnalysisType.Pinion, _estimatedParameters, _typeModelData.OffsetFirstObj);

                // For a rack pair the second object's target uses the rack's E_ss and T_s limits,
                // and the solver is called with AnalysisType.Gear.
                if (GeneralUtils.Utils.DoublesAreEqual(controlParameterDeviations.GostDevietionsForTable.DimensionSc.Gear.Nominal,
                    middleHordalToothThicknessGear, 1e-8))
                    controlParameterDeviations.MiddleToleranceRanges.Offset.Gear = _typeModelData.OffsetSecondObj;
                else
                    controlParameterDeviations.MiddleToleranceRanges.Offset.Gear = CalcOffsetInHordalToothThickness(middleHordalToothThicknessGear,
                        _dialogData, AnalysisType.Gear, _estimatedParameters, _typeModelData.OffsetSecondObj);
            }
            else if (middleCalculationVariant == MiddleCalculstionVariant.MiddleGeneralNormal)
            {
                // Same scheme as above, but the target is the common normal length W. The solver
                // also honours a user-set number of teeth in the measurement span.
                double constofsetPinion = 0;
                // As in the chordal branch, an unmatched position keeps the target at the nominal
                // W. Here, though, the solver runs in every case, with no equality shortcut.
                double constofsetGear = 0;
                switch (_dialogData.ToleranceCalcType)
                {
                    case CylindricalToleranceCalcType.Upper:
                        constofsetPinion = controlParameterDeviations.GostDevietionsForTable.DimensionW.Pinion.UpperLimit;
                        constofsetGear = controlParameterDeviations.GostDevietionsForTable.DimensionW.Gear.UpperLimit;
                        break;
                    case CylindricalToleranceCalcType.Middle:
                        constofsetPinion = (controlParameterDeviations.GostDevietionsForTable.DimensionW.Pinion.BottomLimit +
                                    controlParameterDeviations.GostDevietionsForTable.DimensionW.Pinion.UpperLimit) / 2;
                        constofsetGear = (controlParameterDeviations.GostDevietionsForTable.DimensionW.Gear.BottomLimit +
                                    controlParameterDeviations.GostDevietionsForTable.DimensionW.Gear.UpperLimit) / 2;
                        break;
                    case CylindricalToleranceCalcType.Lower: 
                        constofsetPinion = controlParameterDeviations.GostDevietionsForTable.DimensionW.Pinion.BottomLimit;
                        constofsetGear = controlParameterDeviations.GostDevietionsForTable.DimensionW.Gear.BottomLimit;
                        break;
                }
                //Смещение зубчатого колеса
                double middleValueGeneralLengthPinion = controlParameterDeviations.GostDevietionsForTable.DimensionW.Pinion.Nominal + constofsetPinion;
                // For a rack pair neither the gear's nominal W nor its W limits were written
                // above, so this target comes from the result object's initial values.
                double middleValueGeneralLengthGear = controlParameterDeviations.GostDevietionsForTable.DimensionW.Gear.Nominal + constofsetGear;

                // These flags and counts are passed to GeneralNormalLengthGost.Calculate unchanged
                // on every solver step, so one span setting holds through the whole search.
                bool userMeasuringTeethNumberPinion = _dialogData.OperatingCharacteristics
                    .StandardizedControlParameters.PinionNumberOfTeethInGeneralNormal.UseValue;
                bool userMeasuringTeethNumberGear = _dialogData.OperatingCharacteristics
                    .StandardizedControlParameters.GearNumberOfTeethInGeneralNormal.UseValue;

                int userTeethNumberPinion = _dialogData.OperatingCharacteristics
                    .StandardizedControlParameters.PinionNumberOfTeethInGeneralNormal.Value;
                int userTeethNumberGear = _dialogData.OperatingCharacteristics
                    .StandardizedControlParameters.GearNumberOfTeethInGeneralNormal.Value;

                // The pinion search starts from OffsetFirstObj and uses the pinion tooth count
                // from _typeModelData.
                controlParameterDeviations.MiddleToleranceRanges.Offset.Pinion  = CalcOffsetInMiddleGeneralNormal(middleValueGeneralLengthPinion, _estimatedParameters,
                    _typeModelData.PinionTeethNumber, userMeasuringTeethNumberPinion, userTeethNumberPinion, _typeModelData.OffsetFirstObj);

                // The gear search starts from OffsetSecondObj and uses the gear tooth count.
                controlParameterDeviations.MiddleToleranceRanges.Offset.Gear  = CalcOffsetInMiddleGeneralNormal(middleValueGeneralLengthGear, _estimatedParameters,
                    _typeModelData.GearTeethNumber, userMeasuringTeethNumberGear, userTeethNumberGear, _typeModelData.OffsetSecondObj);
            }

            // The returned object holds the table values, the overrides, the derived EMs and TM,
            // the limit table, and the positioned centre distance, tip diameters and offsets.
            return controlParameterDeviations;
        }

        /// <summary>
        /// Residual for the chordal solver. The result is zero when the constant chord at this
        /// offset equals the target thickness.
        /// </summary>
        public static double DifferentHordalToothThickness(double middleHordalToothThickness, DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double offset)
        {
            // The geometry is delegated to ChordCurvatureGost.CalculateConstantChord for the given
            // wheel and offset; this method adds only the subtraction.
            double valueConstantChord = ChordCurvatureGost.CalculateConstantChord(data, typeObject, estimatedParameters, offset);
            // The result is positive when the constant chord at this offset is thinner than the
            // target, and negative when it is thicker.
            return middleHordalToothThickness - valueConstantChord;
        }

        /// <summary>
        /// Secant root search for the offset that gives the target chordal thickness. It starts
        /// from the nominal offset, and the first step uses a forward difference of width m/1000.
        /// The loop stops when the residual falls to 1e-10 or after about 1000 iterations.
        /// </summary>
        public static double CalcOffsetInHordalToothThickness(double middleHordalToothThickness, DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double nominaloffset)
        {
            // iter runs from 2 to maxIter - 2, so the loop body runs at most 997 times.
            int maxIter = 1000;
            // Tolerance on the absolute residual, in the same units as the chord.
            double epsYf = 0.0000000001;
            // x2 keeps the nominal offset for the fallback steps, while x[] holds the moving
            // secant points.
            double x2 = nominaloffset;
            // Example: a module of 2 gives a step of 0.002 in offset for the initial slope.
            double delta = (estimatedParameters.Module / 1000);
            // yf starts at 1 so that the loop condition passes on entry.
            double yf = 1;
            // This slope is taken as residual(x) minus residual(x + δ), which is the negative of
            // the usual difference. Because the Newton step below subtracts residual/fp, the two
            // signs must stay paired.
            double fp = (DifferentHordalToothThickness(middleHordalToothThickness, data, typeObject, estimatedParameters, x2) -
                DifferentHordalToothThickness(middleHordalToothThickness, data, typeObject, estimatedParameters, x2 + delta)) / delta;
            double[] x = new double[3];
            int iter;
            // count numbers the fallback tries. It goes from 1 to 41 and is never reset inside the
            // loop.
            int count = 1;
            x[0] = x2;
            // First estimate: one step from the nominal offset using fp. The secant loop then
            // starts from the pair x[0] and x[1].
            x[1] = x[0] - DifferentHordalToothThickness(middleHordalToothThickness, data, typeObject, estimatedParameters, x[0]) / fp;
            // The loop ends once yf is at or below 1e-10. It also ends when yf is NaN, because a
            // NaN comparison is false.
            for (iter = 2; yf > epsYf && iter <= maxIter - 2; iter++)
            {
                // Secant step through the two latest points. The residual at x[1] is evaluated
                // twice, and each evaluation recomputes the constant chord.
                x[2] = x[1] - DifferentHordalToothThickness(middleHordalToothThickness, data, typeObject, estimatedParameters, x[1]) * (x[1] - x[0]) /
                (DifferentHordalToothThickness(middleHordalToothThickness, data, typeObject, estimatedParameters, x[1]) -
                DifferentHordalToothThickness(middleHordalToothThickness, data, typeObject, estimatedParameters, x[0]));
                // yf is the absolute residual at the new estimate. The loop condition tests it on
                // the next pass.
                yf = Math.Abs(DifferentHordalToothThickness(middleHordalToothThickness, data, typeObject, estimatedParameters, x[2]));
                // A non-positive estimate is replaced by a point stepped from the nominal offset
                // in steps of x/30. The first 20 tries step downward, the next 20 step upward, and
                // after that the nominal offset is returned. Example: nominal 0.3 gives 0.29, 0.28
                // and so on.
                if (x[2] <= 0)
                {
                    if (count <= 20)
                    {
                        // With a nominal offset of 0, every stepped point is 0 as well.
                        x[2] = x2 - (x2 / 30) * count;
                        count++;
                    }
                    else if (count > 20 && count <= 40)
                    {
                        // Example: for a nominal 0.3, count 21 gives 0.3 + 0.01 = 0.31, rising to
                        // 0.5 at count 40.
                        x[2] = x2 + (x2 / 30) * (count - 20);
                        count++;
                    }
                    else
                    {
                        // After 40 tries the nominal offset is returned through x[1].
                        x[1] = nominaloffset;
                        break;
                    }
                }
                // Shift the points for the next secant step. The value returned is always x[1],
                // the latest accepted estimate.
                x[0] = x[1];
                // x[1] becomes the new estimate, whether it came from the secant step or from the
                // fallback.
                x[1] = x[2];
                x[2] = 0;
            }

            // If the loop reaches its limit without converging, the last estimate is returned, not
            // the nominal offset.
            return x[1];
        }

        /// <summary>
        /// Residual for the common-normal solver: the target length minus the length computed at
        /// this offset.
        /// </summary>
        public static double DifferentGeneralLength(double middleGeneralLength, EstimatedParameters estimatedParameters, double numberTeeth, bool userMeasuringTeethNumber, int userTeethNumber, double offset)
        {
            // The tooth count and measuring-teeth settings are forwarded unchanged, so the same
            // span rule applies at every trial offset.
            double valueGeneralLength = GeneralNormalLengthGost.Calculate(estimatedParameters, numberTeeth, offset, userMeasuringTeethNumber, userTeethNumber);
            // The result is positive when the W computed at this offset is shorter than the
            // target.
            return middleGeneralLength - valueGeneralLength;
        }

        /// <summary>
        /// Secant search for the offset that gives the target common normal length. Here the
        /// difference step is the module divided by 1000, as in the chordal solver.
        /// Convergence is checked at the end of the loop body, after the points have
        /// shifted.
        /// </summary>
        public static double CalcOffsetInMiddleGeneralNormal(double middleGeneralLength, EstimatedParameters estimatedParameters, double numberTeeth, bool userMeasuringTeethNumber, int userTeethNumber, double nominaloffset)
        {
            // Same limit as the chordal solver: at most 997 passes through the loop body.
            int maxIter = 1000;
            double epsYf = 0.0000000001;
            double x2 = nominaloffset;
            double delta = (estimatedParameters.Module / 1000);
            double yf = 1;
            // fp is built exactly as in the chordal solver: the residual at x minus the residual
            // at x + δ, divided by δ.
            double fp = (DifferentGeneralLength(middleGeneralLength, estimatedParameters, numberTeeth, userMeasuringTeethNumber, userTeethNumber, x2) -
                DifferentGeneralLength(middleGeneralLength, estimatedParameters, numberTeeth, userMeasuringTeethNumber, userTeethNumber, x2 + delta)) / delta;
            double[] x = new double[3];
            int iter;
            int count = 1;
            x[0] = x2;
            // First estimate: one step from the nominal offset, as in the chordal solver.
            x[1] = x[0] - DifferentGeneralLength(middleGeneralLength, estimatedParameters, numberTeeth, userMeasuringTeethNumber, userTeethNumber, x[0]) / fp;
            // The loop header has no convergence test; the exit test sits at the end of the body.
            for (iter = 2; iter <= maxIter - 2; iter++)
            {
                // Secant step through x[0] and x[1], with the same formula as the chordal solver.
                x[2] = x[1] - DifferentGeneralLength(middleGeneralLength, estimatedParameters, numberTeeth, userMeasuringTeethNumber, userTeethNumber, x[1]) * (x[1] - x[0]) /
                (DifferentGeneralLength(middleGeneralLength, estimatedParameters, numberTeeth, userMeasuringTeethNumber, userTeethNumber, x[1]) -
                DifferentGeneralLength(middleGeneralLength, estimatedParameters, numberTeeth, userMeasuringTeethNumber, userTeethNumber, x[0]));
                // yf is computed before any fallback replaces x[2], and the exit test at the end
                // of the body uses it.
                yf = Math.Abs(DifferentGeneralLength(middleGeneralLength, estimatedParameters, numberTeeth, userMeasuringTeethNumber, userTeethNumber, x[2]));
                // Only a NaN estimate is sent to the stepped fallback; a negative shift is a valid
                // result (a zero nominal shift with a thinned tooth gives one).
                if (double.IsNaN(x[2]))
                {
                    // Example: for a nominal 0.2, the first NaN gives 0.2 - 0.2/30, about 0.1933.
                    if (count <= 20)
                    {
                        x[2] = x2 - (x2 / 30) * count;
                        count++;
                    }
                    else if (count > 20 && count <= 40)
                    {
                        x[2] = x2 + (x2 / 30) * (count - 20);
                        count++;
                    }
                    else
                    {
                        // After 40 NaN fallbacks the nominal offset is returned.
                        x[1] = nominaloffset;
                        break;
                    }
                }
                // The points shift so that x[1] holds the newest estimate before the exit test.
                x[0] = x[1];
                x[1] = x[2];
                x[2] = 0;

                // Exits only when the residual is below 1e-10 and neither value is NaN. Otherwise
                // the loop runs until the iteration limit, and the last estimate is returned.
                if (yf < epsYf && !double.IsNaN(x[1]) && !double.IsNaN(yf))
                {
                    // On this exit, x[1] is the estimate whose residual passed the test.
                    break;
                }
            }

            // If the limit is reached first, the last estimate is returned even when its residual
            // is above 1e-10.
            return x[1];
        }
    }
}
