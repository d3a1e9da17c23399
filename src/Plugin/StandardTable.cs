using System.Xml.Serialization;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Базовый класс строки стандартной таблицы
    /// </summary>
    public abstract class StandardTableRow
    {
        /// <summary>
        /// Returns the row value for a parameter code; the meaning of codes is left to each row
        /// type.
        /// </summary>
        internal abstract RealParameter GetParameter(int code);
    }

    /// <summary>
    /// Класс, инкапсулирующий в себя все стандартные таблицы из папки Resources и обеспечивающий возможность чтения таблиц с винтами диаметров-шагов для винтов
    /// </summary>
    [XmlRoot(ElementName = "ResourceTable")]
    public class StandardTable<T> where T : StandardTableRow
    {
        /// <summary>
        /// Строка, идентифицирующая таблицу
        /// </summary>
        public string StandardName { get; set; }

        /// <summary>
        /// Serialized as &lt;Rows&gt;&lt;Row/&gt;...&lt;/Rows&gt;; defaults to an empty array so a
        /// table without rows does not give null.
        /// </summary>
        [XmlArray("Rows"), XmlArrayItem("Row")]
        public T[] Rows { get; set; } = { };

        /// <summary>
        /// Индексатор, возвращающий строку таблицы по ее индексу
        /// </summary>
        /// <param name="index">Индекс строки</param>
        /// <returns>Строка таблицы</returns>
        public T this[int index]
        {
            // Throws for an index outside Rows; no bounds check here.
            get => Rows[index];
            set => Rows[index] = value;
        }
    }
}
