/*
 * Converts the option enums of the spline joint plugin into display text, with one GetDescription
 * extension overload per enum type, so callers write value.GetDescription() and the compiler picks
 * the overload from the enum's type. Most overloads use a switch to map each listed member to a
 * string property of the plugin's Resources class. A few return fixed literals such as version
 * numbers or tolerance letters, and the module overloads first map a member to a double and then
 * format it through Utils.ToString. The methods share no state and can be called in any order.
 * Every overload except the one for SplineGeometryParameters throws ArgumentOutOfRangeException
 * for a value that no case lists; that last one joins resource texts into "A -> B" paths and falls
 * back to a resource text instead of throwing.
 */
using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Spline;

namespace TFlex.Gears.Plugin.SplineJoints
{
	/// <summary>
	/// Holds only static extension methods, so it has no fields, and each call depends only on its
	/// argument and the texts it reads. Being internal, the overloads are visible only inside this
	/// assembly. Adding a member to any enum handled here needs a matching case in that enum's
	/// overload, or calls for the new member reach the default branch at run time.
	/// </summary>
	internal static class SplineJointsNames
	{
		/// <summary>
		/// Gets the description.
		/// </summary>
		public static string GetDescription(this MountingFaktor_Koc value)
		{
			// Three mounting members map to three resource texts. The default branch catches any
			// value the cases do not list, including an integer cast to the enum that names no
			// member. It throws ArgumentOutOfRangeException with the parameter name and the
			// offending value attached, so the bad input shows in the exception. Every overload
			// below except the last follows this same pattern.
			switch(value)
			{
				case MountingFaktor_Koc.RigidMounting:
					return Resources.IDS_SplineJoint_MountingFactorRigid;
				case MountingFaktor_Koc.LittleShifts:
					return Resources.IDS_SplineJoint_MountingFactorLittleShifts;
				case MountingFaktor_Koc.MovingUndrLoad:
					return Resources.IDS_SplineJoint_MountingFactorMovingUnderLoad;
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Gets the description.
		/// </summary>
		public static string GetDescription(this StraightSplineCentering value)
		{
			// Each centering member returns its own straight-spline resource. CenteringType
			// further down has similarly named choices but reads separate involute resources, so a
			// value of one enum cannot be passed to the other's overload, and editing one set of
			// texts leaves the other unchanged.
			switch(value)
			{
				case StraightSplineCentering.OuterDimater:
					return Resources.IDS_Spline_StraightCentering_OuterDiameter;
				case StraightSplineCentering.InternalDiameter:
					return Resources.IDS_Spline_StraightCentering_InnerDiameter;
				case StraightSplineCentering.ToothSides:
					return Resources.IDS_Spline_StraightCentering_ToothSides;
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Gets the description.
		/// </summary>
		public static string GetDescription(this PartOfConnection value)
		{
			// Shaft, hub or both. The combined member has its own resource text rather than a join
			// of the other two, so its wording is set in the resources alone.
			switch(value)
			{
				case PartOfConnection.Shaft:
					return Resources.IDS_SplineJoint_FaceSelection_ConnectedPart_Shaft;
				case PartOfConnection.Hub:
					return Resources.IDS_SplineJoint_FaceSelection_ConnectedPart_Hub;
				case PartOfConnection.ShaftAndHub:
					return Resources.IDS_SplineJoint_FaceSelection_ConnectedPart_ShaftAndHub;
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

        /// <summary>
		/// Gets the description.
		/// </summary>
		public static string GetDescription(this SplineType value)
		{
			// The three spline type texts returned here also serve as the first segment of the
			// paths built by the SplineGeometryParameters overload at the end of this class.
			// Changing one of these resources therefore changes both the type choice and every
			// path label for that spline type.
			switch (value)
			{
				case SplineType.Straight:
					return Resources.IDS_SplineJoint_MainParams_SplineType_Straight;
				case SplineType.Involute:
					return Resources.IDS_SplineJoint_MainParams_SplineType_Involute;
				case SplineType.Serration:
					return Resources.IDS_SplineJoint_MainParams_SplineType_Serration;
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this StrSplineStandard value)
        {
	        // Five straight-spline standards, each mapped to its own resource text. The case order
	        // has no effect on the result because a switch on an enum jumps straight to the
	        // matching label.
	        switch (value)
	        {
		        case StrSplineStandard.GOST1139:
			        return Resources.IDS_SplineJoint_MainParams_Straight_Standard_Gost1139;
		        case StrSplineStandard.ISODIN14:
			        return Resources.IDS_SplineJoint_MainParams_Straight_Standard_IsoDin14;
		        case StrSplineStandard.DIN5464:
			        return Resources.IDS_SplineJoint_MainParams_Straight_Standard_Din5464;
		        case StrSplineStandard.DIN5471:
			        return Resources.IDS_SplineJoint_MainParams_Straight_Standard_Din5471;
		        case StrSplineStandard.DIN5472:
			        return Resources.IDS_SplineJoint_MainParams_Straight_Standard_Din5472;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this SplineSerieGOST1139ISO14 value)
        {
	        // Light, medium and heavy series each read their own resource; any other value throws.
	        switch (value)
	        {
		        case SplineSerieGOST1139ISO14.Light:
			        return Resources.IDS_SplineJoint_MainParams_Straight_SeriesGost1139Iso14_Light;
		        case SplineSerieGOST1139ISO14.Medium:
			        return Resources.IDS_SplineJoint_MainParams_Straight_SeriesGost1139Iso14_Medium;
		        case SplineSerieGOST1139ISO14.Heavy:
			        return Resources.IDS_SplineJoint_MainParams_Straight_SeriesGost1139Iso14_Heavy;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this StrtSplineVersGOSTISO value)
        {
	        // Version numbers come back as fixed literals, not resources, so they read the same
	        // whatever texts the resources supply; Version2, for example, yields "2". The verbatim
	        // @ prefix changes nothing for these one-character strings.
	        switch (value)
	        {
		        case StrtSplineVersGOSTISO.Version1:
			        return @"1";
		        case StrtSplineVersGOSTISO.Version2:
			        return @"2";
		        case StrtSplineVersGOSTISO.Version3:
			        return @"3";
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this StraightSplineStandardDIN5464 value)
        {
	        // This separate enum needs its own overload even though its members and texts follow
	        // the version overload above position for position. The two switches are independent,
	        // so changing one leaves the other as it is.
	        switch (value)
	        {
		        case StraightSplineStandardDIN5464.Version1:
			        return @"1";
		        case StraightSplineStandardDIN5464.Version2:
			        return @"2";
		        case StraightSplineStandardDIN5464.Version3:
			        return @"3";
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this StrtSplineVersDIN5471_72 value)
        {
	        // Forms A, B and C each read a resource shared by both DIN standards in the resource
	        // names; an unlisted value throws.
	        switch (value)
	        {
		        case StrtSplineVersDIN5471_72.FormA:
			        return Resources.IDS_SplineJoint_MainParams_Straight_VersionDin5471Or72_FormA;
		        case StrtSplineVersDIN5471_72.FormB:
			        return Resources.IDS_SplineJoint_MainParams_Straight_VersionDin5471Or72_FormB;
		        case StrtSplineVersDIN5471_72.FormC:
			        return Resources.IDS_SplineJoint_MainParams_Straight_VersionDin5471Or72_FormC;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this InvoluteSplineStandard value)
        {
	        // Four involute standards, each mapped to one resource text.
	        switch (value)
	        {
		        case InvoluteSplineStandard.GOST6033:
			        return Resources.IDS_SplineJoint_MainParams_Involute_GOST6033;
		        case InvoluteSplineStandard.OST1_00086:
			        return Resources.IDS_SplineJoint_MainParams_Involute_OST1_00086;
		        case InvoluteSplineStandard.DIN5480:
			        return Resources.IDS_SplineJoint_MainParams_Involute_DIN5480;
		        case InvoluteSplineStandard.ISO4156:
			        return Resources.IDS_SplineJoint_MainParams_Involute_ISO4156;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this SerrSplineStandard value)
        {
	        // Only two serration standards are listed, so any other value, including an undefined
	        // integer cast, reaches the throwing default.
	        switch (value)
	        {
		        case SerrSplineStandard.OST100092:
			        return Resources.IDS_SplineJoint_MainParams_Serration_OST1_00092;
		        case SerrSplineStandard.DIN5481:
			        return Resources.IDS_SplineJoint_MainParams_Serration_DIN5481;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
		/// Gets the description.
		/// </summary>
		public static string GetDescription(this SerrationVersions value)
        {
	        // Three bottom shapes for serrations, each with its own resource text.
	        switch (value)
	        {
		        case SerrationVersions.DiameterBottom:
			        return Resources.IDS_SplineJoint_MainParams_Serration_DiameterBottom;
		        case SerrationVersions.RoundedBottom:
			        return Resources.IDS_SplineJoint_MainParams_Serration_RoundedBottom;
		        case SerrationVersions.HalfCircleBottom:
			        return Resources.IDS_SplineJoint_MainParams_Serration_HalfCircleBottom;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this ToolGeometry value)
	    {
		    // None has its own resource text, so the no-tool choice is displayed by name like the
		    // other three tool shapes rather than as a blank entry.
		    switch(value)
		    {
				case ToolGeometry.None:
					return Resources.IDS_SplineJoint_Tool_ToolGeometry_None;
				case ToolGeometry.WheelCutter:
					return Resources.IDS_SplineJoint_Tool_ToolGeometry_WheelCutter;
				case ToolGeometry.GearWheelCutterGroove:
					return Resources.IDS_SplineJoint_Tool_ToolGeometry_GearWheelCutterGroove;
				case ToolGeometry.Rack:
					return Resources.IDS_SplineJoint_Tool_ToolGeometry_Rack;
				default:
				    throw new ArgumentOutOfRangeException(nameof(value), value, null);
		    }
	    }

		/// <summary>
		/// Gets the description.
		/// </summary>
		public static string GetDescription(this InvoluteSplineBottom value)
        {
	        // Three involute bottom shapes, each returning a resource text; an unlisted value
	        // throws like everywhere else in this class.
	        switch (value)
	        {
		        case InvoluteSplineBottom.Flat:
			        return Resources.IDS_SplineJoint_MainParams_Involute_Bottom_Flat;
		        case InvoluteSplineBottom.Rounded:
			        return Resources.IDS_SplineJoint_MainParams_Involute_Bottom_Rounded;
		        case InvoluteSplineBottom.HalfCircle:
			        return Resources.IDS_SplineJoint_MainParams_Serration_HalfCircleBottom;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
		/// Gets the description.
		/// </summary>
		public static string GetDescription(this CenteringType value)
        {
	        // Each involute centering choice reads an involute resource. The cases are listed in a
	        // different order from the straight-spline centering switch above, which does not
	        // matter because each label is matched directly.
	        switch (value)
	        {
		        case CenteringType.OuterDiameter:
			        return Resources.IDS_SplineJoint_MainParams_Involute_CenteringType_OuterDiameter;
		        case CenteringType.ToothSides:
			        return Resources.IDS_SplineJoint_MainParams_Involute_CenteringType_ToothSides;
		        case CenteringType.InternalDiameter:
			        return Resources.IDS_SplineJoint_MainParams_Involute_CenteringType_InternalDiameter;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this RangeNumber value)
        {
	        // First and second range numbers, each with its own resource; any other value throws.
	        switch (value)
	        {
		        case RangeNumber.First:
			        return Resources.IDS_SplineJoint_MainParams_Involute_RangeNumber_First;
		        case RangeNumber.Second:
			        return Resources.IDS_SplineJoint_MainParams_Involute_RangeNumber_Second;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this ModuleGOST6033 value)
        {
	        // The local function captures value and returns each module member's size as a double,
	        // so the single return below can format every member the same way. For example, M125
	        // yields 1.25 here, and that number, not the member name, becomes the displayed text.
	        // An unlisted member throws from inside this function.
	        double GetValue()
	        {
		        switch (value)
		        {
			        case ModuleGOST6033.M050:
				        return 0.5;
			        case ModuleGOST6033.M060:
				        return 0.6;
			        case ModuleGOST6033.M080:
				        return 0.8;
			        case ModuleGOST6033.M100:
				        return 1.0;
			        case ModuleGOST6033.M125:
				        return 1.25;
			        case ModuleGOST6033.M150:
				        return 1.5;
			        case ModuleGOST6033.M200:
				        return 2;
			        case ModuleGOST6033.M250:
				        return 2.5;
			        case ModuleGOST6033.M300:
				        return 3;
			        case ModuleGOST6033.M350:
				        return 3.5;
			        case ModuleGOST6033.M400:
				        return 4;
			        case ModuleGOST6033.M500:
				        return 5;
			        case ModuleGOST6033.M600:
				        return 6;
			        case ModuleGOST6033.M800:
				        return 8;
			        case ModuleGOST6033.M1000:
				        return 10;
			        default:
				        throw new ArgumentOutOfRangeException(nameof(value), value, null);
		        }
	        }

	        // Formatting goes through the shared Utils.ToString, so the module text follows that
	        // helper's number format. The call is reached only when GetValue returned, which means
	        // the member was one of the fifteen listed.
	        return Utils.ToString(GetValue());
        }
        
        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this ModuleIso4156 value)
        {
	        // The ISO list holds 0.25, 0.75 and 1.75, which the GOST list above lacks, and it
	        // lacks 0.6, 0.8 and 3.5. Each module enum has its own table, so a size in one list
	        // says nothing about whether another standard offers it.
	        double GetValue()
	        {
		        switch (value)
		        {
			        case ModuleIso4156.M025:
				        return 0.25;
			        case ModuleIso4156.M050:
				        return 0.5;
			        case ModuleIso4156.M075:
				        return 0.75;
			        case ModuleIso4156.M100:
				        return 1.0;
			        case ModuleIso4156.M125:
				        return 1.25;
			        case ModuleIso4156.M150:
				        return 1.5;
			        case ModuleIso4156.M175:
				        return 1.75;
			        case ModuleIso4156.M200:
				        return 2;
			        case ModuleIso4156.M250:
				        return 2.5;
			        case ModuleIso4156.M300:
				        return 3;
			        case ModuleIso4156.M400:
				        return 4;
			        case ModuleIso4156.M500:
				        return 5;
			        case ModuleIso4156.M600:
				        return 6;
			        case ModuleIso4156.M800:
				        return 8;
			        case ModuleIso4156.M1000:
				        return 10;
			        default:
				        throw new ArgumentOutOfRangeException(nameof(value), value, null);
		        }
	        }

	        // Same formatting step as the GOST overload; for M175 the text is whatever
	        // Utils.ToString makes of 1.75.
	        return Utils.ToString(GetValue());
        }
 
        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this ModuleDIN5480 value)
        {
	        // Sixteen sizes from 0.5 to 10. The list includes both 0.75 and 0.8 but not 3.5, so it
	        // matches neither the GOST nor the ISO table exactly.
	        double GetValue()
	        {
		        switch (value)
		        {
			        case ModuleDIN5480.M050:
				        return 0.5;
			        case ModuleDIN5480.M060:
				        return 0.6;
			        case ModuleDIN5480.M075:
				        return 0.75;
			        case ModuleDIN5480.M080:
				        return 0.8;
			        case ModuleDIN5480.M100:
				        return 1.0;
			        case ModuleDIN5480.M125:
				        return 1.25;
			        case ModuleDIN5480.M150:
				        return 1.5;
			        case ModuleDIN5480.M175:
				        return 1.75;
			        case ModuleDIN5480.M200:
				        return 2;
			        case ModuleDIN5480.M250:
				        return 2.5;
			        case ModuleDIN5480.M300:
				        return 3;
			        case ModuleDIN5480.M400:
				        return 4;
			        case ModuleDIN5480.M500:
				        return 5;
			        case ModuleDIN5480.M600:
				        return 6;
			        case ModuleDIN5480.M800:
				        return 8;
			        case ModuleDIN5480.M1000:
				        return 10;
			        default:
				        throw new ArgumentOutOfRangeException(nameof(value), value, null);
		        }
	        }

	        // Formats the looked-up size through Utils.ToString, as in the other module overloads.
	        return Utils.ToString(GetValue());
        }
        
        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this ModuleOst086 value)
        {
	        // The shortest module table: eight sizes from 0.5 up to 3. Any larger or other value
	        // has no case and throws.
	        double GetValue()
	        {
		        switch (value)
		        {
			        case ModuleOst086.M050:
				        return 0.5;
			        case ModuleOst086.M080:
				        return 0.8;
			        case ModuleOst086.M100:
				        return 1.0;
			        case ModuleOst086.M125:
				        return 1.25;
			        case ModuleOst086.M150:
				        return 1.5;
			        case ModuleOst086.M200:
				        return 2;
			        case ModuleOst086.M250:
				        return 2.5;
			        case ModuleOst086.M300:
				        return 3;
			        default:
				        throw new ArgumentOutOfRangeException(nameof(value), value, null);
		        }
	        }

	        // Same formatting step; M300, for example, becomes the text for 3.
	        return Utils.ToString(GetValue());
        }

        /// <summary>
		/// Gets the description.
		/// </summary>
		public static string GetDescription(this SerratShaftSection value)
        {
	        // Two shaft section shapes for serrations, each with its own resource.
	        switch (value)
	        {
		        case SerratShaftSection.Serration:
			        return Resources.IDS_SplineJoint_MainParams_Serration_ShaftSection_Serration;
		        case SerratShaftSection.Involute:
			        return Resources.IDS_SplineJoint_MainParams_Serration_ShaftSection_Involute;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this DialogMode value)
        {
	        // Geometry and strength modes each return their own resource text; any other value
	        // throws.
	        switch (value)
	        {
		        case DialogMode.Geometry:
			        return Resources.IDS_SplineJoint_DialogMode_Geometry;
		        case DialogMode.Strength:
			        return Resources.IDS_SplineJoint_DialogMode_Strength;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this CalculationMode value)
        {
	        // Check, length calculation and diameter calculation, each with a resource text.
	        switch (value)
	        {
		        case CalculationMode.Check:
			        return Resources.IDS_SplineJoint_Strength_Main_CalculationArt_Check;
		        case CalculationMode.LengthCalc:
			        return Resources.IDS_SplineJoint_Strength_Main_CalculationArt_LengthCalc;
		        case CalculationMode.DiamCalc:
			        return Resources.IDS_SplineJoint_Strength_Main_CalculationArt_DiamCalc;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this CalculationStandards value)
        {
	        // Three strength calculation methods, each mapped to one resource.
	        switch (value)
	        {
		        case CalculationStandards.GOST21425:
			        return Resources.IDS_SplineJoint_Strength_Main_CalculationStandards_GOST21425;
		        case CalculationStandards.Anuriev:
			        return Resources.IDS_SplineJoint_Strength_Main_CalculationStandards_Anuriev;
		        case CalculationStandards.Niemann:
			        return Resources.IDS_SplineJoint_Strength_Main_CalculationStandards_Niemann;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this FactorCalculationCases value)
        {
	        // Three load cases, each with its own resource text.
	        switch (value)
	        {
		        case FactorCalculationCases.OnlyTorque:
			        return Resources.IDS_SplineJoint_Strength_Main_FactorCalculationCases_OnlyTorque;
		        case FactorCalculationCases.WithGear:
			        return Resources.IDS_SplineJoint_Strength_Main_FactorCalculationCases_WithGear;
		        case FactorCalculationCases.CommonLoad:
			        return Resources.IDS_SplineJoint_Strength_Main_FactorCalculationCases_CommonLoad;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }
        
        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this HeatTreatment value)
        {
	        // Four heat treatment states. The HeatTreat enum below is a separate type with its own
	        // overload and resources, so the two lists are kept apart.
	        switch (value)
	        {
		        case HeatTreatment.NoHeatTreat:
			        return Resources.IDS_SplineJoint_Strength_Material_HeatTreatment_NoHeatTreat;
		        case HeatTreatment.Quenched:
			        return Resources.IDS_SplineJoint_Strength_Material_HeatTreatment_Quenched;
		        case HeatTreatment.Tempered:
			        return Resources.IDS_SplineJoint_Strength_Material_HeatTreatment_Tempered;
		        case HeatTreatment.Cemented:
			        return Resources.IDS_SplineJoint_Strength_Material_HeatTreatment_Cemented;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }
        
        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this HeatTreat value)
        {
	        // Six hardness and treatment combinations. The member names carry the hardness
	        // figures, but the displayed text comes entirely from the resources, so renaming a
	        // member does not change what is shown.
	        switch (value)
	        {
		        case HeatTreat.HRC20HB218NoHeattreat:
			        return Resources.IDS_SplineJoint_Strength_Material_HeatTreat_HRC20HB218NoHeatTreat;
		        case HeatTreat.HRC28HB270Quenched:
			        return Resources.IDS_SplineJoint_Strength_Material_HeatTreat_HRC28HB270Quenched;
		        case HeatTreat.HRC40Tempered:
			        return Resources.IDS_SplineJoint_Strength_Material_HeatTreat_HRC40Tempered;
		        case HeatTreat.HRC45Tempered:
			        return Resources.IDS_SplineJoint_Strength_Material_HeatTreat_HRC45Tempered;
		        case HeatTreat.HRC52Tempered:
			        return Resources.IDS_SplineJoint_Strength_Material_HeatTreat_HRC52Tempered;
		        case HeatTreat.HRC60Tempered:
			        return Resources.IDS_SplineJoint_Strength_Material_HeatTreat_HRC60Tempered;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this ForcesDirection value)
        {
	        // Same or different force direction, each with its own resource text.
	        switch (value)
	        {
		        case ForcesDirection.SameDirec:
			        return Resources.IDS_SplineJoint_Strength_ToothGearOptions_ForcesDirection_Same;
		        case ForcesDirection.DiffDirec:
			        return Resources.IDS_SplineJoint_Strength_ToothGearOptions_ForcesDirection_Diff;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }
        
        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this LoadingSide value)
        {
	        // Two loading-side choices, each mapped to one resource; any other value throws.
	        switch (value)
	        {
				case LoadingSide.Pic2a:
					return Resources.IDS_SplineJoint_Strength_ToothGearOptions_LoadingSide_Pic2a;
				case LoadingSide.Pic2b:
					return Resources.IDS_SplineJoint_Strength_ToothGearOptions_LoadingSide_Pic2b;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this OilFaktor_Kc value)
        {
	        // Three lubrication conditions, each with its own resource text.
	        switch (value)
	        {
		        case OilFaktor_Kc.RichOilWithoutSlurry:
			        return Resources.IDS_SplineJoint_Strength_ToothGearOptions_OilFaktor_RichOilWithoutSlurry;
		        case OilFaktor_Kc.AverOil:
			        return Resources.IDS_SplineJoint_Strength_ToothGearOptions_OilFaktor_AverOil;
		        case OilFaktor_Kc.PoorOilWithSlurry:
			        return Resources.IDS_SplineJoint_Strength_ToothGearOptions_OilFaktor_PoorOilWithSlurry;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }
        
        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this JointType value)
        {
	        // Movable and fixed joints. ConnectionType below also has a Fixed member, but it reads
	        // a different resource, so the two enums display independently.
	        switch (value)
	        {
		        case JointType.Movable:
			        return Resources.IDS_SplineJoint_Strength_ToothGearOptions_JointType_Movable;
		        case JointType.Fixed:
			        return Resources.IDS_SplineJoint_Strength_ToothGearOptions_JointType_Fixed;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this LoadVariabilityFactor value)
        {
	        // Five load variability levels, each mapped to its own resource text.
	        switch (value)
	        {
		        case LoadVariabilityFactor.Constant:
			        return Resources.IDS_SplineJoint_Strength_WorkingCondition_LoadVariabilityFactor_Constant;
		        case LoadVariabilityFactor.Heavy:
			        return Resources.IDS_SplineJoint_Strength_WorkingCondition_LoadVariabilityFactor_Heavy;
		        case LoadVariabilityFactor.AverEqualProb:
			        return Resources.IDS_SplineJoint_Strength_WorkingCondition_LoadVariabilityFactor_AverEqualProb;
		        case LoadVariabilityFactor.AverNorm:
			        return Resources.IDS_SplineJoint_Strength_WorkingCondition_LoadVariabilityFactor_AverNorm;
		        case LoadVariabilityFactor.Light:
			        return Resources.IDS_SplineJoint_Strength_WorkingCondition_LoadVariabilityFactor_Light;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }
        
        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this Wearing_in value)
        {
	        // Before wear-in, and after wear-in under variable or constant conditions, each with a
	        // resource text.
	        switch (value)
	        {
		        case Wearing_in.BeforeWear_in:
			        return Resources.IDS_SplineJoint_Strength_WorkingCondition_Wearing_BeforeWear;
		        case Wearing_in.AfterWear_inVarCond:
			        return Resources.IDS_SplineJoint_Strength_WorkingCondition_Wearing_AfterWearVarCond;
		        case Wearing_in.AfterWear_inConstCond:
			        return Resources.IDS_SplineJoint_Strength_WorkingCondition_Wearing_AfterWearСonstCond;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this Reverse value)
        {
	        // Frequent reversal or none, each with its own resource text.
	        switch (value)
	        {
		        case Reverse.OftenReverses:
			        return Resources.IDS_SplineJoint_Strength_Stress_Reverse_OftenReverses;
		        case Reverse.NoReverses:
			        return Resources.IDS_SplineJoint_Strength_Stress_Reverse_NoReverses;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this RecalcBy value)
        {
	        // Five recalculation targets, each mapped to one resource; an unlisted value throws.
	        switch (value)
	        {
		        case RecalcBy.ForBearingStress:
			        return Resources.IDS_SplineJoint_Strength_RecalcBy_ForBearingStress;
		        case RecalcBy.ForWearStress:
			        return Resources.IDS_SplineJoint_Strength_RecalcBy_ForWearStress;
		        case RecalcBy.ForBearingTorque:
			        return Resources.IDS_SplineJoint_Strength_RecalcBy_ForBearingTorque;
		        case RecalcBy.ForWearTorque:
			        return Resources.IDS_SplineJoint_Strength_RecalcBy_ForWearTorque;
		        case RecalcBy.ForNoWearStress:
			        return Resources.IDS_SplineJoint_Strength_RecalcBy_ForNoWearStress;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this LoadCondition value)
        {
	        // Light, middle and heavy load conditions read resources grouped under Anuriev in
	        // their names.
	        switch (value)
	        {
		        case LoadCondition.Light:
			        return Resources.IDS_SplineJoint_Strength_Anuriev_LoadCondition_Light;
		        case LoadCondition.Middle:
			        return Resources.IDS_SplineJoint_Strength_Anuriev_LoadCondition_Middle;
		        case LoadCondition.Heavy:
			        return Resources.IDS_SplineJoint_Strength_Anuriev_LoadCondition_Heavy;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this ConnectionType value)
        {
	        // Fixed, and movable with or without load, each with its own resource text.
	        switch (value)
	        {
		        case ConnectionType.Fixed:
			        return Resources.IDS_SplineJoint_Strength_Anuriev_ConnectionType_Fixed;
		        case ConnectionType.MovableWithLoad:
			        return Resources.IDS_SplineJoint_Strength_Anuriev_ConnectionType_MovableWithLoad;
		        case ConnectionType.MovableWOutLoad:
			        return Resources.IDS_SplineJoint_Strength_Anuriev_ConnectionType_Movable_WithoutLoad;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }
        
        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this ToleranceOutput value)
        {
	        // Shows tolerances either as deviations or as limits; both texts come from the
	        // accuracy window resources.
	        switch (value)
	        {
		        case ToleranceOutput.AsDeviations:
			        return Resources.IDS_SplineJoint_AccuracyModalWindow_DisplayDeviations;
		        case ToleranceOutput.AsLimits:
			        return Resources.IDS_SplineJoint_AccuracyModalWindow_DisplayLimits;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this ToothThick value)
        {
	        // Actual or effective tooth thickness, each with one resource text.
	        switch (value)
	        {
		        case ToothThick.Actual:
			        return Resources.IDS_SplineJoint_AccuracyModalWindow_ActualToothThick;
		        case ToothThick.Effective:
			        return Resources.IDS_SplineJoint_AccuracyModalWindow_EffectiveToothThick;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this InvTolClassISO4156 value)
        {
	        // Tolerance classes 4 to 7 are returned as digit literals, so Four yields "4", with no
	        // resource lookup.
	        switch (value)
	        {
		        case InvTolClassISO4156.Four: return @"4";
		        case InvTolClassISO4156.Five: return @"5";
		        case InvTolClassISO4156.Six: return @"6";
		        case InvTolClassISO4156.Seven: return @"7";
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this ShaftToleranceISO4156 value)
        {
	        // Each literal equals the member name, so the text is fixed in code. Js is the only
	        // two-letter value. Shaft letters here are lowercase, while the hub overload below
	        // uses an uppercase letter.
	        switch (value)
	        {
		        case ShaftToleranceISO4156.f: return @"f";
		        case ShaftToleranceISO4156.e: return @"e";
		        case ShaftToleranceISO4156.d: return @"d";
		        case ShaftToleranceISO4156.js: return @"js";
		        case ShaftToleranceISO4156.k: return @"k";
		        case ShaftToleranceISO4156.h: return @"h";
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this HubToleranceISO4156 value)
        {
	        // Only H is listed, so every other value of this enum, defined or not, throws.
	        switch (value)
	        {
		        case HubToleranceISO4156.H: return @"H";
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this ToleranceRangeShaftDin5480 value)
        {
	        // Eighteen lowercase tolerance letters, each returned as a literal equal to its member
	        // name; for example, ToleranceRangeShaftDin5480.k yields "k".
	        switch (value)
	        {
		        case ToleranceRangeShaftDin5480.a: return @"a";
		        case ToleranceRangeShaftDin5480.b: return @"b";
		        case ToleranceRangeShaftDin5480.c: return @"c";
		        case ToleranceRangeShaftDin5480.d: return @"d";
		        case ToleranceRangeShaftDin5480.e: return @"e";
		        case ToleranceRangeShaftDin5480.f: return @"f";
		        case ToleranceRangeShaftDin5480.g: return @"g";
		        case ToleranceRangeShaftDin5480.h: return @"h";
		        case ToleranceRangeShaftDin5480.j: return @"j";
		        case ToleranceRangeShaftDin5480.k: return @"k";
		        case ToleranceRangeShaftDin5480.m: return @"m";
		        case ToleranceRangeShaftDin5480.n: return @"n";
		        case ToleranceRangeShaftDin5480.p: return @"p";
		        case ToleranceRangeShaftDin5480.r: return @"r";
		        case ToleranceRangeShaftDin5480.s: return @"s";
		        case ToleranceRangeShaftDin5480.t: return @"t";
		        case ToleranceRangeShaftDin5480.u: return @"u";
		        case ToleranceRangeShaftDin5480.v: return @"v";
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this ToleranceRangeHubDin5480 value)
        {
	        // Six uppercase hub letters, F to M, each returned as a literal equal to its member
	        // name.
	        switch (value)
	        {
		        case ToleranceRangeHubDin5480.F: return @"F";
		        case ToleranceRangeHubDin5480.G: return @"G";
		        case ToleranceRangeHubDin5480.H: return @"H";
		        case ToleranceRangeHubDin5480.J: return @"J";
		        case ToleranceRangeHubDin5480.K: return @"K";
		        case ToleranceRangeHubDin5480.M: return @"M";
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this ToleranceClassDin5480 value)
        {
	        // Classes 5 to 12 are returned as digit literals. From Ten upward the text has two
	        // characters, so Ten yields "10", not a single digit.
	        switch (value)
	        {
		        case ToleranceClassDin5480.Five: return @"5";
		        case ToleranceClassDin5480.Six: return @"6";
		        case ToleranceClassDin5480.Seven: return @"7";
		        case ToleranceClassDin5480.Eight: return @"8";
		        case ToleranceClassDin5480.Nine: return @"9";
		        case ToleranceClassDin5480.Ten: return @"10";
		        case ToleranceClassDin5480.Eleven: return @"11";
		        case ToleranceClassDin5480.Twelve: return @"12";
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this ToleranceShaftGost6033 value)
        {
	        // Thirteen shaft fits, each a letter followed by a grade. Each literal equals its
	        // member name, and h7 and h9 are separate members with separate texts.
	        switch (value)
	        {
		        case ToleranceShaftGost6033.r9:
			        return @"r9";
		        case ToleranceShaftGost6033.p8:
			        return @"p8";
		        case ToleranceShaftGost6033.n7:
			        return @"n7";
		        case ToleranceShaftGost6033.k8:
			        return @"k8";
		        case ToleranceShaftGost6033.h7:
			        return @"h7";
		        case ToleranceShaftGost6033.h9:
			        return @"h9";
		        case ToleranceShaftGost6033.g9:
			        return @"g9";
		        case ToleranceShaftGost6033.f7:
			        return @"f7";
		        case ToleranceShaftGost6033.f8:
			        return @"f8";
		        case ToleranceShaftGost6033.d9:
			        return @"d9";
		        case ToleranceShaftGost6033.d10:
			        return @"d10";
		        case ToleranceShaftGost6033.c11:
			        return @"c11";
		        case ToleranceShaftGost6033.a11:
			        return @"a11";
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this ToleranceHubGost6033 value)
        {
	        // Three hub fits, H7, H9 and H11, returned as literals equal to their member names.
	        switch (value)
	        {
		        case ToleranceHubGost6033.H7: return @"H7";
		        case ToleranceHubGost6033.H9: return @"H9";
		        case ToleranceHubGost6033.H11: return @"H11";
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this ShaftToleranceGradeDIN5481 value)
        {
	        // Fine and coarse grades each read a resource from the accuracy window set; any other
	        // value throws.
	        switch (value)
	        {
		        case ShaftToleranceGradeDIN5481.Fine:
			        return Resources.IDS_SplineJoint_AccuracyModalWindow_DIN5481_Fine;
		        case ShaftToleranceGradeDIN5481.Grob:
			        return Resources.IDS_SplineJoint_AccuracyModalWindow_DIN5481_Grob;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this GeometryBuild value)
        {
	        // Nominal, upper, lower and middle-of-tolerance build choices, each with one resource
	        // text.
	        switch (value)
	        {
		        case GeometryBuild.Nominal:
			        return Resources.IDS_SplineJoint_AccuracyModalWindow_GeometryBuild_Nominal;
		        case GeometryBuild.Upper:
			        return Resources.IDS_SplineJoint_AccuracyModalWindow_GeometryBuild_Upper;
		        case GeometryBuild.Lower:
			        return Resources.IDS_SplineJoint_AccuracyModalWindow_GeometryBuild_Lower;
		        case GeometryBuild.MiddleOfTollerance:
			        return Resources.IDS_SplineJoint_AccuracyModalWindow_GeometryBuild_Middle;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public static string GetDescription(this MaterialProp value)
        {
	        // Two material behaviours whose resource names carry Niemann; any other value throws.
	        switch (value)
	        {
		        // The brittle member (Sprode) reads its text from the resource of the same ending.
		        case MaterialProp.Sprode:
			        return Resources.IDS_SplineJoint_Strength_Niemann_Material_Sprode;
		        case MaterialProp.Ductile:
			        return Resources.IDS_SplineJoint_Strength_Niemann_Material_Ductile;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(value), value, null);
	        }
        }

        #region Перевод для SplineGeometryParameters

        /// <summary>
		/// Gets the description.
		/// </summary>
		public static string GetDescription(this SplineGeometryParameters value)
		{
			// Builds a label for a geometry parameter by joining resource texts with " -> ", from
			// the broader group to the parameter itself. Unlike every overload above, the default
			// branch returns a text instead of throwing. A member with no case therefore still
			// gets a string, and callers never see an exception from this method.
			switch (value)
			{
				case SplineGeometryParameters.MillingCutterDiameter:
					// Two segments: the tool title, then the tool diameter text. This gives, for
					// example, the tool title text followed by " -> " and the diameter text.
					return Resources.IDS_SplineJoint_Tool_Title + " -> " + Resources.IDS_SplineJoint_Tool_ToolDiameter;
				case SplineGeometryParameters.RotationAngle:
					return Resources.IDS_SplineJoint_FaceSelection_Angle;
				case SplineGeometryParameters.ShaftSplineLength:
					// Spline lengths return a single resource with no type prefix, because they do
					// not depend on the spline type.
					return Resources.IDS_SplineJoint_MainParams_ShaftSplineLength;
				case SplineGeometryParameters.HubSplineLength:
					return Resources.IDS_SplineJoint_MainParams_HubSplineLength;
				case SplineGeometryParameters.StraightShaftToothTipDiameter:
					// Straight-spline parameters start with the same straight type text that the
					// SplineType overload returns. StraightTeethNumber, for example, becomes that
					// type text, then " -> ", then the teeth number text.
					return Resources.IDS_SplineJoint_MainParams_SplineType_Straight
						+ " -> " + Resources.IDS_SplineJoint_GeomParams_Serration_ShaftTipDiameter;
				case SplineGeometryParameters.StraightShaftToothRootDiameter:
					return Resources.IDS_SplineJoint_MainParams_SplineType_Straight
						+ " -> " + Resources.IDS_SplineJoint_GeomParams_Involute_ShaftRootDiameter;
				case SplineGeometryParameters.StraightTeethNumber:
					return Resources.IDS_SplineJoint_MainParams_SplineType_Straight
						+ " -> " + Resources.IDS_SplineJoint_GeomParams_Straight_TeethNumber;
				case SplineGeometryParameters.StraightShaftTeethWidth:
					return Resources.IDS_SplineJoint_MainParams_SplineType_Straight
						+ " -> " + Resources.IDS_SplineJoint_GeomParams_Straight_ToothThicknessShaft;
				case SplineGeometryParameters.StraightRootDiameter:
					return Resources.IDS_SplineJoint_MainParams_SplineType_Straight
						+ " -> " + Resources.IDS_SplineJoint_GeomParams_Straight_GrooveBottomDiameter;
				case SplineGeometryParameters.StraightHubToothRootDiameter:
					return Resources.IDS_SplineJoint_MainParams_SplineType_Straight
						+ " -> " + Resources.IDS_SplineJoint_GeomParams_Involute_HubRootDiameter;
				case SplineGeometryParameters.StraightHubToothTipDiameter:
					return Resources.IDS_SplineJoint_MainParams_SplineType_Straight
						+ " -> " + Resources.IDS_SplineJoint_GeomParams_Serration_HubTipDiameter;
				case SplineGeometryParameters.StraightHubGrooveWidth:
					return Resources.IDS_SplineJoint_FaceSelection_Angle;
				case SplineGeometryParameters.StraightWidth:
					return Resources.IDS_SplineJoint_MainParams_SplineType_Straight
						+ " -> " + Resources.IDS_SplineJoint_GeomParams_Straight_GrooveWidth;
				case SplineGeometryParameters.InvolutePressureAngle:
					// Involute parameters use the involute type text as their first segment,
					// followed by the matching involute geometry resource.
					return Resources.IDS_SplineJoint_MainParams_SplineType_Involute
						+ " -> " + Resources.IDS_SplineJoint_GeomParams_Involute_PressureAngle;
				case SplineGeometryParameters.InvoluteTeethNumber:
					return Resources.IDS_SplineJoint_MainParams_SplineType_Involute
						+ " -> " + Resources.IDS_SplineJoint_GeomParams_Involute_TeethNumber;
				case SplineGeometryParameters.InvoluteModule:
					return Resources.IDS_SplineJoint_MainParams_SplineType_Involute
						+ " -> " + Resources.IDS_SplineJoint_GeomParams_Involute_InvoluteModule;
				case SplineGeometryParameters.InvoluteShaftTipDiameter:
					return Resources.IDS_SplineJoint_MainParams_SplineType_Involute
						+ " -> " + Resources.IDS_SplineJoint_GeomParams_Involute_ShaftTipDiameter;
				case SplineGeometryParameters.InvoluteShaftRootDiameter:
					return Resources.IDS_SplineJoint_MainParams_SplineType_Involute
						+ " -> " + Resources.IDS_SplineJoint_GeomParams_Involute_ShaftRootDiameter;
				case SplineGeometryParameters.InvoluteHubTipDiameter:
					return Resources.IDS_SplineJoint_MainParams_SplineType_Involute
						+ " -> " + Resources.IDS_SplineJoint_GeomParams_Involute_HubTipDiameter;
				case SplineGeometryParameters.InvoluteHubRootDiameter:
					return Resources.IDS_SplineJoint_MainParams_SplineType_Involute
						+ " -> " + Resources.IDS_SplineJoint_GeomParams_Involute_HubRootDiameter;
				case SplineGeometryParameters.InvoluteOffset:
					// The offset label takes its second segment from the accuracy window resources
					// rather than the geometry ones, under the involute type prefix.
					return Resources.IDS_SplineJoint_MainParams_SplineType_Involute
						+ " -> " + Resources.IDS_SplineJoint_AccuracyModalWindow_ProfilShift;
				case SplineGeometryParameters.SerrationModule:
					// Serration parameters start with the serration type text, followed by the
					// serration geometry resource.
					return Resources.IDS_SplineJoint_MainParams_SplineType_Serration
						+ " -> " + Resources.IDS_SplineJoint_GeomParams_Serration_Module;
				case SplineGeometryParameters.SerrationTeethNumber:
					return Resources.IDS_SplineJoint_MainParams_SplineType_Serration
						+ " -> " + Resources.IDS_SplineJoint_GeomParams_Serration_TeethNumber;
				case SplineGeometryParameters.SerrationToothToothThickness:
				case SplineGeometryParameters.SerrationToothGrooveWidth:
				case SplineGeometryParameters.SerrationTooth:
					return Resources.IDS_SplineJoint_FaceSelection_Angle;
				case SplineGeometryParameters.SerrationShaftToothAngle:
					return Resources.IDS_SplineJoint_MainParams_SplineType_Serration
						+ " -> " + Resources.IDS_SplineJoint_GeomParams_Serration_ShaftTeethAngle;
				case SplineGeometryParameters.SerrationShaftTipDiameter:
					return Resources.IDS_SplineJoint_MainParams_SplineType_Serration
						+ " -> " + Resources.IDS_SplineJoint_GeomParams_Serration_ShaftTipDiameter;
				case SplineGeometryParameters.SerrationHubTipDiameter:
					return Resources.IDS_SplineJoint_MainParams_SplineType_Serration
						+ " -> " + Resources.IDS_SplineJoint_GeomParams_Serration_HubTipDiameter;
				case SplineGeometryParameters.SerrationHubRootDiameterByRounding:
					return string.Empty;
				case SplineGeometryParameters.ShaftRootRounding:
					// The shaft root rounding sits under the chamfer group, like the hub and tip
					// roundings below.
					return Resources.IDS_ChamferGroupTitle + " -> " + Resources.IDS_SplineJoint_Chamfer_Shaft
						+ " -> " + Resources.IDS_SplineJoint_Chamfer_ToothRoot + " -> " + Resources.IDS_SplineJoint_Chamfer_Type_Rounding;
				case SplineGeometryParameters.ShaftRootChamferLength1:
					// Chamfer paths have four segments: chamfer group title, shaft, tooth root,
					// then the parameter. ShaftRootChamferLength1 therefore becomes title -> shaft
					// -> tooth root -> first offset, joined by three separators.
					return Resources.IDS_ChamferGroupTitle + " -> " + Resources.IDS_SplineJoint_Chamfer_Shaft
						+ " -> " + Resources.IDS_SplineJoint_Chamfer_ToothRoot + " -> " + Resources.IDS_SplineJoint_Chamfer_FirstOffset;
				case SplineGeometryParameters.ShaftRootChamferLength2:
					return Resources.IDS_ChamferGroupTitle + " -> " + Resources.IDS_SplineJoint_Chamfer_Shaft
						+ " -> " + Resources.IDS_SplineJoint_Chamfer_ToothRoot + " -> " + Resources.IDS_SplineJoint_Chamfer_SecondOffset;
				case SplineGeometryParameters.ShaftRootChamferLength:
					return Resources.IDS_ChamferGroupTitle + " -> " + Resources.IDS_SplineJoint_Chamfer_Shaft
						+ " -> " + Resources.IDS_SplineJoint_Chamfer_ToothRoot + " -> " + Resources.IDS_SplineJoint_Chamfer_Length;
				case SplineGeometryParameters.ShaftRootChamferAngle:
					return Resources.IDS_ChamferGroupTitle + " -> " + Resources.IDS_SplineJoint_Chamfer_Shaft
						+ " -> " + Resources.IDS_SplineJoint_Chamfer_ToothRoot + " -> " + Resources.IDS_SplineJoint_Chamfer_Angle;
				case SplineGeometryParameters.ShaftTipRounding:
					// The shaft tip cases repeat the root pattern and change only the third
					// segment from tooth root to tooth tip.
					return Resources.IDS_ChamferGroupTitle + " -> " + Resources.IDS_SplineJoint_Chamfer_Shaft
						+ " -> " + Resources.IDS_SplineJoint_Chamfer_ToothTip + " -> " + Resources.IDS_SplineJoint_Chamfer_Type_Rounding;
				case SplineGeometryParameters.ShaftTipChamferLength1:
					return Resources.IDS_ChamferGroupTitle + " -> " + Resources.IDS_SplineJoint_Chamfer_Shaft
						+ " -> " + Resources.IDS_SplineJoint_Chamfer_ToothTip + " -> " + Resources.IDS_SplineJoint_Chamfer_FirstOffset;
				case SplineGeometryParameters.ShaftTipChamferLength2:
					return Resources.IDS_ChamferGroupTitle + " -> " + Resources.IDS_SplineJoint_Chamfer_Shaft
						+ " -> " + Resources.IDS_SplineJoint_Chamfer_ToothTip + " -> " + Resources.IDS_SplineJoint_Chamfer_SecondOffset;
				case SplineGeometryParameters.ShaftTipChamferLength:
					return Resources.IDS_ChamferGroupTitle + " -> " + Resources.IDS_SplineJoint_Chamfer_Shaft
						+ " -> " + Resources.IDS_SplineJoint_Chamfer_ToothTip + " -> " + Resources.IDS_SplineJoint_Chamfer_Length;
				case SplineGeometryParameters.ShaftTipChamferAngle:
					return Resources.IDS_ChamferGroupTitle + " -> " + Resources.IDS_SplineJoint_Chamfer_Shaft
						+ " -> " + Resources.IDS_SplineJoint_Chamfer_ToothTip + " -> " + Resources.IDS_SplineJoint_Chamfer_Angle;
				case SplineGeometryParameters.HubRootRounding:
					// The hub cases mirror the shaft ones with Chamfer_Hub as the second segment,
					// keeping the same root and tip order and the same last segments.
					return Resources.IDS_ChamferGroupTitle + " -> " + Resources.IDS_SplineJoint_Chamfer_Hub
						+ " -> " + Resources.IDS_SplineJoint_Chamfer_ToothRoot + " -> " + Resources.IDS_SplineJoint_Chamfer_Type_Rounding;
				case SplineGeometryParameters.HubRootChamferLength1:
					return Resources.IDS_ChamferGroupTitle + " -> " + Resources.IDS_SplineJoint_Chamfer_Hub
						+ " -> " + Resources.IDS_SplineJoint_Chamfer_ToothRoot + " -> " + Resources.IDS_SplineJoint_Chamfer_FirstOffset;
				case SplineGeometryParameters.HubRootChamferLength2:
					return Resources.IDS_ChamferGroupTitle + " -> " + Resources.IDS_SplineJoint_Chamfer_Hub
						+ " -> " + Resources.IDS_SplineJoint_Chamfer_ToothRoot + " -> " + Resources.IDS_SplineJoint_Chamfer_SecondOffset;
				case SplineGeometryParameters.HubRootChamferLength:
					return Resources.IDS_ChamferGroupTitle + " -> " + Resources.IDS_SplineJoint_Chamfer_Hub
						+ " -> " + Resources.IDS_SplineJoint_Chamfer_ToothRoot + " -> " + Resources.IDS_SplineJoint_Chamfer_Length;
				case SplineGeometryParameters.HubRootChamferAngle:
					return Resources.IDS_ChamferGroupTitle + " -> " + Resources.IDS_SplineJoint_Chamfer_Hub
						+ " -> " + Resources.IDS_SplineJoint_Chamfer_ToothRoot + " -> " + Resources.IDS_SplineJoint_Chamfer_Angle;
				case SplineGeometryParameters.HubTipRounding:
					return Resources.IDS_ChamferGroupTitle + " -> " + Resources.IDS_SplineJoint_Chamfer_Hub
						+ " -> " + Resources.IDS_SplineJoint_Chamfer_ToothTip + " -> " + Resources.IDS_SplineJoint_Chamfer_Type_Rounding;
				case SplineGeometryParameters.HubTipChamferLength1:
					return Resources.IDS_ChamferGroupTitle + " -> " + Resources.IDS_SplineJoint_Chamfer_Hub
						+ " -> " + Resources.IDS_SplineJoint_Chamfer_ToothTip + " -> " + Resources.IDS_SplineJoint_Chamfer_FirstOffset;
				case SplineGeometryParameters.HubTipChamferLength2:
					return Resources.IDS_ChamferGroupTitle + " -> " + Resources.IDS_SplineJoint_Chamfer_Hub
						+ " -> " + Resources.IDS_SplineJoint_Chamfer_ToothTip + " -> " + Resources.IDS_SplineJoint_Chamfer_SecondOffset;
				case SplineGeometryParameters.HubTipChamferLength:
					return Resources.IDS_ChamferGroupTitle + " -> " + Resources.IDS_SplineJoint_Chamfer_Hub
						+ " -> " + Resources.IDS_SplineJoint_Chamfer_ToothTip + " -> " + Resources.IDS_SplineJoint_Chamfer_Length;
				case SplineGeometryParameters.HubTipChamferAngle:
					return Resources.IDS_ChamferGroupTitle + " -> " + Resources.IDS_SplineJoint_Chamfer_Hub
						+ " -> " + Resources.IDS_SplineJoint_Chamfer_ToothTip + " -> " + Resources.IDS_SplineJoint_Chamfer_Angle;
				// Reached for any member without its own case, including undefined integer casts.
				// It returns a resource text, so a missing case shows up as a wrong label, not as
				// an exception.
				default:
					return Resources.IDS_SplineJoint_FaceSelection_Angle;
			}
		}

		#endregion
	}
}
