/*
 * Maps each FitPartConnection value to the localized list text shown by the connection selector;
 * any other value throws ArgumentOutOfRangeException.
 */
using System;

namespace TFlex.Gears.Plugin.FitJoints
{
    internal static class FitJointsNames
    {
        public static string GetDescription(this FitPartConnection value)
        {
            switch (value)
            {
                case FitPartConnection.Shaft:
                    return Properties.Resources.IDS_FitJoint_ListOfConnectedPart_Shaft;
                case FitPartConnection.Hub:
                    return Properties.Resources.IDS_FitJoint_ListOfConnectedPart_Hub;
                case FitPartConnection.ShaftAndHub:
                    return Properties.Resources.IDS_FitJoint_ListOfConnectedPart_Both;
            }

            // Reached only for values other than Shaft, Hub and ShaftAndHub, such as an undefined
            // integer cast to the enum.
            throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }
    }
}
