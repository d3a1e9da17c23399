/*
 * Holds no settings, and its Assign copies nothing from other.
 */
namespace TFlex.Gears.Plugin.Key
{
    public class WoodruffKeyJointToolInput
    {
        public void Assign(WoodruffKeyJointToolInput other)
        {
        }
    }
}
