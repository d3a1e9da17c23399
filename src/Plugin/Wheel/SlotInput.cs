/*
 * Holds the parameters of a wheel's groups of slots as parallel per-entity collections, where
 * position i in every list and parameter array describes the same slot entity. Insert, Remove and
 * Resize each call the base class first, then apply the same index or count to the grouped
 * RealParameterArray properties and then to every per-entity list, which keeps all collections the
 * same length. Assign copies another input's list fields into new lists after the base copy. The
 * RealParameterArray initializers give each parameter's default value and unit, such as 90 mm for
 * SlotDiameter.
 */
using System.Collections.Generic;

using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Wheel
{
	/// <summary>
	/// Параметры конструктора выемок.
	/// </summary>
	public class SlotInput : WheelEntityInput
	{

		public List<TypeOfSlots> SlotTypes { get; set; } = new List<TypeOfSlots>(); //Тип выемки.

		/// <summary>
		/// Each RealParameterArray gets a default value and unit here; it must also appear in
		/// RealParametersArrays below, or Insert, Remove and Resize would leave it at a different
		/// length from the other collections.
		/// </summary>
		public RealParameterArray SlotDiameter { get; set; } = new RealParameterArray(90.0, StandardUnits.Length.Millimeter); //Диаметр d
		public RealParameterArray InnerThickness { get; set; } = new RealParameterArray(55.0, StandardUnits.Length.Millimeter); // H1
		public RealParameterArray OuterThickness { get; set; } = new RealParameterArray(40.0, StandardUnits.Length.Millimeter); //H2
		public RealParameterArray InnerSlotThickness { get; set; } = new RealParameterArray(100.0, StandardUnits.Length.Millimeter); //Глубина врезки.
		public RealParameterArray OuterSlotThickness { get; set; } = new RealParameterArray(150.0, StandardUnits.Length.Millimeter); //Глубина врезки.
		public RealParameterArray OuterDiameter { get; set; } = new RealParameterArray(400.0, StandardUnits.Length.Millimeter); //Внешний диаметр колеса.
		public RealParameterArray InnerDiameter { get; set; } = new RealParameterArray(180.0, StandardUnits.Length.Millimeter); //Диаметр ступицы.
		public RealParameterArray SlotGapToHub { get; set; } = new RealParameterArray(20.0, StandardUnits.Length.Millimeter); //Расстояние до ступицы.
		public RealParameterArray SlotGapToRim { get; set; } = new RealParameterArray(20.0, StandardUnits.Length.Millimeter); //Расстояние до обода.
		public RealParameterArray BasicSlotDiameter { get; set; } = new RealParameterArray(300.0, StandardUnits.Length.Millimeter); //Диаметр до центра выемки.
		public RealParameterArray SlotRounding { get; set; } = new RealParameterArray(10.0, StandardUnits.Length.Millimeter); //Радиус(Длина) скругления/фаски.
		public RealParameterArray SlotDepth { get; set; } = new RealParameterArray(10.0, StandardUnits.Length.Millimeter); //Диаметр до конца врезки.
		public RealParameterArray SlotLeftOffset { get; set; } = new RealParameterArray(1, StandardUnits.Length.Millimeter); //Левое смещение слота
		public RealParameterArray SlotRightOffset { get; set; } = new RealParameterArray(1, StandardUnits.Length.Millimeter); //Правое смещение слота
		public RealParameterArray SlotRadiusesValue { get; set; } = new RealParameterArray(5.0, StandardUnits.Length.Millimeter);
		public RealParameterArray SlotFacetValues { get; set; } = new RealParameterArray(1.0, StandardUnits.Length.Millimeter);
		public RealParameterArray SlotFacetAngles { get; set; } = new RealParameterArray(45.0, StandardUnits.Angle.Degree);
		public RealParameterArray SlotFacet1Values { get; set; } = new RealParameterArray(1.0, StandardUnits.Length.Millimeter);
		public RealParameterArray SlotFacet2Values { get; set; } = new RealParameterArray(1.0, StandardUnits.Length.Millimeter);
		/// <summary>
		/// A count stored as a real parameter, so it is created with no unit (null).
		/// </summary>
		public RealParameterArray NumberOfSlots { get; set; } = new RealParameterArray(5.0, null);
		public RealParameterArray StartAngle { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Degree);
		/// <summary>
		/// Plain list kept in step by hand: Insert adds false, and Remove, Resize and Assign each
		/// have their own line for it.
		/// </summary>
		public List<bool> IsSlotReversed { get; set; } = new List<bool>();
		public RealParameterArray ReferenceCenterPointX { get; set; } = new RealParameterArray(0.0, StandardUnits.Length.Millimeter);
		public RealParameterArray ReferenceCenterPointY { get; set; } = new RealParameterArray(0.0, StandardUnits.Length.Millimeter);
		public RealParameterArray ReferenceCenterPointZ { get; set; } = new RealParameterArray(0.0, StandardUnits.Length.Millimeter);
		public RealParameterArray ManufactoringLinearOffsetX { get; set; } = new RealParameterArray(0.0, StandardUnits.Length.Millimeter); //Смещение тела в построении при использовании МТО.
		public RealParameterArray ManufactoringLinearOffsetY { get; set; } = new RealParameterArray(0.0, StandardUnits.Length.Millimeter); //Смещение тела в построении при использовании МТО.
		public RealParameterArray ManufactoringLinearOffsetZ { get; set; } = new RealParameterArray(0.0, StandardUnits.Length.Millimeter); //Смещение тела в построении при использовании МТО.
		public RealParameterArray ManufactoringAngularOffsetX { get; set; } = new RealParameterArray(0.0, StandardUnits.Angle.Deg); //Смещение тела в построении при использовании МТО.
		public RealParameterArray ManufactoringAngularOffsetY { get; set; } = new RealParameterArray(0.0, StandardUnits.Angle.Deg); //Смещение тела в построении при использовании МТО.
		public RealParameterArray ManufactoringAngularOffsetZ { get; set; } = new RealParameterArray(0.0, StandardUnits.Angle.Deg); //Смещение тела в построении при использовании МТО.
		/// <summary>
		/// One ConnectedDisks object per slot entity; Insert adds a new empty instance at the
		/// chosen index.
		/// </summary>
		public List<ConnectedDisks> ConnectedDisks { get; set; } = new List<ConnectedDisks>();

		/// <summary>
		/// These flag lists all start as false for a newly inserted entity; any new list field
		/// added here also needs a line in Assign, Insert, Remove and Resize to keep the lengths
		/// equal.
		/// </summary>
		public List<bool> EnableSlotLeftOffset { get; set; } = new List<bool>();
		public List<bool> EnableSlotRightOffset { get; set; } = new List<bool>();
		public List<bool> IsInnerSlotThicknessUsed { get; set; } = new List<bool>();
		public List<bool> IsOuterSlotThicknessUsed { get; set; } = new List<bool>();
		public List<bool> IsSlotGapToHubUsed { get; set; } = new List<bool>();
		public List<bool> IsSlotGapToRimUsed { get; set; } = new List<bool>();
		public List<FacetEdgeType> SlotFacetEdgeTypes { get; set; } = new List<FacetEdgeType>();

		public List<FacetParametersType> SlotFacetEdgeParameters { get; set; } = new List<FacetParametersType>();

		public List<TangentialSlotsDirection> TangentialSlotsDirections { get; set; } = new List<TangentialSlotsDirection>();
		public List<SlotPosition> SlotPositions { get; set; } = new List<SlotPosition>();
		public List<bool> AreUniversalFacetSettingsUsed { get; set; } = new List<bool>();

		/// <summary>
		/// Base state is copied first, then each list field is replaced with a new list of the
		/// source's entries. Enum and bool entries become independent copies, but ConnectedDisks
		/// entries are objects, so both inputs end up sharing the same ConnectedDisks instances and
		/// an Add or Remove on one is seen through the other.
		/// </summary>
		internal void Assign(SlotInput other)
		{
			base.Assign(other);
			SlotTypes = new List<TypeOfSlots>(other.SlotTypes);
			SlotPositions = new List<SlotPosition>(other.SlotPositions);
			TangentialSlotsDirections = new List<TangentialSlotsDirection>(other.TangentialSlotsDirections);
			IsSlotReversed = new List<bool>(other.IsSlotReversed);
			ConnectedDisks = new List<ConnectedDisks>(other.ConnectedDisks);
			IsInnerSlotThicknessUsed = new List<bool>(other.IsInnerSlotThicknessUsed);
			IsOuterSlotThicknessUsed = new List<bool>(other.IsOuterSlotThicknessUsed);
			IsSlotGapToHubUsed = new List<bool>(other.IsSlotGapToHubUsed);
			IsSlotGapToRimUsed = new List<bool>(other.IsSlotGapToRimUsed);
			SlotFacetEdgeTypes = new List<FacetEdgeType>(other.SlotFacetEdgeTypes);
			SlotFacetEdgeParameters = new List<FacetParametersType>(other.SlotFacetEdgeParameters);
			AreUniversalFacetSettingsUsed = new List<bool>(other.AreUniversalFacetSettingsUsed); 

			EnableSlotLeftOffset = new List<bool>(other.EnableSlotLeftOffset);
			EnableSlotRightOffset = new List<bool>(other.EnableSlotRightOffset);
		}

		/// <summary>
		/// Only returns the slot model prefix string from the plugin resources; no state is
		/// changed.
		/// </summary>
		public override string SetEntityModelPrefix()
		{
			return Resources.IDS_Wheel_Model_Slot;
		}

		/// <summary>
		/// A new wrapper is built on every read from the current property values, so an array
		/// replaced through its setter is still picked up. It lists every RealParameterArray
		/// property of this class; the per-entity lists are handled separately in each method.
		/// </summary>
		private RealParametersArrays RealParametersArrays => new RealParametersArrays(
			SlotDiameter, InnerThickness, OuterThickness, InnerSlotThickness, OuterSlotThickness, OuterDiameter, InnerDiameter, SlotGapToHub, SlotGapToRim,
			BasicSlotDiameter, SlotRounding, SlotDepth, SlotRadiusesValue, SlotFacetValues, SlotFacetAngles, SlotFacet1Values, SlotFacet2Values,
			NumberOfSlots, StartAngle, ManufactoringLinearOffsetX, ManufactoringLinearOffsetY, ManufactoringLinearOffsetZ,
			ManufactoringAngularOffsetX, ManufactoringAngularOffsetY, ManufactoringAngularOffsetZ,
			ReferenceCenterPointX, ReferenceCenterPointY, ReferenceCenterPointZ, SlotLeftOffset, SlotRightOffset
		);

		/// <summary>
		/// Opens a new slot entity at index: the base and the grouped arrays get the same index,
		/// then each list gets a default, namely a round through slot, clockwise tangential
		/// direction, rounded facet edges with length-angle parameters, not reversed, no connected
		/// disks and every flag false. For the lists, index may range from 0 to the current Count,
		/// as List.Insert requires; outside that range List.Insert throws.
		/// </summary>
		public override void Insert(int index)
		{
			base.Insert(index);
			RealParametersArrays.Insert(index);
			SlotTypes.Insert(index, TypeOfSlots.Round);
			SlotPositions.Insert(index, SlotPosition.Through);
			TangentialSlotsDirections.Insert(index, TangentialSlotsDirection.ClockWise);
			IsSlotReversed.Insert(index, false);
			ConnectedDisks.Insert(index, new ConnectedDisks());
			IsInnerSlotThicknessUsed.Insert(index, false);
			IsOuterSlotThicknessUsed.Insert(index, false);
			IsSlotGapToHubUsed.Insert(index, false);
			IsSlotGapToRimUsed.Insert(index, false);
			SlotFacetEdgeTypes.Insert(index, FacetEdgeType.Rounded);
			SlotFacetEdgeParameters.Insert(index, FacetParametersType.LengthAngle);
			AreUniversalFacetSettingsUsed.Insert(index, false);
			EnableSlotLeftOffset.Insert(index, false);
			EnableSlotRightOffset.Insert(index, false);
		}

		/// <summary>
		/// Drops the entity at index from the base, the grouped arrays and every list, in that
		/// order. An index outside 0..Count-1 makes List.RemoveAt throw
		/// ArgumentOutOfRangeException, and any collection handled before the throw has already
		/// lost its entry.
		/// </summary>
		public override void Remove(int index)
		{
			base.Remove(index);
			RealParametersArrays.Remove(index);
			SlotTypes.RemoveAt(index);
			SlotPositions.RemoveAt(index);
			TangentialSlotsDirections.RemoveAt(index);
			IsSlotReversed.RemoveAt(index);
			ConnectedDisks.RemoveAt(index);
			IsInnerSlotThicknessUsed.RemoveAt(index);
			IsOuterSlotThicknessUsed.RemoveAt(index);
			IsSlotGapToHubUsed.RemoveAt(index);
			IsSlotGapToRimUsed.RemoveAt(index);
			SlotFacetEdgeTypes.RemoveAt(index);
			SlotFacetEdgeParameters.RemoveAt(index);
			AreUniversalFacetSettingsUsed.RemoveAt(index);
			EnableSlotLeftOffset.RemoveAt(index);
			EnableSlotRightOffset.RemoveAt(index);
		}

		/// <summary>
		/// Brings the base, the grouped arrays and each list to newCount in the same order as
		/// Insert and Remove; what fills new positions or which entries are cut is left to
		/// Utils.Resize.
		/// </summary>
		public override void Resize(int newCount)
		{
			base.Resize(newCount);
			RealParametersArrays.Resize(newCount);
			Utils.Resize(SlotTypes, newCount);
			Utils.Resize(SlotPositions, newCount);
			Utils.Resize(TangentialSlotsDirections, newCount);
			Utils.Resize(IsSlotReversed, newCount);
			Utils.Resize(ConnectedDisks, newCount);
			Utils.Resize(IsInnerSlotThicknessUsed, newCount);
			Utils.Resize(IsOuterSlotThicknessUsed, newCount);
			Utils.Resize(IsSlotGapToHubUsed, newCount);
			Utils.Resize(IsSlotGapToRimUsed, newCount);
			Utils.Resize(SlotFacetEdgeTypes, newCount);
			Utils.Resize(SlotFacetEdgeParameters, newCount);
			Utils.Resize(AreUniversalFacetSettingsUsed, newCount);
			Utils.Resize(EnableSlotLeftOffset, newCount);
			Utils.Resize(EnableSlotRightOffset, newCount);
		}
	}
}
