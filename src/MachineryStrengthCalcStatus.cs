namespace TFlex.Gears
{
    /// <summary>
    /// Состояние расчета на прочность объекта Machinery. Значения код пока не задает
    /// </summary>
    public enum MachineryStrengthCalcStatus
    {
    }
}
