namespace TFlex.Gears.Plugin.Spline
{
    public enum LoadVariabilityFactor //  Фактор изменчивости нагрузки
    {
        /// <summary>
        /// The members are not ordered by severity: Heavy is at 1 and Light at 4, so a comparison
        /// between members does not rank the load.
        /// </summary>
        Constant, // 0 - Dynamics_and_Resource_1 Постоянная
        Heavy, //1 - Dynamics_and_Resource_2 Весьма тяжелая
        AverEqualProb, // 2 - Dynamics_and_Resource_3 Средняя равновероятная
        AverNorm, // 3 - Dynamics_and_Resource_4 Средняя нормальная
        Light // 4 - Dynamics_and_Resource_5 Легкая
    }
}
