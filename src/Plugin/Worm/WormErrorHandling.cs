namespace TFlex.Gears.Plugin.Worm
{
    /// <summary>
    /// Класс, Отвечающий за обработку ошибок, связанных с червячной передачей
    /// </summary>
    internal class WormErrorHandling
    {
        /// <summary>
        /// Если датчик возвращает один из кодов блокирующих перерасчет
        /// </summary>
        /// <param name="errorCode"> Ошибки червячной/глобоидной передачи </param>
        /// <returns>Блокирует ли код ошибки расчет червячной передачи</returns>
        public static bool IsLockCalculationCode(WormErrorCode errorCode)
        {
            // Every code must be listed: an unhandled value throws instead of silently allowing
            // calculation.
            switch (errorCode)
            {
                case WormErrorCode.Ok:
                    return false;

                case WormErrorCode.General:
                case WormErrorCode.LoftError:
                case WormErrorCode.ChamferAndRg2AndDe2:
                case WormErrorCode.SectionNumber:
                case WormErrorCode.SectionLine:
                case WormErrorCode.Binding:
                case WormErrorCode.Chamfer:
                    return true;

                // A calculated chamfer problem is reported but does not block the calculation,
                // unlike Chamfer.
                case WormErrorCode.CalculationChamfer:
                    return false;

                default:
                    throw new System.ArgumentOutOfRangeException(nameof(errorCode), errorCode, null);
            }
        }
    }
}
