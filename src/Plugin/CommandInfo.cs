
namespace TFlex.Gears.Plugin
{
    /// <summary>
    ///  Command info.
    /// </summary>
    class CommandInfo
    {
        /// <summary>
        ///  Command name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///  Command action.
        /// </summary>
        public LorroRex.RunCommand Command { get; set; }

        /// <summary>
        ///  Command condition.
        /// </summary>
        public LorroRex.CanRunCommand CanRunCommand { get; set; }
        /// <summary>
        /// External operation being edited; left unset when the command creates a new object.
        /// </summary>
        internal TFlex.Model.Model3D.ExternalOperation EditObject { get; set; }
    }
}
