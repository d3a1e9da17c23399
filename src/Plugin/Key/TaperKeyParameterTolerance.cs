/*
 * Holds the tolerance settings of a taper key joint and refreshes them from key model data.
 * KeyJointTaperKeyTolerancesInput wraps one TaperKeyParameterTolerance together with the
 * calculation mode and a setup flag, and forwards recalculation and updates to it.
 * TaperKeyParameterTolerance keeps one ParameterTolerances object per key, keyway and diameter
 * size. Its RecalculateStandardItems rebuilds the offered fit lists and diameter nominals from
 * model data, then calls ResetIfEmpty with a flag set only when the key type, standard or creation
 * type changed. The offered fits depend on the standard, key width and height, keyway tool type
 * and IsKeywayPartial, so these must be current before an update.
 */
using System;
using System.Linq;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Key
{
    public class KeyJointTaperKeyTolerancesInput
    {
        public TaperKeyParameterTolerance Parameters { get; set; } = new TaperKeyParameterTolerance();

        public GeometryCalculationWithTolerances GeometryCalculationWithTolerances { get; set; }
        public bool IsSetupFromDetailsUsed { get; set; }

        /// <summary>
        /// Parameters is filled in place through its own Assign, while the calculation mode and the
        /// setup flag are taken over directly.
        /// </summary>
        internal void Assign(KeyJointTaperKeyTolerancesInput other)
        {
            Parameters.Assign(other.Parameters);
            GeometryCalculationWithTolerances = other.GeometryCalculationWithTolerances;
            IsSetupFromDetailsUsed = other.IsSetupFromDetailsUsed;
        }

        /// <summary>
        /// Passes the whole recalculation data on, so the parameter object reads both the model
        /// data and the change flags itself.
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

    public class TaperKeyParameterTolerance
    {
        /// <summary>
        /// Read when fits are looked up, so a change shows in the offered lists only after the next
        /// UpdateStandardItems or RecalculateStandardItems.
        /// </summary>
        public bool IsKeywayPartial { get; set; }

        public ParameterTolerances KeyWidth { get; set; } = new ParameterTolerances();

        public ParameterTolerances KeyHeight { get; set; } = new ParameterTolerances();

        public ParameterTolerances KeyLength { get; set; } = new ParameterTolerances();

        public ParameterTolerances KeySlope { get; set; } = new ParameterTolerances();

        public ParameterTolerances KeyBottomRadius { get; set; } = new ParameterTolerances();

        public ParameterTolerances ShaftKeywayWidth { get; set; } = new ParameterTolerances();

        public ParameterTolerances ShaftKeywayHeight { get; set; } = new ParameterTolerances();

        public ParameterTolerances ShaftKeywayLength { get; set; } = new ParameterTolerances();

        public ParameterTolerances HubKeywayWidth { get; set; } = new ParameterTolerances();

        public ParameterTolerances HubKeywayHeight { get; set; } = new ParameterTolerances();

        public ParameterTolerances HubKeywayLength { get; set; } = new ParameterTolerances();

        public ParameterTolerances HubKeywaySlope { get; set; } = new ParameterTolerances();

        public ParameterTolerances ShaftDiameter { get; set; } = new ParameterTolerances();

        public ParameterTolerances HubDiameter { get; set; } = new ParameterTolerances();

        public ParameterTolerances ShaftKeywayFacet { get; set; } = new ParameterTolerances();

        public ParameterTolerances HubKeywayFacet { get; set; } = new ParameterTolerances();

        /// <summary>
        /// Both keyway heights are flagged as holding user upper and lower values. Each of the
        /// slope's six value fields is put in degrees, so slope nominal, mean and limits are read
        /// as angles.
        /// </summary>
        public TaperKeyParameterTolerance()
        {
            ShaftKeywayHeight.IsUserUpperLowerValues = true;
            HubKeywayHeight.IsUserUpperLowerValues = true;
            KeySlope.NominalValue.Unit = TFlex.Model.Units.StandardUnits.Angle.Degree;
            KeySlope.LowerValue.Unit = TFlex.Model.Units.StandardUnits.Angle.Degree;
            KeySlope.LowerLimitValue.Unit = TFlex.Model.Units.StandardUnits.Angle.Degree;
            KeySlope.MeanValue.Unit = TFlex.Model.Units.StandardUnits.Angle.Degree;
            KeySlope.UpperValue.Unit = TFlex.Model.Units.StandardUnits.Angle.Degree;
            KeySlope.UpperLimitValue.Unit = TFlex.Model.Units.StandardUnits.Angle.Degree;
        }

        /// <summary>
        /// Fills this instance's existing ParameterTolerances objects from other one by one,
        /// keeping the same object references.
        /// </summary>
        internal void Assign(TaperKeyParameterTolerance other)
        {
            KeyWidth.Assign(other.KeyWidth);
            KeyHeight.Assign(other.KeyHeight);
            KeyLength.Assign(other.KeyLength);
            KeySlope.Assign(other.KeySlope);
            KeyBottomRadius.Assign(other.KeyBottomRadius);
            ShaftKeywayWidth.Assign(other.ShaftKeywayWidth);
            ShaftKeywayHeight.Assign(other.ShaftKeywayHeight);
            ShaftKeywayLength.Assign(other.ShaftKeywayLength);
            HubKeywayWidth.Assign(other.HubKeywayWidth);
            HubKeywayHeight.Assign(other.HubKeywayHeight);
            HubKeywayLength.Assign(other.HubKeywayLength);
            ShaftDiameter.Assign(other.ShaftDiameter);
            HubDiameter.Assign(other.HubDiameter);
            ShaftKeywayFacet.Assign(other.ShaftKeywayFacet);
            HubKeywayFacet.Assign(other.HubKeywayFacet);
        }

        /// <summary>
        /// Refreshes lists and nominals from data.KeyTypeModelData before resetting tolerances, so
        /// the reset runs against the sizes of the current key.
        /// </summary>
        internal void RecalculateStandardItems(KeyJointIntermediateRecalculationData data)
        {
            UpdateStandardItems(data.KeyTypeModelData);
            UpdateTolerances(data);
            SetSelectedTolerance(data);
        }

        internal void UpdateStandardItems(KeyTypeModelData modelData)
        {
            // With no model data, the lists and nominals stay as the previous update left them.
            if (modelData == null)
                return;

            SetAvailableToleranceFields(modelData);
            SetNominals(modelData);
        }
        /// <summary>
        /// Takes the diameter nominals from the assembly model data, so both diameter tolerances
        /// follow the current shaft size on each update.
        /// </summary>
        private void SetNominals(KeyTypeModelData keyTypeModelData)
        {
            ShaftDiameter.Nominal = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD;
            HubDiameter.Nominal = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD;
        }

        private void SetAvailableToleranceFields(KeyTypeModelData data)
        {
            System.Collections.Generic.List<string> FindFor(ToleranceApplicationEntity entity)
            {
                // A Custom key is not looked up and gets an empty list.
                if (data.GeneralModelData.KeyCreationType == KeyCreationType.Custom)
                    return new System.Collections.Generic.List<string>();

                // The lookup is keyed by the taper key standard, the key width and height from the
                // assembly data, the shaft keyway tool type and IsKeywayPartial; a change to any
                // of them can change the list.
                var list = CommonCommands.AvailableToleranceFitForTaperKey(
                    entity,
                    data.GeneralModelData.StandardForTaperKey,
                    data.AssemblyModelData.KeyAssemblyWidth_kAW,
                    data.AssemblyModelData.KeyHeight_kH,
                    data.ShaftKeywayModelData.KeywayToolType,
                    IsKeywayPartial);

                // Sorts by the text before the first digit, compared ordinally, then by the
                // integer from that digit on. Example: D9 and D10 share D, and 9 is less than 10,
                // so D9 comes first. E9 and D10 differ in prefix, so D10 comes first whatever the
                // numbers.
                list.Sort((first, second) =>
                {
                    var firstTolerance = new string(first.TakeWhile(x => !char.IsDigit(x)).ToArray());
                    var secondTolerance = new string(second.TakeWhile(x => !char.IsDigit(x)).ToArray());
                    var compareResult = string.Compare(firstTolerance, secondTolerance, StringComparison.Ordinal);

                    if (compareResult == 0)
                    {
                        // If the tail after the first digit is not a plain integer, the quality
                        // falls back to 0, and the name sorts before any numbered name with the
                        // same prefix. Two such names compare equal, and List.Sort does not keep
                        // their order.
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

            KeyWidth.AvailableTolerances = FindFor(ToleranceApplicationEntity.KeyWidth);
            KeyHeight.AvailableTolerances = FindFor(ToleranceApplicationEntity.KeyHeight);
            KeyLength.AvailableTolerances = FindFor(ToleranceApplicationEntity.KeyLength);
            ShaftKeywayWidth.AvailableTolerances = FindFor(ToleranceApplicationEntity.ShaftKeywayWidth);
            ShaftKeywayLength.AvailableTolerances = FindFor(ToleranceApplicationEntity.ShaftKeywayLength);
            // Keyway heights are never offered fits; the constructor marks them as holding upper
            // and lower values instead.
            ShaftKeywayHeight.AvailableTolerances = SetEmpty(ToleranceApplicationEntity.ShaftKeywayHeight);
            HubKeywayWidth.AvailableTolerances = FindFor(ToleranceApplicationEntity.HubKeywayWidth);
            HubKeywayHeight.AvailableTolerances = SetEmpty(ToleranceApplicationEntity.HubKeywayHeight);
        }

        private void SetSelectedTolerance(KeyJointIntermediateRecalculationData data)
        {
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
            // True only when the key type, standard or creation type changed in this
            // recalculation.
            var isNeedUpdateDefaultToleranceFits = data.Options.KeyTypeChanged || data.Options.StandartChanged || data.Options.KeyCreationTypeChanged;
            KeyWidth.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
            KeyHeight.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
            KeyLength.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
            ShaftKeywayWidth.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
            ShaftKeywayLength.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
            HubKeywayWidth.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
            HubKeywayLength.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
            // The diameters pass false as the second argument, where every key and keyway size
            // above passes true. The slopes, bottom radius and keyway heights are not reset here.
            ShaftDiameter.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, false);
            HubDiameter.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, false);
            ShaftKeywayFacet.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
            HubKeywayFacet.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
        }
    }
}
