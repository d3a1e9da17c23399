/*
 * Enumerations and integer constant sets for rolling bearings: bearing and rolling body kinds,
 * interior types for calculation, database layout, binding side and rotating ring, operating
 * conditions, how the bearing model was created, and shaft positioning. The three part classes
 * share one numbering of eight section edges.
 */
namespace TFlex.Gears.Plugin.Connector.RollingBearing {
    public enum PluginEntityConnectedToRollingBearing {
		None = 0,
		Shaft = 1,
		Wheel = 2    
	}

    /// <summary>
    /// Values are explicit, 0 to 9, so reordering members leaves stored numbers unchanged.
    /// </summary>
    public enum RollingBearingType
    {
        BallRadial = 0,
        BallRadialSpherical = 1,
        RollerRadialShortRollers = 2,
        RollerRadialSpherical = 3,
        NeddleOrLongRollers = 4,
        RollerSpiralRollers = 5,
        BallRadialAxial = 6,
        RollerCone = 7,
        BallThrustOrThrustRadial = 8,
        RollerThrustOrThrustRadial = 9
    }

    public enum RollingBearingDatabaseType {
        SeriesBased,
        TreeBased
    }

    /// <summary>
    /// Unclassified is member 0, so a field of this type that is never set reads as Unclassified.
    /// </summary>
    public enum RollingBearingInteriorTypeForCalculation 
    {
        Unclassified, 
        GOST8338,
        GOST831,
        GOST8328,
        GOST4657,
        GOST333_27365,
        GOST6874_7872
    }
        
    public enum RollingBearingEntity {
        Ring,
        RollingBody,
        Separator,
        Sealing
    }

    public enum RollingBearingBindingSide {
        Inner,
        Outer
    }

    public enum RollingBearingTypeOfOperation {        
        Quiet,
        Normal,
        WithShockLoads
    }

    public enum RollingBearingTypeOfCreation {
        Dummy,
        FullFromMakerInfo,
        FullCalculated,
        Imported
    }

    public enum RollingBearingRadialRingPosition {
        Inner,
        Outer
    }

    public enum RollingBearingRotatingRing {
        Inner,
        Outer
    }

    public enum RollingBodyType {
        Ball,
        CylindricalRoller,
        SphericalRoller,
        TaperedRoller,
        NeedleRoller
    }

    /// <summary>
    /// Sides take even numbers and corners odd ones, and each corner lies between the two sides it
    /// joins. RIGHT_OUTER_CORNER = 1 joins OUTER_SIDE = 0 and RIGHT_SIDE = 2, and LEFT_OUTER_CORNER
    /// = 7 closes the loop back to 0. Left and right mirror as left = 8 - right, for example
    /// RIGHT_SIDE = 2 and LEFT_SIDE = 6.
    /// </summary>
    public static class RingPart {
       public const int OUTER_SIDE = 0;
       public const int RIGHT_OUTER_CORNER = 1;
       public const int RIGHT_SIDE = 2;
       public const int RIGHT_INNER_CORNER = 3;
       public const int INNER_SIDE = 4;
       public const int LEFT_INNER_CORNER = 5;
       public const int LEFT_SIDE = 6;
       public const int LEFT_OUTER_CORNER = 7;
    }

    /// <summary>
    /// Same numbering as RingPart, value for value, and the same holds for RollingBodyPart.
    /// </summary>
    public static class DummyPart {
       public const int OUTER_SIDE = 0;
       public const int RIGHT_OUTER_CORNER = 1;
       public const int RIGHT_SIDE = 2;
       public const int RIGHT_INNER_CORNER = 3;
       public const int INNER_SIDE = 4;
       public const int LEFT_INNER_CORNER = 5;
       public const int LEFT_SIDE = 6;
       public const int LEFT_OUTER_CORNER = 7;
    }

    public static class RollingBodyPart {
       public const int OUTER_SIDE = 0;
       public const int RIGHT_OUTER_CORNER = 1;
       public const int RIGHT_SIDE = 2;
       public const int RIGHT_INNER_CORNER = 3;
       public const int INNER_SIDE = 4;
       public const int LEFT_INNER_CORNER = 5;
       public const int LEFT_SIDE = 6;
       public const int LEFT_OUTER_CORNER = 7;
    }

    public enum EntityBindingPosition {
		Start,
		Middle,
		End
	}

    public enum PositioningOnShaft {
		AlignStepStart,
		AlignStepEnd
	}

    public enum LinkedEntityPosition {
		InnerSide,
		OuterSide
	}

    public enum GOST18854_2013_InputDataOriginType {
		GetFromRollingBearingDataset,
		InternalCalculation,
		DirectInput
	}

    /// <summary>
    /// The Key namespace has an enum with this name and these members in this order. The two are
    /// separate types, but an int cast maps each member to its namesake.
    /// </summary>
    public enum GeometryCalculationWithTolerances
    {
        ByNominal,
        ByLowerLimit,
        ByMiddleOfToleranceRange,
        ByUpperLimit
    }
}
