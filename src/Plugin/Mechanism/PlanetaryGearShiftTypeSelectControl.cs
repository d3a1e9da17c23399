
/*
 * Select list of PlanetaryGearShiftType values whose item texts come from each value's
 * GetDescription result.
 */
namespace TFlex.Gears.Plugin.Mechanism
{
    class PlanetaryGearShiftTypeSelectControl : EnumSelectControl<PlanetaryGearShiftType>
    {
        public PlanetaryGearShiftTypeSelectControl() : base(it => it.GetDescription())
        {
            Label = Properties.Resources.IDS_PlanetaryMechanism_ShiftType_Name;
        }
    }
}
