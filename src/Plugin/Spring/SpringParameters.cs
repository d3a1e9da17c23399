/*
 * Declares the option sets for spring calculations: spring kind, standard, winding direction,
 * diameter and geometry input modes, length modes, GOST class and grade, and wire material
 * standards.
 */
namespace TFlex.Gears.Plugin.Spring
{
    public enum CompressSpringType
    {
        Cylindrical,
        Conical,
    }
    public enum CompressionSpringStandard
    {
        DIN2098,
        GOST13765,
        OST3_3427,
        OST5_9539,
    }
    public enum CompressionSpringThreadDirecton
    {
        Left,
        Right
    }
    public enum GeometryInputMode { PitchNumber, LengthPitch, LengthTurns }
    public enum GostSpringClass { I, II, III }
    public enum GostSpringGrade { I, II, III, IV }
    /// <summary>
    /// Holds only Default. The Wheel namespace declares its own InputState, so code importing both
    /// namespaces must qualify one of them.
    /// </summary>
    public enum InputState { Default }
    public enum MaintanceLengthMode { MinLoad, MaxLoad, WorkingLoad, LooseLength, CustomLength}
    
    public enum SpringDiameterInput
    {
        Outer,
        Mean,
        Inner
    }
    public enum SpringType
    {
        Compression,
        Extension,
        Leg,
        Plate,
        Spiral,
        Rotation
    }
    /// <summary>
    /// Lists Extension first, while SpringType lists Compression first, so the two do not match by
    /// ordinal.
    /// </summary>
    public enum SpringTypes
    {
        Extension,
        Compression,
        ThreeRope,
        Cantilever
    }
    public enum WireMaterialStandard
    {
        DIN2076B, DIN2076C, DIN2078, DIN_EN_10270, DIN_EN_10218
    }

}
