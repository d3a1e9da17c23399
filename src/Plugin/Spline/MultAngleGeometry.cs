/*
 * Models a regular polygon from its side count and either the diameter through its corners
 * (OuterDiam) or the diameter across its sides (InnerDiam). Both paths compute the side length
 * first and derive the other diameter from it. The central angle 360 / n is then stored in
 * degrees.
 */
using System;

namespace TFlex.Gears.Plugin.Spline
{
    class MultAngleGeometry
    {
        internal double OuterDiam { get; set; }
        internal double InnerDiam { get; set; }
        internal double SideNumber { get; set; }
        internal double SideLength { get; set; }
        internal double AngleDeg { get; set; }

        public MultAngleGeometry() { }

        /// <summary>
        /// An option outside the enum leaves every size at zero, so the central angle is 0 as well.
        /// </summary>
        public MultAngleGeometry(double diameter, int sideNumber, CalculateBy option)
        {
            switch (option)
            {
                case CalculateBy.OuterDiameter:
                    CalcByOuterDiam(diameter, sideNumber);
                    break;
                case CalculateBy.InnerDiameter:
                    CalcByInnerDiam(diameter, sideNumber);
                    break;

                default:
                    break;
            }
            AngleDeg = CenterAngleValue_deg((int)Math.Round(SideNumber));
        }

        /// <summary>
        /// Reads the stored OuterDiam or InnerDiam and SideNumber, so set those before calling;
        /// SideLength and the other diameter are overwritten.
        /// </summary>
        internal void Recalculate(CalculateBy option)
        {
            switch (option)
            {
                case CalculateBy.OuterDiameter:
                    CalcByOuterDiam(OuterDiam, SideNumber);
                    break;
                case CalculateBy.InnerDiameter:
                    CalcByInnerDiam(InnerDiam, SideNumber);
                    break;

                default:
                    break;
            }
            AngleDeg = CenterAngleValue_deg((int)Math.Round(SideNumber));
        }

        private void CalcByOuterDiam(double outerDiam, double sideNumber)
        {
            OuterDiam = outerDiam;
            SideNumber = sideNumber;
            // Hexagon with OuterDiam 20: side = 20 * sin(30) = 10 and InnerDiam = 10 / tan(30),
            // about 17.32.
            SideLength = OuterDiam * Math.Sin(Math.PI / SideNumber);
            InnerDiam = SideLength / Math.Tan(Math.PI / SideNumber);
        }
        private void CalcByInnerDiam(double innerDiam, double sideNumber)
        {
            InnerDiam = innerDiam;
            SideNumber = sideNumber;
            SideLength = InnerDiam * Math.Tan(Math.PI / SideNumber);
            OuterDiam = SideLength / Math.Sin(Math.PI / SideNumber);
        }
        public static double CenterAngleValue_deg(int sideNum)
        {
            // Avoids dividing by a zero side count.
            if (sideNum == 0) return 0;

            double centAng = 360.0 / sideNum;
            return centAng;
        }

        
        internal enum CalculateBy
        {
            OuterDiameter,
            InnerDiameter
        }
    }
}
