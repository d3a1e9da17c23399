// Replacement for the FastReport library (not served by any registry): the unit sizes that the
// plug-in lays its reports out in. Report units are screen pixels at 96 dpi.
namespace FastReport.Utils
{
    public static class Units
    {
        /// <summary>Report units in one centimetre: 96 / 2.54.</summary>
        public const float Centimeters = 96f / 2.54f;
    }
}
