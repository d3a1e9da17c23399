/*
 * Models an axial point force whose shear runs from its own coordinate to the fixed support. Shear
 * is +FullLoad before the fixed support coordinate and −FullLoad from that coordinate on. The
 * force adds nothing to the two-support radial reactions. LoadsInRespectToRods copies the force
 * and binds the copy to the rod that contains its coordinate. The second constructor builds the
 * fixed support's own reaction load: it sits at the support coordinate and has RodType.Support.
 */
using System;
using System.Collections.Generic;
using static TFlex.Gears.Plugin.Shaft.SupportResistanceCalculator.SingleRod;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class AxialForce : PointLoad
    {
        public override LoadType LoadType => LoadType.AxialForce;

        /// <summary>
        /// Координата фиксирующей опоры
        /// </summary>
        public double FixedSupportCoord { get; set; }

        public AxialForce() { }

        public AxialForce(PointLoadInput pLoad, Support fixedSupport)
        {
            Id = pLoad.Id;
            NominalCoordinate = ShaftUnitsConverter.Convert(UnitType.Length, pLoad.AbsoluteCoordinate);
            FullLoad = ShaftUnitsConverter.Convert(UnitType.PointForce, pLoad.NominalLoadValue);
            // Kept so FindShearByCoordinate knows where the shear changes sign.
            FixedSupportCoord = fixedSupport.Coordinate;
        }

        public AxialForce(double load, Support fixedSupport, bool fixedSupportReaction = true)
        {
            // Nominal and fixed coordinates are equal here, so the +FullLoad branch in
            // FindShearByCoordinate can never be taken: shear is 0 before the support and −load
            // from it on.
            NominalCoordinate = fixedSupport.Coordinate;
            FullLoad = load;
            FixedSupportCoord = fixedSupport.Coordinate;
            RodType = RodType.Support;
        }



        public override double FindShearByCoordinate(double coord)
        {
            double shear = 0;
            // Example: nominal 20, fixed support 100, load 5. Coord 10 gives 0, coord 50 gives 5,
            // and coord 150 gives −5.
            if (coord >= NominalCoordinate)
            {
                if (coord < FixedSupportCoord)
                    shear = FullLoad;
                else if (coord >= FixedSupportCoord)
                    shear = -FullLoad;
            }

            return shear;
        }

        /// <summary>
        /// An axial force has no radial component, so both two-support reactions are zero.
        /// </summary>
        public override double FindRightResistanceInTwoSupportShaft(double supportDistance)
        {
            return 0;
        }

        public override double FindLeftResistanceInTwoSupportShaft(double supportDistance)
        {
            return 0;
        }

        internal override List<ShaftLoad> LoadsInRespectToRods(List<SupportResistanceCalculator.SingleRod> rods)
        {
            List<ShaftLoad> ress = new List<ShaftLoad>();
            AxialForce bm = new AxialForce();
            bm.Assign(this);
            // The range is half-open, so a force exactly at a rod's end goes to a rod that starts
            // there. If no rod covers the coordinate, the result is null, not an empty list.
            var rod = rods.Find(it => (NominalCoordinate >= it.StartGlobalCoord && NominalCoordinate < it.EndGlobalCoord));
            if (rod == null)
                return null;
            bm.SetRodData(rod);
            ress.Add(bm);
            return ress;
        }

        internal double FixedSupportResistanceValue()
        {
            // The fixed support's reaction balances the axial load, so it has the opposite sign.
            return -FullLoad;
        }
    }
}
