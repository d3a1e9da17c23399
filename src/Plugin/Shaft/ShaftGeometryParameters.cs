/*
 * Numeric identifiers for shaft geometry parameters, set explicitly from 1001 to 1094 with no
 * value used twice. Because the values are explicit, they stay the same if members are reordered.
 * Members are grouped by area: step body, left edge, right edge, bevel workpiece, disk form, blind
 * hole and center hole.
 */
namespace TFlex.Gears.Plugin.Shaft
{
	public enum ShaftGeometryParameters
	{
		/// <summary>
		/// Step body parameters take the values 1001 to 1016.
		/// </summary>
		StepLength = 1001,
		StartBindingOffset = 1002,
		EndBindingOffset = 1003,
		DiameterCylinder = 1004,
		DiameterConeRight = 1005,
		DiamterConeLeft = 1006,
		DiameterMultyangleOuter = 1007,
		DiameterMultyangleInternal = 1008,
		ConeAngle = 1009,
		OuterDiameter = 1010,
		InternalDiameter = 1011,
		RotationAngle = 1012,
		SideNumber = 1013,
		EntityLength = 1014,
		GeometryBeginOffset = 1015,
		MultyangleRounding = 1016,

		/// <summary>
		/// Left edge parameters take the values 1017 to 1033, seventeen in all.
		/// </summary>
		LeftEdgeOffsetFromRelatedFace = 1017,
		LeftEdgeOffsetFromRelatedCylinder = 1018,
		LeftEdgeFromCylinderRelatedLine = 1019,
		LeftEdgeMachiningAllowanceOnCylinder = 1020,
		LeftEdgeMachiningAllowanceOnFace = 1021,
		LeftEdgeFaceDepth = 1022,
		LeftEdgeCylinderDepth = 1023,
		LeftEdgeUnderCutDiameter = 1024,
		LeftEdgeCylinderRelatedAngle = 1025,
		LeftEdgeFaceRelatedAngle = 1026,
		LeftEdgeRoundingCylinderSide = 1027,
		LeftEdgeRoundingFaceSide = 1028,
		LeftEdgeAngleRounding = 1029,
		LeftEdgeNumberA1 = 1030,
		LeftEdgeNumberA2Factor = 1031,
		LeftEdgeToothWidth = 1032,
		LeftEdgeToothOrThreadBottomDiameter = 1033,

		/// <summary>
		/// Right edge parameters follow the left ones in the same order, each 17 higher; for
		/// example, LeftEdgeFaceDepth 1022 pairs with RigthEdgeFaceDepth 1039.
		/// </summary>
		RigthEdgeOffsetFromRelatedFace = 1034,
		RigthEdgeOffsetFromRelatedCylinder = 1035,
		RigthEdgeFromCylinderRelatedLine = 1036,
		RigthEdgeMachiningAllowanceOnCylinder = 1037,
		RigthEdgeMachiningAllowanceOnFace = 1038,
		RigthEdgeFaceDepth = 1039,
		RigthEdgeCylinderDepth = 1040,
		RigthEdgeUnderCutDiameter = 1041,
		RigthEdgeCylinderRelatedAngle = 1042,
		RigthEdgeFaceRelatedAngle = 1043,
		RigthEdgeRoundingCylinderSide = 1044,
		RigthEdgeRoundingFaceSide = 1045,
		RigthEdgeAngleRounding = 1046,
		RigthEdgeNumberA1 = 1047,
		RigthEdgeNumberA2Factor = 1048,
		RigthEdgeToothWidth = 1049,
		RigthEdgeToothOrThreadBottomDiameter = 1050,

		/// <summary>
		/// Bevel workpiece parameters use 1051 to 1061, plus 1094 below.
		/// </summary>
		BackConeHeightBevelWorpiece = 1051,
		BackConeAngleBevelWorpiece = 1052,
		FrontConeAngleBevelWorpiece = 1053,
		FrontConeHeightBevelWorpiece = 1054,
		InnerConeDepthBevelWorpiece = 1055,
		InnerConeAngleBevelWorpiece = 1056,
		InnerConeDiameterBevelWorpiece = 1057,
		FrontConeSmallDiameterBevelWorpiece = 1058,
		FrontConeGreaterDiameterBevelWorpiece = 1059,
		BackConeDiameterBevelWorpiece = 1060,
		WallThicknessBevelWorpiece = 1061,
		/// <summary>
		/// Declared in this group but numbered 1094, after the center hole group; a new member
		/// needs a number not already used, and 1095 is the first above all current ones.
		/// </summary>
		PitchConeAngleBevelWorpiece = 1094,

		/// <summary>
		/// Disk form values run from 1062 to 1069; each right-side value is its left-side
		/// counterpart plus 4.
		/// </summary>
		OuterDiameterLeftDiskForm = 1062,
		InnerDiameterLeftDiskForm = 1063,
		DepthLeftDiskForm = 1064,
		AngleLeftDiskForm = 1065,
		OuterDiameterRightDiskForm = 1066,
		InnerDiameterRightDiskForm = 1067,
		DepthRightDiskForm = 1068,
		AngleRightDiskForm = 1069,

		/// <summary>
		/// Blind hole parameters take the values 1070 to 1073.
		/// </summary>
		BlindHoleStepDiameter = 1070,
		BlindHoleStepDiameterLength = 1071,
		BlindHoleStepConeHeight = 1072,
		BlindHoleStepConeAngle = 1073,

		/// <summary>
		/// Center hole parameters take the values 1074 to 1093, twenty in all.
		/// </summary>
		CenterHoleInputDiameter_D = 1074,
		CenterHoleInputDiameter_d = 1075,
		CenterHoleInputDiameter_d1 = 1076,
		CenterHoleInputDiameter_d2 = 1077,
		CenterHoleInputDiameter_d3 = 1078,
		CenterHoleInputDiameter_d4 = 1079,
		CenterHoleInputDiameter_d5 = 1080,
		CenterHoleInputLength_l = 1081,
		CenterHoleInputLength_l1 = 1082,
		CenterHoleInputLength_l2 = 1083,
		CenterHoleInputLength_l3 = 1084,
		CenterHoleInputAlpha = 1085,
		CenterHoleInputBottomAngle = 1086,
		CenterHoleInputAlpha1 = 1087,
		CenterHoleInputFullLength_L = 1088,
		CenterHoleInputDepth_b = 1089,
		CenterHoleInputDepth_t = 1090,
		CenterHoleInputAlpha2 = 1091,
		CenterHoleInputAlpha3 = 1092,
		CenterHoleInputRounding_R = 1093
	}
}
