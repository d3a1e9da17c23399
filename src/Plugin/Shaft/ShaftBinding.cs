/*
 * Builds and fills the binding section of the shaft dialog: a group holding a four-row grid with
 * the leading object selector and axis-reverse button, the binding coordinate, the leading axis
 * selector and a toggle for the main shaft binding. The constructor lays out the controls and
 * subscribes them to the dialog's change events. UpdateData then stores the handler, shows the
 * current binding and enables each control according to the binding kind. The stored handler is
 * shared with the reverse button's click handler and LoadButtonIcon, so UpdateData has to run
 * before either of them.
 */
using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class ShaftBinding
    {
        /// <summary>
        /// Upper bound in pixels for the reverse button's width and height. It is static and
        /// public, so changing it affects every instance built afterwards.
        /// </summary>
        public static int iconSize = 24;
        private ShaftDialogHandler _handler;
        internal StaticTextControl LeadingBindingLabel { get; }
        internal StaticTextControl BindingCoordinateLabel { get; }
        internal StaticTextControl LeadingAxisLabel { get; }

        internal ObjectSelectControl LeadingBindingSelect { get; }
        internal ButtonControl ChangeAxisDirectionButton { get; }
        internal NumericInputControl BindingCoordinateNumeric { get; }
        internal ToggleControl UseAsMainShaftBindingToggle { get; }
        internal LeadingAxisSelect LeadingAxisSelect { get; }
        internal GridControl AxisOptionsGroup { get; }
        internal bool IsLeadingAxisChanged { get; set; }

        public ShaftBinding(DialogEvents dialogEvents, bool isReverseButtonAvailable = true)
        {
            // Parent is created by its property initializer, which runs before this constructor
            // body, so the grid can be added to it here.
            AxisOptionsGroup = Parent.Add(new GridControl(){ColumnCount = 3, RowCount = 4 });
            UseAsMainShaftBindingToggle = new ToggleControl()
            {
                Label = Resources.IDS_Shaft_Geometry_UseAsMainShaftBinding
            };

            ChangeAxisDirectionButton = new ButtonControl()
            {
                MaxWidth = iconSize,
                MaxHeight = iconSize,
                HorizontalAlignment = HorizontalAlignment.Right
            };

            LeadingBindingSelect = new ObjectSelectControl() { IsRequired = false };
            BindingCoordinateNumeric = TFlexExtensions.AddNumeric(dialogEvents, "", false);
            LeadingBindingLabel = new StaticTextControl("LeadingBindingLabel")
            {
                Label = Resources.IDS_Wheel_Model_Entity_Binding_CircleEdgeOrLCS, AutoAddLabelColon = true
            };

            BindingCoordinateLabel = new StaticTextControl("BindingCoordinateLabelId") { Label = Resources.IDS_Shaft_Geometry_BindingCoordinate, AutoAddLabelColon = true  };
            LeadingAxisLabel = new StaticTextControl("LeadingAxisLabel") { Label = Resources.IDS_Wheel_LeadingAxis, AutoAddLabelColon = true };
            LeadingAxisSelect = new LeadingAxisSelect();
            // The label is cleared because LeadingAxisLabel, in the same grid row, carries the
            // caption.
            LeadingAxisSelect.Label = String.Empty;
            // Row 0 holds three controls, one per grid column. The later rows hold fewer controls,
            // and the span calls below set how their cells stretch.
            AxisOptionsGroup.SetControlsToGridRow(0, LeadingBindingLabel, LeadingBindingSelect, ChangeAxisDirectionButton);
            AxisOptionsGroup.SetControlsToGridRow(1, BindingCoordinateLabel, BindingCoordinateNumeric);
            AxisOptionsGroup.SetControlsToGridRow(2, LeadingAxisLabel, LeadingAxisSelect);
            AxisOptionsGroup.SetControlsToGridRow(3, UseAsMainShaftBindingToggle);
            AxisOptionsGroup.SetColumnSpan(1, 1, 2);
            AxisOptionsGroup.SetColumnSpan(2, 1, 2);
            AxisOptionsGroup.SetColumnSpan(3, 0, 2);
            AxisOptionsGroup.SetAutoWidth(0);
            AxisOptionsGroup.SetAutoWidth(2);
            ChangeAxisDirectionButton.HintText = Resources.IDS_Wheel_Model_Entity_Binding_ChangeAxisDirection;

            // Only a main binding to a coordinate system can be flipped; for any other binding
            // kind the click changes nothing. The binding is read through the handler stored by
            // the last UpdateData, and the icon is reloaded so that it matches the new IsReversed
            // value.
            ChangeAxisDirectionButton.Clicked += (sender, args) =>
            {
                if (_handler.Shaft.Input.BindingInformation is ShaftMainBindingToLCS geometryBinding)
                {
                    geometryBinding.IsReversed = !geometryBinding.IsReversed;
                    LoadButtonIcon();
                }
            };
            // Edits in these controls are reported through the dialog's change events; the static
            // labels are not subscribed.
            dialogEvents.SubscribeControlsToChanges(LeadingAxisSelect, ChangeAxisDirectionButton, LeadingBindingSelect,
                BindingCoordinateNumeric, UseAsMainShaftBindingToggle);
        }

        /// <summary>
        /// Outer container handed to the dialog; the constructor adds the grid with all binding
        /// controls to it.
        /// </summary>
        internal GroupControl Parent { get; } = new GroupControl();

        /// <summary> Загрузка пользовательских данных в контролы диалога. </summary>
        internal void UpdateData(ShaftDialogHandler handler)
        {
            _handler = handler;
            var shaft = handler.Shaft;
            var input = handler.Shaft.Input.BindingInformation;
            bool isGeometryBinding = input is ShaftMainBindingToLCS;
            bool thisLeadingBindingOnSecondPosition = input.Type == ShaftBindingTypes.ToLcsFromStepBinding;
            // A coordinate-system binding counts the objects that use its coordinate system; other
            // bindings use the shaft-wide count.
            int lcsUsagesCount = isGeometryBinding
                ? ShaftBindingManager.CountBindingObjects(shaft, input.LCSObjectId)
                : ShaftBindingManager.CountBindingObjects(shaft);
            // For ToLcsFromStepBinding one usage is subtracted. For example, a count of 1 becomes
            // 0, so hasSecondaryBindings is false and the controls stay editable.
            lcsUsagesCount = thisLeadingBindingOnSecondPosition ? lcsUsagesCount - 1 : lcsUsagesCount;
            bool hasSecondaryBindings = lcsUsagesCount > 0;
            Document doc = _handler?.Document;
            bool saved = _handler.IsSaved;
            // Every branch points shaft.Binding at the LCS stored in the binding. Wheel, gearing
            // and shaft bindings show their external operation in the selector, and any other kind
            // shows the LCS itself. An id that does not resolve passes null to the selector.
            if (input is ShaftBindingToWheel wheelBinding)
            {
                LCS lcs = doc?.GetObjectById(input.LCSObjectId) as LCS;
                shaft.Binding.SetReference(lcs);
                ExternalOperation externalObject = doc?.GetObjectById(wheelBinding.WheelObjectId) as ExternalOperation;
                LeadingBindingSelect.SetObject(externalObject);
            }
            else if (input is ShaftBindingToGearing gearingBinding)
            {
                LCS lcs = doc?.GetObjectById(input.LCSObjectId) as LCS;
                shaft.Binding.SetReference(lcs);
                ExternalOperation externalObject = doc?.GetObjectById(gearingBinding.GearingObjectId) as ExternalOperation;
                LeadingBindingSelect.SetObject(externalObject);
            }
            else if (input is ShaftBindingToShaft shaftBinding)
            {
                LCS lcs = doc?.GetObjectById(input.LCSObjectId) as LCS;
                shaft.Binding.SetReference(lcs);
                ExternalOperation externalObject = doc?.GetObjectById(shaftBinding.ConnectedShaftObjectId) as ExternalOperation;
                LeadingBindingSelect.SetObject(externalObject);
            }
            else
            {
                LCS lcs = doc?.GetObjectById(input.LCSObjectId) as LCS;
                shaft.Binding.SetReference(lcs);
                LeadingBindingSelect.SetObject(lcs);
            }

            // The selector returns the axis to keep, and that value is written back into the
            // binding. The saved flag is passed both here and to the coordinate field.
            input.LeadingAxis = LeadingAxisSelect.UpdateData(input.LeadingAxis, saved);
            BindingCoordinateNumeric.UpdateData(input.ShaftFragmentShift, saved);

            // The selector, the axis selector and the reverse button are locked once other objects
            // use this binding. The coordinate stays editable for every main LCS binding. The axis
            // selector is also editable for a step-to-LCS binding that has no dependants.
            LeadingBindingSelect.IsEnabled = isGeometryBinding && !hasSecondaryBindings;
            LeadingAxisSelect.IsEnabled = (isGeometryBinding && !hasSecondaryBindings) ||
                                          (input.Type == ShaftBindingTypes.ToLcsFromStepBinding &&
                                           !hasSecondaryBindings);
            BindingCoordinateNumeric.IsEnabled = isGeometryBinding;
            ChangeAxisDirectionButton.IsEnabled = isGeometryBinding && !hasSecondaryBindings;

            bool isChecked = input is ShaftMainBindingToLCS;
            // The state is set inside the suppression scope so that loading it does not raise the
            // toggle's change events. The toggle is checked and locked for a main LCS binding, and
            // it is hidden when the binding's LCS id is 0.
            using (UseAsMainShaftBindingToggle.SuppressEvents())
            {
                UseAsMainShaftBindingToggle.IsEnabled = !isChecked;
                UseAsMainShaftBindingToggle.IsChecked = isChecked;
                UseAsMainShaftBindingToggle.IsVisible = input.LCSObjectId != 0UL;
            }
            // This relies on _handler being set at the top of this method, because LoadButtonIcon
            // reads the binding through it.
            LoadButtonIcon();
        }

        /// <summary> Запись кнопки реверса в контроле.</summary>
        internal void LoadButtonIcon()
        {
            // Shows Reverse while the binding is not reversed and ReverseClick while it is. It
            // runs after each data load and after each effective click of the reverse button.
            if (!_handler.Shaft.Input.BindingInformation.IsReversed) ChangeAxisDirectionButton.Icon = ShaftCommandIcons.Reverse;
            else ChangeAxisDirectionButton.Icon = ShaftCommandIcons.ReverseClick;
        }
    }
}
