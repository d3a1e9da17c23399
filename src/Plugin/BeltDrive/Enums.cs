/*
 * Enumerations for V-belt pulley calculations: a standard selector, belt width types, and, for
 * each standard, its own sets of groove angles and belt sections, plus integer codes for geometry
 * parameters. Same-named members in different sets, such as SPZ, are separate types and do not
 * convert by name.
 */
namespace TFlex.Gears.Plugin.BeltDrive {
	public enum VBeltPulleyStandards {
		GOST20889,
		GOSTR50641,
		DIN2211,
		ISO4183,
		ISO5290
	}

	public enum VBeltWidthType {
		Wide,
		Tight
	}

	/// <summary>
	/// Angle members store the angle itself, so (int)GOST20889BeltAngles.Angle36 is 36 and can be
	/// used as the number with no lookup table.
	/// </summary>
	public enum GOST20889BeltAngles {
		Angle34 = 34,
		Angle36 = 36,
		Angle38 = 38,
		Angle40 = 40
	}

	public enum GOSTR50641BeltAngles {
		Angle32 = 32,
		Angle34 = 34,
		Angle36 = 36,
		Angle38 = 38
	}

	public enum GOST20889BeltSections {
		Z,
		A,
		B,
		C,
		D,
		E,
		EO
	}

	public enum GOSTR50641WideBeltSections {
		Y,
		Z,
		A,
		B,
		C,
		D,
		E
	}

	public enum GOSTR50641TightBeltSections {
		SPZ,
		SPA,
		SPB,
		SPC
	}

	public enum DIN2211BeltSections {
		SPZ,
		SPA,
		SPB,
		SPC
	}

	public enum ISO4183ClassicBeltTypes {
		Y,
		Z,
		A,
		B,
		C,
		D,
		E
	}

	public enum ISO4183NarrowBeltTypes {
		SPZ,
		SPA,
		SPB,
		SPC
	}

	public enum ISO4183BeltAngles {
		Angle32 = 32,
		Angle34 = 34,
		Angle36 = 36,
		Angle38 = 38
	}

	public enum DIN2211BeltAngles {
		Angle34 = 34,
		Angle38 = 38
	}

	public enum ISO5290Angles {
		Angle36 = 36,
		Angle38 = 38,
		Angle40 = 40,
		Angle42 = 42
	}

	public enum ISO5290BeltTypes {
		NJ9,
		NJ15,
		NJ25
	}

	/// <summary>
	/// Codes are explicit and skip 1003, so looping over 1001 to 1009 as a contiguous range would
	/// hit a value that is not a member.
	/// </summary>
	public enum BeltDriveGeometryParameters {
		VBeltStepBetweenGrooves = 1001,
		VBeltOffsetFromEndToFirstGroove = 1002,
		VBeltGrooveWidthOnBaseDiameter = 1004,
		VBeltGrooveAngle = 1005,
		VBeltGrooveRounding = 1006,
		VBeltOuterDiameter = 1007,
		HeigthUnderBaseDiameter = 1008,
		HeigthOverBaseDiameter = 1009
	}
}
