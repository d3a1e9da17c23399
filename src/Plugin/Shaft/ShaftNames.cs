/*
 * Turns enum values from the shaft design model into display strings for the user interface. Most
 * strings come from the localized Resources class, a few are literals. Every overload is a
 * stateless switch, so calls can happen in any order. Most overloads throw
 * ArgumentOutOfRangeException for a value they do not list. The LoadDirectionType overload falls
 * back to the enum's own name, and the ShaftGeometryParameters and int overloads fall back to the
 * cylinder-length label. Several distinct enum values share one label, so the returned text cannot
 * always be mapped back to a single value.
 */
using System;

namespace TFlex.Gears.Plugin.Shaft
{
	using Machinery;
	using Properties;

	/// <summary>
	/// Static so that its methods can act as extension methods, called as value.GetDescription();
	/// the int overload is not an extension and must be called as ShaftNames.GetDescription(n).
	/// </summary>
	static class ShaftNames
	{
		/// <summary>
		/// Maps the twelve listed center-hole forms to their labels: eight GOST 14034 forms and
		/// four DIN 322-1 forms. Any other value, such as an integer cast to the enum that matches
		/// no listed member, reaches the default branch and throws.
		/// </summary>
		public static string GetDescription(this CenterHoleStandardTypes value)
		{
			switch (value)
			{
				case CenterHoleStandardTypes.GOST14034FormA:
					return Resources.IDS_Shaft_Geometry_CenterHole_GOST14034FormA;

				case CenterHoleStandardTypes.GOST14034FormB:
					return Resources.IDS_Shaft_Geometry_CenterHole_GOST14034FormB;

				case CenterHoleStandardTypes.GOST14034FormT:
					return Resources.IDS_Shaft_Geometry_CenterHole_GOST14034FormT;

				case CenterHoleStandardTypes.GOST14034FormC:
					return Resources.IDS_Shaft_Geometry_CenterHole_GOST14034FormC;

				case CenterHoleStandardTypes.GOST14034FormE:
					return Resources.IDS_Shaft_Geometry_CenterHole_GOST14034FormE;

				case CenterHoleStandardTypes.GOST14034FormF:
					return Resources.IDS_Shaft_Geometry_CenterHole_GOST14034FormF;

				case CenterHoleStandardTypes.GOST14034FormH:
					return Resources.IDS_Shaft_Geometry_CenterHole_GOST14034FormH;

				case CenterHoleStandardTypes.GOST14034FormR:
					return Resources.IDS_Shaft_Geometry_CenterHole_GOST14034FormR;

				case CenterHoleStandardTypes.Din322_1FormA:
					return Resources.IDS_Shaft_Geometry_CenterHole_Din322_1FormA;

				case CenterHoleStandardTypes.Din322_1FormB:
					return Resources.IDS_Shaft_Geometry_CenterHole_Din322_1FormB;

				case CenterHoleStandardTypes.Din322_1FormC:
					return Resources.IDS_Shaft_Geometry_CenterHole_Din322_1FormC;

				case CenterHoleStandardTypes.Din322_1FormR:
					return Resources.IDS_Shaft_Geometry_CenterHole_Din322_1FormR;

				default:
					// The exception carries both the parameter name and the offending value as
					// ActualValue, so the log shows which number reached this switch.
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Seven step kinds are listed here; if the enum gains a member without a matching case
		/// here, describing it throws instead of returning text.
		/// </summary>
		public static string GetDescription( this ShaftStepTypes value )
		{
			switch ( value )
			{
				case ShaftStepTypes.Cylinder:
					return Resources.IDS_ShaftGeometry_CylinderStep;

				case ShaftStepTypes.Cone:
					return Resources.IDS_ShaftGeometry_ConeStep;

				case ShaftStepTypes.Mult:
					return Resources.IDS_ShaftGeometry_MultStep;

				case ShaftStepTypes.BevelWorpieceStepInput:
					return Resources.IDS_ShaftGeometry_BevelWorkpiece;

				case ShaftStepTypes.DiskStepInput:
					return Resources.IDS_ShaftGeometry_DiskStep;

				case ShaftStepTypes.BlindHole:
					return Resources.IDS_ShaftGeometry_BlindHole;

				case ShaftStepTypes.CenterHoleStepInput:
					return Resources.IDS_ShaftGeometry_CenterHole;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		/// <summary>
		/// The three disk-step variants reuse the labels of their general counterparts:
		/// DiskStepChamfer gets the chamfer label, DiskStepNoEdge the none label, and
		/// DiskStepRounding the same radius label as Rounding. A list built from these strings can
		/// therefore show duplicate entries.
		/// </summary>
		public static string GetDescription( this EdgeElements value )
		{
			switch ( value )
			{
				case EdgeElements.None:
					return Resources.IDS_Shaft_Geometry_EdgeModNone;

				case EdgeElements.Rounding:
					// Rounding borrows the radius label from the spline-joint resources rather
					// than a shaft-specific one.
					return Resources.IDS_SplineJoint_Chamfer_Radius;

				case EdgeElements.Chamfer:
					return Resources.IDS_Shaft_Geometry_Chamfer;

				case EdgeElements.ToolOut:
					return Resources.IDS_Shaft_Geometry_ToolOut;

				case EdgeElements.DiskStepChamfer:
					return Resources.IDS_Shaft_Geometry_Chamfer;

				case EdgeElements.DiskStepNoEdge:
					return Resources.IDS_Shaft_Geometry_EdgeModNone;

				case EdgeElements.DiskStepRounding:
					return Resources.IDS_SplineJoint_Chamfer_Radius;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		/// <summary>
		/// Unlike the other overloads this one never throws and is not localized: ToString returns
		/// the member name, or, for a value with no named member, its number as text.
		/// </summary>
		public static string GetDescription( this LoadDirectionType value )
		{
			return value.ToString();                   
		}

		/// <summary>
		/// Four ways of specifying a cone, each pairing diameters with height, with angle, or with
		/// both.
		/// </summary>
		public static string GetDescription( this ConeEnter value )
		{
			switch ( value )
			{
				case ConeEnter.DiamtersAndHeight:
					return Resources.IDS_Shaft_Geometry_ConeDiametersAndHeight;

				case ConeEnter.Diamter1HeightAngle:
					return Resources.IDS_Shaft_Geometry_ConeDiameter1HeightAngle;

				case ConeEnter.Diamter2HeightAngle:
					return Resources.IDS_Shaft_Geometry_ConeDiameter2HeightAngle;

				case ConeEnter.DiamtersAndAngle:
					return Resources.IDS_Shaft_Geometry_ConeDiametersAndAngle;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		/// <summary>
		/// Only two choices exist here: the inner or the outer diameter.
		/// </summary>
		public static string GetDescription( this MultAngle value )
		{
			switch ( value )
			{
				case MultAngle.InnerDiameter:
					return Resources.IDS_Shaft_Geometry_MultInnerDiam;

				case MultAngle.OuterDiameter:
					return Resources.IDS_Shaft_Geometry_MultOuterDiam;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		/// <summary>
		/// Only Left and Right are listed; any other value throws.
		/// </summary>
		public static string GetDescription( this ConeSide value )
		{
			switch ( value )
			{
				case ConeSide.Left:
					return Resources.IDS_ShaftGeometry_ConeLLeftSlope;

				case ConeSide.Right:
					return Resources.IDS_ShaftGeometry_ConeLRightSlope;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		/// <summary>
		/// Both chamfer input modes use labels from the spline-joint resources, so renaming them
		/// there also changes the text shown for shafts.
		/// </summary>
		public static string GetDescription( this ChamferOptions value )
		{
			switch ( value )
			{
				case ChamferOptions.ByLenghtAndAngle:
					return Resources.IDS_SplineJoint_Chamfer_Type_LengthAngle;

				case ChamferOptions.ByOffsets:
					return Resources.IDS_SplineJoint_Chamfer_Type_Offsets;

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// Spline and Key reuse the command-name resources, so their text follows the command
		/// titles. None maps to the no-connection label.
		/// </summary>
		public static string GetDescription( this ShaftModification value )
		{
			switch ( value )
			{
				case ShaftModification.Spline:
					return Resources.IDS_Commands_SplineJoint;

				case ShaftModification.Key:
					return Resources.IDS_Commands_KeyJoint;

				case ShaftModification.Gear:
					return Resources.IDS_Shaft_Geometry_Gear;

				case ShaftModification.Flat:
					return Resources.IDS_Shaft_Geometry_Flat;

				case ShaftModification.Thread:
					return Resources.IDS_Shaft_Geometry_Thread;

				case ShaftModification.None:
					return Resources.IDS_Shaft_Geometry_NoConnection;

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// Distinguishes outer steps from inner steps; only these two values are accepted.
		/// </summary>
		public static string GetDescription( this StepLocation value )
		{
			switch ( value )
			{
				case StepLocation.External:
					return Resources.IDS_Shaft_Geometry_OuterSteps;

				case StepLocation.Internal:
					return Resources.IDS_Shaft_Geometry_InnerSteps;

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// Chooses which strength-input page is described: supports or loads.
		/// </summary>
		public static string GetDescription( this StrengthInputType value )
		{
			switch ( value )
			{
				case StrengthInputType.Supports:
					return Resources.IDS_Shaft_Strength_SupportSelect;

				case StrengthInputType.Loads:
					return Resources.IDS_Shaft_Strength_LoadsSelect;

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// The Movable case uses the resource named for a moved support; the two accepted values
		/// are Fixed and Movable.
		/// </summary>
		public static string GetDescription( this SupportType value )
		{
			switch ( value )
			{
				case SupportType.Fixed:
					return Resources.IDS_Shaft_Strength_SupportTypeSelectFixed;

				case SupportType.Movable:
					return Resources.IDS_Shaft_Strength_SupportTypeSelectMoved;

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// Five load kinds; Moment maps to the bending-moment label, which the EpureTypeResult
		/// overload also uses.
		/// </summary>
		public static string GetDescription( this LoadTypes value )
		{
			switch ( value )
			{
				case LoadTypes.RadialForce:
					return Resources.IDS_Shaft_Strength_RadialForce;

				case LoadTypes.AxialForce:
					return Resources.IDS_Shaft_Strength_AxialForce;

				case LoadTypes.Moment:
					return Resources.IDS_Shaft_Strength_BendingMoment;

				case LoadTypes.Torque:
					return Resources.IDS_Shaft_Strength_Torque;

				case LoadTypes.Rotation:
					return Resources.IDS_Shaft_RotationLoad;

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// XY and XZ share labels with StrengthResultPlane, while Angle maps to the generic
		/// user-input label rather than a plane name.
		/// </summary>
		public static string GetDescription( this LoadPlane value )
		{
			switch ( value )
			{
				case LoadPlane.XY:
					return Resources.IDS_Shaft_Strength_PlaneXY;

				case LoadPlane.XZ:
					return Resources.IDS_Shaft_Strength_PlaneXZ;

				case LoadPlane.Angle:
					return Resources.IDS_Shaft_Strength_UserInput;

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// Either the full load or a specific load value; nothing else is accepted.
		/// </summary>
		public static string GetDescription( this ContiniousLoadType value )
		{
			switch ( value )
			{
				case ContiniousLoadType.FullLoad:
					return Resources.IDS_Shaft_Strength_FullLoad;

				case ContiniousLoadType.SpecificLoad:
					return Resources.IDS_Shaft_Strength_SpecificLoadValue;

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// Point versus continuous load entry.
		/// </summary>
		public static string GetDescription( this LoadInputType value )
		{
			switch ( value )
			{
				case LoadInputType.Pointed:
					return Resources.IDS_Shaft_Strength_Pointed;

				case LoadInputType.Continious:
					return Resources.IDS_Shaft_Strength_Continious;

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// Eleven result diagram kinds. The Torque result takes the torsional-shear resource, not
		/// the torque label used by the LoadTypes overload.
		/// </summary>
		public static string GetDescription( this EpureTypeResult value )
		{
			switch ( value )
			{
				case EpureTypeResult.ShearForce:
					return Resources.IDS_Shaft_Strength_ShearForse;

				case EpureTypeResult.BendingMoment:
					return Resources.IDS_Shaft_Strength_BendingMoment;

				case EpureTypeResult.DeflectionAngle:
					return Resources.IDS_Shaft_Strength_DeflectionAngle;

				case EpureTypeResult.Deflection:
					return Resources.IDS_Shaft_Strength_Deflection;

				case EpureTypeResult.TwistAngle:
					return Resources.IDS_Shaft_Strength_TwistAngle;

				case EpureTypeResult.BendingStress:
					return Resources.IDS_Shaft_Strength_BendingStress;

				case EpureTypeResult.ShearStress:
					return Resources.IDS_Shaft_Strength_ShearStress;

				case EpureTypeResult.TorsionalStress:
					return Resources.IDS_Shaft_Strength_TorsionalStress;

				case EpureTypeResult.Torque:
					return Resources.IDS_Shaft_Strength_TorsionalShear;

				case EpureTypeResult.TensionStress:
					return Resources.IDS_Shaft_Strength_TensionStress;

				case EpureTypeResult.TensionForce:
					return Resources.IDS_Shaft_Strength_TensionForce;

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// Shares the XY and XZ labels with LoadPlane; Summed adds the summed-diagram label.
		/// </summary>
		public static string GetDescription( this StrengthResultPlane value )
		{
			switch ( value )
			{
				case StrengthResultPlane.XY:
					return Resources.IDS_Shaft_Strength_PlaneXY;

				case StrengthResultPlane.XZ:
					return Resources.IDS_Shaft_Strength_PlaneXZ;

				case StrengthResultPlane.Summed:
					return Resources.IDS_Shaft_Strength_SummedEpure;

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// Seven kinds of feature placed on a step. The three gear kinds, cylinder, bevel and worm,
		/// each have a separate label.
		/// </summary>
		public static string GetDescription( this ShaftStepModification value )
		{
			switch ( value )
			{
				case ShaftStepModification.None:
					return Resources.IDS_Shaft_Geometry_NoneOnShaftStep;

				case ShaftStepModification.CylinderGear:
					return Resources.IDS_Shaft_Geometry_GearOnShaftStep;

				case ShaftStepModification.BevelGear:
					return Resources.IDS_Shaft_Geometry_BevelOnShaftStep;

				case ShaftStepModification.WormGear:
					return Resources.IDS_Shaft_Geometry_WormOnShaftStep;

				case ShaftStepModification.Spline:
					return Resources.IDS_Shaft_Geometry_SplineOnShaftStep;

				case ShaftStepModification.Key:
					return Resources.IDS_Shaft_Geometry_KeyOnShaftStep;

				case ShaftStepModification.Fit:
					return Resources.IDS_Shaft_Geometry_FitOnShaftStep;

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// Three anchor points for binding a feature to a step: left edge, center, right edge.
		/// </summary>
		public static string GetDescription( this BindingOptions value )
		{
			switch ( value )
			{
				case BindingOptions.ToLeftEdge:
					return Resources.IDS_Shaft_Geometry_LeftEdgeBinding;

				case BindingOptions.ToCenter:
					return Resources.IDS_Shaft_Geometry_StepCenterBinding;

				case BindingOptions.ToRightEdge:
					return Resources.IDS_Shaft_Geometry_RigthEdgeBinding;

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// Picks the direction of the dependency between shaft and modification, each direction
		/// with its own label.
		/// </summary>
		public static string GetDescription( this ShaftGearRelations value )
		{
			switch ( value )
			{
				case ShaftGearRelations.BindShaftToGear:
					return Resources.IDS_Shaft_Geometry_BindShaftToModification;

				case ShaftGearRelations.BindGearToShaft:
					return Resources.IDS_Shaft_Geometry_BindModificationToShaft;

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// Tool-out placement on the cylinder, on the face end, or on both.
		/// </summary>
		public static string GetDescription( this StepToolOutLocation value )
		{
			switch ( value )
			{
				case StepToolOutLocation.Cylinder:
					return Resources.IDS_Shaft_Geometry_StepToolOutLocationCylinder;

				case StepToolOutLocation.FaceEnd:
					return Resources.IDS_Shaft_Geometry_StepToolOutLocationFaceEnd;

				case StepToolOutLocation.CylinderAndFaceEnd:
					return Resources.IDS_Shaft_Geometry_StepToolOutLocationCylinderAndFaceEnd;

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// Returns bare literal letters, the same in every UI language; no resource lookup happens.
		/// </summary>
		public static string GetDescription( this DINConstructionType value )
		{
			switch ( value )
			{
				case DINConstructionType.TypeE:
					return "E";

				case DINConstructionType.TypeF:
					return "F";

				case DINConstructionType.TypeG:
					return "G";

				case DINConstructionType.TypeH:
					return "H";

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// Tells which side of a joint is meant, shaft or hub.
		/// </summary>
		public static string GetDescription( this JointPart value )
		{
			switch ( value )
			{
				case JointPart.Shaft:
					return Resources.IDS_Shaft_Geometry_ModificationJointShaft;

				case JointPart.Hub:
					return Resources.IDS_Shaft_Geometry_ModificationJointHub;

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// Five tool-out standards, each with its own resource label.
		/// </summary>
		public static string GetDescription( this EdgeToolOutStandard value )
		{
			switch ( value )
			{
				case EdgeToolOutStandard.GOST14775:
					return Resources.IDS_Shaft_Geometry_ToolOutStandardGOST14775;

				case EdgeToolOutStandard.GOST8820:
					return Resources.IDS_Shaft_Geometry_ToolOutStandardGOST8820;

				case EdgeToolOutStandard.DIN509:
					return Resources.IDS_Shaft_Geometry_ToolOutStandardDIN509;

				case EdgeToolOutStandard.OST1_11144:
					return Resources.IDS_Shaft_Geometry_ToolOutStandardOST1_11144;

				case EdgeToolOutStandard.GOST10549:
					return Resources.IDS_Shaft_Geometry_ToolOutStandardGOST10549;

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// Returns fixed two-decimal literals that do not depend on the current culture, so the
		/// decimal separator is always a point. The digits after M read as hundredths, for example
		/// M125 gives "1.25" and M1000 gives "10.00". A caller that parses these strings must use
		/// an invariant culture.
		/// </summary>
		public static string GetDescription( this ModuleOST111144 value )
		{
			switch ( value )
			{
				case ModuleOST111144.M030:
					return "0.30";

				case ModuleOST111144.M040:
					return "0.40";

				case ModuleOST111144.M050:
					return "0.50";

				case ModuleOST111144.M060:
					return "0.60";

				case ModuleOST111144.M070:
					return "0.70";

				case ModuleOST111144.M080:
					return "0.80";

				case ModuleOST111144.M090:
					return "0.90";

				case ModuleOST111144.M100:
					return "1.00";

				case ModuleOST111144.M125:
					return "1.25";

				case ModuleOST111144.M150:
					return "1.50";

				case ModuleOST111144.M175:
					return "1.75";

				case ModuleOST111144.M200:
					return "2.00";

				case ModuleOST111144.M225:
					return "2.25";

				case ModuleOST111144.M250:
					return "2.50";

				case ModuleOST111144.M275:
					return "2.75";

				case ModuleOST111144.M300:
					return "3.00";

				case ModuleOST111144.M325:
					return "3.25";

				case ModuleOST111144.M350:
					return "3.50";

				case ModuleOST111144.M375:
					return "3.75";

				case ModuleOST111144.M400:
					return "4.00";

				case ModuleOST111144.M425:
					return "4.25";

				case ModuleOST111144.M450:
					return "4.50";

				case ModuleOST111144.M500:
					return "5.00";

				case ModuleOST111144.M550:
					return "5.50";

				case ModuleOST111144.M600:
					return "6.00";

				case ModuleOST111144.M650:
					return "6.50";

				case ModuleOST111144.M700:
					return "7.00";

				case ModuleOST111144.M800:
					return "8.00";

				case ModuleOST111144.M900:
					return "9.00";

				case ModuleOST111144.M1000:
					return "10.00";

				case ModuleOST111144.M1100:
					return "11.00";

				case ModuleOST111144.M1200:
					return "12.00";

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// First or second radius series; any other value throws.
		/// </summary>
		public static string GetDescription( this RadiiSerie value )
		{
			switch ( value )
			{
				case RadiiSerie.First:
					return Resources.IDS_Shaft_Geometry_FirstSerieRadius;

				case RadiiSerie.Second:
					return Resources.IDS_Shaft_Geometry_SecondSerieRadius;

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// GOST 10549 tool-out form: Normal or Tight. Normal shares its resource with
		/// StressOptionDIN509.Normal.
		/// </summary>
		public static string GetDescription( this GOST10549ToolOutType value )
		{
			switch ( value )
			{
				case GOST10549ToolOutType.Normal:
					return Resources.IDS_Shaft_Geometry_NormalEdgeTooloutForm;

				case GOST10549ToolOutType.Tight:
					return Resources.IDS_Shaft_Geometry_TightEdgeTooloutForm;

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// Same literal pattern as the module overload: the digits after P are hundredths, so P075
		/// gives "0.75" and P600 gives "6.00". The text is not localized and always uses a point as
		/// the separator.
		/// </summary>
		public static string GetDescription( this ThreadPitch value )
		{
			switch ( value )
			{
				case ThreadPitch.P040:
					return "0.40";

				case ThreadPitch.P045:
					return "0.45";

				case ThreadPitch.P050:
					return "0.50";

				case ThreadPitch.P060:
					return "0.60";

				case ThreadPitch.P070:
					return "0.70";

				case ThreadPitch.P075:
					return "0.75";

				case ThreadPitch.P080:
					return "0.80";

				case ThreadPitch.P100:
					return "1.00";

				case ThreadPitch.P125:
					return "1.25";

				case ThreadPitch.P150:
					return "1.50";

				case ThreadPitch.P175:
					return "1.75";

				case ThreadPitch.P200:
					return "2.00";

				case ThreadPitch.P250:
					return "2.50";

				case ThreadPitch.P300:
					return "3.00";

				case ThreadPitch.P350:
					return "3.50";

				case ThreadPitch.P400:
					return "4.00";

				case ThreadPitch.P450:
					return "4.50";

				case ThreadPitch.P500:
					return "5.00";

				case ThreadPitch.P550:
					return "5.50";

				case ThreadPitch.P600:
					return "6.00";

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// HighLoad has its own label, while Normal reuses the normal tool-out form label from the
		/// GOST 10549 overload.
		/// </summary>
		public static string GetDescription( this StressOptionDIN509 value )
		{
			switch ( value )
			{
				case StressOptionDIN509.Normal:
					return Resources.IDS_Shaft_Geometry_NormalEdgeTooloutForm;

				case StressOptionDIN509.HighLoad:
					return Resources.IDS_Shaft_Geometry_HighLoadStress;

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// Straight or helical teeth.
		/// </summary>
		public static string GetDescription( this ToothAngleType value )
		{
			switch ( value )
			{
				case ToothAngleType.Straight:
					return Resources.IDS_Shaft_Geometry_StraightToothType;

				case ToothAngleType.Helix:
					return Resources.IDS_Shaft_Geometry_HelixToothType;

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// Whether the teeth serve for gearing or for a spline connection.
		/// </summary>
		public static string GetDescription( this ToothUseType value )
		{
			switch ( value )
			{
				case ToothUseType.Gearing:
					return Resources.IDS_Shaft_Geometry_ToothGearing;

				case ToothUseType.Spline:
					return Resources.IDS_Shaft_Geometry_SplineConnection;

				default:
					throw new ArgumentOutOfRangeException( nameof ( value ), value, null );
			}
		}

		/// <summary>
		/// Unlike most overloads here, an unlisted value does not throw. It falls to the default
		/// branch and is shown as the cylinder-length label, the same text StepLength gets.
		/// </summary>
		public static string GetDescription( this ShaftGeometryParameters value )
		{
			switch ( value )
			{
				case ShaftGeometryParameters.StepLength:
					return Resources.IDS_ShaftGeometry_CylinderLength;

				case ShaftGeometryParameters.StartBindingOffset:
					// The offset label and the step-point label are joined with no separator, so
					// any space between them must already be in the resource text.
					return Resources.IDS_Shaft_Geometry_OffsetValueLabel + Resources.IDS_Shaft_Geometry_StepStartPoint;

				case ShaftGeometryParameters.EndBindingOffset:
					return Resources.IDS_Shaft_Geometry_OffsetValueLabel + Resources.IDS_Shaft_Geometry_StepEndPoint;

				case ShaftGeometryParameters.DiameterCylinder:
					return Resources.IDS_ShaftDiameter;

				case ShaftGeometryParameters.DiamterConeLeft:
					return Resources.IDS_ShaftGeometry_ConeDiameter1;

				case ShaftGeometryParameters.DiameterConeRight:
					return Resources.IDS_ShaftGeometry_ConeDiameter2;

				case ShaftGeometryParameters.ConeAngle:
					return Resources.IDS_ShaftGeometry_ConeAngle;

				case ShaftGeometryParameters.OuterDiameter:
					return Resources.IDS_ShaftGeometry_MultOuterDiam;

				case ShaftGeometryParameters.InternalDiameter:
					return Resources.IDS_ShaftGeometry_MultInternalDiam;

				case ShaftGeometryParameters.RotationAngle:
					return Resources.IDS_ShaftGeometry_RotationAngle;

				case ShaftGeometryParameters.SideNumber:
					return Resources.IDS_ShaftGeometry_SideNumber;

				case ShaftGeometryParameters.EntityLength:
					return Resources.IDS_SplineJoint_Chamfer_Length;

				case ShaftGeometryParameters.GeometryBeginOffset:
					return Resources.IDS_Shaft_Geometry_GeometryBeginOffset;

				// This fallback also hides new enum members. A member added without a case here
				// silently shows as the cylinder-length label instead of failing.
				default:
					return Resources.IDS_ShaftGeometry_CylinderLength;
				}
		}

		/// <summary>
		/// Looks up a label by integer code with no enum involved, and returns the same labels as
		/// the ShaftGeometryParameters overload. Code 1016 is the exception: it maps to the
		/// multi-angle edge-rounding label, which the enum overload has no case for. Codes 1004,
		/// 1007 and 1008 are not listed, so they, like any other number, fall to the default
		/// cylinder-length label; for example, passing 1007 returns the same text as 1001.
		/// </summary>
		public static string GetDescription( int number )
		{
			switch ( number )
			{
				case 1001:
					return Resources.IDS_ShaftGeometry_CylinderLength;

				case 1002:
					// Built the same way as the enum overload, by joining the two resources with
					// no separator, so the two stay identical only while both keep this
					// concatenation.
					return Resources.IDS_Shaft_Geometry_OffsetValueLabel + Resources.IDS_Shaft_Geometry_StepStartPoint;

				case 1003:
					return Resources.IDS_Shaft_Geometry_OffsetValueLabel + Resources.IDS_Shaft_Geometry_StepEndPoint;

				// Case order does not matter in a switch, so listing 1006 before 1005 changes
				// nothing. 1006 gives the first cone diameter label and 1005 the second.
				case 1006:
					return Resources.IDS_ShaftGeometry_ConeDiameter1;

				case 1005:
					return Resources.IDS_ShaftGeometry_ConeDiameter2;

				case 1009:
					return Resources.IDS_ShaftGeometry_ConeAngle;

				case 1010:
					return Resources.IDS_ShaftGeometry_MultOuterDiam;

				case 1011:
					return Resources.IDS_ShaftGeometry_MultInternalDiam;

				case 1012:
					return Resources.IDS_ShaftGeometry_RotationAngle;

				case 1013:
					return Resources.IDS_ShaftGeometry_SideNumber;

				case 1014:
					return Resources.IDS_SplineJoint_Chamfer_Length;

				case 1015:
					return Resources.IDS_Shaft_Geometry_GeometryBeginOffset;

				// The only code whose label the enum overload cannot produce; removing it would
				// make 1016 fall back to the cylinder-length text.
				case 1016:
					return Resources.IDS_Shaft_Geometry_MultyangleEdgeRounding;

				// Never throws, so callers cannot detect an unknown code from the result; a wrong
				// number just shows as the cylinder-length label.
				default:
					return Resources.IDS_ShaftGeometry_CylinderLength;
			}
		}
	}
}
