// Stand-in for the CAD host's model API (TFlex.Model.Model3D.Visual): labels drawn in the 3D view.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TFlex.Model.Model3D.Visual
{
    /// <summary>Data of a click on a label.</summary>
    public class LabelEventArgs : EventArgs
    {
        public LabelEventArgs(Label label) { Label = label; }

        public Label Label { get; }
    }

    public delegate void LabelEventHandler(LabelEventArgs args);

    /// <summary>A label (an icon) shown at a point of the 3D view.</summary>
    public abstract class Label : IDisposable
    {
        public Document Document { get; set; }

        public Cursor HoverCursor { get; set; }
        public Point Offset { get; set; }
        public double Transparency { get; set; }
        public Color TransparentColor { get; set; }
        public TFlex.Model.Model3D.Geometry.Point3D Anchor { get; set; }
        public bool Visible { get; set; } = true;

        /// <summary>Raised when the user clicks the label.</summary>
        public event LabelEventHandler Clicked;

        /// <summary>Host side: the user clicked the label.</summary>
        public void PerformClick() => Clicked?.Invoke(new LabelEventArgs(this));

        /// <summary>How many times the label asked to be redrawn (a record for runs).</summary>
        public int InvalidateCount { get; private set; }

        protected virtual Size EvaluateSize(Graphics graphics) => Size.Empty;

        protected virtual void UpdateImage(Graphics graphics, Rectangle rectangle) { }

        public void Invalidate() => InvalidateCount++;

        protected virtual void Dispose(bool disposing) { }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
