using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Sizes for the drawing symbol, kept per pinion and gear. Chamfer offsets come in left and
    /// right pairs.
    /// </summary>
    class GostSymbolDrawing
    {
        /// <summary>
        /// Половина Da
        /// </summary>
        public DoublePair HalfDa { get; set; } = new DoublePair();
        /// <summary>
        /// Половина Df
        /// </summary>
        public DoublePair HalfDf { get; set; } = new DoublePair();
        /// <summary>
        /// Половина a
        /// </summary>
        public DoublePair Depth { get; set; } = new DoublePair();
        /// <summary>
        /// Размер фаски 1
        /// </summary>
        public DoublePair ChamferOffset1 { get; set; } = new DoublePair();
        /// <summary>
        /// Размер фаски 2
        /// </summary>
        public DoublePair ChamferOffset2 { get; set; } = new DoublePair();
        /// <summary>
        /// Размер фаски 1
        /// </summary>
        public DoublePair ChamferOffsetRight1 { get; set; } = new DoublePair();
        /// <summary>
        /// Размер фаски 2
        /// </summary>
        public DoublePair ChamferOffsetRight2 { get; set; } = new DoublePair();
    }
}
