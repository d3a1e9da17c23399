/*
 * Builds the panels of the rolling bearing dialog and keeps each one in step with the bearing
 * model in whichever direction the handler asks. Each panel subclass creates its controls in its
 * constructor, adds them to its own Parent group and subscribes them to the shared DialogEvents.
 * Later, UpdateData either writes control values into the model when handler.IsSaved is true, or
 * loads model values into the controls when it is false. The positioning panel enables one of two
 * ring binding frames, chosen by the leading binding's owner, and sets each frame's mode from the
 * binding and any linked external operation. The calculations panel hosts three calculation tabs
 * and forwards updates to them.
 */
using System.Collections.Generic;
using TFlex.Gears.Plugin.Connector;
using TFlex.Gears.Plugin.Connector.RollingBearing;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin.RollingBearing
{
    /// <summary>
    /// Common base for every panel: a single group control collects the panel's controls, and each
    /// subclass decides how UpdateData moves values between those controls and the model.
    /// </summary>
    internal abstract class RollingBearingBaseDialog
    {
        /// <summary>
        /// Initialised with the field, before any subclass constructor body runs, so subclass
        /// constructors can add controls to it straight away.
        /// </summary>
        internal GroupControl Parent { get; } = new GroupControl();

        /// <summary>
        /// The direction depends on handler.IsSaved: true copies control values into
        /// handler.Input.Model, false loads model values into the controls.
        /// </summary>
        internal abstract void UpdateData(RollingBearingDialogHandler handler);

        /// <summary>
        /// The events object is not used here; each subclass subscribes its own controls.
        /// </summary>
        internal RollingBearingBaseDialog(DialogEvents dialogEvents)
        {
        }

        /// <summary>
        /// Creates a labelled numeric input that accepts variables and shows up/down arrows,
        /// subscribes it to change events and adds it to Parent. It returns the value of
        /// Parent.Add, so callers can keep the control as a property.
        /// </summary>
        protected NumericInputControl AddNumeric(DialogEvents dialogEvents, string label)
        {
            NumericInputControl result = new NumericInputControl
            {
                Label = label,
                AllowVariable = true,
                HasUpDown = true,
            };

            dialogEvents.SubscribeToChanges(result, false);

            return Parent.Add(result);
        }
    }

    /// <summary>
    /// Positioning panel with one binding frame per ring and a toggle for reversing the bearing;
    /// only the frame of the ring that owns the leading binding is enabled.
    /// </summary>
    internal class RollingBearingPositioningDialog : RollingBearingBaseDialog
    {
        internal RollingBearingBindingFrame InnerRingBindingGroup { get; set; }

        internal RollingBearingBindingFrame OuterRingBindingGroup { get; set; }

        internal ToggleControl IsRollingBearingReversed { get; set; }

        internal RollingBearingPositioningDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {
            // Each frame receives this panel's Parent and its ring side. Its header joins the
            // shared binding caption and the ring caption with one space.
            OuterRingBindingGroup = new RollingBearingBindingFrame(Parent, dialogEvents, RollingBearingBindingSide.Outer);
            OuterRingBindingGroup.Parent.HeaderText = Properties.Resources.IDS_RollingBearing_Positioning_Binding + " " + Properties.Resources.IDS_RollingBearing_Positioning_OuterRing;
            InnerRingBindingGroup = new RollingBearingBindingFrame(Parent, dialogEvents, RollingBearingBindingSide.Inner);
            InnerRingBindingGroup.Parent.HeaderText = Properties.Resources.IDS_RollingBearing_Positioning_Binding + " " + Properties.Resources.IDS_RollingBearing_Positioning_InnerRing;

            // The reverse toggle is created after both frames and subscribed to changes
            // separately.
            IsRollingBearingReversed = Parent.Add(new ToggleControl
            {
                Text = Properties.Resources.IDS_RollingBearing_PositioningDialog_IsRollingBearingReversed
            });
            dialogEvents.SubscribeToChanges(IsRollingBearingReversed);
        }

        /// <summary>
        /// Syncs positioning data. The local functions capture isSaved, document, input and
        /// leadingBinding, so they all act on the same snapshot taken at the start of the call.
        /// </summary>
        internal override void UpdateData(RollingBearingDialogHandler handler)
        {
            bool isSaved = handler.IsSaved;
            TFlex.Model.Document document = handler.Document;
            RollingBearingInput input = handler.Input;
            // Read once. Any LeadingAxis assignments in UpdateLCSDirection go to this object, and
            // it is dereferenced only after HasLeadingBinding has been checked.
            RollingBearingBinding leadingBinding = input.Model.BindingMaster.LeadingBinding;

            // Both ring variants read and write the same Positioning.BindingOptions and
            // LocalOffsetX, so only one of them runs per update, chosen by the leading binding's
            // owner.
            void UpdateAsBasedOnInnerRing()
            {
                if (isSaved)
                {
                    input.Model.Positioning.BindingOptions = InnerRingBindingGroup.PositioningOnShaftSelect.SelectedEnum;
                }
                else
                {
                    InnerRingBindingGroup.PositioningOnShaftSelect.Load(input.Model.Positioning.BindingOptions);
                }
                // The offset control syncs in both directions itself, so it is called outside the
                // isSaved branch.
                InnerRingBindingGroup.OffsetFromPositioningBase.UpdateData(input.Model.Positioning.LocalOffsetX, isSaved);
            }

            void UpdateAsBasedOnOuterRing()
            {
                if (isSaved)
                {
                    input.Model.Positioning.BindingOptions = OuterRingBindingGroup.PositioningOnShaftSelect.SelectedEnum;
                }
                else
                {
                    OuterRingBindingGroup.PositioningOnShaftSelect.Load(input.Model.Positioning.BindingOptions);
                }
                OuterRingBindingGroup.OffsetFromPositioningBase.UpdateData(input.Model.Positioning.LocalOffsetX, isSaved);
            }

            void UpdateConnectedEntityAvailableParts(RollingBearingBindingFrame frame)
            {
                LinkedPluginEntity entity;
                if (frame == InnerRingBindingGroup)
                {
                    entity = input.Model.Positioning.PluginEntityLinkedToInnerRing;
                    var part = entity?.ShaftParent;
                }

                if (frame == OuterRingBindingGroup)
                {
                    entity = input.Model.Positioning.PluginEntityLinkedToOuterRing;
                    var part = entity?.WheelParent;
                }
            }

            // Picks the frame's mode. Native mode is used when there is neither a binding nor an
            // external operation. A linked external operation takes priority and gives
            // plugin-entity mode. Otherwise LCS mode is used only if the bound object is a
            // PointsLCS and the binding belongs to this frame's ring; any other case falls back to
            // native mode.
            void UpdateMode(TFlex.Model.Model3D.ExternalOperation exOper, RollingBearingBinding binding, RollingBearingBindingFrame frame)
            {
                if (frame == InnerRingBindingGroup)
                {
                    if (binding == null && exOper == null)
                    {
                        frame.SetNativeMode();

                        return;
                    }

                    // binding may be null here when only exOper is set; the object is then null.
                    TFlex.Model.ModelObject objectSelected = binding == null ? null : document.GetObjectById(binding.ObjectId);
                    // Checking exOper first means plugin-entity mode wins even if the binding
                    // points at an LCS.
                    if (exOper != null)
                    {
                        frame.SetPluginEntityMode();
                        // In plugin-entity mode the frame's part selector is also refreshed from
                        // the handler.
                        InnerRingBindingGroup.PluginPartSelect.UpdateData(handler);
                    }
                    else if (objectSelected is TFlex.Model.Model3D.PointsLCS && binding.Owner == RollingBearingBindingSide.Inner)
                    {
                        frame.SetLCSMode();
                    }
                    else
                    {
                        frame.SetNativeMode();
                    }
                }

                // Mirrors the inner branch for the outer ring. For example, if the binding is
                // owned by Inner and points at an LCS while exOper is null, this frame drops to
                // native mode.
                if (frame == OuterRingBindingGroup)
                {
                    if (binding == null && exOper == null)
                    {
                        frame.SetNativeMode();

                        return;
                    }

                    // If binding is null, objectSelected is null and the is-test below fails, so
                    // binding.Owner is never read on a null binding.
                    TFlex.Model.ModelObject objectSelected = binding == null ? null : document.GetObjectById(binding.ObjectId);
                    if (exOper != null)
                    {
                        frame.SetPluginEntityMode();
                        OuterRingBindingGroup.PluginPartSelect.UpdateData(handler);
                    }
                    else if (objectSelected is TFlex.Model.Model3D.PointsLCS && binding.Owner == RollingBearingBindingSide.Outer)
                    {
                        frame.SetLCSMode();
                    }
                    else
                    {
                        frame.SetNativeMode();
                    }
                }
            }

            // Shows the frame's selected-object control only when a binding exists and belongs to
            // this frame's ring; otherwise the control is hidden and disabled. When shown, it
            // displays the bound PointsLCS, or else the linked external operation.
            void UpdateObjectSelected(TFlex.Model.Model3D.ExternalOperation exOper, RollingBearingBinding binding, RollingBearingBindingFrame frame, ObjectSelectControl control)
            {
                if (binding == null)
                {
                    control.IsEnabled = false;
                    control.IsVisible = false;

                    return;
                }

                // The inner ring is identified by an owner value of 0, the same test used for the
                // leading binding below; the outer ring is compared with the Outer enum value.
                if ((frame == InnerRingBindingGroup && binding.Owner == 0) || (frame == OuterRingBindingGroup && binding.Owner == RollingBearingBindingSide.Outer))
                {
                    TFlex.Model.ModelObject objectSelected = document.GetObjectById(binding.ObjectId);
                    if (objectSelected is TFlex.Model.Model3D.PointsLCS)
                    {
                        control.SetObject(objectSelected);
                    }
                    else
                    {
                        control.SetObject(exOper);
                    }
                }
                else
                {
                    control.IsEnabled = false;
                    control.IsVisible = false;

                    return;
                }

                // Reached only on the matching-side path; both early returns leave the control
                // hidden.
                control.IsEnabled = true;
                control.IsVisible = true;
            }

            // When the leading binding is an LCS, the leading axis is synced in both directions
            // with the frame's axis selector. In every other case it is forced to X, whether
            // saving or loading.
            void UpdateLCSDirection(RollingBearingBindingFrame frame)
            {
                if (input.Model.BindingMaster.IsLeadingBIndingLCS())
                {
                    if (isSaved)
                    {
                        leadingBinding.LeadingAxis = frame.LeadingAxisSelect.SelectedEnum;
                    }
                    else
                    {
                        frame.LeadingAxisSelect.Load(leadingBinding.LeadingAxis);
                    }
                }
                else
                {
                    leadingBinding.LeadingAxis = LeadingAxis.X;
                }
            }

            // With no leading binding, neither branch runs: binding options and offset are not
            // synced, and both frames keep their previous enabled state.
            if (input.Model.BindingMaster.HasLeadingBinding())
            {
                // An owner value of 0 selects the inner ring, and any other value selects the
                // outer ring, so exactly one frame ends up enabled.
                if ((int)leadingBinding.Owner == 0)
                {
                    UpdateAsBasedOnInnerRing();
                    UpdateLCSDirection(InnerRingBindingGroup);
                    InnerRingBindingGroup.Parent.IsEnabled = true;
                    OuterRingBindingGroup.Parent.IsEnabled = false;
                }
                else
                {
                    UpdateAsBasedOnOuterRing();
                    UpdateLCSDirection(OuterRingBindingGroup);
                    InnerRingBindingGroup.Parent.IsEnabled = false;
                    OuterRingBindingGroup.Parent.IsEnabled = true;
                }
            }

            // Finds the external operation linked to each ring by entity id. The as-cast gives
            // null when the object is not an ExternalOperation. Both linked entities are
            // dereferenced without a null check here, so they must exist.
            TFlex.Model.Model3D.ExternalOperation exOperInner
                = document.GetObjectById((TFlex.Model.ObjectId)input.Model.Positioning.PluginEntityLinkedToInnerRing.Id) as TFlex.Model.Model3D.ExternalOperation;
            TFlex.Model.Model3D.ExternalOperation exOperOuter
                = document.GetObjectById((TFlex.Model.ObjectId)input.Model.Positioning.PluginEntityLinkedToOuterRing.Id) as TFlex.Model.Model3D.ExternalOperation;
            // Both frames get the same leading binding. Each helper filters by ring side, so at
            // most one frame shows a selected object or enters LCS mode.
            UpdateObjectSelected(exOperInner, input.Model.BindingMaster.LeadingBinding, InnerRingBindingGroup, InnerRingBindingGroup.ObjectSelected);
            UpdateObjectSelected(exOperOuter, input.Model.BindingMaster.LeadingBinding, OuterRingBindingGroup, OuterRingBindingGroup.ObjectSelected);
            UpdateMode(exOperInner, input.Model.BindingMaster.LeadingBinding, InnerRingBindingGroup);
            UpdateMode(exOperOuter, input.Model.BindingMaster.LeadingBinding, OuterRingBindingGroup);
            UpdateConnectedEntityAvailableParts(InnerRingBindingGroup);
            UpdateConnectedEntityAvailableParts(OuterRingBindingGroup);

            // The reverse flag is written last. GetValueOrDefault turns an unset toggle into
            // false, and the return skips the load path.
            if (isSaved)
            {
                input.Model.Positioning.IsReversed = IsRollingBearingReversed.IsChecked.GetValueOrDefault();
                return;
            }

            // Events are suppressed so that setting the toggle from the model does not trigger a
            // change notification that would start another update.
            using (IsRollingBearingReversed.SuppressEvents())
            {
                IsRollingBearingReversed.IsChecked = input.Model.Positioning.IsReversed;
            }
        }
    }

    /// <summary>
    /// Panel for choosing a catalogue bearing through a chain of selections: database, standard,
    /// diameter series, width series, inner diameter. Each list depends on the choices before it.
    /// </summary>
    internal class RollingBearingMainTypeParametersDialog : RollingBearingBaseDialog
    {
        internal RollingBearingDatabaseTypeSelect DatasetSelectionType { get; }

        internal DataStringSelect DatabaseNames { get; }

        internal DataStringSelect StandardNames { get; }

        internal DataStringSelect DiameterSeries { get; }

        internal DataStringSelect WidthSeries { get; }

        internal DataStringSelect InnerDiameter { get; }

        internal List<DataStringSelect> DataStrings { get; set; } = new List<DataStringSelect>();

        internal ButtonControl RollingBearingSelectionModalWindowButton { get; }

        internal StaticTextControl RollingBearingNameSlot { get; }

        internal RollingBearingMainTypeParametersDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {
            // The button is wrapped in a compact horizontal grid so it can be centred, and it is
            // subscribed like any other input.
            RollingBearingSelectionModalWindowButton = new ButtonControl
            {
                Text = Properties.Resources.IDS_RollingBearing_Selection_ModalWindow,
            };
            GridControl gridControl = Parent.Add(TFlexUtils.GetCompactHorizontalGridControl(RollingBearingSelectionModalWindowButton));
            gridControl.HorizontalAlignment = HorizontalAlignment.Center;
            dialogEvents.SubscribeToChanges(RollingBearingSelectionModalWindowButton);

            // Controls are added in chain order, with the name display last.
            DatasetSelectionType = Parent.Add(new RollingBearingDatabaseTypeSelect());
            dialogEvents.SubscribeToChanges(DatasetSelectionType);

            DatabaseNames = new DataStringSelect(Properties.Resources.IDS_RollingBearing_MainTypeParameters_DatabaseName);
            Parent.Add(DatabaseNames);
            dialogEvents.SubscribeToChanges(DatabaseNames);

            StandardNames = new DataStringSelect(Properties.Resources.IDS_RollingBearing_MainTypeParameters_StandardName);
            Parent.Add(StandardNames);
            dialogEvents.SubscribeToChanges(StandardNames);

            DiameterSeries = new DataStringSelect(Properties.Resources.IDS_RollingBearing_MainTypeParameters_DiameterSeries);
            Parent.Add(DiameterSeries);
            dialogEvents.SubscribeToChanges(DiameterSeries);

            WidthSeries = new DataStringSelect(Properties.Resources.IDS_RollingBearing_MainTypeParameters_WidthSeries);
            Parent.Add(WidthSeries);
            dialogEvents.SubscribeToChanges(WidthSeries);

            InnerDiameter = new DataStringSelect(Properties.Resources.IDS_RollingBearing_MainTypeParameters_InnerDiameter);
            Parent.Add(InnerDiameter);
            dialogEvents.SubscribeToChanges(InnerDiameter);

            // The name display is static text and is not subscribed to change events.
            RollingBearingNameSlot = new StaticTextControl
            {
                Label = Resources.IDS_RollingBearing_MainParameters_Name
            };
            Parent.Add(RollingBearingNameSlot);
        }

        /// <summary>
        /// When saving, the selected indices and displayed name are stored in the database input.
        /// When loading, each list is refilled from the stored indices in chain order, because
        /// every list's items depend on the indices selected above it.
        /// </summary>
        internal override void UpdateData(RollingBearingDialogHandler handler)
        {
            RollingBearingInput input = handler.Input;
            RollingBearingDatabaseInput databaseInput = input.Model.DatabaseInput;
            StandardValuesLoader values = StandardValuesLoader.Instance;
            // The type and database selectors are disabled on every update, whatever the
            // direction.
            DatasetSelectionType.IsEnabled = false;
            DatabaseNames.IsEnabled = false;

            if (handler.IsSaved)
            {
                databaseInput.DatabaseTypeSelection = DatasetSelectionType.SelectedEnum;

                // Indices are stored as list positions, so they only make sense together with the
                // lists loaded for the earlier indices.
                databaseInput.SelectedDatabaseIndex = DatabaseNames.SelectedIndex;
                databaseInput.SelectedStandardIndex = StandardNames.SelectedIndex;
                databaseInput.SelectedDiameterSeriesIndex = DiameterSeries.SelectedIndex;
                databaseInput.SelectedWidthSeriesIndex = WidthSeries.SelectedIndex;
                databaseInput.SelectedDiameterIndex = InnerDiameter.SelectedIndex;

                databaseInput.SelectedName = RollingBearingNameSlot.Text;
            }
            else
            {
                DatasetSelectionType.Load(databaseInput.DatabaseTypeSelection);
                DatabaseNames.Load(values.RollingBearingDatabase.TryGetDatabases(), databaseInput.SelectedDatabaseIndex);

                // The standard name is resolved from the database and standard indices, and the
                // standard's table is then found by that name.
                StandardNames.Load(values.RollingBearingDatabase.TryGetStandards(databaseInput.SelectedDatabaseIndex), databaseInput.SelectedStandardIndex);
                string standardName = values.RollingBearingDatabase.TryGetStandardName(databaseInput.SelectedDatabaseIndex, databaseInput.SelectedStandardIndex);
                GostResourceTableValues resourceTableValues = values.GetRollingBearingStandardByName(standardName);
                // If there is no table for the name, the method returns early: the series lists,
                // inner diameter list and name display keep their previous contents, and the
                // model's inner diameters are not updated.
                if (resourceTableValues == null)
                {
                    return;
                }

                DiameterSeries.Load(resourceTableValues.TryGetDiameterSeries(), databaseInput.SelectedDiameterSeriesIndex);

                // Width series depend on the diameter series index, and inner diameters depend on
                // both series indices.
                WidthSeries.Load(resourceTableValues.TryGetWidthSeries(databaseInput.SelectedDiameterSeriesIndex), databaseInput.SelectedWidthSeriesIndex);

                InnerDiameter.Load(
                    resourceTableValues.TryGetInnerDiameters(databaseInput.SelectedDiameterSeriesIndex, databaseInput.SelectedWidthSeriesIndex),
                    databaseInput.SelectedDiameterIndex);

                // The same inner diameter list is also stored in the model's database input, so
                // model and selector hold matching options.
                handler.Input.Model.DatabaseInput.SetInnerDiameters(
                    resourceTableValues.TryGetInnerDiameters(databaseInput.SelectedDiameterSeriesIndex, databaseInput.SelectedWidthSeriesIndex));

                RollingBearingNameSlot.Text = databaseInput.SelectedName;
            }
        }
    }

    /// <summary>
    /// Panel with no controls; its UpdateData does nothing.
    /// </summary>
    internal class RollingBearingParametersInfoDialog : RollingBearingBaseDialog
    {
        internal RollingBearingParametersInfoDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {
        }

        internal override void UpdateData(RollingBearingDialogHandler handler)
        {
        }
    }

    /// <summary>
    /// Panel with no controls; its UpdateData does nothing.
    /// </summary>
    internal class RollingBearingAdditionalTypeParametersDialog : RollingBearingBaseDialog
    {
        internal RollingBearingAdditionalTypeParametersDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {
        }

        internal override void UpdateData(RollingBearingDialogHandler handler)
        {
        }
    }

    /// <summary>
    /// Panel for operating conditions: forces, whether to take forces from the linked entity, which
    /// ring rotates, speed, dynamic factor, temperature and service life.
    /// </summary>
    internal class RollingBearingOperatingDialog : RollingBearingBaseDialog
    {
        internal NumericInputControl RadialForceNumeric { get; }

        internal NumericInputControl AxialForceNumeric { get; }

        internal ToggleControl AreForcesFromLinkedEnityUsed { get; }

        internal RollingBearingRotatingRingSelect RotatingRingSelect { get; }

        internal NumericInputControl RingRotationSpeedNumeric { get; }

        internal NumericInputControl DynamicFactorNumeric { get; }

        internal NumericInputControl OperatingTemperatureNumeric { get; }

        internal NumericInputControl ServiceLifeNumeric { get; }

        /// <summary>
        /// Controls appear in the order they are added: the two forces, the toggle, the ring
        /// selector, then the remaining numeric inputs.
        /// </summary>
        internal RollingBearingOperatingDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {
            RadialForceNumeric = AddNumeric(dialogEvents, Properties.Resources.IDS_RollingBearing_OperatingDialog_RadialForce);
            AxialForceNumeric = AddNumeric(dialogEvents, Properties.Resources.IDS_RollingBearing_OperatingDialog_AxialForce);

            AreForcesFromLinkedEnityUsed = Parent.Add(new ToggleControl()
            {
                Text = Properties.Resources.IDS_RollingBearing_OperatingDialog_AreForcesFromLinkedEnityUsed
            });
            dialogEvents.SubscribeToChanges(AreForcesFromLinkedEnityUsed);

            RotatingRingSelect = Parent.Add(new RollingBearingRotatingRingSelect());
            dialogEvents.SubscribeToChanges(RotatingRingSelect);

            RingRotationSpeedNumeric = AddNumeric(dialogEvents, Properties.Resources.IDS_RollingBearing_OperatingDialog_RingRotationSpeed);

            DynamicFactorNumeric = AddNumeric(dialogEvents, Properties.Resources.IDS_RollingBearing_OperatingDialog_DynamicFactor);

            OperatingTemperatureNumeric = AddNumeric(dialogEvents, Properties.Resources.IDS_RollingBearing_OperatingDialog_OperatingTemperature);

            ServiceLifeNumeric = AddNumeric(dialogEvents, Properties.Resources.IDS_RollingBearing_OperatingDialog_ServiceLife);
        }

        /// <summary>
        /// The toggle and ring selector are synced in the direction set by isSaved. The six numeric
        /// inputs sync themselves through UpdateData with the same flag.
        /// </summary>
        internal override void UpdateData(RollingBearingDialogHandler handler)
        {
            bool isSaved = handler.IsSaved;
            RollingBearingInput input = handler.Input;

            if (isSaved)
            {
                // An unset toggle is stored as false.
                input.Model.OperatingConditions.AreForcesFromLinkedEnity = AreForcesFromLinkedEnityUsed.IsChecked.GetValueOrDefault();
                input.Model.OperatingConditions.RollingBearingRotatingRing = RotatingRingSelect.SelectedEnum;
            }
            else
            {
                RotatingRingSelect.Load(input.Model.OperatingConditions.RollingBearingRotatingRing);
                // Events are suppressed while the toggle is set from the model, so loading does
                // not raise a change.
                using (AreForcesFromLinkedEnityUsed.SuppressEvents())
                {
                    AreForcesFromLinkedEnityUsed.IsChecked = input.Model.OperatingConditions.AreForcesFromLinkedEnity;
                }
            }

            RadialForceNumeric.UpdateData(handler.Input.Model.OperatingConditions.RadialForce, handler.IsSaved);
            AxialForceNumeric.UpdateData(handler.Input.Model.OperatingConditions.AxialForce, handler.IsSaved);
            RingRotationSpeedNumeric.UpdateData(handler.Input.Model.OperatingConditions.RingRotationSpeed, handler.IsSaved);
            DynamicFactorNumeric.UpdateData(handler.Input.Model.OperatingConditions.DynamicFactor, handler.IsSaved);
            OperatingTemperatureNumeric.UpdateData(handler.Input.Model.OperatingConditions.OperatingTemperature, handler.IsSaved);
            ServiceLifeNumeric.UpdateData(handler.Input.Model.OperatingConditions.ServiceLife, handler.IsSaved);
        }
    }

    /// <summary>
    /// Panel for how the bearing model is created, whether geometry uses tolerances, and a button
    /// that opens the tolerances window.
    /// </summary>
    internal class RollingBearingModelOptionsDialog : RollingBearingBaseDialog
    {
        internal RollingBearingTypeOfCreationSelect RollingBearingTypeOfCreationSelect { get; }

        internal RollingBearingGeometryCalculationSelect RollingBearingGeometryCalculationSelect { get; }

        internal ButtonControl RollingBearingTolerancesModalWindowButton { get; }

        internal RollingBearingModelOptionsDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {
            RollingBearingTypeOfCreationSelect = Parent.Add(new RollingBearingTypeOfCreationSelect());
            dialogEvents.SubscribeToChanges(RollingBearingTypeOfCreationSelect);

            RollingBearingGeometryCalculationSelect = Parent.Add(new RollingBearingGeometryCalculationSelect());
            dialogEvents.SubscribeToChanges(RollingBearingGeometryCalculationSelect);

            RollingBearingTolerancesModalWindowButton = new ButtonControl
            {
                Text = Properties.Resources.IDS_RollingBearing_Tolerances_ModalWindow,                            
            };
            GridControl gridControl = Parent.Add(TFlexUtils.GetCompactHorizontalGridControl(RollingBearingTolerancesModalWindowButton));
            gridControl.HorizontalAlignment = HorizontalAlignment.Center;
            dialogEvents.SubscribeToChanges(RollingBearingTolerancesModalWindowButton);
        }

        /// <summary>
        /// Enables or disables creation options before any syncing. FullFromMakerInfo and Imported
        /// are always disabled, and FullCalculated is available only when the database input has
        /// interior data.
        /// </summary>
        internal override void UpdateData(RollingBearingDialogHandler handler)
        {
            bool isSaved = handler.IsSaved;
            RollingBearingInput input = handler.Input;

            RollingBearingTypeOfCreationSelect.SetEnumItemEnabled(RollingBearingTypeOfCreation.FullFromMakerInfo, false);
            RollingBearingTypeOfCreationSelect.SetEnumItemEnabled(RollingBearingTypeOfCreation.Imported, false);
            RollingBearingTypeOfCreationSelect.SetEnumItemEnabled(RollingBearingTypeOfCreation.FullCalculated, input.Model.DatabaseInput.HasInterior);

            // A stored FullCalculated with no interior data is reset to Dummy before syncing. On
            // load the selector then shows Dummy; on save the value below overwrites the reset.
            if (input.Model.ModelOptions.RollingBearingTypeOfCreation == RollingBearingTypeOfCreation.FullCalculated && !input.Model.DatabaseInput.HasInterior)
            {
                input.Model.ModelOptions.RollingBearingTypeOfCreation = RollingBearingTypeOfCreation.Dummy;
            }

            if (isSaved)
            {
                // The saved creation type comes from the selector, which may hold an option that
                // was disabled above.
                input.Model.ModelOptions.RollingBearingTypeOfCreation = RollingBearingTypeOfCreationSelect.SelectedEnum;
                input.Model.ModelOptions.GeometryCalculationWithTolerances = RollingBearingGeometryCalculationSelect.SelectedEnum;
            }
            else
            {
                RollingBearingTypeOfCreationSelect.Load(input.Model.ModelOptions.RollingBearingTypeOfCreation);
                RollingBearingGeometryCalculationSelect.Load(input.Model.ModelOptions.GeometryCalculationWithTolerances);
            }
        }
    }

    /// <summary>
    /// Panel that holds three calculation tabs in one tab control.
    /// </summary>
    internal class RollingBearingCalculationsDialog : RollingBearingBaseDialog
    {
        internal GOST18854_2013CalculationTab GOST18854Dialog { get; set; }

        internal GOST18855_2013CalculationTab GOST18855Dialog { get; set; }

        internal ISO_TS16281_2008CalculationTab ISO_TS16281Dialog { get; set; }

        /// <summary>
        /// Initialised with the field, so it exists before the constructor adds tabs to it.
        /// </summary>
        internal TabControl TabControl = new TabControl();

        internal RollingBearingCalculationsDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {
            // Each tab takes its label from the tab object's GetName and shows that object's
            // Parent group. Tabs appear in the order they are added.
            GOST18854Dialog = new GOST18854_2013CalculationTab(dialogEvents);
            GOST18854Dialog.Parent.Label = GOST18854Dialog.GetName();
            TabControl.Tabs.Add(new Tab()
            {
                Control = GOST18854Dialog.Parent,
            });

            GOST18855Dialog = new GOST18855_2013CalculationTab(dialogEvents);
            GOST18855Dialog.Parent.Label = GOST18855Dialog.GetName();
            TabControl.Tabs.Add(new Tab()
            {
                Control = GOST18855Dialog.Parent,
            });

            ISO_TS16281Dialog = new ISO_TS16281_2008CalculationTab(dialogEvents);
            ISO_TS16281Dialog.Parent.Label = ISO_TS16281Dialog.GetName();
            TabControl.Tabs.Add(new Tab()
            {
                Control = ISO_TS16281Dialog.Parent,
            });

            // Only the tab control is added to this panel's group; the tab groups sit inside it.
            Parent.Add(TabControl);
        }

        /// <summary>
        /// Passes the same handler to each tab in tab order, so all tabs sync in the same
        /// direction.
        /// </summary>
        internal override void UpdateData(RollingBearingDialogHandler handler)
        {
            GOST18854Dialog.UpdateData(handler);
            GOST18855Dialog.UpdateData(handler);
            ISO_TS16281Dialog.UpdateData(handler);
        }
    }

    /// <summary>
    /// Enum selector labelled for creation type; item text comes from
    /// RollingBearingEnumNames.GetDescription.
    /// </summary>
    internal class RollingBearingTypeOfCreationSelect : EnumSelectControl<RollingBearingTypeOfCreation>
    {
        public RollingBearingTypeOfCreationSelect() : base(RollingBearingEnumNames.GetDescription)
        {
            Label = Resources.IDS_RollingBearing_TypeOfCreation;
        }
    }

    /// <summary>
    /// Enum selector for geometry calculation with tolerances, using the same description lookup.
    /// </summary>
    internal class RollingBearingGeometryCalculationSelect : EnumSelectControl<GeometryCalculationWithTolerances>
    {
        public RollingBearingGeometryCalculationSelect() : base(RollingBearingEnumNames.GetDescription)
        {
            Label = Resources.IDS_RollingBearing_GeometryCalculationWithTolerances;
        }
    }

    /// <summary>
    /// Enum selector for the rotating ring, using the same description lookup.
    /// </summary>
    internal class RollingBearingRotatingRingSelect : EnumSelectControl<RollingBearingRotatingRing>
    {
        public RollingBearingRotatingRingSelect() : base(RollingBearingEnumNames.GetDescription)
        {
            Label = Resources.IDS_RollingBearing_RollingBearingRotatingRing;
        }
    }
}
