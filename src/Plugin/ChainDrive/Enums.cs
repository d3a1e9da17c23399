/*
 * Enumerations for chain drives: chain kinds, element kinds and rotation direction, element
 * binding (only ToLCS), roller chain standards, and whether geometry or strength is calculated.
 */
namespace TFlex.Gears.Plugin.ChainDrive {
	public enum ChainTypes {
		Rolling,
		Bushing,
		Toothed,
		Leaf
	};

	public enum ChainElementType {
		Sprocket,
		ChainIdler,
		SilentElement
	};

	public enum ChainElementDirection {
		ClockWise,
		CountClockWise
	};

	public enum ChainElementBinding {
		ToLCS
	};
	
	public enum RollerChainStandards {
		GOST13518,
		GOST21834,
		GOST54917,
		DIN8181,
		DIN8188
	};

	public enum ChainCalculationTypes {
		Geometry,
		Strength
	}
}
