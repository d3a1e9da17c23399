namespace TFlex.Gears.GeneralUtils
{
    /// <summary>
    /// A list whose rows can be moved one place up or down.
    /// </summary>
    public interface ISwapableList
    {
        void MoveUp(int index);

        void MoveDown(int index);
    }
}
