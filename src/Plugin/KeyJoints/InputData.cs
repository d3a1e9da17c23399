/*
 * Holds the input state of a keyed shaft-hub joint and derives the end diameters of tapered shafts
 * and hubs from it. InputMenuCommonParameters is the main record. Its Assign method refills one
 * instance from another. Its cone methods keep the shaft and hub end diameters consistent with
 * ShaftSlope, where the two ends of a length differ by length divided by ShaftSlope. During
 * recalculation, RecalculateStandardItems may switch on key-only mode and then runs
 * CalculateConeChanges, which also writes an average diameter back into the model data.
 * KeyCreationInfo tracks, for entity 0 (shaft) and entity 1 (hub), the parent parts, the native
 * parts, those queued for deletion and the creation mode of each side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.Key;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using ObjectId = TFlex.Model.ObjectId;
using static TFlex.Model.Units.StandardUnits;

namespace TFlex.Gears.Plugin.KeyJoints
{
	public class KeyJointBaseKeyInput
	{
		public void Assign(KeyJointBaseKeyInput other)
		{

		}
	}
	/// <summary>
	/// Параметры шпоночного соединения, связанные с моделью
	/// </summary>
	public class KeyJointBaseKeyModelInput
	{
		/// <summary>
		/// bool, значение по умолчанию false. Выбран вал из скриптового файла
		/// </summary>
		public bool IsNativeShaftSelected { get; set; } = false;
		/// <summary>
		/// bool, значение по умолчанию false. Выбрано отверстие из скриптового файла
		/// </summary>
		public bool IsNativeHubSelected { get; set; } = false;
		/// <summary>
		/// bool, значение по умолчанию false. Выбран плагинный вал
		/// </summary>
		public bool IsPluginShaftSelected { get; set; } = false;
		/// <summary>
		/// bool, значение по умолчанию false. выбрано плагинное отверстие
		/// </summary>
		public bool IsPluginHubSelected { get; set; } = false;

		/// <summary>
		/// Takes all four selection flags from other, which is dereferenced and so must not be
		/// null.
		/// </summary>
		public void Assign(KeyJointBaseKeyModelInput other)
		{
			IsNativeShaftSelected = other.IsNativeShaftSelected;
			IsNativeHubSelected = other.IsNativeHubSelected;
			IsPluginShaftSelected = other.IsPluginShaftSelected;
			IsPluginHubSelected = other.IsPluginHubSelected;
		}
	}
	/// <summary>
	/// Holds cone dimensions with their units. No method here links the diameters, length and
	/// angle, so whoever sets them keeps them consistent.
	/// </summary>
	public class ConeParameters
	{
		public TFlex.Gears.Plugin.Shaft.ConeSide ConeSide { get; set; } = Shaft.ConeSide.Left;
		/// <summary>
		/// Левый диаметр конуса вала (диаметр вала по сечению YZ левой ЛСК)
		/// </summary>
		public DoubleUnitParameter CustomShaftLeftDiameter { get; set; } = new DoubleUnitParameter(45.0, Length.Millimeter);
		/// <summary>
		/// Правый диаметр конуса вала
		/// </summary>
		public DoubleUnitParameter CustomShaftRightDiameter { get; set; } = new DoubleUnitParameter(55.0, Length.Millimeter);
		/// <summary>
		///  Длина конуса вала
		/// </summary>
		public DoubleUnitParameter CustomShaftLength { get; set; } = new DoubleUnitParameter(45.0, Length.Millimeter);
		/// <summary>
		/// Угол наклона образующей конуса вала
		/// </summary>
		public DoubleUnitParameter  ShaftSlopeAngle {  get; set; } = new DoubleUnitParameter(2.862405, Angle.Deg);
	}

    /// <summary>
    /// Stores what the key joint input menu edits: key type and placement, keyway creation modes
    /// and paths, the LCS names and ids that bind shaft and hub, part selections and the cone
    /// dimensions. Callers read and write the properties directly, and the methods below keep the
    /// cone dimensions consistent with each other.
    /// </summary>
    public class InputMenuCommonParameters
    {
		public bool IsConnectedInnerSide { get; set; } = true;
		public UInt64 SelfId { get; set; }
		public KeyType KeyType { get; set; }
		public KeyPositioningMaster KeyPositioningMaster { get; set; }
		public bool AutoCylinderConeSearch { get; set; } = true;

		/// <summary>
		/// XmlSerializer leaves this out, so a deserialized instance starts with false. Assign
		/// still carries it between live instances, and RecalculateStandardItems can turn it on.
		/// </summary>
		[XmlIgnore]
		public bool IsCreateOnlyKeyModeTurnedOn { get; set; }
		public bool IsSubcommand { get; set; }

		public bool IsShaftKeywayCreatedOnPluginEntity { get; set; }
		public bool IsHubKeywayCreatedOnPluginEntity { get; set; }

		public KeywayCreationMode ShaftKeywayCreationMode { get; set; }
		public KeywayCreationMode HubKeywayCreationMode { get; set; }

		public bool CreateBore { get; set; }
		public bool HasInnerHubDiameter { get; set; }

		public string ShaftKeywayPath { get; set; }

		public string ShaftKeywayRelativePath { get; set; }

		public string HubKeywayPath { get; set; }

		public string HubKeywayRelativePath { get; set; }
		public bool IsShaftDiameterCustom { get; set; }
		public bool IsHubDiameterCustom { get; set; }

		public bool AreShaftAndHubGoDirected { get; set; } = true;

		/// <summary>
		/// The LCS names default to empty strings rather than null.
		/// </summary>
		public string ShaftSideFaceLcsName { get; set; } = "";

		public string ShaftEndFaceLcsName { get; set; } = "";

		public double AdditionalAxialKeyOffset { get; set; }

		public double AngleBetweenShaftAndHubLCSs { get; set; }

		public string HubSideFaceLcsName { get; set; } = "";

		public string HubEndFaceLcsName { get; set; } = "";

		public double ShaftHubStartOffset { get; set; }

		public bool HasToRecalculateConnectedProxies { get; set; }

		public Connector.Wheel.LeadingAxis LeadingAxis { get; set; }

		public UInt64 ShaftSideFaceLcsId { get; set; }

		public UInt64 ShaftEndFaceLcsId { get; set; }

		public UInt64 HubSideFaceLcsId { get; set; }

		public UInt64 HubEndFaceLcsId { get; set; }

		public String KeyRelativeFragmentPath { get; set; } = "";

		public String ShaftKeywayRelativeFragmentPath { get; set; } = "";

		public String HubKeywayRelativeFragmentPath { get; set; } = "";

		public double ShaftDiameter { get; set; } = 50;


		public bool IsBoreSameAsHubLength { get; set; } = true;

		public bool IsBoreSameAsShaftLength { get; set; } = true;

		public DoubleUnitParameter ShaftLength { get; set; } = new DoubleUnitParameter(100, Length.Millimeter);

		public DoubleUnitParameter HubLength { get; set; } = new DoubleUnitParameter(100, Length.Millimeter);
		public DoubleUnitParameter AutoShaftLength { get; set; } = new DoubleUnitParameter(100, Length.Millimeter);

		public DoubleUnitParameter AutoHubLength { get; set; } = new DoubleUnitParameter(100, Length.Millimeter);

		public ConnectedPluginEntity ConnectedShaftPluginEntity { get; set; } = new ConnectedPluginEntity();

		public ConnectedPluginEntity ConnectedHubPluginEntity { get; set; } = new ConnectedPluginEntity();

		public KeyJointConnectionData KeyJointShaftConnectionData { get; set; } = new KeyJointConnectionData();

		public KeyJointConnectionData KeyJointHubConnectionData { get; set; } = new KeyJointConnectionData();

		public KeyCreationInfo KeyCreationInfo { get; set; } = new KeyCreationInfo();

		public List<Int32> AvailableShaftOuterParts { get; set; } = new List<Int32>();

		public List<Int32> AvailableShaftInnerParts { get; set; } = new List<Int32>();

		public List<Int32> AvailableWheelOuterParts { get; set; } = new List<Int32>();

		public List<Int32> AvailableWheelInnerParts { get; set; } = new List<Int32>();

		public List<String> AvailableShaftOuterPartNames { get; set; } = new List<string>();

		public List<Int32> AvailableShaftOuterPartIds { get; set; } = new List<Int32>();

		public List<String> AvailableShaftInnerPartNames { get; set; } = new List<String>();

		public List<Int32> AvailableShaftInnerPartIds { get; set; } = new List<int>();

		public List<String> AvailableWheelOuterPartNames { get; set; } = new List<string>();

		public List<Int32> AvailableWheelOuterPartIds { get; set; } = new List<Int32>();

		public List<String> AvailableWheelInnerPartNames { get; set; } = new List<string>();

		public List<Int32> AvailableWheelInnerPartIds { get; set; } = new List<int>();

		/// <summary>
		/// Both selected indexes start at -1, which matches no list position.
		/// </summary>
		public Int32 SelectedShaftPartIndex { get; set; } = -1;

		public Int32 SelectedWheelPartIndex { get; set; } = -1;

		public Int32 SelectedShaftPartId { get; set; }

		public Int32 SelectedWheelPartId { get; set; }

		public double HubConstructionOuterDiameter { get; set; }

		public BindingOptions KeyBindingOptions { get; set; }

		public BindingOptions ShaftKeywayBindingOptions { get; set; }

		public BindingOptions HubKeywayBindingOptions { get; set; }

		public TFlex.Gears.Plugin.Connector.Wheel.HubBoreType HubBoreType { get; set; } = Connector.Wheel.HubBoreType.Cylinder;

		public TFlex.Gears.Plugin.Shaft.ConeSide ConeSide { get; set; }

		public double ConeAngle { get; set; }

		public bool IsConeSlopeUsed { get; set; } = true;

		/// <summary>
		/// No method here derives this angle from ShaftSlope or the reverse. The cone formulas use
		/// only ShaftSlope.
		/// </summary>
		public DoubleUnitParameter ShaftSlopeAngle { get; set; } = new DoubleUnitParameter(2.862405, Angle.Degree);

		/// <summary>
		/// ShaftSlope is the divisor in every cone formula: an end difference is length /
		/// ShaftSlope, so 10 with a 100 mm length gives 10 mm. A zero slope yields non-finite
		/// diameters.
		/// </summary>
		public DoubleParameter ShaftSlope { get; set; } = new DoubleParameter(10);

		/// <summary>
		/// No method in this class reads this value.
		/// </summary>
		public DoubleParameter ShaftSlopeNominal { get; set; } = new DoubleParameter(1);

		/// <summary>
		/// The default shaft ends 40 and 50 over length 100 already fit ShaftSlope 10, since 100 /
		/// 10 = 10. The hub defaults below fit the same way.
		/// </summary>
		public DoubleUnitParameter CustomShaftLeftDiameter { get; set; } = new DoubleUnitParameter(40, Length.Millimeter);

		public DoubleUnitParameter CustomShaftRightDiameter { get; set; } = new DoubleUnitParameter(50, Length.Millimeter);

		public DoubleUnitParameter CustomShaftLength { get; set; } = new DoubleUnitParameter(100, Length.Millimeter);

		public DoubleUnitParameter CustomHubLeftDiameter { get; set; } = new DoubleUnitParameter(40, Length.Millimeter);

		public DoubleUnitParameter CustomHubRightDiameter { get; set; } = new DoubleUnitParameter(50, Length.Millimeter);

		public DoubleUnitParameter CustomHubLength { get; set; } = new DoubleUnitParameter(100, Length.Millimeter);

		public UsableLCSParams ShaftNativeFragmentLCSParams { get; set; } = new UsableLCSParams();

		public UsableLCSParams HubNativeFragmentLCSParams { get; set; } = new UsableLCSParams();

		public LeadingEntityOnBinding LeadingEntityOnBinding { get; set; } = LeadingEntityOnBinding.Shaft;

		/// <summary>
		/// Refills this instance from other field by field. Nested objects (connected entities,
		/// connection data, KeyCreationInfo, LCS params) are filled through their own Assign, so
		/// this instance keeps its own objects. The DoubleUnitParameter, DoubleParameter and
		/// BindingOptions properties take other's values by plain assignment. The available-part
		/// lists, AutoCylinderConeSearch and HubConstructionOuterDiameter are not taken from other.
		/// </summary>
		public void Assign(InputMenuCommonParameters other)
		{
			SelfId = other.SelfId;
			KeyType = other.KeyType;
			KeyPositioningMaster = other.KeyPositioningMaster;
			LeadingAxis = other.LeadingAxis;
			IsSubcommand = other.IsSubcommand;
			IsShaftKeywayCreatedOnPluginEntity = other.IsShaftKeywayCreatedOnPluginEntity;
			IsHubKeywayCreatedOnPluginEntity = other.IsHubKeywayCreatedOnPluginEntity;
			ShaftKeywayCreationMode = other.ShaftKeywayCreationMode;
			HubKeywayCreationMode = other.HubKeywayCreationMode;
			CreateBore = other.CreateBore;
			HasInnerHubDiameter = other.HasInnerHubDiameter;
			ShaftKeywayPath = other.ShaftKeywayPath;
			ShaftKeywayRelativePath = other.ShaftKeywayRelativePath;
			HubKeywayPath = other.HubKeywayPath;
			HubKeywayRelativePath = other.HubKeywayRelativePath;

			IsConnectedInnerSide = other.IsConnectedInnerSide;
			IsHubDiameterCustom = other.IsHubDiameterCustom;
			IsShaftDiameterCustom = other.IsShaftDiameterCustom;
			AdditionalAxialKeyOffset = other.AdditionalAxialKeyOffset;
			AngleBetweenShaftAndHubLCSs = other.AngleBetweenShaftAndHubLCSs;
			ShaftHubStartOffset = other.ShaftHubStartOffset;

			AreShaftAndHubGoDirected = other.AreShaftAndHubGoDirected;

			ShaftSideFaceLcsName = other.ShaftSideFaceLcsName;
			ShaftEndFaceLcsName = other.ShaftEndFaceLcsName;
			HubSideFaceLcsName = other.HubSideFaceLcsName;
			HubEndFaceLcsName = other.HubEndFaceLcsName;

			ShaftSideFaceLcsId = other.ShaftSideFaceLcsId;
			ShaftEndFaceLcsId = other.ShaftEndFaceLcsId;
			HubSideFaceLcsId = other.HubSideFaceLcsId;
			HubEndFaceLcsId = other.HubEndFaceLcsId;

			KeyRelativeFragmentPath = other.KeyRelativeFragmentPath;
			ShaftKeywayRelativeFragmentPath = other.ShaftKeywayRelativeFragmentPath;
			HubKeywayRelativeFragmentPath = other.HubKeywayRelativeFragmentPath;

			// Every branch calls Assign on the existing ConnectedShaftPluginEntity with a
			// ConnectedPluginEntity argument. This object keeps its own runtime type, whatever
			// type other holds.
			if (other.ConnectedShaftPluginEntity is ConnectedShaft)
			{
				ConnectedShaftPluginEntity.Assign((ConnectedPluginEntity)(other.ConnectedShaftPluginEntity as ConnectedShaft));
			}
			else if (other.ConnectedShaftPluginEntity is ConnectedWheel)
			{
				ConnectedShaftPluginEntity.Assign((ConnectedPluginEntity)(other.ConnectedShaftPluginEntity as ConnectedWheel));
			}
			else ConnectedShaftPluginEntity.Assign(other.ConnectedShaftPluginEntity);

			// The hub-side entity follows the same rule as the shaft side above.
			if (other.ConnectedHubPluginEntity is ConnectedShaft)
			{
				ConnectedHubPluginEntity.Assign((ConnectedPluginEntity)(other.ConnectedHubPluginEntity as ConnectedShaft));
			}
			else if (other.ConnectedHubPluginEntity is ConnectedWheel)
			{
				ConnectedHubPluginEntity.Assign((ConnectedPluginEntity)(other.ConnectedHubPluginEntity as ConnectedWheel));
			}
			else ConnectedHubPluginEntity.Assign(other.ConnectedHubPluginEntity);


			SelectedShaftPartIndex = other.SelectedShaftPartIndex;
			SelectedWheelPartIndex = other.SelectedWheelPartIndex;
			SelectedShaftPartId = other.SelectedShaftPartId;
			SelectedWheelPartId = other.SelectedWheelPartId;

			KeyJointShaftConnectionData.Assign(other.KeyJointShaftConnectionData);
			KeyJointHubConnectionData.Assign(other.KeyJointHubConnectionData);
			KeyCreationInfo.Assign(other.KeyCreationInfo);

			KeyBindingOptions = other.KeyBindingOptions;
			ShaftKeywayBindingOptions = other.ShaftKeywayBindingOptions;
			HubKeywayBindingOptions = other.HubKeywayBindingOptions;

			ConeAngle = other.ConeAngle;
			ShaftSlopeAngle = other.ShaftSlopeAngle;
			ShaftSlope = other.ShaftSlope;
			ShaftSlopeNominal = other.ShaftSlopeNominal;
			CustomShaftLeftDiameter = other.CustomShaftLeftDiameter;
			CustomShaftRightDiameter = other.CustomShaftRightDiameter;
			CustomShaftLength = other.CustomShaftLength;
			CustomHubLeftDiameter = other.CustomHubLeftDiameter;
			CustomHubRightDiameter = other.CustomHubRightDiameter;
			CustomHubLength = other.CustomHubLength;

			ShaftDiameter = other.ShaftDiameter;
			ShaftLength = other.ShaftLength;
			IsBoreSameAsHubLength = other.IsBoreSameAsHubLength;
			IsBoreSameAsShaftLength = other.IsBoreSameAsShaftLength;
			HubLength = other.HubLength;
			ShaftLength = other.ShaftLength;
			AutoShaftLength = other.AutoShaftLength;
			AutoHubLength = other.AutoHubLength;

			IsGeometryAcceptable = other.IsGeometryAcceptable;

			HubBoreType = other.HubBoreType;

			ConeSide = other.ConeSide;

			IsConeSlopeUsed = other.IsConeSlopeUsed;

			ShaftNativeFragmentLCSParams.Assign(other.ShaftNativeFragmentLCSParams);
			HubNativeFragmentLCSParams.Assign(other.HubNativeFragmentLCSParams);

			LeadingEntityOnBinding = other.LeadingEntityOnBinding;

			IsCreateOnlyKeyModeTurnedOn = other.IsCreateOnlyKeyModeTurnedOn;
		}

		/// <summary>
		/// This derives the left end from the middle diameter. Each end lies half a length away, so
		/// it differs by length / (2 * ShaftSlope). Example: middle 45, length 100, slope 10 gives
		/// halfDifference = 5, so the left end is 40 on the smaller side and 50 otherwise.
		/// </summary>
		public void CalculateCustomShaftLeftDiameter(double middleDiameter)
		{
			// ShaftSlope converts to double here. halfDifference is half of the full end
			// difference CustomShaftLength / ShaftSlope that CalculateConeChanges uses.
			double halfDifference = (double)CustomShaftLength / (2.0 * ShaftSlope);
            if (ConeSide == Shaft.ConeSide.Left)
            {
                CustomShaftLeftDiameter.Set(middleDiameter - halfDifference);
			}
            else
            {
                CustomShaftLeftDiameter.Set(middleDiameter + halfDifference);
			}
		}

		/// <summary>
		/// Mirrors the left-end method: with Left the right end is the larger one. Example: middle
		/// 45, length 100, slope 10 gives 50 for Left and 40 otherwise. Calling both methods with
		/// the same middle diameter makes it the average of the two ends.
		/// </summary>
		public void CalculateCustomShaftRightDiameter(double middleDiameter)
		{
            double halfDifference = (double)CustomShaftLength / (2.0 * ShaftSlope);
            if (ConeSide == Shaft.ConeSide.Left)
            {
                CustomShaftRightDiameter.Set(middleDiameter + halfDifference);
            }
            else
            {
                CustomShaftRightDiameter.Set(middleDiameter - halfDifference);
			}
		}

		/// <summary>
		/// Applies the same rule to the hub: it uses CustomHubLength but still divides by
		/// ShaftSlope. Example: middle 45, hub length 60, slope 10 gives halfDifference 3, so 42
		/// for Left and 48 otherwise.
		/// </summary>
		public void CalculateCustomHubLeftDiameter(double middleDiameter, bool areShaftAndHubCoDirected = true)
		{
			double directionSign = 1;
			double halfDifference = (double)CustomHubLength / (2.0 * ShaftSlope);
            if (ConeSide == Shaft.ConeSide.Left)
            {
                CustomHubLeftDiameter.Set(middleDiameter - directionSign*halfDifference);
            }
            else
            {
                CustomHubLeftDiameter.Set(middleDiameter + directionSign*halfDifference);
			}
		}

		/// <summary>
		/// Computes the hub's right end. With the numbers above it gives 48 for Left and 42
		/// otherwise.
		/// </summary>
		public void CalculateCustomHubRightDiameter(double middleDiameter, bool areShaftAndHubCoDirected = true)
		{
            double directionSign = 1;
            double halfDifference = (double)CustomHubLength / (2.0 * ShaftSlope);
            if (ConeSide == Shaft.ConeSide.Left)
            {
                CustomHubRightDiameter.Set(middleDiameter + directionSign * halfDifference);
            }
            else
            {
                CustomHubRightDiameter.Set(middleDiameter - directionSign * halfDifference);
			}
		}
		/// <summary>
		/// Does nothing when there is no key type model data. Key-only mode is switched on when the
		/// create-only-key option changed and neither keyway is to be created. This method never
		/// sets it back to false.
		/// </summary>
		internal void RecalculateStandardItems(KeyJointIntermediateRecalculationData data)
		{
            if (data.KeyTypeModelData == null)
            {
                return;
            }
            if (data.Options.CreateOnlyKeyChanged && !data.KeyTypeModelData.GeneralModelData.IsShaftKeywayToBeCreated
                && !data.KeyTypeModelData.GeneralModelData.IsHubKeywayToBeCreated)
            {
                IsCreateOnlyKeyModeTurnedOn = true;
            }
            // The cone step runs after the key-only check, whether or not that mode was set.
            CalculateConeChanges(data.KeyTypeModelData, data.Options);
		}

		/// <summary>
		/// Keeps the shaft cone, the hub cone and the model's shaft diameter consistent for a
		/// non-cylindrical hub bore. With Left as ConeSide the left end is the smaller one,
		/// otherwise the right end is. The branch depends on which inputs changed: shaft-led (the
		/// shaft's smaller end is kept and the rest derived from it) or hub-led (the hub's smaller
		/// end is kept and the shaft derived back from it).
		/// </summary>
		internal void CalculateConeChanges(Key.KeyTypeModelData data, KeyJointRecalculateOptions options = null)
		{
            // Returns with nothing changed when data is null or the bore is cylindrical, so
            // options are not read in that case.
            if (data == null || data.InfoModelData.HubBoreType == Connector.Wheel.HubBoreType.Cylinder)
            {
                return;
            }
            // When shaft and hub are not co-directed, the hub length is subtracted from the stored
            // offset. Example: 120 with hub length 100 gives 20; co-directed it stays 120.
            double hubStartOffset = (data.InfoModelData.AreShaftAndHubCoDirected ? data.InfoModelData.ShaftHubStartOffset : (data.InfoModelData.ShaftHubStartOffset - (double)CustomHubLength));
            // These locals start as the hub's two diameter parameters. Every hub diameter write
            // below goes through them, and the final swap exchanges their values.
            DoubleUnitParameter leftDiameter = CustomHubLeftDiameter;
            DoubleUnitParameter rightDiameter = CustomHubRightDiameter;
            // Null options or any shaft cone change selects the shaft-led path. Because this test
            // comes first, shaft edits win when shaft and hub flags are both set.
            if (options == null || options.CustomShaftLeftDiameterChanged || options.CustomShaftRightDiameterChanged
                || options.CustomShaftLengthChanged)
            {
                if (data.InfoModelData.ConeSide == Shaft.ConeSide.Left)
                {
                    // Example: shaft length 100, slope 10, left 40 gives right 50. If the shaft
                    // keyway is created, an offset of 20 puts the hub left end at 42, and hub
                    // length 100 then gives a hub right end of 52.
                    CustomShaftRightDiameter.Set((double)CustomShaftLength / ShaftSlope + (double)CustomShaftLeftDiameter);
                    if (data.GeneralModelData.IsShaftKeywayToBeCreated)
                    {
                        // The hub's left end sits hubStartOffset along the shaft cone. Its diameter
                        // grows by hubStartOffset / ShaftSlope from the shaft's left diameter.
                        leftDiameter.Set((double)CustomShaftLeftDiameter + hubStartOffset / ShaftSlope);
                    }
                    // Without a shaft keyway the hub's left diameter stays as entered, and only
                    // its right end is derived.
                    rightDiameter.Set((double)CustomHubLength / ShaftSlope + (double)leftDiameter);
                }
                else
                {
                    // Here the right end is the smaller one. Shaft right 40, length 100 and slope
                    // 10 give a shaft left of 50. Offset 20 puts the hub right end at 38, and hub
                    // length 100 puts its left end at 48.
                    CustomShaftLeftDiameter.Set((double)CustomShaftLength / ShaftSlope + (double)CustomShaftRightDiameter);
                    if (data.GeneralModelData.IsShaftKeywayToBeCreated)
                    {
                        // This mirrors the smaller-side case. Moving hubStartOffset toward the
                        // smaller end lowers the diameter by hubStartOffset / ShaftSlope.
                        rightDiameter.Set((double)CustomShaftRightDiameter - hubStartOffset / ShaftSlope);
                    }
                    leftDiameter.Set((double)CustomHubLength / ShaftSlope + (double)rightDiameter);
                }
            }
            else if (options.CustomHubLeftDiameterChanged || options.CustomHubRightDiameterChanged || options.CustomHubLengthChanged)
            {
                if (data.InfoModelData.ConeSide == Shaft.ConeSide.Left)
                {
                    // Example: hub left 42, hub length 100, slope 10 give hub right 52. If the
                    // shaft keyway is created, offset 20 gives shaft left 40, and shaft length 100
                    // then gives shaft right 50.
                    rightDiameter.Set((double)CustomHubLength / ShaftSlope + (double)leftDiameter);
                    if (data.GeneralModelData.IsShaftKeywayToBeCreated)
                    {
                        CustomShaftLeftDiameter.Set((double)leftDiameter - hubStartOffset / ShaftSlope);
                    }
                    // Without a shaft keyway the shaft's left end stays as it was, and only its
                    // right end is recomputed.
                    CustomShaftRightDiameter.Set((double)CustomShaftLength / ShaftSlope + (double)CustomShaftLeftDiameter);
                }
                else
                {
                    // Right side is the smaller end: hub right 38 gives hub left 48. With offset
                    // 20 the shaft right becomes 40, and length 100 then gives shaft left 50.
                    leftDiameter.Set((double)CustomHubLength / ShaftSlope + (double)rightDiameter);
                    if (data.GeneralModelData.IsShaftKeywayToBeCreated)
                    {
                        CustomShaftRightDiameter.Set((double)rightDiameter + hubStartOffset / ShaftSlope);
                    }
                    CustomShaftLeftDiameter.Set((double)CustomShaftLength / ShaftSlope + (double)CustomShaftRightDiameter);
                }
            }
            else if (data.InfoModelData.ConeSide == Shaft.ConeSide.Left)
            {
                CustomShaftRightDiameter.Set((double)CustomShaftLength / ShaftSlope + (double)CustomShaftLeftDiameter);
                if (data.GeneralModelData.IsShaftKeywayToBeCreated)
                {
                    leftDiameter.Set((double)CustomShaftLeftDiameter + hubStartOffset / ShaftSlope);
                }
                rightDiameter.Set((double)CustomHubLength / ShaftSlope + (double)leftDiameter);
            }
            else
            {
                CustomShaftLeftDiameter.Set((double)CustomShaftLength / ShaftSlope + (double)CustomShaftRightDiameter);
                if (data.GeneralModelData.IsShaftKeywayToBeCreated)
                {
                    rightDiameter.Set((double)CustomShaftRightDiameter - hubStartOffset / ShaftSlope);
                }
                leftDiameter.Set((double)CustomHubLength / ShaftSlope + (double)rightDiameter);
            }
            // The model's shaft diameter is the average of the shaft's two ends when the shaft
            // keyway is created, otherwise of the hub's ends. For example, 40 and 50 give 45.
            if (data.GeneralModelData.IsShaftKeywayToBeCreated)
            {
                data.AssemblyModelData.ShaftDiameter_shD = ((double)CustomShaftRightDiameter + (double)CustomShaftLeftDiameter) / 2.0;
            }
            else
            {
                data.AssemblyModelData.ShaftDiameter_shD = ((double)rightDiameter + (double)leftDiameter) / 2.0;
            }
            // For opposite directions the two hub diameters are exchanged after the average is
            // taken, which the swap does not change. A temporary parameter holds the left value
            // meanwhile, so 42 and 52 become 52 and 42.
            if (!data.InfoModelData.AreShaftAndHubCoDirected)
            {
                DoubleUnitParameter doubleUnitParameter = new DoubleUnitParameter();
                doubleUnitParameter.Assign(leftDiameter, true);
                leftDiameter.Assign(rightDiameter, true);
                rightDiameter.Assign(doubleUnitParameter, true);
            }
		}

        /// <summary>
        /// True by default and carried over by Assign. No method in this class sets it.
        /// </summary>
        public bool IsGeometryAcceptable { get; set; } = true;
    }

	/// <summary>
	/// Класс-контейнер, хранящий в себе информацию о создаваемых плагинных деталях
	/// </summary>
	public class KeyCreationInfo
	{
		/// <summary>
		/// Backing fields for Shaft and Hub. Writing them directly would skip the parent reset in
		/// the setters.
		/// </summary>
		private GearingCreationMode shaft;

		private GearingCreationMode hub;

		/// <summary>
		/// Assign does not take this value from other.
		/// </summary>
		internal KeyLeadingEntity KeyLeadingEntity { get; set; }

		/// <summary>
		/// Информация о сопряженной детали для вала
		/// </summary>
		public ParentInformation ShaftParent { get; set; } = new ParentInformation(0, 101);
		/// <summary>
		/// Информация о сопряженной детали для ступицы
		/// </summary>
		public ParentInformation HubParent { get; set; } = new ParentInformation(1, 101);
		/// <summary>
		/// Информация о скриптовой детали для вала, если была создана или найдена
		/// </summary>
		public NativeJointCommandInformation NativeShaft { get; set; } = new NativeJointCommandInformation();
		/// <summary>
		/// Информация о скриптовой детали для ступицы, если была создана или найдена
		/// </summary>
		public NativeJointCommandInformation NativeHub { get; set; } = new NativeJointCommandInformation();

		//Защита подключенных деталей от удаления в сохраненном спроектированном шпоночном соединении (для возможности его расшпонирования)

		/// <summary>
		/// Информация о сопряженной детали для вала, если есть, для удаления в случае расшпонирования
		/// </summary>
		public ParentInformation ShaftParentToDelete { get; set; } = new ParentInformation(0, 101);
		/// <summary>
		/// Информация о сопряженной детали для ступицы, если есть, для удаления в случае расшпонирования
		/// </summary>
		public ParentInformation HubParentToDelete { get; set; } = new ParentInformation(1, 101);
		/// <summary>
		/// Список скриптовых деталей для вала и ступицы, которые планируется удалить из-за соответствующих изменений
		/// </summary>
		public List<NativeJointCommandInformation> NativesToDelete { get; set; } = new List<NativeJointCommandInformation>();
		/// <summary>
		/// Setting UsingNativeCommand resets ShaftParent, and other modes leave it untouched. The
		/// reset runs on every such set, including the one from Assign.
		/// </summary>
		public GearingCreationMode Shaft
		{
			get => shaft;
			set
			{
				shaft = value;
				if (shaft == GearingCreationMode.UsingNativeCommand)
				{
					ShaftParent.Reset();
				}
			}
		}

		/// <summary>
		/// Applies the same rule to the hub: UsingNativeCommand resets HubParent.
		/// </summary>
		public GearingCreationMode Hub
		{
			get => hub; set
			{
				hub = value;
				if (hub == GearingCreationMode.UsingNativeCommand)
				{
					HubParent.Reset();
				}
			}
		}

		/// <summary>
		/// The modes are set after the parents, so a UsingNativeCommand mode in other resets the
		/// parent just taken from it. NativesToDelete becomes a new list of Copy() results, so
		/// later adds or removes on either list leave the other unchanged.
		/// </summary>
		public void Assign(KeyCreationInfo other)
		{
			ShaftParent.Assign(other.ShaftParent);
			HubParent.Assign(other.HubParent);
			NativeShaft.Assign(other.NativeShaft);
			NativeHub.Assign(other.NativeHub);
			ShaftParentToDelete.Assign(other.ShaftParentToDelete);
			HubParentToDelete.Assign(other.HubParentToDelete);
			NativesToDelete = other.NativesToDelete.Select(it => it.Copy()).ToList();
			Shaft = other.Shaft;
			Hub = other.Hub;
		}

		/// <summary>
		/// Обновить связи с ПО внутри сопряженных ПО, переданных как параметры
		/// На текущий момент сопряженные ПО - только ПО вала и ступицы, других нет
		/// Пересчитывать сопряженные детали нужно, чтобы связи в них же на другие ПО стали корректными
		/// Без этого пересоздание траектории при изменении ступицы внутри сопряженной детали лопается и падает.
		/// </summary>
		internal void UpdateReferences(TFlex.Model.Document assembly)
		{
			// The stored parent proxy ids are looked up in the assembly. A null assembly, or an id
			// that is not an ExternalOperation, leaves the variable null, and that side is
			// skipped.
			var sExOper = assembly?.GetObjectById((ObjectId)ShaftParent.ParentProxyId) as ExternalOperation;
			var wExOper = assembly?.GetObjectById((ObjectId)HubParent.ParentProxyId) as ExternalOperation;

			var shaftPO = sExOper?.ConstObject as ShaftOperation;
			if (shaftPO != null)
			{
				shaftPO.UpdateReferences(assembly);
			}

			var wheelPO = wExOper?.ConstObject as ShaftOperation;
			if (wheelPO != null)
			{
				wheelPO.UpdateReferences(assembly);
			}

		}

		/// <summary>
		/// Entity 0 is the shaft and 1 the hub. A copy of the native info is queued in
		/// NativesToDelete before the live entry is reset, so the queued copy keeps the old values.
		/// Any other number changes nothing.
		/// </summary>
		internal void RemoveNativeInformation(int entity)
		{
			if (entity == 0)
			{
				NativesToDelete.Add(NativeShaft.Copy());
				NativeShaft.Reset();
			}
			if (entity == 1)
			{
				NativesToDelete.Add(NativeHub.Copy());
				NativeHub.Reset();
			}
		}

		/// <summary>
		/// Passes exOper to ShaftParent for 0 or HubParent for 1 and returns their result. Any
		/// other number returns false and changes nothing.
		/// </summary>
		public bool SetData(ExternalOperation exOper, int entityNumber)
		{
			if (entityNumber == 0)
			{
				return ShaftParent.SetData(exOper);
			}
			else
			if (entityNumber == 1)
			{
				return HubParent.SetData(exOper);
			}
			return false;
		}

		/// <summary>
		/// Returns the live ParentInformation for 0 or 1, so changes made through it affect this
		/// instance. Other numbers return null, which callers must handle.
		/// </summary>
		internal ParentInformation GetParentInformationByEntityNumber(int entityNumber)
		{
			if (entityNumber == 0) return ShaftParent;
			if (entityNumber == 1) return HubParent;
			return null;
		}

		/// <summary>
		/// Uses the same mapping for the parents kept for deletion.
		/// </summary>
		internal ParentInformation GetParentInformationToDeleteByEntityNumber(int entityNumber)
		{
			if (entityNumber == 0) return ShaftParentToDelete;
			if (entityNumber == 1) return HubParentToDelete;
			return null;
		}

		/// <summary>
		/// Scans parent.Steps in order and returns the index of the first step whose IsEnabled is
		/// true. Returns -1 when none is, or when Steps is empty.
		/// </summary>
		internal static int FindFirstEmptyStep(ParentInformation parent)
		{
			for (int i = 0; i < parent.Steps.Count; i++)
			{
				if (parent.Steps.ElementAt(i).IsEnabled)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Обработка случая, когда фиксированным является сопряженная деталь,
		/// </summary>
		internal void UpdateIfSubcommand(bool isSubcommand)
		{
			// As a subcommand, a Subcommand mode on either side becomes OnPluginDetail. The
			// setters run but reset no parent, because the new mode is not UsingNativeCommand.
			// Outside a subcommand nothing changes.
			if (isSubcommand && Hub == GearingCreationMode.Subcommand)
			{
				Hub = GearingCreationMode.OnPluginDetail;
			}
			if(isSubcommand && Shaft == GearingCreationMode.Subcommand)
			{
				Shaft = GearingCreationMode.OnPluginDetail;
			}
		}
	}
}
