/*
 * Drop-down that offers the AngleBetweenTangentialkeys values, with each entry's text produced by
 * KeyJointNames.GetDescription and its caption taken from resources; TangentialAssemblyDialog
 * places it, saves its SelectedEnum and loads a stored value into it.
 */
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Выбор угла между шпонками
    /// </summary>
    internal class AngleBetweenTangentialkeysSelect : EnumSelectControl<AngleBetweenTangentialkeys>
    {
        #region Constructor

        /// <summary>
        /// Конструктор
        /// </summary>
        internal AngleBetweenTangentialkeysSelect() : base(it => KeyJointNames.GetDescription(it))
        {
            this.Label = Resources.IDS_KeyJoint_Tangential_Assembly_KeysAngle;
        }

        #endregion  
    }
}
