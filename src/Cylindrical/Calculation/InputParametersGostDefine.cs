/*
 * Gathers input values for the cylindrical gear calculation from standard tables.
 * CalculateInputParam looks up the roll diameter size for the estimated module and returns it in a
 * new instance.
 */
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{
    class InputParametersGostDefine
    { 
        public static InputParametersGostDefine CalculateInputParam(StandardValuesLoader standardValuesLoader, EstimatedParameters estimatedParameters)
        {
            var iPGD = new InputParametersGostDefine()
            {
                RollDiameterSize = RollDiameterGost.Define(standardValuesLoader, estimatedParameters.Module)
            };
            return iPGD;
        }

        public double RollDiameterSize { get; set; }
    }

}
