/*
 * Defines the contract for rope standard data: it returns type-size entries, and each entry
 * carries an index, an id and a name.
 */
using System.Collections.Generic;

namespace TFlex.Gears.Plugin.RopeBaseCommand
{
	internal abstract class RopeStandardDataBase
	{
		public abstract List<RopeSizeTypeItem> GetTypeSizeNames();
	}

	internal class RopeSizeTypeItem
	{
		internal int Index { get; set; }
		internal int Id { get; set; }
		internal string Name { get; set; }
	}
}
