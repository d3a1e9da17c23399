namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Mutable holder for the chosen bevel pair accuracy grades; no setter checks a grade against
    /// the range limits or against the other grades, so any consistency rule has to be enforced by
    /// the caller. The int grades start at 0 until assigned. Coupling defaults to C and both
    /// backlash types to c. Kinematic and smooth-running grades are kept separately for pinion,
    /// wheel and gearing, while contact has one shared grade. The range limit objects start
    /// non-null, but their setters still accept null.
    /// </summary>
    internal class BevelStandardAccuracyNumbersGost
    {
        /// <summary>
        /// Нормы кинематической точности
        /// </summary>
        public int AccuracyGradeKinematicsPinion { get; set; }
        /// <summary>
        /// Нормы кинематической точности
        /// </summary>
        public int AccuracyGradeKinematicsWheel { get; set; }
        /// <summary>
        /// Нормы кинематической точности
        /// </summary>
        public int AccuracyGradeKinematicsGearing { get; set; }
        /// <summary>
        /// Нормы плавности работы
        /// </summary>
        public int AccuracyGradeSmoothOperationPinion { get; set; }
        /// <summary>
        /// Нормы плавности работы
        /// </summary>
        public int AccuracyGradeSmoothOperationWheel { get; set; }
        /// <summary>
        /// Нормы плавности работы
        /// </summary>
        public int AccuracyGradeSmoothOperationGearing { get; set; }
        /// <summary>
        /// Нормы контакта
        /// </summary>
        public int AccuracyGradeContact { get; set; }
        /// <summary>
        /// Степень точности по боковому зазору
        /// </summary>
        public BevelCouplingAccuracyTypeGost1758
        AccuracyGradeCoupling
        { get; set; } = BevelCouplingAccuracyTypeGost1758.C;
        /// <summary>
        /// Вид сопряжения шестерни
        /// </summary>
        public BevelBacklashAccuracyTypeGost1758
        BacklashAccuracyPinion
        { get; set; } = BevelBacklashAccuracyTypeGost1758.c;
        /// <summary>
        /// Вид сопряжения колеса
        /// </summary>
        public BevelBacklashAccuracyTypeGost1758
        BacklashAccuracyWheel
        { get; set; } = BevelBacklashAccuracyTypeGost1758.c;
        /// <summary>
        /// Допуски для плавности работы
        /// </summary>
        public AccuracyNormRangeLimits SmoothRangeLimits { get; set; }
            = new AccuracyNormRangeLimits();
        /// <summary>
        /// Допуски для пятна контакта
        /// </summary>
        public AccuracyNormRangeLimits ContactRangeLimits { get; set; }
            = new AccuracyNormRangeLimits();
        /// <summary>
        /// Допуски для бокового зазора 
        /// </summary>
        public AccuracyNormRangeLimits CouplingRangeLimits { get; set; }
            = new AccuracyNormRangeLimits();
    }
}
