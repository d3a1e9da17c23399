/*
 * Icon-only selector over ConeSide: item 0 gets the left cone icon and left-slope hint, item 1 the
 * right ones, and SetupIconOnlyMode runs after the icons are set.
 */
using TFlex.Gears.Plugin.Properties;
using static TFlex.Gears.Plugin.Shaft.ShaftCommandIcons;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Выбор стороны конуса которая будет считаться левой конусностью
    /// </summary>
    internal class ConeSideSelect : EnumSelectControl<ConeSide>
    {
        public ConeSideSelect() : base(ShaftNames.GetDescription)
        {
            Items[0].Icon = ConeIconLeft;
            Items[1].Icon = ConeIconRight;
            Items[0].HintText= Resources.IDS_ShaftGeometry_ConeLLeftSlope;
            Items[1].HintText= Resources.IDS_ShaftGeometry_ConeLRightSlope;
            SetupIconOnlyMode();
        }
    }
}
