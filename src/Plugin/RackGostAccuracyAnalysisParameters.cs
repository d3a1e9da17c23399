/*
 * Holds rack-and-pinion accuracy settings: accuracy grades that start at 6, the pairing type, the
 * centre-distance class, the backlash type, and several boolean switches. AssignDefaults refreshes
 * only the computed results, passing the analysis data on to ResultParameters.AssignResults. The
 * grade, class and switch settings stay as they were set.
 */
using System;
using System.Xml.Serialization;

namespace TFlex.Gears.Plugin {
    [Serializable]
    public class RackGostAccuracyAnalysisParameters {
        public int KinematicsAccuracyGradePinion { get; set; } = 6;
        public int KinematicsAccuracyGradeRack { get; set; } = 6;
        public bool DifferentAccuracyGrade { get; set; } = false;
        public int SmoothOperationAccuracyGradePinion { get; set; } = 6;
        public int SmoothOperationAccuracyGradeRack { get; set; } = 6;
        public int ContactAccuracyGrade { get; set; } = 6;
        public PairingsTypeGost10242 PairingsType { get; set; } = PairingsTypeGost10242.C;

        public CenterDistanceAccuracyClassGost10242 CenterDistanceAccuracyClass { get; set; } = CenterDistanceAccuracyClassGost10242.IV;
        public BacklashAccuracyTypeGost10242 BacklashAccuracyType { get; set; } = BacklashAccuracyTypeGost10242.a;
        public GostAccuracyAnalysisResultParametersRack ResultParameters { get; set; } = new GostAccuracyAnalysisResultParametersRack();
        public bool NormFilterRange { get; set; }
        public bool KinematicsAccuracyGradeRackUser { get; set; }
        public bool SmoothOperationAccuracyGradeRackUser { get; set; }
        public bool CustomCenterDistanceAccuracyClass { get; set; }
        public bool CustomBacklashAccuracyType { get; set; }
        internal void AssignDefaults(GostStandardizedAccuracyAnalysisDataRack gost) {
            ResultParameters.AssignResults(gost);
        }
    }
}
