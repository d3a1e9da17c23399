namespace TFlex.Gears.Plugin
{
    using System;

    /// <summary>
    /// Материал, назначенный на фрагмент.
    /// Используется во время выполнения оптимизации.
    /// </summary>
    [Serializable]
    public class GearMaterial
    {
        /// <summary>
        /// Starts as the default fragment material name. The elastic data are 0 until set.
        /// </summary>
        public string Name { get; set; } = Constants.DefaultFragmentMaterial;

        public double PoissonRatio { get; set; }

        public double ElasticModulus { get; set; }
    }
}
