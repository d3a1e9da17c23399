/*
 * Builds the model data for a parallel-key joint. CalculationParallelKeyTypeModelData copies user
 * input from KeyJointInput into the sections of KeyTypeModelData. Along the way it derives the
 * connected surface types, shaft step and hub lengths, key and keyway offsets and shaft diameter,
 * and writes several derived values back into the input parameters.
 * SetShaftParallelKeywayParameters works the other way: it turns the stored shaft keyway start and
 * end coordinates into offset and length parameters on the input. Both objects are mutated in
 * place. Inside the calculation the order matters: key form and width come before
 * IsLeftKeySideFlat, keyway offsets before IsParallelKeywayPartial, and the surface type before
 * the hub length step.
 */
using TFlex.Gears.Plugin.Connector.Wheel;



namespace TFlex.Gears.Plugin.Key
{
    internal partial class KeyModelDataCalculation
    {
        /// <summary>
        /// Converts the shaft keyway start and end coordinates stored in the model data into
        /// offset, length and prototype-length parameters on the input, then sets the hub key
        /// offset. It does nothing when the shaft is the positioning master.
        /// </summary>
        private static void SetShaftParallelKeywayParameters(KeyJoints.KeyJointInput keyJointInput,
                KeyTypeModelData typeModelData)
        {
            // With the shaft as positioning master, the input keeps the offset and length it
            // already has.
            if (typeModelData.GeneralModelData.KeyPositioningMaster == KeyPositioningMaster.Shaft)
            {
                return;
            }
            _ = keyJointInput.CommonParameters.AreShaftAndHubGoDirected;
            // Used only in the no-wayout ToRightEdge case, where it is subtracted from the shaft
            // step length.
            double offset = keyJointInput.CommonParameters.ShaftHubStartOffset;
            // Length is end minus start. A start of 5 and an end of 25 give 20.
            double keywayLength = typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft -
                    typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft;
            double keywayOffset = typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft;
            // Only the two wayout tool types reach the base-stretching branch. Every other tool
            // keeps the raw span and is only shifted for ToRightEdge.
            if (keyJointInput.ParallelKey.Tool.KeywayToolType ==
                KeywayToolType.EndmillCutterWithWayout ||
                keyJointInput.ParallelKey.Tool.KeywayToolType ==
                KeywayToolType.FaceCutterWithWayout)
            {
                // ToLeftEdge and ToRightEdge are handled the same way when the tool has a
                // wayout. The keyway is stretched back to the base, so the span 5..25 becomes a
                // length of 25 at offset 0.
                if (typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == Machinery.BindingOptions.ToLeftEdge)
                {
                    keywayLength += keywayOffset;
                    keywayOffset = 0.0;
                }
                // ToCenter with a wayout tool ignores the coordinates: the keyway covers the whole
                // shaft step from offset 0.
                if (typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions ==
                    TFlex.Gears.Plugin.Machinery.BindingOptions.ToCenter)
                {
                    keywayLength = typeModelData.InfoModelData.ShaftStepLength;
                    keywayOffset = 0.0;
                }
                if (typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions ==
                    TFlex.Gears.Plugin.Machinery.BindingOptions.ToRightEdge)
                {
                    keywayLength += keywayOffset;
                    keywayOffset = 0.0;
                }
            }
            else if (typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions ==
                TFlex.Gears.Plugin.Machinery.BindingOptions.ToRightEdge)
            {
                keywayOffset += typeModelData.InfoModelData.ShaftStepLength - offset;
            }
            keyJointInput.ParallelKey.ShaftKeyway.ShaftKeywayOffsetAgainstBase.Set(keywayOffset);
            keyJointInput.ParallelKey.ShaftKeyway.ShaftKeywayLength.Set(keywayLength);
            // The prototype length is given the same value as the keyway length.
            keyJointInput.ParallelKey.ShaftKeyway.ShaftKeywayPrototypeLength.Set(keywayLength);
            // Half of the hub keyway start measured from the hub midpoint. A start of 10 on a hub
            // of length 40 gives (10 - 20) / 2 = -5. It uses InfoModelData.HubLength, which the
            // calculation method fills in.
            keyJointInput.ParallelKey.HubKeyway.KeyOffsetFromHubCenter =
                    (typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub -
                    typeModelData.InfoModelData.HubLength / 2.0) / 2.0;
        }

        /// <summary>
        /// Fills every model data section from the parallel-key input, in a fixed order where later
        /// steps read fields set by earlier ones. Some results, such as key offset, keyway offset,
        /// shaft diameter and creation modes, are written back to the input.
        /// </summary>
        private static void CalculationParallelKeyTypeModelData(KeyJoints.KeyJointInput keyJointInput,
            KeyTypeModelData typeModelData)
        {
            // Chooses the hub keyway length and, in some branches, the info hub length. It runs
            // after TypeOfConnectedShaftSurface and IsNativeHubSelected are set, because it reads
            // both.
            void SetBoreAndHubKeywayLength()
            {
                if (typeModelData.AssemblyModelData.TypeOfConnectedShaftSurface == TypeOfConnectedSurface.Cylinder)
                {
                    // When a bore is created, the entered hub length is used: HubLength for
                    // cylinders, CustomHubLength otherwise. With no bore, the automatic length is
                    // used and also written into the input's HubLength.
                    if (keyJointInput.CommonParameters.CreateBore)
                    {
                        typeModelData.HubKeywayModelData.HubKeywayLength_hKL =
                            keyJointInput.CommonParameters.HubLength;
                        typeModelData.InfoModelData.HubLength =
                            keyJointInput.CommonParameters.HubLength;
                    }
                    else
                    {
                        typeModelData.HubKeywayModelData.HubKeywayLength_hKL =
                            keyJointInput.CommonParameters.AutoHubLength;
                        keyJointInput.CommonParameters.HubLength.Value =
                            keyJointInput.CommonParameters.AutoHubLength;
                    }
                    // The auto keyway flag overrides the choice above and also sets the info hub
                    // length. If it is not set, a native hub takes the entered hub length.
                    if (typeModelData.HubKeywayModelData.IsAutoHubKeywayLength)
                    {
                        typeModelData.HubKeywayModelData.HubKeywayLength_hKL =
                            keyJointInput.CommonParameters.AutoHubLength;
                        typeModelData.InfoModelData.HubLength =
                            keyJointInput.CommonParameters.AutoHubLength;
                    }
                    else if (typeModelData.HubKeywayModelData.IsNativeHubSelected)
                    {
                        typeModelData.HubKeywayModelData.HubKeywayLength_hKL =
                            keyJointInput.CommonParameters.HubLength;
                    }
                }
                else
                {
                    if (keyJointInput.CommonParameters.CreateBore)
                    {
                        typeModelData.HubKeywayModelData.HubKeywayLength_hKL =
                            keyJointInput.CommonParameters.CustomHubLength;
                        typeModelData.InfoModelData.HubLength =
                            keyJointInput.CommonParameters.CustomHubLength;
                    }
                    else
                    {
                        typeModelData.HubKeywayModelData.HubKeywayLength_hKL =
                            keyJointInput.CommonParameters.AutoHubLength;
                        keyJointInput.CommonParameters.HubLength.Value =
                            keyJointInput.CommonParameters.AutoHubLength;
                    }
                    if (typeModelData.HubKeywayModelData.IsAutoHubKeywayLength)
                    {
                        typeModelData.HubKeywayModelData.HubKeywayLength_hKL =
                            keyJointInput.CommonParameters.AutoHubLength;
                        typeModelData.InfoModelData.HubLength =
                            keyJointInput.CommonParameters.AutoHubLength;
                    }
                    else if (typeModelData.HubKeywayModelData.IsNativeHubSelected)
                    {
                        typeModelData.HubKeywayModelData.HubKeywayLength_hKL =
                            keyJointInput.CommonParameters.CustomHubLength;
                    }
                }
            }

            // Returns the user's jacking-screw choice only for keys wider than 10 in DIN 6885-1
            // forms E or F, or DIN 6885-2 form E. Every other case returns true, including widths
            // of 10 or less.
            bool IsJackingScrewUsed()
            {
                if (keyJointInput.ParallelKey.Assembly.CustomWidth > 10.0)
                {
                    if (keyJointInput.ParallelKey.Model.StandardForParallelKey ==
                        StandardForParallelKey.DIN6885_1)
                    {
                        if (keyJointInput.ParallelKey.Key.Din6885_1Version ==
                            KeyFormTypeForDIN6885_1.E ||
                            keyJointInput.ParallelKey.Key.Din6885_1Version ==
                            KeyFormTypeForDIN6885_1.F)
                        {
                            return keyJointInput.ParallelKey.Key.IsJackingScrewUsed;
                        }
                    }
                }
                // A DIN 6885-1 key of another form also reaches this check. The check fails on the
                // standard, so the method returns true.
                if (keyJointInput.ParallelKey.Assembly.CustomWidth > 10.0 &&
                    keyJointInput.ParallelKey.Model.StandardForParallelKey ==
                    StandardForParallelKey.DIN6885_2 &&
                    keyJointInput.ParallelKey.Key.Din6885_2Version ==
                    KeyFormTypeForDIN6885_2.E)
                {
                    return keyJointInput.ParallelKey.Key.IsJackingScrewUsed;
                }
                return true;
            }

            typeModelData.GeneralModelData.StandardForParallelKey =
                keyJointInput.ParallelKey.Model.StandardForParallelKey;

            typeModelData.GeneralModelData.IsKeyToBeCreated =
                keyJointInput.ParallelKey.Model.IsKeyToBeCreated;

            typeModelData.AssemblyModelData.KeyBinding =
                keyJointInput.ParallelKey.Model.KeyBinding;

            typeModelData.HubKeywayModelData.IsNativeHubSelected =
                keyJointInput.ParallelKey.Model.IsNativeHubSelected;

            // Sets the two creation flags and disables the creation mode of the keyway that is not
            // wanted. Any other enum value leaves the existing flags unchanged.
            KeywaysToCreate keywaysToCreate =
                keyJointInput.ParallelKey.Model.KeywaysToCreate;

            if (keywaysToCreate == KeywaysToCreate.Both)
            {
                typeModelData.GeneralModelData.IsShaftKeywayToBeCreated = true;
                typeModelData.GeneralModelData.IsHubKeywayToBeCreated = true;
            }
            else if (keywaysToCreate == KeywaysToCreate.ShaftKeyway)
            {
                typeModelData.GeneralModelData.IsShaftKeywayToBeCreated = true;
                typeModelData.GeneralModelData.IsHubKeywayToBeCreated = false;
                keyJointInput.CommonParameters.HubKeywayCreationMode = KeywayCreationMode.None;
            }
            else if (keywaysToCreate == KeywaysToCreate.HubKeyway)
            {
                typeModelData.GeneralModelData.IsShaftKeywayToBeCreated = false;
                typeModelData.GeneralModelData.IsHubKeywayToBeCreated = true;
                keyJointInput.CommonParameters.ShaftKeywayCreationMode = KeywayCreationMode.None;
            }

            // The positioning master is computed here, before the CreateOnlyKey override below. It
            // is mirrored into the common parameters, which SetShaftParallelKeywayParameters also
            // depends on through the model data.
            typeModelData.GeneralModelData.KeyPositioningMaster =
                GetParallelKeyPositioningMaster(keyJointInput, typeModelData);

            keyJointInput.CommonParameters.KeyPositioningMaster =
                typeModelData.GeneralModelData.KeyPositioningMaster;

            // The stress-calculation hub length comes from the assembly hub length for a native
            // hub, and from the strength input otherwise.
            if (typeModelData.HubKeywayModelData.IsNativeHubSelected)
            {
                typeModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD =
                    keyJointInput.ParallelKey.Assembly.HubLength;
            }
            else
            {
                typeModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD =
                    keyJointInput.Strength.HubLength_c1;
            }
            // Only-key mode turns off both keyways, but only when neither keyway is already
            // occupied. This override runs after the KeywaysToCreate handling, so it wins.
            if (keyJointInput.ParallelKey.Model.CreateOnlyKey &&
                !keyJointInput.IsShaftKeywayOccupied() &&
                !keyJointInput.IsHubKeywayOccupied())
            {
                typeModelData.GeneralModelData.IsShaftKeywayToBeCreated = false;
                typeModelData.GeneralModelData.IsHubKeywayToBeCreated = false;
                keyJointInput.CommonParameters.ShaftKeywayCreationMode = KeywayCreationMode.None;
                keyJointInput.CommonParameters.HubKeywayCreationMode = KeywayCreationMode.None;
            }
            typeModelData.AssemblyModelData.IsKeyGaugeSelectionManual =
                keyJointInput.ParallelKey.Assembly.IsKeyGaugeSelectionManual;
            typeModelData.AssemblyModelData.IsParallelKeyAssemblyReversed =
                keyJointInput.ParallelKey.Key.IsKeyReversed;
            typeModelData.AssemblyModelData.KeyAssemblyWidth_kAW =
                keyJointInput.ParallelKey.Assembly.CustomWidth;
            typeModelData.AssemblyModelData.KeyHeight_kH =
                keyJointInput.ParallelKey.Assembly.CustomHeight;
            typeModelData.AssemblyModelData.KeyLength_kL =
                keyJointInput.ParallelKey.Assembly.CustomLength;
            // This test reads the input model's shaft keyway flag, not the GeneralModelData flag
            // set above. For a cone bore with no shaft keyway, the diameter is the mean of the two
            // bore diameters already held in the model: 30 and 34 give 32.
            if (keyJointInput.CommonParameters.HubBoreType ==
                TFlex.Gears.Plugin.Connector.Wheel.HubBoreType.Cone &&
                !keyJointInput.ParallelKey.Model.IsShaftKeywayToBeCreated)
            {
                typeModelData.AssemblyModelData.ShaftDiameter_shD =
                    (typeModelData.AssemblyModelData.HubBoreDiameter_hBD +
                    typeModelData.AssemblyModelData.HubBoreDiameter2_hBD2) / 2.0;
            }
            else
            {
                typeModelData.AssemblyModelData.ShaftDiameter_shD =
                    keyJointInput.ParallelKey.Assembly.ShaftDiameter;
            }

            // The number of assemblies is cast to int, so any fractional part is dropped.
            typeModelData.AssemblyModelData.NumberOfKeyAssembliesInt =
                (int)keyJointInput.ParallelKey.Assembly.NumberOfKeyAssemblies;
            typeModelData.AssemblyModelData.AngleBetweenKeyAssembles =
                keyJointInput.ParallelKey.Assembly.AngleBetweenKeyAssembles;
            typeModelData.AssemblyModelData.AngleOfKeyRotation_aKR =
                keyJointInput.ParallelKey.Assembly.AngleOfKeyRotation;
            typeModelData.AssemblyModelData.KeyDirectionBinding =
                keyJointInput.ParallelKey.Assembly.KeyDirectionBinding;
            typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB =
                keyJointInput.ParallelKey.Assembly.KeyOffsetAgainstBase;
            typeModelData.AssemblyModelData.IsAssemblyCrucial =
                keyJointInput.ParallelKey.Assembly.IsAssemblyCrucial;
            typeModelData.AssemblyModelData.IsSetupGotFromAnotherAssembly = false;
            typeModelData.AssemblyModelData.KeyGaugeSelectionOption =
                KeyGaugeSelectionOption.AllGauges;

            // The shaft surface type is taken from the first keyway to be created, shaft before
            // hub. If neither is created, the previous value stays. The creation modes tested here
            // are those already in the model data; this method only refreshes them further down.
            if (typeModelData.GeneralModelData.IsShaftKeywayToBeCreated)
            {
                if (typeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode ==
                    KeywayCreationMode.UsingNativeCommand)
                {
                    typeModelData.AssemblyModelData.TypeOfConnectedShaftSurface =
                        keyJointInput.ParallelKey.Model.TypeOfConnectedShaftSurface;
                }
                else if (typeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode ==
                    KeywayCreationMode.OnPluginDetail)
                {
                    // A Cylinder hub bore maps to a Cylinder surface; every other bore type maps to Cone.
                    typeModelData.AssemblyModelData.TypeOfConnectedShaftSurface =
                        (keyJointInput.CommonParameters.HubBoreType == HubBoreType.Cylinder ? TypeOfConnectedSurface.Cylinder : TypeOfConnectedSurface.Cone);
                }
            }
            else if (typeModelData.GeneralModelData.IsHubKeywayToBeCreated)
            {
                // For the hub keyway, a bore or a non-native mode leads to the bore-type rule, but
                // only in OnPluginDetail mode; other modes keep the old value. With no bore and
                // the native command, the model's hub surface type is used.
                if (typeModelData.AssemblyModelData.IsBoreCreated ||
                    typeModelData.HubKeywayModelData.HubKeywayCreationMode !=
                    KeywayCreationMode.UsingNativeCommand)
                {
                    if (typeModelData.HubKeywayModelData.HubKeywayCreationMode ==
                        KeywayCreationMode.OnPluginDetail)
                    {
                        typeModelData.AssemblyModelData.TypeOfConnectedShaftSurface =
                            (keyJointInput.CommonParameters.HubBoreType == HubBoreType.Cylinder ? TypeOfConnectedSurface.Cylinder : TypeOfConnectedSurface.Cone);
                    }
                }
                else
                {
                    typeModelData.AssemblyModelData.TypeOfConnectedShaftSurface =
                        keyJointInput.ParallelKey.Model.TypeOfConnectedHubSurface;
                }
            }
            typeModelData.KeyModelData.KeyFormType =
                keyJointInput.ParallelKey.Key.KeyFormType;
            typeModelData.KeyModelData.KeyEdgeType =
                keyJointInput.ParallelKey.Key.KeyEdgeType;
            typeModelData.KeyModelData.EdgeRemovalValue_eRV =
                keyJointInput.ParallelKey.Key.EdgeRemovalValue.Value;
            // Computed by the local rule above, after the key width and standard fields are in the
            // input.
            typeModelData.KeyModelData.IsJackingScrewUsed = IsJackingScrewUsed();
            typeModelData.KeyModelData.CurrentLength =
                keyJointInput.ParallelKey.Assembly.CurrentLength;

            // A plugin shaft with a cone bore uses the custom shaft length; otherwise the plain
            // shaft length is used. If neither a plugin nor a native shaft is selected,
            // ShaftStepLength keeps its previous value.
            if (keyJointInput.ParallelKey.Model.IsPluginShaftSelected)
            {
                if (keyJointInput.CommonParameters.HubBoreType ==
                    TFlex.Gears.Plugin.Connector.Wheel.HubBoreType.Cone)
                {
                    typeModelData.InfoModelData.ShaftStepLength =
                        keyJointInput.CommonParameters.CustomShaftLength;
                }
                else
                {
                    typeModelData.InfoModelData.ShaftStepLength =
                        keyJointInput.CommonParameters.ShaftLength;
                }
            }
            else if (keyJointInput.ParallelKey.Model.IsNativeShaftSelected)
            {
                typeModelData.InfoModelData.ShaftStepLength =
                    keyJointInput.CommonParameters.ShaftLength;
            }
            // On a cone, the key is centred on the governing length. A shaft of 80 and a key of 50
            // give an offset of (80 - 50) / 2 = 15. A master that is neither shaft nor hub puts
            // the key at 0. The result is copied back into the model.
            if (typeModelData.AssemblyModelData.TypeOfConnectedShaftSurface ==
                TypeOfConnectedSurface.Cone)
            {
                if (typeModelData.GeneralModelData.KeyPositioningMaster == KeyPositioningMaster.Shaft)
                {
                    keyJointInput.ParallelKey.Assembly.KeyOffsetAgainstBase.Set(
                        (keyJointInput.CommonParameters.CustomShaftLength -
                        keyJointInput.ParallelKey.Assembly.CurrentLength) / 2.0);
                }
                else if (typeModelData.GeneralModelData.KeyPositioningMaster ==
                        KeyPositioningMaster.Hub)
                {
                    keyJointInput.ParallelKey.Assembly.KeyOffsetAgainstBase.Set(
                        (keyJointInput.CommonParameters.CustomHubLength -
                        keyJointInput.ParallelKey.Assembly.CurrentLength) / 2.0);
                }
                else
                {
                    keyJointInput.ParallelKey.Assembly.KeyOffsetAgainstBase.Set(0.0);
                }
                typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB =
                    keyJointInput.ParallelKey.Assembly.KeyOffsetAgainstBase;
            }
            // Clamps a negative key offset to 0 in both the model and the input. A key of 90 on a
            // shaft of 80 would give -5 and ends at 0.
            if (typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB < 0.0)
            {
                typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB = 0.0;
                keyJointInput.ParallelKey.Assembly.KeyOffsetAgainstBase.Set(
                    typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB);
            }
            typeModelData.ShaftKeywayModelData.KeywayToolType =
                keyJointInput.ParallelKey.Tool.KeywayToolType;
            typeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD =
                keyJointInput.ParallelKey.Tool.CutterToolDiameter;
            typeModelData.ShaftKeywayModelData.CutterToolHeight_cTH =
                keyJointInput.ParallelKey.Tool.CutterToolHeight;
            typeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 =
                keyJointInput.ParallelKey.ShaftKeyway.ShaftKeywayHeight;
            typeModelData.ShaftKeywayModelData.IsKeywaySameAsKeyDimentions =
                keyJointInput.ParallelKey.ShaftKeyway.IsKeywaySameAsKeyDimentions;
            typeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL =
                keyJointInput.ParallelKey.ShaftKeyway.ShaftKeywayLength;
            typeModelData.ShaftKeywayModelData.ShaftKeywayPrototypeLength =
                keyJointInput.ParallelKey.ShaftKeyway.ShaftKeywayPrototypeLength;
            // A Cylinder surface takes the keyway offset as entered. Other surfaces recompute it and reset
            // the shaft diameter to the mean of the custom left and right diameters.
            if (typeModelData.AssemblyModelData.TypeOfConnectedShaftSurface == TypeOfConnectedSurface.Cylinder)
            {
                typeModelData.ShaftKeywayModelData.ShaftKeywayOffsetAgaistBase_shKOB =
                    keyJointInput.ParallelKey.ShaftKeyway.ShaftKeywayOffsetAgainstBase;
            }
            else
            {
                // When the keyway matches the key, it is centred like the key on a cone. If the
                // key's left side is flat, the input offset is moved back by half the assembly
                // width. Shaft 80, key 50 and width 12 give 15 - 6 = 9.
                if (typeModelData.ShaftKeywayModelData.IsKeywaySameAsKeyDimentions)
                {
                    typeModelData.ShaftKeywayModelData.ShaftKeywayOffsetAgaistBase_shKOB =
                        (keyJointInput.CommonParameters.CustomShaftLength -
                        keyJointInput.ParallelKey.Assembly.CurrentLength) / 2.0;
                    if (!IsLeftKeySideFlat(typeModelData))
                    {
                        keyJointInput.ParallelKey.ShaftKeyway.ShaftKeywayOffsetAgainstBase.Set(
                            typeModelData.ShaftKeywayModelData.ShaftKeywayOffsetAgaistBase_shKOB);
                    }
                    else
                    {
                        keyJointInput.ParallelKey.ShaftKeyway.ShaftKeywayOffsetAgainstBase.Set(
                            typeModelData.ShaftKeywayModelData.ShaftKeywayOffsetAgaistBase_shKOB -
                            typeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 2.0);
                    }
                }
                // Writes the mean of the custom left and right diameters to the input only.
                // ShaftDiameter_shD was copied earlier in this method, so this line does not
                // change it.
                keyJointInput.ParallelKey.Assembly.ShaftDiameter.Set(
                    ((double)keyJointInput.CommonParameters.CustomShaftLeftDiameter +
                    (double)keyJointInput.CommonParameters.CustomShaftRightDiameter) / 2.0);
            }
            typeModelData.ShaftKeywayModelData.ShaftKeywayEdgeType =
                keyJointInput.ParallelKey.ShaftKeyway.ShaftKeywayEdgeType;
            typeModelData.ShaftKeywayModelData.ShaftKeywayEdgeRemovalValue_shKERV = 0.0;
            // Reads the input offset set just above, so a flat-sided key can turn partial. Shaft
            // 80, key 76 and width 12 give 2 - 6 = -4, which is negative, so the keyway is
            // partial.
            typeModelData.ShaftKeywayModelData.IsKeywayPartial =
                IsParallelKeywayPartial(keyJointInput, typeModelData);
            // The creation modes are refreshed from the common parameters only here, after the
            // surface-type checks above have read the stored values.
            typeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode =
                keyJointInput.CommonParameters.ShaftKeywayCreationMode;
            typeModelData.ShaftKeywayModelData.KeywayWayoffReverse =
                keyJointInput.ParallelKey.Tool.KeywayWayoffReverse;
            typeModelData.ShaftKeywayModelData.WayoffThrough =
                keyJointInput.ParallelKey.Tool.WayoffThrough;
            typeModelData.HubKeywayModelData.IsHubKeywayCreatedOnPluginEntity =
                keyJointInput.CommonParameters.IsHubKeywayCreatedOnPluginEntity;
            typeModelData.HubKeywayModelData.HubKeywayCreationMode =
                keyJointInput.CommonParameters.HubKeywayCreationMode;
            typeModelData.HubKeywayModelData.HubKeywayEdgeType =
                keyJointInput.ParallelKey.HubKeyway.HubKeywayEdgeType;
            typeModelData.HubKeywayModelData.HubKeywayEdgeRemovalValue_hKERV = 0.0;
            typeModelData.HubKeywayModelData.HubKeywayHeight_ht2 = 0.0;
            // Has to run before the hub offset line, which halves the hub length this call may
            // set.
            SetBoreAndHubKeywayLength();

            // The hub offset is half the hub length: 40 gives 20.
            typeModelData.AssemblyModelData.HubOffset_hO =
                typeModelData.InfoModelData.HubLength / 2.0;
            // Uses shaft diameter, key height, assembly width and shaft keyway height, all of
            // which are set above.
            typeModelData.InfoModelData.MinPassingHubDiameter_mPHD =
                CommonCommands.CalculateMinPassingHubDiameter(
                    typeModelData.AssemblyModelData.ShaftDiameter_shD,
                    typeModelData.AssemblyModelData.KeyHeight_kH,
                    typeModelData.AssemblyModelData.KeyAssemblyWidth_kAW,
                    typeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1);

            // With no bore, the hub surface comes from the model input. With a bore, a Cylinder
            // bore type gives Cylinder and any other type gives Cone.
            if (!typeModelData.AssemblyModelData.IsBoreCreated)
            {
                typeModelData.AssemblyModelData.TypeOfConnectedHubSurface =
                    keyJointInput.ParallelKey.Model.TypeOfConnectedHubSurface;
            }
            else
            {
                typeModelData.AssemblyModelData.TypeOfConnectedHubSurface =
                    (keyJointInput.CommonParameters.HubBoreType == HubBoreType.Cylinder ? TypeOfConnectedSurface.Cylinder : TypeOfConnectedSurface.Cone);
            }

            // A cone with no shaft keyway takes its diameter from the mean of the custom hub
            // diameters. This replaces the shaft-side mean written to the same parameter above,
            // since a cone also takes that branch.
            if (typeModelData.AssemblyModelData.TypeOfConnectedShaftSurface ==
                TypeOfConnectedSurface.Cone &&
                !typeModelData.GeneralModelData.IsShaftKeywayToBeCreated)
            {
                keyJointInput.ParallelKey.Assembly.ShaftDiameter.Set(
                    ((double)keyJointInput.CommonParameters.CustomHubLeftDiameter +
                    (double)keyJointInput.CommonParameters.CustomHubRightDiameter) / 2.0);
            }
            typeModelData.TolerancesModelData.GeometryCalculationWithTolerances =
                keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
        }

        /// <summary>
        /// A negative shaft keyway offset counts as partial, while an offset of zero does not. The
        /// result depends only on the input offset.
        /// </summary>
        public static bool IsParallelKeywayPartial(KeyJoints.KeyJointInput keyJointInput,
            KeyTypeModelData typeModelData)
        {
            return keyJointInput.ParallelKey.ShaftKeyway.ShaftKeywayOffsetAgainstBase < 0.0;
        }

        /// <summary>
        /// Key forms 1, 5, 7 and 8 never have a flat left side. Forms 3 and 10 lose it only when
        /// the assembly is reversed. Every other form, and forms 3 and 10 when not reversed, return
        /// true.
        /// </summary>
        public static bool IsLeftKeySideFlat(KeyTypeModelData typeModelData)
        {
            if (typeModelData.KeyModelData.KeyFormType == KeyFormType.Type1 ||
                typeModelData.KeyModelData.KeyFormType == KeyFormType.Type5 ||
                typeModelData.KeyModelData.KeyFormType == KeyFormType.Type7 ||
                typeModelData.KeyModelData.KeyFormType == KeyFormType.Type8)
            {
                return false;
            }
            if (typeModelData.AssemblyModelData.IsParallelKeyAssemblyReversed &&
                (typeModelData.KeyModelData.KeyFormType == KeyFormType.Type3 ||
                typeModelData.KeyModelData.KeyFormType == KeyFormType.Type10))
            {
                return false;
            }
            return true;
        }
    }
}
