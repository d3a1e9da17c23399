/*
 * Binds the shared attribute lookups of its base class to a wheel document.
 */
using TFlex.Model;

namespace TFlex.Gears.Plugin.Shaft
{
    public class WheelBooleansManager: MachineryFragmentManager
    {

        public WheelBooleansManager(Document wheel) : base(wheel)
        {

        }

    }
}
