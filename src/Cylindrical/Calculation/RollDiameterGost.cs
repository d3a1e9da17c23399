/*
 * Picks a measuring roller diameter from the standard lists in StandardValuesLoader, starting from
 * a multiple of the module: 1.7m in Define, 1.67m in WormDefine, and 1.7m or 2m in WormDefineDin.
 * Define takes the nearest list value. The worm methods take the first list value above the
 * target. In all three methods the raw multiple is returned when no list value qualifies. Each
 * search stops at the first larger entry, so the results depend on the list order.
 */
using System;
using System.Windows;

using TFlex.Gears.Plugin;
using TFlex.Gears;
using TFlex.Gears.Worm;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс определения диаметра рабочего ролика по ГОСТ 9178-81.
    /// </summary>
    class RollDiameterGost
    {
        public static double Define(StandardValuesLoader loader, double moduleValue)
        {
            double BeforeStandartValue = 0.0;
            double AfterStandartValue = 0.0;
            double ModuleValue = 1.7 * moduleValue;
            // Rounding happens only when the target lies strictly between the first and last
            // entries; otherwise the raw 1.7m is returned. Because the first entry is below the
            // target, the first match is at index 1 or later, so i − 1 is a valid index.
            if (loader.RollerDiametersGost2475[loader.RollerDiametersGost2475.Count - 1] > 1.7 * moduleValue && loader.RollerDiametersGost2475[0] < 1.7 * moduleValue)
            {
                for (int i = 0; i < loader.RollerDiametersGost2475.Count; i++)
                {
                    if (loader.RollerDiametersGost2475[i] > 1.7 * moduleValue)
                    {
                        BeforeStandartValue = loader.RollerDiametersGost2475[i - 1];
                        AfterStandartValue = loader.RollerDiametersGost2475[i];
                        break;
                    }
                }
                // Ties go to the larger value. Example: m = 2 gives 3.4; with neighbours 3.2 and
                // 3.5 the gaps are 0.2 and 0.1, so 3.5 is chosen.
                if (Math.Abs((1.7 * moduleValue - AfterStandartValue)) <= Math.Abs((1.7 * moduleValue - BeforeStandartValue)))
                {
                    ModuleValue = AfterStandartValue;
                }
                else
                {
                    ModuleValue = BeforeStandartValue;
                }
            }
            return ModuleValue;
        }

        public static double WormDefine(StandardValuesLoader loader, double moduleValue)
        {
            double AfterStandartValue = 0.0;
            double ModuleValue = 1.67 * moduleValue;

            // There is no range guard here; an empty list or no larger entry leaves
            // AfterStandartValue at 0.
            for (int i = 0; i < loader.RollerDiametersGost2475.Count; i++)
            {
                if (loader.RollerDiametersGost2475[i] > 1.67 * moduleValue)
                {
                    AfterStandartValue = loader.RollerDiametersGost2475[i];
                    break;
                }
            }
            // A remaining 0 fails this test, so 1.67m is returned unchanged.
            if (AfterStandartValue >= 1.67 * moduleValue)
            {
                ModuleValue = AfterStandartValue;
            }

            return ModuleValue;
        }

        public static double WormDefineDin(WormToothType type, StandardValuesLoader loader, double moduleValue)
        {
            double AfterStandartValue = 0.0;
            double ModuleValue = 1.7 * moduleValue;
            // A wheel starts from 2m instead of 1.7m.
            if (type == WormToothType.Wheel)
            {
                ModuleValue = 2 * moduleValue;
            }

            for (int i = 0; i < loader.RollerDiametersDin3977.Count; i++)
            {
                if (loader.RollerDiametersDin3977[i] > ModuleValue)
                {
                    AfterStandartValue = loader.RollerDiametersDin3977[i];
                    break;
                }
            }
            // When no DIN entry exceeds the target, the unrounded multiple is returned.
            if (AfterStandartValue >= ModuleValue)
            {
                ModuleValue = AfterStandartValue;
            }
            return ModuleValue;
        }
    } //end class RollDiameterGost

} //end space TFlex.Gears.Cylindrical.Calculation
