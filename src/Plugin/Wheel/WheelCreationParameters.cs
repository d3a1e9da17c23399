/*
 * Hub and rim creation records keep, for each gearing or joint that can be built, a
 * GearingCreationMode together with a ParentInformation describing its parent. Setting a mode to
 * None resets the matching parent through the property setter. FillData looks at the two parents
 * of an existing external operation through GearingAndJointHelper. When one of them has a
 * ParentProxyId equal to selfId, that object is adopted and stamped with the operation's id. The
 * ToDelete parents are excluded from XML serialization, and Create ignores its argument and
 * returns a default instance.
 */
using System.Xml.Serialization;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Wheel
{
    // Here Owner and ClientComponent are separate notions: Owner meaning the wheel component that the desired 
    // radial joint is going to be bound to, and the ClientComponent meaning the component that is going to be
    // bound to the Owner component using a radial joint.
    // !!! Note that the notions Hub and Rim here don't necessarily refer to a hub and a rim (though somewhat 
    // analogously). The whole distinction here is more about which end of a wheel is bound to which radial element.

    // Теперь пользователь может выбирать какие компоненты будут создаваться 
    public class HubCreationInfo : IAssignedParameter
    {
        /// <summary>
        /// These are backing fields, so that the setters can reset the matching parent when the
        /// mode becomes None.
        /// </summary>
        private GearingCreationMode _positioningMaster;
        private GearingCreationMode _joint;
        public ParentInformation PositioningMasterParent { get; set; } = new ParentInformation(0, 102);
        public ParentInformation JointParent { get; set; } = new ParentInformation(0, 102);
        /// <summary>
        /// XmlIgnore keeps this out of XmlSerializer output, so a deserialized instance holds the
        /// initializer value here.
        /// </summary>
        [XmlIgnore]
        public ParentInformation PositioningMasterParentToDelete { get; set; } = new ParentInformation(0, 102);
        [XmlIgnore]
        public ParentInformation JointParentToDelete { get; set; } = new ParentInformation(0, 102);

        public GearingCreationMode PositioningMaster
        {
            get { return _positioningMaster; }
            set
            {
                _positioningMaster = value;
                if (_positioningMaster == GearingCreationMode.None)
                    PositioningMasterParent.Reset();
            }
        }

        public GearingCreationMode Joint
        {
            get { return _joint; }
            set
            {
                _joint = value;
                if (_joint == GearingCreationMode.None)
                    JointParent.Reset();
            }
        }

        /// <summary>
        /// The parents are copied before the modes, so a source mode of None resets the just-copied
        /// parent. For example, if other.Joint is None, JointParent ends up reset. The other
        /// argument must not be null, and the interface overload passes null for any other type.
        /// </summary>
        public void Assign(HubCreationInfo other)
        {
            PositioningMasterParent.Assign(other.PositioningMasterParent);
            JointParent.Assign(other.JointParent);
            PositioningMaster = other.PositioningMaster;
            Joint = other.Joint;
        }

        /// <summary>
        /// Only PositioningMasterParent receives the operation; JointParent is filled through
        /// FillData instead.
        /// </summary>
        public bool SetData(ExternalOperation exOper)
        {
            return PositioningMasterParent.SetData(exOper);
        }

        /// <summary>
        /// The first parent is checked before the second, so it wins if both match. The matched
        /// object replaces JointParent rather than being copied into it. The method returns false
        /// only for a null operation; when nothing matches it still returns true and leaves
        /// JointParent unchanged.
        /// </summary>
        public bool FillData(ExternalOperation jointExternalOperation, ulong selfId)
        {
            if (jointExternalOperation == null)
                return false;

            ParentInformation parentOne = GearingAndJointHelper.GetParentInformationToBuild(jointExternalOperation, 0);
            ParentInformation parentTwo = GearingAndJointHelper.GetParentInformationToBuild(jointExternalOperation, 1);
            if (parentOne != null && parentOne.ParentProxyId == selfId)
            {
                JointParent = parentOne;
                JointParent.JointProxyId = (ulong)jointExternalOperation.ObjectId;
                return true;
            }
            if (parentTwo != null && parentTwo.ParentProxyId == selfId)
            {
                JointParent = parentTwo;
                JointParent.JointProxyId = (ulong)jointExternalOperation.ObjectId;
                return true;
            }
            return true;
        }

        /// <summary>
        /// These accessors return the stored objects themselves, so changes made through them
        /// affect this instance.
        /// </summary>
        internal ParentInformation GetParentInformation() => PositioningMasterParent;

        internal ParentInformation GetParentInformationToDelete() =>
            PositioningMasterParentToDelete;

        public void Assign(IAssignedParameter other)
        {
            Assign(other as HubCreationInfo);
        }

        public IAssignedParameter Create(IAssignedParameter other)
        {
            return new HubCreationInfo();
        }
    }
    /// <summary>
    /// Follows the HubCreationInfo pattern with a single gear mode and its parent.
    /// </summary>
    public class RimCreationInfo : IAssignedParameter
    {
        private GearingCreationMode _gear;
        public ParentInformation GearParent { get; set; } = new ParentInformation(1, 102);
        [XmlIgnore]
        public ParentInformation GearParentToDelete { get; set; } = new ParentInformation(1, 102);

        public GearingCreationMode Gear
        {
            get { return _gear; }
            set
            {
                _gear = value;
                if (_gear == GearingCreationMode.None)
                    GearParent.Reset();
            }
        }

        /// <summary>
        /// As with the hub, a source Gear of None resets GearParent after it has been copied.
        /// </summary>
        public void Assign(RimCreationInfo other)
        {
            GearParent.Assign(other.GearParent);
            Gear = other.Gear;
        }

        public bool SetData(ExternalOperation exOper)
        {
            return GearParent.SetData(exOper);
        }

        /// <summary>
        /// The same matching rules as in HubCreationInfo.FillData apply: the first parent is
        /// checked first, the match replaces GearParent, and the result is true whenever the
        /// operation is not null.
        /// </summary>
        public bool FillData(ExternalOperation gearExternalOperation, ulong selfId)
        {
            if (gearExternalOperation == null)
                return false;

            ParentInformation parentOne = GearingAndJointHelper.GetParentInformationToBuild(gearExternalOperation, 0);
            ParentInformation parentTwo = GearingAndJointHelper.GetParentInformationToBuild(gearExternalOperation, 1);
            if (parentOne != null && parentOne.ParentProxyId == selfId)
            {
                GearParent = parentOne;
                GearParent.JointProxyId = (ulong)gearExternalOperation.ObjectId;
                return true;
            }
            if (parentTwo != null && parentTwo.ParentProxyId == selfId)
            {
                GearParent = parentTwo;
                GearParent.JointProxyId = (ulong)gearExternalOperation.ObjectId;
                return true;
            }
            return true;
        }

        internal ParentInformation GetParentInformation() => GearParent;

        internal ParentInformation GetParentInformationToDelete() =>
            GearParentToDelete;

        public void Assign(IAssignedParameter other)
        {
            Assign(other as RimCreationInfo);
        }

        public IAssignedParameter Create(IAssignedParameter other)
        {
            return new RimCreationInfo();
        }
    }
}
