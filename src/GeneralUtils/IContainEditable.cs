namespace TFlex.Gears.GeneralUtils
{
    /// <summary>
    /// A list edited from a list control: an element can be put after or before a row, or a row
    /// removed.
    /// </summary>
    public interface IContainEditable<T>
    {
        void AddAfter(int index, T element);

        void AddBefore(int index, T element);

        void Remove(int index);
    }
}
