/*
 * View model holding the list of planetary gears to choose from and the current selection, which
 * raises a change notification on every set.
 */
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Gears.Plugin.Interface
{
    internal class MechanismChooserWindowVM : BaseVM
    {
        private SingleRowPlanetaryGear _selectedItem;

        public IEnumerable<SingleRowPlanetaryGear> Items { get; private set; }

        public SingleRowPlanetaryGear SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                RaiseChanged(nameof(SelectedItem));
            }
        }

        public MechanismChooserWindowVM(IEnumerable<SingleRowPlanetaryGear> items)
        {
            // Reverse is deferred LINQ. Items lists the source in reverse order and re-reads the
            // source each time it is enumerated.
            Items = items.Reverse();
        }
    }
}
