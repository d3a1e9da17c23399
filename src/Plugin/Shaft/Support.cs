using System.Collections.Generic;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// A shaft support that holds its computed radial reaction. TotalResistance adds to that
    /// reaction the forces applied exactly at this support.
    /// </summary>
    internal class Support
    {
        /// <summary>
        /// По умолчанию опора подвижная.
        /// </summary>
        public SupportType Type { get; set; } = SupportType.Movable;
        /// <summary>
        /// У опоры должна быть координата,
        /// </summary>
        public double Coordinate { get; set; }
        public int Id { get; private set; }
        public double RadialResistance { get; private set; }

        public double TotalResistance { get; private set; }
        /// <summary>
        /// В понятие усилия входит осевая сила, поэтому тут только Radial
        /// </summary>
        private List<RadialForce> ForcesWithEqualCoord { get; set; } = new List<RadialForce>();
        #region Конструкторы

        /// <summary>
        /// Инициируется опора только с помощью указания типа и координаты
        /// </summary>
        /// <param name="supportType">Тип опоры</param>
        /// <param name="coordinate">Координата опоры</param>
        public Support(SupportType supportType, double coordinate)
        {
            Type = supportType;
            Coordinate = coordinate;
        }
        public Support(SupportInput sprt)
        {
            SetDataFromInputModel(sprt);
        }
        #endregion

        /// <summary>
        /// Внести значение реакции
        /// </summary>
        public void SetResistance(double value)
        {
            // Setting the reaction does not update TotalResistance; RecalcTotalResistance must be
            // called afterwards.
            RadialResistance = value;
        }

        /// <summary>
        /// Добавить усилие, которое возле этой опоры
        /// </summary>
        /// <param name="pForce"></param>
        public void AddEqualCoordForce(RadialForce pForce)
        {
            ForcesWithEqualCoord.Add(pForce);
        }

        /// <summary>
        /// Пересчитать общую реакцию опоры.
        /// </summary>
        public void RecalcTotalResistance()
        {
            // The total restarts from the reaction on every call, so repeated calls do not keep
            // adding the forces. The force list itself is never cleared, however.
            TotalResistance = RadialResistance;
            foreach (var item in ForcesWithEqualCoord)
                TotalResistance += item.FullLoad;
        }

        #region Методы
        /// <summary>
        /// Получить информацию об опоре из входной модели
        /// </summary>
        public void SetDataFromInputModel(SupportInput sprt)
        {
            // A null input leaves Type, Coordinate and Id unchanged.
            if (sprt == null)
                return;
            // Only Movable and Fixed are copied. Any other type keeps the current value, which
            // defaults to Movable.
            if (sprt.Type == SupportType.Movable)
                Type = SupportType.Movable;
            else if (sprt.Type == SupportType.Fixed)
                Type = SupportType.Fixed;
            Coordinate = ShaftUnitsConverter.Convert(UnitType.Length, sprt.AbsoluteCoordinate);
            Id = sprt.Id;
        }

        internal ShaftLoad GetResistanceLoad()
        {
            // The reaction is applied back to the shaft with the opposite sign, as a point radial
            // force at the support.
            return new RadialForce() { FullLoad = -RadialResistance, NominalCoordinate = Coordinate };
        }
        #endregion
    }
}
