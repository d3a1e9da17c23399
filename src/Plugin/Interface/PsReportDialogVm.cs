using System.Collections.Generic;
using System.Linq;

namespace TFlex.Gears.Plugin.Interface
{
    /// <summary>
    /// The table report dialog's model: the fragment pages that can be put on a report, which of
    /// them the user checked, and whether the report is brief or full.
    /// </summary>
    internal class PsReportDialogVm : BaseVM
    {
        public List<FragmentPageItemVm> Pages { get; }

        public PsReportType PsReportType { get; set; } = PsReportType.Brief;

        public PsReportDialogVm(IEnumerable<FragmentPageItem> pages)
        {
            Pages = pages.Select(page => new FragmentPageItemVm(page)).ToList();
        }

        /// <summary>
        /// Checks every page, or unchecks them all when all are checked already.
        /// </summary>
        public void ToggleFragmentSelection()
        {
            bool select = !Pages.All(page => page.IsSelected);
            foreach (var page in Pages)
            {
                page.IsSelected = select;
            }
        }
    }

    /// <summary>
    /// A row of the table report dialog: one fragment and the page of it that the report uses.
    /// </summary>
    internal class FragmentPageItemVm : BaseVM
    {
        private bool _isSelected;

        public FragmentPageItem Item { get; }

        public FragmentPageItem.PageInfo SelectedPageInfo { get; set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaiseChanged(nameof(IsSelected));
            }
        }

        public FragmentPageItemVm(FragmentPageItem item)
        {
            Item = item;
            SelectedPageInfo = item.Pages?.FirstOrDefault();
        }
    }
}
