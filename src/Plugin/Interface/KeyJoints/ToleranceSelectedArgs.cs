/*
 * Carries one ToleranceProperties value through an EventArgs; the value is set in the constructor
 * and cannot be changed after that.
 */
using System;
using TFlex.ControlService;

namespace TFlex.Gears.Plugin.Interface.KeyJoints
{
    internal class ToleranceSelectedArgs : EventArgs
    {
        #region Свойства

        /// <summary>
        /// Выбранное значение
        /// </summary>
        internal ToleranceProperties Selected { get; }

        #endregion

        #region Конструктор

        internal ToleranceSelectedArgs(ToleranceProperties selected)
        {
            Selected = selected;
        }

        #endregion
    }
}
