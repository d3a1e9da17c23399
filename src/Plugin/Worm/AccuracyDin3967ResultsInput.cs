/*
 * Holds the results of the DIN accuracy calculation as micrometre parameters and refills them from
 * a ComputedWormData object. LoadIntermediate reads the AccuracyDin block and loads eighteen
 * scalar parameters from members with the same names. It then loads three worm/wheel pairs from
 * its BacklashDin3967 section into the Pinion and Gear halves of Asne, Asni and Tsn. Finally,
 * ChosenParams decides which of those three pairs is marked unused. ChosenParams is the only value
 * that Assign copies, so the choice survives a copy and the numbers are recomputed on the next
 * load.
 */
using TFlex.Gears.Worm.Calculation;
using static TFlex.Model.Units.StandardUnits;

namespace TFlex.Gears.Plugin.Worm
{
    public class AccuracyDin3967ResultsInput
    {
        /// <summary>
        /// Every parameter in this first group, and in the group below, starts at 0 micrometres. It
        /// keeps that value, or the last loaded one, until LoadIntermediate runs with a non-null
        /// AccuracyDin block.
        /// </summary>
        public DoubleDefaultUnitParameter Parameter_fpx { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fux { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_Fpz { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_Falfa1 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_Fr1 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_Fdashi1 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fdashi1 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fHalfa1 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_ffalfa1 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);

        /// <summary>
        /// This second group mirrors the first with a 2 suffix. LoadIntermediate fills each member
        /// from the source member of the same name.
        /// </summary>
        public DoubleDefaultUnitParameter Parameter_fp2 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fu2 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_Fp2 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_Falfa2 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_Fr2 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_Fdashi2 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fdashi2 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_fHalfa2 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);
        public DoubleDefaultUnitParameter Parameter_ffalfa2 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Micrometer);

        /// <summary>
        /// Selects which two of the three pairs below count as chosen. LoadIntermediate reads it
        /// after loading to mark the remaining pair unused.
        /// </summary>
        public AccuracyDin3967ChosenParams ChosenParams { get; set; }
        /// <summary>
        /// Each pair has a Pinion half and a Gear half. LoadIntermediate fills Pinion from the
        /// source's Worm value and Gear from its Wheel value, so both are in micrometres.
        /// </summary>
        public DoubleDefaultUnitPair Asne { get; set; } = new DoubleDefaultUnitPair(0, Length.Micrometer);
        public DoubleDefaultUnitPair Asni { get; set; } = new DoubleDefaultUnitPair(0, Length.Micrometer);
        public DoubleDefaultUnitPair Tsn { get; set; } = new DoubleDefaultUnitPair(0, Length.Micrometer);

        /// <summary>
        /// Copies only the selection. The computed parameters and pairs of this instance are left
        /// untouched and are refilled by LoadIntermediate from calculation output.
        /// </summary>
        public void Assign(AccuracyDin3967ResultsInput other)
        {
            ChosenParams = other.ChosenParams;
        }

        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            AccuracyParametersDin accuracyDin4001 = computedWormData.AccuracyDin;
            // With no DIN accuracy data there is nothing to load. Every parameter keeps its
            // current value, and no pair is marked unused on this call.
            if (accuracyDin4001 == null)
                return;

            Parameter_fpx.Load(accuracyDin4001.Parameter_fpx);
            Parameter_fux.Load(accuracyDin4001.Parameter_fux);
            Parameter_Fpz.Load(accuracyDin4001.Parameter_Fpz);
            Parameter_Falfa1.Load(accuracyDin4001.Parameter_Falfa1);
            Parameter_Fr1.Load(accuracyDin4001.Parameter_Fr1);
            Parameter_Fdashi1.Load(accuracyDin4001.Parameter_Fdashi1);
            Parameter_fdashi1.Load(accuracyDin4001.Parameter_fdashi1);
            Parameter_fHalfa1.Load(accuracyDin4001.Parameter_fHalfa1);
            Parameter_ffalfa1.Load(accuracyDin4001.Parameter_ffalfa1);

            Parameter_fp2.Load(accuracyDin4001.Parameter_fp2);
            Parameter_fu2.Load(accuracyDin4001.Parameter_fu2);
            Parameter_Fp2.Load(accuracyDin4001.Parameter_Fp2);
            Parameter_Falfa2.Load(accuracyDin4001.Parameter_Falfa2);
            Parameter_Fr2.Load(accuracyDin4001.Parameter_Fr2);
            Parameter_Fdashi2.Load(accuracyDin4001.Parameter_Fdashi2);
            Parameter_fdashi2.Load(accuracyDin4001.Parameter_fdashi2);
            Parameter_fHalfa2.Load(accuracyDin4001.Parameter_fHalfa2);
            Parameter_ffalfa2.Load(accuracyDin4001.Parameter_ffalfa2);

            // Worm values go to the Pinion side and Wheel values to the Gear side. The same
            // mapping is used for all three pairs.
            Asne.Pinion.Load(accuracyDin4001.BacklashDin3967.Param_Asne.Worm);
            Asne.Gear.Load(accuracyDin4001.BacklashDin3967.Param_Asne.Wheel);
            Asni.Pinion.Load(accuracyDin4001.BacklashDin3967.Param_Asni.Worm);
            Asni.Gear.Load(accuracyDin4001.BacklashDin3967.Param_Asni.Wheel);
            Tsn.Pinion.Load(accuracyDin4001.BacklashDin3967.Param_Tsn.Worm);
            Tsn.Gear.Load(accuracyDin4001.BacklashDin3967.Param_Tsn.Wheel);
            // Runs after all three pairs are loaded and marks the one pair not named by
            // ChosenParams. For example, AsneAndTsn marks Asni unused while Asne and Tsn stay as
            // loaded. A value outside the three listed cases marks nothing.
            switch (ChosenParams)
            {
                case AccuracyDin3967ChosenParams.AsneAndAsni:
                    Tsn.MarkUnused();
                    break;
                case AccuracyDin3967ChosenParams.AsneAndTsn:
                    Asni.MarkUnused();
                    break;
                case AccuracyDin3967ChosenParams.AsniAndTsn:
                    Asne.MarkUnused();
                    break;
                default:
                    break;
            }
        }
    }
}
