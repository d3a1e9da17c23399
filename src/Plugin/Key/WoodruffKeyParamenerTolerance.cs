/*
 * Holds the tolerance settings of a Woodruff key joint and refreshes them from key model data.
 * KeyJointWoodruffKeyTolerancesInput carries the fit type choices, six edge-facet values for
 * crucial assembly in millimetres, the calculation mode and one WoodruffKeyParameterTolerance, to
 * which it forwards recalculation. RecalculateStandardItems on the parameters rebuilds the offered
 * fit lists and resets tolerances when the key type, standard or creation type changed. When the
 * fit type changed, it then puts the first offered fit on both keyway widths. For standards other
 * than GOST24071, building the lists also writes the fit type into the shared general model data
 * as a side effect.
 */
using System.Linq;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Key
{
    public class KeyJointWoodruffKeyTolerancesInput
    {
        public TypeOfFit TypeOfFit { get; set; }

        /// <summary>
        /// Each facet value and each of its tolerance limits starts at 0 mm.
        /// </summary>
        public DoubleUnitParameter ShaftKeywayEdgeFacetValueForCrucialAssembly { get; set; } =
            new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter ShaftKeywayEdgeFacetLowerToleranceValueForCrucialAssembly { get; set; } =
            new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter ShaftKeywayEdgeFacetUpperToleranceValueForCrucialAssembly { get; set; } =
            new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter HubKeywayEdgeFacetValueForCrucialAssembly { get; set; } = new DoubleUnitParameter(
            0,
            StandardUnits.Length.Millimeter);
        public DoubleUnitParameter HubKeywayEdgeFacetLowerToleranceValueForCrucialAssembly { get; set; } = new DoubleUnitParameter(
            0,
            StandardUnits.Length.Millimeter);
        public DoubleUnitParameter HubKeywayEdgeFacetUpperToleranceValueForCrucialAssembly { get; set; } = new DoubleUnitParameter(
            0,
            StandardUnits.Length.Millimeter);

        public WoodruffKeyParameterTolerance Parameters { get; set; } = new WoodruffKeyParameterTolerance();

        public TypeOfFitForWoodruffISO3912DIN6888 TypeOfFitForWoodruffISO3912DIN6888 { get; set; }

        public GeometryCalculationWithTolerances GeometryCalculationWithTolerances { get; set; }

        public bool IsSetupFromDetailsUsed { get; set; }

        internal void Assign(KeyJointWoodruffKeyTolerancesInput other)
        {
            // The facet values are not copied by Assign.
            TypeOfFit = other.TypeOfFit;
            TypeOfFitForWoodruffISO3912DIN6888 = other.TypeOfFitForWoodruffISO3912DIN6888;
            // Parameters is filled in place rather than replaced, so the object it points to stays
            // the same.
            Parameters.Assign(other.Parameters);
            GeometryCalculationWithTolerances = other.GeometryCalculationWithTolerances;
            IsSetupFromDetailsUsed = other.IsSetupFromDetailsUsed;
        }

        /// <summary>
        /// Forwards the whole recalculation data, since the Woodruff parameters need its change
        /// flags both for the reset and for the fit selection.
        /// </summary>
        internal void RecalculateStandardItems(KeyJointIntermediateRecalculationData data)
        {
            Parameters.RecalculateStandardItems(data);
        }

        internal void UpdateStandardItems(KeyTypeModelData modelData)
        {
            Parameters.UpdateStandardItems(modelData);
        }
    }

    public class WoodruffKeyParameterTolerance
    {
        public ParameterTolerances KeyWidth { get; set; } = new ParameterTolerances();

        public ParameterTolerances KeyHeight { get; set; } = new ParameterTolerances();

        public ParameterTolerances KeyDiameter { get; set; } = new ParameterTolerances();

        public ParameterTolerances ShaftKeywayWidth { get; set; } = new ParameterTolerances();

        public ParameterTolerances ShaftKeywayHeight { get; set; } = new ParameterTolerances();

        public ParameterTolerances ShaftKeywayDiameter { get; set; } = new ParameterTolerances();

        public ParameterTolerances HubKeywayWidth { get; set; } = new ParameterTolerances();

        public ParameterTolerances HubKeywayHeight { get; set; } = new ParameterTolerances();

        public ParameterTolerances HubKeywayLength { get; set; } = new ParameterTolerances();

        public ParameterTolerances ShaftKeywayFacet { get; set; } = new ParameterTolerances();

        public ParameterTolerances HubKeywayFacet { get; set; } = new ParameterTolerances();

        /// <summary>
        /// Only the two keyway heights are flagged for user upper and lower values. There is no
        /// slope here, so no unit is changed.
        /// </summary>
        public WoodruffKeyParameterTolerance()
        {
            ShaftKeywayHeight.IsUserUpperLowerValues = true;
            HubKeywayHeight.IsUserUpperLowerValues = true;
        }

        /// <summary>
        /// Copies all eleven parameters into this instance's existing objects through
        /// ParameterTolerances.Assign.
        /// </summary>
        internal void Assign(WoodruffKeyParameterTolerance other)
        {
            KeyWidth.Assign(other.KeyWidth);
            KeyHeight.Assign(other.KeyHeight);
            KeyDiameter.Assign(other.KeyDiameter);
            ShaftKeywayWidth.Assign(other.ShaftKeywayWidth);
            ShaftKeywayHeight.Assign(other.ShaftKeywayHeight);
            ShaftKeywayDiameter.Assign(other.ShaftKeywayDiameter);
            HubKeywayWidth.Assign(other.HubKeywayWidth);
            HubKeywayHeight.Assign(other.HubKeywayHeight);
            HubKeywayLength.Assign(other.HubKeywayLength);
            ShaftKeywayFacet.Assign(other.ShaftKeywayFacet);
            HubKeywayFacet.Assign(other.HubKeywayFacet);
        }

        /// <summary>
        /// The lists must be rebuilt before SetSelectedTolerance, which takes the first entry of
        /// the keyway width lists. In the other order it would pick from the previous key's lists.
        /// With null model data the lists are not rebuilt, and the old ones are used.
        /// </summary>
        internal void RecalculateStandardItems(KeyJointIntermediateRecalculationData data)
        {
            UpdateStandardItems(data.KeyTypeModelData);
            UpdateTolerances(data);
            SetSelectedTolerance(data);
        }

        internal void UpdateStandardItems(KeyTypeModelData modelData)
        {
            // Without model data, the lists and the fit type in the general model data stay as
            // they were.
            if (modelData == null)
                return;

            SetAvailableToleranceFields(modelData);
        }

        private void SetAvailableToleranceFields(KeyTypeModelData data)
        {
            System.Collections.Generic.List<string> FindFor(ToleranceApplicationEntity entity)
            {
                // A Custom key gets an empty list, which later leaves the keyway width fit names
                // empty when the fit type changes.
                if (data.GeneralModelData.KeyCreationType == KeyCreationType.Custom)
                    return new System.Collections.Generic.List<string>();

                // Reads TypeOfFit from the general model data. FindFor is called only after the
                // block below, so it sees the fit type that block may have just rewritten.
                var list = CommonCommands.AvailableToleranceFitForWoodruffKey(
                    entity,
                    data.GeneralModelData.StandardForWoodruffKey,
                    data.GeneralModelData.TypeOfFit);

                // Sorts by the text before the first digit, compared ordinally, then by the number
                // that follows. Example: N9 and P9 differ in prefix, so N9 comes first. JS9 and
                // JS10 tie on JS, and 9 is less than 10, so JS9 comes first.
                list.Sort((first, second) =>
                {
                    var firstTolerance = new string(first.TakeWhile(x => !char.IsDigit(x)).ToArray());
                    var secondTolerance = new string(second.TakeWhile(x => !char.IsDigit(x)).ToArray());
                    var compareResult = string.Compare(firstTolerance, secondTolerance, System.StringComparison.Ordinal);

                    if (compareResult == 0)
                    {
                        // A tail that does not parse as an int, or a name with no digits, counts
                        // as quality 0.
                        int firstQualityTolerance = 0;
                        if (int.TryParse(new string(first.SkipWhile(x => !char.IsDigit(x)).ToArray()), out var firstParseValue))
                            firstQualityTolerance = firstParseValue;

                        int secondQualityTolerance = 0;
                        if (int.TryParse(new string(second.SkipWhile(x => !char.IsDigit(x)).ToArray()), out var secondParseValue))
                            secondQualityTolerance = secondParseValue;

                        return firstQualityTolerance.CompareTo(secondQualityTolerance);
                    }

                    return compareResult;
                });

                return list;
            }

            System.Collections.Generic.List<string> SetEmpty(ToleranceApplicationEntity entity)
            {
                return new System.Collections.Generic.List<string>();
            }

            {
                // For standards other than GOST24071, the TypeOfFitForWoodRuffISO3912DIN6888
                // choice decides the general TypeOfFit: Normal maps to Normal and Close to Close,
                // and any other value leaves it unchanged. Example: a non-GOST standard with Close
                // chosen sets TypeOfFit to Close, so every FindFor call below asks for the Close
                // fits. With GOST24071 the TypeOfFit already stored is used.
                if (data.GeneralModelData.StandardForWoodruffKey != StandardForWoodruffKey.GOST24071)
                {
                    switch (data.GeneralModelData.TypeOfFitForWoodRuffISO3912DIN6888)
                    {
                        case TypeOfFitForWoodruffISO3912DIN6888.Normal:
                            data.GeneralModelData.TypeOfFit = TypeOfFit.Normal;
                            break;
                        case TypeOfFitForWoodruffISO3912DIN6888.Close:
                            data.GeneralModelData.TypeOfFit = TypeOfFit.Close;
                            break;
                    }
                }
            }

            KeyWidth.AvailableTolerances = FindFor(ToleranceApplicationEntity.KeyWidth);
            KeyHeight.AvailableTolerances = FindFor(ToleranceApplicationEntity.KeyHeight);
            KeyDiameter.AvailableTolerances = FindFor(ToleranceApplicationEntity.KeyDiameter);
            ShaftKeywayWidth.AvailableTolerances = FindFor(ToleranceApplicationEntity.ShaftKeywayWidth);
            // Keyway heights get empty lists, so no fit is offered for them.
            ShaftKeywayHeight.AvailableTolerances = SetEmpty(ToleranceApplicationEntity.ShaftKeywayHeight);
            ShaftKeywayDiameter.AvailableTolerances = FindFor(ToleranceApplicationEntity.ShaftKeywayLength);
            HubKeywayWidth.AvailableTolerances = FindFor(ToleranceApplicationEntity.HubKeywayWidth);
            HubKeywayHeight.AvailableTolerances = SetEmpty(ToleranceApplicationEntity.HubKeywayHeight);
        }

        private void SetSelectedTolerance(KeyJointIntermediateRecalculationData data)
        {
            // A change of fit type puts the first offered fit on both keyway widths. An empty
            // list, for example with a Custom key, leaves no fit name.
            if (data.Options.TypeOfFitChanged)
            {
                ShaftKeywayWidth.Name = ShaftKeywayWidth.AvailableTolerances.ElementAtOrDefault(0) ?? "";
                HubKeywayWidth.Name = HubKeywayWidth.AvailableTolerances.ElementAtOrDefault(0) ?? "";
            }
        }

        private void SetStandardTolerances(KeyTypeModelData keyTypeModelData)
        {
            if (!ShaftKeywayHeight.IsUserUpperLowerValues)
            {
                ShaftKeywayHeight.LowerValue.Set(keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeightLowerTolerance);
                ShaftKeywayHeight.UpperValue.Set(keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeightUpperTolerance);
            }

            if (!HubKeywayHeight.IsUserUpperLowerValues)
            {
                HubKeywayHeight.LowerValue.Set(keyTypeModelData.HubKeywayModelData.HubKeywayHeightLowerTolerance);
                HubKeywayHeight.UpperValue.Set(keyTypeModelData.HubKeywayModelData.HubKeywayHeightUpperTolerance);
            }
        }

        private void UpdateTolerances(KeyJointIntermediateRecalculationData data)
        {
            // True only when the key type, standard or creation type changed. A fit type change
            // alone does not set it and is handled by SetSelectedTolerance instead.
            var isNeedUpdateDefaultToleranceFits = data.Options.KeyTypeChanged || data.Options.StandartChanged || data.Options.KeyCreationTypeChanged;
            // Each listed size passes true as the second argument; the keyway heights are left out
            // of the reset.
            KeyWidth.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
            KeyHeight.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
            KeyDiameter.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
            ShaftKeywayWidth.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
            ShaftKeywayDiameter.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
            HubKeywayWidth.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
            HubKeywayLength.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
            ShaftKeywayFacet.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
            HubKeywayFacet.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
        }
    }
}
