namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Numbers the keyway calculation uses in its formulas.
    /// </summary>
    public static class ApplicationConstants
    {
        /// <summary>
        /// Factor between a half and a whole size, for example a keyway width counted on both
        /// sides of the key.
        /// </summary>
        public const double DoubleNumber = 2;
    }
}
