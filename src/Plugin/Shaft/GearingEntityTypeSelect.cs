/*
 * Selector of the gearing entity on a shaft step, whose list depends on the step's modification.
 * Reload clears the items and refills them from the enum that matches the modification. UpdateData
 * either stores the selected index into EntityNumber or, when loading, reloads for
 * SelectedProxyType and restores the stored index. Both the rebuild and the restore run inside
 * SuppressEvents scopes.
 */
using System;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class GearingEntityTypeSelect : EnumerableSelectControl
    {
        public void Reload(ShaftStepModification mod)
        {
            using (SuppressEvents())
            {
                // Visibility is reset to shown on every reload; only the joint-part branch hides
                // it again, and a modification not listed in the switch leaves an empty, visible
                // list.
                IsVisible = true;
                Items.Clear();

                // In every branch the items follow Enum.GetValues order, so an item's index is its
                // position there, and that position is what EntityNumber stores.
                switch (mod)
                {
                    case ShaftStepModification.None:
                    case ShaftStepModification.Spline:
                    case ShaftStepModification.Key:
                    case ShaftStepModification.Fit:
                        {
                            // Шлицы, шпонки, посадки
                            foreach (JointPart type in (JointPart[])Enum.GetValues(typeof(JointPart)))
                                Items.Add(new SelectControlItem { Text = ShaftNames.GetDescription(type) ?? "" });

                            // The joint-part entries are still filled in even though the control
                            // is hidden here.
                            IsVisible = false;

                            break;
                        }
                    case ShaftStepModification.CylinderGear:
                        {
                            // Прямозубое и косозубое зубчатое колесо
                            foreach (CylindricalGearEntity type in (CylindricalGearEntity[])Enum.GetValues(typeof(CylindricalGearEntity)))
                                Items.Add(new SelectControlItem { Text = WheelEnumNames.GetDescription(type) ?? "" });
                            break;
                        }
                    case ShaftStepModification.BevelGear:
                        {
                            // Коническое зубчатое колесо
                            foreach (BevelGearEntity type in (BevelGearEntity[])Enum.GetValues(typeof(BevelGearEntity)))
                                Items.Add(new SelectControlItem { Text = WheelEnumNames.GetDescription(type) ?? "" });

                            break;
                        }
                    case ShaftStepModification.WormGear:
                        {
                            // Червячное колесо
                            foreach (WormGearEntity type in (WormGearEntity[])Enum.GetValues(typeof(WormGearEntity)))
                                Items.Add(new SelectControlItem { Text = WheelEnumNames.GetDescription(type) ?? "" });

                            break;
                        }
                }
            }
        }

        public void UpdateData(ShaftStepModificationInput modification, bool isSaved)
        {
            if (isSaved)
            {
                // Saving stores only the index and returns without rebuilding the list.
                modification.EntityNumber = SelectedIndex;
                return;
            }

            using (SuppressEvents())
            {
                // The list is rebuilt for the stored modification before the index is applied, so
                // EntityNumber indexes into that modification's entries.
                Reload(modification.SelectedProxyType);

                SelectedIndex = modification.EntityNumber;
                // SelectedItem is also set, but only when the index falls within the rebuilt
                // items.
                if (Utils.IsValidIndex(Items.ToList(), SelectedIndex))
                    SelectedItem = Items[SelectedIndex];
            }
        }
    }
}
