/*
 * Holds the GOST accuracy results for the globoid worm gear as parameters, loaded from
 * ComputedWormData.GloboidAccuracyGost instead of the cylindrical AccuracyGost block.
 * LoadIntermediate copies seven Kinematics values, seven Smooth values, six Contact values and
 * four Backlash values. Each value goes into the property with the same name. The grouping differs
 * from the cylindrical results: Parameter_ff1 and Parameter_ff2 are read from the Contact group
 * here. KParameterWheel carries no unit, and all other properties are in micrometres.
 */
using TFlex.Gears.Worm.Calculation;
using static TFlex.Model.Units.StandardUnits;

namespace TFlex.Gears.Plugin.Worm
{
    public class GloboidAccuracyInputGostResults
    {
        /// <summary>
        /// Pulls the calculated globoid results into the properties below. Each property depends
        /// only on its own source member, so the order of the loads is free.
        /// </summary>
        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            GloboidAccuracyParameters accuracyGost = computedWormData.GloboidAccuracyGost;
            // With no globoid data the method returns at once, and all twenty-four properties keep
            // their earlier or default values.
            if (accuracyGost == null)
                return;
            // Kinematics group: six length values plus the unitless KParameterWheel.
            Parameter_Fdashi.Load(accuracyGost.Kinematics.Parameter_Fdashi);
            Parameter_Fvj.Load(accuracyGost.Kinematics.Parameter_Fvj);
            Parameter_Fc.Load(accuracyGost.Kinematics.Parameter_Fc);
            Parameter_Fr.Load(accuracyGost.Kinematics.Parameter_Fr);
            KParameterWheel.Load(accuracyGost.Kinematics.KParameterWheel);
            Parameter_Fp.Load(accuracyGost.Kinematics.Parameter_Fp);
            Parameter_Fpk.Load(accuracyGost.Kinematics.Parameter_Fpk);

            // Smooth group: seven values.
            Parameter_fPt2.Load(accuracyGost.Smooth.Parameter_fPt2);
            Parameter_fzzo.Load(accuracyGost.Smooth.Parameter_fzzo);
            Parameter_fzk.Load(accuracyGost.Smooth.Parameter_fzk);
            Parameter_fh.Load(accuracyGost.Smooth.Parameter_fh);
            Parameter_fhk.Load(accuracyGost.Smooth.Parameter_fhk);
            Parameter_fPx.Load(accuracyGost.Smooth.Parameter_fPx);
            Parameter_fPxk.Load(accuracyGost.Smooth.Parameter_fPxk);

            // Contact group: six values, including Parameter_ff1 and Parameter_ff2.
            Parameter_fa.Load(accuracyGost.Contact.Parameter_fa);
            Parameter_fsumm.Load(accuracyGost.Contact.Parameter_fsumm);
            Parameter_fx1.Load(accuracyGost.Contact.Parameter_fx1);
            Parameter_fx2.Load(accuracyGost.Contact.Parameter_fx2);
            Parameter_ff1.Load(accuracyGost.Contact.Parameter_ff1);
            Parameter_ff2.Load(accuracyGost.Contact.Parameter_ff2);

            // Backlash group: four values, with separate Ts1 and Ts2 members in place of the
            // cylindrical class's Ts and Ts2.
            Parameter_jnmin.Load(accuracyGost.Backlash.Parameter_jnmin);
            ParameterEss.Load(accuracyGost.Backlash.ParameterEss);
            ParameterTs1.Load(accuracyGost.Backlash.ParameterTs1);
            ParameterTs2.Load(accuracyGost.Backlash.ParameterTs2);
        }
        /// <summary>
        /// Kinematics results; each starts at 0 micrometres until loaded.
        /// </summary>
        public DoubleDefaultUnitParameter Parameter_Fdashi { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_Fvj { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_Fc { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_Fr { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        /// <summary>
        /// A DoubleDefaultVarParameter with initial value 0 and no length unit.
        /// </summary>
        public DoubleDefaultVarParameter KParameterWheel { get; set; } = new DoubleDefaultVarParameter(0);
        public DoubleDefaultUnitParameter Parameter_Fp { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_Fpk { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);

        /// <summary>
        /// Smooth results, starting at 0 micrometres.
        /// </summary>
        public DoubleDefaultUnitParameter Parameter_fPt2 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fzzo { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fzk { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fh { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fhk { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fPx { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fPxk { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);

        /// <summary>
        /// Contact and backlash results, starting at 0 micrometres.
        /// </summary>
        public DoubleDefaultUnitParameter Parameter_fa { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fsumm { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fx1 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fx2 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_ff1 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_ff2 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_jnmin { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter ParameterEss { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter ParameterTs1 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter ParameterTs2 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
    }
}
