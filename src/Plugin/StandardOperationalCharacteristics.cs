/*
 * Computes the GOST contact and bending strength check for a gear pair (a pinion with a gear or
 * with a rack) and returns it as a GostOperationalAnalysisData. CalculateParamGost reads hardness,
 * hardening, roughness and user overrides from the dialog data and geometry from gearData, and
 * derives torques, forces, speeds and required cycle counts. It then fills GostContactStressData
 * and GostBendingStressData on a scratch instance, one coefficient at a time. The contact chain
 * runs first because the bending chain reuses its KA, KHupsilon, KHbeta, Zepsilon, SigmaHlim,
 * SHmin and cycle counts. MapToGostOperationalAnalysisData then moves the results into the output,
 * pairs each checked stress, safety factor, cycle count and life with its limit, and clears
 * AreResultsValid when any check fails.
 */
using System;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Представляет стандартизированные эксплуатационные характеристики зубчатой передачи по ГОСТ.
    /// </summary>
    internal class StandardOperationalСharacteristics
    {
        /// <summary>
        /// Factor from degrees to radians. Dividing a radian angle by it gives degrees: 0.2618 rad
        /// / (π/180) ≈ 15°. The Zbeta and Ybeta calculations receive the helix angle in degrees
        /// this way.
        /// </summary>
        private const double KoefPi = Math.PI / 180.0;

        /// <summary>
        /// Рассчитывает параметры. ГОСТ.
        /// </summary>
        /// <param name="data">Введенные данные.</param>
        /// <param name="gearData">Данные построения.</param>
        /// <param name="standardValuesLoader">Стандартные значения.</param>
        /// <returns>Данные параметров ГОСТ.</returns>
        public static GostOperationalAnalysisData CalculateParamGost(DialogData data, GearData gearData,
            GostStanardizedAnalysisData gostStanardizedAnalysisData, StandardValuesLoader standardValuesLoader)
        {
            // This instance only collects the intermediate results. It is mapped into a
            // GostOperationalAnalysisData at the end and is not returned itself.
            var standardOpСharact = new StandardOperationalСharacteristics(); 
            // data1 is the GOST branch of the standardized operating parameters. Hardness,
            // hardening, roughness, yield strength, load types, tooth deviations and all user
            // overrides below are read from it, each through its Pinion or Gear side. Geometry,
            // torque, speed and the elastic constants come from gearData and data instead.
            var data1 = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost;

            #region Исходя s) - x)
            // Each hardness number travels with its own unit type. The table-based calculations
            // below always receive the value and its unit together, so a pinion hardness must
            // never be passed with the gear unit, or the reverse.
            TypeHardnessUnit typeHardnessUnitPinionSurface = data1.Pinion.SurfaceHardnessType;
            TypeHardnessUnit typeHardnessUnitGearSurface = data1.Gear.SurfaceHardnessType;
            // Surface hardness is the main material input. For each member it feeds SigmaHlim, ZN,
            // Zupsilon, the KH and KF coefficients, SigmaHPmax, YA and SigmaFlimb0.
            double surface1 = (double)data1.Pinion.SurfaceHardness;
            double surface2 = (double)data1.Gear.SurfaceHardness;

            // Core hardness and its unit are read only by CalculateSigmaFlimb0, where they join
            // the surface hardness.
            TypeHardnessUnit typeHardnessUnitSheart = data1.Pinion.BodyHardnessType;
            TypeHardnessUnit typeHardnessUnitHheart = data1.Gear.BodyHardnessType;
            double heart1 = (double)data1.Pinion.BodyHardness;
            double heart2 = (double)data1.Gear.BodyHardness;

            // The hardening flag and hardening type pick the material branch in most limit and
            // coefficient calculations. SHmin, ZN and YR read only the flag. SigmaHlim,
            // SigmaHPmax, YN, Ydelta, Yg, Yd, SF, KSt, YNmax, YgSt, SigmaFSt0, SigmaFlimb0 and YA
            // also take the hardening type.
            SurfaceMaterialСharacteristic surfaceMaterialСharacteristic1 = data1.Pinion.SurfaceHardeningEnabled;
            SurfaceMaterialСharacteristic surfaceMaterialСharacteristic2 = data1.Gear.SurfaceHardeningEnabled;
            TypeOfSurfaceHardening typeOfSurfaceHardening1 = data1.Pinion.SurfaceHardeningType;
            TypeOfSurfaceHardening typeOfSurfaceHardening2 = data1.Gear.SurfaceHardeningType;
            // The blank manufacturing type is read by YZ, Yd and YdSt. Through YZ it also sets the
            // static safety factor SFSt.
            TypeBlankManufacturing typeBlankManufacturing1 = data1.Pinion.TypeBlankManufacturing;
            TypeBlankManufacturing typeBlankManufacturing2 = data1.Gear.TypeBlankManufacturing;
            // The GOST load type of each member is read only by that member's YA calculation.
            TypeGostLoadOnObject typeGostLoad1 = data1.Pinion.GostLoadType;
            TypeGostLoadOnObject typeGostLoad2 = data1.Gear.GostLoadType;

            // These local pitch diameters feed the size factors ZX and YX, Zupsilon and SigmaH0.
            // Only gearPitchDiameter can change below. The force, torque and KH/KF calls still
            // read gearData.Diameters directly.
            double pinionPitchDiameter = gearData.Diameters.PinionPitchDiameter;
            double gearPitchDiameter = gearData.Diameters.GearPitchDiameter;

            if (data.Type == Type.Rack)
            {
                // For a rack the gear pitch diameter is rebuilt from the module, the rack tooth
                // number and the helix angle. Example: m = 2, z = 40, β = 0 gives 2 · 40 / cos 0 =
                // 80. Only ZX.Gear and YX.Gear read this local value. Everything else still uses
                // gearData.Diameters.GearPitchDiameter.
                gearPitchDiameter = gearData.EstimatedParameters.Module * gearData.TypeModelData.RackTeethNumber /
                                    Math.Cos(gearData.EstimatedParameters.RadToothLeaningAngle);
            }

            // u is the plain gear ratio and is read only by SigmaH0. It is not switched for a
            // rack, unlike wheelPitchRatio further down, which goes to KHupsilon and KFupsilon.
            double u = gearData.TypeModelData.Ratio;

            // Flank roughness of both members goes into the single pair value ZR.
            double pinionRoughness = data1.Pinion.Roughness;
            double gearRoughness = data1.Gear.Roughness;
            // Fillet roughness is read by YR, Yg, YgSt and YdSt of the same member.
            double pinionFilletrough = data1.Pinion.RoughnessFillet;
            double gearFilletrough = data1.Gear.RoughnessFillet;

            // Yield strength sets the peak contact allowance through SigmaHPmax and also enters
            // Ydelta.
            double pinionsigmaStressLimit = (double)data1.Pinion.YieldStrength;
            double gearsigmaStressLimit = (double)data1.Gear.YieldStrength;
            // The other gearing torque and CoefficientYn are read only by YA, next to the member's
            // own torque and YN.
            double pinionGearingTorque = (double)data1.Pinion.OtherGearingTorque;
            double gearGearingTorque = (double)data1.Gear.OtherGearingTorque;
            double pinionCoefficientSigmaFlimb = (double)data1.Pinion.CoefficientYn;
            double gearCoefficientSigmaFlimb = (double)data1.Gear.CoefficientYn;

            // Required service life. It is multiplied by 60 and by rev/min to give cycles, and it
            // also becomes the lower limit WorkResourceLK for the computed lives.
            double workCycleNumber = (double)data1.LoadStepNumber;

            // hasChevron is also passed to the KHbeta, KHalfa, KFbeta and KFalfa calls and their
            // Max variants. It zeroes the axial load below as well.
            bool hasChevron = data.ChevronInput.HasChevron;
            // The groove depths stay 0 without a chevron, so the working depths below are then the
            // full face widths.
            double maxGrooveDepth = 0;
            // Each member's groove depth is later subtracted from its own working depth, not just
            // used for the maximum.
            double pinionGrooveDepth = 0;
            double gearGrooveDepth = 0;
            if (hasChevron)
            {
                // Groove depths from ChevronInput are read only inside this branch.
                pinionGrooveDepth = (double)data.ChevronInput.Pinion.GrooveDepth;
                gearGrooveDepth = (double)data.ChevronInput.Gear.GrooveDepth;
                // The deeper of the two grooves is passed to the KHbeta and KFbeta calculations.
                // On a tie the pinion value is taken, which is the same number.
                if (pinionGrooveDepth >= gearGrooveDepth)
                {
                    // Example: a pinion groove of 5 mm and a gear groove of 4 mm give
                    // maxGrooveDepth = 5.
                    maxGrooveDepth = pinionGrooveDepth;
                }
                else
                {
                    maxGrooveDepth = gearGrooveDepth;
                }
            }
            #endregion

            #region Исходя z.i) - z.v)

            // The accuracy grade for smooth operation comes from the earlier accuracy analysis
            // stored in gearData, not from the dialog. It is read only by KHupsilon, KHupsilonMax
            // and KFupsilon.
            int standardAccuracyNumber = gearData.AccuracyAnalysisResults.Gost.StandardAccuracyNumbers.AccuracyGradeSmoothOperation;
            // The contact-line skew and the tooth direction offset go only into the beta
            // coefficients: KHbeta, KHbetaMax and KFbeta.
            double lineContactBearingSkew = data1.LineContactBearingSkew.Value;
            double toothDirectionOffset = data1.ToothDirectionOffset.Value;
            // The base pitch deviations of both members go only into the alfa coefficients:
            // KHalfa, KHalfaMax and KFalfa.
            double pinionBasePitchDeviation = data1.Pinion.ParameterFpb.Value;
            double gearBasePitchDeviation = data1.Gear.ParameterFpb.Value;
            // Base cycle number for bending. It is fixed at 4·10^6 for both members and is used in
            // YN and in the bending life equation.
            double pinionCycleNumberNfe = 4e+6;
            double gearCycleNumberNfe = 4e+6;

            #endregion

            #region Исходя z.ix)
            // bendingStresses carries the user overrides for SigmaFlimb0, SigmaFSt0, SigmaFSt,
            // SigmaFPmax and SFmin, and each member's chosen way of computing SigmaFSt.
            BendingStresses bendingStresses = data1.BendingStresses;
            TypeCalculateSigmaFST sigmaFSTCalculationType1 = bendingStresses.PinionSigmaFSTCalculationType;
            TypeCalculateSigmaFST sigmaFSTCalculationType2 = bendingStresses.GearSigmaFSTCalculationType;
            #endregion

            // wheelNumberRelation is the pinion-to-rack tooth ratio. It is read only by the rack
            // override of the gear cycle count, where the pinion count divided by it gives the
            // rack count.
            double wheelNumberRelation = gearData.TypeModelData.PinionTeethNumber / gearData.TypeModelData.RackTeethNumber;

            // The working depth of each member is its depth minus the chevron groove depth. The
            // smaller of the two is the common workingDepth used by the contact stress and by the
            // load coefficients. On a tie the pinion value is used.
            standardOpСharact.GostContactStressData.WorkingDepth.Pinion = gearData.TypeModelData.WorkPinionDepth - pinionGrooveDepth;
            // The gear's working depth is stored as well. The bending stress, SigmaFmax and the
            // bending NL each use their own member's depth, not the shared minimum.
            standardOpСharact.GostContactStressData.WorkingDepth.Gear = gearData.TypeModelData.WorkGearDepth - gearGrooveDepth;
            // workingDepth is set on both branches below. It then goes to KHupsilon, KHbeta,
            // KHalfa, their Max variants, KFupsilon, KFbeta, KFalfa and SigmaH0.
            double workingDepth;

            if (standardOpСharact.GostContactStressData.WorkingDepth.Pinion <= standardOpСharact.GostContactStressData.WorkingDepth.Gear)
            {
                workingDepth = standardOpСharact.GostContactStressData.WorkingDepth.Pinion;
            }
            else
            {
                // Example: a pinion depth of 40 mm and a gear depth of 38 mm give workingDepth =
                // 38 from the gear.
                workingDepth = standardOpСharact.GostContactStressData.WorkingDepth.Gear;
            }

            //Расчет крутящего момента, поперечной нагрузки, осевой нагрузки, радиальной нагрузки

             double jointTransverseForce;
             double pinionTorque;
             double gearTorque;
             // maxTorquePinion always ends up as the entered maximum torque expressed on the
             // pinion. It drives jointWeelForce and the torque ratio in SigmaHmax.
             double maxTorquePinion;

            // The input torque belongs to whichever shaft carries the load. The torque on the
            // other member is derived through the common transverse force: T = Ft · d / 2000, with
            // d in mm and T in N·m. Example: Ft = 2000 N and d = 200 mm give 200 N·m.
            if (data.OperatingCharacteristics.LoadObject == LoadObjectType.ByPinion)
            {
                // This transverse force comes from the entered torque on the pinion pitch
                // diameter. The same force is the nominal load for every KH and KF coefficient,
                // SigmaH0, SigmaF and the bending NL.
                jointTransverseForce = GostContactStressCalculation.CalculateTransverseForce(gearData.PowerCharacteristics.Torque, gearData.Diameters.PinionPitchDiameter);

                // With the pinion loaded, the entered torque is the pinion torque as is.
                pinionTorque = gearData.PowerCharacteristics.Torque;
                // When the pinion shaft is loaded, the maximum torque is already a pinion torque
                // and is taken as entered.
                maxTorquePinion = (double)data1.MaxTorqueDefUnits;
                // The gear torque follows from the same force on the gear pitch diameter. Example:
                // Ft = 1500 N and a 240 mm gear give 1500 · 240 / 2000 = 180 N·m.
                gearTorque = jointTransverseForce * gearData.Diameters.GearPitchDiameter / 2000;
            }
            else
            {
                // With the wheel shaft loaded, the force is taken from the entered torque on the
                // gear pitch diameter instead.
                jointTransverseForce = GostContactStressCalculation.CalculateTransverseForce(gearData.PowerCharacteristics.Torque, gearData.Diameters.GearPitchDiameter);

                // The entered torque is the wheel torque as is.
                gearTorque = gearData.PowerCharacteristics.Torque;
                double maxTorqueWheel = (double)data1.MaxTorqueDefUnits;

                // Example: Ft = 2000 N on a 60 mm pinion gives 2000 · 60 / 2000 = 60 N·m.
                pinionTorque = jointTransverseForce * gearData.Diameters.PinionPitchDiameter / 2000;
                // When the wheel shaft is loaded, the entered maximum torque belongs to the wheel.
                // It is turned into a transverse force on the wheel pitch diameter and then into a
                // pinion torque, so that maxTorquePinion is always on the pinion.
                maxTorquePinion = GostContactStressCalculation.CalculateTransverseForce(maxTorqueWheel, gearData.Diameters.GearPitchDiameter) * gearData.Diameters.PinionPitchDiameter / 2000;
            }

            // These torques are stored for output. pinionTorque is also used as the reference
            // torque when SigmaHmax is scaled, and each member's torque feeds its YA.
            standardOpСharact.TorquePinion = pinionTorque;
            // TorqueWheel is output only. The gear's YA reads the local gearTorque, which holds
            // the same value.
            standardOpСharact.TorqueWheel = gearTorque;

            // axisOfRotationAngle holds the helix angle in radians. The radial load below reads
            // the same angle again from gearData for its cosine.
            double axisOfRotationAngle = gearData.EstimatedParameters.RadToothLeaningAngle;
            // Axial load Fa = Ft · tan β, with β in radians. Example: Ft = 1000 N and β = 15° give
            // about 268 N.
            standardOpСharact.AxialLoadFa = jointTransverseForce * Math.Tan(axisOfRotationAngle);

            // For a chevron gear the axial load is reported as 0, overriding the value computed
            // above.
            if (data.ChevronInput.HasChevron)
            {
                standardOpСharact.AxialLoadFa = 0;
            }

            // Radial load Fr = Ft · tan αw / cos β. Example: Ft = 1000 N, αw = 20° and β = 0 give
            // about 364 N.
            standardOpСharact.RadialLoadFr = jointTransverseForce * Math.Tan(gearData.GearingBorders.GearingAngle) / Math.Cos(gearData.EstimatedParameters.RadToothLeaningAngle);

            // Each coefficient below follows the same pattern. A value the user has marked with
            // UseValue wins. Otherwise the value is calculated from material, geometry or standard
            // tables.
            if (data1.ContactStresses.SigmaHlimUnitPair.Pinion.UseValue)
            {
                // A user SigmaHlim is taken as is, with no range check. Besides the contact
                // results it also enters KHalfa, KHalfaMax and KFalfa.
                standardOpСharact.GostContactStressData.SigmaHlim.Pinion = data1.ContactStresses.SigmaHlimUnitPair.Pinion.Value;
            }
            else
            {
                // Without a user value, the limit comes from the hardening flag, the hardening
                // type and the surface hardness with its unit, looked up through
                // standardValuesLoader.
                standardOpСharact.GostContactStressData.SigmaHlim.Pinion = GostContactStressCalculation.CalculateSigmaHlim(surfaceMaterialСharacteristic1, typeOfSurfaceHardening1, surface1, typeHardnessUnitPinionSurface, standardValuesLoader);
            }

            if (data1.ContactStresses.SigmaHlimUnitPair.Gear.UseValue)
            {
                standardOpСharact.GostContactStressData.SigmaHlim.Gear = data1.ContactStresses.SigmaHlimUnitPair.Gear.Value;
            }
            else
            {
                // The gear limit is computed the same way from the gear's own hardening and
                // hardness inputs.
                standardOpСharact.GostContactStressData.SigmaHlim.Gear = GostContactStressCalculation.CalculateSigmaHlim(surfaceMaterialСharacteristic2, typeOfSurfaceHardening2, surface2, typeHardnessUnitGearSurface, standardValuesLoader);
            }

            // SHmin is the lower limit for SH in the mapped result. It is also the fallback SFmin
            // for bending, so an override here moves the bending check too when SFmin is not
            // given.
            if (data1.ContactStresses.SHminPair.Pinion.UseValue)
            {
                standardOpСharact.GostContactStressData.SHmin.Pinion = data1.ContactStresses.SHminPair.Pinion.Value;
            }
            else
            {
                // A calculated SHmin depends only on the hardening flag.
                standardOpСharact.GostContactStressData.SHmin.Pinion = GostContactStressCalculation.CalculateSHmin(surfaceMaterialСharacteristic1);
            }

            if (data1.ContactStresses.SHminPair.Gear.UseValue)
            {
                standardOpСharact.GostContactStressData.SHmin.Gear = data1.ContactStresses.SHminPair.Gear.Value;
            }
            else
            {
                standardOpСharact.GostContactStressData.SHmin.Gear = GostContactStressCalculation.CalculateSHmin(surfaceMaterialСharacteristic2);
            }

            // Transverse force under the maximum torque, taken on the pinion pitch diameter. It
            // drives the whole "Max" coefficient set and SigmaFmax, while the nominal results use
            // jointTransverseForce.
            double jointWeelForce = GostContactStressCalculation.CalculateTransverseForce(maxTorquePinion, gearData.Diameters.PinionPitchDiameter);

            // Both speeds are set on either branch and stored. pinionRotationalSpeed also feeds
            // Zupsilon, every KH and KF coefficient call and the pinion life in hours.
            double pinionRotationalSpeed;
            double wheelRotationalSpeed;

            // Speeds follow the loaded shaft. The other member runs ratio times slower (wheel) or
            // faster (pinion).
            if (data.OperatingCharacteristics.LoadObject == LoadObjectType.ByPinion)
            {
                // With the pinion loaded, the entered speed belongs to the pinion.
                pinionRotationalSpeed = gearData.PowerCharacteristics.Revolution;
                // Example: 1500 rev/min with a ratio of 3 gives 500 rev/min on the wheel.
                wheelRotationalSpeed = gearData.PowerCharacteristics.Revolution / gearData.TypeModelData.Ratio;
                // Required cycle count NK = life · 60 · rev/min, rounded up. Example: 10000 h at
                // 1500 rev/min gives 9·10^8 cycles for the pinion and, with a ratio of 3, 3·10^8
                // for the wheel. Each count is rounded up separately.
                standardOpСharact.GostContactStressData.СyclesNumberNK.Pinion = Math.Ceiling(workCycleNumber * 60 * gearData.PowerCharacteristics.Revolution);
                // Dividing the already rounded pinion count can leave a fraction. Example: 9·10^8
                // / 7 ≈ 128571428.57 becomes 128571429.
                standardOpСharact.GostContactStressData.СyclesNumberNK.Gear =
                    Math.Ceiling(standardOpСharact.GostContactStressData.СyclesNumberNK.Pinion / gearData.TypeModelData.Ratio);
            }
            else
            {
                // With the wheel loaded, the entered speed and the required life both refer to the
                // wheel.
                wheelRotationalSpeed = gearData.PowerCharacteristics.Revolution;
                // Example: 500 rev/min at a ratio of 3 gives 1500 rev/min on the pinion.
                pinionRotationalSpeed = gearData.PowerCharacteristics.Revolution * gearData.TypeModelData.Ratio;
                // Example: 10000 h at 500 rev/min gives 10000 · 60 · 500 = 3·10^8 cycles for the
                // wheel.
                standardOpСharact.GostContactStressData.СyclesNumberNK.Gear = Math.Ceiling(workCycleNumber * 60 * gearData.PowerCharacteristics.Revolution);
                // The pinion count is the wheel count times the ratio, rounded up. Example: 3·10^8
                // · 3 gives 9·10^8.
                standardOpСharact.GostContactStressData.СyclesNumberNK.Pinion = Math.Ceiling(standardOpСharact.GostContactStressData.СyclesNumberNK.Gear * gearData.TypeModelData.Ratio);
            }
            // RotationalSpeedWheel is read back later for the gear life in hours, so it must be
            // set before those divisions.
            standardOpСharact.RotationalSpeedPinion = pinionRotationalSpeed;
            standardOpСharact.RotationalSpeedWheel = wheelRotationalSpeed;
            // The relative load offset is stored as half of each member's full working depth,
            // taken before any chevron groove is subtracted.
            standardOpСharact.RelativeLoadOffsetPinion = 0.5 * gearData.TypeModelData.WorkPinionDepth;
            standardOpСharact.RelativeLoadOffsetWheel = 0.5 * gearData.TypeModelData.WorkGearDepth;

            // For a rack the gear cycle count computed above is replaced. It is instead derived
            // from the pinion count and wheelNumberRelation. This happens after the speeds are
            // set, so RotationalSpeedWheel is not changed by it.
            if (data.Type == Type.Rack)
            {
                // Example: 9·10^8 pinion cycles with wheelNumberRelation = 2 give 4.5·10^8 rack
                // cycles.
                standardOpСharact.GostContactStressData.СyclesNumberNK.Gear = Math.Ceiling(standardOpСharact.GostContactStressData.СyclesNumberNK.Pinion / wheelNumberRelation);
            }

            //5. Расчет циклической прочности при контактных напряжениях
            ContactCoefficients contactCoefficients = data1.ContactCoefficients;
            // contactCoefficients holds the user overrides for ZE, ZH, Zepsilon, Zbeta, ZN, ZL,
            // ZR, Zupsilon, Zomega, ZX and KA.
            if (contactCoefficients.CoefficientZE.UseValue)
            {
                standardOpСharact.GostContactStressData.CoefficientZE = contactCoefficients.CoefficientZE.Value;
            }
            else
            {
                // ZE is built from the elastic moduli and Poisson ratios of both materials. These
                // are read from OperatingCharacteristics rather than from the GOST inputs.
                standardOpСharact.GostContactStressData.CoefficientZE = GostContactStressCalculation.CalculateCoefficientZE(data.OperatingCharacteristics.PinionMaterial.ElasticModulus, data.OperatingCharacteristics.GearMaterial.ElasticModulus, data.OperatingCharacteristics.PinionMaterial.PoissonRatio, data.OperatingCharacteristics.GearMaterial.PoissonRatio);
            }

            if (contactCoefficients.CoefficientZH.UseValue)
            {
                standardOpСharact.GostContactStressData.CoefficientZH = contactCoefficients.CoefficientZH.Value;
            }
            else
            {
                // ZH takes the tangent of the pressure angle, the base helix angle from
                // ChordCurvatureGost.CalculateBetaB and the working pressure angle GearingAngle.
                standardOpСharact.GostContactStressData.CoefficientZH = GostContactStressCalculation.CalculateCoefficientZH(gearData.EstimatedParameters.TanPressureAngle, ChordCurvatureGost.CalculateBetaB(gearData.EstimatedParameters), gearData.GearingBorders.GearingAngle);
            }

            if (contactCoefficients.CoefficientZepsilon.UseValue)
            {
                standardOpСharact.GostContactStressData.CoefficientZepsilon = contactCoefficients.CoefficientZepsilon.Value;
            }
            else
            {
                // Zepsilon is built from the end and axial overlap coefficients of the
                // standardized analysis. It also enters KHbeta, KHbetaMax and KFbeta, so a user
                // Zepsilon changes those load coefficients too.
                standardOpСharact.GostContactStressData.CoefficientZepsilon = GostContactStressCalculation.CalculateCoefficientZepsilon(gostStanardizedAnalysisData.EndOverlapCoefficient.Value, gostStanardizedAnalysisData.AxialOverlapCoefficient.Value);
            }

            if (contactCoefficients.CoefficientZbeta.UseValue)
            {
                standardOpСharact.GostContactStressData.CoefficientZbeta = contactCoefficients.CoefficientZbeta.Value;
            }
            else
            {
                // The helix angle is passed in degrees here, not in radians.
                standardOpСharact.GostContactStressData.CoefficientZbeta = GostContactStressCalculation.CalculateCoefficientZbeta(gostStanardizedAnalysisData.AxialOverlapCoefficient.Value, gearData.EstimatedParameters.RadToothLeaningAngle / KoefPi);
            }
            if (contactCoefficients.CoefficientZNPinion.UseValue)
            {
                standardOpСharact.GostContactStressData.CoefficientZN.Pinion = contactCoefficients.CoefficientZNPinion.Value;
            }
            else
            {
                // ZN depends on the required cycle count, so NK must be final before this point,
                // including the rack override above.
                standardOpСharact.GostContactStressData.CoefficientZN.Pinion = GostContactStressCalculation.CalculateСoefficientZN(standardOpСharact.GostContactStressData.СyclesNumberNK.Pinion, surface1, surfaceMaterialСharacteristic1, typeHardnessUnitPinionSurface, standardValuesLoader);
            }

            if (contactCoefficients.CoefficientZNGear.UseValue)
            {
                standardOpСharact.GostContactStressData.CoefficientZN.Gear = contactCoefficients.CoefficientZNGear.Value;
            }
            else
            {
                // The gear ZN reads the gear NK, which for a rack is the value set by the rack
                // override.
                standardOpСharact.GostContactStressData.CoefficientZN.Gear = GostContactStressCalculation.CalculateСoefficientZN(standardOpСharact.GostContactStressData.СyclesNumberNK.Gear, surface2, surfaceMaterialСharacteristic2, typeHardnessUnitGearSurface, standardValuesLoader);
            }

            if (contactCoefficients.CoefficientZLPinion.UseValue)
            {
                standardOpСharact.GostContactStressData.CoefficientZL.Pinion = contactCoefficients.CoefficientZLPinion.Value;
            }
            else
            {
                // With no user value, ZL is taken as 1. The same applies to Zomega below.
                standardOpСharact.GostContactStressData.CoefficientZL.Pinion = 1;
            }

            if (contactCoefficients.CoefficientZLGear.UseValue)
            {
                standardOpСharact.GostContactStressData.CoefficientZL.Gear = contactCoefficients.CoefficientZLGear.Value;
            }
            else
            {
                standardOpСharact.GostContactStressData.CoefficientZL.Gear = 1;
            }

            if (contactCoefficients.CoefficientZR.UseValue)
            {
                standardOpСharact.GostContactStressData.CoefficientZR = contactCoefficients.CoefficientZR.Value;
            }
            else
            {
                // ZR is one value for the pair, computed from both flank roughnesses. It enters
                // SigmaHP, SH and NL of each member.
                standardOpСharact.GostContactStressData.CoefficientZR = GostContactStressCalculation.CalculateСoefficientZR(pinionRoughness, gearRoughness);
            }

            if (contactCoefficients.CoefficientZupsilonPinion.UseValue)
            {
                standardOpСharact.GostContactStressData.CoefficientZupsilon.Pinion = contactCoefficients.CoefficientZupsilonPinion.Value;
            }
            else
            {
                // The Zupsilon calculation receives the pinion pitch diameter and the pinion
                // speed. The gear call below uses these same pinion arguments together with its
                // own hardness.
                standardOpСharact.GostContactStressData.CoefficientZupsilon.Pinion = GostContactStressCalculation.CalculateСoefficientZupsilon(surface1, typeHardnessUnitPinionSurface, standardValuesLoader, pinionPitchDiameter, pinionRotationalSpeed);
            }

            if (contactCoefficients.CoefficientZupsilonGear.UseValue)
            {
                standardOpСharact.GostContactStressData.CoefficientZupsilon.Gear = contactCoefficients.CoefficientZupsilonGear.Value;
            }
            else
            {
                standardOpСharact.GostContactStressData.CoefficientZupsilon.Gear = GostContactStressCalculation.CalculateСoefficientZupsilon(surface2, typeHardnessUnitGearSurface, standardValuesLoader, pinionPitchDiameter, pinionRotationalSpeed);
            }

            if (contactCoefficients.CoefficientZomegaPinion.UseValue)
            {
                standardOpСharact.GostContactStressData.CoefficientZomega.Pinion = contactCoefficients.CoefficientZomegaPinion.Value;
            }
            else
            {
                standardOpСharact.GostContactStressData.CoefficientZomega.Pinion = 1;
            }
        
            if (contactCoefficients.CoefficientZomegaGear.UseValue)
            {
                standardOpСharact.GostContactStressData.CoefficientZomega.Gear = contactCoefficients.CoefficientZomegaGear.Value;
            }
            else
            {
                standardOpСharact.GostContactStressData.CoefficientZomega.Gear = 1;
            }

            if (contactCoefficients.CoefficientZXPinion.UseValue)
            {
                standardOpСharact.GostContactStressData.CoefficientZX.Pinion = contactCoefficients.CoefficientZXPinion.Value;
            }
            else
            {
                // The pinion size factor follows the pinion pitch diameter.
                standardOpСharact.GostContactStressData.CoefficientZX.Pinion = GostContactStressCalculation.CalculateСoefficientZX(pinionPitchDiameter);
            }

            if (contactCoefficients.CoefficientZXGear.UseValue)
            {
                standardOpСharact.GostContactStressData.CoefficientZX.Gear = contactCoefficients.CoefficientZXGear.Value;
            }
            else
            {
                // gearPitchDiameter is the rebuilt module-based value for a rack and the gear
                // pitch diameter otherwise. So for a rack, ZX follows m · z / cos β.
                standardOpСharact.GostContactStressData.CoefficientZX.Gear = GostContactStressCalculation.CalculateСoefficientZX(gearPitchDiameter);
            }

            if (contactCoefficients.CoefficientKA.UseValue)
            {
                standardOpСharact.GostContactStressData.CoefficientKA = contactCoefficients.CoefficientKA.Value;
            }
            else
            {
                // KA comes from CalculateCoefficientKA when no user value is given. The bending
                // branch below falls back to 1 instead.
                standardOpСharact.GostContactStressData.CoefficientKA = GostContactStressCalculation.CalculateCoefficientKA();
            }

            // For a rack, the ratio, centre distance and mating tooth number are swapped for their
            // rack counterparts before the load coefficients are calculated.
            double wheelPitchRatio = gearData.TypeModelData.Ratio;
            // gearCentralDistance and assemblyTeethNumber start with the gear values and are
            // replaced for a rack just below.
            double gearCentralDistance = gearData.GearingBorders.CentralDistance;
            double assemblyTeethNumber = gearData.TypeModelData.GearTeethNumber;

            if (data.Type == Type.Rack)
            {
                // For a rack, the rack ratio replaces the gear ratio in KHupsilon and KFupsilon
                // only. SigmaH0 keeps u.
                wheelPitchRatio = gearData.TypeModelData.RackRatio;
                gearCentralDistance = gearData.GearingBorders.RackCentralDistance;
                // assemblyTeethNumber feeds the beta and alfa coefficients of both checks, nominal
                // and Max.
                assemblyTeethNumber = gearData.TypeModelData.RackTeethNumber;
            }

            // Order matters here. KHupsilon feeds KHbeta, KHbeta feeds KHalfa, and all of them
            // with KA form KH. Reordering these lines would pass unset (zero) coefficients.
            standardOpСharact.GostContactStressData.CoefficientKHupsilon = GostContactStressCalculation.CalculateCoefficientKHupsilon(gearData.EstimatedParameters, gearData.TypeModelData, gearData.Diameters, pinionRotationalSpeed, wheelPitchRatio, gearCentralDistance, jointTransverseForce, standardOpСharact.GostContactStressData.CoefficientKA, workingDepth, surface1, surface2, typeHardnessUnitPinionSurface, typeHardnessUnitGearSurface, standardAccuracyNumber, standardValuesLoader);
            // KHbeta also receives the chevron flag, the deepest groove and
            // TypeGostStressCalculation.Contact, plus the pinion pitch and working diameters taken
            // straight from gearData.
            standardOpСharact.GostContactStressData.CoefficientKHbeta = GostContactStressCalculation.CalculateCoefficientKHbeta(gearData.EstimatedParameters, gearData.TypeModelData, assemblyTeethNumber, jointTransverseForce, standardOpСharact.GostContactStressData.CoefficientKA, standardOpСharact.GostContactStressData.CoefficientKHupsilon, standardOpСharact.GostContactStressData.CoefficientZepsilon, lineContactBearingSkew, toothDirectionOffset, surface1, surface2, typeHardnessUnitPinionSurface, typeHardnessUnitGearSurface, standardValuesLoader, gearData.Diameters.PinionPitchDiameter, gearData.GearingBorders.PinionWorkingDiameter, workingDepth, pinionRotationalSpeed, hasChevron, maxGrooveDepth, TypeGostStressCalculation.Contact);
            // The trailing 1 is passed unchanged for both the nominal and the maximum-load calls.
            standardOpСharact.GostContactStressData.CoefficientKHalfa = GostContactStressCalculation.CalculateCoefficientKHalfa(gearData.EstimatedParameters, gearData.TypeModelData, assemblyTeethNumber, jointTransverseForce, standardOpСharact.GostContactStressData.CoefficientKA, standardOpСharact.GostContactStressData.CoefficientKHupsilon, standardOpСharact.GostContactStressData.CoefficientKHbeta, standardOpСharact.GostContactStressData.SigmaHlim.Pinion, standardOpСharact.GostContactStressData.SigmaHlim.Gear, pinionBasePitchDeviation, gearBasePitchDeviation, surface1, surface2, typeHardnessUnitPinionSurface, typeHardnessUnitGearSurface, standardValuesLoader, surfaceMaterialСharacteristic1, surfaceMaterialСharacteristic2, gostStanardizedAnalysisData.GenerallOverlapCoefficient, gostStanardizedAnalysisData.EndOverlapCoefficient.Value, workingDepth, gearData.Diameters.PinionPitchDiameter, pinionRotationalSpeed, hasChevron, TypeGostStressCalculation.Contact, 1);
            // KH feeds SigmaH, the KH ratio inside SigmaHmax and both contact NL solutions.
            standardOpСharact.GostContactStressData.CoefficientKH = GostContactStressCalculation.CalculateCoefficientKH(standardOpСharact.GostContactStressData.CoefficientKA, standardOpСharact.GostContactStressData.CoefficientKHupsilon, standardOpСharact.GostContactStressData.CoefficientKHbeta, standardOpСharact.GostContactStressData.CoefficientKHalfa);

            // This is the same chain again with the force at maximum torque. It yields the Max
            // coefficients used only for SigmaHmax.
            standardOpСharact.GostContactStressData.CoefficientKHupsilonMax = GostContactStressCalculation.CalculateCoefficientKHupsilon(gearData.EstimatedParameters, gearData.TypeModelData, gearData.Diameters, pinionRotationalSpeed, wheelPitchRatio, gearCentralDistance, jointWeelForce, standardOpСharact.GostContactStressData.CoefficientKA, workingDepth, surface1, surface2, typeHardnessUnitPinionSurface, typeHardnessUnitGearSurface, standardAccuracyNumber, standardValuesLoader);
            // KHbetaMax uses KHupsilonMax rather than the nominal KHupsilon. KA and Zepsilon stay
            // at their nominal values.
            standardOpСharact.GostContactStressData.CoefficientKHbetaMax = GostContactStressCalculation.CalculateCoefficientKHbeta(gearData.EstimatedParameters, gearData.TypeModelData, assemblyTeethNumber, jointWeelForce, standardOpСharact.GostContactStressData.CoefficientKA, standardOpСharact.GostContactStressData.CoefficientKHupsilonMax, standardOpСharact.GostContactStressData.CoefficientZepsilon, lineContactBearingSkew, toothDirectionOffset, surface1, surface2, typeHardnessUnitPinionSurface, typeHardnessUnitGearSurface, standardValuesLoader, gearData.Diameters.PinionPitchDiameter, gearData.GearingBorders.PinionWorkingDiameter, workingDepth, pinionRotationalSpeed, hasChevron, maxGrooveDepth, TypeGostStressCalculation.Contact);
            // KHalfaMax uses the Max upsilon and beta values, with the same limits, deviations and
            // overlap data as the nominal call.
            standardOpСharact.GostContactStressData.CoefficientKHalfaMax = GostContactStressCalculation.CalculateCoefficientKHalfa(gearData.EstimatedParameters, gearData.TypeModelData, assemblyTeethNumber, jointWeelForce, standardOpСharact.GostContactStressData.CoefficientKA, standardOpСharact.GostContactStressData.CoefficientKHupsilonMax, standardOpСharact.GostContactStressData.CoefficientKHbetaMax, standardOpСharact.GostContactStressData.SigmaHlim.Pinion, standardOpСharact.GostContactStressData.SigmaHlim.Gear, pinionBasePitchDeviation, gearBasePitchDeviation, surface1, surface2, typeHardnessUnitPinionSurface, typeHardnessUnitGearSurface, standardValuesLoader, surfaceMaterialСharacteristic1, surfaceMaterialСharacteristic2, gostStanardizedAnalysisData.GenerallOverlapCoefficient, gostStanardizedAnalysisData.EndOverlapCoefficient.Value, workingDepth, gearData.Diameters.PinionPitchDiameter, pinionRotationalSpeed, hasChevron, TypeGostStressCalculation.Contact, 1);
            // KHMax is read only by SigmaHmax.
            standardOpСharact.GostContactStressData.CoefficientKHMax = GostContactStressCalculation.CalculateCoefficientKH(standardOpСharact.GostContactStressData.CoefficientKA, standardOpСharact.GostContactStressData.CoefficientKHupsilonMax, standardOpСharact.GostContactStressData.CoefficientKHbetaMax, standardOpСharact.GostContactStressData.CoefficientKHalfaMax);

            // The nominal contact stress uses the narrower working depth and the pinion diameter.
            // A single SigmaH is computed for the pair and is checked against each member's own
            // SigmaHP when mapped.
            standardOpСharact.GostContactStressData.SigmaH0 = GostContactStressCalculation.CalculateSigmaH0(standardOpСharact.GostContactStressData.CoefficientZE, standardOpСharact.GostContactStressData.CoefficientZH, standardOpСharact.GostContactStressData.CoefficientZepsilon, standardOpСharact.GostContactStressData.CoefficientZbeta, workingDepth, pinionPitchDiameter, u, jointTransverseForce);
            // SigmaH0 is kept separately because the NL solvers take SigmaH0 together with KH, not
            // the finished SigmaH.
            standardOpСharact.GostContactStressData.SigmaH = GostContactStressCalculation.CalculateSigmaH(standardOpСharact.GostContactStressData.SigmaH0, standardOpСharact.GostContactStressData.CoefficientKH);

            // Each allowable contact stress combines its member's limit, its safety factor and all
            // of its Z factors, so every Z factor above must be set first.
            standardOpСharact.GostContactStressData.SigmaHP.Pinion = GostContactStressCalculation.CalculateSigmaHP(standardOpСharact.GostContactStressData.SigmaHlim.Pinion, standardOpСharact.GostContactStressData.SHmin.Pinion, standardOpСharact.GostContactStressData.CoefficientZN.Pinion, standardOpСharact.GostContactStressData.CoefficientZL.Pinion, standardOpСharact.GostContactStressData.CoefficientZR, standardOpСharact.GostContactStressData.CoefficientZupsilon.Pinion, standardOpСharact.GostContactStressData.CoefficientZomega.Pinion, standardOpСharact.GostContactStressData.CoefficientZX.Pinion);
            // The gear's allowable stress uses its own SigmaHlim, SHmin and Z factors together
            // with the shared ZR.
            standardOpСharact.GostContactStressData.SigmaHP.Gear = GostContactStressCalculation.CalculateSigmaHP(standardOpСharact.GostContactStressData.SigmaHlim.Gear, standardOpСharact.GostContactStressData.SHmin.Gear, standardOpСharact.GostContactStressData.CoefficientZN.Gear, standardOpСharact.GostContactStressData.CoefficientZL.Gear, standardOpСharact.GostContactStressData.CoefficientZR, standardOpСharact.GostContactStressData.CoefficientZupsilon.Gear, standardOpСharact.GostContactStressData.CoefficientZomega.Gear, standardOpСharact.GostContactStressData.CoefficientZX.Gear);
            if (data1.ContactStresses.SigmaHPmaxUnitPair.Pinion.UseValue)
            {
                standardOpСharact.GostContactStressData.SigmaHPmax.Pinion = data1.ContactStresses.SigmaHPmaxUnitPair.Pinion.Value;
            }
            else
            {
                // Without a user value, SigmaHPmax comes from the hardening data, the surface
                // hardness and the yield strength. It is the upper limit for SigmaHmax in the
                // mapped result.
                standardOpСharact.GostContactStressData.SigmaHPmax.Pinion = GostContactStressCalculation.CalculateSigmaHPmax(surfaceMaterialСharacteristic1, typeOfSurfaceHardening1, surface1, typeHardnessUnitPinionSurface, standardValuesLoader, pinionsigmaStressLimit);
            }

            if (data1.ContactStresses.SigmaHPmaxUnitPair.Gear.UseValue)
            {
                standardOpСharact.GostContactStressData.SigmaHPmax.Gear = data1.ContactStresses.SigmaHPmaxUnitPair.Gear.Value;
            }
            else
            {
                standardOpСharact.GostContactStressData.SigmaHPmax.Gear = GostContactStressCalculation.CalculateSigmaHPmax(surfaceMaterialСharacteristic2, typeOfSurfaceHardening2, surface2, typeHardnessUnitGearSurface, standardValuesLoader, gearsigmaStressLimit);
            }

            // The safety factor SH is computed from the pair's shared SigmaH and each member's own
            // limit and factors. In the mapped result it must be at least SHmin.
            standardOpСharact.GostContactStressData.SH.Pinion = GostContactStressCalculation.CalculateSH(standardOpСharact.GostContactStressData.SigmaHlim.Pinion, standardOpСharact.GostContactStressData.SigmaH, standardOpСharact.GostContactStressData.CoefficientZN.Pinion, standardOpСharact.GostContactStressData.CoefficientZL.Pinion, standardOpСharact.GostContactStressData.CoefficientZR, standardOpСharact.GostContactStressData.CoefficientZupsilon.Pinion, standardOpСharact.GostContactStressData.CoefficientZomega.Pinion, standardOpСharact.GostContactStressData.CoefficientZX.Pinion);
            // The gear SH uses the same shared SigmaH, with the gear's own limit and factors.
            standardOpСharact.GostContactStressData.SH.Gear = GostContactStressCalculation.CalculateSH(standardOpСharact.GostContactStressData.SigmaHlim.Gear, standardOpСharact.GostContactStressData.SigmaH, standardOpСharact.GostContactStressData.CoefficientZN.Gear, standardOpСharact.GostContactStressData.CoefficientZL.Gear, standardOpСharact.GostContactStressData.CoefficientZR, standardOpСharact.GostContactStressData.CoefficientZupsilon.Gear, standardOpСharact.GostContactStressData.CoefficientZomega.Gear, standardOpСharact.GostContactStressData.CoefficientZX.Gear);

            // The peak contact stress is scaled from the nominal SigmaH using the ratio of maximum
            // to nominal pinion torque and the ratio of KHMax to KH.
            standardOpСharact.GostContactStressData.SigmaHmax = GostContactStressCalculation.CalculateSigmaHmax(standardOpСharact.GostContactStressData.SigmaH, maxTorquePinion, standardOpСharact.GostContactStressData.CoefficientKHMax, pinionTorque, standardOpСharact.GostContactStressData.CoefficientKH);

            // NL is the cycle count the member can sustain at the current stress. It is checked
            // against NK, and the given NK is passed to the solver.
            standardOpСharact.GostContactStressData.СyclesNumberNL.Pinion = GostContactStressCalculation.NLEquationSolution(standardOpСharact.GostContactStressData.SigmaH0, standardOpСharact.GostContactStressData.CoefficientKH, standardOpСharact.GostContactStressData.SigmaHlim.Pinion, standardOpСharact.GostContactStressData.SHmin.Pinion, standardOpСharact.GostContactStressData.CoefficientZL.Pinion, standardOpСharact.GostContactStressData.CoefficientZR, standardOpСharact.GostContactStressData.CoefficientZupsilon.Pinion, standardOpСharact.GostContactStressData.CoefficientZomega.Pinion, standardOpСharact.GostContactStressData.CoefficientZX.Pinion, surface1, surfaceMaterialСharacteristic1, typeHardnessUnitPinionSurface, standardValuesLoader, standardOpСharact.GostContactStressData.СyclesNumberNK.Pinion);
            // The gear solution uses the gear's own NK, which is the rack count for a rack.
            standardOpСharact.GostContactStressData.СyclesNumberNL.Gear = GostContactStressCalculation.NLEquationSolution(standardOpСharact.GostContactStressData.SigmaH0, standardOpСharact.GostContactStressData.CoefficientKH, standardOpСharact.GostContactStressData.SigmaHlim.Gear, standardOpСharact.GostContactStressData.SHmin.Gear, standardOpСharact.GostContactStressData.CoefficientZL.Gear, standardOpСharact.GostContactStressData.CoefficientZR, standardOpСharact.GostContactStressData.CoefficientZupsilon.Gear, standardOpСharact.GostContactStressData.CoefficientZomega.Gear, standardOpСharact.GostContactStressData.CoefficientZX.Gear, surface2, surfaceMaterialСharacteristic2, typeHardnessUnitGearSurface, standardValuesLoader, standardOpСharact.GostContactStressData.СyclesNumberNK.Gear);

            standardOpСharact.GostContactStressData.WorkResourceLK = workCycleNumber;
            // Life in hours = NL / (60 · rev/min), rounded down so it never overstates the life.
            // Example: 9·10^8 cycles at 1500 rev/min gives 10000 h. A zero speed would make the
            // divisor zero.
            standardOpСharact.GostContactStressData.WorkResourceLL.Pinion = Math.Floor(standardOpСharact.GostContactStressData.СyclesNumberNL.Pinion / (60 * pinionRotationalSpeed));
            // The gear life divides by the stored wheel speed, which holds the same value as
            // wheelRotationalSpeed. Example: 3·10^8 cycles at 500 rev/min gives 10000 h.
            standardOpСharact.GostContactStressData.WorkResourceLL.Gear = Math.Floor(standardOpСharact.GostContactStressData.СyclesNumberNL.Gear / (60 * standardOpСharact.RotationalSpeedWheel));

            // The bending check reuses the contact cycle counts, including the rack override.
            standardOpСharact.GostBendingStressData.СyclesNumberNK.Pinion = standardOpСharact.GostContactStressData.СyclesNumberNK.Pinion;
            // These copies are made after the rack override, so bending YN and NL see the same
            // required counts as contact.
            standardOpСharact.GostBendingStressData.СyclesNumberNK.Gear = standardOpСharact.GostContactStressData.СyclesNumberNK.Gear;


            // The user's KA is shared by both checks. Without it, bending takes KA = 1 rather than
            // the calculated contact KA.
            if (contactCoefficients.CoefficientKA.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientKA = contactCoefficients.CoefficientKA.Value;
            }
            else
            {
                standardOpСharact.GostBendingStressData.CoefficientKA = 1;
            }

            // KFupsilon uses the bending KA. KFbeta and KFalfa below are fed the contact KA,
            // KHupsilon, KHbeta and Zepsilon, so the contact chain must run first.
            standardOpСharact.GostBendingStressData.CoefficientKFupsilon = GostBendingStressCalculation.CalculateCoefficientKFupsilon(gearData.EstimatedParameters, gearData.TypeModelData, wheelPitchRatio, gearData.Diameters, pinionRotationalSpeed, gearCentralDistance, jointTransverseForce, standardOpСharact.GostBendingStressData.CoefficientKA, workingDepth, standardAccuracyNumber, standardValuesLoader);
            // KFbeta also takes the end overlap coefficient and the deepest groove. It uses the
            // contact KA and KHupsilon, not the bending values.
            standardOpСharact.GostBendingStressData.CoefficientKFbeta = GostBendingStressCalculation.CalculateCoefficientKFbeta(gearData.EstimatedParameters, gearData.TypeModelData, assemblyTeethNumber, jointTransverseForce, standardOpСharact.GostContactStressData.CoefficientKA, standardOpСharact.GostContactStressData.CoefficientKHupsilon, standardOpСharact.GostContactStressData.CoefficientZepsilon, lineContactBearingSkew, toothDirectionOffset, surface1, surface2, typeHardnessUnitPinionSurface, typeHardnessUnitGearSurface, standardValuesLoader, gearData.Diameters.PinionPitchDiameter, gearData.GearingBorders.PinionWorkingDiameter, workingDepth, pinionRotationalSpeed, gostStanardizedAnalysisData.EndOverlapCoefficient.Value, hasChevron, maxGrooveDepth);
            // KFalfa takes the contact KHbeta and both SigmaHlim values besides KHupsilon, so a
            // user SigmaHlim reaches the bending load as well.
            standardOpСharact.GostBendingStressData.CoefficientKFalfa = GostBendingStressCalculation.CalculateCoefficientKFalfa(gearData.EstimatedParameters, gearData.TypeModelData, assemblyTeethNumber, jointTransverseForce, standardOpСharact.GostContactStressData.CoefficientKA, standardOpСharact.GostContactStressData.CoefficientKHupsilon, standardOpСharact.GostContactStressData.CoefficientKHbeta, standardOpСharact.GostContactStressData.SigmaHlim.Pinion, standardOpСharact.GostContactStressData.SigmaHlim.Gear, pinionBasePitchDeviation, gearBasePitchDeviation, surface1, surface2, typeHardnessUnitPinionSurface, typeHardnessUnitGearSurface, standardValuesLoader, surfaceMaterialСharacteristic1, surfaceMaterialСharacteristic2, gostStanardizedAnalysisData.GenerallOverlapCoefficient, gostStanardizedAnalysisData.EndOverlapCoefficient.Value, workingDepth, gearData.Diameters.PinionPitchDiameter, pinionRotationalSpeed, hasChevron);
            // KF combines the bending KA with the three KF coefficients. It is shared by both
            // members and by the bending life equation.
            standardOpСharact.GostBendingStressData.CoefficientKF = GostBendingStressCalculation.CalculateCoefficientKF(standardOpСharact.GostBendingStressData.CoefficientKA, standardOpСharact.GostBendingStressData.CoefficientKFupsilon, standardOpСharact.GostBendingStressData.CoefficientKFbeta, standardOpСharact.GostBendingStressData.CoefficientKFalfa);

            // bendingCoefficients holds the user overrides for all Y factors, KSt and YNmax.
            BendingCoefficients bendingCoefficients = data1.BendingCoeffs;
            if (bendingCoefficients.CoefficientYFS.Pinion.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYFS.Pinion = bendingCoefficients.CoefficientYFS.Pinion.Value;
            }
            else
            {
                // The pinion and the gear each use their own manufacturing type, tooth number and
                // profile shift. The first object is the pinion and the second is the gear.
                standardOpСharact.GostBendingStressData.CoefficientYFS.Pinion = GostBendingStressCalculation.CalculateCoefficientYFS(data.GearManufacturingType, gearData.EstimatedParameters, gearData.TypeModelData.PinionTeethNumber, gearData.TypeModelData.OffsetFirstObj);
            }

            if (bendingCoefficients.CoefficientYFS.Gear.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYFS.Gear = bendingCoefficients.CoefficientYFS.Gear.Value;
            }
            else
            {
                standardOpСharact.GostBendingStressData.CoefficientYFS.Gear = GostBendingStressCalculation.CalculateCoefficientYFS(data.GearManufacturingTypeGear, gearData.EstimatedParameters, gearData.TypeModelData.GearTeethNumber, gearData.TypeModelData.OffsetSecondObj);
            }

            if (bendingCoefficients.CoefficientYbeta.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYbeta = bendingCoefficients.CoefficientYbeta.Value;
            }
            else
            {
                // The helix angle is converted to degrees, as it is for Zbeta.
                standardOpСharact.GostBendingStressData.CoefficientYbeta = GostBendingStressCalculation.CalculateCoefficientYbeta(gearData.EstimatedParameters.RadToothLeaningAngle / KoefPi, gostStanardizedAnalysisData.AxialOverlapCoefficient.Value);
            }

            if (bendingCoefficients.CoefficientYepsilon.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYepsilon = bendingCoefficients.CoefficientYepsilon.Value;
            }
            else
            {
                // Yepsilon takes the estimated parameters together with both overlap coefficients.
                standardOpСharact.GostBendingStressData.CoefficientYepsilon = GostBendingStressCalculation.CalculateCoefficientYepsilon(gearData.EstimatedParameters, gostStanardizedAnalysisData.EndOverlapCoefficient.Value, gostStanardizedAnalysisData.AxialOverlapCoefficient.Value);
            }

            if (bendingCoefficients.CoefficientYN.Pinion.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYN.Pinion = bendingCoefficients.CoefficientYN.Pinion.Value;
            }
            else
            {
                // YN compares the required cycles with the fixed 4·10^6 base. It must precede YA,
                // which takes YN as an input.
                standardOpСharact.GostBendingStressData.CoefficientYN.Pinion = GostBendingStressCalculation.CalculateCoefficientYN(standardOpСharact.GostBendingStressData.СyclesNumberNK.Pinion, pinionCycleNumberNfe, surfaceMaterialСharacteristic1, typeOfSurfaceHardening1);
            }

            if (bendingCoefficients.CoefficientYN.Gear.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYN.Gear = bendingCoefficients.CoefficientYN.Gear.Value;
            }
            else
            {
                // The gear YN uses the gear NK against the same 4·10^6 base.
                standardOpСharact.GostBendingStressData.CoefficientYN.Gear = GostBendingStressCalculation.CalculateCoefficientYN(standardOpСharact.GostBendingStressData.СyclesNumberNK.Gear, gearCycleNumberNfe, surfaceMaterialСharacteristic2, typeOfSurfaceHardening2);
            }

            if (bendingCoefficients.CoefficientYR.Pinion.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYR.Pinion = bendingCoefficients.CoefficientYR.Pinion.Value;
            }
            else
            {
                // YR reads only the hardening flag and the fillet roughness.
                standardOpСharact.GostBendingStressData.CoefficientYR.Pinion = GostBendingStressCalculation.CalculateCoefficientYR(surfaceMaterialСharacteristic1, pinionFilletrough);
            }

            if (bendingCoefficients.CoefficientYR.Gear.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYR.Gear = bendingCoefficients.CoefficientYR.Gear.Value;
            }
            else
            {
                standardOpСharact.GostBendingStressData.CoefficientYR.Gear = GostBendingStressCalculation.CalculateCoefficientYR(surfaceMaterialСharacteristic2, gearFilletrough);
            }

            if (bendingCoefficients.CoefficientYX.Pinion.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYX.Pinion = bendingCoefficients.CoefficientYX.Pinion.Value;
            }
            else
            {
                standardOpСharact.GostBendingStressData.CoefficientYX.Pinion = GostBendingStressCalculation.CalculateCoefficientYX(pinionPitchDiameter);
            }

            if (bendingCoefficients.CoefficientYX.Gear.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYX.Gear = bendingCoefficients.CoefficientYX.Gear.Value;
            }
            else
            {
                // As with ZX, for a rack the gear's YX follows the rebuilt module-based diameter.
                standardOpСharact.GostBendingStressData.CoefficientYX.Gear = GostBendingStressCalculation.CalculateCoefficientYX(gearPitchDiameter);
            }

            if (bendingCoefficients.CoefficientYdelta.Pinion.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYdelta.Pinion = bendingCoefficients.CoefficientYdelta.Pinion.Value;
            }
            else
            {
                // Ydelta uses the member's tooth number, its profile shift and its yield strength,
                // together with its hardening data.
                standardOpСharact.GostBendingStressData.CoefficientYdelta.Pinion = GostBendingStressCalculation.CalculateCoefficientYdelta(gearData.EstimatedParameters, surfaceMaterialСharacteristic1, typeOfSurfaceHardening1, pinionsigmaStressLimit, gearData.TypeModelData.PinionTeethNumber, gearData.TypeModelData.OffsetFirstObj);
            }

            if (bendingCoefficients.CoefficientYdelta.Gear.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYdelta.Gear = bendingCoefficients.CoefficientYdelta.Gear.Value;
            }
            else
            {
                standardOpСharact.GostBendingStressData.CoefficientYdelta.Gear = GostBendingStressCalculation.CalculateCoefficientYdelta(gearData.EstimatedParameters, surfaceMaterialСharacteristic2, typeOfSurfaceHardening2, gearsigmaStressLimit, gearData.TypeModelData.GearTeethNumber, gearData.TypeModelData.OffsetSecondObj);
            }

            if (bendingCoefficients.CoefficientYT.Pinion.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYT.Pinion = bendingCoefficients.CoefficientYT.Pinion.Value;
            }
            else
            {
                // YT has no inputs, so both members get the same calculated value unless a user
                // value is given.
                standardOpСharact.GostBendingStressData.CoefficientYT.Pinion = GostBendingStressCalculation.CalculateCoefficientYT();
            }

            if (bendingCoefficients.CoefficientYT.Gear.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYT.Gear = bendingCoefficients.CoefficientYT.Gear.Value;
            }
            else
            {
                standardOpСharact.GostBendingStressData.CoefficientYT.Gear = GostBendingStressCalculation.CalculateCoefficientYT();
            }

            if (bendingCoefficients.CoefficientYZ.Pinion.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYZ.Pinion = bendingCoefficients.CoefficientYZ.Pinion.Value;
            }
            else
            {
                // YZ depends only on the blank manufacturing type. It also decides SFSt further
                // down.
                standardOpСharact.GostBendingStressData.CoefficientYZ.Pinion = GostBendingStressCalculation.CalculateCoefficientYZ(typeBlankManufacturing1);
            }

            if (bendingCoefficients.CoefficientYZ.Gear.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYZ.Gear = bendingCoefficients.CoefficientYZ.Gear.Value;
            }
            else
            {
                standardOpСharact.GostBendingStressData.CoefficientYZ.Gear = GostBendingStressCalculation.CalculateCoefficientYZ(typeBlankManufacturing2);
            }

            if (bendingCoefficients.CoefficientYg.Pinion.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYg.Pinion = bendingCoefficients.CoefficientYg.Pinion.Value;
            }
            else
            {
                // Yg takes the hardening data and the fillet roughness.
                standardOpСharact.GostBendingStressData.CoefficientYg.Pinion = GostBendingStressCalculation.CalculateCoefficientYg(surfaceMaterialСharacteristic1, typeOfSurfaceHardening1, pinionFilletrough);
            }

            if (bendingCoefficients.CoefficientYg.Gear.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYg.Gear = bendingCoefficients.CoefficientYg.Gear.Value;
            }
            else
            {
                standardOpСharact.GostBendingStressData.CoefficientYg.Gear = GostBendingStressCalculation.CalculateCoefficientYg(surfaceMaterialСharacteristic2, typeOfSurfaceHardening2, gearFilletrough);
            }

            if (bendingCoefficients.CoefficientYd.Pinion.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYd.Pinion = bendingCoefficients.CoefficientYd.Pinion.Value;
            }
            else
            {
                // Yd takes the blank type and the hardening data.
                standardOpСharact.GostBendingStressData.CoefficientYd.Pinion = GostBendingStressCalculation.CalculateCoefficientYd(typeBlankManufacturing1, surfaceMaterialСharacteristic1, typeOfSurfaceHardening1);
            }

            if (bendingCoefficients.CoefficientYd.Gear.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYd.Gear = bendingCoefficients.CoefficientYd.Gear.Value;
            }
            else
            {
                standardOpСharact.GostBendingStressData.CoefficientYd.Gear = GostBendingStressCalculation.CalculateCoefficientYd(typeBlankManufacturing2, surfaceMaterialСharacteristic2, typeOfSurfaceHardening2);
            }

            if (bendingCoefficients.CoefficientYA.Pinion.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYA.Pinion = bendingCoefficients.CoefficientYA.Pinion.Value;
            }
            else
            {
                // YA uses the member's own torque, the other gearing torque entered for it, and
                // its load type. It must come after both torques and YN are known.
                standardOpСharact.GostBendingStressData.CoefficientYA.Pinion = GostBendingStressCalculation.CalculateCoefficientYA(typeGostLoad1, pinionTorque, pinionGearingTorque, standardOpСharact.GostBendingStressData.CoefficientYN.Pinion, pinionCoefficientSigmaFlimb, surfaceMaterialСharacteristic1, typeOfSurfaceHardening1, surface1, typeHardnessUnitPinionSurface, standardValuesLoader);
            }

            if (bendingCoefficients.CoefficientYA.Gear.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYA.Gear = bendingCoefficients.CoefficientYA.Gear.Value;
            }
            else
            {
                // The gear YA reads gearTorque. That is the entered torque when the wheel is
                // loaded, and the torque derived from Ft otherwise.
                standardOpСharact.GostBendingStressData.CoefficientYA.Gear = GostBendingStressCalculation.CalculateCoefficientYA(typeGostLoad2, gearTorque, gearGearingTorque, standardOpСharact.GostBendingStressData.CoefficientYN.Gear, gearCoefficientSigmaFlimb, surfaceMaterialСharacteristic2, typeOfSurfaceHardening2, surface2, typeHardnessUnitGearSurface, standardValuesLoader);
            }

            // The per-member depths are read back from the contact data, where each chevron groove
            // has already been subtracted.
            double workingDepthPinion = standardOpСharact.GostContactStressData.WorkingDepth.Pinion;
            double workingDepthGear = standardOpСharact.GostContactStressData.WorkingDepth.Gear;
            // module is read by SigmaF and the bending NL. SigmaFmax takes the estimated
            // parameters instead.
            double module = gearData.EstimatedParameters.Module;

            // The bending stress is computed per member, with its own YFS and working depth (the
            // depth minus its own groove), rather than with the shared minimum depth.
            standardOpСharact.GostBendingStressData.SigmaF.Pinion = GostBendingStressCalculation.CalculateSigmaF(standardOpСharact.GostBendingStressData.CoefficientKF, standardOpСharact.GostBendingStressData.CoefficientYFS.Pinion, standardOpСharact.GostBendingStressData.CoefficientYbeta, standardOpСharact.GostBendingStressData.CoefficientYepsilon, workingDepthPinion, module, jointTransverseForce);
            // The gear SigmaF differs from the pinion's only through YFS and the working depth.
            // KF, Ybeta, Yepsilon, module and Ft are shared.
            standardOpСharact.GostBendingStressData.SigmaF.Gear = GostBendingStressCalculation.CalculateSigmaF(standardOpСharact.GostBendingStressData.CoefficientKF, standardOpСharact.GostBendingStressData.CoefficientYFS.Gear, standardOpСharact.GostBendingStressData.CoefficientYbeta, standardOpСharact.GostBendingStressData.CoefficientYepsilon, workingDepthGear, module, jointTransverseForce);

            if (bendingStresses.SigmaFlimb0UnitPair.Pinion.UseValue)
            {
                standardOpСharact.GostBendingStressData.SigmaFlimb0.Pinion = bendingStresses.SigmaFlimb0UnitPair.Pinion.Value;
            }
            else
            {
                // Without a user value, SigmaFlimb0 comes from the hardening data and from both
                // surface and core hardness with their units.
                standardOpСharact.GostBendingStressData.SigmaFlimb0.Pinion = GostBendingStressCalculation.CalculateSigmaFlimb0(surfaceMaterialСharacteristic1, typeOfSurfaceHardening1, surface1, typeHardnessUnitPinionSurface, heart1, typeHardnessUnitSheart, standardValuesLoader);
            }

            if (bendingStresses.SigmaFlimb0UnitPair.Gear.UseValue)
            {
                standardOpСharact.GostBendingStressData.SigmaFlimb0.Gear = bendingStresses.SigmaFlimb0UnitPair.Gear.Value;
            }
            else
            {
                standardOpСharact.GostBendingStressData.SigmaFlimb0.Gear = GostBendingStressCalculation.CalculateSigmaFlimb0(surfaceMaterialСharacteristic2, typeOfSurfaceHardening2, surface2, typeHardnessUnitGearSurface, heart2, typeHardnessUnitHheart, standardValuesLoader);
            }

            // SigmaFlimb = SigmaFlimb0 corrected by YT, YZ, Yg, Yd and YA. It feeds SigmaFP, the
            // static SigmaFSt and the bending life equation.
            standardOpСharact.GostBendingStressData.SigmaFlimb.Pinion = GostBendingStressCalculation.CalculateSigmaFlimb(standardOpСharact.GostBendingStressData.SigmaFlimb0.Pinion, standardOpСharact.GostBendingStressData.CoefficientYT.Pinion, standardOpСharact.GostBendingStressData.CoefficientYZ.Pinion, standardOpСharact.GostBendingStressData.CoefficientYg.Pinion, standardOpСharact.GostBendingStressData.CoefficientYd.Pinion, standardOpСharact.GostBendingStressData.CoefficientYA.Pinion);
            // The gear limit applies the gear's own YT, YZ, Yg, Yd and YA.
            standardOpСharact.GostBendingStressData.SigmaFlimb.Gear = GostBendingStressCalculation.CalculateSigmaFlimb(standardOpСharact.GostBendingStressData.SigmaFlimb0.Gear, standardOpСharact.GostBendingStressData.CoefficientYT.Gear, standardOpСharact.GostBendingStressData.CoefficientYZ.Gear, standardOpСharact.GostBendingStressData.CoefficientYg.Gear, standardOpСharact.GostBendingStressData.CoefficientYd.Gear, standardOpСharact.GostBendingStressData.CoefficientYA.Gear);

            // SF always comes from the material and hardening, with no user override. It is
            // checked against SFmin when mapped.
            standardOpСharact.GostBendingStressData.SF.Pinion = GostBendingStressCalculation.CalculateSF(surfaceMaterialСharacteristic1, typeOfSurfaceHardening1);
            // The gear SF comes from the gear's own hardening flag and type.
            standardOpСharact.GostBendingStressData.SF.Gear = GostBendingStressCalculation.CalculateSF(surfaceMaterialСharacteristic2, typeOfSurfaceHardening2);

            // SigmaFP is the upper limit for SigmaF in the mapped result. It combines SigmaFlimb
            // and SF with YN, YR, YX and Ydelta.
            standardOpСharact.GostBendingStressData.SigmaFP.Pinion = GostBendingStressCalculation.CalculateSigmaFP(standardOpСharact.GostBendingStressData.SigmaFlimb.Pinion, standardOpСharact.GostBendingStressData.SF.Pinion, standardOpСharact.GostBendingStressData.CoefficientYN.Pinion, standardOpСharact.GostBendingStressData.CoefficientYR.Pinion, standardOpСharact.GostBendingStressData.CoefficientYX.Pinion, standardOpСharact.GostBendingStressData.CoefficientYdelta.Pinion);
            standardOpСharact.GostBendingStressData.SigmaFP.Gear = GostBendingStressCalculation.CalculateSigmaFP(standardOpСharact.GostBendingStressData.SigmaFlimb.Gear, standardOpСharact.GostBendingStressData.SF.Gear, standardOpСharact.GostBendingStressData.CoefficientYN.Gear, standardOpСharact.GostBendingStressData.CoefficientYR.Gear, standardOpСharact.GostBendingStressData.CoefficientYX.Gear, standardOpСharact.GostBendingStressData.CoefficientYdelta.Gear);
            // The peak bending stress uses the force at maximum torque with the nominal KF
            // coefficients. It does not use a separate Max set as the contact path does.
            standardOpСharact.GostBendingStressData.SigmaFmax.Pinion = GostBendingStressCalculation.CalculateSigmaFmax(gearData.EstimatedParameters, jointWeelForce, workingDepthPinion, standardOpСharact.GostBendingStressData.CoefficientKFupsilon, standardOpСharact.GostBendingStressData.CoefficientKFbeta, standardOpСharact.GostBendingStressData.CoefficientKFalfa, standardOpСharact.GostBendingStressData.CoefficientYFS.Pinion, standardOpСharact.GostBendingStressData.CoefficientYbeta, standardOpСharact.GostBendingStressData.CoefficientYepsilon);
            // The gear peak uses the gear YFS and working depth, with the same force and KF
            // factors.
            standardOpСharact.GostBendingStressData.SigmaFmax.Gear = GostBendingStressCalculation.CalculateSigmaFmax(gearData.EstimatedParameters, jointWeelForce, workingDepthGear, standardOpСharact.GostBendingStressData.CoefficientKFupsilon, standardOpСharact.GostBendingStressData.CoefficientKFbeta, standardOpСharact.GostBendingStressData.CoefficientKFalfa, standardOpСharact.GostBendingStressData.CoefficientYFS.Gear, standardOpСharact.GostBendingStressData.CoefficientYbeta, standardOpСharact.GostBendingStressData.CoefficientYepsilon);

            if (bendingCoefficients.CoefficientKStPair.Pinion.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientKSt.Pinion = bendingCoefficients.CoefficientKStPair.Pinion.Value;
            }
            else
            {
                // KSt comes from the hardening data and is read only by SigmaFSt.
                standardOpСharact.GostBendingStressData.CoefficientKSt.Pinion = GostBendingStressCalculation.CalculateCoefficientKSt(surfaceMaterialСharacteristic1, typeOfSurfaceHardening1);
            }

            if (bendingCoefficients.CoefficientKStPair.Gear.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientKSt.Gear = bendingCoefficients.CoefficientKStPair.Gear.Value;
            }
            else
            {
                standardOpСharact.GostBendingStressData.CoefficientKSt.Gear = GostBendingStressCalculation.CalculateCoefficientKSt(surfaceMaterialСharacteristic2, typeOfSurfaceHardening2);
            }

            if (bendingCoefficients.CoefficientYNmax.Pinion.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYNmax.Pinion = bendingCoefficients.CoefficientYNmax.Pinion.Value;
            }
            else
            {
                // YNmax, too, is read only by SigmaFSt.
                standardOpСharact.GostBendingStressData.CoefficientYNmax.Pinion = GostBendingStressCalculation.CalculateCoefficientYNmax(surfaceMaterialСharacteristic1, typeOfSurfaceHardening1);
            }

            if (bendingCoefficients.CoefficientYNmax.Gear.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYNmax.Gear = bendingCoefficients.CoefficientYNmax.Gear.Value;
            }
            else
            {
                standardOpСharact.GostBendingStressData.CoefficientYNmax.Gear = GostBendingStressCalculation.CalculateCoefficientYNmax(surfaceMaterialСharacteristic2, typeOfSurfaceHardening2);
            }

            if (bendingCoefficients.CoefficientYgSt.Pinion.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYgSt.Pinion = bendingCoefficients.CoefficientYgSt.Pinion.Value;
            }
            else
            {
                // YgSt and YdSt are read only by SigmaFSt, next to SigmaFSt0.
                standardOpСharact.GostBendingStressData.CoefficientYgSt.Pinion = GostBendingStressCalculation.CalculateCoefficientYgSt(surfaceMaterialСharacteristic1, typeOfSurfaceHardening1, pinionFilletrough);
            }

            if (bendingCoefficients.CoefficientYgSt.Gear.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYgSt.Gear = bendingCoefficients.CoefficientYgSt.Gear.Value;
            }
            else
            {
                standardOpСharact.GostBendingStressData.CoefficientYgSt.Gear = GostBendingStressCalculation.CalculateCoefficientYgSt(surfaceMaterialСharacteristic2, typeOfSurfaceHardening2, gearFilletrough);
            }

            if (bendingCoefficients.CoefficientYdSt.Pinion.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYdSt.Pinion = bendingCoefficients.CoefficientYdSt.Pinion.Value;
            }
            else
            {
                // YdSt uses the blank type and the fillet roughness.
                standardOpСharact.GostBendingStressData.CoefficientYdSt.Pinion = GostBendingStressCalculation.CalculateCoefficientYdSt(typeBlankManufacturing1, pinionFilletrough);
            }

            if (bendingCoefficients.CoefficientYdSt.Gear.UseValue)
            {
                standardOpСharact.GostBendingStressData.CoefficientYdSt.Gear = bendingCoefficients.CoefficientYdSt.Gear.Value;
            }
            else
            {
                standardOpСharact.GostBendingStressData.CoefficientYdSt.Gear = GostBendingStressCalculation.CalculateCoefficientYdSt(typeBlankManufacturing2, gearFilletrough);
            }

            // The static safety factor depends only on YZ, so YZ must be set before this line.
            standardOpСharact.GostBendingStressData.SFSt.Pinion = GostBendingStressCalculation.CalculateSFSt(standardOpСharact.GostBendingStressData.CoefficientYZ.Pinion);
            // The gear static safety factor follows the gear YZ in the same way.
            standardOpСharact.GostBendingStressData.SFSt.Gear = GostBendingStressCalculation.CalculateSFSt(standardOpСharact.GostBendingStressData.CoefficientYZ.Gear);

            if (bendingStresses.SigmaFSt0UnitPair.Pinion.UseValue)
            {
                standardOpСharact.GostBendingStressData.SigmaFSt0.Pinion = bendingStresses.SigmaFSt0UnitPair.Pinion.Value;
            }
            else
            {
                // Without a user value, SigmaFSt0 comes from the hardening data only.
                standardOpСharact.GostBendingStressData.SigmaFSt0.Pinion = GostBendingStressCalculation.CalculateSigmaFSt0(surfaceMaterialСharacteristic1, typeOfSurfaceHardening1);
            }

            if (bendingStresses.SigmaFSt0UnitPair.Gear.UseValue)
            {
                standardOpСharact.GostBendingStressData.SigmaFSt0.Gear = bendingStresses.SigmaFSt0UnitPair.Gear.Value;
            }
            else
            {
                standardOpСharact.GostBendingStressData.SigmaFSt0.Gear = GostBendingStressCalculation.CalculateSigmaFSt0(surfaceMaterialСharacteristic2, typeOfSurfaceHardening2);
            }

            if (bendingStresses.SigmaFStUnitPair.Pinion.UseValue)
            {
                standardOpСharact.GostBendingStressData.SigmaFSt.Pinion = bendingStresses.SigmaFStUnitPair.Pinion.Value;
            }
            else
            {
                // The calculation type selects how SigmaFSt is obtained. It is built either from
                // SigmaFlimb, YNmax and KSt, or from SigmaFSt0, YgSt and YdSt.
                standardOpСharact.GostBendingStressData.SigmaFSt.Pinion = GostBendingStressCalculation.CalculateSigmaFSt(sigmaFSTCalculationType1, standardOpСharact.GostBendingStressData.SigmaFlimb.Pinion, standardOpСharact.GostBendingStressData.CoefficientYNmax.Pinion, standardOpСharact.GostBendingStressData.CoefficientKSt.Pinion, standardOpСharact.GostBendingStressData.SigmaFSt0.Pinion, standardOpСharact.GostBendingStressData.CoefficientYgSt.Pinion, standardOpСharact.GostBendingStressData.CoefficientYdSt.Pinion);
            }

            if (bendingStresses.SigmaFStUnitPair.Gear.UseValue)
            {
                standardOpСharact.GostBendingStressData.SigmaFSt.Gear = bendingStresses.SigmaFStUnitPair.Gear.Value;
            }
            else
            {
                // Each member has its own TypeCalculateSigmaFST, so the gear may follow a
                // different way from the pinion.
                standardOpСharact.GostBendingStressData.SigmaFSt.Gear = GostBendingStressCalculation.CalculateSigmaFSt(sigmaFSTCalculationType2, standardOpСharact.GostBendingStressData.SigmaFlimb.Gear, standardOpСharact.GostBendingStressData.CoefficientYNmax.Gear, standardOpСharact.GostBendingStressData.CoefficientKSt.Gear, standardOpСharact.GostBendingStressData.SigmaFSt0.Gear, standardOpСharact.GostBendingStressData.CoefficientYgSt.Gear, standardOpСharact.GostBendingStressData.CoefficientYdSt.Gear);
            }

            if (bendingStresses.SigmaFPmaxUnitPair.Pinion.UseValue)
            {
                standardOpСharact.GostBendingStressData.SigmaFPmax.Pinion = bendingStresses.SigmaFPmaxUnitPair.Pinion.Value;
            }
            else
            {
                // The allowable peak bending stress is derived from SigmaFSt, so a user-given
                // SigmaFSt also flows into it.
                standardOpСharact.GostBendingStressData.SigmaFPmax.Pinion = GostBendingStressCalculation.CalculateSigmaFPmax(standardOpСharact.GostBendingStressData.SigmaFSt.Pinion, standardOpСharact.GostBendingStressData.SFSt.Pinion, standardOpСharact.GostBendingStressData.CoefficientYX.Pinion);
            }

            if (bendingStresses.SigmaFPmaxUnitPair.Gear.UseValue)
            {
                standardOpСharact.GostBendingStressData.SigmaFPmax.Gear = bendingStresses.SigmaFPmaxUnitPair.Gear.Value;
            }
            else
            {
                // The gear allowance uses the gear's SigmaFSt, SFSt and YX.
                standardOpСharact.GostBendingStressData.SigmaFPmax.Gear = GostBendingStressCalculation.CalculateSigmaFPmax(standardOpСharact.GostBendingStressData.SigmaFSt.Gear, standardOpСharact.GostBendingStressData.SFSt.Gear, standardOpСharact.GostBendingStressData.CoefficientYX.Gear);
            }

            if (bendingStresses.SFmin.Pinion.UseValue)
            {
                // A user SFmin replaces the fallback and becomes the lower limit for SF.
                standardOpСharact.GostBendingStressData.SFmin.Pinion = bendingStresses.SFmin.Pinion.Value;
            }
            else
            {
                // Without a user value, the minimum bending safety factor falls back to that
                // member's SHmin.
                standardOpСharact.GostBendingStressData.SFmin.Pinion = standardOpСharact.GostContactStressData.SHmin.Pinion;
            }

            if (bendingStresses.SFmin.Gear.UseValue)
            {
                standardOpСharact.GostBendingStressData.SFmin.Gear = bendingStresses.SFmin.Gear.Value;
            }
            else
            {
                // The gear fallback is the gear SHmin.
                standardOpСharact.GostBendingStressData.SFmin.Gear = standardOpСharact.GostContactStressData.SHmin.Gear;
            }

            // This is the bending counterpart of the contact NL. It is solved for the cycles the
            // member sustains at its current SigmaF and checked against NK.
            standardOpСharact.GostBendingStressData.СyclesNumberNL.Pinion = GostBendingStressCalculation.NLEquationSolution(standardOpСharact.GostBendingStressData.CoefficientKF, standardOpСharact.GostBendingStressData.CoefficientYFS.Pinion, standardOpСharact.GostBendingStressData.CoefficientYbeta, standardOpСharact.GostBendingStressData.CoefficientYepsilon, workingDepthPinion, module, jointTransverseForce, standardOpСharact.GostBendingStressData.SigmaFlimb.Pinion, standardOpСharact.GostBendingStressData.SF.Pinion, standardOpСharact.GostBendingStressData.CoefficientYR.Pinion, standardOpСharact.GostBendingStressData.CoefficientYX.Pinion, standardOpСharact.GostBendingStressData.CoefficientYdelta.Pinion, pinionCycleNumberNfe, surfaceMaterialСharacteristic1, typeOfSurfaceHardening1, standardOpСharact.GostBendingStressData.СyclesNumberNK.Pinion);
            // The gear solution uses the gear's own working depth, YFS, limits and NK, with the
            // same KF and force.
            standardOpСharact.GostBendingStressData.СyclesNumberNL.Gear = GostBendingStressCalculation.NLEquationSolution(standardOpСharact.GostBendingStressData.CoefficientKF, standardOpСharact.GostBendingStressData.CoefficientYFS.Gear, standardOpСharact.GostBendingStressData.CoefficientYbeta, standardOpСharact.GostBendingStressData.CoefficientYepsilon, workingDepthGear, module, jointTransverseForce, standardOpСharact.GostBendingStressData.SigmaFlimb.Gear, standardOpСharact.GostBendingStressData.SF.Gear, standardOpСharact.GostBendingStressData.CoefficientYR.Gear, standardOpСharact.GostBendingStressData.CoefficientYX.Gear, standardOpСharact.GostBendingStressData.CoefficientYdelta.Gear, gearCycleNumberNfe, surfaceMaterialСharacteristic2, typeOfSurfaceHardening2, standardOpСharact.GostBendingStressData.СyclesNumberNK.Gear);

            // Bending uses the same required life as contact for its lower limit.
            standardOpСharact.GostBendingStressData.WorkResourceLK = workCycleNumber;
            // Hours are rounded down, as they are for contact life.
            standardOpСharact.GostBendingStressData.WorkResourceLL.Pinion = Math.Floor(standardOpСharact.GostBendingStressData.СyclesNumberNL.Pinion / (60 * pinionRotationalSpeed));
            // Example: 2.4·10^9 cycles at 500 rev/min gives 80000 h.
            standardOpСharact.GostBendingStressData.WorkResourceLL.Gear = Math.Floor(standardOpСharact.GostBendingStressData.СyclesNumberNL.Gear / (60 * standardOpСharact.RotationalSpeedWheel));

            // All values must be set before mapping, because the limit checks are evaluated there.
            return MapToGostOperationalAnalysisData(standardOpСharact);
        }


        /// <summary>
        /// Меняит сохраняемые данные.
        /// </summary>
        /// <param name="standardOpСharact">Стандартные эаксплуатационные характеристики зубчатой передачи по ГОСТ.</param>
        /// <returns>Данные ГОСТ.</returns>
        public static GostOperationalAnalysisData MapToGostOperationalAnalysisData(StandardOperationalСharacteristics standardOpСharact)
        {
            // Copies the results into the output object and attaches each checked value to its
            // limit. A limit named UpperLimit must not be exceeded (LessOrEqual). A limit named
            // LowerLimit must be reached (GreaterOrEqual).
            var restult = new GostOperationalAnalysisData();

            // Speeds, torques, offsets and loads are passed through with no limit attached.
            restult.RotationalSpeedPinion = standardOpСharact.RotationalSpeedPinion;
            restult.RotationalSpeedWheel = standardOpСharact.RotationalSpeedWheel;
            restult.TorquePinion = standardOpСharact.TorquePinion;
            restult.TorqueWheel = standardOpСharact.TorqueWheel;
            restult.RelativeLoadOffsetPinion = standardOpСharact.RelativeLoadOffsetPinion;
            restult.RelativeLoadOffsetWheel = standardOpСharact.RelativeLoadOffsetWheel;
            restult.AxialLoadFa = standardOpСharact.AxialLoadFa;
            restult.RadialLoadFr = standardOpСharact.RadialLoadFr;
            // The top-level KA is the contact KA. The bending one goes to DubbedCoefficientKA
            // below.
            restult.CoefficientKA = standardOpСharact.GostContactStressData.CoefficientKA;
            // Only the nominal contact coefficients are mapped. The Max set and SigmaH0 stay in
            // the scratch instance.
            restult.CoefficientKH = standardOpСharact.GostContactStressData.CoefficientKH;
            restult.CoefficientKHalfa = standardOpСharact.GostContactStressData.CoefficientKHalfa;
            restult.CoefficientKHbeta = standardOpСharact.GostContactStressData.CoefficientKHbeta;
            restult.CoefficientKHupsilon = standardOpСharact.GostContactStressData.CoefficientKHupsilon;
            restult.CoefficientZbeta = standardOpСharact.GostContactStressData.CoefficientZbeta;
            restult.CoefficientZE = standardOpСharact.GostContactStressData.CoefficientZE;
            restult.CoefficientZepsilon = standardOpСharact.GostContactStressData.CoefficientZepsilon;
            restult.CoefficientZH = standardOpСharact.GostContactStressData.CoefficientZH;
            // The per-member Z factors are assigned as whole pair objects.
            restult.CoefficientZL = standardOpСharact.GostContactStressData.CoefficientZL;
            restult.CoefficientZN = standardOpСharact.GostContactStressData.CoefficientZN;
            restult.CoefficientZomega = standardOpСharact.GostContactStressData.CoefficientZomega;
            restult.CoefficientZR = standardOpСharact.GostContactStressData.CoefficientZR;
            restult.CoefficientZupsilon = standardOpСharact.GostContactStressData.CoefficientZupsilon;
            restult.CoefficientZX = standardOpСharact.GostContactStressData.CoefficientZX;

            // These limits are mapped as pairs without a check of their own. They stand beside the
            // checked entries as reference values.
            restult.ContactStressParameter.SigmaHlim = standardOpСharact.GostContactStressData.SigmaHlim;
            restult.ContactStressParameter.SHmin = standardOpСharact.GostContactStressData.SHmin;
            restult.ContactStressParameter.SigmaHPmax = standardOpСharact.GostContactStressData.SigmaHPmax;
            // SHmin and SigmaHlim are stored both at the top level and inside
            // ContactStressParameter, so both copies must stay in step.
            restult.SHmin = standardOpСharact.GostContactStressData.SHmin;
            restult.SigmaHlim = standardOpСharact.GostContactStressData.SigmaHlim;
            // Both members carry the same SigmaH value but have different allowable limits.
            restult.ContactStressParameter.SigmaH.Pinion = new StandardizedParameter() {Value = standardOpСharact.GostContactStressData.SigmaH, UpperLimit = standardOpСharact.GostContactStressData.SigmaHP.Pinion, LimitCondition = LimitCondition.LessOrEqual};
            // Example: SigmaH = 600 with a pinion SigmaHP of 650 and a gear SigmaHP of 580 passes
            // for the pinion but fails for the gear. That gear failure alone clears
            // AreResultsValid.
            restult.ContactStressParameter.SigmaH.Gear = new StandardizedParameter() { Value = standardOpСharact.GostContactStressData.SigmaH, UpperLimit = standardOpСharact.GostContactStressData.SigmaHP.Gear, LimitCondition = LimitCondition.LessOrEqual };
            // The peak stress is one value for the pair, compared with each member's own
            // SigmaHPmax.
            restult.ContactStressParameter.SigmaHmax.Pinion = new StandardizedParameter() {Value = standardOpСharact.GostContactStressData.SigmaHmax, UpperLimit = standardOpСharact.GostContactStressData.SigmaHPmax.Pinion, LimitCondition = LimitCondition.LessOrEqual};
            restult.ContactStressParameter.SigmaHmax.Gear = new StandardizedParameter() { Value = standardOpСharact.GostContactStressData.SigmaHmax, UpperLimit = standardOpСharact.GostContactStressData.SigmaHPmax.Gear, LimitCondition = LimitCondition.LessOrEqual };
            // Example: SH = 1.05 against SHmin = 1.1 fails the GreaterOrEqual check.
            restult.ContactStressParameter.SH.Pinion = new StandardizedParameter() { Value = standardOpСharact.GostContactStressData.SH.Pinion, LowerLimit = standardOpСharact.GostContactStressData.SHmin.Pinion, LimitCondition = LimitCondition.GreaterOrEqual };
            restult.ContactStressParameter.SH.Gear = new StandardizedParameter() {Value = standardOpСharact.GostContactStressData.SH.Gear, LowerLimit = standardOpСharact.GostContactStressData.SHmin.Gear, LimitCondition = LimitCondition.GreaterOrEqual};
            // A sustainable cycle count must be at least the required count NK. A life must be at
            // least the required life LK.
            restult.ContactStressParameter.СyclesNumberNL.Pinion = new StandardizedParameter() { Value = standardOpСharact.GostContactStressData.СyclesNumberNL.Pinion, LowerLimit = standardOpСharact.GostContactStressData.СyclesNumberNK.Pinion, LimitCondition = LimitCondition.GreaterOrEqual };
            // The gear's NL is compared with the gear NK, which for a rack is the overridden
            // count.
            restult.ContactStressParameter.СyclesNumberNL.Gear = new StandardizedParameter() { Value = standardOpСharact.GostContactStressData.СyclesNumberNL.Gear, LowerLimit = standardOpСharact.GostContactStressData.СyclesNumberNK.Gear, LimitCondition = LimitCondition.GreaterOrEqual };
            // Both contact life entries share the same lower limit, the required life.
            restult.ContactStressParameter.WorkResourceLL.Pinion = new StandardizedParameter() { Value = standardOpСharact.GostContactStressData.WorkResourceLL.Pinion, LowerLimit = standardOpСharact.GostContactStressData.WorkResourceLK, LimitCondition = LimitCondition.GreaterOrEqual };
            restult.ContactStressParameter.WorkResourceLL.Gear = new StandardizedParameter() { Value = standardOpСharact.GostContactStressData.WorkResourceLL.Gear, LowerLimit = standardOpСharact.GostContactStressData.WorkResourceLK, LimitCondition = LimitCondition.GreaterOrEqual };

            // KF is mapped alone, because bending has no Max coefficient set.
            restult.CoefficientKF = standardOpСharact.GostBendingStressData.CoefficientKF;
            // The bending KA is stored separately from the contact KA because the two can differ
            // when no user value is given.
            restult.DubbedCoefficientKA = standardOpСharact.GostBendingStressData.CoefficientKA;
            restult.CoefficientKFalfa = standardOpСharact.GostBendingStressData.CoefficientKFalfa;
            restult.CoefficientKFbeta = standardOpСharact.GostBendingStressData.CoefficientKFbeta;
            restult.CoefficientKFupsilon = standardOpСharact.GostBendingStressData.CoefficientKFupsilon;
            restult.CoefficientKSt = standardOpСharact.GostBendingStressData.CoefficientKSt;
            restult.CoefficientYA = standardOpСharact.GostBendingStressData.CoefficientYA;
            restult.CoefficientYbeta = standardOpСharact.GostBendingStressData.CoefficientYbeta;
            restult.CoefficientYd = standardOpСharact.GostBendingStressData.CoefficientYd;
            restult.CoefficientYdelta = standardOpСharact.GostBendingStressData.CoefficientYdelta;
            restult.CoefficientYdSt = standardOpСharact.GostBendingStressData.CoefficientYdSt;
            restult.CoefficientYepsilon = standardOpСharact.GostBendingStressData.CoefficientYepsilon;
            // YFS and the other per-member Y factors are assigned as pair objects.
            restult.CoefficientYFS = standardOpСharact.GostBendingStressData.CoefficientYFS;
            restult.CoefficientYg = standardOpСharact.GostBendingStressData.CoefficientYg;
            restult.CoefficientYgSt = standardOpСharact.GostBendingStressData.CoefficientYgSt;
            restult.CoefficientYN = standardOpСharact.GostBendingStressData.CoefficientYN;
            restult.CoefficientYNmax = standardOpСharact.GostBendingStressData.CoefficientYNmax;
            restult.CoefficientYR = standardOpСharact.GostBendingStressData.CoefficientYR;
            restult.CoefficientYT = standardOpСharact.GostBendingStressData.CoefficientYT;
            restult.CoefficientYX = standardOpСharact.GostBendingStressData.CoefficientYX;
            restult.CoefficientYZ = standardOpСharact.GostBendingStressData.CoefficientYZ;

            // These bending limits and intermediate values are stored without a check.
            restult.BendingStressParameter.SigmaFlimb0 = standardOpСharact.GostBendingStressData.SigmaFlimb0;
            restult.BendingStressParameter.SigmaFPmax = standardOpСharact.GostBendingStressData.SigmaFPmax;
            restult.BendingStressParameter.SigmaFSt = standardOpСharact.GostBendingStressData.SigmaFSt;
            restult.BendingStressParameter.SigmaFSt0 = standardOpСharact.GostBendingStressData.SigmaFSt0;
            restult.BendingStressParameter.SFmin = standardOpСharact.GostBendingStressData.SFmin;

            // Unlike SigmaH, SigmaF is a per-member value, each with its own allowable SigmaFP.
            restult.BendingStressParameter.SigmaF.Pinion = new StandardizedParameter() {Value = standardOpСharact.GostBendingStressData.SigmaF.Pinion, UpperLimit = standardOpСharact.GostBendingStressData.SigmaFP.Pinion, LimitCondition = LimitCondition.LessOrEqual };
            restult.BendingStressParameter.SigmaF.Gear = new StandardizedParameter() { Value = standardOpСharact.GostBendingStressData.SigmaF.Gear, UpperLimit = standardOpСharact.GostBendingStressData.SigmaFP.Gear, LimitCondition = LimitCondition.LessOrEqual };
            // SigmaFmax is checked against SigmaFPmax, which is either a user value or derived
            // from SigmaFSt.
            restult.BendingStressParameter.SigmaFmax.Pinion = new StandardizedParameter() { Value = standardOpСharact.GostBendingStressData.SigmaFmax.Pinion, UpperLimit = standardOpСharact.GostBendingStressData.SigmaFPmax.Pinion, LimitCondition = LimitCondition.LessOrEqual };
            restult.BendingStressParameter.SigmaFmax.Gear = new StandardizedParameter() { Value = standardOpСharact.GostBendingStressData.SigmaFmax.Gear, UpperLimit = standardOpСharact.GostBendingStressData.SigmaFPmax.Gear, LimitCondition = LimitCondition.LessOrEqual };
            // SF has no user override, but its lower limit SFmin is either a user value or the
            // member's contact SHmin.
            restult.BendingStressParameter.SF.Pinion = new StandardizedParameter() {Value = standardOpСharact.GostBendingStressData.SF.Pinion, LowerLimit = standardOpСharact.GostBendingStressData.SFmin.Pinion, LimitCondition = LimitCondition.GreaterOrEqual };
            restult.BendingStressParameter.SF.Gear = new StandardizedParameter() { Value = standardOpСharact.GostBendingStressData.SF.Gear, LowerLimit = standardOpСharact.GostBendingStressData.SFmin.Gear, LimitCondition = LimitCondition.GreaterOrEqual };
            // Example: a bending NL of 5·10^8 against an NK of 9·10^8 fails the check.
            restult.BendingStressParameter.СyclesNumberNL.Pinion = new StandardizedParameter() { Value = standardOpСharact.GostBendingStressData.СyclesNumberNL.Pinion, LowerLimit = standardOpСharact.GostBendingStressData.СyclesNumberNK.Pinion, LimitCondition = LimitCondition.GreaterOrEqual };
            restult.BendingStressParameter.СyclesNumberNL.Gear = new StandardizedParameter() { Value = standardOpСharact.GostBendingStressData.СyclesNumberNL.Gear, LowerLimit = standardOpСharact.GostBendingStressData.СyclesNumberNK.Gear, LimitCondition = LimitCondition.GreaterOrEqual };
            // Both bending life entries use the shared required life as their lower limit.
            restult.BendingStressParameter.WorkResourceLL.Pinion = new StandardizedParameter() { Value = standardOpСharact.GostBendingStressData.WorkResourceLL.Pinion, LowerLimit = standardOpСharact.GostBendingStressData.WorkResourceLK, LimitCondition = LimitCondition.GreaterOrEqual };
            restult.BendingStressParameter.WorkResourceLL.Gear = new StandardizedParameter() { Value = standardOpСharact.GostBendingStressData.WorkResourceLL.Gear, LowerLimit = standardOpСharact.GostBendingStressData.WorkResourceLK, LimitCondition = LimitCondition.GreaterOrEqual };

            // A single out-of-range entry marks the whole result invalid. This method never sets
            // the flag to true, so otherwise it keeps whatever value the new object starts with.
            if (!restult.ContactStressParameter.SigmaH.Pinion.IsInRange() ||
                !restult.ContactStressParameter.SigmaH.Gear.IsInRange() ||
                !restult.ContactStressParameter.SigmaHmax.Pinion.IsInRange() ||
                !restult.ContactStressParameter.SigmaHmax.Gear.IsInRange() ||
                !restult.ContactStressParameter.SH.Pinion.IsInRange() ||
                !restult.ContactStressParameter.SH.Gear.IsInRange() ||
                !restult.ContactStressParameter.СyclesNumberNL.Pinion.IsInRange() ||
                !restult.ContactStressParameter.СyclesNumberNL.Gear.IsInRange() ||
                !restult.ContactStressParameter.WorkResourceLL.Pinion.IsInRange() ||
                !restult.ContactStressParameter.WorkResourceLL.Gear.IsInRange() ||
                !restult.BendingStressParameter.SigmaF.Pinion.IsInRange() ||
                !restult.BendingStressParameter.SigmaF.Gear.IsInRange() ||
                !restult.BendingStressParameter.SigmaFmax.Pinion.IsInRange() ||
                !restult.BendingStressParameter.SigmaFmax.Gear.IsInRange() ||
                !restult.BendingStressParameter.SF.Pinion.IsInRange() ||
                !restult.BendingStressParameter.SF.Gear.IsInRange() ||
                !restult.BendingStressParameter.СyclesNumberNL.Pinion.IsInRange() ||
                !restult.BendingStressParameter.СyclesNumberNL.Gear.IsInRange() ||
                !restult.BendingStressParameter.WorkResourceLL.Pinion.IsInRange() ||
                !restult.BendingStressParameter.WorkResourceLL.Gear.IsInRange())
            {
                // Any single failed entry among the twenty checks above is enough to reach this
                // line.
                restult.AreResultsValid = false;
            }

            // Callers read the overall pass or fail state from AreResultsValid, and per-entry
            // states from each limit condition.
            return restult;
        }

        /// <summary>
        /// Частота вращения шестерни
        /// </summary>
        public double RotationalSpeedPinion { get; set; }

        /// <summary>
        /// Частота вращения колеса
        /// </summary>
        public double RotationalSpeedWheel { get; set; }

        /// <summary>
        /// Вращающий момент на шестерни
        /// </summary>
        public double TorquePinion { get; set; }

        /// <summary>
        /// Вращающий момент на колесе
        /// </summary>
        public double TorqueWheel { get; set; }

        /// <summary>
        /// Относительный консольный вынос для нагрузки
        /// размещенного на шестерни 
        /// </summary>
        public double RelativeLoadOffsetPinion { get; set; }

        /// <summary>
        /// Относительный консольный вынос для нагрузки размещенного на колесе.
        /// </summary>
        public double RelativeLoadOffsetWheel { get; set; }

        /// <summary>
        /// Осевая нагрузка
        /// </summary>
        public double AxialLoadFa { get; set; }

        /// <summary>
        /// Радиальная нагрузка
        /// </summary>
        public double RadialLoadFr { get; set; }

        /// <summary>
        /// Циклическая прочность на контакт.
        /// </summary>
        public GostContactStressData GostContactStressData { get; set; } = new GostContactStressData();

        /// <summary>
        /// Циклическая прочность на изгиб.
        /// </summary>
        public GostBendingStressData GostBendingStressData { get; set; } = new GostBendingStressData();

    }
}
