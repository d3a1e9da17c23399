namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Keeps the edited gear pair and the dialog controls in step, in either direction.
    /// </summary>
    internal interface IGearPairSynchronizer
    {
        void UpdateGearPairFromControls();

        void UpdateControlsFromModel();
    }
}
