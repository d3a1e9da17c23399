/*
 * Lets the user pick a standard cylindrical key length from a list and keeps that choice in step
 * with the assembly input in both directions. For custom keys its UpdateData returns at once and
 * does nothing.
 */
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;
using System.Collections.Generic;

namespace TFlex.Gears.Plugin.KeyJoints
{
    class CylinderKeyJointLengthSelect : DoubleEnumerableSelectControl
    {
        internal CylinderKeyJointLengthSelect()
        {
            Label = Resources.IDS_KeyJoint_Cylindrical_Assembly_KeyLength;
        }

        public void UpdateData(KeyJointDialogHandler dialogHandler)
        {
            var process = dialogHandler.Input.Cylindrical;

            if (process.Model.KeyCreationType == KeyCreationType.Custom)
                return;

            // On save, an unselected list (-1) is stored as index 0. With no available lengths,
            // the current length keeps its old value.
            if (dialogHandler.IsSaved)
            {
                process.Assembly.LengthIndex = SelectedIndex;

                if (process.Assembly.LengthIndex < 0)
                    process.Assembly.LengthIndex = 0;

                if (process.Assembly.AvailableLengths.Count < 1)
                    return;

                process.Assembly.CurrentLength = process.Assembly.AvailableLengths[process.Assembly.LengthIndex];
            }
            else
            {
                // On load, the list is reselected by matching the stored current length, not by
                // trusting the stored index.
                process.Assembly.LengthIndex = GetLengthNumber(process.Assembly.AvailableLengths, process.Assembly.CurrentLength);
                Load(process.Assembly.AvailableLengths, process.Assembly.LengthIndex);
            }
        }

        public int GetLengthNumber(List<double> lengths, double currentLength)
        {
            // Matches by exact equality. For lengths 10, 12 and 16, a current length of 12 gives
            // 1, while 14 or an empty list gives 0.
            for (int i = 0; i < lengths.Count; i++)
            {
                if (lengths[i] == currentLength)
                    return i;
            }
            return 0;
        }
    }
}
