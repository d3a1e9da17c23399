namespace TFlex.Gears.Plugin.Spline
{
    public enum InvoluteRangeLists
    {
        D1M1,     // 0
        D1M2,     // 1
        D2M1,     // 2
        D2M2,     // 3
        /// <summary>
        /// Members 0 to 3 are single lists, while Recomended and EntireList mix the GOST 6033 and
        /// ISO 4156 lists.
        /// </summary>
        Recomended,  // 4 - рекомендуемые - GOST6033, ISO 4156III
        EntireList  //5 - являются смешанными (ГОСТ 6033 и ISO 4156III)

    }
}
