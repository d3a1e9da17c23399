namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Класс для преобразования твёрдости
    /// </summary>
    class HardnessConversion
    {
        /// <summary>
        /// Converts hardness between HB, HRC and HV using a shared table. The table must be ordered
        /// by decreasing hardness, because the scan stops at the first row not above the input. The
        /// matched row and the one before it bracket the value.
        /// </summary>
        public static double Calculate(double userHardness, TypeHardnessUnit userUnit, TypeHardnessUnit requiredUnit, StandardValuesLoader standardValuesLoader)
        {
            double hardness = 0;
            System.Collections.Generic.IList<Hardness> hardnessValues = standardValuesLoader.Hardness;
            double value = 0;
            int i = 0;

            for (int read = 0; read < hardnessValues.Count; read++)
            {
                if (userUnit == TypeHardnessUnit.HB)
                {
                    value = hardnessValues[read].HB;
                }
                else if (userUnit == TypeHardnessUnit.HRC)
                {
                    value = hardnessValues[read].HRC;
                }
                else if (userUnit == TypeHardnessUnit.HV)
                {
                    value = hardnessValues[read].HV;
                }

                // If nothing matches, i stays at the last row and the table value there is
                // returned. An empty table leaves i at 0 and fails on indexing.
                i = read;

                // Rows whose value in the input scale is 0 still stop the scan for any
                // non-negative input. Table gaps in that scale can therefore end the search early.
                if (userHardness >= value)
                {
                    break;
                }
            }

            if (userUnit == requiredUnit)
            {
                hardness = userHardness;
            }
            else if (userUnit == TypeHardnessUnit.HB)
            {
                if (requiredUnit == TypeHardnessUnit.HRC)
                {
                    // The first and last rows return the table value directly without
                    // interpolation, since a bracketing row may not exist. So an input above the
                    // top row gets the top row's value.
                    if (i == 0 || i == hardnessValues.Count - 1)
                    {
                        hardness = hardnessValues[i].HRC;
                    }
                    else
                    {
                        hardness = LinearInterpolation(hardnessValues[i].HB, hardnessValues[i - 1].HB, hardnessValues[i].HRC,
                        hardnessValues[i - 1].HRC, userHardness);
                    }
                }
                else if (requiredUnit == TypeHardnessUnit.HV)
                {
                    if (i == 0 || i == hardnessValues.Count - 1)
                    {
                        hardness = hardnessValues[i].HV;
                    }
                    else
                    {
                        hardness = LinearInterpolation(hardnessValues[i].HB, hardnessValues[i - 1].HB, hardnessValues[i].HV,
                        hardnessValues[i - 1].HV, userHardness);
                    }
                }
            }
            else if (userUnit == TypeHardnessUnit.HRC)
            {
                if (requiredUnit == TypeHardnessUnit.HB)
                {
                    if (i == 0 || i == hardnessValues.Count - 1)
                    {
                        hardness = hardnessValues[i].HB;
                    }
                    else
                    {
                        hardness = LinearInterpolation(hardnessValues[i].HRC, hardnessValues[i - 1].HRC, hardnessValues[i].HB,
                        hardnessValues[i - 1].HB, userHardness);
                    }
                }
                else if (requiredUnit == TypeHardnessUnit.HV)
                {
                    if (i == 0 || i == hardnessValues.Count - 1)
                    {
                        hardness = hardnessValues[i].HV;
                    }
                    else
                    {
                        hardness = LinearInterpolation(hardnessValues[i].HRC, hardnessValues[i - 1].HRC, hardnessValues[i].HV,
                        hardnessValues[i - 1].HV, userHardness);
                    }
                }
            }
            else if (userUnit == TypeHardnessUnit.HV)
            {
                if (requiredUnit == TypeHardnessUnit.HB)
                {
                    if (i == 0 || i == hardnessValues.Count - 1)
                    {
                        hardness = hardnessValues[i].HB;
                    }
                    else
                    {
                        hardness = LinearInterpolation(hardnessValues[i].HV, hardnessValues[i - 1].HV, hardnessValues[i].HB,
                        hardnessValues[i - 1].HB, userHardness);
                    }
                }
                else if (requiredUnit == TypeHardnessUnit.HRC)
                {
                    if (i == 0 || i == hardnessValues.Count - 1)
                    {
                        hardness = hardnessValues[i].HRC;
                    }
                    else
                    {
                        hardness = LinearInterpolation(hardnessValues[i].HV, hardnessValues[i - 1].HV, hardnessValues[i].HRC,
                        hardnessValues[i - 1].HRC, userHardness);
                    }
                }
            }
            
            return hardness;
        }

        /// <summary>
        /// Линейная интерполяция
        /// </summary>
        /// <param name="x0">Значение x при известном значении y0</param>
        /// <param name="x1">Значение x при известном значении y1</param>
        /// <param name="y0">Известное значение y</param>
        /// <param name="y1">Известное значение y</param>
        /// <param name="requiredX">Значение x внутри отрезка [x0;x1]</param>
        /// <returns></returns>
        public static double LinearInterpolation(double x0, double x1, double y0, double y1, double requiredX)
        {
            // Straight-line mapping from x to y. Equal x0 and x1 divide by zero. Example: x from
            // 200 to 220 mapped to y from 10 to 20 gives 15 at x = 210.
            return (y1 - y0) * (requiredX - x0) / (x1 - x0) + y0;
        }
    }
}
