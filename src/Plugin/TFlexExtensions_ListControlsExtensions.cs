/*
 * Blanks a simple list by setting the content, tooltip and icon of each cell to null, either
 * across all rows or in one row. The row and column counts stay unchanged.
 */
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin
{
	internal static partial class TFlexExtensions
	{
		public static void ResetListData(this SimpleListControl list)
		{
			const int startIndex = 0;
			int rowsCount = list.RowCount;
			int columnsCount = list.ColumnCount;

			for (int i = startIndex; i < rowsCount; i++)
			{
				for (int j = startIndex; j < columnsCount; j++)
				{
					list.SetContent(i, j, null);
					list.SetToolTip(i, j, null);
					list.SetIcon(i, j, null);
				}
			}
		}

		public static void ResetRowData(this SimpleListControl list, int rowIndex)
		{
			const int startIndex = 0;
			int columnsCount = list.ColumnCount;

			for (int j = startIndex; j < columnsCount; j++)
			{
				list.SetContent(rowIndex, j, null);
				list.SetToolTip(rowIndex, j, null);
				list.SetIcon(rowIndex, j, null);
			}
		}
	}
}
