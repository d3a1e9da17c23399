/*
 * Fixed shaft label size, both dimensions 24, exposed as get-only static values.
 */
namespace TFlex.Gears.Plugin.Machinery
{
    public static  class MachineryShaftLabelsSettings
    {
        public static int Height { get; } = 24;

        public static int Widht { get; } = 24;
    }
}
