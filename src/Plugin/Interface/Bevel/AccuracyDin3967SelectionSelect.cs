/*
 * Provides the drop-down used to pick which two of the three DIN 3967 thickness quantities the
 * user supplies. Each of the three AccuracyDin3967ChosenParams values is shown as the two symbols
 * from the DIN 3967 results constants, joined by a comma.
 */
using System;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
    internal class AccuracyDin3967SelectionSelect : EnumSelectControl<AccuracyDin3967ChosenParams>
    {
        public AccuracyDin3967SelectionSelect() 
            : base(GetDescription)
        {
            Label = Resources.IDS_BevelAccuracy_Din3967Results_ChosenParams;
        }

        /// <summary>
        /// The base class receives this as its text provider. For AsneAndTsn it returns the Asne
        /// symbol, then ", ", then the Tsn symbol.
        /// </summary>
        private static string GetDescription(AccuracyDin3967ChosenParams it)
        {
            switch (it)
            {
                case AccuracyDin3967ChosenParams.AsneAndAsni:
                    return Constants.BevelAccuracyDin3967Results.Asne.Symbol + ", " + Constants.BevelAccuracyDin3967Results.Asni.Symbol;
                case AccuracyDin3967ChosenParams.AsneAndTsn:
                    return Constants.BevelAccuracyDin3967Results.Asne.Symbol + ", " + Constants.BevelAccuracyDin3967Results.Tsn.Symbol;
                case AccuracyDin3967ChosenParams.AsniAndTsn:
                    return Constants.BevelAccuracyDin3967Results.Asni.Symbol + ", " + Constants.BevelAccuracyDin3967Results.Tsn.Symbol;
                // Any value outside the three handled cases throws. An enum member added without a
                // case here would throw as soon as it is described.
                default:
                    throw new ArgumentOutOfRangeException(nameof(it), it, null);
            }
        }
    }
}
