// Stand-in for the CAD host's model API (TFlex.Model.Model3D): 3D objects, operations, fragments,
// coordinate systems and their transformations (composed with real matrix arithmetic).
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>Hides an object: fixed, or driven by a variable.</summary>
    public class Suppression
    {
        private readonly bool _value;

        public Suppression(bool value) { _value = value; }

        public Suppression(Variable variable) { Variable = variable; }

        public Variable Variable { get; }

        public bool Value => Variable != null ? Variable.RealValue != 0 : _value;

        public static Suppression On => new Suppression(true);
        public static Suppression Off => new Suppression(false);

        public static implicit operator Suppression(bool value) => new Suppression(value);
        public static explicit operator bool(Suppression suppression) => suppression?.Value ?? false;
    }

    /// <summary>The physical parameters of a material.</summary>
    public class MaterialParameters
    {
        public enum PhysicalProperty
        {
            Density,
            TensileStrength,
            YieldStrength,
            ShearMaximumAllowedStress,
        }

        private readonly Dictionary<PhysicalProperty, Parameter> _properties = new Dictionary<PhysicalProperty, Parameter>();

        /// <summary>Modulus of elasticity.</summary>
        public double Elasticity { get; set; }

        /// <summary>Poisson's ratio.</summary>
        public double Puasson { get; set; }

        public double Density { get; set; }

        public Parameter GetProperty(PhysicalProperty property) => _properties.TryGetValue(property, out var p) ? p : null;

        public void SetProperty(PhysicalProperty property, double value) => _properties[property] = new Parameter(value);
    }

    /// <summary>A material from the host's material library.</summary>
    public class Material
    {
        public MaterialParameters Parameters { get; } = new MaterialParameters();

        public Material() { }

        public Material(string name) { Name = name; }

        public string Name { get; set; }

        /// <summary>
        /// The host's material library is not here: the stand-in's library holds no material, so
        /// it answers null for every name, as the host does for a name its library does not hold.
        /// </summary>
        public static Material GetFromLibrary(Document document, string name) => null;
    }

    /// <summary>Base of every 3D object.</summary>
    public abstract class Object3D : ModelObject
    {
        protected Object3D() { }

        protected Object3D(Document document) : base(document) { }

        public TransformationGroupContainer Transformations { get; } = new TransformationGroupContainer();

        public bool Auxiliary { get; set; }

        public bool VisibleInScene { get; set; } = true;

        public Suppression Suppression { get; set; } = false;

        /// <summary>The placement of the object: its transformation groups composed.</summary>
        public virtual TransformationMatrix GetTransformationMatrix() => Transformations.Compose();

        /// <summary>The object the host selects for this one (the object itself).</summary>
        public ModelObject GetSelectObject() => this;
    }


    public class OperationGeometry
    {
        public ModelSolid Solid { get; set; } = new ModelSolid();
        public ModelBody Sheet { get; set; }
        public ModelContour SheetContour { get; set; }
    }

    /// <summary>A part made from a body (the result of CreatePart).</summary>
    public class CreatePartOptions
    {
        public CreatePartMode Mode { get; set; }
        public bool SilentMode { get; set; }
        public string DocumentPath { get; set; }
    }

    public enum CreatePartMode
    {
        NewDocument,
        Save,
    }

    public class BodyPart : IDisposable
    {
        public BodyPart(Operation operation) { Operation = operation; }

        public Operation Operation { get; }

        public Operation TopOperation => Operation;

        /// <summary>
        /// The operations that made the body, from the first to the top one: those of the document
        /// whose top operation is this one, in the order of the document, then this one.
        /// </summary>
        private List<Operation> Chain => Operation == null ? new List<Operation>()
            : (Operation.Document?.GetObjects().OfType<Operation>().Where(o => o.TopOperation == Operation) ?? Enumerable.Empty<Operation>())
                .Concat(new[] { Operation }).ToList();

        public uint CountOperationChain => (uint)Chain.Count;

        public Operation GetOperationChain(uint index) => index < Chain.Count ? Chain[(int)index] : null;

        /// <summary>Creates a new document holding a copy of the body; the document gets a placeholder path.</summary>
        public Document CreatePart(CreatePartOptions options)
        {
            var doc = new Document(options?.DocumentPath);
            var body = new ExternalBody(doc) { Name = Operation?.Name };
            if (Operation != null)
                body.Geometry.Solid = CopySolid(Operation.Geometry.Solid, body);
            if (options?.Mode == CreatePartMode.Save && !string.IsNullOrEmpty(options.DocumentPath))
                doc.SaveAs(options.DocumentPath);
            // A saved part takes the body's place in the body's own document, as a fragment of it.
            if (options?.Mode == CreatePartMode.Save && Operation?.Document != null && !string.IsNullOrEmpty(doc.FileName))
                new Fragment3D(doc.FileName, Operation.Document);
            return doc;
        }

        public void Dispose() { }

        /// <summary>
        /// A copy of the bodies of a solid for another operation: its faces and edges, with their
        /// identifiers and geometry, belong to that operation.
        /// </summary>
        private static ModelSolid CopySolid(ModelSolid solid, Operation owner)
        {
            var copy = new ModelSolid { Owner = owner };
            foreach (var body in solid)
            {
                var newBody = new ModelBody { Owner = owner, Identify = body.Identify, TopOperation = owner };
                var faces = body.Faces.ToDictionary(face => face, face => new ModelFace
                {
                    Owner = owner, Body = newBody, Identify = face.Identify, Surface = face.Surface,
                    Geometry = face.Geometry, UVBox = face.UVBox, Sense = face.Sense, Box = face.Box,
                });
                var edges = body.Edges.ToDictionary(edge => edge, edge => new ModelEdge
                {
                    Owner = owner, Identify = edge.Identify, Geometry = edge.Geometry, Interval = edge.Interval,
                    Faces = edge.Faces.Where(faces.ContainsKey).Select(face => faces[face]).ToList(),
                });
                foreach (var face in body.Faces)
                    faces[face].Edges = face.Edges.Where(edges.ContainsKey).Select(edge => edges[edge]).ToList();
                newBody.Faces = body.Faces.Select(face => faces[face]).ToList();
                newBody.Edges = body.Edges.Select(edge => edges[edge]).ToList();
                copy.Bodies.Add(newBody);
            }

            return copy;
        }

        private sealed class ExternalBody : Operation
        {
            public ExternalBody(Document document) : base(document) { }
        }
    }

    /// <summary>A 3D operation (a body-producing step of the model tree).</summary>
    public abstract class Operation : Object3D
    {
        protected Operation() { }

        protected Operation(Document document) : base(document) { }

        public Operation TopOperation { get; set; }

        public bool TopLevel => TopOperation == null;

        public OperationGeometry Geometry { get; } = new OperationGeometry();

        public Material Material { get; set; }

        public BodyPart Body => new BodyPart(this);

        public bool IsRolledBack { get; private set; }

        public bool RollbackToParents()
        {
            IsRolledBack = true;
            return true;
        }

        public void CancelRollback() => IsRolledBack = false;
    }

    /// <summary>The operation that holds a plug-in's proxy object.</summary>
    public class ExternalOperation : Operation
    {
        private ProxyObject _object;

        public ExternalOperation() { }

        public ExternalOperation(Document document) : base(document) { }

        /// <summary>
        /// The operation stores a copy of the given object; the plug-in's object stays its own
        /// (without an owner) and is copied into the stored one through VolatileObject.
        /// </summary>
        public ExternalOperation(ProxyObject proxyObject, Document document, TFlex.Plugin plugin) : base(document)
        {
            Plugin = plugin;
            _object = proxyObject?.MakeClone();
            if (_object != null)
                _object.Owner = this;
        }

        public TFlex.Plugin Plugin { get; }

        /// <summary>The id of the plug-in that made the operation.</summary>
        public Guid PluginGuid => Plugin?.ID ?? Guid.Empty;

        /// <summary>Sets the document's default values into the operation's properties; true when any applied.</summary>
        public bool ApplyDefaultParameters() => false;

        /// <summary>The proxy object as last stored (read-only view).</summary>
        public ProxyOperation ConstObject => _object as ProxyOperation;

        /// <summary>The proxy object to change; the host marks the operation changed.</summary>
        public ProxyOperation VolatileObject => _object as ProxyOperation;

        public int TypeID => _object?.GetTypeId() ?? 0;

        public override string DisplayName => _object != null ? _object.GetTypeName() + " " + (ulong)ObjectId : base.DisplayName;

        public override ObjectType GroupType => ObjectType.ExternalOperation;

        public override bool Regenerate(bool full = false)
        {
            base.Regenerate(full);
            return _object?.RunMakeGeometry() ?? true;
        }
    }

    public class Fragment3D : Operation
    {
        public Fragment3D() { }

        public Fragment3D(Document document) : base(document) { }

        /// <summary>Inserts the file as a fragment; a missing file is taken as a placeholder.</summary>
        public Fragment3D(string filePath, Document document) : base(document)
        {
            FilePath = filePath;
            FileLink = new FileLink(document, filePath, false);
        }

        public Fragment3D(FileLink fileLink) : base(fileLink?.Document)
        {
            FileLink = fileLink;
            FilePath = fileLink?.FilePath;
        }

        public string FilePath { get; set; }

        public string FullFilePath => string.IsNullOrEmpty(FilePath) ? FilePath : System.IO.Path.GetFullPath(FilePath);

        public FileLink FileLink { get; set; }

        public IncludeInBom IncludeInNewBom { get; set; } = IncludeInBom.According;

        public LCS TargetLCS { get; set; }

        public string FragmentLCSName { get; private set; }

        public FreedomPropertyContainer FreedomPropertyContainer { get; } = new FreedomPropertyContainer();

        public override ObjectType GroupType => ObjectType.AssemblyFragment;

        public string GetDefaultLCS() => FragmentLCSName ?? "LCS";

        public bool FixByFragmentLCS(string fragmentLcsName, LCS target = null)
        {
            FragmentLCSName = fragmentLcsName;
            TargetLCS = target;
            return true;
        }

        /// <summary>
        /// The placement of the fragment: fixed to its target system, then moved by its groups in
        /// that system.
        /// </summary>
        public override TransformationMatrix GetTransformationMatrix()
        {
            if (TargetLCS == null)
                return base.GetTransformationMatrix();
            var g = TargetLCS.Geometry;
            return AffineTransformation.MoveToLCS(g.Origin, g.DirectionZ, g.DirectionX) * base.GetTransformationMatrix();
        }

        public ExternalOperation FindDescendantExternalOperation(Document document)
            => document?.GetObjects().OfType<ExternalOperation>().FirstOrDefault(op => op.ParentList.Contains(this));

        public bool IsEditedInContext { get; private set; }

        public void EditInContext() => IsEditedInContext = true;
    }

    public class FreedomPropertyContainer
    {
        public bool EnableRotationX { get; set; }
        public bool EnableRotationY { get; set; }
        public bool EnableRotationZ { get; set; }
        public bool EnableMoveX { get; set; }
        public bool EnableMoveY { get; set; }
        public bool EnableMoveZ { get; set; }
    }

    public enum AxisIndex
    {
        X,
        Y,
        Z,
    }

    public enum LcsExternalType
    {
        None,
        Other,
    }


    /// <summary>A local coordinate system.</summary>
    public class LCS : Object3D
    {
        public class GeometryData
        {
            public ModelPoint3D Origin { get; set; } = new ModelPoint3D(0, 0, 0);
            public ModelDirection DirectionX { get; set; } = new ModelDirection(1, 0, 0);
            public ModelDirection DirectionY { get; set; } = new ModelDirection(0, 1, 0);
            public ModelDirection DirectionZ { get; set; } = new ModelDirection(0, 0, 1);
            public Axis AxisX => new Axis(Origin, DirectionX);
            public Axis AxisY => new Axis(Origin, DirectionY);
            public Axis AxisZ => new Axis(Origin, DirectionZ);
            public ModelPlane PlaneXY => new ModelPlane(Origin, DirectionZ, DirectionX);
            public ModelPlane PlaneXZ => new ModelPlane(Origin, DirectionY, DirectionX);
            public ModelPlane PlaneYZ => new ModelPlane(Origin, DirectionX, DirectionY);
        }

        public LCS() { }

        public LCS(Document document) : base(document) { }

        public ConnectorParameters ConnectorParameters { get; } = new ConnectorParameters();

        public bool IsConnector() => ConnectorParameters.Count > 0;

        public override ObjectType GroupType => ObjectType.LCS;

        /// <summary>The frame before the transformations are applied.</summary>
        protected virtual GeometryData GetBaseGeometry() => new GeometryData();

        /// <summary>The frame in the model: the base frame moved by the transformations.</summary>
        public GeometryData Geometry
        {
            get
            {
                var g = GetBaseGeometry();
                var m = GetTransformationMatrix();
                return new GeometryData
                {
                    Origin = new ModelPoint3D(m.TransformPoint(g.Origin)) { Owner = this },
                    DirectionX = new ModelDirection(m.TransformDirection(g.DirectionX)),
                    DirectionY = new ModelDirection(m.TransformDirection(g.DirectionY)),
                    DirectionZ = new ModelDirection(m.TransformDirection(g.DirectionZ)),
                };
            }
        }

        public Axis GetAxis(AxisIndex index)
        {
            var g = Geometry;
            switch (index)
            {
                case AxisIndex.X: return g.AxisX;
                case AxisIndex.Y: return g.AxisY;
                default: return g.AxisZ;
            }
        }
    }

    /// <summary>A coordinate system given by an origin point and points/directions of its axes.</summary>
    public class PointsLCS : LCS
    {
        private int _switchX;
        private int _switchZ;

        public PointsLCS() { }

        public PointsLCS(Document document) : base(document) { }

        public ModelPoint3D PointToOrigin { get; set; }
        public ModelPoint3D PointToAxisX { get; set; }
        public ModelPoint3D PointToAxisY { get; set; }
        public ModelDirection DirectionToAxisX { get; set; }
        public ModelDirection DirectionToAxisY { get; set; }

        public LcsExternalType ExternalType { get; set; }

        public override ObjectType GroupType => ObjectType.PointsLCS;

        /// <summary>Turns the system half a turn about its X axis.</summary>
        public void SwitchAroundX() => _switchX ^= 1;

        /// <summary>Turns the system half a turn about its Z axis.</summary>
        public void SwitchAroundZ() => _switchZ ^= 1;

        public void ClearSwitch()
        {
            _switchX = 0;
            _switchZ = 0;
        }

        protected override GeometryData GetBaseGeometry()
        {
            var origin = PointToOrigin ?? new ModelPoint3D(0, 0, 0);
            BaseVector x = DirectionToAxisX ?? (PointToAxisX != null ? PointToAxisX - origin : null) ?? new Direction(1, 0, 0);
            x = x.NormalizedVector();
            BaseVector yHint = DirectionToAxisY ?? (PointToAxisY != null ? PointToAxisY - origin : null);
            if (yHint == null || yHint.CrossProduct(x).Magnitude < 1e-12)
                yHint = Math.Abs(x.Z) < 0.9 ? new Direction(0, 0, 1).CrossProduct(x) : new Direction(0, 1, 0);
            var z = x.CrossProduct(yHint).NormalizedVector();
            var y = z.CrossProduct(x).NormalizedVector();
            if (_switchX == 1)
            {
                y = y.Reverse();
                z = z.Reverse();
            }
            if (_switchZ == 1)
            {
                x = x.Reverse();
                y = y.Reverse();
            }
            return new GeometryData
            {
                Origin = new ModelPoint3D(origin),
                DirectionX = new ModelDirection(x),
                DirectionY = new ModelDirection(y),
                DirectionZ = new ModelDirection(z),
            };
        }
    }

    public enum GeometryType
    {
        Unknown,
        Plane,
        Cylinder,
        Cone,
        Line,
        Circle,
    }

    public class ReferenceLCS : LCS
    {
        public string OriginalName { get; set; }

        public ReferenceLCS() { }

        public ReferenceLCS(Document document) : base(document) { }
    }

    /// <summary>A reference to a topology item (face, edge, vertex) of the model.</summary>
    public class TopolReference : Object3D
    {
        public TopolReference() { }

        public TopolReference(Document document, ModelTopol topol) : base(document)
        {
            Topol = topol;
            if (topol?.Owner != null)
                AddParent(topol.Owner);
        }

        public ModelTopol Topol { get; set; }

        /// <summary>The object the referenced topology belongs to.</summary>
        public Object3D Owner => Topol?.Owner;

        public GeometryType GeometryType
        {
            get
            {
                switch ((Topol as ModelFace)?.Surface)
                {
                    case PlaneSurface _: return GeometryType.Plane;
                    case CylinderSurface _: return GeometryType.Cylinder;
                    case ConeSurface _: return GeometryType.Cone;
                }
                if (Topol is ModelEdge edge)
                    return edge.Curve is CircleCurve ? GeometryType.Circle : GeometryType.Line;
                return GeometryType.Unknown;
            }
        }

        public ExternalOperation FindParentExternalOperation(Document document, int level)
            => document?.GetObjects().OfType<ExternalOperation>().FirstOrDefault(op => Owner != null && Owner.ParentList.Contains(op));

        public override ObjectType GroupType => ObjectType.TopolReference;
    }

    public class Node3DGeometry
    {
        public ModelPoint3D Point { get; set; } = new ModelPoint3D(0, 0, 0);
    }

    /// <summary>A 3D node (a point of the model).</summary>
    public class Node3D : Object3D
    {
        public Node3D() { }

        public Node3D(Document document) : base(document) { }

        protected virtual Point3D GetBasePoint() => new Point3D(0, 0, 0);

        public Node3DGeometry Geometry => new Node3DGeometry { Point = new ModelPoint3D(GetTransformationMatrix().TransformPoint(GetBasePoint())) { Owner = this } };

        public override ObjectType GroupType => ObjectType.Node3D;
    }

    /// <summary>A 3D node given by its coordinates.</summary>
    public class CoordinateNode3D : Node3D
    {
        public CoordinateNode3D() { }

        public CoordinateNode3D(Document document) : base(document) { }

        public Parameter X { get; set; } = new Parameter(0);
        public Parameter Y { get; set; } = new Parameter(0);
        public Parameter Z { get; set; } = new Parameter(0);

        public LCS LCS { get; set; }

        protected override Point3D GetBasePoint()
        {
            var p = new Point3D(X?.Value ?? 0, Y?.Value ?? 0, Z?.Value ?? 0);
            if (LCS == null)
                return p;
            var g = LCS.Geometry;
            return g.Origin + g.DirectionX * p.X + g.DirectionY * p.Y + g.DirectionZ * p.Z;
        }
    }

    public class WorkplaneGeometry
    {
        public ModelPlane Plane { get; set; } = new ModelPlane();
    }

    public class Workplane : Object3D
    {
        public Workplane() { }

        public Workplane(Document document) : base(document) { }

        public WorkplaneGeometry Geometry { get; set; } = new WorkplaneGeometry();

        public override ObjectType GroupType => ObjectType.Workplane;
    }

    public enum StandardWorkplaneType
    {
        Front,
        Top,
        Left,
    }

    public class StandardWorkplane : Workplane
    {
        public enum StandardType
        {
            XY,
            ZX,
            YZ,
        }

        private Parameter _addOffset = new Parameter(0);

        public StandardWorkplane() { }

        public StandardWorkplane(Document document, StandardType type) : base(document)
        {
            Type = type;
            UpdatePlane();
        }

        public StandardType Type { get; }

        /// <summary>Offset of the plane along its normal.</summary>
        public Parameter AddOffset
        {
            get => _addOffset;
            set
            {
                _addOffset = value;
                UpdatePlane();
            }
        }

        private void UpdatePlane()
        {
            Direction normal, x;
            switch (Type)
            {
                case StandardType.XY: normal = new Direction(0, 0, 1); x = new Direction(1, 0, 0); break;
                case StandardType.ZX: normal = new Direction(0, 1, 0); x = new Direction(0, 0, 1); break;
                default: normal = new Direction(1, 0, 0); x = new Direction(0, 1, 0); break;
            }
            Geometry.Plane = new ModelPlane(new Point3D(0, 0, 0) + normal * (_addOffset?.Value ?? 0), normal, x) { Owner = this };
        }
    }

    /// <summary>A mate between two elements of an assembly.</summary>
    public class Mate : Object3D
    {
        public enum MateType
        {
            Coincidence,
            Concentric,
            Gear,
            UniversalCoupling,
        }

        public Mate() { }

        public Mate(Document document) : base(document) { }

        public MateType Type { get; set; }
        public object Element1 { get; set; }
        public object Element2 { get; set; }
        public Parameter AngAngRatio1 { get; set; } = new Parameter(1);
        public Parameter AngAngRatio2 { get; set; } = new Parameter(1);
        public bool ReversedDirection { get; set; }
    }

    /// <summary>A folder of 3D objects in the model tree.</summary>
    public class Model3DObjectGroup : Object3D
    {
        private readonly List<ModelObject> _items = new List<ModelObject>();

        public Model3DObjectGroup() { }

        public Model3DObjectGroup(Document document) : base(document) { }

        internal bool IsMachineryGroup { get; set; }

        public IEnumerable<ModelObject> Items => _items.Where(i => !i.IsDisposed).ToList();

        public void Add(ModelObject obj)
        {
            if (obj != null && !_items.Contains(obj))
                _items.Add(obj);
        }

        public void Remove(ModelObject obj) => _items.Remove(obj);

        public void MoveFragmentsToMachineryFolder(params ModelObject[] objects)
        {
            foreach (var obj in objects)
                Add(obj);
        }
    }

    /// <summary>A 3D (or 2D) window of a document.</summary>
    public class View
    {
        public Document Document { get; set; }
    }

    public enum ArrayDirectionType
    {
        Number,
        UseStep,
        StepAndNumber,
        StepAngle,
        Circular,
        Direction1,
    }

    public class BooleanOperation : Operation
    {
        public enum FunctionType
        {
            Add,
            Unite = Add,
            Subtract,
            Subtraction = Subtract,
            Difference = Subtract,
            Intersect,
        }

        public enum FittingType
        {
            None,
            NoFitting = None,
            General,
            Fillet,
            Rounded = Fillet,
            Tangential,
            Chamfer,
            Chamfered = Chamfer,
            Facet,
        }

        public class OperandsArray : List<OperandsArray.Operand>
        {
            public void Add(Operation operation) => Add(new Operand(operation, false));

            public class Operand
            {
                public Operand(Operation operation, bool withoutRollback)
                {
                    Operation = operation;
                    WithoutRollback = withoutRollback;
                }

                public Operation Operation { get; }
                public bool WithoutRollback { get; }

                public static implicit operator Operand(Operation operation) => new Operand(operation, false);
            }
        }

        public BooleanOperation() { }

        public BooleanOperation(Document document) : base(document) { }

        public OperandsArray FirstOperands { get; } = new OperandsArray();
        public OperandsArray SecondOperands { get; } = new OperandsArray();
        public FunctionType Function { get; set; }
        public FittingType EdgeFitting { get; set; }
        public bool UsePatterning { get; set; }
        public Parameter EdgeRadius { get; set; } = new Parameter(0);
    }

    public class LoftOperation : Operation
    {
        public enum FacesType
        {
            General,
            Skin,
            Outline,
        }

        public class NodePoint
        {
            public NodePoint(ModelObject node) { Node = node; }

            public ModelObject Node { get; }
        }

        public class Match
        {
            private readonly List<NodePoint> _elements = new List<NodePoint>();

            public int CountElements() => _elements.Count;

            public void AddElement(NodePoint point) => _elements.Add(point);

            /// <summary>Puts the point of the section with the index into the match.</summary>
            public void AddElement(int sectionIndex, NodePoint point)
            {
                while (_elements.Count < sectionIndex)
                    _elements.Add(null);
                if (sectionIndex < _elements.Count)
                    _elements[sectionIndex] = point;
                else
                    _elements.Add(point);
            }

            public void RemoveElement(int index) => _elements.RemoveAt(index);

            public NodePoint GetElement(int index) => _elements[index];
        }

        private readonly List<Section> _sections = new List<Section>();
        private readonly List<Match> _matches = new List<Match>();

        public LoftOperation() { }

        public LoftOperation(Document document) : base(document) { }

        public FacesType Faces { get; set; }
        public Parameter Tolerance { get; set; } = new Parameter(0);
        public bool SectionAutoReverse { get; set; } = true;

        public int CountSections() => _sections.Count;
        public Section GetSection(int index) => _sections[index];
        public void AddSection(Geometry.Geometry sheet) => _sections.Add(new Section(sheet));
        public void RemoveSection(int index) => _sections.RemoveAt(index);

        public int CountMatches() => _matches.Count;
        public Match GetMatch(int index) => _matches[index];

        public class Section
        {
            private readonly List<Geometry.Geometry> _elements = new List<Geometry.Geometry>();

            public Section(params Geometry.Geometry[] elements) { _elements.AddRange(elements); }

            public int CountElements() => _elements.Count;

            public Geometry.Geometry GetElement(int index) => _elements[index];

            /// <summary>Whether the section's direction is turned the other way.</summary>
            public bool Reverse { get; set; }
        }
        public void RemoveMatch(int index) => _matches.RemoveAt(index);

        public Match AddMatch()
        {
            var match = new Match();
            _matches.Add(match);
            return match;
        }
    }

    public class SweptSingleOperation : Operation
    {
        public enum TopologyType { Smooth, Complex, CurvatureContinuous }
        public enum TransformType { Default, ProfileCenterToPath, TwistScale }
        public enum LawInterpretationType { Standard, DependingOfZeroTwist }
        public enum AlignmentType { FirstPath, Tolerance }
        public enum LockType { None, LockBySegment }
        public enum LockDirType { None, Segment }
        public enum OperandIndex { Profile, FirstPath, SecondPath }

        private readonly List<Tuple<Parameter, Parameter>> _twists = new List<Tuple<Parameter, Parameter>>();
        private readonly Dictionary<int, ModelObject> _lockByDirection = new Dictionary<int, ModelObject>();

        public SweptSingleOperation() { }

        public SweptSingleOperation(Document document) : base(document) { }

        public Parameter Tolerance { get; set; } = new Parameter(0);
        public TopologyType Topology { get; set; }
        public TransformType Transform { get; set; }
        public LawInterpretationType TwistLawInt { get; set; }
        public AlignmentType Alignment { get; set; }
        public LockType Lock { get; set; }
        public LockDirType LockDir { get; set; }

        public int CountTwistDiscrete() => _twists.Count;
        public void AddTwistDiscrete(Parameter position, Parameter value) => _twists.Add(Tuple.Create(position, value));
        public void RemoveTwistDiscrete(int index) => _twists.RemoveAt(index);

        public ModelPoint3D LockByDirectionPoint1 { get; private set; }
        public ModelPoint3D LockByDirectionPoint2 { get; private set; }

        public void SetLockByDirectionPoint1(ModelPoint3D point) => LockByDirectionPoint1 = point;
        public void SetLockByDirectionPoint2(ModelPoint3D point) => LockByDirectionPoint2 = point;
        public ModelPoint3D GetLockByDirectionPoint1() => LockByDirectionPoint1;
        public ModelPoint3D GetLockByDirectionPoint2() => LockByDirectionPoint2;

        public void RemoveLockByDirectionElement(int index)
        {
            if (index == (int)OperandIndex.SecondPath || index == 2)
                LockByDirectionPoint2 = null;
            else
                LockByDirectionPoint1 = null;
        }
    }

    public class CircularArrayOperation : ArrayOperation
    {
        public CircularArrayOperation() { }

        public CircularArrayOperation(Document document) : base(document) { }

        public Parameter RotateStep { get; set; } = new Parameter(0);
        public Parameter RotateNumber { get; set; } = new Parameter(1);
        public ArrayDirectionType RotateType { get; set; }
    }

    public class ThickenExtrusion : Extrusion
    {
        public enum LengthValue
        {
            Length,
            ThroughAll,
        }

        public ThickenExtrusion() { }

        public ThickenExtrusion(Document document) : base(document) { }

        public LengthValue LengthType { get; set; }
        public Parameter ForwardLength { get; set; } = new Parameter(0);
        public Parameter BackwardLength { get; set; } = new Parameter(0);
    }

    public class Rotation : Operation
    {
        public Rotation() { }

        public Rotation(Document document) : base(document) { }

        public Parameter Angle { get; set; } = new Parameter(360);
        public Parameter StartAngle { get; set; } = new Parameter(0);
        public OperandList Profile { get; } = new OperandList();
        public ModelPoint3D FirstAxisPoint { get; set; }
        public ModelPoint3D SecondAxisPoint { get; set; }
    }

    /// <summary>A hole operation: holes of a type from a library file, each on a face at a node.</summary>
    public class Hole : Operation
    {
        public enum EndType
        {
            Throught,
            Blind,
        }

        /// <summary>A named value of one hole (the hole file's variables).</summary>
        public class VariableValue
        {
            public VariableValue(string name) { Name = name; }

            public string Name { get; }
            public Parameter RealValue { get; set; }
        }

        private sealed class HoleItem
        {
            public Geometry.ModelFace Face;
            public Node3D Node;
            public readonly Dictionary<string, VariableValue> Variables = new Dictionary<string, VariableValue>();
        }

        private readonly List<HoleItem> _holes = new List<HoleItem>();

        public Hole() { }

        /// <summary>A hole from the file; a missing file is taken as a placeholder.</summary>
        public Hole(string fileName, Document document) : base(document)
        {
            FileName = fileName;
        }

        public string FileName { get; set; }

        public EndType End { get; set; }

        public int HoleCount => _holes.Count;

        public bool AddHole(Geometry.ModelFace face, Node3D node)
        {
            if (face == null || node == null)
                return false;
            _holes.Add(new HoleItem { Face = face, Node = node });
            AddParent(node);
            return true;
        }

        public bool DeleteHole(int index)
        {
            if (index < 0 || index >= _holes.Count)
                return false;
            _holes.RemoveAt(index);
            return true;
        }

        /// <summary>The value of a variable of a hole; with <paramref name="create"/> a missing one is made.</summary>
        public VariableValue GetVariableValue(int holeIndex, string variable, bool create)
        {
            if (holeIndex < 0 || holeIndex >= _holes.Count)
                return null;
            var vars = _holes[holeIndex].Variables;
            if (!vars.TryGetValue(variable, out var value) && create)
                vars[variable] = value = new VariableValue(variable);
            return value;
        }
    }

    /// <summary>A part (a detail of an assembly).</summary>
    public class Part : Operation
    {
        public Part() { }

        public Part(Document document) : base(document) { }
    }

    /// <summary>A cylinder primitive.</summary>
    public class Cylinder : Operation
    {
        public Cylinder() { }

        public Cylinder(Document document) : base(document) { }

        public Parameter Height { get; set; } = new Parameter(0);
        public Parameter Diameter { get; set; } = new Parameter(0);
    }

    public class Extrusion : Operation
    {
        public Extrusion() { }

        public Extrusion(Document document) : base(document) { }
    }

    public class EdgeBlending : Operation
    {
        public abstract class BlendAttribute
        {
        }

        public class ConstantBlendAttribute : BlendAttribute
        {
            public ConstantBlendAttribute(Parameter radius) { Radius = radius; }

            public Parameter Radius { get; }
        }

        public class ChamferLengthAttribute : BlendAttribute
        {
            public ChamferLengthAttribute(Parameter length1, Parameter length2)
            {
                Length1 = length1;
                Length2 = length2;
            }

            public Parameter Length1 { get; }
            public Parameter Length2 { get; }
        }

        private readonly List<ModelTopol> _topols = new List<ModelTopol>();

        public EdgeBlending() { }

        public EdgeBlending(Document document) : base(document) { }

        public bool Propagate { get; set; } = true;
        public BlendAttribute CommonAttrib { get; set; }
        public IReadOnlyList<ModelTopol> Topols => _topols;
        public void AddTopol(ModelTopol topol) => _topols.Add(topol);
        public void RemoveAllTopols() => _topols.Clear();
    }

    public class CopyBaseOperation2 : Operation
    {
        public enum Mode
        {
            Copy,
            Reference,
            Link,
            LCS,
        }

        public enum Type
        {
            Body,
            ObjectsList,
        }

        public CopyBaseOperation2() { }

        public CopyBaseOperation2(Document document) : base(document) { }

        public CopyBaseOperation2(Document document, Type type) : base(document)
        {
            CopyType = type;
        }

        public Type CopyType { get; }
        public Mode CopyMode { get; set; }
        public List<Operation> Operations { get; } = new List<Operation>();
    }

    public class CopyOperation2 : CopyBaseOperation2
    {
        public enum SymmetryPlane
        {
            None,
            XY,
            XZ,
            YZ,
        }

        public CopyOperation2() { }

        public CopyOperation2(Document document) : base(document) { }

        public CopyOperation2(Document document, Type type) : base(document, type) { }

        public LCS SourceLCS { get; set; }
        public LCS TargetLCS { get; set; }
        public SymmetryPlane Symmetry { get; set; }
    }

    public class SymmetryOperation2 : CopyBaseOperation2
    {
        public SymmetryOperation2() { }

        public SymmetryOperation2(Document document) : base(document) { }

        public SymmetryOperation2(Document document, Type type) : base(document, type) { }

        public Plane Plane { get; set; }
    }

    public class ArrayOperation : Operation
    {
        public ArrayOperation() { }

        public ArrayOperation(Document document) : base(document) { }

        public List<Operation> Operations { get; } = new List<Operation>();
    }

    public class LinearArrayOperation : ArrayOperation
    {
        public LinearArrayOperation() { }

        public LinearArrayOperation(Document document) : base(document) { }

        public ArrayDirectionType Direction1Type { get; set; }
        public bool Direction1StepFromVector { get; set; } = true;
        public Parameter Direction1Step { get; set; } = new Parameter(0);
        public Parameter Direction1Number { get; set; } = new Parameter(1);
    }

    public enum ReferencingMethod2
    {
        Default,
        ByObject,
    }

    public enum ReferencingType
    {
        Default,
        Strong,
        Weak,
    }

    /// <summary>Static queries over the 3D objects of a document.</summary>
    public static class Document3D
    {
        public static IEnumerable<ExternalOperation> GetExternalOperations(Document document) => document?.GetObjects().OfType<ExternalOperation>().ToList() ?? new List<ExternalOperation>();

        public static IEnumerable<ExternalOperation> GetExternalOperations(Document document, int typeId) => GetExternalOperations(document).Where(op => op.TypeID == typeId).ToList();

        public static IEnumerable<LCS> GetLCSs(Document document) => document?.GetObjects().OfType<LCS>().ToList() ?? new List<LCS>();

        public static ICollection<BooleanOperation> GetBooleans(Document document) => document?.GetObjects().OfType<BooleanOperation>().ToList() ?? new List<BooleanOperation>();

        public static ICollection<Fragment3D> GetFragments3D(Document document) => document?.GetObjects().OfType<Fragment3D>().ToList() ?? new List<Fragment3D>();

        public static IEnumerable<Node3D> GetNodes3D(Document document) => document?.GetObjects().OfType<Node3D>().ToList() ?? new List<Node3D>();

        public static IEnumerable<Operation> GetOperations(Document document) => document?.GetObjects().OfType<Operation>().ToList() ?? new List<Operation>();
    }

    /// <summary>A list of profile/operand elements of an operation.</summary>
    public class OperandList : List<object>
    {
        public void DeleteAll() => Clear();
    }

    public class ProfileGeometry
    {
        public Geometry.Geometry Sheet { get; set; }
        public Geometry.ModelContour SheetContour { get; set; } = new Geometry.ModelContour();
    }

    /// <summary>A 3D profile (a contour that operations are made from).</summary>
    public class Profile : Object3D
    {
        public Profile() { }

        public Profile(Document document) : base(document)
        {
            Geometry = new ProfileGeometry { Sheet = new Geometry.Geometry { Owner = this } };
        }

        public ProfileGeometry Geometry { get; } = new ProfileGeometry();
    }

    public class AreaProfile : Profile
    {
        public AreaProfile() { }

        public AreaProfile(Document document) : base(document) { }
    }

    public class WireGeometryProfile : Profile
    {
        public WireGeometryProfile() { }

        public WireGeometryProfile(Document document) : base(document) { }

        /// <summary>The path the wire profile follows.</summary>
        public Object3D Path { get; set; }
    }

    /// <summary>A 2D projection of the 3D model placed on a drawing page.</summary>
    public class Projection : ModelObject
    {
        public Projection() { }

        public Projection(Document document) : base(document) { }

        /// <summary>A projection is picked as a view of the drawing.</summary>
        public override ObjectType GroupType => ObjectType.View;

        public Page Page { get; set; }

        /// <summary>The map from model space to the projection plane.</summary>
        public TransformationMatrix ViewTransformation { get; set; } = new TransformationMatrix();

        public double Scale { get; set; } = 1;

        public Point3D ProjectPoint(BasePoint3D point)
        {
            var p = ViewTransformation.TransformPoint(point);
            return new Point3D(p.X * Scale, p.Y * Scale, 0);
        }
    }

    public class SimpleDrawingProjection : Projection
    {
        public SimpleDrawingProjection() { }

        public SimpleDrawingProjection(Document document) : base(document) { }
    }

    /// <summary>A view of a drawing page that shows projections.</summary>
    public class DrawingView : ModelObject
    {
        public DrawingView() { }

        public DrawingView(Document document) : base(document) { }

        /// <summary>The page the view shows.</summary>
        public Page ShowPage { get; set; }
        public double PageScale { get; set; } = 1;
        /// <summary>The corner of the view on its own page.</summary>
        public double X1 { get; set; }
        public double Y1 { get; set; }
        /// <summary>The origin of the shown page within the view.</summary>
        public double OriginX { get; set; }
        public double OriginY { get; set; }
    }

    /// <summary>The outlines a projection produced.</summary>
    public class ProjectionOutlineArray : IEnumerable<Model2D.Outline>
    {
        private readonly Projection _projection;

        public ProjectionOutlineArray(Projection projection) { _projection = projection; }

        public IEnumerator<Model2D.Outline> GetEnumerator()
            => (_projection?.Document?.GetObjects().OfType<ProjectionOutline>().Where(o => o.Projection == _projection).Cast<Model2D.Outline>() ?? Enumerable.Empty<Model2D.Outline>()).GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>An outline of a projection.</summary>
    public class ProjectionOutline : Model2D.Outline
    {
        public ProjectionOutline() { }

        public ProjectionOutline(Document document, Projection projection) : base(document)
        {
            Projection = projection;
        }

        public Projection Projection { get; }
    }

    /// <summary>A splined detail made from a prototype file on a shaft end face and side face.</summary>
    public class SplinedDetail : Operation
    {
        public enum MethodType
        {
            PlaneEntity1,
            PlaneEntity2,
            PlaneEntity3,
        }

        public SplinedDetail() { }

        public SplinedDetail(Document document, string splineFragmentPath, MethodType method, Geometry.ModelFace shaftEndFace, Geometry.ModelFace shaftSideFace) : base(document)
        {
            SplineFragmentPath = splineFragmentPath;
            Method = method;
            ShaftEndFace = shaftEndFace;
            ShaftSideFace = shaftSideFace;
        }

        public string SplineFragmentPath { get; set; }
        public MethodType Method { get; set; }
        public Geometry.ModelFace ShaftEndFace { get; set; }
        public Geometry.ModelFace ShaftSideFace { get; set; }
        public Parameter Angle { get; set; } = new Parameter(0);
        public Parameter Offset { get; set; } = new Parameter(0);
    }

    public abstract class ProxyOperation : ProxyObject3D
    {
        protected ProxyOperation() { }

        protected ProxyOperation(IntPtr ownerHandle) : base(ownerHandle) { }
    }
}

namespace TFlex.Model.Model3D
{
    public enum SegmentPipePathType
    {
        Default,
        Straight,
        Arc,
        FullCircle,
        Spline,
        PipeSpline,
        SplineHyperbolaAxis3,
        SplineToPolyline,
        Polyline,
        Contour,
        Locksmith,
        OnPath,
        OnSurface,
        // Other names of the same kinds: a path of lines is a polyline, an opened spline a spline.
        Line = Polyline,
        OpenedSpline = Spline,
    }

    /// <summary>A 3D path made of segments (polylines, splines, segments on a path or surface).</summary>
    public class PipePath3D : Object3D
    {
        public enum Coordinate
        {
            X,
            Y,
            Z,
        }

        /// <summary>A point of a path segment.</summary>
        public class SegmentPoint
        {
            public Geometry.Point3D Position { get; set; } = new Geometry.Point3D(0, 0, 0);

            public void SetPosition(Coordinate coordinate, double value)
            {
                var p = new Geometry.Point3D(Position);
                switch (coordinate)
                {
                    case Coordinate.X: p.X = value; break;
                    case Coordinate.Y: p.Y = value; break;
                    default: p.Z = value; break;
                }
                Position = p;
            }
        }

        public class PointPolyline : SegmentPoint
        {
            public bool RadiusOverride { get; set; }
            public Parameter Radius { get; set; } = new Parameter(0);
        }

        public class PointSpline : SegmentPoint
        {
        }

        public abstract class Segment
        {
            public SegmentPipePathType Type { get; internal set; }

            public abstract int CountPoints { get; }

            public abstract void RemovePoint(int index);

            /// <summary>The points in order, and a point added at the end (for the document file).</summary>
            internal abstract IEnumerable<SegmentPoint> Points { get; }

            internal abstract SegmentPoint AddPoint();
        }

        public abstract class Segment<TPoint> : Segment where TPoint : SegmentPoint, new()
        {
            private readonly List<TPoint> _points = new List<TPoint>();

            public override int CountPoints => _points.Count;

            public override void RemovePoint(int index) => _points.RemoveAt(index);

            public TPoint AddEndPoint()
            {
                var point = new TPoint();
                _points.Add(point);
                return point;
            }

            public TPoint GetPoint(int index) => _points[index];

            internal override IEnumerable<SegmentPoint> Points => _points;

            internal override SegmentPoint AddPoint() => AddEndPoint();
        }

        public class SegmentPolyline : Segment<PointPolyline>
        {
            /// <summary>The common blend radius of the corners.</summary>
            public Parameter Radius { get; set; } = new Parameter(0);
        }

        public class SegmentSplineToPoint : Segment<PointSpline>
        {
            public Parameter Degree { get; set; } = new Parameter(3);
        }

        public class SegmentSplineToPolyline : Segment<PointSpline>
        {
            public Parameter Degree { get; set; } = new Parameter(3);
        }

        public class SegmentOnPath : Segment<PointSpline>
        {
        }

        public class SegmentOnSurface : Segment<PointSpline>
        {
        }

        private readonly List<Segment> _segments = new List<Segment>();

        public PipePath3D() { }

        public PipePath3D(Document document) : base(document) { }

        public int CountSegments => _segments.Count;

        public bool IsEditing { get; private set; }

        public Segment GetSegment(int index) => index >= 0 && index < _segments.Count ? _segments[index] : null;

        public T AddBackSegment<T>(SegmentPipePathType type) where T : Segment, new()
        {
            var segment = new T { Type = type };
            _segments.Add(segment);
            return segment;
        }

        public T AddFrontSegment<T>(SegmentPipePathType type) where T : Segment, new()
        {
            var segment = new T { Type = type };
            _segments.Insert(0, segment);
            return segment;
        }

        public void RemoveSegment(int index) => _segments.RemoveAt(index);

        public void BeginEdit() => IsEditing = true;

        public void EndEdit() => IsEditing = false;
    }
}
