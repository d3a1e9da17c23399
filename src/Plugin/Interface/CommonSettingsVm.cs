/*
 * Holds the Settings object given to the constructor and exposes it through a read-only property.
 */
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Interface;

namespace TFlex.Gears.Plugin.Interface
{
    public class CommonSettingsVm
    {
        public Settings Settings { get;}

        public CommonSettingsVm(Settings settings)
        {
            Settings = settings;
        }
    }
}
