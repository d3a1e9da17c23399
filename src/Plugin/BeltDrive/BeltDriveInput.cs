using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.BeltDrive
{
    /// <summary>
    /// Stored input of a V-belt drive operation: the geometry input with its keyed parameters.
    /// </summary>
    public class BeltDriveInput : IVariableHolder
    {
        public BeltDriveGeometryInput Geometry { get; set; } = new BeltDriveGeometryInput();

        /// <summary>
        /// Binds the parameters read from the document to the owning operation's variables.
        /// </summary>
        public void InitializeHolders(ProxyOperation owner)
        {
            Geometry.Parameters.CreateHolder(-1, owner);
        }

        public void UpgradeFromOldToLatestVersion(GearProxyVersion version, ProxyUpgradeArgs args)
        {
        }
    }
}
