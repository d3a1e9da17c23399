namespace TFlex.Gears.Cylindrical.Calculation
{
    // Значения угла поворота профиля
    internal class ProfileRotationAngle
    {
        /// <summary>
        /// Угол поворота профиля шестерни.
        /// </summary>
        public double PinionAngle { get; set; }

        /// <summary>
        /// Угол поворота профиля шестерни.
        /// </summary>
        public double PinionAngleActive { get; set; }

        /// <summary>
        /// Угол поворота профиля колеса.
        /// </summary>
        public double GearAngle { get; set; }

        /// <summary>
        /// Angle type for the pinion profile rotation.
        /// </summary>
        public Plugin.AngleType PinionAngleType { get; set; }

        /// <summary>
        /// Угол поворота профиля колеса по оси Y.
        /// </summary>
        public Plugin.AngleType GearAngleType { get; set; }

        /// <summary>
        /// Привязка.
        /// </summary>
        public TypeBinding TypeBinding { get; set; }

        /// <summary>
        /// Корректировки угла боковой стороны профиля зуба колеса.
        /// </summary>
        public double GearCorrectedRotationAngle { get; set; }

        /// <summary>
        /// Корректировки угла боковой стороны профиля зуба шестерни.
        /// </summary>
        public double PinionCorrectedRotationAngle { get; set; }

        /// <summary>
        /// Корректировки угла боковой стороны профиля зуба колеса.
        /// </summary>
        public double GearCorrectedOffsetY { get; set; }

        /// <summary>
        /// Корректировки угла боковой стороны профиля зуба шестерни.
        /// </summary>
        public double PinionCorrectedOffsetY { get; set; }

        /// <summary>
        /// Extra Y offset added to the gear correction.
        /// </summary>
        public double AdditionalGearCorrectedOffsetY { get; set; }

        // Тип углового расположения объектов шестерня-кривые вершин/ колесо – кривые вершин
        public ObjectsTypeAngle PinionObjectsType { get; set; }

        /// <summary>
        /// Angular placement type for the gear objects.
        /// </summary>
        public ObjectsTypeAngle GearObjectsType { get; set; }

        // При привязке к нужно понимать, шестеренка какая -- А или Б...
        // Если А -- то привязка идет по верхней точке S
        // Если Б -- привязывается угол 1-й вершины
        public double BindingAdditionalRotationPinion { get; set; }

        /// <summary>
        /// Extra rotation used for gear binding, in the same way as for the pinion.
        /// </summary>
        public double BindingAdditionalRotationGear { get; set; }
    }
}
