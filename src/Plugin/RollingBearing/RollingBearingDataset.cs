using System;
using System.Globalization;
using System.Text.RegularExpressions;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.RollingBearing
{
    /// <summary>
    /// The row of a standard's bearing table. Every table starts with the designation (column 0),
    /// the inner diameter d (1), the outer diameter D (2) and the width B (3); the columns that
    /// follow differ by standard, and each derived type gives their indexes, mass and loads
    /// included.
    /// </summary>
    internal abstract class RollingBearingDataset
    {
        internal DatasetUnit<string> Designation { get; set; } = new DatasetUnit<string>(string.Empty, Resources.IDS_RollingBearing_MainParameters_Name, false);

        internal DatasetDoubleUnit InnerDiameter_d { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainTypeParameters_InnerDiameter, false);

        internal DatasetDoubleUnit OuterDiameter_D { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_OuterDiameter, false);

        internal DatasetDoubleUnit Length_B { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_Length, false);

        internal DatasetDoubleUnit Mass_m { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_Mass, false);

        internal DatasetDoubleUnit StaticLoad_C0 { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_StaticLoad, false);

        internal DatasetDoubleUnit DynamicLoad_C { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_DynamicLoad, false);

        internal int DesignationIndex { get; set; } = 0;

        internal int InnerDiameter_dIndex { get; set; } = 1;

        internal int OuterDiameter_DIndex { get; set; } = 2;

        internal int Length_BIndex { get; set; } = 3;

        internal abstract int Mass_mIndex { get; set; }

        internal abstract int StaticLoad_C0Index { get; set; }

        internal abstract int DynamicLoad_CIndex { get; set; }

        /// <summary>
        /// Reads the common columns of the row; a cell that is missing keeps the value it had.
        /// Returns false when one of them is missing.
        /// </summary>
        public virtual bool SetDataByIndexes(int diameterSeriesIndex, int widthSeriesIndex, int innerDiameterIndex, GostResourceTableValues gostResourceTable)
        {
            bool isComplete = true;
            if (gostResourceTable.TryGetValueByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, DesignationIndex, out string designation))
                Designation.Value = designation;
            else
                isComplete = false;

            isComplete &= Read(InnerDiameter_d, InnerDiameter_dIndex);
            isComplete &= Read(OuterDiameter_D, OuterDiameter_DIndex);
            isComplete &= Read(Length_B, Length_BIndex);
            isComplete &= Read(Mass_m, Mass_mIndex);
            isComplete &= Read(StaticLoad_C0, StaticLoad_C0Index);
            isComplete &= Read(DynamicLoad_C, DynamicLoad_CIndex);
            return isComplete;

            bool Read(DatasetDoubleUnit unit, int index)
            {
                if (!gostResourceTable.TryGetValueByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, index, out string value))
                    return false;
                unit.Value = ConvertToDouble(value);
                return true;
            }
        }

        /// <summary>
        /// How far the inner ring stands out of the outer one on the left; zero unless the standard
        /// says otherwise.
        /// </summary>
        public virtual double GetLeftOffsetBetweenRings()
        {
            return 0.0;
        }

        /// <summary>
        /// How far the inner ring stands out of the outer one on the right; zero unless the
        /// standard says otherwise.
        /// </summary>
        public virtual double GetRightOffsetBetweenRings()
        {
            return 0.0;
        }

        /// <summary>
        /// Reads a table number written with a point or a comma; an empty cell or a dash gives 0.
        /// </summary>
        internal static double ConvertToDouble(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return 0.0;
            string text = value.Trim().Replace(',', '.');
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double result))
                return result;
            return 0.0;
        }

        /// <summary>
        /// Reads an angle written in degrees, minutes and seconds (for example 12°30' or 12 30 0)
        /// or as a decimal number of degrees, and gives it in decimal degrees: 12°30' gives 12.5.
        /// </summary>
        internal static double ConvertToDoubleWithDecimalAngle(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return 0.0;
            MatchCollection parts = Regex.Matches(value.Replace(',', '.'), @"-?\d+(\.\d+)?");
            if (parts.Count == 0)
                return 0.0;
            double result = 0.0;
            double divisor = 1.0;
            for (int i = 0; i < parts.Count && i < 3; i++)
            {
                result += Math.Abs(double.Parse(parts[i].Value, CultureInfo.InvariantCulture)) / divisor;
                divisor *= 60.0;
            }
            return value.TrimStart().StartsWith("-") ? -result : result;
        }
    }
}
