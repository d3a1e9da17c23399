// Stand-in for the CAD host's API (TFlex): the window control that shows a page of a document.
using TFlex.Drawing;
using TFlex.Model;

namespace TFlex
{
    /// <summary>Shows a page of a document; the zoom is either the page's extent or a given rectangle.</summary>
    public class Control : System.Windows.Forms.Control
    {
        private Document _document;
        private Page _page;

        public Document Document
        {
            get => _document;
            set
            {
                _document = value;
                Invalidate();
            }
        }

        public Page Page
        {
            get => _page;
            set
            {
                _page = value;
                Invalidate();
            }
        }

        public bool DrawPaperBorder { get; set; } = true;

        public bool Border { get; set; } = true;

        /// <summary>The shown part of the page; null when the whole page is shown.</summary>
        public Rectangle? ZoomRectangle { get; private set; }

        /// <summary>Shows the whole page.</summary>
        public void ZoomLimits()
        {
            ZoomRectangle = null;
            Invalidate();
        }

        public void SetZoomRectangle(Rectangle rectangle)
        {
            ZoomRectangle = rectangle;
            Invalidate();
        }

        public void Redraw() => Invalidate();
    }
}
