/*
 * Holds the connection parameters for a worm gear. These are a reference to the source
 * WormGearEntity, a globoid flag, and a set of RealParameter lengths in millimetres for the worm
 * wheel, the worm and the globoid worm. Assign first hands the shared fields to the base class and
 * then copies every property declared here from another instance. A property added to this class
 * is carried over by Assign only if a matching line is added there.
 */
using TFlex.Model.Units;

using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Параметры для соединения червячного зубчатого колеса
    /// </summary>
	public class ConnectedWormGearParameters : ConnectedGearParameters
	{
        /// <summary>
        /// Получить или задать исходный объект
        /// </summary>
        public WormGearEntity WormGearEntity { get; set; }

        /// <summary>
        /// Получение или установка признака глобоидного червяка
        /// </summary>
        public bool IsWormGearGloboid { get; set; }

        #region Reading & Writing

        /// <summary>
        /// Копирует данные из другого объекта.
        /// </summary>
        /// <param name="other">Источник копируемых данных.</param>
        public void Assign(ConnectedWormGearParameters other)
		{
            // The fields declared in ConnectedGearParameters are copied by the base Assign before
            // the worm-specific ones that follow.
            base.Assign((ConnectedGearParameters)other);
            WormGearEntity = other.WormGearEntity;
            IsWormGearGloboid = other.IsWormGearGloboid;
            // Each RealParameter property is assigned from the other instance, which replaces the
            // millimetre defaults set by the initializers below.
            WormWheelTroatFormRadiuses = other.WormWheelTroatFormRadiuses;
            WormWheelTipDiameters = other.WormWheelTipDiameters;
            WormWheelPitchDiameters = other.WormWheelPitchDiameters;
            WormWheelFootDiameters = other.WormWheelFootDiameters;
            WormPitchDiameters = other.WormPitchDiameters;
            WormFootDiameters = other.WormFootDiameters;
            GearCrownOffset = other.GearCrownOffset;
            DistanceFromTipToBottom = other.DistanceFromTipToBottom;
            GloboidWormThroatFormRadiuses = other.GloboidWormThroatFormRadiuses;
            GloboidWormTipDiameters = other.GloboidWormTipDiameters;
            GloboidWormPitchDiameters = other.GloboidWormPitchDiameters;
            GloboidWormFootDiameters = other.GloboidWormFootDiameters;
            GloboidWormWidths = other.GloboidWormWidths;
            GloboidWormMaxRootDiameters = other.GloboidWormMaxRootDiameters;
        }
        #endregion Reading & Writing

        /// <summary>
        /// The worm wheel defaults are a throat form radius of 14, a tip diameter of 86, a pitch
        /// diameter of 88 and a foot diameter of 90, all in millimetres. They stay in effect until
        /// a caller or Assign sets other values.
        /// </summary>
        public RealParameter WormWheelTroatFormRadiuses { get; set; } = new RealParameter(14, StandardUnits.Length.Millimeter);
        public RealParameter WormWheelTipDiameters { get; set; } = new RealParameter(86, StandardUnits.Length.Millimeter);
        public RealParameter WormWheelPitchDiameters { get; set; } = new RealParameter(88, StandardUnits.Length.Millimeter);
        public RealParameter WormWheelFootDiameters { get; set; } = new RealParameter(90, StandardUnits.Length.Millimeter);
        /// <summary>
        /// The worm pitch and foot diameters start at the same 88 and 90 millimetres as the
        /// wheel's.
        /// </summary>
        public RealParameter WormPitchDiameters { get; set; } = new RealParameter(88, StandardUnits.Length.Millimeter);
        public RealParameter WormFootDiameters{ get; set; } = new RealParameter(90, StandardUnits.Length.Millimeter);
        /// <summary>
        /// The crown offset and the tip-to-bottom distance both start at zero millimetres.
        /// </summary>
        public RealParameter GearCrownOffset { get; set; } = new RealParameter(0, StandardUnits.Length.Millimeter);
        public RealParameter DistanceFromTipToBottom { get; set; } = new RealParameter(0, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Every globoid worm dimension defaults to zero millimetres. IsWormGearGloboid is a
        /// separate property, and setting it does not change these values.
        /// </summary>
        public RealParameter GloboidWormThroatFormRadiuses { get; set; } = new RealParameter(0, StandardUnits.Length.Millimeter);
        public RealParameter GloboidWormTipDiameters { get; set; } = new RealParameter(0, StandardUnits.Length.Millimeter);
        public RealParameter GloboidWormPitchDiameters { get; set; } = new RealParameter(0, StandardUnits.Length.Millimeter);
        public RealParameter GloboidWormFootDiameters { get; set; } = new RealParameter(0, StandardUnits.Length.Millimeter);
        public RealParameter GloboidWormWidths { get; set; } = new RealParameter(0, StandardUnits.Length.Millimeter);
        public RealParameter GloboidWormMaxRootDiameters { get; set; } = new RealParameter(0, StandardUnits.Length.Millimeter);
    }
}
