/*
 * Represents a concentrated torque, with its value and coordinate converted from input using
 * moment and length units. Through FindShearByCoordinate its diagram value is FullLoad from its
 * coordinate onward. It gives no radial support reactions. LoadsInRespectToRods copies it and
 * binds the copy to the rod that holds its coordinate.
 */
using System.Collections.Generic;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class TorsionMoment : PointLoad
    {
        public override LoadType LoadType => LoadType.TorsionMoment;

        public TorsionMoment() { }

        public TorsionMoment(PointLoadInput pLoad)
        {
            Id = pLoad.Id;
            FullLoad = ShaftUnitsConverter.Convert(UnitType.Moment, pLoad.NominalLoadValue);
            NominalCoordinate = ShaftUnitsConverter.Convert(UnitType.Length, pLoad.AbsoluteCoordinate);
        }
        public override double FindShearByCoordinate(double coord)
        {
            double res = 0;
            // Example: FullLoad 50 at coordinate 100. Coord 99 gives 0, and coord 100 or more
            // gives 50.
            if (coord >= NominalCoordinate)
                res = FullLoad;
            return res;
        }


        public override double FindRightResistanceInTwoSupportShaft(double supportDistance)
        {
            // A torque causes no radial reaction, so both results are zero.
            return 0;
        }

        public override double FindLeftResistanceInTwoSupportShaft(double supportDistance)
        {
            return 0;
        }

        internal override List<ShaftLoad> LoadsInRespectToRods(List<SupportResistanceCalculator.SingleRod> rods)
        {
            List<ShaftLoad> ress = new List<ShaftLoad>();
            TorsionMoment bm = new TorsionMoment();
            bm.Assign(this);
            // The range is half-open, so a torque exactly at a rod's end goes to a rod starting
            // there. If no rod covers it, the result is null.
            var rod = rods.Find(it => (NominalCoordinate >= it.StartGlobalCoord && NominalCoordinate < it.EndGlobalCoord));
            if (rod == null)
                return null;
            bm.SetRodData(rod);
            ress.Add(bm);
            return ress;
        }
    }
}
