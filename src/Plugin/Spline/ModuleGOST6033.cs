namespace TFlex.Gears.Plugin.Spline
{
    public enum ModuleGOST6033
    {
        /// <summary>
        /// Each position matches the DModule resource named on its line, from index 0 up to 14.
        /// </summary>
        M050,   // 0 - DModule_050
        M060,   // 1 - DModule_060
        M080,   // 2 - DModule_080
        M100,   // 3 - DModule_100
        M125,   // 4 - DModule_125
        M150,   // 5 - DModule_150
        M200,   // 6 - DModule_200
        M250,   // 7 - DModule_250
        M300,   // 8 - DModule_300
        M350,   // 9 - DModule_350
        M400,   // 10 - DModule_400
        M500,   // 11 - DModule_500
        M600,   // 12 - DModule_600
        M800,   // 13 - DModule_800
        M1000   // 14 - DModule_1000
    }
}
