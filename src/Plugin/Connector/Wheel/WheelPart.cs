namespace TFlex.Gears.Plugin.Connector.Wheel
{
    /// <summary>
    /// Data that every part of a wheel assembly carries: the id of its input element and the
    /// hub subassembly it belongs to.
    /// </summary>
    internal abstract class WheelPart
    {
        public int Id { get; set; }

        /// <summary>
        /// -1 while the part belongs to no hub subassembly, as in the model data.
        /// </summary>
        public int IndexOfMasterHubSubAssembly { get; set; } = -1;
    }
}
