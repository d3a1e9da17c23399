/*
 * Holds the tolerance choices for a cylindrical key joint. The input class carries the fit
 * selection and flags, and forwards recalculation to CylindricalKeyParameterTolerance, which keeps
 * one ParameterTolerances entry for each of five key and keyway dimensions. A recalculation runs
 * in a set order. First the lists of available tolerance fields are rebuilt from the key model
 * data. Then every entry is reset with a flag derived from the change options. Last, the two
 * diameters take the first listed field when the fit, key form or standard changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.KeyJoints;

namespace TFlex.Gears.Plugin.Key
{
    public class KeyJointCylindricalKeyTolerancesInput
    {
        public CylindricalKeyParameterTolerance Parameters { get; set; } = new CylindricalKeyParameterTolerance();

        public GeometryCalculationWithTolerances GeometryCalculationWithTolerances { get; set; }

        public TypeOfFitForCylindricalGOST3128Version2 TypeOfFitForCylindricalGOST3128Version2 { get; set; }

        public bool IsSetupFromDetailsUsed { get; set; }

        internal void Assign(KeyJointCylindricalKeyTolerancesInput other)
        {
            // Parameters is updated through its own Assign on the existing object; the other three
            // properties are assigned directly.
            Parameters.Assign(other.Parameters);
            TypeOfFitForCylindricalGOST3128Version2 = other.TypeOfFitForCylindricalGOST3128Version2;
            GeometryCalculationWithTolerances = other.GeometryCalculationWithTolerances;
            IsSetupFromDetailsUsed = other.IsSetupFromDetailsUsed;
        }
        
        internal void RecalculateStandardItems(KeyJointIntermediateRecalculationData data)
        {
            Parameters.RecalculateStandardItems(data);
        }

        /// <summary>
        /// Rebuilds only the available lists, without the reset and default-selection steps of
        /// RecalculateStandardItems.
        /// </summary>
        internal void UpdateStandardItems(KeyTypeModelData modelData)
        {           
            Parameters.UpdateStandardItems(modelData);
        }
    }

    public class CylindricalKeyParameterTolerance
    {
        public ParameterTolerances KeyDiameter { get; set; } = new ParameterTolerances();

        public ParameterTolerances KeyLength { get; set; } = new ParameterTolerances();

        public ParameterTolerances ShaftHubKeywayDiameter { get; set; } = new ParameterTolerances();

        public ParameterTolerances ShaftKeywayLength { get; set; } = new ParameterTolerances();

        public ParameterTolerances HubKeywayLength { get; set; } = new ParameterTolerances();

        internal void Assign(CylindricalKeyParameterTolerance other)
        {
            KeyDiameter.Assign(other.KeyDiameter);
            KeyLength.Assign(other.KeyLength);
            ShaftHubKeywayDiameter.Assign(other.ShaftHubKeywayDiameter);
            ShaftKeywayLength.Assign(other.ShaftKeywayLength);
            HubKeywayLength.Assign(other.HubKeywayLength);
        }

        internal void RecalculateStandardItems(KeyJointIntermediateRecalculationData data)
        {
            // Order matters: SetSelectedTolerance reads the first entry of the lists that
            // UpdateStandardItems has just rebuilt. When KeyTypeModelData is null, the lists are
            // kept as they were and the later two steps still run.
            UpdateStandardItems(data.KeyTypeModelData);
            UpdateTolerances(data);
            SetSelectedTolerance(data);
        }

        internal void UpdateStandardItems(KeyTypeModelData modelData)
        {
            if (modelData == null)
                return;

            SetAvailableToleranceFields(modelData);
        }

        /// <summary>
        /// When the fit, the key form or the standard changes, the key and keyway diameters fall
        /// back to the first entry in the sorted list. An empty list (a custom key) leaves no fit
        /// name.
        /// </summary>
        void SetSelectedTolerance(KeyJointIntermediateRecalculationData data)
        {
            if (data.Options.TypeOfFitChanged || data.Options.KeyFormTypeChanged || data.Options.StandartChanged)
            {
                // Only the two diameters get a default here; the three length entries keep their
                // names.
                KeyDiameter.Name = KeyDiameter.AvailableTolerances.ElementAtOrDefault(0) ?? "";
                ShaftHubKeywayDiameter.Name = ShaftHubKeywayDiameter.AvailableTolerances.ElementAtOrDefault(0) ?? "";
            }
        }

        void SetAvailableToleranceFields(KeyTypeModelData data)
        {
            List<string> FindFor(ToleranceApplicationEntity entity)
            {
                // A custom key skips the lookup, so all five lists come back empty.
                if (data.GeneralModelData.KeyCreationType == KeyCreationType.Custom)
                    return new List<string>();

                var availableTolerances = CommonCommands.AvailableToleranceFitForCylindricalKey(entity,
                    data.GeneralModelData.StandardForCylindricalKey, data.KeyModelData.KeyFormType,
                    data.GeneralModelData.TypeOfFit);

                // Sorting by prefix and then by number keeps numeric order within a letter group.
                // For example, with h9 and h11 both prefixes are h, and 9 < 11 puts h9 first,
                // where a plain ordinal compare would put h11 first. Prefixes compare ordinally,
                // so uppercase letters sort before lowercase.
                availableTolerances.Sort((first, second) =>
                {
                    // Сначала сравниваем буквенные обозначения, затем числовые значения, идущие сразу после них.
                    string left = new string(first.TakeWhile(x => !char.IsDigit(x)).ToArray());
                    string right = new string(second.TakeWhile(x => !char.IsDigit(x)).ToArray());
                    int compare = string.Compare(left, right, StringComparison.Ordinal);
                    if (compare != 0)
                        return compare;

                    int cmp1 = 0;
                    // Everything from the first digit on is parsed. An entry with no digits, or
                    // with non-digit text after them, fails to parse and sorts as 0 within its
                    // group.
                    if (int.TryParse(new string(first.SkipWhile(x => !char.IsDigit(x)).ToArray()), out int a))
                    {
                        cmp1 = a;
                    }

                    int cmp2 = 0;
                    if (int.TryParse(new string(second.SkipWhile(x => !char.IsDigit(x)).ToArray()), out int b))
                    {
                        cmp2 = b;
                    }

                    return cmp1.CompareTo(cmp2);
                });

                return availableTolerances;
            }

            // For a GOST3128 type 2 key, the fit chosen in the version-2 selector is copied into
            // the general TypeOfFit before the lookups, so FindFor queries with it. This writes
            // into the shared model data. Values other than Free and Normal leave TypeOfFit as it
            // is.
            if (data.GeneralModelData.StandardForCylindricalKey == StandardForCylindricalKey.GOST3128 &&
                data.KeyModelData.KeyFormType == KeyFormType.Type2)
            {
                switch (data.GeneralModelData.TypeOfFitForCylindricalGOST3128Version2)
                {
                    case TypeOfFitForCylindricalGOST3128Version2.Free:
                        data.GeneralModelData.TypeOfFit = TypeOfFit.Free;
                        break;
                    case TypeOfFitForCylindricalGOST3128Version2.Normal:
                        data.GeneralModelData.TypeOfFit = TypeOfFit.Normal;
                        break;
                }
            }

            // Each dimension gets a freshly sorted list that replaces its previous one.
            KeyDiameter.AvailableTolerances = FindFor(ToleranceApplicationEntity.KeyDiameter);
            KeyLength.AvailableTolerances = FindFor(ToleranceApplicationEntity.KeyLength);
            ShaftHubKeywayDiameter.AvailableTolerances =
                FindFor(ToleranceApplicationEntity.ShaftKeywayDiameter);
            ShaftKeywayLength.AvailableTolerances = FindFor(ToleranceApplicationEntity.ShaftKeywayLength);
            HubKeywayLength.AvailableTolerances = FindFor(ToleranceApplicationEntity.ShaftKeywayLength);
        }

        void UpdateTolerances(KeyJointIntermediateRecalculationData data)
        {
            // One flag serves all five entries: it is true when any of key type, standard, key
            // form, fit or creation type changed.
            bool resetOnKeyFormType = data.Options.KeyTypeChanged || data.Options.StandartChanged ||
                                      data.Options.KeyFormTypeChanged || data.Options.TypeOfFitChanged ||
                                      data.Options.KeyCreationTypeChanged;

            KeyDiameter.ResetIfEmpty(resetOnKeyFormType, true);
            KeyLength.ResetIfEmpty(resetOnKeyFormType, true);
            ShaftHubKeywayDiameter.ResetIfEmpty(resetOnKeyFormType, true);
            ShaftKeywayLength.ResetIfEmpty(resetOnKeyFormType, true);
            HubKeywayLength.ResetIfEmpty(resetOnKeyFormType, true);
        }
    }
}
