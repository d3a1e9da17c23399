using TFlex.Dialogs;
using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Native key joint
    /// </summary>
    internal class JointNativeHubModeFrame : JointNativeModeFrame
    {
        /// <summary>
        /// Creates borings checkbox
        /// </summary>
        public ToggleControl CreateBoreToggle { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dialogEvents">Dialog event wrapper</param>
        /// <param name="name">Name</param>
        public JointNativeHubModeFrame(DialogEvents dialogEvents, string name) : base(dialogEvents, name)
        {
            // The toggle is added after the base frame's controls, so it appears below them in the
            // same parent frame.
            CreateBoreToggle = Parent.Add(new ToggleControl { Text = Properties.Resources.IDS_KeyJoint_Connection_CreateBore });
            // Without this subscription, changes to the toggle would not raise dialog change
            // events.
            dialogEvents.SubscribeToChanges(CreateBoreToggle);
        }
    }
}
