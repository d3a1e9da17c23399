/*
 * Fills key model data from key-joint input and then builds a KeyAssembly from that model data.
 * SetSlopeForTangentialKey and the two static Update methods choose tangential and cylindrical
 * dimensions from the tolerance parameters. They go by the mode stored in the ParallelKey
 * tolerances, and for any other mode they fall back to table values, zeros or a fixed slope. The
 * tangential custom path also writes derived sizes back into KeyJointInput, so the input and the
 * model stay linked. CalculationKeyAssembly then fills the assembly flags, the per-key data, and
 * the shaft and hub keyway data, in that order. The common and bore values copied into each key
 * are the same for every key index.
 */
using System;

using TFlex.Gears.Plugin.KeyJoints;

namespace TFlex.Gears.Plugin.Key
{
    internal partial class KeyModelDataCalculation
    {
        /// <summary>
        /// Sets only the tangential key slope from the chosen tolerance mode. The mode is read from
        /// the ParallelKey tolerances, while the values come from the Tangential parameters. The
        /// GetSlope input comes from the chosen tolerance limit only for the DIN 268 standard;
        /// every other standard uses the nominal slope in every mode.
        /// </summary>
        public static void SetSlopeForTangentialKey(KeyTypeModelData modelData, KeyJointInput keyJointInput)
        {
            // Only KeySlope_KS is written here, so the keyway widths and heights already in
            // modelData stay as they were.
            switch (keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances)
            {
                // Nominal mode ignores StandardForTangentialKey, so every standard gets the
                // nominal slope here.
                case GeometryCalculationWithTolerances.ByNominal:
                    {
                        modelData.AssemblyModelData.KeySlope_KS = CommonCommands.GetSlope(keyJointInput.Tangential.Tolerances.Parameters.KeySlope.NominalValue.Value);
                        break;
                    }
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    {
                        // The standard is read from modelData, not from keyJointInput, so
                        // GeneralModelData must be filled before this is called.
                        if (modelData.GeneralModelData.StandardForTangentialKey == StandardForTangentialKey.DIN268)
                        {
                            modelData.AssemblyModelData.KeySlope_KS = CommonCommands.GetSlope(keyJointInput.Tangential.Tolerances.Parameters.KeySlope.LowerLimitValue.Value);
                        }
                        else
                        {
                            // For standards other than DIN 268 the lower-limit mode gives the same
                            // result as ByNominal.
                            modelData.AssemblyModelData.KeySlope_KS = CommonCommands.GetSlope(keyJointInput.Tangential.Tolerances.Parameters.KeySlope.NominalValue.Value);
                        }

                        break;
                    }
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    {
                        if (modelData.GeneralModelData.StandardForTangentialKey == StandardForTangentialKey.DIN268)
                        {
                            // MeanValue is the middle of the slope tolerance range and is used
                            // only when the standard is DIN 268.
                            modelData.AssemblyModelData.KeySlope_KS = CommonCommands.GetSlope(keyJointInput.Tangential.Tolerances.Parameters.KeySlope.MeanValue.Value);
                        }
                        else
                        {
                            modelData.AssemblyModelData.KeySlope_KS = CommonCommands.GetSlope(keyJointInput.Tangential.Tolerances.Parameters.KeySlope.NominalValue.Value);
                        }

                        break;
                    }
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    {
                        if (modelData.GeneralModelData.StandardForTangentialKey == StandardForTangentialKey.DIN268)
                        {
                            // The upper-limit slope, like the other limit values, still passes
                            // through GetSlope before it is stored.
                            modelData.AssemblyModelData.KeySlope_KS = CommonCommands.GetSlope(keyJointInput.Tangential.Tolerances.Parameters.KeySlope.UpperLimitValue.Value);
                        }
                        else
                        {
                            modelData.AssemblyModelData.KeySlope_KS = CommonCommands.GetSlope(keyJointInput.Tangential.Tolerances.Parameters.KeySlope.NominalValue.Value);
                        }

                        break;
                    }
                // Any mode outside the four listed cases writes the fixed value 100 directly,
                // without calling GetSlope and without reading the tangential parameters.
                default:
                    {
                        modelData.AssemblyModelData.KeySlope_KS = 100;

                        break;
                    }
            }
        }

        /// <summary>
        /// Fills the tangential key width, slope, keyway widths and heights for the chosen
        /// tolerance mode. The mode comes from the ParallelKey tolerances. The slope rule matches
        /// SetSlopeForTangentialKey: the limit value is used only for DIN 268, and the nominal
        /// value otherwise. In the non-table path it also writes derived values back into
        /// keyJointInput.
        /// </summary>
        private static void UpdateTangentialKeyAssemblyWithTolerances(KeyTypeModelData modelData, TXTTableData txtTableData, KeyJointInput keyJointInput)
        {
            // The switch chooses only the widths and the slope. The heights are set after it in a
            // second step that depends on KeyCreationType and not on the tolerance mode.
            switch (keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances)
            {
                case GeometryCalculationWithTolerances.ByNominal:
                    {
                        // In every tolerance case the key width and both keyway widths come from
                        // the same limit (nominal, lower, mean or upper). Only the slope can fall
                        // back to nominal.
                        modelData.AssemblyModelData.KeyAssemblyWidth_kAW = keyJointInput.Tangential.Tolerances.Parameters.KeyWidth.NominalValue.Value;
                        modelData.AssemblyModelData.KeySlope_KS = CommonCommands.GetSlope(keyJointInput.Tangential.Tolerances.Parameters.KeySlope.NominalValue.Value);
                        modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = keyJointInput.Tangential.Tolerances.Parameters.ShaftKeywayWidth.NominalValue.Value;
                        modelData.HubKeywayModelData.HubKeywayWidth_hkwW = keyJointInput.Tangential.Tolerances.Parameters.HubKeywayWidth.NominalValue.Value;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    {
                        // Lower-limit mode uses the lower limits of the key width and both keyway
                        // widths, whatever the standard is.
                        modelData.AssemblyModelData.KeyAssemblyWidth_kAW = keyJointInput.Tangential.Tolerances.Parameters.KeyWidth.LowerLimitValue.Value;
                        if (modelData.GeneralModelData.StandardForTangentialKey == StandardForTangentialKey.DIN268)
                        {
                            modelData.AssemblyModelData.KeySlope_KS = CommonCommands.GetSlope(keyJointInput.Tangential.Tolerances.Parameters.KeySlope.LowerLimitValue.Value);
                        }
                        else
                        {
                            modelData.AssemblyModelData.KeySlope_KS = CommonCommands.GetSlope(keyJointInput.Tangential.Tolerances.Parameters.KeySlope.NominalValue.Value);
                        }

                        modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = keyJointInput.Tangential.Tolerances.Parameters.ShaftKeywayWidth.LowerLimitValue.Value;
                        modelData.HubKeywayModelData.HubKeywayWidth_hkwW = keyJointInput.Tangential.Tolerances.Parameters.HubKeywayWidth.LowerLimitValue.Value;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    {
                        // Middle-of-range mode uses MeanValue for the key width and both keyway
                        // widths; the slope uses it only for DIN 268.
                        modelData.AssemblyModelData.KeyAssemblyWidth_kAW = keyJointInput.Tangential.Tolerances.Parameters.KeyWidth.MeanValue.Value;
                        if (modelData.GeneralModelData.StandardForTangentialKey == StandardForTangentialKey.DIN268)
                        {
                            modelData.AssemblyModelData.KeySlope_KS = CommonCommands.GetSlope(keyJointInput.Tangential.Tolerances.Parameters.KeySlope.MeanValue.Value);
                        }
                        else
                        {
                            modelData.AssemblyModelData.KeySlope_KS = CommonCommands.GetSlope(keyJointInput.Tangential.Tolerances.Parameters.KeySlope.NominalValue.Value);
                        }

                        modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = keyJointInput.Tangential.Tolerances.Parameters.ShaftKeywayWidth.MeanValue.Value;
                        modelData.HubKeywayModelData.HubKeywayWidth_hkwW = keyJointInput.Tangential.Tolerances.Parameters.HubKeywayWidth.MeanValue.Value;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    {
                        // Upper-limit mode uses the upper limits of the key width and both keyway
                        // widths; the slope follows the DIN 268 rule.
                        modelData.AssemblyModelData.KeyAssemblyWidth_kAW = keyJointInput.Tangential.Tolerances.Parameters.KeyWidth.UpperLimitValue.Value;
                        if (modelData.GeneralModelData.StandardForTangentialKey == StandardForTangentialKey.DIN268)
                        {
                            modelData.AssemblyModelData.KeySlope_KS = CommonCommands.GetSlope(keyJointInput.Tangential.Tolerances.Parameters.KeySlope.UpperLimitValue.Value);
                        }
                        else
                        {
                            modelData.AssemblyModelData.KeySlope_KS = CommonCommands.GetSlope(keyJointInput.Tangential.Tolerances.Parameters.KeySlope.NominalValue.Value);
                        }

                        modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = keyJointInput.Tangential.Tolerances.Parameters.ShaftKeywayWidth.UpperLimitValue.Value;
                        modelData.HubKeywayModelData.HubKeywayWidth_hkwW = keyJointInput.Tangential.Tolerances.Parameters.HubKeywayWidth.UpperLimitValue.Value;
                        break;
                    }
                default:
                    {
                        // When no tolerance mode matches, a Standard key takes its key width and
                        // both keyway widths from the single table key width. For example, a table
                        // width of 8 gives 8 for all three.
                        if (modelData.GeneralModelData.KeyCreationType == KeyCreationType.Standard)
                        {
                            modelData.AssemblyModelData.KeyAssemblyWidth_kAW = txtTableData.KeyWidthTableData;
                            // The fixed slope 100 matches the default in SetSlopeForTangentialKey,
                            // so the custom formulas below always divide by a non-zero slope on
                            // this path.
                            modelData.AssemblyModelData.KeySlope_KS = 100;
                            modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = txtTableData.KeyWidthTableData;
                            modelData.HubKeywayModelData.HubKeywayWidth_hkwW = txtTableData.KeyWidthTableData;
                        }
                        else
                        {
                            // A key that is not Standard gets zero widths here, because no table
                            // row exists to read from.
                            modelData.AssemblyModelData.KeyAssemblyWidth_kAW = 0;
                            modelData.AssemblyModelData.KeySlope_KS = 100;
                            modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = 0;
                            modelData.HubKeywayModelData.HubKeywayWidth_hkwW = 0;
                        }

                        break;
                    }
            }

            // This step runs after the switch in every mode. Under Standard creation the heights
            // therefore always come from the table, even when the widths came from tolerance
            // limits.
            if (modelData.GeneralModelData.KeyCreationType == KeyCreationType.Standard)
            {
                // The table key height goes to the model, while the next line writes the model's
                // TangentialKeyAssemblyHeight to the input's KeyHeight. The two can therefore hold
                // different values.
                modelData.AssemblyModelData.KeyHeight_kH = txtTableData.KeyHeightTableData;

                // TangentialKeyAssemblyHeight is read as it already stands in KeyModelData. This
                // method does not compute it.
                keyJointInput.Tangential.Key.KeyHeight = modelData.KeyModelData.TangentialKeyAssemblyHeight;

                // The table's t2 value feeds ShaftKeywayHeight_sht1, and t1 feeds
                // HubKeywayHeight_ht2.
                modelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 = txtTableData.ShaftKeywayHeightTableData_t2;
                // The table b2 width is written only to the input. The model shaft keyway width
                // keeps the value the switch chose.
                keyJointInput.Tangential.ShaftKeyway.ShaftKeywayWidth = txtTableData.ShaftKeywayWidthTableData_b2;

                modelData.HubKeywayModelData.HubKeywayHeight_ht2 = txtTableData.HubKeywayHeightTableData_t1;

                // The table key width goes to both the model key width and the input, so both show
                // the table size regardless of the tolerance mode.
                modelData.KeyModelData.KeyWidth_kW = txtTableData.KeyWidthTableData;
                keyJointInput.Tangential.Key.KeyWidth = txtTableData.KeyWidthTableData;
                // KeyEntityHeight on the input gets the table key height, which is the same value
                // stored in KeyHeight_kH above.
                keyJointInput.Tangential.Key.KeyEntityHeight = txtTableData.KeyHeightTableData;
            }
            else
            {
                // The offset is -2·L/S, using the KeyLength_kL already in the model, which this
                // method never sets. For example, L = 50 and S = 100 give -1. This line must run
                // before the next one, which reads the offset.
                modelData.KeyModelData.TangentialKeyOffset = modelData.AssemblyModelData.KeyLength_kL * -2 / modelData.AssemblyModelData.KeySlope_KS;
                // Substituting the offset gives H/2 + 2L/S² + L/(2S). For example, H = 20, L = 50
                // and S = 100 give 10 + 0.01 + 0.25 = 10.26.
                modelData.AssemblyModelData.KeyHeight_kH = modelData.KeyModelData.TangentialKeyAssemblyHeight / 2 - modelData.KeyModelData.TangentialKeyOffset / modelData.AssemblyModelData.KeySlope_KS + modelData.AssemblyModelData.KeyLength_kL / (2 * modelData.AssemblyModelData.KeySlope_KS);

                // The custom shaft keyway thickness becomes the model shaft keyway height, and the
                // custom assembly width becomes the hub keyway height.
                modelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 = (double)keyJointInput.Tangential.ShaftKeyway.CustomShaftKeywayThickness;
                modelData.HubKeywayModelData.HubKeywayHeight_ht2 = (double)keyJointInput.Tangential.Assembly.CustomWidth;

                // By Pythagoras, this is the half-chord of the shaft circle at depth t below its
                // surface: sqrt(R² − (R − t)²). For example, D = 40 and t = 5 give sqrt(400 − 225)
                // ≈ 13.23. If t is larger than D, the argument is negative and Math.Sqrt returns
                // NaN.
                keyJointInput.Tangential.ShaftKeyway.CustomShaftKeywayWidth = Math.Sqrt(Math.Pow((double)keyJointInput.Tangential.Assembly.ShaftDiameter / 2, 2)
                                                                              - Math.Pow((double)keyJointInput.Tangential.Assembly.ShaftDiameter / 2 - (double)keyJointInput.Tangential.ShaftKeyway.CustomShaftKeywayThickness, 2));
                // x2 is the distance from the shaft centre to the chord whose half-length is
                // CustomHeight. For example, R = 20 and CustomHeight = 12 give sqrt(400 − 144) =
                // 16. If CustomHeight is greater than R, the result is NaN.
                var x2 = Math.Sqrt(Math.Pow((double)keyJointInput.Tangential.Assembly.ShaftDiameter / 2, 2)
                                                        - Math.Pow((double)keyJointInput.Tangential.Assembly.CustomHeight, 2));
                // The hub keyway thickness is the depth of the circular segment cut off by that
                // chord, R − x2. Continuing the example, 20 − 16 = 4.
                keyJointInput.Tangential.HubKeyway.CustomHubKeywayThickness = (double)keyJointInput.Tangential.Assembly.ShaftDiameter / 2 - x2;
            }
        }

        /// <summary>
        /// Copies cylindrical key and keyway sizes from the tolerance parameters for the mode
        /// stored in the ParallelKey tolerances. The key diameter fills both the key width and the
        /// key height. The shared shaft/hub keyway diameter fills the width and height of both
        /// keyways. The key length follows the mode, but the shaft and hub keyway lengths always
        /// use the nominal value.
        /// </summary>
        private static void UpdateCylindricalKeyAssemblyWithTolerances(KeyTypeModelData modelData, TXTTableData txtTableData, KeyJointInput keyJointInput)
        {
            switch (keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances)
            {
                case GeometryCalculationWithTolerances.ByNominal:
                    {
                        modelData.AssemblyModelData.KeyAssemblyWidth_kAW = keyJointInput.Cylindrical.Tolerances.Parameters.KeyDiameter.NominalValue.Value;
                        modelData.AssemblyModelData.KeyHeight_kH = keyJointInput.Cylindrical.Tolerances.Parameters.KeyDiameter.NominalValue.Value;
                        modelData.AssemblyModelData.KeyLength_kL = keyJointInput.Cylindrical.Tolerances.Parameters.KeyLength.NominalValue.Value;
                        modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = keyJointInput.Cylindrical.Tolerances.Parameters.ShaftHubKeywayDiameter.NominalValue.Value;
                        modelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 = keyJointInput.Cylindrical.Tolerances.Parameters.ShaftHubKeywayDiameter.NominalValue.Value;
                        modelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = keyJointInput.Cylindrical.Tolerances.Parameters.ShaftKeywayLength.NominalValue.Value;
                        modelData.HubKeywayModelData.HubKeywayWidth_hkwW = keyJointInput.Cylindrical.Tolerances.Parameters.ShaftHubKeywayDiameter.NominalValue.Value;
                        modelData.HubKeywayModelData.HubKeywayHeight_ht2 = keyJointInput.Cylindrical.Tolerances.Parameters.ShaftHubKeywayDiameter.NominalValue.Value;
                        modelData.HubKeywayModelData.HubKeywayLength_hKL = keyJointInput.Cylindrical.Tolerances.Parameters.HubKeywayLength.NominalValue.Value;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    {
                        modelData.AssemblyModelData.KeyAssemblyWidth_kAW = keyJointInput.Cylindrical.Tolerances.Parameters.KeyDiameter.LowerLimitValue.Value;
                        modelData.AssemblyModelData.KeyHeight_kH = keyJointInput.Cylindrical.Tolerances.Parameters.KeyDiameter.LowerLimitValue.Value;
                        modelData.AssemblyModelData.KeyLength_kL = keyJointInput.Cylindrical.Tolerances.Parameters.KeyLength.LowerLimitValue.Value;
                        modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = keyJointInput.Cylindrical.Tolerances.Parameters.ShaftHubKeywayDiameter.LowerLimitValue.Value;
                        modelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 = keyJointInput.Cylindrical.Tolerances.Parameters.ShaftHubKeywayDiameter.LowerLimitValue.Value;
                        // The shaft keyway length stays nominal even in lower-limit mode, as it
                        // does in every other mode.
                        modelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = keyJointInput.Cylindrical.Tolerances.Parameters.ShaftKeywayLength.NominalValue.Value;
                        modelData.HubKeywayModelData.HubKeywayWidth_hkwW = keyJointInput.Cylindrical.Tolerances.Parameters.ShaftHubKeywayDiameter.LowerLimitValue.Value;
                        modelData.HubKeywayModelData.HubKeywayHeight_ht2 = keyJointInput.Cylindrical.Tolerances.Parameters.ShaftHubKeywayDiameter.LowerLimitValue.Value;
                        modelData.HubKeywayModelData.HubKeywayLength_hKL = keyJointInput.Cylindrical.Tolerances.Parameters.HubKeywayLength.NominalValue.Value;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    {
                        modelData.AssemblyModelData.KeyAssemblyWidth_kAW = keyJointInput.Cylindrical.Tolerances.Parameters.KeyDiameter.MeanValue.Value;
                        modelData.AssemblyModelData.KeyHeight_kH = keyJointInput.Cylindrical.Tolerances.Parameters.KeyDiameter.MeanValue.Value;
                        modelData.AssemblyModelData.KeyLength_kL = keyJointInput.Cylindrical.Tolerances.Parameters.KeyLength.MeanValue.Value;
                        modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = keyJointInput.Cylindrical.Tolerances.Parameters.ShaftHubKeywayDiameter.MeanValue.Value;
                        modelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 = keyJointInput.Cylindrical.Tolerances.Parameters.ShaftHubKeywayDiameter.MeanValue.Value;
                        modelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = keyJointInput.Cylindrical.Tolerances.Parameters.ShaftKeywayLength.NominalValue.Value;
                        modelData.HubKeywayModelData.HubKeywayWidth_hkwW = keyJointInput.Cylindrical.Tolerances.Parameters.ShaftHubKeywayDiameter.MeanValue.Value;
                        modelData.HubKeywayModelData.HubKeywayHeight_ht2 = keyJointInput.Cylindrical.Tolerances.Parameters.ShaftHubKeywayDiameter.MeanValue.Value;
                        modelData.HubKeywayModelData.HubKeywayLength_hKL = keyJointInput.Cylindrical.Tolerances.Parameters.HubKeywayLength.NominalValue.Value;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    {
                        modelData.AssemblyModelData.KeyAssemblyWidth_kAW = keyJointInput.Cylindrical.Tolerances.Parameters.KeyDiameter.UpperLimitValue.Value;
                        modelData.AssemblyModelData.KeyHeight_kH = keyJointInput.Cylindrical.Tolerances.Parameters.KeyDiameter.UpperLimitValue.Value;
                        // In upper-limit mode only the key length uses its upper limit. Both
                        // keyway lengths still use the nominal value.
                        modelData.AssemblyModelData.KeyLength_kL = keyJointInput.Cylindrical.Tolerances.Parameters.KeyLength.UpperLimitValue.Value;
                        modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = keyJointInput.Cylindrical.Tolerances.Parameters.ShaftHubKeywayDiameter.UpperLimitValue.Value;
                        modelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 = keyJointInput.Cylindrical.Tolerances.Parameters.ShaftHubKeywayDiameter.UpperLimitValue.Value;
                        modelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = keyJointInput.Cylindrical.Tolerances.Parameters.ShaftKeywayLength.NominalValue.Value;
                        modelData.HubKeywayModelData.HubKeywayWidth_hkwW = keyJointInput.Cylindrical.Tolerances.Parameters.ShaftHubKeywayDiameter.UpperLimitValue.Value;
                        modelData.HubKeywayModelData.HubKeywayHeight_ht2 = keyJointInput.Cylindrical.Tolerances.Parameters.ShaftHubKeywayDiameter.UpperLimitValue.Value;
                        modelData.HubKeywayModelData.HubKeywayLength_hKL = keyJointInput.Cylindrical.Tolerances.Parameters.HubKeywayLength.NominalValue.Value;
                        break;
                    }
                // When no mode matches, the key length and the keyway heights and lengths are not
                // written and keep their earlier values. Only the width and key height are set,
                // from the table for Standard keys or to zero otherwise.
                default:
                    {
                        if (modelData.GeneralModelData.KeyCreationType == KeyCreationType.Standard)
                        {
                            modelData.AssemblyModelData.KeyAssemblyWidth_kAW = txtTableData.KeyWidthTableData;
                            modelData.AssemblyModelData.KeyHeight_kH = txtTableData.KeyHeightTableData;
                            modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = txtTableData.KeyWidthTableData;
                            modelData.HubKeywayModelData.HubKeywayWidth_hkwW = txtTableData.KeyWidthTableData;
                        }
                        else
                        {
                            modelData.AssemblyModelData.KeyAssemblyWidth_kAW = 0;
                            modelData.AssemblyModelData.KeyHeight_kH = 0;
                            modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = 0;
                            modelData.HubKeywayModelData.HubKeywayWidth_hkwW = 0;
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Builds a new KeyAssembly from model data that the Update methods have already filled. It
        /// calls the assembly, key, shaft keyway and hub keyway steps in that order, each writing
        /// into the same assembly object.
        /// </summary>
        public KeyAssembly CalculationKeyAssembly(KeyTypeModelData keyTypeModelData)
        {
            var keyAssembly = new KeyAssembly(keyTypeModelData.GeneralModelData.KeyType, keyTypeModelData.AssemblyModelData.NumberOfKeyAssembliesInt, keyTypeModelData.GeneralModelData.IsKeyToBeCreated, keyTypeModelData.GeneralModelData.IsShaftKeywayToBeCreated,
                keyTypeModelData.GeneralModelData.IsHubKeywayToBeCreated, keyTypeModelData.GeneralModelData.KeyCreationType);

            // This step sets the type, creation type and creation flags again from
            // GeneralModelData after construction.
            AssemblyDataCalculation(keyTypeModelData, keyAssembly);

            KeyDataCalculation(keyTypeModelData, keyAssembly);
            ShaftKeywayDataCalculation(keyTypeModelData, keyAssembly);
            HubKeywayDataCalcualation(keyTypeModelData, keyAssembly);

            return keyAssembly;
        }

        /// <summary>
        /// Copies the key type, creation type and the three creation flags from GeneralModelData
        /// onto the assembly. It writes no geometry.
        /// </summary>
        public void AssemblyDataCalculation(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly)
        {
            keyAssembly.KeyType = keyTypeModelData.GeneralModelData.KeyType;
            keyAssembly.KeyCreationType = keyTypeModelData.GeneralModelData.KeyCreationType;
            keyAssembly.IsKeyToBeCreated = keyTypeModelData.GeneralModelData.IsKeyToBeCreated;
            keyAssembly.IsShaftKeywayToBeCreated = keyTypeModelData.GeneralModelData.IsShaftKeywayToBeCreated;
            keyAssembly.IsHubKeywayToBeCreated = keyTypeModelData.GeneralModelData.IsHubKeywayToBeCreated;

        }

        /// <summary>
        /// Keys are filled only when the model says a key is to be created. The loop runs
        /// numberOfKeys times and indexes Keys directly, so Keys must hold at least that many
        /// entries.
        /// </summary>
        public void KeyDataCalculation(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly)
        {
            if (keyTypeModelData.GeneralModelData.IsKeyToBeCreated)
            {
                for (int index = 0; index < keyAssembly.numberOfKeys; index++)
                {
                    // Every key gets the common and bore values first. A key type not listed in
                    // the switch below ends up with only that data.
                    CommonKeyDataCalculation(keyTypeModelData, keyAssembly, index);
                    BoresDataCalculation(keyTypeModelData, keyAssembly, index);

                    switch (keyTypeModelData.GeneralModelData.KeyType)
                    {
                        case KeyType.Parallel:
                            {
                                ParallelKeyDataCalculation(keyTypeModelData, keyAssembly, index);
                                break;
                            }
                        case KeyType.Woodruff:
                            {
                                WoodruffKeyDataCalculation(keyTypeModelData, keyAssembly, index);
                                break;
                            }
                        case KeyType.Taper:
                            {
                                TaperKeyDataCalculation(keyTypeModelData, keyAssembly, index);
                                break;
                            }
                        case KeyType.Tangential:
                            {
                                // Only the tangential step also receives the creation type, taken
                                // from the assembly rather than from the model.
                                TangentialKeyDataCalculation(keyTypeModelData, keyAssembly, index, keyAssembly.KeyCreationType);
                                break;
                            }
                        case KeyType.Cylindrical:
                            {
                                CylindricalKeyDataCalculation(keyTypeModelData, keyAssembly, index);
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the same model values into the key at the given index, so every key in an
        /// assembly is given identical shared data. The tangential height and offset are copied for
        /// every key type, not only tangential keys.
        /// </summary>
        private void CommonKeyDataCalculation(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
        {
            keyAssembly.Keys[index].KeyType = keyTypeModelData.GeneralModelData.KeyType;
            keyAssembly.Keys[index].KeyFormType = keyTypeModelData.KeyModelData.KeyFormType;
            // The height, width, length and slope come from AssemblyModelData, so they reflect the
            // tolerance mode chosen by the Update methods.
            keyAssembly.Keys[index].KeyHeight_kH = keyTypeModelData.AssemblyModelData.KeyHeight_kH;
            keyAssembly.Keys[index].KeyAssemblyWidth_kAW = keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW;
            keyAssembly.Keys[index].KeyNominalWidth_kNW = keyTypeModelData.KeyModelData.KeyNominalWidth_kNW;
            keyAssembly.Keys[index].KeyLength_kL = keyTypeModelData.AssemblyModelData.KeyLength_kL;
            keyAssembly.Keys[index].KeyEdgeType = keyTypeModelData.KeyModelData.KeyEdgeType;
            keyAssembly.Keys[index].KeyFacetValue = keyTypeModelData.KeyModelData.EdgeRemovalValue_eRV;
            keyAssembly.Keys[index].KeyOppositeFacetValue = keyTypeModelData.KeyModelData.EdgeRemovalValue2_eRV;
            keyAssembly.Keys[index].KeyPlanarOffset_kPO = keyTypeModelData.KeyModelData.KeyPlanarOffset;
            keyAssembly.Keys[index].KeyFootFacetHeight_kFFH = keyTypeModelData.KeyModelData.KeyFootFacetHeight;
            keyAssembly.Keys[index].KeyWhitneyOffset_kWO = keyTypeModelData.KeyModelData.KeyWhitneyOffsetHeight;
            keyAssembly.Keys[index].KeyHeadHeight_kHH = keyTypeModelData.KeyModelData.KeyHeadHeight;
            keyAssembly.Keys[index].IsJackingScrewUsed = keyTypeModelData.KeyModelData.IsJackingScrewUsed;
            keyAssembly.Keys[index].KeySlope_kS = keyTypeModelData.AssemblyModelData.KeySlope_KS;
            keyAssembly.Keys[index].FootRadius = keyTypeModelData.KeyModelData.FootRadius;
            keyAssembly.Keys[index].Elevation = keyTypeModelData.KeyModelData.FootElevation;
            keyAssembly.Keys[index].KeyHeadFacetAngle = keyTypeModelData.KeyModelData.KeyHeadFacetAngle;
            keyAssembly.Keys[index].KeyCreationType = keyTypeModelData.GeneralModelData.KeyCreationType;

            keyAssembly.Keys[index].TangentialKeyAssemblyHeight = keyTypeModelData.KeyModelData.TangentialKeyAssemblyHeight;
            keyAssembly.Keys[index].TangentialKeyXOffset = keyTypeModelData.KeyModelData.TangentialKeyOffset;

            keyAssembly.Keys[index].HubConstructionOuterDiameter = keyTypeModelData.HubKeywayModelData.HubOuterDiameter;

            // The reversed flag comes from the parallel-key assembly setting for every key type.
            keyAssembly.Keys[index].IsKeyReversed = keyTypeModelData.AssemblyModelData.IsParallelKeyAssemblyReversed;
        }

        /// <summary>
        /// Copies bore diameters, heights, thread length and the three bore X positions from
        /// KeyModelData into the key at the given index. The values are the same for every index.
        /// </summary>
        private void BoresDataCalculation(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
        {
            keyAssembly.Keys[index].KeyBoreMainDiameter_kBMD = keyTypeModelData.KeyModelData.KeyBoreMainDiameter_kBMD;
            keyAssembly.Keys[index].KeyBoreBoltHeadDiameter_kBBHD = keyTypeModelData.KeyModelData.KeyBoreBoltHeadDiameter_kBBHD;
            keyAssembly.Keys[index].KeyBoreBoltHeadHeight_kBBHH = keyTypeModelData.KeyModelData.KeyBoreBoltHeadHeight_kBBHH;
            keyAssembly.Keys[index].KeyThreadedBoreDiameter_kTBD = keyTypeModelData.KeyModelData.KeyThreadedBoreDiameter_kTBD;
            keyAssembly.Keys[index].KeyBlindBoreDiameter_kBBD = keyTypeModelData.KeyModelData.KeyBlindBoreDiameter_kBBD;
            keyAssembly.Keys[index].KeyBlindBoreHeight_kBBH = keyTypeModelData.KeyModelData.KeyBlindBoreHeight_kBBH;
            keyAssembly.Keys[index].KeyThreadedBoreThreadLength_kTBTL = keyTypeModelData.KeyModelData.KeyThreadedBoreThreadLength_kTBTL;
            // The model's kB1XP-style X positions are stored in the key's kB1P-style properties.
            // Only the names differ; the values are copied unchanged.
            keyAssembly.Keys[index].KeyBoreOneXPosition_kB1P = keyTypeModelData.KeyModelData.KeyBoreOneXPosition_kB1XP;
            keyAssembly.Keys[index].KeyBoreTwoXPosition_kB2P = keyTypeModelData.KeyModelData.KeyBoreTwoXPosition_kB2XP;
            keyAssembly.Keys[index].KeyBoreThreeXPosition_kB3P = keyTypeModelData.KeyModelData.KeyBoreThreeXPosition_kB3XP;
        }
    }
}
