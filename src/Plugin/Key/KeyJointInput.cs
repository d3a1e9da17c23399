/*
 * Holds the settings of a taper key joint in five groups: assembly, key, shaft keyway, hub keyway
 * and cutting tool. Each group is a property bag set up for XML serialization, and members marked
 * XmlIgnore are left out of it. Lengths and angles are DoubleUnitParameter values that carry a
 * unit, and their initializers give a newly constructed object usable default dimensions. Each
 * class has an Assign method that copies a chosen subset of another instance's plain fields. No
 * Assign copies a DoubleUnitParameter, so those values and any unlisted members keep the target's
 * values.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Assembly-level values: gauge and length selection, key rotation and offset along the base,
	/// and Custom* dimensions. By default these describe a 9 × 14 × 36 mm key with a 14 mm gib
	/// head.
	/// </summary>
	public class TaperKeyJointAssemblyInput
	{
		/// <summary>
		/// Defaults to 30 mm. Unlike the plain double lengths below, this value carries its own
		/// unit.
		/// </summary>
		public DoubleUnitParameter ShaftDiameter { get; set; } = new DoubleUnitParameter(30, StandardUnits.Length.Millimeter);
		public int GaugeNumber { get; set; }
		public int OrdinalNumber { get; set; }
		/// <summary>
		/// CurrentLength, MinLength and LengthIndex are unitless doubles. Assign copies them
		/// together with GaugeNumber and OrdinalNumber.
		/// </summary>
		public double CurrentLength { get; set; }
		public double MinLength { get; set; }
		public int LengthIndex { get; set; }
		public DoubleUnitParameter AngleOfKeyRotation { get; set; } = new DoubleUnitParameter(0, StandardUnits.Angle.Degree);
		public bool IsLengthsActual { get; set; }
		public bool IsKeyOffsetAgainstBaseReversed { get; set; }
		public DoubleUnitParameter KeyOffsetAgainstBase { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
		public bool IsAssemblyCrucial { get; set; }

		public DoubleUnitParameter CustomHeight { get; set; } = new DoubleUnitParameter(9, StandardUnits.Length.Millimeter);
		public DoubleUnitParameter CustomWidth { get; set; } = new DoubleUnitParameter(14, StandardUnits.Length.Millimeter);
		public DoubleUnitParameter CustomLength { get; set; } = new DoubleUnitParameter(36, StandardUnits.Length.Millimeter);
		public DoubleUnitParameter CustomGibHeadHeight { get; set; } = new DoubleUnitParameter(14, StandardUnits.Length.Millimeter);
		public DoubleUnitParameter CustomGibHeadLength { get; set; } = new DoubleUnitParameter(14, StandardUnits.Length.Millimeter);
		public DoubleUnitParameter CustomGibHeadFacetVertical { get; set; } = new DoubleUnitParameter(5, StandardUnits.Length.Millimeter);
		public DoubleUnitParameter CustomGibHeadFacetHorizontal { get; set; } = new DoubleUnitParameter(2.89, StandardUnits.Length.Millimeter);
		public DoubleUnitParameter CustomFootRadius { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);

		public bool IgnoreKeyLengthCalculation { get; set; }
		public bool EntityPositionAccordingToTolerances { get; set; }

		/// <summary>
		/// XML serialization skips both lists. A deserialized object therefore starts with the
		/// empty lists created by these initializers, and Assign does not copy them either.
		/// </summary>
		[XmlIgnore]
		internal List<AvailableGauge> AvailableGauges { get; set; } = new List<AvailableGauge>();
		[XmlIgnore]
		internal List<double> AvailableLengths { get; set; } = new List<double>();

		/// <summary>
		/// Copies only the gauge and ordinal numbers, the length state, the offset-reversal flag,
		/// IsAssemblyCrucial and EntityPositionAccordingToTolerances. ShaftDiameter,
		/// AngleOfKeyRotation, KeyOffsetAgainstBase, all Custom* dimensions, IsLengthsActual,
		/// IgnoreKeyLengthCalculation and both lists keep this object's values. A null other throws
		/// NullReferenceException on the first read.
		/// </summary>
		public void Assign(TaperKeyJointAssemblyInput other)
		{
			GaugeNumber = other.GaugeNumber;
			OrdinalNumber = other.OrdinalNumber;
			LengthIndex = other.LengthIndex;
			CurrentLength = other.CurrentLength;
			MinLength = other.MinLength;
			IsKeyOffsetAgainstBaseReversed = other.IsKeyOffsetAgainstBaseReversed;
			IsAssemblyCrucial = other.IsAssemblyCrucial;
			EntityPositionAccordingToTolerances = other.EntityPositionAccordingToTolerances;
		}
	}


	/// <summary>
	/// Key-level values: the form chosen under each standard, edge treatment, slope, and gravity
	/// coordinates and pressure areas stored separately for shaft and hub.
	/// </summary>
	public class TaperKeyJointKeyInput
	{
		public bool IsKeyReversed { get; set; }
		/// <summary>
		/// Each standard has its own form-type property, and all are stored side by side. Changing
		/// one leaves the choices recorded for the other standards intact.
		/// </summary>
		public KeyFormTypeForGOST24068 GOST24068Version { get; set; }
		public KeyFormTypeForGOSTR50536ISOR774 GOSTR50536ISOR774Version { get; set; }
		public KeyFormTypeForDIN6886 DIN6886Version { get; set; }
		public KeyFormTypeForDIN6887 DIN6887Version { get; set; }
		public KeyFormTypeForDIN6889 DIN6889Version { get; set; }
		public KeyFormTypeCustom KeyFormTypeCustom { get; set; }
		public KeyFormType KeyFormType { get; set; }
		public KeyEdgeType KeyEdgeType { get; set; } = KeyEdgeType.Chamfered;
		/// <summary>
		/// The edge-removal bounds are runtime-only. They are not written to XML, but Assign does
		/// copy them.
		/// </summary>
		[XmlIgnore]
		internal double MinEdgeRemovalValue { get; set; } = 0.25;
		[XmlIgnore]
		internal double MaxEdgeRemovalValue { get; set; } = 0.4;
		/// <summary>
		/// The default of 0.325 mm is the midpoint of the 0.25–0.4 bounds: (0.25 + 0.4) / 2 =
		/// 0.325. Nothing in this class keeps the value inside that range.
		/// </summary>
		public DoubleUnitParameter EdgeRemovalValue { get; set; } = new DoubleUnitParameter(0.325, StandardUnits.Length.Millimeter);
		/// <summary>
		/// A DoubleParameter with no unit attached, defaulting to 100.
		/// </summary>
		public DoubleParameter KeySlopeValue { get; set; } = new DoubleParameter(100);

		public bool IsSliderVisible { get; set; }
		public double KeyHeight { get; set; }
		public double MinAllowableKeyLength { get; set; }

		public double KeyXGravityCoordinateForShaft { get; set; }
		public double KeyYGravityCoordinateForShaft { get; set; }
		public double KeyPressureAreaForShaft { get; set; }
		public double KeyXGravityCoordinateForHub { get; set; }
		public double KeyYGravityCoordinateForHub { get; set; }

		public double KeyPressureAreaForHub { get; set; }
		public double PreviousKeyLength { get; set; }

		/// <summary>
		/// Copies the per-standard forms, the custom form, edge type and bounds, and the shaft and
		/// hub gravity coordinates and pressure areas. KeyFormType, EdgeRemovalValue,
		/// KeySlopeValue, IsSliderVisible, KeyHeight, MinAllowableKeyLength and PreviousKeyLength
		/// are not copied.
		/// </summary>
		public void Assign(TaperKeyJointKeyInput other)
		{
			IsKeyReversed = other.IsKeyReversed;
			GOST24068Version = other.GOST24068Version;
			GOSTR50536ISOR774Version = other.GOSTR50536ISOR774Version;
			DIN6886Version = other.DIN6886Version;
			DIN6887Version = other.DIN6887Version;
			DIN6889Version = other.DIN6889Version;
			KeyFormTypeCustom = other.KeyFormTypeCustom;
			KeyEdgeType = other.KeyEdgeType;
			MinEdgeRemovalValue = other.MinEdgeRemovalValue;
			MaxEdgeRemovalValue = other.MaxEdgeRemovalValue;
			KeyXGravityCoordinateForShaft = other.KeyXGravityCoordinateForShaft;
			KeyYGravityCoordinateForShaft = other.KeyYGravityCoordinateForShaft;
			KeyPressureAreaForShaft = other.KeyPressureAreaForShaft;
			KeyXGravityCoordinateForHub = other.KeyXGravityCoordinateForHub;
			KeyYGravityCoordinateForHub = other.KeyYGravityCoordinateForHub;
			KeyPressureAreaForHub = other.KeyPressureAreaForHub;
		}
	}

	/// <summary>
	/// Shaft-keyway values: keyway length, offsets, edge treatment, width, depth and flags for
	/// which shaft is selected.
	/// </summary>
	public class TaperKeyJointShaftInput
	{
		/// <summary>
		/// Starts true, while every other flag in this class starts false.
		/// </summary>
		public bool IsKeywaySameAsKeyDimentions { get; set; } = true;
		public bool IsFlatCutUsed { get; set; }
		public bool ApplyConstraintsIfKeywayDimentionsDifferFromKeyDimentions { get; set; }
		/// <summary>
		/// ShaftKeywayLength and ShaftKeywayPrototypeLength both default to 36 mm, the same as
		/// CustomLength.
		/// </summary>
		public DoubleUnitParameter ShaftKeywayLength { get; set; } = new DoubleUnitParameter(36, StandardUnits.Length.Millimeter);
		public DoubleUnitParameter ShaftKeywayPrototypeLength { get; set; } = new DoubleUnitParameter(36, StandardUnits.Length.Millimeter);
		public DoubleUnitParameter ShaftKeywayOffsetAgainstBase { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
		public DoubleUnitParameter ShaftKeywayMinXOffset { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
		public KeyEdgeType ShaftKeywayEdgeType { get; set; }
		[XmlIgnore]
		internal double MinShaftKeywayEdgeRemovalValue { get; set; } = 0.16;
		[XmlIgnore]
		internal double MaxShaftKeywayEdgeRemovalValue { get; set; } = 0.25;
		/// <summary>
		/// The default of 0.205 mm is the midpoint of the 0.16–0.25 bounds: (0.16 + 0.25) / 2 =
		/// 0.205. The class does not clamp it.
		/// </summary>
		public DoubleUnitParameter ShaftKeywayEdgeRemovalValue { get; set; } = new DoubleUnitParameter(0.205, StandardUnits.Length.Millimeter);
		public ShaftKeywayLengthCalculationType ShaftKeywayLengthCalculationType { get; set; } = ShaftKeywayLengthCalculationType.UseOnlyPositiveDirectionLength;
		public bool IsShaftSliderVisible { get; set; }
		public bool IsNativeShaftSelected { get; set; }
		public bool IsPluginShaftSelected { get; set; }
		public bool IsShaftKeywayToBeCreated { get; set; }
		public double ShaftKeywayWidth { get; set; }
		public double ShaftKeywayOffsetFromCenter { get; set; }
		public double ShaftKeywayOffsetFromHubCenter { get; set; }
		public bool KeywayWayoffReverse { get; set; }
		public bool WayoffThrough { get; set; }
		public DoubleUnitParameter ShaftKeywayHeight_t1 { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
		public bool IsRealOffsetTooShort { get; set; }

		/// <summary>
		/// Copies flags, edge type and bounds, ShaftKeywayWidth and the two centre offsets.
		/// ShaftKeywayLength, ShaftKeywayPrototypeLength, ShaftKeywayOffsetAgainstBase,
		/// ShaftKeywayMinXOffset, the edge removal value, ShaftKeywayLengthCalculationType,
		/// IsShaftSliderVisible and ShaftKeywayHeight_t1 keep this object's values.
		/// </summary>
		public void Assign(TaperKeyJointShaftInput other)
		{
			IsFlatCutUsed = other.IsFlatCutUsed; 
			IsKeywaySameAsKeyDimentions = other.IsKeywaySameAsKeyDimentions;
			ApplyConstraintsIfKeywayDimentionsDifferFromKeyDimentions = other.ApplyConstraintsIfKeywayDimentionsDifferFromKeyDimentions;
			ShaftKeywayEdgeType = other.ShaftKeywayEdgeType;
			MinShaftKeywayEdgeRemovalValue = other.MinShaftKeywayEdgeRemovalValue;
			MaxShaftKeywayEdgeRemovalValue = other.MaxShaftKeywayEdgeRemovalValue;
			IsNativeShaftSelected = other.IsNativeShaftSelected;
			IsPluginShaftSelected = other.IsPluginShaftSelected;
			IsShaftKeywayToBeCreated = other.IsShaftKeywayToBeCreated;
			ShaftKeywayWidth = other.ShaftKeywayWidth;
			ShaftKeywayOffsetFromCenter = other.ShaftKeywayOffsetFromCenter;
			ShaftKeywayOffsetFromHubCenter = other.ShaftKeywayOffsetFromHubCenter;
			KeywayWayoffReverse = other.KeywayWayoffReverse;
			WayoffThrough = other.WayoffThrough;
			IsRealOffsetTooShort = other.IsRealOffsetTooShort;
		}
	}

	/// <summary>
	/// Hub-keyway values: edge treatment, keyway length and hub dimensions. The edge bounds and the
	/// 0.205 mm midpoint default match the shaft keyway's.
	/// </summary>
	public class TaperKeyJointHubInput
	{
		public KeyEdgeType HubKeywayEdgeType { get; set; }
		[XmlIgnore]
		internal double MinHubKeywayEdgeRemovalValue { get; set; } = 0.16;
		[XmlIgnore]
		internal double MaxHubKeywayEdgeRemovalValue { get; set; } = 0.25;
		public DoubleUnitParameter HubKeywayEdgeRemovalValue { get; set; } = new DoubleUnitParameter(0.205, StandardUnits.Length.Millimeter);

		/// <summary>
		/// Starts true. HubKeywayLength defaults to 100 mm.
		/// </summary>
		public bool IsKeywaySameAsHubLength { get; set; } = true;
		public DoubleUnitParameter HubKeywayLength { get; set; } = new DoubleUnitParameter(100, StandardUnits.Length.Millimeter);
		public bool IsHubSliderVisible { get; set; }
		public bool IsNativeHubSelected { get; set; }
		public bool IsPluginHubSelected { get; set; }
		public bool IsHubKeywayToBeCreated { get; set; }
		public double KeyOffsetFromHubCenter { get; set; }
		public double HubLength { get; set; }
		public double HubOffsetAgainstShaft { get; set; }
		public double HubOuterDiameter { get; set; }
		public DoubleUnitParameter HubKeywayHeight_t2 { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);

		/// <summary>
		/// Copies selection flags, edge type and bounds, KeyOffsetFromHubCenter, HubLength and
		/// HubOuterDiameter. HubOffsetAgainstShaft, HubKeywayLength, the edge removal value,
		/// IsHubSliderVisible and HubKeywayHeight_t2 are not copied.
		/// </summary>
		public void Assign(TaperKeyJointHubInput other)
		{
			IsKeywaySameAsHubLength = other.IsKeywaySameAsHubLength;
			HubKeywayEdgeType = other.HubKeywayEdgeType;
			MinHubKeywayEdgeRemovalValue = other.MinHubKeywayEdgeRemovalValue;
			MaxHubKeywayEdgeRemovalValue = other.MaxHubKeywayEdgeRemovalValue;
			IsNativeHubSelected = other.IsNativeHubSelected;
			IsPluginHubSelected = other.IsPluginHubSelected;
			IsHubKeywayToBeCreated = other.IsHubKeywayToBeCreated;
			KeyOffsetFromHubCenter = other.KeyOffsetFromHubCenter;
			HubLength = other.HubLength;
			HubOuterDiameter = other.HubOuterDiameter;
		}
	}

	public class TaperKeyJointToolInput
	{ 
		public KeywayToolType KeywayToolType { get; set; }

		public DoubleUnitParameter CutterToolDiameter { get; set; } = new DoubleUnitParameter(50, StandardUnits.Length.Millimeter);
		public DoubleUnitParameter CutterToolHeight { get; set; } = new DoubleUnitParameter(200, StandardUnits.Length.Millimeter);

		/// <summary>
		/// Copies only the tool type. CutterToolDiameter (default 50 mm) and CutterToolHeight
		/// (default 200 mm) stay as set on this object.
		/// </summary>
		public void Assign(TaperKeyJointToolInput other)
		{
			KeywayToolType = other.KeywayToolType;
		}
	}
}
