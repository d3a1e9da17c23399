using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Stored parameters of an object of the plug-in: they tie their inputs to the owner's
    /// variables after loading, and bring data saved by an older version up to date.
    /// </summary>
    public interface IVariableHolder
    {
        void InitializeHolders(ProxyOperation owner);

        void UpgradeFromOldToLatestVersion(GearProxyVersion version, ProxyUpgradeArgs args);
    }
}
