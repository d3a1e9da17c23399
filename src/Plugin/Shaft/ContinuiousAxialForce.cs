/*
 * Models an axial load spread evenly along part of the shaft and gives its internal axial force at
 * any coordinate. The force is measured relative to the fixed support that takes the thrust. One
 * constructor takes a specific value and coordinates, the other takes input values converted to
 * SI; both record FixedSupportCoord, which FindShearByCoordinate uses to choose among three
 * placements of the load. Both two-support reaction methods return zero.
 */
namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Осевая распределенная сила заданной величины.
    /// </summary>
    class ContinuiousAxialForce: ContiniousLoad
    {
        public override LoadType LoadType => LoadType.AxialForce;
        /// <summary>
        /// Stays 0 when the first constructor gets a support that is not Fixed, so the shear cases
        /// are then split around coordinate 0.
        /// </summary>
        public double FixedSupportCoord { get; set; }

        #region Constructors
        public ContinuiousAxialForce(double specificLoad, double endCoord, double startCoord, Support support)
        {
            if (support.Type == SupportType.Fixed)
                FixedSupportCoord = support.Coordinate;
            SpecificValue = specificLoad;
            SetEndStartCoord(startCoord, endCoord);
        }
        public ContinuiousAxialForce(ContinuiousLoadInput cLoad, Support fixedSupport)
        {
            FullLoad = ShaftUnitsConverter.Convert(UnitType.PointForce, cLoad.NominalLoadValue);
            Length = ShaftUnitsConverter.Convert(UnitType.Length, cLoad.Length);
            StartCoordinate = ShaftUnitsConverter.Convert(UnitType.Length, cLoad.StartCoordinate);
            EndCoordinate = ShaftUnitsConverter.Convert(UnitType.Length, cLoad.EndCoordinate);
            // The second constructor stores fixedSupport.Coordinate whatever its support type,
            // unlike the first constructor.
            FixedSupportCoord = fixedSupport.Coordinate;
        }
        #endregion
        #region WrapperMethods
        public override double FindShearByCoordinate(double coord)
        {
            double result = 0;
            //нагрузка приложена слева от опоры
            if (StartCoordinate < FixedSupportCoord && EndCoordinate <= FixedSupportCoord)
            {
                // For a load wholly left of the support, the value grows linearly inside the load
                // and holds at FullLoad up to the support; e.g. start 0, end 2, support 3,
                // SpecificValue 5 gives 5 at coord 1.
                if (StartCoordinate <= coord && coord <= EndCoordinate) 
                    result = (coord - StartCoordinate) * SpecificValue;
                else if (EndCoordinate < coord && coord <= FixedSupportCoord) 
                    result = FullLoad;
            }
            //нагрузка приложена и слева от опоры и справа в одном случае
            else if (StartCoordinate < FixedSupportCoord && EndCoordinate > FixedSupportCoord)
            {
                // For a load that straddles the support, FullLoad is subtracted past the support;
                // e.g. start 0, end 4, support 2, SpecificValue 5, FullLoad 20 gives 5 at coord 1
                // and -5 at coord 3.
                if (StartCoordinate <= coord && coord <= FixedSupportCoord) 
                    result = (coord - StartCoordinate) * SpecificValue;
                else if (FixedSupportCoord < coord && coord <= EndCoordinate) 
                    result = ((coord - StartCoordinate) * SpecificValue - FullLoad);
            }
            //нагрузка приложена полностью справа от опоры
            else if (StartCoordinate >= FixedSupportCoord && EndCoordinate > FixedSupportCoord)
            {
                // The value is -FullLoad between the support and the load and then rises, reaching
                // 0 at EndCoordinate when FullLoad equals SpecificValue times length.
                if (FixedSupportCoord <= coord && coord <= StartCoordinate) 
                    result = - FullLoad;
                else if (StartCoordinate < coord && coord <= EndCoordinate) 
                    result = ((coord - StartCoordinate) * SpecificValue - FullLoad);
            }
            // Coordinates outside these ranges give 0, as does a load whose both ends lie on the
            // support.
            return result;
        }
        #endregion

        /// <summary>
        /// Both reaction methods return 0 for any supportDistance.
        /// </summary>
        public override double FindRightResistanceInTwoSupportShaft(double supportDistance)
        {
            return 0;
        }

        public override double FindLeftResistanceInTwoSupportShaft(double supportDistance)
        {
            return 0;
        }
    }
}
