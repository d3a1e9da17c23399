namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Command ids of the plug-in. They double as the host command ids, so each number is the one
    /// that the matching command class gives as its ID (Gearing = 1 as CreateGearCommand says,
    /// SplineJoint = 100, KeyJoint = 101, and the proxy commands take their operation's TypeID).
    /// </summary>
    public enum Commands
    {
        /// <summary>
        /// Not a command: what the command queue reports when it is empty.
        /// </summary>
        End = 0,
        Gearing = 1,
        BevelGearing = 2,
        Settings = 3,
        SingleRowPlanetary = 4,
        CreateSingleRowMechanism = SingleRowPlanetary,
        ThreePinionChain = 5,
        /// <summary>
        /// EditPinionCommand gives 6 for a gear of a non-zero Type (internal).
        /// </summary>
        PinionInternal = 6,
        CreateInternalPinion = PinionInternal,
        InternalPinionParameters = PinionInternal,
        ProductStructure = 7,
        Table = 8,
        /// <summary>
        /// EditPinionCommand gives 9 for a gear of Type zero (external).
        /// </summary>
        PinionExternal = 9,
        CreateExternalPinion = PinionExternal,
        ExternalPinionParameters = PinionExternal,
        Report = 10,
        ShowHelp = 11,
        SymbolDrawing = 12,
        InnerGearing = 13,
        WormGearing = 14,
        /// <summary>
        /// Checked apart from SymbolDrawing in the licence check, so it has a number of its own.
        /// </summary>
        Symbol = 15,
        SplineJoint = 100,
        KeyJoint = 101,
        Wheel = 102,
        Shaft = 103,
        RackGearing = 110,
        GloboidWormGearing = 111,
        RollingBearing = 120,
        FitJoint = 130,
        MachinerySpring = 140,
        LoadsDiagram = 160,
        VBeltDrive = 180,
        /// <summary>
        /// Not a host command: the id of the recalculate button in a command's automenu.
        /// </summary>
        Recalculate = 200,
    }
}
