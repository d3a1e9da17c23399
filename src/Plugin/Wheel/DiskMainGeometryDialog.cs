/*
 * Builds the disk geometry page of the wheel dialog and moves the values of one selected disk
 * between its controls and the disk input arrays. The constructor adds the controls and routes
 * most of their changes through the shared DialogEvents. The two middle-snap toggles instead set a
 * flag and raise the input change themselves. UpdateData is driven by the handler. It first drops
 * connection types whose hub or rim is gone and sets visibilities. It then saves the controls into
 * the arrays at the selected index, or loads them back. Finally it ranges the inner and outer
 * position sliders over the connected part's length.
 */
using System;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Model;

namespace TFlex.Gears.Plugin.Wheel
{
	/// <summary>
	/// <para>Окно для ввода параметров колеса.</para>
	/// </summary>
	internal class DiskMainGeometryDialog : WheelEntityAbstractDialog
	{
		internal ToggleControl SnapDiskToNearestHubToggle { get; }
		internal ToggleControl SnapDiskToNearestRimToggle { get; }
		internal NumericInputControl ThicknessNumeric { get; }
		internal NumericInputControl TiltNumeric { get; }
		internal NumericInputControl OffsetXNumeric { get; }
		internal EntityBindingFrame EntityBindingGroup { get; }
		internal NumericInputControl ConnectionRadiusNumeric { get; }
		internal SpokeContactWithDiscSideSelect SpokeContactWithDiscSideSelect { get; }
		internal TypeOfDiskConnectionToEntitySelect TypeOfDiskConnectionToHubSelect { get; }
		internal TypeOfDiskConnectionToEntitySelect TypeOfDiskConnectionToRimSelect { get; }
		internal WheelPartEnumerableSelectControl ConnectedHubSelect { get; }
		internal WheelPartEnumerableSelectControl ConnectedRimSelect { get; }
		internal NumericInputControl OffsetXFromHubStart { get; set; }
		internal NumericInputControl OffsetXFromRimStart { get; set; }
		internal ToggleControl SnapDiskToHubMiddleToggle { get; }
		internal ToggleControl SnapDiskToRimMiddleToggle { get; }
		/// <summary>
		/// InnerSideXPosition is the hub-side slider and OuterSideXPosition the rim-side slider;
		/// UpdateData gives each a range from 0 to the length of the hub or rim the disk is
		/// connected to.
		/// </summary>
		internal KeyJoints.SliderNumericGroup InnerSideXPosition { get; set; }
		internal KeyJoints.SliderNumericGroup OuterSideXPosition { get; set; }
		internal WheelNameControl DiskNameControl { get; }

		public DiskMainGeometryDialog(DialogEvents dialogEvents)
		{
			// DialogEvents is kept because the middle-snap toggle handlers raise input changes
			// through it after construction.
			DialogEvents = dialogEvents;

			// The circle edge or LCS selection of this binding frame is what UpdateData writes
			// into, and reads from, the wheel's disk binding array.
			EntityBindingGroup = new EntityBindingFrame(Parent, dialogEvents, false)
			{
				Parent = 
				{
					HeaderText = Resources.IDS_Wheel_Model_Binding_Position
				}
			};

			DiskNameControl = Parent.Add(new WheelNameControl()
			{
				Label = Resources.IDS_WheelDiskName
			});
			DiskNameControl.TextChanged += DiskNameControl.NameControl_TextChanged;
			dialogEvents.SubscribeToChanges(DiskNameControl);

			TypeOfDiskConnectionToRimSelect = Parent.Add(new TypeOfDiskConnectionToEntitySelect(WheelPart.Rim));
			dialogEvents.SubscribeToChanges(TypeOfDiskConnectionToRimSelect);

			ConnectedRimSelect = Parent.Add(new WheelPartEnumerableSelectControl(WheelPart.Rim, Resources.IDS_Wheel_ConnectDiskToRim));
			dialogEvents.SubscribeToChanges(ConnectedRimSelect);

			// The middle-snap toggles are not subscribed to DialogEvents; their handler marks the
			// toggle as switched so that the next UpdateData can reset the offset to the midpoint.
			SnapDiskToRimMiddleToggle = Parent.Add(new ToggleControl() { Text = Resources.IDS_Wheel_Model_SnapDiskToRimMiddleToggle });
			SnapDiskToRimMiddleToggle.CheckedChanged += SnapDiskToRimMiddleToggle_CheckedChanged;

			OuterSideXPosition = AddSliderNumeric(dialogEvents, Resources.IDS_Wheel_Disk_OffsetXFromRimStart);

			TypeOfDiskConnectionToHubSelect = Parent.Add(new TypeOfDiskConnectionToEntitySelect(WheelPart.Hub));
			dialogEvents.SubscribeToChanges(TypeOfDiskConnectionToHubSelect);

			ConnectedHubSelect = Parent.Add(new WheelPartEnumerableSelectControl(WheelPart.Hub, Resources.IDS_Wheel_ConnectDiskToHub));
			dialogEvents.SubscribeToChanges(ConnectedHubSelect);

			SnapDiskToHubMiddleToggle = Parent.Add(new ToggleControl() { Text = Resources.IDS_Wheel_Model_SnapDiskToHubMiddleToggle });
			SnapDiskToHubMiddleToggle.CheckedChanged += SnapDiskToHubMiddleToggle_CheckedChanged;

			InnerSideXPosition = AddSliderNumeric(dialogEvents, Resources.IDS_Wheel_Disk_OffsetXFromHubStart);

			// Both nearest-snap toggles start checked; when UpdateData loads, it overwrites them
			// from the stored disk input.
			SnapDiskToNearestHubToggle = Parent.Add(new ToggleControl() { Text = Resources.IDS_Wheel_Model_SnapDiskToNearestHubToggle });
			SnapDiskToNearestHubToggle.IsChecked = true;
			dialogEvents.SubscribeToChanges(SnapDiskToNearestHubToggle);

			SnapDiskToNearestRimToggle = Parent.Add(new ToggleControl() { Text = Resources.IDS_Wheel_Model_SnapDiskToNearestRimToggle });
			SnapDiskToNearestRimToggle.IsChecked = true;
			dialogEvents.SubscribeToChanges(SnapDiskToNearestRimToggle);

			OffsetXFromHubStart = AddNumeric(dialogEvents, Resources.IDS_Wheel_Disk_OffsetXFromHubStart);

			OffsetXFromRimStart = AddNumeric(dialogEvents, Resources.IDS_Wheel_Disk_OffsetXFromRimStart);

			ThicknessNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Disk_Thickness);

			TiltNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Disk_Tilt);

			OffsetXNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Spokes_OffsetX);

			// Unlike the numerics made with AddNumeric, this one is added directly and subscribed
			// with false as the second argument; UpdateData keeps it hidden.
			ConnectionRadiusNumeric = Parent.Add(new NumericInputControl { Label = Resources.IDS_Wheel_Model_ConnectionRadius });
			dialogEvents.SubscribeToChanges(ConnectionRadiusNumeric, false);

			SpokeContactWithDiscSideSelect = Parent.Add(new SpokeContactWithDiscSideSelect());
			dialogEvents.SubscribeToChanges(SpokeContactWithDiscSideSelect);
		}

		/// <summary>
		/// Runs on every change of the toggle, checked or unchecked. The flag only has an effect in
		/// UpdateData when the toggle ends up unchecked: there the inner offset is moved to the hub
		/// midpoint and the flag is cleared.
		/// </summary>
		private void SnapDiskToHubMiddleToggle_CheckedChanged(object sender, CheckedChangedEventArgs e)
		{
			isSnapDiskToHubMiddleToggleSwitchedOff = true;
			DialogEvents.TriggerInputChanged(this);
		}

		/// <summary>
		/// Rim counterpart of the handler above; its flag drives the outer offset reset in
		/// UpdateData.
		/// </summary>
		private void SnapDiskToRimMiddleToggle_CheckedChanged(object sender, CheckedChangedEventArgs e)
		{
			isSnapDiskToRimMiddleToggleSwitchedOff = true;
			DialogEvents.TriggerInputChanged(this);
		}

		#region Управление изображением

		/// <summary>
		/// Переключил ли пользователь значение флажка при необходимости вычисления
		/// положения бобышки в зависимости от положения обода.
		/// </summary>
		private bool isSnapDiskToHubMiddleToggleSwitchedOff = false;

		/// <summary>
		/// Переключил ли пользователь значение флажка при необходимости вычисления
		/// положения бобышки в зависимости от положения обода.
		/// </summary>
		private bool isSnapDiskToRimMiddleToggleSwitchedOff = false;

		/// <summary>
		/// Активен ли сейчас слайдер.
		/// </summary>
		private bool isSliderActivated = false;

		/// <summary>
		/// Активен ли сейчас поле с RealParameter.
		/// </summary>
		private bool isValueActivated = false;

		#endregion

		/// <summary>
		/// Изменяет положение иконок на форме в зависимости от выбора значений пользователем.
		/// </summary>
		public void UpdateData(WheelDialogHandler handler)
		{
			// IsSaved chooses the direction: true writes the controls into the disk input at
			// index, false reads the disk input into the controls.
			bool isSaved = handler.IsSaved;

			// Index of the disk being edited; every per-disk array below is read or written at
			// this position.
			int index = handler.SelectionData.Disk.SelectedElementIndex;

			// True only when the disk has a connected hub id at index and that id is still among
			// the hub ids; an empty id list or an index outside it gives false.
			bool doesHubExist()
			{
				if (handler.Input.Disk.ConnectedHubIds.Count() == 0 || !Utils.InRange(index, 0, handler.Input.Disk.ConnectedHubIds.Count()))
				{
					return false;
				}

				int connectedHubId = handler.Input.Disk.ConnectedHubIds.ElementAt(index);

				foreach (int id in handler.Input.Hub.IDs)
					if (id == connectedHubId)
					{
						return true;
					}

				return false;
			}

			// Same check as doesHubExist, against the connected rim ids and the rim ids.
			bool doesRimExist()
			{
				if (handler.Input.Disk.ConnectedRimIds.Count() == 0 || !Utils.InRange(index, 0, handler.Input.Disk.ConnectedRimIds.Count()))
				{
					return false;
				}

				int connectedRimId = handler.Input.Disk.ConnectedRimIds.ElementAt(index);

				foreach (int id in handler.Input.Rim.IDs)
					if (id == connectedRimId)
					{
						return true;
					}

				return false;
			}

			DiskInput discInput = handler.Input.Disk;

			if (isSliderActivated)
			{
				isSliderActivated = false;
			}

			if (isValueActivated)
			{
				isValueActivated = false;
			}

			// A BySelection link whose hub or rim no longer exists falls back to None before the
			// visibility checks and before saving, so None is what gets shown and saved.
			if (TypeOfDiskConnectionToHubSelect.SelectedEnum == TypeOfDiskConnectionToEntity.BySelection && !doesHubExist())
				TypeOfDiskConnectionToHubSelect.SelectedEnum = TypeOfDiskConnectionToEntity.None;

			if (TypeOfDiskConnectionToRimSelect.SelectedEnum == TypeOfDiskConnectionToEntity.BySelection && !doesRimExist())
				TypeOfDiskConnectionToRimSelect.SelectedEnum = TypeOfDiskConnectionToEntity.None;
				
			// Spoke contact side, the offsets from hub and rim start, both nearest-snap toggles
			// and the connection radius are hidden on every call, and nothing below shows them
			// again, though several are still saved or loaded.
			SpokeContactWithDiscSideSelect.IsVisible = false;

			// An index outside the disk count leaves the per-disk controls hidden and ends the
			// call at the return below.
			bool isCorrectSelectedIndex = Utils.InRange(index, 0, discInput.Count);

			OffsetXFromHubStart.IsVisible = false;
			OffsetXFromRimStart.IsVisible = false;

			// Visibility follows the connection types: the hub or rim picker only for BySelection,
			// tilt when at least one side is None, the X offset only when both are None. Example:
			// hub None and rim BySelection shows tilt and the rim picker but not the X offset.
			ConnectedHubSelect.IsVisible = isCorrectSelectedIndex && TypeOfDiskConnectionToHubSelect.SelectedEnum == TypeOfDiskConnectionToEntity.BySelection;
			ConnectedRimSelect.IsVisible = isCorrectSelectedIndex && TypeOfDiskConnectionToRimSelect.SelectedEnum == TypeOfDiskConnectionToEntity.BySelection;
			TiltNumeric.IsVisible = isCorrectSelectedIndex && (TypeOfDiskConnectionToHubSelect.SelectedEnum == TypeOfDiskConnectionToEntity.None ||
				TypeOfDiskConnectionToRimSelect.SelectedEnum == TypeOfDiskConnectionToEntity.None);
			ThicknessNumeric.IsVisible = isCorrectSelectedIndex;
			OffsetXNumeric.IsVisible = isCorrectSelectedIndex && TypeOfDiskConnectionToHubSelect.SelectedEnum == TypeOfDiskConnectionToEntity.None &&
				TypeOfDiskConnectionToRimSelect.SelectedEnum == TypeOfDiskConnectionToEntity.None;
			EntityBindingGroup.Parent.IsVisible = isCorrectSelectedIndex;
			SnapDiskToNearestHubToggle.IsVisible = false;
			SnapDiskToNearestRimToggle.IsVisible = false;
			ConnectionRadiusNumeric.IsVisible = false;

			if (!isCorrectSelectedIndex)
			{
				return;
			}

			if (isSaved)
			{
				// The name is touched only when the names list also reaches index, independently
				// of the disk count check above.
				if (Utils.InRange(index, 0, discInput.Names.Count))
				{
					DiskNameControl.SaveWheelElementName(discInput.Names[index]);
				}

				// Stores the first selected binding object, or null when nothing is selected or
				// the selection is not an Object3D.
				handler.Wheel.DiskBindingArray.SetValue((EntityBindingGroup.CircleEdgeOrLCSSelect.Objects.FirstOrDefault()?.ModelObject as TFlex.Model.Model3D.Object3D), index);

				using (SnapDiskToNearestHubToggle.SuppressEvents())
				{
					// A null IsChecked is saved as false; the same applies to the other toggles
					// below.
					discInput.SnapDiskToNearestHub[index] = SnapDiskToNearestHubToggle.IsChecked ?? false;
				}

				using (SnapDiskToNearestRimToggle.SuppressEvents())
				{
					discInput.SnapDiskToNearestRim[index] = SnapDiskToNearestRimToggle.IsChecked ?? false;
				}

				discInput.SpokeContactWithDiscSides[index] = SpokeContactWithDiscSideSelect.SelectedEnum;


				discInput.TypeOfDiskConnectionToHubs[index] = TypeOfDiskConnectionToHubSelect.SelectedEnum;
				discInput.TypeOfDiskConnectionToRims[index] = TypeOfDiskConnectionToRimSelect.SelectedEnum;
				

				using (SnapDiskToHubMiddleToggle.SuppressEvents())	
				{
					discInput.SnapDiskToHubMiddle[index] = SnapDiskToHubMiddleToggle.IsChecked ?? false;
				}

				using (SnapDiskToRimMiddleToggle.SuppressEvents())
				{
					discInput.SnapDiskToRimMiddle[index] = SnapDiskToRimMiddleToggle.IsChecked ?? false;
				}

				using (InnerSideXPosition.ParameterValueNumeric.SuppressEvents())
				{
					// An unlocked value, LockState Unchecked, is saved as a visible slider for
					// this disk.
					discInput.IsHubSliderVisible[index] = InnerSideXPosition.ParameterValueNumeric.LockState == CheckState.Unchecked;
					InnerSideXPosition.ChangeSliderVisibility();
				}

				using (OuterSideXPosition.ParameterValueNumeric.SuppressEvents())
				{
					discInput.IsRimSliderVisible[index] = OuterSideXPosition.ParameterValueNumeric.LockState == CheckState.Unchecked;
					OuterSideXPosition.ChangeSliderVisibility();
				}
			}
			else
			{
				if (Utils.InRange(index, 0, discInput.Names.Count))
				{
					DiskNameControl.LoadWheelElementName(discInput.Names[index]);
				}

				// The selection is cleared under SuppressEvents, then refilled only when the
				// binding array holds an object for this index.
				using (EntityBindingGroup.CircleEdgeOrLCSSelect.SuppressEvents())
					EntityBindingGroup.CircleEdgeOrLCSSelect.Objects.Clear();

				if (handler.Wheel.DiskBindingArray.GetValue(index) != null)
				{
					EntityBindingGroup.CircleEdgeOrLCSSelect.Objects.Add(handler.Wheel.DiskBindingArray.GetValue(index));
				}

				using (SnapDiskToNearestHubToggle.SuppressEvents())
				{
					SnapDiskToNearestHubToggle.IsChecked = discInput.SnapDiskToNearestHub[index];
				}

				using (SnapDiskToNearestRimToggle.SuppressEvents())
				{
					SnapDiskToNearestRimToggle.IsChecked = discInput.SnapDiskToNearestRim[index];
				}

				SpokeContactWithDiscSideSelect.Load(discInput.SpokeContactWithDiscSides[index]);

				TypeOfDiskConnectionToHubSelect.Load(discInput.TypeOfDiskConnectionToHubs[index]);
				TypeOfDiskConnectionToRimSelect.Load(discInput.TypeOfDiskConnectionToRims[index]);

				using (SnapDiskToHubMiddleToggle.SuppressEvents())
				{
					SnapDiskToHubMiddleToggle.IsChecked = discInput.SnapDiskToHubMiddle[index];
				}

				using (SnapDiskToRimMiddleToggle.SuppressEvents())
				{
					SnapDiskToRimMiddleToggle.IsChecked = discInput.SnapDiskToRimMiddle[index];
				}

				using (InnerSideXPosition.ParameterValueNumeric.SuppressEvents())
				{
					// Inverse of the save mapping: a visible slider loads as Unchecked, a hidden
					// one as Checked.
					InnerSideXPosition.ParameterValueNumeric.LockState = discInput.IsHubSliderVisible[index] ? CheckState.Unchecked : CheckState.Checked;
					InnerSideXPosition.ChangeSliderVisibility();
				}

				using (OuterSideXPosition.ParameterValueNumeric.SuppressEvents())
				{
					OuterSideXPosition.ParameterValueNumeric.LockState = discInput.IsRimSliderVisible[index] ? CheckState.Unchecked : CheckState.Checked;
					OuterSideXPosition.ChangeSliderVisibility();
				}
			}

			EntityBindingGroup.EditInContextButton.IsVisible = false;
			EntityBindingGroup.LeadingAxisSelect.IsVisible = false;

			// Runs in both directions: each numeric is bound to its parameter at index with
			// isSaved. Each picker is loaded with all hub or rim names and the position of this
			// disk's connected id.
			ThicknessNumeric.UpdateData(discInput.Thickness.GetParameter(index), isSaved, true);

			ConnectionRadiusNumeric.UpdateData(discInput.ConnectionRadiusesValue.GetParameter(index), handler.IsSaved, true);
			TiltNumeric.UpdateData(discInput.Tilt.GetParameter(index), isSaved, true);
			OffsetXNumeric.UpdateData(discInput.OffsetsX.GetParameter(index), isSaved, true);
			ConnectedHubSelect.Load(handler.Input.Hub.CreateHubNamesList(), handler.Input.Hub.GetIndexById(discInput.ConnectedHubIds[index]));
			ConnectedRimSelect.Load(handler.Input.Rim.CreateRimNamesList(), handler.Input.Rim.GetIndexById(discInput.ConnectedRimIds[index]));
			EntityBindingGroup.Parent.IsVisible = true;

			EntityBindingGroup.SetNativeMode();
			// LeadingAxisSelect is hidden again after SetNativeMode, so it ends hidden whatever
			// that call sets.
			EntityBindingGroup.LeadingAxisSelect.IsVisible = false;

			// Any type other than None uses the hub whose id is stored for this disk, so
			// ConnectedHubIds must have an entry at index and that id must resolve to a hub
			// length.
			if (TypeOfDiskConnectionToHubSelect.SelectedEnum != TypeOfDiskConnectionToEntity.None)
			{
				var rangeHub = new Range(0.0, (double)handler.Input.Hub.Lengths.Parameters.ElementAt(handler.Input.Hub.GetIndexById(discInput.ConnectedHubIds.ElementAt(index))));

				SnapDiskToHubMiddleToggle.IsVisible = true;

				// The ! is lifted over the nullable, so the slider group shows only when the
				// toggle is explicitly unchecked; checked or null hides it.
				if (!SnapDiskToHubMiddleToggle.IsChecked ?? false)
				{
					InnerSideXPosition.SetGroupVisibility(true);

					if (isSnapDiskToHubMiddleToggleSwitchedOff)
					{
						// After a toggle switch the offset is reset once to the midpoint of the
						// range: for a hub length of 40 that is (40 + 0) * 0.5 = 20. Clearing the
						// flag lets later calls keep the user's value.
						discInput.InnerLocalOffsetsX.Parameters.ElementAt(index).Set((rangeHub.Max + rangeHub.Min) * .5);
						isSnapDiskToHubMiddleToggleSwitchedOff = false;
						InnerSideXPosition.UpdateData(false, discInput.InnerLocalOffsetsX.GetParameter(index), rangeHub);
					}

					using (InnerSideXPosition.ParameterValueNumeric.SuppressEvents())
					{
						// Binds the slider to the offset parameter with the hub range, under
						// SuppressEvents, in the direction given by isSaved.
						InnerSideXPosition.UpdateData(isSaved, discInput.InnerLocalOffsetsX.GetParameter(index), rangeHub);
					}
				}
				else
				{
					InnerSideXPosition.SetGroupVisibility(false);
				}
			}
			else
			{
				InnerSideXPosition.SetGroupVisibility(false);
				SnapDiskToHubMiddleToggle.IsVisible = false;
			}

			// Same flow for the rim side, using the rim length, OuterLocalOffsetsX and the rim
			// middle-snap flag.
			if (TypeOfDiskConnectionToRimSelect.SelectedEnum != TypeOfDiskConnectionToEntity.None)
			{
				var rangeRim = new Range(0.0, (double)handler.Input.Rim.Lengths.Parameters.ElementAt(handler.Input.Rim.GetIndexById(discInput.ConnectedRimIds.ElementAt(index))));

				SnapDiskToRimMiddleToggle.IsVisible = true;

				if (!SnapDiskToRimMiddleToggle.IsChecked ?? false)
				{
					OuterSideXPosition.SetGroupVisibility(true);

					if (isSnapDiskToRimMiddleToggleSwitchedOff)
					{
						discInput.OuterLocalOffsetsX.Parameters.ElementAt(index).Set((rangeRim.Max + rangeRim.Min) * .5);
						isSnapDiskToRimMiddleToggleSwitchedOff = false;
						OuterSideXPosition.UpdateData(false, discInput.OuterLocalOffsetsX.GetParameter(index), rangeRim);
					}

					using (OuterSideXPosition.ParameterValueNumeric.SuppressEvents())
					{
						OuterSideXPosition.UpdateData(isSaved, discInput.OuterLocalOffsetsX.GetParameter(index), rangeRim);
					}
				}
				else
				{
					OuterSideXPosition.SetGroupVisibility(false);
				}
			}
			else
			{
				OuterSideXPosition.SetGroupVisibility(false);
				SnapDiskToRimMiddleToggle.IsVisible = false;
			}
		}
	}
}
