namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Versions of the stored parameters of the plug-in's objects. The number is the version the
    /// objects write (Version => 12 today) and the one read back from a document; upgrades compare
    /// a stored version with these members, so the numbers must never change.
    /// </summary>
    public enum GearProxyVersion
    {
        Initial = 1,
        /// <summary>
        /// Two-sided chamfers (ThreePinionChainParameters checks the same number, 2).
        /// </summary>
        ChamferParametersTwoSides = 2,
        V18 = ChamferParametersTwoSides,
        Ksa41156RollerDiameter = 3,
        UpdaterForApiFix = 4,
        RevolutionsToAngularVelocity = 5,
        DefaultValueReferences = 6,
        BevelStandardizedInputChange = 7,
        BevelAccuracyCalculationTables = 8,
        RevertedToIsoWithViscosity = 9,
        BevelSeparateYEpsilonFactor = 10,
        BevelKVAndZRBothSides = 11,
        Latest = 12,
    }
}
