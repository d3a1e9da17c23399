using TFlex.Dialogs;

namespace TFlex.Gears.Plugin.KeyJoints
{
    #region Класс интерфейса расчета призматических шпоночно-шлицевых пар
    /// <summary>
    /// Интерфейс призматической шпоночно-шлицевой пары
    /// </summary>
    internal class KeyJointStrengthDialog : KeyJointAbstractDialog
    {
        #region Конструктор
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="dialogEvents"></param>
        internal KeyJointStrengthDialog(DialogEvents dialogEvents)
        {
        }
        #endregion

        #region Методы
        /// <summary>
        /// Метод для перехода между единицами измерения момента и окружной силы
        /// </summary>
        /// <param name="first">устанавливаемый контрол</param>
        /// <param name="second">сопутствующий контрол</param>
        public void Link(NumericInputControl first, NumericInputControl second)
        {
            // Subscribing in both directions makes the pair mutually exclusive whichever control
            // the user toggles. Each call adds new handlers, so linking the same pair twice fires
            // each change more than once.
            SetupControlListener(first, second);
            SetupControlListener(second, first);
        }
        /// <summary>
        /// Слушатель события
        /// </summary>
        /// <param name="target">устанавливаемый контрол</param>
        /// <param name="listener">сопутствующий контрол</param>
        private void SetupControlListener(NumericInputControl target, NumericInputControl listener)
        {
            // Whenever the target's lock changes, the listener takes the opposite state: any lock
            // state other than Unchecked on the target unlocks the listener, and Unchecked locks
            // it. This keeps torque and circumferential force from both being fixed at once.
            target.LockedChanged += (sender, args) => listener.LockState = target.LockState != CheckState.Unchecked ? 
                CheckState.Unchecked : CheckState.Checked;
        }

        /// <summary>
        /// Обновление данных диалога для расчета призматической шпоночно-шлицевой пары
        /// </summary>
        /// <param name="handler">Обработчик диалога</param>
        virtual internal void UpdateData(KeyJointDialogHandler handler)
        {
            // Derived dialogs override this to refresh their data; the base only sets hints.
            SetHints(handler);
        }
        
        /// <summary>
        /// Базовый метод установки подсказок на интерфейс расчета для слушателей событий контролов
        /// </summary>
        /// <param name="handler">Обработчик диалога</param>
        virtual internal void SetHints(KeyJointDialogHandler handler)
        {
        }
        #endregion
    }
    #endregion
}
