/*
 * Builds the grid for the GOST backlash norms, plus a selector that decides which of three value
 * pairs the user may edit. LoadInput reads the stored backlash input and the computed GOST
 * backlash results. It fills every row and then locks the pairs that the stored choice does not
 * cover. SaveInput writes every row and the current selection back into the same BacklashNorms
 * input object.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
    //Расчет геометрии по станд.: Точность - Norms of Backlash
    internal class AccuracyGostBacklashChosenSelect : EnumSelectControl<BevelAccuracyGostBacklashChosenParams>
    {
        /// <summary>
        /// EnumNamesExtensions.GetDescription supplies each item's text, so the labels come from
        /// the enum itself rather than from a local switch.
        /// </summary>
        public AccuracyGostBacklashChosenSelect()
            : base(EnumNamesExtensions.GetDescription)
        {
            HintText = Properties.Resources.IDS_BevelAccuracyGostBacklash_ChosenParams;
        }
    }
    
    internal class StandardAccuracyBacklashControls : BaseCoefficientControls
    {
        public NumericInputControl JnminParam { get; }
        public NumericInputControl Esumm { get; }
        public AccuracyGostBacklashChosenSelect ChosenParametersSelect { get; }
        public NumericControlPair Escs { get; }
        public NumericControlPair TH { get; }
        public NumericControlPair EscseOuter { get; }
        public NumericControlPair THsceOuter { get; }
        public NumericControlPair EssxMeasured { get; }
        public NumericControlPair THsxMeasured { get; }

        public StandardAccuracyBacklashControls()
        {
            // This is a single value spanning both columns, not a pinion/gear pair.
            JnminParam = AddSingleParameter(Constants.BevelAccuracyBacklashNormsGost.jnminParam, false, true, "", ColumnPosition.BothColumns);

            // AddPlusMinus wraps the control created by AddSingleParameter, and its result is
            // stored, so Esumm refers to what AddPlusMinus returns.
            Esumm = AddPlusMinus(AddSingleParameter(Constants.BevelAccuracyBacklashNormsGost.Esumm, false, true, "", ColumnPosition.BothColumns));

            ChosenParametersSelect = new AccuracyGostBacklashChosenSelect();
            // The selector is added after Esumm and before the three pairs it governs.
            AddBaseControl(ChosenParametersSelect);

            Escs = AddPair(Constants.BevelAccuracyBacklashNormsGost.Escs, false);
            TH = AddPair(Constants.BevelAccuracyBacklashNormsGost.TH, false);

            EscseOuter = AddPair(Constants.BevelAccuracyBacklashNormsGost.EscseOuter, false);
            THsceOuter = AddPair(Constants.BevelAccuracyBacklashNormsGost.THsceOuter, false);

            EssxMeasured = AddPair(Constants.BevelAccuracyBacklashNormsGost.EssxMeasured, false);
            THsxMeasured = AddPair(Constants.BevelAccuracyBacklashNormsGost.THsxMeasured, false);
        }

        /// <summary>
        /// Each Set call receives the stored input value and the matching computed value. Computed
        /// names sometimes differ from input names (Escs_Outer style suffixes), so new rows must be
        /// matched by hand.
        /// </summary>
        internal void LoadInput(BevelGearPair bevelGear, ComputedBevelData computedBevelData)
        {
            var inputValues = bevelGear.Parameters.AccuracyInput.AccuracyGostInput.BacklashNorms;
            var calculationValues = computedBevelData.AccuracyAnalysisGost.Backlash;

            Set(JnminParam, inputValues.JnminParam, calculationValues.jnminParam);
            Set(Esumm, inputValues.Esumm, calculationValues.Esumm);

            // The selector is loaded from the stored choice, and the locks below read that same
            // stored value, not the selector.
            ChosenParametersSelect.Load(inputValues.ChosenParams);

            Set(Escs, inputValues.Escs, calculationValues.Escs);
            Set(TH, inputValues.TH, calculationValues.TH);

            // Exactly one of the three pairs stays editable. For example, with EsceAndTsce stored,
            // Escs/TH and EssxMeasured/THsxMeasured are locked while EscseOuter/THsceOuter stay
            // open. Locks are set only in LoadInput, so a selection changed after loading is not
            // reflected until the next load.
            Escs.SetReadonlyLock(inputValues.ChosenParams != BevelAccuracyGostBacklashChosenParams.EscsAndTsc);
            TH.SetReadonlyLock(inputValues.ChosenParams != BevelAccuracyGostBacklashChosenParams.EscsAndTsc);

            Set(EscseOuter, inputValues.EscseOuter, calculationValues.Escse_Outer);
            Set(THsceOuter, inputValues.THsceOuter, calculationValues.THsce_Outer);

            EscseOuter.SetReadonlyLock(inputValues.ChosenParams != BevelAccuracyGostBacklashChosenParams.EsceAndTsce);
            THsceOuter.SetReadonlyLock(inputValues.ChosenParams != BevelAccuracyGostBacklashChosenParams.EsceAndTsce);

            Set(EssxMeasured, inputValues.EssxMeasured, calculationValues.Essx_Measured);
            Set(THsxMeasured, inputValues.THsxMeasured, calculationValues.THsx_Measured);

            EssxMeasured.SetReadonlyLock(inputValues.ChosenParams != BevelAccuracyGostBacklashChosenParams.EssxAndTsx);
            THsxMeasured.SetReadonlyLock(inputValues.ChosenParams != BevelAccuracyGostBacklashChosenParams.EssxAndTsx);
        }

        /// <summary>
        /// All six pairs are written back whether or not they are locked. The choice comes from the
        /// selector's current SelectedEnum, so it can differ from the one the locks were based on.
        /// </summary>
        internal void SaveInput(BevelGearPair bevelGear)
        {
            var inputValues = bevelGear.Parameters.AccuracyInput.AccuracyGostInput.BacklashNorms;

            UpdateParameter(JnminParam, inputValues.JnminParam);
            UpdateParameter(Esumm, inputValues.Esumm);

            inputValues.ChosenParams = ChosenParametersSelect.SelectedEnum;

            UpdateParameter(Escs, inputValues.Escs);
            UpdateParameter(TH, inputValues.TH);

            UpdateParameter(EscseOuter, inputValues.EscseOuter);
            UpdateParameter(THsceOuter, inputValues.THsceOuter);

            UpdateParameter(EssxMeasured, inputValues.EssxMeasured);
            UpdateParameter(THsxMeasured, inputValues.THsxMeasured);
        }
    }
}
