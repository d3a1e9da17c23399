/*
 * Builds the taper key joint dialog and keeps its controls in step with the taper parameters in
 * handler.Input.Taper, in both directions. The constructor adds each control to Parent and
 * subscribes most of them to dialogEvents. UpdateData reads handler.IsSaved: when true it copies
 * control values into the key parameters, and when false it loads the controls from those
 * parameters and shows only the version selector that matches the chosen standard. After either
 * branch it applies the same rules: edge type locking, edge removal pinning for crucial
 * assemblies, restrictions for small shafts, and switching between the slider group and the plain
 * numeric. The four small select classes are enum dropdowns that share one label and take their
 * item text from KeyJointNames.GetDescription.
 */
namespace TFlex.Gears.Plugin.KeyJoints
{
    using System;
    using Dialogs;
    using TFlex.Gears.Plugin.Key;

    /// <summary>
    /// Holds the controls for reversal, form version per standard, slope, edge type and edge
    /// removal; the base dialog supplies Parent, AddSliderNumeric and AddNumeric.
    /// </summary>
    class TaperKeyDialog : KeyJointAbstractDialog
    {
        internal ToggleControl IsKeyReversedToggle { get; }

        internal KeyFormTypeForGost24068Select Gost24068Select { get; }

        internal TaperKeyFormTypeForGostIsoRSelect GostIsoRSelect { get; }

        internal KeyFormTypeForDin6886Select Din6886Select { get; }

        internal KeyFormTypeForDin6887Select Din6887Select { get; }

        public CustomKeyVersionSelect CustomKeyVersionSelect { get; }

        internal SliderNumericGroup EdgeRemovalGroup { get; }

        internal GridControl KeySlopeGrid { get; }

        internal NumericInputControl KeySlopeNumeric { get; }

        internal StaticTextControl SlopeText { get; }

        internal KeyEdgeTypeSelect KeyEdgeTypeSelect { get; }

        public NumericInputControl EdgeRemovalCustomValue { get; }

        // Конструктор
        internal TaperKeyDialog(DialogEvents dialogEvents)
        {
            // Each input control is subscribed to dialogEvents right after it is added, so user
            // edits raise change events. KeySlopeGrid and SlopeText are only layout and are not
            // subscribed.
            IsKeyReversedToggle = Parent.Add(new ToggleControl { Text = Properties.Resources.IDS_KeyJoint_Taper_Key_IsReversed });
            dialogEvents.SubscribeToChanges(IsKeyReversedToggle);
            Gost24068Select = Parent.Add(new KeyFormTypeForGost24068Select());
            dialogEvents.SubscribeToChanges(Gost24068Select);
            GostIsoRSelect = Parent.Add(new TaperKeyFormTypeForGostIsoRSelect());
            dialogEvents.SubscribeToChanges(GostIsoRSelect);
            Din6886Select = Parent.Add(new KeyFormTypeForDin6886Select());
            dialogEvents.SubscribeToChanges(Din6886Select);
            Din6887Select = Parent.Add(new KeyFormTypeForDin6887Select());
            dialogEvents.SubscribeToChanges(Din6887Select);
            CustomKeyVersionSelect = Parent.Add(new CustomKeyVersionSelect());
            dialogEvents.SubscribeToChanges(CustomKeyVersionSelect);

            // The grid is one row with two columns: the fixed "1  :" text on the left and the
            // slope numeric on the right, so the slope reads as a 1 : n ratio.
            KeySlopeGrid = Parent.Add(new GridControl
            {
                ColumnCount = 2,
                RowCount = 1,
                LabelPosition = LabelPosition.Left,
                Label = Properties.Resources.IDS_KeyJoint_Taper_Key_KeySlope
            });

            KeySlopeNumeric = Parent.Add(new NumericInputControl());
            KeySlopeNumeric.AllowVariable = false;
            dialogEvents.SubscribeToChanges(KeySlopeNumeric);

            SlopeText = Parent.Add(new StaticTextControl
            {
                Label = "1  :"
            });

            KeySlopeGrid.SetControl(0, 0, SlopeText);
            KeySlopeGrid.SetControl(0, 1, KeySlopeNumeric);
            KeySlopeGrid.SetAutoWidth(0);

            KeyEdgeTypeSelect = Parent.Add(new KeyEdgeTypeSelect { Label = Properties.Resources.IDS_KeyJoint_Taper_Key_KeyEdgeType });
            dialogEvents.SubscribeToChanges(KeyEdgeTypeSelect);

            // Both edge removal inputs use the same label, but UpdateData shows only one of them.
            // The slider group is shown for standard keys and the plain numeric for custom keys.
            EdgeRemovalGroup = AddSliderNumeric(dialogEvents, Properties.Resources.IDS_KeyJoint_Key_EdgeChamferRadius);
            EdgeRemovalCustomValue = AddNumeric(dialogEvents, Properties.Resources.IDS_KeyJoint_Key_EdgeChamferRadius);
        }

        /// <summary>
        /// The direction follows handler.IsSaved. True moves control state into parameters, and
        /// false moves parameters into the controls. The constraint steps after the branch run in
        /// both cases and can rewrite parameters and selections.
        /// </summary>
        internal void UpdateData(KeyJointDialogHandler handler)
        {
            var parameters = handler.Input.Taper;

            var isStandard = handler.Input.Taper.Model.KeyCreationType == KeyCreationType.Standard;

            // The slider group is synced here for every creation type. For standard keys it is
            // synced again at the end, after the crucial-assembly rule may have pinned the value
            // to its minimum.
            EdgeRemovalGroup.UpdateData(handler.IsSaved, parameters.Key.EdgeRemovalValue, new Range(parameters.Key.MinEdgeRemovalValue, parameters.Key.MaxEdgeRemovalValue));

            if (handler.IsSaved)
            {
                // A null toggle state is saved as not reversed.
                parameters.Key.IsKeyReversed = IsKeyReversedToggle.IsChecked ?? false;
                parameters.Key.GOST24068Version = Gost24068Select.SelectedEnum;
                parameters.Key.GOSTR50536ISOR774Version = GostIsoRSelect.SelectedEnum;
                parameters.Key.DIN6886Version = Din6886Select.SelectedEnum;
                parameters.Key.DIN6887Version = Din6887Select.SelectedEnum;
                parameters.Key.KeyEdgeType = KeyEdgeTypeSelect.SelectedEnum;
                parameters.Key.KeyFormTypeCustom = CustomKeyVersionSelect.SelectedEnum;

                // Events are suppressed so that reading the lock state and redrawing the slider
                // does not feed change events back into the handler. A checked lock means the
                // slider is shown.
                using (EdgeRemovalGroup.ParameterValueNumeric.SuppressEvents())
                {
                    parameters.Key.IsSliderVisible = EdgeRemovalGroup.ParameterValueNumeric.LockState == CheckState.Checked;
                    EdgeRemovalGroup.ChangeSliderVisibility();
                }
            }
            else
            {
                IsKeyReversedToggle.IsChecked = parameters.Key.IsKeyReversed;
                Gost24068Select.Load(parameters.Key.GOST24068Version);
                // A version selector is visible only for standard creation with the matching
                // standard. GostIsoRSelect serves three standards: GOSTR50536, ISOR774 and
                // ISO2492. CustomKeyVersionSelect appears only for non-standard creation.
                Gost24068Select.IsVisible = parameters.Model.Standard == StandardForTaperKey.GOST24068 && isStandard;
                GostIsoRSelect.Load(parameters.Key.GOSTR50536ISOR774Version);
                GostIsoRSelect.IsVisible = (parameters.Model.Standard == StandardForTaperKey.GOSTR50536 || parameters.Model.Standard == StandardForTaperKey.ISOR774 || parameters.Model.Standard == StandardForTaperKey.ISO2492) && isStandard;
                Din6886Select.Load(parameters.Key.DIN6886Version);
                Din6886Select.IsVisible = parameters.Model.Standard == StandardForTaperKey.DIN6886 && isStandard;
                Din6887Select.Load(parameters.Key.DIN6887Version);
                // The DIN 6887 selector is loaded but always hidden here, whatever the standard.
                // Its value is still copied into DIN6887Version on save.
                Din6887Select.IsVisible = false;
                CustomKeyVersionSelect.Load(parameters.Key.KeyFormTypeCustom);
                CustomKeyVersionSelect.IsVisible = !isStandard;
                KeyEdgeTypeSelect.Load(parameters.Key.KeyEdgeType);

                using (EdgeRemovalGroup.ParameterValueNumeric.SuppressEvents())
                {
                    EdgeRemovalGroup.ParameterValueNumeric.LockState = parameters.Key.IsSliderVisible ? CheckState.Checked : CheckState.Unchecked;
                    EdgeRemovalGroup.ChangeSliderVisibility();
                }
            }

            // Slope data moves in the same direction as the rest of the dialog, set by IsSaved.
            KeySlopeNumeric.UpdateData(parameters.Key.KeySlopeValue, handler.IsSaved);

            // In a crucial assembly the edge removal slider and numeric are disabled, and the
            // value is pinned to MinEdgeRemovalValue below.
            EdgeRemovalGroup.ParameterValueSlider.IsEnabled = !parameters.Assembly.IsAssemblyCrucial;
            EdgeRemovalGroup.ParameterValueNumeric.IsEnabled = !parameters.Assembly.IsAssemblyCrucial;
            // Edge type stays editable unless a standard key uses GOSTR50536, ISOR774, ISO2492,
            // DIN6883 or DIN6884. For example, a standard DIN6884 key disables the selector, while
            // any custom key keeps it enabled.
            KeyEdgeTypeSelect.IsEnabled = (parameters.Model.Standard != StandardForTaperKey.GOSTR50536
                  && parameters.Model.Standard != StandardForTaperKey.ISOR774
                  && parameters.Model.Standard != StandardForTaperKey.ISO2492
                  && parameters.Model.Standard != StandardForTaperKey.DIN6883
                  && parameters.Model.Standard != StandardForTaperKey.DIN6884)
                 || !isStandard;

            // This condition is the exact negation of the enable rule above, so whenever the
            // selector is disabled the stored edge type is forced to Chamfered. The selector
            // itself is not reloaded in this call.
            if (!((parameters.Model.Standard != StandardForTaperKey.GOSTR50536
                   && parameters.Model.Standard != StandardForTaperKey.ISOR774
                   && parameters.Model.Standard != StandardForTaperKey.ISO2492
                   && parameters.Model.Standard != StandardForTaperKey.DIN6883
                   && parameters.Model.Standard != StandardForTaperKey.DIN6884) || !isStandard))
            {
                parameters.Key.KeyEdgeType = KeyEdgeType.Chamfered;
            }

            if (parameters.Assembly.IsAssemblyCrucial)
            {
                parameters.Key.EdgeRemovalValue.Value = parameters.Key.MinEdgeRemovalValue;
            }

            // The limit is inclusive, so a 10.0 shaft triggers the rule and 10.01 does not. The
            // first item of both version selectors is disabled, whichever of the two standards
            // matched.
            if ((parameters.Model.Standard == StandardForTaperKey.GOST24068 || parameters.Model.Standard == StandardForTaperKey.ISOR774) && parameters.Assembly.ShaftDiameter <= 10.0)
            {
                Gost24068Select.Items[0].IsEnabled = false;
                GostIsoRSelect.Items[0].IsEnabled = false;

                // A disallowed current choice is moved to a fallback and written back to the
                // parameters: Version_1 becomes Version_2 for GOST24068, and D becomes A for
                // ISOR774.
                if (parameters.Model.Standard == StandardForTaperKey.GOST24068 && Gost24068Select.SelectedEnum == KeyFormTypeForGOST24068.Version_1)
                {
                    Gost24068Select.SelectedEnum = KeyFormTypeForGOST24068.Version_2;
                    parameters.Key.GOST24068Version = Gost24068Select.SelectedEnum;
                }

                if (parameters.Model.Standard == StandardForTaperKey.ISOR774 && GostIsoRSelect.SelectedEnum == KeyFormTypeForGOSTR50536ISOR774.D)
                {
                    GostIsoRSelect.SelectedEnum = KeyFormTypeForGOSTR50536ISOR774.A;
                    parameters.Key.GOSTR50536ISOR774Version = GostIsoRSelect.SelectedEnum;
                }
            }
            else
            {
                // Above the diameter limit, or for other standards, the first items are enabled
                // again, which undoes an earlier restriction.
                Gost24068Select.Items[0].IsEnabled = true;
                GostIsoRSelect.Items[0].IsEnabled = true;
            }

            if (isStandard)
            {
                EdgeRemovalCustomValue.IsVisible = false;
                EdgeRemovalGroup.SetGroupVisibility(true);
                EdgeRemovalGroup.UpdateData(handler.IsSaved, parameters.Key.EdgeRemovalValue, new Range(parameters.Key.MinEdgeRemovalValue, parameters.Key.MaxEdgeRemovalValue));
                // On load, the hidden custom numeric is also filled from the parameters, so it
                // already holds the current value if the creation type later switches to custom.
                if (!handler.IsSaved) EdgeRemovalCustomValue.UpdateData(parameters.Key.EdgeRemovalValue, false);
            }
            else
            {
                EdgeRemovalCustomValue.IsVisible = true;
                EdgeRemovalGroup.SetGroupVisibility(false);
                // For custom keys the plain numeric carries the edge removal value in both
                // directions, with no min or max range applied.
                EdgeRemovalCustomValue.UpdateData(parameters.Key.EdgeRemovalValue, handler.IsSaved);
            }

        }
    }

    /// <summary>
    /// Each version select lists the values of its enum, with text from
    /// KeyJointNames.GetDescription, under the shared version label.
    /// </summary>
    class KeyFormTypeForGost24068Select : EnumSelectControl<KeyFormTypeForGOST24068>
    {
        internal KeyFormTypeForGost24068Select() : base(it => KeyJointNames.GetDescription(it))
        {
            Label = Properties.Resources.IDS_KeyJoint_Taper_Key_Version;
        }
    }

    class TaperKeyFormTypeForGostIsoRSelect : EnumSelectControl<KeyFormTypeForGOSTR50536ISOR774>
    {
        internal TaperKeyFormTypeForGostIsoRSelect()
          : base(it => KeyJointNames.GetDescription(it))
        {
            Label = Properties.Resources.IDS_KeyJoint_Taper_Key_Version;
        }
    }

    class KeyFormTypeForDin6886Select : EnumSelectControl<KeyFormTypeForDIN6886>
    {
        internal KeyFormTypeForDin6886Select() : base(it => KeyJointNames.GetDescription(it))
        {
            Label = Properties.Resources.IDS_KeyJoint_Taper_Key_Version;
        }
    }

    /// <summary>
    /// The same pattern for DIN 6887. UpdateData keeps this selector hidden but still saves its
    /// selection.
    /// </summary>
    class KeyFormTypeForDin6887Select : EnumSelectControl<KeyFormTypeForDIN6887>
    {
        internal KeyFormTypeForDin6887Select() : base(it => KeyJointNames.GetDescription(it))
        {
            Label = Properties.Resources.IDS_KeyJoint_Taper_Key_Version;
        }
    }
}
