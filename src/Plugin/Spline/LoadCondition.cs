namespace TFlex.Gears.Plugin.Spline
{
    public enum LoadCondition // Технологические Условия Нагружения
    {
        Light, // 0 - Channel_1 Легкие, без ударов
        Middle, // 1 - Channel_2 Средние, умеренные удары
        Heavy  // 2 - Channel_3 Тяжелые, сильные удары
    }
}
