namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Holds the contact fatigue limit and the table's hardness range in the hardness unit the user
    /// chose. Each call to CalculateSigmaHFlim builds and returns a fresh instance rather than
    /// filling this one.
    /// </summary>
    internal class IsoStressLimCalculation
    {
        /// <summary>
        /// Applies the table's linear law sigmaHLim = a * hardness + b, where hardness must be in
        /// the table's own unit. Example: a = 1.0, b = 200 and hardness 300 give 1.0 * 300 + 200 =
        /// 500.
        /// </summary>
        public IsoStressLimCalculation CalculateSigmaHFlim(
            IsoSigmaLimTableParameters isoSigmaLimTableParameters,
            StandardValuesLoader standardValuesLoader, //Класс для загрузки значений из библиотек. Он принимает в конструкторе ссылку на словарь всех значений
            bool userInputHardness, //Твердость, введённая пользователем
            TypeHardnessUnit toothFlanksHardnessUnit, //Единица измерения твердости зуба, введённая пользователем
            double toothFlanksHardness //Твердость, введённая пользователем
            )
        {
            double coefficientA = isoSigmaLimTableParameters.CoefficientA; //Коэффициент "a" для расчёта предела контактной выносливости
            double coefficientB = isoSigmaLimTableParameters.CoefficientB; //Коэффициент "b" для расчёта предела контактной выносливости
            double minHardness = isoSigmaLimTableParameters.MinHardness; //Минимальная твердость, данные из стандартных библиотек
            double maxHardness = isoSigmaLimTableParameters.MaxHardness; //Максимальная твердость, данные из стандартных библиотек
            double defaultHardness = isoSigmaLimTableParameters.NominalHardness; //Твердость по умолчанию, данные из стандартных библиотек
            //Единица измерения твёрдости
            TypeHardnessUnit typeHardnessUnitTable = isoSigmaLimTableParameters.TypeHardnessUnit;

            double hardness;//Твёрдость, выбранная из процедуры. Предусмотрена возможность ручного ввода твёрдости

            if (userInputHardness)//Если настройка ручного ввода твёрдости включена, то используем твёрдость, введённую пользователем
            {
                // The user's value is converted from the user's unit into the table's unit,
                // because coefficients a and b only hold in the table's unit. Skipping this would
                // mix, for example, HV input with HB coefficients.
                hardness = HardnessConversion.Calculate(toothFlanksHardness, toothFlanksHardnessUnit, typeHardnessUnitTable, standardValuesLoader);
            }
            else
            {
                // Nominal hardness comes straight from the table row, so it is already in the
                // table's unit and needs no conversion.
                hardness = defaultHardness;//Если ручной ввод твёрдости отключен, то используем твёрдость по умолчанию (данные из стандартных библиотек)
            }

            double sigmaHLim; //Предел контактной выносливости
            // The result does not depend on the user's display unit, since hardness is always in
            // the table's unit at this point.
            sigmaHLim = coefficientA * hardness + coefficientB;

            // The range is converted the opposite way, from the table's unit into the user's unit,
            // so the limits can be compared with what the user typed. When the two units match,
            // the values should pass through as they are.
            return new IsoStressLimCalculation
            {
                SigmaHFlim = sigmaHLim,
                //Конвертация данных из стандартных библиотек
                MinHardness = HardnessConversion.Calculate(minHardness, typeHardnessUnitTable, toothFlanksHardnessUnit, standardValuesLoader),
                MaxHardness = HardnessConversion.Calculate(maxHardness, typeHardnessUnitTable, toothFlanksHardnessUnit, standardValuesLoader)
            };
        }

        /// <summary> Предел контактной выносливости </summary>
        public double SigmaHFlim { get; set; }

        /// <summary> Твёрдость, после преобразования при помощи калькулятора твёрдости в выбранную единицу измерения </summary>

        public double MinHardness { get; set; }

        public double MaxHardness { get; set; }
    }
}
