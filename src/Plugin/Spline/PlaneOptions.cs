namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Состояние плоскости. Выразженное в ориентации вертикальной и горизонтальной оси, а также оси главной нормали.
    /// Где ось - это координата в 3д пространстве.
    /// </summary>
    public class PlaneOptions
    {
        /// <summary>
        /// Ось координат
        /// </summary>
        internal enum Axis
        {
            X, Y, Z
        }

        /// <summary>
        /// Ось, которая совпадает с вертикалью
        /// </summary>
        internal Axis Vertical { get; set; }

        /// <summary>
        /// Ось, которая сосовпадает с горизонталью
        /// </summary>
        internal Axis Horizontal { get; set; }

        /// <summary>
        /// Ось, которая не совпадает с текущей вертикалью и горизонталью.
        /// Практически, это координата перпендикулярная к плоскости
        /// </summary>
        internal Axis Depth { get; }

        internal PlaneOptions(Axis vertical, Axis horizontal)
        {
            Vertical = vertical;
            Horizontal = horizontal;
            // Depth is computed only here. Later changes to Vertical or Horizontal leave it stale.
            Depth = FindDepthAxis();
        }

        /// <summary>
        /// Определить ось глубины на основе оси вертикали и горизонтали
        /// </summary>
        private Axis FindDepthAxis()
        {
            // If Vertical equals Horizontal, two axes qualify and the last one in X, Y, Z order
            // wins. For example, Y,Y gives Z.
            Axis result = Axis.X;

            var axises = new Axis[] {Axis.X, Axis.Y, Axis.Z};

            foreach (var axis in axises)
            {
                if (axis != Vertical && axis != Horizontal)
                {
                    result = axis; 
                }
            }

            return result;
        }
    }
}
