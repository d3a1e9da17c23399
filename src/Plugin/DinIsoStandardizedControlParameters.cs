/*
 * Keeps the DIN/ISO control inputs, a pinion-and-gear teeth-count pair and a size in millimetres;
 * Assign takes over only the teeth-count pair from another instance.
 */
namespace TFlex.Gears.Plugin
{
    using System;
    using static TFlex.Model.Units.StandardUnits;

    [Serializable]
    public class DinIsoStandardizedControlParameters
    {
        public IntDefaultPair NumberOfTeethInGeneralNormalPair { get; set; } = new IntDefaultPair();
                
        public DoubleDefaultUnitPair SizeDUnits { get; set; } = new DoubleDefaultUnitPair( Length.Millimeter );

        internal void Assign( DinIsoStandardizedControlParameters other )
        {
            NumberOfTeethInGeneralNormalPair = other.NumberOfTeethInGeneralNormalPair;
        }
    }
}
