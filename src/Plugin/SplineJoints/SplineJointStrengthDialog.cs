/*
 * Extends the spline joint dialog with a strength Main tab. Both overrides run the base dialog
 * first and then the Main tab, in UpdateData and when building the properties window.
 */
using TFlex.Command;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin.SplineJoints
{
    class SplineJointStrengthDialog : SplineJointDialog
    {
        internal StrengthMainTabDialog Main { get; }
        public SplineJointStrengthDialog()
        {
            Main = new StrengthMainTabDialog(DialogEvents);
        }
        internal override void UpdateData(SplineJointDialogHandler dialogHandler)
        {
            base.UpdateData(dialogHandler);
            Main.UpdateData(dialogHandler);
        }
        internal override void SetupPropertiesWindow(PropertiesWindow window)
        {
            base.SetupPropertiesWindow(window);
            
            // The Main tab is appended after the base dialog's tabs, under StrengthMainId.
            window.AppendTab(StrengthMainId, Main.Parent, Resources.IDS_SplineJoint_Strength_Main_Title, false, false);
        }
    }
}
