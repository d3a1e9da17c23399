/*
 * Base class for concentrated loads. It fixes LoadInputType to Pointed and leaves LoadType as None
 * for subclasses to override. Constructors set FullLoad and NominalCoordinate in one of three
 * ways: directly, by copying another PointLoad, or from input with force and length converted
 * through ShaftUnitsConverter.
 */
namespace TFlex.Gears.Plugin.Shaft
{
    internal abstract class PointLoad : ShaftLoad
    {
        public sealed override LoadInputType LoadInputType => LoadInputType.Pointed;

        public override LoadType LoadType => LoadType.None;

		public PointLoad() { }

		public PointLoad(PointLoad load)
		{
			Assign(load);
		}

		/// <summary>
		/// Copies the source and then moves it to newCoord. The levers are still the source's and
		/// are not recomputed for the new position.
		/// </summary>
		public PointLoad(PointLoad load, double newCoord)
		{
			Assign(load);
			NominalCoordinate = newCoord;
		}

		public PointLoad(double value, double coordiante)
        {
            FullLoad = value;
            NominalCoordinate = coordiante;
        }

		public PointLoad(double value, double coordiante, double distanceToLeftSupport, double distanceToRightSupport)
		{
			FullLoad = value;
			NominalCoordinate = coordiante;
			LeverToLeftSupport = distanceToLeftSupport;
			LeverToRightSupport = distanceToRightSupport;
		}


		/// <summary>
		/// Id is not read from the input, so it keeps its default value.
		/// </summary>
		public PointLoad(PointLoadInput pLoadInput)
        {
            FullLoad = ShaftUnitsConverter.Convert(UnitType.PointForce, pLoadInput.NominalLoadValue);
            NominalCoordinate = ShaftUnitsConverter.Convert(UnitType.Length, pLoadInput.AbsoluteCoordinate);
        }

        /// <summary>
        /// Copies only Id, FullLoad, NominalCoordinate and the two levers. RodType and
        /// OwnerRodLength are left unchanged.
        /// </summary>
        public void Assign(PointLoad other)
        {
            base.Assign(other);
        }
    }
}
