/*
 * Wraps a local coordinate system used as a connector and reads or writes symbol drawing
 * parameters stored on it. IsValid recognises a connector by a named text parameter holding a
 * fixed value. The presence of the center distance variable chooses the internal-gear parameter
 * set over the plain one.
 */
using System;

using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
	internal class GostDrawingConnector
	{
		private const string ConnectorItemValue = "LorroRexSymbolDrawing";
		private const string ConnectorItemName = "$name";

		public LCS LCS { get; private set; }

		public GostDrawingConnector(LCS lcs)
		{
			LCS = lcs;
		}

		public static Boolean IsValid(LCS lcs)
		{
			if (lcs.IsConnector())
			{
				// Find returns -1 when the parameter is absent, which makes the connector invalid.
				Int32 index = lcs.ConnectorParameters.Find(ConnectorItemName);
				if (index != -1)
					return lcs.ConnectorParameters.GetTextValue(index).Equals(ConnectorItemValue);
			}

			return false;
		}

		internal SymbolDrawingParameters GetDataFromConnector()
		{
			if (IsInternalGear())
				return new SymbolDrawingInternalGearParameters(LCS.ConnectorParameters);

			return new SymbolDrawingParameters(LCS.ConnectorParameters);
		}

		private Boolean IsInternalGear()
		{
			return LCS.ConnectorParameters.Find(Constants.CenterDistanceVarName) != -1;
		}

		internal void SetConnectorParameters(GearData gearData, DialogData dialogData, ToothType toothType)
		{
			GetDataFromConnector().Save(gearData, dialogData, toothType);
		}
	}
}
