using System;

namespace TFlex.Gears.Plugin.Worm
{
    public enum AccuracyStandard
    {
        Gost367571,
        Din3974And3967,
        Gost16502 //16502- Червяки глобоидные передачи. Допуски
  }

    public enum WormRatioToothSelectedModel
    {
        Worm,
        Wheel
    }

    public enum WormBuildType
    {
        WormAndWheel,
        Worm,
        Wheel
    }

    /// <summary>
    /// Общий интерфейс для UI-компонентов диалога червячной передачи
    /// </summary>
    interface IWormDialog
    {
        void UpdateData(WormDialogHandler dialogHandler);
        Dialogs.BaseControl GetParent();
    }

    /// <summary>
    /// Intermediate is 0 and therefore cannot be tested with HasFlag; every other option has a
    /// bit of its own.
    /// </summary>
    [Flags]
    internal enum WormCalculationOptions
    {
        Intermediate = 0,
        Construction = 1 << 1,
        AccuracyGost = 1 << 2,
        AccuracyDin = 1 << 3,
        StrengthIsoDin = 1 << 4,
        StandardControll = 1 << 5,
        GloboidAccuracyGost = 1 << 6,
        GloboidStrengthAGMA = 1 << 7
    }

    /// <summary>
    /// Ok is bit 0 and the errors start at bit 1, so codes combine with OR; a result is successful
    /// only when it equals Ok.
    /// </summary>
    [Flags]
    public enum WormErrorCode
    {
        Ok = 1,
        General = 1 << 1, // Произошла неизвестная ошибка. Информацию смотреть в логе pengine.log
        LoftError = 1 << 2, // Ошибка при построении линейчатой поверхности
        ChamferAndRg2AndDe2 = 1 << 3,
        SectionNumber = 1 << 4, // Неверное кол-во сечений
        CalculationChamfer = 1 << 5,
        SectionLine = 1 << 6, // Ошибка вычисления образующей
        Binding = 1 << 7,
        Chamfer = 1 << 8
    }
}
