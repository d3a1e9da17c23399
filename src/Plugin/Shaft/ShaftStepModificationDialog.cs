/*
 * Builds and refreshes the panel that attaches a modification, such as a gear, key, spline or fit,
 * to the current shaft step. The constructor lays out a grid with the type select and the proxy
 * object select with its create and edit buttons, stacks the other controls in a group, and
 * subscribes them to dialog events. UpdateData syncs the selects with the step's modification,
 * writes the selected proxy's object id back, then calls SetVisible before SetEnable, so
 * SetEnable's settings win where both set the same control. CheckParameters hands the length and
 * offset fields to the shared parameter check.
 */
using System;
using System.Collections.Generic;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class ShaftStepModificationDialog
    {
        /// <summary>
        /// The four columns are label, select, create button and edit button.
        /// </summary>
        internal GridControl Grid { get; }
            = new GridControl("ProxyGearStepGrid", 4, 4);

        internal ButtonControl SelectControlEditButton;
        internal ButtonControl SelectControlCreateButton;

        internal ObjectSelectControl ProxyObjectSelect { get; }
        internal ToggleControl IsBindToLeftEnd { get; }

        internal StaticTextControl SelectLabel { get; } =
                    new StaticTextControl() { Label = Resources.IDS_Shaft_Geometry_StepType };

        internal StaticTextControl EntitySelectLabel { get; } =
            new StaticTextControl() { Label = Resources.IDS_Wheel_Rim_GearFragment };

        internal StaticTextControl ModificationTypeLabel { get; } =
            new StaticTextControl() { Label = Resources.IDS_Shaft_Geometry_SelectProxyOnShaftStep };

        internal StaticTextControl IsAutoFilteredLabel { get; } =
            new StaticTextControl() { Label = Resources.IDS_Shaft_ProxyAutoFilter };

        internal ProxyOnShaftStepSelect ModificationTypeSelect { get; }
            = new ProxyOnShaftStepSelect();

        internal EdgeBindingSelect EdgeBindingSelect { get; }
            = new EdgeBindingSelect() { Label = Resources.IDS_Shaft_Geometry_EdgeBindingLabel };

        internal ToggleControl IsAutoFiltered { get; }
            = new ToggleControl() { IsChecked = false, Label = Resources.IDS_Shaft_ProxyAutoFilter};

        internal ToggleControl CalculateStepStartToggle { get; } =
            new ToggleControl() { Label = Resources.IDS_Shaft_Geometry_CalculateStepStart};

        internal ShaftGearRelationSelect ShaftGearRelationSelect { get; }
            = new ShaftGearRelationSelect();

        internal GearingEntityTypeSelect GearEntitySelect { get; }
            = new GearingEntityTypeSelect(){ Label = Resources.IDS_Shaft_Geometry_GearingEntitySelectLabel};

        internal NumericInputControl EntityLengthNumeric { get; set; }
        internal NumericInputControl BackwardConeHeightNumeric { get; set; }
        internal NumericInputControl GeometryBeginOffsetNumeric { get; set; }
        internal ToggleControl FullThicknessBevelToggle { get; set; }

        internal ToggleControl ReverseToggle { get; set; }

        internal SeparatorControl separator { get;}
        internal SeparatorControl offsetNumericSeparator { get;}

        internal ToggleControl UseAsMainShaftBinding { get;  }

        internal GroupControl Parent { get; } = new GroupControl();

        internal GearPositioningTypeSelect GearPositioningTypeSelect { get; }

        public ShaftStepModificationDialog(DialogEvents dialogEvents)
        {
            UseAsMainShaftBinding = new ToggleControl() { Label = Resources.IDS_Shaft_Geometry_UseAsMainShaftBinding };
            GearPositioningTypeSelect = new GearPositioningTypeSelect();
            // The None positioning entry and the CylinderGear modification entry are hidden, so
            // neither can be picked from these lists.
            GearPositioningTypeSelect.Items[(int) Connector.Wheel.GearPositioningType.None].IsVisible = false;
            ModificationTypeSelect.Items[(int)ShaftStepModification.CylinderGear].IsVisible = false;

            EntityLengthNumeric = dialogEvents.AddNumeric(Resources.IDS_ShaftGeometry_CylinderLength);
            GeometryBeginOffsetNumeric = dialogEvents.AddNumeric(Resources.IDS_Shaft_Geometry_GeometryBeginOffset);
            BackwardConeHeightNumeric = dialogEvents.AddNumeric(Resources.IDS_Shaft_Geometry_BackwardConeHeight);
            ProxyObjectSelect = new ObjectSelectControl();

            SelectControlEditButton = new ButtonControl()
            {
                Icon = ShaftCommandIcons.EditIcon,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                MaxWidth = 24,
                MaxHeight = 24,
            };
            SelectControlCreateButton = new ButtonControl()
            {
                Icon = ShaftCommandIcons.CreateIcon,
                MaxWidth = 24,
                MaxHeight = 24,
                HorizontalAlignment = HorizontalAlignment.Stretch,
            };
            ReverseToggle = new ToggleControl() { Label = Resources.IDS_Shaft_Geometry_ReversedDirection };
            FullThicknessBevelToggle = new ToggleControl() { Label = Resources.IDS_Shaft_Geometry_BevelFullThickness };

            //Set ModificationTypeSelect and EntitySelect grid
            Grid.SetControlsToGridRow(0, ModificationTypeLabel, ModificationTypeSelect, null, null);
            // Both buttons are placed in row 1, but UpdateButtonsInSelectControl shows only one of
            // them and changes the select's span to match.
            Grid.SetControlsToGridRow(1, EntitySelectLabel, ProxyObjectSelect, SelectControlCreateButton, SelectControlEditButton);
            Grid.SetAutoWidth(0);
            Grid.SetAutoWidth(2);
            Grid.SetAutoWidth(3);
            // Row 0 has no buttons, so the type select is spanned across the button columns.
            Grid.SetColumnSpan(0, 1, 3);

            //Do subscribe in dialogEvent
            dialogEvents.SubscribeControlsToChanges(ProxyObjectSelect, IsAutoFiltered, GearEntitySelect, 
                ModificationTypeSelect, EntityLengthNumeric, ReverseToggle, BackwardConeHeightNumeric, 
                ShaftGearRelationSelect, EdgeBindingSelect, UseAsMainShaftBinding, GearPositioningTypeSelect);

            //Set parent controls to dialog
            Parent.Add(Grid);

            Parent.Add(GearEntitySelect);

            Parent.Add(EntityLengthNumeric);

            // This separator follows the length field, and SetVisible and SetEnable switch it
            // together with the offset controls.
            offsetNumericSeparator = new SeparatorControl();
            Parent.Add(offsetNumericSeparator);

            Parent.Add(EdgeBindingSelect);
            Parent.Add(GeometryBeginOffsetNumeric);
            Parent.Add(GearPositioningTypeSelect);

            Parent.Add(ReverseToggle);

            separator = new SeparatorControl();
            Parent.Add(separator);
            Parent.Add(ShaftGearRelationSelect);
            Parent.Add(UseAsMainShaftBinding);

            // The entity select starts with the items for no modification, and UpdateData later
            // refreshes it from the step's modification.
            GearEntitySelect.Reload(ShaftStepModification.None);

            // No object is selected yet, so this shows the create button and hides the edit
            // button.
            UpdateButtonsInSelectControl();
            SetPrecision(Math.Pow(10, -3));
        }


        protected void SetPrecision(double precision)
        {
        }

        internal void UpdateData(ShaftDialogHandler handler)
        {
            ShaftStepInput shaftStepInput = handler.Shaft.CurrentStep;
            var stepsList = handler.Shaft.Input.Geometry.HandledList;
            bool isSaved = handler.IsSaved;
            // With no current step, nothing is synced and the controls keep their values.
            if (shaftStepInput == null)
            {
                return;
            }
            var stepModification = shaftStepInput.Modification;
            // This is read before the select below can change the type. When the step was already
            // a key and the state is saved, the offset field is not reloaded.
            bool needToChangeProxy = stepModification.SelectedProxyType == ShaftStepModification.Key;

            // Each select's UpdateData returns the value to keep, and that value is written back
            // into the modification so the input and the dialog agree.
            stepModification.SelectedProxyType = ModificationTypeSelect.UpdateData(stepModification.SelectedProxyType, isSaved);
            stepModification.BindingOption = EdgeBindingSelect.UpdateData(stepModification.BindingOption, isSaved);
           
            stepModification.RelationByBindingAlongAxis = ShaftGearRelationSelect.UpdateData(stepModification.RelationByBindingAlongAxis, isSaved);
            stepModification.PositioningType =  GearPositioningTypeSelect.UpdateData(stepModification.PositioningType, isSaved);

            EntityLengthNumeric.UpdateData(stepModification.EntityLength, isSaved, true);

            // The condition reduces to !isSaved || !needToChangeProxy. For example, a saved state
            // with a Key type skips the offset, while any unsaved pass loads it.
            if (isSaved && !needToChangeProxy || !isSaved)
            {
                GeometryBeginOffsetNumeric.UpdateData(stepModification.GeometryBeginOffset, isSaved, true);
            }

            // The connected operation drives the object select, and the modification is
            // recalculated from it before the buttons, the id and the visibility are refreshed.
            var optionalProxy = stepModification.ConnectedProxyOperation;
            ProxyObjectSelect.SetObject(optionalProxy);
            stepModification.RecalculateInput(optionalProxy);

            UpdateButtonsInSelectControl();
            SetProxyId(handler);
            // SetVisible runs before SetEnable. The separator ends with SetEnable's value, and the
            // offset separator does too when SetEnable's parts case applies.
            SetVisible(handler);

            GearEntitySelect.UpdateData(stepModification, isSaved);
            ReverseToggle.Load(stepModification.Reversed);

            SetEnable(handler);
            UseAsMainShaftBinding.Load(stepModification.IsMainBindingSource);
            // Once the step is the main binding source, the toggle is disabled while checked, so
            // the user can turn it on here but not off.
            UseAsMainShaftBinding.IsEnabled = UseAsMainShaftBinding.IsChecked == false;

            // The positioning select is hidden for None, Spline and Key, and shown for every other
            // type, Fit included.
            GearPositioningTypeSelect.IsVisible = 
                stepModification.SelectedProxyType != ShaftStepModification.None &&
                stepModification.SelectedProxyType != ShaftStepModification.Spline &&
                stepModification.SelectedProxyType != ShaftStepModification.Key;
        }

        /// <summary>
        /// Shows the edit button when an external operation is selected and the create button
        /// otherwise, then changes the select's span in row 1 and the auto-width column to suit the
        /// visible button.
        /// </summary>
        private void UpdateButtonsInSelectControl()
        {
            if (ProxyObjectSelect.GetObject<ExternalOperation>() == null)
            {
                SelectControlEditButton.IsVisible = false;
                SelectControlCreateButton.IsVisible = true;
                Grid.SetColumnSpan(1, 2, 2);
                Grid.SetAutoWidth(2);
            }
            else
            {
                SelectControlEditButton.IsVisible = true;
                SelectControlCreateButton.IsVisible = false;
                Grid.SetColumnSpan(1, 1, 2);
                Grid.SetAutoWidth(3);
            }
        }

        /// <summary>
        /// Copies the selected operation's object id into the step's modification. If nothing is
        /// selected, there is no step, or the modification is empty, the stored id is left as it
        /// is.
        /// </summary>
        private void SetProxyId(ShaftDialogHandler handler)
        {
            var SelectedProxy = ProxyObjectSelect.GetObject<ExternalOperation>();
            if (SelectedProxy == null)
            {
                return;
            }

            ulong objectId = SelectedProxy.GetObjectId();

            var shaftStepInput = handler.Shaft.CurrentStep;
            if (shaftStepInput == null || shaftStepInput.Modification.IsEmpty())
            {
                return;
            }
            shaftStepInput.Modification.ConnectedProxyObjectId = objectId;

        }

        /// <summary>
        /// The bevel-only controls follow the type. The proxy select, its create button, its label
        /// and the offset separator are hidden when the type is None.
        /// </summary>
        private void SetVisible(ShaftDialogHandler handler)
        {
            var shaftStepInput = handler.Shaft.CurrentStep;
            if (shaftStepInput == null)
            {
                return;
            }

            var stepModification = shaftStepInput.Modification;
            bool isEmpty = stepModification.SelectedProxyType == ShaftStepModification.None;

            //Checking IsVisible Controls in proxyGearStepGrid
            BackwardConeHeightNumeric.IsVisible =
                stepModification.SelectedProxyType == ShaftStepModification.BevelGear;
            FullThicknessBevelToggle.IsVisible =
                stepModification.SelectedProxyType == ShaftStepModification.BevelGear;
            // This works out to the type being BevelGear, because that test already excludes None,
            // Spline, Fit and Key.
            separator.IsVisible = stepModification.SelectedProxyType == ShaftStepModification.BevelGear &&
                stepModification.SelectedProxyType != ShaftStepModification.Spline && 
                stepModification.SelectedProxyType != ShaftStepModification.Fit &&
                stepModification.SelectedProxyType != ShaftStepModification.Key &&
                !isEmpty;

            ProxyObjectSelect.IsVisible = !isEmpty;
            SelectControlCreateButton.IsVisible = !isEmpty;
            EntitySelectLabel.IsVisible = !isEmpty;

            offsetNumericSeparator.IsVisible = !isEmpty;
        }


        private void SetEnable(ShaftDialogHandler handler)
        {
            var shaftStepInput = handler.Shaft.CurrentStep;
            var stepModification = shaftStepInput.Modification;
            var shaftBinding = handler.Input.BindingInformation as ShaftBindingToGearing;
            bool isSelectedNone = stepModification.SelectedProxyType == ShaftStepModification.None;
            Object3D selectedObject = ProxyObjectSelect.GetObject<Object3D>();
            var startInfo = shaftStepInput.Body.StartBindingInfo;
            var endInfo = shaftStepInput.Body.EndBindingInfo;
            // Full body binding means both ends have a displayed object, and in that case the
            // length field is hidden at the end of this method.
            bool isCompleteBodyBinding = shaftStepInput.Body.StartBindingInfo.DisplayedObjectId != 0 &&
                shaftStepInput.Body.EndBindingInfo.DisplayedObjectId != 0;
            if (shaftStepInput == null)
            {
                return;
            }
            // Objects counted for the reverse toggle: the two end objects and the gear binding
            // object when the shaft is bound to the gear, plus the gearing binding's LCS id, or 0
            // when there is no such binding.
            var optionalObjects = new List<ulong>();
            if (stepModification.RelationByBindingAlongAxis == ShaftGearRelations.BindShaftToGear)
            {
                optionalObjects.Add(shaftStepInput.Body.StartBindingInfo.DisplayedObjectId);
                optionalObjects.Add(shaftStepInput.Body.EndBindingInfo.DisplayedObjectId);
                optionalObjects.Add(stepModification.GearBindingObjectId);
            }
            optionalObjects.Add(shaftBinding?.LCSObjectId ?? 0);
            int numberObjectsInOptional = ShaftBindingManager.CountBindingObjects(handler.Shaft, optionalObjects);

            bool isCylinder = shaftStepInput.Body.Type == ShaftStepTypes.Cylinder;
            bool isCone = shaftStepInput.Body.Type == ShaftStepTypes.Cone;
            bool isWorkpiece = shaftStepInput.Body.Type == ShaftStepTypes.BevelWorpieceStepInput;
            bool isDisk = shaftStepInput.Body.Type == ShaftStepTypes.DiskStepInput;

            bool ISConnectedShaftAssemblyObject = stepModification.ConnectedProxyObjectId != 0;
            // Parts case: a cylinder step with a connected object. Here the offset separator, the
            // edge binding select and the offset field are shown only when the gear is bound to
            // the shaft.
            bool isPartsEnabled = isCylinder && ISConnectedShaftAssemblyObject;

            bool isShaftSource = shaftStepInput.StepLocationValue == StepLocation.External;

            bool isKey = stepModification.SelectedProxyType == ShaftStepModification.Key;

            bool isGeomprticComponent = 
                stepModification.SelectedProxyType == ShaftStepModification.Spline ||
                stepModification.SelectedProxyType == ShaftStepModification.Key ||
                stepModification.SelectedProxyType == ShaftStepModification.Fit;
            // Rules for each type: bevel gear needs a cylinder or disk, worm gear needs an
            // external bevel workpiece step, fit needs an external cylinder or disk, key needs a
            // cylinder or cone, and spline and cylinder gear need a cylinder.
            ModificationTypeSelect.Items[(int)ShaftStepModification.BevelGear].IsEnabled = isCylinder || isDisk;
            ModificationTypeSelect.Items[(int)ShaftStepModification.WormGear].IsEnabled =  isShaftSource && isWorkpiece;
            ModificationTypeSelect.Items[(int)ShaftStepModification.Fit].IsEnabled = isShaftSource && (isCylinder || isDisk);
            ModificationTypeSelect.Items[(int)ShaftStepModification.Key].IsEnabled = isCylinder || isCone;
            ModificationTypeSelect.Items[(int)ShaftStepModification.Spline].IsEnabled = isCylinder;
            ModificationTypeSelect.Items[(int)ShaftStepModification.CylinderGear].IsEnabled = isCylinder;
            // The length field is always read-only in this panel.
            EntityLengthNumeric.IsEnabled = false;

            bool isGearInShaft = stepModification.RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft;

            GeometryBeginOffsetNumeric.IsVisible = !isSelectedNone;
            EdgeBindingSelect.IsVisible = !isSelectedNone && stepModification.SelectedProxyType != ShaftStepModification.BevelGear;
            // This is overwritten below, where the relation must also be gear-to-shaft.
            EdgeBindingSelect.IsEnabled = !isKey;

            if (isPartsEnabled)
            {
                offsetNumericSeparator.IsVisible = isGearInShaft && !isSelectedNone;
                EdgeBindingSelect.IsVisible = isGearInShaft;
                GeometryBeginOffsetNumeric.IsVisible = isGearInShaft;
            }

            // The create button, the offset field and the edge binding select are editable only
            // when the gear is bound to the shaft, and a Key type also locks the last two.
            SelectControlCreateButton.IsEnabled = isGearInShaft;
            GeometryBeginOffsetNumeric.IsEnabled = stepModification.RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft && !isKey;
            EdgeBindingSelect.IsEnabled = 
                stepModification.RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft && !isKey;

            // This replaces the separator visibility set in SetVisible: here the separator shows
            // for any type except Key and None.
            separator.IsVisible = !isKey  &&  !isSelectedNone;
            // Reverse is editable when the gear is bound to the shaft, or when the gearing binding
            // names this step and CountBindingObjects returns 0 for the collected ids.
            ReverseToggle.IsEnabled = stepModification.RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft || (shaftBinding != null && shaftBinding.ShaftStepId == shaftStepInput.Id && numberObjectsInOptional == 0);
            ReverseToggle.IsVisible = !isGeomprticComponent && !isSelectedNone;
            UseAsMainShaftBinding.IsVisible = !isGeomprticComponent && stepModification.RelationByBindingAlongAxis == ShaftGearRelations.BindShaftToGear && !isSelectedNone;

            ShaftGearRelationSelect.IsVisible = !isGeomprticComponent && !isSelectedNone;
            // Binding the shaft to the gear is enabled only when neither end of the body is
            // engaged. The hint text is set on that item in either case.
            ShaftGearRelationSelect.Items[(int)ShaftGearRelations.BindShaftToGear].IsEnabled = !startInfo.IsEngaged && !endInfo.IsEngaged;
            ShaftGearRelationSelect.Items[(int)ShaftGearRelations.BindShaftToGear].HintText = Resources.IDS_Shaft_GearRelationDisabled;

            // The entity type can be changed only while no 3D object is selected.
            GearEntitySelect.IsEnabled = selectedObject == null;
            // For an internal cylinder gear step, the entity number is forced to 1 and the first
            // entity item is disabled. Any other step enables that item again.
            if (shaftStepInput.StepLocationValue == StepLocation.Internal && shaftStepInput.Modification.SelectedProxyType == ShaftStepModification.CylinderGear)
            {
                shaftStepInput.Modification.EntityNumber = 1;
                GearEntitySelect.Items[0].IsEnabled = false;
            }
            else
            {
                GearEntitySelect.Items[0].IsEnabled = true;
            }
            
            EntityLengthNumeric.IsVisible = !isSelectedNone && !isCompleteBodyBinding;
        }

        /// <summary>
        /// Passes the length and offset fields with their stored values to
        /// ShaftUtils.CheckUserParameter, and does nothing when there is no current step.
        /// </summary>
        protected void CheckParameters(ShaftDialogHandler handler)
        {
            ShaftStepInput shaftStepInput = handler.Shaft.CurrentStep;
            if (shaftStepInput == null)
            {
                return;
            }
            var stepModification = shaftStepInput.Modification;
            ShaftUtils.CheckUserParameter(EntityLengthNumeric, stepModification.EntityLength, false);
            ShaftUtils.CheckUserParameter(GeometryBeginOffsetNumeric, stepModification.GeometryBeginOffset, false);
        }

    }
}
