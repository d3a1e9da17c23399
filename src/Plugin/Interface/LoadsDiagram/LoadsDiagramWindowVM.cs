/*
 * Holds the load lines passed to the constructor and the scheme object currently selected. Items
 * is assigned only in the constructor. Every assignment to SelectedItem raises a change
 * notification named SelectedItem, even when the value does not change.
 */
using System.Collections.Generic;

namespace TFlex.Gears.Plugin.Interface.LoadsDiagram
{
    class LoadsDiagramWindowVM : BaseVM
    {
        #region Свойства

        public List<MachineryLoadLine> Items { get; private set; }

        /// <summary>
        /// Выбранный элемент механизма
        /// </summary>
        public LoadDiagramSchemeObject SelectedItem
        {
            get => _selectedItem;
            set
            {
                _selectedItem = value;
                RaiseChanged(nameof(SelectedItem));
            }
        }

        #endregion

        #region Поля
        
        private LoadDiagramSchemeObject _selectedItem;
        
        #endregion

        #region Конструкторы

        public LoadsDiagramWindowVM(List<MachineryLoadLine> items)
        {
            Items = items;
        }

        #endregion
    }
}
