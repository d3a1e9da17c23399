using System.Collections.Generic;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model.Units;
using TFlex.Model.Model3D;
using System.Linq;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Model-level wheel inputs: facet defaults, weld and simplification flags, binding and LCS
    /// identifiers, the leading-axis direction and view state. The nested FacetParameters and
    /// WheelBindingMaster objects are created with the instance, and Assign fills them in place
    /// rather than replacing them, so code holding references to them keeps seeing current values.
    /// </summary>
    public class ModelInputPostRelease
    {
        // Model
        public string Name { get; set; }
        /// <summary>
        /// Created eagerly because Assign calls FacetConstructionUniversal.Assign on this
        /// instance's object; replacing it with null through the public setter makes the next
        /// Assign throw NullReferenceException.
        /// </summary>
        public FacetParameters FacetConstructionUniversal { get; set; } = new FacetParameters();
        public FacetParameters FacetConnectionUniversal { get; set; } = new FacetParameters();
        public bool IsWeldConstruction { get; set; }
        public bool AreWeildSeamsCreated { get; set; } = true;
        public bool IsGeometrySimplified { get; set; }
        public bool IsLeadingReferenceChanged { get; set; }
        public ulong LeadingBindingID { get; set; }
        public ulong PreviousLeadingBindingID { get; set; }
        public ulong BaseLCSID { get; set; }
        public ulong PermanentBindingID { get; set; }
        public double LeadingPositioningRotationValue { get; set; }
        public int LeadingPositioningRotationIndex { get; set; } = -1;
        /// <summary>
        /// The leading-axis direction is kept as three separate doubles; Assign copies X, Y and Z
        /// together, so a copied direction never mixes components from two instances.
        /// </summary>
        public double LeadingAxisDirectionX { get; set; }
        public double LeadingAxisDirectionY { get; set; }
        public double LeadingAxisDirectionZ { get; set; }
        public LeadingAxis LeadingAxis { get; set; }
        public bool BaseLCSReverse { get; set; }
        public LeadingAxis ModelLeadingAxis { get; set; }
        public double LeadingBindingOffset { get; set; }
        /// <summary>
        /// Starts as a zero-degree angle with an explicit degree unit, like the angular parameters
        /// of the part classes below.
        /// </summary>
        public RealParameter PatternTaper { get; set; } = new RealParameter(0, StandardUnits.Angle.Degree);
        public int NumberOfHubSubAssembles { get; set; }
        /// <summary>
        /// Owned nested object: Assign copies into it through WheelBindingMaster.Assign, so its
        /// reference stays stable for the lifetime of this instance.
        /// </summary>
        public WheelBindingMaster BindingMaster { get; set; } = new WheelBindingMaster();
        public bool AreConnectedEntitiesInFullMode { get; set; } = true;
        public bool AreBindingLCSsOnSameAxis { get; set; } = true;
        public bool IsInUpdateMode { get; set; }

        public PreviewDrawingMode PreviewDrawingMode { get; set; }

        // View
        public ProfileView ProfileView { get; set; }
        public ViewSelector ViewSelector { get; set; }

        // Public methods
        internal void Assign(ModelInputPostRelease other)
        {
            Name = other.Name;
            // Assigned into the existing object, not swapped by reference, so the two instances
            // never share one FacetParameters after the call.
            FacetConstructionUniversal.Assign(other.FacetConstructionUniversal);
            FacetConnectionUniversal.Assign(other.FacetConnectionUniversal);
            IsWeldConstruction = other.IsWeldConstruction;
            AreWeildSeamsCreated = other.AreWeildSeamsCreated;
            IsGeometrySimplified = other.IsGeometrySimplified;
            IsLeadingReferenceChanged = other.IsLeadingReferenceChanged;
            LeadingBindingID = other.LeadingBindingID;
            BaseLCSID = other.BaseLCSID;
            PermanentBindingID = other.PermanentBindingID;
            PreviousLeadingBindingID = other.PreviousLeadingBindingID;
            LeadingAxisDirectionX = other.LeadingAxisDirectionX;
            LeadingAxisDirectionY = other.LeadingAxisDirectionY;
            LeadingAxisDirectionZ = other.LeadingAxisDirectionZ;
            LeadingAxis = other.LeadingAxis;
            ModelLeadingAxis = other.ModelLeadingAxis;
            BaseLCSReverse = other.BaseLCSReverse;
            LeadingBindingOffset = other.LeadingBindingOffset;
            BindingMaster.Assign(other.BindingMaster);
            AreConnectedEntitiesInFullMode = other.AreConnectedEntitiesInFullMode;
            AreBindingLCSsOnSameAxis = other.AreBindingLCSsOnSameAxis;
            PreviewDrawingMode = other.PreviewDrawingMode;
            ProfileView = other.ProfileView;
        }
    }


    /// <summary>
    /// Hub part input that keeps its steps in three separate lists, one per StepSide. Lookups go
    /// through GetStep, which range-checks the index per side and returns null instead of throwing
    /// when it is out of range.
    /// </summary>
    public class HubPartInput : GeneralPartInput
    {
        // Hub inner entities part
        public ulong HubStartBindingId { get; set; }


        /// <summary>
        /// Overload of Assign for hub parts. A call through a variable typed as WheelPartInput or
        /// GeneralPartInput binds to the base overload at compile time and copies only the base
        /// fields, not the step lists or HubStartBindingId.
        /// </summary>
        public void Assign(HubPartInput other)
        {
            // Resolves to GeneralPartInput.Assign, which forwards to WheelPartInput.Assign, so ID,
            // Name, IsCreated, IsInitStage and PrototypePathString are copied first.
            base.Assign(other);
            // Builds new lists from the other instance's contents, so later adds or removes on
            // either side do not affect the other. The list constructor copies entries as they
            // are, without a per-step Assign. A null source list throws ArgumentNullException.
            OuterSteps = new List<HubStepInput>(other.OuterSteps);
            MiddleSteps = new List<HubStepInput>(other.MiddleSteps);
            InnerSteps = new List<HubStepInput>(other.InnerSteps);
            HubStartBindingId = other.HubStartBindingId;
        }

        /// <summary>
        /// Counts read the lists directly; a freshly constructed instance reports 0 for each side
        /// because the lists are initialised empty.
        /// </summary>
        public int GetNumberOfInnerSteps() => InnerSteps.Count;

        public int GetNumberOfMiddleSteps() => MiddleSteps.Count;

        public int GetNumberOfOuterSteps() => OuterSteps.Count;

        /// <summary>
        /// True only when GetStep returns non-null. An out-of-range index, an unknown side and a
        /// null entry stored in the list all read as "no step".
        /// </summary>
        public bool DoesStepExist(StepSide stepSide, int stepIndex) => GetStep(stepSide, stepIndex) != null;

        /// <summary>
        /// Example: with three inner steps, GetStep(StepSide.Inner, 2) returns the third entry,
        /// GetStep(StepSide.Inner, 3) returns null because 3 &gt;= 3, and GetStep(StepSide.Inner,
        /// -1) returns null before the switch is reached.
        /// </summary>
        public HubStepInput GetStep(StepSide stepSide, int stepIndex)
        {
            // The negative-index guard is shared by every side, so the per-side checks only test
            // the upper bound.
            if (stepIndex < 0)
                return null;

            switch (stepSide)
            {
                case StepSide.Inner:
                    if (stepIndex >= GetNumberOfInnerSteps())
                        return null;
                    // ElementAt on a List uses the list's indexer; since the index is already
                    // known to be in range, no ArgumentOutOfRangeException can come from here.
                    return InnerSteps.ElementAt(stepIndex);

                case StepSide.Middle:
                    if (stepIndex >= GetNumberOfMiddleSteps())
                        return null;
                    return MiddleSteps.ElementAt(stepIndex);

                case StepSide.Outer:
                    if (stepIndex >= GetNumberOfOuterSteps())
                        return null;
                    return OuterSteps.ElementAt(stepIndex);

                // Covers StepSide values outside the three named cases, for example an integer
                // cast to the enum, by returning null rather than throwing.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Initialised to empty lists so the count methods and GetStep work on a new instance; the
        /// public setters accept any list, and a null one makes Count throw NullReferenceException.
        /// </summary>
        public List<HubStepInput> OuterSteps { get; set; } = new List<HubStepInput>();
        public List<HubStepInput> MiddleSteps { get; set; } = new List<HubStepInput>();
        public List<HubStepInput> InnerSteps { get; set; } = new List<HubStepInput>();
    }


    /// <summary>
    /// Rim counterpart of HubPartInput with the same three-list layout and the same GetStep range
    /// rules, typed with RimStepInput; a change to one class's lookup or copy logic has no effect
    /// on the other.
    /// </summary>
    public class RimPartInput : GeneralPartInput
    {
        // Rim parameters
        public ulong RimStartBindingId { get; set; }


        /// <summary>
        /// Same copy order as the hub version: base fields first, then three freshly built step
        /// lists, then RimStartBindingId.
        /// </summary>
        public void Assign(RimPartInput other)
        {
            base.Assign(other);
            // New lists built from the source lists, so edits to either instance's list membership
            // stay separate; a null source list throws ArgumentNullException.
            OuterSteps = new List<RimStepInput>(other.OuterSteps);
            MiddleSteps = new List<RimStepInput>(other.MiddleSteps);
            InnerSteps = new List<RimStepInput>(other.InnerSteps);
            RimStartBindingId = other.RimStartBindingId;
        }

        public int GetNumberOfInnerSteps() => InnerSteps.Count;

        public int GetNumberOfMiddleSteps() => MiddleSteps.Count;

        public int GetNumberOfOuterSteps() => OuterSteps.Count;

        public bool DoesStepExist(StepSide stepSide, int stepIndex) => GetStep(stepSide, stepIndex) != null;

        /// <summary>
        /// Returns null for a negative index, an index at or past the side's count, or an unknown
        /// side; otherwise returns the entry at that zero-based position.
        /// </summary>
        public RimStepInput GetStep(StepSide stepSide, int stepIndex)
        {
            if (stepIndex < 0)
                return null;

            switch (stepSide)
            {
                case StepSide.Inner:
                    if (stepIndex >= GetNumberOfInnerSteps())
                        return null;
                    return InnerSteps.ElementAt(stepIndex);

                case StepSide.Middle:
                    if (stepIndex >= GetNumberOfMiddleSteps())
                        return null;
                    return MiddleSteps.ElementAt(stepIndex);

                case StepSide.Outer:
                    if (stepIndex >= GetNumberOfOuterSteps())
                        return null;
                    return OuterSteps.ElementAt(stepIndex);

                default:
                    return null;
            }
        }

        public List<RimStepInput> OuterSteps { get; set; } = new List<RimStepInput>();
        public List<RimStepInput> MiddleSteps { get; set; } = new List<RimStepInput>();
        public List<RimStepInput> InnerSteps { get; set; } = new List<RimStepInput>();


    }


    /// <summary>
    /// Disk part input: thickness, tilt, offsets, breakpoint diameters, connection and snapping
    /// choices for hubs and rims, connected slots, and two independent rib sets. Nested objects are
    /// created per instance and filled in place by Assign.
    /// </summary>
    public class DiskPartInput : WheelPartInput
    {
        // Disk parameters
        public RealParameter Thickness { get; set; } = new RealParameter(20, StandardUnits.Length.Millimeter);
        public RealParameter Tilt { get; set; } = new RealParameter(0, StandardUnits.Angle.Degree);
        public RealParameter OffsetsX { get; set; } = new RealParameter(45, StandardUnits.Length.Millimeter);
        public bool HasBinding { get; set; }

        public bool SnapDiskToNearestHub { get; set; }
        public bool SnapDiskToNearestRim { get; set; }

        // Breakpoint elements
        public RealParameter InnerDiameter { get; set; } = new RealParameter(140, StandardUnits.Length.Millimeter);
        /// <summary>
        /// With the defaults, the breakpoint diameters leave a radial band of (210 - 140) / 2 = 35
        /// mm between the inner and outer breakpoints.
        /// </summary>
        public RealParameter OuterDiameter { get; set; } = new RealParameter(210, StandardUnits.Length.Millimeter);
        public RealParameter OuterLocalOffsetsX { get; set; } = new RealParameter(30, StandardUnits.Length.Millimeter);
        public RealParameter InnerLocalOffsetsX { get; set; } = new RealParameter(30, StandardUnits.Length.Millimeter);
        /// <summary>
        /// Owned facet settings for the disk connection, filled in place by Assign through
        /// GeneralEntityBooleanStepFacet.Assign.
        /// </summary>
        public GeneralEntityBooleanStepFacet ConnectionFacetParameters { get; set; } = new GeneralEntityBooleanStepFacet();
        /// <summary>
        /// Stored as a plain double, unlike the neighbouring lengths; the initial value comes from
        /// the explicit conversion of a zero-millimetre RealParameter, so no unit travels with the
        /// stored number.
        /// </summary>
        public double BindingOffsetsX { get; set; } = (double)new RealParameter(0, StandardUnits.Length.Millimeter);
        public ManufactoringMisalignment ManufactoringMisalignment { get; set; } = new ManufactoringMisalignment();
        /// <summary>
        /// Hubs and rims each have their own connection type, both starting at BySelection; Assign
        /// copies each one separately.
        /// </summary>
        public TypeOfDiskConnectionToEntity TypeOfDiskConnectionToHubs { get; set; } = TypeOfDiskConnectionToEntity.BySelection;
        public TypeOfDiskConnectionToEntity TypeOfDiskConnectionToRims { get; set; } = TypeOfDiskConnectionToEntity.BySelection;
        /// <summary>
        /// The middle-snap flags start true while the nearest-entity snap flags start false; each
        /// of the four is copied independently by Assign.
        /// </summary>
        public bool SnapDiskToHubMiddle { get; set; } = true;
        public bool SnapDiskToRimMiddle { get; set; } = true;
        public bool IsHubSliderVisible { get; set; }
        public bool IsRimSliderVisible { get; set; }
        public int ConnectedHubId { get; set; }
        public int ConnectedRimId { get; set; }
        /// <summary>
        /// Owned ConnectedSlots object; Assign copies into it, so it is never shared between two
        /// DiskPartInput instances.
        /// </summary>
        public ConnectedSlots ConnectedSlots { get; set; } = new ConnectedSlots();

        public SpokeContactWithDiscSide SpokeContactWithDiscSide { get; set; }

        /// <summary>
        /// Left and right ribs are separate RibsParameters instances, so editing one side never
        /// changes the other; SameAsLeft is stored as its own flag and copied by Assign.
        /// </summary>
        public RibsParameters LeftRibsParameters { get; set; } = new RibsParameters();
        public RibsParameters RightRibsParameters { get; set; } = new RibsParameters();
        public bool AreUniversalFacetSettingsUsed { get; set; }

        public bool AreLeftRibsEnabled { get; set; }
        public bool AreRightRibsEnabled { get; set; }

        public bool IsDiskReversed { get; set; } //необходим при переключении в инфо лист
        public bool SameAsLeft { get; set; }

        /// <summary>
        /// Copies the base identity fields, then fills the owned nested objects in place and copies
        /// the enums, flags and connection ids directly.
        /// </summary>
        public void Assign(DiskPartInput other)
        {
            base.Assign(other);
            // Disk parameters
            ConnectionFacetParameters.Assign(other.ConnectionFacetParameters);
            // Filled through ManufactoringMisalignment.Assign, so the instance created at
            // construction is kept.
            ManufactoringMisalignment.Assign(other.ManufactoringMisalignment);
            BindingOffsetsX = other.BindingOffsetsX;
            HasBinding = other.HasBinding;
            SnapDiskToNearestHub = other.SnapDiskToNearestHub;
            SnapDiskToNearestRim = other.SnapDiskToNearestRim;

            TypeOfDiskConnectionToHubs = other.TypeOfDiskConnectionToHubs;
            TypeOfDiskConnectionToRims = other.TypeOfDiskConnectionToRims;
            SnapDiskToHubMiddle = other.SnapDiskToHubMiddle;
            SnapDiskToRimMiddle = other.SnapDiskToRimMiddle;
            IsHubSliderVisible = other.IsHubSliderVisible;
            IsRimSliderVisible = other.IsRimSliderVisible;
            ConnectedHubId = other.ConnectedHubId;
            ConnectedRimId = other.ConnectedRimId;
            ConnectedSlots.Assign(other.ConnectedSlots);

            SpokeContactWithDiscSide = other.SpokeContactWithDiscSide;

            AreUniversalFacetSettingsUsed = other.AreUniversalFacetSettingsUsed;

            AreLeftRibsEnabled = other.AreLeftRibsEnabled;
            AreRightRibsEnabled = other.AreRightRibsEnabled;

            IsDiskReversed = other.IsDiskReversed;

            // Each rib side is copied through RibsParameters.Assign into this instance's existing
            // object, keeping the left and right objects distinct from the source's.
            LeftRibsParameters.Assign(other.LeftRibsParameters);
            RightRibsParameters.Assign(other.RightRibsParameters);

            SameAsLeft = other.SameAsLeft;
        }
    }


    /// <summary>
    /// Spoke part input: count, lengths, width, angles, connection radius, spoke type, snapping and
    /// honeycomb dimensions, plus ids of the connected hub and rim.
    /// </summary>
    public class SpokePartInput : WheelPartInput
    {
        // Spoke parameters
        public RealParameter NumberOfSpokes { get; set; } = new RealParameter(6);
        /// <summary>
        /// Defaults give an inner length of 40 mm against an outer length of 20 mm, with a width of
        /// 10 mm and a 5 mm connection radius.
        /// </summary>
        public RealParameter OuterLength { get; set; } = new RealParameter(20, StandardUnits.Length.Millimeter);
        public RealParameter InnerLength { get; set; } = new RealParameter(40, StandardUnits.Length.Millimeter);
        public RealParameter Width { get; set; } = new RealParameter(10, StandardUnits.Length.Millimeter);
        public RealParameter TiltAngle { get; set; } = new RealParameter(0, StandardUnits.Angle.Degree);
        public RealParameter RotationAngle { get; set; } = new RealParameter(0, StandardUnits.Angle.Degree);
        public RealParameter ConnectionRadius { get; set; } = new RealParameter(5, StandardUnits.Length.Millimeter);
        /// <summary>
        /// Plain double with no unit, starting at 0.0; Assign copies it directly.
        /// </summary>
        public double BindingOffsetsX { get; set; }
        /// <summary>
        /// New spokes start as ellipsoidal; the enum value is copied as-is by Assign.
        /// </summary>
        public TypeOfSpokes SpokeTypes { get; set; } = TypeOfSpokes.Ellipsoidal;
        public GeometryPositionType GeometryPositionType { get; set; }
        public EllipseSpokeInnerRadiusType EllipseSpokeInnerRadiusType { get; set; }
        /// <summary>
        /// Both snap flags start true, so a new spoke starts with snapping to hub and rim switched
        /// on.
        /// </summary>
        public bool SnapToHub { get; set; } = true;
        public bool SnapToRim { get; set; } = true;

        // Honeycomb parameters
        public RealParameter InnerThickness { get; set; } = new RealParameter(40, StandardUnits.Length.Millimeter);
        public RealParameter SpokeEllipseInnerThickness { get; set; } = new RealParameter(70, StandardUnits.Length.Millimeter);
        public RealParameter RiffHeight { get; set; } = new RealParameter(12, StandardUnits.Length.Millimeter);
        public RealParameter OffsetsX { get; set; } = new RealParameter(50, StandardUnits.Length.Millimeter);
        public ManufactoringMisalignment ManufactoringMisalignment { get; set; } = new ManufactoringMisalignment();
        public bool HasBinding { get; set; }

        public int ConnectedHubId { get; set; }
        public int ConnectedRimId { get; set; }

        public bool IsSpokeReversed { get; set; }

        /// <summary>
        /// Copies base identity fields, fills the owned misalignment object in place, then copies
        /// the spoke enums, snap flags, binding flag, connected ids and the reversal flag.
        /// </summary>
        public void Assign(SpokePartInput other)
        {
            base.Assign(other);
            ManufactoringMisalignment.Assign(other.ManufactoringMisalignment);
            // Spoke parameters
            BindingOffsetsX = other.BindingOffsetsX;
            SpokeTypes = other.SpokeTypes;
            GeometryPositionType = other.GeometryPositionType;
            SnapToHub = other.SnapToHub;
            SnapToRim = other.SnapToRim;
            EllipseSpokeInnerRadiusType = other.EllipseSpokeInnerRadiusType;

            HasBinding = other.HasBinding;
            ConnectedHubId = other.ConnectedHubId;
            ConnectedRimId = other.ConnectedRimId;

            IsSpokeReversed = other.IsSpokeReversed;
        }
    }


    /// <summary>
    /// Slot part input: slot diameters and thicknesses, gaps to hub and rim, rounding, depth, count
    /// and start angle, along with the slot type, position, tangential direction, reversal flag and
    /// connected disks.
    /// </summary>
    public class SlotPartInput : WheelPartInput
    {
        // Slot parameters
        public RealParameter SlotDiameter { get; set; } = new RealParameter(90, StandardUnits.Length.Millimeter);
        public RealParameter SlotInnerThickness { get; set; } = new RealParameter(55, StandardUnits.Length.Millimeter);
        public RealParameter SlotOuterThickness { get; set; } = new RealParameter(40, StandardUnits.Length.Millimeter);
        public RealParameter InnerSlotThickness { get; set; } = new RealParameter(100, StandardUnits.Length.Millimeter);
        public RealParameter OuterSlotThickness { get; set; } = new RealParameter(150, StandardUnits.Length.Millimeter);
        public RealParameter SlotOuterDiameter { get; set; } = new RealParameter(400, StandardUnits.Length.Millimeter);
        public RealParameter SlotInnerDiameter { get; set; } = new RealParameter(180, StandardUnits.Length.Millimeter);
        public RealParameter SlotGapToHub { get; set; } = new RealParameter(20, StandardUnits.Length.Millimeter);
        public RealParameter SlotGapToRim { get; set; } = new RealParameter(20, StandardUnits.Length.Millimeter);
        public RealParameter BasicSlotDiameter { get; set; } = new RealParameter(300, StandardUnits.Length.Millimeter);
        public RealParameter SlotRounding { get; set; } = new RealParameter(10, StandardUnits.Length.Millimeter);
        public RealParameter SlotDepth { get; set; } = new RealParameter(10, StandardUnits.Length.Millimeter);
        /// <summary>
        /// Built with the unitless constructor, like NumberOfSpokes, because it holds a count
        /// rather than a length or angle.
        /// </summary>
        public RealParameter NumberOfSlots { get; set; } = new RealParameter(5);
        public RealParameter StartAngle { get; set; } = new RealParameter(0, StandardUnits.Angle.Degree);
        public GeneralEntityBooleanStepFacet SlotFacetParameters { get; set; } = new GeneralEntityBooleanStepFacet();
        public ManufactoringMisalignment ManufactoringMisalignment { get; set; } = new ManufactoringMisalignment();
        public TypeOfSlots SlotType { get; set; }
        public SlotPosition SlotPosition { get; set; }
        public TangentialSlotsDirection TangentialSlotsDirection { get; set; }
        public bool IsSlotReversed { get; set; }
        /// <summary>
        /// Owned ConnectedDisks object, filled in place by Assign so the reference stays with this
        /// instance.
        /// </summary>
        public ConnectedDisks ConnectedDisks { get; set; } = new ConnectedDisks();
        /// <summary>
        /// These four flags are stored next to the thickness and gap parameters and are copied one
        /// by one by Assign.
        /// </summary>
        public bool IsInnerSlotThicknessUsed { get; set; }
        public bool IsOuterSlotThicknessUsed { get; set; }
        public bool IsSlotGapToHubUsed { get; set; }
        public bool IsSlotGapToRimUsed { get; set; }


        /// <summary>
        /// Facet, misalignment and connected-disk settings are assigned into the objects this
        /// instance already owns. The base identity fields, enums and flags are copied by value.
        /// </summary>
        public void Assign(SlotPartInput other)
        {
            base.Assign(other);
            SlotType = other.SlotType;
            SlotPosition = other.SlotPosition;
            TangentialSlotsDirection = other.TangentialSlotsDirection;
            // Slot parameters
            SlotFacetParameters.Assign(other.SlotFacetParameters);
            ManufactoringMisalignment.Assign(other.ManufactoringMisalignment);
            IsSlotReversed = other.IsSlotReversed;
            ConnectedDisks.Assign(other.ConnectedDisks);
            IsInnerSlotThicknessUsed = other.IsInnerSlotThicknessUsed;
            IsOuterSlotThicknessUsed = other.IsOuterSlotThicknessUsed;
            IsSlotGapToHubUsed = other.IsSlotGapToHubUsed;
            IsSlotGapToRimUsed = other.IsSlotGapToRimUsed;
        }
    }

    /// <summary>
    /// Standalone input holding only a prototype path; it does not derive from WheelPartInput, so
    /// it carries no ID, Name or creation flags.
    /// </summary>
    public class HubSubAssemblyPartInput
    {

        public string PrototypePathString { get; set; } = string.Empty;

        /// <summary>
        /// Copies the single path string; a null argument throws NullReferenceException.
        /// </summary>
        internal void Assign(HubSubAssemblyPartInput other)
        {
            PrototypePathString = other.PrototypePathString;
        }
    }




    /// <summary>
    /// Common base for the wheel part inputs: numeric ID, name, creation and init-stage flags, and
    /// a prototype path. The strings start empty instead of null.
    /// </summary>
    public class WheelPartInput
    {
        public int ID { get; set; }
        public string Name { get; set; } = string.Empty;

        public bool IsCreated { get; set; }
        public bool IsInitStage { get; set; }

        public string PrototypePathString { get; set; } = string.Empty;

        /// <summary>
        /// Copies each of the five base properties directly; derived Assign overloads call this
        /// first through base.Assign.
        /// </summary>
        public void Assign(WheelPartInput other)
        {
            ID = other.ID;
            Name = other.Name;
            IsCreated = other.IsCreated;
            IsInitStage = other.IsInitStage;
            PrototypePathString = other.PrototypePathString;
        }
    }

    /// <summary>
    /// Adds no state of its own; it sits between WheelPartInput and the hub and rim inputs, and its
    /// Assign only forwards to the base.
    /// </summary>
    public class GeneralPartInput : WheelPartInput
    {
        /// <summary>
        /// Hub and rim Assign reach WheelPartInput.Assign through this overload.
        /// </summary>
        public void Assign(GeneralPartInput other)
        {
            base.Assign(other);
        }
    }

    /// <summary>
    /// One side's rib settings: count, facet radius, height, lengths, width, rotation, connection
    /// radius, snap flags, pattern taper and a misalignment object.
    /// </summary>
    public class RibsParameters
    {
        // Ribs parameters
        public RealParameter NumberOfRibs { get; set; } = new RealParameter(6);
        /// <summary>
        /// RibsFacetRadius and RibsHeight use the unitless constructor, unlike the millimetre
        /// lengths below them.
        /// </summary>
        public RealParameter RibsFacetRadius { get; set; } = new RealParameter(1);
        public RealParameter RibsHeight { get; set; } = new RealParameter(100);
        public RealParameter RibsOuterLength { get; set; } = new RealParameter(20, StandardUnits.Length.Millimeter);
        public RealParameter RibsInnerLength { get; set; } = new RealParameter(40, StandardUnits.Length.Millimeter);
        public RealParameter RibsWidth { get; set; } = new RealParameter(10, StandardUnits.Length.Millimeter);
        public RealParameter RibsRotationAngle { get; set; } = new RealParameter(0, StandardUnits.Angle.Degree);
        public RealParameter RibsConnectionRadius { get; set; } = new RealParameter(5, StandardUnits.Length.Millimeter);
        public bool RibsSnapToHub { get; set; } = true;
        public bool RibsSnapToRim { get; set; } = true;
        /// <summary>
        /// Defaults to 5 degrees, while ModelInputPostRelease.PatternTaper defaults to 0 degrees;
        /// the two are separate objects.
        /// </summary>
        public RealParameter RibsPatternTaper { get; set; } = new RealParameter(5, StandardUnits.Angle.Degree);
        public ManufactoringMisalignment RibsManufactoringMisalignment { get; set; } = new ManufactoringMisalignment();

        /// <summary>
        /// Copies the two snap flags and fills the owned misalignment object in place through its
        /// own Assign.
        /// </summary>
        public void Assign(RibsParameters other)
        {
            RibsSnapToHub = other.RibsSnapToHub;
            RibsSnapToRim = other.RibsSnapToRim;
            RibsManufactoringMisalignment.Assign(other.RibsManufactoringMisalignment);
        }
    }


    // Entities
    public class GeneralEntityStepInput
    {
        /// <summary>
        /// Step identity; Assign copies it together with Name.
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Each step starts 100 mm long with zero offset.
        /// </summary>
        public RealParameter Length { get; set; } = new RealParameter(100, StandardUnits.Length.Millimeter);
        public RealParameter OffsetX { get; set; } = new RealParameter(0, StandardUnits.Length.Millimeter);
        public string Name { get; set; } = string.Empty;
        public GeneralEntityUniversalStep StepParameters { get; set; } = new GeneralEntityUniversalStep();
        public GeneralEntityStepFacet FacetOnShaftSurfaceLeft { get; set; } = new GeneralEntityStepFacet();
        public GeneralEntityStepFacet FacetOnShaftSurfaceRight { get; set; } = new GeneralEntityStepFacet();
        public bool AreParametersGotFromLeftFacet { get; set; }
        /// <summary>
        /// StartPoint, EndPoint and LCSOffsetX are plain doubles without units and are copied
        /// directly by Assign.
        /// </summary>
        public double StartPoint { get; set; }
        public double EndPoint { get; set; }
        public double LCSOffsetX { get; set; }

        /// <summary>
        /// Start and end reference points are separate owned objects, so a step never shares a
        /// point object with another step after Assign.
        /// </summary>
        public ReferenceCenterPoint ReferenceStartCenterPoint { get; set; } = new ReferenceCenterPoint();
        public ReferenceCenterPoint ReferenceEndCenterPoint { get; set; } = new ReferenceCenterPoint();
        public ManufactoringMisalignment ManufactoringMisalignment { get; set; } = new ManufactoringMisalignment();
        public ForceApplication ForceApplication { get; set; } = new ForceApplication();
        public GeneralEntityBinding EntityBinding { get; set; } = new GeneralEntityBinding();

        /// <summary>
        /// Copies name, ID and position doubles, then fills each owned nested object in place: step
        /// parameters, both wall facets, both reference points, misalignment, force application and
        /// binding. Every nested target must be non-null, or the matching Assign call throws
        /// NullReferenceException.
        /// </summary>
        public void Assign(GeneralEntityStepInput other)
        {
            Name = other.Name;
            ID = other.ID;
            LCSOffsetX = other.LCSOffsetX;
            StartPoint = other.StartPoint;
            EndPoint = other.EndPoint;

            // Step parameters
            StepParameters.Assign(other.StepParameters);

            // Step wall facets
            FacetOnShaftSurfaceLeft.Assign(other.FacetOnShaftSurfaceLeft);
            // The left and right facets are copied independently; AreParametersGotFromLeftFacet is
            // copied as a separate flag.
            FacetOnShaftSurfaceRight.Assign(other.FacetOnShaftSurfaceRight);
            AreParametersGotFromLeftFacet = other.AreParametersGotFromLeftFacet;

            // Reference graphic elements
            ReferenceStartCenterPoint.Assign(other.ReferenceStartCenterPoint);
            // Filled through ReferenceCenterPoint.Assign, keeping this step's own point objects.
            ReferenceEndCenterPoint.Assign(other.ReferenceEndCenterPoint);
            
            // Manufacturing misalignment
            ManufactoringMisalignment.Assign(other.ManufactoringMisalignment);
            // Force application
            ForceApplication.Assign(other.ForceApplication);
            // Entity binding
            EntityBinding.Assign(other.EntityBinding);
        }
    }

    /// <summary>
    /// Step geometry: a plain diameter, left and right diameters, cone angle and slope values, bore
    /// type, and how the cone is entered and on which side.
    /// </summary>
    public class GeneralEntityUniversalStep
    {
        // Universal step parameters
        public RealParameter Diameter { get; set; } = new RealParameter(50, StandardUnits.Length.Millimeter);
        /// <summary>
        /// Defaults give a 50 mm left and 40 mm right diameter, a 10 mm difference across the step.
        /// </summary>
        public RealParameter LeftDiameter { get; set; } = new RealParameter(50, StandardUnits.Length.Millimeter);
        public RealParameter RightDiameter { get; set; } = new RealParameter(40, StandardUnits.Length.Millimeter);
        public RealParameter ConeAngle { get; set; } = new RealParameter(1, StandardUnits.Angle.Degree);
        /// <summary>
        /// ConeSlope and ConeSlopeNominal are DoubleParameter values with no unit, unlike the
        /// RealParameter fields around them.
        /// </summary>
        public DoubleParameter ConeSlope { get; set; } = new DoubleParameter(10);
        public DoubleParameter ConeSlopeNominal { get; set; } = new DoubleParameter(1);
        public HubBoreType HubBoreType { get; set; }
        /// <summary>
        /// New steps start with the diameters-and-angle entry mode, and IsConeSlopeUsed starts
        /// true.
        /// </summary>
        public ConeEnter ConeEnterSelect { get; set; } = ConeEnter.DiamtersAndAngle;
        public ConeSide ConeSideSelect { get; set; }
        public bool IsConeSlopeUsed { get; set; } = true;

        /// <summary>
        /// Copies the bore type, cone entry mode, cone side and the slope-usage flag directly.
        /// </summary>
        public void Assign(GeneralEntityUniversalStep other)
        {
            HubBoreType = other.HubBoreType;
            ConeEnterSelect = other.ConeEnterSelect;
            ConeSideSelect = other.ConeSideSelect;

            IsConeSlopeUsed = other.IsConeSlopeUsed;
        }
    }
}
