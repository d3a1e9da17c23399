/*
 * Dialog pieces for binding a gear to an object in the model document. ProxyInDocumentSelect lists
 * the names of document external operations of the requested types, keeps their object ids in a
 * parallel list, and maps a selection back to an id. Index 0 of that list is kept for a prompt or
 * a no-operations entry. GearingParentFrame builds a framed group of controls. For cylindrical,
 * bevel or worm pairs it looks up the stored parent object by id, passes it into the pinion or
 * gear parent data, syncs the binding option, the part select and the object display, and sets
 * whether the part select is enabled.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    internal class ProxyInDocumentSelect : EnumerableSelectControl
    {
        /// <summary>
        /// Type filter passed to GetExternalOperationsFromDocument on every fill.
        /// </summary>
        internal readonly TFProxyObjectsId[] DesiredOperatonTypes;
        /// <summary>
        /// Operation ids in the order their names are added to Items. GetOperationId reads them
        /// with an offset of one, which lines up with Items when the prompt sits at index 0.
        /// </summary>
        private List<ulong> OperationsToDisplay { get; set; } = new List<ulong>();

        /// <summary>
        /// The constructor reads document operations twice, once here and again in
        /// FillSelectControlForShaft, which clears OperationsToDisplay before it appends again.
        /// </summary>
        internal ProxyInDocumentSelect(ShaftDialogHandler dialogHandler, params TFProxyObjectsId[] desiredOperatonTypes)
        {
            DesiredOperatonTypes = desiredOperatonTypes;
            List<ExternalOperation> list = dialogHandler.GetExternalOperationsFromDocument(DesiredOperatonTypes);
            GetIds(list);
            FillSelectControlForShaft(dialogHandler);
            // Loads the selection for the current step; this does nothing when there is no
            // selected step or its modification is empty.
            UpdateDataForShaft(dialogHandler, false);
        }

        public void SetByItemName(string name)
        {
            using (SuppressEvents())
            {
                // A copy is used for the search so that the positions found match SelectedIndex.
                List<SelectControlItem> list = Items.ToList();
                SelectControlItem selected = list.Find(it => it.Text == name);
                if (selected != null)
                {
                    SelectedIndex = list.IndexOf(selected);
                }
                // With no match and more than one item, the prompt is inserted at index 0 only if
                // it is not already there and is then selected. If the prompt exists, the
                // selection is left unchanged; with one item or none nothing happens.
                if (selected == null && Items.Count > 1)
                {
                    if (!list.Exists(it => it.Text == Properties.Resources.IDS_Shaft_SelectAvailable))
                    {
                        Items.Insert(0, new SelectControlItem { Text = Properties.Resources.IDS_Shaft_SelectAvailable });
                        SelectedIndex = 0;
                        IsEnabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// isSaved true routes to SaveData and false to LoadData, which refills the list. Both run
        /// with events suppressed and return early without a selected step or with an empty
        /// modification.
        /// </summary>
        public void UpdateDataForShaft(ShaftDialogHandler dialogHandler, bool isSaved)
        {
            ShaftStepInput sti = dialogHandler.Shaft.Input.Geometry.SelectedStep;
            if (sti == null || sti.Modification.IsEmpty())
            {
                return;
            }
            using (SuppressEvents())
            {
                if (isSaved)
                {
                    SaveData(dialogHandler);
                }
                else
                {
                    LoadData(dialogHandler);
                }
            }
        }

        internal void SaveData(ShaftDialogHandler dialogHandler)
        {
            ShaftStepInput sti = dialogHandler.Shaft.Input.Geometry.SelectedStep;
            if (sti == null || sti.Modification.IsEmpty())
            {
                return;
            }
        }

        /// <summary>
        /// Appends without clearing, so callers must clear OperationsToDisplay first; a null list
        /// adds nothing and returns false.
        /// </summary>
        private bool GetIds(List<ExternalOperation> operations)
        {
            if (operations != null)
            {
                foreach (ExternalOperation operation in operations)
                {
                    // Ids are appended in the order the operations come back.
                    OperationsToDisplay.Add((ulong)operation.ObjectId);
                }
                return true;
            }

            return false;
        }

        internal void LoadData(ShaftDialogHandler dialogHandler)
        {
            ShaftStepInput sti = dialogHandler.Shaft.Input.Geometry.SelectedStep;
            // Refills only when there is a selected step with a non-empty modification.
            if (sti == null || sti.Modification.IsEmpty())
            {
                return;
            }
            // The refill clears both Items and the id list and rebuilds them from the document,
            // then the selection is set again.
            FillSelectControlForShaft(dialogHandler);
            CheckIndex(dialogHandler, sti);
        }

        private void CheckIndex(ShaftDialogHandler dialogHandler, ShaftStepInput input)
        {
            string name = string.Empty;
            if (name != string.Empty)
            {
                if (Items.ToList().Exists(it => it.Text == name))
                {
                    SelectedIndex = Items.ToList().FindIndex(it => it.Text == name);
                    return;
                }
            }
            // Index 0 holds the prompt or the no-operations entry, so the list ends with no real
            // operation chosen and GetOperationId returns 0.
            SelectedIndex = 0;
        }

        private void FillSelectControlForShaft(ShaftDialogHandler shaftDialogHandler)
        {
            using (SuppressEvents())
            {
                ShaftStepInput selectedInput = shaftDialogHandler.Shaft.Input.Geometry.SelectedStep;

                Items.Clear();
                // Both lists are cleared together so the ids stay parallel to the names added
                // below.
                OperationsToDisplay.Clear();
                List<ExternalOperation> operations = shaftDialogHandler.GetExternalOperationsFromDocument(DesiredOperatonTypes);
                // Ids are appended in the same order as the names in the loop below, so id k
                // matches item k+1 once the prompt is inserted at index 0.
                GetIds(operations);
                foreach (ExternalOperation exoper in operations)
                {
                    // Each operation appears under its document name with the same small icon.
                    Items.Add(new SelectControlItem
                    {
                        Text = exoper.Name,
                        Icon = GeneralUtils.Utils.LoadIcon("Gears", 16, 16)
                    });
                }
                // With no operations a single placeholder is shown and the control is disabled;
                // index 0 then maps to id 0.
                if (Items.Count == 0)
                {
                    Items.Add(new SelectControlItem { Text = Properties.Resources.IDS_Shaft_NoProxyAvailable });
                    SelectedIndex = 0;
                    IsEnabled = false;
                }

                // Otherwise the prompt goes in at index 0 and the control is enabled.
                else if (Items.Count > 0 && SelectedIndex < 1)
                {
                    // Inserting the prompt shifts every operation name down by one, which is the
                    // offset GetOperationId relies on.
                    Items.Insert(0, new SelectControlItem { Text = Properties.Resources.IDS_Shaft_SelectAvailable });
                    SelectedIndex = 0;
                    IsEnabled = true;
                }
                else if (Items.Count != 0)
                {
                    IsEnabled = true;
                }
                CheckIndex(shaftDialogHandler, selectedInput);
            }
        }

        /// <summary>
        /// Example: with items prompt, "A", "B" and ids [11, 42], SelectedIndex 2 returns
        /// OperationsToDisplay[1], which is 42. Index 0 or -1 returns 0.
        /// </summary>
        public ulong GetOperationId()
        {
            if (SelectedIndex > 0)
            {
                return OperationsToDisplay[SelectedIndex - 1];
            }
            return 0;
        }
    }

    internal class GearingParentSelect : ParentSelect
    {
        public GearingParentSelect(string label) : base(label)
        {

        }
    }

    internal class GearingParentFrame
    {
        /// <summary>
        /// Parent object type code for which the binding option list and its second item are
        /// hidden.
        /// </summary>
        private const byte NoEdgeBindingObjectType = 102;

        internal FrameControl Parent { get; }
        internal StaticTextControl ChosenPluginEntity { get; }
        internal GearingParentSelect PluginEntityPartSelect { get; }
        internal ButtonControl PluginEntityReleaseButton { get; }
        /// <summary>
        /// Shows the parent operation through SetObject; it is created disabled and optional, so it
        /// only displays the binding.
        /// </summary>
        public ObjectSelectControl ObjectSelected { get; }
        public Shaft.EdgeBindingSelect BingindOption { get; }
        internal GearingParentFrame(string name)
        {
            Parent = new FrameControl();
            ChosenPluginEntity = new StaticTextControl();
            PluginEntityReleaseButton = new ButtonControl
            {
                Text = Properties.Resources.IDS_Bindings_PluginEntityReleaseButton,
            };
            BingindOption = new Shaft.EdgeBindingSelect()
            {
                Label = Properties.Resources.IDS_Shaft_Geometry_EdgeBindingLabel,
            };
            PluginEntityPartSelect = new GearingParentSelect(Properties.Resources.IDS_Shaft_Geometry_SplineJointShaftStep);
            ObjectSelected = new ObjectSelectControl
            {
                Label = Properties.Resources.IDS_Shaft_Geometry_BindingObject,
                IsRequired = false,
                IsEnabled = false,
            };
            // Controls are shown in this order: object display, part select, binding option,
            // release button.
            Parent.AddControlsToParrent(new BaseControl[]
            {
                ObjectSelected,
                PluginEntityPartSelect,
                BingindOption,
                PluginEntityReleaseButton,
            });
            Parent.HeaderText = name;
        }

        /// <summary>
        /// The tooth type picks the pinion or gear parent; any other value changes nothing. The
        /// stored ParentProxyId is resolved in the document, and the as-cast gives null when the
        /// object is absent or is not an external operation; that null is passed on to SetData and
        /// SetObject.
        /// </summary>
        internal void Update(GearPair gearPair, Document document, ToothType type, bool isSaved)
        {
            Document currentDocument = document;

            var pinionParent = gearPair.Parameters.OnPluginBindingParam.PinionParent;
            var gearParent = gearPair.Parameters.OnPluginBindingParam.GearParent;

            if (type == ToothType.Pinion)
            {
                var selectedExoperationForPinion = currentDocument.GetObjectById(pinionParent.ParentProxyId) as ExternalOperation;
                // SetData runs before ParentObjectType is read below.
                pinionParent.SetData(selectedExoperationForPinion);

                // The value returned by UpdateData replaces the stored binding option, and isSaved
                // decides the direction of the exchange.
                pinionParent.BindingOption = BingindOption.UpdateData(pinionParent.BindingOption, isSaved);
                // Item 1 is indexed directly, so the binding list needs at least two items. Both
                // visibility flags come from the same type comparison.
                BingindOption.Items[1].IsVisible = pinionParent.ParentObjectType != NoEdgeBindingObjectType;
                BingindOption.IsVisible = pinionParent.ParentObjectType != NoEdgeBindingObjectType;
                PluginEntityPartSelect.Update(pinionParent, isSaved);

                UpdateSelectControl(selectedExoperationForPinion);

                // The part select follows the parent's IsDependent flag.
                LockPartSelect(pinionParent.IsDependent);
            }
            else if (type == ToothType.Gear)
            {
                var selectedExoperationForGear = currentDocument.GetObjectById(gearParent.ParentProxyId) as ExternalOperation;
                gearParent.SetData(selectedExoperationForGear);

                gearParent.BindingOption = BingindOption.UpdateData(gearParent.BindingOption, isSaved);
                BingindOption.Items[1].IsVisible = gearParent.ParentObjectType != NoEdgeBindingObjectType;
                BingindOption.IsVisible = gearParent.ParentObjectType != NoEdgeBindingObjectType;
                // Same flow as the pinion branch, applied to the gear parent.
                PluginEntityPartSelect.Update(gearParent, isSaved);

                UpdateSelectControl(selectedExoperationForGear);

                LockPartSelect(gearParent.IsDependent);
            }
        }

        private void UpdateSelectControl(ExternalOperation exOper)
        {
            ObjectSelected.SetObject(exOper);
        }

        /// <summary>
        /// Same flow as the cylindrical overload, with Pinion mapped to the pinion parent and Wheel
        /// to the gear parent.
        /// </summary>
        internal void Update(BevelGearPair gearPair, Document document, BevelToothType type, bool isSaved)
        {
            Document currentDocument = document;

            var pinionParent = gearPair.Parameters.OnPluginBindingParam.PinionParent;
            var gearParent = gearPair.Parameters.OnPluginBindingParam.GearParent;

            if (type == BevelToothType.Pinion)
            {
                var selectedExoperationForPinion = currentDocument.GetObjectById(pinionParent.ParentProxyId) as ExternalOperation;
                pinionParent.SetData(selectedExoperationForPinion);

                pinionParent.BindingOption = BingindOption.UpdateData(pinionParent.BindingOption, isSaved);
                BingindOption.Items[1].IsVisible = pinionParent.ParentObjectType != NoEdgeBindingObjectType;
                BingindOption.IsVisible = pinionParent.ParentObjectType != NoEdgeBindingObjectType;
                PluginEntityPartSelect.Update(pinionParent, isSaved);

                UpdateSelectControl(selectedExoperationForPinion);

                LockPartSelect(pinionParent.IsDependent);
            }
            else if (type == BevelToothType.Wheel)
            {
                var selectedExoperationForGear = currentDocument.GetObjectById(gearParent.ParentProxyId) as ExternalOperation;
                gearParent.SetData(selectedExoperationForGear);

                gearParent.BindingOption = BingindOption.UpdateData(gearParent.BindingOption, isSaved);
                BingindOption.Items[1].IsVisible = gearParent.ParentObjectType != NoEdgeBindingObjectType;
                BingindOption.IsVisible = gearParent.ParentObjectType != NoEdgeBindingObjectType;
                PluginEntityPartSelect.Update(gearParent, isSaved);

                UpdateSelectControl(selectedExoperationForGear);

                LockPartSelect(gearParent.IsDependent);
            }
            // Runs after either branch, so for bevel pairs the binding option list ends hidden
            // whatever the parent type.
            BingindOption.IsVisible = false;
        }

        /// <summary>
        /// Same flow again, but the parents come from gearPair.Input; Worm maps to the pinion
        /// parent and Wheel to the gear parent.
        /// </summary>
        internal void Update(Worm.WormGearPair gearPair, Document document, TFlex.Gears.Worm.WormToothType type, bool isSaved)
        {
            Document currentDocument = document;

            var pinionParent = gearPair.Input.OnPluginBindingParam.PinionParent;
            var gearParent = gearPair.Input.OnPluginBindingParam.GearParent;

            if (type == TFlex.Gears.Worm.WormToothType.Worm)
            {
                var selectedExoperationForPinion = currentDocument.GetObjectById(pinionParent.ParentProxyId) as ExternalOperation;
                pinionParent.SetData(selectedExoperationForPinion);

                pinionParent.BindingOption = BingindOption.UpdateData(pinionParent.BindingOption, isSaved);
                BingindOption.Items[1].IsVisible = pinionParent.ParentObjectType != NoEdgeBindingObjectType;
                BingindOption.IsVisible = pinionParent.ParentObjectType != NoEdgeBindingObjectType;
                PluginEntityPartSelect.Update(pinionParent, isSaved);

                UpdateSelectControl(selectedExoperationForPinion);

                LockPartSelect(pinionParent.IsDependent);
            }
            else if (type == TFlex.Gears.Worm.WormToothType.Wheel)
            {
                var selectedExoperationForGear = currentDocument.GetObjectById(gearParent.ParentProxyId) as ExternalOperation;
                gearParent.SetData(selectedExoperationForGear);

                gearParent.BindingOption = BingindOption.UpdateData(gearParent.BindingOption, isSaved);
                BingindOption.Items[1].IsVisible = gearParent.ParentObjectType != NoEdgeBindingObjectType;
                BingindOption.IsVisible = gearParent.ParentObjectType != NoEdgeBindingObjectType;
                PluginEntityPartSelect.Update(gearParent, isSaved);

                UpdateSelectControl(selectedExoperationForGear);

                LockPartSelect(gearParent.IsDependent);
            }
        }

        /// <summary>
        /// The part select is enabled exactly when isDependent is true.
        /// </summary>
        internal void LockPartSelect(bool isDependent)
        {
            PluginEntityPartSelect.IsEnabled = isDependent;
        }
    }
}
