/*
 * Builds the panel that edits one row of wheel spokes, plus three enum selectors whose item texts
 * come from WheelEnumNames.GetDescription. The SpokesDialog constructor adds its controls to the
 * inherited Parent and subscribes them to the shared DialogEvents. UpdateData works on the row
 * chosen by the spokes selection index. When handler.IsSaved is true it writes the controls into
 * handler.Input.Spokes; otherwise it loads that row into the controls. Planar spokes show outer
 * and inner length, width, tilt and position type, while ellipsoidal spokes show inner thickness,
 * riff height and inner radius type.
 */
using System;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Interface.Wheel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Wheel
{
    class SpokesDialog : WheelEntityAbstractDialog
    {
        internal SpokeTypeSelect SpokeTypeSelect { get; }

        internal NumericInputControl NumberOfSpokesNumeric { get; }

        internal NumericInputControl OffsetXNumeric { get; }

        internal NumericInputControl ConnectionRadiusNumeric { get; }

        internal NumericInputControl OuterLengthNumeric { get; }

        internal NumericInputControl InnerLengthNumeric { get; }

        internal NumericInputControl WidthNumeric { get; }

        internal NumericInputControl TiltAngleNumeric { get; }

        internal NumericInputControl RotationAngleNumeric { get; }

        internal GeometryPositionTypeSelect GeometryPositionTypeSelect { get; }

        internal ToggleControl SnapToHub { get; }

        internal ToggleControl SnapToRim { get; }

        internal EllipseSpokeInnerRadiusTypeSelect EllipseSpokeInnerRadiusTypeSelect { get; }

        internal NumericInputControl SpokeEllipseInnerThicknessNumeric { get; }

        internal NumericInputControl RiffHeightNumeric { get; }

        internal EntityBindingFrame EntityBindingGroup { get; }

        internal WheelNameControl SpokesNameControl { get; }

        /// <summary>
        /// Each selector and toggle is subscribed to dialogEvents right after it is added, and
        /// every numeric field is created through the inherited AddNumeric helper with the same
        /// dialogEvents.
        /// </summary>
        public SpokesDialog(DialogEvents dialogEvents)
            : base()
        {
            SpokesNameControl = Parent.Add(new WheelNameControl() { Label = Resources.IDS_WheelSpokesName });
            SpokesNameControl.TextChanged += SpokesNameControl.NameControl_TextChanged;
            dialogEvents.SubscribeToChanges(SpokesNameControl);

            // The nested initializer sets the header on the frame's own Parent group, not on this
            // dialog's Parent.
            EntityBindingGroup = new EntityBindingFrame(Parent, dialogEvents, false) { Parent = { HeaderText = Resources.IDS_Wheel_Model_Binding_Position } };

            SpokeTypeSelect = Parent.Add(new SpokeTypeSelect());
            dialogEvents.SubscribeToChanges(SpokeTypeSelect);

            EllipseSpokeInnerRadiusTypeSelect = Parent.Add(new EllipseSpokeInnerRadiusTypeSelect());
            dialogEvents.SubscribeToChanges(EllipseSpokeInnerRadiusTypeSelect);

            NumberOfSpokesNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Spokes_NumberOfSpokes);
            // Spoke counts are whole numbers; UpdateData also sets a minimum of 3 on this field
            // every time it runs.
            NumberOfSpokesNumeric.IsIntegral = true;

            OuterLengthNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Spokes_OuterLength);

            InnerLengthNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Spokes_InnerLength);

            WidthNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Spokes_Width);

            TiltAngleNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Spokes_TiltAngle);

            RotationAngleNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Spokes_RotationAngle);

            GeometryPositionTypeSelect = Parent.Add(new GeometryPositionTypeSelect());
            dialogEvents.SubscribeToChanges(GeometryPositionTypeSelect);

            SnapToHub = Parent.Add(new ToggleControl() { Text = Resources.IDS_Wheel_Model_SnapToHubToggle });
            // Both snap toggles start checked, and UpdateData keeps them hidden, but their states
            // are still saved and loaded for each row.
            SnapToHub.IsChecked = true;
            dialogEvents.SubscribeToChanges(SnapToHub);
            SnapToRim = Parent.Add(new ToggleControl() { Text = Resources.IDS_Wheel_Model_SnapToRimToggle });
            SnapToRim.IsChecked = true;
            dialogEvents.SubscribeToChanges(SnapToRim);

            SpokeEllipseInnerThicknessNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Spokes_EllipseThickness);

            RiffHeightNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Spokes_RiffHeight);

            OffsetXNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Spokes_OffsetX);

            ConnectionRadiusNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Model_ConnectionRadius);
        }

        /// <summary>
        /// Call once with handler.IsSaved true to store the shown values, and with it false to show
        /// a row. Example: with three rows, index 2 is in range and is processed, while index -1
        /// hides every row field and returns before any data moves.
        /// </summary>
        public void UpdateData(WheelDialogHandler handler)
        {
            var isSaved = handler.IsSaved;
            var index = handler.SelectionData.Spokes.SelectedElementIndex;
            var input = handler.Input.Spokes;

            // The IsInitStage flag of the selected row is cleared on its first update; the range
            // check avoids indexing outside the list.
            if (GeneralUtils.Utils.InRange(index, 0, input.IsInitStage.Count) && input.IsInitStage[index])
                input.IsInitStage[index] = false;

            // isVisible doubles as the "row exists" guard: every per-row list below is indexed
            // with index only after this check passes.
            bool isVisible = GeneralUtils.Utils.InRange(index, 0, input.Count);

            // The type selector is never shown here, so the spoke type is only ever loaded from or
            // saved back to the row and is not picked in this panel.
            SpokeTypeSelect.IsVisible = false;
            // Visibility here uses the type still shown in the selector; on a load it may belong
            // to the previous row, so the type-dependent fields are recomputed after loading.
            EllipseSpokeInnerRadiusTypeSelect.IsVisible = isVisible &&
                SpokeTypeSelect.SelectedEnum == TypeOfSpokes.Ellipsoidal;
            NumberOfSpokesNumeric.IsVisible = isVisible;
            ConnectionRadiusNumeric.IsVisible = isVisible;
            GeometryPositionTypeSelect.IsVisible = isVisible &&
                SpokeTypeSelect.SelectedEnum == TypeOfSpokes.Planar;
            SpokesNameControl.IsVisible = isVisible;
            SnapToHub.IsVisible = false;
            SnapToRim.IsVisible = false;
            SpokeEllipseInnerThicknessNumeric.IsVisible = isVisible &&
                SpokeTypeSelect.SelectedEnum == TypeOfSpokes.Ellipsoidal;
            RiffHeightNumeric.IsVisible = isVisible &&
                SpokeTypeSelect.SelectedEnum == TypeOfSpokes.Ellipsoidal;
            OuterLengthNumeric.IsVisible = isVisible &&
                SpokeTypeSelect.SelectedEnum == TypeOfSpokes.Planar;
            InnerLengthNumeric.IsVisible = isVisible &&
                SpokeTypeSelect.SelectedEnum == TypeOfSpokes.Planar;
            WidthNumeric.IsVisible = isVisible &&
                SpokeTypeSelect.SelectedEnum == TypeOfSpokes.Planar;
            TiltAngleNumeric.IsVisible = isVisible &&
                SpokeTypeSelect.SelectedEnum == TypeOfSpokes.Planar;
            RotationAngleNumeric.IsVisible = isVisible;
            OffsetXNumeric.IsVisible = isVisible;
            // The binding frame stays hidden, yet the save branch still writes its first selected
            // object into SpokeRowBindingArray, and the load branch refills it.
            EntityBindingGroup.Parent.IsVisible = false;

            if (!isVisible)
                return;

            // The Names list has its own range check; the other per-row lists are indexed
            // directly, so each must hold an entry at every index below input.Count.
            if (isSaved)
            {
                if (GeneralUtils.Utils.InRange(index, 0, input.Names.Count))
                    SpokesNameControl.SaveWheelElementName(input.Names[index]);

                input.SpokeTypes[index] = SpokeTypeSelect.SelectedEnum;
                input.EllipseSpokeInnerRadiusTypes[index] = EllipseSpokeInnerRadiusTypeSelect.SelectedEnum;

                // If nothing is selected, or the first object is not an Object3D, null is stored
                // for this row.
                handler.Wheel.SpokeRowBindingArray.SetValue(EntityBindingGroup.CircleEdgeOrLCSSelect.Objects.FirstOrDefault()?.ModelObject as TFlex.Model.Model3D.Object3D, index);
                input.GeometryPositionTypes[index] = GeometryPositionTypeSelect.SelectedEnum;

                // Only IsChecked is read here; the suppression scope wraps the read into the row's
                // list.
                using (SnapToHub.SuppressEvents())
                    input.SnapToHubs[index] = SnapToHub.IsChecked.GetValueOrDefault();

                using (SnapToRim.SuppressEvents())
                    input.SnapToRims[index] = SnapToRim.IsChecked.GetValueOrDefault();
            }
            else
            {
                if (GeneralUtils.Utils.InRange(index, 0, input.Names.Count))
                    SpokesNameControl.LoadWheelElementName(input.Names[index]);

                SpokeTypeSelect.Load(input.SpokeTypes[index]);

                EllipseSpokeInnerRadiusTypeSelect.Load(input.EllipseSpokeInnerRadiusTypes[index]);
                // The selection is emptied first so that a row with no binding does not show the
                // object left over from the previously loaded row.
                using (EntityBindingGroup.CircleEdgeOrLCSSelect.SuppressEvents())
                    EntityBindingGroup.CircleEdgeOrLCSSelect.Objects.Clear();

                // The stored binding is read once for the null test and again for the cast to
                // ModelObject, which is then added as the only selected object.
                if (!(handler.Wheel.SpokeRowBindingArray.GetValue(index) is null))
                    EntityBindingGroup.CircleEdgeOrLCSSelect.Objects.Add((TFlex.Model.ModelObject)handler.Wheel.SpokeRowBindingArray.GetValue(index));

                GeometryPositionTypeSelect.Load(input.GeometryPositionTypes[index]);
                // The toggles are set from the row inside a SuppressEvents scope.
                using (SnapToHub.SuppressEvents())
                    SnapToHub.IsChecked = input.SnapToHubs[index];

                using (SnapToRim.SuppressEvents())
                    SnapToRim.IsChecked = input.SnapToRims[index];
            }

            // Recomputed after loading so the type-dependent fields match the row's own spoke type.
            SpokeEllipseInnerThicknessNumeric.IsVisible = isVisible &&
                SpokeTypeSelect.SelectedEnum == TypeOfSpokes.Ellipsoidal;
            RiffHeightNumeric.IsVisible = isVisible &&
                SpokeTypeSelect.SelectedEnum == TypeOfSpokes.Ellipsoidal;
            EllipseSpokeInnerRadiusTypeSelect.IsVisible = isVisible &&
                SpokeTypeSelect.SelectedEnum == TypeOfSpokes.Ellipsoidal;
            GeometryPositionTypeSelect.IsVisible = isVisible &&
                SpokeTypeSelect.SelectedEnum == TypeOfSpokes.Planar;
            OuterLengthNumeric.IsVisible = isVisible &&
                SpokeTypeSelect.SelectedEnum == TypeOfSpokes.Planar;
            InnerLengthNumeric.IsVisible = isVisible &&
                SpokeTypeSelect.SelectedEnum == TypeOfSpokes.Planar;
            WidthNumeric.IsVisible = isVisible &&
                SpokeTypeSelect.SelectedEnum == TypeOfSpokes.Planar;
            TiltAngleNumeric.IsVisible = isVisible &&
                SpokeTypeSelect.SelectedEnum == TypeOfSpokes.Planar;

            // These two parts of the binding frame are hidden on every pass that reaches this
            // point.
            EntityBindingGroup.EditInContextButton.IsVisible = false;
            EntityBindingGroup.LeadingAxisSelect.IsVisible = false;

            // Each numeric field gets this row's parameter and the same direction flag, so one
            // call either stores all values or loads all of them, whichever type-specific fields
            // are visible.
            NumberOfSpokesNumeric
                .UpdateData(input.NumberOfSpokes.GetParameter(index), isSaved);
            SpokeEllipseInnerThicknessNumeric
                .UpdateData(input.SpokeEllipseInnerThickness.GetParameter(index), isSaved);
            OuterLengthNumeric.
                UpdateData(input.OuterLength.GetParameter(index), isSaved);
            InnerLengthNumeric
                .UpdateData(input.InnerLength.GetParameter(index), isSaved);
            WidthNumeric
                .UpdateData(input.Width.GetParameter(index), isSaved);
            TiltAngleNumeric
                .UpdateData(input.TiltAngle.GetParameter(index), isSaved);
            RotationAngleNumeric
                .UpdateData(input.RotationAngle.GetParameter(index), isSaved);
            RiffHeightNumeric
                .UpdateData(input.RiffHeight.GetParameter(index), isSaved);
            OffsetXNumeric
                .UpdateData(input.OffsetsX.GetParameter(index), isSaved);
            ConnectionRadiusNumeric
                .UpdateData(input.ConnectionRadius.GetParameter(index), handler.IsSaved);

            // The minimum is set after the value has already been exchanged, on every update.
            NumberOfSpokesNumeric.SetMin(3);
        }
    }

    /// <summary>
    /// Drop-down over TypeOfSpokes; its SelectedEnum decides the planar or ellipsoidal field layout
    /// in SpokesDialog.
    /// </summary>
    class SpokeTypeSelect : EnumSelectControl<TypeOfSpokes>
    {
        public SpokeTypeSelect()
            : base(WheelEnumNames.GetDescription)
        {
            Label = Resources.IDS_Wheel_Spokes_Type;
        }
    }

    /// <summary>
    /// Drop-down over BevelGearPositioningType with a fixed label set directly in the constructor.
    /// </summary>
    class BevelGearPositioningTypeSelect : EnumSelectControl<BevelGearPositioningType>
    {
        public BevelGearPositioningTypeSelect()
            : base(WheelEnumNames.GetDescription)
        {
            Label = "Тип задания размеров";
        }
    }

    /// <summary>
    /// Drop-down over EllipseSpokeInnerRadiusType; SpokesDialog shows it only when the loaded spoke
    /// type is ellipsoidal.
    /// </summary>
    class EllipseSpokeInnerRadiusTypeSelect : EnumSelectControl<EllipseSpokeInnerRadiusType>
    {
        public EllipseSpokeInnerRadiusTypeSelect()
            : base(WheelEnumNames.GetDescription)
        {
            Label = Resources.IDS_Wheel_EllipseSpokeInnerRadiusType;
        }
    }
}
