// Stand-in for OxyPlot.WindowsForms (the Windows Forms view of OxyPlot, not served by NuGet):
// a plain Windows Forms control that keeps its PlotModel and controller, with only the members
// that the plug-in calls. It attaches to the model so that PlotModel.InvalidatePlot reaches it,
// updates the model when it paints, and paints the background only (it renders no plot).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OxyPlot.WindowsForms
{
    public class PlotView : Control, IPlotView
    {
        private PlotModel _model;
        private IPlotController _defaultController;
        private bool _invalidated;
        private bool _updateData = true;

        public PlotView()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        /// <summary>The shown model; it is attached to this view and detached from it when replaced.</summary>
        public PlotModel Model
        {
            get => _model;
            set
            {
                if (ReferenceEquals(_model, value))
                    return;
                if (_model != null)
                    ((IPlotModel)_model).AttachPlotView(null);
                _model = value;
                if (_model != null)
                    ((IPlotModel)_model).AttachPlotView(this);
                InvalidatePlot(true);
            }
        }

        public IPlotController Controller { get; set; }

        public PlotModel ActualModel => _model;

        Model IView.ActualModel => _model;

        IController IView.ActualController => Controller ?? (_defaultController ?? (_defaultController = new PlotController()));

        OxyRect IView.ClientArea => new OxyRect(0, 0, ClientSize.Width, ClientSize.Height);

        /// <summary>
        /// Called by PlotModel.InvalidatePlot: marks the plot for an update (of the data too when
        /// updateData is true) at the next paint.
        /// </summary>
        void IPlotView.InvalidatePlot(bool updateData)
        {
            InvalidatePlot(updateData);
        }

        private void InvalidatePlot(bool updateData)
        {
            _invalidated = true;
            _updateData |= updateData;
            Invalidate();
        }

        void IPlotView.HideTracker()
        {
        }

        void IPlotView.ShowTracker(TrackerHitResult trackerHitResult)
        {
        }

        void IView.HideZoomRectangle()
        {
        }

        void IView.ShowZoomRectangle(OxyRect rectangle)
        {
        }

        void IView.SetCursorType(CursorType cursorType)
        {
            Cursor = cursorType == CursorType.Default ? Cursors.Default : Cursors.Cross;
        }

        void IPlotView.SetClipboardText(string text)
        {
            Clipboard.SetText(text);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_model != null && _invalidated)
            {
                try
                {
                    ((IPlotModel)_model).Update(_updateData);
                }
                catch (Exception)
                {
                    // A model that fails to update is shown empty, as a plot that fails to render.
                }
                _invalidated = false;
                _updateData = false;
            }
        }
    }
}
