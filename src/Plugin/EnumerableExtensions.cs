using System.Collections.Generic;

namespace TFlex.Gears.Plugin
{
    internal static class EnumerableExtensions
    {
        /// <summary>
        /// The items of a sequence with their zero-based positions, for a foreach that needs both.
        /// </summary>
        public static IEnumerable<(T Item, int Index)> WithIndex<T>(this IEnumerable<T> source)
        {
            int index = 0;
            foreach (var item in source)
            {
                yield return (item, index);
                index++;
            }
        }
    }
}
