namespace TFlex.Gears.Plugin.Spline
{
    public enum ModuleOst086
    {
        /// <summary>
        /// Each position matches the Module resource named on its line, from index 0 up to 7.
        /// </summary>
        M050,   // 0 - Module_050
        M080,   // 1 - Module_080
        M100,   // 2 - Module_100
        M125,   // 3 - Module_125
        M150,   // 4 - Module_150
        M200,   // 5 - Module_200
        M250,   // 6 - Module_250
        M300    // 7 - Module_300
    }
}
