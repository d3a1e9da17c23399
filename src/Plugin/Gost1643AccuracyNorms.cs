namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Данные для кинематической точности согласно ГОСТ 1643, ГОСТ 9178
    /// </summary>
    internal class Gost1643KinematicsNorm
    {
        /// <summary>
        /// Кинематическая погрешность колеса
        /// </summary>
        public AccuracyDataPair ParameterFdashi { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Радиальное биение
        /// </summary>
        public AccuracyDataPair ParameterFr { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Погрешность обката
        /// </summary>
        public AccuracyDataPair ParameterFc { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Колебание измерительного межосевого расстояния за оборот колеса
        /// </summary>
        public AccuracyDataPair ParameterFdoubleDashi { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Колебание длины общей нормали
        /// </summary>
        public AccuracyDataPair ParameterFupsilonW { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Накопленная погрешность k шагов
        /// </summary>
        public AccuracyDataPair ParameterFpk { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Накопленная погрешность шага
        /// </summary>
        public AccuracyDataPair ParameterFp { get; set; } = new AccuracyDataPair();
    }

    /// <summary>
    /// Данные для плавности работы согласно ГОСТ 1643, ГОСТ 9178
    /// </summary>
    internal class Gost1643SmoothOperationsNorm
    {
        /// <summary>
        /// Местная кинематическая погрешность
        /// </summary>
        public AccuracyDataPair Parameter_fdashi { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Отклонение шага зацепления
        /// </summary>
        public AccuracyDataPair Parameter_fpb { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Отклонение шага
        /// </summary>
        public AccuracyDataPair Parameter_fpt { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Погрешность профиля зуба
        /// </summary>
        public AccuracyDataPair Parameter_ff { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Колебание измерительного межосевого расстояния на одном зубе
        /// </summary>
        public AccuracyDataPair Parameter_fDoubledashi { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Циклическая погрешность зубцовой частоты в передаче
        /// </summary>
        public AccuracyDataPair Parameter_fzz0 { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Циклическая погрешность зубцовой частоты колеса
        /// </summary>
        public AccuracyDataPair Parameter_fzz { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Циклическая погрешность зубчатой передачи(колеса)
        /// </summary>
        public AccuracyDataPair Parameter_fzk { get; set; } = new AccuracyDataPair();
    }

    /// <summary>
    /// Данные для норм контакта согласно ГОСТ 1643, ГОСТ 9178
    /// </summary>
    internal class Gost1643ContactsNorm
    {
        /// <summary>
        /// Отклонение осевых шагов по нормали
        /// </summary>
        public AccuracyDataObj ParameterFpxn { get; set; } = new AccuracyDataObj();

        /// <summary>
        /// Суммарная погрешность контактной линии
        /// </summary>
        public AccuracyDataObj ParameterFk { get; set; } = new AccuracyDataObj();

        /// <summary>
        /// Погрешность направления зуба
        /// </summary>
        public AccuracyDataObj ParameterFbeta { get; set; } = new AccuracyDataObj();

        /// <summary>
        /// Отклонение от параллельности осей
        /// </summary>
        public AccuracyDataObj Parameter_fx { get; set; } = new AccuracyDataObj();

        /// <summary>
        /// Перекос осей
        /// </summary>
        public AccuracyDataObj Parameter_fy { get; set; } = new AccuracyDataObj();
    }

    /// <summary>
    /// Данные для норм бокового зазора согласно ГОСТ 1643
    /// </summary>
    internal class Gost1643BacklashNorm
    {
        /// <summary>
        /// Гарантированный боковый зазор 
        /// </summary>
        public AccuracyDataObj Parameter_j_nmin { get; set; } = new AccuracyDataObj();

        /// <summary>
        /// Предельное отклонение межосевого расстояния
        /// </summary>
        public AccuracyDataObj Parameter_fa { get; set; } = new AccuracyDataObj();

        /// <summary>
        /// Наименьшее смещение исходного контура
        /// </summary>
        public AccuracyDataPair ParameterEHsi { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Допуск на смещение исходного контура
        /// </summary>
        public AccuracyDataPair ParameterTH { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Наименьшее отклонение длины общей нормали
        /// </summary>
        public AccuracyDataPair ParameterEWsi { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Наименьшее отклонение средней длины общей нормали
        /// </summary>
        public AccuracyDataPair ParameterEWmsi { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Допуск на среднюю длину общей нормали
        /// </summary>
        public AccuracyDataPair ParameterTWm { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Допуск на длину общей нормали
        /// </summary>
        public AccuracyDataPair ParameterTW { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Наименьшее отклонение толщины зуба
        /// </summary>
        public AccuracyDataPair ParameterEcs { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Допуск на толщину зуба
        /// </summary>
        public AccuracyDataPair ParameterTc { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Верхнее отклонение измерительного межосевого расстояния
        /// </summary>
        public AccuracyDataPair ParameterEalfaDoubledash_s { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Нижнее отклонение измерительного межосевого расстояния
        /// </summary>
        public AccuracyDataPair ParameterEalfaDoubledash_i { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Наименьшее отклонение размера по роликам
        /// </summary>
        public AccuracyDataPair ParameterEMs { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Допуск на размер по роликам
        /// </summary>
        public AccuracyDataPair ParameterTM { get; set; } = new AccuracyDataPair();
    }

    /// <summary>
    /// Данные показателей для расчета диаметров согласно ГОСТ 1643
    /// </summary>
    internal class Gost1643DiametersNorm
    {
        /// <summary>
        /// Отклонение диаметра вершин зубьев
        /// </summary>
        public AccuracyDataPair ParameterEda { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Допуск диаметра вершин зубьев
        /// </summary>
        public AccuracyDataPair ParameterTda { get; set; } = new AccuracyDataPair();
    }
}
