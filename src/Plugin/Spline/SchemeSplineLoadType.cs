namespace TFlex.Gears.Plugin.Spline
{
    public enum SchemeSplineLoadType // для расчета прочности шлицевого соединения
    {
        Rotation, // 0 - Diagram_1
        Torque,   // 1 - Diagram_2
        Axial,    // 2 - Diagram_3
        Radial   // 3 - Diagram_4
    }
}
