/*
 * Icon-only selector between two chamfer input modes: item 0 gets the length-and-angle icon and
 * hint, item 1 the offsets icon and hint, with descriptions from ShaftNames.
 */
using TFlex.Gears.Plugin.Properties;
using static TFlex.Gears.Plugin.Shaft.ShaftCommandIcons;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class ChamferOptionSelect : EnumSelectControl<ChamferOptions>
    {
        public ChamferOptionSelect() : base(ShaftNames.GetDescription)
        {
            Items[0].Icon = ChamferLengthAngle;
            Items[1].Icon = ChamferOffsets;
            Items[0].HintText = Resources.IDS_SplineJoint_Chamfer_Type_LengthAngle;
            Items[1].HintText = Resources.IDS_SplineJoint_Chamfer_Type_Offsets;
            SetupIconOnlyMode();
        }
    }
}
