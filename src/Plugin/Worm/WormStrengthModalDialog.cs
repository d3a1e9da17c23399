/*
 * Builds the window of strength factors for the worm pair and moves them between its controls and
 * the handler's strength input. The constructor fills six WormStrengthGrid tabs with single-value
 * rows made by AddInput, adds the two enum selectors as extra rows on the wear and tooth-root
 * tabs, and forwards each grid's OnInputChanged into the one DialogEvents. The selectors are
 * subscribed to DialogEvents directly. UpdateData reads IsSaved once, handles the selectors in one
 * direction or the other, then passes every numeric factor to its control's UpdateData with the
 * same flag. Each field is named by tab and factor, matching the coeff member it is paired with in
 * UpdateData.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Worm;

namespace TFlex.Gears.Plugin.Worm
{
    /// <summary>
    /// Window with the factors of the ISO/TS 14521 strength calculation of the worm pair, one tab
    /// per part of the calculation. Each factor shows the computed value until the user unlocks
    /// it; every edit is reported through DialogEvents so the handler can recalculate.
    /// </summary>
    internal class WormStrengthModalDialog : ModalDialog
    {
        /// <summary>
        /// Collects the change reports of all six tabs and both selectors, so one subscriber sees
        /// every edit made in this window.
        /// </summary>
        internal DialogEvents DialogEvents { get; } = new DialogEvents();

        /// <summary>
        /// Selector for the permissible wear type. It sits on the wear tab but is built outside the
        /// grid, so the constructor subscribes it to DialogEvents itself.
        /// </summary>
        private readonly EnumSelectControl<WormPermissibleWearTypeByIso14521> _permissibleWearType;
        /// <summary>
        /// Selector for the shear endurance limit type, built and subscribed the same way and
        /// placed on the tooth-root tab.
        /// </summary>
        private readonly EnumSelectControl<WormShearEnduranceLimitTypeByIso14521> _shearEnduranceLimitType;

        /// <summary>
        /// All six grids are created without pairs, so their worm and wheel header labels stay
        /// hidden and every row holds one value.
        /// </summary>
        private readonly WormStrengthGrid _efficiency = new WormStrengthGrid(false);
        /// <summary>
        /// The ten efficiency factors, listed in the order they are added to the tab and moved in
        /// UpdateData.
        /// </summary>
        private readonly NumericInputControl _efficiency_MeanLubricantFilmThickness_hstar;
        private readonly NumericInputControl _efficiency_BaseFrictionCoefficient_mu0T;
        private readonly NumericInputControl _efficiency_SizeFactor_YS;
        private readonly NumericInputControl _efficiency_GeometryFactor_YG;
        private readonly NumericInputControl _efficiency_MaterialFactor_YW;
        private readonly NumericInputControl _efficiency_GeometryFactor_YR;
        private readonly NumericInputControl _efficiency_IdleRunningPowerLoss_PV0;
        private readonly NumericInputControl _efficiency_BearingPowerLoss_PVLR;
        private readonly NumericInputControl _efficiency_SealingPowerLoss_PVD;
        private readonly NumericInputControl _efficiency_MeshingPowerLoss_PVz;
        /// <summary>
        /// The wear tab holds ten factor rows, followed by the permissible wear type selector.
        /// </summary>
        private readonly WormStrengthGrid _wearLoadCapacity = new WormStrengthGrid(false);
        private readonly NumericInputControl _wearLoadCapacity_ReferenceWearIntensity_JOT;
        private readonly NumericInputControl _wearLoadCapacity_LubricantStructureFactor_WS;
        private readonly NumericInputControl _wearLoadCapacity_LubricantStructureFactor_WML;
        private readonly NumericInputControl _wearLoadCapacity_StartFactor_WNS;
        private readonly NumericInputControl _wearLoadCapacity_PressureFactor_WH;
        private readonly NumericInputControl _wearLoadCapacity_MeanSlidingPath_sstar;
        private readonly NumericInputControl _wearLoadCapacity_MeanLubricantFilmThicknessMin_hminm;
        private readonly NumericInputControl _wearLoadCapacity_MaterialLossLimit_deltamlim;
        private readonly NumericInputControl _wearLoadCapacity_WheelNormalFlankLoss_deltaWlimn;
        private readonly NumericInputControl _wearLoadCapacity_ToothRootThicknessLoss_deltas;
        /// <summary>
        /// The pitting tab holds eleven factor rows.
        /// </summary>
        private readonly WormStrengthGrid _pittingResistance = new WormStrengthGrid(false);
        private readonly NumericInputControl _pittingResistance_WheelElasticityModulus_E2;
        private readonly NumericInputControl _pittingResistance_WheelPoissonRatio_nu2;
        private readonly NumericInputControl _pittingResistance_ElasticityEquivalentModulus_Ered;
        private readonly NumericInputControl _pittingResistance_MeanHertzianStress_pstarm;
        private readonly NumericInputControl _pittingResistance_PittingStrength_SigmaHlimT;
        private readonly NumericInputControl _pittingResistance_LifeFactor_Zh;
        private readonly NumericInputControl _pittingResistance_VelocityFactor_Zv;
        private readonly NumericInputControl _pittingResistance_SizeFactor_Zs;
        private readonly NumericInputControl _pittingResistance_GearRatioFactor_Zu;
        private readonly NumericInputControl _pittingResistance_LubricantFactor_Zoil;
        private readonly NumericInputControl _pittingResistance_MeanContactStressLimit_SigmaHG;
        /// <summary>
        /// The deflection tab holds a single factor row.
        /// </summary>
        private readonly WormStrengthGrid _deflection = new WormStrengthGrid(false);
        private readonly NumericInputControl _deflection_DeflectionLimitingValue_deltalim;
        /// <summary>
        /// The tooth-root tab holds eight factor rows, followed by the shear endurance limit type
        /// selector.
        /// </summary>
        private readonly WormStrengthGrid _toothRootStrength = new WormStrengthGrid(false);
        private readonly NumericInputControl _toothRootStrength_ContactFactor_Yepsilon;
        private readonly NumericInputControl _toothRootStrength_FormFactor_YF;
        private readonly NumericInputControl _toothRootStrength_MeanToothRootThickness_sft2;
        private readonly NumericInputControl _toothRootStrength_LeadFactor_Ygamma;
        private readonly NumericInputControl _toothRootStrength_RimThicknessFactor_YK;
        private readonly NumericInputControl _toothRootStrength_ShearEnduranceLimit_tauFlimT;
        private readonly NumericInputControl _toothRootStrength_LifeFactor_YNL;
        private readonly NumericInputControl _toothRootStrength_ShearStressLimitAtToothRoot_tauFG;
        /// <summary>
        /// The temperature tab holds two factor rows.
        /// </summary>
        private readonly WormStrengthGrid _temperature = new WormStrengthGrid(false);
        private readonly NumericInputControl _temperature_OilSumpTemperatureLimilt_ThetaSlim;
        private readonly NumericInputControl _temperature_CoolingCapacity_PK;

        /// <summary>
        /// Tabs are appended in the order efficiency, wear, pitting, deflection, tooth root and
        /// temperature, which is the order they appear in the window.
        /// </summary>
        internal WormStrengthModalDialog() : base(Resources.IDS_WormGearing_Report_StrengthCoeff_Title)
        {
            // The selector lists the enum values by their descriptions rather than by their names.
            _permissibleWearType = new EnumSelectControl<WormPermissibleWearTypeByIso14521>(it => it.GetDescription())
            {
                Label = Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_PermissibleWearType_Name
            };
            DialogEvents.SubscribeToChanges(_permissibleWearType);
            _shearEnduranceLimitType = new EnumSelectControl<WormShearEnduranceLimitTypeByIso14521>(it => it.GetDescription())
            {
                Label = Resources.IDS_WormGearing_StrengthIso_CoeffToothRootStrength_ShearEnduranceLimitType_Name
            };
            DialogEvents.SubscribeToChanges(_shearEnduranceLimitType);

            // Each factor row is created from its parameter info in Constants; the order of these
            // calls is the row order on the tab.
            _efficiency_MeanLubricantFilmThickness_hstar = _efficiency.AddInput(Constants.WormStrengthParametersIso.MeanLubricantFilmThickness_hstar);
            _efficiency_BaseFrictionCoefficient_mu0T = _efficiency.AddInput(Constants.WormStrengthParametersIso.BaseFrictionCoefficient_mu0T);
            _efficiency_SizeFactor_YS = _efficiency.AddInput(Constants.WormStrengthParametersIso.SizeFactor_YS);
            _efficiency_GeometryFactor_YG = _efficiency.AddInput(Constants.WormStrengthParametersIso.GeometryFactor_YG);
            _efficiency_MaterialFactor_YW = _efficiency.AddInput(Constants.WormStrengthParametersIso.MaterialFactor_YW);
            _efficiency_GeometryFactor_YR = _efficiency.AddInput(Constants.WormStrengthParametersIso.GeometryFactor_YR);
            _efficiency_IdleRunningPowerLoss_PV0 = _efficiency.AddInput(Constants.WormStrengthParametersIso.IdleRunningPowerLoss_PV0);
            _efficiency_BearingPowerLoss_PVLR = _efficiency.AddInput(Constants.WormStrengthParametersIso.BearingPowerLoss_PVLR);
            _efficiency_SealingPowerLoss_PVD = _efficiency.AddInput(Constants.WormStrengthParametersIso.SealingPowerLoss_PVD);
            _efficiency_MeshingPowerLoss_PVz = _efficiency.AddInput(Constants.WormStrengthParametersIso.MeshingPowerLoss_PVz);
            // Edits from this grid are raised again on DialogEvents with the original sender and
            // arguments, so a subscriber can tell which control changed. The same forwarding is
            // repeated for each grid below.
            _efficiency.OnInputChanged += (sender, args) => DialogEvents.TriggerInputChanged(sender, args);
            this.AppendTab(_efficiency.CoeffGrid, Resources.IDS_WormGearing_StrengthIso_CoeffEfficiency_Name);

            _wearLoadCapacity_ReferenceWearIntensity_JOT = _wearLoadCapacity.AddInput(Constants.WormStrengthParametersIso.ReferenceWearIntensity_JOT);
            _wearLoadCapacity_LubricantStructureFactor_WS = _wearLoadCapacity.AddInput(Constants.WormStrengthParametersIso.LubricantStructureFactor_WS);
            _wearLoadCapacity_LubricantStructureFactor_WML = _wearLoadCapacity.AddInput(Constants.WormStrengthParametersIso.LubricantStructureFactor_WML);
            _wearLoadCapacity_StartFactor_WNS = _wearLoadCapacity.AddInput(Constants.WormStrengthParametersIso.StartFactor_WNS);
            _wearLoadCapacity_PressureFactor_WH = _wearLoadCapacity.AddInput(Constants.WormStrengthParametersIso.PressureFactor_WH);
            _wearLoadCapacity_MeanSlidingPath_sstar = _wearLoadCapacity.AddInput(Constants.WormStrengthParametersIso.MeanSlidingPath_sstar);
            _wearLoadCapacity_MeanLubricantFilmThicknessMin_hminm = _wearLoadCapacity.AddInput(Constants.WormStrengthParametersIso.MeanLubricantFilmThicknessMin_hminm);
            _wearLoadCapacity_MaterialLossLimit_deltamlim = _wearLoadCapacity.AddInput(Constants.WormStrengthParametersIso.MaterialLossLimit_deltamlim);
            _wearLoadCapacity_WheelNormalFlankLoss_deltaWlimn = _wearLoadCapacity.AddInput(Constants.WormStrengthParametersIso.WheelNormalFlankLoss_deltaWlimn);
            _wearLoadCapacity_ToothRootThicknessLoss_deltas = _wearLoadCapacity.AddInput(Constants.WormStrengthParametersIso.ToothRootThicknessLoss_deltas);
            // The selector is added after the factor rows, so it ends up as the last row of the
            // wear tab.
            _wearLoadCapacity.AddRow(_permissibleWearType);
            _wearLoadCapacity.OnInputChanged += (sender, args) => DialogEvents.TriggerInputChanged(sender, args);
            this.AppendTab(_wearLoadCapacity.CoeffGrid, Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_Name);

            // Pitting factors, from the wheel's elasticity values through to the mean contact
            // stress limit.
            _pittingResistance_WheelElasticityModulus_E2 = _pittingResistance.AddInput(Constants.WormStrengthParametersIso.WheelElasticityModulus_E2);
            _pittingResistance_WheelPoissonRatio_nu2 = _pittingResistance.AddInput(Constants.WormStrengthParametersIso.WheelPoissonRatio_nu2);
            _pittingResistance_ElasticityEquivalentModulus_Ered = _pittingResistance.AddInput(Constants.WormStrengthParametersIso.ElasticityEquivalentModulus_Ered);
            _pittingResistance_MeanHertzianStress_pstarm = _pittingResistance.AddInput(Constants.WormStrengthParametersIso.MeanHertzianStress_pstarm);
            _pittingResistance_PittingStrength_SigmaHlimT = _pittingResistance.AddInput(Constants.WormStrengthParametersIso.PittingStrength_SigmaHlimT);
            _pittingResistance_LifeFactor_Zh = _pittingResistance.AddInput(Constants.WormStrengthParametersIso.LifeFactor_Zh);
            _pittingResistance_VelocityFactor_Zv = _pittingResistance.AddInput(Constants.WormStrengthParametersIso.VelocityFactor_Zv);
            _pittingResistance_SizeFactor_Zs = _pittingResistance.AddInput(Constants.WormStrengthParametersIso.SizeFactor_Zs);
            _pittingResistance_GearRatioFactor_Zu = _pittingResistance.AddInput(Constants.WormStrengthParametersIso.GearRatioFactor_Zu);
            _pittingResistance_LubricantFactor_Zoil = _pittingResistance.AddInput(Constants.WormStrengthParametersIso.LubricantFactor_Zoil);
            _pittingResistance_MeanContactStressLimit_SigmaHG = _pittingResistance.AddInput(Constants.WormStrengthParametersIso.MeanContactStressLimit_SigmaHG);
            _pittingResistance.OnInputChanged += (sender, args) => DialogEvents.TriggerInputChanged(sender, args);
            this.AppendTab(_pittingResistance.CoeffGrid, Resources.IDS_WormGearing_StrengthIso_CoeffPittingResistance_Name);

            // The deflection tab still gets its own forwarding handler, although it has only one
            // row.
            _deflection_DeflectionLimitingValue_deltalim = _deflection.AddInput(Constants.WormStrengthParametersIso.DeflectionLimitingValue_deltalim);
            _deflection.OnInputChanged += (sender, args) => DialogEvents.TriggerInputChanged(sender, args);
            this.AppendTab(_deflection.CoeffGrid, Resources.IDS_WormGearing_StrengthIso_CoeffDeflection_Name);

            _toothRootStrength_ContactFactor_Yepsilon = _toothRootStrength.AddInput(Constants.WormStrengthParametersIso.ContactFactor_Yepsilon);
            _toothRootStrength_FormFactor_YF = _toothRootStrength.AddInput(Constants.WormStrengthParametersIso.FormFactor_YF);
            _toothRootStrength_MeanToothRootThickness_sft2 = _toothRootStrength.AddInput(Constants.WormStrengthParametersIso.MeanToothRootThickness_sft2);
            _toothRootStrength_LeadFactor_Ygamma = _toothRootStrength.AddInput(Constants.WormStrengthParametersIso.LeadFactor_Ygamma);
            _toothRootStrength_RimThicknessFactor_YK = _toothRootStrength.AddInput(Constants.WormStrengthParametersIso.RimThicknessFactor_YK);
            _toothRootStrength_ShearEnduranceLimit_tauFlimT = _toothRootStrength.AddInput(Constants.WormStrengthParametersIso.ShearEnduranceLimit_tauFlimT);
            _toothRootStrength_LifeFactor_YNL = _toothRootStrength.AddInput(Constants.WormStrengthParametersIso.LifeFactor_YNL);
            _toothRootStrength_ShearStressLimitAtToothRoot_tauFG = _toothRootStrength.AddInput(Constants.WormStrengthParametersIso.ShearStressLimitAtToothRoot_tauFG);
            // As on the wear tab, the selector follows the factor rows and becomes the last row.
            _toothRootStrength.AddRow(_shearEnduranceLimitType);
            _toothRootStrength.OnInputChanged += (sender, args) => DialogEvents.TriggerInputChanged(sender, args);
            this.AppendTab(_toothRootStrength.CoeffGrid, Resources.IDS_WormGearing_StrengthIso_CoeffToothRootStrength_Stress_Name);

            // The temperature tab is built last and appended as the sixth tab.
            _temperature_OilSumpTemperatureLimilt_ThetaSlim = _temperature.AddInput(Constants.WormStrengthParametersIso.OilSumpTemperatureLimilt_ThetaSlim);
            _temperature_CoolingCapacity_PK = _temperature.AddInput(Constants.WormStrengthParametersIso.CoolingCapacity_PK);
            _temperature.OnInputChanged += (sender, args) => DialogEvents.TriggerInputChanged(sender, args);
            this.AppendTab(_temperature.CoeffGrid, Resources.IDS_WormGearing_StrengthIso_CoeffTemperature_Name);
        }

        /// <summary>
        /// When the handler is saving, the factors are written into the strength input; otherwise
        /// the input, with the computed factors as defaults, is shown.
        /// </summary>
        internal void UpdateData(WormDialogHandler handler)
        {
            // All factors live under the ISO and DIN coefficient input. Both branches below and
            // every UpdateData call work on this one object, through its member for each tab.
            var coeff = handler.Input.StrengthInput.IsoAndDin.Coeff;
            bool save = handler.IsSaved;

            // The selectors are not moved by a shared UpdateData, so each direction is written
            // out: SelectedEnum is stored when saving, and Load shows the stored value otherwise.
            if (save)
            {
                coeff.WearLoadCapacityTab.PermissibleWearType = _permissibleWearType.SelectedEnum;
                coeff.ToothRootStrengthTab.ShearEnduranceLimitType = _shearEnduranceLimitType.SelectedEnum;
            }
            else
            {
                _permissibleWearType.Load(coeff.WearLoadCapacityTab.PermissibleWearType);
                _shearEnduranceLimitType.Load(coeff.ToothRootStrengthTab.ShearEnduranceLimitType);
            }

            // Every numeric factor is moved in the direction given by save. A factor added to the
            // window needs a matching line here, or this method neither shows nor stores its
            // value.
            _efficiency_MeanLubricantFilmThickness_hstar.UpdateData(coeff.EfficiencyTab.MeanLubricantFilmThickness_hstar, save);
            _efficiency_BaseFrictionCoefficient_mu0T.UpdateData(coeff.EfficiencyTab.BaseFrictionCoefficient_mu0T, save);
            _efficiency_SizeFactor_YS.UpdateData(coeff.EfficiencyTab.SizeFactor_YS, save);
            _efficiency_GeometryFactor_YG.UpdateData(coeff.EfficiencyTab.GeometryFactor_YG, save);
            _efficiency_MaterialFactor_YW.UpdateData(coeff.EfficiencyTab.MaterialFactor_YW, save);
            _efficiency_GeometryFactor_YR.UpdateData(coeff.EfficiencyTab.GeometryFactor_YR, save);
            _efficiency_IdleRunningPowerLoss_PV0.UpdateData(coeff.EfficiencyTab.IdleRunningPowerLoss_PV0, save);
            _efficiency_BearingPowerLoss_PVLR.UpdateData(coeff.EfficiencyTab.BearingPowerLoss_PVLR, save);
            _efficiency_SealingPowerLoss_PVD.UpdateData(coeff.EfficiencyTab.SealingPowerLoss_PVD, save);
            _efficiency_MeshingPowerLoss_PVz.UpdateData(coeff.EfficiencyTab.MeshingPowerLoss_PVz, save);
            // The wear factors follow in the same order as their rows on the wear tab.
            _wearLoadCapacity_ReferenceWearIntensity_JOT.UpdateData(coeff.WearLoadCapacityTab.ReferenceWearIntensity_JOT, save);
            _wearLoadCapacity_LubricantStructureFactor_WS.UpdateData(coeff.WearLoadCapacityTab.LubricantStructureFactor_WS, save);
            _wearLoadCapacity_LubricantStructureFactor_WML.UpdateData(coeff.WearLoadCapacityTab.LubricantStructureFactor_WML, save);
            _wearLoadCapacity_StartFactor_WNS.UpdateData(coeff.WearLoadCapacityTab.StartFactor_WNS, save);
            _wearLoadCapacity_PressureFactor_WH.UpdateData(coeff.WearLoadCapacityTab.PressureFactor_WH, save);
            _wearLoadCapacity_MeanSlidingPath_sstar.UpdateData(coeff.WearLoadCapacityTab.MeanSlidingPath_sstar, save);
            _wearLoadCapacity_MeanLubricantFilmThicknessMin_hminm.UpdateData(coeff.WearLoadCapacityTab.MeanLubricantFilmThicknessMin_hminm, save);
            _wearLoadCapacity_MaterialLossLimit_deltamlim.UpdateData(coeff.WearLoadCapacityTab.MaterialLossLimit_deltamlim, save);
            _wearLoadCapacity_WheelNormalFlankLoss_deltaWlimn.UpdateData(coeff.WearLoadCapacityTab.WheelNormalFlankLoss_deltaWlimn, save);
            _wearLoadCapacity_ToothRootThicknessLoss_deltas.UpdateData(coeff.WearLoadCapacityTab.ToothRootThicknessLoss_deltas, save);
            // The pitting factors, read from and written to the pitting member of coeff.
            _pittingResistance_WheelElasticityModulus_E2.UpdateData(coeff.PittingResistanceTab.WheelElasticityModulus_E2, save);
            _pittingResistance_WheelPoissonRatio_nu2.UpdateData(coeff.PittingResistanceTab.WheelPoissonRatio_nu2, save);
            _pittingResistance_ElasticityEquivalentModulus_Ered.UpdateData(coeff.PittingResistanceTab.ElasticityEquivalentModulus_Ered, save);
            _pittingResistance_MeanHertzianStress_pstarm.UpdateData(coeff.PittingResistanceTab.MeanHertzianStress_pstarm, save);
            _pittingResistance_PittingStrength_SigmaHlimT.UpdateData(coeff.PittingResistanceTab.PittingStrength_SigmaHlimT, save);
            _pittingResistance_LifeFactor_Zh.UpdateData(coeff.PittingResistanceTab.LifeFactor_Zh, save);
            _pittingResistance_VelocityFactor_Zv.UpdateData(coeff.PittingResistanceTab.VelocityFactor_Zv, save);
            _pittingResistance_SizeFactor_Zs.UpdateData(coeff.PittingResistanceTab.SizeFactor_Zs, save);
            _pittingResistance_GearRatioFactor_Zu.UpdateData(coeff.PittingResistanceTab.GearRatioFactor_Zu, save);
            _pittingResistance_LubricantFactor_Zoil.UpdateData(coeff.PittingResistanceTab.LubricantFactor_Zoil, save);
            _pittingResistance_MeanContactStressLimit_SigmaHG.UpdateData(coeff.PittingResistanceTab.MeanContactStressLimit_SigmaHG, save);
            // Deflection has a single factor, stored on its own member of coeff.
            _deflection_DeflectionLimitingValue_deltalim.UpdateData(coeff.DeflectionTab.DeflectionLimitingValue_deltalim, save);
            // The tooth-root factors; their selector was handled in the branch above, not here.
            _toothRootStrength_ContactFactor_Yepsilon.UpdateData(coeff.ToothRootStrengthTab.ContactFactor_Yepsilon, save);
            _toothRootStrength_FormFactor_YF.UpdateData(coeff.ToothRootStrengthTab.FormFactor_YF, save);
            _toothRootStrength_MeanToothRootThickness_sft2.UpdateData(coeff.ToothRootStrengthTab.MeanToothRootThickness_sft2, save);
            _toothRootStrength_LeadFactor_Ygamma.UpdateData(coeff.ToothRootStrengthTab.LeadFactor_Ygamma, save);
            _toothRootStrength_RimThicknessFactor_YK.UpdateData(coeff.ToothRootStrengthTab.RimThicknessFactor_YK, save);
            _toothRootStrength_ShearEnduranceLimit_tauFlimT.UpdateData(coeff.ToothRootStrengthTab.ShearEnduranceLimit_tauFlimT, save);
            _toothRootStrength_LifeFactor_YNL.UpdateData(coeff.ToothRootStrengthTab.LifeFactor_YNL, save);
            _toothRootStrength_ShearStressLimitAtToothRoot_tauFG.UpdateData(coeff.ToothRootStrengthTab.ShearStressLimitAtToothRoot_tauFG, save);
            // The temperature factors close the list, in the same order as their rows on the tab.
            _temperature_OilSumpTemperatureLimilt_ThetaSlim.UpdateData(coeff.TemperatureTab.OilSumpTemperatureLimilt_ThetaSlim, save);
            _temperature_CoolingCapacity_PK.UpdateData(coeff.TemperatureTab.CoolingCapacity_PK, save);
        }
    }
}
