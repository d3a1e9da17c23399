/*
 * Fills the hub keyway records of a KeyAssembly from a KeyTypeModelData, and loads standard table
 * dimensions into the model data. Three instance methods cover taper, tangential and cylindrical
 * hub keyways. Each writes sizes, translations along X, Y and Z, and rotation angles into
 * keyAssembly.HubKeyways, using the hub keyway, shaft keyway and assembly sub-objects as inputs.
 * The static method picks a standard table by key type and standard. It looks up a row either by
 * shaft diameter, when the gauge is chosen automatically for a Standard key, or by the ordinal
 * number of a chosen gauge. It then hands the row to UpdateKeyTypeModelData, which mutates
 * modelData in place. GetErrorMessages exposes the error container of the instance's own
 * keyTypeModelData field.
 */
using System;
using System.Linq;
using System.Windows;
using TFlex.Gears.Plugin.KeyJoints;
using static System.Math;

namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Расчет размеров модели шпоночного соединения.
    /// </summary>
    internal partial class KeyModelDataCalculation
    {
        /// <summary>
        /// Fills HubKeyways[index] for a taper key: it copies the standard, width, reversal flag
        /// and slope, then chooses height and offsets by standard. It finishes with the rotations.
        /// The index selects both the array element and the angular step for that key assembly.
        /// </summary>
        private void HubTaperKeywayDataCalculation(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
        {
            // Pushes the keyway back along its slope by half the insurance length. For a length of
            // 1 and a slope of 0.01 this gives 1 / 0.02 = 50. Every operand becomes double, so a
            // zero slope gives an infinite or NaN offset rather than an exception, and that value
            // flows into the Z transition and side-face offset below.
            var insuranceOffset = KeysCommonConstants.InsuranceKeywayLength / (2.0 * keyTypeModelData.HubKeywayModelData.HubKeywaySlope_hkwS);

            // Параметры конической шпоночной канавки втулки.
            keyAssembly.HubKeyways[index].StandardForTaperKey = keyTypeModelData.GeneralModelData.StandardForTaperKey;
            keyAssembly.HubKeyways[index].HubKeywayWidth_hKWW = keyTypeModelData.HubKeywayModelData.HubKeywayWidth_hkwW;
            // The reversal flag is taken from the assembly-level setting, so every hub keyway of
            // one assembly gets the same value.
            keyAssembly.HubKeyways[index].IsKeyReversed = keyTypeModelData.AssemblyModelData.IsKeyAssemblyReversed;
            keyAssembly.HubKeyways[index].HubKeywaySlope_hKS = keyTypeModelData.HubKeywayModelData.HubKeywaySlope_hkwS;

            // Параметры, которые отличаются для типов исполнения А и В с опорным ребром и без.
            if (keyTypeModelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.DIN6881 || keyTypeModelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.DIN6889)
            {
                // For DIN6881 and DIN6889 the hub keyway height is twice ht2, and the shaft keyway
                // height plays no part. With ht2 = 3 the height is 6.
                keyAssembly.HubKeyways[index].HubKeywayHeight_hKWH = keyTypeModelData.HubKeywayModelData.HubKeywayHeight_ht2 * 2.0;
                // The Z transition is the shaft radius minus ht2, plus the insurance offset. With
                // shaft diameter 40, ht2 3 and an offset of 0.5 this is -3 + 0.5 + 20 = 17.5.
                keyAssembly.HubKeyways[index].HubKeywayZAxisTransition_hZAT = -keyTypeModelData.HubKeywayModelData.HubKeywayHeight_ht2 + insuranceOffset + keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2.0;
                // The side-face offset is the Z transition without the shaft radius, so in both
                // branches the Z transition minus this offset equals shD / 2. In the example above
                // it is -2.5.
                keyAssembly.HubKeyways[index].HubKeywayOffsetFromSideFace_hKOfSF = -keyTypeModelData.HubKeywayModelData.HubKeywayHeight_ht2 + insuranceOffset;
            }
            else
            {
                // For every other taper standard, the height spans both keyways: shaft keyway
                // height sht1 plus hub keyway height ht2. With sht1 = 5 and ht2 = 3 the height is
                // 8.
                keyAssembly.HubKeyways[index].HubKeywayHeight_hKWH = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 + keyTypeModelData.HubKeywayModelData.HubKeywayHeight_ht2;
                // This is measured from sht1 instead of ht2. With sht1 5, an offset of 0.5 and
                // shaft diameter 40 the Z transition is -5 + 0.5 + 20 = 15.5, and the side-face
                // offset on the next line is -4.5.
                keyAssembly.HubKeyways[index].HubKeywayZAxisTransition_hZAT = -keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 + insuranceOffset + keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2.0;
                keyAssembly.HubKeyways[index].HubKeywayOffsetFromSideFace_hKOfSF = -keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 + insuranceOffset;
            }

            // No sideways shift: the taper keyway stays centred on its plane.
            keyAssembly.HubKeyways[index].HubKeywayYAxisTransition_hYAT = 0.0;
            // The X rotation is the base key angle plus one AngleBetweenKeyAssembles step per
            // index, minus the angle between the shaft and hub Z axes, all multiplied by the hub
            // keyway sign. With sign -1, base angle 30, step 120, index 1 and axis angle 0 the
            // result is -150.
            keyAssembly.HubKeyways[index].HubKeywayXAxisRotation_hXAR =
                keyTypeModelData.HubKeywayModelData.SignOfHubKeyway *
                    (keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR +
                     keyTypeModelData.AssemblyModelData.AngleBetweenKeyAssembles * index -
                     keyTypeModelData.AssemblyModelData.AngleBetweenShaftAndHubZAxes);
            // The configured Z rotation is turned by an extra 180 degrees here. The cylindrical
            // keyway uses the configured value unchanged.
            keyAssembly.HubKeyways[index].HubKeywayZAxisRotation_hZAR = keyTypeModelData.HubKeywayModelData.HubKeywayZRotation_hKZR + 180.0;
            // This must follow the X rotation assignment, because it copies the value just
            // computed for the same element.
            keyAssembly.HubKeyways[index].HubKeywayAngleOfRotation_hKAR = keyAssembly.HubKeyways[index].HubKeywayXAxisRotation_hXAR;
        }

        /// <summary>
        /// Fills hub keyway data for a tangential key. Width, height, length, Z rotation, rotation
        /// list and angle of rotation go to HubKeyways[index]. The Z and Y transitions and the X
        /// rotation go to HubKeyways[index / 2]. With integer division, indices 0 and 1 both write
        /// those placement values to element 0, and indices 2 and 3 write them to element 1.
        /// </summary>
        private void HubTangentialKeywayDataCalculation(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
        {
            keyAssembly.HubKeyways[index].StandardForTangentialKey = keyTypeModelData.GeneralModelData.StandardForTangentialKey;
            // The keyway width is taken from the hub keyway height ht2, not from the hub keyway
            // width field.
            keyAssembly.HubKeyways[index].HubKeywayWidth_hKWW = keyTypeModelData.HubKeywayModelData.HubKeywayHeight_ht2;

            // The bore flag of this element decides whether the edge removal value is added. With
            // an assembly height of 10 and a removal value of 1, the height is 11 without a bore
            // and 10 with one.
            if (!keyAssembly.HubKeyways[index].IsBoreCreated)
            {
                keyAssembly.HubKeyways[index].HubKeywayHeight_hKWH =
                    keyTypeModelData.KeyModelData.TangentialKeyAssemblyHeight +
                    keyTypeModelData.HubKeywayModelData.HubKeywayEdgeRemovalValue_hKERV;
            }
            else
            {
                keyAssembly.HubKeyways[index].HubKeywayHeight_hKWH =
                    keyTypeModelData.KeyModelData.TangentialKeyAssemblyHeight;
            }

            keyAssembly.HubKeyways[index].HubKeywayLength_hKWL = keyTypeModelData.HubKeywayModelData.HubKeywayLength_hKL;
            // The Z transition goes to element index / 2 and equals the shaft radius minus twice
            // ht2. With shaft diameter 100 and ht2 7 this is 50 - 14 = 36. It does not depend on
            // the bore flag.
            keyAssembly.HubKeyways[index / 2].HubKeywayZAxisTransition_hZAT = -keyTypeModelData.HubKeywayModelData.HubKeywayHeight_ht2 * 2.0 + keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2.0;

            // The flag is read from HubKeyways[index], while the result goes to HubKeyways[index /
            // 2]. Without a bore the Y shift is minus half of (height minus removal value): with
            // 10 and 1 that is -4.5. With a bore it is -5.
            if (!keyAssembly.HubKeyways[index].IsBoreCreated)
            {
                keyAssembly.HubKeyways[index / 2].HubKeywayYAxisTransition_hYAT = -(
                                                                                        keyTypeModelData.KeyModelData.TangentialKeyAssemblyHeight -
                                                                                        keyTypeModelData.HubKeywayModelData.HubKeywayEdgeRemovalValue_hKERV
                                                                                    )
                                                                                  / 2.0;
            }
            else
            {
                keyAssembly.HubKeyways[index / 2].HubKeywayYAxisTransition_hYAT = -(keyTypeModelData.KeyModelData.TangentialKeyAssemblyHeight) / 2.0;
            }

            // Unlike the taper and cylindrical cases, this rotation has no per-index step. It is
            // the base key angle minus 90, minus the shaft-to-hub axis angle, times the sign. With
            // sign 1 and both angles 0 it is -90.
            keyAssembly.HubKeyways[index / 2].HubKeywayXAxisRotation_hXAR =
                keyTypeModelData.HubKeywayModelData.SignOfHubKeyway * (keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR - 90.0 - keyTypeModelData.AssemblyModelData.AngleBetweenShaftAndHubZAxes);

            keyAssembly.HubKeyways[index].HubKeywayZAxisRotation_hZAR = 0.0;

            // Clearing first keeps repeated calculations from piling up angles. Afterwards the
            // list holds exactly one entry, the signed angle between tangential keys: with sign -1
            // and 120 it holds -120.
            keyAssembly.HubKeyways[index].RotationAngles.Clear();
            keyAssembly.HubKeyways[index].RotationAngles.Add(keyTypeModelData.HubKeywayModelData.SignOfHubKeyway * keyTypeModelData.AssemblyModelData.AngleBetweenTangentialKeys_aTk);

            // This reads the X rotation from HubKeyways[index / 2], the element the rotation above
            // was written to, so the value is the one just calculated.
            keyAssembly.HubKeyways[index].HubKeywayAngleOfRotation_hKAR = keyAssembly.HubKeyways[index / 2].HubKeywayXAxisRotation_hXAR;
        }

        /// <summary>
        /// Fills HubKeyways[index] for a cylindrical key. It sets sizes, a lengthened keyway, the X
        /// position bound to one hub edge, the lateral Z offset, the rotations and the list of
        /// angles for the other keyways of the array.
        /// </summary>
        private void HubCylindricalKeywayDataCalculation(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
        {
            // The local function captures keyTypeModelData and index. When its flag is true it
            // returns the base angle plus the index step plus the axis angle; otherwise it returns
            // 180 minus that same sum. With base 10, step 90, index 1 and axis 0 it returns 100 or
            // 80.
            double GetHubKeywayXAxisRotation(bool isReversed)
            {
                if (isReversed)
                {
                    return keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR +
                           keyTypeModelData.AssemblyModelData.AngleBetweenKeyAssembles * index +
                           keyTypeModelData.AssemblyModelData.AngleBetweenShaftAndHubZAxes;
                }

                return 180.0 - (
                        keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR +
                        keyTypeModelData.AssemblyModelData.AngleBetweenKeyAssembles * index +
                        keyTypeModelData.AssemblyModelData.AngleBetweenShaftAndHubZAxes
                    );
            }

            keyAssembly.HubKeyways[index].StandardForCylindricalKey = keyTypeModelData.GeneralModelData.StandardForCylindricalKey;
            // Height and width trade places here: the keyway width takes ht2, and the height on
            // the next line takes the hub keyway width hkwW.
            keyAssembly.HubKeyways[index].HubKeywayWidth_hKWW = keyTypeModelData.HubKeywayModelData.HubKeywayHeight_ht2;
            keyAssembly.HubKeyways[index].HubKeywayHeight_hKWH = keyTypeModelData.HubKeywayModelData.HubKeywayWidth_hkwW;
            // The keyway is longer than hKL by the key assembly width times the tangent of 30
            // degrees, plus 0.2. Tan comes from the static import of System.Math and takes
            // radians, so the 30 goes through Utilities.ToRadians first. For hKL 20 and width 6
            // this is about 20 + 3.464 + 0.2 = 23.664.
            keyAssembly.HubKeyways[index].HubKeywayLength_hKWL =
                keyTypeModelData.HubKeywayModelData.HubKeywayLength_hKL + keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW * Tan(Utilities.ToRadians(30.0)) + 0.2;

            // Only ToLeftEdge centres the keyway at half its nominal length from the start. Every
            // other binding option takes the else branch and measures from the hub end instead.
            if (keyTypeModelData.HubKeywayModelData.HubKeywayBindingOptions == Machinery.BindingOptions.ToLeftEdge)
            {
                keyAssembly.HubKeyways[index].HubKeywayXAxisTransition_hXAT = keyTypeModelData.HubKeywayModelData.HubKeywayLength_hKL / 2.0;
            }
            else
            {
                // The centre sits half a nominal length before the hub end, plus 0.1. With hub
                // length 50 and hKL 20 it is 40.1, against 10 for the left-edge binding.
                keyAssembly.HubKeyways[index].HubKeywayXAxisTransition_hXAT =
                    keyTypeModelData.InfoModelData.HubLength -
                    keyTypeModelData.HubKeywayModelData.HubKeywayLength_hKL / 2.0 + 0.1;
            }

            keyAssembly.HubKeyways[index].HubKeywayYAxisTransition_hYAT = 0.0;
            keyAssembly.HubKeyways[index].HubKeywayZAxisTransition_hZAT = CommonCommands.GetCylindricalKeywayLateralOffset(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD, keyTypeModelData.AssemblyModelData.KeyHeight_kH);
            // As in the taper method, the side-face offset is the Z transition minus the shaft
            // radius, so it stays tied to whatever lateral offset was returned above.
            keyAssembly.HubKeyways[index].HubKeywayOffsetFromSideFace_hKOfSF = keyAssembly.HubKeyways[index].HubKeywayZAxisTransition_hZAT - keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2.0;
            // The local function's isReversed flag receives AreShaftAndHubCoDirected. When shaft
            // and hub are co-directed the X rotation is the plain sum; otherwise it is 180 minus
            // it.
            keyAssembly.HubKeyways[index].HubKeywayXAxisRotation_hXAR = GetHubKeywayXAxisRotation(keyTypeModelData.InfoModelData.AreShaftAndHubCoDirected);
            keyAssembly.HubKeyways[index].HubKeywayZAxisRotation_hZAR = keyTypeModelData.HubKeywayModelData.HubKeywayZRotation_hKZR;
            // Must come after the X rotation is set, because it copies that value.
            keyAssembly.HubKeyways[index].HubKeywayAngleOfRotation_hKAR = keyAssembly.HubKeyways[index].HubKeywayXAxisRotation_hXAR;
            // Cleared before refilling so that a repeated call does not append a second set of
            // angles.
            keyAssembly.HubKeyways[index].RotationAngles.Clear();

            // Adds one angle per remaining keyway in the array, starting at one step, so the
            // element's own position is not listed. With three keyways and a step of 120 the list
            // is 120, 240; with a single keyway it stays empty.
            for (int i = 1; i < keyAssembly.HubKeyways.Length; i++)
            {
                keyAssembly.HubKeyways[index].RotationAngles.Add(keyTypeModelData.AssemblyModelData.AngleBetweenKeyAssembles * i);
            }
        }

        /// <summary>
        /// Расчет данных модели шпоночного соединения.
        /// </summary>
        /// <param name="modelData">Структура данных модели соединения.</param>
        /// <param name="keyJointInput">Входные данные шпоночного соединения.</param>
        public static void KeyModelDataBasicParametersCalculation(KeyTypeModelData modelData, KeyJointInput keyJointInput)
        {
            // Custom keys leave modelData untouched: no input is copied, no table is read and
            // UpdateKeyTypeModelData is not called.
            if (modelData.GeneralModelData.KeyCreationType == KeyCreationType.Custom)
            {
                return;
            }

            // If no case below assigns it, this freshly built instance is passed on unchanged,
            // with every double property at its default 0. That happens for a manually chosen
            // tangential gauge and for any standard not listed in a switch.
            var tableData = new TXTTableData();

            // The diameter-driven lookup runs only for a Standard key whose gauge is not chosen
            // manually. A manual gauge, or any other creation type that passed the Custom check,
            // goes to the gauge-ordinal branch.
            if (modelData.AssemblyModelData.IsKeyGaugeSelectionManual == false && modelData.GeneralModelData.KeyCreationType == KeyCreationType.Standard)
            {
                switch (modelData.GeneralModelData.KeyType)
                {
                    case KeyType.Parallel:
                        // With a bore, the shaft diameter is the mean of the two hub bore
                        // diameters: 30 and 32 give 31. Without one it comes from the parallel key
                        // input. This has to happen before the table switch, because the lookup
                        // below reads this value.
                        if (modelData.AssemblyModelData.IsBoreCreated)
                            modelData.AssemblyModelData.ShaftDiameter_shD = (modelData.AssemblyModelData.HubBoreDiameter_hBD + modelData.AssemblyModelData.HubBoreDiameter2_hBD2) / 2.0;
                        else
                            modelData.AssemblyModelData.ShaftDiameter_shD = (double)keyJointInput.ParallelKey.Assembly.ShaftDiameter;

                        // Strength inputs, native-part flags, hub outer diameter and shaft bore
                        // diameter are copied only in this automatic parallel-key branch. The
                        // gauge-ordinal branch copies none of them.
                        modelData.StressCalculationModelData.HubSmallOutsideDiameter_hSOD = (double)keyJointInput.Strength.HubSmallDiameter_D1;

                        modelData.ShaftKeywayModelData.IsNativeShaftSelected = keyJointInput.ParallelKey.Model.IsNativeShaftSelected;
                        modelData.HubKeywayModelData.IsNativeHubSelected = keyJointInput.ParallelKey.Model.IsNativeHubSelected;

                        // With the native hub selected, the hub length at the shaft diameter comes
                        // from the assembly input. Otherwise it comes from the strength input c1.
                        if (modelData.HubKeywayModelData.IsNativeHubSelected)
                            modelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD = keyJointInput.ParallelKey.Assembly.HubLength;
                        else
                            modelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD = (double)keyJointInput.Strength.HubLength_c1;

                        modelData.HubKeywayModelData.HubOuterDiameter = keyJointInput.ParallelKey.HubKeyway.HubOuterDiameter;
                        modelData.AssemblyModelData.ShaftBoreDiameter_shBD = (double)keyJointInput.Strength.InnerShaftDiameter;

                        // GOST29175 and ISO2491 read the same table. A parallel-key standard not
                        // listed here leaves tableData empty.
                        switch (modelData.GeneralModelData.StandardForParallelKey)
                        {
                            case StandardForParallelKey.GOST23360:
                                tableData = GetTXTTableData(modelData.AssemblyModelData.ShaftDiameter_shD, modelData, StandardTables.Instance.Gost23360);
                                break;

                            case StandardForParallelKey.ISOR773:
                                tableData = GetTXTTableData(modelData.AssemblyModelData.ShaftDiameter_shD, modelData, StandardTables.Instance.IsoR773);
                                break;

                            case StandardForParallelKey.DIN6885_1:
                                tableData = GetTXTTableData(modelData.AssemblyModelData.ShaftDiameter_shD, modelData, StandardTables.Instance.Din6885);
                                break;

                            case StandardForParallelKey.DIN6885_2:
                                tableData = GetTXTTableData(modelData.AssemblyModelData.ShaftDiameter_shD, modelData, StandardTables.Instance.Din6885_2);
                                break;

                            case StandardForParallelKey.DIN6885_3:
                                tableData = GetTXTTableData(modelData.AssemblyModelData.ShaftDiameter_shD, modelData, StandardTables.Instance.Din6885_3);
                                break;

                            case StandardForParallelKey.GOST10748:
                                tableData = GetTXTTableData(modelData.AssemblyModelData.ShaftDiameter_shD, modelData, StandardTables.Instance.Gost10748);
                                break;

                            case StandardForParallelKey.GOST29175:
                            case StandardForParallelKey.ISO2491:
                                tableData = GetTXTTableData(modelData.AssemblyModelData.ShaftDiameter_shD, modelData, StandardTables.Instance.Gost29175);
                                break;

                            case StandardForParallelKey.GOST8790:
                                tableData = GetTXTTableData(modelData.AssemblyModelData.ShaftDiameter_shD, modelData, StandardTables.Instance.Gost8790);
                                break;
                        }

                        break;

                    // The Woodruff lookup uses the shaft diameter already stored in modelData,
                    // since this branch does not recompute it. It also passes the Woodruff key
                    // type series as an extra argument. GOST24071 and ISO3912 share one table.
                    case KeyType.Woodruff:
                        modelData.HubKeywayModelData.IsNativeHubSelected = keyJointInput.Woodruff.HubKeyway.IsNativeHubSelected;
                        modelData.HubKeywayModelData.HubOuterDiameter = keyJointInput.Woodruff.HubKeyway.HubOuterDiameter;

                        switch (modelData.GeneralModelData.StandardForWoodruffKey)
                        {
                            case StandardForWoodruffKey.GOST24071:
                            case StandardForWoodruffKey.ISO3912:
                                tableData = GetTXTTableData(modelData.AssemblyModelData.ShaftDiameter_shD, modelData, StandardTables.Instance.Gost24071, modelData.AssemblyModelData.WoodruffKeyTypeSeries);
                                break;

                            case StandardForWoodruffKey.DIN6888:
                                tableData = GetTXTTableData(modelData.AssemblyModelData.ShaftDiameter_shD, modelData, StandardTables.Instance.Din6888, modelData.AssemblyModelData.WoodruffKeyTypeSeries);
                                break;
                        }

                        break;

                    // For taper keys the native flags, hub length and hub outer diameter come from
                    // the taper input. Several standards share tables in pairs: GOST24068 with
                    // ISOR774, DIN6883 with DIN6884, DIN6881 with DIN6889, and GOSTR50536 with
                    // ISO2492.
                    case KeyType.Taper:
                        modelData.ShaftKeywayModelData.IsNativeShaftSelected = keyJointInput.Taper.ShaftKeyway.IsNativeShaftSelected;
                        modelData.HubKeywayModelData.IsNativeHubSelected = keyJointInput.Taper.HubKeyway.IsNativeHubSelected;
                        modelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD = keyJointInput.Taper.HubKeyway.HubLength;
                        modelData.HubKeywayModelData.HubOuterDiameter = keyJointInput.Taper.HubKeyway.HubOuterDiameter;

                        switch (modelData.GeneralModelData.StandardForTaperKey)
                        {
                            case StandardForTaperKey.GOST24068:
                            case StandardForTaperKey.ISOR774:
                                tableData = GetTXTTableData(modelData.AssemblyModelData.ShaftDiameter_shD, modelData, StandardTables.Instance.Gost24068);
                                break;

                            case StandardForTaperKey.DIN6883:
                            case StandardForTaperKey.DIN6884:
                                tableData = GetTXTTableData(modelData.AssemblyModelData.ShaftDiameter_shD, modelData, StandardTables.Instance.Din6884);
                                break;

                            case StandardForTaperKey.DIN6886:
                                tableData = GetTXTTableData(modelData.AssemblyModelData.ShaftDiameter_shD, modelData, StandardTables.Instance.Din6886);
                                break;

                            case StandardForTaperKey.DIN6887:
                                tableData = GetTXTTableData(modelData.AssemblyModelData.ShaftDiameter_shD, modelData, StandardTables.Instance.Din6887);
                                break;

                            case StandardForTaperKey.DIN6881:
                            case StandardForTaperKey.DIN6889:
                                tableData = GetTXTTableData(modelData.AssemblyModelData.ShaftDiameter_shD, modelData, StandardTables.Instance.Din6889);
                                break;

                            case StandardForTaperKey.GOSTR50536:
                            case StandardForTaperKey.ISO2492:
                                tableData = GetTXTTableData(modelData.AssemblyModelData.ShaftDiameter_shD, modelData, StandardTables.Instance.GostR50536);
                                break;
                        }

                        break;

                    // Tangential keys copy nothing from the input; only the table row is looked
                    // up. GOST24069 and ISO3117 share one table.
                    case KeyType.Tangential:
                        switch (modelData.GeneralModelData.StandardForTangentialKey)
                        {
                            case StandardForTangentialKey.GOST24069:
                            case StandardForTangentialKey.ISO3117:
                                tableData = GetTXTTableData(modelData.AssemblyModelData.ShaftDiameter_shD, modelData, StandardTables.Instance.Gost24069);
                                break;

                            case StandardForTangentialKey.GOST24070:
                                tableData = GetTXTTableData(modelData.AssemblyModelData.ShaftDiameter_shD, modelData, StandardTables.Instance.Gost24070);
                                break;

                            case StandardForTangentialKey.DIN268:
                                tableData = GetTXTTableData(modelData.AssemblyModelData.ShaftDiameter_shD, modelData, StandardTables.Instance.Din268);
                                break;

                            case StandardForTangentialKey.DIN271:
                                tableData = GetTXTTableData(modelData.AssemblyModelData.ShaftDiameter_shD, modelData, StandardTables.Instance.Din271);
                                break;
                        }

                        break;

                    // Cylindrical keys also copy nothing from the input, and only the two listed
                    // standards give a row.
                    case KeyType.Cylindrical:
                        switch (modelData.GeneralModelData.StandardForCylindricalKey)
                        {
                            case StandardForCylindricalKey.GOST3128:
                                tableData = GetTXTTableData(modelData.AssemblyModelData.ShaftDiameter_shD, modelData, StandardTables.Instance.Gost3128);
                                break;

                            case StandardForCylindricalKey.GOST12207:
                                tableData = GetTXTTableData(modelData.AssemblyModelData.ShaftDiameter_shD, modelData, StandardTables.Instance.Gost12207);
                                break;
                        }

                        break;
                }
            }
            else
            {
                // In this branch each lookup receives the OrdinalNumber of the gauge at
                // GaugeNumber in AvailableGauges, where the other branch passes the shaft
                // diameter. ElementAt throws ArgumentOutOfRangeException when GaugeNumber is
                // negative or not less than the gauge count.
                switch (modelData.GeneralModelData.KeyType)
                {
                    case KeyType.Parallel:
                        switch (modelData.GeneralModelData.StandardForParallelKey)
                        {
                            case StandardForParallelKey.GOST23360:
                                tableData = GetTXTTableData(
                                    keyJointInput
                                        .ParallelKey
                                        .Assembly
                                        .AvailableGauges
                                        .ElementAt(keyJointInput.ParallelKey.Assembly.GaugeNumber)
                                        .OrdinalNumber,
                                    modelData,
                                    StandardTables.Instance.Gost23360);
                                break;

                            case StandardForParallelKey.ISOR773:
                                tableData = GetTXTTableData(
                                    keyJointInput
                                        .ParallelKey
                                        .Assembly
                                        .AvailableGauges
                                        .ElementAt(keyJointInput.ParallelKey.Assembly.GaugeNumber)
                                        .OrdinalNumber,
                                    modelData,
                                    StandardTables.Instance.IsoR773);
                                break;

                            case StandardForParallelKey.DIN6885_1:
                                tableData = GetTXTTableData(
                                    keyJointInput
                                        .ParallelKey
                                        .Assembly
                                        .AvailableGauges
                                        .ElementAt(keyJointInput.ParallelKey.Assembly.GaugeNumber)
                                        .OrdinalNumber,
                                    modelData,
                                    StandardTables.Instance.Din6885);
                                break;

                            case StandardForParallelKey.DIN6885_2:
                                tableData = GetTXTTableData(
                                    keyJointInput
                                        .ParallelKey
                                        .Assembly
                                        .AvailableGauges
                                        .ElementAt(keyJointInput.ParallelKey.Assembly.GaugeNumber)
                                        .OrdinalNumber,
                                    modelData,
                                    StandardTables.Instance.Din6885_2);
                                break;

                            case StandardForParallelKey.DIN6885_3:
                                tableData = GetTXTTableData(
                                    keyJointInput
                                        .ParallelKey
                                        .Assembly
                                        .AvailableGauges
                                        .ElementAt(keyJointInput.ParallelKey.Assembly.GaugeNumber)
                                        .OrdinalNumber,
                                    modelData,
                                    StandardTables.Instance.Din6885_3);
                                break;

                            case StandardForParallelKey.GOST10748:
                                tableData = GetTXTTableData(
                                    keyJointInput
                                        .ParallelKey
                                        .Assembly
                                        .AvailableGauges
                                        .ElementAt(keyJointInput.ParallelKey.Assembly.GaugeNumber)
                                        .OrdinalNumber,
                                    modelData,
                                    StandardTables.Instance.Gost10748);
                                break;

                            case StandardForParallelKey.GOST29175:
                            case StandardForParallelKey.ISO2491:
                                tableData = GetTXTTableData(
                                    keyJointInput
                                        .ParallelKey
                                        .Assembly
                                        .AvailableGauges
                                        .ElementAt(keyJointInput.ParallelKey.Assembly.GaugeNumber)
                                        .OrdinalNumber,
                                    modelData,
                                    StandardTables.Instance.Gost29175);
                                break;

                            case StandardForParallelKey.GOST8790:
                                tableData = GetTXTTableData(
                                    keyJointInput
                                        .ParallelKey
                                        .Assembly
                                        .AvailableGauges
                                        .ElementAt(keyJointInput.ParallelKey.Assembly.GaugeNumber)
                                        .OrdinalNumber,
                                    modelData,
                                    StandardTables.Instance.Gost8790);
                                break;
                        }
                        break;

                    case KeyType.Woodruff:
                        switch (modelData.GeneralModelData.StandardForWoodruffKey)
                        {
                            case StandardForWoodruffKey.GOST24071:
                            case StandardForWoodruffKey.ISO3912:
                                // Unlike the automatic branch, the manual Woodruff lookup passes
                                // no key type series.
                                tableData = GetTXTTableData(
                                    keyJointInput
                                        .Woodruff
                                        .Assembly
                                        .AvailableGauges
                                        .ElementAt(keyJointInput.Woodruff.Assembly.GaugeNumber)
                                        .OrdinalNumber,
                                    modelData,
                                    StandardTables.Instance.Gost24071);
                                break;

                            case StandardForWoodruffKey.DIN6888:
                                tableData = GetTXTTableData(
                                    keyJointInput
                                        .Woodruff
                                        .Assembly
                                        .AvailableGauges
                                        .ElementAt(keyJointInput.Woodruff.Assembly.GaugeNumber)
                                        .OrdinalNumber,
                                    modelData,
                                    StandardTables.Instance.Din6888);
                                break;
                        }

                        break;

                    case KeyType.Taper:
                        switch (modelData.GeneralModelData.StandardForTaperKey)
                        {
                            case StandardForTaperKey.GOST24068:
                            case StandardForTaperKey.ISOR774:
                                tableData = GetTXTTableData(
                                    keyJointInput
                                        .Taper
                                        .Assembly
                                        .AvailableGauges
                                        .ElementAt(keyJointInput.Taper.Assembly.GaugeNumber)
                                        .OrdinalNumber,
                                    modelData,
                                    StandardTables.Instance.Gost24068);
                                break;

                            case StandardForTaperKey.DIN6883:
                            case StandardForTaperKey.DIN6884:
                                tableData = GetTXTTableData(
                                    keyJointInput
                                        .Taper
                                        .Assembly
                                        .AvailableGauges
                                        .ElementAt(keyJointInput.Taper.Assembly.GaugeNumber)
                                        .OrdinalNumber,
                                    modelData,
                                    StandardTables.Instance.Din6884);
                                break;

                            case StandardForTaperKey.DIN6886:
                                tableData = GetTXTTableData(
                                    keyJointInput
                                        .Taper
                                        .Assembly
                                        .AvailableGauges
                                        .ElementAt(keyJointInput.Taper.Assembly.GaugeNumber)
                                        .OrdinalNumber,
                                    modelData,
                                    StandardTables.Instance.Din6886);
                                break;

                            case StandardForTaperKey.DIN6887:
                                tableData = GetTXTTableData(
                                    keyJointInput
                                        .Taper
                                        .Assembly
                                        .AvailableGauges
                                        .ElementAt(keyJointInput.Taper.Assembly.GaugeNumber)
                                        .OrdinalNumber,
                                    modelData,
                                    StandardTables.Instance.Din6887);
                                break;

                            case StandardForTaperKey.DIN6881:
                            case StandardForTaperKey.DIN6889:
                                tableData = GetTXTTableData(
                                    keyJointInput
                                        .Taper
                                        .Assembly
                                        .AvailableGauges
                                        .ElementAt(keyJointInput.Taper.Assembly.GaugeNumber)
                                        .OrdinalNumber,
                                    modelData,
                                    StandardTables.Instance.Din6889);
                                break;

                            case StandardForTaperKey.GOSTR50536:
                            case StandardForTaperKey.ISO2492:
                                tableData = GetTXTTableData(
                                    keyJointInput
                                        .Taper
                                        .Assembly
                                        .AvailableGauges
                                        .ElementAt(keyJointInput.Taper.Assembly.GaugeNumber)
                                        .OrdinalNumber,
                                    modelData,
                                    StandardTables.Instance.GostR50536);
                                break;
                        }

                        break;

                    // No table lookup for a manually chosen tangential gauge, so the empty
                    // tableData from the start is what gets passed on.
                    case KeyType.Tangential:
                        break;

                    case KeyType.Cylindrical:
                        switch (modelData.GeneralModelData.StandardForCylindricalKey)
                        {
                            case StandardForCylindricalKey.GOST3128:
                                tableData = GetTXTTableData(
                                    keyJointInput
                                        .Cylindrical
                                        .Assembly
                                        .AvailableGauges
                                        .ElementAt(keyJointInput.Cylindrical.Assembly.GaugeNumber)
                                        .OrdinalNumber,
                                    modelData,
                                    StandardTables.Instance.Gost3128);
                                break;

                            case StandardForCylindricalKey.GOST12207:
                                tableData = GetTXTTableData(
                                    keyJointInput
                                        .Cylindrical
                                        .Assembly
                                        .AvailableGauges
                                        .ElementAt(keyJointInput.Cylindrical.Assembly.GaugeNumber)
                                        .OrdinalNumber,
                                    modelData,
                                    StandardTables.Instance.Gost12207);
                                break;
                        }

                        break;
                }
            }

            // Reached for every non-Custom key. It receives the looked-up row, or the empty
            // default when no case matched, together with the raw input.
            UpdateKeyTypeModelData(modelData, tableData, keyJointInput);
        }

        /// <summary>
        /// Возвращает коллекцию ошибок.
        /// </summary>
        /// <returns>Возвращает коллекцию ошибок.</returns>
        public ErrorMessagesContainer GetErrorMessages()
        {
            // Reads the instance field keyTypeModelData, not the modelData passed to the static
            // method, so it reports only errors stored on this instance's data.
            return keyTypeModelData.ErrorMessagesContainer;
        }
    }
}
