/*
 * Holds the editable inputs for a worm gear strength calculation, grouped into material,
 * lubrication, loading, other and coefficient sections, plus a globoid section, mesh precision
 * settings and a plugin binding for the worm pair. StrengthInputIsoAndDin is the root: its
 * LoadIntermediate pushes values from a ComputedWormData result into the Other section (bearing
 * spacings and rim thickness from the geometry) and into each coefficient tab (from the
 * StrengthIsoDin output windows). Its Assign copies selections from another root into the existing
 * sub-objects, updating them in place instead of replacing them. Each coefficient tab leaves its
 * values untouched when the computed strength output is absent, so the initializer defaults stay
 * in effect. LoadMaterialParams fills the worm material's density, elastic modulus and Poisson
 * ratio from the document's material library, and falls back to fixed values when the library has
 * no match.
 */
using System;
using TFlex.Gears.Worm;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Worm
{
    /// <summary>
    /// Root input object; every section property is created by its initializer, so a fresh instance
    /// never has a null section and the LoadIntermediate and Assign calls below can dereference
    /// them directly.
    /// </summary>
    public class StrengthInputIsoAndDin
    {
        /// <summary>
        /// Plain enum value, copied directly by Assign; its initial value is the enum's default
        /// member.
        /// </summary>
        public WormIso14521Method Method { get; set; }
        public StrengthInputMaterial Material { get; set; } = new StrengthInputMaterial();
        public StrengthInputLubrication Lubrication { get; set; } = new StrengthInputLubrication();
        public StrengthInputLoading Loading { get; set; } = new StrengthInputLoading();
        public StrengthInputOther Other { get; set; } = new StrengthInputOther();
        public StrengthInputCoeff Coeff { get; set; } = new StrengthInputCoeff();

        /// <summary>
        /// Refreshes the values derived from a computed result: geometry-based spacings go into
        /// Other, calculated coefficients into Coeff. The two calls write to separate objects.
        /// </summary>
        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            Other.LoadIntermediate(computedWormData);
            Coeff.LoadIntermediate(computedWormData);
        }

        /// <summary>
        /// Copies by value into the sections this instance already owns, so any reference held to
        /// Material, Lubrication or another section stays valid after the call. Which fields move
        /// over is decided by each section's own Assign.
        /// </summary>
        internal void Assign(StrengthInputIsoAndDin other)
        {
            Method = other.Method;
            Material.Assign(other.Material);
            Lubrication.Assign(other.Lubrication);
            Loading.Assign(other.Loading);
            Other.Assign(other.Other);
            Coeff.Assign(other.Coeff);
        }
    }

    /// <summary>
    /// Material inputs for the worm and the worm wheel; the wheel type is kept twice, once per enum
    /// family, and both are copied by Assign.
    /// </summary>
    public class StrengthInputMaterial
    {
        /// <summary>
        /// Starts false with a preset roughness of 3.2 in the parameter below; Assign copies this
        /// flag but not the roughness parameter object.
        /// </summary>
        public bool CustomFlanksRoughness_Rz1 { get; set; } = false;
        public WormMaterial WormMaterialObject { get; set; } = new WormMaterial();
        public DoubleParameter WormFlanksRoughness_Rz1 { get; set; } = new DoubleParameter(3.2);
        public WormWheelMaterialTypeByIso14521 WormWheelMaterialType { get; set; }
        public WormWheelMaterialTypeByDIN3996 WormWheelMaterialTypeDin { get; set; }

        /// <summary>
        /// Delegates the worm material to its own Assign, then copies the two wheel type selections
        /// and the roughness flag.
        /// </summary>
        internal void Assign(StrengthInputMaterial other)
        {
            WormMaterialObject.Assign(other.WormMaterialObject);
            WormWheelMaterialType = other.WormWheelMaterialType;
            WormWheelMaterialTypeDin = other.WormWheelMaterialTypeDin;
            CustomFlanksRoughness_Rz1 = other.CustomFlanksRoughness_Rz1;
        }

        /// <summary>
        /// Entry point for refreshing material constants from the document; it works only on
        /// WormMaterialObject.
        /// </summary>
        internal void LoadMaterialParams(TFlex.Model.Document document)
        {
            LoadMaterial(document, WormMaterialObject);
        }

        /// <summary>
        /// Does nothing when the material has no name. When the library lookup finds the named
        /// material, density, elasticity and Poisson ratio are overwritten from it. When it does
        /// not, each of the three values is filled independently only if it currently compares
        /// equal to zero. For example, Density 0, ElasticModulus 200000 and PoissonRatio 0 become
        /// 7800, 200000 and 0.3.
        /// </summary>
        private void LoadMaterial(TFlex.Model.Document document, WormMaterial wormMaterial)
        {
            if (!String.IsNullOrEmpty(wormMaterial.Name))
            {
                // Looks the material up by name in the library available to the given document; a
                // null result selects the fallback branch.
                var material = TFlex.Model.Model3D.Material.GetFromLibrary(document, wormMaterial.Name);
                if (material != null)
                {
                    wormMaterial.Density = material.Parameters.Density;
                    wormMaterial.ElasticModulus = material.Parameters.Elasticity;
                    wormMaterial.PoissonRatio = material.Parameters.Puasson;
                }
                else
                {
                    // The zero checks go through DoublesAreEqual instead of ==, and a value that
                    // is already nonzero is kept, so a user-entered constant survives a failed
                    // lookup.
                    if (TFlex.Gears.GeneralUtils.Utils.DoublesAreEqual(wormMaterial.Density, 0))
                        wormMaterial.Density = 7800;
                    if (TFlex.Gears.GeneralUtils.Utils.DoublesAreEqual(wormMaterial.ElasticModulus, 0))
                        wormMaterial.ElasticModulus = 210000;
                    if (TFlex.Gears.GeneralUtils.Utils.DoublesAreEqual(wormMaterial.PoissonRatio, 0))
                        wormMaterial.PoissonRatio = 0.3;
                }
            }
        }
    }

    /// <summary>
    /// Lubricant and housing inputs, each numeric value stored with an explicit unit.
    /// </summary>
    public class StrengthInputLubrication
    {
        /// <summary>
        /// The default of 200 at the 40-degree reference and 50 at the 100-degree reference are
        /// both expressed in square centimetres per second.
        /// </summary>
        public DoubleUnitParameter KinematicViscosity_nu40 { get; set; } = new DoubleUnitParameter(200, StandardUnits.KinematicViscosity.SquareCentimeterPerSecond);
        public DoubleUnitParameter KinematicViscosity_nu100 { get; set; } = new DoubleUnitParameter(50, StandardUnits.KinematicViscosity.SquareCentimeterPerSecond);
        public DoubleUnitParameter LubricantDensity_rooil { get; set; } = new DoubleUnitParameter(1, StandardUnits.Density.GramPerCubicCentimeter);
        public WormLubricationTypeByIso14521 LubricationType { get; set; }
        public WormLubricationAdditiveTypeByIso14521 LubricationAdditiveType { get; set; }
        /// <summary>
        /// The three housing and immersion flags all start true.
        /// </summary>
        public bool WellRibbedHousingMadeOutOfCastIron { get; set; } = true;
        public bool HousingWithFan { get; set; } = true;
        public bool ImmersedWheel { get; set; } = true;

        /// <summary>
        /// Oil inlet and outlet temperatures default to 25 and 30 degrees Celsius.
        /// </summary>
        public DoubleUnitParameter OilEntranceTemperature_Thetain { get; set; } = new DoubleUnitParameter(25, StandardUnits.Temperature.CelsiusDegree);
        public DoubleUnitParameter OilEntranceTemperature_Thetaout { get; set; } = new DoubleUnitParameter(30, StandardUnits.Temperature.CelsiusDegree);
        public DoubleUnitParameter SprayQuantity_Qoil { get; set; } = new DoubleUnitParameter(0.1, StandardUnits.FlowRate.CubicMeterPerSecond);

        /// <summary>
        /// Copies the lubrication type, the additive type and the three housing flags. The
        /// viscosity, density, temperature and spray quantity parameters on this instance are left
        /// as they are.
        /// </summary>
        internal void Assign(StrengthInputLubrication other)
        {
            LubricationType = other.LubricationType;
            LubricationAdditiveType = other.LubricationAdditiveType;
            WellRibbedHousingMadeOutOfCastIron = other.WellRibbedHousingMadeOutOfCastIron;
            HousingWithFan = other.HousingWithFan;
            ImmersedWheel = other.ImmersedWheel;
        }
    }

    /// <summary>
    /// Loading inputs: application factor 1, a 5000-hour life and 10 starts per hour by default.
    /// </summary>
    public class StrengthInputLoading
    {
        public DoubleParameter DynamicFactor_KA { get; set; } = new DoubleParameter(1);
        public DoubleUnitParameter LifeTime_Lh { get; set; } = new DoubleUnitParameter(5000, StandardUnits.Time.Hour);
        public DoubleParameter StartPerHourNumber_NS { get; set; } = new DoubleParameter(10);
        public WormDrivingTypeByIso14521 DrivingType { get; set; }

        /// <summary>
        /// Copies only the driving type selection; the numeric loading parameters keep their
        /// current values.
        /// </summary>
        internal void Assign(StrengthInputLoading other)
        {
            DrivingType = other.DrivingType;
        }
    }

    /// <summary>
    /// Shaft and rim dimensions plus accuracy grade, ambient temperature and bearing type.
    /// </summary>
    public class StrengthInputOther
    {
        /// <summary>
        /// Starts at 100 mm with 50 mm for the two partial spacings; LoadIntermediate replaces
        /// these from the computed geometry.
        /// </summary>
        public DoubleDefaultUnitParameter BearingSpacing_l1 { get; set; } = new DoubleDefaultUnitParameter(100, StandardUnits.Length.Millimeter);
        public DoubleDefaultUnitParameter BearingSpacing_l11 { get; set; } = new DoubleDefaultUnitParameter(50, StandardUnits.Length.Millimeter);
        public DoubleDefaultUnitParameter BearingSpacing_l12 { get; set; } = new DoubleDefaultUnitParameter(50, StandardUnits.Length.Millimeter);
        public DoubleDefaultUnitParameter RimThickness_sk { get; set; } = new DoubleDefaultUnitParameter(50, StandardUnits.Length.Millimeter);

        public WormAccordingAccuracyGradeDINByIso14521 AccordingAccuracyGradeDIN { get; set; }
        public DoubleUnitParameter AmbientTemperature_Theta0 { get; set; } = new DoubleUnitParameter(20, StandardUnits.Temperature.CelsiusDegree);
        public WormBearingTypeByIso14521 BearingType { get; set; }

        /// <summary>
        /// Reads all four dimensions from the ForIso14521 block of the computed worm geometry. The
        /// ambient temperature and the two enums are not touched here.
        /// </summary>
        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            var wormGeometry = computedWormData.WormGearData;
            BearingSpacing_l1.Load(wormGeometry.WormStandardGeometricalParameters.ForIso14521.BearingSpacing_l1);
            BearingSpacing_l11.Load(wormGeometry.WormStandardGeometricalParameters.ForIso14521.BearingSpacing_l11);
            BearingSpacing_l12.Load(wormGeometry.WormStandardGeometricalParameters.ForIso14521.BearingSpacing_l12);
            RimThickness_sk.Load(wormGeometry.WormStandardGeometricalParameters.ForIso14521.RimThickness_sk);
        }

        /// <summary>
        /// Copies the two enum selections only; the dimension parameters are refreshed through
        /// LoadIntermediate, not through this method.
        /// </summary>
        internal void Assign(StrengthInputOther other)
        {
            AccordingAccuracyGradeDIN = other.AccordingAccuracyGradeDIN;
            BearingType = other.BearingType;
        }
    }

    /// <summary>
    /// Container for one coefficient set per tab; each tab loads its own part of the computed
    /// output.
    /// </summary>
    public class StrengthInputCoeff
    {
        public StrengthInputCoeffEfficiency EfficiencyTab { get; set; } = new StrengthInputCoeffEfficiency();
        public StrengthInputCoeffWearLoadCapacity WearLoadCapacityTab { get; set; } = new StrengthInputCoeffWearLoadCapacity();
        public StrengthInputCoeffPittingResistance PittingResistanceTab { get; set; } = new StrengthInputCoeffPittingResistance();
        public StrengthInputCoeffDeflection DeflectionTab { get; set; } = new StrengthInputCoeffDeflection();
        public StrengthInputCoeffToothRootStrength ToothRootStrengthTab { get; set; } = new StrengthInputCoeffToothRootStrength();
        public StrengthInputCoeffTemperature TemperatureTab { get; set; } = new StrengthInputCoeffTemperature();

        /// <summary>
        /// Only the wear and tooth root tabs take part, because they are the two tabs that carry an
        /// enum selection and define an Assign.
        /// </summary>
        internal void Assign(StrengthInputCoeff other)
        {
            WearLoadCapacityTab.Assign(other.WearLoadCapacityTab);
            ToothRootStrengthTab.Assign(other.ToothRootStrengthTab);
        }

        /// <summary>
        /// Forwards the same computed data to all six tabs. Each tab checks for a missing result by
        /// itself, so one tab having no data does not stop the others from loading.
        /// </summary>
        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            EfficiencyTab.LoadIntermediate(computedWormData);
            WearLoadCapacityTab.LoadIntermediate(computedWormData);
            PittingResistanceTab.LoadIntermediate(computedWormData);
            DeflectionTab.LoadIntermediate(computedWormData);
            ToothRootStrengthTab.LoadIntermediate(computedWormData);
            TemperatureTab.LoadIntermediate(computedWormData);
        }
    }

    /// <summary>
    /// Efficiency-related factors and power losses; every value defaults to 1 until a computed
    /// result is loaded.
    /// </summary>
    public class StrengthInputCoeffEfficiency
    {
        public DoubleDefaultVarParameter MeanLubricantFilmThickness_hstar { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter BaseFrictionCoefficient_mu0T { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter SizeFactor_YS { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter GeometryFactor_YG { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter MaterialFactor_YW { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter GeometryFactor_YR { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultUnitParameter IdleRunningPowerLoss_PV0 { get; set; } = new DoubleDefaultUnitParameter(1, StandardUnits.Power.Watt);
        public DoubleDefaultUnitParameter BearingPowerLoss_PVLR { get; set; } = new DoubleDefaultUnitParameter(1, StandardUnits.Power.Watt);
        public DoubleDefaultUnitParameter SealingPowerLoss_PVD { get; set; } = new DoubleDefaultUnitParameter(1, StandardUnits.Power.Watt);
        public DoubleDefaultUnitParameter MeshingPowerLoss_PVz { get; set; } = new DoubleDefaultUnitParameter(1, StandardUnits.Power.Watt);

        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            // The ?. operator short-circuits the whole chain when StrengthIsoDin is null, giving a
            // null tab reference.
            var efficiencyTab = computedWormData.StrengthIsoDin?.OutputWindows.Coefficient.EfficiencyTab;
            // With no computed strength output, the method returns and the current values remain.
            if (efficiencyTab == null) return;

            // Each Load takes the matching value from the computed efficiency tab, field for field
            // with the same names.
            MeanLubricantFilmThickness_hstar.Load(efficiencyTab.MeanLubricantFilmThickness_hstar);
            BaseFrictionCoefficient_mu0T.Load(efficiencyTab.BaseFrictionCoefficient_mu0T);
            SizeFactor_YS.Load(efficiencyTab.SizeFactor_YS);
            GeometryFactor_YG.Load(efficiencyTab.GeometryFactor_YG);
            MaterialFactor_YW.Load(efficiencyTab.MaterialFactor_YW);
            GeometryFactor_YR.Load(efficiencyTab.GeometryFactor_YR);
            IdleRunningPowerLoss_PV0.Load(efficiencyTab.IdleRunningPowerLoss_PV0);
            BearingPowerLoss_PVLR.Load(efficiencyTab.BearingPowerLoss_PVLR);
            SealingPowerLoss_PVD.Load(efficiencyTab.SealingPowerLoss_PVD);
            MeshingPowerLoss_PVz.Load(efficiencyTab.MeshingPowerLoss_PVz);
        }
    }

    /// <summary>
    /// Wear-related factors and limits, plus the permissible wear type selection that Assign
    /// copies.
    /// </summary>
    public class StrengthInputCoeffWearLoadCapacity
    {
        public DoubleDefaultVarParameter ReferenceWearIntensity_JOT { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter LubricantStructureFactor_WS { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter LubricantStructureFactor_WML { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter StartFactor_WNS { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter PressureFactor_WH { get; set; } = new DoubleDefaultVarParameter(1);

        public DoubleDefaultVarParameter MeanSlidingPath_sstar { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultUnitParameter MeanLubricantFilmThicknessMin_hminm { get; set; } = new DoubleDefaultUnitParameter(1, StandardUnits.Length.Micrometer);
        public DoubleDefaultUnitParameter MaterialLossLimit_deltamlim { get; set; } = new DoubleDefaultUnitParameter(1, StandardUnits.Mass.Milligram);
        public DoubleDefaultUnitParameter WheelNormalFlankLoss_deltaWlimn { get; set; } = new DoubleDefaultUnitParameter(1, StandardUnits.Length.Millimeter);
        /// <summary>
        /// Unlike its neighbours, this default is 0.1 mm rather than 1.
        /// </summary>
        public DoubleDefaultUnitParameter ToothRootThicknessLoss_deltas { get; set; } = new DoubleDefaultUnitParameter(0.1, StandardUnits.Length.Millimeter);

        public WormPermissibleWearTypeByIso14521 PermissibleWearType { get; set; }

        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            // Same guard pattern as the efficiency tab: a null StrengthIsoDin or a null wear tab
            // leaves every field unchanged.
            var wearLoadCapacityTab = computedWormData.StrengthIsoDin?.OutputWindows.Coefficient.WearLoadCapacityTab;
            if (wearLoadCapacityTab == null) return;

            ReferenceWearIntensity_JOT.Load(wearLoadCapacityTab.ReferenceWearIntensity_JOT);
            LubricantStructureFactor_WS.Load(wearLoadCapacityTab.LubricantStructureFactor_WS);
            LubricantStructureFactor_WML.Load(wearLoadCapacityTab.LubricantStructureFactor_WML);
            StartFactor_WNS.Load(wearLoadCapacityTab.StartFactor_WNS);
            PressureFactor_WH.Load(wearLoadCapacityTab.PressureFactor_WH);

            MeanSlidingPath_sstar.Load(wearLoadCapacityTab.MeanSlidingPath_sstar);
            MeanLubricantFilmThicknessMin_hminm.Load(wearLoadCapacityTab.MeanLubricantFilmThicknessMin_hminm);
            MaterialLossLimit_deltamlim.Load(wearLoadCapacityTab.MaterialLossLimit_deltamlim);
            WheelNormalFlankLoss_deltaWlimn.Load(wearLoadCapacityTab.WheelNormalFlankLoss_deltaWlimn);
            ToothRootThicknessLoss_deltas.Load(wearLoadCapacityTab.ToothRootThicknessLoss_deltas);
        }

        /// <summary>
        /// Copies the permissible wear type only; the numeric factors come from LoadIntermediate.
        /// </summary>
        internal void Assign(StrengthInputCoeffWearLoadCapacity other)
        {
            PermissibleWearType = other.PermissibleWearType;
        }
    }

    /// <summary>
    /// Pitting inputs in three groups: wheel elasticity and Hertzian stress, strength and its
    /// modifying factors, and the resulting contact stress limit.
    /// </summary>
    public class StrengthInputCoeffPittingResistance
    {
        public DoubleDefaultUnitParameter WheelElasticityModulus_E2 { get; set; } = new DoubleDefaultUnitParameter(1, StandardUnits.Pressure.Megapascal);
        public DoubleDefaultVarParameter WheelPoissonRatio_nu2 { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultUnitParameter ElasticityEquivalentModulus_Ered { get; set; } = new DoubleDefaultUnitParameter(1, StandardUnits.Pressure.Megapascal);
        public DoubleDefaultVarParameter MeanHertzianStress_pstarm { get; set; } = new DoubleDefaultVarParameter(1);

        public DoubleDefaultUnitParameter PittingStrength_SigmaHlimT { get; set; } = new DoubleDefaultUnitParameter(1, StandardUnits.Pressure.Megapascal);
        public DoubleDefaultVarParameter LifeFactor_Zh { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter VelocityFactor_Zv { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter SizeFactor_Zs { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter GearRatioFactor_Zu { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter LubricantFactor_Zoil { get; set; } = new DoubleDefaultVarParameter(1);

        public DoubleDefaultUnitParameter MeanContactStressLimit_SigmaHG { get; set; } = new DoubleDefaultUnitParameter(1, StandardUnits.Pressure.Megapascal);

        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            // Returns early when there is no computed pitting tab, so the default of 1 stays in
            // each parameter.
            var pittingResistanceTab = computedWormData.StrengthIsoDin?.OutputWindows.Coefficient.PittingResistanceTab;
            if (pittingResistanceTab == null) return;

            // Loads all eleven values from the computed tab under the same names.
            WheelElasticityModulus_E2.Load(pittingResistanceTab.WheelElasticityModulus_E2);
            WheelPoissonRatio_nu2.Load(pittingResistanceTab.WheelPoissonRatio_nu2);
            ElasticityEquivalentModulus_Ered.Load(pittingResistanceTab.ElasticityEquivalentModulus_Ered);
            MeanHertzianStress_pstarm.Load(pittingResistanceTab.MeanHertzianStress_pstarm);

            PittingStrength_SigmaHlimT.Load(pittingResistanceTab.PittingStrength_SigmaHlimT);
            LifeFactor_Zh.Load(pittingResistanceTab.LifeFactor_Zh);
            VelocityFactor_Zv.Load(pittingResistanceTab.VelocityFactor_Zv);
            SizeFactor_Zs.Load(pittingResistanceTab.SizeFactor_Zs);
            GearRatioFactor_Zu.Load(pittingResistanceTab.GearRatioFactor_Zu);
            LubricantFactor_Zoil.Load(pittingResistanceTab.LubricantFactor_Zoil);

            MeanContactStressLimit_SigmaHG.Load(pittingResistanceTab.MeanContactStressLimit_SigmaHG);
        }
    }

    /// <summary>
    /// Holds the single deflection limit, loaded from the computed deflection tab.
    /// </summary>
    public class StrengthInputCoeffDeflection
    {
        public DoubleDefaultUnitParameter DeflectionLimitingValue_deltalim { get; set; } = new DoubleDefaultUnitParameter(1, StandardUnits.Length.Millimeter);

        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            // A null StrengthIsoDin or deflection tab leaves the limit at its current value.
            var deflectionTab = computedWormData.StrengthIsoDin?.OutputWindows.Coefficient.DeflectionTab;
            if (deflectionTab == null) return;

            DeflectionLimitingValue_deltalim.Load(deflectionTab.DeflectionLimitingValue_deltalim);
        }
    }

    /// <summary>
    /// Tooth root factors, the shear endurance limit and its life factor, plus the shear endurance
    /// limit type that Assign copies.
    /// </summary>
    public class StrengthInputCoeffToothRootStrength
    {
        public DoubleDefaultVarParameter ContactFactor_Yepsilon { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter FormFactor_YF { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter MeanToothRootThickness_sft2 { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter LeadFactor_Ygamma { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter RimThicknessFactor_YK { get; set; } = new DoubleDefaultVarParameter(1);

        public DoubleDefaultUnitParameter ShearEnduranceLimit_tauFlimT { get; set; } = new DoubleDefaultUnitParameter(1, StandardUnits.Pressure.Megapascal);
        public DoubleDefaultVarParameter LifeFactor_YNL { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultUnitParameter ShearStressLimitAtToothRoot_tauFG { get; set; } = new DoubleDefaultUnitParameter(1, StandardUnits.Pressure.Megapascal);

        public WormShearEnduranceLimitTypeByIso14521 ShearEnduranceLimitType { get; set; }

        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            // Guard identical to the other tabs; the method then loads eight values, and
            // ShearEnduranceLimitType is not one of them.
            var toothRootStrengthTab = computedWormData.StrengthIsoDin?.OutputWindows.Coefficient.ToothRootStrengthTab;
            if (toothRootStrengthTab == null)
                return;

            ContactFactor_Yepsilon.Load(toothRootStrengthTab.ContactFactor_Yepsilon);
            FormFactor_YF.Load(toothRootStrengthTab.FormFactor_YF);
            MeanToothRootThickness_sft2.Load(toothRootStrengthTab.MeanToothRootThickness_sft2);
            LeadFactor_Ygamma.Load(toothRootStrengthTab.LeadFactor_Ygamma);
            RimThicknessFactor_YK.Load(toothRootStrengthTab.RimThicknessFactor_YK);

            ShearEnduranceLimit_tauFlimT.Load(toothRootStrengthTab.ShearEnduranceLimit_tauFlimT);
            LifeFactor_YNL.Load(toothRootStrengthTab.LifeFactor_YNL);
            ShearStressLimitAtToothRoot_tauFG.Load(toothRootStrengthTab.ShearStressLimitAtToothRoot_tauFG);
        }

        /// <summary>
        /// Copies the shear endurance limit type only.
        /// </summary>
        internal void Assign(StrengthInputCoeffToothRootStrength other)
        {
            ShearEnduranceLimitType = other.ShearEnduranceLimitType;
        }
    }

    /// <summary>
    /// Temperature-related results: the oil sump temperature limit and the cooling capacity.
    /// </summary>
    public class StrengthInputCoeffTemperature
    {
        public DoubleDefaultUnitParameter OilSumpTemperatureLimilt_ThetaSlim { get; set; } = new DoubleDefaultUnitParameter(1, StandardUnits.Temperature.CelsiusDegree);
        public DoubleDefaultUnitParameter CoolingCapacity_PK { get; set; } = new DoubleDefaultUnitParameter(1, StandardUnits.Power.Watt);

        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            // Returns early when there is no computed temperature tab.
            var temperatureTab = computedWormData.StrengthIsoDin?.OutputWindows.Coefficient.TemperatureTab;
            if (temperatureTab == null) return;

            OilSumpTemperatureLimilt_ThetaSlim.Load(temperatureTab.OilSumpTemperatureLimilt_ThetaSlim);
            CoolingCapacity_PK.Load(temperatureTab.CoolingCapacity_PK);
        }
    }

    /// <summary>
    /// Bearing spacing inputs for the globoid case, with the same defaults as StrengthInputOther
    /// but without a rim thickness.
    /// </summary>
    public class GloboidStrengthInputAGMA
    {
        public DoubleDefaultUnitParameter BearingSpacing_l1 { get; set; } = new DoubleDefaultUnitParameter(100, StandardUnits.Length.Millimeter);
        public DoubleDefaultUnitParameter BearingSpacing_l11 { get; set; } = new DoubleDefaultUnitParameter(50, StandardUnits.Length.Millimeter);
        public DoubleDefaultUnitParameter BearingSpacing_l12 { get; set; } = new DoubleDefaultUnitParameter(50, StandardUnits.Length.Millimeter);

        public void Assign(GloboidStrengthInputAGMA other)
        {

        }

        /// <summary>
        /// Reads the three spacings from the same ForIso14521 geometry block that
        /// StrengthInputOther uses, so both objects receive identical spacing values from one
        /// computed result.
        /// </summary>
        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            var wormGeometry = computedWormData.WormGearData;
            BearingSpacing_l1.Load(wormGeometry.WormStandardGeometricalParameters.ForIso14521.BearingSpacing_l1);
            BearingSpacing_l11.Load(wormGeometry.WormStandardGeometricalParameters.ForIso14521.BearingSpacing_l11);
            BearingSpacing_l12.Load(wormGeometry.WormStandardGeometricalParameters.ForIso14521.BearingSpacing_l12);
        }
    }

    /// <summary>
    /// Tessellation and surface-building settings: 31 gear sections and 40 points for each flank
    /// and fillet curve by default.
    /// </summary>
    public class PrecisionInput
    {
        public int GearSectionCount { get; set; } = 31;
        public int WormLeftEvolventPointCount { get; set; } = 40;
        public int WheelLeftEvolventPointCount { get; set; } = 40;
        public int WormRightEvolventPointCount { get; set; } = 40;
        public int WheelRightEvolventPointCount { get; set; } = 40;
        public int WheelLeftThrohoidPointCount { get; set; } = 40;
        public int RightWheelThrohoidPointCount { get; set; } = 40;
        /// <summary>
        /// Loft and sweep tolerances default to 1e-5 and 1e-7.
        /// </summary>
        public DoubleParameter LoftPrecision { get; set; } = new DoubleParameter(0.00001);
        public DoubleParameter SweepPrecision { get; set; } = new DoubleParameter(0.0000001);
        /// <summary>
        /// XmlSerializer writes and reads this property under the element name
        /// WormProfileSplineDegree2. If that name changes, saved files no longer populate it and it
        /// keeps its initializer value of 3.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "WormProfileSplineDegree2")]
        public DoubleParameter WormProfileSplineDegree { get; set; } = new DoubleParameter(3);
        /// <summary>
        /// The same serialization rule applies: the stored element name is
        /// WheelProfileSplineDegree2, independent of the property name.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "WheelProfileSplineDegree2")]
        public DoubleParameter WheelProfileSplineDegree { get; set; } = new DoubleParameter(3);

        /// <summary>
        /// Copies the seven integer point and section counts; the precision and spline degree
        /// parameter objects on this instance are left as they are.
        /// </summary>
        public void Assign(PrecisionInput other)
        {
            GearSectionCount = other.GearSectionCount;
            WormLeftEvolventPointCount = other.WormLeftEvolventPointCount;
            WheelLeftEvolventPointCount = other.WheelLeftEvolventPointCount;
            WormRightEvolventPointCount = other.WormRightEvolventPointCount;
            WheelRightEvolventPointCount = other.WheelRightEvolventPointCount;
            WheelLeftThrohoidPointCount = other.WheelLeftThrohoidPointCount;
            RightWheelThrohoidPointCount = other.RightWheelThrohoidPointCount;
        }
    }
    /// <summary>
    /// Adds no members; Name, Density, ElasticModulus and PoissonRatio used by LoadMaterial, and
    /// the Assign called from StrengthInputMaterial, all come from the base material type.
    /// </summary>
    public class WormMaterial : TFlex.Gears.Plugin.Bevel.BevelMaterial
    {

    }

    /// <summary>
    /// Binding for a worm pair that sets the pinion and gear parent information in its constructor
    /// after the base constructor runs.
    /// </summary>
    public class WormGearingOnPluginBinding : GearingOnPluginBinding
    {
        public WormGearingOnPluginBinding() : base()
        {
            // The pinion entries are built with first argument 0 and the gear entries with 1. Each
            // delete counterpart gets the same arguments as its live entry, and all four use 5 as
            // the second argument.
            this.PinionParent = new TFlex.Gears.Plugin.SplineJoints.ParentInformation(0, 5);
            this.GearParent = new TFlex.Gears.Plugin.SplineJoints.ParentInformation(1, 5);
            this.PinionParentToDelete = new TFlex.Gears.Plugin.SplineJoints.ParentInformation(0, 5);
            this.GearParentToDelete = new TFlex.Gears.Plugin.SplineJoints.ParentInformation(1, 5);
        }
    }
}
