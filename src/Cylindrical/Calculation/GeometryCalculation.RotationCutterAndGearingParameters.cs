/*
 * Computes the placement data for the helical or chevron tooth bodies of a cylindrical gear pair,
 * and the cutter and meshing parameters that the diameter calculation needs.
 * CalculateRotationAngle reads the hand of the helix, the chevron flag, the build version and the
 * shaft bindings from Data and GearPair. From these it works out helix twist angles, axial
 * offsets, the hand of each body and extra binding rotations, and it calls
 * CalculateGearCorrectedRotationAngle to turn axial offsets into extra twist.
 * CalculateCutterParameters and CalculateGearingParameters derive cutter-mesh and pair-mesh
 * quantities from the module, tooth numbers, profile shifts and centre distances. Their results
 * are inputs to CalculateExtIntDiameters, so those two must run before it.
 */
using System;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Cylindrical;
using System.Reflection;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Cylindrical.Calculation
{
    internal partial class GeometryCalculation
    {
        /// <summary>
        /// Builds a ProfileRotationAngle. It holds the twist of each tooth body over its width, the
        /// centring offsets along the axis, the rotation corrections that those offsets cause, and
        /// the left, right, chevron or spur type of each body.
        /// </summary>
        private ProfileRotationAngle CalculateRotationAngle(EstimatedParameters estimatedParameters, Diameters diameters, Type gearingType, TypeModelData typeModelData)
        {
            ProfileRotationAngle rotationAngle = new ProfileRotationAngle();

            // Left-hand helices twist in the negative direction. Any other AngleType value twists
            // positively.
            double angleSign;
            if (Data.AngleType == AngleType.Left) angleSign = -1.0;
            else angleSign = 1.0;

            rotationAngle.PinionAngleType = Data.AngleType;

            #region Инициализация свойств модели

            // A chevron body is built as two mirrored halves, so each half twists over only half
            // of the working width.
            double pinionModelWith = typeModelData.WorkPinionDepth;
            if (Data.ChevronInput.HasChevron)
            {                 
                pinionModelWith = typeModelData.WorkPinionDepth / 2;
            }

            double gearModelWidth = typeModelData.WorkGearDepth;
            if (Data.ChevronInput.HasChevron)
            {           
                gearModelWidth = typeModelData.WorkGearDepth / 2;
            }
            #endregion

            // Twist angle is the arc a helix covers across the width, width·tanβ, divided by the
            // pitch radius. Example: width 20, β 15° (tan ≈ 0.268), pitch diameter 100 gives
            // 20·0.268/50 ≈ 0.107 rad, negated for a left hand.
            rotationAngle.PinionAngle = angleSign * ((pinionModelWith) * Math.Tan(estimatedParameters.RadToothLeaningAngle) / (diameters.PinionPitchDiameter / 2));

            double workDepth = typeModelData.WorkDepth;
            if (Data.ChevronInput.HasChevron)
            {
         
                workDepth = typeModelData.WorkDepth / 2;
            }
            // Same formula as PinionAngle, but over the common WorkDepth instead of the pinion
            // model width.
            rotationAngle.PinionAngleActive = angleSign * ((workDepth) * Math.Tan(estimatedParameters.RadToothLeaningAngle) / (diameters.PinionPitchDiameter / 2));

            // In external and rack meshes the mating helix has the opposite hand, so the gear
            // angle and its AngleType are both flipped relative to the pinion.
            if (gearingType == Type.External || gearingType == Type.Rack)
            {               
                if (gearingType == Type.External) rotationAngle.GearAngle = -angleSign * ((gearModelWidth) * Math.Tan(estimatedParameters.RadToothLeaningAngle) / (diameters.GearPitchDiameter / 2));
                // For a rack the lean angle itself is used as the rotation, without dividing by a
                // pitch radius.
                if (gearingType == Type.Rack) rotationAngle.GearAngle = -angleSign * (estimatedParameters.RadToothLeaningAngle);
                if (rotationAngle.PinionAngleType == AngleType.Left)
                {
                    rotationAngle.GearAngleType = AngleType.Right;
                }
                else rotationAngle.GearAngleType = AngleType.Left;
            }
            else
            {
                // An internal gear meshes with a helix of the same hand, so the sign and the angle
                // type match the pinion's.
                rotationAngle.GearAngle = angleSign * ((gearModelWidth) * Math.Tan(estimatedParameters.RadToothLeaningAngle) / (diameters.GearPitchDiameter / 2));
                rotationAngle.GearAngleType = rotationAngle.PinionAngleType;
            }


            // Binding is None when no shaft object or coordinate system is set, Pinion or Gear
            // when only one side has one, and TwoShafts when both sides do.
            TypeBinding typeBinding = TypeBinding.None;

            if (GearPair.PinionObject.Value != null || GearPair.PinionLCS.Value != null)
            {
                typeBinding = TypeBinding.Pinion;
                if (GearPair.GearObject.Value != null || GearPair.GearLCS.Value != null)
                {
                    typeBinding = TypeBinding.TwoShafts;  //Если введены две оси
                }
            }
            else if (GearPair.GearObject.Value != null || GearPair.GearLCS.Value != null)
            {
                typeBinding = TypeBinding.Gear;
                if (GearPair.PinionObject.Value != null || GearPair.PinionLCS.Value != null)
                {
                    typeBinding = TypeBinding.TwoShafts; //Если введены две оси
                }
            }
            rotationAngle.TypeBinding = typeBinding;
            // Chevrons are always centred along the width, whatever the user setting says.
            bool centerGearDepth = Data.СenterGearDepth;
            CylindricalTwoShaftCenteringType centringType = Data.CenteringType;
            if (Data.ChevronInput.HasChevron)
            {
                centerGearDepth = true;
            }
            // When a shaft distance is available, both offsets are reset to zero. The corrected
            // rotation then comes from that distance. For a rack the correction goes to the
            // pinion, using the pinion pitch diameter.
            if (GearPair.GetElementsBindings(false).TryGetDistanceBetweenShafts(out double mmdistance))
            {
                rotationAngle.GearCorrectedOffsetY = 0;
                rotationAngle.PinionCorrectedOffsetY = 0;
                if (estimatedParameters.RadToothLeaningAngle != 0 && Data.Type != Type.Rack)
                {
                    rotationAngle.GearCorrectedRotationAngle = CalculateGearCorrectedRotationAngle(ToothType.Gear, centerGearDepth, estimatedParameters, diameters.GearPitchDiameter, typeModelData, rotationAngle.GearAngle, mmdistance);
                }
                if (estimatedParameters.RadToothLeaningAngle != 0 && Data.Type == Type.Rack)
                {
                    rotationAngle.PinionCorrectedRotationAngle = CalculateGearCorrectedRotationAngle(ToothType.Pinion, centerGearDepth, estimatedParameters, diameters.PinionPitchDiameter, typeModelData, rotationAngle.GearAngle, mmdistance);
                }
            }

            // The user's extra gear depth offset is always stored. It is added into
            // GearCorrectedOffsetY only in the pinion-centred branch below.
            rotationAngle.AdditionalGearCorrectedOffsetY = Data.GearDepthOffset;
            if (centerGearDepth)
            {
                double correctedOffsetY = 0, tempOffsetY = 0;
                // Centring on the pinion moves the gear by half the width difference, minus the
                // shaft distance. Example: pinion width 30, gear width 20, distance 0 gives
                // tempOffsetY 5, so the gear offset is 5 plus GearDepthOffset and the pinion stays
                // at 0.
                if (typeBinding == TypeBinding.None || typeBinding == TypeBinding.Pinion || (typeBinding == TypeBinding.TwoShafts && centringType == CylindricalTwoShaftCenteringType.ByPinion))
                {
                    tempOffsetY = (typeModelData.WorkPinionDepth - typeModelData.WorkGearDepth) / 2.0;
                    correctedOffsetY = tempOffsetY - mmdistance;
                    rotationAngle.GearCorrectedOffsetY = correctedOffsetY + rotationAngle.AdditionalGearCorrectedOffsetY;
                    rotationAngle.PinionCorrectedOffsetY = 0;
                }
                // Centring on the gear moves the pinion by half of (gear width − pinion width)
                // plus the shaft distance, and the gear stays at 0.
                if (typeBinding == TypeBinding.Gear || (typeBinding == TypeBinding.TwoShafts && centringType == CylindricalTwoShaftCenteringType.ByGear))
                {
                    tempOffsetY = (typeModelData.WorkGearDepth - typeModelData.WorkPinionDepth) / 2.0;
                    correctedOffsetY = tempOffsetY + mmdistance;
                    rotationAngle.GearCorrectedOffsetY = 0;
                    rotationAngle.PinionCorrectedOffsetY = correctedOffsetY;
                }
                // When centring applies, these calls replace any rotation corrections set in the
                // shaft-distance step. They use tempOffsetY, which stays 0 if neither centring
                // branch ran.
                if (estimatedParameters.RadToothLeaningAngle != 0 && Data.Type != Type.Rack)
                {
                    rotationAngle.GearCorrectedRotationAngle = CalculateGearCorrectedRotationAngle(ToothType.Gear, centerGearDepth, estimatedParameters, diameters.GearPitchDiameter, typeModelData, rotationAngle.GearAngle, tempOffsetY);
                }
                if (estimatedParameters.RadToothLeaningAngle != 0 && Data.Type == Type.Rack)
                {
                    rotationAngle.PinionCorrectedRotationAngle = CalculateGearCorrectedRotationAngle(ToothType.Pinion, centerGearDepth, estimatedParameters, diameters.PinionPitchDiameter, typeModelData, rotationAngle.GearAngle, tempOffsetY);
                }
                // Version1 chevrons keep the gear without a rotation correction even when the
                // helix is inclined.
                if (estimatedParameters.RadToothLeaningAngle != 0 && Data.ChevronInput.HasChevron && Data.BuildVersion == CylindricalBuildVersion.Version1) 
                {
                    rotationAngle.GearCorrectedRotationAngle = 0;
                }
            }
            //Сдвиг тела зуба к середине впадины для 3Д
            if (Data.BuildVersion == CylindricalBuildVersion.Version1)
            {
                // In Version1 a chevron body is moved further by half of its model width, on top
                // of any centring offset already set.
                var delta = rotationAngle.PinionCorrectedOffsetY;
                if (Data.ChevronInput.HasChevron)
                {
                    rotationAngle.PinionCorrectedOffsetY = delta + typeModelData.WorkPinionDepth / 2.0;
                }
                var deltaGearY = rotationAngle.GearCorrectedOffsetY;
                if (Data.ChevronInput.HasChevron)
                {
                    rotationAngle.GearCorrectedOffsetY = deltaGearY + typeModelData.WorkGearDepth / 2.0;
                }
            }
            //Формирование типа углов поворота
            if (Data.AngleType == AngleType.Left && estimatedParameters.RadToothLeaningAngle != 0)
            {
                // An external or rack pair gets opposite hands, and an internal pair gets the same
                // hand. A chevron replaces these with the two-half types, which start from the
                // body's own hand.
                if (Data.Type == Type.External || Data.Type == Type.Rack)
                {
                    rotationAngle.PinionObjectsType = ObjectsTypeAngle.Left;
                    rotationAngle.GearObjectsType = ObjectsTypeAngle.Right;
                }
                if (Data.Type == Type.Internal)
                {
                    rotationAngle.PinionObjectsType = ObjectsTypeAngle.Left;
                    rotationAngle.GearObjectsType = ObjectsTypeAngle.Left;
                }
                if (Data.ChevronInput.HasChevron)
                {
                    if (Data.Type == Type.External || Data.Type == Type.Rack)
                    {
                        rotationAngle.PinionObjectsType = ObjectsTypeAngle.LeftToRight;
                        rotationAngle.GearObjectsType = ObjectsTypeAngle.RightToLeft;
                    }
                    if (Data.Type == Type.Internal)
                    {
                        rotationAngle.PinionObjectsType = ObjectsTypeAngle.LeftToRight;
                        rotationAngle.GearObjectsType = ObjectsTypeAngle.LeftToRight;
                    }
                }

            }
            // Mirror of the left-hand case above, with every hand swapped.
            if (Data.AngleType == AngleType.Right && estimatedParameters.RadToothLeaningAngle != 0)
            {
                if (Data.Type == Type.External || Data.Type == Type.Rack)
                {
                    rotationAngle.PinionObjectsType = ObjectsTypeAngle.Right;
                    rotationAngle.GearObjectsType = ObjectsTypeAngle.Left;
                }
                if (Data.Type == Type.Internal)
                {
                    rotationAngle.PinionObjectsType = ObjectsTypeAngle.Right;
                    rotationAngle.GearObjectsType = ObjectsTypeAngle.Right;
                }
                if (Data.ChevronInput.HasChevron)
                {
                    if (Data.Type == Type.External || Data.Type == Type.Rack)
                    {
                        rotationAngle.PinionObjectsType = ObjectsTypeAngle.RightToLeft;
                        rotationAngle.GearObjectsType = ObjectsTypeAngle.LeftToRight;
                    }
                    if (Data.Type == Type.Internal)
                    {
                        rotationAngle.PinionObjectsType = ObjectsTypeAngle.RightToLeft;
                        rotationAngle.GearObjectsType = ObjectsTypeAngle.RightToLeft;
                    }
                }
            }
            // A zero lean angle overrides any hand set above and marks both bodies as spur.
            if (estimatedParameters.RadToothLeaningAngle == 0)
            {
                rotationAngle.PinionObjectsType = ObjectsTypeAngle.Spurgears;
                rotationAngle.GearObjectsType = ObjectsTypeAngle.Spurgears;
            }

            // An extra rotation applies only to the free member. When bound by the gear, the
            // pinion may get one, and when bound by the pinion, the gear may get one, each scaled
            // by KoefPi. It is zero in every other case.
            rotationAngle.BindingAdditionalRotationPinion = 0;
            if(rotationAngle.TypeBinding == TypeBinding.Gear && Data.IsBindingAdditionalRotationPinion)
            {
                rotationAngle.BindingAdditionalRotationPinion = Data.BindingAdditionalRotationPinion * KoefPi;
            }
            rotationAngle.BindingAdditionalRotationGear = 0;
            if (rotationAngle.TypeBinding == TypeBinding.Pinion && Data.IsBindingAdditionalRotationGear)
            {
                rotationAngle.BindingAdditionalRotationGear = Data.BindingAdditionalRotationGear * KoefPi;
            }
            return rotationAngle;
        }

        /// <summary>
        /// Converts an axial offset into the extra rotation that a helix gains over that offset:
        /// offset·tanβ divided by the pitch radius, carrying the sign of gearAngle. A NaN angle
        /// gives 0, and so does a zero angle, because Math.Sign(0) is 0.
        /// </summary>
        public static double CalculateGearCorrectedRotationAngle(ToothType tooth, bool centerGearDepth, EstimatedParameters estimatedParameters, double pitchDiameters, TypeModelData typeModelData, double gearAngle, double correctedOffsetY)
        {
            double valueY;
            if (double.IsNaN(gearAngle))
            {
                valueY = 0;
            }
            else
            {
                if (centerGearDepth)
                {
                    // When centring, only the size of the offset is used, and the result is
                    // negated when the pinion is narrower than the gear. Example: gearAngle < 0,
                    // offset 5, tanβ 0.268, diameter 100 gives −5·0.268/50 ≈ −0.027. With pinion
                    // width 20 and gear width 30 it becomes +0.027.
                    valueY = Math.Sign(gearAngle) * Math.Abs(correctedOffsetY) * Math.Tan(estimatedParameters.RadToothLeaningAngle) / (pitchDiameters / 2);
                    if (typeModelData.WorkPinionDepth < typeModelData.WorkGearDepth)
                        valueY = valueY * (-1);
                }
                else
                {
                    // Without centring, the offset keeps its own sign, so a negative offset
                    // reverses the correction.
                    valueY = Math.Sign(gearAngle) * correctedOffsetY * Math.Tan(estimatedParameters.RadToothLeaningAngle) / (pitchDiameters / 2);
                }
            }
            return valueY;
        }
        #region Основные параметры зацепления и отделочные размеры автомодели
        /// <summary>
        /// Derives the parameters of the gear-shaping cutters for pinion and gear: tip diameters,
        /// cutter-to-workpiece ratios, machine centre distances, working diameters and cutter tip
        /// angle terms. The gear-side values are set only for external and internal pairs.
        /// </summary>
        private CutterParameters CalculateCutterParameters(EstimatedParameters estimatedParameters, TypeModelData typeModelData) 
        {
            CutterParameters cutterParameters = new CutterParameters();

            #region Расчет torec исходного производящего контура
            // Transverse pitch diameter of each cutter, m·z0/cosβ.
            double dDiamModulePinion = estimatedParameters.Module * Data.GearCutterInput.PinionCutterTeethNumber / Math.Cos(estimatedParameters.RadToothLeaningAngle);
            double dDiamModuleGear = estimatedParameters.Module * Data.GearCutterInput.GearCutterTeethNumber / Math.Cos(estimatedParameters.RadToothLeaningAngle);
            double hACoefficient = estimatedParameters.HaCoefficient;
            double lambardaCoefficien = estimatedParameters.RadialGapCoefficient;
            // Tip diameter is the pitch diameter plus twice (addendum + radial gap + cutter shift)
            // times the module. Example: m 2, z0 25, β 0, coefficients 1 and 0.25, shift 0 gives
            // 50 + 2·1.25·2 = 55.
            cutterParameters.PinionDa0 = dDiamModulePinion + 2 * (hACoefficient + lambardaCoefficien + Data.GearCutterInput.PinionCutterShift) * estimatedParameters.Module;
            cutterParameters.GearDa0 = dDiamModuleGear + 2 * (hACoefficient + lambardaCoefficien + Data.GearCutterInput.GearCutterShift) * estimatedParameters.Module;
            // Ratio of workpiece teeth to cutter teeth. It sets how the cutter centre distance is
            // split between the two working diameters below.
            cutterParameters.RatioPinion0 = typeModelData.PinionTeethNumber / Data.GearCutterInput.PinionCutterTeethNumber;
            cutterParameters.RatioGear0 = typeModelData.GearTeethNumber / Data.GearCutterInput.GearCutterTeethNumber;
            // The cutter meshes like an external pair, so the shifts and the tooth numbers of
            // pinion and cutter are added before the mesh angle and centre distance are found.
            cutterParameters.GearingAnglePinion = CalculateGearingAngle.Angle(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle,typeModelData.OffsetFirstObj + Data.GearCutterInput.PinionCutterShift, typeModelData.PinionTeethNumber + Data.GearCutterInput.PinionCutterTeethNumber, this.Data.GeometricCalculationStandard);           
            cutterParameters.PinionCenterDistance = CalculateCenetrDistance.Distance(estimatedParameters.Module, estimatedParameters.TanPressureAngle, estimatedParameters.RadToothLeaningAngle, typeModelData.PinionTeethNumber + Data.GearCutterInput.PinionCutterTeethNumber, cutterParameters.GearingAnglePinion);
            // Splits the centre distance by the ratio u, so that the two working diameters sum to
            // 2a. Example: a 60, u 1.4 gives 2·60·1.4/2.4 = 70 for the pinion and 120/2.4 = 50 for
            // the cutter.
            cutterParameters.WorkingPinionToCutterDiameter = 2 * cutterParameters.PinionCenterDistance * cutterParameters.RatioPinion0 / (cutterParameters.RatioPinion0 + 1);
            cutterParameters.WorkingCutterToPinionDiameter = 2 * cutterParameters.PinionCenterDistance / (cutterParameters.RatioPinion0 + 1);

            // An external gear is shaped like the pinion, with sums of teeth and shifts and no
            // centre-distance shortening.
            if (Data.Type == Type.External)
            {
                cutterParameters.GearingAngleGear = CalculateGearingAngle.Angle(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, typeModelData.OffsetSecondObj + Data.GearCutterInput.GearCutterShift, typeModelData.GearTeethNumber + Data.GearCutterInput.GearCutterTeethNumber, this.Data.GeometricCalculationStandard);                                
                cutterParameters.GearCenterDistance = CalculateCenetrDistance.Distance(estimatedParameters.Module, estimatedParameters.TanPressureAngle, estimatedParameters.RadToothLeaningAngle, typeModelData.GearTeethNumber + Data.GearCutterInput.GearCutterTeethNumber, cutterParameters.GearingAngleGear);
                cutterParameters.WorkingGearToCutterDiameter = (2 * cutterParameters.GearCenterDistance) * cutterParameters.RatioGear0 / (cutterParameters.RatioGear0 + 1);
                cutterParameters.WorkingCutterToGearDiameter = (2 * cutterParameters.GearCenterDistance) / (cutterParameters.RatioGear0 + 1);
                cutterParameters.LevelingFactorDy0 = 0;
            }
            // An internal gear is cut by a cutter inside it, so the tooth numbers and shifts are
            // subtracted and the ratio enters as u − 1. The leveling factor is the total shift
            // minus the actual centre distance, in modules, above the distance with no shift.
            if (Data.Type == Type.Internal)
            {
                cutterParameters.GearingAngleGear = CalculateGearingAngle.Angle(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, typeModelData.OffsetSecondObj - Data.GearCutterInput.GearCutterShift, typeModelData.GearTeethNumber - Data.GearCutterInput.GearCutterTeethNumber, this.Data.GeometricCalculationStandard);
                cutterParameters.GearCenterDistance = CalculateCenetrDistance.Distance(estimatedParameters.Module, estimatedParameters.TanPressureAngle, estimatedParameters.RadToothLeaningAngle, typeModelData.GearTeethNumber - Data.GearCutterInput.GearCutterTeethNumber, cutterParameters.GearingAngleGear);
                cutterParameters.WorkingGearToCutterDiameter = (2 * cutterParameters.GearCenterDistance) * cutterParameters.RatioGear0 / (cutterParameters.RatioGear0 - 1);
                cutterParameters.WorkingCutterToGearDiameter = (2 * cutterParameters.GearCenterDistance) / (cutterParameters.RatioGear0 - 1);
                cutterParameters.LevelingFactorDy0 = typeModelData.OffsetSecondObj - Data.GearCutterInput.GearCutterShift - (cutterParameters.GearCenterDistance / estimatedParameters.Module - (typeModelData.GearTeethNumber - Data.GearCutterInput.GearCutterTeethNumber) / (2 * Math.Cos(estimatedParameters.RadToothLeaningAngle)));
            }


            // Tip angle term for each cutter: the involute of the pressure angle at the tip
            // diameter minus the involute at the working diameter of the cutter.
            cutterParameters.TetaCutterPinion = Inv.CalculateInv(AdjustedPressAngle.Angle(dDiamModulePinion, estimatedParameters.TanPressureAngle, cutterParameters.PinionDa0)) - Inv.CalculateInv(AdjustedPressAngle.Angle(dDiamModulePinion, estimatedParameters.TanPressureAngle, cutterParameters.WorkingCutterToPinionDiameter));
            cutterParameters.TetaCutterGear = Inv.CalculateInv(AdjustedPressAngle.Angle(dDiamModuleGear, estimatedParameters.TanPressureAngle, cutterParameters.GearDa0)) - Inv.CalculateInv(AdjustedPressAngle.Angle(dDiamModuleGear, estimatedParameters.TanPressureAngle, cutterParameters.WorkingCutterToGearDiameter));
            #endregion
            return cutterParameters;
        }
        /// <summary>
        /// Computes pair-level mesh data: angular pitch of each member, working diameters under the
        /// selected calculation standard, the leveling factor, the angle between the tooth axes at
        /// the mesh, and the working ratio.
        /// </summary>
        private GearingParameters CalculateGearingParameters(EstimatedParameters estimatedParameters, TypeModelData typeModelData, Diameters diameters)
        {
            #region Расчет некоторых параметров зацепления

            GearingParameters gearingParameters = new GearingParameters();

            // Angular pitch is 2π/z. For example, 20 teeth give ≈ 0.314 rad.
            gearingParameters.StepAnglePinion = 2 * Math.PI / typeModelData.PinionTeethNumber;
            gearingParameters.StepAngleGear = 2 * Math.PI / typeModelData.GearTeethNumber;

            double angleToothGap2, angleToothGap3;

            // Under GOST the centre distance is split by the ratio u, as for the cutter mesh.
            // DIN/ISO delegates the split to WorkingDiameterDinIso. Under any other standard the
            // working diameters keep their defaults.
            if ((Data.Type == Type.External) || (Data.Type == Type.Rack))  //Если наружное зацепление
            {
                if (Data.GeometricCalculationStandard == GeometricCalculationStandard.Gost)
                {
                    gearingParameters.PinionWorkingDiameter = 2 * Math.Abs(typeModelData.CenterDistance) / (typeModelData.Ratio + 1);
                    gearingParameters.GearWorkingDiameter = 2 * Math.Abs(typeModelData.CenterDistance) * typeModelData.Ratio / (typeModelData.Ratio + 1);
                }
                else if (Data.GeometricCalculationStandard == GeometricCalculationStandard.DinIso)
                {
                    gearingParameters.PinionWorkingDiameter = WorkingDiameterDinIso.CenterDistanceModel(Type.External, AnalysisType.Pinion,typeModelData.CenterDistance,  typeModelData.PinionTeethNumber,  typeModelData.GearTeethNumber);
                    gearingParameters.GearWorkingDiameter = WorkingDiameterDinIso.CenterDistanceModel(Type.External, AnalysisType.Gear,typeModelData.CenterDistance,typeModelData.PinionTeethNumber, typeModelData.GearTeethNumber);
                }

                // Leveling factor for an external pair: the sum of both profile shifts minus how
                // far the actual centre distance exceeds the unshifted m(z1+z2)/(2cosβ), in
                // modules.
                gearingParameters.LevelingFactorDy = typeModelData.OffsetFirstObj + typeModelData.OffsetSecondObj - (typeModelData.CenterDistance - estimatedParameters.Module * (typeModelData.GearTeethNumber + typeModelData.PinionTeethNumber) / (2 * Math.Cos(estimatedParameters.RadToothLeaningAngle))) / estimatedParameters.Module;

                angleToothGap2 = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, gearingParameters.PinionWorkingDiameter, Type.External, AnalysisType.Pinion, this.Data.GeometricCalculationStandard);
                angleToothGap3 = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, gearingParameters.GearWorkingDiameter, Type.External, AnalysisType.Gear, this.Data.GeometricCalculationStandard);
                // Each tangential thickness is halved and turned into an angle on the gear's
                // working radius, and both are taken from π. Both thicknesses are divided by the
                // gear radius, the pinion's as well.
                gearingParameters.AngleToGearing = Math.PI - angleToothGap2 / 2 / (gearingParameters.GearWorkingDiameter / 2) - angleToothGap3 / 2 / (gearingParameters.GearWorkingDiameter / 2);
            }
            else                                                           //Если внутреннее зацепление
            {
                // For an internal pair the centre distance is the difference of the working radii,
                // so u − 1 replaces u + 1.
                if (Data.GeometricCalculationStandard == GeometricCalculationStandard.Gost)
                {
                    gearingParameters.PinionWorkingDiameter = 2 * Math.Abs(typeModelData.CenterDistance) / (typeModelData.Ratio - 1);
                    gearingParameters.GearWorkingDiameter = 2 * Math.Abs(typeModelData.CenterDistance) * typeModelData.Ratio / (typeModelData.Ratio - 1);
                }
                else if (Data.GeometricCalculationStandard == GeometricCalculationStandard.DinIso)
                {
                    gearingParameters.PinionWorkingDiameter = WorkingDiameterDinIso.CenterDistanceModel(Type.Internal, AnalysisType.Pinion,typeModelData.CenterDistance, typeModelData.PinionTeethNumber,typeModelData.GearTeethNumber);
                    gearingParameters.GearWorkingDiameter = WorkingDiameterDinIso.CenterDistanceModel(Type.Internal, AnalysisType.Gear,typeModelData.CenterDistance,typeModelData.PinionTeethNumber,typeModelData.GearTeethNumber);                   
                }

                // As for the external pair, but with the shift difference and the tooth
                // difference, because the gear surrounds the pinion.
                gearingParameters.LevelingFactorDy = typeModelData.OffsetSecondObj - typeModelData.OffsetFirstObj - (typeModelData.CenterDistance - estimatedParameters.Module * (typeModelData.GearTeethNumber - typeModelData.PinionTeethNumber) / (2 * Math.Cos(estimatedParameters.RadToothLeaningAngle))) / estimatedParameters.Module;

                angleToothGap2 = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, gearingParameters.PinionWorkingDiameter, Type.External, AnalysisType.Pinion, this.Data.GeometricCalculationStandard);
                angleToothGap3 = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, gearingParameters.GearWorkingDiameter, Type.Internal, AnalysisType.Gear, this.Data.GeometricCalculationStandard);
                // In the internal case the two half-thickness angles are added, with no π term.
                // The pinion thickness is still evaluated as an external tooth.
                gearingParameters.AngleToGearing = angleToothGap2 / 2 / (gearingParameters.GearWorkingDiameter / 2) + angleToothGap3 / 2 / (gearingParameters.GearWorkingDiameter / 2);
            }

            // Working ratio is taken from the working diameters and not from the tooth numbers, so
            // it follows the DIN/ISO split when that standard is selected.
            gearingParameters.Ratio = gearingParameters.GearWorkingDiameter / gearingParameters.PinionWorkingDiameter;
            
            #endregion
            return gearingParameters;
        }

        /// <summary>
        /// Расчет делительного и начального диаметра внешнего и внутреннего зацеплений 
        /// </summary>
        private ExternalInternalDiameters CalculateExtIntDiameters(TypeModelData typeModelData, Diameters diameters, CutterParameters сutterParameters, GearingParameters gearingParameters, EstimatedParameters estimatedParameters)
        {            
            // The calculation is delegated to ExternalInternalDiametersCalc, which is passed the
            // second-pass flag and the shared middle tolerance ranges. The cutter and gearing
            // parameters must already be computed.
            return new ExternalInternalDiametersCalc() { IsSecondCalculation = _isSecondCalculation }.Calculate(Data, typeModelData, diameters, сutterParameters, gearingParameters, estimatedParameters, _middleToleranceRanges);
        }
        #endregion
    }
}
