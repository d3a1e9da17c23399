namespace TFlex.Gears
{
    /// <summary>
    /// Сторона соединения, которой объект Machinery касается связанной детали:
    /// вал (шестерня, обод) — первая/наружная, ступица (колесо) — вторая/внутренняя
    /// </summary>
    public enum MachineryObjectEntity
    {
        FirstOrOuterFace,
        SecondOrInnerFace
    }
}
