/*
 * Holds the half-diameters, depth and chamfer offsets used to draw a wheel symbol. Values are read
 * by name from a connector's parameters and later rewritten from GOST symbol drawing calculation
 * results. The internal-gear subclass adds the center distance and the pinion's half tip diameter,
 * extending both the read and the Save steps.
 */
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
    internal class SymbolDrawingParameters
    {
        /// <summary>
        /// Kept so that Save writes back to the same connector parameters the values were read
        /// from.
        /// </summary>
        protected ConnectorParameters _connectorParameters;
        public double HalfDa { get; set; }
        public double HalfDf { get; set; }
        public double Depth { get; set; }
        public double ChamferOffset1 { get; set; }
        public double ChamferOffset2 { get; set; }
        public double ChamferOffsetRight1 { get; set; }
        public double ChamferOffsetRight2 { get; set; }

        public SymbolDrawingParameters(ConnectorParameters connectorParameters)
        {
            _connectorParameters = connectorParameters;
            HalfDa = GetValue(connectorParameters, Constants.HalfDa);
            HalfDf = GetValue(connectorParameters, Constants.HalfDf);
            Depth = GetValue(connectorParameters, Constants.ChamferDepthLineName);
            ChamferOffset1 = GetValue(connectorParameters, Constants.ChamferOffset1Name);
            ChamferOffset2 = GetValue(connectorParameters, Constants.ChamferOffset2Name);
            // A missing right offset takes the value of the matching left offset just read; every
            // other missing value becomes 0.
            ChamferOffsetRight1 = GetValue(connectorParameters, Constants.ChamferOffsetRight1Name, ChamferOffset1);
            ChamferOffsetRight2 = GetValue(connectorParameters, Constants.ChamferOffsetRight2Name, ChamferOffset2);

        }

        /// <summary>
        /// An index of -1 from Find means the name is absent; any other index is read as a real
        /// value.
        /// </summary>
        protected double GetValue(ConnectorParameters connectorParameters, string name, double defaultValue = 0)
        {
            int paramIndex = connectorParameters.Find(name);
            if (paramIndex != -1)
                return connectorParameters.GetRealValue(paramIndex);

            return defaultValue;
        }
        /// <summary>
        /// Every property is first overwritten with the calculated value for the given tooth type
        /// and then written into the connector under its name, so the object and the connector end
        /// up holding the same values.
        /// </summary>
        internal virtual void Save(GearData gearData, DialogData dialogData, ToothType type)
        {
            GostSymbolDrawing data = gearData.GostSymbolDrawing;
            HalfDa = data.HalfDa.GetValue(type);
            HalfDf = data.HalfDf.GetValue(type);
            Depth = data.Depth.GetValue(type);
            ChamferOffset1 = data.ChamferOffset1.GetValue(type);
            ChamferOffset2 = data.ChamferOffset2.GetValue(type);
            ChamferOffsetRight1 = data.ChamferOffsetRight1.GetValue(type);
            ChamferOffsetRight2 = data.ChamferOffsetRight2.GetValue(type);

            _connectorParameters.SetRealValue(Constants.HalfDa, HalfDa);
            _connectorParameters.SetRealValue(Constants.HalfDf, HalfDf);
            _connectorParameters.SetRealValue(Constants.ChamferDepthLineName, Depth);
            _connectorParameters.SetRealValue(Constants.ChamferOffset1Name, ChamferOffset1);
            _connectorParameters.SetRealValue(Constants.ChamferOffset2Name, ChamferOffset2);
            _connectorParameters.SetRealValue(Constants.ChamferOffsetRight1Name, ChamferOffsetRight1);
            _connectorParameters.SetRealValue(Constants.ChamferOffsetRight2Name, ChamferOffsetRight2);
        }
    }
    internal class SymbolDrawingInternalGearParameters : SymbolDrawingParameters
    {
        public double CenterDistance { get; set; }
        public double HalfDaPinion { get; set; }
        public SymbolDrawingInternalGearParameters(ConnectorParameters connectorParameters) : base(connectorParameters)
        {
            CenterDistance = GetValue(connectorParameters, Constants.CenterDistanceVarName);
            HalfDaPinion = GetValue(connectorParameters, Constants.HalfDaPinionVarName);
        }

        /// <summary>
        /// After the base save, the center distance is taken from the dialog and the pinion's half
        /// tip diameter from the calculation, whatever the tooth type, and both are stored under
        /// their own names.
        /// </summary>
        internal override void Save(GearData gearData, DialogData dialogData, ToothType type)
        {
            base.Save(gearData, dialogData, type);

            CenterDistance = dialogData.CenterDistance;
            HalfDaPinion = gearData.GostSymbolDrawing.HalfDa.Pinion;

            _connectorParameters.SetRealValue(Constants.CenterDistanceVarName, CenterDistance);
            _connectorParameters.SetRealValue(Constants.HalfDaPinionVarName, HalfDaPinion);
        }
    }
}
