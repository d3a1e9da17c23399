/*
 * Keeps the 2D build and analyse buttons in step with the calculation. When the result message
 * locks calculation, both are disabled with a locked icon and hint. Otherwise they show a synced
 * or refresh icon and hint chosen by InSync.
 */
namespace TFlex.Gears.Plugin
{
    using GeneralUtils;
    using TFlex.Dialogs;

    internal class RefreshButtonsHandler
    {
        private static Icon _synchonized = Utils.LoadIcon("Status_ok");
        private static Icon _unsynchronized = Utils.LoadIcon("Refresh");
        private static Icon _locked = Utils.LoadIcon("Warning_disabled");

        /// <summary>
        /// Takes effect only on the next ShowIntermediateData call, since nothing here updates the
        /// buttons when it changes.
        /// </summary>
        public bool InSync { get; set; } = true;
        private Controls _controls;


        public RefreshButtonsHandler(Controls controls)
        {
            _controls = controls;
        }

        public void ShowIntermediateData(GearData data)
        {
            bool canBuild = !data.ResultMessage.LockCalculation;

            UpdateButton(_controls.Build2DModelControl, canBuild);
            UpdateButton(_controls.AnalyseButton, canBuild);
        }
 
        /// <summary>
        /// Icon and hint are set together, so the hint matches the icon shown.
        /// </summary>
        private void UpdateButton(ButtonControl control, bool enabled)
        {
            control.IsEnabled = enabled;
            if (enabled)
            {
                control.Icon = InSync ? _synchonized : _unsynchronized;
                control.HintText = InSync ? Properties.Resources.IDS_RefreshAnimationWindow_Synced : Properties.Resources.IDS_RefreshAnimationWindow;
            }
            else
            {
                control.HintText = Properties.Resources.IDS_RefreshAnimationWindow_Disabled;
                control.Icon = _locked;
            }
        }
    }
}
