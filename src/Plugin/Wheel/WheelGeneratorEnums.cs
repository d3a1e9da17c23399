/*
 * Declares the wheel generator's option sets: input states for bindings and selections, wheel
 * parts, active element kinds, tabs, problem kinds, menu variants and geometry parameter
 * identifiers. The System import supplies the Flags attribute used by the calculation options.
 */
using System;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Default is 0, so a zero-initialized field of this type reads as Default.
    /// </summary>
    public enum InputState
    {
        Default,
        WheelBinding,
        HubStartBinding,
        HubEndBinding,
        HubConfig,
        RimStartBinding,
        RimEndBinding,
        DiskBinding,
        SpokeBinding,
        GearSelection,
        CommandSelection,
        ShaftSelection,
        WheelSelection
    }
    public enum WheelPart
    {
        Hub,
        Rim
    }

    internal enum ActiveElementType
    {
        Rim,
        Disk,
        Hub,
        Spokes,
        Slot
    }

    /// <summary>
    /// Geometry occupies bit 1, value 2, so bit 0 is unused. None is 0, and HasFlag returns true
    /// for it on any value.
    /// </summary>
    [Flags]
    internal enum WheelCalculationOptions
    {
        None = 0,
        Geometry = 1 << 1
    }

    public enum SlotDialogTab
    {
        Main,
        ConnectionEdge
    }

    public enum DiskDialogTab
    {
        Main,
        LeftRibs,
        RightRibs,
        ConnectionEdge,
        Spokes
    }

    internal enum WheelGeneratorProblemType
    {
        None,
        Save,
        Other
    }

    public enum EdgeFacetMenuType
    {
        Full,
        Simplified
    }

    /// <summary>
    /// Numbering starts at 1001 and each later member adds one, so FacetAngle is 1002 and
    /// StartAngle is 1057.
    /// </summary>
    public enum WheelGeometryParameters
    {
        FacetValue = 1001, 
        FacetAngle, 
        Facet1,
        Facet2, 
        RadiusValue, 
        Length, 
        OffsetX, 
        ManufactoringLinearOffsetX, 
        ManufactoringLinearOffsetY, 
        ManufactoringLinearOffsetZ, 
        ManufactoringAngularOffsetX, 
        ManufactoringAngularOffsetY, 
        ManufactoringAngularOffsetZ, 
        StartOffsetX, 
        StartOffsetY, 
        ToolGap, 
        CrownOffsets,
        Thickness, 
        Tilt, 
        OffsetsX, 
        InnerDiameter, 
        OuterDiameter, 
        OuterLocalOffsetsX, 
        InnerLocalOffsetsX, 
        NumberOfRibs, 
        RibsFacetRadius, 
        RibsHeight, 
        RibsOuterLength, 
        RibsInnerLength, 
        RibsWidth, 
        RibsRotationAngle, 
        RibsConnectionRadius, 
        RibsPatternTaper, 
        NumberOfSpokes,
        OuterLength,
        InnerLength,
        Width,
        TiltAngle,
        RotationAngle,
        ConnectionRadius,
        InnerThickness,
        SpokeEllipseInnerThickness,
        RiffHeightOffsetsX,
        SlotDiameter,
        SlotInnerThickness,
        SlotOuterThickness,
        InnerSlotThickness,
        OuterSlotThickness,
        SlotOuterDiameter,
        SlotInnerDiameter,
        SlotGapToHub,
        SlotGapToRim,
        BasicSlotDiameter,
        SlotRounding,
        SlotDepth,
        NumberOfSlots,
        StartAngle
    }
}
