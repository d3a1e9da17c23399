namespace TFlex.Gears
{
    /// <summary>
    /// Способ, которым связь объекта Machinery передает нагрузку на схеме нагружения.
    /// Undefined (значение по умолчанию) — связь еще не установлена
    /// </summary>
    public enum MachineryConnectionType
    {
        Undefined,
        /// <summary>
        /// Через деталь (вал, колесо)
        /// </summary>
        ByDetail,
        /// <summary>
        /// Через модификацию детали (зацепление, шпоночное, шлицевое, прессовое соединение)
        /// </summary>
        ByModidfication,
        /// <summary>
        /// Через механизм (цепь, планетарная передача)
        /// </summary>
        ByMechanism,
        /// <summary>
        /// Через другое соединение на той же детали
        /// </summary>
        ByConnection
    }
}
