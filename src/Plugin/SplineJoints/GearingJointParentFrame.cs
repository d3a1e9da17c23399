/*
 * Binds a joint side to a parent object and one of its steps in a dialog frame, for key, spline
 * and fit joints. The constructor builds the controls, puts the step list, binding option, release
 * button and object field into the frame, and subscribes them to the dialog events. Each Update
 * overload takes a handler and a side index (0 checks Shaft, 1 checks Hub) and disables the frame
 * when that side is in Subcommand mode. It then gets the side's ParentInformation and looks up the
 * parent ExternalOperation in the document. If found, it passes the parent into the creation info
 * and syncs the steps list. ParentSelect is the steps list: when isSaved is true it writes its
 * selection into the data, otherwise it rebuilds its items from the data and reselects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.FitJoints;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.SplineJoints
{
    class GearingJointParentFrame
    {
        internal FrameControl Parent { get; }
        internal StaticTextControl ChosenPluginEntity { get; }
        internal ParentSelect PluginEntityPartSelect { get; }
        internal ButtonControl PluginEntityReleaseButton { get; }
        public ObjectSelectControl ObjectSelected { get; }
        public EdgeBindingSelect BingindOption { get; }
        /// <summary>
        /// name becomes the frame header; the controls are placed and subscribed before any Update
        /// call fills them.
        /// </summary>
        internal GearingJointParentFrame(DialogEvents dialogEvents, String name)
        {
            Parent = new FrameControl();
            ChosenPluginEntity = new StaticTextControl();
            BingindOption = new EdgeBindingSelect { Label = Resources.IDS_Shaft_Geometry_EdgeBindingLabel };           
            PluginEntityReleaseButton = new ButtonControl() { Text = Resources.IDS_Bindings_PluginEntityReleaseButton };
            PluginEntityPartSelect = new ParentSelect(Resources.IDS_Shaft_Geometry_SplineJointShaftStep) { IsEnabled = true };

            ObjectSelected = new ObjectSelectControl { Label = Resources.IDS_Shaft_Geometry_BindingObject, IsRequired = false };

            Parent.AddControlsToParrent(ObjectSelected, PluginEntityPartSelect, BingindOption, PluginEntityReleaseButton);

            // Only controls subscribed here report their changes through dialogEvents to the joint
            // handler.
            dialogEvents.SubscribeToChanges(PluginEntityPartSelect);
            dialogEvents.SubscribeToChanges(PluginEntityReleaseButton);
            dialogEvents.SubscribeToChanges(ObjectSelected);
            dialogEvents.SubscribeToChanges(BingindOption);
            Parent.HeaderText = name;
        }

        /// <summary>
        /// Key-joint variant: reads creation info from CommonParameters.KeyCreationInfo. A side
        /// index other than 0 or 1 leaves Parent.IsEnabled unchanged.
        /// </summary>
        internal void Update(KeyJointDialogHandler handler, int entity)
        {
            var document = handler.Context.Document;
            var isSaved = handler.IsSaved;
            var keyJointInfo = handler.Input.CommonParameters.KeyCreationInfo;
            if (entity == 1)
            {
                Parent.IsEnabled = keyJointInfo.Hub != GearingCreationMode.Subcommand;
            }
            if (entity == 0)
            {
                Parent.IsEnabled = keyJointInfo.Shaft != GearingCreationMode.Subcommand;
            }
            // The returned ParentInformation carries ParentProxyId, SelectedId, EntityNumber and
            // BindingOption, which drive every step below.
            var parrentInfo = GearingAndJointHelper.GetParentInformationToBuild(handler.Input, entity);

            // For key joints the binding option and its second item are always shown, whatever the
            // parent type.
            BingindOption.Items[1].IsVisible = true;
            BingindOption.IsVisible = true;
            // The as-cast gives null when the id matches no object or a non-ExternalOperation;
            // then creation data and the step list are left as they were, and ObjectSelected is
            // cleared and hidden.
            var parent = document.GetObjectById(parrentInfo.ParentProxyId) as ExternalOperation;
            if (parent != null)
            {
                keyJointInfo.SetData(parent, parrentInfo.EntityNumber);
                
                // SelectedId 0 means no step is chosen yet. The flag is read before
                // ReviseAvailability runs, and only in that case the handler revises the first
                // selected step for this EntityNumber before the list is updated.
                var needCalculationParameters = parrentInfo.SelectedId == 0;
                handler.ReviseAvailability();
                if (needCalculationParameters == true)
                {
                    handler.ReviseFirstSelectedStepId(parrentInfo.EntityNumber);
                }
                // The joint's own id is stored in parrentInfo before it goes to the step list.
                parrentInfo.JointProxyId = handler.Input.CommonParameters.SelfId;
                PluginEntityPartSelect.Update(parrentInfo, isSaved);
            }
            // The value UpdateData returns, given the current option and isSaved, replaces
            // parrentInfo.BindingOption.
            parrentInfo.BindingOption = BingindOption.UpdateData(parrentInfo.BindingOption, isSaved);
            PluginEntityReleaseButton.IsEnabled = true;
            ObjectSelected.SetObject(parent);
            ObjectSelected.IsVisible = parent != null;
            BingindOption.IsEnabled = true;
        }

        /// <summary>
        /// Spline variant: the same sequence as the key variant without the availability and
        /// first-step revision, reading SplineCreationInfo.
        /// </summary>
        internal void Update(SplineJointDialogHandler handler, int entity)
        {
            var document = handler.Context.Document;
            var isSaved = handler.IsSaved;
            var keyJointInfo = handler.Input.SplineCreationInfo;

            var parrentInfo = GearingAndJointHelper.GetParentInformationToBuild(handler.Input, entity);

            if (entity == 1)
            {
                Parent.IsEnabled = keyJointInfo.Hub != GearingCreationMode.Subcommand;
            }
            else if (entity == 0)
            {
                Parent.IsEnabled = keyJointInfo.Shaft != GearingCreationMode.Subcommand;
            }
            // The binding option control and its second item are shown only when ParentObjectType
            // is not 102.
            BingindOption.Items[1].IsVisible = parrentInfo.ParentObjectType != 102;
            BingindOption.IsVisible = parrentInfo.ParentObjectType != 102;
            var parent = document.GetObjectById(parrentInfo.ParentProxyId) as ExternalOperation;
            if (parent != null)
            {
                keyJointInfo.SetData(parent, parrentInfo.EntityNumber);
                PluginEntityPartSelect.Update(parrentInfo, isSaved);
            }
            parrentInfo.BindingOption = BingindOption.UpdateData(parrentInfo.BindingOption, isSaved);
            PluginEntityReleaseButton.IsEnabled = true;
            ObjectSelected.SetObject(parent);
            ObjectSelected.IsVisible = parent != null;
            BingindOption.IsEnabled = true;
        }

        /// <summary>
        /// Fit variant: takes the document from handler._document and reads FitCreationInfo.
        /// </summary>
        internal void Update(FitJointsDialogHandler handler, int entity)
        {
            var document = handler._document;
            var isSaved = handler.IsSaved;
            var keyJointInfo = handler.Input.FitCreationInfo;

            var parrentInfo = GearingAndJointHelper.GetParentInformationToBuild(handler.Input, entity);

            if (entity == 1)
            {
                Parent.IsEnabled = keyJointInfo.Hub != GearingCreationMode.Subcommand;
            }
            else if (entity == 0)
            {
                Parent.IsEnabled = keyJointInfo.Shaft != GearingCreationMode.Subcommand;
            }
            BingindOption.Items[1].IsVisible = parrentInfo.ParentObjectType != 102;
            BingindOption.IsVisible = parrentInfo.ParentObjectType != 102;
            // Here the binding option is synced before the parent lookup, so it is updated even
            // when no parent is found.
            parrentInfo.BindingOption = BingindOption.UpdateData(parrentInfo.BindingOption, isSaved);

            var parent = document.GetObjectById(parrentInfo.ParentProxyId) as ExternalOperation;
            if (parent != null)
            {
                keyJointInfo.SetData(parent, parrentInfo.EntityNumber);
                PluginEntityPartSelect.Update(parrentInfo, isSaved);
            }
            PluginEntityReleaseButton.IsEnabled = true;
            ObjectSelected.SetObject(parent);
            BingindOption.IsEnabled = true;
        }
    }

    /// <summary>
    /// Drop-down of parent steps whose item ids are the step ids as strings.
    /// </summary>
    internal class ParentSelect : EnumerableSelectControl
    {
        public ParentSelect(String label) 
        {
            Label = label;
        }

        /// <summary>
        /// isSaved true copies the selection out into parrentInfo; false rebuilds the items from
        /// parrentInfo.
        /// </summary>
        internal void Update(ParentInformation parrentInfo, Boolean isSaved)
        {
            if(isSaved == true)
            {
                Save(parrentInfo);
            }
            else
            {
                Load(parrentInfo);
            }
        }

        /// <summary>
        /// Loads only when not saved, then returns the selected item's id as an int. When nothing
        /// is selected Convert.ToInt32 gets null and returns 0.
        /// </summary>
        internal int Update(int id, IEnumerable<ParentInformation.StepInfo> steps, TFProxyObjectsId proxyType, Boolean isSaved)
        {
            if (isSaved == false)
            {
                Load(id, steps, proxyType);
            }
            return Convert.ToInt32(SelectedItem?.Id);
        }

        /// <summary>
        /// SelectedId is overwritten only when its current value is among the item ids and an item
        /// is selected. Example: SelectedId 5, items "3","5","7", "7" selected gives 7; SelectedId
        /// 9 stays 9.
        /// </summary>
        internal void Save(ParentInformation parentInfo)
        {
            if (Items.ToList().Exists(it => it.Id == parentInfo.SelectedId.ToString()) == false)
            {
                return;
            }
            if (SelectedIndex > -1)
            {
                parentInfo.SelectedId = Convert.ToInt32(SelectedItem?.Id);
            }
        }

        /// <summary>
        /// Same rule as the other Save, on a ref id. The id is copied into a local because a ref
        /// parameter cannot be captured by the lambda.
        /// </summary>
        internal void Save(ref int id, TFProxyObjectsId proxyType)
        {
            var ID = id;
            if (Items.ToList().Exists(it => it.Id == $"{ID}") == false)
            {
                return;
            }
            if (SelectedIndex > -1) 
            {
                id = Convert.ToInt32(SelectedItem?.Id);
            }
        }

        /// <summary>
        /// The list is cleared and refilled inside the SuppressEvents scope, so the rebuild does
        /// not reach the dialog as user changes.
        /// </summary>
        internal void Load(int id, IEnumerable<ParentInformation.StepInfo> steps, TFProxyObjectsId proxyType)
        {
            using (SuppressEvents())
            {
                Items.Clear();
                IsEnabled = true;
                if (steps != null)
                {
                    steps.ToList().ForEach(it =>
                    {
                        var item = new SelectControlItem();
                        item.Text = it.Name;
                        item.Id = Convert.ToString(it.Id);
                        item.IsEnabled = it.IsEnabled;
                        Items.Add(item);
                    });
                }

                // With no steps, or an id not among them, the method returns before choosing an
                // index. A null steps list passes both checks, and FindIndex on the empty list
                // gives -1.
                if (IsEmpty(steps) == true || SelectionLost(id, steps) == true)
                {
                    return;
                }
                // FindIndex gives -1 when no item id matches, leaving nothing selected.
                SelectedIndex = Items.ToList().FindIndex(it => it.Id == $"{id}");
            }
        }

        /// <summary>
        /// Returns index only for 1..Count-1, otherwise 0 when items exist, else -1. With 3 items:
        /// 2 gives 2, 5 gives 0, 0 gives 0; with none, -1.
        /// </summary>
        private int SelectValidIndex(int index)
        {
            if (index > 0 && Items.Count - 1 >= index)
            {
                return index;
            }
            else if (Items.Count > 0)
            {
                return 0;
            }
            return -1;
        }

        /// <summary>
        /// parrentInfo.Steps must not be null, since foreach and Count use it directly.
        /// </summary>
        internal void Load(ParentInformation parrentInfo)
        {
            using (SuppressEvents())
            {
                Items.Clear();
                IsEnabled = true;
                foreach (var step in parrentInfo.Steps)
                {
                    var item = new SelectControlItem();
                    item.Text = step.Name;
                    item.Id = Convert.ToString(step.Id);
                    item.IsEnabled = step.IsEnabled;
                    Items.Add(item);
                }

                if (IsEmpty(parrentInfo) == true || SelectionLost(parrentInfo) == true)
                {
                    return;
                }
                SelectedIndex = Items.ToList().FindIndex(it => it.Id == $"{parrentInfo.SelectedId}");
            }
        }

        /// <summary>
        /// A null list counts as not empty; only a list with zero items returns true.
        /// </summary>
        internal Boolean IsEmpty(IEnumerable<ParentInformation.StepInfo> steps)
        {
            if (steps == null)
            {
                return false;
            }
            return steps.Count() == 0;
        }
        internal Boolean IsEmpty(ParentInformation parrentInfo)
        {
            return parrentInfo.Steps.Count == 0;
        }

        internal Boolean SelectionLost(ParentInformation parrentInfo)
        {
            return SelectionLost(parrentInfo.SelectedId, parrentInfo.Steps);
        }

        /// <summary>
        /// True when a non-null list has no step with this id; a null list never counts as lost.
        /// </summary>
        internal Boolean SelectionLost(int id, IEnumerable<ParentInformation.StepInfo> steps)
        {
            if (steps == null)
            {
                return false;
            }
            return steps.ToList().Exists(it => it.Id == id) == false;
        }
    }
}
