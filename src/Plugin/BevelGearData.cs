namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Aggregates inputs and outputs for one bevel pair; all members start non-null.
    /// </summary>
    class BevelGearData
    {
        /// <summary>
        /// Параметры расчетния геометрия зубчатых конических колес
        /// в соответствии со стандартом ISO10300-2014
        /// </summary>
        public BevelStandardGeometricalParameters BevelStandardGeometricalParameters { get; set; } = 
            new BevelStandardGeometricalParameters();

        /// <summary>
        /// Класс выходных параметров конической передачи
        /// </summary>
        public BevelOutParameters BevelOutParameters{ get; set; } = 
            new BevelOutParameters();

        /// <summary>
        /// Класс общих данных
        /// </summary>
        public BevelTypeModelData BevelTypeModelData { get; set; } = 
                   new BevelTypeModelData();

        /// <summary>
        /// Степени точности по ГОСТ
        /// </summary>
        public BevelStandardAccuracyNumbersGost AccuracyGradesGost { get; set; } =
            new BevelStandardAccuracyNumbersGost();
    }
}
