/*
 * Computes the surface-pressure safety of a key joint between shaft and hub, following the 1998 or
 * 2012 edition of DIN 6892 that the code switches between, and holds the lookup tables and
 * formulas this draws on. ExecuteNiemannAlgorithm reads and writes the instance's own properties.
 * It picks the edition, derives supporting lengths and areas, computes equivalent and maximum
 * pressures on the shaft and hub sides, and divides the key's permissible pressure by them. The
 * other methods are table lookups or closed formulas, and the static ones depend only on their
 * arguments. The friction-factor methods also clear significance flags on the instance, and
 * several helpers return 0 for enum values they do not list.
 */
using System;

namespace TFlex.Gears.Plugin.Key
{
    partial class KeyStressCalculationMethodDIN6892B
    {
        /// <summary>
        /// Runs the full pressure check and returns the smaller of the two key safeties. Only the
        /// key type and the chosen Niemann option are read from keyTypeModelData. Every other input
        /// is an instance property that must already be set: diameters, lengths, torques,
        /// materials, NumberOfkeys, ActiveHubWidth_c and LoadOffsetDistance_a0. Areas, factors,
        /// pressures and safeties are written back to properties as they are computed, so later
        /// steps and callers read them from there.
        /// </summary>
        public double ExecuteNiemannAlgorithm(KeyTypeModelData keyTypeModelData)
        {
            // Fixing the rule to equal lengths makes the switch below trim the shaft and hub
            // supporting lengths to whichever is shorter.
            MethodOfCalculationDifferenceOfShaftAndHubActiveLengths = MethodOfCalculationDifferenceOfShaftAndHubActiveLengths.EqualLengths;
            // The key type is taken from the model data here, while the geometry switch below uses
            // this.KeyGeometryType. If the selected option is neither Niemann4 nor Niemann5,
            // CalculationVersion keeps whatever value it held before this call.
            if (keyTypeModelData.GeneralModelData.KeyType == KeyType.Woodruff)
            {
                if (keyTypeModelData.StressCalculationModelData.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4)
                {
                    CalculationVersion = VersionOfStandard.DIN6892_1998;
                }
                else if (keyTypeModelData.StressCalculationModelData.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)
                {
                    CalculationVersion = VersionOfStandard.DIN6892_2012;
                }
            }
            else
            {
                if (keyTypeModelData.StressCalculationModelData.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4)
                {
                    CalculationVersion = VersionOfStandard.DIN6892_1998;
                }
                else if (keyTypeModelData.StressCalculationModelData.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                {
                    CalculationVersion = VersionOfStandard.DIN6892_2012;
                }
            }
            // Chamfers and the key foot height are zeroed before the area calculations, so any
            // values set earlier are discarded and take no part in the supporting areas.
            ShaftChamfer_scs1 = 0.0;
            HubChamfer_hcs2 = 0.0;
            KeyChamfer_r = 0.0;
            KeyFootHeight_a = 0.0;
            // When the factor is not entered by hand, it is looked up from the driving and driven
            // load types and overwrites any earlier ApplicationFactor_KA.
            if (!IsApplicationfactorInputManually)
            {
                ApplicationFactor_KA = ApplicationFactorCalculation(this.TypeOfLoadOfDrivingMachine, this.TypeOfLoadOfDrivenMachine);
            }
            switch (this.KeyGeometryType)
            {
                case KeyGeometryType.Parallel:
                    // For parallel (rectangular) keys the shaft groove depth is taken as half the key height.
                    // Other geometries keep the depth they already had.
                    ShaftGrooveDepth_st1 = KeyHeight_h / 2;
                    break;
                
                // For every non-parallel geometry the key's maximum length is set equal to the key
                // diameter before the supporting length is derived from it.
                default: 
                    KeyMaxLength = KeyDiameter_D;
                    break;
            }
            // Example: for a Woodruff key with KeyDiameter_D = 25, KeyMaxLength becomes 25 and the
            // supporting length is 25 × 0.977 = 24.425.
            KeySupportingLength_ltr = KeyLengthSupportingCalculation(KeyGeometryType, KeyFormType, KeyMaxLength, KeyWidth_b);
            // When the key length itself is the calculation target, the shaft and hub supporting
            // lengths are used exactly as given. Otherwise they are reconciled by the chosen rule.
            if (CalculationTarget != CalculationTarget.KeyLength)
            {
                switch (MethodOfCalculationDifferenceOfShaftAndHubActiveLengths)
                {
                    // Example: with l1tr = 40 and l2tr = 32, the shaft length is cut to 32. Equal
                    // lengths are left unchanged.
                    case MethodOfCalculationDifferenceOfShaftAndHubActiveLengths.EqualLengths:
                        if (ShaftSupportingKeyLength_l1tr > HubSupportingKeyLength_l2tr)
                        {
                            ShaftSupportingKeyLength_l1tr = HubSupportingKeyLength_l2tr;
                        }
                        else if (HubSupportingKeyLength_l2tr > ShaftSupportingKeyLength_l1tr)
                        {
                            HubSupportingKeyLength_l2tr = ShaftSupportingKeyLength_l1tr;
                        }
                        break;
                    // Under this rule the two lengths may differ by at most the key width.
                    // Example: with l1tr = 40, l2tr = 30 and b = 8, the difference of 10 exceeds
                    // 8, so l1tr becomes 38.
                    case MethodOfCalculationDifferenceOfShaftAndHubActiveLengths.DIN6892:
                        if (ShaftSupportingKeyLength_l1tr - HubSupportingKeyLength_l2tr > KeyWidth_b)
                        {
                            ShaftSupportingKeyLength_l1tr = HubSupportingKeyLength_l2tr + KeyWidth_b;
                        }
                        else if (HubSupportingKeyLength_l2tr - ShaftSupportingKeyLength_l1tr > KeyWidth_b)
                        {
                            HubSupportingKeyLength_l2tr = ShaftSupportingKeyLength_l1tr + KeyWidth_b;
                        }
                        break;}
            }
            
            // Both areas use the reconciled shaft and hub lengths, so the trimming above directly
            // changes the pressures computed below.
            ShaftSupportingArea_shSA = ShaftSupportingAreaSimplifiedCalculation(KeyGeometryType, ShaftDiameter_d, KeyWidth_b, ShaftSupportingKeyLength_l1tr, ShaftGrooveDepth_st1, KeyChamfer_r, ShaftChamfer_scs1, KeyFootHeight_a, KeyDiameter_D, KeyWhitneyOffsetHeight_kWOH);
            HubSupportingArea_hSA = HubSupportingAreaSimplifiedCalculation(KeyGeometryType, ShaftDiameter_d, KeyWidth_b, KeyHeight_h, HubSupportingKeyLength_l2tr, ShaftGrooveDepth_st1, KeyChamfer_r, HubChamfer_hcs2, ShaftChamfer_scs1, KeyDiameter_D);
            // Separate share factors are kept for the equivalent and the maximum pressure, because
            // the two pressures below use different ones.
            ShareFactor_KphiBeq = ShareFactorCalculation(NumberOfkeys, SurfacePressureType.Equivalent);
            ShareFactor_KphiBmax = ShareFactorCalculation(NumberOfkeys, SurfacePressureType.Maximum);
            KeyNumberFactor_z = KeyNumberFactorCalculation(NumberOfkeys);

            // The equivalent hub diameter lies between D1 and D2. It equals D2 when the active hub
            // width covers the supporting length, and it falls to D1 as c approaches 0. Example:
            // D2 = 80, D1 = 60, c = 20, l1tr = 40 gives (80/60)^4 = 3.1605, then 3.1605 × 0.5 +
            // 0.5 = 2.0802. Its fourth root is 1.2010, so the result is 80 / 1.2010 ≈ 66.6. If
            // both c and the length are 0, the ratio is 0/0 and the result is NaN.
            if (ActiveHubWidth_c > ShaftSupportingKeyLength_l1tr)
                HubEquivalentDiameter_D_shaft = HubBigOutsideDiameter_D2;
            else
                HubEquivalentDiameter_D_shaft = HubBigOutsideDiameter_D2 / Math.Pow(Math.Pow(HubBigOutsideDiameter_D2 / HubSmallOutsideDiameter_D1, 4) * (1 - ActiveHubWidth_c / ShaftSupportingKeyLength_l1tr) + ActiveHubWidth_c / ShaftSupportingKeyLength_l1tr, 1 / 4d);

            // Same weighting as on the shaft side, measured against the hub supporting length
            // instead.
            if (ActiveHubWidth_c > HubSupportingKeyLength_l2tr)
                HubEquivalentDiameter_D_hub = HubBigOutsideDiameter_D2;
            else
                HubEquivalentDiameter_D_hub = HubBigOutsideDiameter_D2 / Math.Pow(Math.Pow(HubBigOutsideDiameter_D2 / HubSmallOutsideDiameter_D1, 4) * (1 - ActiveHubWidth_c / HubSupportingKeyLength_l2tr) + ActiveHubWidth_c / HubSupportingKeyLength_l2tr, 1 / 4d);

            // The length factor k1 is computed once per side with that side's equivalent diameter
            // and length. The 2012 branch passes InterpolationMethod.None.
            if (CalculationVersion == VersionOfStandard.DIN6892_1998)
            {
                LengthFactor_k1_shaft = HelpCoefficient1998Calculation(HubEquivalentDiameter_D_shaft, ShaftDiameter_d, ShaftSupportingKeyLength_l1tr, LoadOffsetDistance_a0);
                LengthFactor_k1_hub = HelpCoefficient1998Calculation(HubEquivalentDiameter_D_hub, ShaftDiameter_d, HubSupportingKeyLength_l2tr, LoadOffsetDistance_a0);
            }
            else
            {
                LengthFactor_k1_shaft = HelpCoefficient2012Calculation(HubEquivalentDiameter_D_shaft, ShaftDiameter_d, ShaftSupportingKeyLength_l1tr, LoadOffsetDistance_a0, InterpolationMethod.None);
                LengthFactor_k1_hub = HelpCoefficient2012Calculation(HubEquivalentDiameter_D_hub, ShaftDiameter_d, HubSupportingKeyLength_l2tr, LoadOffsetDistance_a0, InterpolationMethod.None);
            }

            // The equivalent pressure is the larger of the shaft-side and hub-side values, each
            // 2000·KA·T·Kφ·k1 / (d·z·A). Example: KA = 1.25, T = 100, Kφ = 1, k1 = 1, d = 40, z =
            // 1, A = 200 gives 250000 / 8000 = 31.25. A zero area gives an infinite pressure.
            KeyPressureStressEq_kPEq = Math.Max(2000 * ApplicationFactor_KA * NominalTorque_Tnenn * ShareFactor_KphiBeq * LengthFactor_k1_shaft / (ShaftDiameter_d * KeyNumberFactor_z * ShaftSupportingArea_shSA), 2000 * ApplicationFactor_KA * NominalTorque_Tnenn * ShareFactor_KphiBeq * LengthFactor_k1_hub / (ShaftDiameter_d * KeyNumberFactor_z * HubSupportingArea_hSA));
            // The maximum pressure uses Tmax and the maximum share factor, and it has no
            // application factor.
            KeyPressureStressMax_kPMax = Math.Max(2000 * MaximumTorque_Tmax * ShareFactor_KphiBmax * LengthFactor_k1_shaft / (ShaftDiameter_d * KeyNumberFactor_z * ShaftSupportingArea_shSA), 2000 * MaximumTorque_Tmax * ShareFactor_KphiBmax * LengthFactor_k1_hub / (ShaftDiameter_d * KeyNumberFactor_z * HubSupportingArea_hSA));

            // The load-peak coefficient raises the allowed pressure only in the maximum-load
            // safety below.
            if (CalculationVersion == VersionOfStandard.DIN6892_1998)
            {
                LoadPeakFrequencyCoefficientForKey_kfl = LoadPeakFrequencyCoefficient1998Calculation(NumberOfLoadPeaks_NL, KeyMaterialPlasticityType);
            }
            else
            {
                LoadPeakFrequencyCoefficientForKey_kfl = LoadPeakFrequencyCoefficient2012Calculation(NumberOfLoadPeaks_NL, KeyMaterialPlasticityType);
            }

            KeySupportFactor_kfs = KeySupportFactorCalculation(CalculationVersion, KeyMaterialType, IsThereLackOfDataAboutMaterials);
            // The hardness influence is fixed at 1 here, so the permissible pressure is the key
            // support factor times the key yield point.
            KeyPermissibleSurfacePressure_kpzul = PermissibleSurfacePressureCalculation(KeyMaterialPlasticityType, KeySupportFactor_kfs, 1, KeyYeildPoint_kRe);
            // Example: permissible pressure 300 and equivalent pressure 150 give an equivalent
            // safety of 2. With kfl = 1.2 and maximum pressure 240, the maximum safety is 1.2 ×
            // 300 / 240 = 1.5, so the minimum safety is 1.5.
            KeyRequiredSafetyAgainstFlow_kSFeq = KeyPermissibleSurfacePressure_kpzul / KeyPressureStressEq_kPEq;
            KeyRequiredSafetyAgainstFlow_kSFmax = LoadPeakFrequencyCoefficientForKey_kfl * KeyPermissibleSurfacePressure_kpzul / KeyPressureStressMax_kPMax;
            KeyMinimalSafety_kSF = Math.Min(KeyRequiredSafetyAgainstFlow_kSFeq, KeyRequiredSafetyAgainstFlow_kSFmax);
            // The same minimum is stored under both properties before being returned.
            MinSafetyFactor = KeyMinimalSafety_kSF;
            return MinSafetyFactor;
        }
        /// <summary>
        /// Returns how much of a hub window of length hubWidth overlaps the key span from 0 to
        /// keyLength. The window starts at loadOffsetDistance minus loadPosition percent of
        /// hubWidth. Example: hubWidth = 50, loadPosition = 50, offset = 30, keyLength = 60 gives a
        /// start of 5 and an end of 55, so the result is 50. With offset = 10 the start clamps to 0
        /// and the end is 35, so the result is 35. The result is not clamped, so a window lying
        /// wholly past the key yields a negative width.
        /// </summary>
        public static double CalculateActiveHubWidth(double hubWidth, int loadPosition, double loadOffsetDistance, double keyLength)
        {
            // The window's right end is capped at the key length.
            double r = (loadOffsetDistance - hubWidth * loadPosition / 100 + hubWidth >= keyLength) ?
                    keyLength :
                    loadOffsetDistance - hubWidth * loadPosition / 100 + hubWidth;

            // The window's left end is floored at 0.
            double l = (loadOffsetDistance - hubWidth * loadPosition / 100 <= 0) ?
                    0 :
                    loadOffsetDistance - hubWidth * loadPosition / 100;

            return r - l;
        }
        /// <summary>
        /// Returns the application factor from a 4 × 4 table of driving and driven load types.
        /// Along each row the factor rises by 0.25 per step of driven-machine shock. The rows start
        /// at 1, 1.1, 1.25 and 1.5 for a uniform, light, moderate and heavy driving machine.
        /// Example: moderate-shock driving with light-shock driven gives 1.5.
        /// </summary>
        public static double ApplicationFactorCalculation(TypeOfLoadOfDrivingMachine typeOfLoadOfDrivingMachine, TypeOfLoadOfDrivenMachine typeOfLoadOfDrivenMachine)
        {
            // Any combination outside the table leaves 0, which makes the equivalent pressure in
            // ExecuteNiemannAlgorithm zero.
            double applicationFactor = 0;

            switch (typeOfLoadOfDrivingMachine)
            {
                case TypeOfLoadOfDrivingMachine.Uniform:
                    switch (typeOfLoadOfDrivenMachine)
                    {
                        case TypeOfLoadOfDrivenMachine.Uniform:
                            applicationFactor = 1;
                            break;
                        case TypeOfLoadOfDrivenMachine.LightShocks:
                            applicationFactor = 1.25;
                            break;
                        case TypeOfLoadOfDrivenMachine.ModerateShocks:
                            applicationFactor = 1.5;
                            break;
                        case TypeOfLoadOfDrivenMachine.HeavyShocks:
                            applicationFactor = 1.75;
                            break;
                    }
                    break;
                case TypeOfLoadOfDrivingMachine.LightShocks:
                    switch (typeOfLoadOfDrivenMachine)
                    {
                        case TypeOfLoadOfDrivenMachine.Uniform:
                            applicationFactor = 1.1;
                            break;
                        case TypeOfLoadOfDrivenMachine.LightShocks:
                            applicationFactor = 1.35;
                            break;
                        case TypeOfLoadOfDrivenMachine.ModerateShocks:
                            applicationFactor = 1.6;
                            break;
                        case TypeOfLoadOfDrivenMachine.HeavyShocks:
                            applicationFactor = 1.85;
                            break;
                    }
                    break;
                case TypeOfLoadOfDrivingMachine.ModerateShocks:
                    switch (typeOfLoadOfDrivenMachine)
                    {
                        case TypeOfLoadOfDrivenMachine.Uniform:
                            applicationFactor = 1.25;
                            break;
                        case TypeOfLoadOfDrivenMachine.LightShocks:
                            applicationFactor = 1.5;
                            break;
                        case TypeOfLoadOfDrivenMachine.ModerateShocks:
                            applicationFactor = 1.75;
                            break;
                        case TypeOfLoadOfDrivenMachine.HeavyShocks:
                            applicationFactor = 2;
                            break;
                    }
                    break;
                case TypeOfLoadOfDrivingMachine.HeavyShocks:
                    switch (typeOfLoadOfDrivenMachine)
                    {
                        case TypeOfLoadOfDrivenMachine.Uniform:
                            applicationFactor = 1.5;
                            break;
                        case TypeOfLoadOfDrivenMachine.LightShocks:
                            applicationFactor = 1.75;
                            break;
                        case TypeOfLoadOfDrivenMachine.ModerateShocks:
                            applicationFactor = 2;
                            break;
                        case TypeOfLoadOfDrivenMachine.HeavyShocks:
                            applicationFactor = 2.25;
                            break;
                    }
                    break;
            }
            return applicationFactor;
        }
        /// <summary>
        /// Converts a key's full length to its supporting length by form type. Forms 1, 5, 7 and 8
        /// lose a whole key width, forms 3 and 10 lose half a width, and the others keep the full
        /// length. Woodruff and Whitney keys keep 0.977 of the length. Example: L = 50, b = 10
        /// gives 40 for Type1 and 45 for Type3. KeyFullLengthCalculation applies the exact inverse.
        /// </summary>
        public static double KeyLengthSupportingCalculation(KeyGeometryType type, KeyFormType keyType, double keyMaxLength, double keyWidth)
        {
            // Geometry or form values not listed fall through and return the full length
            // unchanged.
            double result = keyMaxLength;
            switch (type)
            {
                case KeyGeometryType.Parallel:
                    switch (keyType)
                    {
                        case KeyFormType.Type1:
                        case KeyFormType.Type5:
                        case KeyFormType.Type7:
                        case KeyFormType.Type8:
                            result = keyMaxLength - keyWidth;
                            break;
                        case KeyFormType.Type2:
                        case KeyFormType.Type4:
                        case KeyFormType.Type6:
                        case KeyFormType.Type9:
                        case KeyFormType.Type11:
                        case KeyFormType.Type12:
                        case KeyFormType.Type13:
                        case KeyFormType.Type14:
                            result = keyMaxLength;
                            break;
                        case KeyFormType.Type3:
                        case KeyFormType.Type10:
                            result = keyMaxLength - keyWidth / 2;
                            break;
                    }
                    break;
                case KeyGeometryType.Woodruff:
                case KeyGeometryType.Whitney:
                    result = keyMaxLength * 0.977;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Returns the chord of a circle of diameter keyDiameter cut at depth keyHeight from its
        /// edge. The angle α satisfies cos α = (R − h)/R, and the result is D·sin α. The angle is
        /// converted to degrees and back, which leaves it unchanged. Example: D = 20, h = 5 gives
        /// cos α = 0.5, α = 60°, and 20 × 0.866 = 17.32. A height above the diameter pushes the
        /// acos argument below −1 and gives NaN.
        /// </summary>
        public static double KeyLengthSupportingWoodruffCalculation(double keyDiameter, double keyHeight)
        {
            double alpha = Utilities.ToDegrees(Math.Acos(((keyDiameter / 2) - keyHeight) / (keyDiameter / 2)));
            return keyDiameter * Math.Sin(Utilities.ToRadians(alpha));
        }
        /// <summary>
        /// Inverse of KeyLengthSupportingCalculation. It adds back the whole or half key width, or
        /// divides by 0.977, for the same form and geometry groups. Example: a Type1 supporting
        /// length of 40 with b = 10 returns 50.
        /// </summary>
        public static double KeyFullLengthCalculation(KeyGeometryType type, KeyFormType keyType, double keySupportingLength, double keyWidth)
        {
            double result = keySupportingLength;
            switch (type)
            {
                case KeyGeometryType.Parallel:
                    switch (keyType)
                    {
                        case KeyFormType.Type1:
                        case KeyFormType.Type5:
                        case KeyFormType.Type7:
                        case KeyFormType.Type8:
                            result = keySupportingLength + keyWidth;
                            break;
                        case KeyFormType.Type2:
                        case KeyFormType.Type4:
                        case KeyFormType.Type6:
                        case KeyFormType.Type9:
                        case KeyFormType.Type11:
                        case KeyFormType.Type12:
                        case KeyFormType.Type13:
                        case KeyFormType.Type14:
                            result = keySupportingLength;
                            break;
                        case KeyFormType.Type3:
                        case KeyFormType.Type10:
                            result = keySupportingLength + keyWidth / 2;
                            break;
                    }
                    break;
                case KeyGeometryType.Woodruff:
                case KeyGeometryType.Whitney:
                    result = keySupportingLength / 0.977;
                    break;
            }
            return result;
        }
        /// <summary>
        /// One key gives 1. Two keys give 2/3 for equivalent pressure and 5/9 for maximum pressure.
        /// Any other key count gives 0, and two keys with an unlisted pressure type keep the
        /// initial 1.
        /// </summary>
        public double ContactCoefficientCalculation(NumberOfKeyAssembles keyNumber, SurfacePressureType surfacePressureType)
        {
            double result = 1;
            switch (keyNumber)
            {
                case NumberOfKeyAssembles.One:
                    result = 1;
                    break;
                case NumberOfKeyAssembles.Two:
                    switch (surfacePressureType)
                    {
                        case SurfacePressureType.Equivalent:
                            result = 2d/3;
                            break;
                        case SurfacePressureType.Maximum:
                            result = 5d/9;
                            break;
                    }
                    break;
                default:
                    result = 0;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Same structure as the contact coefficient, with 0.75 and 0.9 for two keys, 1 for one key
        /// and 0 for other counts.
        /// </summary>
        public double LoadFactorCalculation(NumberOfKeyAssembles keyNumber, SurfacePressureType surfacePressureType)
        {
            double result = 1;
            switch (keyNumber)
            {
                case NumberOfKeyAssembles.One:
                    result = 1;
                    break;
                case NumberOfKeyAssembles.Two:
                    switch (surfacePressureType)
                    {
                        case SurfacePressureType.Equivalent:
                            result = 0.75;
                            break;
                        case SurfacePressureType.Maximum:
                            result = 0.9;
                            break;
                    }
                    break;
                default:
                    result = 0;
                    break;
            }
            return result;
        }
        /// <summary>
        /// The 1998 form is contact × distribution × force / (l·h). The 2012 form also multiplies
        /// by the friction factor and subtracts a²/(2·tan 15°) from the area for the key foot.
        /// Example: a = 2 removes 4 / (2 × 0.26795) ≈ 7.46 from l·h. An unlisted version returns 0.
        /// </summary>
        public double ShaftPressureStressEqCalculation(VersionOfStandard ver, double contactCoefficient, double loadDistributionCoefficient, double frictionFactorEq, double equivalentCircumferentialForce, double shaftSupportingKeyLength, double shaftSupportingKeyHeight, double keyFootHeight_a)
        {
            double result = 0;
            switch (ver)
            {
                case VersionOfStandard.DIN6892_1998:
                    result = contactCoefficient * loadDistributionCoefficient * equivalentCircumferentialForce / (shaftSupportingKeyLength * shaftSupportingKeyHeight);
                    break;
                case VersionOfStandard.DIN6892_2012:
                    result = contactCoefficient * loadDistributionCoefficient * frictionFactorEq * equivalentCircumferentialForce / (shaftSupportingKeyLength * shaftSupportingKeyHeight - Math.Pow(keyFootHeight_a, 2) / (2 * Math.Tan(Utilities.ToRadians(15))));
                    break;
                default:
                    break;
            }
            return result;
        }
        /// <summary>
        /// The hub side has no foot-height term, so the two editions differ only by the friction
        /// factor.
        /// </summary>
        public double HubPressureStressEqCalculation(VersionOfStandard ver, double contactCoefficient, double loadDistributionCoefficient, double frictionFactorEq, double equivalentCircumferentialForce, double hubSupportingKeyLength, double hubSupportingKeyHeight)
        {
            double result = 0;
            switch (ver)
            {
                case VersionOfStandard.DIN6892_1998:
                    result = contactCoefficient * loadDistributionCoefficient * equivalentCircumferentialForce / (hubSupportingKeyLength  * hubSupportingKeyHeight);
                    break;
                case VersionOfStandard.DIN6892_2012:
                    result = contactCoefficient * loadDistributionCoefficient * frictionFactorEq * equivalentCircumferentialForce / (hubSupportingKeyLength * hubSupportingKeyHeight);
                    break;
                default:
                    break;
            }
            return result;
        }
        /// <summary>
        /// Identical in form to the equivalent shaft pressure but fed with the maximum
        /// circumferential force and the maximum friction factor.
        /// </summary>
        public double ShaftPressureStressMaxCalculation(VersionOfStandard ver, double contactCoefficient, double loadDistributionCoefficient, double frictionFactorMax, double maximumCircumferentialForce, double shaftSupportingKeyLength, double shaftSupportingKeyHeight, double keyFootHeight_a)
        {
            double result = 0;
            switch (ver)
            {
                case VersionOfStandard.DIN6892_1998:
                    result = contactCoefficient * loadDistributionCoefficient * maximumCircumferentialForce / (shaftSupportingKeyLength * shaftSupportingKeyHeight);
                    break;
                case VersionOfStandard.DIN6892_2012:
                    result = contactCoefficient * loadDistributionCoefficient * frictionFactorMax * maximumCircumferentialForce / (shaftSupportingKeyLength * shaftSupportingKeyHeight - Math.Pow(keyFootHeight_a, 2) / (2 * Math.Tan(Utilities.ToRadians(15))));
                    break;
                default:
                    break;
            }
            return result;
        }
        /// <summary>
        /// Hub counterpart of the maximum pressure. There is no foot deduction, and an unlisted
        /// version returns 0.
        /// </summary>
        public double HubPressureStressMaxCalculation(VersionOfStandard ver, double contactCoefficient, double loadDistributionCoefficient, double frictionFactorMax, double maximumCircumferentialForce, double hubSupportingKeyLength, double hubSupportingKeyHeight)
        {
            double result = 0;
            switch (ver)
            {
                case VersionOfStandard.DIN6892_1998:
                    result = contactCoefficient * loadDistributionCoefficient * maximumCircumferentialForce / (hubSupportingKeyLength * hubSupportingKeyHeight);
                    break;
                case VersionOfStandard.DIN6892_2012:
                    result = contactCoefficient * loadDistributionCoefficient * frictionFactorMax * maximumCircumferentialForce /  (hubSupportingKeyLength * hubSupportingKeyHeight);
                    break;
                default:
                    break;
            }
            return result;
        }
        /// <summary>
        /// For one key the help coefficient is used as is. For two keys it becomes 2k − 1, so 1.3
        /// becomes 1.6. Other counts return 0.
        /// </summary>
        public double LoadDistributionCoefficientCalculation(NumberOfKeyAssembles keyNumber, double helpCoefficient_klambdaE)
        {
            switch (keyNumber)
            {
                case NumberOfKeyAssembles.One:
                    return helpCoefficient_klambdaE;
                case NumberOfKeyAssembles.Two:
                    return 2 * helpCoefficient_klambdaE - 1;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Returns the share of Tmax left after subtracting q·Tmin. Example: Tmax = 200, q = 0.5,
        /// Tmin = 100 gives (200 − 50) / 200 = 0.75. When q·Tmin reaches Tmax, it returns 1e-6
        /// instead of zero or a negative value and clears IsMaximumTorqueSignificant. The flag is
        /// only ever cleared here, so any reset to true has to happen before this call.
        /// </summary>
        public double FrictionFactorCalculation(double maximumTorque_Tmax, double minimumTorque_Trmin, double frictionFactorReductionCoefficient_q)
        {
            if (maximumTorque_Tmax > frictionFactorReductionCoefficient_q * minimumTorque_Trmin)
                return (maximumTorque_Tmax - frictionFactorReductionCoefficient_q * minimumTorque_Trmin) / maximumTorque_Tmax;
            else
            {
                IsMaximumTorqueSignificant = false;
                return 0.000001;
            }
        }
        /// <summary>
        /// Same rule as FrictionFactorCalculation, with the maximum-load reduction coefficient. It
        /// clears the same IsMaximumTorqueSignificant flag.
        /// </summary>
        public double FrictionMaximumFactorCalculation(double maximumTorque_Tmax, double minimumTorque_Trmin, double frictionFactorReductionCoefficient_qMax)
        {
            if (maximumTorque_Tmax > frictionFactorReductionCoefficient_qMax * minimumTorque_Trmin)
                return (maximumTorque_Tmax - frictionFactorReductionCoefficient_qMax * minimumTorque_Trmin) / maximumTorque_Tmax;
            else
            {
                IsMaximumTorqueSignificant = false;
                return 0.000001;
            }
        }
        /// <summary>
        /// Equivalent-torque version of the same rule. On the fallback path it clears
        /// IsNominalTorqueSignificant rather than the maximum-torque flag.
        /// </summary>
        public double FrictionEquivalentFactorCalculation(double equivalentTorque_Teq, double minimumTorque_Trmin, double frictionFactorReductionCoefficient_qEq)
        {
            if (equivalentTorque_Teq > frictionFactorReductionCoefficient_qEq * minimumTorque_Trmin)
                return (equivalentTorque_Teq - frictionFactorReductionCoefficient_qEq * minimumTorque_Trmin) / equivalentTorque_Teq;
            else
            {
                IsNominalTorqueSignificant = false;
                return 0.000001;
            }
        }
        /// <summary>
        /// 1998: the steels and ductile iron give 1.2, and flake graphite iron gives 1. 2012: the
        /// two groups give 1.3 and 1.1 when material data is lacking, and 1.7 and 1.4 otherwise. A
        /// material or version not matched returns 0, which zeroes any permissible pressure built
        /// from it.
        /// </summary>
        public double ShaftSupportFactorCalculation(VersionOfStandard versionOfStandard, ShaftMaterialType shaftMaterialType, bool isThereLackOfDataAboutMaterials)
        {
            switch (versionOfStandard)
            {
                case VersionOfStandard.DIN6892_1998:
                    switch (shaftMaterialType)
                    {
                        case ShaftMaterialType.RawSteel:
                        case ShaftMaterialType.QuenchedSteel:
                        case ShaftMaterialType.CarburizedSteel:
                        case ShaftMaterialType.DuctileIron:
                        case ShaftMaterialType.CastSteel:
                            return 1.2;
                        case ShaftMaterialType.FlakeGraphiteIron:
                            return 1;
                    }
                    return 0;
                case VersionOfStandard.DIN6892_2012:
                    switch (isThereLackOfDataAboutMaterials)
                    {
                        case true:
                            switch (shaftMaterialType)
                            {
                                case ShaftMaterialType.RawSteel:
                                case ShaftMaterialType.QuenchedSteel:
                                case ShaftMaterialType.CarburizedSteel:
                                case ShaftMaterialType.DuctileIron:
                                case ShaftMaterialType.CastSteel:
                                    return 1.3;
                                case ShaftMaterialType.FlakeGraphiteIron:
                                    return 1.1;
                            }
                            break;
                        case false:
                            switch (shaftMaterialType)
                            {
                                case ShaftMaterialType.RawSteel:
                                case ShaftMaterialType.QuenchedSteel:
                                case ShaftMaterialType.CarburizedSteel:
                                case ShaftMaterialType.DuctileIron:
                                case ShaftMaterialType.CastSteel:
                                    return 1.7;
                                case ShaftMaterialType.FlakeGraphiteIron:
                                    return 1.4;
                            }
                            break;
                    }
                    return 0;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Only carburized steel raises the hardness influence, to 1.15. All other materials,
        /// including unlisted ones, give 1.
        /// </summary>
        public double ShaftHardnessInfluenceCoefficientCalculation(ShaftMaterialType shaftMaterialType)
        {
            switch (shaftMaterialType)
            {
                case ShaftMaterialType.RawSteel:
                case ShaftMaterialType.QuenchedSteel:
                    return 1;
                case ShaftMaterialType.CarburizedSteel:
                    return 1.15;
                case ShaftMaterialType.DuctileIron:
                case ShaftMaterialType.CastSteel:
                    return 1;
                case ShaftMaterialType.FlakeGraphiteIron:
                    return 1;
                default:
                    return 1;
            }
        }
        /// <summary>
        /// Permissible pressure is support factor × hardness coefficient × yield point for both
        /// plastic and brittle materials. Example: 1.1 × 1 × 300 = 330. Any other plasticity type
        /// returns 0.
        /// </summary>
        public double PermissibleSurfacePressureCalculation(MaterialPlasticityType materialPlasticityType, double supportFactor, double hardnessInfluenceCoefficient, double yeildPoint)
        {
            double result = 0;
            switch (materialPlasticityType)
            {
                case MaterialPlasticityType.Plastic:
                    result = supportFactor * hardnessInfluenceCoefficient * yeildPoint;
                    break;
                case MaterialPlasticityType.Brittle:
                    result = supportFactor * hardnessInfluenceCoefficient * yeildPoint;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Hub support factor has no edition or data-lack dependence. The steels and ductile iron
        /// give 1.5, flake graphite iron gives 2, and unlisted materials give 1.
        /// </summary>
        public double HubSupportFactorCalculation(HubMaterialType hubMaterialType)
        {
            switch (hubMaterialType)
            {
                case HubMaterialType.RawSteel:
                case HubMaterialType.QuenchedSteel:
                case HubMaterialType.CarburizedSteel:
                case HubMaterialType.DuctileIron:
                case HubMaterialType.CastSteel:
                    return 1.5;
                case HubMaterialType.FlakeGraphiteIron:
                    return 2;
                default:
                    return 1;
            }
        }
        /// <summary>
        /// Same values as the shaft hardness coefficient: 1.15 for carburized steel, 1 otherwise.
        /// </summary>
        public double HubHardnessInfluenceCoefficientCalculation(HubMaterialType hubMaterialType)
        {
            switch (hubMaterialType)
            {
                case HubMaterialType.RawSteel:
                case HubMaterialType.QuenchedSteel:
                    return 1;
                case HubMaterialType.CarburizedSteel:
                    return 1.15;
                case HubMaterialType.DuctileIron:
                case HubMaterialType.CastSteel:
                    return 1;
                case HubMaterialType.FlakeGraphiteIron:
                    return 1;
                default:
                    return 1;
            }
        }
        /// <summary>
        /// 1998 gives 1 for raw, carburized and cast steel and ductile iron. 2012 gives 1.1 when
        /// material data is lacking and 1.4 otherwise. Materials outside those four, such as
        /// QuenchedSteel, return 0, and that makes the key's permissible pressure and safety 0 in
        /// ExecuteNiemannAlgorithm.
        /// </summary>
        public double KeySupportFactorCalculation(VersionOfStandard versionOfStandard, KeyMaterialType keyMaterialType, bool isThereLackOfDataAboutMaterials)
        {
            switch (versionOfStandard)
            {
                case VersionOfStandard.DIN6892_1998:
                    switch (keyMaterialType)
                    {
                        case
                            KeyMaterialType.RawSteel:
                        case
                            KeyMaterialType.CarburizedSteel:
                        case
                            KeyMaterialType.CastSteel:
                        case
                            KeyMaterialType.DuctileIron:
                            return 1;
                    }
                    return 0;
                case VersionOfStandard.DIN6892_2012:
                    switch (isThereLackOfDataAboutMaterials)
                    {
                        case true:
                            switch (keyMaterialType)
                            {
                                case
                                    KeyMaterialType.RawSteel:
                                case
                                    KeyMaterialType.CarburizedSteel:
                                case
                                    KeyMaterialType.CastSteel:
                                case
                                    KeyMaterialType.DuctileIron:
                                    return 1.1;
                            }
                            break;
                        case false:
                            switch (keyMaterialType)
                            {
                                case
                                    KeyMaterialType.RawSteel:
                                case
                                    KeyMaterialType.CarburizedSteel:
                                case
                                    KeyMaterialType.CastSteel:
                                case
                                    KeyMaterialType.DuctileIron:
                                    return 1.4;
                            }
                            break;
                    }
                    return 0;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Carburized steel gives 1.15. Every other key material, including unlisted ones, gives 1.
        /// </summary>
        public double KeyHardnessInfluenceCoefficientCalculation(KeyMaterialType keyMaterialType)
        {
            switch (keyMaterialType)
            {
                case KeyMaterialType.RawSteel:
                case KeyMaterialType.QuenchedSteel:
                    return 1;
                case KeyMaterialType.CarburizedSteel:
                    return 1.15;
                case KeyMaterialType.DuctileIron:
                case KeyMaterialType.CastSteel:
                    return 1;
                default:
                    return 1;
            }
        }
        /// <summary>
        /// Linear in log10 of the peak count between two fixed points. The slope m1_1 = 1 / (2 × (3
        /// − 7)) = −0.125 and n1_1 = 1.875 run plastic material from 1.5 at 10³ peaks to 1.0 at
        /// 10⁷. The values m1_2 = −0.15 and n1_2 = 1.75 run brittle material from 1.3 at 10³ to 1.0
        /// at 10⁵. Example: 10⁵ peaks on plastic material gives 1.875 − 0.625 = 1.25.
        /// </summary>
        public double LoadPeakFrequencyCoefficient1998Calculation(long numberOfLoadPeaks_NL, MaterialPlasticityType materialPlasticityType)
        {
            double m1_1 = 1 / (2 * ( Math.Log(1E3,10) - Math.Log(1E7, 10)));
            double n1_1 = 1.5 - m1_1 * Math.Log(1E3, 10);
            double m1_2 = 0.3 / (Math.Log(1E3, 10) - Math.Log(1E5, 10));
            double n1_2 = 1.3- m1_2 * Math.Log(1E3, 10);
            switch (materialPlasticityType)
            {
                case MaterialPlasticityType.Plastic:
                    if (numberOfLoadPeaks_NL <= 1000)
                    {
                        return 1.5;
                    }
                    else if (numberOfLoadPeaks_NL > 10E6)
                    {
                        return 1;
                    }
                    else
                    {
                        return n1_1 + m1_1 * Math.Log(numberOfLoadPeaks_NL, 10);
                    }
                case MaterialPlasticityType.Brittle:
                    if (numberOfLoadPeaks_NL <= 1000)
                    {
                        return 1.3;
                    }
                    else if (numberOfLoadPeaks_NL > 10E4)
                    {
                        return 1;
                    }
                    else
                    {
                        return n1_2 + m1_2 * Math.Log(numberOfLoadPeaks_NL, 10);
                    }
                default:
                    return 0;
            }

        }
        /// <summary>
        /// The 2012 line is 1.8 − 0.1·log10 N for plastic material, reaching 1 at 10⁸ (written
        /// 10E7). It is 1.6 − 0.1·log10 N for brittle material, reaching 1 at 10⁶ (written 10E5).
        /// Both start from 1.5 or 1.3 at 10³ peaks. Example: 10⁵ peaks on plastic material gives
        /// 1.3.
        /// </summary>
        public double LoadPeakFrequencyCoefficient2012Calculation(long numberOfLoadPeaks_NL, MaterialPlasticityType materialPlasticityType)
        {
            switch (materialPlasticityType)
            {
                case MaterialPlasticityType.Plastic:
                    if (numberOfLoadPeaks_NL <= 1000)
                    {
                        return 1.5;
                    }
                    else if (numberOfLoadPeaks_NL > 10E7)
                    {
                        return 1;
                    }
                    else
                    {
                        return 1.8 - 0.1 * Math.Log(numberOfLoadPeaks_NL, 10);
                    }
                case MaterialPlasticityType.Brittle:
                    if (numberOfLoadPeaks_NL <= 1000)
                    {
                        return 1.3;
                    }
                    else if (numberOfLoadPeaks_NL > 10E5)
                    {
                        return 1;
                    }
                    else
                    {
                        return 1.6 - 0.1 * Math.Log(numberOfLoadPeaks_NL, 10);
                    }
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Power-law fits in the number of load-direction changes. Below 100 changes the
        /// coefficient is 1, and the fits are tuned to meet that value. At N = 100 the fast curve
        /// gives 1.78225 × 0.5602 + 0.0018 ≈ 1.000, and the slow curve gives 2.3562 × 0.5215 −
        /// 0.2288 ≈ 1.000. Above 10¹⁰ (fast) or 10⁷ (slow) the coefficient is 0.1, and an unlisted
        /// speed returns 0.
        /// </summary>
        public double LoadDirectionChangingCoefficient1998Calculation(long frequencyOfChangeOfLoadDirection_Nw, TorqueVecocityChangeSpeed torqueVecocityChangeSpeed)
        {
            double a = 1.78225;
            double b = -0.125867;
            double c = 0.0017577;
            double d = 2.3562;
            double e = -0.1414;
            double f = -0.2288;
            switch (torqueVecocityChangeSpeed)
            {
                case TorqueVecocityChangeSpeed.Fast:
                    if (frequencyOfChangeOfLoadDirection_Nw < 100)
                    {
                        return 1;
                    }
                    else if (frequencyOfChangeOfLoadDirection_Nw > 10E9)
                    {
                        return 0.1;
                    }
                    else
                    {
                        return a * Math.Pow(frequencyOfChangeOfLoadDirection_Nw, b) + c;
                    }
                case TorqueVecocityChangeSpeed.Slow:
                    if (frequencyOfChangeOfLoadDirection_Nw < 100)
                    {
                        return 1;
                    }
                    else if (frequencyOfChangeOfLoadDirection_Nw > 10E6)
                    {
                        return 0.1;
                    }
                    else
                    {
                        // The slow fit is floored at 0.1 inside its range, matching the value
                        // returned above the upper cutoff.
                        return Math.Max(0.1, d * Math.Pow(frequencyOfChangeOfLoadDirection_Nw, e) + f);
                    }
                default:
                    return 0;
            }
        }
    }
}
