
namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Defines whether the entire gear or the pinion gear are built.
    /// </summary>
    internal class MainGearEditModeProvider : IGearEditMode
    {
        private readonly BuildType3DSelectControl _buildType3DSelectControl;

        public MainGearEditModeProvider(BuildType3DSelectControl buildType3DSelectControl)
        {
            _buildType3DSelectControl = buildType3DSelectControl;
        }

        /// <summary>
        /// Only the PinionAndGear choice counts as a full gear; any other selection, including the
        /// enum default, reports false.
        /// </summary>
        public bool IsFullGear()
        {
            return _buildType3DSelectControl.SelectedEnum == BuildType3D.PinionAndGear;
        }
    }
}
