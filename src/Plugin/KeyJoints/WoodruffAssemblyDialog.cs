/*
 * Builds the Woodruff key assembly panel and keeps it in step with handler.Input.Woodruff and the
 * common key-joint parameters. The constructor adds each control to Parent and registers it on
 * DialogEvents, and the two lock-capable controls also raise flags through their LockedChanged
 * handlers. UpdateData works in two directions: when handler.IsSaved is true it writes control
 * values into the input, otherwise it loads the input into the controls. In both passes it first
 * derives the cone slope or the angle from the other. It then turns the lock flags into
 * IsConeSlopeUsed and sets which controls are shown and enabled for the key standard, the key
 * creation type and the connected surface.
 */
using System;
using System.Windows.Controls;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.KeyJoints
{
	internal class WoodruffAssemblyDialog : KeyJointAbstractDialog
	{
		internal ToggleControl IsKeyGaugeSelectionManualToggle { get; }
		internal AvailableGaugeSelectControl AvailableGaugesSelect { get; }
		internal WoodruffKeyTypeSeriesSelect TypeSeriesSelect { get; }
		internal DIN6888KeyRowSelect DIN6888KeyRowSelect { get; }
		internal HubBoreTypeSelect HubBoreTypeSelect { get; }
		internal ConeSideSelect ConeSideSelect { get; }
		internal NumericInputControl ShaftDiameterNumeric { get; }
		internal NumericInputControl AngleNumeric { get; }
		internal GridControl BoreSlopeGrid { get; }
		internal NumericInputControl BoreSlopeNumeric { get; }
		internal StaticTextControl SlopeText { get; }
		internal NumericInputControl ShaftSlopeAngleNumeric { get; }
		internal KeyDirectionBindingSelect KeyDirectionBindingSelect { get; }
		internal ToggleControl IsAssemblyCrucialToggle { get; }
		public NumericInputControl KeyHeightNumeric { get; }
		public NumericInputControl KeyWidthNumeric { get; }
		public NumericInputControl KeyDiameterNumeric { get; }
        /// <summary>
        /// Set by the BoreSlopeGrid LockedChanged handler and cleared by UpdateData once it has
        /// copied the grid's lock state into IsConeSlopeUsed.
        /// </summary>
        internal Boolean ConeSlopeLockIsChanged { get; set; }
		/// <summary>
		/// Set by the AngleNumeric LockedChanged handler and cleared by UpdateData once it has
		/// copied the angle lock state into IsConeSlopeUsed.
		/// </summary>
		internal Boolean AngleLockIsChanged { get; set; }

		/// <summary>
		/// Each control is added to Parent and subscribed on dialogEvents; AddNumeric and
		/// AddNumericWithLock from the base class take the same dialogEvents.
		/// </summary>
		public WoodruffAssemblyDialog(DialogEvents dialogEvents) {
			IsKeyGaugeSelectionManualToggle = Parent.Add(new ToggleControl {
				Text = Resources.IDS_KeyJoint_Woodruff_Assembly_KeyGaugeSelectionManual
			});
			dialogEvents.SubscribeToChanges(IsKeyGaugeSelectionManualToggle);

			KeyHeightNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Parallel_Assembly_KeyHeight);
			KeyWidthNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Parallel_Assembly_KeyWidth);
			KeyDiameterNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Woodruff_Assembly_KeyDiameter);

			AvailableGaugesSelect = Parent.Add(new AvailableGaugeSelectControl {
				Label = Resources.IDS_KeyJoint_Woodruff_Assembly_AvailableGauges
			});
			dialogEvents.SubscribeToChanges(AvailableGaugesSelect);

			TypeSeriesSelect = Parent.Add(new WoodruffKeyTypeSeriesSelect());
			dialogEvents.SubscribeToChanges(TypeSeriesSelect);

			DIN6888KeyRowSelect = Parent.Add(new DIN6888KeyRowSelect());
			dialogEvents.SubscribeToChanges(DIN6888KeyRowSelect);

			HubBoreTypeSelect = Parent.Add(new HubBoreTypeSelect());
			dialogEvents.SubscribeToChanges(HubBoreTypeSelect);

			ConeSideSelect = Parent.Add(new ConeSideSelect {
				Label = Resources.IDS_Wheel_Hub_Direction,
                LabelPosition = LabelPosition.Left
			});
			dialogEvents.SubscribeToChanges(ConeSideSelect);

			ShaftDiameterNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Woodruff_Assembly_ShaftDiameter);
			ShaftSlopeAngleNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Woodruff_Assembly_ShaftSlopeAngle);
			// The shaft slope angle is entered in degrees, but UpdateData hides this control in
			// every case.
			ShaftSlopeAngleNumeric.Unit = StandardUnits.Angle.Degree;


			// The grid pairs a fixed "1  :" text with BoreSlopeNumeric, so the taper is entered as
			// a ratio 1 : N. Its lock starts unchecked, and an unchecked lock marks the slope
			// ratio as the driving value.
			BoreSlopeGrid = Parent.Add(new GridControl {
				ColumnCount = 2,
				RowCount = 1,
				LabelPosition = LabelPosition.Left,
				Label = Resources.IDS_Wheel_Hub_Slope,
				LockMode = ToolVisibility.Enabled,
				LockBehavior = ControlLockBehavior.Permanent,
				LockState = CheckState.Unchecked
			});
            // Both controls are added to Parent first and then placed into the grid's single row:
            // the text in column 0 and the number in column 1.
            BoreSlopeNumeric = Parent.Add(new NumericInputControl());
            SlopeText = Parent.Add(new StaticTextControl()
            {
                Label = "1  :"
            });
			BoreSlopeGrid.SetControl(0, 0, SlopeText);
			BoreSlopeGrid.SetControl(0, 1, BoreSlopeNumeric);
			BoreSlopeGrid.SetAutoWidth(0);
            // The handler only raises a flag, and UpdateData reads the lock state later.
            BoreSlopeGrid.LockedChanged += BoreSlopeGrid_LockedChanged;
            dialogEvents.SubscribeToLockChanges(BoreSlopeGrid);
			dialogEvents.SubscribeToChanges(BoreSlopeNumeric, false);

			// The angle starts locked (Checked), opposite to the grid. UpdateData always keeps the
			// two locks in opposite states.
			AngleNumeric = AddNumericWithLock(dialogEvents, Resources.IDS_Wheel_Hub_Angle, CheckState.Checked);
			AngleNumeric.LockedChanged += AngleNumeric_LockedChanged;
			dialogEvents.SubscribeToLockChanges(AngleNumeric);
			dialogEvents.SubscribeToChanges(AngleNumeric, false);

			KeyDirectionBindingSelect = Parent.Add(new KeyDirectionBindingSelect());
			dialogEvents.SubscribeToChanges(KeyDirectionBindingSelect);

			IsAssemblyCrucialToggle = Parent.Add(new ToggleControl{
				Text = Resources.IDS_KeyJoint_Tangential_Assembly_IsCrucial
			});
			dialogEvents.SubscribeToChanges(IsAssemblyCrucialToggle);
		}

		/// <summary>
		/// Handles both directions of the exchange: handler.IsSaved true copies control values into
		/// input.Assembly and commonParams, false loads them into the controls. The numeric
		/// UpdateData calls take the same flag, and visibility and enabled state are recomputed on
		/// every call.
		/// </summary>
		internal void UpdateData(KeyJointDialogHandler handler)
		{
			var input = handler.Input.Woodruff;
			var commonParams = handler.Input.CommonParameters;
			Boolean IsKeyData = input.Model.KeyCreationType == KeyCreationType.Standard;
			// This base-class result chooses the shaft-diameter branch below and also sets the
			// final enabled state of the shaft and hub controls at the end.
			Boolean IsNativeShaftDiameterAvailableForEditing = IsShaftDiameterAvailableToEditing(handler);

			// When the diameter cannot be edited, the control is detached from its variable and
			// its value is forced from the assembly parameter, with the control's events
			// suppressed during the change.
			if (IsNativeShaftDiameterAvailableForEditing == false)
			{
				using (ShaftDiameterNumeric.SuppressEvents())
				{
					ShaftDiameterNumeric.Variable = null;
					ShaftDiameterNumeric.Value = input.Assembly.ShaftDiameter.Value;
					ShaftDiameterNumeric.UpdateData(input.Assembly.ShaftDiameter, true);
				}
			}
			else if (commonParams.IsSubcommand && handler.KeyJoint.IsHubInitialiationStage)
			{
				ShaftDiameterNumeric.UpdateData(input.Assembly.ShaftDiameter, false);
				handler.KeyJoint.IsHubInitialiationStage = false;
			}

            var typeOfConnectedSurface = GetTypeOfConnectedSurface(handler);

			// Derives whichever of the slope ratio or the angle is not driving from the other,
			// over the hub length, or over the shaft length when a shaft keyway is created. xAdd
			// is halved for the angle. Example: length 40 and ratio 1:10 give xAdd 4 and an angle
			// of atan2(2, 40) ≈ 2.86°. Going back from 2.86°, xAdd = 2·tan·40 ≈ 4 and the ratio is
			// 40/4 = 10.
			void UpdateBoreAngle()
			{
				double xAdd = 0.0;
				double lenhgt = commonParams.CustomHubLength;

				if (input.ShaftKeyway.IsShaftKeywayToBeCreated)
				{
					lenhgt = commonParams.CustomShaftLength;
				}

				if (commonParams.IsConeSlopeUsed == true)
				{
					// A ratio of 0 makes xAdd infinite, which gives an angle of 90°.
					xAdd = (lenhgt) / BoreSlopeNumeric.Value;
					AngleNumeric.Set(Utilities.ToDegrees(Math.Atan2(xAdd / 2.0, (lenhgt))), false);
				}
				else
				{
					// An angle of 0 makes xAdd 0 and the ratio infinite, or NaN if the length is
					// also 0.
					xAdd = 2.0 * Math.Tan(Utilities.ToRadians(AngleNumeric.Value)) * (lenhgt);
					BoreSlopeNumeric.Set((lenhgt) / xAdd, false);
				}
			}
			// Runs before the numeric UpdateData calls below, so it uses the values the controls
			// hold at this point. The Set calls update the dependent control before those calls
			// save or reload it.
			UpdateBoreAngle();

			// The shaft diameter goes through UpdateData again in both passes, after any value
			// forced above.
			ShaftDiameterNumeric.UpdateData(input.Assembly.ShaftDiameter, handler.IsSaved);
			ShaftSlopeAngleNumeric.UpdateData(input.Assembly.ShaftSlopeAngle, handler.IsSaved);

			KeyHeightNumeric.UpdateData(input.Assembly.CustomHeight, handler.IsSaved);
			KeyWidthNumeric.UpdateData(input.Assembly.CustomWidth, handler.IsSaved);
			KeyDiameterNumeric.UpdateData(input.Assembly.CustomDiameter, handler.IsSaved);
			BoreSlopeNumeric.UpdateData(commonParams.ShaftSlope, handler.IsSaved);
			AngleNumeric.UpdateData(commonParams.ShaftSlopeAngle, handler.IsSaved);

			// Save pass: the selection controls write into input.Assembly, and the hub bore type
			// and cone side go into the shared common parameters.
			if (handler.IsSaved == true)
			{
				input.Assembly.IsKeyGaugeSelectionManual = IsKeyGaugeSelectionManualToggle.IsChecked == true;
				// The gauge number is stored as the selected index in the available-gauges list.
				input.Assembly.GaugeNumber = AvailableGaugesSelect.SelectedIndex;
				input.Assembly.WoodruffKeyTypeSeries = TypeSeriesSelect.SelectedEnum;
				input.Assembly.DIN6888KeyRow = DIN6888KeyRowSelect.SelectedEnum;
				input.Assembly.IsAssemblyCrucial = IsAssemblyCrucialToggle.IsChecked == true;
				input.Assembly.KeyDirectionBinding = KeyDirectionBindingSelect.SelectedEnum;

				commonParams.HubBoreType = HubBoreTypeSelect.SelectedEnum;
				commonParams.ConeSide = ConeSideSelect.SelectedEnum;
			}
			else
			{
				// Load pass: this enabled state is replaced near the end of the method by the
				// editability result.
				ShaftDiameterNumeric.IsEnabled = !(input.ShaftKeyway.IsNativeShaftSelected || input.HubKeyway.IsNativeHubSelected);

				// Toggles are set with their events suppressed, while the select controls are
				// filled through Load.
				using (IsKeyGaugeSelectionManualToggle.SuppressEvents())
				{
					IsKeyGaugeSelectionManualToggle.IsChecked = input.Assembly.IsKeyGaugeSelectionManual;
				}

				// The gauge list and the selected gauge number are loaded together from the
				// assembly input.
				AvailableGaugesSelect.Load(input.Assembly.AvailableGauges, input.Assembly.GaugeNumber);
				TypeSeriesSelect.Load(input.Assembly.WoodruffKeyTypeSeries);
				DIN6888KeyRowSelect.Load(input.Assembly.DIN6888KeyRow);
				using (IsAssemblyCrucialToggle.SuppressEvents())
				{
					IsAssemblyCrucialToggle.IsChecked = input.Assembly.IsAssemblyCrucial;
				}
                
				KeyDirectionBindingSelect.Load(input.Assembly.KeyDirectionBinding);

				HubBoreTypeSelect.Load(commonParams.HubBoreType);
				ConeSideSelect.Load(commonParams.ConeSide);
			}

			// Lock flags raised by the handlers become the IsConeSlopeUsed mode: an unchecked grid
			// or a checked angle means the slope ratio drives. If both flags are set, the angle
			// check runs last and decides.
			if(ConeSlopeLockIsChanged == true)
			{
				commonParams.IsConeSlopeUsed = BoreSlopeGrid.LockState == CheckState.Unchecked;
				ConeSlopeLockIsChanged = false;
			}
			if (AngleLockIsChanged == true)
			{
				commonParams.IsConeSlopeUsed = AngleNumeric.LockState == CheckState.Checked;
				AngleLockIsChanged = false;
			}

			// Both locks are rewritten from IsConeSlopeUsed, always in opposite states, with each
			// control's events suppressed while its lock is set.
			using (BoreSlopeGrid.SuppressEvents())
			{
				BoreSlopeGrid.LockState = commonParams.IsConeSlopeUsed ? CheckState.Unchecked : CheckState.Checked;
			}
			using (AngleNumeric.SuppressEvents())
			{
				AngleNumeric.LockState = commonParams.IsConeSlopeUsed ? CheckState.Checked : CheckState.Unchecked;
			}

			// The row choice applies only to standard-built DIN6888 keys.
			DIN6888KeyRowSelect.IsVisible = input.Model.Standard == StandardForWoodruffKey.DIN6888
				&& IsKeyData == true;

			ShaftSlopeAngleNumeric.IsVisible = false;
			// Key direction binding shows only for a cone connected surface, and the GOST24071
			// crucial toggle only for standard-built keys.
			KeyDirectionBindingSelect.IsVisible = typeOfConnectedSurface == TypeOfConnectedSurface.Cone;
			IsAssemblyCrucialToggle.IsVisible = input.Model.Standard == StandardForWoodruffKey.GOST24071 && IsKeyData == true;

			// Standard keys show the gauge and type-series selectors. Custom keys show the height,
			// width and diameter inputs instead.
			if (IsKeyData == true)
			{
				IsKeyGaugeSelectionManualToggle.IsVisible = true;

				KeyHeightNumeric.IsVisible = false;
				KeyWidthNumeric.IsVisible = false;
				KeyDiameterNumeric.IsVisible = false;

				AvailableGaugesSelect.IsVisible = true;
				TypeSeriesSelect.IsVisible = true;
			}
			else
			{
				IsKeyGaugeSelectionManualToggle.IsVisible = false;

				KeyHeightNumeric.IsVisible = true;
				KeyWidthNumeric.IsVisible = true;
				KeyDiameterNumeric.IsVisible = true;

				AvailableGaugesSelect.IsVisible = false;
				TypeSeriesSelect.IsVisible = false;
			}

			// Key-only creation hides every shaft and hub control. Otherwise the diameter shows
			// for a cylinder, and the slope, angle and cone side show for a cone. Because these
			// lines come after the block above, they set the final visibility of the gauge toggle.
			if(input.Model.CreateOnlyKey)
			{
                ShaftDiameterNumeric.IsVisible = false;
                IsKeyGaugeSelectionManualToggle.IsVisible = false;
                BoreSlopeGrid.IsVisible = false;
                AngleNumeric.IsVisible = false;
                ConeSideSelect.IsVisible = false;
                HubBoreTypeSelect.IsVisible = false;
			}
			else
			{
				ShaftDiameterNumeric.IsVisible = typeOfConnectedSurface == TypeOfConnectedSurface.Cylinder;
				IsKeyGaugeSelectionManualToggle.IsVisible = true;
				BoreSlopeGrid.IsVisible = typeOfConnectedSurface == TypeOfConnectedSurface.Cone;
				AngleNumeric.IsVisible = typeOfConnectedSurface == TypeOfConnectedSurface.Cone;
				ConeSideSelect.IsVisible = typeOfConnectedSurface == TypeOfConnectedSurface.Cone;
				HubBoreTypeSelect.IsVisible = true;
			}

			// The final enabled state of the shaft and hub controls follows the editability result
			// from the start of the method, in both passes.
			ShaftDiameterNumeric.IsEnabled = IsNativeShaftDiameterAvailableForEditing;
			HubBoreTypeSelect.IsEnabled = IsNativeShaftDiameterAvailableForEditing;
			ConeSideSelect.IsEnabled = IsNativeShaftDiameterAvailableForEditing;
			BoreSlopeGrid.IsEnabled = IsNativeShaftDiameterAvailableForEditing;
			AngleNumeric.IsEnabled = IsNativeShaftDiameterAvailableForEditing;
		}

		/// <summary>
		/// Only records that the lock changed; UpdateData applies it on its next call.
		/// </summary>
		private void BoreSlopeGrid_LockedChanged(object sender, LockedChangedEventArgs e)
		{
			ConeSlopeLockIsChanged = true;
		}

        private void AngleNumeric_LockedChanged(object sender, LockedChangedEventArgs e)
		{
			AngleLockIsChanged = true;
		}
	}
}
