/*
 * Settable property bag that carries one sub-command's shaft and hub dimensions, its side, the
 * binding coordinate system, the leading axis, the connected operation and a chosen part index. It
 * holds no logic and no defaults.
 */
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    public class InputDataForSubCommand
    {
        public double ShaftOuterDiameter { get; set; }
        public double ShaftInnerDiameter { get; set; }
        public double ShaftLength { get; set; }
        public double HubOuterDiameter { get; set; }
        public double HubInnerDiameter { get; set; }
        public double HubLength { get; set; }
        public EntitySide SubCommandSide { get; set; }
        public PointsLCS BindingLCS { get; set; }
        public LeadingAxis LeadingAxis { get; set; }
        public ExternalOperation ConnectedCommandOperation { get; set; }

        public int ChosenPartIndex { get; set; }
    }
}
