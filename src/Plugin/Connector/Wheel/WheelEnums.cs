/*
 * Enumerations and integer constant sets for the wheel connector: wheel elements and kinds,
 * positioning and binding on shafts and gears, preview drawing and state, facet, spoke and slot
 * options, construction results and error codes. The static part classes number the profile edges
 * of hubs, rims, inner rims and disks, with sides and corners interleaved so that each corner sits
 * between the two sides it joins.
 */
namespace TFlex.Gears.Plugin.Connector.Wheel {
    /// <summary>
    /// None is member 0, so a positioning that is never set reads as None.
    /// </summary>
    public enum WheelPositioningOnShaft {
        None,
        AlignStepStart,
        AlignStepMiddle,
        AlignStepEnd,
    }

    /// <summary>
    /// Wheel elements.
    /// </summary>
    public enum WheelEntity {
        /// <summary>
        /// Numbering starts at 1, so (WheelEntity)0 matches no named element.
        /// </summary>
        Hub = 1,
        Rim = 2,
        InnerRim = 3,
        Disk = 4,
        Rib = 5,
        Spoke = 6,
        Slot = 7
    }

    public enum DependableEntityBehaviour {
        StayInAssembly,
        FollowMaster
    }

    /// <summary>
    /// Wheel types: single-part assembly or single detail.
    /// </summary>
    public enum WheelElementType {
        Detail,
        Assembly
    }

    /// <summary>
    /// Rim types.
    /// </summary>
    public enum TypeOfRim {
        Single,
        Compound
    }

    /// <summary>
    /// Unactive is member 0 and is the value of an unset state.
    /// </summary>
    public enum PreviewEntityState {
        Unactive,
        Active,
        Error
    }

    public enum WheelElementListControlButton {
        Add,
        AddBefore,
        AddAfter,
        Remove,
        AlterRemove
    }

    public enum MenuElementCreationStatus {
        Permanent,
        Removable
    }

    public enum EntityOffsetDirection {
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        BottomLeft,
        Left,
        TopLeft
    }

    public enum StepSide {
        Inner,
        Middle,
        Outer
    }

    public enum EntitySide {
        Inner,
        Outer
    }

    /// <summary>
    /// Face types.
    /// </summary>
    public enum FacetEdgeSide {
        Left,
        Right
    }
    
    public enum FacetEdgeType {
        None,
        Rounded,
        Chamfered
    }

    public enum FacetParametersType {
        LengthAngle,
        Offsets
    }

    /// <summary>
    /// Spoke types.
    /// </summary>
    public enum TypeOfSpokes {
        Planar,
        Ellipsoidal
    }

    public enum SpokeSection {
        Parallelogram,
        Ellipse,
        TSection,
        XSection
    }

    public enum SpokeContactWithDiscSide {
        None,
        Left,
        Right,
        Both,
        Up,
        Down
    }

    public enum SpokeSectionPart {
        Top,
        Bottom
    }

    /// <summary>
    /// None is member 0, so a disk with no connection choice set reads as None.
    /// </summary>
    public enum TypeOfDiskConnectionToEntity {
        None,
        BySelection,
        ToNearest
    }

    /// <summary>
    /// Slot types.
    /// </summary>
    public enum TypeOfSlots {
        Round,
        Segment,
        Tangential
    }

    public enum SlotPosition {
        Through,
        LeftSide,
        RightSide
    }

    /// <summary>
    /// None here is member 1, not 0, so an unset value of this type reads as Full.
    /// </summary>
    public enum SlotLeftSectionPreviewType {
        Full,
        None,
        Partial
    }

    public enum BindingMode {
        NoBinding,
        WheelHasLeadingBindingEnitityHasNoBinding,
        EntityHasTrailingBinding,
        EntityHasLeadingBinding
    }

    public enum BindingPosition {
        Start,
        End
    }

    public enum TypeOfCommandOnHub {
        None,
        Key,
        Spline,
        Fit
    }

    public enum SelectedElementType {
        Entity,
        Step
    }

    public enum WheelElementConstructionHint {
        None,
        WheelRimBevelGearCrownOffset,
        WheelRimBaseLength,
        WheelRimPitchConeTopDistance
    }

    /// <summary>
    /// The three error enums start at HasNoConnectedParts = 1, so 0 matches no member in any of
    /// them.
    /// </summary>
    public enum DiskError {
        HasNoConnectedParts = 1
    }

    public enum HubError {
        HasNoConnectedParts = 1
    }

    public enum RimError {
        HasNoConnectedParts = 1
    }

    /// <summary>
    /// Hub bore profiles.
    /// </summary>
    public enum HubBoreType {
        Cylinder,
        Cone
    }

    /// <summary>
    /// Same eight-part loop as RingPart: sides are even, corners odd, and left = 8 - right, so
    /// RIGHT_INNER_CORNER = 3 pairs with LEFT_INNER_CORNER = 5.
    /// </summary>
    internal static class HubPart {
       public const int OUTER_SIDE = 0;
       public const int RIGHT_OUTER_CORNER = 1;
       public const int RIGHT_SIDE = 2;
       public const int RIGHT_INNER_CORNER = 3;
       public const int INNER_SIDE = 4;
       public const int LEFT_INNER_CORNER = 5;
       public const int LEFT_SIDE = 6;
       public const int LEFT_OUTER_CORNER = 7;
    }

    /// <summary>
    /// Sixteen parts run from INNER_SIDE = 0 round to LEFT_INNER_CORNER = 15, with sides even and
    /// corners odd. OUTER_SIDE = 8 sits opposite 0, and the left half mirrors the right as left =
    /// 16 - right: RIGHT_MIDDLE_SIDE = 4 pairs with LEFT_MIDDLE_SIDE = 12, and RIGHT_OUTER_CORNER =
    /// 7 with LEFT_OUTER_CORNER = 9.
    /// </summary>
    internal static class RimPart {
       public const int INNER_SIDE = 0;
       public const int RIGHT_INNER_CORNER = 1;
       public const int RIGHT_INNER_SIDE = 2;
       public const int RIGHT_INNER_SIDE_CORNER = 3;
       public const int RIGHT_MIDDLE_SIDE = 4;
       public const int RIGHT_OUTER_SIDE_CORNER = 5;
       public const int RIGHT_OUTER_SIDE = 6;
       public const int RIGHT_OUTER_CORNER = 7;
       public const int OUTER_SIDE = 8;
       public const int LEFT_OUTER_CORNER = 9;
       public const int LEFT_OUTER_SIDE = 10;
       public const int LEFT_OUTER_SIDE_CORNER = 11;
       public const int LEFT_MIDDLE_SIDE = 12;
       public const int LEFT_INNER_SIDE_CORNER = 13;
       public const int LEFT_INNER_SIDE = 14;
       public const int LEFT_INNER_CORNER = 15;
    }

    /// <summary>
    /// Part of the inner rim bottom, that form one of 4 fillet if inner rim is used.
    /// </summary>
    internal static class InnerRimPart {
       /// <summary>
       /// Numbering starts at the inner side, while HubPart starts at the outer side. Index 0 is
       /// therefore INNER_SIDE here and OUTER_SIDE there, so indices do not carry over between the
       /// two classes. Mirroring still follows left = 8 - right.
       /// </summary>
       public const int INNER_SIDE = 0;
       public const int RIGHT_INNER_CORNER = 1;
       public const int RIGHT_SIDE = 2;
       public const int RIGHT_OUTER_CORNER = 3;
       public const int OUTER_SIDE = 4;
       public const int LEFT_OUTER_CORNER = 5;
       public const int LEFT_SIDE = 6;
       public const int LEFT_INNER_CORNER = 7;
    }

    /// <summary>
    /// Four sides with no corner entries, numbered 0 to 3 in the order inner, right, outer, left.
    /// </summary>
    internal static class DiskPart {
        public const int INNER_SIDE = 0;
        public const int RIGHT_SIDE = 1;
        public const int OUTER_SIDE = 2;
        public const int LEFT_SIDE = 3;
    }

    public enum GeometryPositionType {
        Original,
        Mirrored
    }

    public enum PreviewDemonstrationType {
        Full,
        WithSelector
    }

    public enum ViewSelector {
        Front,
        Side
    }

    public enum GearPositioningType {
        None,
        RotatePart,
        RotateCrown
    }

    public enum PreviewImagePart {
        Solid,
        Background,
        GearTooth,
        GearAxis,
        ConnectionLine,
        Rib,
        SolidRib,
        Gap
    }

    public enum PreviewDrawingMode {
        TwoViews,
        FrontViewOnly,
        LeftViewOnly,
    }

    public enum WheelEntityView {
        Front,
        Left
    }

    public enum LeadingBindingMode {
        Standalone,
        BelongToEntity
    }

    public enum UpdateGeometryResult {
        Ok,
        FacetError,
        PatternSlopeError
    }

    /// <summary>
    /// This enum and the chain, belt, cylindrical and bevel entity enums all use 0 and 1
    /// explicitly, so an int cast maps the first member of one to the first of another. Worm,
    /// Driving and Pinion are all 0.
    /// </summary>
    public enum WormGearEntity {
        Worm = 0,
        Wheel = 1
    }

    public enum ChainGearEntity {
        Driving = 0,
        Driven = 1
    }

    public enum BeltGearEntity {
        Driving = 0,
        Driven = 1
    }

    public enum CylindricalGearEntity {
        Pinion = 0,
        Wheel = 1
    }

    public enum TypeOfWheelFormation {
        Lathing,
        Moulded,
        Forged
    }

    public enum TypeOfWheelCreation { 
        BooleanGeneration,
        Welded       
    }

    public enum TypeOfFacetAngleBinding {
        ToStart,
        ToEnd
    }

    public enum RoutePathType {
        Polyline,
        SplineByPolyline,
        SplineThroughPoints
    }

    public enum LeadingAxis {
        X,
        Y,
        Z
    }

    public enum InternalGearSide {
        OriginSide,
        OppositeSide
    }

    public enum ProfileView {
        Left,
        Right
    }

    public enum EndShaftOffsetMode {
        PositiveAlongXAxisDirection,
        PositiveTowardShaftStepBody,
    }

    public enum PositioningStepBinding
    {
        StepStart,
        StepEnd
    }

    public enum BevelGearPositioningType {
        CrownOffset,
        PitchConeTop
    }

    public enum BevelGearEntity {
        Pinion = 0,
        Wheel = 1
    }

    /// <summary>
    /// Ok is member 0, so a result left at its default value reads as Ok.
    /// </summary>
    public enum EllipsoidalSpokesConstructionResult
    {
        Ok,
        GeneralUnspecifiedError,
        GeometryCalculationFailed,
        TooShort,
        TooManySpokes,
        NotEnoughSpokes,
        GenerationError
    }

    public enum EllipseSpokeInnerRadiusType
    {
        CShaped,
        SShaped
    }

    public enum TypeOfRimFixation
    {
        None,
        Longitudinal,
        Axial
    }

    /// <summary>
    /// Codes are explicit from None = 0 to Handwheel = 8, so an unset field reads as None and
    /// stored numbers survive reordering.
    /// </summary>
    public enum TypeOfGearOnRim
    {
        None = 0,
        Cylindrical = 1,
        Bevel = 2,
        Worm = 3,
        Chain = 4,
        Belt = 5,
        Reel = 6,
        Pulley = 7,
        Handwheel = 8
    }

    public enum BindingEntity {
        LCS,
        RoundEdge,
        RoundFace,
        CylinderFace
    }

    public enum BevelGearBindingLCS {
        PitchConeTip,
        PitchConeBaseCenter
    }

    public enum TangentialSlotsDirection
    {
        ClockWise,
        AntiClockWise
    }

    public enum TypeOfBindingWithGear
    {
        MoveWheelToGear,
        MoveGearToWheel
    }

    public enum ConnectedToDiskSide
    {
        Left,
        Right
    }
}
