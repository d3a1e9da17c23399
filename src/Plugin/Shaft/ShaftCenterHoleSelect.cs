/*
 * Size selector for a center hole that lists the designations of the standard held in
 * CenterHoleStandardBase and exchanges the selected index with it. The item list is rebuilt only
 * on load, and only when the standard type differs from the one last loaded.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using static TFlex.Gears.Plugin.Shaft.ShaftNames;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class ShaftCenterHoleSelect : EnumerableSelectControl
    {
        /// <summary>
        /// Standard type the current items were built for; null until the first load.
        /// </summary>
        private CenterHoleStandardTypes? _currentType = null;
        internal ShaftCenterHoleSelect()
        {
            Label = Resources.IDS_SplineJoint_MainParams_TypeSize;
        }

        public void UpdateData(CenterHoleStepInput.CenterHoleStandardBase data, bool isSaved)
        {
            using (SuppressEvents())
            {
                if (data.Type != _currentType && !isSaved)
                {
                    // Switching from one standard to another resets the stored index to 0; on the
                    // very first load the stored index is kept.
                    if (_currentType.HasValue)
                        data.SelectedIndex = 0;

                    _currentType = data.Type;
                    var designations = data.Designations;
                    Items.Clear();
                    foreach (var des in designations)
                        Items.Add(new SelectControlItem { Text = des.Item2, IsVisible = des.Item1 });

                    using (SuppressEvents())
                    {
                        SelectedIndex = data.SelectedIndex;
                    }
                }
            }

            if (isSaved)
            {
                data.SelectedIndex = SelectedIndex;
                return;
            }

            using (SuppressEvents())
            {
                SelectedIndex = data.SelectedIndex;
            }
        }
    }
}
