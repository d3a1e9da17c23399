namespace TFlex.Gears.Plugin.Spline
{
    public enum ConnectionType
    {
        /// <summary>
        /// Fixed and MovableWOutLoad are both noted against the same resource, so two different
        /// members share one label.
        /// </summary>
        Fixed,              // 0 - By CLID_SPLINE_TYPE_INST
        MovableWithLoad,    // 1 - By CLID_SPLINE_TYPE_MOV
        MovableWOutLoad     // 2 - By CLID_SPLINE_TYPE_INST
    }
}
