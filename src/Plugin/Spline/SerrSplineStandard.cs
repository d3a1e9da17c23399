namespace TFlex.Gears.Plugin.Spline
{
    public enum SerrSplineStandard
    {
        OST100092, // 0 - SERRAT_USTD_TYPE_1 Зуб под углом 45о (ОСТ 100092)
        DIN5481 // 1 - SERRAT_USTD_TYPE_2 Зуб под углом 30о (DIN5481)
    }
}
