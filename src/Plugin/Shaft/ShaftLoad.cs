using System;
using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;
using static TFlex.Gears.Plugin.Shaft.SupportResistanceCalculator.SingleRod;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Обобщенный класс для валовой нагрузки
    /// </summary>
    internal abstract class ShaftLoad
    {
        /// <summary>
        /// Идентификатор нагрузки
        /// </summary>
        public int Id { get; protected set; }
        /// <summary>
        /// Нагрузка
        /// </summary>
        public double FullLoad { get; set; }
        /// <summary>
        /// Номинальная координата
        /// </summary>
        public double NominalCoordinate { get; set; }
        /// <summary>
        /// Тип нагрузки
        /// </summary>
        public abstract LoadInputType LoadInputType { get; }

        /// <summary>
        /// Тип геометрии нагрузки
        /// </summary>
        public abstract LoadType LoadType { get; }
        /// <summary>
        /// Тип стержня, в конструкции которого находится текущая нагрузка
        /// </summary>
        public RodType RodType { get; set; }

        /// <summary>
        /// Длина стержня, в конструкции находится нагрузка
        /// </summary>
        internal double OwnerRodLength { get; set; }

        /// <summary>
        /// Расстояние от нагрузки до левой опоры
        /// </summary>
        public double LeverToLeftSupport { get; set; }

        /// <summary>
        /// Расстояние от нагрузки до правой опоры
        /// </summary>
        public double LeverToRightSupport { get; set; }

        /// <summary>
        /// В зависимости от типа нагрузки отдать список нагрузок, расчитанных исходя из конструкций
        /// </summary>
        internal virtual List<ShaftLoad> LoadsInRespectToRods(List<SupportResistanceCalculator.SingleRod> rods)
        {
            // The base returns null. Callers must treat null as "no rod found or not supported".
            return null;
        }

        /// <summary>
        /// Вычислить по нагрузке реакцию левой опоры.
        /// </summary>
        /// <param name="supportDistance">Длина вала между двумя опорами</param>
        /// <returns></returns>
        public abstract double FindLeftResistanceInTwoSupportShaft(double supportDistance);
        /// <summary>
        /// Вычислить по нагрузке реакцию правой опоры.
        /// </summary>
        /// <param name="supportDistance">Длина вала между двумя опорами</param>
        /// <returns></returns>
        public abstract double FindRightResistanceInTwoSupportShaft(double supportDistance);

        /// <summary>
        /// The levers are measured from this load to the start and end of the rod. For example, a
        /// load at 120 on a rod from 100 to 200 gets levers of 20 and 80.
        /// </summary>
        internal void SetRodData(SupportResistanceCalculator.SingleRod rod)
        {
            LeverToLeftSupport = NominalCoordinate - rod.StartGlobalCoord ;
            LeverToRightSupport = rod.EndGlobalCoord - NominalCoordinate;
            RodType = rod.Type;
            OwnerRodLength = rod.Length;
        }

        /// <summary>
        /// Copies only values and levers. RodType and OwnerRodLength are not copied, so SetRodData
        /// must be run again on the copy.
        /// </summary>
        public void Assign(ShaftLoad other)
        {
            this.Id = other.Id;
            this.FullLoad = other.FullLoad;
            this.NominalCoordinate = other.NominalCoordinate;
            this.LeverToLeftSupport = other.LeverToLeftSupport;
            this.LeverToRightSupport = other.LeverToRightSupport;
        }

        /// <summary>
        /// The base load adds nothing to the diagrams. Subclasses add a step or a ramp from their
        /// own coordinate onward.
        /// </summary>
        public virtual double FindShearByCoordinate(double coord)
        {
            return 0;
        }
        public virtual double FindBendingByCoordinate(double coord)
        {
            return 0;
        }

        /// <summary>
        /// The base returns null rather than a copy.
        /// </summary>
        public virtual ShaftLoad Copy()
        {
            return null;
        }

    }
}
