namespace TFlex.Gears.Plugin.Spline
{
    public enum MountingFaktor_Koc //  коэффициент закрепления Koc
    {
       /// <summary>
       /// The positions match the Fatcor_KоcCloud resources 1 to 3.
       /// </summary>
       RigidMounting, // 0 - Fatcor_KоcCloud_1 Жесткое закрепление
       LittleShifts, // 1 - Fatcor_KоcCloud_2 При небольших смещениях
       MovingUndrLoad //2 - Fatcor_KоcCloud_3 При перемещении под нагрузкой
    }
}
