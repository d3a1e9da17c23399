/*
 * Builds the key section of the key-joint dialog and keeps it in step with the parallel-key input.
 * The constructor adds these controls and registers each with the dialog events: a reverse-key
 * toggle, a version selector for custom keys, one version selector per group of standards, a
 * jacking-screw toggle, an edge-type selector and two edge-removal editors. When the handler
 * reports a save, UpdateData copies the control states into the key input. Otherwise it loads the
 * input into the controls and uses the creation type and chosen standard to decide which controls
 * are shown or enabled.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Controls go into the Parent container inherited from KeyJointAbstractDialog. Every selector
    /// exists from construction on. UpdateData shows at most one version selector at a time: the
    /// custom one for non-standard keys, or the one that matches the chosen standard.
    /// </summary>
    class KeyJointKeyDialog : KeyJointAbstractDialog
    {
        internal ToggleControl IsKeyReversedToggle { get; }
        public CustomKeyVersionSelect CustomKeyVersionSelect { get; }
        public Gost23360KeyVersionSelect Gost23360KeyVersionSelect { get; }
        public IsoR773KeyVersionSelect IsoR773KeyVersionSelect { get; }
        public Din6885_1KeyVersionSelect Din6885_1KeyVersionSelect { get; }
        public Din6885_2KeyVersionSelect Din6885_2KeyVersionSelect { get; }
        public Din6885_3KeyVersionSelect Din6885_3KeyVersionSelect { get; }
        public Gost10748KeyVersionSelect Gost10748KeyVersionSelect { get; }
        public ToggleControl IsJackingScrewUsed { get; }

        public KeyEdgeTypeSelect KeyEdgeTypeSelect { get; }
        /// <summary>
        /// Ranged editor for the edge chamfer or radius. It is shown only for standard keys, where
        /// the input supplies a minimum and a maximum.
        /// </summary>
        public SliderNumericGroup EdgeRemovalGrid { get; }
        /// <summary>
        /// Plain field for the same value, shown instead of EdgeRemovalGrid for custom keys.
        /// </summary>
        public NumericInputControl EdgeRemovalCustomValue { get; }

        /// <summary>
        /// Controls appear in the order they are added. Each Add is followed by SubscribeToChanges
        /// on the same control so that user edits reach dialogEvents. The two edge-removal editors
        /// come from base-class helpers that receive dialogEvents directly.
        /// </summary>
        public KeyJointKeyDialog(DialogEvents dialogEvents)
        {
            IsKeyReversedToggle = Parent.Add(new ToggleControl
            {
                Text = Resources.IDS_KeyJoint_Taper_Key_IsReversed
            });
            dialogEvents.SubscribeToChanges(IsKeyReversedToggle);
            CustomKeyVersionSelect = Parent.Add(new CustomKeyVersionSelect());
            dialogEvents.SubscribeToChanges(CustomKeyVersionSelect);
            Gost23360KeyVersionSelect = Parent.Add(new Gost23360KeyVersionSelect());
            dialogEvents.SubscribeToChanges(Gost23360KeyVersionSelect);
            IsoR773KeyVersionSelect = Parent.Add(new IsoR773KeyVersionSelect());
            dialogEvents.SubscribeToChanges(IsoR773KeyVersionSelect);
            Din6885_1KeyVersionSelect = Parent.Add(new Din6885_1KeyVersionSelect());
            dialogEvents.SubscribeToChanges(Din6885_1KeyVersionSelect);
            Din6885_2KeyVersionSelect = Parent.Add(new Din6885_2KeyVersionSelect());
            dialogEvents.SubscribeToChanges(Din6885_2KeyVersionSelect);
            Din6885_3KeyVersionSelect = Parent.Add(new Din6885_3KeyVersionSelect());
            dialogEvents.SubscribeToChanges(Din6885_3KeyVersionSelect);
            Gost10748KeyVersionSelect = Parent.Add(new Gost10748KeyVersionSelect());
            dialogEvents.SubscribeToChanges(Gost10748KeyVersionSelect);
            IsJackingScrewUsed = Parent.Add(new ToggleControl() { Text = Resources.IDS_KeyJoint_Parallel_Assembly_IsJackingScrewUsed });
            dialogEvents.SubscribeToChanges(IsJackingScrewUsed);
            KeyEdgeTypeSelect = Parent.Add(new KeyEdgeTypeSelect());
            KeyEdgeTypeSelect.Label = Resources.IDS_KeyJoint_Parallel_Key_KeyEdgeType;
            dialogEvents.SubscribeToChanges(KeyEdgeTypeSelect);
            EdgeRemovalGrid = AddSliderNumeric(dialogEvents, Resources.IDS_KeyJoint_Key_EdgeChamferRadius);
            EdgeRemovalCustomValue = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Key_EdgeChamferRadius);
        }

        /// <summary>
        /// Works in both directions. When handler.IsSaved is true, the control states are written
        /// into handler.Input.ParallelKey.Key. Otherwise the controls are loaded from it and their
        /// visibility and enabled states are recomputed. The reverse-toggle visibility before the
        /// split and the edge-removal block after it run in both cases.
        /// </summary>
        public void UpdateData(KeyJointDialogHandler handler)
        {
            ParallelKeyJointKeyInput keyInput = handler.Input.ParallelKey.Key;
            // Any creation type other than Standard is handled as a custom key.
            bool inStandart = handler.Input.ParallelKey.Model.KeyCreationType == KeyCreationType.Standard;

            if (inStandart)
            {
                    // Because && binds tighter than ||, each standard is paired with its own form:
                    // GOST23360 version 3, form C of GOST29175, ISOR773 or ISO2491, GOST8790
                    // version 2 (read from the GOST23360 version field), and DIN6885_1 form AB.
                    // Any other pair, such as DIN6885_1 form E, hides the toggle.
                    IsKeyReversedToggle.IsVisible = handler.Input.ParallelKey.Model.StandardForParallelKey == StandardForParallelKey.GOST23360 && keyInput.Gost23360Version == KeyFormTypeForGOST23360.Version_3
                        || (handler.Input.ParallelKey.Model.StandardForParallelKey == StandardForParallelKey.GOST29175 || handler.Input.ParallelKey.Model.StandardForParallelKey == StandardForParallelKey.ISOR773 || handler.Input.ParallelKey.Model.StandardForParallelKey == StandardForParallelKey.ISO2491) && keyInput.IsoR773Gost29175Iso2491Version == KeyFormTypeForGOST29175ISOR773ISO2491.C
                        || handler.Input.ParallelKey.Model.StandardForParallelKey == StandardForParallelKey.GOST8790 && keyInput.Gost23360Version == KeyFormTypeForGOST23360.Version_2
                        || (handler.Input.ParallelKey.Model.StandardForParallelKey == StandardForParallelKey.DIN6885_1 && keyInput.Din6885_1Version == KeyFormTypeForDIN6885_1.AB);
            }
            else
            {
                IsKeyReversedToggle.IsVisible = keyInput.KeyFormTypeCustom == KeyFormTypeCustom.OneRadius;
            }

            if (handler.IsSaved)
            {
                // An indeterminate (null) check state is stored as false. All selectors are read,
                // hidden ones included, so every standard's version field is written, not only the
                // active one.
                keyInput.IsKeyReversed = IsKeyReversedToggle.IsChecked ?? false;
                keyInput.KeyFormTypeCustom = CustomKeyVersionSelect.SelectedEnum;
                keyInput.Gost23360Version = Gost23360KeyVersionSelect.SelectedEnum;
                keyInput.IsoR773Gost29175Iso2491Version = IsoR773KeyVersionSelect.SelectedEnum;
                keyInput.Din6885_1Version = Din6885_1KeyVersionSelect.SelectedEnum;
                keyInput.Din6885_2Version = Din6885_2KeyVersionSelect.SelectedEnum;
                keyInput.Din6885_3Version = Din6885_3KeyVersionSelect.SelectedEnum;
                keyInput.Gost10748Version = Gost10748KeyVersionSelect.SelectedEnum;
                keyInput.IsJackingScrewUsed = IsJackingScrewUsed.IsChecked ?? false;
                keyInput.KeyEdgeType = KeyEdgeTypeSelect.SelectedEnum;

                // The slider flag is stored as the inverse of the lock: an unlocked field means
                // the slider is shown. The field's events stay suppressed while the slider
                // visibility is reapplied.
                using (EdgeRemovalGrid.ParameterValueNumeric.SuppressEvents())
                {
                    keyInput.IsSliderVisible = EdgeRemovalGrid.ParameterValueNumeric.LockState == CheckState.Unchecked;
                    EdgeRemovalGrid.ChangeSliderVisibility();
                }
            }
            else
            {
                var standard = handler.Input.ParallelKey.Model.StandardForParallelKey;
                // The state is loaded with events suppressed so that it is not reported as a user
                // edit. The toggle is shown for DIN6885_2 form E with a key width strictly above
                // 10, or for DIN6885_1 forms E and F. A width of exactly 10 with DIN6885_2 form E
                // keeps it hidden.
                using (IsJackingScrewUsed.SuppressEvents())
                {
                    IsJackingScrewUsed.IsChecked = keyInput.IsJackingScrewUsed;
                    IsJackingScrewUsed.IsVisible = keyInput.Width > 10 && standard == StandardForParallelKey.DIN6885_2 && keyInput.Din6885_2Version == KeyFormTypeForDIN6885_2.E
                        || (standard == StandardForParallelKey.DIN6885_1 && keyInput.Din6885_1Version == KeyFormTypeForDIN6885_1.E) || standard == StandardForParallelKey.DIN6885_1 && keyInput.Din6885_1Version == KeyFormTypeForDIN6885_1.F;
                }
                IsKeyReversedToggle.IsChecked = keyInput.IsKeyReversed;

                // Each selector is loaded from its own stored field, whether hidden or not, so it
                // already holds its value when a later standard change reveals it.
                CustomKeyVersionSelect.Load(keyInput.KeyFormTypeCustom);
                Gost23360KeyVersionSelect.Load(keyInput.Gost23360Version);
                IsoR773KeyVersionSelect.Load(keyInput.IsoR773Gost29175Iso2491Version);
                Din6885_1KeyVersionSelect.Load(keyInput.Din6885_1Version);
                Din6885_2KeyVersionSelect.Load(keyInput.Din6885_2Version);
                Din6885_3KeyVersionSelect.Load(keyInput.Din6885_3Version);
                Gost10748KeyVersionSelect.Load(keyInput.Gost10748Version);

                CustomKeyVersionSelect.IsVisible = !inStandart;

                // GOST8790 reuses the GOST23360 selector, and ISOR773, GOST29175 and ISO2491 share
                // one selector. The inStandart term hides all of these for custom keys.
                Gost23360KeyVersionSelect.IsVisible = ((standard == StandardForParallelKey.GOST23360) || (standard == StandardForParallelKey.GOST8790)) && inStandart;
                IsoR773KeyVersionSelect.IsVisible = (standard == StandardForParallelKey.ISOR773 || standard == StandardForParallelKey.GOST29175 || standard == StandardForParallelKey.ISO2491) && inStandart;
                Din6885_1KeyVersionSelect.IsVisible = standard == StandardForParallelKey.DIN6885_1 && inStandart;
                Din6885_2KeyVersionSelect.IsVisible = standard == StandardForParallelKey.DIN6885_2 && inStandart;
                Din6885_3KeyVersionSelect.IsVisible = standard == StandardForParallelKey.DIN6885_3 && inStandart;
                Gost10748KeyVersionSelect.IsVisible = standard == StandardForParallelKey.GOST10748 && inStandart;
                KeyEdgeTypeSelect.Load(keyInput.KeyEdgeType);
                ParallelKeyJointAssemblyInput assemblyInput = handler.Input.ParallelKey.Assembly;
                // The edge-removal field and slider are disabled only when the assembly is marked
                // crucial and the standard is GOST23360. Every other combination leaves them
                // editable.
                EdgeRemovalGrid.ParameterValueNumeric.IsEnabled = !assemblyInput.IsAssemblyCrucial || standard != StandardForParallelKey.GOST23360;
                EdgeRemovalGrid.ParameterValueSlider.IsEnabled = !assemblyInput.IsAssemblyCrucial || standard != StandardForParallelKey.GOST23360;

                // Edge type is selectable only for these six standards. For ISOR773, GOST29175,
                // ISO2491 and the rest, the selector keeps its loaded value but is disabled.
                KeyEdgeTypeSelect.IsEnabled = (standard == StandardForParallelKey.GOST23360 || standard == StandardForParallelKey.GOST10748 || standard == StandardForParallelKey.DIN6885_1 || standard == StandardForParallelKey.DIN6885_2 || standard == StandardForParallelKey.DIN6885_3 || standard == StandardForParallelKey.GOST8790);

                using (EdgeRemovalGrid.ParameterValueNumeric.SuppressEvents())
                {
                    // This reverses the save branch. A stored IsSliderVisible of true unlocks the
                    // field and false locks it, and the slider visibility then follows the lock.
                    EdgeRemovalGrid.ParameterValueNumeric.LockState = keyInput.IsSliderVisible ? CheckState.Unchecked : CheckState.Checked;
                    EdgeRemovalGrid.ChangeSliderVisibility();
                }
            }

            // Standard keys edit the value within MinEdgeRemovalValue to MaxEdgeRemovalValue
            // through the slider group. Custom keys use the plain field, which is given no range
            // here.
            if (inStandart)
            {
                EdgeRemovalCustomValue.IsVisible = false;
                EdgeRemovalGrid.SetGroupVisibility(true);
                EdgeRemovalGrid.UpdateData(handler.IsSaved, keyInput.EdgeRemovalValue, new Range(keyInput.MinEdgeRemovalValue, keyInput.MaxEdgeRemovalValue));
                if (!handler.IsSaved)
                    EdgeRemovalCustomValue.UpdateData(keyInput.EdgeRemovalValue, false);// обновляем параметр (чтобы сравнивалось с пересчитанным значением и не прыгало)
            }
            else
            {
                EdgeRemovalCustomValue.IsVisible = true;
                EdgeRemovalGrid.SetGroupVisibility(false);
                EdgeRemovalCustomValue.UpdateData(keyInput.EdgeRemovalValue, handler.IsSaved);
            }
        }
    }

    /// <summary>
    /// Selector over KeyFormTypeCustom whose item texts come from KeyJointNames.GetDescription.
    /// KeyJointKeyDialog shows it only for non-standard keys.
    /// </summary>
    class CustomKeyVersionSelect : EnumSelectControl<KeyFormTypeCustom>
    {
        public CustomKeyVersionSelect() : base(it => KeyJointNames.GetDescription(it))
        {
            Label = Resources.IDS_KeyJoint_Parallel_Key_Version;
        }
    }
}
