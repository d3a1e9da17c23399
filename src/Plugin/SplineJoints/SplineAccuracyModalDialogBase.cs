/*
 * Shared base for the spline accuracy modal windows. A subclass constructor calls MainTabInit
 * before touching MainTab, fills it with shaft and hub tabs, and overrides UpdateData to load
 * tolerance data from the dialog handler. MainTab is given this window's DialogEvents.
 * _columnCount sets the width of the profile-shift grid in two of the involute windows.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Machinery;

namespace TFlex.Gears.Plugin.SplineJoints
{
    internal abstract class SplineAccuracyModalDialogBase : ModalDialog
    {
        internal GroupControl Parent { get; private set; }

        internal ToleranceMainTab MainTab { get; private set; }

        internal DialogEvents DialogEvents { get; } = new DialogEvents();

        protected int _columnCount = 7;

        protected SplineAccuracyModalDialogBase ( string title ) : base ( title ) { }

        public abstract void UpdateData(SplineJointDialogHandler handler);

        public virtual void CheckDimensions() { }

        public virtual void SetMinMax() { }

        public void MainTabInit()
        {
            // ResetToleranceStringIfFailed dereferences MainTab, so MainTabInit must have run
            // first.
            MainTab = new ToleranceMainTab ( DialogEvents );
        }

        public virtual void ResetToleranceStringIfFailed()
        {
            MainTab.ResetToleranceStringIfFailed();
        }
    }
}
