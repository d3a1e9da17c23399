/*
 * Builds the disk rib page of the wheel dialog: an enable toggle, hub and rim snap toggles, and
 * numerics for spoke count, height, lengths, width, rotation, facet radius, connection radius and
 * taper. Each control is added to the page and tied to the shared DialogEvents, either directly or
 * through AddNumeric. UpdateData only hides three of the numerics.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Wheel;

namespace TFlex.Gears.Plugin.Wheel
{
	/// <summary>
	/// <para>Окно для ввода параметров колеса.</para>
	/// </summary>
	internal class DiskRibDialog : WheelEntityAbstractDialog
	{
		internal ToggleControl IsEnabled { get; }
		
		internal ToggleControl SnapToHub { get; }
		internal ToggleControl SnapToRim { get; }
		internal NumericInputControl NumberOfSpokesNumeric { get; }
		internal NumericInputControl ConnectionRadiusNumeric { get; }
		internal NumericInputControl FacetRadiusNumeric { get; }
		internal NumericInputControl PatternTaperAngleNumeric { get; }
		internal NumericInputControl HeightNumeric { get; }
		internal NumericInputControl OuterLengthNumeric { get; }
		internal NumericInputControl InnerLengthNumeric { get; }
		internal NumericInputControl WidthNumeric { get; }
		internal NumericInputControl RotationAngleNumeric { get; }

		public DiskRibDialog(DialogEvents dialogEvents)
		{
			IsEnabled = Parent.Add(new ToggleControl() { Text = Resources.IDS_Wheel_Hub_EnableRib});
			dialogEvents.SubscribeToChanges(IsEnabled);

			// The snap toggles are subscribed like the enable toggle and get no preset state here,
			// unlike the nearest-snap toggles of the disk geometry page.
			SnapToHub = Parent.Add(new ToggleControl() { Text = Resources.IDS_Wheel_Model_SnapToHubToggle });
			dialogEvents.SubscribeToChanges(SnapToHub);

			SnapToRim = Parent.Add(new ToggleControl() { Text = Resources.IDS_Wheel_Model_SnapToRimToggle });
			dialogEvents.SubscribeToChanges(SnapToRim);

			NumberOfSpokesNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Spokes_NumberOfSpokes);
			// Set after AddNumeric so that the count control accepts only whole numbers.
			NumberOfSpokesNumeric.IsIntegral = true;

			HeightNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_DiskRibs_Height);

			OuterLengthNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Spokes_OuterLength);

			InnerLengthNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Spokes_InnerLength);

			WidthNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Spokes_Width);

			RotationAngleNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Spokes_RotationAngle);

			FacetRadiusNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Model_ChamferRadius);

			ConnectionRadiusNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Model_ConnectionRadius);

			PatternTaperAngleNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Model_PatternTaper);
		}

		/// <summary>
		/// Изменяет положение иконок на форме в зависимости от выбора значений пользователем.
		/// </summary>
		public virtual void UpdateData(WheelDialogHandler handler)
		{			
			// Virtual so a derived page can extend it. This version ignores the handler and only
			// hides the taper, connection radius and facet radius numerics, leaving every other
			// control and the disk data unchanged.
			PatternTaperAngleNumeric.IsVisible = false;
			ConnectionRadiusNumeric.IsVisible = false;
			FacetRadiusNumeric.IsVisible = false;
		}
	}
}
