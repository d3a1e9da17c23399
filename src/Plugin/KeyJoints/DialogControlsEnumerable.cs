/*
 * Drop-down selection controls filled from sequences of doubles, integers or strings, and two
 * controls that use them to move key-joint dialog data between the controls and the handler's
 * input. Each Load fills the list inside a SuppressEvents scope and then selects the item at the
 * requested position, falling back to the first item. KeyJointLengthSelect and
 * PluginEntityPartSelect each have an UpdateData that runs in one of two directions, chosen by
 * dialogHandler.IsSaved. When it is set, the current selection is written into the input.
 * Otherwise the list is rebuilt from the input.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class DoubleEnumerableSelectControl : EnumerableSelectControl
    {
        /// <summary>
        /// Each value is turned into text with the ToString(2) helper before filling. The fill and
        /// the selection both happen inside the SuppressEvents scope, which ends when the using
        /// block disposes it.
        /// </summary>
        internal void Load(IEnumerable<double> items, int selectedIndex)
        {
            using (SuppressEvents())
            {
                Fill(items
                    .Select(it => it.ToString(2)));

                // Skip(selectedIndex).FirstOrDefault() gives null when the index is past the end,
                // and the first item is then used instead. With 3 items, index 1 selects the
                // second item and index 5 selects the first. A negative index skips nothing and
                // also selects the first item. An empty list leaves item null, so nothing is
                // selected.
                var item = Items
                               .Skip(selectedIndex)
                               .FirstOrDefault()
                           ?? Items.FirstOrDefault();

                item?.Select();
            }
        }
    }

    internal class IntegerEnumerableSelectControl : EnumerableSelectControl
    {
        internal void Load(IEnumerable<int> items, int selectedIndex)
        {
            using (SuppressEvents())
            {
                Fill(items
                    .Select(it => it.ToString()));

                var item = Items
                               .Skip(selectedIndex)
                               .FirstOrDefault()
                           ?? Items.FirstOrDefault();

                item?.Select();
            }
        }
    }

    internal class StringEnumerableSelectControl : EnumerableSelectControl
    {
        internal void Load(IEnumerable<string> items, int selectedIndex)
        {
            using (SuppressEvents())
            {
                Fill(items);

                var item = Items
                               .Skip(selectedIndex)
                               .FirstOrDefault()
                           ?? Items.FirstOrDefault();

                item?.Select();
            }
        }

        /// <summary>
        /// Flags are matched to items by position, and the loop stops at the shorter of the two
        /// sequences. With 4 items and 2 flags, items 0 and 1 are set and items 2 and 3 keep their
        /// current state. The availability sequence is enumerated again by Count() and ElementAt on
        /// every pass.
        /// </summary>
        internal void LoadAvailability(IEnumerable<bool> availability)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (availability.Count() <= i)
                    break;
                Items.ElementAt(i).IsEnabled = availability.ElementAt(i);
            }
        }
    }

    internal class KeyJointLengthSelect : DoubleEnumerableSelectControl
    {
        internal KeyJointLengthSelect()
        {
            Label = Resources.IDS_KeyJoint_Parallel_Assembly_Length;
        }

        /// <summary>
        /// When saved, the selected index is stored as LengthNumber. The length at that index is
        /// copied only when the index is 0 or more, so -1 (no selection) leaves CurrentLength
        /// unchanged but stores -1. When not saved, the index of CurrentLength is looked up first
        /// and the list is then loaded with it selected.
        /// </summary>
        public void UpdateData(KeyJointDialogHandler dialogHandler)
        {
            var length = dialogHandler.Input.ParallelKey.Assembly;

            if (dialogHandler.IsSaved)
            {
                length.LengthNumber = SelectedIndex;
                if (SelectedIndex >= 0)
                    length.CurrentLength = length.AvailableLengths[length.LengthNumber];
            }
            else
            {
                length.LengthNumber = GetLengthNumber(length.AvailableLengths, length.CurrentLength);
                Load(length.AvailableLengths, length.LengthNumber);
            }
        }


        /// <summary>
        /// The match uses exact double equality, and 0 is returned when nothing matches. For
        /// lengths [10, 12, 14], a current length of 12 gives 1, while 13 gives 0 and so selects
        /// the first length.
        /// </summary>
        public int GetLengthNumber(List<double> lengths, double currentLength)
        {
            for (int i = 0; i < lengths.Count; i++)
            {
                if (lengths[i] == currentLength)
                    return i;
            }

            return 0;
        }
    }

    internal class PluginEntityPartSelect : StringEnumerableSelectControl
    {
        /// <summary>
        /// UpdateData handles only the values 102 and 103, and any other value makes it throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public readonly int PluginEntityTypeId;

        internal PluginEntityPartSelect(string label, int pluginEntityTypeId)
        {
            Label = label;
            PluginEntityTypeId = pluginEntityTypeId;
        }

        /// <summary>
        /// When saved, the selected index goes into either SelectedWheelPartId or
        /// SelectedShaftPartId, and the matching Hub or Shaft mode is set to OnPluginDetail. The
        /// parent's proxy object is then looked up in the document. When not saved, the list of
        /// part names is loaded instead.
        /// </summary>
        public void UpdateData(KeyJointDialogHandler dialogHandler)
        {
            var model = dialogHandler.Context.Document;
            var input = dialogHandler.Input.CommonParameters;
            SplineJoints.ParentInformation parent = null;

            // For 102 this is true when the hub parent is a wheel. For 103 it is true
            // unless the shaft parent is a wheel, and then the selection is applied to the
            // hub instead.
            var isHubIsInternalPartOfHubInternal = true;
            // The flag is computed before either branch. For an id other than 102 or 103 it stays
            // true, but both branches then throw.
            switch (PluginEntityTypeId)
            {
                case 102:
                    isHubIsInternalPartOfHubInternal = input.KeyCreationInfo.HubParent.ParentObjectType == (int)TFProxyObjectsId.Wheel;
                    break;
                case 103:
                    isHubIsInternalPartOfHubInternal = input.KeyCreationInfo.ShaftParent.ParentObjectType != (int)TFProxyObjectsId.Wheel;
                    break;
            }

            if (dialogHandler.IsSaved)
            {
                switch (PluginEntityTypeId)
                {
                    case 102:
                        input.SelectedWheelPartId = SelectedIndex;
                        parent = dialogHandler.Input.CommonParameters.KeyCreationInfo.HubParent;
                        dialogHandler.Input.CommonParameters.KeyCreationInfo.Hub = GearingCreationMode.OnPluginDetail;
                        break;
                    case 103:
                        if (isHubIsInternalPartOfHubInternal)
                        {
                            input.SelectedShaftPartId = SelectedIndex;
                            parent = dialogHandler.Input.CommonParameters.KeyCreationInfo.ShaftParent;
                            dialogHandler.Input.CommonParameters.KeyCreationInfo.Shaft = GearingCreationMode.OnPluginDetail;
                        }
                        else
                        {
                            input.SelectedWheelPartId = SelectedIndex;
                            parent = dialogHandler.Input.CommonParameters.KeyCreationInfo.HubParent;
                            dialogHandler.Input.CommonParameters.KeyCreationInfo.Hub = GearingCreationMode.OnPluginDetail;
                        }
                        break;
                    default:
                        throw new System.ArgumentOutOfRangeException(PluginEntityTypeId.ToString(), "Wrong detail id");
                }

                // If the object found is not an ExternalOperation, no joint data is written. The
                // part id and creation mode set above are kept.
                if (model.GetObjectById(parent.ParentProxyId) is TFlex.Model.Model3D.ExternalOperation parentDetail)
                {
                    dialogHandler.Input.CommonParameters.KeyCreationInfo.SetData(parentDetail, parent.EntityNumber);

                    // An EntityNumber of 0 gives the joint id to the shaft parent, and any other
                    // number gives it to the hub parent.
                    if (parent.EntityNumber == 0)
                    {
                        dialogHandler.Input.CommonParameters.KeyCreationInfo.ShaftParent.JointProxyId = dialogHandler.Input.CommonParameters.SelfId;
                    }

                    else
                    {
                        dialogHandler.Input.CommonParameters.KeyCreationInfo.HubParent.JointProxyId = dialogHandler.Input.CommonParameters.SelfId;
                    }
                }
            }
            else
            {
                // Both 103 cases load AvailableShaftOuterPartNames. They differ only in which
                // connected entity supplies the selected index.
                switch (PluginEntityTypeId)
                {
                    case 102:
                        Load(input.AvailableWheelInnerPartNames, input.ConnectedHubPluginEntity.SelectedIndex);
                        break;
                    case 103:
                        if (isHubIsInternalPartOfHubInternal)
                            Load(input.AvailableShaftOuterPartNames, input.ConnectedShaftPluginEntity.SelectedIndex);
                        else
                            Load(input.AvailableShaftOuterPartNames, input.ConnectedHubPluginEntity.SelectedIndex);
                        break;
                    default:
                        throw new System.ArgumentOutOfRangeException(PluginEntityTypeId.ToString(), "Wrong detail id");
                }
            }
        }
    }
}
