/*
 * Holds the tolerance settings for each key and keyway dimension of a tangential key joint, one
 * ParameterTolerances object per size, and refreshes them from key model data.
 * RecalculateStandardItems first rebuilds the lists of fits offered for each size through
 * UpdateStandardItems. It then calls ResetIfEmpty on the sized tolerances, with a flag that is set
 * only when the key type, standard or creation type changed. UpdateStandardItems can also be
 * called on its own and does nothing without model data. Assign fills this instance's objects from
 * another instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using TFlex.Gears.Plugin.KeyJoints;

namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Each property starts with its own ParameterTolerances object, so none is null unless a
    /// caller sets it to null.
    /// </summary>
    public class TangentialKeyParameterTolerance
    {
        public ParameterTolerances KeyWidth { get; set; } = new ParameterTolerances();

        public ParameterTolerances KeyHeight { get; set; } = new ParameterTolerances();

        public ParameterTolerances KeyLength { get; set; } = new ParameterTolerances();

        public ParameterTolerances KeySlope { get; set; } = new ParameterTolerances();

        public ParameterTolerances ShaftKeywayWidth { get; set; } = new ParameterTolerances();

        public ParameterTolerances ShaftKeywayHeight { get; set; } = new ParameterTolerances();

        public ParameterTolerances ShaftKeywayLength { get; set; } = new ParameterTolerances();

        public ParameterTolerances HubKeywayWidth { get; set; } = new ParameterTolerances();

        public ParameterTolerances HubKeywayHeight { get; set; } = new ParameterTolerances();

        public ParameterTolerances HubKeywayLength { get; set; } = new ParameterTolerances();

        public ParameterTolerances ShaftKeywayFacet { get; set; } = new ParameterTolerances();

        public ParameterTolerances HubKeywayFacet { get; set; } = new ParameterTolerances();

        /// <summary>
        /// Both keyway heights are flagged as holding user upper and lower values. Each of the
        /// slope's six value fields, from nominal through mean to the limits, is put in degrees so
        /// the slope is held as an angle.
        /// </summary>
        public TangentialKeyParameterTolerance()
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
        /// Copies all twelve parameters one by one through ParameterTolerances.Assign into the
        /// objects this instance already owns, so the property references themselves do not change.
        /// </summary>
        internal void Assign(TangentialKeyParameterTolerance other)
        {
            KeyWidth.Assign(other.KeyWidth);
            KeyHeight.Assign(other.KeyHeight);
            KeyLength.Assign(other.KeyLength);
            KeySlope.Assign(other.KeySlope);
            ShaftKeywayWidth.Assign(other.ShaftKeywayWidth);
            ShaftKeywayHeight.Assign(other.ShaftKeywayHeight);
            ShaftKeywayLength.Assign(other.ShaftKeywayLength);
            HubKeywayWidth.Assign(other.HubKeywayWidth);
            HubKeywayHeight.Assign(other.HubKeywayHeight);
            HubKeywayLength.Assign(other.HubKeywayLength);
            ShaftKeywayFacet.Assign(other.ShaftKeywayFacet);
            HubKeywayFacet.Assign(other.HubKeywayFacet);
        }

        /// <summary>
        /// Rebuilds the offered fit lists from data.KeyTypeModelData first and resets the
        /// tolerances second, so both steps run against the same recalculation data.
        /// </summary>
        internal void RecalculateStandardItems(KeyJointIntermediateRecalculationData data)
        {
            UpdateStandardItems(data.KeyTypeModelData);
            UpdateTolerances(data);
        }

        internal void UpdateStandardItems(KeyTypeModelData modelData)
        {
            // Without model data the lists from the previous update stay as they were.
            if (modelData == null)
                return;

            SetAvailableToleranceFields(modelData);
        }

        private void SetAvailableToleranceFields(KeyTypeModelData data)
        {
            // Returns the sorted fits the tangential key allows for one entity; a Custom key gets
            // an empty list, so no standard fit is offered.
            List<string> FindFor(ToleranceApplicationEntity entity)
            {
                if (data.GeneralModelData.KeyCreationType == KeyCreationType.Custom)
                    return new List<string>();

                var list = CommonCommands.AvailableToleranceFitForTangentialKey(entity);

                // Orders fit names first by the text before the first digit, compared ordinally,
                // then by the number from that digit on. Example: H9 and H11 share H, and 9 is
                // less than 10, so H9 comes first, where plain string order would put H11 first.
                // Ordinal order puts upper case first, so H9 sorts before h9.
                list.Sort((first, second) =>
                {
                    var firstTolerance = new string(first.TakeWhile(x => !char.IsDigit(x)).ToArray());
                    var secondTolerance = new string(second.TakeWhile(x => !char.IsDigit(x)).ToArray());
                    var compareResult = string.Compare(firstTolerance, secondTolerance, StringComparison.Ordinal);
                    if (compareResult == 0)
                    {
                        // A tail that does not parse as an int, or a name without digits, counts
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

            // Gives a fresh empty list; the entity argument is not read.
            List<string> SetEmpty(ToleranceApplicationEntity entity)
            {
                return new List<string>();
            }

            KeyWidth.AvailableTolerances = FindFor(ToleranceApplicationEntity.KeyWidth);
            KeyHeight.AvailableTolerances = FindFor(ToleranceApplicationEntity.KeyHeight);
            KeyLength.AvailableTolerances = FindFor(ToleranceApplicationEntity.KeyLength);
            ShaftKeywayWidth.AvailableTolerances = FindFor(ToleranceApplicationEntity.ShaftKeywayWidth);
            ShaftKeywayLength.AvailableTolerances = FindFor(ToleranceApplicationEntity.ShaftKeywayLength);
            // Keyway heights get empty lists, so no fit is offered for them.
            ShaftKeywayHeight.AvailableTolerances = SetEmpty(ToleranceApplicationEntity.ShaftKeywayHeight);
            HubKeywayWidth.AvailableTolerances = FindFor(ToleranceApplicationEntity.HubKeywayWidth);
            HubKeywayHeight.AvailableTolerances = SetEmpty(ToleranceApplicationEntity.HubKeywayHeight);
        }

        private void UpdateTolerances(KeyJointIntermediateRecalculationData data)
        {
            // True only when the key type, standard or creation type changed in this
            // recalculation; every other recalculation passes false. The slope and keyway heights
            // are not reset here.
            var isNeedUpdateDefaultToleranceFits = data.Options.KeyTypeChanged || data.Options.StandartChanged || data.Options.KeyCreationTypeChanged;
            KeyWidth.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
            KeyHeight.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
            KeyLength.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
            ShaftKeywayWidth.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
            ShaftKeywayLength.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
            HubKeywayWidth.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
            HubKeywayLength.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
            ShaftKeywayFacet.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
            HubKeywayFacet.ResetIfEmpty(isNeedUpdateDefaultToleranceFits, true);
        }
    }
}
