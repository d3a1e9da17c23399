namespace TFlex.Gears.Worm.Calculation
{
    /// <summary>
    /// Содержит в себе все параметры контакта ГОСТ.
    /// </summary>
    internal class AccuracyContactGost
    {
        /// <summary>
        /// Дополнительный параметр, необходимый для определения способа проверки контакта.
        /// </summary>
        public double ContactPatchInPercent { get; set; }

        /// <summary>
        /// Предельное отклонение межосевого расстояния.
        /// </summary>
        public WormAccuracyParameter Parameter_fa { get; set; } = new WormAccuracyParameter();

        /// <summary>
        /// Наибольшая вероятная направляющая (перекос в плоскости зацепления).
        /// </summary>
        public WormAccuracyParameter Parameter_fx { get; set; } = new WormAccuracyParameter();

        /// <summary>
        /// Допустимое суммарное пятно контакта.
        /// </summary>
        public WormAccuracyParameter Parameter_fsumm { get; set; } = new WormAccuracyParameter();

        /// <summary>
        /// Подбор дополнительного параметра, необходимого для определения способа проверки контакта.
        /// </summary>
        /// <param name="standardValuesLoader">Загрузчик табличных значений ГОСТ.</param>
        /// <param name="contactAccuracyGrade">Степень точности по контакту.</param>
        public static double ContactPatchInPercentCalc(
            TFlex.Gears.Plugin.StandardValuesLoader standardValuesLoader,
            int contactAccuracyGrade)
        {
            // Contact grades are paired into rows of table 15: 4-5 give row 1, 6-7 give row 2, 8-9
            // give row 3, 10 gives row 4, and any other grade up to 10 gives row 0.
            int localContactAccuracyGrade = 0;
            if (contactAccuracyGrade == 4 || contactAccuracyGrade == 5)
            {
                localContactAccuracyGrade = 1;
            }

            if (contactAccuracyGrade == 6 || contactAccuracyGrade == 7)
            {
                localContactAccuracyGrade = 2;
            }

                    if (contactAccuracyGrade == 8 || contactAccuracyGrade == 9)
                    {
                        localContactAccuracyGrade = 3;
                    }

                    if (contactAccuracyGrade == 10)
                    {
                        localContactAccuracyGrade = 4;
                    }


            // Grades above 10 skip the table and use 30 %. Column 2 of the table row holds the
            // percentage used for the contact ratio.
            double localContactPatchInPercent = 30;
            if (contactAccuracyGrade <= 10)
            {
                localContactPatchInPercent = standardValuesLoader.Gost3675Table15[localContactAccuracyGrade, 2];
            }

            return localContactPatchInPercent;
        }
    }
}
