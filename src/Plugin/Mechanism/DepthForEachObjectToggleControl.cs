/*
 * Toggle that picks between one common working depth and separate depths per gear element. Each
 * change refreshes visibility through the shared controls data before it reports an input change
 * with a null sender.
 */
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin.Mechanism
{
    class DepthForEachObjectToggleControl : EnumToggleControl<UserDepthForEachObj>
    {
        public DepthForEachObjectToggleControl(IControlsData controlsData)
            : base(UserDepthForEachObj.NonActive, UserDepthForEachObj.Active)
        {
            Text = Properties.Resources.IDS_DepthPerObject;
            CheckedChanged += (s, e) =>
            {
                controlsData.UpdateAvailability();
                controlsData.TriggerInputChanged(null);
            };
        }
    }
}
