/*
 * Binds the nominal-size list to the assembly's GaugeNumber. A saved pass stores the selected
 * index; any other pass reloads the available gauges and reselects GaugeNumber, falling back to
 * the first gauge when it is -1 or out of range.
 */
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;
namespace TFlex.Gears.Plugin.KeyJoints
{
    class KeyJointNominalSizeSelect : AvailableGaugeSelectControl
    {
        internal KeyJointNominalSizeSelect()
        {
            Label = Resources.IDS_KeyJoint_Parallel_Assembly_NominalSize;
        }

        public void UpdateData(KeyJointDialogHandler dialogHandler)
        {
            var parallelKey = dialogHandler.Input.ParallelKey.Assembly;
            if (dialogHandler.IsSaved)
            {
                parallelKey.GaugeNumber = SelectedIndex;
            }
            else
            {
                Load(parallelKey.AvailableGauges, parallelKey.GaugeNumber);
            }   
        }
    }
}
