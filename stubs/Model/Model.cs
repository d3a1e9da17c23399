// Stand-in for the CAD host's model API (TFlex.Model): documents, objects, variables, pages, parameters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D;
using TFlex.Model.Model2D;
using TFlex.Model.Units;

namespace TFlex.Model
{
    /// <summary>Identifier of an object within a document.</summary>
    public sealed class ObjectId : IEquatable<ObjectId>
    {
        private readonly ulong _value;

        public ObjectId(ulong value) { _value = value; }

        public static ObjectId Create(ulong value) => new ObjectId(value);

        public static readonly ObjectId Empty = new ObjectId(0);

        public bool IsEmpty => _value == 0;

        public bool IsValid => _value != 0;

        public static implicit operator ObjectId(ulong value) => new ObjectId(value);
        public static implicit operator ulong(ObjectId id) => id?._value ?? 0;

        public bool Equals(ObjectId other) => !(other is null) && _value == other._value;
        public override bool Equals(object obj) => obj is ObjectId other && Equals(other);
        public override int GetHashCode() => _value.GetHashCode();

        public static bool operator ==(ObjectId a, ObjectId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(ObjectId a, ObjectId b) => !(a == b);

        public override string ToString() => _value.ToString();
    }

    public enum ObjectType
    {
        Unknown,
        ArchiveObject, AssemblyFragment, Body, CircularEdge, CommandOperation, CompositeBody, ConstructionAxis,
        CoordSystem3D, Cylinder3D, CylindricalFace, Edge, Element, ExternalOperation, ExternalOperationTopol, Face,
        FaceRefMesh, File, Gears3DRack, GeometricalObject, Item, LCS, LCS_3D, Lcs, LineArc, LineLCS, LineOrArc,
        LocalCoordinateSystem2D, Node3D, NodeRefMesh, Parameter, Part, PartFragment, PlanarFace, Point, PointsLCS,
        Reference, Shaft3D, SketchEllipse, SketchFace, SolidBody3D, Surface, SurfacePlane,
        // The plug-in names the group of topology references by its number as well, and by both names.
        TopolEntityReference = TopolReference,
        TopolReference = 174, TypedNode, View, Workplane,
    }

    public enum ModelObjectName
    {
        Default,
        UserName,
        SystemName,
    }

    public enum IncludeInBom
    {
        No,
        Yes,
        According,
        Include,
        IncludeFromFirstLevel,
        IncludeToNewSpecification,
        IncludeWithoutIntroducingConfiguration,
        New,
        True = Yes,
    }

    /// <summary>One named attribute of an object.</summary>
    public class ModelAttribute
    {
        public ModelAttribute(string name, object value)
        {
            Name = name;
            Value = value;
        }

        internal ModelAttributes Owner { get; set; }

        public void Remove() => Owner?.DeleteAttribute(Name);

        public string Name { get; }
        public object Value { get; set; }
        public string TextValue => Value as string;
        public int IntValue => Value is int i ? i : 0;
    }

    /// <summary>The attributes of an object or document.</summary>
    public class ModelAttributes : IEnumerable<ModelAttribute>
    {
        private readonly List<ModelAttribute> _items = new List<ModelAttribute>();

        private ModelAttribute Find(string name) => _items.FirstOrDefault(a => a.Name == name);

        private void Set(string name, object value)
        {
            var found = Find(name);
            if (found != null)
                found.Value = value;
            else
                _items.Add(new ModelAttribute(name, value) { Owner = this });
        }

        public bool HaveAttribute(string name) => Find(name) != null;
        public void SetTextAttribute(string name, string value) => Set(name, value);
        public void SetIntAttribute(string name, int value) => Set(name, value);
        public void SetIntAttribute(string name, int value, bool notify) => Set(name, value);
        public void SetRealAttribute(string name, double value) => Set(name, value);
        public string GetTextAttribute(string name) => Find(name)?.Value as string;
        public int GetIntAttribute(string name) => Find(name)?.Value is int i ? i : 0;
        public double GetRealAttribute(string name) => Find(name)?.Value is double d ? d : 0;
        public bool DeleteAttribute(string name) => _items.RemoveAll(a => a.Name == name) > 0;
        public bool DeleteAttribute(string name, bool notify) => DeleteAttribute(name);
        public int Count => _items.Count;

        public IEnumerator<ModelAttribute> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A parent of an object (the object it depends on).</summary>
    public class ParentObject
    {
        public ParentObject(ModelObject obj) { Object = obj; }

        public ModelObject Object { get; }

        /// <summary>The kind of the link to the parent (a host code).</summary>
        public int Type { get; set; }
    }

    /// <summary>An integer attribute (name and value).</summary>
    public class IntAttribute
    {
        public IntAttribute(string name, int value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public int Value { get; }
    }

    /// <summary>A list of objects passed to the host in one call.</summary>
    public class ObjectArray : List<ModelObject>
    {
        public ObjectArray() { }

        public ObjectArray(ModelObject obj) : this(new[] { obj }) { }

        public ObjectArray(IEnumerable<ModelObject> objects) : base((objects ?? Enumerable.Empty<ModelObject>()).Where(o => o != null)) { }
    }

    public enum BomSection
    {
        Detail,
        Assembly,
        Standard,
        Other,
    }

    /// <summary>Base of every object that lives in a document.</summary>
    public abstract class ModelObject
    {
        /// <summary>Indices of a reference in a reference array.</summary>
        public struct ArrayIndices : IEquatable<ArrayIndices>
        {
            public ArrayIndices(uint index, uint index1 = 0)
            {
                Index = index;
                Index1 = index1;
            }

            public uint Index { get; }
            public uint Index1 { get; }

            public bool Equals(ArrayIndices other) => Index == other.Index && Index1 == other.Index1;
            public override bool Equals(object obj) => obj is ArrayIndices other && Equals(other);
            public override int GetHashCode() => (int)(Index * 397 ^ Index1);
        }

        /// <summary>A reference from one object to another.</summary>
        public class Reference
        {
            public Reference(ModelObject target) { Target = target; }

            public ModelObject Target { get; }
        }

        private readonly Dictionary<(int, ArrayIndices), ModelObject> _references = new Dictionary<(int, ArrayIndices), ModelObject>();

        public ModelObject GetReference(int code, ArrayIndices indices)
            => _references.TryGetValue((code, indices), out var obj) && !obj.IsDisposed ? obj : null;

        public void SetReference(int code, Reference reference, ArrayIndices indices)
        {
            if (reference?.Target == null)
            {
                if (_references.TryGetValue((code, indices), out var old))
                {
                    _references.Remove((code, indices));
                    if (!_references.ContainsValue(old))
                        ParentList.Remove(old);
                }
                return;
            }
            _references[(code, indices)] = reference.Target;
            AddParent(reference.Target);
        }

        private string _name;
        private readonly ModelAttributes _attributes = new ModelAttributes();
        internal readonly List<ModelObject> ParentList = new List<ModelObject>();

        protected ModelObject() { }

        protected ModelObject(Document document)
        {
            document?.AddObject(this);
        }

        public Document Document { get; internal set; }

        public ObjectId ObjectId { get; internal set; } = ObjectId.Empty;

        public ulong GetObjectId() => (ulong)ObjectId;

        public virtual string Name
        {
            get => _name ?? GetType().Name + "_" + (ulong)ObjectId;
            set => _name = value;
        }

        public virtual string DisplayName => Name;

        public string GetName(ModelObjectName kind = ModelObjectName.Default) => Name;

        public void SetUniqueName(string baseName)
        {
            var names = new HashSet<string>(Document?.GetObjects().Where(o => o != this).Select(o => o.Name) ?? Enumerable.Empty<string>());
            string name = baseName;
            for (int i = 1; names.Contains(name); i++)
                name = baseName + "_" + i;
            Name = name;
        }

        public virtual ObjectType GroupType => ObjectType.Unknown;

        public bool IsKindOf(ObjectType type) => GroupType == type;

        public bool IsDisposed { get; internal set; }

        public bool IsDeleted => IsDisposed;

        public ModelAttributes GetAttributes() => _attributes;

        public IEnumerable<ParentObject> Parents => ParentList.Where(p => !p.IsDisposed).Select(p => new ParentObject(p)).ToList();

        internal void AddParent(ModelObject parent)
        {
            if (parent != null && !ParentList.Contains(parent))
                ParentList.Add(parent);
        }

        /// <summary>How many times the object was regenerated (a record for runs).</summary>
        public int RegenerationCount { get; private set; }

        /// <summary>
        /// In this stub regeneration only increments RegenerationCount and returns true. The host
        /// rebuilds the object from its parameters and parents, so no geometry or dependent value
        /// changes here.
        /// </summary>
        public virtual bool Regenerate(bool full = false)
        {
            RegenerationCount++;
            return true;
        }

        public override string ToString() => Name;
    }

    public class DeleteOptions
    {
        public DeleteOptions() { }

        public DeleteOptions(bool silent) { Silent = silent; }

        public bool Silent { get; set; }
        public bool Exclude { get; set; }
        public bool DisableMacrosSmartFragments { get; set; }
    }

    /// <summary>The outcome of a change block: the errors the document reported.</summary>
    public class ChangesResult
    {
        public ChangesResult(IReadOnlyList<DiagnosticsMessage> errors) { Errors = errors; }

        public IReadOnlyList<DiagnosticsMessage> Errors { get; }

        public bool Success => Errors.Count == 0;

        public static implicit operator bool(ChangesResult result) => result?.Success ?? false;
    }

    public class RegenerateOptions
    {
        public bool Full { get; set; }
        public bool Projections { get; set; } = true;
        public bool UpdateAllLinks { get; set; }
        public bool UpdateProductStructures { get; set; }
        public bool UpdateBillOfMaterials { get; set; } = true;
    }

    public class EndChangesOptions
    {
        public bool Merge { get; set; }
        public bool Regenerate { get; set; }
    }

    public enum DiagnosticsMessageType
    {
        Message,
        Warning,
        Error,
    }

    public class DiagnosticsMessage
    {
        public DiagnosticsMessage() { }

        public DiagnosticsMessage(DiagnosticsMessageType type, string text, ModelObject obj = null)
        {
            Type = type;
            Text = text;
            Object = obj;
        }

        public DiagnosticsMessageType Type { get; set; }
        public string Text { get; set; }
        public ModelObject Object { get; set; }
    }

    /// <summary>The handle of a message added to the diagnostics of a document.</summary>
    public class DiagnosticsMessageId
    {
        internal DiagnosticsMessageId(DiagnosticsMessage message) { Message = message; }

        internal DiagnosticsMessage Message { get; }
    }

    /// <summary>The diagnostics list of a document.</summary>
    public class Diagnostics : IEnumerable<DiagnosticsMessage>
    {
        private readonly List<DiagnosticsMessage> _messages = new List<DiagnosticsMessage>();

        public DiagnosticsMessageId Add(DiagnosticsMessage message)
        {
            _messages.Add(message);
            return new DiagnosticsMessageId(message);
        }

        public bool Remove(DiagnosticsMessageId id) => id != null && _messages.Remove(id.Message);
        public void Add(DiagnosticsMessageType type, string text, ModelObject obj = null) => _messages.Add(new DiagnosticsMessage(type, text, obj));
        public bool Remove(DiagnosticsMessage message) => _messages.Remove(message);
        public void ClearMessages() => _messages.Clear();
        public int Count => _messages.Count;

        public IEnumerator<DiagnosticsMessage> GetEnumerator() => _messages.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Selected objects of a document.</summary>
    public class SelectionContainer : IEnumerable<ModelObject>
    {
        /// <summary>How a selected object is shown.</summary>
        public enum MarkType
        {
            Select,
            Parent,
            Link,
            Transparent
        }

        private readonly List<ModelObject> _selected = new List<ModelObject>();
        private readonly Dictionary<ModelObject, MarkType> _marks = new Dictionary<ModelObject, MarkType>();

        public void Select(ModelObject obj) => Select(obj, MarkType.Select);

        public void Select(ModelObject obj, MarkType mark)
        {
            if (obj == null)
                return;
            if (!_selected.Contains(obj))
                _selected.Add(obj);
            _marks[obj] = mark;
        }

        public void Deselect(ModelObject obj)
        {
            _selected.Remove(obj);
            _marks.Remove(obj);
        }

        public void DeselectAll()
        {
            _selected.Clear();
            _marks.Clear();
        }
        public int Count => _selected.Count;

        public IEnumerator<ModelObject> GetEnumerator() => _selected.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Links from a document to the files it uses.</summary>
    public class FileLinks : IEnumerable<FileLink>
    {
        private readonly Document _document;

        internal FileLinks(Document document) { _document = document; }

        /// <summary>How many times links were refreshed (a record for runs).</summary>
        public int RefreshCount { get; private set; }

        /// <summary>
        /// Both refresh calls only increment RefreshCount in this stub. In the host they reload the
        /// linked files, so linked content never changes here.
        /// </summary>
        public void RefreshNonActual() => RefreshCount++;
        public void RefreshAll() => RefreshCount++;

        public IEnumerator<FileLink> GetEnumerator() => _document.GetObjects().OfType<FileLink>().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A document of the host: keeps the objects the plug-in creates in it.</summary>
    public class Document : IDisposable
    {
        private readonly List<ModelObject> _objects = new List<ModelObject>();
        private ulong _nextId = 1;
        private readonly List<string> _changesLog = new List<string>();
        private readonly List<string> _undoStack = new List<string>();
        private readonly ModelAttributes _attributes = new ModelAttributes();
        private int _changesDepth;
        // How many objects the document held when each open change block began.
        private readonly Stack<int> _changesMarks = new Stack<int>();

        public Document()
        {
            FileLinks = new FileLinks(this);
        }

        public Document(string fileName) : this()
        {
            FileName = fileName;
        }

        /// <summary>The folder of the document's file: the plug-in takes fragment paths relative to it.</summary>
        public string FilePath => string.IsNullOrEmpty(FileName) ? null : System.IO.Path.GetDirectoryName(FileName);

        /// <summary>The full path of the document's file.</summary>
        public string FileName { get; private set; }

        public bool IsDisposed { get; private set; }

        public FileLinks FileLinks { get; }

        public SelectionContainer Selection { get; } = new SelectionContainer();

        public Diagnostics Diagnostics { get; } = new Diagnostics();

        public DocumentProperties Properties { get; } = new DocumentProperties();

        public DocumentParameters Parameters { get; } = new DocumentParameters();

        public View ActiveView { get; set; } = new View();

        public bool IsOptimizationRunning { get; set; }

        /// <summary>Every change block opened/closed/cancelled, in order (a record for runs).</summary>
        public IReadOnlyList<string> ChangesLog => _changesLog;

        /// <summary>Names of the undo steps closed so far.</summary>
        public IReadOnlyList<string> UndoSteps => _undoStack;

        public bool IsChanging() => _changesDepth > 0;

        internal void AddObject(ModelObject obj)
        {
            if (obj == null || _objects.Contains(obj))
                return;
            obj.Document = this;
            if ((ulong)obj.ObjectId == 0)
                obj.ObjectId = _nextId++;
            _objects.Add(obj);
        }

        public ModelAttributes GetAttributes() => _attributes;

        /// <summary>Plug-ins attached to the document (they get its events).</summary>
        public List<TFlex.Plugin> AttachedPlugins { get; } = new List<TFlex.Plugin>();

        public void AttachPlugin(TFlex.Plugin plugin)
        {
            if (plugin != null && !AttachedPlugins.Contains(plugin))
                AttachedPlugins.Add(plugin);
        }

        public IEnumerable<ModelObject> GetObjects() => _objects.Where(o => !o.IsDisposed).ToList();

        public ModelObject GetObjectById(ObjectId id) => _objects.FirstOrDefault(o => !o.IsDisposed && o.ObjectId == id);

        public ModelObject GetObjectByName(string name) => _objects.FirstOrDefault(o => !o.IsDisposed && o.Name == name);

        public T GetObjectByAttribute<T>(string attributeName) where T : ModelObject
            => GetObjects().OfType<T>().FirstOrDefault(o => o.GetAttributes().HaveAttribute(attributeName));

        public IEnumerable<Variable> GetVariables() => GetObjects().OfType<Variable>().ToList();
        /// <summary>A document always has a page, as a real one does: an A4 page of rank 0 is made when none is there yet.</summary>
        public IEnumerable<Page> GetPages()
        {
            if (!GetObjects().OfType<Page>().Any())
                new Page(this) { Rectangle = new TFlex.Drawing.Rectangle(0, 297, 210, 0) };
            return GetObjects().OfType<Page>().ToList();
        }
        public IEnumerable<Layer> GetLayers() => GetObjects().OfType<Layer>().ToList();
        public IEnumerable<Construction> GetConstructions() => GetObjects().OfType<Construction>().ToList();
        public IEnumerable<Area> GetAreas() => GetObjects().OfType<Area>().ToList();
        public IEnumerable<Fragment> GetFragments() => GetObjects().OfType<Fragment>().ToList();
        public IEnumerable<LCS> GetLCSs() => GetObjects().OfType<LCS>().ToList();
        public IEnumerable<Node3D> GetNodes3D() => GetObjects().OfType<Node3D>().ToList();
        public IEnumerable<DrawingView> GetDrawingViews() => GetObjects().OfType<DrawingView>().ToList();
        public IEnumerable<SweptSingleOperation> GetSweptOperations() => GetObjects().OfType<SweptSingleOperation>().ToList();
        public IEnumerable<ProductStructure> GetProductStructures() => GetObjects().OfType<ProductStructure>().ToList();

        public Model3DObjectGroup GetMachineryGroup()
        {
            var group = GetObjects().OfType<Model3DObjectGroup>().FirstOrDefault(g => g.IsMachineryGroup);
            return group ?? new Model3DObjectGroup(this) { Name = "Machinery", IsMachineryGroup = true };
        }

        public bool DeleteObjects(ModelObject obj, DeleteOptions options = null) => DeleteObjects(new[] { obj }, options);

        public bool DeleteObjects(IEnumerable<ModelObject> objects, DeleteOptions options = null)
        {
            bool any = false;
            foreach (var obj in (objects ?? Enumerable.Empty<ModelObject>()).Where(o => o != null).ToList())
            {
                if (obj.Document == this && !obj.IsDisposed)
                {
                    if (obj is ExternalOperation external && external.ConstObject != null && !external.ConstObject.RunDelete())
                        continue;
                    obj.IsDisposed = true;
                    any = true;
                }
            }
            return any;
        }

        public void BeginChanges(string name = null)
        {
            _changesDepth++;
            _changesMarks.Push(_objects.Count);
            _changesLog.Add("Begin: " + (name ?? ""));
        }

        public ChangesResult EndChanges(bool regenerate) => EndChanges(new EndChangesOptions { Regenerate = regenerate });

        /// <summary>Ends the block; <paramref name="undoStep"/> is kept for the record, <paramref name="merge"/> joins it to the previous undo step.</summary>
        public ChangesResult EndChanges(bool regenerate, bool undoStep, bool merge = false) => EndChanges(new EndChangesOptions { Regenerate = regenerate, Merge = merge });

        public ChangesResult EndChanges() => EndChanges((EndChangesOptions)null);

        public ChangesResult EndChanges(EndChangesOptions options)
        {
            if (_changesDepth > 0)
            {
                _changesDepth--;
                _changesMarks.Pop();
            }
            _changesLog.Add(options?.Merge == true ? "End (merged)" : "End");
            if (_changesDepth == 0)
            {
                var begin = _changesLog.LastOrDefault(l => l.StartsWith("Begin: "));
                if (options?.Merge == true && _undoStack.Count > 0)
                    _undoStack[_undoStack.Count - 1] += " + " + (begin?.Substring(7) ?? "");
                else
                    _undoStack.Add(begin?.Substring(7) ?? "");
            }
            if (options?.Regenerate == true)
                Regenerate();
            return new ChangesResult(Diagnostics.Where(m => m.Type == DiagnosticsMessageType.Error).ToList());
        }

        /// <summary>Undoes the innermost open block: the objects created since its BeginChanges leave the document.</summary>
        public void CancelChanges()
        {
            // Only objects added to the document since the matching BeginChanges are dropped here.
            // Edits made inside the block to existing objects, attributes or variables stay in
            // place, whereas the host rolls back every change of the cancelled block.
            if (_changesDepth > 0)
            {
                _changesDepth--;
                int mark = _changesMarks.Pop();
                foreach (var obj in _objects.Skip(mark))
                    obj.IsDisposed = true;
                _objects.RemoveRange(mark, _objects.Count - mark);
            }
            _changesLog.Add("Cancel");
        }

        public bool ApplyChanges() => ApplyChanges(false);

        public bool ApplyChanges(bool regenerate)
        {
            _changesLog.Add("Apply");
            if (regenerate)
                Regenerate();
            return true;
        }

        public void RenameChanges(string name)
        {
            _changesLog.Add("Rename: " + name);
        }

        /// <summary>Undoes the last step (a plain record: the step is taken off the undo list).</summary>
        public bool Undo()
        {
            // Nothing in the document is restored by this stub: the last recorded step name is
            // removed from the list and logged. The host, by contrast, returns the model to its
            // state before that step.
            if (_undoStack.Count == 0)
                return false;
            _changesLog.Add("Undo: " + _undoStack[_undoStack.Count - 1]);
            _undoStack.RemoveAt(_undoStack.Count - 1);
            return true;
        }

        public int RegenerationCount { get; private set; }

        /// <summary>
        /// The options are ignored and nothing is recomputed: the call only counts and returns
        /// true. The host regenerates the model's objects, projections and links as the options
        /// ask.
        /// </summary>
        public bool Regenerate(RegenerateOptions options = null)
        {
            RegenerationCount++;
            return true;
        }

        public bool Regenerate3D()
        {
            RegenerationCount++;
            return true;
        }

        public bool Save()
        {
            if (string.IsNullOrEmpty(FileName))
                FileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Document" + GetHashCode() + ".grb");
            return SaveAs(FileName);
        }

        /// <summary>
        /// The listing that SaveAs writes holds no geometry and no properties: for the session the
        /// objects that a document saved are kept here (by file, with the time of writing), and
        /// Load takes them back, with their bodies and properties, once that document is closed
        /// and while the file is as SaveAs left it.
        /// </summary>
        private static readonly Dictionary<string, (Document Document, DateTime Written, List<ModelObject> Objects)> SavedObjects
            = new Dictionary<string, (Document, DateTime, List<ModelObject>)>();

        private static string SavedKey(string path) => System.IO.Path.GetFullPath(path).ToUpperInvariant();

        /// <summary>Gives the document the path and writes a placeholder file listing its objects.</summary>
        public bool SaveAs(string path)
        {
            FileName = path;
            // The file written is a tab-separated text listing of the objects, not a document the
            // host could open. Bodies and other data not in the listing survive only through the
            // SavedObjects table, and only for this session.
            try
            {
                var dir = System.IO.Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir))
                    System.IO.Directory.CreateDirectory(dir);
                System.IO.File.WriteAllLines(path, GetObjects().Select(o => $"{(ulong)o.ObjectId}\t{o.GetType().Name}\t{o.Name}\t"
                    + string.Join(";", o.GetAttributes().Select(a => a.Name + "=" + a.Value)) + "\t"
                    + (o is PipePath3D path ? string.Join(",", Enumerable.Range(0, path.CountSegments).Select(i => SegmentText(path.GetSegment(i))))
                        : o is Variable variable ? variable.Expression : (o as Operation)?.TopOperation?.Name) + "\t"
                    + (o is LCS lcs ? string.Join(";", lcs.ConnectorParameters.Items.Select(p => p.Key + "=" + (p.Value is double d
                        ? d.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : "\"" + p.Value + "\""))) : "")));
                SavedObjects[SavedKey(path)] = (this, System.IO.File.GetLastWriteTimeUtc(path), GetObjects().ToList());
                return true;
            }
            catch (System.IO.IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads back the listing that SaveAs writes: each line "id, type, name, attributes, path
        /// segments, connector parameters" (tab separated; attributes as name=value;..., segment types as
        /// a,b,..., a segment with points as type:x y z;x y z..., an LCS's connector parameters as
        /// name="text";name=number;...) becomes an object of that type with that name, a path gets its
        /// segments and points. For an object that is no path the fifth field holds a variable's
        /// expression (a text in quotes), or names the operation at the top of an operation's body, if
        /// another one is. Other lines (a placeholder text) are skipped.
        /// </summary>
        public void Load()
        {
            // Objects are rebuilt from the text listing or from the session table rather than read
            // from a host document file. A listed type that cannot be created with a parameterless
            // constructor is skipped, so such objects are lost on load.
            if (string.IsNullOrEmpty(FileName) || !System.IO.File.Exists(FileName))
                return;
            if (SavedObjects.TryGetValue(SavedKey(FileName), out var saved) && saved.Document != this && saved.Document.IsDisposed
                && saved.Written == System.IO.File.GetLastWriteTimeUtc(FileName))
            {
                foreach (var savedObject in saved.Objects)
                {
                    AddObject(savedObject);
                    _nextId = Math.Max(_nextId, (ulong)savedObject.ObjectId + 1);
                }
                return;
            }

            var tops = new List<KeyValuePair<Operation, string>>();
            foreach (var line in System.IO.File.ReadAllLines(FileName))
            {
                var fields = line.Split('\t');
                var type = fields.Length < 3 ? null : typeof(Document).Assembly.GetTypes().FirstOrDefault(t => t.Name == fields[1]
                    && typeof(ModelObject).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null);
                if (type == null)
                    continue;
                var obj = (ModelObject)Activator.CreateInstance(type);
                AddObject(obj);
                obj.Name = fields[2];
                if (obj is Variable variable && fields.Length > 4)
                {
                    if (fields[4].StartsWith("\""))
                        variable.TextValue = fields[4].Trim('"');
                    else
                        variable.Expression = fields[4];
                }

                if (obj is Operation operation && fields.Length > 4 && fields[4].Length > 0)
                    tops.Add(new KeyValuePair<Operation, string>(operation, fields[4]));
                foreach (var attribute in fields.Length > 3 ? fields[3].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries) : new string[0])
                {
                    var pair = attribute.Split(new[] { '=' }, 2);
                    obj.GetAttributes().SetTextAttribute(pair[0], pair.Length > 1 ? pair[1] : "");
                }

                foreach (var parameter in fields.Length > 5 && obj is LCS ? fields[5].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries) : new string[0])
                {
                    var pair = parameter.Split(new[] { '=' }, 2);
                    var value = pair.Length > 1 ? pair[1] : "";
                    if (value.Length > 1 && value.StartsWith("\"") && value.EndsWith("\""))
                        ((LCS)obj).ConnectorParameters.SetTextValue(pair[0], value.Substring(1, value.Length - 2));
                    else
                        ((LCS)obj).ConnectorParameters.SetRealValue(pair[0], double.Parse(value, System.Globalization.CultureInfo.InvariantCulture));
                }

                var path = obj as PipePath3D;
                foreach (var segment in fields.Length > 4 && path != null ? fields[4].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries) : new string[0])
                {
                    var typeAndPoints = segment.Split(':');
                    var segmentType = (SegmentPipePathType)Enum.Parse(typeof(SegmentPipePathType), typeAndPoints[0]);
                    switch (segmentType)
                    {
                        case SegmentPipePathType.Polyline: path.AddBackSegment<PipePath3D.SegmentPolyline>(segmentType); break;
                        case SegmentPipePathType.SplineToPolyline: path.AddBackSegment<PipePath3D.SegmentSplineToPolyline>(segmentType); break;
                        case SegmentPipePathType.OnSurface: path.AddBackSegment<PipePath3D.SegmentOnSurface>(segmentType); break;
                        case SegmentPipePathType.OnPath: path.AddBackSegment<PipePath3D.SegmentOnPath>(segmentType); break;
                        default: path.AddBackSegment<PipePath3D.SegmentSplineToPoint>(segmentType); break;
                    }

                    foreach (var point in typeAndPoints.Length > 1 ? typeAndPoints[1].Split(';') : new string[0])
                    {
                        var xyz = point.Split(' ').Select(c => double.Parse(c, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                        path.GetSegment(path.CountSegments - 1).AddPoint().Position = new Model3D.Geometry.Point3D(xyz[0], xyz[1], xyz[2]);
                    }
                }
            }

            foreach (var top in tops)
                top.Key.TopOperation = GetObjects().OfType<Operation>().FirstOrDefault(o => o.Name == top.Value);
        }

        /// <summary>A path segment in the file: its type, and ":x y z;x y z..." when it has points.</summary>
        private static string SegmentText(PipePath3D.Segment segment)
        {
            var points = segment.Points.Select(p => string.Join(" ", new[] { p.Position.X, p.Position.Y, p.Position.Z }
                .Select(c => c.ToString("R", System.Globalization.CultureInfo.InvariantCulture))));
            return segment.CountPoints == 0 ? segment.Type.ToString() : segment.Type + ":" + string.Join(";", points);
        }

        public void Close()
        {
            IsDisposed = true;
        }

        public void Dispose() => Close();

        public override string ToString() => System.IO.Path.GetFileName(FileName) ?? "Document";
    }

    public class DocumentProperties
    {
        public Unit LinearUnit { get; set; } = StandardUnits.Length.Millimeter;
        public Unit AngularUnit { get; set; } = StandardUnits.Angle.Degree;
    }

    public class Settings3D
    {
        public TFlex.Configuration.LinearUnitType ModelUnit { get; set; } = TFlex.Configuration.LinearUnitType.Millimeters;
    }

    public class DocumentParameters
    {
        public Settings3D Settings3D { get; } = new Settings3D();
    }

    /// <summary>A named variable of a document with its value or expression.</summary>
    public class Variable : ModelObject, IComparable<double>
    {
        private double _realValue;

        public Variable() { }

        public Variable(Document document) : base(document) { }

        public Variable(Document document, string name, string expression) : base(document)
        {
            Name = name;
            Expression = expression;
        }

        public Variable(Document document, string name, double value) : base(document)
        {
            Name = name;
            RealValue = value;
        }

        public string Expression { get; set; }

        public double RealValue
        {
            get => _realValue != 0 || Expression == null ? _realValue : (double.TryParse(Expression, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var d) ? d : 0);
            set
            {
                _realValue = value;
                Expression = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                IsText = false;
            }
        }

        public string TextValue
        {
            get => IsText ? Expression?.Trim('"') : Expression;
            set
            {
                Expression = "\"" + value + "\"";
                IsText = true;
            }
        }

        public bool IsText { get; private set; }
        public bool IsReal => !IsText;
        public bool Hidden { get; set; }
        public bool External { get; set; }
        public string Comment { get; set; }
        public string Group { get; set; }

        public int CompareTo(double other) => RealValue.CompareTo(other);

        public int CompareTo(object other) => RealValue.CompareTo(Convert.ToDouble(other, System.Globalization.CultureInfo.InvariantCulture));
    }

    /// <summary>A page of a document.</summary>
    public class Page : ModelObject
    {
        public Page() { }

        public Page(Document document) : base(document) { }

        public PageProperties Properties { get; } = new PageProperties();

        public uint Rank { get; set; }

        public TFlex.Drawing.Rectangle Rectangle { get; set; }
    }

    public class PageColors
    {
        public bool SetColors { get; set; }
        public int BackgroundColor { get; set; }
    }

    public class PageLines
    {
        public Parameter Thickness { get; } = new Parameter(0.25);

        public TFlex.Configuration.LineThicknessRepresentation ThicknessRepresentation { get; set; }
    }

    public class PageProperties
    {
        public PageColors PageColors { get; } = new PageColors();
        public PageLines Lines { get; } = new PageLines();
    }

    /// <summary>A layer of a document.</summary>
    public class Layer : ModelObject
    {
        public Layer() { }

        public Layer(Document document) : base(document) { }

        public bool Hidden { get; set; }
    }

    /// <summary>A link from a document to another file.</summary>
    public class FileLink : ModelObject, IDisposable
    {
        public FileLink() { }

        public FileLink(Document document, string filePath) : this(document, filePath, false) { }

        /// <summary>A copy of a link (to the same file) in its document.</summary>
        public FileLink(FileLink other) : this(other?.Document, other?.FilePath, other?.Relative ?? false)
        {
            IsEmbedded = other?.IsEmbedded ?? false;
        }

        public bool IsEmbedded { get; set; }

        public bool IsEmpty => string.IsNullOrEmpty(FilePath);

        public FileLink(Document document, string filePath, bool relative) : base(document)
        {
            FilePath = filePath;
            Relative = relative;
        }

        public string FilePath { get; set; }

        public string FullFilePath => string.IsNullOrEmpty(FilePath) ? FilePath : System.IO.Path.GetFullPath(FilePath);

        public bool Relative { get; set; }

        public void Dispose() { }
    }

    /// <summary>A product structure of a document, made from a scheme file.</summary>
    public class ProductStructure : ModelObject
    {
        public ProductStructure() { }

        public ProductStructure(Document document) : base(document) { }

        public Guid SchemeId { get; set; }

        public string SchemePath { get; set; }

        public int UpdateCount { get; private set; }

        public bool IsShown { get; private set; }

        private readonly List<ProductStructureRowElement> _rows = new List<ProductStructureRowElement>();

        public IEnumerable<ProductStructureRowElement> GetAllRowElements() => _rows.ToList();

        public ProductStructureRowElement AddElement()
        {
            var row = new ProductStructureRowElement(this);
            _rows.Add(row);
            return row;
        }

        /// <summary>The reports asked for (a record for runs).</summary>
        public List<Guid> GeneratedReports { get; } = new List<Guid>();

        /// <summary>The reports of the scheme: the attributes of each report's template, by report id.</summary>
        public Dictionary<Guid, string[]> ReportTemplates { get; } = new Dictionary<Guid, string[]>();

        /// <summary>The reports made, in order: each with the generator that ran and the rows it wrote.</summary>
        public List<TFlex.ReportGenerationContext> Reports { get; } = new List<TFlex.ReportGenerationContext>();

        /// <summary>
        /// Runs a report of the scheme: a generator for its template is set up by the subscribers
        /// of the generator's events (the plug-ins), then writes the structure's rows (the
        /// template's filters are not evaluated). False when the scheme has no such report.
        /// </summary>
        public bool RunReportGeneration(Guid reportId, ProductStructureReportOptions options)
        {
            GeneratedReports.Add(reportId);
            if (!ReportTemplates.TryGetValue(reportId, out var attributes))
                return false;
            var context = new TFlex.CadReportGenerator.CadReportGenerator(reportId, attributes).Run(Document);
            context.Rows.AddRange(GetAllRowElements());
            Reports.Add(context);
            return true;
        }

        /// <summary>
        /// A structure made from a scheme document (the host stand-in's format), whose product
        /// structure names the scheme's id ("SchemeId=guid") and its reports ("Report guid=attribute,...").
        /// </summary>
        public static ProductStructure CreateProductStructure(Document document, FileLink scheme)
        {
            var structure = new ProductStructure(document) { SchemePath = scheme?.FilePath };
            var schemeDocument = new Document(scheme?.FullFilePath);
            schemeDocument.Load();
            foreach (var attribute in schemeDocument.GetProductStructures().SelectMany(described => described.GetAttributes()))
            {
                if (attribute.Name == "SchemeId")
                    structure.SchemeId = Guid.Parse((string)attribute.Value);
                else if (attribute.Name.StartsWith("Report "))
                    structure.ReportTemplates[Guid.Parse(attribute.Name.Substring(7))] = ((string)attribute.Value).Split(',');
            }
            return structure;
        }

        private readonly List<ProductStructureRowElement> _addedRows = new List<ProductStructureRowElement>();

        /// <summary>
        /// Rebuilds the structure: the document's plug-ins hear the host's structure-updating event,
        /// and the elements they add (their values by parameter id, their objects and marks)
        /// replace the rows they added at the last update.
        /// </summary>
        public void UpdateStructure()
        {
            UpdateCount++;
            var args = TFlex.Application.UpdateProductStructure(Document, this);
            _rows.RemoveAll(row => _addedRows.Contains(row));
            _addedRows.Clear();
            foreach (var element in args.AppAddedElements)
            {
                var row = AddElement();
                row.Object = element.ConnectedModelObjects.Select(id => Document.GetObjectById(id)).FirstOrDefault(obj => obj != null);
                foreach (var value in element.Values)
                    row.GetCell(value.Key).Value = value.Value?.Value;
                foreach (var mark in element.Attributes)
                    row[mark.Key] = mark.Value;
                _addedRows.Add(row);
            }
        }

        public void ShowInProductStructureWindow() => IsShown = true;
    }

    public class ProductStructureReportOptions
    {
        public string OutputPath { get; set; }
    }

    /// <summary>A cell of a product structure row: a text value or a variable.</summary>
    public class ProductStructureCell
    {
        public Guid Id { get; set; }
        public object Value { get; set; }
        public string Text { get; set; }
        public Variable Variable { get; set; }
        public Unit Unit { get; set; }
        public bool IsUserDefined { get; set; }
        public bool IsGenerated { get; set; }
    }

    /// <summary>A row of a product structure.</summary>
    public class ProductStructureRowElement
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();
        private readonly Dictionary<Guid, ProductStructureCell> _cells = new Dictionary<Guid, ProductStructureCell>();

        public ProductStructureCell GetCell(Guid id)
        {
            if (!_cells.TryGetValue(id, out var cell))
                _cells[id] = cell = new ProductStructureCell { Id = id };
            return cell;
        }

        public ProductStructureRowElement(ProductStructure owner) { Owner = owner; }

        public ProductStructure Owner { get; }
        public ProductStructureRowElement ParentRowElement { get; set; }
        public ProductStructureCell Position { get; } = new ProductStructureCell();
        public BoolParameter IncludeInAssembly { get; } = new BoolParameter(true);
        public ModelObject Object { get; set; }

        public string this[string column]
        {
            get => _values.TryGetValue(column, out var v) ? v : null;
            set => _values[column] = value;
        }
    }

    /// <summary>Connector data of a coordinate system: named text values.</summary>
    public class ConnectorParameters
    {
        private readonly List<KeyValuePair<string, object>> _items = new List<KeyValuePair<string, object>>();

        public int Find(string name) => _items.FindIndex(i => i.Key == name);

        public string GetTextValue(int index) => index >= 0 && index < _items.Count ? _items[index].Value?.ToString() : null;

        public double GetRealValue(int index) => index >= 0 && index < _items.Count && _items[index].Value is double d ? d : 0;

        private void Set(string name, object value)
        {
            int index = Find(name);
            if (index >= 0)
                _items[index] = new KeyValuePair<string, object>(name, value);
            else
                _items.Add(new KeyValuePair<string, object>(name, value));
        }

        public void SetTextValue(string name, string value) => Set(name, value);

        public void SetRealValue(string name, double value) => Set(name, value);

        public void Add(string name, string value) => Set(name, value);

        public int Count => _items.Count;

        internal IEnumerable<KeyValuePair<string, object>> Items => _items;
    }

    /// <summary>A real value of the host: a number, its unit, or a variable that drives it.</summary>
    public class Parameter
    {
        private double _value;

        public Parameter() { }

        public Parameter(double value) { _value = value; }

        public Parameter(double value, Unit unit)
        {
            _value = value;
            Unit = unit;
        }

        public Parameter(Variable variable) { Variable = variable; }

        public double Value
        {
            get => Variable != null ? Variable.RealValue : _value;
            set => _value = value;
        }

        public Unit Unit { get; set; }

        public Variable Variable { get; set; }

        public static implicit operator Parameter(double value) => new Parameter(value);
        public static implicit operator Parameter(Variable variable) => variable == null ? null : new Parameter(variable);
        public static explicit operator double(Parameter parameter) => parameter?.Value ?? 0;

        public override string ToString() => Variable != null ? Variable.Name : Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>An integer value of the host, possibly driven by a variable.</summary>
    public class IntParameter
    {
        private int _value;

        public IntParameter() { }

        public IntParameter(int value) { _value = value; }

        public IntParameter(Variable variable) { Variable = variable; }

        public int Value
        {
            get => Variable != null ? (int)Math.Round(Variable.RealValue) : _value;
            set => _value = value;
        }

        public Variable Variable { get; set; }

        public static implicit operator IntParameter(int value) => new IntParameter(value);
        public static explicit operator int(IntParameter parameter) => parameter?.Value ?? 0;
    }

    public class StringParameter
    {
        private string _value;

        public StringParameter() { }

        public StringParameter(string value) { _value = value; }

        public StringParameter(Variable variable) { Variable = variable; }

        public string Value
        {
            get => Variable != null ? Variable.TextValue : _value;
            set => _value = value;
        }

        public Variable Variable { get; set; }
    }

    public class BoolParameter
    {
        private bool _value;

        public BoolParameter() { }

        public BoolParameter(bool value) { _value = value; }

        public BoolParameter(Variable variable) { Variable = variable; }

        public bool Value
        {
            get => Variable != null ? Variable.RealValue != 0 : _value;
            set => _value = value;
        }

        public Variable Variable { get; set; }

        public static implicit operator BoolParameter(bool value) => new BoolParameter(value);
    }

    /// <summary>A material from the host's material library.</summary>
}
