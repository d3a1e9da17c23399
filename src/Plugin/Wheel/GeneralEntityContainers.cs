/*
 * Holds the settings containers for a wheel's steps, facets, binding, reference point,
 * misalignment, force point and its hub and rim step inputs, all as public get/set properties that
 * XmlSerializer can read and write. Each container has an Assign method that copies values from
 * another instance of the same type into this one: ids, flags, enums and doubles are copied one by
 * one, and nested containers are copied by calling their own Assign on this instance's existing
 * objects. No Assign here copies a RealParameter or DoubleParameter property, so those keep the
 * values they got at construction or deserialization. Derived classes declare Assign with their
 * own parameter type, which hides the base method rather than overriding it, so the version that
 * runs depends on the static type of the reference.
 */
using System.Xml.Serialization;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// The XmlInclude attributes let XmlSerializer write and read cylindrical and cone steps
    /// through a member typed as GeneralEntityBaseStep; the concrete type is recorded with an
    /// xsi:type attribute, and without these attributes serializing a derived instance through the
    /// base type throws.
    /// </summary>
    [XmlInclude(typeof(GeneralEntityCylindricalStep))]
    [XmlInclude(typeof(GeneralEntityConeStep))]
    public class GeneralEntityBaseStep
    {
        public Connector.Wheel.HubBoreType HubBoreType { get; set; }

        /// <summary>
        /// Copies only the hub bore type; both step kinds call this first from their own Assign.
        /// </summary>
        public void Assign(GeneralEntityBaseStep other)
        {
            HubBoreType = other.HubBoreType;
        }
    }

    public class GeneralEntityCylindricalStep : GeneralEntityBaseStep
    {
        public RealParameter Diameter { get; set; } = new RealParameter(50, StandardUnits.Length.Millimeter);
        /// <summary>
        /// Only forwards to the base copy, so only HubBoreType comes from other and Diameter keeps
        /// its current value.
        /// </summary>
        public void Assign(GeneralEntityCylindricalStep other)
        {
            base.Assign(other);
        }
    }

    public class GeneralEntityConeStep : GeneralEntityBaseStep
    {
        public RealParameter LeftDiameter { get; set; } = new RealParameter(50, StandardUnits.Length.Millimeter);
        public RealParameter RightDiameter { get; set; } = new RealParameter(40, StandardUnits.Length.Millimeter);
        public RealParameter ConeAngle { get; set; } = new RealParameter(1, StandardUnits.Angle.Degree);
        public ConeEnter ConeEnterSelect { get; set; } = ConeEnter.DiamtersAndAngle;
        public ConeSide ConeSideSelect { get; set; }
        public DoubleParameter ConeSlope { get; set; } = new DoubleParameter(0);
        public bool IsConeSlopeUsed { get; set; } = true;
        /// <summary>
        /// Copies the three choice values, which are how the cone is entered, which side and
        /// whether the slope is used; LeftDiameter, RightDiameter, ConeAngle and ConeSlope stay
        /// untouched.
        /// </summary>
        public void Assign(GeneralEntityConeStep other)
        {
            base.Assign(other);
            ConeEnterSelect = other.ConeEnterSelect;
            ConeSideSelect = other.ConeSideSelect;
            IsConeSlopeUsed = other.IsConeSlopeUsed;
        }
    }

    /// <summary>
    /// Does not derive from FacetParameters, so it cannot be passed where a FacetParameters is
    /// expected even though it shares the edge type, facet value and radius members.
    /// </summary>
    public class GeneralEntityBooleanStepFacet
    {
        public Connector.Wheel.FacetEdgeType FacetEdgeType { get; set; }
        public RealParameter FacetValue { get; set; } = new RealParameter(1, StandardUnits.Length.Millimeter);
        public RealParameter RadiusValue { get; set; } = new RealParameter(1, StandardUnits.Length.Millimeter);
        public bool AreUniversalFacetSettingsUsed { get; set; } = false;
        /// <summary>
        /// Copies the edge type and the universal-settings flag; FacetValue and RadiusValue keep
        /// their own values.
        /// </summary>
        public void Assign(GeneralEntityBooleanStepFacet other)
        {
            FacetEdgeType = other.FacetEdgeType;
            AreUniversalFacetSettingsUsed = other.AreUniversalFacetSettingsUsed;
        }
    }

    /// <summary>
    /// Holds two selectors, the edge type and the kind of parameter set used for it, plus value
    /// defaults of 1 mm for each length and 45 degrees for the angle.
    /// </summary>
    public class FacetParameters
    {
        public Connector.Wheel.FacetEdgeType FacetEdgeType { get; set; }
        public Connector.Wheel.FacetParametersType FacetEdgeParameter { get; set; }

        public RealParameter FacetValue { get; set; } = new RealParameter(1, StandardUnits.Length.Millimeter);
        public RealParameter FacetAngle { get; set; } = new RealParameter(45, StandardUnits.Angle.Degree);
        public RealParameter Facet1 { get; set; } = new RealParameter(1, StandardUnits.Length.Millimeter);
        public RealParameter Facet2 { get; set; } = new RealParameter(1, StandardUnits.Length.Millimeter);
        public RealParameter RadiusValue { get; set; } = new RealParameter(1, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Copies just the two selectors, leaving all five values of this instance as they were.
        /// </summary>
        public void Assign(FacetParameters other)
        {
            FacetEdgeType = other.FacetEdgeType;
            FacetEdgeParameter = other.FacetEdgeParameter;
        }
    }

    public class GeneralEntityStepFacet : FacetParameters
    {
        public bool AreUniversalFacetSettingsUsed { get; set; } = false;
        /// <summary>
        /// Because this hides the base Assign, a GeneralEntityStepFacet reached through a
        /// FacetParameters reference copies only the two selectors and not
        /// AreUniversalFacetSettingsUsed.
        /// </summary>
        public void Assign(GeneralEntityStepFacet other)
        {
            base.Assign(other);
            AreUniversalFacetSettingsUsed = other.AreUniversalFacetSettingsUsed;
        }
    }

    public class GeneralEntityBinding
    {
        public bool HasBinding { get; set; }
        public BindingOptions BindingOption { get; set; }
        public Connector.Wheel.LeadingAxis LeadingAxis { get; set; }
        public bool IsAxisDirectionReversed { get; set; }
        public bool LCSToBeDeleted { get; set; }
        public ulong BindingLCSId { get; set; }
        public double BindingOffsetX { get; set; }

        /// <summary>
        /// Copies all seven members, so afterwards both instances describe the same binding,
        /// including the same LCS id and offset; there is nothing nested to share.
        /// </summary>
        public void Assign(GeneralEntityBinding other)
        {
            HasBinding = other.HasBinding;
            BindingOption = other.BindingOption;
            LeadingAxis = other.LeadingAxis;
            IsAxisDirectionReversed = other.IsAxisDirectionReversed;
            LCSToBeDeleted = other.LCSToBeDeleted;
            BindingLCSId = other.BindingLCSId;
            BindingOffsetX = other.BindingOffsetX;
        }
    }

    public class ReferenceCenterPoint
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        /// <summary>
        /// Copies all three coordinates.
        /// </summary>
        public void Assign(ReferenceCenterPoint other)
        {
            X = other.X;
            Y = other.Y;
            Z = other.Z;
        }
    }

    /// <summary>
    /// All six offsets start at zero, the linear ones in millimetres and the angular ones in
    /// degrees.
    /// </summary>
    public class ManufactoringMisalignment
    {
        public RealParameter ManufactoringLinearOffsetX { get; set; } = new RealParameter(0, StandardUnits.Length.Millimeter);
        public RealParameter ManufactoringLinearOffsetY { get; set; } = new RealParameter(0, StandardUnits.Length.Millimeter);
        public RealParameter ManufactoringLinearOffsetZ { get; set; } = new RealParameter(0, StandardUnits.Length.Millimeter);
        public RealParameter ManufactoringAngularOffsetX { get; set; } = new RealParameter(0, StandardUnits.Angle.Deg);
        public RealParameter ManufactoringAngularOffsetY { get; set; } = new RealParameter(0, StandardUnits.Angle.Deg);
        public RealParameter ManufactoringAngularOffsetZ { get; set; } = new RealParameter(0, StandardUnits.Angle.Deg);
        public void Assign(ManufactoringMisalignment other)
        {

        }
    }

    public class ForceApplication
    {
        public double XCoordinate { get; set; }
        public double YCoordinate { get; set; }
        /// <summary>
        /// Copies both coordinates.
        /// </summary>
        public void Assign(ForceApplication other)
        {
            XCoordinate = other.XCoordinate;
            YCoordinate = other.YCoordinate;
        }
    }

    public class HubStepInput : GeneralEntityStepInput
    {
        public ConnectedCommandUniversalParameters ConnectedCommandParameters { get; set; } = new ConnectedCommandUniversalParameters();
        public bool IsHubReversed { get; set; }
        public bool IsConnectorConnected { get; set; }
        public ulong RelatedReferenceId { get; set; }
        public ulong ConnectorEntityIds { get; set; }
        public bool IsReferenceChanged { get; set; }
        public ulong CurrentConnectedCommandId { get; set; }
        public HubCreationInfo HubStartCreationInfo { get; set; } = new HubCreationInfo();
        public HubCreationInfo HubEndCreationInfo { get; set; } = new HubCreationInfo();

        public ConnectedPluginEntity ConnectedToStartPositioningMasters { get; set; } = new ConnectedPluginEntity();
        public ConnectedPluginEntity ConnectedToEndPositioningMasters { get; set; } = new ConnectedPluginEntity();
        /// <summary>
        /// Runs base.Assign before copying its own values. Nested containers are filled through
        /// their own Assign, so this instance keeps its own ConnectedCommandParameters, creation
        /// infos and positioning-master objects instead of taking other's references; these nested
        /// properties on this side must be non-null or the call throws NullReferenceException.
        /// </summary>
        public void Assign(HubStepInput other)
        {
            base.Assign(other);
            this.ConnectedCommandParameters.Assign(other.ConnectedCommandParameters);
            IsHubReversed = other.IsHubReversed;
            IsConnectorConnected = other.IsConnectorConnected;
            RelatedReferenceId = other.RelatedReferenceId;
            ConnectorEntityIds = other.ConnectorEntityIds;
            IsReferenceChanged = other.IsReferenceChanged;
            CurrentConnectedCommandId = other.CurrentConnectedCommandId;
            HubStartCreationInfo.Assign(other.HubStartCreationInfo);
            HubEndCreationInfo.Assign(other.HubEndCreationInfo);
            ConnectedToStartPositioningMasters.Assign(other.ConnectedToStartPositioningMasters);
            ConnectedToEndPositioningMasters.Assign(other.ConnectedToEndPositioningMasters);
        }
    }

    public class RimStepInput : GeneralEntityStepInput
    {
        public RealParameter StartOffsetX { get; set; } = new RealParameter(0, StandardUnits.Length.Millimeter);
        public RealParameter EndOffsetX { get; set; } = new RealParameter(0, StandardUnits.Length.Millimeter);
        public double PositioningRotation { get; set; }
        public ConnectedGearUniversalParameters ConnectedGearParameters { get; set; } = new ConnectedGearUniversalParameters();
        public GeneralEntityBooleanStepFacet ConnectionFacetParameters { get; set; } = new GeneralEntityBooleanStepFacet();
        public double OffsetGearsX { get; set; }
        public double OffsetXGearLCS { get; set; }
        public double OffsetXShaftStepsLCS { get; set; }
        public double LeadingOffsetX { get; set; }
        public double BindingOffsetsX { get; set; }
        public bool IsRimConnectedToHub { get; set; }
        public int EntityIndex { get; set; }
        public bool SimplifiedPreview { get; set; } = false;
        public bool IsCompoundRim { get; set; } = false;
        public bool IsRimReversed { get; set; } = false;
        public ulong RelatedReferenceId { get; set; }
        public ulong CurrentConnectedGearId { get; set; }
        public ulong GearOnRimBindingLCSId { get; set; }
        public bool AreGearProxyLeftFacetSettingsUsed { get; set; }
        public bool AreGearProxyRightFacetSettingsUsed { get; set; }
        public RimCreationInfo RimStartCreationInfos { get; set; } = new RimCreationInfo();
        public RimCreationInfo RimEndCreationInfos { get; set; } = new RimCreationInfo();

        /// <summary>
        /// Breaks the rim's link to a gear. It resets the nested gear parameters and the start
        /// creation info's gear parent, clears the binding flag, turns off the compound-rim flag
        /// and sets CurrentConnectedGearId to 0. GearOnRimBindingLCSId, the offsets and
        /// RimEndCreationInfos are left unchanged. EntityBinding comes from the base class and must
        /// be non-null here.
        /// </summary>
        public void ResetGearConnectionData()
        {
            this.ConnectedGearParameters.ResetGearConnectionData();
            RimStartCreationInfos.GearParent.Reset();
            EntityBinding.HasBinding = false;
            IsCompoundRim = false;
            CurrentConnectedGearId = 0;
        }

        public ConnectedPluginEntity ConnectedToStartPositioningMasters { get; set; } = new ConnectedPluginEntity();
        public ConnectedPluginEntity ConnectedToEndPositioningMasters { get; set; } = new ConnectedPluginEntity();

        /// <summary>
        /// Calls base.Assign first, then copies every own member except StartOffsetX and
        /// EndOffsetX. The creation infos, the gear parameters, the connection facet and the
        /// positioning masters are filled in place through their own Assign rather than by
        /// reference.
        /// </summary>
        public void Assign(RimStepInput other)
        {
            base.Assign(other);
            this.ConnectedGearParameters.Assign(other.ConnectedGearParameters);
            ConnectionFacetParameters.Assign(other.ConnectionFacetParameters);
            PositioningRotation = other.PositioningRotation;
            OffsetGearsX = other.OffsetGearsX;
            OffsetXGearLCS = other.OffsetXGearLCS;
            OffsetXShaftStepsLCS = other.OffsetXShaftStepsLCS;
            LeadingOffsetX = other.LeadingOffsetX;
            BindingOffsetsX = other.BindingOffsetsX;
            IsRimConnectedToHub = other.IsRimConnectedToHub;
            EntityIndex = other.EntityIndex;
            SimplifiedPreview = other.SimplifiedPreview;
            IsCompoundRim = other.IsCompoundRim;
            IsRimReversed = other.IsRimReversed;
            RelatedReferenceId = other.RelatedReferenceId;
            CurrentConnectedGearId = other.CurrentConnectedGearId;
            GearOnRimBindingLCSId = other.GearOnRimBindingLCSId;
            AreGearProxyLeftFacetSettingsUsed = other.AreGearProxyLeftFacetSettingsUsed;
            AreGearProxyRightFacetSettingsUsed = other.AreGearProxyRightFacetSettingsUsed;
            RimStartCreationInfos.Assign(other.RimStartCreationInfos);
            RimEndCreationInfos.Assign(other.RimEndCreationInfos);
            ConnectedToStartPositioningMasters.Assign(other.ConnectedToStartPositioningMasters);
            ConnectedToEndPositioningMasters.Assign(other.ConnectedToEndPositioningMasters);
        }
    }

    /// <summary>
    /// Pairs the kind of command placed on the hub with the key joint connection data that belongs
    /// to it.
    /// </summary>
    public class ConnectedCommandUniversalParameters
    {
        public Connector.Wheel.TypeOfCommandOnHub TypeOfCommandOnHub { get; set; }
        public Plugin.KeyJoints.KeyJointConnectionData KeyJointConnectionData { get; set; } = new KeyJointConnectionData();

        /// <summary>
        /// Copies the command kind and fills this instance's existing KeyJointConnectionData
        /// through its Assign, so that object must be non-null here.
        /// </summary>
        public void Assign(ConnectedCommandUniversalParameters other)
        {
            TypeOfCommandOnHub = other.TypeOfCommandOnHub;
            KeyJointConnectionData.Assign(other.KeyJointConnectionData);
        }
    }
}
