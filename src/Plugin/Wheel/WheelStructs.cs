/*
 * Holds the identifier records and input settings for a wheel model, and keeps the lists inside
 * them the same length as entities are added, removed or resized. The id containers record created
 * details, layers, coordinate systems and commands. Their Assign methods copy lists into new
 * lists, but the elements inside those lists stay shared with the source. WheelEntityInput keeps
 * several lists that share one index per entity. Derived inputs and the RealParameters helpers
 * must apply every Insert, Remove and Resize to their own lists as well, so that one index still
 * means one entity everywhere.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Groups the detail ids produced by one wheel operation by role. Each role holds a list
    /// because one wheel can contain several hubs, rims, disks and so on.
    /// </summary>
    public class WheelOperationIds
    {
        public ulong SelfId { get; set; }
        public DetailID FirstBoolId { get; set; }
        public DetailID SecondBoolId { get; set; }
        public DetailID ThirdBoolId { get; set; }

        public DetailID GearBoolSingleId { get; set; }

        public List<DetailID> HubAssemblies { get; set; } = new List<DetailID>();
        public List<DetailID> RimAssemblies { get; set; } = new List<DetailID>();
        public List<DetailID> DiskAssemblies { get; set; } = new List<DetailID>();
        public List<DetailID> HubSubAssemblies { get; set; } = new List<DetailID>();

		public List<DetailID> PreviewHubs { get; set; } = new List<DetailID>();
		public List<DetailID> PreviewRims { get; set; } = new List<DetailID>();

		public List<DetailID> Hubs { get; set; } = new List<DetailID>();
        public List<DetailID> Rims { get; set; } = new List<DetailID>();
		public List<DetailID> InnerRims { get; set; } = new List<DetailID>();

		public List<DetailID> Disks { get; set; } = new List<DetailID>();
        public List<DetailID> DiskRibs { get; set; } = new List<DetailID>();

        public List<DetailID> PlanarSpokes { get; set; } = new List<DetailID>();
        public List<DetailID> EllipseSpokes { get; set; } = new List<DetailID>();

        public List<DetailID> Slots { get; set; } = new List<DetailID>();
        public List<DetailID> WeldSeamGuidelines { get; set; } = new List<DetailID>();
        public List<DetailID> DiskRibRotationArrayCommands { get; set; } = new List<DetailID>();

        public List<DetailID> Connectors { get; set; } = new List<DetailID>();
        public List<DetailID> Gears { get; set; } = new List<DetailID>();
        public List<DetailID> Shafts { get; set; } = new List<DetailID>();

        public List<DetailID> BoolIds { get; set; } = new List<DetailID>();
        public List<DetailID> GearBoolId { get; set; } = new List<DetailID>();
        public List<DetailID> ConnectorBoolId { get; set; } = new List<DetailID>();

        public List<DetailID> SlotBoolId { get; set; } = new List<DetailID>();

        /// <summary>
        /// Matches on Id alone, so two entries with different FragmentId or SubAssemblyIndex but
        /// the same Id count as equal. An empty list returns false without reading candidate, but
        /// any non-empty list reads candidate.Id, so candidate must then be non-null.
        /// </summary>
        public bool Contains(List<DetailID> list, DetailID candidate)
        {
            var result = false;
            foreach (var id in list)
            {
                if (candidate.Id == id.Id)
                {
                    return true;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the Id of the first entry whose FragmentId matches. It returns 0 when nothing
        /// matches, so a caller cannot tell that case from a match whose stored Id is 0.
        /// </summary>
        public ulong FindIdByFragmentId(List<DetailID> list, ulong fragmentId)
        {
            foreach (var id in list)
            {
                if (fragmentId == id.FragmentId)
                {
                    return id.Id;
                }
            }

            return 0;
        }

        /// <summary>
        /// Each list is rebuilt as a new List, so adding to or removing from this instance's lists
        /// leaves other's lists unchanged. DetailID is a class, though, so the element objects and
        /// the four single-id properties below refer to the same instances as other.
        /// </summary>
        internal void Assign(WheelOperationIds other)
        {
            SelfId = other.SelfId;

            HubAssemblies = new List<DetailID>(other.HubAssemblies);
            RimAssemblies = new List<DetailID>(other.RimAssemblies);
            DiskAssemblies = new List<DetailID>(other.DiskAssemblies);
            HubSubAssemblies = new List<DetailID>(other.HubSubAssemblies);

			PreviewHubs = new List<DetailID>(other.PreviewHubs);
			PreviewRims = new List<DetailID>(other.PreviewRims);

			Hubs = new List<DetailID>(other.Hubs);
            Rims = new List<DetailID>(other.Rims);
			InnerRims = new List<DetailID>(other.InnerRims);

			Disks = new List<DetailID>(other.Disks);
            PlanarSpokes = new List<DetailID>(other.PlanarSpokes);
            EllipseSpokes = new List<DetailID>(other.EllipseSpokes);
            Slots = new List<DetailID>(other.Slots);
            DiskRibs = new List<DetailID>(other.DiskRibs);

            WeldSeamGuidelines = new List<DetailID>(other.WeldSeamGuidelines);
            DiskRibRotationArrayCommands = new List<DetailID>(other.DiskRibRotationArrayCommands);
            BoolIds = new List<DetailID>(other.BoolIds);

            GearBoolId = new List<DetailID>(other.GearBoolId);
            ConnectorBoolId = new List<DetailID>(other.ConnectorBoolId);

            SlotBoolId = new List<DetailID>(other.SlotBoolId);

            Connectors = new List<DetailID>(other.Connectors);
            Gears = new List<DetailID>(other.Gears);
            Shafts = new List<DetailID>(other.Shafts);

            FirstBoolId = other.FirstBoolId;
            SecondBoolId = other.SecondBoolId;
            ThirdBoolId = other.ThirdBoolId;

            GearBoolSingleId = other.GearBoolSingleId;
        }
    }
    /// <summary>
    /// Holds the layer ids that control visibility, split into a hub list and a rim list.
    /// </summary>
    public class WheelLayerIds
    {
        public List<LayerID> HubVisibilityLayerIds { get; set; } = new List<LayerID>();
        public List<LayerID> RimVisibilityLayerIds { get; set; } = new List<LayerID>();
        /// <summary>
        /// Copies into new lists, but the LayerID objects inside them are shared with other.
        /// </summary>
        internal void Assign(WheelLayerIds other)
        {
            HubVisibilityLayerIds = new List<LayerID>(other.HubVisibilityLayerIds);
            RimVisibilityLayerIds = new List<LayerID>(other.RimVisibilityLayerIds);
        }
    }
    /// <summary>
    /// Holds the ids of the start coordinate systems for hubs and rims. Because these are plain
    /// ulong values, Assign produces fully independent copies.
    /// </summary>
    public class WheelLCSIds
    {
        public List<ulong> HubStartIds { get; set; } = new List<ulong>();
        public List<ulong> RimStartIds { get; set; } = new List<ulong>();

        internal void Assign(WheelLCSIds other)
        {
            HubStartIds = new List<ulong>(other.HubStartIds);
            RimStartIds = new List<ulong>(other.RimStartIds);
        }
    }
    /// <summary>
    /// Identifies a detail by its Id, the fragment it belongs to, and a sub-assembly position.
    /// SubAssemblyIndex is -1 when the detail is not placed in any sub-assembly, and both the
    /// property initializer and the parameterless constructor set that value.
    /// </summary>
    public class DetailID
    {
        public ulong Id { get; set; }
        public ulong FragmentId { get; set; }
        public int SubAssemblyIndex { get; set; } = -1;
        public DetailID()
        {
            Id = 0;
            SubAssemblyIndex = -1;
            FragmentId = 0;
        }

        public DetailID(ulong id, int subAssemblyIndex, ulong fragmentId)
        {
            Id = id;
            SubAssemblyIndex = subAssemblyIndex;
            FragmentId = fragmentId;
        }

        internal void Assign(DetailID other)
        {
            Id = other.Id;
            SubAssemblyIndex = other.SubAssemblyIndex;
            FragmentId = other.FragmentId;
        }

    }

    /// <summary>
    /// A DetailID that also records the Id of its parent.
    /// </summary>
    public class BoolElementID : DetailID
    {
        public ulong ParentId { get; set; }

        public BoolElementID() : base()
        {
            ParentId = 0;
        }

        public BoolElementID(ulong id, int subAssemblyIndex, ulong fragmentId, ulong parentId) : base(id, subAssemblyIndex, fragmentId)
        {
            ParentId = parentId;
        }

        /// <summary>
        /// This overload takes a BoolElementID, so ParentId is copied only when the argument's
        /// static type is BoolElementID. An argument typed as DetailID binds to the base Assign and
        /// leaves ParentId unchanged.
        /// </summary>
        public void Assign(BoolElementID other)
        {
            base.Assign(other);
            ParentId = other.ParentId;
        }
    }
    public class LayerID
    {
        public ulong Id { get; set; }

        public LayerID()
        {
            Id = 0;
        }

        public LayerID(ulong id)
        {
            Id = id;
        }

        internal void Assign(LayerID other)
        {
            Id = other.Id;
        }
    }
    /// <summary>
    /// Pairs a command id with the id of the fragment it is connected to; 0 in either field is the
    /// default.
    /// </summary>
    public class CommandID
    {
        public ulong Id { get; set; }
        public ulong ConnectedFragmentId { get; set; }
        public CommandID()
        {
            Id = 0;
            ConnectedFragmentId = 0;
        }

        public CommandID(ulong id, ulong connectedFragmentId)
        {
            Id = id;
            ConnectedFragmentId = connectedFragmentId;
        }

        internal void Assign(CommandID other)
        {
            Id = other.Id;
            ConnectedFragmentId = other.ConnectedFragmentId;
        }
    }
    /// <summary>
    /// Builds a tree of wheel elements, where each node holds its type, numeric id and display
    /// name.
    /// </summary>
    public class WheelElementStructure
    {
        public WheelElementType Type { get; set; }
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public List<WheelElementStructure> Children { get; set; } = new List<WheelElementStructure>();

        /// <summary>
        /// Only the top-level Children list is new. The child nodes themselves are shared with
        /// other, so renaming a child through either tree changes both.
        /// </summary>
        public void Assign(WheelElementStructure other)
        {
            Type = other.Type;
            Id = other.Id;
            Name = other.Name;
            Children = new List<WheelElementStructure>(other.Children);
        }
    }
    /// <summary>
    /// The constructor parameters have the same names as the properties, which is why the
    /// assignments need this.
    /// </summary>
    public class WheelEntityIdPack
    {
		public ulong SelfId { get; set; }
		public ulong MasterId { get; set; }
        public WheelEntityIdPack() { }
		public WheelEntityIdPack(ulong SelfId, ulong MasterId) 
        {
            this.SelfId = SelfId; 
            this.MasterId = MasterId; 
        }
		public void Assign(WheelEntityIdPack other)
		{
			SelfId = other.SelfId;
			MasterId = other.MasterId;
		}
    }
    public class WheelEntityAssemblyIds
    {
        public ulong SelfId { get; set; }
        public ulong DependentId { get; set; }

        public void Assign(WheelEntityAssemblyIds other)
        {
            SelfId = other.SelfId;
            DependentId = other.DependentId;
        }
    }

    /// <summary>
    /// Collects the user settings for one wheel model: chamfer and facet parameters for the
    /// construction and connection edges, leading-axis and binding data, and preview options. Each
    /// RealParameter starts with a fixed default in millimetres or degrees.
    /// </summary>
    public class ModelInput
    {
        public RealParameter ChamferRadius { get; set; } = new RealParameter(1, StandardUnits.Length.Millimeter);
        public string Name { get; set; }
        #region Facet Construction 
        public RealParameter FacetConstructionValueUniversal { get; set; } = new RealParameter(1, StandardUnits.Length.Millimeter);
        public RealParameter FacetConstructionAngleUniversal { get; set; } = new RealParameter(45, StandardUnits.Angle.Degree);
        public FacetEdgeType FacetConstructionEdgeUniversalType { get; set; } = FacetEdgeType.Rounded;

        public RealParameter Facet1ConstructionValueUniversal { get; set; } = new RealParameter(1, StandardUnits.Length.Millimeter);
        public RealParameter Facet2ConstructionValueUniversal { get; set; } = new RealParameter(1, StandardUnits.Length.Millimeter);
        public RealParameter RadiusConstructionValueUniversal { get; set; } = new RealParameter(1, StandardUnits.Length.Millimeter);
        public bool IsWeldConstruction { get; set; }

        /// <summary>
        /// Starts as true, so new inputs create weld seams unless this is switched off.
        /// </summary>
        public bool AreWeildSeamsCreated { get; set; } = true;
        public bool IsGeometrySimplified { get; set; }

        public FacetParametersType FacetConstructionEdgeUniversalParameter { get; set; }
        public bool IsFacetConstructionEdgeUniversalReversed { get; set; }
        #endregion

        #region Facet Connection 
        public RealParameter FacetConnectionValueUniversal { get; set; } = new RealParameter(1, StandardUnits.Length.Millimeter);
        public RealParameter FacetConnectionAngleUniversal { get; set; } = new RealParameter(45, StandardUnits.Angle.Degree);
        public FacetEdgeType FacetConnectionEdgeUniversalType { get; set; } = FacetEdgeType.Rounded;

        public RealParameter Facet1ConnectionValueUniversal { get; set; } = new RealParameter(1, StandardUnits.Length.Millimeter);
        public RealParameter Facet2ConnectionValueUniversal { get; set; } = new RealParameter(1, StandardUnits.Length.Millimeter);
        /// <summary>
        /// Unlike the construction radius, which starts at 1 mm, the connection radius starts at 0
        /// mm.
        /// </summary>
        public RealParameter RadiusConnectionValueUniversal { get; set; } = new RealParameter(0, StandardUnits.Length.Millimeter);
        public FacetParametersType FacetConnectionEdgeUniversalParameter { get; set; }
        #endregion

        #region Settings 
        /// <summary>
        /// Starts at -1, which points at no rotation index until one is chosen.
        /// </summary>
        public int LeadingPositioningRotationIndex { get; set; } = -1;
        public bool IsLeadingReferenceChanged { get; set; }
        public ulong LeadingBindingID { get; set; }
        public ulong PreviousLeadingBindingID { get; set; }
        public ulong BaseLCSID { get; set; }
        public ulong PermanentBindingID { get; set; }
        public double LeadingPositioningRotationValue { get; set; }
        public double LeadingAxisDirectionX { get; set; }
        public double LeadingAxisDirectionY { get; set; }
        public double LeadingAxisDirectionZ { get; set; }
        public LeadingAxis LeadingAxis { get; set; }
        public bool BaseLCSReverse { get; set; }
        public RealParameter PatternTaper { get; set; } = new RealParameter(0, StandardUnits.Angle.Degree);
        public LeadingAxis ModelLeadingAxis { get; set; }
        public double LeadingBindingOffset { get; set; }
        public WheelBindingMaster BindingMaster { get; set; } = new WheelBindingMaster();
        /// <summary>
        /// Left out of XML serialization, so after deserialization this holds a freshly constructed
        /// PreviewHint.
        /// </summary>
        [XmlIgnore]
        public Interface.Wheel.PreviewHint PreviewHint { get; set; } = new Interface.Wheel.PreviewHint();
        public int NumberOfHubSubAssembles { get; set; }
        public bool AreConnectedEntitiesInFullMode { get; set; } = true;
        public bool AreBindingLCSsOnSameAxis { get; set; } = true;
        public bool IsInUpdateMode { get; set; }
        /// <summary>
        /// Also left out of XML serialization, so every deserialized input starts with this set to
        /// true from its initializer.
        /// </summary>
        [XmlIgnore]
        public bool IsInEditMode { get; set; } = true;

        public PreviewDrawingMode PreviewDrawingMode { get; set; }
        public ProfileView ProfileView { get; set; }
        public ViewSelector ViewSelector { get; set; }
        #endregion Settings

        /// <summary>
        /// Copies only the members listed below. The RealParameter members, PatternTaper, the
        /// rotation index and value, NumberOfHubSubAssembles, IsInUpdateMode, ViewSelector and the
        /// two XmlIgnore members keep this instance's own values.
        /// </summary>
        internal void Assign(ModelInput other)
        {
            Name = other.Name;

            FacetConstructionEdgeUniversalType = other.FacetConstructionEdgeUniversalType;

            FacetConstructionEdgeUniversalParameter = other.FacetConstructionEdgeUniversalParameter;

            FacetConnectionEdgeUniversalType = other.FacetConnectionEdgeUniversalType;

            FacetConnectionEdgeUniversalParameter = other.FacetConnectionEdgeUniversalParameter;

            IsFacetConstructionEdgeUniversalReversed = other.IsFacetConstructionEdgeUniversalReversed;

            IsWeldConstruction = other.IsWeldConstruction;

            AreWeildSeamsCreated = other.AreWeildSeamsCreated;
            IsGeometrySimplified = other.IsGeometrySimplified;
            IsLeadingReferenceChanged = other.IsLeadingReferenceChanged;

            LeadingBindingID = other.LeadingBindingID;
            BaseLCSID = other.BaseLCSID;
            PermanentBindingID = other.PermanentBindingID;
            PreviousLeadingBindingID = other.PreviousLeadingBindingID;

            LeadingAxisDirectionX = other.LeadingAxisDirectionX;
            LeadingAxisDirectionY = other.LeadingAxisDirectionY;
            LeadingAxisDirectionZ = other.LeadingAxisDirectionZ;
            LeadingAxis = other.LeadingAxis;
            ModelLeadingAxis = other.ModelLeadingAxis;
            BaseLCSReverse = other.BaseLCSReverse;
            LeadingBindingOffset = other.LeadingBindingOffset;

            // Copies into the existing BindingMaster object instead of replacing it, so any
            // reference already held to this.BindingMaster stays valid.
            BindingMaster.Assign(other.BindingMaster);

            AreConnectedEntitiesInFullMode = other.AreConnectedEntitiesInFullMode;

            AreBindingLCSsOnSameAxis = other.AreBindingLCSsOnSameAxis;

            PreviewDrawingMode = other.PreviewDrawingMode;
            ProfileView = other.ProfileView;
        }
    }

    /// <summary>
    /// Sends each index operation to every wrapped one-dimensional array, so arrays that describe
    /// the same entities stay the same length and aligned by index.
    /// </summary>
    internal class RealParametersArrays
    {
        /// <summary>
        /// The sequence is stored as given, not copied. A lazily built sequence is therefore
        /// enumerated again on every call, and changes to the underlying collection affect later
        /// calls.
        /// </summary>
        private readonly IEnumerable<RealParameterArray> _parameters;

        internal RealParametersArrays(IEnumerable<RealParameterArray> parameters)
        {
            _parameters = parameters;
        }

        /// <summary>
        /// The cast makes this constructor call the IEnumerable overload. Without it, an array
        /// argument would bind to this params constructor itself.
        /// </summary>
        internal RealParametersArrays(params RealParameterArray[] parameters)
            : this((IEnumerable<RealParameterArray>)parameters)
        {
        }

        /// <summary>
        /// Each array receives the same index, so entity N in one array still matches entity N in
        /// every other array.
        /// </summary>
        internal void Insert(int index)
        {
            foreach (var parameter in _parameters)
            {
                parameter.InsertParameter(index);
            }
        }

        internal void Remove(int index)
        {
            foreach (var parameter in _parameters)
            {
                parameter.RemoveParameter(index);
            }
        }

        internal void Resize(int newCount)
        {
            foreach (var parameter in _parameters)
            {
                parameter.Resize(newCount);
            }
        }
    }

    /// <summary>
    /// Applies the same operation to every wrapped two-dimensional array, which is organised as one
    /// row per entity and one column per step. Entity operations add or remove whole rows, and step
    /// operations act inside one row.
    /// </summary>
    internal class RealParameters2DArrays
    {
        private readonly IEnumerable<RealParameter2DArray> _parameters;

    internal RealParameters2DArrays(IEnumerable<RealParameter2DArray> parameters)
        {
            _parameters = parameters;
        }

        internal void InsertEntity(int entityIndex)
        {
            foreach (var parameter in _parameters)
            {
                // A new entity gets its own row, so the rows after it move down one place, and
                // starts with a single step at position 0.
                if (entityIndex < parameter.Parameters.Count)
                    parameter.Parameters.Insert(entityIndex, new List<RealParameter>());
                // This call runs even when entityIndex is at or beyond the current row count, in
                // which case no empty row was inserted first.
                parameter.InsertParameter(entityIndex, 0);
            }
        }

        /// <summary>
        /// Removes the entity's whole row of steps from each array.
        /// </summary>
        internal void RemoveEntity(int entityIndex)
        {
            foreach (var parameter in _parameters)
            {
                parameter.RemoveParameters(entityIndex);
            }
        }

        /// <summary>
        /// Passes 1 as the second argument to Resize, next to the new entity count.
        /// </summary>
        internal void ResizeEntities(int newEntityCount)
        {
            foreach (var parameter in _parameters)
            {
                parameter.Resize(newEntityCount, 1);
            }
        }

        /// <summary>
        /// Changes only the given entity's row; other entities keep their step counts.
        /// </summary>
        internal void InsertStep(int entityIndex, int stepIndex)
        {
            foreach (var parameter in _parameters)
            {
                parameter.InsertParameter(entityIndex, stepIndex);
            }
        }

        internal void RemoveStep(int entityIndex, int stepIndex)
        {
            foreach (var parameter in _parameters)
            {
                parameter.RemoveParameter(entityIndex, stepIndex);
            }
        }

        /// <summary>
        /// Resizes the step count of one entity's row in each array.
        /// </summary>
        internal void ResizeSteps(int entityIndex, int newCount)
        {
            foreach (var parameter in _parameters)
            {
                parameter.Resize(entityIndex, newCount);
            }
        }
    }

    /// <summary>
    /// Keeps the IDs, Names, IsCreated and IsInitStage lists in parallel, one position per entity,
    /// with Count taken from IDs. Every operation that changes one list must change the other three
    /// at the same position, or later index lookups will mismatch.
    /// </summary>
    public class WheelEntityInput : IElementInput
    {
        public List<int> IDs { get; set; } = new List<int>();
        public List<WheelElementName> Names { get; set; } = new List<WheelElementName>();
        public List<bool> IsCreated { get; set; } = new List<bool>();
		public List<bool> IsInitStage { get; set; } = new List<bool>();

		public int Count => IDs.Count;

        /// <summary>
        /// Returns the smallest non-negative int not already in IDs. For example, IDs {0, 1, 3}
        /// gives 2, and an empty list gives 0. Each candidate value triggers a linear Contains, so
        /// the cost grows with the square of the entity count.
        /// </summary>
        public int GetFreeId()
        {
            for (int id = 0; id < int.MaxValue; ++id)
            {
                if (!IDs.Contains(id))
                {
                    return id;
                }
            }
            return int.MaxValue;
        }

        /// <summary>
        /// Derived inputs override this to supply the label prefix. With the base empty prefix,
        /// generated names look like " 1", with a leading space.
        /// </summary>
        public virtual string SetEntityModelPrefix()
        {
            return string.Empty;
        }

        /// <summary>
        /// Converts a stable entity id into its current position, or -1 if the id is absent.
        /// Positions shift on Insert and Remove, but ids do not.
        /// </summary>
        public int GetIndexById(int id)
        {
            return IDs.IndexOf(id);
        }

        /// <summary>
        /// The new name is numbered index+1, but names after the insertion point keep their old
        /// numbers until UpdateNames is called. For example, inserting at 0 into names "P 1", "P 2"
        /// gives "P 1", "P 1", "P 2".
        /// </summary>
        public virtual void Insert(int index)
        {
            IDs.Insert(index, GetFreeId());
            Names.Insert(index, new WheelElementName(string.Empty, SetEntityModelPrefix() + " " + (index + 1).ToString()));
            IsCreated.Insert(index, false);
            IsInitStage.Insert(index, false);
        }

        /// <summary>
        /// List.RemoveAt throws for an index outside 0..Count-1. Because IDs is changed first, such
        /// an exception leaves the lists already changed by then shortened.
        /// </summary>
        public virtual void Remove(int index)
        {
            IDs.RemoveAt(index);
            Names.RemoveAt(index);
            IsCreated.RemoveAt(index);
            IsInitStage.RemoveAt(index);
        }

        public virtual void Resize(int newCount)
        {
            // Each new slot in IDs gets its own free id, so growing never leaves duplicate ids.
            while (IDs.Count > newCount) IDs.RemoveAt(IDs.Count - 1);
            while (IDs.Count < newCount) IDs.Add(GetFreeId());
            // Each appended name is its own WheelElementName instance labelled with its position.
            while (Names.Count > newCount) Names.RemoveAt(Names.Count - 1);
            while (Names.Count < newCount) Names.Add(new WheelElementName(string.Empty, SetEntityModelPrefix() + " " + (Names.Count + 1).ToString()));
            GeneralUtils.Utils.Resize(IsCreated, newCount);
            GeneralUtils.Utils.Resize(IsInitStage, newCount);
        }

        /// <summary>
        /// Names is padded up to the number of ids in other. If other has 3 ids but 1 name, two
        /// extra entries are added, and both refer to the single WheelElementName object created
        /// here.
        /// </summary>
        public virtual void Assign(WheelEntityInput other)
        {
            int otherNumberOfElements = other.IDs.Count;

            IDs = new List<int>(other.IDs);
            // ListAssign only copies references, so the WheelElementName objects in the result are
            // the ones other holds. UpdateNames on either input therefore renames entries in both.
            Names = ListAssign(other.Names, 
                new WheelEntityParameterHandler<WheelElementName>(otherNumberOfElements, new WheelElementName()));
            IsCreated = new List<bool>(other.IsCreated);
            IsInitStage = new List<bool>(other.IsInitStage);
        }

        /// <summary>
        /// Renumbers every name from its current position, so labels run 1..Count in order again
        /// after inserts or removes. It changes the Name of existing objects in place instead of
        /// replacing them.
        /// </summary>
        public void UpdateNames()
        {
            for (int i = 0; i < Count; i++)
            {
                Names[i].Name = SetEntityModelPrefix() + " " + (i + 1).ToString();
            }
        }

        /// <summary>
        /// Copies otherElement into a new list. It pads the copy with DefaultValue only while the
        /// handler's NumberOfElements exceeds the source count, and it never trims. With no
        /// handler, or NumberOfElements left at -1, the result is a plain copy. Every padded slot
        /// holds the same DefaultValue, which is one shared object when T is a class.
        /// </summary>
        public List<T> ListAssign<T>(List<T> otherElement, WheelEntityParameterHandler<T> wheelEntityParameterHandler = null)
        {
            List<T> newElement = new List<T>(otherElement);

            if (wheelEntityParameterHandler != null)
            {
                int otherElementCount = otherElement.Count;

                int numberOfElements = wheelEntityParameterHandler.NumberOfElements;

                for (int i = 0; i < numberOfElements - otherElementCount; i++)
                {
                    newElement.Add(wheelEntityParameterHandler.DefaultValue);
                }
            }

            return newElement;
        }

        /// <summary>
        /// Returns false straight away for an empty input; otherwise the bounds test is left to
        /// GeneralUtils.Utils.InRange with 0 and Count.
        /// </summary>
        public bool DoesExist(int index)
        {
            if (Count == 0 || !GeneralUtils.Utils.InRange(index, 0, Count))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Resizes only when the count differs, which avoids calling Resize when the size already
        /// matches.
        /// </summary>
        public void CheckAndResizeArray(RealParameterArray array, int newCount)
        {
            if (array.ParameterCount != newCount)
            {
                array.Resize(newCount);
            }
        }

        /// <summary>
        /// Compares only the number of rows with the length of newCounts. Rows whose step counts
        /// differ from newCounts do not trigger a Resize while the row count matches.
        /// </summary>
        public void CheckAndResize2DArray(RealParameter2DArray array, int[] newCounts)
        {
            if (array.ParameterCount.Length != newCounts.GetLength(0))
            {
                array.Resize(newCounts);
            }
        }
    }

    /// <summary>
    /// Tells ListAssign how many elements the target list should hold and what value fills the
    /// missing slots.
    /// </summary>
    public class WheelEntityParameterHandler<T>
    {
        public T DefaultValue { get; set; }
        /// <summary>
        /// -1 means no target size, so ListAssign adds no padding.
        /// </summary>
        public int NumberOfElements = -1;

        public WheelEntityParameterHandler() { }
        public WheelEntityParameterHandler(int numberOfElements, T defaultValue)
        {
            NumberOfElements = numberOfElements;
            DefaultValue = defaultValue;
        }
    }

    /// <summary>
    /// Adds two step-assigned parameters, one for start positioning masters and one for end
    /// positioning masters. The overrides below change these at the same index as the base lists,
    /// which keeps one position per entity.
    /// </summary>
    public class GeneralEntityInput : WheelEntityInput
    {
        public WheelEntityStepAssignedParameter<ConnectedPluginEntity> ConnectedToStartPositioningMasters { get; set; } =
            new WheelEntityStepAssignedParameter<ConnectedPluginEntity>();      
        public WheelEntityStepAssignedParameter<ConnectedPluginEntity> ConnectedToEndPositioningMasters { get; set; } =
            new WheelEntityStepAssignedParameter<ConnectedPluginEntity>();

        /// <summary>
        /// The two parameters are assigned into their existing objects, not replaced by other's
        /// objects.
        /// </summary>
        public void Assign(GeneralEntityInput other)
        {
            base.Assign(other);

            ConnectedToStartPositioningMasters.Assign(other.ConnectedToStartPositioningMasters);
            ConnectedToEndPositioningMasters.Assign(other.ConnectedToEndPositioningMasters);
        }
        /// <summary>
        /// Each new entity starts with a ConnectedShaft as both its start master and its end
        /// master.
        /// </summary>
        public override void Insert(int index)
        {
            base.Insert(index);

            ConnectedToStartPositioningMasters.Insert(index, new ConnectedShaft());
            ConnectedToEndPositioningMasters.Insert(index, new ConnectedShaft());
        }

        public override void Remove(int index)
        {
            base.Remove(index);

            ConnectedToStartPositioningMasters.RemoveAt(index);
            ConnectedToEndPositioningMasters.RemoveAt(index);
        }

        /// <summary>
        /// Entries added by growing are base ConnectedPluginEntity objects, each created once for
        /// this call.
        /// </summary>
        public override void Resize(int newCount)
        {
            base.Resize(newCount);

            ConnectedToStartPositioningMasters.Resize(newCount, new ConnectedPluginEntity());
            ConnectedToEndPositioningMasters.Resize(newCount, new ConnectedPluginEntity());
        }
        /// <summary>
        /// Inserts the new ConnectedShaft at index and then removes the entry that was pushed to
        /// index+1, which replaces the slot in place and keeps the count unchanged. Any binding
        /// other than StepStart or StepEnd leaves both lists untouched. The method returns true in
        /// every case.
        /// </summary>
        internal bool ReplaceEntityToShaft(int index, PositioningStepBinding positioningStepBinding)
        {
            if (positioningStepBinding is PositioningStepBinding.StepStart)
            {
                ConnectedToStartPositioningMasters.Insert(index, new ConnectedShaft());
                ConnectedToStartPositioningMasters.RemoveAt(index + 1);
            }
            else if(positioningStepBinding is PositioningStepBinding.StepEnd)
            {
                ConnectedToEndPositioningMasters.Insert(index, new ConnectedShaft());
                ConnectedToEndPositioningMasters.RemoveAt(index + 1);
            }

            return true;
        }

        /// <summary>
        /// Uses the same insert-then-remove step as ReplaceEntityToShaft, but places a
        /// ConnectedWheel in the slot for the given binding. It also returns true whatever binding
        /// is passed.
        /// </summary>
        internal bool ReplaceEntityToWheel(int index, PositioningStepBinding positioningStepBinding)
        {
            if (positioningStepBinding is PositioningStepBinding.StepStart)
            {
                ConnectedToStartPositioningMasters.Insert(index, new ConnectedWheel());
                ConnectedToStartPositioningMasters.RemoveAt(index + 1);
            }
            else if(positioningStepBinding is PositioningStepBinding.StepEnd)
            {
                ConnectedToEndPositioningMasters.Insert(index, new ConnectedWheel());
                ConnectedToEndPositioningMasters.RemoveAt(index + 1);
            }


            return true;
        }

    }
}
