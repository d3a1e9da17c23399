namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Класс, содержащий стандартизированные данные по точности зубчатой рейки, согласно ГОСТ 10242
    /// </summary>
    internal class GostStandardizedAccuracyAnalysisDataRack
    {
        /// <summary>
        /// Кинематичнеская точность колеса согласно ГОСТ 10242
        /// </summary>
        public RackStandardAccuracyParameters.KinematicsPinionParam Gost10242KinematicsNormPinion { get; set; } =
            new RackStandardAccuracyParameters.KinematicsPinionParam();

        /// <summary>
        /// Кинематичнеская точность рейки согласно ГОСТ 10242
        /// </summary>
        public RackStandardAccuracyParameters.KinematicsRackParam Gost10242KinematicsNormRack { get; set; } = 
            new RackStandardAccuracyParameters.KinematicsRackParam();

        /// <summary>
        /// Плавность работы колеса согласно ГОСТ 10242
        /// </summary>
        public RackStandardAccuracyParameters.SmoothOperationPinionParam Gost10242SmoothOperationsNormPinion { get; set; } =
            new RackStandardAccuracyParameters.SmoothOperationPinionParam();

        /// <summary>
        /// Плавность работы рейки согласно ГОСТ 10242
        /// </summary>
        public RackStandardAccuracyParameters.SmoothOperationRackParam Gost10242SmoothOperationsNormRack { get; set; } =
            new RackStandardAccuracyParameters.SmoothOperationRackParam();

        /// <summary>
        /// Нормы контакта согласно ГОСТ 10242
        /// </summary>
        public RackStandardAccuracyParameters.ContactParam Gost10242ContactsNormRack { get; set; } =
            new RackStandardAccuracyParameters.ContactParam();

        /// <summary>
        /// Класс отклонений межосевого расстояния по ГОСТ 10242
        /// </summary>
        public CenterDistanceAccuracyClassGost10242 CenterDistanceAccuracyClassGost10242 { get; set; } =
            TFlex.Gears.Plugin.CenterDistanceAccuracyClassGost10242.IV;

        /// <summary>
        /// Вид сопряжения зубчатых колес реечной передачи по ГОСТ 10242
        /// </summary>
        public BacklashAccuracyTypeGost10242 BacklashAccuracyTypeGost10242 { get; set; } =
            TFlex.Gears.Plugin.BacklashAccuracyTypeGost10242.c;

        /// <summary>
        /// Grade numbers for the rack pair. A new instance is created so readers never see null
        /// before the grades are assigned.
        /// </summary>
        public RackStandardAccuracyParameters.StandardAccuracyNumbers StandardAccuracyNumbersRack { get; set; } =
            new RackStandardAccuracyParameters.StandardAccuracyNumbers();
    }
}
