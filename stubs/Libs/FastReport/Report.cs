// Replacement for the FastReport library (not served by any registry): a small working report
// model with only the members that the plug-in calls. The report keeps the pages, bands, objects,
// tables, cells and texts that the code builds; FastReport.Export.Html.HTMLExport writes them out
// as an HTML document.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using FastReport.Export;

namespace FastReport
{
    /// <summary>Horizontal alignment of a text.</summary>
    public enum HorzAlign
    {
        Left,
        Center
    }

    /// <summary>Vertical alignment of a text.</summary>
    public enum VertAlign
    {
        Center
    }

    /// <summary>The sides of an object that its border draws.</summary>
    [Flags]
    public enum BorderLines
    {
        All = 15
    }

    /// <summary>One line of a border.</summary>
    public class BorderLine
    {
        public Color Color { get; set; } = Color.Black;

        public float Width { get; set; } = 1f;
    }

    /// <summary>
    /// The border of a report object. Color and Width apply to all four lines (the lines may be
    /// one shared instance); Lines says which sides are drawn.
    /// </summary>
    public class Border
    {
        public BorderLine LeftLine { get; set; } = new BorderLine();

        public BorderLine TopLine { get; set; } = new BorderLine();

        public BorderLine RightLine { get; set; } = new BorderLine();

        public BorderLine BottomLine { get; set; } = new BorderLine();

        public BorderLines Lines { get; set; }

        public Color Color
        {
            get => LeftLine.Color;
            set
            {
                LeftLine.Color = value;
                TopLine.Color = value;
                RightLine.Color = value;
                BottomLine.Color = value;
            }
        }

        public float Width
        {
            get => LeftLine.Width;
            set
            {
                LeftLine.Width = value;
                TopLine.Width = value;
                RightLine.Width = value;
                BottomLine.Width = value;
            }
        }
    }

    /// <summary>
    /// The base of every report element: a name and the bounds in report units (screen pixels at
    /// 96 dpi, see FastReport.Utils.Units).
    /// </summary>
    public abstract class Base
    {
        private static int _nameCounter;

        public string Name { get; set; }

        public RectangleF Bounds { get; set; }

        public float Top
        {
            get => Bounds.Top;
            set => Bounds = new RectangleF(Bounds.Left, value, Bounds.Width, Bounds.Height);
        }

        public float Width
        {
            get => Bounds.Width;
            set => Bounds = new RectangleF(Bounds.Left, Bounds.Top, value, Bounds.Height);
        }

        public virtual float Height
        {
            get => Bounds.Height;
            set => Bounds = new RectangleF(Bounds.Left, Bounds.Top, Bounds.Width, value);
        }

        /// <summary>Gives the object a name made of its kind and a number not used before.</summary>
        public void CreateUniqueName()
        {
            string prefix = GetType().Name;
            if (prefix.EndsWith("Object"))
                prefix = prefix.Substring(0, prefix.Length - "Object".Length);
            Name = prefix + Interlocked.Increment(ref _nameCounter);
        }
    }

    /// <summary>A list of report objects; adding an object that is already in it does nothing.</summary>
    public class ObjectCollection : Collection<Base>
    {
        protected override void InsertItem(int index, Base item)
        {
            if (item == null || Contains(item))
                return;
            base.InsertItem(index, item);
        }
    }

    /// <summary>An object printed on a band, with a border.</summary>
    public abstract class ReportComponentBase : Base
    {
        public Border Border { get; set; } = new Border();

        public bool CanShrink { get; set; }
    }

    /// <summary>A text with its font, alignment and padding.</summary>
    public class TextObject : ReportComponentBase
    {
        public string Text { get; set; } = "";

        public HorzAlign HorzAlign { get; set; } = HorzAlign.Left;

        public VertAlign VertAlign { get; set; } = VertAlign.Center;

        public Font Font { get; set; } = new Font("Arial", 10);

        public Padding Padding { get; set; } = new Padding(2, 0, 2, 0);

        public bool AutoWidth { get; set; }
    }

    /// <summary>A band: a horizontal strip of the page holding objects.</summary>
    public abstract class BandBase : ReportComponentBase
    {
        public ObjectCollection Objects { get; } = new ObjectCollection();
    }

    /// <summary>The band printed once per data row (here: once, as the report has no data source).</summary>
    public class DataBand : BandBase
    {
    }

    /// <summary>A page of the report and its bands.</summary>
    public class ReportPage : Base
    {
        public bool UnlimitedHeight { get; set; }

        public List<BandBase> Bands { get; } = new List<BandBase>();
    }

    /// <summary>The report: its pages, prepared once the layout is built, and exported on request.</summary>
    public class Report
    {
        public List<ReportPage> Pages { get; } = new List<ReportPage>();

        private bool _prepared;

        /// <summary>
        /// Runs the layout: every band takes at least the height its objects reach, and a band
        /// that may shrink loses the empty space below its lowest object.
        /// </summary>
        public bool Prepare()
        {
            foreach (var page in Pages)
            {
                foreach (var band in page.Bands)
                {
                    float bottom = 0;
                    foreach (var obj in band.Objects)
                        bottom = Math.Max(bottom, obj.Top + obj.Height);
                    if (bottom > band.Height || band.CanShrink)
                        band.Height = bottom;
                }
            }
            _prepared = true;
            return true;
        }

        /// <summary>Writes the report through the given export into the stream, which stays open.</summary>
        public void Export(ExportBase export, Stream stream)
        {
            if (!_prepared)
                Prepare();
            export.Export(this, stream);
        }
    }
}
