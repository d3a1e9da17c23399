namespace TFlex.Gears.Plugin.Interface.KeyJoints
{
    /// <summary>
    /// A value plus a flag telling whether the standard value is used instead.
    /// </summary>
    internal class KeyJointToleranceParameter
    {
        #region Свойства
        /// <summary>
        /// Величина
        /// </summary>
        public double Value { get; set; }
        /// <summary>
        /// Использование значения по стандарту
        /// </summary>
        public bool IsByStandard { get; set; }

        #endregion
    }
}
