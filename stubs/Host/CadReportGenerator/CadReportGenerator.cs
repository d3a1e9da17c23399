// Stand-in for the CAD host: the report generator behind product-structure reports. A run makes
// a generator for the report's template, lets the subscribers of OnInitializeContext and
// OnBeforeGeneration set it up, and keeps the result; nothing is drawn.
using System;
using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model2D;

namespace TFlex.CadReportGenerator
{
    public class CadReportGenerator
    {
        public static event Action<CadReportGenerator, GenerContext> OnInitializeContext;

        public static event Action<CadReportGenerator, ReportGenerationContext> OnBeforeGeneration;

        public CadReportGenerator(Guid reportId, IEnumerable<string> templateAttributes = null)
        {
            ReportId = reportId;
            foreach (var name in templateAttributes ?? new string[0])
                Props.Attributes.Add(name);
        }

        public Guid ReportId { get; }

        public ReportProperties Props { get; } = new ReportProperties();

        /// <summary>Where on the page the report table goes, if the caller overrides it.</summary>
        public TextRectangle CurrentPageOverrideRectangle { get; set; }

        /// <summary>Host side: runs the generator for a document; returns the context it ran with.</summary>
        public ReportGenerationContext Run(Document document)
        {
            var context = new GenerContext { ReportDocumentOverride = null };
            OnInitializeContext?.Invoke(this, context);
            var generation = new ReportGenerationContext { Generator = this, ReportDocument = context.ReportDocumentOverride ?? document };
            OnBeforeGeneration?.Invoke(this, generation);
            return generation;
        }
    }

    public class GenerContext
    {
        /// <summary>Document the report goes into instead of a new one.</summary>
        public Document ReportDocumentOverride { get; set; }
    }

    public class ReportProperties
    {
        public ReportAttributes Attributes { get; } = new ReportAttributes();
    }

    /// <summary>Attributes (named values) of a report template.</summary>
    public class ReportAttributes
    {
        private readonly Dictionary<string, ReportAttribute> _attributes = new Dictionary<string, ReportAttribute>();

        public bool HasAttribute(string name) => name != null && _attributes.ContainsKey(name);

        public ReportAttribute this[string name] => _attributes[name];

        public void Add(string name)
        {
            if (name != null && !_attributes.ContainsKey(name))
                _attributes[name] = new ReportAttribute(name);
        }
    }

    public class ReportAttribute
    {
        public ReportAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public string Value { get; set; }

        public bool ValueAsBool
        {
            get => bool.TryParse(Value, out var value) && value;
            set => Value = value.ToString();
        }
    }
}

namespace TFlex
{
    /// <summary>Settings of one report generation run.</summary>
    public class ReportGenerationContext
    {
        /// <summary>Document the report is written to.</summary>
        public Model.Document ReportDocument { get; set; }

        public bool IsQuietMode { get; set; }

        public string IdString { get; set; }

        public string ReportResultPath { get; set; }

        public bool RewriteExistingDoc { get; set; }

        /// <summary>The generator that ran.</summary>
        public CadReportGenerator.CadReportGenerator Generator { get; set; }

        /// <summary>The rows the report wrote.</summary>
        public List<Model.ProductStructureRowElement> Rows { get; } = new List<Model.ProductStructureRowElement>();
    }
}
