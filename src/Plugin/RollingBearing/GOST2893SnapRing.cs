/*
 * Looks up snap-ring groove dimensions from standard tables by exact ring diameter and fills the
 * public fields, which a caller reads after a true result. A width series of 1 with diameter
 * series 8 or 9 selects a separate table. The diameter series then chooses the columns for a and
 * r1. The fields x, D2, D3 and g are derived after the lookup. A false result means either no row
 * matched or the series has no column; fields written before the failure keep their new values.
 */
using System;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.RollingBearing
{
    internal class GOST2893SnapRing
    {
        public double snapRing_a;
        public double snapRing_b;
        public double snapRing_D1;
        public double snapRing_r0;
        public double snapRing_D2;
        public double snapRing_D3;
        public double snapRing_f;
        public double snapRing_g;
        public double snapRing_x;
        public double snapRing_r2;
        public double snapRing_r1;

        /// <summary>
        /// Returns true only when a row matches ringDiameter and the diameter series maps to a
        /// column.
        /// </summary>
        public bool CalculateData(double ringDiameter, double ringLength, int diameterSeries, int widthSeries)
        {
            double[,] table;
            if (widthSeries == 1 && (diameterSeries == 8 || diameterSeries == 9))
            {
                table = StandardTables.Instance.Gost2893Table1819;
            }
            else
            {
                table = StandardTables.Instance.Gost2893TableMain;
            }
            // The first row whose column 0 equals ringDiameter is used; without a match the method
            // returns false before touching any field.
            int row = -1;
            for(int i = 0; i < table.GetLength(0); i++)
            {
                if(Utilities.DoublesAreEqual(table[i, 0], ringDiameter, Double.Epsilon))
                {
                    row = i;
                    break;
                }
            }
            if(row == -1)
            {
                return false;
            }
            snapRing_D1 = table[row, 1];
            snapRing_D2 = table[row, 2];
            snapRing_D3 = table[row, 3];
            snapRing_g = table[row, 4];
            snapRing_f = table[row, 5];
            snapRing_b = table[row, 8];
            snapRing_r0 = table[row, 12];
            if (widthSeries == 1 && (diameterSeries == 8 || diameterSeries == 9))
            {
                if(diameterSeries == 8)
                {
                    snapRing_a = table[row, 6];
                    snapRing_r1 = table[row, 10];
                }
                else if(diameterSeries == 9)
                {
                    snapRing_a = table[row, 7];
                    snapRing_r1 = table[row, 11];
                }
                else
                {
                    return false;
                }
                snapRing_r2 = table[row, 14];
            }
            else
            {
                // Mapping for other series: a comes from column 6 for series 1 and column 7 for
                // series 2 to 6; r1 comes from 10, 11, 12 or 13 for series 1, 2 or 5, 3 or 6, and
                // 4.
                if(diameterSeries == 1)
                {
                    snapRing_a = table[row, 6];
                }
                else if(diameterSeries == 2 || diameterSeries == 3 || diameterSeries == 4 || diameterSeries == 5 || diameterSeries == 6)
                {
                    snapRing_a = table[row, 7];
                }
                else
                {
                    return false;
                }
                if(diameterSeries == 1)
                {
                    snapRing_r1 = table[row, 10];
                }
                else if(diameterSeries == 2 || diameterSeries == 5)
                {
                    snapRing_r1 = table[row, 11];
                }
                else if(diameterSeries == 3 || diameterSeries == 6)
                {
                    snapRing_r1 = table[row, 12];
                }
                else if(diameterSeries == 4)
                {
                    snapRing_r1 = table[row, 13];
                }
                else
                {
                    return false;
                }
                // r2 reads column 12, the same column used for r0.
                snapRing_r2 = table[row, 12];
            }
            // Example: ringLength = 20, a = 5 and b = 3 give x = 12.
            snapRing_x = ringLength - snapRing_a - snapRing_b;
            // This must run after D1, D2, D3 and g are loaded, since it rewrites D2, D3 and g from
            // them.
            SnapRingDeformationCalculation();
            return true;
        }

        /// <summary>
        /// Keeps the gap D2 − D3, moves D3 onto D1 and shifts D2 by the same gap, then adds π·D1 −
        /// π·D3, using the old D3, to g. Example: D1 = 50, D2 = 56 and D3 = 52 give D3 = 50, D2 =
        /// 54 and g decreased by 2π ≈ 6.283.
        /// </summary>
        private void SnapRingDeformationCalculation()
        {
            // The gap and both circumferences are captured before D3 is overwritten; reordering
            // these lines would change the results.
            double deformationDifference = (snapRing_D2 - snapRing_D3);
            double initialExternalDiameter = (Math.PI * snapRing_D3);
            double initialInternalDiameter = (Math.PI * snapRing_D1);
            snapRing_D3 = snapRing_D1;
            snapRing_D2 = snapRing_D3 + deformationDifference;
            snapRing_g += initialInternalDiameter - initialExternalDiameter;
        }
    }
}
