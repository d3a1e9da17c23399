/*
 * Angles for one shaft tooth from the tooth count z: A = 180/z degrees and A1 = 90 − A, each in
 * radians or degrees. Example: z = 12 gives A = 15° and A1 = 75°.
 */
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Spline
{
    class SplineAngleCalculation
    {
        #region Углы при одном зубе вала
        internal static double Angle_ARad_Output(double teethNumber_z)
        {
            return Utils.DegreeToRadians(180 / teethNumber_z);
        }
        internal static double Angle_ADeg_Output(double teethNumber_z)
        {
            // teethNumber_z is double, so division never truncates.
            return 180 / teethNumber_z;
        }
        internal static double Angle_A1Rad_Output(double teethNumber_z)
        {
            return (Utils.DegreeToRadians(90) - Angle_ARad_Output(teethNumber_z));
        }
        internal static double Angle_A1Deg_Output(double teethNumber_z)
        {
            return (90 - Angle_ADeg_Output(teethNumber_z)); ;
        }
        #endregion
    }
}
