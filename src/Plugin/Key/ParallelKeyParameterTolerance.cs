/*
 * Keeps one tolerance record for each dimension of a parallel key joint (key, shaft and hub
 * keyways, diameters and facets) and refreshes them from the key joint model data.
 * RecalculateStandardItems runs three steps in a fixed order. It first fills each record's list of
 * allowed fits, its nominal and the standard height deviations. It then resets the tolerances from
 * those lists. Last, it picks the first fit for the widths or the shaft keyway length when the
 * type of fit or the tool changed. The later steps read the lists filled in the first step, so the
 * order cannot be swapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TFlex.Gears.Plugin.KeyJoints;
using Length = TFlex.Model.Units.StandardUnits.Length;

namespace TFlex.Gears.Plugin.Key
{
    public class ParallelKeyParameterTolerance
    {
        /// <summary>
        /// Passed to the fit lookup, so it must be set before UpdateStandardItems runs to change
        /// the lists; Assign does not copy it.
        /// </summary>
        public bool IsKeywayPartial { get; set; }

        public ParameterTolerances KeyWidth { get; set; } = new ParameterTolerances();
        public ParameterTolerances KeyHeight { get; set; } = new ParameterTolerances();
        public ParameterTolerances KeyLength { get; set; } = new ParameterTolerances();
        public ParameterTolerances ShaftKeywayWidth { get; set; } = new ParameterTolerances();
        public ParameterTolerances ShaftKeywayHeight { get; set; } = new ParameterTolerances();
        public ParameterTolerances ShaftKeywayLength { get; set; } = new ParameterTolerances();
        public ParameterTolerances HubKeywayWidth { get; set; } = new ParameterTolerances();
        public ParameterTolerances HubKeywayHeight { get; set; } = new ParameterTolerances();
        public ParameterTolerances HubKeywayLength { get; set; } = new ParameterTolerances();
        public ParameterTolerances ShaftDiameter { get; set; } = new ParameterTolerances();
        public ParameterTolerances HubDiameter { get; set; } = new ParameterTolerances();
        public ParameterTolerances ShaftKeywayFacet { get; set; } = new ParameterTolerances();
        public ParameterTolerances HubKeywayFacet { get; set; } = new ParameterTolerances();




        /// <summary>
        /// Keyway heights start in explicit-deviation mode, so SetStandardTolerances leaves their
        /// upper and lower values alone while the flag stays set.
        /// </summary>
        public ParallelKeyParameterTolerance()
        {
            ShaftKeywayHeight.IsUserUpperLowerValues = true;
            HubKeywayHeight.IsUserUpperLowerValues = true;
        }

        /// <summary>
        /// Copies all thirteen records into this instance's existing objects instead of swapping
        /// references, so code holding a record keeps the same object.
        /// </summary>
        internal void Assign(ParallelKeyParameterTolerance other)
        {
            KeyWidth.Assign(other.KeyWidth);
            KeyHeight.Assign(other.KeyHeight);
            KeyLength.Assign(other.KeyLength);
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
        /// Lists and nominals must be current before UpdateTolerances picks a fit from them, and
        /// SetSelectedTolerance runs last so its choice is not overwritten.
        /// </summary>
        internal void RecalculateStandardItems(KeyJointIntermediateRecalculationData data)
        {
            UpdateStandardItems(data.KeyTypeModelData);
            UpdateTolerances(data);
            SetSelectedTolerance(data);
        }

        /// <summary>
        /// A null model leaves every record unchanged.
        /// </summary>
        internal void UpdateStandardItems(KeyTypeModelData modelData)
        {
            if (modelData == null) return;
            SetAvailableToleranceFields(modelData);
            SetNominals(modelData);
            SetStandardTolerances(modelData);
        }

        private void SetNominals(KeyTypeModelData keyTypeModelData)
        {
            // Both diameter records take the shaft diameter as nominal; ResetIfEmpty later builds
            // their limits on this value.
            ShaftDiameter.Nominal = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD;
            HubDiameter.Nominal = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD;
        }

        private void SetAvailableToleranceFields(KeyTypeModelData data)
        {
            // A custom key gets no fits, so ResetIfEmpty then puts these records in explicit-value
            // mode with an empty name.
            List<string> FindFor(ToleranceApplicationEntity entity)
            {
                if (data.GeneralModelData.KeyCreationType == KeyCreationType.Custom)
                {
                    return new List<string>();
                }

                List<string> res = CommonCommands.AvailableToleranceFitForParallelKey(
                    entity, 
                    data.GeneralModelData.StandardForParallelKey,
                    data.AssemblyModelData.KeyAssemblyWidth_kAW,
                    data.AssemblyModelData.KeyHeight_kH, 
                    data.GeneralModelData.TypeOfFit, 
                    data.ShaftKeywayModelData.KeywayToolType,
                    IsKeywayPartial)
                    ;



                // Sorts by the leading non-digit prefix in ordinal order, then by the number after
                // it, so P9 comes before P10 (9 < 10) although text order would put P10 first, and
                // uppercase prefixes sort before lowercase ones.
                res.Sort( ( first, second ) => { 
                    string firstLetters = new string(first.TakeWhile( c => !Char.IsDigit(c)).ToArray());
                    string secondLetters = new string(second.TakeWhile(c => !Char.IsDigit(c)).ToArray());

                    int ret = string.Compare( firstLetters, secondLetters, StringComparison.Ordinal );
                    if ( ret != 0 )
                        return ret;

                    int firstNumber = 0;
                    // The whole rest after the prefix must parse; if it is empty or has letters
                    // after the digits, the number is 0 and the fit sorts first within its prefix.
                    if ( int.TryParse( new string( first.SkipWhile( c => !Char.IsDigit( c ) ).ToArray() ), out int fNumber ) )
                        firstNumber = fNumber;

                    int secondNumber = 0;
                    if ( int.TryParse( new string( second.SkipWhile( c => !Char.IsDigit( c ) ).ToArray() ), out int sNumber ) )
                        secondNumber = sNumber;

                    return firstNumber.CompareTo( secondNumber );
                } );


                return res;
            }

            // Ignores the entity and always gives an empty list, so the keyway heights never get a
            // fit name and stay in explicit-value mode.
            List<string> SetEmpty(ToleranceApplicationEntity entity)
            {
                return new List<string>();
            }

            // Only six records get new lists here; the rest keep whatever list they already hold,
            // which is empty by default.
            KeyWidth.AvailableTolerances = FindFor(ToleranceApplicationEntity.KeyWidth);
            KeyHeight.AvailableTolerances = FindFor(ToleranceApplicationEntity.KeyHeight);
            KeyLength.AvailableTolerances = FindFor(ToleranceApplicationEntity.KeyLength);
            ShaftKeywayWidth.AvailableTolerances = FindFor(ToleranceApplicationEntity.ShaftKeywayWidth);
            ShaftKeywayHeight.AvailableTolerances = SetEmpty(ToleranceApplicationEntity.ShaftKeywayHeight);
            ShaftKeywayLength.AvailableTolerances = FindFor(ToleranceApplicationEntity.ShaftKeywayLength);
            HubKeywayWidth.AvailableTolerances = FindFor(ToleranceApplicationEntity.HubKeywayWidth);
            HubKeywayHeight.AvailableTolerances = SetEmpty(ToleranceApplicationEntity.HubKeywayHeight);
        }

        /// <summary>
        /// Sets the name even when IsSetByUser is true, so a tool or type-of-fit change replaces a
        /// fit the user chose.
        /// </summary>
        private void SetSelectedTolerance(KeyJointIntermediateRecalculationData data)
        {
            // An empty list, for example with a custom key, leaves no fit name.
            if (data.Options.ToolChanged)
            {
                ShaftKeywayLength.Name = ShaftKeywayLength.AvailableTolerances.ElementAtOrDefault(0) ?? "";
            }
            if (data.Options.TypeOfFitChanged)
            {
                ShaftKeywayWidth.Name = ShaftKeywayWidth.AvailableTolerances.ElementAtOrDefault(0) ?? "";
                HubKeywayWidth.Name = HubKeywayWidth.AvailableTolerances.ElementAtOrDefault(0) ?? "";
            }
        }

        private void SetLimits()
        {
        }

        /// <summary>
        /// Copies the model's height deviations only for a record that is not in explicit-value
        /// mode.
        /// </summary>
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

        /// <summary>
        /// A change of key type, standard or creation type forces even records in explicit-value
        /// mode to take a fit from their list again. The diameters pass false, so ResetIfEmpty
        /// recomputes their limits from their current name on every call.
        /// </summary>
        private void UpdateTolerances(KeyJointIntermediateRecalculationData data)
        {
            bool resetTolerance = data.Options.KeyTypeChanged || data.Options.StandartChanged || data.Options.KeyCreationTypeChanged;

            KeyWidth.ResetIfEmpty(resetTolerance, true);
            KeyHeight.ResetIfEmpty(resetTolerance, true);
            KeyLength.ResetIfEmpty(resetTolerance, true);
            
            ShaftKeywayWidth.ResetIfEmpty(resetTolerance, true);
            ShaftKeywayHeight.ResetIfEmpty(resetTolerance, true);
            ShaftKeywayLength.ResetIfEmpty(resetTolerance, true);
            
            HubKeywayWidth.ResetIfEmpty(resetTolerance, true);
            HubKeywayHeight.ResetIfEmpty(resetTolerance, true);
            HubKeywayLength.ResetIfEmpty(resetTolerance, true);
            
            ShaftDiameter.ResetIfEmpty(resetTolerance, false);
            HubDiameter.ResetIfEmpty(resetTolerance, false);
            
            ShaftKeywayFacet.ResetIfEmpty(resetTolerance, true);
            HubKeywayFacet.ResetIfEmpty(resetTolerance, true);
        }
    }
}
