/*
 * Holds the GOST accuracy results for the worm gear as parameters that refresh from
 * ComputedWormData.AccuracyGost. LoadIntermediate copies four groups from the source: eight
 * Kinematics values, twelve Smooth values, three Contact values and seven Backlash values. Each
 * property is filled from the source member with the same name, so renaming a property here has to
 * be matched on the calculation side. Every property is in micrometres, except KParameterWheel,
 * which carries no unit. The class has no Assign, so its values change through LoadIntermediate or
 * its public setters.
 */
using TFlex.Gears.Worm.Calculation;
using static TFlex.Model.Units.StandardUnits;

namespace TFlex.Gears.Plugin.Worm
{
    public class AccuracyInputGostResults
    {
        /// <summary>
        /// Copies the calculated results into the properties declared below. The order of the loads
        /// does not matter because each property reads only its own source member.
        /// </summary>
        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            AccuracyParametersGost accuracyGost = computedWormData.AccuracyGost;
            // Without GOST accuracy data the method returns before loading anything. All thirty
            // properties then keep their previous or default values.
            if (accuracyGost == null)
                return;
            // Kinematics group: seven length values plus the unitless KParameterWheel.
            ParameterFr.Load(accuracyGost.Kinematics.ParameterFr);
            ParameterFc.Load(accuracyGost.Kinematics.ParameterFc);
            ParameterFdoubleDashi.Load(accuracyGost.Kinematics.ParameterFdoubleDashi);
            ParameterFdashi.Load(accuracyGost.Kinematics.ParameterFdashi);
            ParameterFdashio.Load(accuracyGost.Kinematics.ParameterFdashio);
            KParameterWheel.Load(accuracyGost.Kinematics.KParameterWheel);
            ParameterFpk.Load(accuracyGost.Kinematics.ParameterFpk);
            ParameterFp.Load(accuracyGost.Kinematics.ParameterFp);

            // Smooth group: twelve values, all loaded into micrometre parameters.
            Parameter_fhs.Load(accuracyGost.Smooth.Parameter_fhs);
            Parameter_fh.Load(accuracyGost.Smooth.Parameter_fh);
            Parameter_fhk.Load(accuracyGost.Smooth.Parameter_fhk);
            Parameter_fPx.Load(accuracyGost.Smooth.Parameter_fPx);
            Parameter_fPxk.Load(accuracyGost.Smooth.Parameter_fPxk);
            Parameter_ff1.Load(accuracyGost.Smooth.Parameter_ff1);
            Parameter_fr.Load(accuracyGost.Smooth.Parameter_fr);
            Parameter_fPt.Load(accuracyGost.Smooth.Parameter_fPt);
            Parameter_ff2.Load(accuracyGost.Smooth.Parameter_ff2);
            Parameter_fdoubledashi.Load(accuracyGost.Smooth.Parameter_fdoubledashi);
            Parameter_fzzo.Load(accuracyGost.Smooth.Parameter_fzzo);
            Parameter_fzk.Load(accuracyGost.Smooth.Parameter_fzk);
            
            // Contact group: three values.
            Parameter_fa.Load(accuracyGost.Contact.Parameter_fa);
            Parameter_fx.Load(accuracyGost.Contact.Parameter_fx);
            Parameter_fsumm.Load(accuracyGost.Contact.Parameter_fsumm);

            // Backlash group: Parameter_jnmin plus the ParameterEss, ParameterTs and ParameterEsi
            // values, each with a second member suffixed 2, which is also loaded from its
            // same-named source member.
            Parameter_jnmin.Load(accuracyGost.Backlash.Parameter_jnmin);
            ParameterEss.Load(accuracyGost.Backlash.ParameterEss);
            ParameterTs.Load(accuracyGost.Backlash.ParameterTs);
            ParameterEsi.Load(accuracyGost.Backlash.ParameterEsi);
            ParameterEss2.Load(accuracyGost.Backlash.ParameterEss2);
            ParameterTs2.Load(accuracyGost.Backlash.ParameterTs2);
            ParameterEsi2.Load(accuracyGost.Backlash.ParameterEsi2);
        }
        /// <summary>
        /// Kinematics results; each starts at 0 micrometres until the first successful load.
        /// </summary>
        public DoubleDefaultUnitParameter ParameterFr { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter ParameterFc { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter ParameterFdoubleDashi { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter ParameterFdashi { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter ParameterFdashio { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        /// <summary>
        /// KParameterWheel is a DoubleDefaultVarParameter with an initial value of 0 and no unit,
        /// unlike its neighbours.
        /// </summary>
        public DoubleDefaultVarParameter KParameterWheel { get; set; } = new DoubleDefaultVarParameter(0);
        public DoubleDefaultUnitParameter ParameterFpk { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter ParameterFp { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);

        /// <summary>
        /// Smooth results, all starting at 0 micrometres.
        /// </summary>
        public DoubleDefaultUnitParameter Parameter_fhs { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fh { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fhk { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fPx { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fPxk { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_ff1 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fr { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fPt { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_ff2 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fdoubledashi { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fzzo { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fzk { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);

        /// <summary>
        /// Contact results, starting at 0 micrometres.
        /// </summary>
        public DoubleDefaultUnitParameter Parameter_fa { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fx { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fsumm { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        /// <summary>
        /// Backlash results, also starting at 0 micrometres.
        /// </summary>
        public DoubleDefaultUnitParameter Parameter_jnmin { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter ParameterEss { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter ParameterTs { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter ParameterEsi { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter ParameterEss2 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter ParameterTs2 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter ParameterEsi2 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
    }
}
