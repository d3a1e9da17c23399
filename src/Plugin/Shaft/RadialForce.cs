/*
 * Represents a concentrated radial force. Its shear is −FullLoad from its coordinate onward. Its
 * bending value is −FullLoad·(coord − NominalCoordinate) past that point. Support reactions in a
 * two-support shaft depend on the rod type and use the levers that SetRodData sets from the owning
 * rod. PlaneValuesByAngle scales the force in place to one plane. Support.GetResistanceLoad also
 * uses this type, with a negated reaction value.
 */
using System;
using System.Collections.Generic;
using static TFlex.Gears.Plugin.Shaft.SupportResistanceCalculator.SingleRod;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class RadialForce : PointLoad
    {
        public override LoadType LoadType => LoadType.RadialForce;

        public RadialForce() { }

        public RadialForce(double value, double coord)
        {
            FullLoad = value;
            NominalCoordinate = coord;
        }

        public RadialForce(PointLoadInput pLoad)
        {
            Id = pLoad.Id;
            FullLoad = ShaftUnitsConverter.Convert(UnitType.PointForce, pLoad.NominalLoadValue);
            NominalCoordinate = ShaftUnitsConverter.Convert(UnitType.Length, pLoad.AbsoluteCoordinate);
        }

        public  override double FindShearByCoordinate(double coord)
        {
            double shear = 0;
            // Each of the four listed rod types gives the same result. Any other RodType value
            // leaves shear at 0.
            if (RodType == RodType.LeftConsole)
            {
                if (coord >= NominalCoordinate)
                    shear = -FullLoad;
            }
            else if (RodType == RodType.RightConsole)
            {
                if (coord >= NominalCoordinate)
                    shear = -FullLoad;
            }
            else if (RodType == RodType.NoConsole)
            {
                if (coord >= NominalCoordinate)
                    shear = -FullLoad; // вычитание идет из-за того, что мы эпюры отсчитываем с правого конца вала, а как-бы с левого. 
            }

            else if (RodType == RodType.Support)
            {
                if (coord >= NominalCoordinate)
                    shear = -FullLoad; // вычитание идет из-за того, что мы эпюры отсчитываем с правого конца вала, а как-бы с левого. 
            }

            return shear;
        }

     
        public override double FindBendingByCoordinate(double coord)
        {
            double bend = 0;
            // Example: FullLoad 10 at coordinate 20. Coord 50 gives −10·30 = −300, and coord 10
            // gives 0.
            if (NominalCoordinate <= coord)
                bend = -FullLoad * (coord - NominalCoordinate);
            return bend;
        }
        

        /// <summary>
        /// Сделать из усилия в векторе прогибного или распорного усилия по указанынм ссылкам на огиб для данного усилия
        /// </summary>
        /// <param name="angleRad"></param>
        /// <param name="vertical"> если вертикальное усилие, то задать true, иначе - горизонтальное</param>
        public void PlaneValuesByAngle (double angleRad, bool vertical)
        {
            // Changes FullLoad in place. Example: 100 at π/6 becomes 50 when vertical and about
            // 86.6 when horizontal.
            if (vertical)
                FullLoad *= Math.Sin(angleRad);
            else
                FullLoad *= Math.Cos(angleRad);
        }

        public override double FindLeftResistanceInTwoSupportShaft(double supportDistance)
        {
            double res = 0;
            switch (RodType)
            {
                case RodType.NoConsole:
                    // Example: load 10, lever to the right 30, support distance 100 give 3.
                    res = LeverToRightSupport * FullLoad / supportDistance;

                    break;
                case RodType.LeftConsole:
                    // Example: load 10, lever to the right 20, support distance 100 give
                    // 10·120/100 = 12.
                    res = FullLoad * (LeverToRightSupport + supportDistance) / supportDistance;
                    break;
                case RodType.RightConsole:
                    // Example: load 10, lever to the left 40, support distance 100 give −4.
                    res = -(LeverToLeftSupport) * FullLoad / supportDistance ;
                    break;
                // A force on a Support rod adds nothing to either reaction.
                case RodType.Support:
                    break;
                default:
                    break;
            }
            return res;

        }

        public override double FindRightResistanceInTwoSupportShaft(double supportDistance)
        {
            double res = 0;
            switch (RodType)
            {
                case RodType.NoConsole:
                    // Example: load 10, lever to the left 70, support distance 100 give −7.
                    res = -LeverToLeftSupport * FullLoad / supportDistance;

                    break;
                case RodType.LeftConsole:
                    // Example: load 10, lever to the right 20, support distance 100 give 2.
                    res = FullLoad * LeverToRightSupport / supportDistance;
                    break;
                case RodType.RightConsole:
					// Example: load 10, lever to the left 40, support distance 100 give
					// −(140)·10/100 = −14.
					res = -(LeverToLeftSupport + supportDistance) * FullLoad / supportDistance;

					break;
                case RodType.Support:
                    break;
                default:
                    break;
            }
            return res;

        }

        internal override List<ShaftLoad> LoadsInRespectToRods(List<SupportResistanceCalculator.SingleRod> rods)
        {
            List<ShaftLoad> ress = new List<ShaftLoad>();
            RadialForce bm = new RadialForce();
            bm.Assign(this);
            // Both ends are inclusive, so at a boundary shared by two rods the first rod in list
            // order wins. If no rod matches, the result is null.
            var rod = rods.Find(it => (NominalCoordinate >= it.StartGlobalCoord && NominalCoordinate <= it.EndGlobalCoord));
            if (rod == null)
                return null;
            bm.SetRodData(rod);
            ress.Add(bm);
            return ress;
        }
    }
}
