/*
 * Drop-down of the three planetary gear elements that starts on SatellitGear. Link pairs two of
 * these lists so that a pick in one never leaves both showing the same element; when they clash,
 * the other list is moved.
 */
using TFlex.Gears.Plugin.Mechanism;
using TFlex.Dialogs;
using Resources = TFlex.Gears.Plugin.Properties.Resources;

namespace TFlex.Gears.Plugin.Mechanism
{
    class FixedElementGearSelectControl : EnumSelectControl<ElementOfPlanetaryGear>
    {
        public FixedElementGearSelectControl()
        {
            Mode = SelectControlMode.DropDownList;
            LabelPosition = LabelPosition.Left;

            AddItem(ElementOfPlanetaryGear.SunPinion, Resources.IDS_SunGear);
            AddItem(ElementOfPlanetaryGear.SatellitGear, Resources.IDS_SatelliteAlias);
            AddItem(ElementOfPlanetaryGear.CrownInternalGear, Resources.IDS_CrownGear);
            
            SelectedEnum = ElementOfPlanetaryGear.SatellitGear;
        }

        internal static void Link(
            FixedElementGearSelectControl control1,
            FixedElementGearSelectControl control2)
        {
            control1.SelectedItemChanged += (s, e)
                => OnSelectedItemChanged(e, control1, control2);

            control2.SelectedItemChanged += (s, e)
                => OnSelectedItemChanged(e, control2, control1);
        }

        static void OnSelectedItemChanged(SelectControlItemChangedEventArgs e,
            FixedElementGearSelectControl first,
            FixedElementGearSelectControl other)
        {
            var enumValue = first.SelectedEnum;

            // Only a clash is corrected: the other list moves to SunPinion, or to SatellitGear
            // when the clash is on SunPinion. Example: Input is Sun and Output is Crown; the user
            // sets Output to Sun, so Input becomes SatellitGear. The change is made inside
            // other.SuppressEvents() so that it does not re-enter this handler.
            using (other.SuppressEvents())
                if (enumValue == other.SelectedEnum)
                    if (other.SelectedEnum == ElementOfPlanetaryGear.SunPinion)
                        other.SelectedEnum = ElementOfPlanetaryGear.SatellitGear;
                    else other.SelectedEnum = ElementOfPlanetaryGear.SunPinion;
        }
    }
}
