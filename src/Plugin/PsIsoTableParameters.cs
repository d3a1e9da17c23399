/*
 * Declares the table parameters for ISO accuracy tables as shared static PsTableParameter objects.
 * Each one is built from a key string, a hint text, a label and false, then marked as a control
 * parameter. The six size parameters, from constant chord to roller diameter, are also marked
 * required. Hints come from resource strings or from the Name of the matching
 * Constants.AccuracyAnalysis entry, and labels write the index part between <<^ and >>.
 */
namespace TFlex.Gears.Plugin
{
    using static Constants.StrengthAnalysis;
    using static TFlex.Gears.Plugin.Properties.Resources;
    using static Constants.GeometricalAnalysis;

    public static class PsIsoTableParameters
    {
        /// <summary>
        /// The chord, normal-length and roller size parameters take both hint and label from
        /// resources, and their keys are snake_case words.
        /// </summary>
        public static readonly PsTableParameter ConstantToothChord = new PsTableParameter(
            "constant_tooth_chord", IDS_LengthChord, IDS_DinIsoLengthChordLabel, false)
        {
            IsRequired = true,
            IsControlParameter = true
        };

        public static readonly PsTableParameter ToothChordHeight = new PsTableParameter(
            "tooth_chord_height", IDS_HeightChord, IDS_DinIsoHeightChordLabel, false)
        {
            IsRequired = true,
            IsControlParameter = true
        };

        /// <summary>
        /// Unlike its neighbours, this one has a literal label string, and its hint is a resource
        /// named with a _hint suffix.
        /// </summary>
        public static readonly PsTableParameter YLengthChordScy = new PsTableParameter(
            "y_length_chord_scy", YLengthChordScy_hint, "scᵧ", false)
        {
            IsRequired = true,
            IsControlParameter = true
        };

        public static readonly PsTableParameter GeneralNormalLength = new PsTableParameter(
            "general_normal_length", IDS_CommonNormalSize, IDS_DinIsoGeneralNormalLengthLabel, false)
        {
            IsRequired = true,
            IsControlParameter = true
        };

        public static readonly PsTableParameter SizeByRoller = new PsTableParameter(
            "size_by_roller", IDS_RollerDimension, IDS_DinIsoRollerDimensionLabel, false)
        {
            IsRequired = true,
            IsControlParameter = true
        };

        public static readonly PsTableParameter RollerDiameter = new PsTableParameter(
            "roller_diameter", IDS_RollerDiameterSize, IDS_DinIsoRollerDiameterSizeLabel, false)
        {
            IsRequired = true,
            IsControlParameter = true
        };

        /// <summary>
        /// From here on the parameters are control parameters only, not required. Keys follow the
        /// field names, with a leading underscore for symbols that start with a lowercase f, which
        /// keeps _fpT apart from FpT.
        /// </summary>
        public static readonly PsTableParameter Parameter_fpT = new PsTableParameter(
            "_fpT", Constants.AccuracyAnalysis.Parameter_fpT.Name, "f<<^pt>>", false)
        {
            IsControlParameter = true
        };

        /// <summary>
        /// The hint comes from a resource rather than from Constants.AccuracyAnalysis, as it also
        /// does for fHBetaT.
        /// </summary>
        public static readonly PsTableParameter Parameter_fpb = new PsTableParameter(
            "_fpb", fpb_hint, "f<<^pb>>", false)
        {
            IsControlParameter = true
        };

        public static readonly PsTableParameter ParameterFpT = new PsTableParameter(
            "FpT", Constants.AccuracyAnalysis.ParameterFpT.Name, "F<<^pt>>", false)
        {
            IsControlParameter = true
        };

        public static readonly PsTableParameter ParameterFpkT = new PsTableParameter(
            "FpkT", Constants.AccuracyAnalysis.ParameterFpkT.Name, "F<<^pkt>>", false)
        {
            IsControlParameter = true
        };

        public static readonly PsTableParameter Parameter_fHAlfaT = new PsTableParameter(
            "_fHAlfaT", Constants.AccuracyAnalysis.Parameter_fHAlfaT.Name, "f<<^hαt>>", false)
        {
            IsControlParameter = true
        };

        /// <summary>
        /// The label begins with the two letters ff, with the index part after them; ffBetaT
        /// follows the same pattern.
        /// </summary>
        public static readonly PsTableParameter Parameter_ffAlfaT = new PsTableParameter(
            "_ffAlfaT", Constants.AccuracyAnalysis.Parameter_ffAlfaT.Name, "ff<<^αt>>", false)
        {
            IsControlParameter = true
        };

        public static readonly PsTableParameter ParameterFAlfaT = new PsTableParameter(
            "FAlfaT", Constants.AccuracyAnalysis.ParameterFAlfaT.Name, "F<<^αt>>", false)
        {
            IsControlParameter = true
        };

        public static readonly PsTableParameter Parameter_fHBetaT = new PsTableParameter(
            "_fHBetaT", fHBetaT_hint, "f<<^hβt>>", false)
        {
            IsControlParameter = true
        };

        public static readonly PsTableParameter Parameter_ffBetaT = new PsTableParameter(
            "_ffBetaT", Constants.AccuracyAnalysis.Parameter_ffBetaT.Name, "ff<<^βt>>", false)
        {
            IsControlParameter = true
        };

        public static readonly PsTableParameter ParameterFBetaT = new PsTableParameter(
            "FBetaT", Constants.AccuracyAnalysis.ParameterFBetaT.Name, "F<<^βt>>", false)
        {
            IsControlParameter = true
        };

        public static readonly PsTableParameter ParameterFrT = new PsTableParameter(
            "FrT", Constants.AccuracyAnalysis.ParameterFrT.Name, "F<<^rt>>", false)
        {
            IsControlParameter = true
        };

        /// <summary>
        /// The keys of F''i and f''i differ only in letter case and the underscore, and both labels
        /// write the double dash as two apostrophes.
        /// </summary>
        public static readonly PsTableParameter ParameterFdoubleDashi = new PsTableParameter(
            "FdoubleDashi", Constants.AccuracyAnalysis.ParameterFdoubleDashi.Name, "F''<<^i>>", false)
        {
            IsControlParameter = true
        };

        public static readonly PsTableParameter Parameter_fDoubledashi = new PsTableParameter(
            "_fDoubledashi", Constants.AccuracyAnalysis.Parameter_fDoubledashi.Name, "f''<<^i>>", false)
        {
            IsControlParameter = true
        };

        /// <summary>
        /// Its label differs from ParameterFrT's only by dropping t from the index, and its key
        /// adds Iso to tell the two apart.
        /// </summary>
        public static readonly PsTableParameter ParameterFrIso = new PsTableParameter(
            "FrIso", Constants.AccuracyAnalysis.ParameterFrIso.Name, "F<<^r>>", false)
        {
            IsControlParameter = true
        };
    }
}
