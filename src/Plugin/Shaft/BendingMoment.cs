/*
 * Represents a concentrated bending moment, with its value and coordinate converted from input
 * units through ShaftUnitsConverter. It adds no shear. In the bending diagram it is a step of
 * −FullLoad from its coordinate onward. At both supports of a two-support shaft it gives the same
 * reaction, FullLoad / supportDistance. PlaneValuesByAngle scales the stored moment in place to
 * its part in one plane.
 */
using System;
using System.Collections.Generic;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class BendingMoment : PointLoad
    {
        public override LoadType LoadType => LoadType.BendingMoment;

        public BendingMoment() { }

        public BendingMoment(PointLoadInput pLoad)
        {
            FullLoad = ShaftUnitsConverter.Convert(UnitType.Moment, pLoad.NominalLoadValue);
            NominalCoordinate = ShaftUnitsConverter.Convert(UnitType.Length, pLoad.AbsoluteCoordinate);
        }

        public BendingMoment(PointLoad load)
        {
            Assign(load);
        }

        internal override List<ShaftLoad> LoadsInRespectToRods(List<SupportResistanceCalculator.SingleRod> rods)
        {
            List<ShaftLoad> ress = new List<ShaftLoad>();
            BendingMoment bm = new BendingMoment();
            bm.Assign(this);
            // Both ends are inclusive. A moment on a boundary shared by two rods goes to the first
            // matching rod in list order.
            var rod = rods.Find(it => (NominalCoordinate >= it.StartGlobalCoord && NominalCoordinate <= it.EndGlobalCoord));
            if (rod == null)
                return null;
            // SetRodData below computes the same two levers from the same rod.
            bm.LeverToLeftSupport = NominalCoordinate - rod.StartGlobalCoord;
            bm.LeverToRightSupport = rod.EndGlobalCoord - NominalCoordinate;
            bm.SetRodData(rod);
            ress.Add(bm);
            return ress;
        }

        public override double FindShearByCoordinate(double coord)
        {
            return 0;
        }

        public override double FindBendingByCoordinate(double coord)
        {
            double res = 0;
           
			// Example: FullLoad 10 at coordinate 40. Coord 30 gives 0, and coord 40 or more gives
			// −10.
			if (coord >= NominalCoordinate) //отпускание
				res = -FullLoad;
            return res;
        }

        /// <summary>
        /// Changes FullLoad in place, so a second call applies the factor again. At angle π/2,
        /// vertical keeps the full value and horizontal gives almost 0.
        /// </summary>
        public void PlaneValuesByAngle (double angleRad, bool vertical)
        {
            if (vertical)
                FullLoad = FullLoad * Math.Sin(angleRad);
            else
                FullLoad = FullLoad * Math.Cos(angleRad);

        }

        public override double FindRightResistanceInTwoSupportShaft(double supportDistance)
        {
            // Example: moment 100 and support distance 50 give 2 at each support. A distance of
            // zero gives an infinite value through double division.
            return FullLoad / supportDistance;
        }

        public override double FindLeftResistanceInTwoSupportShaft(double supportDistance)
        {
            return FullLoad / supportDistance;
        }
    }
}
