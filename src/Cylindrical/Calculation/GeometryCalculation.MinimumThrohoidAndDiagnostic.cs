/*
 * Checks a cylindrical gear pair for geometric and input problems and packs the results into
 * diagnostic flags. DefineMinimumThrohoid runs the minimum Throhoid search once for the pinion and
 * once for the gear, and keeps the minimum transverse section and critical radius of each. Those
 * MinTranceverseSection values then feed the tool check in CalculateParametersDiagnostic. That
 * method evaluates Evolventa and Throhoid points at the tip and root circles and compares
 * intersection radii against the diameters. It also validates chamfers, chevron grooves and raw
 * inputs, and tests internal-gearing tip crossing, undercut per control standard, mounting length
 * and shaft binding. Internal gearing reverses several radius comparisons, because there the
 * gear's root circle lies outside its tip circle.
 */
using System;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.SplineJoints;
using static TFlex.Gears.Cylindrical.Calculation.Diameters;

namespace TFlex.Gears.Cylindrical.Calculation
{
	partial class GeometryCalculation
	{
      

        /// <summary>
        /// Runs MinimumThrohoidCalculation separately for pinion and gear, each on a new instance,
        /// and copies only MinTranceverseSection and CriticalRadius into the result. The root
        /// radius comes from the class-level externalInternalDiameters member, not from a
        /// parameter, so that member must already hold the current diameters when this is called.
        /// CalculateParametersDiagnostic later compares the returned MinTranceverseSection values
        /// with Module / 50.
        /// </summary>
        private MinimumThrohoid DefineMinimumThrohoid(GearManufacturingType manufacturingTypePinion, GearManufacturingType manufacturingTypeGear, ThrohoidInputData ptd,
            GeneralUtils.Type gearingType, DomainDefinition domainDefinition)
        {
            var resultMinimumThrohoid = new MinimumThrohoid();

            // The pinion's root radius is passed with 1e-9 added, which puts that bound just off
            // the root circle on the tooth side instead of exactly on it.
            var minimumTopPinionClass = new MinimumThrohoidCalculation().CalculateMinimumThrohoid(manufacturingTypePinion, ptd, gearingType, AnalysisType.Pinion,
                domainDefinition.RadiusIntersectionETPinion.Throhoid, externalInternalDiameters.Df1 / 2 + 1e-9, domainDefinition.AdditionalEllipseAnglePinion);

            MinimumThrohoidCalculation minimumTopGearClass;
            // Rack gearing is handled like external gearing, both here and in the checks below.
            if (gearingType == GeneralUtils.Type.External || gearingType == GeneralUtils.Type.Rack)
            {
                // External and rack gears use the same argument order as the pinion: intersection
                // radius first, then root radius plus 1e-9.
                minimumTopGearClass = new MinimumThrohoidCalculation().CalculateMinimumThrohoid(manufacturingTypeGear, ptd, gearingType, AnalysisType.Gear,
                    domainDefinition.RadiusIntersectionETGear.Throhoid, externalInternalDiameters.Df2 / 2 + 1e-9, domainDefinition.AdditionalEllipseAngleGear);
            }
            else
            {
                // For internal gearing the two radius arguments swap places and the 1e-9 is
                // subtracted. Here the intersection radius lies below the root radius, which is
                // the same relation the internal InvalidToolGear check below treats as valid.
                minimumTopGearClass = new MinimumThrohoidCalculation().CalculateMinimumThrohoid(manufacturingTypeGear, ptd, gearingType, AnalysisType.Gear,
                    externalInternalDiameters.Df2 / 2 - 1e-9, domainDefinition.RadiusIntersectionETGear.Throhoid, domainDefinition.AdditionalEllipseAngleGear);
            }

            // Pinion and gear values go into the paired fields of the MinimumThrohoid created
            // above, so nothing from an earlier call carries over.
            resultMinimumThrohoid.MinTranceverseSection.Pinion = minimumTopPinionClass.MinTranceverseSection;
            resultMinimumThrohoid.MinTranceverseSection.Gear = minimumTopGearClass.MinTranceverseSection;
            resultMinimumThrohoid.CriticalRadius.Pinion = minimumTopPinionClass.CriticalRadius;
            resultMinimumThrohoid.CriticalRadius.Gear = minimumTopGearClass.CriticalRadius;

            return resultMinimumThrohoid;
        }


        /// <summary>
        /// Builds a new ParametersDiagnostic and sets its flags in a fixed sequence of independent
        /// blocks. InvalidInputParameters and InvalidChamfer can each be set to true by several
        /// checks, and nothing here resets them. InvalidDaPinion, InvalidDaGear,
        /// InvalidDepthPinion, InvalidDepthGear, InternalGearingOuterIntersections and
        /// InvalidBinding are also only ever set to true. When their condition fails, they keep
        /// whatever value a new ParametersDiagnostic starts with. minimumThrohoid is expected to
        /// come from DefineMinimumThrohoid for the same pair.
        /// </summary>
        private ParametersDiagnostic CalculateParametersDiagnostic
            (EstimatedParameters estimatedParameters, GeneralUtils.Type gearingType, Diameters diameters, 
            ExternalInternalDiameters externalInternalDiameters, GearingParameters gearingParameter, GearingBorders gearingBorders, EvolInputData ped, ThrohoidInputData ptd,
            GearManufacturingType manufacturingTypePinion, GearManufacturingType manufacturingTypeGear, DomainDefinition domainDefinition,
            GearsChamfers gearsChamfers, TypeModelData typeModelData, ChevronParameters chevronParameters, NominalGeneralParameters nominalGeneralParameters,
            MinimumThrohoid minimumThrohoid, OutParameters outParameters, ProfileRotationAngle profileRotationAngle)
        {
            var parametersDiagnostic = new ParametersDiagnostic();

            // A 1e-10 nudge to the root diameter, so the Throhoid points are evaluated just off
            // the root circle rather than exactly on it.
            double lowerketter = 0.0000000001;

            // For a RoundedRack tool the Throhoid points are evaluated at a radius larger by that
            // body's rounded radius. Every other manufacturing type adds nothing.
            double pinionProfileShift;
            if (manufacturingTypePinion == GearManufacturingType.RoundedRack)
            {
                pinionProfileShift = ptd.RoundedRadius.Pinion;
            }
            else
            {
                pinionProfileShift = 0;
            }

            double gearProfileShift;
            if (manufacturingTypeGear == GearManufacturingType.RoundedRack)
            {
                gearProfileShift = ptd.RoundedRadius.Gear;
            }
            else
            {
                gearProfileShift = 0;
            }

            // Sign of the gear's nudge. It is +1 (outward) for external and rack gearing and -1
            // (inward) for internal gearing, so the nudge always points toward the tooth side of
            // the root circle. The pinion always uses +1.
            double rad = 1;
            if (gearingType == GeneralUtils.Type.Internal)
            {
                rad = -1;
            }

            // Element [0, 0] of the Evolventa points for the left and right flanks at the tip
            // radius, with zero angular offset. The left and right values are compared below to
            // see whether the flanks are still in order at the tip.
            double pinionLinesBegin = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, GeneralUtils.TypeRotation.Left, 0, externalInternalDiameters.Da1 / 2)[0, 0];
            double pinionLinesEnd = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, GeneralUtils.TypeRotation.Right, 0, externalInternalDiameters.Da1 / 2)[0, 0];
            double gearLinesBegin = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, GeneralUtils.TypeRotation.Left, 0, externalInternalDiameters.Da2 / 2)[0, 0];
            double gearLinesEnd = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, GeneralUtils.TypeRotation.Right, 0, externalInternalDiameters.Da2 / 2)[0, 0];

            // The same element is taken from the Throhoid curves of the left and right flanks at
            // the nudged root radius. The two curves are turned by plus and minus half the step
            // angle before they are compared.
            double cleanUpPathPinionLinesBegin = Throhoid.Coordinates(manufacturingTypePinion, ptd, gearingType, AnalysisType.Pinion, GeneralUtils.TypeRotation.Left, 0.5 * gearingParameter.StepAnglePinion,
                domainDefinition.AdditionalEllipseAnglePinion, (externalInternalDiameters.Df1 + lowerketter) / 2 + pinionProfileShift)[0, 0];
            double cleanUpPathPinionLinesEnd = Throhoid.Coordinates(manufacturingTypePinion, ptd, gearingType, AnalysisType.Pinion, GeneralUtils.TypeRotation.Right, -0.5 * gearingParameter.StepAnglePinion,
                domainDefinition.AdditionalEllipseAnglePinion, (externalInternalDiameters.Df1 + lowerketter) / 2 + pinionProfileShift)[0, 0];
            double cleanUpPathGearLinesBegin = Throhoid.Coordinates(manufacturingTypeGear, ptd, gearingType, AnalysisType.Gear, GeneralUtils.TypeRotation.Left, 0.5 * gearingParameter.StepAngleGear,
                domainDefinition.AdditionalEllipseAngleGear, (externalInternalDiameters.Df2 + rad * lowerketter) / 2 + gearProfileShift)[0, 0];
            double cleanUpPathGearLinesEnd = Throhoid.Coordinates(manufacturingTypeGear, ptd, gearingType, AnalysisType.Gear, GeneralUtils.TypeRotation.Right, -0.5 * gearingParameter.StepAngleGear,
                domainDefinition.AdditionalEllipseAngleGear, (externalInternalDiameters.Df2 + rad * lowerketter) / 2 + gearProfileShift)[0, 0];

            // A NaN means a curve could not be evaluated at the requested radius. It must be
            // caught first, because every ordered comparison with NaN is false, so the ordering
            // tests below would otherwise let it pass.
            if (double.IsNaN(pinionLinesBegin) || double.IsNaN(pinionLinesEnd) || double.IsNaN(gearLinesBegin) || double.IsNaN(gearLinesEnd))
            {
                parametersDiagnostic.LimitTopThickness = true;
            }

            if (double.IsNaN(cleanUpPathPinionLinesBegin) || double.IsNaN(cleanUpPathPinionLinesEnd) || double.IsNaN(cleanUpPathGearLinesBegin) || double.IsNaN(cleanUpPathGearLinesEnd))
            {
                parametersDiagnostic.LimitBotoomThickness = true;
            }

            // Top thickness is flagged when a tip point is missing or when either body's left
            // value exceeds its right one. For example, pinion values 0.31 and 0.29 set the flag,
            // while 0.29 and 0.31 clear it unless the gear fails.
            if (parametersDiagnostic.LimitTopThickness || pinionLinesBegin > pinionLinesEnd || gearLinesBegin > gearLinesEnd)
            {
                parametersDiagnostic.LimitTopThickness = true;
            }
            else
            {
                parametersDiagnostic.LimitTopThickness = false;
            }

            // Bottom thickness uses the opposite ordering: the flag is set when a left value is
            // smaller than its right one. For any gearing type other than External, Rack or
            // Internal, the flag keeps only the NaN result from above.
            if (gearingType == GeneralUtils.Type.External || gearingType == GeneralUtils.Type.Rack)
            {
                if (parametersDiagnostic.LimitBotoomThickness || cleanUpPathPinionLinesBegin < cleanUpPathPinionLinesEnd || cleanUpPathGearLinesBegin < cleanUpPathGearLinesEnd)
                {
                    parametersDiagnostic.LimitBotoomThickness = true;
                }
                else
                {
                    parametersDiagnostic.LimitBotoomThickness = false;
                }
            }
            else if (gearingType == GeneralUtils.Type.Internal)
            {
                if (parametersDiagnostic.LimitBotoomThickness || cleanUpPathPinionLinesBegin < cleanUpPathPinionLinesEnd || cleanUpPathGearLinesBegin < cleanUpPathGearLinesEnd)
                {
                    parametersDiagnostic.LimitBotoomThickness = true;
                }
                else
                {
                    parametersDiagnostic.LimitBotoomThickness = false;
                }
            }

            // Mirrors CorrectDa2 from the diameter calculation into the diagnostic; a false value
            // explicitly clears the flag.
            if (externalInternalDiameters.CorrectDa2 == true)
            {
                parametersDiagnostic.LimitInternalDiameterDa = true;
            }
            else
            {
                parametersDiagnostic.LimitInternalDiameterDa = false;
            }

            // Both tool flags start as invalid and are cleared only when every nested condition
            // holds. A NaN intersection radius, for instance, leaves the flag true.
            parametersDiagnostic.InvalidToolPinion = true;
            parametersDiagnostic.InvalidToolGear = true;

            if (!double.IsNaN(domainDefinition.RadiusIntersectionETPinion.Evol))
            {
                parametersDiagnostic.InvalidToolPinion = true;
                // The pinion's tool is accepted when the intersection radius lies above the root
                // radius and the minimum transverse section exceeds one fiftieth of the module.
                // With module 2, the section must be above 0.04.
                if (domainDefinition.RadiusIntersectionETPinion.Evol > externalInternalDiameters.Df1 / 2)
                {
                    parametersDiagnostic.InvalidToolPinion = true;
                    if(minimumThrohoid.MinTranceverseSection.Pinion > estimatedParameters.Module / 50)
                    {
                        parametersDiagnostic.InvalidToolPinion = false;
                    }
                }
            }

            if (gearingType == GeneralUtils.Type.External || gearingType == GeneralUtils.Type.Rack)
            {
                if (!double.IsNaN(domainDefinition.RadiusIntersectionETGear.Evol))
                {
                    parametersDiagnostic.InvalidToolGear = true;
                    if (domainDefinition.RadiusIntersectionETGear.Evol > externalInternalDiameters.Df2 / 2)
                    {
                        parametersDiagnostic.InvalidToolGear = true;
                        if (minimumThrohoid.MinTranceverseSection.Gear > estimatedParameters.Module / 50)
                        {
                            parametersDiagnostic.InvalidToolGear = false;
                        }
                    }
                }
            }
            else
            {
                // For internal gearing the intersection radius must lie below the root radius, the
                // section must pass the same Module / 50 limit, and CheckSignChangeOnInternalGear
                // must return false. Only then is the gear's tool flag cleared.
                if (!double.IsNaN(domainDefinition.RadiusIntersectionETGear.Evol))
                {
                    parametersDiagnostic.InvalidToolGear = true;
                    if (domainDefinition.RadiusIntersectionETGear.Evol < externalInternalDiameters.Df2 / 2)
                    {
                        parametersDiagnostic.InvalidToolGear = true;
                        if (minimumThrohoid.MinTranceverseSection.Gear > estimatedParameters.Module / 50)
                        {
                            parametersDiagnostic.InvalidToolGear = true;
                            if(!ThrohoidPointsParameters.CheckSignChangeOnInternalGear(Data.GearManufacturingType, ptd, externalInternalDiameters, domainDefinition))
                            {
                                parametersDiagnostic.InvalidToolGear = false;
                            }
                        }
                    }
                }
            }

            // An intersection diameter at or beyond the tip diameter marks that tip diameter as
            // invalid. For an internal gear the comparison flips, so an intersection diameter at
            // or below Da2 is flagged.
            if (2 * domainDefinition.RadiusIntersectionETPinion.Evol >= externalInternalDiameters.Da1)
            {
                parametersDiagnostic.InvalidDaPinion = true;
            }

            if (gearingType == GeneralUtils.Type.External || gearingType == GeneralUtils.Type.Rack)
            {
                if (2 * domainDefinition.RadiusIntersectionETGear.Evol >= externalInternalDiameters.Da2)
                {
                    parametersDiagnostic.InvalidDaGear = true;
                }
            }

            if (gearingType == GeneralUtils.Type.Internal && 2 * domainDefinition.RadiusIntersectionETGear.Evol <= externalInternalDiameters.Da2)
            {
                parametersDiagnostic.InvalidDaGear = true;
            }

            // The chamfer checks run only when chamfers are enabled; otherwise InvalidChamfer is
            // left as it is.
            if (Data.ChamferParameters.Enabled == true)
            {
                double chamferPinion;
                double chamferGear;
                double chamferPinionRight;
                double chamferGearRight;

                // Of the left and right sides, the offset with the larger magnitude is kept, sign
                // included; on a tie the left (Pinion or Gear) side wins. The same choice is made
                // for both offsets of both bodies.
                if (Math.Abs(gearsChamfers.Pinion.ChamferOffsetFirst) >= Math.Abs(gearsChamfers.PinionRight.ChamferOffsetFirst))
                {
                    chamferPinion = gearsChamfers.Pinion.ChamferOffsetFirst;
                }
                else
                {
                    chamferPinion = gearsChamfers.PinionRight.ChamferOffsetFirst;
                }

                if (Math.Abs(gearsChamfers.Gear.ChamferOffsetFirst) >= Math.Abs(gearsChamfers.GearRight.ChamferOffsetFirst))
                {
                    chamferGear = gearsChamfers.Gear.ChamferOffsetFirst;
                }
                else
                {
                    chamferGear = gearsChamfers.GearRight.ChamferOffsetFirst;
                }

                if (Math.Abs(gearsChamfers.Pinion.ChamferOffsetSecond) >= Math.Abs(gearsChamfers.PinionRight.ChamferOffsetSecond))
                {
                    chamferPinionRight = gearsChamfers.Pinion.ChamferOffsetSecond;
                }
                else
                {
                    chamferPinionRight = gearsChamfers.PinionRight.ChamferOffsetSecond;
                }

                if (Math.Abs(gearsChamfers.Gear.ChamferOffsetSecond) >= Math.Abs(gearsChamfers.GearRight.ChamferOffsetSecond))
                {
                    chamferGearRight = gearsChamfers.Gear.ChamferOffsetSecond;
                }
                else
                {
                    chamferGearRight = gearsChamfers.GearRight.ChamferOffsetSecond;
                }

                // The first offset is limited to under a quarter of the working depth. With
                // WorkPinionDepth 8, a chamfer of 2 already fails, because 4 * 2 >= 8.
                if (4 * Math.Abs(chamferPinion) >= typeModelData.WorkPinionDepth)
                {
                    parametersDiagnostic.InvalidChamfer = true;
                }

                if (4 * Math.Abs(chamferGear) >= typeModelData.WorkGearDepth)
                {
                    parametersDiagnostic.InvalidChamfer = true;
                }

                // With a chevron, only the right-side second offsets are checked. Twice each one
                // must stay below half the difference between the tip diameter and the chevron
                // channel diameter.
                if (Data.ChevronInput.HasChevron == true)
                {
                    if (2 * Math.Abs(gearsChamfers.PinionRight.ChamferOffsetSecond) >= (externalInternalDiameters.Da1 - chevronParameters.ChannelDiameter.Pinion) / 2)
                    {
                        parametersDiagnostic.InvalidChamfer = true;
                    }

                    if (Data.Type == GeneralUtils.Type.External || Data.Type == GeneralUtils.Type.Rack)
                    {
                        if (2 * Math.Abs(gearsChamfers.GearRight.ChamferOffsetSecond) >= (externalInternalDiameters.Da2 - chevronParameters.ChannelDiameter.Gear) / 2)
                        {
                            parametersDiagnostic.InvalidChamfer = true;
                        }
                    }
                    else
                    {
                        // For internal gearing the difference is taken as channel diameter minus
                        // Da2, the reverse of the external case.
                        if (2 * Math.Abs(gearsChamfers.GearRight.ChamferOffsetSecond) >= (chevronParameters.ChannelDiameter.Gear - externalInternalDiameters.Da2) / 2)
                        {
                            parametersDiagnostic.InvalidChamfer = true;
                        }
                    }
                }
                else
                {
                    // Without a chevron, the larger second offset must stay under a quarter of the
                    // tip diameter. With Da1 40 it must be below 10, since 2 * 10 >= 40 / 2.
                    if (2 * Math.Abs(chamferPinionRight) >= externalInternalDiameters.Da1 / 2)
                    {
                        parametersDiagnostic.InvalidChamfer = true;
                    }

                    if (2 * Math.Abs(chamferGearRight) >= externalInternalDiameters.Da2 / 2)
                    {
                        parametersDiagnostic.InvalidChamfer = true;
                    }
                }

                // These checks read the entered chamfer parameters in Data, not the computed
                // gearsChamfers. Any zero or negative offset on any of the four sides is invalid.
                if (Data.ChamferParameters.Pinion.FirstOffset <= 0 || Data.ChamferParameters.Pinion.SecondOffset <= 0
                    || Data.ChamferParameters.PinionRight.Parameters.FirstOffset <= 0 ||
                    Data.ChamferParameters.PinionRight.Parameters.SecondOffset <= 0 || Data.ChamferParameters.Gear.FirstOffset <= 0
                    || Data.ChamferParameters.Gear.SecondOffset <= 0 || Data.ChamferParameters.GearRight.Parameters.FirstOffset <= 0
                    || Data.ChamferParameters.GearRight.Parameters.SecondOffset <= 0)
                {
                    parametersDiagnostic.InvalidChamfer = true;
                }
            }

            // Each of the four scans stops at the first row whose first or second column is NaN.
            // An empty point array sets nothing.
            bool parameters1 = false;                                          // Координаты 0-го участка эвольвенты шестерни

            for (int i = 0; i < outParameters.PinionEvolventa0.GetLength(0); i++)
            {
                if (double.IsNaN(outParameters.PinionEvolventa0[i, 0]) || double.IsNaN(outParameters.PinionEvolventa0[i, 1]))
                {
                    parameters1 = true;
                    break;
                }
            }

            bool parameters2 = false;                                         // Координаты 0-го участка переходной кривой шестерни

            for (int i = 0; i < outParameters.PinionThrohoid0.GetLength(0); i++)
            {

                if (double.IsNaN(outParameters.PinionThrohoid0[i, 0]) || double.IsNaN(outParameters.PinionThrohoid0[i, 1]))
                {
                    parameters2 = true;
                    break;
                }
            }

            bool parameters3 = false;                                         // Координаты 0-го участка эвольвенты колеса

            for (int i = 0; i < outParameters.GearEvolventa0.GetLength(0); i++)
            {
                if (double.IsNaN(outParameters.GearEvolventa0[i, 0]) || double.IsNaN(outParameters.GearEvolventa0[i, 1]))
                {
                    parameters3 = true;
                    break;
                }
            }

            bool parameters4 = false;                                         // Координаты 0-го участка переходной кривой колеса

            for (int i = 0; i < outParameters.GearThrohoid0.GetLength(0); i++)
            {
                if (double.IsNaN(outParameters.GearThrohoid0[i, 0]) || double.IsNaN(outParameters.GearThrohoid0[i, 1]))
                {
                    parameters4 = true;
                    break;
                }
            }

            // A NaN anywhere in the generated profile points is reported as invalid input.
            if (parameters1 | parameters2 | parameters3 | parameters4)
            {
                parametersDiagnostic.InvalidInputParameters = true;
            }

            // Raw values are rejected when they are NaN or out of range. Tooth thickness,
            // diameters and intersection radii must be positive, and each tooth count must exceed
            // 1. NaN fails every comparison, so only the explicit IsNaN tests catch it.
            if (double.IsNaN(typeModelData.OffsetFirstObj) || double.IsNaN(typeModelData.OffsetSecondObj)
                    || double.IsNaN(typeModelData.PinionTeethNumber) || double.IsNaN(typeModelData.GearTeethNumber) || double.IsNaN(typeModelData.GearingAngle)
                    || double.IsNaN(nominalGeneralParameters.NormalPitchToothThickness.Pinion) || double.IsNaN(nominalGeneralParameters.NormalPitchToothThickness.Gear)
                    || double.IsNaN(domainDefinition.RadiusIntersectionETPinion.Evol) || double.IsNaN(domainDefinition.RadiusIntersectionETGear.Evol)
                    || nominalGeneralParameters.NormalPitchToothThickness.Pinion <= 0
                    || nominalGeneralParameters.NormalPitchToothThickness.Gear <= 0
                    || typeModelData.PinionTeethNumber <= 1 || typeModelData.GearTeethNumber <= 1
                    || externalInternalDiameters.Df1 <= 0 || externalInternalDiameters.Df2 <= 0
                    || externalInternalDiameters.Da1 <= 0 || externalInternalDiameters.Da2 <= 0
                    || domainDefinition.RadiusIntersectionETPinion.Evol <= 0
                    || domainDefinition.RadiusIntersectionETGear.Evol <= 0)
            {
                parametersDiagnostic.InvalidInputParameters = true;
            }

            // A chevron groove depth may not be negative and must be strictly less than the
            // working depth of its body.
            if (Data.ChevronInput.HasChevron == true)
            {
                if (typeModelData.WorkPinionDepth <= Data.ChevronInput.Pinion.GrooveDepth || typeModelData.WorkGearDepth <= Data.ChevronInput.Gear.GrooveDepth
                    || Data.ChevronInput.Pinion.GrooveDepth < 0 || Data.ChevronInput.Gear.GrooveDepth < 0)
                {
                    parametersDiagnostic.InvalidInputParameters = true;
                }
            }
            
            // Runs only for internal gearing where the gear's tip radius is smaller than the
            // pinion's tip radius plus the centre distance, so the pinion's tip circle is not
            // fully inside the gear's. The centre distance is used by absolute value, so its sign
            // does not matter.
            if(gearingType == GeneralUtils.Type.Internal && 0.5 * externalInternalDiameters.Da2 < 0.5 * externalInternalDiameters.Da1 + Math.Abs(gearingBorders.CentralDistance))
            {
                // Both angles come from AngleByCosTheor with the two radii swapped, and the second
                // is subtracted from π. If either result is NaN or infinite, the check is skipped
                // and no flag is set.
                double angleGearTheor = ParametersDiagnostic.AngleByCosTheor(0.5 * externalInternalDiameters.Da1, 0.5 * externalInternalDiameters.Da2, Math.Abs(gearingBorders.CentralDistance));
                double angleGearPractic = Math.PI - ParametersDiagnostic.AngleByCosTheor(0.5 * externalInternalDiameters.Da2, 0.5 * externalInternalDiameters.Da1, Math.Abs(gearingBorders.CentralDistance));

                if(!double.IsNaN(angleGearTheor) && !double.IsInfinity(angleGearTheor) && !double.IsNaN(angleGearPractic) && !double.IsInfinity(angleGearPractic))
                {
                    // gearCorrec is the tooth pitch angle 2π / z2 minus twice the
                    // TangentThicknessHalfAngle result at Da2, times (Da2 / 2) / Da2, which is
                    // 0.5. For z2 60 and a half-angle of 0.02 rad this gives (0.1047 - 0.04) * 0.5
                    // ≈ 0.0324.
                    double gearCorrec = (2 * Math.PI / typeModelData.GearTeethNumber -
                        2 * AdjustedToothThickness.TangentThicknessHalfAngle(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter,
                        typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, externalInternalDiameters.Da2, GeneralUtils.Type.Internal,
                        AnalysisType.Gear, Data.GeometricCalculationStandard)) * (externalInternalDiameters.Da2 / 2) / externalInternalDiameters.Da2;

                    angleGearTheor -= gearCorrec;

                    // pinionCorrec is the pinion's TangentThickness at the tip diameter divided by
                    // Da1. It is subtracted from the pinion-side angle before the comparison.
                    double pinionCorrec = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle,
                        estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber,
                        typeModelData.OffsetFirstObj, externalInternalDiameters.Da1, GeneralUtils.Type.Internal,
                        AnalysisType.Pinion, Data.GeometricCalculationStandard) / externalInternalDiameters.Da1;

                    angleGearPractic -= pinionCorrec;

                    // The corrected gear angle is multiplied by the ratio before it is compared.
                    // If it still exceeds the corrected pinion-side angle, the outer-intersection
                    // flag is set.
                    if(angleGearTheor * gearingParameter.Ratio > angleGearPractic)
                    {
                        parametersDiagnostic.InternalGearingOuterIntersections = true;
                    }
                }
            }
            
            // The mounting-length check applies only to a bound, dependent parent whose
            // ParentObjectType is 103. A null allowable length makes the lifted < comparison
            // false, so no flag is set. Otherwise an entered depth longer than the allowed length
            // is invalid.
            var pinObject = Data.OnPluginBindingParam.PinionParent;
            if (pinObject.ParentProxyId != 0 && pinObject.IsDependent && pinObject.ParentObjectType == 103)
            {
                double? mountLengthPinion = pinObject?.AllowableGearOrJointLength?.Value;
                double inputLengthPinion = Data.PinionDepth;
                if (mountLengthPinion < inputLengthPinion && mountLengthPinion != null)
                {
                    parametersDiagnostic.InvalidDepthPinion = true;
                }
            }

            // The same mounting-length check for the gear, compared against GearDepth.
            var gearObject = Data.OnPluginBindingParam.GearParent;
            if(gearObject.ParentProxyId != 0 && gearObject.IsDependent && gearObject.ParentObjectType == 103)
            {
                double? mountLengthGear = gearObject?.AllowableGearOrJointLength?.Value;
                double inputLengthGear = Data.GearDepth;
                if (mountLengthGear < inputLengthGear && mountLengthGear != null)
                {
                    parametersDiagnostic.InvalidDepthGear = true;
                }
            }

            // Both minimum shifts stay 0 for standards that do not compute them.
            double MinimumShiftPinion = 0;
            double MinimumShiftGear = 0;

            // The undercut check depends on the control standard. Gost16532 and DinIso21771
            // compute a minimum shift for each body, Gost19274 checks only the pinion and clears
            // the gear flag, and NumericalComputation clears both. Any other value leaves both
            // undercut flags untouched.
            switch (Data.OperatingCharacteristics.StandardizedControlParameters.ControlStandard)
            {
                case ControlStandard.Gost16532:
                    MinimumShiftPinion = MinimumOffset.Minimum(estimatedParameters, typeModelData.PinionTeethNumber);
                    MinimumShiftGear = MinimumOffset.Minimum(estimatedParameters, typeModelData.GearTeethNumber);

                    CheckUndercut(AnalysisType.Pinion, MinimumShiftPinion, typeModelData, parametersDiagnostic);
                    CheckUndercut(AnalysisType.Gear, MinimumShiftGear, typeModelData, parametersDiagnostic);
                    break;
                case ControlStandard.Gost19274:
                    MinimumShiftPinion = MinimumOffset.Minimum(estimatedParameters, typeModelData.PinionTeethNumber);
                    
                    CheckUndercut(AnalysisType.Pinion, MinimumShiftPinion, typeModelData, parametersDiagnostic);
                    parametersDiagnostic.IsUndercutGear = false;
                    break;
                case ControlStandard.DinIso21771:
                    // Unlike MinimumOffset.Minimum in the Gost cases, the DinIso21771 minimum
                    // shift also uses the gearing type, the manufacturing type and each body's
                    // rounded radius from typeModelData.
                    MinimumShiftPinion = OffsetDinIso.CalculateMinimumOffest(this.Data.Type, AnalysisType.Pinion, this.Data.GearManufacturingType,
                        estimatedParameters, typeModelData, typeModelData.RoundedRadiusPinion);
                    MinimumShiftGear = OffsetDinIso.CalculateMinimumOffest(this.Data.Type, AnalysisType.Gear, this.Data.GearManufacturingType,
                        estimatedParameters, typeModelData, typeModelData.RoundedRadiusGear);
                    
                    CheckUndercut(AnalysisType.Pinion, MinimumShiftPinion, typeModelData, parametersDiagnostic);
                    CheckUndercut(AnalysisType.Gear, MinimumShiftGear, typeModelData, parametersDiagnostic);
                    break;
                case ControlStandard.NumericalComputation:
                    parametersDiagnostic.IsUndercutPinion = false;
                    parametersDiagnostic.IsUndercutGear = false;
                    break;
            }


            // For a two-shaft binding with both objects present, the pinion and gear normals must
            // point the same way, or the binding is marked invalid. If either object is missing,
            // the check is skipped.
            if (profileRotationAngle.TypeBinding == TypeBinding.TwoShafts && GearPair.GearObject.Value != null && GearPair.PinionObject.Value != null)
            {
                if (!TFlexUtils.CheckNormalsSameDirection(GearPair.PinionObject.Value, GearPair.GearObject.Value))
                {
                    parametersDiagnostic.InvalidBinding = true;
                }
            }
            return parametersDiagnostic;
        }
    }
}
