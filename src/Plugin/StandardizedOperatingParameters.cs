/*
 * Bundles the calculation input for each standard family: GOST data in Gost, and the DIN and ISO
 * data, both kept as IsoOperatingParameters, in Din and Iso. Assign copies all three in turn,
 * while AssignGostDefaults refreshes only the GOST part.
 */
using System;
using JetBrains.Annotations;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Содержит набор параметров расчета в стандартном представлении.
    /// Используется для вычисления.
    /// </summary>
    [Serializable]
    [UsedImplicitly]
    public class StandardizedOperatingParameters
    {
        public GostOperatingParameters Gost { get; set; } = new GostOperatingParameters();

        public IsoOperatingParameters Din { get; set; } = new IsoOperatingParameters();

        public IsoOperatingParameters Iso { get; set; } = new IsoOperatingParameters();

        internal void Assign( StandardizedOperatingParameters other )
        {
            Gost.Assign( other.Gost );
            Din.Assign( other.Din );
            Iso.Assign( other.Iso );
        }

        internal void AssignGostDefaults( GostOperationalAnalysisData defaults )
        {
            Gost.AssignDefaults( defaults );
        }
    }
}
