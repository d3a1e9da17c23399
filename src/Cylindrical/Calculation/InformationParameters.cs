namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Extra informational values shown to the user.
    /// </summary>
    class InformationParameters
    {
        /// <summary>
        /// Угол наклона зуба по вершине
        /// </summary>
        public double ToothLeaningAngleForTip { get; set; }
    }
}
