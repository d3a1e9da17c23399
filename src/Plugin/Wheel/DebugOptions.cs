using System.Diagnostics;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Дополнительные параметры запуска
    /// </summary>
    internal class DebugOptions
    {
        /// <summary>
        /// Запуск в режиме отладки
        /// </summary>
        bool isDebug = false;

        /// <summary>
        /// Запуск в режиме отладки
        /// </summary>
        /// <returns></returns>
        public bool IsDebugMode()
        {
            // False unless SetDebugMode has run; that method is compiled out when DEBUG is not
            // defined.
            return isDebug;
        }

        /// <summary>
        /// Установить режим отладки
        /// </summary>
        [Conditional("DEBUG")]
        private void SetDebugMode()
        {
            // Calls to this method are removed from builds without the DEBUG symbol.
            isDebug = true;
        }
    }
}
