/*
 * Computes the full geometry of a globoid worm pair from user input, following either the
 * AGMA6135A02 or the Gost17696 route chosen in the input, and turns the result into a view-model
 * record. The constructor does all the work once. It derives the model-defining data (tooth
 * counts, ratio, reference diameters, axial module, thickness deviations), then the
 * standard-specific basic profile, cutter and main parameters. It merges those into one
 * geometrical-parameter set and builds output contours, worm spiral tables and wheel sections from
 * it. The results sit in readonly fields, so MapParameters only copies them and adds the binding
 * check, ISO 14521 bearing spacings and optional extra assembly rotations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Worm;
using static TFlex.Gears.Plugin.Worm.WormBindingGeometry;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Worm.Calculation {
    /// <summary>
    /// Калькулятор глобоидной червячной передачи.
    /// </summary>
    class GloboidGeometryCalculation {
        /// <summary>
        /// Minimum trochoid size passed to the shared wheel body contour routine near the end of
        /// CalcOutParameters. It is used nowhere else in this class.
        /// </summary>
        private const double TrochoidMimumSize = 0.01;
        /// <summary>
        /// Gear pair whose Input becomes Data. MapParameters also reads its worm and wheel binding
        /// references for the two-sided binding check.
        /// </summary>
        private readonly WormGearPair _wormGear;

        /// <summary>
        /// Данные по передаче на основе которых производиться расчет глобоидной червячной передачи.
        /// </summary>
        private WormGearInput Data { get; set; } = new WormGearInput();

        /// <summary>
        /// Геометрические параметры глобоидной червячной передачи.
        /// </summary>
        private readonly GloboidGeometricalParameters geomParam;

        /// <summary>
        /// Выходные параметры глобоидной червячной передачи.
        /// </summary>
        private readonly OutParameters outParam;

        /// <summary>
        /// Данные сборки (только для сборок).
        /// </summary>
        private readonly Info _assemblyInfo;

        /// <summary>
        /// Document in which the binding geometry is evaluated. When it is null, MapParameters
        /// skips the binding check and CorrectBinding stays true.
        /// </summary>
        private readonly Document _document;

        /// <summary>
        /// Отклонения толщины зуба для каждой из передач.
        /// </summary>
        private readonly NormalToothDeviations _thicknessNormalDeviations;

        /// <summary>
        /// Числа степеней точности по ГОСТ.
        /// </summary>
        private readonly AccuracyNumbersGost accuracyGradesGost;

        /// <summary>
        /// Метод реализующий алгоритм построения модели, используя входные данные от пользователя.
        /// </summary>
        public GloboidGeometryCalculation(WormGearPair wormGear, Info bindingInfo, Document document, NormalToothDeviations thicknessDeviations, ToleranceCalcType toleranceCalcType) {
            // Order matters throughout the constructor. The type-model data feeds every later
            // step, and CalcOutParameters reads the geomParam field directly, so geomParam must be
            // assigned before outParam is computed.
            this._wormGear = wormGear;
            // Replaces the default WormGearInput the property was initialised with. Every Calc
            // method reads its input through Data, so this assignment must come before any of
            // them.
            Data = wormGear.Input;
            // The loader singleton is fetched here and passed only to the GOST main-parameter
            // step.
            var standardValuesLoader = StandardValuesLoader.Instance;
            this._assemblyInfo = bindingInfo;
            this._document = document;
            // A null deviation set becomes an empty object, so a call from this constructor never
            // reaches the null test in CalcGloboidWormTypeModelData. Zero deviations are then
            // chosen only through the Nominal tolerance type.
            this._thicknessNormalDeviations = thicknessDeviations ?? new NormalToothDeviations();

            // Computed once and shared by every later step. Tooth counts, the final ratio, both
            // reference diameters and the axial module all come from here.
            var typeModelData = CalcGloboidWormTypeModelData(this._thicknessNormalDeviations, toleranceCalcType);

            // Both standards' objects start as default instances. Only the branch matching the
            // selected standard overwrites its pair, and CalcStandardGeometricalParameters later
            // reads only the set for that same standard.
            var basicProfileGost = new GloboidBasicProfileGost();
            var toolGost = new GloboidToolGost();
            var mainParametersGost = new GloboidMainParametersGost();

            var basicProfileAGMA = new GloboidBasicProfileAGMA();
            var mainParametersAGMA = new GloboidMainParametersAGMA();

            // An unrecognised standard leaves all four objects at their defaults, and
            // CalcStandardGeometricalParameters then copies no standard-specific values either.
            switch (Data.GeometryInput.GloboidWormCalcStandard) {
                case GloboidWormCalcStandard.AGMA6135A02:
                    // AGMA order: the basic profile supplies the normal pressure angle, which the
                    // main-parameter step needs for the axial pressure angle and the base
                    // diameter.
                    basicProfileAGMA = CalcGloboidWormBasicProfileAGMA();
                    mainParametersAGMA = CalcGloboidWormMainParametersAGMA(typeModelData, basicProfileAGMA);
                    break;
                case GloboidWormCalcStandard.Gost17696:
                    // GOST order is fixed. The cutter step needs the basic-profile addendum and
                    // gap coefficients. The main step needs both the profile and the cutter's
                    // centre distance, ratio, centre-distance increment and tip-radius
                    // coefficient.
                    basicProfileGost = CalcGloboidWormBasicProfileGost();
                    toolGost = CalcGloboidWormToolGost(typeModelData, basicProfileGost);
                    mainParametersGost = CalcGloboidWormMainParametersGost(typeModelData, basicProfileGost, toolGost, standardValuesLoader);
                    break;
                default:
                    break;
            }

            // Accuracy grades come from the GOST accuracy input whichever calculation standard is
            // selected.
            accuracyGradesGost = GeometryCalculation.WormAccuracyGradesGostCalc(Data.AccuracyInput.Gost, true);

            // Merges whichever standard was computed into one parameter set, then adds the worm
            // face width, deviation-corrected thicknesses, chamfers and assembly placement.
            geomParam = CalcStandardGeometricalParameters(typeModelData, basicProfileGost, toolGost, mainParametersGost, basicProfileAGMA, mainParametersAGMA);
            // Passes the freshly assigned field, so inside CalcOutParameters the geomPrarm
            // parameter and the geomParam field are the same object.
            outParam = CalcOutParameters(typeModelData, geomParam);
        }

        /// <summary>
        /// Отображение внутренних состоний класса в формат ViewModel.
        /// </summary>
        /// <returns>Необходимые данные в формате ViewModel.</returns>
        public GearData MapParameters() {
            // Builds a fresh GearData on each call from the readonly results of the constructor.
            // Nothing here recomputes geometry except the binding check and the assembly rotation
            // helpers at the end.
            GearData mappingResult = new GearData();

            // The output parameters and accuracy grades are handed over as the objects computed in
            // the constructor; no new ones are built for them.
            mappingResult.WormOutParameters = outParam;
            mappingResult.AccuracyGradesGost = accuracyGradesGost;

            // === GEOMETRICAL PARAMETERS ===
            mappingResult.WormStandardGeometricalParameters.CylOrGloboid = WormType.Globoid;
            mappingResult.WormStandardGeometricalParameters.GloboidCalcStandard = geomParam.Additional.CalcStandard;
            // Quantities with no globoid counterpart are written as zero. Here that is the
            // I-profile base lead angle and the reference helix angle; further down it is the
            // I-profile base diameter and both profile-shift coefficients.
            mappingResult.WormStandardGeometricalParameters.Angle.BaseLeadAngleForIProfile_gammab1 = 0d;
            mappingResult.WormStandardGeometricalParameters.Angle.NormalPressureAngle_alfan = geomParam.Angle.NormalPressureAngle_alfan;
            mappingResult.WormStandardGeometricalParameters.Angle.ReferenceHelixAngle_betam1 = 0d;
            mappingResult.WormStandardGeometricalParameters.Angle.ReferenceLeadAngle_gammam1 = geomParam.Angle.ReferenceLeadAngle_gamma;
            // The shared view model's transverse pressure angle slot receives the axial pressure
            // angle: in radians here and in degrees in the AngleInDg block below.
            mappingResult.WormStandardGeometricalParameters.Angle.TransversePressureAngle_alfat = geomParam.Angle.AxialPressureAngle_alfax;
            mappingResult.WormStandardGeometricalParameters.Angle.GloboidWormHalfGirthAngle_vc.Value = geomParam.Angle.WormHalfGirthAngle_vc;
            mappingResult.WormStandardGeometricalParameters.AngleInDg.BaseLeadAngleForIProfile_gammab1 = 0d;
            // Degree values are copied from AngleInDg, which CalcStandardGeometricalParameters
            // filled from the merged radian angles. They are not converted again here.
            mappingResult.WormStandardGeometricalParameters.AngleInDg.NormalPressureAngle_alfan = geomParam.AngleInDg.NormalPressureAngle_alfan;
            mappingResult.WormStandardGeometricalParameters.AngleInDg.ReferenceHelixAngle_betam1 = 0d;
            mappingResult.WormStandardGeometricalParameters.AngleInDg.ReferenceLeadAngle_gammam1 = geomParam.AngleInDg.ReferenceLeadAngle_gamma;
            mappingResult.WormStandardGeometricalParameters.AngleInDg.TransversePressureAngle_alfat = geomParam.AngleInDg.AxialPressureAngle_alfax;
            mappingResult.WormStandardGeometricalParameters.AngleInDg.GloboidWormHalfGirthAngle_vc.Value = geomParam.AngleInDg.WormHalfGirthAngle_vc;
            mappingResult.WormStandardGeometricalParameters.CentreDistance_a = geomParam.CentreDistance_a;
            // CorrectBinding starts true and is cleared only when a full two-sided binding can be
            // evaluated and fails. Any missing piece leaves it true: no assembly info, another
            // binding type, a null binding or a null document.
            mappingResult.WormStandardGeometricalParameters.Check.CorrectBinding = true;
            if (_assemblyInfo != null && _assemblyInfo.BindingType == BindingType.ByBoth && _wormGear.WormBinding.Value != null &&
                _wormGear.WheelBinding.Value != null && _document != null)
            {
                WormBindingGeometry wormBindingGeometry = new WormBindingGeometry(_wormGear.WormBinding.Value, _wormGear.WheelBinding.Value, _document);
                if (!wormBindingGeometry.IsCorrect())
                    mappingResult.WormStandardGeometricalParameters.Check.CorrectBinding = false;
            }

            // A failed binding is reported by OR-ing the Binding bit into the error flags, so
            // error bits set elsewhere stay intact.
            if (!mappingResult.WormStandardGeometricalParameters.Check.CorrectBinding)
            {
                mappingResult.CheckParameters.ErrorCodes |= WormErrorCode.Binding;
            }

            mappingResult.WormStandardGeometricalParameters.Depth.TipClearance_c.Worm = geomParam.Depth.RadialGap_c.Worm;
            mappingResult.WormStandardGeometricalParameters.Depth.TipClearance_c.Wheel = geomParam.Depth.RadialGap_c.Wheel;
            // The wheel's outside addendum is the radial step from its tip circle to its outside
            // circle. Example: dae2 = 172 and da2 = 169.2 give 0.5·172 − 0.5·169.2 = 1.4.
            mappingResult.WormStandardGeometricalParameters.Depth.OutsideAddendumWheel_he2 = (0.5 * geomParam.Diameter.OutsideDiameter_dae2) - (0.5 * geomParam.Diameter.ReferenceTipDiameter_da.Wheel);
            mappingResult.WormStandardGeometricalParameters.Depth.ReferenceAddendum_ham.Worm = geomParam.Depth.ReferenceAddendum_ha.Worm;
            mappingResult.WormStandardGeometricalParameters.Depth.ReferenceAddendum_ham.Wheel = geomParam.Depth.ReferenceAddendum_ha.Wheel;
            mappingResult.WormStandardGeometricalParameters.Depth.ReferenceDedendum_hfm.Worm = geomParam.Depth.ReferenceDedendum_hf.Worm;
            mappingResult.WormStandardGeometricalParameters.Depth.ReferenceDedendum_hfm.Wheel = geomParam.Depth.ReferenceDedendum_hf.Wheel;
            mappingResult.WormStandardGeometricalParameters.Depth.ReferenceToothDepth_h.Worm = geomParam.Depth.ReferenceToothDepth_h.Worm;
            mappingResult.WormStandardGeometricalParameters.Depth.ReferenceToothDepth_h.Wheel = geomParam.Depth.ReferenceToothDepth_h.Wheel;
            mappingResult.WormStandardGeometricalParameters.DiameterAndRadius.BaseDiameterForIProfile_db1 = 0d;
            mappingResult.WormStandardGeometricalParameters.DiameterAndRadius.OutsideDiameter_de2.Value = geomParam.Diameter.OutsideDiameter_dae2;
            // Pitch and reference diameters receive the same values, because the globoid
            // calculation carries a single reference diameter per member.
            mappingResult.WormStandardGeometricalParameters.DiameterAndRadius.PitchDiameter_dw.Worm = geomParam.Diameter.ReferenceDiameter_d.Worm;
            mappingResult.WormStandardGeometricalParameters.DiameterAndRadius.PitchDiameter_dw.Wheel = geomParam.Diameter.ReferenceDiameter_d.Wheel;
            mappingResult.WormStandardGeometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Worm = geomParam.Diameter.ReferenceDiameter_d.Worm;
            mappingResult.WormStandardGeometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Wheel = geomParam.Diameter.ReferenceDiameter_d.Wheel;
            mappingResult.WormStandardGeometricalParameters.DiameterAndRadius.RootDiameter_df.Worm = geomParam.Diameter.ReferenceRootDiameter_df.Worm;
            mappingResult.WormStandardGeometricalParameters.DiameterAndRadius.RootDiameter_df.Wheel = geomParam.Diameter.ReferenceRootDiameter_df.Wheel;
            // Radii here are tip, root and throat arc radii of the globoid shapes, not radial
            // distances from each member's own axis.
            mappingResult.WormStandardGeometricalParameters.DiameterAndRadius.GloboidTipWormRadius_RFa1_rg1 = geomParam.Radius.TipWormRadius_RFa1_rg1;
            mappingResult.WormStandardGeometricalParameters.DiameterAndRadius.GloboidMaxWormRootDiameter_dfe1 = geomParam.Diameter.MaxWormRootDiameter_dfe1;
            mappingResult.WormStandardGeometricalParameters.DiameterAndRadius.GloboidRootWormRadius_Rf1 = geomParam.Radius.RootWormRadius_Rf1;
            mappingResult.WormStandardGeometricalParameters.DiameterAndRadius.GloboidWheelRootFormGearRadius_rf2 = geomParam.Radius.WheelRootFormGearRadius_rf2;
            mappingResult.WormStandardGeometricalParameters.DiameterAndRadius.ThroatFormRadius_rg2.Value = geomParam.Radius.WheelThroatFormRadius_rk2_rg2;
            mappingResult.WormStandardGeometricalParameters.DiameterAndRadius.TipDiameter_da.Worm = geomParam.Diameter.ReferenceTipDiameter_da.Worm;
            mappingResult.WormStandardGeometricalParameters.DiameterAndRadius.TipDiameter_da.Wheel = geomParam.Diameter.ReferenceTipDiameter_da.Wheel;
            // Twice the Z coordinate of the worm's maximum-diameter point, found from the worm tip
            // diameter, tip arc radius rg1 and half girth angle. The X coordinate from the same
            // helper sizes the default worm face width in CalcStandardGeometricalParameters.
            mappingResult.WormStandardGeometricalParameters.DiameterAndRadius.GloboidMaxWormRootDiameter_dfa1 = 2.0 * GloboidOutParametersFunctions.WormMaxDiameterPoint(geomParam.Diameter.ReferenceTipDiameter_da.Worm, geomParam.Radius.TipWormRadius_RFa1_rg1, geomParam.Angle.WormHalfGirthAngle_vc).Z;
            mappingResult.WormStandardGeometricalParameters.FaceWidth.WheelChamfer = geomParam.FaceWidth.WheelChamfer;
            mappingResult.WormStandardGeometricalParameters.FaceWidth.WormChamfer = geomParam.FaceWidth.WormChamfer;
            mappingResult.WormStandardGeometricalParameters.FaceWidth.WheelRimWidth_b2R.Value = geomParam.FaceWidth.WheelRimWidth_b2;
            mappingResult.WormStandardGeometricalParameters.FaceWidth.WormFaceWidth_b1.Value = geomParam.FaceWidth.WormRimWidth_b1;
            // The gear ratio is the value recomputed from the final tooth counts, z2 / z1, not
            // necessarily the ratio the user entered.
            mappingResult.WormStandardGeometricalParameters.GearRatio_u = geomParam.GearRatio_u;
            mappingResult.WormStandardGeometricalParameters.GloboidBasicProfileAGMA = geomParam.BasicProfileAGMA;
            mappingResult.WormStandardGeometricalParameters.GloboidBasicProfileGost = geomParam.BasicProfileGost;
            mappingResult.WormStandardGeometricalParameters.Module.AxialModule_mx1 = geomParam.Module.AxialModule_m;
            mappingResult.WormStandardGeometricalParameters.Module.NormalModule_mn = geomParam.Module.NormalModule_mn;
            // The transverse module slot mirrors the axial module. Below, the axial and transverse
            // pitches both take the one circular pitch pt2.
            mappingResult.WormStandardGeometricalParameters.Module.TransverseModule_mt2 = geomParam.Module.AxialModule_m;
            mappingResult.WormStandardGeometricalParameters.Pitch.AxialPitch_px1 = geomParam.Pitch.CircularPitch_pt2;
            mappingResult.WormStandardGeometricalParameters.Pitch.TransversePitch_pt2 = geomParam.Pitch.CircularPitch_pt2;
            mappingResult.WormStandardGeometricalParameters.Pitch.NormalPitch_pn1 = geomParam.Pitch.NormalCircularPitch_pn1;
            // Lead equals the axial pitch times z1. Example: px = 12.57 and z1 = 2 give 25.13.
            mappingResult.WormStandardGeometricalParameters.Pitch.Lead_pz1 = geomParam.Pitch.CircularPitch_pt2 * geomParam.TeethNumber_z.Worm; // у глобоидной червячной имеется единственный параметр, связанный с понранением резьбы - осевой ход червяка pZ1
            // Diameter quotient q = d1 / m. Example: d1 = 38.25 and m = 4.04 give q ≈ 9.47.
            mappingResult.WormStandardGeometricalParameters.Pitch.DiameterQuotient_q1 = geomParam.Diameter.ReferenceDiameter_d.Worm / geomParam.Module.AxialModule_m;
            mappingResult.WormStandardGeometricalParameters.TeethNumber_z = geomParam.TeethNumber_z;
            mappingResult.WormStandardGeometricalParameters.Thickness.AxialBacklash = geomParam.Thickness.AxialBacklash;
            mappingResult.WormStandardGeometricalParameters.Thickness.ProfileShiftCoefficientWorm_x.Value = 0;
            mappingResult.WormStandardGeometricalParameters.Thickness.ProfileShiftCoefficientWheel_x2 = 0;
            // Wheel and worm reference thicknesses already include any tolerance deviation applied
            // in CalcStandardGeometricalParameters, so the space widths below shift with them.
            mappingResult.WormStandardGeometricalParameters.Thickness.ReferenceTransverseToothThickness_sm2 = geomParam.Thickness.ReferenceCircularThicknessWheel;
            mappingResult.WormStandardGeometricalParameters.Thickness.ReferenceAxialThreadThickness_smx1 = geomParam.Thickness.ReferenceCircularThicknessWorm;
            // Each space width is the circular pitch minus the matching thickness. Example: pt2 =
            // 12.7 and sm2 = 6.6 give em2 = 6.1.
            mappingResult.WormStandardGeometricalParameters.Thickness.ReferenceTransverseSpaceWidth_em2 = geomParam.Pitch.CircularPitch_pt2 - geomParam.Thickness.ReferenceCircularThicknessWheel;
            mappingResult.WormStandardGeometricalParameters.Thickness.ReferenceAxialSpaceWidth_emx1 = geomParam.Pitch.CircularPitch_pt2 - geomParam.Thickness.ReferenceCircularThicknessWorm;
            mappingResult.WormStandardGeometricalParameters.Thickness.ThreadThicknessCoefficientWorm_starSmx1 = geomParam.Thickness.ThreadThicknessCoefficientWorm_starSmx1;

            // Cutter data is filled only on the GOST route; on the AGMA route this slot keeps the
            // defaults of a new parameter set.
            mappingResult.WormStandardGeometricalParameters.GloboidToolGost = geomParam.ToolGost;

            // Assembly placement objects carry the translations and rotations worked out in
            // CalcStandardGeometricalParameters. The positioning helpers at the end of this method
            // receive them for the optional extra rotation.
            mappingResult.WormStandardGeometricalParameters.WheelAssembly = geomParam.WheelAssembly;
            mappingResult.WormStandardGeometricalParameters.WormAssembly = geomParam.WormAssembly;

            // Rim thickness for the ISO 14521 data is fixed at 2.5 axial modules, for example 10
            // for m = 4.
            mappingResult.WormStandardGeometricalParameters.ForIso14521.RimThickness_sk = 2.5 * mappingResult.WormStandardGeometricalParameters.Module.AxialModule_mx1;

            // Bearing span defaults to twice the worm face width unless the AGMA strength input
            // supplies a value. It must be settled before the part spans below, which are derived
            // from it.
            mappingResult.WormStandardGeometricalParameters.ForIso14521.BearingSpacing_l1 = 2.0 * mappingResult.WormStandardGeometricalParameters.FaceWidth.WormFaceWidth_b1.Value;
            if (Data.StrengthInput.GloboidAGMA.BearingSpacing_l1.UseValue) {
                mappingResult.WormStandardGeometricalParameters.ForIso14521.BearingSpacing_l1 = Data.StrengthInput.GloboidAGMA.BearingSpacing_l1.Value;
            }

            // Both part spans default to half the span. A given l11 fixes l12 as the remainder. A
            // given l12 is applied afterwards, so when both are given l12 wins and l11 becomes l1
            // − l12. Example: l1 = 120 and l11 = 50 alone give l12 = 70; adding l12 = 40 gives l11
            // = 80.
            mappingResult.WormStandardGeometricalParameters.ForIso14521.BearingSpacing_l11 = 0.5 * mappingResult.WormStandardGeometricalParameters.ForIso14521.BearingSpacing_l1;
            mappingResult.WormStandardGeometricalParameters.ForIso14521.BearingSpacing_l12 = mappingResult.WormStandardGeometricalParameters.ForIso14521.BearingSpacing_l11;
            if (Data.StrengthInput.GloboidAGMA.BearingSpacing_l11.UseValue) {
                mappingResult.WormStandardGeometricalParameters.ForIso14521.BearingSpacing_l11 = Data.StrengthInput.GloboidAGMA.BearingSpacing_l11.Value;
                mappingResult.WormStandardGeometricalParameters.ForIso14521.BearingSpacing_l12 = mappingResult.WormStandardGeometricalParameters.ForIso14521.BearingSpacing_l1 - mappingResult.WormStandardGeometricalParameters.ForIso14521.BearingSpacing_l11;
            }

            if (Data.StrengthInput.GloboidAGMA.BearingSpacing_l12.UseValue) {
                mappingResult.WormStandardGeometricalParameters.ForIso14521.BearingSpacing_l12 = Data.StrengthInput.GloboidAGMA.BearingSpacing_l12.Value;
                mappingResult.WormStandardGeometricalParameters.ForIso14521.BearingSpacing_l11 = mappingResult.WormStandardGeometricalParameters.ForIso14521.BearingSpacing_l1 - mappingResult.WormStandardGeometricalParameters.ForIso14521.BearingSpacing_l12;
            }

            // Extra user rotation applies only to the member that is not bound: the worm when the
            // binding is by the wheel. The angle is converted from degrees before the helper
            // receives the assembly data, the centre distance and the ratio.
            if (_assemblyInfo != null && _assemblyInfo.BindingType == BindingType.ByWheel && Data.PositioningInput.IsBindingAdditionalRotationWorm) {
                AdditionalCalcFunctions.AssemblyPositioningWorm(mappingResult.WormStandardGeometricalParameters.WormAssembly, geomParam.CentreDistance_a, geomParam.GearRatio_u, Utils.DegreeToRadians(Data.PositioningInput.BindingAdditionalRotationWorm));
            }

            // Mirror case for a binding by the worm: here the wheel assembly receives the extra
            // rotation.
            if (_assemblyInfo != null && _assemblyInfo.BindingType == BindingType.ByWorm && Data.PositioningInput.IsBindingAdditionalRotationWheel) {
                AdditionalCalcFunctions.AssemblyPositioningWheel(mappingResult.WormStandardGeometricalParameters.WheelAssembly, geomParam.CentreDistance_a, geomParam.GearRatio_u, Utils.DegreeToRadians(Data.PositioningInput.BindingAdditionalRotationWheel));
            }

            return mappingResult;
        }

        #region Расчёты
        /// <summary>
        /// Рассчитывает вычисляемые общих параметры для червячной передачи из входных данных, которые определяют тип модели.
        /// </summary>
        /// <param name="thicknessDeviations">Отклонения нормальной толщины зуба</param>
        /// <param name="toleranceCalcType">Тип отклонений, на которые следует скорректировать размеры</param>
        /// <returns>Данные, определяющие тип модели.</returns>
        private GloboidTypeModelData CalcGloboidWormTypeModelData(NormalToothDeviations thicknessDeviations, ToleranceCalcType toleranceCalcType) {
            // Tooth counts start as both entered values, and RatioModel starts as TeethNumber; the
            // ratio input type can switch it below. Point counts for sections, evolvents and
            // trochoids are copied from the precision input, and trochoid creation is always
            // switched on.
            GloboidTypeModelData globoidTypeModelData = new GloboidTypeModelData {
                CalcStandard = Data.GeometryInput.GloboidWormCalcStandard,
                WormLeadAngleType = Data.MainParamsInput.LeadAngleTilt,
                CenterDistance_a = Data.MainParamsInput.CenterDistance,
                TeethNumber_z = {
                    Worm = Data.MainParamsInput.WormTeethNumber,
                    Wheel = Data.MainParamsInput.WheelTeethNumber
                },
                GearRatio_u = Data.MainParamsInput.Ratio,
                RatioModel = WormRatioInputType.TeethNumber,
                AxialBacklash = Data.MainParamsInput.AxialBacklash,
                IsGostGAU = false, //NOTE:  Пока нет проверки, и расчёт ГАУ не учитывает.
                PointsNumber = {
                    DSectionNumber = Data.PrecisionInput.GearSectionCount,
                    WheelLeftEvolPointNumber = Data.PrecisionInput.WheelLeftEvolventPointCount,
                    WheelRightEvolPointNumber = Data.PrecisionInput.WheelRightEvolventPointCount,
                    WormLeftEvolPointNumber = Data.PrecisionInput.WormLeftEvolventPointCount,
                    WormRightEvolPointNumber = Data.PrecisionInput.WormRightEvolventPointCount,
                    TrochCreate = true,
                    WheelLeftTrochPointNumber = Data.PrecisionInput.WheelLeftThrohoidPointCount,
                    WheelRightTrochPointNumber = Data.PrecisionInput.RightWheelThrohoidPointCount
                }
            };

            if (Data.MainParamsInput.WormRatioInputType == WormRatioInputType.Ratio) {
                globoidTypeModelData.RatioModel = WormRatioInputType.Ratio;
            }

            // In ratio mode the selected member keeps its entered tooth count and the other count
            // is derived. If neither member is selected, both entered counts are kept.
            bool wormInputSelected = false;
            bool wheelInputSelected = false;
            if (globoidTypeModelData.RatioModel == WormRatioInputType.Ratio) {
                if (Data.MainParamsInput.RatioToothSelectedModel == WormRatioToothSelectedModel.Worm) {
                    wormInputSelected = true;
                }
                if (Data.MainParamsInput.RatioToothSelectedModel == WormRatioToothSelectedModel.Wheel) {
                    wheelInputSelected = true;
                }
            }

            if (globoidTypeModelData.RatioModel == WormRatioInputType.Ratio) {
                if (wormInputSelected) {
                    // Math.Round uses banker's rounding by default. Example: z1 = 2 and u = 20.25
                    // give 40.5, which rounds to 40, while u = 20.3 gives 40.6, which rounds to
                    // 41.
                    globoidTypeModelData.TeethNumber_z.Wheel = Math.Round(globoidTypeModelData.TeethNumber_z.Worm * globoidTypeModelData.GearRatio_u);
                }

                if (wheelInputSelected) {
                    // Example: z2 = 41 and u = 20 give 2.05, which rounds to z1 = 2.
                    globoidTypeModelData.TeethNumber_z.Worm = Math.Round(globoidTypeModelData.TeethNumber_z.Wheel / globoidTypeModelData.GearRatio_u);
                }
            }
            // The ratio is always recomputed from the final counts, so an entered ratio only
            // selects tooth counts. Example: z1 = 2 and z2 = 41 give u = 20.5 even if 20 was
            // entered.
            globoidTypeModelData.GearRatio_u = globoidTypeModelData.TeethNumber_z.Wheel / globoidTypeModelData.TeethNumber_z.Worm;

            switch (globoidTypeModelData.CalcStandard) {
                case GloboidWormCalcStandard.AGMA6135A02:
                    // The AGMA worm reference diameter is an empirical function of centre
                    // distance, d1 = a^0.875 / 1.47, and the wheel takes the rest of 2a. Example:
                    // a = 100 gives d1 ≈ 56.23 / 1.47 ≈ 38.25 and d2 ≈ 161.75. For z2 = 40 the
                    // axial module is then m ≈ 4.04.
                    globoidTypeModelData.ReferenceDiameter_d.Worm = Math.Pow(globoidTypeModelData.CenterDistance_a, 0.875) / 1.47;
                    globoidTypeModelData.ReferenceDiameter_d.Wheel = 2.0 * globoidTypeModelData.CenterDistance_a - globoidTypeModelData.ReferenceDiameter_d.Worm;
                    globoidTypeModelData.AxialModule_m = globoidTypeModelData.ReferenceDiameter_d.Wheel / globoidTypeModelData.TeethNumber_z.Wheel;
                    break;
                case GloboidWormCalcStandard.Gost17696:
                    // GOST differs only in how d1 is taken from the centre distance. The relations
                    // d2 = 2a − d1 and m = d2 / z2 follow the same way.
                    globoidTypeModelData.ReferenceDiameter_d.Worm = GloboidTypeModelData.WormReferenceDiameterGost(globoidTypeModelData.CenterDistance_a);
                    globoidTypeModelData.ReferenceDiameter_d.Wheel = 2.0 * globoidTypeModelData.CenterDistance_a - globoidTypeModelData.ReferenceDiameter_d.Worm;
                    globoidTypeModelData.AxialModule_m = globoidTypeModelData.ReferenceDiameter_d.Wheel / globoidTypeModelData.TeethNumber_z.Wheel;
                    break;
                // For an unknown standard the diameters and the module keep their defaults.
                default:
                    break;
            }

            // Nominal size, or no deviation set at all, means zero thickness deviation for both
            // members. Otherwise the worm/wheel pair matching the tolerance type is copied.
            if (toleranceCalcType == ToleranceCalcType.Nominal || thicknessDeviations == null) {
                globoidTypeModelData.DeviationsParam.ThicknessNormalDeviations.Worm = 0.0;
                globoidTypeModelData.DeviationsParam.ThicknessNormalDeviations.Wheel = 0.0;
            } else {
                if (toleranceCalcType == ToleranceCalcType.Upper) {
                    globoidTypeModelData.DeviationsParam.ThicknessNormalDeviations.Worm = thicknessDeviations.UpperDeviation.Worm;
                    globoidTypeModelData.DeviationsParam.ThicknessNormalDeviations.Wheel = thicknessDeviations.UpperDeviation.Wheel;
                }

                if (toleranceCalcType == ToleranceCalcType.Middle) {
                    globoidTypeModelData.DeviationsParam.ThicknessNormalDeviations.Worm = thicknessDeviations.MiddleDeviation.Worm;
                    globoidTypeModelData.DeviationsParam.ThicknessNormalDeviations.Wheel = thicknessDeviations.MiddleDeviation.Wheel;
                }

                if (toleranceCalcType == ToleranceCalcType.Lower) {
                    globoidTypeModelData.DeviationsParam.ThicknessNormalDeviations.Worm = thicknessDeviations.LowerDeviation.Worm;
                    globoidTypeModelData.DeviationsParam.ThicknessNormalDeviations.Wheel = thicknessDeviations.LowerDeviation.Wheel;
                }
            }

            // Any non-nominal type sets IsByDeviations, even when the copied deviations are zero.
            // CalcStandardGeometricalParameters then runs the chord correction on those values.
            if (toleranceCalcType != ToleranceCalcType.Nominal) {
                globoidTypeModelData.DeviationsParam.IsByDeviations = true;
            } else {
                globoidTypeModelData.DeviationsParam.IsByDeviations = false;
            }

            return globoidTypeModelData;
        }


        /// <summary>
        /// Расчёт параметров для глобоидной червячной передачи, касающихся основного профиля в соответствии со стандартом ГОСТ.
        /// </summary>
        /// <returns>Рассчитанные значения для глобоидной червячной передачи, касающихся основного профиля в соответствии со стандартом ГОСТ.</returns>
        private GloboidBasicProfileGost CalcGloboidWormBasicProfileGost() {
            // Each coefficient takes the user value when its UseValue flag is set, and a fixed
            // default otherwise. In order below the defaults are 25°, 0.90, 2.0, 0.20, 0.20, 0.45
            // and 0.3. The dedendum coefficient is then depth minus addendum, which is 1.1 with
            // the defaults.
            GloboidBasicProfileGost basicProfile = new GloboidBasicProfileGost();

            // =============================================
            // Данные из стандартных значений
            // =============================================
            if (Data.GloboidStandardizedInput.PressureAngle.UseValue) {
                // The angle is read from GloboidStandardizedInput, as its UseValue flag is; the
                // AGMA method does the same.
                basicProfile.ReferenceAxialPressureAngleWorm_alfax = Utils.DegreeToRadians((double)(DoubleUnitParameter)Data.GloboidStandardizedInput.PressureAngle);
            } else {
                // Angles stay in radians from here on; only AngleInDg holds degrees.
                basicProfile.ReferenceAxialPressureAngleWorm_alfax = Utils.DegreeToRadians(25.0);
            }

            if (Data.GloboidStandardizedInput.GostReferenceAddendumCoefficientWorm_ha1.UseValue) {
                basicProfile.ReferenceAddendumCoefficientWorm_ha1 = Data.GloboidStandardizedInput.GostReferenceAddendumCoefficientWorm_ha1.Value;
            } else {
                basicProfile.ReferenceAddendumCoefficientWorm_ha1 = 0.90;
            }

            if (Data.GloboidStandardizedInput.GostDepthCoefficientWorm_h1.UseValue) {
                basicProfile.DepthCoefficientWorm_h1 = Data.GloboidStandardizedInput.GostDepthCoefficientWorm_h1.Value;
            } else {
                basicProfile.DepthCoefficientWorm_h1 = 2.0;
            }

            if (Data.GloboidStandardizedInput.GostRadialGapWorm.UseValue) {
                basicProfile.RadialGapCoefficient_c.Worm = Data.GloboidStandardizedInput.GostRadialGapWorm.Value;
            } else {
                basicProfile.RadialGapCoefficient_c.Worm = 0.20;
            }

            if (Data.GloboidStandardizedInput.GostRadialGapWheel.UseValue) {
                basicProfile.RadialGapCoefficient_c.Wheel = Data.GloboidStandardizedInput.GostRadialGapWheel.Value;
            } else {
                basicProfile.RadialGapCoefficient_c.Wheel = 0.20;
            }

            if (Data.GloboidStandardizedInput.GostReferenceAxialThicknessCoefficientWorm_sxl.UseValue) {
                basicProfile.ReferenceAxialThicknessCoefficientWorm_sxl = Data.GloboidStandardizedInput.GostReferenceAxialThicknessCoefficientWorm_sxl.Value;
            } else {
                basicProfile.ReferenceAxialThicknessCoefficientWorm_sxl = 0.45;
            }

            if (Data.GloboidStandardizedInput.GostCurvatureCoefficientWorm_rof1.UseValue) {
                basicProfile.CurvatureCoefficientWorm_rof1 = Data.GloboidStandardizedInput.GostCurvatureCoefficientWorm_rof1.Value;
            } else {
                basicProfile.CurvatureCoefficientWorm_rof1 = 0.3;
            }

            // =============================================
            // Вычисляемые данные
            // =============================================

            basicProfile.ReferenceDedendumCoefficientWorm_hf1 = basicProfile.DepthCoefficientWorm_h1 - basicProfile.ReferenceAddendumCoefficientWorm_ha1;

            return basicProfile;
        }

        /// <summary>
        /// Расчёт параметров дисковой фрезы для изготовления глобоидного червяка в соответствии со стандартом ГОСТ.
        /// </summary>
        /// <param name="typeModelData">Входной параметр - рассчитанные параметры, определяющие тип модели</param>   
        /// <param name="basicProfile">Входной параметр - рассчитанные данные, касающихся основного профиля в соответсвии со стандартом ГОСТ</param>
        /// <returns>Рассчитанные значения для параметров дисковой фрезы для изготовления глобоидного червяка.</returns>
        private GloboidToolGost CalcGloboidWormToolGost(GloboidTypeModelData typeModelData, GloboidBasicProfileGost basicProfile) {
            // Builds the data for the disc cutter that forms the worm. The tip addendum
            // coefficient defaults to the worm addendum coefficient plus the wheel gap
            // coefficient, 0.90 + 0.20 = 1.10 with the defaults. The tip radius coefficient
            // defaults to 0.15.
            GloboidToolGost toolGost = new GloboidToolGost();

            // =============================================
            // Данные из стандартных значений
            // =============================================
            if (Data.GloboidToolInput.GostReferenceAddendumCoefficientToolWorm_ha10.UseValue) {
                toolGost.ReferenceAddendumCoefficientToolWorm_ha10 = Data.GloboidToolInput.GostReferenceAddendumCoefficientToolWorm_ha10.Value;
            } else {
                toolGost.ReferenceAddendumCoefficientToolWorm_ha10 = basicProfile.ReferenceAddendumCoefficientWorm_ha1 + basicProfile.RadialGapCoefficient_c.Wheel;
            }

            if (Data.GloboidToolInput.GostTipRadiusCoefficientToolWorm_rok10.UseValue) {
                toolGost.TipRadiusCoefficientToolWorm_rok10 = Data.GloboidToolInput.GostTipRadiusCoefficientToolWorm_rok10.Value;
            } else {
                toolGost.TipRadiusCoefficientToolWorm_rok10 = 0.15;
            }

            // =============================================
            // Вычисляемые данные
            // =============================================
            if (typeModelData.IsGostGAU) {
                toolGost.TeethNumber_z20 = Math.Ceiling(typeModelData.TeethNumber_z.Wheel / (0.91 + 0.0074 * Math.Sqrt(typeModelData.GearRatio_u)));

                if (toolGost.TeethNumber_z20 <= typeModelData.TeethNumber_z.Wheel) {
                    toolGost.TeethNumber_z20 = typeModelData.TeethNumber_z.Wheel + 1.0;
                }

                if (typeModelData.TeethNumber_z.Worm >= 2.0 && Math.Abs((toolGost.TeethNumber_z20 / typeModelData.TeethNumber_z.Worm) - Math.Floor((toolGost.TeethNumber_z20 / typeModelData.TeethNumber_z.Worm))) < 0.0001) {
                    toolGost.TeethNumber_z20 += 1.0;
                }

                toolGost.Ratio_u20 = toolGost.TeethNumber_z20 / typeModelData.TeethNumber_z.Worm;

                double w_ut = (toolGost.Ratio_u20 - typeModelData.GearRatio_u) / toolGost.Ratio_u20;

                toolGost.IncrCenterDistance_deltaa20 = 0.96 * typeModelData.CenterDistance_a * w_ut;

                toolGost.CenterDistance_a20 = typeModelData.CenterDistance_a - toolGost.IncrCenterDistance_deltaa20;
            } else {
                // Without the GAU variant the cutter works at the gear's own centre distance,
                // ratio and wheel tooth count, with a zero centre-distance increment, so d20 below
                // equals d2.
                toolGost.CenterDistance_a20 = typeModelData.CenterDistance_a;
                toolGost.IncrCenterDistance_deltaa20 = 0.0;
                toolGost.Ratio_u20 = typeModelData.GearRatio_u;
                toolGost.TeethNumber_z20 = typeModelData.TeethNumber_z.Wheel;
            }

            // The cutter reference diameter is d2 widened by twice the increment, and the profile
            // diameter is its projection through the axial pressure angle. Example: d20 = 161.75
            // and 25° give Dpo ≈ 161.75 · 0.4226 ≈ 68.36.
            toolGost.ReferenceDiameter_d20 = typeModelData.ReferenceDiameter_d.Wheel + 2.0 * toolGost.IncrCenterDistance_deltaa20;
            toolGost.ProfileDiameter_Dpo = toolGost.ReferenceDiameter_d20 * Math.Sin(basicProfile.ReferenceAxialPressureAngleWorm_alfax);

            return toolGost;
        }

        /// <summary>
        /// Расчёт главных параметров глобоидной червячной передачи в соответствии со стандартом ГОСТ.
        /// </summary>
        /// <param name="typeModelData">Входной параметр - рассчитанные параметры, определяющие тип модели</param>  
        /// <param name="basicProfile">Входной параметр - рассчитанные данные, касающихся основного профиля в соответсвии со стандартом ГОСТ</param>
        /// <param name="toolGost">Входной параметр - рассчитанные данные, касающиеся параметров дисковой фрезы червяка в соответсвиии со стандартом ГОСТ</param>
        /// <param name="standardValuesLoader">Входной параметр - база данных стандартных значений для глобоидной червячной передачи</param>
        /// <returns>Рассчитанные значения для глобоидной передачи, касающиеся основных параметров в соответвии со стандартом ГОСТ.</returns>
        private GloboidMainParametersGost CalcGloboidWormMainParametersGost(GloboidTypeModelData typeModelData, GloboidBasicProfileGost basicProfile, GloboidToolGost toolGost, StandardValuesLoader standardValuesLoader) {
            // Depths are coefficients times the axial module. Example with defaults and m = 4: h1
            // = 8, c1 = c2 = 0.8, working depth hw = 7.2, ha1 = 3.6 and hf1 = 4.4. For the wheel,
            // h2 = 7.2 + 0.8 = 8, ha2 = 7.2 − 3.6 = 3.6 and hf2 = 4.4.
            GloboidMainParametersGost mainParameters = new GloboidMainParametersGost();

            mainParameters.ReferenceToothDepth_h.Worm = basicProfile.DepthCoefficientWorm_h1 * typeModelData.AxialModule_m;
            mainParameters.RadialGap_c.Worm = basicProfile.RadialGapCoefficient_c.Worm * typeModelData.AxialModule_m;
            mainParameters.RadialGap_c.Wheel = basicProfile.RadialGapCoefficient_c.Wheel * typeModelData.AxialModule_m;
            mainParameters.InsertValueWorm_hw = mainParameters.ReferenceToothDepth_h.Worm - mainParameters.RadialGap_c.Worm;
            mainParameters.ReferenceAddendum_ha.Worm = basicProfile.ReferenceAddendumCoefficientWorm_ha1 * typeModelData.AxialModule_m;
            mainParameters.ReferenceDedendum_hf.Worm = basicProfile.ReferenceDedendumCoefficientWorm_hf1 * typeModelData.AxialModule_m;
            // Tip and root diameters add or remove the addendum or dedendum on both sides of the
            // reference diameter: da1 = d1 + 2·ha1 and df1 = d1 − 2·hf1.
            mainParameters.ReferenceTipDiameter_da.Worm = typeModelData.ReferenceDiameter_d.Worm + 2.0 * mainParameters.ReferenceAddendum_ha.Worm;
            mainParameters.ReferenceRootDiameter_df.Worm = typeModelData.ReferenceDiameter_d.Worm - 2.0 * mainParameters.ReferenceDedendum_hf.Worm;
            mainParameters.CurvatureRoofRaduis_Qf.Worm = basicProfile.CurvatureCoefficientWorm_rof1 * typeModelData.AxialModule_m;

            // Wheel depths are taken from the worm's working depth, so the wheel addendum plus the
            // worm addendum always equals hw.
            mainParameters.ReferenceToothDepth_h.Wheel = mainParameters.InsertValueWorm_hw + mainParameters.RadialGap_c.Wheel;
            mainParameters.ReferenceAddendum_ha.Wheel = mainParameters.InsertValueWorm_hw - mainParameters.ReferenceAddendum_ha.Worm;
            mainParameters.ReferenceDedendum_hf.Wheel = mainParameters.ReferenceToothDepth_h.Wheel - mainParameters.ReferenceAddendum_ha.Wheel;
            mainParameters.ReferenceTipDiameter_da.Wheel = typeModelData.ReferenceDiameter_d.Wheel + 2.0 * mainParameters.ReferenceAddendum_ha.Wheel;
            mainParameters.ReferenceRootDiameter_df.Wheel = typeModelData.ReferenceDiameter_d.Wheel - 2.0 * mainParameters.ReferenceDedendum_hf.Wheel;
            // The wheel root fillet radius comes from the cutter tip-radius coefficient, not from
            // the worm curvature coefficient used just above.
            mainParameters.CurvatureRoofRaduis_Qf.Wheel = toolGost.TipRadiusCoefficientToolWorm_rok10 * typeModelData.AxialModule_m;

            // The half girth angle is either entered in degrees or, by default, 180·kc/z2 degrees,
            // where kc is the coefficient CoefficientKC returns for the wheel tooth count. Either
            // way it is stored in radians.
            if (Data.MainParamsInput.GloboidWormEffHalfAngle.UseValue) {
                mainParameters.WormAdditional.WormHalfGirthAngle_vc = Utils.DegreeToRadians(Data.MainParamsInput.GloboidWormEffHalfAngle.Value);
            } else {
                mainParameters.WormAdditional.WormHalfGirthAngle_vc = Utils.DegreeToRadians(180.0 * GloboidMainParametersGost.CoefficientKC(typeModelData.TeethNumber_z.Wheel) / typeModelData.TeethNumber_z.Wheel);
            }
            // Worm length bf1 is built from d2·sin(vc), the worm dedendum, and the sine of the
            // pressure angle minus vc divided by the cosine of the pressure angle. It feeds dfe1
            // below.
            mainParameters.WormAdditional.Length_bf1 = typeModelData.ReferenceDiameter_d.Wheel * Math.Sin(mainParameters.WormAdditional.WormHalfGirthAngle_vc) * 2.0 * mainParameters.ReferenceDedendum_hf.Worm * Math.Sin(basicProfile.ReferenceAxialPressureAngleWorm_alfax - mainParameters.WormAdditional.WormHalfGirthAngle_vc) / Math.Cos(basicProfile.ReferenceAxialPressureAngleWorm_alfax);

            // Arc radii of the worm tip and root about the cutter axis are the cutter centre
            // distance minus half the tip or root diameter. Example: a20 = 100 and da1 = 45.45
            // give rg1 ≈ 77.28.
            mainParameters.WormAdditional.TipWormRadius_RFa1_rg1 = (2.0 * toolGost.CenterDistance_a20 - mainParameters.ReferenceTipDiameter_da.Worm) / 2.0;
            mainParameters.WormAdditional.RootWormRadius_Rf1 = (2.0 * toolGost.CenterDistance_a20 - mainParameters.ReferenceRootDiameter_df.Worm) / 2.0;
            // Subtracts sqrt(Rf1² + (bf1/2)²) from the cutter centre distance and doubles what
            // remains, so a longer worm length bf1 gives a smaller dfe1.
            mainParameters.WormAdditional.MaxWormRootDiameter_dfe1 = 2.0 * (toolGost.CenterDistance_a20 - Math.Sqrt(Math.Pow(mainParameters.WormAdditional.RootWormRadius_Rf1, 2.0) + 0.25 * Math.Pow(mainParameters.WormAdditional.Length_bf1, 2.0)));

            // Wheel rim width is entered or taken as 0.25·a, for example 25 for a = 100. The GOST
            // route leaves it unrounded.
            if (Data.MainParamsInput.WheelDepth.UseValue) {
                mainParameters.WheelAdditional.WheelRimWidth_b2 = (double)(DoubleUnitParameter)Data.MainParamsInput.WheelDepth;
            } else {
                mainParameters.WheelAdditional.WheelRimWidth_b2 = 0.25 * typeModelData.CenterDistance_a;
            }

            // Throat radius defaults to 0.7 of the worm root diameter. The wheel root radius then
            // adds the full wheel depth to whichever throat radius is used.
            if (Data.CorrectionInput.ThroatFormRadius.UseValue) {
                mainParameters.WheelAdditional.WheelThroatFormRadius_rk2_rg2 = (double)(DoubleUnitParameter)Data.CorrectionInput.ThroatFormRadius;
            } else {
                mainParameters.WheelAdditional.WheelThroatFormRadius_rk2_rg2 = 0.7 * mainParameters.ReferenceRootDiameter_df.Worm;
            }

            mainParameters.WheelAdditional.WheelRootFormGearRadius_rf2 = mainParameters.WheelAdditional.WheelThroatFormRadius_rk2_rg2 + mainParameters.ReferenceToothDepth_h.Wheel;

            // The outside diameter defaults to the wheel tip diameter plus a tenth of the rim
            // width. Example: da2 = 168.95 and b2 = 25 give 171.45.
            if (Data.CorrectionInput.WheelOutsideDiameter.UseValue) {
                mainParameters.WheelAdditional.OutsideDiameter_dae2 = (double)(DoubleUnitParameter)Data.CorrectionInput.WheelOutsideDiameter;
            } else {
                mainParameters.WheelAdditional.OutsideDiameter_dae2 = mainParameters.ReferenceTipDiameter_da.Wheel + 0.1 * mainParameters.WheelAdditional.WheelRimWidth_b2;
            }

            // Lead angle at the reference circle, from the cutter-side wheel diameter and the
            // cutter ratio. Example: d2 = 161.75, Δa = 0, u20 = 20 and d1 = 38.25 give atan(161.75
            // / 765) ≈ 11.9°.
            mainParameters.ReferenceLeadAngle_gamma = Math.Atan((typeModelData.ReferenceDiameter_d.Wheel + (2.0 * toolGost.IncrCenterDistance_deltaa20)) / (toolGost.Ratio_u20 * typeModelData.ReferenceDiameter_d.Worm));

            // The worm axial thread thickness is the thickness coefficient times the circular
            // pitch π·d2/z2, for example 0.45 · 12.70 ≈ 5.72.
            mainParameters.ReferenceCircularThickness_smx1 = basicProfile.ReferenceAxialThicknessCoefficientWorm_sxl * Math.PI * typeModelData.ReferenceDiameter_d.Wheel / typeModelData.TeethNumber_z.Wheel;

            return mainParameters;
        }

        /// <summary>
        /// Расчёт параметров для глобоидной червячной передачи, касающихся основного профиля в соответствии со стандартом AGMA.
        /// </summary>
        /// <returns>Рассчитанные значения для глобоидной червячной передачи, касающихся основного профиля в соответствии со стандартом AGMA.</returns>
        private GloboidBasicProfileAGMA CalcGloboidWormBasicProfileAGMA() {
            // AGMA defines only the normal pressure angle: the user value in degrees when set,
            // otherwise 20°, stored in radians.
            GloboidBasicProfileAGMA basicProfile = new GloboidBasicProfileAGMA();

            // =============================================
            // Данные из стандартных значений
            // =============================================
            if (Data.GloboidStandardizedInput.PressureAngle.UseValue) {
                basicProfile.NormalPressureAngle_alfan = Utils.DegreeToRadians((double)(DoubleUnitParameter)Data.GloboidStandardizedInput.PressureAngle);
            } else {
                basicProfile.NormalPressureAngle_alfan = Utils.DegreeToRadians(20.0);
            }

            return basicProfile;
        }

        /// <summary>
        /// Расчёт главных параметров глобоидной червячной передачи в соответствии со стандартом AGMA.
        /// </summary>
        /// <param name="typeModelData">Входной параметр - рассчитанные параметры, определяющие тип модели</param> 
        /// <param name="basicProfile">Входной параметр - рассчитанные данные, касающихся основного профиля в соответсвии со стандартом AGMA</param>
        /// <returns>Рассчитанные значения для глобоидной передачи, касающиеся основных параметров в соответвии со стандартом AGMA.</returns>
        private GloboidMainParametersAGMA CalcGloboidWormMainParametersAGMA(GloboidTypeModelData typeModelData, GloboidBasicProfileAGMA basicProfile) {
            // Steps depend on each other from top to bottom. Pitch and lead angle give the normal
            // module, which gives every depth; then come the diameters, the axial pressure angle,
            // the thickness, the base diameter, the effective length and finally the radii.
            GloboidMainParametersAGMA mainParameters = new GloboidMainParametersAGMA();

            // Lower limit for the worm root diameter, a^0.875 / 2; a = 100 gives about 28.11.
            mainParameters.MinWormReferenceRootDiameter_dfmin = Math.Pow(typeModelData.CenterDistance_a, 0.875) / 2.0;

            mainParameters.CircularPitch_pt2 = Math.PI * typeModelData.ReferenceDiameter_d.Wheel / typeModelData.TeethNumber_z.Wheel;

            // Example: d2 = 161.75, d1 = 38.25 and u = 20 give atan(0.2114) ≈ 11.9°, so cos γ ≈
            // 0.978 scales the pitch and module below.
            mainParameters.ReferenceLeadAngle_gamma = Math.Atan(typeModelData.ReferenceDiameter_d.Wheel / (typeModelData.ReferenceDiameter_d.Worm * typeModelData.GearRatio_u));

            mainParameters.NormalCircularPitch_pn1 = mainParameters.CircularPitch_pt2 * Math.Cos(mainParameters.ReferenceLeadAngle_gamma);
            mainParameters.NormalModule_mn = typeModelData.AxialModule_m * Math.Cos(mainParameters.ReferenceLeadAngle_gamma);

            // Whole depth is half the normal circular pitch, π·mn/2. Working depth is 90 % of it,
            // the addendum is half the working depth, the gap is the other 10 % and the dedendum
            // is the rest. Example: mn = 4 gives h ≈ 6.283, hw ≈ 5.655, ha ≈ 2.827, c ≈ 0.628 and
            // hf ≈ 3.456.
            mainParameters.ReferenceToothDepth_h.Worm = Math.PI * mainParameters.NormalModule_mn / 2.0;
            mainParameters.ReferenceToothDepth_h.Wheel = mainParameters.ReferenceToothDepth_h.Worm;
            mainParameters.WorkingToothDepth_hw = 0.9 * mainParameters.ReferenceToothDepth_h.Worm;
            mainParameters.ReferenceAddendum_ha.Worm = mainParameters.WorkingToothDepth_hw / 2.0;
            mainParameters.ReferenceAddendum_ha.Wheel = mainParameters.ReferenceAddendum_ha.Worm;
            mainParameters.RadialGap_c.Worm = mainParameters.ReferenceToothDepth_h.Worm - mainParameters.WorkingToothDepth_hw;
            mainParameters.RadialGap_c.Wheel = mainParameters.ReferenceToothDepth_h.Wheel - mainParameters.WorkingToothDepth_hw;
            mainParameters.ReferenceDedendum_hf.Worm = mainParameters.ReferenceToothDepth_h.Worm - mainParameters.ReferenceAddendum_ha.Worm;
            mainParameters.ReferenceDedendum_hf.Wheel = mainParameters.ReferenceToothDepth_h.Wheel - mainParameters.ReferenceAddendum_ha.Wheel;
            mainParameters.ReferenceTipDiameter_da.Worm = typeModelData.ReferenceDiameter_d.Worm + 2.0 * mainParameters.ReferenceAddendum_ha.Worm;
            mainParameters.ReferenceTipDiameter_da.Wheel = typeModelData.ReferenceDiameter_d.Wheel + 2.0 * mainParameters.ReferenceAddendum_ha.Wheel;
            mainParameters.ReferenceRootDiameter_df.Worm = typeModelData.ReferenceDiameter_d.Worm - 2.0 * mainParameters.ReferenceDedendum_hf.Worm;

            // The root diameter is raised to the minimum when the dedendum would cut below it. The
            // dedendum value itself is not changed.
            if (mainParameters.ReferenceRootDiameter_df.Worm < mainParameters.MinWormReferenceRootDiameter_dfmin) {
                mainParameters.ReferenceRootDiameter_df.Worm = mainParameters.MinWormReferenceRootDiameter_dfmin;
            }

            mainParameters.ReferenceRootDiameter_df.Wheel = typeModelData.ReferenceDiameter_d.Wheel - 2.0 * mainParameters.ReferenceDedendum_hf.Wheel;

            // Axial pressure angle from the normal one: tan αx = tan αn / cos γ. Example: 20° and
            // γ = 11.9° give about 20.4°.
            mainParameters.AxialPressureAngle_alfax = Math.Atan(Math.Tan(basicProfile.NormalPressureAngle_alfan) / Math.Cos(mainParameters.ReferenceLeadAngle_gamma));

            // With the fixed thread thickness coefficient 0.5, the wheel gets half the circular
            // pitch minus the axial backlash. Example: pt2 = 12.7 and a backlash of 0.2 give 6.15.
            mainParameters.ThreadThicknessCoefficientWorm_starSmx1 = 0.5;
            mainParameters.ReferenceCircularThickness_smx2 = (1.0 - mainParameters.ThreadThicknessCoefficientWorm_starSmx1) * mainParameters.CircularPitch_pt2 - typeModelData.AxialBacklash;

            // The base diameter uses the axial pressure angle plus π·s2/(pt2·z2). Since pt2·z2 =
            // π·d2, that term equals s2/d2, which is half the wheel tooth's angular thickness at
            // the reference circle.
            mainParameters.BaseDiameter_db = typeModelData.ReferenceDiameter_d.Wheel * Math.Sin(mainParameters.AxialPressureAngle_alfax + Math.PI * mainParameters.ReferenceCircularThickness_smx2 / (mainParameters.CircularPitch_pt2 * typeModelData.TeethNumber_z.Wheel));

            // An entered half girth angle sets the effective worm length to d2·sin vc. Otherwise
            // the length is db − 0.02·a and vc = asin(b1eff / d2).
            if (Data.MainParamsInput.GloboidWormEffHalfAngle.UseValue) {
                mainParameters.WormAdditional.WormHalfGirthAngle_vc = Utils.DegreeToRadians(Data.MainParamsInput.GloboidWormEffHalfAngle.Value);
                mainParameters.Length_b1eff = typeModelData.ReferenceDiameter_d.Wheel * Math.Sin(mainParameters.WormAdditional.WormHalfGirthAngle_vc);
            } else {
                mainParameters.Length_b1eff = mainParameters.BaseDiameter_db - 0.02 * typeModelData.CenterDistance_a;
                mainParameters.WormAdditional.WormHalfGirthAngle_vc = Math.Asin(0.5 * mainParameters.Length_b1eff / (0.5 * typeModelData.ReferenceDiameter_d.Wheel));
            }

            // The flat at each worm end is pt2 / 5.5, so 12.7 gives about 2.31. The total length
            // adds one flat per side to the effective length.
            mainParameters.WormFlat_bf1 = mainParameters.CircularPitch_pt2 / 5.5;
            mainParameters.WormAdditional.Length_bf1 = mainParameters.Length_b1eff + 2.0 * mainParameters.WormFlat_bf1;

            // Wheel root radius about the worm axis is half the worm tip diameter plus two wheel
            // gaps.
            mainParameters.WheelAdditional.WheelRootFormGearRadius_rf2 = (2.0 * mainParameters.RadialGap_c.Wheel) + 0.5 * mainParameters.ReferenceTipDiameter_da.Worm;

            // The worm tip arc radius is 6 % larger than a − da1/2, and the root arc lies one
            // whole depth inside it. Example: a = 100 and da1 = 43.9 give 1.06 · 78.05 ≈ 82.73.
            mainParameters.WormAdditional.TipWormRadius_RFa1_rg1 = 1.06 * (typeModelData.CenterDistance_a - mainParameters.ReferenceTipDiameter_da.Worm / 2.0);
            mainParameters.WormAdditional.RootWormRadius_Rf1 = mainParameters.WormAdditional.TipWormRadius_RFa1_rg1 - mainParameters.ReferenceToothDepth_h.Worm;

            // The default throat radius is the wheel root radius minus the wheel depth, that is
            // half of da1 plus 2·c2 − h2.
            if (Data.CorrectionInput.ThroatFormRadius.UseValue) {
                mainParameters.WheelAdditional.WheelThroatFormRadius_rk2_rg2 = (double)(DoubleUnitParameter)Data.CorrectionInput.ThroatFormRadius;
            } else {
                mainParameters.WheelAdditional.WheelThroatFormRadius_rk2_rg2 = mainParameters.WheelAdditional.WheelRootFormGearRadius_rf2 - mainParameters.ReferenceToothDepth_h.Wheel;
            }

            if (Data.MainParamsInput.WheelDepth.UseValue) {
                mainParameters.WheelAdditional.WheelRimWidth_b2 = (double)(DoubleUnitParameter)Data.MainParamsInput.WheelDepth;
            } else {
                // AGMA rounds the default rim width up, so a = 110 gives 27.5, which becomes 28.
                mainParameters.WheelAdditional.WheelRimWidth_b2 = Math.Ceiling(0.25 * typeModelData.CenterDistance_a);
            }

            if (Data.CorrectionInput.WheelOutsideDiameter.UseValue) {
                mainParameters.WheelAdditional.OutsideDiameter_dae2 = (double)(DoubleUnitParameter)Data.CorrectionInput.WheelOutsideDiameter;
            } else {
                mainParameters.WheelAdditional.OutsideDiameter_dae2 = mainParameters.ReferenceTipDiameter_da.Wheel + 0.1 * mainParameters.WheelAdditional.WheelRimWidth_b2;
            }

            return mainParameters;
        }
        #endregion
        #region Вывод
        /// <summary>
        /// Расчёт вычисляемых параметров геометрии глобоидной червячной передачи в соответствии с выбранным стандартом (ГОСТ или AGMA). 
        /// </summary>
        /// <param name="typeModelData">Входной параметр - рассчитанные параметры, определяющие тип модели</param> 
        /// <param name="basicProfileGost">Входной параметр - рассчитанные параметры, определяющие профиль червяка по ГОСТ</param>
        /// <param name="toolGost">Входной параметр - рассчитанные данные, касающиеся параметров дисковой фрезы червяка в соответсвиии со стандартом ГОСТ</param>
        /// <param name="mainParametersGost">Входной параметр - рассчитанные данные, касающиеся основных параметров по ГОСТ</param>
        /// <param name="basicProfileAGMA">Входной параметр - рассчитанные параметры, определяющие профиль червяка по AGMA</param>
        /// <param name="mainParametersAGMA">Входной параметр - рассчитанные данные, касающиеся основных параметров по AGMA</param>
        /// <returns>Вычисляемые параметры, определяющие геометрию глобоидной червячной передачи</returns>
        private GloboidGeometricalParameters CalcStandardGeometricalParameters(GloboidTypeModelData typeModelData, GloboidBasicProfileGost basicProfileGost, GloboidToolGost toolGost,
GloboidMainParametersGost mainParametersGost, GloboidBasicProfileAGMA basicProfileAGMA, GloboidMainParametersAGMA mainParametersAGMA) {
            // Fills one standard-neutral parameter set. Common values come from the type-model
            // data, and the switch copies or derives the rest from the standard that was computed.
            // The steps after the switch (degree copies, worm width, deviations, backlash,
            // chamfers and placement) work on the merged values. For an unknown standard the
            // switch copies nothing and those steps run on defaults.
            var geomParam = new GloboidGeometricalParameters();

            geomParam.Additional.CalcStandard = typeModelData.CalcStandard;
            geomParam.Additional.WormLeadAngleType = typeModelData.WormLeadAngleType;

            geomParam.CentreDistance_a = typeModelData.CenterDistance_a;
            geomParam.GearRatio_u = typeModelData.GearRatio_u;

            geomParam.TeethNumber_z.Worm = typeModelData.TeethNumber_z.Worm;
            geomParam.TeethNumber_z.Wheel = typeModelData.TeethNumber_z.Wheel;

            geomParam.Diameter.ReferenceDiameter_d.Worm = typeModelData.ReferenceDiameter_d.Worm;
            geomParam.Diameter.ReferenceDiameter_d.Wheel = typeModelData.ReferenceDiameter_d.Wheel;

            geomParam.Module.AxialModule_m = typeModelData.AxialModule_m;

            switch (geomParam.Additional.CalcStandard) {
                case GloboidWormCalcStandard.AGMA6135A02:
                    // AGMA values are copied as computed. The worm thickness is whatever the
                    // circular pitch leaves after the wheel thickness.
                    geomParam.Angle.AxialPressureAngle_alfax = mainParametersAGMA.AxialPressureAngle_alfax;
                    geomParam.Angle.NormalPressureAngle_alfan = basicProfileAGMA.NormalPressureAngle_alfan;
                    geomParam.Angle.ReferenceLeadAngle_gamma = mainParametersAGMA.ReferenceLeadAngle_gamma;
                    geomParam.Angle.WormHalfGirthAngle_vc = mainParametersAGMA.WormAdditional.WormHalfGirthAngle_vc;

                    geomParam.BasicProfileAGMA.NormalPressureAngle_alfan = basicProfileAGMA.NormalPressureAngle_alfan;

                    geomParam.Depth.RadialGap_c.Wheel = mainParametersAGMA.RadialGap_c.Wheel;
                    geomParam.Depth.RadialGap_c.Worm = mainParametersAGMA.RadialGap_c.Worm;
                    geomParam.Depth.ReferenceAddendum_ha.Wheel = mainParametersAGMA.ReferenceAddendum_ha.Wheel;
                    geomParam.Depth.ReferenceAddendum_ha.Worm = mainParametersAGMA.ReferenceAddendum_ha.Worm;
                    geomParam.Depth.ReferenceDedendum_hf.Wheel = mainParametersAGMA.ReferenceDedendum_hf.Wheel;
                    geomParam.Depth.ReferenceDedendum_hf.Worm = mainParametersAGMA.ReferenceDedendum_hf.Worm;
                    geomParam.Depth.ReferenceToothDepth_h.Wheel = mainParametersAGMA.ReferenceToothDepth_h.Wheel;
                    geomParam.Depth.ReferenceToothDepth_h.Worm = mainParametersAGMA.ReferenceToothDepth_h.Worm;

                    geomParam.Diameter.MaxWormRootDiameter_dfe1 = mainParametersAGMA.WormAdditional.MaxWormRootDiameter_dfe1;
                    geomParam.Diameter.OutsideDiameter_dae2 = mainParametersAGMA.WheelAdditional.OutsideDiameter_dae2;
                    geomParam.Diameter.ReferenceRootDiameter_df.Wheel = mainParametersAGMA.ReferenceRootDiameter_df.Wheel;
                    geomParam.Diameter.ReferenceRootDiameter_df.Worm = mainParametersAGMA.ReferenceRootDiameter_df.Worm;
                    geomParam.Diameter.ReferenceTipDiameter_da.Wheel = mainParametersAGMA.ReferenceTipDiameter_da.Wheel;
                    geomParam.Diameter.ReferenceTipDiameter_da.Worm = mainParametersAGMA.ReferenceTipDiameter_da.Worm;

                    geomParam.FaceWidth.Length_bf1 = mainParametersAGMA.WormAdditional.Length_bf1;
                    geomParam.FaceWidth.WheelRimWidth_b2 = mainParametersAGMA.WheelAdditional.WheelRimWidth_b2;

                    geomParam.Module.NormalModule_mn = mainParametersAGMA.NormalModule_mn;

                    geomParam.Pitch.CircularPitch_pt2 = mainParametersAGMA.CircularPitch_pt2;
                    geomParam.Pitch.NormalCircularPitch_pn1 = mainParametersAGMA.NormalCircularPitch_pn1;

                    geomParam.Radius.RootWormRadius_Rf1 = mainParametersAGMA.WormAdditional.RootWormRadius_Rf1;
                    geomParam.Radius.TipWormRadius_RFa1_rg1 = mainParametersAGMA.WormAdditional.TipWormRadius_RFa1_rg1;
                    geomParam.Radius.WheelRootFormGearRadius_rf2 = mainParametersAGMA.WheelAdditional.WheelRootFormGearRadius_rf2;
                    geomParam.Radius.WheelThroatFormRadius_rk2_rg2 = mainParametersAGMA.WheelAdditional.WheelThroatFormRadius_rk2_rg2;

                    geomParam.Thickness.ReferenceCircularThicknessWheel = mainParametersAGMA.ReferenceCircularThickness_smx2;
                    geomParam.Thickness.ReferenceCircularThicknessWorm = geomParam.Pitch.CircularPitch_pt2 - geomParam.Thickness.ReferenceCircularThicknessWheel;
                    geomParam.Thickness.ThreadThicknessCoefficientWorm_starSmx1 = mainParametersAGMA.ThreadThicknessCoefficientWorm_starSmx1;
                    break;
                // GOST stores the axial pressure angle, so the normal one is derived: tan αn = tan
                // αx · cos γ. Example: 25° and γ = 11.9° give about 24.5°.
                case GloboidWormCalcStandard.Gost17696:
                    geomParam.Angle.AxialPressureAngle_alfax = basicProfileGost.ReferenceAxialPressureAngleWorm_alfax;
                    geomParam.Angle.NormalPressureAngle_alfan = Math.Atan(Math.Tan(basicProfileGost.ReferenceAxialPressureAngleWorm_alfax) * Math.Cos(mainParametersGost.ReferenceLeadAngle_gamma));
                    geomParam.Angle.ReferenceLeadAngle_gamma = mainParametersGost.ReferenceLeadAngle_gamma;
                    geomParam.Angle.WormHalfGirthAngle_vc = mainParametersGost.WormAdditional.WormHalfGirthAngle_vc;

                    // Profile and cutter data are stored as the objects their Clone methods
                    // return, not as the locals passed in.
                    geomParam.BasicProfileGost = (GloboidBasicProfileGost)basicProfileGost.Clone();

                    geomParam.Depth.RadialGap_c.Wheel = mainParametersGost.RadialGap_c.Wheel;
                    geomParam.Depth.RadialGap_c.Worm = mainParametersGost.RadialGap_c.Worm;
                    geomParam.Depth.ReferenceAddendum_ha.Wheel = mainParametersGost.ReferenceAddendum_ha.Wheel;
                    geomParam.Depth.ReferenceAddendum_ha.Worm = mainParametersGost.ReferenceAddendum_ha.Worm;
                    geomParam.Depth.ReferenceDedendum_hf.Wheel = mainParametersGost.ReferenceDedendum_hf.Wheel;
                    geomParam.Depth.ReferenceDedendum_hf.Worm = mainParametersGost.ReferenceDedendum_hf.Worm;
                    geomParam.Depth.ReferenceToothDepth_h.Wheel = mainParametersGost.ReferenceToothDepth_h.Wheel;
                    geomParam.Depth.ReferenceToothDepth_h.Worm = mainParametersGost.ReferenceToothDepth_h.Worm;

                    geomParam.Diameter.MaxWormRootDiameter_dfe1 = mainParametersGost.WormAdditional.MaxWormRootDiameter_dfe1;
                    geomParam.Diameter.OutsideDiameter_dae2 = mainParametersGost.WheelAdditional.OutsideDiameter_dae2;
                    geomParam.Diameter.ReferenceRootDiameter_df.Wheel = mainParametersGost.ReferenceRootDiameter_df.Wheel;
                    geomParam.Diameter.ReferenceRootDiameter_df.Worm = mainParametersGost.ReferenceRootDiameter_df.Worm;
                    geomParam.Diameter.ReferenceTipDiameter_da.Wheel = mainParametersGost.ReferenceTipDiameter_da.Wheel;
                    geomParam.Diameter.ReferenceTipDiameter_da.Worm = mainParametersGost.ReferenceTipDiameter_da.Worm;

                    geomParam.FaceWidth.Length_bf1 = mainParametersGost.WormAdditional.Length_bf1;
                    geomParam.FaceWidth.WheelRimWidth_b2 = mainParametersGost.WheelAdditional.WheelRimWidth_b2;

                    // For GOST the normal module and both pitches are derived here, because its
                    // main-parameter step leaves them out: mn = m·cos γ, pt2 = π·d2/z2 and pn1 =
                    // pt2·cos γ.
                    geomParam.Module.NormalModule_mn = typeModelData.AxialModule_m * Math.Cos(mainParametersGost.ReferenceLeadAngle_gamma);

                    geomParam.Pitch.CircularPitch_pt2 = Math.PI * typeModelData.ReferenceDiameter_d.Wheel / typeModelData.TeethNumber_z.Wheel;
                    geomParam.Pitch.NormalCircularPitch_pn1 = geomParam.Pitch.CircularPitch_pt2 * Math.Cos(mainParametersGost.ReferenceLeadAngle_gamma);

                    geomParam.Radius.RootWormRadius_Rf1 = mainParametersGost.WormAdditional.RootWormRadius_Rf1;
                    geomParam.Radius.TipWormRadius_RFa1_rg1 = mainParametersGost.WormAdditional.TipWormRadius_RFa1_rg1;
                    geomParam.Radius.WheelRootFormGearRadius_rf2 = mainParametersGost.WheelAdditional.WheelRootFormGearRadius_rf2;
                    geomParam.Radius.WheelThroatFormRadius_rk2_rg2 = mainParametersGost.WheelAdditional.WheelThroatFormRadius_rk2_rg2;

                    geomParam.ToolGost = (GloboidToolGost)toolGost.Clone();

                    // Wheel thickness takes what remains of the circular pitch after the worm
                    // thickness and the axial backlash. Example: pt2 = 12.7, s1 = 5.72 and a
                    // backlash of 0.2 give 6.78.
                    geomParam.Thickness.ReferenceCircularThicknessWheel = geomParam.Pitch.CircularPitch_pt2 - mainParametersGost.ReferenceCircularThickness_smx1 - typeModelData.AxialBacklash;
                    geomParam.Thickness.ReferenceCircularThicknessWorm = mainParametersGost.ReferenceCircularThickness_smx1;
                    geomParam.Thickness.ThreadThicknessCoefficientWorm_starSmx1 = basicProfileGost.ReferenceAxialThicknessCoefficientWorm_sxl;
                    break;
                default:
                    break;
            }

            // Degree copies are taken from the merged radian angles after the switch, so they
            // match whichever standard filled them.
            geomParam.AngleInDg.AxialPressureAngle_alfax = Utils.RadiansToDegree(geomParam.Angle.AxialPressureAngle_alfax);
            geomParam.AngleInDg.NormalPressureAngle_alfan = Utils.RadiansToDegree(geomParam.Angle.NormalPressureAngle_alfan);
            geomParam.AngleInDg.ReferenceLeadAngle_gamma = Utils.RadiansToDegree(geomParam.Angle.ReferenceLeadAngle_gamma);
            geomParam.AngleInDg.WormHalfGirthAngle_vc = Utils.RadiansToDegree(geomParam.Angle.WormHalfGirthAngle_vc);


            // Worm face width is entered, or is 2.1 times the X coordinate of the worm's
            // maximum-diameter point.
            if (Data.MainParamsInput.WormDepth.UseValue) {
                geomParam.FaceWidth.WormRimWidth_b1 = (double)(DoubleUnitParameter)Data.MainParamsInput.WormDepth;
            } else {
                geomParam.FaceWidth.WormRimWidth_b1 = 2.1 * GloboidOutParametersFunctions.WormMaxDiameterPoint(geomParam.Diameter.ReferenceTipDiameter_da.Worm, geomParam.Radius.TipWormRadius_RFa1_rg1, geomParam.Angle.WormHalfGirthAngle_vc).X;
            }

            // Normal thickness deviations are first corrected by chord at the reference lead angle
            // and wheel diameter, then converted to transverse values and added to both
            // thicknesses. Negative deviations therefore make the teeth thinner.
            if (typeModelData.DeviationsParam.IsByDeviations) {
                WormDoublePair dev = GloboidOutParametersFunctions.CalcTransverseDeviations(new WormDoublePair {
                    Worm = StandardParameters.GloboidGostParameters.CorrectionDeviationValueByChord(geomParam.Angle.ReferenceLeadAngle_gamma, geomParam.Diameter.ReferenceDiameter_d.Wheel, typeModelData.DeviationsParam.ThicknessNormalDeviations.Worm),
                    Wheel = StandardParameters.GloboidGostParameters.CorrectionDeviationValueByChord(geomParam.Angle.ReferenceLeadAngle_gamma, geomParam.Diameter.ReferenceDiameter_d.Wheel, typeModelData.DeviationsParam.ThicknessNormalDeviations.Wheel)
                }, geomParam.Angle.ReferenceLeadAngle_gamma);
                geomParam.Thickness.ReferenceCircularThicknessWorm += dev.Worm;
                geomParam.Thickness.ReferenceCircularThicknessWheel += dev.Wheel;
            }
            // Axial backlash is recomputed as the pitch left over after both thicknesses, so it
            // reflects any deviation just added. In the nominal GOST case it returns exactly the
            // input backlash, because the wheel thickness was built from it.
            geomParam.Thickness.AxialBacklash = geomParam.Pitch.CircularPitch_pt2 - geomParam.Thickness.ReferenceCircularThicknessWorm - geomParam.Thickness.ReferenceCircularThicknessWheel;

            #region Определение геометрии снятия фаски

            // One flag switches chamfers on for worm and wheel together. Each side's offsets are
            // set only when its type is LengthAngle or Offsets.
            geomParam.FaceWidth.WormChamfer.IsChamfer = Data.CorrectionInput.ChamferParameters.Enabled;
            // Для червяка
            if (geomParam.FaceWidth.WormChamfer.IsChamfer) {
                // LengthAngle: the given length becomes one offset, and the other is that length
                // divided by the tangent of the angle. IsAngleReverse swaps which offset is given.
                // Example: a length of 1 at 30° gives 1 / 0.577 ≈ 1.73, and at 45° gives 1.
                if (Data.CorrectionInput.ChamferParameters.Pinion.ChamferType == TypeGearsChamers.LengthAngle) {
                    if (Data.CorrectionInput.ChamferParameters.Pinion.IsAngleReverse) {
                        geomParam.FaceWidth.WormChamfer.LeftChamfer.Offset2 = Data.CorrectionInput.ChamferParameters.Pinion.FirstOffset;
                        geomParam.FaceWidth.WormChamfer.LeftChamfer.Offset1 = geomParam.FaceWidth.WormChamfer.LeftChamfer.Offset2 / Math.Tan(Utils.DegreeToRadians(Data.CorrectionInput.ChamferParameters.Pinion.Angle));
                    } else {
                        geomParam.FaceWidth.WormChamfer.LeftChamfer.Offset1 = Data.CorrectionInput.ChamferParameters.Pinion.FirstOffset;
                        geomParam.FaceWidth.WormChamfer.LeftChamfer.Offset2 = geomParam.FaceWidth.WormChamfer.LeftChamfer.Offset1 / Math.Tan(Utils.DegreeToRadians(Data.CorrectionInput.ChamferParameters.Pinion.Angle));
                    }
                }

                // Offsets: both offsets are taken directly from the input.
                if (Data.CorrectionInput.ChamferParameters.Pinion.ChamferType == TypeGearsChamers.Offsets) {
                    geomParam.FaceWidth.WormChamfer.LeftChamfer.Offset1 = Data.CorrectionInput.ChamferParameters.Pinion.FirstOffset;
                    geomParam.FaceWidth.WormChamfer.LeftChamfer.Offset2 = Data.CorrectionInput.ChamferParameters.Pinion.SecondOffset;
                }

                // The right side of the worm applies the same two rules to the PinionRight
                // parameters.
                if (Data.CorrectionInput.ChamferParameters.PinionRight.Parameters.ChamferType == TypeGearsChamers.LengthAngle) {
                    if (Data.CorrectionInput.ChamferParameters.PinionRight.Parameters.IsAngleReverse) {
                        geomParam.FaceWidth.WormChamfer.RightChamfer.Offset2 = Data.CorrectionInput.ChamferParameters.PinionRight.Parameters.FirstOffset;
                        geomParam.FaceWidth.WormChamfer.RightChamfer.Offset1 = geomParam.FaceWidth.WormChamfer.RightChamfer.Offset2 / Math.Tan(Utils.DegreeToRadians(Data.CorrectionInput.ChamferParameters.PinionRight.Parameters.Angle));
                    } else {
                        geomParam.FaceWidth.WormChamfer.RightChamfer.Offset1 = Data.CorrectionInput.ChamferParameters.PinionRight.Parameters.FirstOffset;
                        geomParam.FaceWidth.WormChamfer.RightChamfer.Offset2 = geomParam.FaceWidth.WormChamfer.RightChamfer.Offset1 / Math.Tan(Utils.DegreeToRadians(Data.CorrectionInput.ChamferParameters.PinionRight.Parameters.Angle));
                    }
                }

                if (Data.CorrectionInput.ChamferParameters.PinionRight.Parameters.ChamferType == TypeGearsChamers.Offsets) {
                    geomParam.FaceWidth.WormChamfer.RightChamfer.Offset1 = Data.CorrectionInput.ChamferParameters.PinionRight.Parameters.FirstOffset;
                    geomParam.FaceWidth.WormChamfer.RightChamfer.Offset2 = Data.CorrectionInput.ChamferParameters.PinionRight.Parameters.SecondOffset;
                }
            }

            // Для колеса =========================================
            geomParam.FaceWidth.WheelChamfer.IsChamfer = Data.CorrectionInput.ChamferParameters.Enabled;
            // Wheel chamfers follow the same rules using the Gear and GearRight parameters.
            if (geomParam.FaceWidth.WheelChamfer.IsChamfer) {
                if (Data.CorrectionInput.ChamferParameters.Gear.ChamferType == TypeGearsChamers.LengthAngle) {
                    if (Data.CorrectionInput.ChamferParameters.Gear.IsAngleReverse) {
                        geomParam.FaceWidth.WheelChamfer.LeftChamfer.Offset2 = Data.CorrectionInput.ChamferParameters.Gear.FirstOffset;
                        geomParam.FaceWidth.WheelChamfer.LeftChamfer.Offset1 = geomParam.FaceWidth.WheelChamfer.LeftChamfer.Offset2 / Math.Tan(Utils.DegreeToRadians(Data.CorrectionInput.ChamferParameters.Gear.Angle));
                    } else {
                        geomParam.FaceWidth.WheelChamfer.LeftChamfer.Offset1 = Data.CorrectionInput.ChamferParameters.Gear.FirstOffset;
                        geomParam.FaceWidth.WheelChamfer.LeftChamfer.Offset2 = geomParam.FaceWidth.WheelChamfer.LeftChamfer.Offset1 / Math.Tan(Utils.DegreeToRadians(Data.CorrectionInput.ChamferParameters.Gear.Angle));
                    }
                }

                if (Data.CorrectionInput.ChamferParameters.Gear.ChamferType == TypeGearsChamers.Offsets) {
                    geomParam.FaceWidth.WheelChamfer.LeftChamfer.Offset1 = Data.CorrectionInput.ChamferParameters.Gear.FirstOffset;
                    geomParam.FaceWidth.WheelChamfer.LeftChamfer.Offset2 = Data.CorrectionInput.ChamferParameters.Gear.SecondOffset;
                }

                if (Data.CorrectionInput.ChamferParameters.GearRight.Parameters.ChamferType == TypeGearsChamers.LengthAngle) {
                    if (Data.CorrectionInput.ChamferParameters.GearRight.Parameters.IsAngleReverse) {
                        geomParam.FaceWidth.WheelChamfer.RightChamfer.Offset2 = Data.CorrectionInput.ChamferParameters.GearRight.Parameters.FirstOffset;
                        geomParam.FaceWidth.WheelChamfer.RightChamfer.Offset1 = geomParam.FaceWidth.WheelChamfer.RightChamfer.Offset2 / Math.Tan(Utils.DegreeToRadians(Data.CorrectionInput.ChamferParameters.GearRight.Parameters.Angle));
                    } else {
                        geomParam.FaceWidth.WheelChamfer.RightChamfer.Offset1 = Data.CorrectionInput.ChamferParameters.GearRight.Parameters.FirstOffset;
                        geomParam.FaceWidth.WheelChamfer.RightChamfer.Offset2 = geomParam.FaceWidth.WheelChamfer.RightChamfer.Offset1 / Math.Tan(Utils.DegreeToRadians(Data.CorrectionInput.ChamferParameters.GearRight.Parameters.Angle));
                    }
                }

                if (Data.CorrectionInput.ChamferParameters.GearRight.Parameters.ChamferType == TypeGearsChamers.Offsets) {
                    geomParam.FaceWidth.WheelChamfer.RightChamfer.Offset1 = Data.CorrectionInput.ChamferParameters.GearRight.Parameters.FirstOffset;
                    geomParam.FaceWidth.WheelChamfer.RightChamfer.Offset2 = Data.CorrectionInput.ChamferParameters.GearRight.Parameters.SecondOffset;
                }
            }

            #endregion

            // Two-sided binding: translations come from the projected centre lengths in the
            // binding data. Rotations come from the angles between the worm's and the wheel's X
            // and Y axes, each signed by a dot product with the other member's plane normal.
            if (_assemblyInfo != null && _assemblyInfo.BindingType == BindingType.ByBoth) {
                geomParam.WheelAssembly.TranslationByY = _assemblyInfo.WormCenterProjectedLength;

                geomParam.WormAssembly.TranslationByX = _assemblyInfo.WheelCenterProjectedLength;

                Direction wormWheelNormal = _assemblyInfo.Worm.AxisX.Direction.CrossProduct(_assemblyInfo.Worm.AxisY.Direction);
                double wheelXAnglePart = (BaseDirection)_assemblyInfo.Wheel.AxisX.Direction.CrossProduct(_assemblyInfo.Wheel.AxisY.Direction) * _assemblyInfo.Worm.AxisX.Direction;
                double wheelYAnglePart = (BaseDirection)wormWheelNormal * _assemblyInfo.Wheel.AxisY.Direction;

                double xAxisAngle = AdditionalCalcFunctions.AngleBetweenDirections(_assemblyInfo.Worm.AxisX.Direction, _assemblyInfo.Wheel.AxisX.Direction);
                if (wheelXAnglePart < 0.0) {
                    geomParam.WheelAssembly.RotationAroundY = Utils.RadiansToDegree(xAxisAngle);
                } else {
                    geomParam.WheelAssembly.RotationAroundY = Utils.RadiansToDegree(-xAxisAngle);
                }

                double yAxisAngle = AdditionalCalcFunctions.AngleBetweenDirections(_assemblyInfo.Worm.AxisY.Direction, _assemblyInfo.Wheel.AxisY.Direction);
                if (wheelYAnglePart >= 0.0) {
                    geomParam.WormAssembly.RotationAroundX = Utils.RadiansToDegree(yAxisAngle);
                } else {
                    geomParam.WormAssembly.RotationAroundX = Utils.RadiansToDegree(-yAxisAngle);
                }

                Direction wormXWheelYNormal = _assemblyInfo.Worm.AxisX.Direction.CrossProduct(_assemblyInfo.Wheel.AxisY.Direction);
                Direction wormWheelDirectionOrder = _assemblyInfo.Wheel.AxisX.Origin - _assemblyInfo.Worm.AxisX.Origin;
                // When the worm X × wheel Y normal points against the vector from the worm origin
                // to the wheel origin, both rotations are turned a further 180°.
                if ((BaseDirection)wormXWheelYNormal * (BaseDirection)wormWheelDirectionOrder < 0.0) {
                    geomParam.WormAssembly.RotationAroundX += 180;
                    geomParam.WheelAssembly.RotationAroundY += 180;
                }
            } else if (_assemblyInfo != null && _assemblyInfo.BindingType == BindingType.ByWheel) {
                // Binding by the wheel shifts the worm by −a along Z. In every other case,
                // including no assembly data, the wheel is shifted by +a instead.
                geomParam.WormAssembly.TranslationByZ = -geomParam.CentreDistance_a;
            } else {
                geomParam.WheelAssembly.TranslationByZ = geomParam.CentreDistance_a;
            }

            // h12 = a − d1/2 equals the wheel reference radius, because d2 = 2a − d1.
            // rotateOnAngle is half the angular pitch in degrees, for example 4.5° for z2 = 40.
            double radVc = 0.5 * geomParam.Diameter.ReferenceDiameter_d.Worm;
            double h12 = geomParam.CentreDistance_a - radVc;
            double rotateOnAngle = Utils.RadiansToDegree(Math.PI / geomParam.TeethNumber_z.Wheel);

            // Centring on the tooth space adds only the half pitch. Otherwise half the backlash
            // arc over h12 is added as well. Example: a backlash of 0.2 and h12 = 80 add 0.00125
            // rad, about 0.072°.
            if (Data.PositioningInput.CenterGearTeethByToothCavity) {
                geomParam.WheelAssembly.RotationAroundY = geomParam.WheelAssembly.RotationAroundY + rotateOnAngle;
            } else {
                geomParam.WheelAssembly.RotationAroundY = geomParam.WheelAssembly.RotationAroundY + rotateOnAngle + Utils.RadiansToDegree(0.5 * geomParam.Thickness.AxialBacklash / h12);
            }

            return geomParam;
        }

        /// <summary>
        /// Расчёт вычисляемых выходных параметров глобоидной червячной передачи.
        /// </summary>
        /// <param name="typeModelData">Входной параметр - рассчитанные параметры, определяющие тип модели</param> 
        /// <param name="geomPrarm">Входной параметр - рассчитанные параметры, определяющие геометрию глобоидной передачи</param>
        /// <returns>Выходные параметры глобоидной червячной передачи</returns>
        private OutParameters CalcOutParameters(GloboidTypeModelData typeModelData, GloboidGeometricalParameters geomPrarm) {
            // Builds every output shape from the merged parameters: worm spiral points and the
            // profile rotation table, the worm body contour, one worm thread section, the axes,
            // the wheel body contour, the wheel transverse sections and the point chains linking
            // those sections. The geomParam field and the geomPrarm parameter are the same object
            // here, since the constructor passes the field.
            var outParam = new OutParameters();

            double wheelRefRad = 0.5 * geomPrarm.Diameter.ReferenceDiameter_d.Wheel;
            // Angular widths at the wheel reference radius: the wheel tooth space and the worm
            // thread space, each as arc length divided by r2. Example: pt2 = 12.7, s2 = 6.78 and
            // r2 = 80.9 give about 0.073 rad.
            double witchDT = (geomParam.Pitch.CircularPitch_pt2 - geomParam.Thickness.ReferenceCircularThicknessWheel) / wheelRefRad;
            double wormDT = (geomParam.Pitch.CircularPitch_pt2 - geomParam.Thickness.ReferenceCircularThicknessWorm) / wheelRefRad;
            double cs = GloboidOutParametersFunctions.CentralCircleStepAngle(geomPrarm.TeethNumber_z);
            // Spiral half range: vc minus half the worm space, rounded up to whole central steps,
            // plus one more step. Example: vc = 0.5, wormDT = 0.1 and cs = 0.1 give ceil(4.5) + 1
            // = 6 steps, so b1max = 0.6.
            double b1max = (Math.Ceiling((geomPrarm.Angle.WormHalfGirthAngle_vc - (0.5 * wormDT)) / cs) + 1.0) * cs;
            double autoRotationSide = 1.0;
            // Rotation sign is −1 for a right-hand lead and +1 otherwise. It flips the spiral
            // points, the table values and the wheel section points.
            if (typeModelData.WormLeadAngleType == WormLeadAngleTilt.Right) {
                autoRotationSide = -1.0;
            }

            // Спираль ==========================
            int spiralePointNumber = 500;
            // Two-slot buffers hold the previous [0] and current [1] radius, rotation angle and
            // accumulated length, so each step can integrate from the last one. All slots start at
            // zero.
            double[] curentR = new double[2];
            double[] curentSpiraleAngle = new double[2];
            double[] curentSpiraleLength = new double[2];

            var tableDValue = new List<double>();
            var tableLengthValue = new List<double>();
            // Both tables start with a zero entry, and the loop adds one entry per point after the
            // first, so each ends with 501 entries.
            tableDValue.Add(0.0);
            tableLengthValue.Add(0.0);

            // 501 samples sweep the angle from +b1max to −b1max in steps of 2·b1max/500. With
            // b1max = 0.6, each step is 0.0024 and i = 250 is the centre.
            for (int i = 0; i <= spiralePointNumber; i++) {
                curentR[0] = curentR[1];
                curentSpiraleAngle[0] = curentSpiraleAngle[1];
                curentSpiraleLength[0] = curentSpiraleLength[1];

                double curentDT = b1max - (2.0 * i * b1max / spiralePointNumber);
                outParam.ThreadParameters.SpiralePoints.Add(GloboidOutParametersFunctions.CurrentWormSpiralePoint(autoRotationSide, geomPrarm.TeethNumber_z, geomPrarm.Diameter.ReferenceDiameter_d.Worm, wheelRefRad, curentDT, out GloboidSpiralParameters currentSpirParam));
                curentR[1] = currentSpirParam.CurrentWormReferenceRadius;
                curentSpiraleAngle[1] = currentSpirParam.CurrentSpiraleRotatoinAngle;
                // Arc length grows by the angle change times the mean of the two radii (trapezoid
                // rule). The first sample is forced to zero because its previous values are only
                // the initial zeros.
                curentSpiraleLength[1] = Math.Abs(curentSpiraleAngle[1] - curentSpiraleAngle[0]) * 0.5 * (curentR[1] + curentR[0]) + curentSpiraleLength[0];
                if (i == 0) {
                    curentSpiraleLength[1] = 0.0;
                }

                if (i != 0) {
                    // Each table value is the profile rotation measured from the start of the
                    // sweep, signed by −autoRotationSide.
                    tableDValue.Add(-autoRotationSide * (b1max - currentSpirParam.CurrentPofileRotatoinAngle));
                    tableLengthValue.Add(curentSpiraleLength[1]);
                }
            }

            // Positions are normalised by the final accumulated length to 0…100 %, and angles are
            // written in degrees.
            if (tableDValue.Count() == tableLengthValue.Count()) {
                for (int i = 0; i < tableDValue.Count(); i++) {
                    outParam.ThreadParameters.WormProfileRotationTable.Add(new AdditionalPointParameters {
                        PositionPercent = 100.0 * tableLengthValue[i] / tableLengthValue.Last(),
                        Value = Utils.RadiansToDegree(tableDValue[i])
                    });
                }
            }

            // Тело червяка ==========================
            var wormMaxDiameterPoint = GloboidOutParametersFunctions.WormMaxDiameterPoint(geomPrarm.Diameter.ReferenceTipDiameter_da.Worm, geomPrarm.Radius.TipWormRadius_RFa1_rg1, geomPrarm.Angle.WormHalfGirthAngle_vc);
            // The worm body is a closed half profile in the XZ plane. It runs from the origin to
            // the rim end on the axis, then the rim point, the maximum-diameter point and the
            // bottom point rounded with rg1. It then repeats those points with X mirrored and
            // returns along the axis.
            PipePathPoint imptBotWormPoint = GloboidOutParametersFunctions.WormBottomPointForRadius(geomPrarm.Diameter.ReferenceTipDiameter_da.Worm, geomPrarm.Radius.TipWormRadius_RFa1_rg1, geomPrarm.Angle.WormHalfGirthAngle_vc);
            imptBotWormPoint.Rounding = geomPrarm.Radius.TipWormRadius_RFa1_rg1;
            var wormRimWidth = GloboidOutParametersFunctions.WormRimWidth(geomPrarm.Diameter.ReferenceTipDiameter_da.Worm, geomPrarm.Radius.TipWormRadius_RFa1_rg1, geomPrarm.Angle.WormHalfGirthAngle_vc, geomPrarm.FaceWidth.WormRimWidth_b1);
            
            outParam.WormBodyContour.Add(new PipePathPoint(0, 0, 0));
            outParam.WormBodyContour.Add(new PipePathPoint(wormRimWidth.X, 0, 0));
            if (!geomPrarm.FaceWidth.WormChamfer.IsChamfer) {
                outParam.WormBodyContour.Add(new PipePathPoint(wormRimWidth));
                outParam.WormBodyContour.Add(new PipePathPoint(wormMaxDiameterPoint));
                outParam.WormBodyContour.Add(new PipePathPoint(imptBotWormPoint));

                // Negating X in place mirrors a point to the other side. Every branch does this
                // exactly once, so after the chamfer block wormRimWidth.X has the opposite sign to
                // where the contour started; the closing points and the worm axis nodes are built
                // from that value.
                wormMaxDiameterPoint.X *= -1.0;
                wormRimWidth.X *= -1.0;

                outParam.WormBodyContour.Add(new PipePathPoint(wormMaxDiameterPoint));
                outParam.WormBodyContour.Add(new PipePathPoint(wormRimWidth));
            } else {
                // Plain chamfers are used when both first offsets are shorter than the axial span
                // from the rim to the maximum-diameter point. Each corner is then cut by a segment
                // from the rim point lowered by Offset2 in Z to the rim point moved inward by
                // Offset1 in X.
                if (geomParam.FaceWidth.WormChamfer.LeftChamfer.Offset1 < Math.Abs(wormRimWidth.X - wormMaxDiameterPoint.X) && geomParam.FaceWidth.WormChamfer.RightChamfer.Offset1 < Math.Abs(wormRimWidth.X - wormMaxDiameterPoint.X)) {
                    outParam.WormBodyContour.Add(new PipePathPoint(wormRimWidth.X, wormRimWidth.Y, wormRimWidth.Z - geomParam.FaceWidth.WormChamfer.LeftChamfer.Offset2));
                    outParam.WormBodyContour.Add(new PipePathPoint(wormRimWidth.X - geomParam.FaceWidth.WormChamfer.LeftChamfer.Offset1, wormRimWidth.Y, wormRimWidth.Z));
                    outParam.WormBodyContour.Add(new PipePathPoint(wormMaxDiameterPoint));

                    outParam.WormBodyContour.Add(new PipePathPoint(imptBotWormPoint));

                    wormMaxDiameterPoint.X *= -1.0;
                    wormRimWidth.X *= -1.0;

                    outParam.WormBodyContour.Add(new PipePathPoint(wormMaxDiameterPoint));
                    outParam.WormBodyContour.Add(new PipePathPoint(wormRimWidth.X + geomParam.FaceWidth.WormChamfer.RightChamfer.Offset1, wormRimWidth.Y, wormRimWidth.Z));
                    outParam.WormBodyContour.Add(new PipePathPoint(wormRimWidth.X, wormRimWidth.Y, wormRimWidth.Z - geomParam.FaceWidth.WormChamfer.RightChamfer.Offset2));
                } else {
                    // A longer chamfer would run past the tip arc. Its line is therefore
                    // intersected with the tip circle built from rg1 and a, and that point takes
                    // the place of both the cut end and the maximum-diameter point.
                    Circle tempCircle = new Circle(geomPrarm.Radius.TipWormRadius_RFa1_rg1, 0, geomPrarm.CentreDistance_a);

                    if (geomParam.FaceWidth.WormChamfer.LeftChamfer.Offset1 > Math.Abs(wormRimWidth.X - wormMaxDiameterPoint.X)) {
                        Point2D tempPoint = Point2D.LineCircleIntersectionWithConstrain(new ConstructionLine(new Point2D(wormRimWidth.X, wormRimWidth.Z - geomParam.FaceWidth.WormChamfer.LeftChamfer.Offset2), new Point2D(wormRimWidth.X - geomParam.FaceWidth.WormChamfer.LeftChamfer.Offset1, wormRimWidth.Z)), tempCircle, 0, 1e16, 0, 1e16);
                        outParam.WormBodyContour.Add(new PipePathPoint(wormRimWidth.X, wormRimWidth.Y, wormRimWidth.Z - geomParam.FaceWidth.WormChamfer.LeftChamfer.Offset2));
                        outParam.WormBodyContour.Add(new PipePathPoint(tempPoint.X, 0, tempPoint.Y));
                    } else {
                        outParam.WormBodyContour.Add(new PipePathPoint(wormRimWidth.X, wormRimWidth.Y, wormRimWidth.Z - geomParam.FaceWidth.WormChamfer.LeftChamfer.Offset2));
                        outParam.WormBodyContour.Add(new PipePathPoint(wormRimWidth.X - geomParam.FaceWidth.WormChamfer.LeftChamfer.Offset1, wormRimWidth.Y, wormRimWidth.Z));
                        outParam.WormBodyContour.Add(new PipePathPoint(wormMaxDiameterPoint));
                    }

                    // Lines through contour points 3 and 4, at asin(X / rg1) degrees, meet at a
                    // corner. That corner is inserted at index 4 with rounding rg1 and takes the
                    // place of the bottom point used in the other branches.
                    ConstructionLine line5 = new ConstructionLine(new Point2D(outParam.WormBodyContour[3].X, outParam.WormBodyContour[3].Z), Utils.RadiansToDegree(Math.Asin(outParam.WormBodyContour[3].X / geomPrarm.Radius.TipWormRadius_RFa1_rg1)));

                    if (geomParam.FaceWidth.WormChamfer.RightChamfer.Offset1 > Math.Abs(wormRimWidth.X - wormMaxDiameterPoint.X)) {
                        wormMaxDiameterPoint.X *= -1.0;
                        wormRimWidth.X *= -1.0;

                        // The right side works on the mirrored point, with the intersection search
                        // range flipped to negative X.
                        Point2D tempPoint1 = Point2D.LineCircleIntersectionWithConstrain(new ConstructionLine(new Point2D(wormRimWidth.X + geomParam.FaceWidth.WormChamfer.RightChamfer.Offset1, wormRimWidth.Z), new Point2D(wormRimWidth.X, wormRimWidth.Z - geomParam.FaceWidth.WormChamfer.RightChamfer.Offset2)), tempCircle, -1e16, 0, 0, 1e16);
                        outParam.WormBodyContour.Add(new PipePathPoint(tempPoint1.X, 0, tempPoint1.Y));
                        outParam.WormBodyContour.Add(new PipePathPoint(wormRimWidth.X, wormRimWidth.Y, wormRimWidth.Z - geomParam.FaceWidth.WormChamfer.RightChamfer.Offset2));
                    } else {
                        wormMaxDiameterPoint.X *= -1.0;
                        wormRimWidth.X *= -1.0;
                        outParam.WormBodyContour.Add(new PipePathPoint(wormMaxDiameterPoint));
                        outParam.WormBodyContour.Add(new PipePathPoint(wormRimWidth.X + geomParam.FaceWidth.WormChamfer.RightChamfer.Offset1, wormRimWidth.Y, wormRimWidth.Z));
                        outParam.WormBodyContour.Add(new PipePathPoint(wormRimWidth.X, wormRimWidth.Y, wormRimWidth.Z - geomParam.FaceWidth.WormChamfer.RightChamfer.Offset2));
                    }

                    ConstructionLine line6 = new ConstructionLine(new Point2D(outParam.WormBodyContour[4].X, outParam.WormBodyContour[4].Z), Utils.RadiansToDegree(Math.Asin(outParam.WormBodyContour[4].X / geomPrarm.Radius.TipWormRadius_RFa1_rg1)));

                    Point2D tempPoint2;
                    Point2D.LinesIntersection(line5, line6, out tempPoint2);
                    PipePathPoint tempPippePoint = new PipePathPoint(tempPoint2.X, 0, tempPoint2.Y);
                    tempPippePoint.Rounding = geomPrarm.Radius.TipWormRadius_RFa1_rg1;
                    outParam.WormBodyContour.Insert(4, tempPippePoint);
                }
            }
            // The closing points use the sign-flipped rim X and then return to the origin, which
            // closes the contour.
            outParam.WormBodyContour.Add(new PipePathPoint(wormRimWidth.X, 0, 0));
            outParam.WormBodyContour.Add(new PipePathPoint(0, 0, 0));

            // Сечения червяка ========================================

            int cylModelType = 0; // NOTE: тип модели червячной передачи: 0 - бочка, 1 - цилиндр

            bool cylindrCut1 = true;
            bool cylindrCut2 = false;

            if (cylModelType == 1) {
                cylindrCut1 = false;
                cylindrCut2 = true;
            }

            // One axial thread section. Each flank is sampled at r2 + hf1 (worm root, measured
            // from the wheel axis) and at r2 − 1.05·ha1, 5 % past the worm tip. The right flank
            // sits at +wormDT/2 and the left at −wormDT/2.
            PipePathPoint rightEvolPipeP11 = GloboidOutParametersFunctions.CurrentWormPoint(autoRotationSide, geomPrarm.TeethNumber_z, geomPrarm.Diameter.ReferenceDiameter_d.Worm, wheelRefRad, geomPrarm.Angle.AxialPressureAngle_alfax, 0.5 * wormDT, cylindrCut1, b1max, wheelRefRad + geomPrarm.Depth.ReferenceDedendum_hf.Worm, false);
            PipePathPoint rightEvolPipeP12 = GloboidOutParametersFunctions.CurrentWormPoint(autoRotationSide, geomPrarm.TeethNumber_z, geomPrarm.Diameter.ReferenceDiameter_d.Worm, wheelRefRad, geomPrarm.Angle.AxialPressureAngle_alfax, 0.5 * wormDT, cylindrCut1, b1max, wheelRefRad - geomPrarm.Depth.ReferenceAddendum_ha.Worm * 1.05, false);
            PipePathPoint leftEvolPipeP11 = GloboidOutParametersFunctions.CurrentWormPoint(autoRotationSide, geomPrarm.TeethNumber_z, geomPrarm.Diameter.ReferenceDiameter_d.Worm, wheelRefRad, geomPrarm.Angle.AxialPressureAngle_alfax, -0.5 * wormDT, cylindrCut2, b1max, wheelRefRad - geomPrarm.Depth.ReferenceAddendum_ha.Worm * 1.05, false);
            PipePathPoint leftEvolPipeP12 = GloboidOutParametersFunctions.CurrentWormPoint(autoRotationSide, geomPrarm.TeethNumber_z, geomPrarm.Diameter.ReferenceDiameter_d.Worm, wheelRefRad, geomPrarm.Angle.AxialPressureAngle_alfax, -0.5 * wormDT, cylindrCut2, b1max, wheelRefRad + geomPrarm.Depth.ReferenceDedendum_hf.Worm, false);

            outParam.WormSection.WormRightEvolSegment1.Add(new Point3D(rightEvolPipeP11.X, rightEvolPipeP11.Y, rightEvolPipeP11.Z));
            outParam.WormSection.WormRightEvolSegment1.Add(new Point3D(rightEvolPipeP12.X, rightEvolPipeP12.Y, rightEvolPipeP12.Z));
            outParam.WormSection.WormLeftEvolSegment3.Add(new Point3D(leftEvolPipeP11.X, leftEvolPipeP11.Y, leftEvolPipeP11.Z));
            outParam.WormSection.WormLeftEvolSegment3.Add(new Point3D(leftEvolPipeP12.X, leftEvolPipeP12.Y, leftEvolPipeP12.Z));
            // Tip and root segments reuse flank endpoints, so the four segments close into one
            // loop: right flank root→tip, tip, left flank tip→root, root.
            outParam.WormSection.TipSegment2.Add(outParam.WormSection.WormRightEvolSegment1[1]);
            outParam.WormSection.TipSegment2.Add(outParam.WormSection.WormLeftEvolSegment3[0]);
            outParam.WormSection.RootSegment4.Add(outParam.WormSection.WormLeftEvolSegment3[1]);
            outParam.WormSection.RootSegment4.Add(outParam.WormSection.WormRightEvolSegment1[0]);

            // The wheel axis runs along Y across the rim width, ±b2/2. The worm axis runs along X
            // between ±rim X.
            outParam.WheelAxis.AxisNode1.X = 0;
            outParam.WheelAxis.AxisNode1.Y = -geomPrarm.FaceWidth.WheelRimWidth_b2 / 2.0;
            outParam.WheelAxis.AxisNode1.Z = 0;
            outParam.WheelAxis.AxisNode2.X = 0;
            outParam.WheelAxis.AxisNode2.Y = geomPrarm.FaceWidth.WheelRimWidth_b2 / 2.0;
            outParam.WheelAxis.AxisNode2.Z = 0;

            outParam.WormAxis.AxisNode1.X = -wormRimWidth.X;
            outParam.WormAxis.AxisNode1.Y = 0;
            outParam.WormAxis.AxisNode1.Z = 0;
            outParam.WormAxis.AxisNode2.X = wormRimWidth.X;
            outParam.WormAxis.AxisNode2.Y = 0;
            outParam.WormAxis.AxisNode2.Z = 0;

            #region Определение контура тела колеса

            // The shared wheel routine produces the wheel body contour. It receives only the
            // chamfers, rim width, throat radius and the outside, tip, root and reference
            // diameters, plus the trochoid minimum size.
            WheelBodyContourParam wheelBodyContourParam = WheelBodyContourParam.WormWheelBodyContourCalc(new GeometricalParameters {
                FaceWidth = {
                    WheelChamfer = {
                        RightChamfer = { Offset1 = geomPrarm.FaceWidth.WheelChamfer.RightChamfer.Offset1, Offset2 = geomPrarm.FaceWidth.WheelChamfer.RightChamfer.Offset2 },
                        LeftChamfer = { Offset1 = geomPrarm.FaceWidth.WheelChamfer.LeftChamfer.Offset1, Offset2 = geomPrarm.FaceWidth.WheelChamfer.LeftChamfer.Offset2 },
                        IsChamfer = geomPrarm.FaceWidth.WheelChamfer.IsChamfer
                    },
                    WheelRimWidth_b2R = { Value = geomPrarm.FaceWidth.WheelRimWidth_b2 }
                },
                DiameterAndRadius = {
                    ThroatFormRadius_rg2 = { Value = geomPrarm.Radius.WheelThroatFormRadius_rk2_rg2 },
                    OutsideDiameter_de2 = { Value = geomPrarm.Diameter.OutsideDiameter_dae2 },
                    TipDiameter_da = geomPrarm.Diameter.ReferenceTipDiameter_da,
                    RootDiameter_df = geomPrarm.Diameter.ReferenceRootDiameter_df,
                    ReferenceDiameter_dm = geomPrarm.Diameter.ReferenceDiameter_d
                }
            }, TrochoidMimumSize);

            outParam.WormWheelBodyContour = wheelBodyContourParam.WormWheelBodyContourPoints;
            #endregion

            #region Построение сечения колеса ===========================================================
            // Section positions across the wheel width run from +b2/2 through 0 to −b2/2. Example:
            // DSectionNumber = 5 gives halfZ = 2, a step of b2/4 and [b2/2, b2/4, 0, −b2/4,
            // −b2/2]. An even 4 gives the same five positions, and 0 or 1 leaves only the central
            // section.
            var tableShiftZ = new List<double> { 0.0 };
            double halfZ = Math.Floor(typeModelData.PointsNumber.DSectionNumber / 2.0);
            double deltaZForPos = 0.5 * geomPrarm.FaceWidth.WheelRimWidth_b2 / halfZ;
            for (int i = 1; i <= typeModelData.PointsNumber.DSectionNumber / 2.0; i++) {
                tableShiftZ.Add(deltaZForPos * i);
            }
            tableShiftZ.Reverse();
            for (int i = 1; i <= typeModelData.PointsNumber.DSectionNumber / 2.0; i++) {
                tableShiftZ.Add(-deltaZForPos * i);
            }

            // Flank points are spread over 110 % of the wheel whole depth, starting at r2 − hf2.
            // Example: a depth of 8 with 11 points gives steps of 0.88, ending at r2 − hf2 + 8.8.
            double dtd = 0.5 * (geomPrarm.Diameter.ReferenceTipDiameter_da.Wheel - geomPrarm.Diameter.ReferenceRootDiameter_df.Wheel);
            double stepForRigthEvol = 1.1 * dtd / (typeModelData.PointsNumber.WheelRightEvolPointNumber - 1);
            double stepForLeftEvol = 1.1 * dtd / (typeModelData.PointsNumber.WheelLeftEvolPointNumber - 1);
            // Half the wheel space angle; the left flank uses its negative.
            double meridionAngle = 0.5 * witchDT;
            // Largest X at which the wheel's outside circle reaches the worm's rim height. The
            // worm half-width is capped at this X, and the profile rotation found there limits the
            // section points on both flanks.
            double maxX2 = Math.Sqrt(Math.Pow(0.5 * geomPrarm.Diameter.OutsideDiameter_dae2, 2.0) - Math.Pow(geomPrarm.CentreDistance_a - wormRimWidth.Z, 2.0));
            double maxX1 = 0.5 * geomPrarm.FaceWidth.WormRimWidth_b1;
            if (maxX1 > maxX2) {
                maxX1 = maxX2;
            }

            double maxRotAngl = Math.Abs(GloboidOutParametersFunctions.CurrentSpiraleParamByXMovement(geomPrarm.TeethNumber_z, geomPrarm.Diameter.ReferenceDiameter_d.Worm, wheelRefRad, maxX1, autoRotationSide).CurrentPofileRotatoinAngle);

            foreach (double curentZ in tableShiftZ) {
                var tempSect = new WheelTransverseSection {
                    DValue = curentZ
                };
                // The central section computes each point on its own. Off-centre sections feed
                // each point's returned angle into the next call as its starting value, separately
                // for the right and left flank.
                if (curentZ == 0.0) {
                    for (int i = 0; i < typeModelData.PointsNumber.WheelRightEvolPointNumber; i++) {
                        tempSect.RightEvolSegment2.Add(GloboidOutParametersFunctions.WormWheelSectionPoint(autoRotationSide, geomParam, wheelRefRad, meridionAngle, false, maxRotAngl, wheelRefRad - geomPrarm.Depth.ReferenceDedendum_hf.Wheel + stepForRigthEvol * i, curentZ, 0.0, out _, true));
                    }

                    for (int i = 0; i < typeModelData.PointsNumber.WheelLeftEvolPointNumber; i++) {
                        tempSect.LeftEvolSegment4.Add(GloboidOutParametersFunctions.WormWheelSectionPoint(autoRotationSide, geomParam, wheelRefRad, -meridionAngle, true, -maxRotAngl, wheelRefRad - geomPrarm.Depth.ReferenceDedendum_hf.Wheel + stepForLeftEvol * i, curentZ, 0.0, out _, true));
                    }
                } else {
                    double prevAngle = 0.0;
                    for (int i = 0; i < typeModelData.PointsNumber.WheelRightEvolPointNumber; i++) {
                        tempSect.RightEvolSegment2.Add(GloboidOutParametersFunctions.WormWheelSectionPoint(autoRotationSide, geomParam, wheelRefRad, meridionAngle, false, maxRotAngl, wheelRefRad - geomPrarm.Depth.ReferenceDedendum_hf.Wheel + stepForRigthEvol * i, curentZ, prevAngle, out double prevAngle2, false));
                        prevAngle = prevAngle2;
                    }

                    double currentAngle = 0.0;
                    for (int i = 0; i < typeModelData.PointsNumber.WheelLeftEvolPointNumber; i++) {
                        tempSect.LeftEvolSegment4.Add(GloboidOutParametersFunctions.WormWheelSectionPoint(autoRotationSide, geomParam, wheelRefRad, -meridionAngle, true, -maxRotAngl, wheelRefRad - geomPrarm.Depth.ReferenceDedendum_hf.Wheel + stepForLeftEvol * i, curentZ, currentAngle, out double currentAngle2, false));
                        currentAngle = currentAngle2;
                    }
                }

                // The first two points of each flank form the trochoid (fillet) segment, and the
                // first point is then dropped from the flank, so both segments share the former
                // point [1].
                tempSect.RightTrochSegment1.Add(new Point3D(tempSect.RightEvolSegment2[0]));
                tempSect.RightTrochSegment1.Add(new Point3D(tempSect.RightEvolSegment2[1]));
                tempSect.RightEvolSegment2.RemoveAt(0);
                tempSect.LeftTrochSegment5.Add(new Point3D(tempSect.LeftEvolSegment4[0]));
                tempSect.LeftTrochSegment5.Add(new Point3D(tempSect.LeftEvolSegment4[1]));
                tempSect.LeftEvolSegment4.RemoveAt(0);

                // The tip joins the last right and last left flank points, and the root joins the
                // first left and first right trochoid points. Reversing the left segments then
                // makes the section one chain: right trochoid, right flank, tip, left flank, left
                // trochoid, root.
                tempSect.TipSegment3.Add(tempSect.RightEvolSegment2.Last());
                tempSect.TipSegment3.Add(tempSect.LeftEvolSegment4.Last());
                tempSect.RootSegment6.Add(tempSect.LeftTrochSegment5.First());
                tempSect.RootSegment6.Add(tempSect.RightTrochSegment1.First());

                tempSect.LeftEvolSegment4.Reverse();
                tempSect.LeftTrochSegment5.Reverse();

                outParam.WheelSections.Add(tempSect);
            }

            #endregion
            #region Последовательное соединение сопрягаетмых точек ===========================================

            // Each list collects the same contour vertex from every section, in section order from
            // +Z to −Z, so one list joins that vertex across all sections.
            var toothTopPointSequenceL = new List<Point3D>();
            var toothTopPointSequenceR = new List<Point3D>();
            var tipToothPointSequence = new List<Point3D>();
            var rootToothPointSequenceL = new List<Point3D>();
            var rootToothPointSequenceR = new List<Point3D>();

            foreach (WheelTransverseSection section in outParam.WheelSections) {
                // Taken after the reversal. In order the five vertices are: the right trochoid
                // start on the root side; the left trochoid end, which is the original first left
                // point; the right trochoid end, shared with the right flank start; the left
                // trochoid start, shared with the left flank; and the right flank end at the tip
                // corner.
                toothTopPointSequenceL.Add(section.RightTrochSegment1.First());
                toothTopPointSequenceR.Add(section.LeftTrochSegment5.Last());
                tipToothPointSequence.Add(section.RightTrochSegment1.Last());
                rootToothPointSequenceL.Add(section.LeftTrochSegment5.First());
                rootToothPointSequenceR.Add(section.RightEvolSegment2.Last());
            }

            // The order of the five chains in the output list is fixed here and differs from the
            // order in which they were filled.
            outParam.WheelSectionMatchPointsList.Add(rootToothPointSequenceR);
            outParam.WheelSectionMatchPointsList.Add(toothTopPointSequenceL);
            outParam.WheelSectionMatchPointsList.Add(tipToothPointSequence);
            outParam.WheelSectionMatchPointsList.Add(toothTopPointSequenceR);
            outParam.WheelSectionMatchPointsList.Add(rootToothPointSequenceL);

            #endregion

            // The returned object also becomes the outParam field, which MapParameters hands out
            // unchanged.
            return outParam;
        }

        #endregion
    }
}
