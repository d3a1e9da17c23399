/*
 * Makes a selector for ToleranceViewingMode whose text for each value comes from
 * KeyJointNames.GetDescription, passed as a delegate to the EnumSelectControl base.
 */
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Interface.KeyJoints
{
    internal class ToleranceViewingModeSelect : EnumSelectControl<ToleranceViewingMode>
    {
        #region Конструктор

        public ToleranceViewingModeSelect() : base(it => KeyJointNames.GetDescription(it))
        {

        }

        #endregion
    }
}
