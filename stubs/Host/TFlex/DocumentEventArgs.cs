// Stand-in for the CAD host: the arguments of the document events the host sends a plug-in.
using System;
using System.Collections.Generic;
using TFlex.Model;

namespace TFlex
{
    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
    }

    public class ObjectEventArgs : DocumentEventArgs
    {
        public ObjectEventArgs(Document document, ModelObject obj) : base(document)
        {
            Object = obj;
        }

        public ModelObject Object { get; }
    }

    /// <summary>An object is being deleted; the plug-in names further objects to delete with it.</summary>
    public class DeletingObjectParentsEventArgs : ObjectEventArgs
    {
        private readonly List<ModelObject> _parents = new List<ModelObject>();

        public DeletingObjectParentsEventArgs(Document document, ModelObject obj) : base(document, obj)
        {
        }

        public IReadOnlyList<ModelObject> Parents => _parents;

        public void AddParent(ModelObject parent)
        {
            if (parent != null && !_parents.Contains(parent))
                _parents.Add(parent);
        }
    }

    /// <summary>The host opens help: the plug-in may point it at its own file and topic.</summary>
    public class HelpWindowOpeningEventArgs : EventArgs
    {
        public HelpWindowOpeningEventArgs(Guid selectedCommandAppId, int selectedCommandId)
        {
            SelectedCommandAppId = selectedCommandAppId;
            SelectedCommandId = selectedCommandId;
        }

        public Guid SelectedCommandAppId { get; }

        public int SelectedCommandId { get; }

        public string HelpFilePath { get; set; }

        public IntPtr HelpTopic { get; set; }
    }

    /// <summary>Item the plug-in offers in the host's full-regeneration window.</summary>
    public class FullRegenerationWindowItem
    {
        public FullRegenerationWindowItem(int id, string text)
        {
            Id = id;
            Text = text;
        }

        public int Id { get; }

        public string Text { get; }
    }

    public class ShowingFullRegenerationDialogEventArgs : DocumentEventArgs
    {
        private readonly List<FullRegenerationWindowItem> _items = new List<FullRegenerationWindowItem>();

        public ShowingFullRegenerationDialogEventArgs(Document document) : base(document)
        {
        }

        public string GroupName { get; set; }

        public IReadOnlyList<FullRegenerationWindowItem> Items => _items;

        public void AddItem(FullRegenerationWindowItem item)
        {
            _items.Add(item);
        }
    }

    public class FullRegenerationEventArgs : DocumentEventArgs
    {
        public FullRegenerationEventArgs(Document document, IEnumerable<int> selectedItemIds) : base(document)
        {
            SelectedItemIds = new List<int>(selectedItemIds ?? new int[0]);
        }

        public IReadOnlyList<int> SelectedItemIds { get; }
    }

    /// <summary>The host rebuilds a product structure; the plug-in adds its own elements.</summary>
    public class ProductStructureUpdatingEventArgs : DocumentEventArgs
    {
        public ProductStructureUpdatingEventArgs(Document document, ProductStructure productStructure) : base(document)
        {
            ProductStructure = productStructure;
        }

        public ProductStructure ProductStructure { get; }

        public List<ElementInfo> AppAddedElements { get; } = new List<ElementInfo>();

        /// <summary>One element of the structure: its values by parameter id and the objects it stands for.</summary>
        public class ElementInfo
        {
            public ElementInfo(string id)
            {
                Id = id;
            }

            public string Id { get; }

            public List<ObjectId> ConnectedModelObjects { get; } = new List<ObjectId>();

            public Dictionary<Guid, ElementValue> Values { get; } = new Dictionary<Guid, ElementValue>();

            /// <summary>Named marks of the element (name, value).</summary>
            public Dictionary<string, string> Attributes { get; } = new Dictionary<string, string>();
        }

        public class ElementValue
        {
            public ElementValue(object value)
            {
                Value = value;
            }

            public object Value { get; set; }

            public static implicit operator ElementValue(string value) => new ElementValue(value);

            public static implicit operator ElementValue(bool value) => new ElementValue(value);

            public static implicit operator ElementValue(double value) => new ElementValue(value);

            public override string ToString() => Value?.ToString() ?? "";
        }
    }
}
