/*
 * Holds the ISO 1328 tolerance results, as pinion/gear pairs plus one single value, and fills them
 * from the ISO accuracy-analysis data. AssignDefaults walks the pitch, profile, helix and radial
 * deviation groups of that data. It hands each source member to the Load overload that fits its
 * type.
 */
using System;
using System.Xml.Serialization;

namespace TFlex.Gears.Plugin {
    [Serializable]
    public class IsoAccuracyAnalysisResultParameters {
        public DoubleDefaultPair Parameter_fpT { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair ParameterFpT { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair ParameterFpkT { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair Parameter_fHAlfaT { get; set; } = new DoubleDefaultPair();
        /// <summary>
        /// The only single value in this class. It is constructed with 0, whereas each pair side is
        /// constructed with 1 by the DoubleDefaultPair initializers.
        /// </summary>
        public DoubleDefaultParameter Parameter_ffAlfaT { get; set; } = new DoubleDefaultParameter(0);
        public DoubleDefaultPair ParameterFAlfaT { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair Parameter_ffBetaT { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair ParameterFBetaT { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair ParameterFrT { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair ParameterFdoubleDashi { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair Parameter_fDoubledashi { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair ParameterFr { get; set; } = new DoubleDefaultPair();

        internal void AssignDefaults(IsoStandardizedAccuracyAnalysisData iso) {
            var pitchDeviations = iso.ISO1328PitchDeviations;
            Parameter_fpT.Load(pitchDeviations.Parameter_fpT);
            ParameterFpT.Load(pitchDeviations.ParameterFpT);
            ParameterFpkT.Load(pitchDeviations.ParameterFpkT);

            var profileDeviations = iso.ISO1328ProfileDeviations;
            Parameter_fHAlfaT.Load(profileDeviations.Parameter_fHAlfaT);
            // The single-value member takes an explicit double cast of its source, while its
            // neighbouring pairs are loaded side by side.
            Parameter_ffAlfaT.Load((double)profileDeviations.Parameter_ffAlfaT);
            ParameterFAlfaT.Load(profileDeviations.ParameterFAlfaT);

            var helixDeviations = iso.ISO1328HelixDeviations;
            Parameter_ffBetaT.Load(helixDeviations.Parameter_ffBetaT);
            ParameterFBetaT.Load(helixDeviations.ParameterFBetaT);

            var radialDeviations = iso.ISO1328RadialDeviations;
            ParameterFrT.Load(radialDeviations.ParameterFrT);
            ParameterFdoubleDashi.Load(radialDeviations.ParameterFdoubleDashi);
            Parameter_fDoubledashi.Load(radialDeviations.Parameter_fDoubledashi);
            // This ParameterFr is read from the radial deviation group. It is separate from the
            // DIN class's member with the same name.
            ParameterFr.Load(radialDeviations.ParameterFr);
        }
    }
}
