/*
 * Fills the key, shaft keyway, hub keyway and assembly parts of a KeyTypeModelData with sizes for
 * either a Woodruff key joint or a taper key joint, overwriting what those fields held. Both
 * methods use one mode, read from keyJointInput.ParallelKey.Tolerances, to choose the nominal
 * value, lower limit, mean or upper limit of each toleranced parameter. Any other mode value falls
 * back to TXTTableData widths and heights, or to zeros. The taper method then derives the shaft
 * keyway depth for two standards, and from the sizes just written computes the entering keyway
 * height and the key offset, so its switch must run before those closing lines. Fields that a
 * branch does not write keep their earlier values.
 */
using System;
using System.Threading.Tasks;

namespace TFlex.Gears.Plugin.Key
{
    internal partial class KeyModelDataCalculation
    {
        /// <summary>
        /// Copies Woodruff sizes into modelData, and several targets share one source.
        /// KeyAssemblyWidth_kAW, KeyWidth_kW and KeyDiameter_kD all take the KeyDiameter parameter,
        /// and KeyLength_kL takes KeyWidth. On the shaft side, ShaftKeywayWidth_shKW takes
        /// ShaftKeywayDiameter and ShaftKeywayLength_shKL takes ShaftKeywayWidth. txtTableData is
        /// read only in the default branch.
        /// </summary>
        private static void UpdateWoodruffKeyAssemblyWithTolerances(KeyTypeModelData modelData, TXTTableData txtTableData, TFlex.Gears.Plugin.KeyJoints.KeyJointInput keyJointInput)
        {
            // The mode comes from the ParallelKey tolerance settings, not from the Woodruff ones,
            // so changing the mode there also changes how this Woodruff geometry is built. The
            // four named cases write the same ten fields and differ only in which value of each
            // parameter they read.
            switch (keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances)
            {
                case GeometryCalculationWithTolerances.ByNominal:
                    // kAW, kW and, below, kD get the same KeyDiameter value, so the assembly
                    // width, key body width and key diameter stay equal in every toleranced mode.
                    modelData.AssemblyModelData.KeyAssemblyWidth_kAW = keyJointInput.Woodruff.Tolerances.Parameters.KeyDiameter.NominalValue.Value;
                    modelData.KeyModelData.KeyWidth_kW = keyJointInput.Woodruff.Tolerances.Parameters.KeyDiameter.NominalValue.Value;
                    modelData.AssemblyModelData.KeyHeight_kH = keyJointInput.Woodruff.Tolerances.Parameters.KeyHeight.NominalValue.Value;
                    modelData.AssemblyModelData.KeyLength_kL = keyJointInput.Woodruff.Tolerances.Parameters.KeyWidth.NominalValue.Value;
                    modelData.AssemblyModelData.KeyDiameter_kD = keyJointInput.Woodruff.Tolerances.Parameters.KeyDiameter.NominalValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = keyJointInput.Woodruff.Tolerances.Parameters.ShaftKeywayDiameter.NominalValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 = keyJointInput.Woodruff.Tolerances.Parameters.ShaftKeywayHeight.NominalValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = keyJointInput.Woodruff.Tolerances.Parameters.ShaftKeywayWidth.NominalValue.Value;
                    modelData.HubKeywayModelData.HubKeywayWidth_hkwW = keyJointInput.Woodruff.Tolerances.Parameters.HubKeywayWidth.NominalValue.Value;
                    modelData.HubKeywayModelData.HubKeywayHeight_ht2 = keyJointInput.Woodruff.Tolerances.Parameters.HubKeywayHeight.NominalValue.Value;
                    break;
                // Each field takes the LowerLimitValue of its parameter. For example, with
                // KeyHeight limits of 7.4 and 7.5, KeyHeight_kH becomes 7.4 here and 7.5 in the
                // upper limit case.
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    modelData.AssemblyModelData.KeyAssemblyWidth_kAW = keyJointInput.Woodruff.Tolerances.Parameters.KeyDiameter.LowerLimitValue.Value;
                    modelData.KeyModelData.KeyWidth_kW = keyJointInput.Woodruff.Tolerances.Parameters.KeyDiameter.LowerLimitValue.Value;
                    modelData.AssemblyModelData.KeyHeight_kH = keyJointInput.Woodruff.Tolerances.Parameters.KeyHeight.LowerLimitValue.Value;
                    modelData.AssemblyModelData.KeyLength_kL = keyJointInput.Woodruff.Tolerances.Parameters.KeyWidth.LowerLimitValue.Value;
                    modelData.AssemblyModelData.KeyDiameter_kD = keyJointInput.Woodruff.Tolerances.Parameters.KeyDiameter.LowerLimitValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = keyJointInput.Woodruff.Tolerances.Parameters.ShaftKeywayDiameter.LowerLimitValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 = keyJointInput.Woodruff.Tolerances.Parameters.ShaftKeywayHeight.LowerLimitValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = keyJointInput.Woodruff.Tolerances.Parameters.ShaftKeywayWidth.LowerLimitValue.Value;
                    modelData.HubKeywayModelData.HubKeywayWidth_hkwW = keyJointInput.Woodruff.Tolerances.Parameters.HubKeywayWidth.LowerLimitValue.Value;
                    modelData.HubKeywayModelData.HubKeywayHeight_ht2 = keyJointInput.Woodruff.Tolerances.Parameters.HubKeywayHeight.LowerLimitValue.Value;
                    break;
                // The mean case reads MeanValue for all ten fields. No parameter falls back to its
                // nominal value here, unlike the taper method.
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    modelData.AssemblyModelData.KeyAssemblyWidth_kAW = keyJointInput.Woodruff.Tolerances.Parameters.KeyDiameter.MeanValue.Value;
                    modelData.KeyModelData.KeyWidth_kW = keyJointInput.Woodruff.Tolerances.Parameters.KeyDiameter.MeanValue.Value;
                    modelData.AssemblyModelData.KeyHeight_kH = keyJointInput.Woodruff.Tolerances.Parameters.KeyHeight.MeanValue.Value;
                    modelData.AssemblyModelData.KeyLength_kL = keyJointInput.Woodruff.Tolerances.Parameters.KeyWidth.MeanValue.Value;
                    modelData.AssemblyModelData.KeyDiameter_kD = keyJointInput.Woodruff.Tolerances.Parameters.KeyDiameter.MeanValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = keyJointInput.Woodruff.Tolerances.Parameters.ShaftKeywayDiameter.MeanValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 = keyJointInput.Woodruff.Tolerances.Parameters.ShaftKeywayHeight.MeanValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = keyJointInput.Woodruff.Tolerances.Parameters.ShaftKeywayWidth.MeanValue.Value;
                    modelData.HubKeywayModelData.HubKeywayWidth_hkwW = keyJointInput.Woodruff.Tolerances.Parameters.HubKeywayWidth.MeanValue.Value;
                    modelData.HubKeywayModelData.HubKeywayHeight_ht2 = keyJointInput.Woodruff.Tolerances.Parameters.HubKeywayHeight.MeanValue.Value;
                    break;
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    modelData.AssemblyModelData.KeyAssemblyWidth_kAW = keyJointInput.Woodruff.Tolerances.Parameters.KeyDiameter.UpperLimitValue.Value;
                    modelData.KeyModelData.KeyWidth_kW = keyJointInput.Woodruff.Tolerances.Parameters.KeyDiameter.UpperLimitValue.Value;
                    modelData.AssemblyModelData.KeyHeight_kH = keyJointInput.Woodruff.Tolerances.Parameters.KeyHeight.UpperLimitValue.Value;
                    modelData.AssemblyModelData.KeyLength_kL = keyJointInput.Woodruff.Tolerances.Parameters.KeyWidth.UpperLimitValue.Value;
                    modelData.AssemblyModelData.KeyDiameter_kD = keyJointInput.Woodruff.Tolerances.Parameters.KeyDiameter.UpperLimitValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = keyJointInput.Woodruff.Tolerances.Parameters.ShaftKeywayDiameter.UpperLimitValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 = keyJointInput.Woodruff.Tolerances.Parameters.ShaftKeywayHeight.UpperLimitValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = keyJointInput.Woodruff.Tolerances.Parameters.ShaftKeywayWidth.UpperLimitValue.Value;
                    modelData.HubKeywayModelData.HubKeywayWidth_hkwW = keyJointInput.Woodruff.Tolerances.Parameters.HubKeywayWidth.UpperLimitValue.Value;
                    modelData.HubKeywayModelData.HubKeywayHeight_ht2 = keyJointInput.Woodruff.Tolerances.Parameters.HubKeywayHeight.UpperLimitValue.Value;
                    break;
                // Any other mode value lands here, and only the four width and height fields are
                // written. KeyWidth_kW, KeyLength_kL, KeyDiameter_kD, the shaft keyway height and
                // length, and the hub keyway height keep what they held before the call.
                default:
                    // Without table data, the four fields are zeroed rather than left with earlier
                    // values.
                    if (txtTableData == null)
                    {
                        modelData.AssemblyModelData.KeyAssemblyWidth_kAW = 0;
                        modelData.AssemblyModelData.KeyHeight_kH = 0;
                        modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = 0;
                        modelData.HubKeywayModelData.HubKeywayWidth_hkwW = 0;
                    }
                    else
                    {
                        // One table width feeds the key, shaft keyway and hub keyway widths, so
                        // all three come out equal in this branch.
                        modelData.AssemblyModelData.KeyAssemblyWidth_kAW = txtTableData.KeyWidthTableData;
                        modelData.AssemblyModelData.KeyHeight_kH = txtTableData.KeyHeightTableData;
                        modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = txtTableData.KeyWidthTableData;
                        modelData.HubKeywayModelData.HubKeywayWidth_hkwW = txtTableData.KeyWidthTableData;
                    }
                    break;

            }
        }

        /// <summary>
        /// Copies taper key sizes into modelData, then derives the keyway depth, entering height
        /// and offset. Unlike the Woodruff method, some parameters here take toleranced values only
        /// under certain standards or tool types and use their nominal values otherwise.
        /// </summary>
        private static void UpdateTaperKeyAssemblyWithTolerances(KeyTypeModelData modelData, TXTTableData txtTableData, TFlex.Gears.Plugin.KeyJoints.KeyJointInput keyJointInput)
        {
            // The nominal width, height and length are written before the switch, so they hold
            // nominal values whatever mode is chosen, including the default branch.
            modelData.KeyModelData.KeyNominalWidth_kNW = keyJointInput.Taper.Tolerances.Parameters.KeyWidth.NominalValue.Value;
            modelData.AssemblyModelData.KeyNominalHeight_kNH = keyJointInput.Taper.Tolerances.Parameters.KeyHeight.NominalValue.Value;
            modelData.AssemblyModelData.KeyNominalLength_kNL = keyJointInput.Taper.Tolerances.Parameters.KeyLength.NominalValue.Value;
            // SHD and HD stay 0 unless one of the four toleranced cases sets them. In the default
            // branch their difference is 0 and adds nothing to the entering keyway height at the
            // end.
            double SHD = 0;
            double HD = 0;
            // Uses the same ParallelKey mode as the Woodruff method. Slope parameters pass through
            // CommonCommands.GetSlope before being stored, whereas the default branch stores a raw
            // 100.
            switch (keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances)
            {
                case GeometryCalculationWithTolerances.ByNominal:
                    modelData.AssemblyModelData.KeyAssemblyWidth_kAW = keyJointInput.Taper.Tolerances.Parameters.KeyWidth.NominalValue.Value;
                    modelData.AssemblyModelData.KeyHeight_kH = keyJointInput.Taper.Tolerances.Parameters.KeyHeight.NominalValue.Value;
                    modelData.AssemblyModelData.KeyLength_kL = keyJointInput.Taper.Tolerances.Parameters.KeyLength.NominalValue.Value;
                    // In nominal mode every parameter takes its nominal value, including the
                    // slopes and the shaft keyway length, regardless of standard or tool type.
                    modelData.AssemblyModelData.KeySlope_KS = CommonCommands.GetSlope(keyJointInput.Taper.Tolerances.Parameters.KeySlope.NominalValue.Value);
                    modelData.KeyModelData.FootRadius = keyJointInput.Taper.Tolerances.Parameters.KeyBottomRadius.NominalValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = keyJointInput.Taper.Tolerances.Parameters.ShaftKeywayWidth.NominalValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 = keyJointInput.Taper.Tolerances.Parameters.ShaftKeywayHeight.NominalValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = keyJointInput.Taper.Tolerances.Parameters.ShaftKeywayLength.NominalValue.Value;
                    modelData.HubKeywayModelData.HubKeywayWidth_hkwW = keyJointInput.Taper.Tolerances.Parameters.HubKeywayWidth.NominalValue.Value;
                    modelData.HubKeywayModelData.HubKeywayHeight_ht2 = keyJointInput.Taper.Tolerances.Parameters.HubKeywayHeight.NominalValue.Value;
                    modelData.HubKeywayModelData.HubKeywaySlope_hkwS = CommonCommands.GetSlope(keyJointInput.Taper.Tolerances.Parameters.HubKeywaySlope.NominalValue.Value);
                    SHD = keyJointInput.Taper.Tolerances.Parameters.ShaftDiameter.NominalValue.Value;
                    HD = keyJointInput.Taper.Tolerances.Parameters.HubDiameter.NominalValue.Value;
                    break;
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    modelData.AssemblyModelData.KeyAssemblyWidth_kAW = keyJointInput.Taper.Tolerances.Parameters.KeyWidth.LowerLimitValue.Value;
                    modelData.AssemblyModelData.KeyHeight_kH = keyJointInput.Taper.Tolerances.Parameters.KeyHeight.LowerLimitValue.Value;
                    modelData.AssemblyModelData.KeyLength_kL = keyJointInput.Taper.Tolerances.Parameters.KeyLength.LowerLimitValue.Value;
                    // Toleranced slope values are used only for DIN6886 and GOSTR50536. Under any
                    // other taper standard the key slope stays nominal even in limit modes. The
                    // same test is repeated for the hub keyway slope and in the mean and upper
                    // cases.
                    if (modelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.DIN6886 || modelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.GOSTR50536)
                    {
                        modelData.AssemblyModelData.KeySlope_KS = CommonCommands.GetSlope(keyJointInput.Taper.Tolerances.Parameters.KeySlope.LowerLimitValue.Value);
                    }
                    else
                    {
                        modelData.AssemblyModelData.KeySlope_KS = CommonCommands.GetSlope(keyJointInput.Taper.Tolerances.Parameters.KeySlope.NominalValue.Value);
                    }
                    modelData.KeyModelData.FootRadius = keyJointInput.Taper.Tolerances.Parameters.KeyBottomRadius.LowerLimitValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = keyJointInput.Taper.Tolerances.Parameters.ShaftKeywayWidth.LowerLimitValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 = keyJointInput.Taper.Tolerances.Parameters.ShaftKeywayHeight.LowerLimitValue.Value;
                    // The shaft keyway length takes the lower limit only for the two
                    // cutter-with-wayout tool types, and other tool types keep the nominal length.
                    // The mean and upper cases repeat this test.
                    if (modelData.ShaftKeywayModelData.KeywayToolType == KeywayToolType.FaceCutterWithWayout || modelData.ShaftKeywayModelData.KeywayToolType == KeywayToolType.EndmillCutterWithWayout)
                    {
                        modelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = keyJointInput.Taper.Tolerances.Parameters.ShaftKeywayLength.LowerLimitValue.Value;
                    }
                    else
                    {
                        modelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = keyJointInput.Taper.Tolerances.Parameters.ShaftKeywayLength.NominalValue.Value;
                    }
                    modelData.HubKeywayModelData.HubKeywayWidth_hkwW = keyJointInput.Taper.Tolerances.Parameters.HubKeywayWidth.LowerLimitValue.Value;
                    modelData.HubKeywayModelData.HubKeywayHeight_ht2 = keyJointInput.Taper.Tolerances.Parameters.HubKeywayHeight.LowerLimitValue.Value;
                    // The hub keyway slope follows the same standard test as the key slope, so
                    // both slopes take the same kind of value in any one call.
                    if (modelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.DIN6886 || modelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.GOSTR50536)
                    {
                        modelData.HubKeywayModelData.HubKeywaySlope_hkwS = CommonCommands.GetSlope(keyJointInput.Taper.Tolerances.Parameters.HubKeywaySlope.LowerLimitValue.Value);
                    }
                    else
                    {
                        modelData.HubKeywayModelData.HubKeywaySlope_hkwS = CommonCommands.GetSlope(keyJointInput.Taper.Tolerances.Parameters.HubKeywaySlope.NominalValue.Value);
                    }
                    // SHD and HD also follow the selected mode. Only their difference is used, in
                    // the entering keyway height.
                    SHD = keyJointInput.Taper.Tolerances.Parameters.ShaftDiameter.LowerLimitValue.Value;
                    HD = keyJointInput.Taper.Tolerances.Parameters.HubDiameter.LowerLimitValue.Value;
                    break;
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    modelData.AssemblyModelData.KeyAssemblyWidth_kAW = keyJointInput.Taper.Tolerances.Parameters.KeyWidth.MeanValue.Value;
                    modelData.AssemblyModelData.KeyHeight_kH = keyJointInput.Taper.Tolerances.Parameters.KeyHeight.MeanValue.Value;
                    modelData.AssemblyModelData.KeyLength_kL = keyJointInput.Taper.Tolerances.Parameters.KeyLength.MeanValue.Value;
                    if (modelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.DIN6886 || modelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.GOSTR50536)
                    {
                        modelData.AssemblyModelData.KeySlope_KS = CommonCommands.GetSlope(keyJointInput.Taper.Tolerances.Parameters.KeySlope.MeanValue.Value);
                    }
                    else
                    {
                        modelData.AssemblyModelData.KeySlope_KS = CommonCommands.GetSlope(keyJointInput.Taper.Tolerances.Parameters.KeySlope.NominalValue.Value);
                    }
                    modelData.KeyModelData.FootRadius = keyJointInput.Taper.Tolerances.Parameters.KeyBottomRadius.MeanValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = keyJointInput.Taper.Tolerances.Parameters.ShaftKeywayWidth.MeanValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 = keyJointInput.Taper.Tolerances.Parameters.ShaftKeywayHeight.MeanValue.Value;
                    if (modelData.ShaftKeywayModelData.KeywayToolType == KeywayToolType.FaceCutterWithWayout || modelData.ShaftKeywayModelData.KeywayToolType == KeywayToolType.EndmillCutterWithWayout)
                    {
                        modelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = keyJointInput.Taper.Tolerances.Parameters.ShaftKeywayLength.MeanValue.Value;
                    }
                    else
                    {
                        modelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = keyJointInput.Taper.Tolerances.Parameters.ShaftKeywayLength.NominalValue.Value;
                    }
                    modelData.HubKeywayModelData.HubKeywayWidth_hkwW = keyJointInput.Taper.Tolerances.Parameters.HubKeywayWidth.MeanValue.Value;
                    modelData.HubKeywayModelData.HubKeywayHeight_ht2 = keyJointInput.Taper.Tolerances.Parameters.HubKeywayHeight.MeanValue.Value;
                    if (modelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.DIN6886 || modelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.GOSTR50536)
                    {
                        modelData.HubKeywayModelData.HubKeywaySlope_hkwS = CommonCommands.GetSlope(keyJointInput.Taper.Tolerances.Parameters.HubKeywaySlope.MeanValue.Value);
                    }
                    else
                    {
                        modelData.HubKeywayModelData.HubKeywaySlope_hkwS = CommonCommands.GetSlope(keyJointInput.Taper.Tolerances.Parameters.HubKeywaySlope.NominalValue.Value);
                    }
                    SHD = keyJointInput.Taper.Tolerances.Parameters.ShaftDiameter.MeanValue.Value;
                    HD = keyJointInput.Taper.Tolerances.Parameters.HubDiameter.MeanValue.Value;
                    break;
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    modelData.AssemblyModelData.KeyAssemblyWidth_kAW = keyJointInput.Taper.Tolerances.Parameters.KeyWidth.UpperLimitValue.Value;
                    modelData.AssemblyModelData.KeyHeight_kH = keyJointInput.Taper.Tolerances.Parameters.KeyHeight.UpperLimitValue.Value;
                    modelData.AssemblyModelData.KeyLength_kL = keyJointInput.Taper.Tolerances.Parameters.KeyLength.UpperLimitValue.Value;
                    if (modelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.DIN6886 || modelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.GOSTR50536)
                    {
                        modelData.AssemblyModelData.KeySlope_KS = CommonCommands.GetSlope(keyJointInput.Taper.Tolerances.Parameters.KeySlope.UpperLimitValue.Value);
                    }
                    else
                    {
                        modelData.AssemblyModelData.KeySlope_KS = CommonCommands.GetSlope(keyJointInput.Taper.Tolerances.Parameters.KeySlope.NominalValue.Value);
                    }
                    modelData.KeyModelData.FootRadius = keyJointInput.Taper.Tolerances.Parameters.KeyBottomRadius.UpperLimitValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = keyJointInput.Taper.Tolerances.Parameters.ShaftKeywayWidth.UpperLimitValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 = keyJointInput.Taper.Tolerances.Parameters.ShaftKeywayHeight.UpperLimitValue.Value;
                    if (modelData.ShaftKeywayModelData.KeywayToolType == KeywayToolType.FaceCutterWithWayout || modelData.ShaftKeywayModelData.KeywayToolType == KeywayToolType.EndmillCutterWithWayout)
                    {
                        modelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = keyJointInput.Taper.Tolerances.Parameters.ShaftKeywayLength.UpperLimitValue.Value;
                    }
                    else
                    {
                        modelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = keyJointInput.Taper.Tolerances.Parameters.ShaftKeywayLength.NominalValue.Value;
                    }
                    modelData.HubKeywayModelData.HubKeywayWidth_hkwW = keyJointInput.Taper.Tolerances.Parameters.HubKeywayWidth.UpperLimitValue.Value;
                    modelData.HubKeywayModelData.HubKeywayHeight_ht2 = keyJointInput.Taper.Tolerances.Parameters.HubKeywayHeight.UpperLimitValue.Value;
                    if (modelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.DIN6886 || modelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.GOSTR50536)
                    {
                        modelData.HubKeywayModelData.HubKeywaySlope_hkwS = CommonCommands.GetSlope(keyJointInput.Taper.Tolerances.Parameters.HubKeywaySlope.UpperLimitValue.Value);
                    }
                    else
                    {
                        modelData.HubKeywayModelData.HubKeywaySlope_hkwS = CommonCommands.GetSlope(keyJointInput.Taper.Tolerances.Parameters.HubKeywaySlope.NominalValue.Value);
                    }
                    SHD = keyJointInput.Taper.Tolerances.Parameters.ShaftDiameter.UpperLimitValue.Value;
                    HD = keyJointInput.Taper.Tolerances.Parameters.HubDiameter.UpperLimitValue.Value;
                    break;
                // Mode values outside the four named cases land here. FootRadius, KeyLength_kL,
                // the shaft keyway height and length, and the hub keyway height are not written,
                // so the depth and offset calculations after the switch use their earlier values.
                default:
                    // Table data is read only when the key creation type is Standard, and
                    // txtTableData is used here without a null check.
                    if (modelData.GeneralModelData.KeyCreationType == KeyCreationType.Standard)
                    {
                        modelData.AssemblyModelData.KeyAssemblyWidth_kAW = txtTableData.KeyWidthTableData;
                        modelData.AssemblyModelData.KeyHeight_kH = txtTableData.KeyHeightTableData;
                        // The slopes are set to 100 directly rather than through
                        // CommonCommands.GetSlope, and both sub-branches use the same 100.
                        modelData.AssemblyModelData.KeySlope_KS = 100;
                        modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = txtTableData.KeyWidthTableData;
                        modelData.HubKeywayModelData.HubKeywayWidth_hkwW = txtTableData.KeyWidthTableData;
                        modelData.HubKeywayModelData.HubKeywaySlope_hkwS = 100;
                    }
                    else
                    {
                        // Non-standard creation types zero the widths and the key height, but
                        // still set both slopes to 100.
                        modelData.AssemblyModelData.KeyAssemblyWidth_kAW = 0;
                        modelData.AssemblyModelData.KeyHeight_kH = 0;
                        modelData.AssemblyModelData.KeySlope_KS = 100;
                        modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = 0;
                        modelData.HubKeywayModelData.HubKeywayWidth_hkwW = 0;
                        modelData.HubKeywayModelData.HubKeywaySlope_hkwS = 100;
                    }
                    break;
            }

            // For DIN6889 and DIN6881 only, the shaft keyway height is recomputed from geometry,
            // replacing the value the switch wrote. It reads AssemblyModelData.ShaftDiameter_shD,
            // which this method never sets, rather than the local SHD, so that field must already
            // be filled when the method is called.
            if (modelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.DIN6889 || modelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.DIN6881)
            {
                // When the foot radius reaches half the shaft diameter, the depth is set to 0 and
                // the square roots below are skipped.
                if (modelData.KeyModelData.FootRadius >= modelData.AssemblyModelData.ShaftDiameter_shD / 2)
                {
                    modelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 = 0;
                }
                else
                {
                    // With R = shD/2, b = kAW/2 and r = FootRadius, the result is (R - sqrt(R*R -
                    // b*b)) - (r - sqrt(r*r - b*b)), the depth of a chord of width kAW on the
                    // shaft circle minus its depth on the foot radius arc. Example: shD 40, kAW
                    // 12, r 15 gives R 20, b 6, 20 - sqrt(364) ≈ 0.921 and 15 - sqrt(189) ≈ 1.252,
                    // so sht1 ≈ -0.331. If b exceeds R or r, Math.Sqrt gets a negative argument
                    // and returns NaN, which then carries into the two fields below.
                    modelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 = (modelData.AssemblyModelData.ShaftDiameter_shD / 2) - Math.Sqrt(Math.Pow(modelData.AssemblyModelData.ShaftDiameter_shD / 2, 2) - Math.Pow(modelData.AssemblyModelData.KeyAssemblyWidth_kAW / 2, 2)) - (modelData.KeyModelData.FootRadius - Math.Sqrt(Math.Pow(modelData.KeyModelData.FootRadius, 2) - Math.Pow(modelData.AssemblyModelData.KeyAssemblyWidth_kAW / 2, 2)));

                }
            }
            // Adds the shaft and hub keyway heights to the hub-minus-shaft diameter difference.
            // Example: sht1 5, ht2 3.3, HD 50.2 and SHD 50 give 5 + 3.3 + 0.2 = 8.5.
            modelData.AssemblyModelData.EnteringKeywayHeight_ekwH = modelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 + modelData.HubKeywayModelData.HubKeywayHeight_ht2 + (HD - SHD);
            // Multiplies the slope from the switch by how far the key height exceeds the entering
            // keyway height. Example: KS 100, kH 9 and ekwH 8.5 give 100 * 0.5 = 50. If kH equals
            // ekwH the offset is 0, and if kH is smaller the offset is negative.
            modelData.AssemblyModelData.AdditionalTaperKeyOffsetToFitKeyway_aTkOFk = modelData.AssemblyModelData.KeySlope_KS * (modelData.AssemblyModelData.KeyHeight_kH - modelData.AssemblyModelData.EnteringKeywayHeight_ekwH);
        }
    }
}
