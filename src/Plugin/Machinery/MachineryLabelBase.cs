/*
 * The common base of the machinery labels. Each is a fixed-size icon label in a document, placed
 * relative to an LCS that is found by id. The constructor sets the hover cursor, offset,
 * transparency and transparent colour. Subclasses supply the icon and UpdateAnchorPoint, and
 * drawing is skipped once a label is disposed or has no icon. A nested DisposeBlocker keeps a
 * count of outstanding blocks, which IsHandled exposes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TFlex.Model;
using TFlex.Model.Model3D.Visual;
using Label = TFlex.Model.Model3D.Visual.Label;

namespace TFlex.Gears.Plugin.Machinery
{
    internal abstract class MachineryLabelBase : Label
    {
        protected System.Drawing.Icon Icon { get; set; }
        protected bool _isDisposed = false;

        //Hover
        protected Cursor _hoverCursor = Cursors.Hand;
        protected Point _offset = new Point(50, 50);
        protected double _transparency = 0.004;


        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        /// <summary>
        /// This is the number of DisposeBlocker instances that have not been disposed. Each blocker
        /// adds one when created and removes one in Dispose, so IsHandled is true while any blocker
        /// is still open.
        /// </summary>
        private int BlockCounter { get; set; }

        public bool IsHandled => BlockCounter != 0;

        private ulong _baseLCSId { get; }
        protected ulong BaseLCSId => _baseLCSId;

        public MachineryLabelBase(Document doc, ulong baseLCSId)
        {
            _baseLCSId = baseLCSId;
            Document = doc;


            HoverCursor = _hoverCursor;
            Offset = _offset;
            Transparency = _transparency;
            TransparentColor = Color.Red;
        }

        protected override Size EvaluateSize(Graphics graphics)
        {
            // The size comes from the shared label settings, not from the icon's own size.
            return new Size(MachineryShaftLabelsSettings.Widht, MachineryShaftLabelsSettings.Height);
        }

        /// <summary>
        /// The flag is set before base disposal, so any later UpdateImage call returns without
        /// drawing.
        /// </summary>
        protected override void Dispose(bool A_0)
        {
            _isDisposed = true;
            base.Dispose(A_0);
        }

        internal abstract void UpdateAnchorPoint();

        protected override void UpdateImage(Graphics graphics, Rectangle rectangle)
        {
            if (Icon == null || IsDisposed)
                return;

            // The rectangle is filled with red, the colour the constructor set as
            // TransparentColor, and the icon is then drawn over it.
            var brush = new SolidBrush(Color.Red);
            graphics.FillRectangle(brush, rectangle);
            graphics.DrawIcon(Icon, rectangle);
            Invalidate();
        }

        internal DisposeBlocker BlockDispose()
        {
            // Meant for a using block; the count drops again when the returned blocker is
            // disposed.
            return new DisposeBlocker(this);
        }

        internal class DisposeBlocker : IDisposable
        {
            private MachineryLabelBase _source;

            public DisposeBlocker(MachineryLabelBase source)
            {
                _source = source;
                _source.BlockCounter++;
            }

            public void Dispose()
            {
                this._source.BlockCounter--;
            }
        }
    }
}
