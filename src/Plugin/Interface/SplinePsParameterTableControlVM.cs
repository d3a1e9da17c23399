/*
 * Holds one table of spline parameter rows with add and remove commands. The constructors create
 * the ObservableCollection before any row goes in. AddRow appends an editable row that is flagged
 * for the report and selects it. RemoveCommand removes the selected row only when that row is not
 * read-only.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using TFlex.Gears.Plugin.Spline;

namespace TFlex.Gears.Plugin.Interface
{
    public class SplinePsParameterTableControlVM : BaseVM
    {
        public CommandHandler AddCommand { get; private set; }
        public CommandHandler RemoveCommand { get; private set; }
        public SplinePsTableDefaultParameterVm SelectedItem { get; set; }
        public ObservableCollection<SplinePsTableDefaultParameterVm> Items
        {
            get => _items;
            set
            {
                _items = value;
                RaiseChanged("Items");
            }
        }

        private ObservableCollection<SplinePsTableDefaultParameterVm> _items;

        #region Constructors
        public SplinePsParameterTableControlVM(List<SplinePsTableDefaultParameterVm> items)
        {
            // InitItems must run first, because Items is null until it creates the collection.
            InitItems();
            items.ForEach(it => Items.Add(it));
        }

        public SplinePsParameterTableControlVM()
        {
            InitItems();
        }
        #endregion

        private void InitItems()
        {
            Items = new ObservableCollection<SplinePsTableDefaultParameterVm>();
            AddCommand = new CommandHandler(AddRow, CanAddRow);
            RemoveCommand = new CommandHandler(RemoveRow, CanRemoveRow);
        }

        /// <summary>
        /// False when nothing is selected or the selected row is read-only.
        /// </summary>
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
            var vm = new SplinePsTableDefaultParameterVm(new SplineTableParameter()
            {
                Name = Properties.Resources.IDS_PsParameterTable_AddRow,
                IncludeInReport = true,
            });

            // Для того чтобы иметь доступ к строке и заголовку
            // строка и заголовок делаются доступными для редактирования.
            vm.IsReadOnly = false;

            Items.Add(vm);
            // Selecting the new, editable row lets RemoveCommand act on it right away.
            SelectedItem = vm;
        }
    }
}
