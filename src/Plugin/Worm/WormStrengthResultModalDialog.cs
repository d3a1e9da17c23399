/*
 * Shows the computed ISO strength values of a worm pair as read-only rows, grouped into tabs. The
 * constructor builds each tab the same way: it adds rows to one WormStrengthGrid, keeps the
 * returned controls in fields, then appends that grid's CoeffGrid as a tab. UpdateData later reads
 * the handler's computed strength result and passes each value to the grid that created the
 * matching control. The constructor and UpdateData share the control fields. Adding a row
 * therefore takes a field, an Add call in the constructor and a Show call in UpdateData, all using
 * the same grid.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Worm
{
    /// <summary>
    /// Window with the results of the ISO/TS 14521 strength calculation of the worm pair: load,
    /// efficiency, wear, pitting, deflection, tooth root and temperature, one tab each. The
    /// values are results only, so saving writes nothing back.
    /// </summary>
    internal class WormStrengthResultModalDialog : ModalDialog
    {
        /// <summary>
        /// The load grid is the only one built with true, and the only one that holds
        /// NumericControlPair rows (torque, power, speed and the three forces). The other grids
        /// hold single NumericInputControl values only.
        /// </summary>
        private readonly WormStrengthGrid _load = new WormStrengthGrid(true);
        private readonly NumericControlPair _torque;
        private readonly NumericControlPair _power;
        private readonly NumericControlPair _rotationalSpeed;
        private readonly NumericControlPair _tangentialForce;
        private readonly NumericControlPair _axialForce;
        private readonly NumericControlPair _radialForce;
        /// <summary>
        /// Sliding velocity is a single-value row inside the load grid, added after the six pair
        /// rows.
        /// </summary>
        private readonly NumericInputControl _slidingVelocity;

        /// <summary>
        /// The efficiency, wear, pitting, deflection, tooth root and temperature grids each start
        /// empty and get their rows in the constructor.
        /// </summary>
        private readonly WormStrengthGrid _efficiency = new WormStrengthGrid(false);
        private readonly NumericInputControl _totalEfficiency;
        private readonly NumericInputControl _totalPowerLoss;
        private readonly NumericInputControl _meanToothFrictionCoefficient;

        private readonly WormStrengthGrid _wear = new WormStrengthGrid(false);
        private readonly NumericInputControl _wheelNormalFlankLoss;
        private readonly NumericInputControl _wearPath;
        private readonly NumericInputControl _wearSafetyFactor;

        private readonly WormStrengthGrid _pitting = new WormStrengthGrid(false);
        private readonly NumericInputControl _meanContactStress;
        private readonly NumericInputControl _pittingSafetyFactor;

        private readonly WormStrengthGrid _deflection = new WormStrengthGrid(false);
        private readonly NumericInputControl _wormDeflection;
        private readonly NumericInputControl _deflectionSafetyFactor;

        private readonly WormStrengthGrid _toothRoot = new WormStrengthGrid(false);
        private readonly NumericInputControl _shearStressAtToothRoot;
        private readonly NumericInputControl _toothBreakageSafetyFactor;

        private readonly WormStrengthGrid _temperature = new WormStrengthGrid(false);
        private readonly NumericInputControl _wheelBulkTemperature;
        private readonly NumericInputControl _oilSumpTemperature;
        private readonly NumericInputControl _temperatureSafetyFactor;

        internal WormStrengthResultModalDialog() : base(Resources.IDS_WormGearing_Report_StrengthResult_Title)
        {
            // Rows go into a grid in the order of these Add calls, so this order sets the order of
            // rows within the load tab.
            _torque = _load.AddPairValue(Constants.WormStrengthParametersIso.Torque_T);
            _power = _load.AddPairValue(Constants.WormStrengthParametersIso.Power_P);
            _rotationalSpeed = _load.AddPairValue(Constants.WormStrengthParametersIso.WormRotationalSpeed_n);
            _tangentialForce = _load.AddPairValue(Constants.WormStrengthParametersIso.TangentialForce_Ftm);
            _axialForce = _load.AddPairValue(Constants.WormStrengthParametersIso.TangentialForce_Fxm);
            _radialForce = _load.AddPairValue(Constants.WormStrengthParametersIso.TangentialForce_Frm);
            _slidingVelocity = _load.AddValue(Constants.WormStrengthParametersIso.SlidingVelocity_vg);
            // Each tab is appended only after its grid has all its rows. The AppendTab calls run
            // in this order: load, efficiency, wear, pitting, deflection, tooth root, temperature.
            this.AppendTab(_load.CoeffGrid, Resources.IDS_WormGearing_StrengthIso_ResultLoadTab_Name);

            // Efficiency tab: total efficiency, total power loss and mean tooth friction
            // coefficient, in that row order.
            _totalEfficiency = _efficiency.AddValue(Constants.WormStrengthParametersIso.TotalEfficiency_etages);
            _totalPowerLoss = _efficiency.AddValue(Constants.WormStrengthParametersIso.TotalPowerLoss_PV);
            _meanToothFrictionCoefficient = _efficiency.AddValue(Constants.WormStrengthParametersIso.MeanToothFrictionCoefficient_muzm);
            this.AppendTab(_efficiency.CoeffGrid, Resources.IDS_WormGearing_StrengthIso_ResultEfficiencyTab_Name);

            // Wear tab rows: flank loss, wear path, then safety factor. The wear, pitting,
            // deflection, tooth-root and temperature tabs each end with their safety factor row.
            _wheelNormalFlankLoss = _wear.AddValue(Constants.WormStrengthParametersIso.WheelNormalFlankLoss_deltaWn);
            _wearPath = _wear.AddValue(Constants.WormStrengthParametersIso.WearPath_sWm);
            _wearSafetyFactor = _wear.AddValue(Constants.WormStrengthParametersIso.WearSafetyFactor_SW);
            this.AppendTab(_wear.CoeffGrid, Resources.IDS_WormGearing_StrengthIso_ResultWearLoadCapacity_Name);

            _meanContactStress = _pitting.AddValue(Constants.WormStrengthParametersIso.MeanContactStress_SigmaHm);
            _pittingSafetyFactor = _pitting.AddValue(Constants.WormStrengthParametersIso.PittingSafetyFactor_SH);
            this.AppendTab(_pitting.CoeffGrid, Resources.IDS_WormGearing_StrengthIso_ResultPittingResistance_Name);

            _wormDeflection = _deflection.AddValue(Constants.WormStrengthParametersIso.WormDeflection_deltam);
            _deflectionSafetyFactor = _deflection.AddValue(Constants.WormStrengthParametersIso.DeflectionSafetyFactor_Sdelta);
            this.AppendTab(_deflection.CoeffGrid, Resources.IDS_WormGearing_StrengthIso_ResultDeflection_Name);

            _shearStressAtToothRoot = _toothRoot.AddValue(Constants.WormStrengthParametersIso.ShearStressAtToothRoot_tauF);
            _toothBreakageSafetyFactor = _toothRoot.AddValue(Constants.WormStrengthParametersIso.ToothBreakageSafetyFactor_SF);
            this.AppendTab(_toothRoot.CoeffGrid, Resources.IDS_WormGearing_StrengthIso_ResultToothRootStrength_Name);

            // The temperature tab is the only one with three single-value rows that ends in a
            // safety factor after two temperatures.
            _wheelBulkTemperature = _temperature.AddValue(Constants.WormStrengthParametersIso.WheelBulkTemperature_ThetaM);
            _oilSumpTemperature = _temperature.AddValue(Constants.WormStrengthParametersIso.OilSumpTemperature_ThetaS);
            _temperatureSafetyFactor = _temperature.AddValue(Constants.WormStrengthParametersIso.TemperatureSafetyFactor_ST);
            this.AppendTab(_temperature.CoeffGrid, Resources.IDS_WormGearing_StrengthIso_ResultTemperature_Name);
        }

        /// <summary>
        /// Shows the results of the last strength calculation; with no results the tabs keep what
        /// they show.
        /// </summary>
        internal void UpdateData(WormDialogHandler handler)
        {
            // When the handler reports it is saved, the method returns before touching any row, so
            // every tab keeps the values it showed before.
            if (handler.IsSaved)
                return;

            // The null-conditional chain yields null when ComputedWormData or StrengthIsoDin is
            // missing. That case ends the method the same way a missing Result does, leaving all
            // tabs unchanged.
            var result = handler.ComputedWormData?.StrengthIsoDin?.OutputWindows.Result;
            if (result == null)
                return;

            // Each value goes through the grid that created its control in the constructor. For
            // example, _torque was added to _load, so it is shown through _load.
            _load.Show(_torque, result.LoadTab.Torque_T);
            _load.Show(_power, result.LoadTab.Power_P);
            _load.Show(_rotationalSpeed, result.LoadTab.WormRotationalSpeed_n);
            _load.Show(_tangentialForce, result.LoadTab.TangentialForce_Ftm);
            _load.Show(_axialForce, result.LoadTab.TangentialForce_Fxm);
            _load.Show(_radialForce, result.LoadTab.TangentialForce_Frm);
            _load.Show(_slidingVelocity, result.LoadTab.SlidingVelocity_vg);

            // From here on each tab is filled from its own sub-object of the result, in the same
            // order the rows were added.
            _efficiency.Show(_totalEfficiency, result.EfficiencyTab.TotalEfficiency_etages);
            _efficiency.Show(_totalPowerLoss, result.EfficiencyTab.TotalPowerLoss_PV);
            _efficiency.Show(_meanToothFrictionCoefficient, result.EfficiencyTab.MeanToothFrictionCoefficient_muzm);

            _wear.Show(_wheelNormalFlankLoss, result.WearLoadCapacityTab.WheelNormalFlankLoss_deltaWn);
            _wear.Show(_wearPath, result.WearLoadCapacityTab.WearPath_sWm);
            // Some values, such as the safety factors, are read through .Value, while others are
            // passed directly.
            _wear.Show(_wearSafetyFactor, result.WearLoadCapacityTab.WearSafetyFactor_SW.Value);

            _pitting.Show(_meanContactStress, result.PittingResistanceTab.MeanContactStress_SigmaHm);
            _pitting.Show(_pittingSafetyFactor, result.PittingResistanceTab.PittingSafetyFactor_SH.Value);

            _deflection.Show(_wormDeflection, result.DeflectionTab.WormDeflection_deltam);
            _deflection.Show(_deflectionSafetyFactor, result.DeflectionTab.DeflectionSafetyFactor_Sdelta.Value);

            _toothRoot.Show(_shearStressAtToothRoot, result.ToothRootStrengthTab.ShearStressAtToothRoot_tauF);
            _toothRoot.Show(_toothBreakageSafetyFactor, result.ToothRootStrengthTab.ToothBreakageSafetyFactor_SF.Value);

            _temperature.Show(_wheelBulkTemperature, result.TemperatureTab.WheelBulkTemperature_ThetaM);
            _temperature.Show(_oilSumpTemperature, result.TemperatureTab.OilSumpTemperature_ThetaS.Value);
            _temperature.Show(_temperatureSafetyFactor, result.TemperatureTab.TemperatureSafetyFactor_ST.Value);
        }
    }
}
