// Stand-in for the CAD host: settings enums of documents and pages (TFlex.Configuration).
namespace TFlex.Configuration
{
    /// <summary>How line thicknesses of a page are given.</summary>
    public enum LineThicknessRepresentation
    {
        Milimeters,
        Fixed,
    }

    /// <summary>Length unit of a 3D model.</summary>
    public enum LinearUnitType
    {
        Millimeters,
        Centimeters,
        Meters,
        Inches,
        Feet,
        Custom,
    }
}
