namespace TFlex.Gears.Plugin.Spline
{
    public enum OilFaktor_Kc //коэффициент смазывания Kc
    {
        /// <summary>
        /// The positions match the Fatcor_KcOily resources 1 to 3.
        /// </summary>
        RichOilWithoutSlurry, // 0 - Fatcor_KcOily_1 Обильное смазывание без шлама, чистые жидкие масла
        AverOil, // 1 - Fatcor_KcOily_2 Среднее обильное смазывание
        PoorOilWithSlurry //2 - Fatcor_KcOily_3 Скудное смазывание, при наличии шлама
    }
}
