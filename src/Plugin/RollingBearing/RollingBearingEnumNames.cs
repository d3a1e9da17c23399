/*
 * Maps rolling bearing enums to localized display strings from the plugin resources. Each method
 * is an extension method with one case per member it knows. Selector controls such as
 * PositioningOnShaftSelect pass the method group GetDescription to their base constructor. The
 * compiler picks the overload that matches the control's enum type argument. A value with no case,
 * for example an integer cast to the enum, throws ArgumentOutOfRangeException carrying the value.
 * So a new enum member needs a case here before it can be described.
 */
namespace TFlex.Gears.Plugin.RollingBearing
{
    using System;
    using TFlex.Gears.Plugin.Connector.RollingBearing;
    using TFlex.Gears.Plugin.Connector.Wheel;
    using TFlex.Gears.Plugin.Properties;

    internal static class RollingBearingEnumNames
    {
        /// <summary>
        /// Covers four creation types: dummy, fully calculated, from maker info and imported.
        /// </summary>
        public static string GetDescription(this RollingBearingTypeOfCreation value)
        {
            switch (value)
            {
                case RollingBearingTypeOfCreation.Dummy:
                    return Resources.IDS_RollingBearing_TypeOfCreation_Dummy;
                case RollingBearingTypeOfCreation.FullCalculated:
                    return Resources.IDS_RollingBearing_TypeOfCreation_FullCalculated;
                case RollingBearingTypeOfCreation.FullFromMakerInfo:
                    return Resources.IDS_RollingBearing_TypeOfCreation_FullFromMakerInfo;
                case RollingBearingTypeOfCreation.Imported:
                    return Resources.IDS_RollingBearing_TypeOfCreation_Imported;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Four tolerance choices for geometry: nominal, upper limit, middle of the tolerance range
        /// and lower limit.
        /// </summary>
        public static string GetDescription(this GeometryCalculationWithTolerances value)
        {
            switch (value)
            {
                case GeometryCalculationWithTolerances.ByNominal:
                    return Resources.IDS_RollingBearing_GeometryCalculationWithTolerances_ByNominal;
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    return Resources.IDS_RollingBearing_GeometryCalculationWithTolerances_ByUpperLimit;
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    return Resources.IDS_RollingBearing_GeometryCalculationWithTolerances_ByMiddleOfToleranceRange;
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    return Resources.IDS_RollingBearing_GeometryCalculationWithTolerances_ByLowerLimit;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Only Start and End are described. The texts refer to aligning with the start or end of a
        /// step, as used by PositioningOnShaftSelect.
        /// </summary>
        public static string GetDescription(this BindingPosition value)
        {
            switch (value)
            {
                case BindingPosition.Start:
                    return Resources.IDS_RollingBearing_PositioningOnShaft_AlignStepStart;
                case BindingPosition.End:
                    return Resources.IDS_RollingBearing_PositioningOnShaft_AlignStepEnd;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Describes which ring rotates, inner or outer.
        /// </summary>
        public static string GetDescription(this RollingBearingRotatingRing value)
        {
            switch (value)
            {
                case RollingBearingRotatingRing.Inner:
                    return Resources.IDS_RollingBearing_RollingBearingRotatingRing_Inner;
                case RollingBearingRotatingRing.Outer:
                    return Resources.IDS_RollingBearing_RollingBearingRotatingRing_Outer;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Three operating conditions: quiet, normal and with shock loads.
        /// </summary>
        public static string GetDescription(this RollingBearingTypeOfOperation value)
        {
            switch (value)
            {
                case RollingBearingTypeOfOperation.Quiet:
                    return Resources.IDS_RollingBearing_RollingBearingTypeOfOperation_Quiet;
                case RollingBearingTypeOfOperation.Normal:
                    return Resources.IDS_RollingBearing_RollingBearingTypeOfOperation_Normal;
                case RollingBearingTypeOfOperation.WithShockLoads:
                    return Resources.IDS_RollingBearing_RollingBearingTypeOfOperation_WithShockLoads;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Three sources for the GOST input data: taken from the bearing dataset, calculated
        /// internally, or entered directly.
        /// </summary>
        public static string GetDescription(this GOST18854_2013_InputDataOriginType value)
        {
            switch (value)
            {
                case GOST18854_2013_InputDataOriginType.GetFromRollingBearingDataset:
                    return Resources.IDS_RollingBearing_GOST18854_2013_InputDataOriginType_GetFromDataset;
                case GOST18854_2013_InputDataOriginType.InternalCalculation:
                    return Resources.IDS_RollingBearing_GOST18854_2013_InputDataOriginType_InternalCalculation;
                case GOST18854_2013_InputDataOriginType.DirectInput:
                    return Resources.IDS_RollingBearing_GOST18854_2013_InputDataOriginType_DirectInput;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Used by RollingBearingDatabaseTypeSelect, with one text for series-based and one for
        /// tree-based databases.
        /// </summary>
        public static string GetDescription(this RollingBearingDatabaseType value)
        {
            switch (value)
            {
                case RollingBearingDatabaseType.SeriesBased:
                    return Resources.IDS_RollingBearing_DatabaseType_SeriesBased;
                case RollingBearingDatabaseType.TreeBased:
                    return Resources.IDS_RollingBearing_DatabaseType_TreeBased;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
