/*
 * Base for results tables: LoadFromData caches the edit mode, the 3D build type and whether the
 * gear type is a rack. UpdateAvailability relies on these cached values, so it should run after a
 * load. Saving does nothing at this level.
 */
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Таблица с результатами анализа.
    /// </summary>
    internal class BaseResultsTable : BaseGearPairCoefficientControls<GearData>
    {
        protected GearEditMode _mode;
        protected BuildType3D _buildType;
        protected bool _isRack;

        internal override void LoadFromData(DialogData dialogData, GearData gearData)
        {
            _mode = dialogData.GearEditMode;
            _buildType = dialogData.BuildType3D;
            _isRack = dialogData.Type == Type.Rack;
        }

        internal override void SaveToDialogData(DialogData dialogData)
        {
        }

        internal virtual void UpdateAvailability()
        {
            // Non-rack gears show header labels only in full edit mode and use the original header
            // texts. Racks keep their current header visibility and switch to the rack texts.
            if (!_isRack)
            {
                var visibility = _mode == GearEditMode.Full;
                HeaderLabelsVisible = visibility;
                SetHeaderLabelsTextByOriginal();
            }
            else
            {
                SetHeaderLabelsTextByRack();
            }

            foreach (var row in _pairs)
            {
                row.UpdateVisibility(_mode, _buildType);
            }
        }
    }
}
