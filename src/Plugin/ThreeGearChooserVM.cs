/*
 * View model for picking one chain from a list; it shows the items in reverse order and announces
 * each selection change.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Interface;

namespace TFlex.Gears.Plugin
{
	class ThreeGearChooserVM : BaseVM
	{
		private ThreePinionChain _selectedItem;

		public IEnumerable<ThreePinionChain> Items { get; private set; }
		
		public ThreePinionChain SelectedItem
		{
			get	{ return _selectedItem; }
			set
			{
				_selectedItem = value;
				RaiseChanged(nameof(SelectedItem));
			}
		}

		public ThreeGearChooserVM(IEnumerable<ThreePinionChain> items)
		{
			// Reverse is deferred, so the source is reversed again each time Items is enumerated.
			Items = items.Reverse();
		}
	}
}
