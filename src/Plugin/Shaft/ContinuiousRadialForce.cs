/*
 * Models a radial load of constant intensity over a stretch of shaft and computes its part in
 * support reactions, shear and bending. A load is built from converted input data, from explicit
 * coordinates, or as a re-bounded copy of another load. LoadsInRespectToRods splits a load into
 * one copy per rod it overlaps, and each copy carries that rod's data. The shear and reaction
 * methods branch on RodType, while bending depends only on the coordinates. PlaneValuesByAngle
 * scales a load in place to its component in one plane.
 */
using System;
using System.Collections.Generic;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    ///  Постоянная нагрузка по длине, перпендикулярная к валу.
    /// </summary>
    class ContinuiousRadialForce : ContiniousLoad
    {
        public override LoadType LoadType { get { return LoadType.RadialForce; } }
        #region Constructors
        /// <summary>
        /// Leaves every value at its default; LoadsInRespectToRods then fills the new copy through
        /// Assign.
        /// </summary>
        public ContinuiousRadialForce()
        {
        }

        /// <summary>
        /// Создание распределенной по длине радиальной силы модуля
        /// </summary>
        /// <param name="loadInput">Данные из входного файла</param>
        public ContinuiousRadialForce(ContinuiousLoadInput loadInput)
        {
            SpecificValue = ShaftUnitsConverter.Convert(UnitType.ContiniousForce, loadInput.SpecificLoadValue);
            Length = ShaftUnitsConverter.Convert(UnitType.Length, loadInput.Length);
            StartCoordinate = ShaftUnitsConverter.Convert(UnitType.Length, loadInput.StartCoordinate);
            EndCoordinate = ShaftUnitsConverter.Convert(UnitType.Length, loadInput.EndCoordinate);
            NominalCoordinate = ShaftUnitsConverter.Convert(UnitType.Length, loadInput.AbsoluteCoordinate);
            // The nominal load value is a force, so it is converted with the point force unit.
            FullLoad = ShaftUnitsConverter.Convert(UnitType.PointForce, loadInput.NominalLoadValue);
        }

        /// <summary>
        /// Создание распределенной по длине радиальной силы модуля
        /// </summary>
        /// <param name="initialLoad">Нагрузка-прототип, из которой необходимо создать новую</param>
        /// <param name="startCoord">Координата нового начала действия нагрузки</param>
        /// <param name="endCoord">Координата нового конца действия нагрузки</param>
        public ContinuiousRadialForce(ContinuiousRadialForce initialLoad, double startCoord, double endCoord)
        {
            // Assign runs first, so the start and end coordinates set below take precedence over
            // the prototype's.
            Assign(initialLoad);
            StartCoordinate = startCoord;
            SetStartCoord(startCoord, false);
            SetEndCoord(endCoord, true);
        }

        /// <summary>
        /// Создание распределенной по длине радиальной силы
        /// </summary>
        public ContinuiousRadialForce(double startCoord, double endCoord, double specificLoad)
        {
            StartCoordinate = startCoord;
            EndCoordinate = endCoord;
            SpecificValue = specificLoad;
            // The three recalculations run only after the coordinates and specific value are set,
            // so they work from the new inputs.
            LengthRecalc();
            CenterRecalc();
            FullLoadCalc();
        }

        #endregion
        #region Wrapper Methods

        internal override List<ShaftLoad> LoadsInRespectToRods(List<SupportResistanceCalculator.SingleRod> rods)
        {
            List<ShaftLoad> loads = new List<ShaftLoad>();
            // Each overlapping rod yields its own copy, and a load that only touches a rod at an
            // end is skipped. Example: a load from 1 to 5 over rods [0, 2] and [2, 6] gives pieces
            // from 1 to 2 and from 2 to 5.
            foreach (SupportResistanceCalculator.SingleRod rod in rods)
            {
                if (EndCoordinate <= rod.StartGlobalCoord || StartCoordinate >= rod.EndGlobalCoord)
                    continue;
                // Once overlap is established, exactly one flag of the start pair and one of the
                // end pair is true. The start is either clipped to the rod start or kept, and the
                // end is either kept or clipped to the rod end.
                bool setStartCoord = StartCoordinate <= rod.StartGlobalCoord;
                bool changeStartCoord = StartCoordinate > rod.StartGlobalCoord && StartCoordinate < rod.EndGlobalCoord;
                bool setEndCoord = EndCoordinate <= rod.EndGlobalCoord && EndCoordinate > rod.StartGlobalCoord;
                bool changeEndCoord = rod.EndGlobalCoord < EndCoordinate;
                ContinuiousRadialForce newLoad = new ContinuiousRadialForce();
                newLoad.Assign(this);
                if (setStartCoord)
                    newLoad.SetStartCoord(rod.StartGlobalCoord, false);
                else if (changeStartCoord)
                    newLoad.SetStartCoord(StartCoordinate, false);
                if (setEndCoord)
                    newLoad.SetEndCoord(EndCoordinate, true);
                else if (changeEndCoord)
                    newLoad.SetEndCoord(rod.EndGlobalCoord, true);
                // Each piece is tagged with the rod it was cut for, after its coordinates are
                // clipped.
                newLoad.SetRodData(rod);
                loads.Add(newLoad);
            }
            return loads;
        }
        public override double FindShearByCoordinate(double coord)
        {
            // A RodType other than the three handled below, such as NoConsole, yields 0.
            double result = 0;
            // All three branches follow one rule: 0 before StartCoordinate, minus SpecificValue
            // times the loaded length inside the load, and -FullLoad beyond EndCoordinate. For
            // example, start 1, end 3 and SpecificValue 10 give -10 at coord 2.
            if (RodType == SupportResistanceCalculator.SingleRod.RodType.LeftConsole)
            {
                if (coord >= StartCoordinate && coord <= EndCoordinate)
                    result = -(coord - StartCoordinate) * SpecificValue;
                else if (coord >= EndCoordinate)
                    result = -FullLoad;
            }

            else if (RodType == SupportResistanceCalculator.SingleRod.RodType.RightConsole)
            {
                if (coord >= StartCoordinate && coord <= EndCoordinate)
                    result = -(coord - StartCoordinate) * SpecificValue;
                else if (coord > EndCoordinate)
                    result = -FullLoad;
            }
            else if (RodType == SupportResistanceCalculator.SingleRod.RodType.Support)
            {
                if (StartCoordinate <= coord && EndCoordinate >= coord)
                    result = -(coord - StartCoordinate) * SpecificValue;
                else if (coord > EndCoordinate)
                    result = -FullLoad;
            }

            return result;
        }
        public override double FindBendingByCoordinate(double coord)
        {
            double result = 0;
            // Inside the load the moment is minus SpecificValue times the squared loaded length
            // over two; e.g. start 1, SpecificValue 10 and coord 2 give -5. Beyond EndCoordinate
            // the whole FullLoad acts with the lever coord minus NominalCoordinate. The two
            // branches meet at EndCoordinate when FullLoad equals SpecificValue times length and
            // NominalCoordinate is the midpoint.
            if (coord >= StartCoordinate)
            {
                if (coord > EndCoordinate)
                    result = -FullLoad * (coord - NominalCoordinate);
                else
                    result = -Math.Pow((coord - StartCoordinate), 2) * SpecificValue / 2;
            }
            return result;
        }
        /// <summary>
        /// Multiplies FullLoad and SpecificValue in place by the sine (vertical) or cosine of the
        /// angle, so repeated calls compound. For example, an angle of pi/6 with vertical set
        /// halves both values.
        /// </summary>
        public void PlaneValuesByAngle(double angleRad, bool vertical)
        {
            if (vertical)
            {
                FullLoad *= Math.Sin(angleRad);
                SpecificValue *= Math.Sin(angleRad);
            }
            else
            {
                FullLoad *= Math.Cos(angleRad);
                SpecificValue *= Math.Cos(angleRad);
            }
        }

        public override double FindLeftResistanceInTwoSupportShaft(double supportDistance)
        {
            double leftRes = 0;
            // Applies the lever rule over the support span: for NoConsole, supportDistance 2,
            // LeverToRightSupport 0.5 and FullLoad 100 give 25. The console cases add
            // supportDistance to the lever or flip the sign, and Support or any other type gives
            // 0. A zero supportDistance makes the double division return infinity or NaN.
            switch (RodType)
            {
                case SupportResistanceCalculator.SingleRod.RodType.NoConsole:
                    leftRes = LeverToRightSupport * FullLoad / supportDistance;
                    break;
                case SupportResistanceCalculator.SingleRod.RodType.LeftConsole:
                    leftRes = FullLoad * (LeverToRightSupport + supportDistance) / supportDistance;
                    break;
                case SupportResistanceCalculator.SingleRod.RodType.RightConsole:
                    leftRes = -LeverToLeftSupport * FullLoad / supportDistance;
                    break;
                case SupportResistanceCalculator.SingleRod.RodType.Support:
                    break;
                default:
                    break;
            }
            return leftRes;
        }

        public override double FindRightResistanceInTwoSupportShaft(double supportDistance)
        {
            double rightRes = 0;
            // Uses the other lever with the opposite pattern: for NoConsole, supportDistance 2,
            // LeverToLeftSupport 1.5 and FullLoad 100 give -75. Support and unlisted types give 0.
            switch (RodType)
            {
                case SupportResistanceCalculator.SingleRod.RodType.NoConsole:
                    rightRes = -LeverToLeftSupport * FullLoad / supportDistance;
                    break;
                case SupportResistanceCalculator.SingleRod.RodType.LeftConsole:
                    rightRes = FullLoad * LeverToRightSupport / supportDistance;
                    break;
                case SupportResistanceCalculator.SingleRod.RodType.RightConsole:
                    rightRes = -(LeverToLeftSupport + supportDistance) * FullLoad / supportDistance;
                    break;
                case SupportResistanceCalculator.SingleRod.RodType.Support:
                    break;
                default:
                    break;
            }
            return rightRes;
        }
        #endregion
    }
}
