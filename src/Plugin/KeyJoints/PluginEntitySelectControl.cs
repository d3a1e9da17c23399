using TFlex.Dialogs;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Select element plugin entity
    /// </summary>
	internal class PluginEntitySelectControl
    {
        /// <summary>
        /// Group container.
        /// </summary>
        internal FrameControl Parent { get; }
        /// <summary>
        /// Constructor
        /// </summary>
        public PluginEntitySelectControl()
        {

        }
    }
}
