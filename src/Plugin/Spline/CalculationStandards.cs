namespace TFlex.Gears.Plugin.Spline
{
    public enum CalculationStandards
    {
        /// <summary>
        /// The trailing comments give the int value each member returns; moving a member would
        /// change those values.
        /// </summary>
        GOST21425,  // ГОСТ (return 0)
        Anuriev,  // Анурьев (return 1)
        Niemann   // Немэ (return 2)
    }
}
