/*
 * Holds the parameters of a wheel's groups of spokes as parallel per-entity collections, with
 * index i in every parameter array and list describing one spoke entity. Insert, Remove and Resize
 * call the base class first, then the grouped RealParameterArray properties, then each list, so
 * all collections keep one length. Assign copies the list fields after the base copy, and
 * IsThereEllipsoidalSpokes scans the spoke types. Default values and units come from the
 * initializers, for example 7 spokes and a 10 mm width.
 */
using System.Collections.Generic;

using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Wheel
{
	/// <summary>
	/// Параметры конструктора спиц.
	/// <para>Наружная длина спицы - задает смещение спицы от базовой геометрии</para>
	/// <para>Внутренняя длина спицы - вносит поправку</para>
	/// </summary>
	public class SpokeInput : WheelEntityInput
	{
		/// <summary>
		/// A spoke count kept as a real parameter with no unit (null), defaulting to 7.
		/// </summary>
		public RealParameterArray NumberOfSpokes { get; set; } = new RealParameterArray(7.0, null);
		public RealParameterArray OuterLength { get; set; } = new RealParameterArray(20.0, StandardUnits.Length.Millimeter); //Наружная длина спицы.
		public RealParameterArray InnerLength { get; set; } = new RealParameterArray(40.0, StandardUnits.Length.Millimeter); //Внутренняя длина спицы.
		public RealParameterArray Width { get; set; } = new RealParameterArray(10.0, StandardUnits.Length.Millimeter); //Ширина спицы.
		public RealParameterArray TiltAngle { get; set; } = new RealParameterArray(0.0, StandardUnits.Angle.Degree); //Угол наклона спицы.
		public RealParameterArray RotationAngle { get; set; } = new RealParameterArray(0.0, StandardUnits.Angle.Degree); //Поворот спицы.
		public RealParameterArray ConnectionRadius { get; set; } = new RealParameterArray(3.0, StandardUnits.Length.Millimeter); //Радиус скругления для перехода в ступицу и обод.
		public RealParameterArray InnerThickness { get; set; } = new RealParameterArray(40.0, StandardUnits.Length.Millimeter); //Внутренняя толщина спицы.
		public RealParameterArray SpokeEllipseInnerThickness { get; set; } = new RealParameterArray(25.0, StandardUnits.Length.Millimeter); //Внутренняя толщина эллиптической спицы.
		public RealParameterArray RiffHeight { get; set; } = new RealParameterArray(4.0, StandardUnits.Length.Millimeter); //Высота ребра.
		public RealParameterArray OffsetsX { get; set; } = new RealParameterArray(50.0, StandardUnits.Length.Millimeter);
		public RealParameterArray BindingOffsetsX { get; set; } = new RealParameterArray(0.0, StandardUnits.Length.Millimeter); //Смещение перемычки относительно оси симмментрии спицы.
		public RealParameterArray ManufactoringLinearOffsetX { get; set; } = new RealParameterArray(0.0, StandardUnits.Length.Millimeter); //Смещение тела в построении при использовании МТО.
		public RealParameterArray ManufactoringLinearOffsetY { get; set; } = new RealParameterArray(0.0, StandardUnits.Length.Millimeter); //Смещение тела в построении при использовании МТО.
		public RealParameterArray ManufactoringLinearOffsetZ { get; set; } = new RealParameterArray(0.0, StandardUnits.Length.Millimeter); //Смещение тела в построении при использовании МТО.
		public RealParameterArray ManufactoringAngularOffsetX { get; set; } = new RealParameterArray(0.0, StandardUnits.Angle.Deg); //Смещение тела в построении при использовании МТО.
		public RealParameterArray ManufactoringAngularOffsetY { get; set; } = new RealParameterArray(0.0, StandardUnits.Angle.Deg); //Смещение тела в построении при использовании МТО.
		public RealParameterArray ManufactoringAngularOffsetZ { get; set; } = new RealParameterArray(0.0, StandardUnits.Angle.Deg); //Смещение тела в построении при использовании МТО.

		/// <summary>
		/// Per-entity enum and value lists kept in step by hand; a new list field needs a line in
		/// Assign, Insert, Remove and Resize, and a new RealParameterArray must be added to
		/// RealParametersArrays.
		/// </summary>
		public List<TypeOfSpokes> SpokeTypes { get; set; } = new List<TypeOfSpokes>();

		public List<GeometryPositionType> GeometryPositionTypes { get; set; } = new List<GeometryPositionType>();
		public List<bool> SnapToHubs { get; set; } = new List<bool>();
		public List<bool> SnapToRims { get; set; } = new List<bool>();
		public List<EllipseSpokeInnerRadiusType> EllipseSpokeInnerRadiusTypes { get; set; } = new List<EllipseSpokeInnerRadiusType>();

		public List<bool> HasBinding { get; set; } = new List<bool>();
		/// <summary>
		/// Per-spoke hub and rim ids; Insert puts 0 in both.
		/// </summary>
		public List<int> ConnectedHubIds { get; set; } = new List<int>();
		public List<int> ConnectedRimIds { get; set; } = new List<int>();
		public List<bool> IsSpokeReversed { get; set; } = new List<bool>();

		/// <summary>
		/// Base state is copied first; each list is then replaced with a new list of the source's
		/// entries, and because all entries are enums, bools or ints, later list changes on either
		/// input leave the other's lists unchanged.
		/// </summary>
		internal void Assign(SpokeInput other)
		{
			base.Assign(other);
			SpokeTypes = new List<TypeOfSpokes>(other.SpokeTypes);
			GeometryPositionTypes = new List<GeometryPositionType>(other.GeometryPositionTypes);
			SnapToHubs = new List<bool>(other.SnapToHubs);
			SnapToRims = new List<bool>(other.SnapToRims);
			EllipseSpokeInnerRadiusTypes = new List<EllipseSpokeInnerRadiusType>(other.EllipseSpokeInnerRadiusTypes);
			HasBinding = new List<bool>(other.HasBinding);
			IsSpokeReversed = new List<bool>(other.IsSpokeReversed);
			ConnectedHubIds = new List<int>(other.ConnectedHubIds);
			ConnectedRimIds = new List<int>(other.ConnectedRimIds);
		}

		/// <summary>
		/// Only returns the spoke model prefix string from the plugin resources; no state is
		/// changed.
		/// </summary>
		public override string SetEntityModelPrefix()
		{
			return Resources.IDS_Wheel_Model_Spokes;
		}

		/// <summary>
		/// True as soon as one entry is TypeOfSpokes.Ellipsoidal and false for an empty list. Since
		/// Insert adds Ellipsoidal as the default type, any newly inserted spoke makes this true
		/// until its type is changed.
		/// </summary>
		public bool IsThereEllipsoidalSpokes()
		{
			foreach (var item in SpokeTypes)
			{
				if (item == TypeOfSpokes.Ellipsoidal)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Built anew on each read from the current properties, so arrays replaced through their
		/// setters are picked up; it lists every RealParameterArray of this class and none of the
		/// lists.
		/// </summary>
		private RealParametersArrays RealParametersArrays => new RealParametersArrays(
			NumberOfSpokes, OuterLength, InnerLength, Width, TiltAngle, RotationAngle, ConnectionRadius, InnerThickness, SpokeEllipseInnerThickness, RiffHeight, OffsetsX, BindingOffsetsX, ManufactoringLinearOffsetX, ManufactoringLinearOffsetY, ManufactoringLinearOffsetZ, ManufactoringAngularOffsetX, ManufactoringAngularOffsetY, ManufactoringAngularOffsetZ
		);

		/// <summary>
		/// Adds a spoke entity at index with defaults: ellipsoidal, original geometry position,
		/// snapped to both hub and rim, C-shaped inner radius, no binding, not reversed. For the
		/// lists, index may run from 0 to Count, as List.Insert requires.
		/// </summary>
		public override void Insert(int index)
		{
			base.Insert(index);
			RealParametersArrays.Insert(index);
			SpokeTypes.Insert(index, TypeOfSpokes.Ellipsoidal);
			GeometryPositionTypes.Insert(index, GeometryPositionType.Original);
			SnapToHubs.Insert(index, true);
			SnapToRims.Insert(index, true);
			EllipseSpokeInnerRadiusTypes.Insert(index, EllipseSpokeInnerRadiusType.CShaped);
			HasBinding.Insert(index, false);
			IsSpokeReversed.Insert(index, false);
			ConnectedHubIds.Insert(index, 0);
			ConnectedRimIds.Insert(index, 0);
		}

		/// <summary>
		/// Removes index from the base, the grouped arrays and each list in that order; an index
		/// outside 0..Count-1 makes List.RemoveAt throw, and collections handled earlier are
		/// already shortened.
		/// </summary>
		public override void Remove(int index)
		{
			base.Remove(index);
			RealParametersArrays.Remove(index);
			SpokeTypes.RemoveAt(index);
			GeometryPositionTypes.RemoveAt(index);
			SnapToHubs.RemoveAt(index); 
			SnapToRims.RemoveAt(index); 
			EllipseSpokeInnerRadiusTypes.RemoveAt(index);
			HasBinding.RemoveAt(index);
			IsSpokeReversed.RemoveAt(index);
			ConnectedHubIds.RemoveAt(index);
			ConnectedRimIds.RemoveAt(index);
		}

		/// <summary>
		/// Brings the base, the grouped arrays and every list to newCount in the same order; how
		/// new positions are filled is left to Utils.Resize.
		/// </summary>
		public override void Resize(int newCount)
		{
			base.Resize(newCount);
			RealParametersArrays.Resize(newCount);
			Utils.Resize(SpokeTypes, newCount);
			Utils.Resize(GeometryPositionTypes, newCount);
			Utils.Resize(SnapToHubs, newCount);
			Utils.Resize(SnapToRims, newCount);
			Utils.Resize(EllipseSpokeInnerRadiusTypes, newCount);
			Utils.Resize(HasBinding, newCount);
			Utils.Resize(IsSpokeReversed, newCount);
			Utils.Resize(ConnectedHubIds, newCount);
			Utils.Resize(ConnectedRimIds, newCount);
		}
	}
}
