using TFlex.Gears.Plugin.RopeDrive;

namespace TFlex.Gears.Plugin.BeltDrive
{
    /// <summary>
    /// Geometry input of a belt drive: the parameters of all its items, keyed by parameter code
    /// and item id.
    /// </summary>
    public class BeltDriveGeometryInput
    {
        public RopeDriveInputParameters Parameters { get; set; } = new RopeDriveInputParameters();
    }
}
