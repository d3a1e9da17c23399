/*
 * Computes the angular tooth thicknesses of the pinion and the gear at several diameters. It then
 * copies them, with diameters and cutter values, into the input bundles for the trochoid and
 * involute profile stages, and passes both bundles to the domain-definition calculation. Each
 * angle is the arc thickness from AdjustedToothThickness.TangentThickness at a given diameter,
 * divided by that diameter's radius, which gives radians. CalculateToothParameters must run before
 * CalculatePTIData and CalculateEIData, because both read its ToothParameters result. The settings
 * type, standard and involute mode are read from Data, and the rounding radii come from the
 * class's typeModelData member.
 */
using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{
    internal partial class GeometryCalculation
    {
        //Метод расчета параметров зубчатого соединения

        //метод CalculateToothParameters расчитывает параметры зубчатого соединения
        //Входной поток данных: структура данных EstimatedParameters,
        //                      структура данных TypeModelData,
        //                      структура данных Diameters,
        //                      структура данных CutterParameters,
        //                      структура данных ExternalInternalDiameters,
        //                      структура данных GearingParameters
        //выходной поток данных: структура данных ToothParameters
        //                       в структуре ToothParameters находятся параметры зубчатого соединения

        ToothParameters CalculateToothParameters(EstimatedParameters estimatedParameters,
            TypeModelData typeModelData, Diameters diameters, CutterParameters cutterParameters,
            ExternalInternalDiameters externalInternalDiameters, GearingParameters gearingParameter)
        {
            // The pinion is always computed with Type.External whatever Data.Type is. Only the
            // gear values below switch between the external and internal form.
            var toothParameters = new ToothParameters();

            //расчет для шестерни: угловая толщина по рабочему диаметру в зацеплении с инструментом
            toothParameters.WorkingAngleThicknessPinionCutter =
                AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle,
                    estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter,
                    typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj,
                    cutterParameters.WorkingPinionToCutterDiameter,
                    TFlex.Gears.GeneralUtils.Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard) /
                (cutterParameters.WorkingPinionToCutterDiameter /
                 2);
            // This repeats the cutter calculation above, but at the pinion's working diameter in
            // mesh with the mating gear (gearingParameter) instead of with the cutter. The same
            // pattern follows each time: an arc thickness at diameter d, divided by d/2. For
            // example, a thickness of 3 at d = 60 gives 3 / 30 = 0.1 rad. The diameter must be
            // nonzero for the division to give a finite angle.
            toothParameters.WorkingAngleThicknessPinion =
                AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle,
                    estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter,
                    typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj,
                    gearingParameter.PinionWorkingDiameter, 
                    Gears.GeneralUtils.Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard) /
                (gearingParameter.PinionWorkingDiameter /
                 2);

            //расчет категории размеров для шестерни по делительному диаметру
            toothParameters.TransversePitсhThicknessPinion =
                AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle,
                    estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter,
                    typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj,
                    diameters.PinionPitchDiameter, Gears.GeneralUtils.Type.External, AnalysisType.Pinion,
                    Data.GeometricCalculationStandard);
            //атрибут в H на 3d-модели, делительная толщина по нормали
            toothParameters.NormalPithThicknessPinion = toothParameters.TransversePitсhThicknessPinion *
                                                        Math.Cos(estimatedParameters.RadToothLeaningAngle);
            // This reuses the linear pitch thickness assigned just above instead of calling
            // TangentThickness again, so it must stay after that assignment. For example, a
            // thickness of 3.0 on a pitch diameter of 50 gives 3.0 / 25 = 0.12 rad. The normal
            // thickness above scales the same value by the cosine of the tooth leaning angle; for
            // example, 3.0 · cos 0.2 ≈ 2.94.
            toothParameters.PithAngleThicknessPinion = toothParameters.TransversePitсhThicknessPinion /
                                                       (diameters.PinionPitchDiameter / 2);
            //высчитывание толщины угловой зуба шестерни по внешнему диаметру
            toothParameters.DaAngleThicknessPinion = AdjustedToothThickness.TangentThickness(
                estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle,
                                                      diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj,
                                                      externalInternalDiameters.Da1, Gears.GeneralUtils.Type.External,
                AnalysisType.Pinion, Data.GeometricCalculationStandard)/
                                                  (externalInternalDiameters.Da1 / 2);

            // Angular thickness at the root diameter Df1, using the same
            // tangent-thickness-over-radius pattern.
            toothParameters.DfAngleThicknessPinion = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle,
                    estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj,
                    externalInternalDiameters.Df1, Gears.GeneralUtils.Type.External,
                AnalysisType.Pinion, Data.GeometricCalculationStandard) /
                (externalInternalDiameters.Df1 / 2);

            // Angular thickness at the base diameter. CalculateEIData later uses this value as the
            // pinion's involute thickness angle.
            toothParameters.BasicAngleThicknessPinion = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle,
                    estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj,
                    diameters.PinionBasicDiameter, Gears.GeneralUtils.Type.External,
                AnalysisType.Pinion, Data.GeometricCalculationStandard) /
                (diameters.PinionBasicDiameter / 2);

            // External and Rack gearing both compute the gear as an external gear, so a rack gets
            // no separate form here. Every other Data.Type value takes the else branch, which
            // passes Type.Internal to TangentThickness.
            if (Data.Type == TFlex.Gears.GeneralUtils.Type.External ||
                Data.Type == TFlex.Gears.GeneralUtils.Type.Rack)
            {
                //категория размеров для венца по рабочему диаметру
                //расчет для венца: угловая толщина по рабочему диаметру в зацеплении с инструментом
                toothParameters.WorkingAngleThicknessGearCutter =
                    AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle,
                        estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter,
                        typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                        cutterParameters.WorkingGearToCutterDiameter,
                        Gears.GeneralUtils.Type.External, AnalysisType.Gear, Data.GeometricCalculationStandard) /
                    (cutterParameters.WorkingGearToCutterDiameter /
                     2);
                // Gear working-diameter angle in mesh with the pinion. It mirrors the pinion
                // calculation but uses the gear's pitch diameter, tooth count and OffsetSecondObj.
                toothParameters.WorkingAngleThicknessGear =
                    AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle,
                        estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter,
                        typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                        gearingParameter.GearWorkingDiameter,
                        Gears.GeneralUtils.Type.External, AnalysisType.Gear, Data.GeometricCalculationStandard) /
                    (gearingParameter.GearWorkingDiameter /
                     2);

                //категория размеров для венца по делительному диаметру
                toothParameters.TransversePitсhThicknessGear =
                    AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle,
                        estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter,
                        typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                        diameters.GearPitchDiameter,
                        Gears.GeneralUtils.Type.External, AnalysisType.Gear, Data.GeometricCalculationStandard);
                //атрибут в H на 3d-модели, делительная толщина по нормали
                toothParameters.NormalPithThicknessGear = toothParameters.TransversePitсhThicknessGear *
                                                          Math.Cos(estimatedParameters.RadToothLeaningAngle);
                // This reads the gear's linear pitch thickness from the previous assignment, so
                // the order of these two lines matters.
                toothParameters.PithAngleThicknessGear = toothParameters.TransversePitсhThicknessGear /
                                                         (diameters.GearPitchDiameter / 2);
                //высчитывание толщины угловой зуба венца по внешнему диаметру

                toothParameters.DaAngleThicknessGear = AdjustedToothThickness.TangentThickness(
                    estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle,
                    diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                    externalInternalDiameters.Da2, Gears.GeneralUtils.Type.External, AnalysisType.Gear, Data.GeometricCalculationStandard) /
                                                  (externalInternalDiameters.Da2 / 2);

                // Gear root-diameter angle using Df2; Df2 must be nonzero.
                toothParameters.DfAngleThicknessGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle,
                    estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                    externalInternalDiameters.Df2, Gears.GeneralUtils.Type.External, AnalysisType.Gear, Data.GeometricCalculationStandard) /
                    (externalInternalDiameters.Df2 / 2);

                // Gear base-diameter angle. It becomes the gear's involute thickness angle in
                // CalculateEIData.
                toothParameters.BasicAngleThicknessGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle,
                    estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                    diameters.GearBasicDiameter, Gears.GeneralUtils.Type.External, AnalysisType.Gear, Data.GeometricCalculationStandard) /
                    (diameters.GearBasicDiameter / 2);
            }
            else
            {
                //категория размеров для венца по рабочему диаметру
                //расчет для венца: угловая толщина по рабочему диаметру в зацеплении с инструментом
                toothParameters.WorkingAngleThicknessGearCutter =
                    AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle,
                        estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter,
                        typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                        cutterParameters.WorkingGearToCutterDiameter,
                        Gears.GeneralUtils.Type.Internal, AnalysisType.Gear, Data.GeometricCalculationStandard) /
                    (cutterParameters.WorkingGearToCutterDiameter /
                     2);
                // This has the same formula as the external branch. Only the Type.Internal flag
                // passed to TangentThickness differs, and that can change the thickness it
                // returns. Both branches assign the same set of gear fields, so the result is
                // filled for every gearing type.
                toothParameters.WorkingAngleThicknessGear =
                    AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle,
                        estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter,
                        typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                        gearingParameter.GearWorkingDiameter,
                        Gears.GeneralUtils.Type.Internal, AnalysisType.Gear, Data.GeometricCalculationStandard) /
                    (gearingParameter.GearWorkingDiameter /
                     2);

                //категория размеров для венца по делительному диаметру
                toothParameters.TransversePitсhThicknessGear =
                    AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle,
                        estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter,
                        typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                        diameters.GearPitchDiameter,
                        Gears.GeneralUtils.Type.Internal, AnalysisType.Gear, Data.GeometricCalculationStandard);
                //атрибут в H на 3d-модели, делительная толщина по нормали
                toothParameters.NormalPithThicknessGear = toothParameters.TransversePitсhThicknessGear *
                                                          Math.Cos(estimatedParameters.RadToothLeaningAngle);
                // Internal-gear pitch angle, derived from the pitch thickness just computed in
                // this branch.
                toothParameters.PithAngleThicknessGear = toothParameters.TransversePitсhThicknessGear /
                                                         (diameters.GearPitchDiameter / 2);
                //высчитывание толщины угловой зуба венца по внешнему диаметру

                toothParameters.DaAngleThicknessGear = AdjustedToothThickness.TangentThickness(
                    estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle,
                    diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                    externalInternalDiameters.Da2, Gears.GeneralUtils.Type.Internal, AnalysisType.Gear, Data.GeometricCalculationStandard) /
                                                  (externalInternalDiameters.Da2 / 2);

                // Internal-gear root angle at Df2, divided by the radius Df2/2.
                toothParameters.DfAngleThicknessGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle,
                    estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                    externalInternalDiameters.Df2, Gears.GeneralUtils.Type.Internal, AnalysisType.Gear, Data.GeometricCalculationStandard) /
                    (externalInternalDiameters.Df2 / 2);

                // Internal-gear base-circle angle, divided by the base radius.
                toothParameters.BasicAngleThicknessGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle,
                    estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                    diameters.GearBasicDiameter, Gears.GeneralUtils.Type.Internal, AnalysisType.Gear, Data.GeometricCalculationStandard) /
                    (diameters.GearBasicDiameter / 2);
            }

            // The returned object feeds both CalculatePTIData (pitch and cutter-working angles)
            // and CalculateEIData (base angles).
            return toothParameters;
        }

        /// <summary>
        /// Builds the trochoid input bundle by copying values into separate pinion and gear slots.
        /// It performs no arithmetic of its own, so every value must already be final. The
        /// toothParameters argument should come from CalculateToothParameters.
        /// </summary>
        private ThrohoidInputData CalculatePTIData(EstimatedParameters estimatedParameters, Diameters diameters,
            CutterParameters сutterParameters, ExternalInternalDiameters externalInternalDiameters,
            ToothParameters toothParameters)
        {
            // A new bundle is built on each call, so the result shares no state with earlier
            // calls.
            var ptiData = new ThrohoidInputData();
            // The pressure angle tangent and the tooth leaning angle are single values shared by
            // both members of the pair.
            ptiData.TanPresseAngle = estimatedParameters.TanPressureAngle;
            ptiData.RadToothLeaningAngle = estimatedParameters.RadToothLeaningAngle;
            ptiData.PitchDiameter.Pinion = diameters.PinionPitchDiameter;
            // The root diameter gives the trochoid stage its pinion root limit.
            ptiData.Df.Pinion = externalInternalDiameters.Df1;
            //высчитывание толщины угловой зуба по делительному диаметру
            ptiData.AngleThicknessPitch.Pinion = toothParameters.PithAngleThicknessPinion;
            // typeModelData here is not a parameter of this method but the class member. It must
            // hold the current model's data before this method is called.
            ptiData.RoundedRadius.Pinion = typeModelData.RoundedRadiusPinion;
            // The pinion's working diameter in mesh with the cutter is paired with the cutter's
            // own working diameter on the next line.
            ptiData.WorkDiameterObj.Pinion = сutterParameters.WorkingPinionToCutterDiameter;
            ptiData.WorkDiameterCutter.Pinion = сutterParameters.WorkingCutterToPinionDiameter;
            // The cutter's tip diameter and its centre distance to the pinion describe the tool
            // position used for the trochoid.
            ptiData.DaCutter.Pinion = сutterParameters.PinionDa0;
            ptiData.CutterCenerDistance.Pinion = сutterParameters.PinionCenterDistance;

            // This takes the cutter-mesh angle (WorkingAngleThicknessPinionCutter), not the
            // gear-mesh working angle; the two are computed at different diameters.
            ptiData.AngleThicknessWork.Pinion = toothParameters.WorkingAngleThicknessPinionCutter;
            // TetaCutterPinion is copied from cutterParameters unchanged.
            ptiData.TetaCutter.Pinion = сutterParameters.TetaCutterPinion;


            // The gear slot repeats the pinion assignments with the gear's diameters, Df2 and the
            // gear-side cutter values.
            ptiData.PitchDiameter.Gear = diameters.GearPitchDiameter;
            ptiData.Df.Gear = externalInternalDiameters.Df2;
            //высчитывание толщины угловой зуба по делительному диаметру
            ptiData.AngleThicknessPitch.Gear = toothParameters.PithAngleThicknessGear;
            // The gear's rounding radius also comes from the class member typeModelData.
            ptiData.RoundedRadius.Gear = typeModelData.RoundedRadiusGear;
            // Gear working diameter in mesh with the cutter, paired with the cutter's working
            // diameter against the gear.
            ptiData.WorkDiameterObj.Gear = сutterParameters.WorkingGearToCutterDiameter;
            ptiData.WorkDiameterCutter.Gear = сutterParameters.WorkingCutterToGearDiameter;
            // Tip diameter and centre distance of the gear-side cutter.
            ptiData.DaCutter.Gear = сutterParameters.GearDa0;
            ptiData.CutterCenerDistance.Gear = сutterParameters.GearCenterDistance;

            // The gear's cutter-mesh angle, taken from whichever branch of
            // CalculateToothParameters ran.
            ptiData.AngleThicknessWork.Gear = toothParameters.WorkingAngleThicknessGearCutter;
            // TetaCutterGear is copied from cutterParameters unchanged.
            ptiData.TetaCutter.Gear = сutterParameters.TetaCutterGear;

            // This bundle and the result of CalculateEIData are both passed to
            // CalculateDomainDefinition.
            return ptiData;
        }

        /// <summary>
        /// Builds the involute input bundle in pinion and gear slots. Its thickness angle is the
        /// base-circle angle, not the pitch or working angle used for the trochoid. The
        /// typeModelData parameter here shadows the class member of the same name.
        /// </summary>
        private EvolInputData CalculateEIData(EstimatedParameters estimatedParameters, Diameters diameters,
            ToothParameters toothParameters, ExternalInternalDiameters externalInternalDiameters,
            TypeModelData typeModelData)
        {
            // A new bundle is built on each call.
            var eiData = new EvolInputData();
            eiData.PitchDiameter.Pinion = diameters.PinionPitchDiameter;
            // The base diameter is paired with the base-circle angle two lines below, since that
            // angle was measured on this circle.
            eiData.BasicDiameter.Pinion = diameters.PinionBasicDiameter;
            // The tangent and the angle in radians are stored separately. Both come from the same
            // pressure angle.
            eiData.TanPresseAngle.Pinion = estimatedParameters.TanPressureAngle;
            eiData.PresseAngle.Pinion = estimatedParameters.RadPressureAngle;
            // Pinion base-circle angular thickness from CalculateToothParameters.
            eiData.ThicknessAngle.Pinion = toothParameters.BasicAngleThicknessPinion;
            // Tip and root diameters bound the pinion's involute.
            eiData.Da.Pinion = externalInternalDiameters.Da1;
            eiData.Df.Pinion = externalInternalDiameters.Df1;
            // The involute calculation mode and the geometry standard come from Data, not from the
            // parameters.
            eiData.TypeCalculationEvol = Data.EvolventTypeCalculation;
            eiData.GeometricCalculationStandard = Data.GeometricCalculationStandard;
            // Offset and tooth count are passed through from the model data argument.
            eiData.Offset.Pinion = typeModelData.OffsetFirstObj;
            eiData.TeethNumber.Pinion =  typeModelData.PinionTeethNumber;


            // The gear slot mirrors the pinion slot.
            eiData.PitchDiameter.Gear = diameters.GearPitchDiameter;
            eiData.BasicDiameter.Gear = diameters.GearBasicDiameter;
            // The pinion and gear receive the same pressure angle.
            eiData.TanPresseAngle.Gear = estimatedParameters.TanPressureAngle;
            eiData.PresseAngle.Gear = estimatedParameters.RadPressureAngle;
            // Gear base-circle angle, external or internal according to Data.Type.
            eiData.ThicknessAngle.Gear = toothParameters.BasicAngleThicknessGear;
            // Gear tip and root diameters Da2 and Df2.
            eiData.Da.Gear = externalInternalDiameters.Da2;
            eiData.Df.Gear = externalInternalDiameters.Df2;
            eiData.TypeCalculationEvol = Data.EvolventTypeCalculation;
            eiData.GeometricCalculationStandard = Data.GeometricCalculationStandard;
            // Gear offset and tooth count come from the second-object fields.
            eiData.Offset.Gear = typeModelData.OffsetSecondObj;
            eiData.TeethNumber.Gear =  typeModelData.GearTeethNumber;
            return eiData;
        }
        /// <summary>
        /// Hands both profile bundles and each member's manufacturing type to the domain-definition
        /// calculation, always as a cylindrical gearing model.
        /// </summary>
        private DomainDefinition CalculateDomainDefinition(GearManufacturingType manufacturingTypePinion,
            GearManufacturingType manufacturingTypeGear,
            ThrohoidInputData ptd, EvolInputData ped, TFlex.Gears.GeneralUtils.Type gearingType)
        {
            // A new DomainDefinitionCalculation is created on every call, so nothing carries over
            // between calls through this method.
            var _domainDefinition = new DomainDefinitionCalculation();
            return _domainDefinition.Calculate(manufacturingTypePinion, manufacturingTypeGear, 
                ptd, ped, gearingType,GearingModelType.Сylindrical);
        }
    }
}
