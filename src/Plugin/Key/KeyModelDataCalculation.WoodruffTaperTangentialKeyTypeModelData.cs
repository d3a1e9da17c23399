/*
 * Fills a KeyTypeModelData from a KeyJointInput for three key kinds, Woodruff, taper and
 * tangential, with one private method per kind in the partial KeyModelDataCalculation class. Each
 * method copies the kind's model, assembly, key, keyway, hub and tolerance settings into the
 * matching sub-objects of the model data. Each works out which keyways to build and runs a
 * CommonCommands shaft-diameter constrain step once the shaft diameter is stored. A local
 * SetBoreAndHubKeywayLength picks the hub keyway length and hub length, and the hub offset is then
 * set to half the hub length. Some results are written back into the input: KeyPositioningMaster,
 * CommonParameters.HubLength.Value and, for taper keys, Key.IsKeyReversed.
 */
using System.Linq;
using TFlex.Gears.Plugin.KeyJoints;

namespace TFlex.Gears.Plugin.Key
{
    partial class KeyModelDataCalculation
    {
        /// <summary>
        /// Builds the Woodruff model data, where the order of steps matters. The fit mapping reads
        /// the ISO3912/DIN6888 fit only after it has been copied. The CreateOnlyKey check comes
        /// after the KeywaysToCreate switch, so it overrides that switch. The positioning master is
        /// computed from typeModelData only after both keyway flags are settled.
        /// </summary>
        private static void CalculationWoodruffKeyTypeModelData(KeyJointInput keyJointInput, KeyTypeModelData typeModelData)
        {
            typeModelData.GeneralModelData.StandardForWoodruffKey = keyJointInput.Woodruff.Model.Standard;
            typeModelData.GeneralModelData.IsKeyToBeCreated = keyJointInput.Woodruff.Model.IsKeyToBeCreated;
            // For Woodruff keys the stress-calculation hub length is copied whether or not a
            // native hub is selected. The taper method copies it only for a native hub.
            typeModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD = keyJointInput.Woodruff.HubKeyway.HubLength;
            typeModelData.AssemblyModelData.DIN6888KeyRow = keyJointInput.Woodruff.Assembly.DIN6888KeyRow;
            typeModelData.HubKeywayModelData.IsNativeHubSelected = keyJointInput.Woodruff.HubKeyway.IsNativeHubSelected;
            typeModelData.GeneralModelData.TypeOfFitForWoodRuffISO3912DIN6888 = keyJointInput.Woodruff.Tolerances.TypeOfFitForWoodruffISO3912DIN6888;
            // For GOST24071 the Woodruff fit is not mapped, so TypeOfFit keeps whatever value it
            // already had. Fit values other than Normal and Close are not mapped either.
            if (typeModelData.GeneralModelData.StandardForWoodruffKey != StandardForWoodruffKey.GOST24071)
            {
                switch (typeModelData.GeneralModelData.TypeOfFitForWoodRuffISO3912DIN6888)
                {
                    case TypeOfFitForWoodruffISO3912DIN6888.Normal:
                        typeModelData.GeneralModelData.TypeOfFit = TypeOfFit.Normal;
                        break;
                    case TypeOfFitForWoodruffISO3912DIN6888.Close:
                        typeModelData.GeneralModelData.TypeOfFit = TypeOfFit.Close;
                        break;
                }
            }

            // A KeywaysToCreate value other than these three leaves both keyway flags as they
            // already were.
            switch (keyJointInput.Woodruff.Model.KeywaysToCreate)
            {
                case KeywaysToCreate.Both:
                    typeModelData.GeneralModelData.IsShaftKeywayToBeCreated = true;
                    typeModelData.GeneralModelData.IsHubKeywayToBeCreated = true;
                    break;
                case KeywaysToCreate.ShaftKeyway:
                    typeModelData.GeneralModelData.IsShaftKeywayToBeCreated = true;
                    typeModelData.GeneralModelData.IsHubKeywayToBeCreated = false;
                    break;
                case KeywaysToCreate.HubKeyway:
                    typeModelData.GeneralModelData.IsShaftKeywayToBeCreated = false;
                    typeModelData.GeneralModelData.IsHubKeywayToBeCreated = true;
                    break;
            }

            // The key alone is built, with no keyways, only when CreateOnlyKey is set and neither
            // keyway is already occupied. If either keyway is occupied, the flags from the switch
            // above stand.
            if (keyJointInput.Woodruff.Model.CreateOnlyKey && !keyJointInput.IsShaftKeywayOccupied() && !keyJointInput.IsHubKeywayOccupied())
            {
                typeModelData.GeneralModelData.IsShaftKeywayToBeCreated = false;
                typeModelData.GeneralModelData.IsHubKeywayToBeCreated = false;
            }

            // The same positioning master is stored on the model data and on the input's common
            // parameters, so both hold one value.
            typeModelData.GeneralModelData.KeyPositioningMaster = GetWoodruffKeyPositioningMaster(typeModelData);
            keyJointInput.CommonParameters.KeyPositioningMaster = typeModelData.GeneralModelData.KeyPositioningMaster;
            typeModelData.AssemblyModelData.IsKeyGaugeSelectionManual = keyJointInput.Woodruff.Assembly.IsKeyGaugeSelectionManual;
            typeModelData.AssemblyModelData.KeyAssemblyWidth_kAW = keyJointInput.Woodruff.Assembly.CustomWidth;
            typeModelData.AssemblyModelData.KeyHeight_kH = keyJointInput.Woodruff.Assembly.CustomHeight;
            typeModelData.AssemblyModelData.WoodruffKeyTypeSeries = keyJointInput.Woodruff.Assembly.WoodruffKeyTypeSeries;
            typeModelData.AssemblyModelData.ShaftDiameter_shD = keyJointInput.Woodruff.Assembly.ShaftDiameter;
            // The shaft-diameter constraint runs only in automatic gauge mode. It runs after the
            // custom width, height, series and shaft diameter are stored. In manual mode those
            // copied values are left as they are.
            if (!typeModelData.AssemblyModelData.IsKeyGaugeSelectionManual)
            {
                CommonCommands.WoodruffKeyShaftDiameterConstrain(typeModelData);
            }

            typeModelData.AssemblyModelData.AngleOfKeyRotation_aKR = keyJointInput.Woodruff.Assembly.AngleOfKeyRotation;
            typeModelData.AssemblyModelData.KeyDirectionBinding = keyJointInput.Woodruff.Assembly.KeyDirectionBinding;
            typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB = keyJointInput.Woodruff.Assembly.KeyOffsetAgainstBase;

            typeModelData.KeyModelData.KeyFormType = keyJointInput.Woodruff.Key.KeyFormType;
            // Woodruff keys get no edge removal here, whatever the input holds.
            typeModelData.KeyModelData.EdgeRemovalValue_eRV = 0;
            
            typeModelData.AssemblyModelData.KeyDiameter_kD = keyJointInput.Woodruff.Assembly.CustomDiameter;
            // The key length takes the same CustomWidth value as KeyAssemblyWidth_kAW above, so
            // the two are equal.
            typeModelData.AssemblyModelData.KeyLength_kL = keyJointInput.Woodruff.Assembly.CustomWidth;
            // Picks the shaft step length. For a plugin shaft, a cone hub bore in the common
            // parameters uses CustomShaftLength, and any other bore uses the connected plugin
            // shaft's MainLength. A native shaft uses ShaftLength. With neither selected the
            // length is 0. The plugin check comes first, so it wins if both flags are set.
            if (keyJointInput.Woodruff.ShaftKeyway.IsPluginShaftSelected)
            {
                if (keyJointInput.CommonParameters.HubBoreType == Connector.Wheel.HubBoreType.Cone)
                {
                    typeModelData.InfoModelData.ShaftStepLength = keyJointInput.CommonParameters.CustomShaftLength;
                }
                else
                {
                    typeModelData.InfoModelData.ShaftStepLength = keyJointInput.CommonParameters.ConnectedShaftPluginEntity.MainLength;
                }
            }
            else if (keyJointInput.Woodruff.ShaftKeyway.IsNativeShaftSelected)
            {
                typeModelData.InfoModelData.ShaftStepLength = keyJointInput.CommonParameters.ShaftLength;
            }
            else
            {
                typeModelData.InfoModelData.ShaftStepLength = 0;
            }
            typeModelData.AssemblyModelData.TypeOfConnectedShaftSurface = keyJointInput.Woodruff.Model.TypeOfConnectedShaftSurface;
            typeModelData.ShaftKeywayModelData.ShaftKeywayEdgeType = keyJointInput.Woodruff.ShaftKeyway.ShaftKeywayEdgeType;
            typeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 = keyJointInput.Woodruff.ShaftKeyway.ShaftKeywayHeight;
            // This cone test reads InfoModelData.HubBoreType, not the CommonParameters.HubBoreType
            // tested above. It places the key midway along the step: a step of 40 and a key
            // diameter of 22 give an offset of (40 - 22) / 2 = 9. For other bore types the offset
            // keeps its earlier value.
            if (typeModelData.InfoModelData.HubBoreType == Connector.Wheel.HubBoreType.Cone)
            {
                typeModelData.ShaftKeywayModelData.ShaftKeywayOffsetAgaistBase_shKOB = (typeModelData.InfoModelData.ShaftStepLength - typeModelData.AssemblyModelData.KeyDiameter_kD) / 2;
            }
            // The local function is declared after this call, which C# allows. It captures
            // keyJointInput and typeModelData and writes to both.
            SetBoreAndHubKeywayLength();
            void SetBoreAndHubKeywayLength()
            {
                // First stage: with a bore, a cylindrical shaft surface takes HubLength and any
                // other surface takes CustomHubLength, for both the keyway length and the info hub
                // length. Without a bore, the keyway length comes from AutoHubLength, and that
                // value is pushed into the input's HubLength. InfoModelData.HubLength is not set
                // in that case.
                if (keyJointInput.CommonParameters.CreateBore)
                {
                    if (typeModelData.AssemblyModelData.TypeOfConnectedShaftSurface == TypeOfConnectedSurface.Cylinder)
                    {
                        typeModelData.HubKeywayModelData.HubKeywayLength_hKL = keyJointInput.CommonParameters.HubLength;
                        typeModelData.InfoModelData.HubLength = keyJointInput.CommonParameters.HubLength;
                    }
                    else
                    {
                        typeModelData.HubKeywayModelData.HubKeywayLength_hKL = keyJointInput.CommonParameters.CustomHubLength;
                        typeModelData.InfoModelData.HubLength = keyJointInput.CommonParameters.CustomHubLength;
                    }
                }
                else
                {
                    typeModelData.HubKeywayModelData.HubKeywayLength_hKL = keyJointInput.CommonParameters.AutoHubLength;
                    keyJointInput.CommonParameters.HubLength.Value = keyJointInput.CommonParameters.AutoHubLength;
                }

                // Second stage, which overrides the first. With automatic keyway length, both
                // lengths become AutoHubLength. Otherwise a native hub resets only the keyway
                // length, and the info hub length keeps what the first stage set. Example: bore,
                // cylinder, HubLength 50, AutoHubLength 30 and automatic length give a keyway
                // length and hub length of 30.
                if (typeModelData.HubKeywayModelData.IsAutoHubKeywayLength)
                {
                    typeModelData.HubKeywayModelData.HubKeywayLength_hKL =
                        keyJointInput.CommonParameters.AutoHubLength;
                    typeModelData.InfoModelData.HubLength = keyJointInput.CommonParameters.AutoHubLength;
                }
                else if (typeModelData.HubKeywayModelData.IsNativeHubSelected)
                {
                    if (typeModelData.AssemblyModelData.TypeOfConnectedShaftSurface == TypeOfConnectedSurface.Cylinder)
                    {
                        typeModelData.HubKeywayModelData.HubKeywayLength_hKL =
                            keyJointInput.CommonParameters.HubLength;
                    }
                    else
                    {
                        typeModelData.HubKeywayModelData.HubKeywayLength_hKL =
                            keyJointInput.CommonParameters.CustomHubLength;
                    }
                }
            }

            // The hub offset is half the hub length left by the local function, so a hub length of
            // 30 gives 15.
            typeModelData.AssemblyModelData.HubOffset_hO = typeModelData.InfoModelData.HubLength / 2;
            // This reads the model data's IsBoreCreated, not CommonParameters.CreateBore. With a
            // bore, a Cylinder bore type maps to a Cylinder hub surface and every other bore type
            // maps to Cone. Without a bore, the hub surface comes straight from the Woodruff model
            // settings.
            if (typeModelData.AssemblyModelData.IsBoreCreated)
            {
                
                    typeModelData.AssemblyModelData.TypeOfConnectedHubSurface =
                        keyJointInput.CommonParameters.HubBoreType ==
                        Connector.Wheel.HubBoreType.Cylinder
                            ? TypeOfConnectedSurface.Cylinder
                            : TypeOfConnectedSurface.Cone;
                
            }
            else
            {
                typeModelData.AssemblyModelData.TypeOfConnectedHubSurface =
                    keyJointInput.Woodruff.Model.TypeOfConnectedHubSurface;
            }
            typeModelData.HubKeywayModelData.HubKeywayEdgeType = keyJointInput.Woodruff.HubKeyway.HubKeywayEdgeType;
            typeModelData.HubKeywayModelData.HubOuterDiameter = keyJointInput.Woodruff.HubKeyway.HubOuterDiameter;
            typeModelData.TolerancesModelData.GeometryCalculationWithTolerances = keyJointInput.Woodruff.Tolerances.GeometryCalculationWithTolerances;
        }

        /// <summary>
        /// Builds the taper model data, and its order differs from the Woodruff one. The
        /// positioning master is computed before the CreateOnlyKey and standard checks clear keyway
        /// flags. DIN6881 and DIN6889 never get a shaft keyway. Gauge selection is manual only for
        /// ISOR774, and the shaft-diameter constraint always runs.
        /// </summary>
        private static void CalculationTaperKeyTypeModelData(KeyJointInput keyJointInput, KeyTypeModelData typeModelData)
        {
            typeModelData.GeneralModelData.StandardForTaperKey = keyJointInput.Taper.Model.Standard;
            typeModelData.GeneralModelData.IsKeyToBeCreated = keyJointInput.Taper.Model.IsKeyToBeCreated;
            typeModelData.HubKeywayModelData.IsNativeHubSelected = keyJointInput.Taper.HubKeyway.IsNativeHubSelected;
            typeModelData.GeneralModelData.GetGeometryCalculationWithTolerances = keyJointInput.Taper.Tolerances.GeometryCalculationWithTolerances;
            // The stress-calculation hub length is copied only when a native hub is selected.
            // Otherwise it keeps its earlier value.
            if (typeModelData.HubKeywayModelData.IsNativeHubSelected)
            {
                typeModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD = keyJointInput.Taper.HubKeyway.HubLength;
            }

            switch (keyJointInput.Taper.Model.KeywaysToCreate)
            {
                case KeywaysToCreate.Both:
                    typeModelData.GeneralModelData.IsShaftKeywayToBeCreated = true;
                    typeModelData.GeneralModelData.IsHubKeywayToBeCreated = true;
                    break;
                case KeywaysToCreate.ShaftKeyway:
                    typeModelData.GeneralModelData.IsShaftKeywayToBeCreated = true;
                    typeModelData.GeneralModelData.IsHubKeywayToBeCreated = false;
                    break;
                case KeywaysToCreate.HubKeyway:
                    typeModelData.GeneralModelData.IsShaftKeywayToBeCreated = false;
                    typeModelData.GeneralModelData.IsHubKeywayToBeCreated = true;
                    break;
            }

          
            // At this point the keyway flags reflect only the KeywaysToCreate switch. The later
            // CreateOnlyKey and DIN checks do not feed into the positioning master.
            typeModelData.GeneralModelData.KeyPositioningMaster = GetTaperKeyPositioningMaster(typeModelData);
            keyJointInput.CommonParameters.KeyPositioningMaster = typeModelData.GeneralModelData.KeyPositioningMaster;
            // This clears both keyways only when neither is already occupied, as in the Woodruff
            // method.
            if (keyJointInput.Taper.Model.CreateOnlyKey && !keyJointInput.IsShaftKeywayOccupied() && !keyJointInput.IsHubKeywayOccupied())
            {
                typeModelData.GeneralModelData.IsShaftKeywayToBeCreated = false;
                typeModelData.GeneralModelData.IsHubKeywayToBeCreated = false;
            }

            // This runs after the CreateOnlyKey check, so for DIN6881 and DIN6889 the shaft keyway
            // flag ends false whatever KeywaysToCreate says. The hub keyway flag is untouched.
            if (typeModelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.DIN6881
               || typeModelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.DIN6889)
            {
                typeModelData.GeneralModelData.IsShaftKeywayToBeCreated = false;
            }

            typeModelData.AssemblyModelData.KeyAssemblyWidth_kAW = keyJointInput.Taper.Assembly.CustomWidth;
            typeModelData.AssemblyModelData.KeyHeight_kH = keyJointInput.Taper.Assembly.CustomHeight;
            typeModelData.AssemblyModelData.KeyLength_kL = keyJointInput.Taper.Assembly.CustomLength;
            // A gauge index is taken only when GaugeNumber is below the gauge count. Example: with
            // 3 gauges, GaugeNumber 2 takes the third gauge's OrdinalNumber, while GaugeNumber 3
            // leaves SelectedEntityIndex unchanged.
            if (keyJointInput.Taper.Assembly.AvailableGauges.Count > keyJointInput.Taper.Assembly.GaugeNumber && keyJointInput.Taper.Assembly.AvailableGauges.Count > 0)
            {
                typeModelData.AssemblyModelData.SelectedEntityIndex = keyJointInput.Taper.Assembly.AvailableGauges.ElementAt(keyJointInput.Taper.Assembly.GaugeNumber).OrdinalNumber;
            }

            // Only ISOR774 switches to manual gauge selection; every other taper standard is
            // automatic. The flag is set before the constraint call below.
            if (typeModelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.ISOR774)
            {
                typeModelData.AssemblyModelData.IsKeyGaugeSelectionManual = true;
            }
            else
            {
                typeModelData.AssemblyModelData.IsKeyGaugeSelectionManual = false;
            }
           

            typeModelData.AssemblyModelData.ShaftDiameter_shD = keyJointInput.Taper.Assembly.ShaftDiameter;
            // Unlike the Woodruff method, the constraint is called whether selection is manual or
            // automatic.
            CommonCommands.TaperKeyShaftDiameterConstrain(typeModelData);


            typeModelData.AssemblyModelData.AngleOfKeyRotation_aKR = keyJointInput.Taper.Assembly.AngleOfKeyRotation;
            typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB = keyJointInput.Taper.Assembly.KeyOffsetAgainstBase;
            typeModelData.AssemblyModelData.IsAssemblyCrucial = keyJointInput.Taper.Assembly.IsAssemblyCrucial;
            typeModelData.AssemblyModelData.IsKeyFittedAccordingToTolerances = keyJointInput.Taper.Assembly.EntityPositionAccordingToTolerances;
            typeModelData.AssemblyModelData.IsKeyAssemblyReversed = keyJointInput.Taper.Key.IsKeyReversed;
            typeModelData.KeyModelData.KeyFormType = keyJointInput.Taper.Key.KeyFormType;
            typeModelData.KeyModelData.KeyEdgeType = keyJointInput.Taper.Key.KeyEdgeType;
            // When a hub keyway is to be created and the key has a head, the input's IsKeyReversed
            // is forced true. IsKeyAssemblyReversed was copied a few lines earlier, so the model
            // data keeps the value read before this change.
            if (typeModelData.GeneralModelData.IsHubKeywayToBeCreated 
                && keyJointInput.Taper.HasHead())
            {
                keyJointInput.Taper.Key.IsKeyReversed = true;
            }
            typeModelData.ShaftKeywayModelData.KeywayToolType = keyJointInput.Taper.Tool.KeywayToolType;
            typeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD = keyJointInput.Taper.Tool.CutterToolDiameter;
            typeModelData.ShaftKeywayModelData.CutterToolHeight_cTH = keyJointInput.Taper.Tool.CutterToolHeight;
            typeModelData.ShaftKeywayModelData.ShaftKeywayOffsetAgaistBase_shKOB = keyJointInput.Taper.ShaftKeyway.ShaftKeywayOffsetAgainstBase;
            // The partial flag is worked out from the input's offset and the keyway choice, so it
            // does not depend on the model values set around it.
            typeModelData.ShaftKeywayModelData.IsKeywayPartial = IsTaperKeywayPartial(keyJointInput, typeModelData);
            typeModelData.ShaftKeywayModelData.ShaftKeywayEdgeType = keyJointInput.Taper.ShaftKeyway.ShaftKeywayEdgeType;
            // Keyway dimensions count as independent exactly when the input says the keyway is not
            // the same as the key dimensions.
            typeModelData.ShaftKeywayModelData.AreKeywayDimentionsIndependent = !keyJointInput.Taper.ShaftKeyway.IsKeywaySameAsKeyDimentions;
            // ToRightEdge turns the shaft keyway 180 degrees. ToCenter and every other binding
            // option leave it at 0.
            if (keyJointInput.CommonParameters.ShaftKeywayBindingOptions == Plugin.Machinery.BindingOptions.ToCenter)
            {
                typeModelData.ShaftKeywayModelData.ShaftKeywayZRotation_shKZR = 0;
            }
            else if (keyJointInput.CommonParameters.ShaftKeywayBindingOptions == Plugin.Machinery.BindingOptions.ToRightEdge)
            {
                typeModelData.ShaftKeywayModelData.ShaftKeywayZRotation_shKZR = 180;
            }
            else
            {
                typeModelData.ShaftKeywayModelData.ShaftKeywayZRotation_shKZR = 0;
            }

            typeModelData.AssemblyModelData.TypeOfConnectedShaftSurface = keyJointInput.Taper.Model.TypeOfConnectedShaftSurface;
            // For a custom key the keyway length and width are taken from the custom key size. The
            // length is reassigned from the shaft keyway input a few lines below, so only the
            // width set here stays.
            if (typeModelData.GeneralModelData.KeyCreationType == KeyCreationType.Custom)
            {
                typeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL =
                keyJointInput.Taper.Assembly.CustomLength;
                typeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW =
                    keyJointInput.Taper.Assembly.CustomWidth;
            }

            typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions = keyJointInput.CommonParameters.ShaftKeywayBindingOptions;
            typeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = keyJointInput.Taper.ShaftKeyway.ShaftKeywayLength;
            typeModelData.ShaftKeywayModelData.ShaftKeywayPrototypeLength =
                keyJointInput.Taper.ShaftKeyway.ShaftKeywayPrototypeLength;
            typeModelData.ShaftKeywayModelData.KeywayWayoffReverse = keyJointInput.Taper.ShaftKeyway.KeywayWayoffReverse;
            typeModelData.ShaftKeywayModelData.WayoffThrough = keyJointInput.Taper.ShaftKeyway.WayoffThrough;
            typeModelData.HubKeywayModelData.IsFlatCutUsed = keyJointInput.Taper.ShaftKeyway.IsFlatCutUsed;
            // This taper version has no cylinder/cone split. With a bore it always uses HubLength,
            // and a native hub without automatic length uses HubLength too.
            SetBoreAndHubKeywayLength();
            void SetBoreAndHubKeywayLength()
            {
                if (keyJointInput.CommonParameters.CreateBore)
                {
                        typeModelData.HubKeywayModelData.HubKeywayLength_hKL = keyJointInput.CommonParameters.HubLength;
                        typeModelData.InfoModelData.HubLength = keyJointInput.CommonParameters.HubLength;
                }
                else
                {
                    typeModelData.HubKeywayModelData.HubKeywayLength_hKL = keyJointInput.CommonParameters.AutoHubLength;
                    keyJointInput.CommonParameters.HubLength.Value = keyJointInput.CommonParameters.AutoHubLength;
                }

                if (typeModelData.HubKeywayModelData.IsAutoHubKeywayLength)
                {
                    typeModelData.HubKeywayModelData.HubKeywayLength_hKL =
                        keyJointInput.CommonParameters.AutoHubLength;
                    typeModelData.InfoModelData.HubLength = keyJointInput.CommonParameters.AutoHubLength;
                }
                else if (typeModelData.HubKeywayModelData.IsNativeHubSelected)
                {
                    typeModelData.HubKeywayModelData.HubKeywayLength_hKL =
                        keyJointInput.CommonParameters.HubLength;
                }
            }
            typeModelData.HubKeywayModelData.HubKeywayEdgeType = keyJointInput.Taper.HubKeyway.HubKeywayEdgeType;
            // The hub keyway rotation follows the same rule as the shaft keyway: ToRightEdge gives
            // 180 degrees and any other option gives 0.
            if (keyJointInput.CommonParameters.HubKeywayBindingOptions == Plugin.Machinery.BindingOptions.ToCenter)
            {
                typeModelData.HubKeywayModelData.HubKeywayZRotation_hKZR = 0;
            }
            else if (keyJointInput.CommonParameters.HubKeywayBindingOptions == Plugin.Machinery.BindingOptions.ToRightEdge)
            {
                typeModelData.HubKeywayModelData.HubKeywayZRotation_hKZR = 180;
            }
            else
            {
                typeModelData.HubKeywayModelData.HubKeywayZRotation_hKZR = 0;
            }

            typeModelData.AssemblyModelData.TypeOfConnectedHubSurface = keyJointInput.Taper.Model.TypeOfConnectedHubSurface;
            typeModelData.HubKeywayModelData.HubOuterDiameter = keyJointInput.Taper.HubKeyway.HubOuterDiameter;
            // The hub offset is half the hub length left by the local function, for example 40
            // gives 20.
            typeModelData.AssemblyModelData.HubOffset_hO = typeModelData.InfoModelData.HubLength / 2;
            typeModelData.TolerancesModelData.GeometryCalculationWithTolerances = keyJointInput.Taper.Tolerances.GeometryCalculationWithTolerances;
        }

        /// <summary>
        /// With both keyways, a shaft keyway counts as partial when its offset against the base is
        /// zero or less. Otherwise the shaft-hub start offset is added first. Example: an offset of
        /// -5 with Both is partial. An offset of -5 plus a start offset of 8 gives 3, which is not
        /// partial. A sum of exactly 0 counts as partial.
        /// </summary>
        public static bool IsTaperKeywayPartial(KeyJointInput keyJointInput, KeyTypeModelData typeModelData)
        {
            if (keyJointInput.Taper.Model.KeywaysToCreate == KeywaysToCreate.Both)
            {
                return keyJointInput.Taper.ShaftKeyway.ShaftKeywayOffsetAgainstBase <= 0;
            }

            return (keyJointInput.Taper.ShaftKeyway.ShaftKeywayOffsetAgainstBase + keyJointInput.CommonParameters.ShaftHubStartOffset) <= 0;
        }

        /// <summary>
        /// Builds the tangential model data. The key, the shaft keyway and the hub keyway are
        /// always created here. The key height is fixed at 0, and the input height goes to
        /// TangentialKeyAssemblyHeight instead. The angle between key pairs is 120 or 180 degrees.
        /// </summary>
        private static void CalculationTangentialKeyTypeModelData(KeyJointInput keyJointInput, KeyTypeModelData typeModelData)
        {
            typeModelData.GeneralModelData.StandardForTangentialKey = keyJointInput.Tangential.Model.StandardForTangentialKey;
            // The slope is set right after the standard is stored on the model data, and before
            // any assembly sizes are copied.
            SetSlopeForTangentialKey(typeModelData, keyJointInput);
            typeModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD = keyJointInput.Tangential.HubKeyway.HubLength;

            typeModelData.GeneralModelData.IsKeyToBeCreated = true;
            typeModelData.GeneralModelData.IsShaftKeywayToBeCreated = true;
            typeModelData.GeneralModelData.IsHubKeywayToBeCreated = true;
            typeModelData.HubKeywayModelData.IsNativeHubSelected = keyJointInput.Tangential.HubKeyway.IsNativeHubSelected;

            // The shaft-keyway selection below assigns ShaftStepLength again in each of its three
            // branches, so the final value comes from there.
            typeModelData.InfoModelData.ShaftStepLength = keyJointInput.CommonParameters.ShaftLength;
            typeModelData.AssemblyModelData.KeyAssemblyWidth_kAW = keyJointInput.Tangential.Assembly.CustomWidth; 
            typeModelData.AssemblyModelData.KeyHeight_kH = 0;
            typeModelData.AssemblyModelData.KeyLength_kL = keyJointInput.Tangential.Assembly.KeyLength; 
             typeModelData.AssemblyModelData.ShaftDiameter_shD = keyJointInput.Tangential.Assembly.ShaftDiameter;
            // The constraint runs after the width, length and shaft diameter are stored. There is
            // no manual-mode check for tangential keys.
            CommonCommands.TangentialKeyShaftDiameterConstrain(typeModelData);
            // Angle120 gives 120 degrees between the key pairs; any other choice gives 180.
            typeModelData.AssemblyModelData.AngleBetweenTangentialKeys_aTk = keyJointInput.Tangential.Assembly.AngleBetweenTangentialKeys == AngleBetweenTangentialkeys.Angle120 ? 120 : 180;
            typeModelData.AssemblyModelData.AngleOfKeyRotation_aKR = keyJointInput.Tangential.Assembly.AngleOfKeyRotation;
            typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB = keyJointInput.Tangential.Assembly.KeyOffsetAgainstBase;
            typeModelData.AssemblyModelData.AreConditionsSevere = keyJointInput.Tangential.Assembly.AreConditionsSevere;
            typeModelData.KeyModelData.EdgeRemovalValue_eRV = keyJointInput.Tangential.Key.EdgeRemovalValue;
            // The tangential key offset is fixed at 0 here rather than read from the input.
            typeModelData.KeyModelData.TangentialKeyOffset = 0;
            typeModelData.KeyModelData.TangentialKeyAssemblyHeight = keyJointInput.Tangential.Assembly.CustomHeight;
            // An end-mill cutter stays an end-mill cutter; every other tangential tool type
            // becomes a face cutter. Neither has a runout.
            typeModelData.ShaftKeywayModelData.KeywayToolType = keyJointInput.Tangential.Tool.TangentialKeywayToolType == TangentialKeywayToolType.EndmillCutter ? KeywayToolType.EndmillCutterWithoutWayout : KeywayToolType.FaceCutterWithoutWayout;
            // Unlike the Woodruff method, a plugin shaft always uses the plugin entity's
            // MainLength, with no cone-bore case. A native shaft uses ShaftLength, and with
            // neither selected the length is 0.
            if (keyJointInput.Tangential.ShaftKeyway.IsPluginShaftSelected)
            {
                typeModelData.InfoModelData.ShaftStepLength = keyJointInput.CommonParameters.ConnectedShaftPluginEntity.MainLength;
            }
            else if (keyJointInput.Tangential.ShaftKeyway.IsNativeShaftSelected)
            {
                typeModelData.InfoModelData.ShaftStepLength = keyJointInput.CommonParameters.ShaftLength;
            }
            else
            {
                typeModelData.InfoModelData.ShaftStepLength = 0;
            }
            typeModelData.AssemblyModelData.TypeOfConnectedShaftSurface = keyJointInput.Tangential.Model.TypeOfConnectedShaftSurface;
            typeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD = keyJointInput.Tangential.Tool.CutterToolDiameter;
            typeModelData.ShaftKeywayModelData.CutterToolHeight_cTH = keyJointInput.Tangential.Tool.CutterToolHeight;
            typeModelData.ShaftKeywayModelData.IsKeywaySameAsKeyDimentions = keyJointInput.Tangential.ShaftKeyway.IsKeywaySameAsKeyDimentions;
            typeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = keyJointInput.Tangential.ShaftKeyway.ShaftKeywayLength;

            // This matches the taper version: with a bore it uses HubLength for both lengths, and
            // without one AutoHubLength is pushed into the input. Automatic keyway length then
            // overrides both lengths, and otherwise a native hub resets only the keyway length.
            SetBoreAndHubKeywayLength();
            void SetBoreAndHubKeywayLength()
            {
               if (keyJointInput.CommonParameters.CreateBore)
                {
                    typeModelData.HubKeywayModelData.HubKeywayLength_hKL = keyJointInput.CommonParameters.HubLength;
                    typeModelData.InfoModelData.HubLength = keyJointInput.CommonParameters.HubLength;
                }
                else
                {
                    typeModelData.HubKeywayModelData.HubKeywayLength_hKL = keyJointInput.CommonParameters.AutoHubLength;
                    keyJointInput.CommonParameters.HubLength.Value = keyJointInput.CommonParameters.AutoHubLength;
                }

                if (typeModelData.HubKeywayModelData.IsAutoHubKeywayLength)
                {
                    typeModelData.HubKeywayModelData.HubKeywayLength_hKL = keyJointInput.CommonParameters.AutoHubLength;
                    typeModelData.InfoModelData.HubLength = keyJointInput.CommonParameters.AutoHubLength;
                    
                }
                else if (typeModelData.HubKeywayModelData.IsNativeHubSelected)
                {
                    typeModelData.HubKeywayModelData.HubKeywayLength_hKL = keyJointInput.CommonParameters.HubLength;
                }
            }
            typeModelData.AssemblyModelData.TypeOfConnectedHubSurface = keyJointInput.Tangential.Model.TypeOfConnectedHubSurface;
            typeModelData.HubKeywayModelData.HubOuterDiameter = keyJointInput.Tangential.HubKeyway.HubOuterDiameter;
            // The hub offset is half the resulting hub length, for example 60 gives 30.
            typeModelData.AssemblyModelData.HubOffset_hO = typeModelData.InfoModelData.HubLength / 2;
            typeModelData.TolerancesModelData.GeometryCalculationWithTolerances = keyJointInput.Tangential.Tolerances.GeometryCalculationWithTolerances;
        }
    }
}
