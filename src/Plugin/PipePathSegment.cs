using System.Collections.Generic;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Сегмент трубного пути. Указывает на тип пути, имеет список точек а так же может хранить закругление и степень кривой
    /// </summary>
    internal class PipePathSegment
    {
        /// <summary>
        /// Степень базиса (опционально)
        /// </summary>
        internal int? Degree { get; set; }
        /// <summary>
        /// Закругление пути (опционально)
        /// </summary>
        internal double? Rounding { get; set; }
        /// <summary>
        /// Тип трубного пути
        /// </summary>
        internal SegmentPipePathType PipePath { get; set; } = SegmentPipePathType.Locksmith;
        /// <summary>
        /// Точки, определяющие трубный путь
        /// </summary>
        internal List<PipePathPoint> Points { get; set; } = new List<PipePathPoint>();
    }
}
