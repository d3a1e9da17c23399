/*
 * Holds the editable parameters of every disk in a wheel as parallel per-disk collections, where
 * position i in each collection describes disk i. Numeric parameters live in RealParameterArray
 * properties, which the private RealParametersArrays property gathers into one wrapper so Insert,
 * Remove and Resize can shift them together. Flags, enums, ids and paths live in plain lists,
 * handled one by one in the same methods. Each of Insert, Remove and Resize calls the base class
 * first, then the wrapped arrays, then every list, so all collections keep one count. Assign
 * copies the lists from another instance, and the Update methods write single values at a given
 * disk index.
 */
using System.Collections.Generic;
using System.Windows;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Every collection here is indexed by disk, so code that adds or drops a disk must go through
    /// Insert, Remove or Resize. Editing one list directly leaves it a different length from the
    /// others and puts later indices out of step.
    /// </summary>
    public class DiskInput : WheelEntityInput
    {
        public DiskInput() : base()
        {

        }

        /// <summary>
        /// Builds a new wrapper on every read from the current values of all 49 RealParameterArray
        /// properties, so an array replaced through its setter is picked up by the next Insert,
        /// Remove or Resize. Any RealParameterArray property added to the class must also be passed
        /// here, or it will not grow or shrink with the disk count.
        /// </summary>
        RealParametersArrays RealParametersArrays
        {
            get
            {
                return new RealParametersArrays(
                    Thickness,
                    ConnectionRadiusesValue,
                    ConnectionFacetValues,
                    ConnectionFacetAngles,
                    ConnectionFacet1Values,
                    ConnectionFacet2Values,
                    Tilt,
                    OffsetsX,
                    InnerDiameter,
                    OuterDiameter,
                    BindingOffsetsX,
                    OuterLocalOffsetsX,
                    InnerLocalOffsetsX,

                    NumberOfLeftRibs,
                    LeftRibsFacetRadius,
                    LeftRibsHeight,
                    LeftRibsOuterLength,
                    LeftRibsInnerLength,
                    LeftRibsWidth,
                    LeftRibsRotationAngle,
                    LeftRibsConnectionRadius,
                    LeftRibsPatternTaper,

                    NumberOfRightRibs,
                    RightRibsFacetRadius,
                    RightRibsHeight,
                    RightRibsOuterLength,
                    RightRibsInnerLength,
                    RightRibsWidth,
                    RightRibsRotationAngle,
                    RightRibsConnectionRadius,
                    RightRibsPatternTaper,

                    ManufactoringLinearOffsetX,
                    ManufactoringLinearOffsetY,
                    ManufactoringLinearOffsetZ,
                    ManufactoringAngularOffsetX,
                    ManufactoringAngularOffsetY,
                    ManufactoringAngularOffsetZ,


                    LeftRibsManufactoringLinearOffsetX,
                    LeftRibsManufactoringLinearOffsetY,
                    LeftRibsManufactoringLinearOffsetZ,
                    LeftRibsManufactoringAngularOffsetX,
                    LeftRibsManufactoringAngularOffsetY,
                    LeftRibsManufactoringAngularOffsetZ,

                    RightRibsManufactoringLinearOffsetX,
                    RightRibsManufactoringLinearOffsetY,
                    RightRibsManufactoringLinearOffsetZ,
                    RightRibsManufactoringAngularOffsetX,
                    RightRibsManufactoringAngularOffsetY,
                    RightRibsManufactoringAngularOffsetZ
                );
            }
        }

        /// <summary>
        /// Adds a disk at index across all collections. Each plain list gets the value shown for a
        /// new disk: for example, snapping to the nearest hub and rim is on, ribs are off, both
        /// connection types are BySelection, and facet edges are Rounded with LengthAngle
        /// parameters.
        /// </summary>
        public override void Insert(int index)
        {
            base.Insert(index);

            // Inserts into all 49 numeric arrays at once through a freshly built wrapper. The
            // value each array gets comes from that RealParameterArray, which was built with a
            // number and, for most, a unit.
            RealParametersArrays.Insert(index);

            HasBinding.Insert(index, false);
            SnapDiskToNearestHub.Insert(index, true);
            SnapDiskToNearestRim.Insert(index, true);

            SameAsLeft.Insert(index, false);
            // New disks start with spoke contact set to None.
            SpokeContactWithDiscSides.Insert(index, Connector.Wheel.SpokeContactWithDiscSide.None);
            AreUniversalFacetSettingsUsed.Insert(index, false);
            // New disks get an empty prototype path string, the same value Resize passes for added
            // entries.
            PrototypePathString.Insert(index, string.Empty);
            AreLeftRibsEnabled.Insert(index, false);
            AreRightRibsEnabled.Insert(index, false);
            LeftRibsSnapToHub.Insert(index, true);
            LeftRibsSnapToRim.Insert(index, true);
            RightRibsSnapToHub.Insert(index, true);
            RightRibsSnapToRim.Insert(index, true);
            IsDiskReversed.Insert(index, false);
            ConnectedHubIds.Insert(index, 0);
            ConnectedRimIds.Insert(index, 0);
            // Each new disk gets its own new ConnectedSlots object rather than a shared one, so
            // changing one disk's slots leaves the others alone.
            ConnectedSlots.Insert(index, new ConnectedSlots());
            TypeOfDiskConnectionToHubs.Insert(index, Connector.Wheel.TypeOfDiskConnectionToEntity.BySelection);
            TypeOfDiskConnectionToRims.Insert(index, Connector.Wheel.TypeOfDiskConnectionToEntity.BySelection);
            SnapDiskToHubMiddle.Insert(index, true);
            SnapDiskToRimMiddle.Insert(index, true);
            IsHubSliderVisible.Insert(index, false);
            IsRimSliderVisible.Insert(index, false);
            FacetConnectionEdgeTypes.Insert(index, Connector.Wheel.FacetEdgeType.Rounded);
            FacetConnectionEdgeParameters.Insert(index, Connector.Wheel.FacetParametersType.LengthAngle);
        }

        /// <summary>
        /// Drops the disk at index from every collection and shifts later disks down by one. For
        /// example, with five disks removing index 2 makes old disk 3 the new disk 2 and old disk 4
        /// the new disk 3 in every list. index must name an existing disk, since List.RemoveAt
        /// throws ArgumentOutOfRangeException otherwise.
        /// </summary>
        public override void Remove(int index)
        {
            base.Remove(index);

            // Shortens all numeric arrays in one step through a freshly built wrapper.
            RealParametersArrays.Remove(index);

            HasBinding.RemoveAt(index);
            SnapDiskToNearestHub.RemoveAt(index);
            SnapDiskToNearestRim.RemoveAt(index);

            SameAsLeft.RemoveAt(index);
            SpokeContactWithDiscSides.RemoveAt(index);
            AreUniversalFacetSettingsUsed.RemoveAt(index);
            PrototypePathString.RemoveAt(index);
            AreLeftRibsEnabled.RemoveAt(index);
            AreRightRibsEnabled.RemoveAt(index);
            LeftRibsSnapToHub.RemoveAt(index);
            LeftRibsSnapToRim.RemoveAt(index);
            RightRibsSnapToHub.RemoveAt(index);
            RightRibsSnapToRim.RemoveAt(index);
            IsDiskReversed.RemoveAt(index);
            ConnectedHubIds.RemoveAt(index);
            ConnectedRimIds.RemoveAt(index);
            ConnectedSlots.RemoveAt(index);
            TypeOfDiskConnectionToHubs.RemoveAt(index);
            TypeOfDiskConnectionToRims.RemoveAt(index);
            SnapDiskToHubMiddle.RemoveAt(index);
            SnapDiskToRimMiddle.RemoveAt(index);
            IsHubSliderVisible.RemoveAt(index);
            IsRimSliderVisible.RemoveAt(index);
            FacetConnectionEdgeTypes.RemoveAt(index);
            FacetConnectionEdgeParameters.RemoveAt(index);
        }

        /// <summary>
        /// Sets every collection to newCount entries. Unlike Insert, it leaves the values for added
        /// entries to GeneralUtils.Utils.Resize and passes an explicit value only for
        /// PrototypePathString.
        /// </summary>
        public override void Resize(int newCount)
        {
            base.Resize(newCount);

            RealParametersArrays.Resize(newCount);

            GeneralUtils.Utils.Resize(HasBinding, newCount);
            GeneralUtils.Utils.Resize(SnapDiskToNearestHub, newCount);
            GeneralUtils.Utils.Resize(SnapDiskToNearestRim, newCount);

            GeneralUtils.Utils.Resize(SameAsLeft, newCount);
            GeneralUtils.Utils.Resize(SpokeContactWithDiscSides, newCount);
            GeneralUtils.Utils.Resize(AreUniversalFacetSettingsUsed, newCount);
            // Passes string.Empty explicitly, the value Insert uses for a new prototype path.
            GeneralUtils.Utils.Resize(PrototypePathString, newCount, string.Empty);
            GeneralUtils.Utils.Resize(AreLeftRibsEnabled, newCount);
            GeneralUtils.Utils.Resize(AreRightRibsEnabled, newCount);
            GeneralUtils.Utils.Resize(LeftRibsSnapToHub, newCount);
            GeneralUtils.Utils.Resize(LeftRibsSnapToRim, newCount);
            GeneralUtils.Utils.Resize(RightRibsSnapToHub, newCount);
            GeneralUtils.Utils.Resize(RightRibsSnapToRim, newCount);
            GeneralUtils.Utils.Resize(IsDiskReversed, newCount);
            GeneralUtils.Utils.Resize(ConnectedHubIds, newCount);
            GeneralUtils.Utils.Resize(ConnectedRimIds, newCount);
            GeneralUtils.Utils.Resize(ConnectedSlots, newCount);
            GeneralUtils.Utils.Resize(TypeOfDiskConnectionToHubs, newCount);
            GeneralUtils.Utils.Resize(TypeOfDiskConnectionToRims, newCount);
            GeneralUtils.Utils.Resize(SnapDiskToHubMiddle, newCount);
            GeneralUtils.Utils.Resize(SnapDiskToRimMiddle, newCount);
            GeneralUtils.Utils.Resize(IsHubSliderVisible, newCount);
            GeneralUtils.Utils.Resize(IsRimSliderVisible, newCount);
            GeneralUtils.Utils.Resize(FacetConnectionEdgeTypes, newCount);
            GeneralUtils.Utils.Resize(FacetConnectionEdgeParameters, newCount);
        }

        /// <summary>
        /// Replaces each plain list with a new List holding other's elements, so a later Insert,
        /// Remove or Resize on either instance does not change the other's lists. The List copy
        /// constructor copies element values, so if ConnectedSlots is a class, both instances refer
        /// to the same ConnectedSlots objects.
        /// </summary>
        public void Assign(DiskInput other)
        {
            base.Assign(other);

            HasBinding = new List<bool>(other.HasBinding);
            SnapDiskToNearestHub = new List<bool>(other.SnapDiskToNearestHub);
            SnapDiskToNearestRim = new List<bool>(other.SnapDiskToNearestRim);

            SameAsLeft = new List<bool>(other.SameAsLeft);
            SpokeContactWithDiscSides = new List<Connector.Wheel.SpokeContactWithDiscSide>(other.SpokeContactWithDiscSides);
            AreUniversalFacetSettingsUsed = new List<bool>(other.AreUniversalFacetSettingsUsed);
            PrototypePathString = new List<string>(other.PrototypePathString);
            AreLeftRibsEnabled = new List<bool>(other.AreLeftRibsEnabled);
            AreRightRibsEnabled = new List<bool>(other.AreRightRibsEnabled);
            LeftRibsSnapToHub = new List<bool>(other.LeftRibsSnapToHub);
            LeftRibsSnapToRim = new List<bool>(other.LeftRibsSnapToRim);
            RightRibsSnapToHub = new List<bool>(other.RightRibsSnapToHub);
            RightRibsSnapToRim = new List<bool>(other.RightRibsSnapToRim);
            IsDiskReversed = new List<bool>(other.IsDiskReversed);
            ConnectedHubIds = new List<int>(other.ConnectedHubIds);
            ConnectedRimIds = new List<int>(other.ConnectedRimIds);
            ConnectedSlots = new List<ConnectedSlots>(other.ConnectedSlots);
            TypeOfDiskConnectionToHubs = new List<Connector.Wheel.TypeOfDiskConnectionToEntity>(other.TypeOfDiskConnectionToHubs);
            TypeOfDiskConnectionToRims = new List<Connector.Wheel.TypeOfDiskConnectionToEntity>(other.TypeOfDiskConnectionToRims);
            SnapDiskToHubMiddle = new List<bool>(other.SnapDiskToHubMiddle);
            SnapDiskToRimMiddle = new List<bool>(other.SnapDiskToRimMiddle);
            IsHubSliderVisible = new List<bool>(other.IsHubSliderVisible);
            IsRimSliderVisible = new List<bool>(other.IsRimSliderVisible);
            FacetConnectionEdgeTypes = new List<Connector.Wheel.FacetEdgeType>(other.FacetConnectionEdgeTypes);
            FacetConnectionEdgeParameters = new List<Connector.Wheel.FacetParametersType>(other.FacetConnectionEdgeParameters);
        }

        /// <summary>
        /// Returns the resource string IDS_Wheel_Model_Disk as the disk model prefix; the text
        /// itself comes from the plugin's resources.
        /// </summary>
        public override string SetEntityModelPrefix() => Resources.IDS_Wheel_Model_Disk;



        /// <summary>
        /// Writes value into the OffsetsX entry for the disk at index, which must refer to an
        /// existing entry in Parameters.
        /// </summary>
        public void UpdateOffsetX(double value, int index)
        {
            OffsetsX.Parameters[index].Set(value);
        }

        /// <summary>
        /// Converts a slope angle to the stored tilt by subtracting 90. A slope of 90 stores tilt
        /// 0, which is the Tilt default, and a slope of 75 stores -15.
        /// </summary>
        public void UpdateSlope(double value, int index)
        {
            Tilt.Parameters[index].Set(value - 90);
        }

        /// <summary>
        /// Works the same way as UpdateOffsetX, writing the inner diameter for the disk at index.
        /// </summary>
        public void UpdateInnerDiameter(double value, int index)
        {
            InnerDiameter.Parameters[index].Set(value);
        }

        /// <summary>
        /// Writes the outer diameter for the disk at index.
        /// </summary>
        public void UpdateOuterDiameter(double value, int index)
        {
            OuterDiameter.Parameters[index].Set(value);
        }

        /// <summary>
        /// Builds one display name per entry in Names and keeps their order, so result[i] belongs
        /// to the same entry as Names[i].
        /// </summary>
        public List<string> CreateDiskNamesList()
        {
            var result = new List<string>();

            for (int i = 0; i < Names.Count; i++)
            {
                // A user-defined name is used when there is one; otherwise the placeholder name is
                // used. Every entry therefore yields a string and none is skipped.
                if (Names[i].IsUserDefined)
                {
                    result.Add(Names[i].Name);
                }
                else
                {
                    result.Add(Names[i].PlaceHolderName);
                }
            }

            // An empty Names gives an empty list, not null.
            return result;
        }

        #region Параметры
        /// <summary>
        /// Each RealParameterArray below is built with a number and, for most, a unit from
        /// StandardUnits. All of them are listed in RealParametersArrays, so they change size with
        /// the disk count.
        /// </summary>
        public RealParameterArray Thickness { get; set; } = new RealParameterArray(20, StandardUnits.Length.Millimeter);
        public RealParameterArray ConnectionRadiusesValue { get; set; } = new RealParameterArray(5, StandardUnits.Length.Millimeter);
        public RealParameterArray ConnectionFacetValues { get; set; } = new RealParameterArray(1, StandardUnits.Length.Millimeter);
        public RealParameterArray ConnectionFacetAngles { get; set; } = new RealParameterArray(45, StandardUnits.Angle.Degree);
        public RealParameterArray ConnectionFacet1Values { get; set; } = new RealParameterArray(1, StandardUnits.Length.Millimeter);
        public RealParameterArray ConnectionFacet2Values { get; set; } = new RealParameterArray(1, StandardUnits.Length.Millimeter);
        /// <summary>
        /// Tilt is stored in degrees as the slope minus 90; see UpdateSlope.
        /// </summary>
        public RealParameterArray Tilt { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Degree);
        public RealParameterArray OffsetsX { get; set; } = new RealParameterArray(45, StandardUnits.Length.Millimeter);
        public RealParameterArray InnerDiameter { get; set; } = new RealParameterArray(140, StandardUnits.Length.Millimeter);
        public RealParameterArray OuterDiameter { get; set; } = new RealParameterArray(210, StandardUnits.Length.Millimeter);
        public RealParameterArray BindingOffsetsX { get; set; } = new RealParameterArray(0, StandardUnits.Length.Millimeter);
        public RealParameterArray OuterLocalOffsetsX { get; set; } = new RealParameterArray(30, StandardUnits.Length.Millimeter);
        public RealParameterArray InnerLocalOffsetsX { get; set; } = new RealParameterArray(30, StandardUnits.Length.Millimeter);

        public RealParameterArray ManufactoringLinearOffsetX { get; set; } = new RealParameterArray(0, StandardUnits.Length.Millimeter);
        public RealParameterArray ManufactoringLinearOffsetY { get; set; } = new RealParameterArray(0, StandardUnits.Length.Millimeter);
        public RealParameterArray ManufactoringLinearOffsetZ { get; set; } = new RealParameterArray(0, StandardUnits.Length.Millimeter);
        public RealParameterArray ManufactoringAngularOffsetX { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Deg);
        public RealParameterArray ManufactoringAngularOffsetY { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Deg);
        public RealParameterArray ManufactoringAngularOffsetZ { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Deg);
        /// <summary>
        /// The plain lists from here on start empty and are filled only through Insert and Resize,
        /// one entry per disk. Each of them appears in Insert, Remove, Resize and Assign, so a new
        /// list must be added to all four.
        /// </summary>
        public List<bool> HasBinding { get; set; } = new List<bool>();
        public List<bool> SnapDiskToNearestHub { get; set; } = new List<bool>();
        public List<bool> SnapDiskToNearestRim { get; set; } = new List<bool>();

        /// <summary>
        /// Both connection types start as BySelection for a disk added by Insert.
        /// </summary>
        public List<Connector.Wheel.TypeOfDiskConnectionToEntity> TypeOfDiskConnectionToHubs { get; set; } = new List<Connector.Wheel.TypeOfDiskConnectionToEntity>();
        public List<Connector.Wheel.TypeOfDiskConnectionToEntity> TypeOfDiskConnectionToRims { get; set; } = new List<Connector.Wheel.TypeOfDiskConnectionToEntity>();
        public List<bool> SnapDiskToHubMiddle { get; set; } = new List<bool>();
        public List<bool> SnapDiskToRimMiddle { get; set; } = new List<bool>();
        public List<bool> IsHubSliderVisible { get; set; } = new List<bool>();
        public List<bool> IsRimSliderVisible { get; set; } = new List<bool>();
        /// <summary>
        /// Insert adds 0 to both id lists for a new disk.
        /// </summary>
        public List<int> ConnectedHubIds { get; set; } = new List<int>();
        public List<int> ConnectedRimIds { get; set; } = new List<int>();
        /// <summary>
        /// Holds one ConnectedSlots object per disk; Insert creates a fresh one for each new disk.
        /// </summary>
        public List<ConnectedSlots> ConnectedSlots { get; set; } = new List<ConnectedSlots>();

        public List<Connector.Wheel.SpokeContactWithDiscSide> SpokeContactWithDiscSides { get; set; } = new List<Connector.Wheel.SpokeContactWithDiscSide>();

        public List<bool> AreUniversalFacetSettingsUsed { get; set; } = new List<bool>();

        public List<Connector.Wheel.FacetEdgeType> FacetConnectionEdgeTypes { get; set; } = new List<Connector.Wheel.FacetEdgeType>();

        public List<Connector.Wheel.FacetParametersType> FacetConnectionEdgeParameters { get; set; } = new List<Connector.Wheel.FacetParametersType>();

        /// <summary>
        /// Holds one path string per disk, empty for disks added by Insert or Resize.
        /// </summary>
        public List<string> PrototypePathString { get; set; } = new List<string>();

        public List<bool> AreLeftRibsEnabled { get; set; } = new List<bool>();

        public List<bool> AreRightRibsEnabled { get; set; } = new List<bool>();

        /// <summary>
        /// Starts false for each disk added by Insert.
        /// </summary>
        public List<bool> IsDiskReversed { get; set; } = new List<bool>();

        public List<bool> LeftRibsSnapToHub { get; set; } = new List<bool>();
        public List<bool> LeftRibsSnapToRim { get; set; } = new List<bool>();
        /// <summary>
        /// The rib count and the next two arrays are built with a number only, with no unit
        /// argument.
        /// </summary>
        public RealParameterArray NumberOfLeftRibs { get; set; } = new RealParameterArray(6);
        public RealParameterArray LeftRibsFacetRadius { get; set; } = new RealParameterArray(1);
        public RealParameterArray LeftRibsHeight { get; set; } = new RealParameterArray(100);
        public RealParameterArray LeftRibsOuterLength { get; set; } = new RealParameterArray(20, StandardUnits.Length.Millimeter);
        public RealParameterArray LeftRibsInnerLength { get; set; } = new RealParameterArray(40, StandardUnits.Length.Millimeter);
        public RealParameterArray LeftRibsWidth { get; set; } = new RealParameterArray(10, StandardUnits.Length.Millimeter);
        public RealParameterArray LeftRibsRotationAngle { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Degree);
        public RealParameterArray LeftRibsConnectionRadius { get; set; } = new RealParameterArray(5, StandardUnits.Length.Millimeter);
        public RealParameterArray LeftRibsPatternTaper { get; set; } = new RealParameterArray(5, StandardUnits.Angle.Degree);
        public RealParameterArray LeftRibsManufactoringLinearOffsetX { get; set; } = new RealParameterArray(0, StandardUnits.Length.Millimeter);
        public RealParameterArray LeftRibsManufactoringLinearOffsetY { get; set; } = new RealParameterArray(0, StandardUnits.Length.Millimeter);
        public RealParameterArray LeftRibsManufactoringLinearOffsetZ { get; set; } = new RealParameterArray(0, StandardUnits.Length.Millimeter);
        public RealParameterArray LeftRibsManufactoringAngularOffsetX { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Deg);
        public RealParameterArray LeftRibsManufactoringAngularOffsetY { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Deg);
        public RealParameterArray LeftRibsManufactoringAngularOffsetZ { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Deg);

        public List<bool> RightRibsSnapToHub { get; set; } = new List<bool>();
        public List<bool> RightRibsSnapToRim { get; set; } = new List<bool>();
        /// <summary>
        /// Starts false for disks added by Insert.
        /// </summary>
        public List<bool> SameAsLeft { get; set; } = new List<bool>();
        /// <summary>
        /// The right-rib arrays are built with the same values as the matching left-rib ones.
        /// </summary>
        public RealParameterArray NumberOfRightRibs { get; set; } = new RealParameterArray(6);
        public RealParameterArray RightRibsFacetRadius { get; set; } = new RealParameterArray(1);
        public RealParameterArray RightRibsHeight { get; set; } = new RealParameterArray(100);
        public RealParameterArray RightRibsOuterLength { get; set; } = new RealParameterArray(20, StandardUnits.Length.Millimeter);
        public RealParameterArray RightRibsInnerLength { get; set; } = new RealParameterArray(40, StandardUnits.Length.Millimeter);
        public RealParameterArray RightRibsWidth { get; set; } = new RealParameterArray(10, StandardUnits.Length.Millimeter);
        public RealParameterArray RightRibsRotationAngle { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Degree);
        public RealParameterArray RightRibsConnectionRadius { get; set; } = new RealParameterArray(5, StandardUnits.Length.Millimeter);
        public RealParameterArray RightRibsPatternTaper { get; set; } = new RealParameterArray(5, StandardUnits.Angle.Degree);
        public RealParameterArray RightRibsManufactoringLinearOffsetX { get; set; } = new RealParameterArray(0, StandardUnits.Length.Millimeter);
        public RealParameterArray RightRibsManufactoringLinearOffsetY { get; set; } = new RealParameterArray(0, StandardUnits.Length.Millimeter);
        public RealParameterArray RightRibsManufactoringLinearOffsetZ { get; set; } = new RealParameterArray(0, StandardUnits.Length.Millimeter);
        public RealParameterArray RightRibsManufactoringAngularOffsetX { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Deg);
        public RealParameterArray RightRibsManufactoringAngularOffsetY { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Deg);
        public RealParameterArray RightRibsManufactoringAngularOffsetZ { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Deg);
        #endregion
    }
}
