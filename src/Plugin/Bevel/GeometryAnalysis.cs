/*
 * Keeps the section distances used for measuring and checking the gears, with one value for the
 * pinion and one for the wheel. Unless the user has entered a value, it is filled from the
 * computed bevel gear data. LoadIntermediate takes each pair from a different standard's block:
 * the measure-section distance from the GOST set, the checked-section cone distance from the ISO
 * set and the measure-section cone distance from the DIN set.
 */
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Bevel
{
    public class GeometryAnalysis
    {
        public CalcStandard Standard { get; set; } = CalcStandard.Gost19624_74_19326_73;
        /// <summary>
        /// Расстояние до измеряемого сечения
        /// </summary>
        public DoubleDefaultUnitPair MeasureSectionDistance { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Millimeter);
        public DoubleDefaultUnitPair ConeDistanceToCheckedSection { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Millimeter);
        public DoubleDefaultUnitPair ConeDistanceToMeasureSection { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Millimeter);
        /// <summary>
        /// Copies only the selected standard; the three distance pairs keep this instance's values.
        /// </summary>
        public void Assign(GeometryAnalysis other)
        {
            Standard = other.Standard;
        }

        internal void LoadIntermediate(BevelGearData data)
        {
            SetIfDefault(MeasureSectionDistance.Pinion,
                         data.BevelStandardGeometricalParameters.StandardParametersGost.DistanceToMeasureSectionPinion.Value);
            SetIfDefault(MeasureSectionDistance.Gear,
                         data.BevelStandardGeometricalParameters.StandardParametersGost.DistanceToMeasureSectionWheel.Value);
            SetIfDefault(ConeDistanceToCheckedSection.Pinion, 
                         data.BevelStandardGeometricalParameters.StandardParametersIso.ConeDistanceToCheckedSectionPinion.Value);
            SetIfDefault(ConeDistanceToCheckedSection.Gear, 
                         data.BevelStandardGeometricalParameters.StandardParametersIso.ConeDistanceToCheckedSectionWheel.Value);
            SetIfDefault(ConeDistanceToMeasureSection.Pinion,
                         data.BevelStandardGeometricalParameters.StandardParametersDin.ConeDistanceToMeasureSectionPinion.Value);
            SetIfDefault(ConeDistanceToMeasureSection.Gear,
                         data.BevelStandardGeometricalParameters.StandardParametersDin.ConeDistanceToMeasureSectionWheel.Value);
        }

        /// <summary>
        /// A parameter with UseValue set is kept as entered; otherwise the computed value
        /// overwrites it, so each recalculation refreshes only the values the user has not fixed.
        /// </summary>
        private void SetIfDefault(DoubleDefaultUnitParameter pinion, double value)
        {
            if (!pinion.UseValue)
            {
                pinion.Set(value);
            }
        }
    }
}
