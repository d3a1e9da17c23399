using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin.FitJoints
{
    /// <summary>
    /// Where the two parts of a fit joint come from, as for spline joints: entity number 0 is the
    /// shaft and 1 the hub, each with its parent, the parent last removed, and the way the part is
    /// made. PartConnection tells which of the two parts the joint has.
    /// </summary>
    public class FitCreationInfo
    {
        public ParentInformation ShaftParent { get; set; } = new ParentInformation(0, (int)TFProxyObjectsId.FitJoint);
        public ParentInformation HubParent { get; set; } = new ParentInformation(1, (int)TFProxyObjectsId.FitJoint);
        public ParentInformation ShaftParentToDelete { get; set; } = new ParentInformation(0, (int)TFProxyObjectsId.FitJoint);
        public ParentInformation HubParentToDelete { get; set; } = new ParentInformation(1, (int)TFProxyObjectsId.FitJoint);

        public FitPartConnection PartConnection { get; set; } = FitPartConnection.ShaftAndHub;

        private GearingCreationMode _shaft = GearingCreationMode.None;
        private GearingCreationMode _hub = GearingCreationMode.None;

        /// <summary>
        /// Setting None also resets the shaft parent, so a cleared mode keeps no stale parent.
        /// </summary>
        public GearingCreationMode Shaft
        {
            get => _shaft;
            set
            {
                _shaft = value;
                if (_shaft == GearingCreationMode.None)
                    ShaftParent.Reset();
            }
        }

        public GearingCreationMode Hub
        {
            get => _hub;
            set
            {
                _hub = value;
                if (_hub == GearingCreationMode.None)
                    HubParent.Reset();
            }
        }

        public void Assign(FitCreationInfo other)
        {
            ShaftParent.Assign(other.ShaftParent);
            HubParent.Assign(other.HubParent);
            ShaftParentToDelete.Assign(other.ShaftParentToDelete);
            HubParentToDelete.Assign(other.HubParentToDelete);
            PartConnection = other.PartConnection;
            // The modes go through their setters after the parents, so that None resets the
            // parent just copied.
            Shaft = other.Shaft;
            Hub = other.Hub;
        }

        /// <summary>
        /// Takes the parent data of part 0 (shaft) or 1 (hub) from its command; false for any
        /// other number or when nothing was taken.
        /// </summary>
        public bool SetData(ExternalOperation exOper, int entityNumber)
        {
            if (entityNumber == 0) return ShaftParent.SetData(exOper);
            if (entityNumber == 1) return HubParent.SetData(exOper);
            return false;
        }

        internal ParentInformation GetParentInformationByEntityNumber(int entityNumber)
        {
            if (entityNumber == 0) return ShaftParent;
            if (entityNumber == 1) return HubParent;
            return null;
        }

        internal ParentInformation GetParentInformationToDeleteByEntityNumber(int entityNumber)
        {
            if (entityNumber == 0) return ShaftParentToDelete;
            if (entityNumber == 1) return HubParentToDelete;
            return null;
        }

        /// <summary>
        /// Inside a sub-command a part that the sub-command makes becomes a part of the plug-in's
        /// own detail.
        /// </summary>
        internal void UpdateIfSubcommand(bool isSubcommand)
        {
            if (isSubcommand && Hub == GearingCreationMode.Subcommand)
                Hub = GearingCreationMode.OnPluginDetail;
            if (isSubcommand && Shaft == GearingCreationMode.Subcommand)
                Shaft = GearingCreationMode.OnPluginDetail;
        }

        /// <summary>
        /// A joint made for the shaft only has no hub part, and the reverse.
        /// </summary>
        internal void UpdateByPartConnection(FitPartConnection partConnection)
        {
            if (partConnection == FitPartConnection.Shaft)
                Hub = GearingCreationMode.None;
            else if (partConnection == FitPartConnection.Hub)
                Shaft = GearingCreationMode.None;
        }
    }
}
