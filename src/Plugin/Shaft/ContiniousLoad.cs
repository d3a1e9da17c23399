/*
 * Base class for distributed loads. The load has a specific value per unit length and acts over
 * [StartCoordinate, EndCoordinate]. It keeps NominalCoordinate at the midpoint and FullLoad equal
 * to Length·SpecificValue. When recalc is requested, the coordinate setters and SetEndStartCoord
 * recompute length, then centre, then full load. That order matters because each step uses the
 * value before it. Copying from a ContinuiousRadialForce runs recalculation; copying from a
 * ContiniousLoad only copies values.
 */
namespace TFlex.Gears.Plugin.Shaft
{
    internal abstract class ContiniousLoad : ShaftLoad
    {
        #region ShaftLoad 

        public sealed override LoadInputType LoadInputType => LoadInputType.Continious;

        public override LoadType LoadType => LoadType.None;
        #endregion 


        #region Свойства
        /// <summary>
        /// Удельная нагрузка
        /// </summary>
        public double SpecificValue { get; set; }
        /// <summary>
        /// Длина действия нагрузки
        /// </summary>
        public double Length { get; set; }
        /// <summary>
        /// Координата начала действия нагрузки
        /// </summary>
        public double StartCoordinate { get; protected set; }
        /// <summary>
        /// Координата конца действия нагрузки
        /// </summary>
        public double EndCoordinate { get; protected set; }
        #endregion

        public ContiniousLoad() { }

        /// <summary>
        /// Without recalc only the start moves. Length, NominalCoordinate and FullLoad keep their
        /// old values.
        /// </summary>
        public void SetStartCoord(double start, bool recalc = false)
        {
            StartCoordinate = start;
            if (recalc)
            {
                LengthRecalc();
                CenterRecalc();
                FullLoadCalc();
            }
        }

		/// <summary>
		/// First copies the fields. Then FullLoad is computed from the copied Length before
		/// LengthRecalc may change that Length. Finally start and end are rebuilt around the
		/// centre, for example centre 50 and length 20 give 40 and 60.
		/// </summary>
		public void Assign(ContinuiousRadialForce other)
		{
			base.Assign(other);
			this.SpecificValue = other.SpecificValue;
			this.NominalCoordinate = other.NominalCoordinate;
			this.Length = other.Length;
			this.FullLoad = other.FullLoad;
			this.LeverToLeftSupport = other.LeverToLeftSupport;
			this.LeverToRightSupport = other.LeverToRightSupport;

            this.StartCoordinate = other.StartCoordinate;
            this.EndCoordinate = other.EndCoordinate;
            FullLoadCalc();
            LengthRecalc();
            StartCoordRecalc();
            EndCoordRecalc();
        }

        public void SetEndCoord(double end, bool recalc = false)
        {
            EndCoordinate = end;
            if (recalc)
            {
                LengthRecalc();
                CenterRecalc();
                FullLoadCalc();
            }
        }

        /// <summary>
        /// Example: start 10, end 30, specific value 2 give length 20, centre 20 and full load 40.
        /// </summary>
        public void SetEndStartCoord(double start, double end)
        {
            StartCoordinate = start;
            EndCoordinate = end;
            LengthRecalc();
            CenterRecalc();
            FullLoadCalc();
        }

        public void StartCoordRecalc()
        {
            // Unlike the other recalculation helpers this one is public. It derives the start from
            // the centre and the length.
            StartCoordinate = NominalCoordinate - Length / 2;
        }

        protected void EndCoordRecalc()
        {
            EndCoordinate = NominalCoordinate + Length / 2;
        }

        protected void CenterRecalc()
        {
            NominalCoordinate = (EndCoordinate + StartCoordinate) / 2;
        }

        protected void FullLoadCalc()
        {
            FullLoad = Length * SpecificValue;
        }

        protected void LengthRecalc()
        {
            // Length changes only when end > 0, start ≥ 0 and end > start. For example, start 30
            // and end 10 leave the previous Length in place.
            if (EndCoordinate > 0 && StartCoordinate >= 0 && EndCoordinate > StartCoordinate)
                Length = EndCoordinate - StartCoordinate;
        }

        /// <summary>
        /// No recalculation is done here. FullLoad and NominalCoordinate come only from the base
        /// Assign.
        /// </summary>
        public void Assign (ContiniousLoad other)
        {
            base.Assign(other);
            EndCoordinate = other.EndCoordinate;
            StartCoordinate = other.StartCoordinate;
            SpecificValue = other.SpecificValue;
            Length = other.Length;
        }
    }
}
