/*
 * Holds the DIN and ISO accuracy-analysis result values that are stored with the gear data. Each
 * value is wrapped in a default-aware parameter or in a pinion/gear pair. The AssignDefaults
 * methods copy figures from the standardized accuracy-analysis data into these members. The DIN
 * class reads four groups of its source in turn, while the ISO wrapper hands the whole job to
 * IsoAccuracyAnalysisResultParameters. Every member is created in its initializer, so
 * AssignDefaults can call Load on it straight after construction.
 */
using System;
using System.Xml.Serialization;

namespace TFlex.Gears.Plugin {
    [Serializable]
    public class DinAccuracyAnalysisResultParameters {
        /// <summary>
        /// Single values start as a default-constructed DoubleDefaultParameter. The
        /// DoubleDefaultPair members start with both sides constructed with 1, as that class's
        /// field initializers set.
        /// </summary>
        public DoubleDefaultParameter Parameter_ff { get; set; } = new DoubleDefaultParameter();
        public DoubleDefaultParameter Parameter_fHAlfa { get; set; } = new DoubleDefaultParameter();
        public DoubleDefaultParameter ParameterFf { get; set; } = new DoubleDefaultParameter();
        public DoubleDefaultPair Parameter_fp  { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair Parameter_fu { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair ParameterFp { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair ParameterFpz8  { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair ParameterFr { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair ParameterRs { get; set; } = new DoubleDefaultPair();

        public DoubleDefaultPair ParameterFBeta { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair Parameter_fBetaf { get; set; } = new DoubleDefaultPair();

        public DoubleDefaultPair ParameterAsneTheSameEsns { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair ParameterTsn { get; set; } = new DoubleDefaultPair();

        public DoubleDefaultParameter ParameterAae { get; set; } = new DoubleDefaultParameter();
        public DoubleDefaultParameter ParameterAai { get; set; } = new DoubleDefaultParameter();
        public DoubleDefaultParameter ParameterFSumBeta { get; set; } = new DoubleDefaultParameter();

        public DoubleDefaultPair ParameterAdae { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair ParameterAdai { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Reads one source group at a time. The three single-value members receive an explicit
        /// double cast of their source. Each pair member goes through the DoubleDefaultPair.Load
        /// overload that matches the source member's type, which routes the pinion and gear values
        /// to the two sides.
        /// </summary>
        internal void AssignDefaults(DinStandardizedAccuracyAnalysisData din) {
            var teil1 = din.Din3962DataTeil1;
            Parameter_ff.Load((double)teil1.Parameter_ff);
            Parameter_fHAlfa.Load((double)teil1.Parameter_fHAlfa);
            ParameterFf.Load((double)teil1.ParameterFf);
            Parameter_fp.Load(teil1.Parameter_fp);
            Parameter_fu.Load(teil1.Parameter_fu);
            ParameterFp.Load(teil1.ParameterFp);
            ParameterFpz8.Load(teil1.ParameterFpz8);
            ParameterFr.Load(teil1.ParameterFr);
            ParameterRs.Load(teil1.ParameterRs);

            var teil2 = din.Din3962DataTeil2;
            ParameterFBeta.Load(teil2.ParameterFBeta);
            Parameter_fBetaf.Load(teil2.Parameter_fBetaf);

            var din3967 = din.Din3967Data;
            ParameterAsneTheSameEsns.Load(din3967.ParameterAsneTheSameEsns);
            ParameterTsn.Load(din3967.ParameterTsn);
            // The Adae and Adai pairs are filled from the DIN 3967 group, even though they are
            // declared after the DIN 3964 members.
            ParameterAdae.Load(din3967.ParameterAdae);
            ParameterAdai.Load(din3967.ParameterAdai);

            var din3964 = din.Din3964Data;
            ParameterAae.Load(din3964.ParameterAae);
            ParameterAai.Load(din3964.ParameterAai);
            // ParameterFSumBeta is fed from the source member named Parameter_fSummBeta, so a
            // search by the target name alone will not find its source.
            ParameterFSumBeta.Load(din3964.Parameter_fSummBeta);
        }
    }


    [Serializable]
    public class IsoAccuracyAnalysisParameters {
        public IsoAccuracyAnalysisResultParameters ResultParameters { get; set; } = new IsoAccuracyAnalysisResultParameters();

        /// <summary>
        /// Delegates entirely to the result parameters; nothing else is stored at this level.
        /// </summary>
        internal void AssignDefaults(IsoStandardizedAccuracyAnalysisData iso) {
            ResultParameters.AssignDefaults(iso);
        }
    }
}
