/*
 * Backs one editable parameter table by wrapping the given rows in an observable collection and
 * exposing add and remove commands for the grid. An added row gets a fresh random id and a
 * localized default name, and it becomes the selection. Removal acts on the selected row and is
 * enabled only for editable rows.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using TFlex.Gears;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Interface
{
    public class PsParameterTableControlVM : BaseVM
    {
        public CommandHandler AddCommand { get; }
        public CommandHandler RemoveCommand { get; }

        /// <summary>
        /// Plain auto-property with no change notification. The remove command's enable state is
        /// re-queried by WPF rather than by this setter.
        /// </summary>
        public PsTableDefaultParameterVm SelectedItem { get; set; }

        private ObservableCollection<PsTableDefaultParameterVm> _items;
        public ObservableCollection<PsTableDefaultParameterVm> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                RaiseChanged(nameof(Items));
            }
        }

        public PsParameterTableControlVM(IEnumerable<PsTableDefaultParameterVm> items)
        {
            Items = new ObservableCollection<PsTableDefaultParameterVm>(items);
            AddCommand = new CommandHandler(AddRow, CanAddRow);
            RemoveCommand = new CommandHandler(RemoveRow, CanRemoveRow);
        }

        private bool CanRemoveRow()
        {
            return SelectedItem != null && !SelectedItem.IsReadOnly;
        }

        private void RemoveRow()
        {
            Items.Remove(SelectedItem);
        }

        private bool CanAddRow()
        {
            return true;
        }

        public void AddRow()
        {
            var item = new PsTableDefaultParameter();
            item.SetupRandomId();
            item.Name = Resources.IDS_PsParameterTable_AddRow;
            var vm = new PsTableDefaultParameterVm(item) { IsReadOnly = false };
            Items.Add(vm);
            // Selecting the new row lets the remove command act on it straight away.
            SelectedItem = vm;
        }
    }
}
