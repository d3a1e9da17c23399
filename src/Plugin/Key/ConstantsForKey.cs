namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Numbers that the calculation of keys from non-table data uses: column indices of the facet
    /// table, rounding digits, width limits and the shaft-diameter factors of the key sizes.
    /// </summary>
    public static class ConstantsForKey
    {
        public const int Value_0 = 0;
        public const int Value_1 = 1;
        public const int Value_2 = 2;
        public const int Value_3 = 3;
        public const int Value_4 = 4;
        public const int Value_5 = 5;
        public const int Value_10 = 10;
        public const int Value_45 = 45;

        public const double Value_0_068 = 0.068;
        public const double Value_0_07 = 0.07;
        public const double Value_0_1 = 0.1;
        public const double Value_0_25 = 0.25;
        public const double Value_0_3 = 0.3;
        public const double Value_0_4 = 0.4;
        public const double Value_0_5 = 0.5;
    }
}
