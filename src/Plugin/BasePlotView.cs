/*
 * Wraps the OxyPlot WinForms plot view's mouse-down handling: an exception from the base handler
 * ends the call, and otherwise the containing control's active control is cleared.
 */
using System;
using System.Windows.Forms;

namespace TFlex.Gears.Plugin
{

    internal class BasePlotView : OxyPlot.WindowsForms.PlotView
    {
        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                base.OnMouseDown(e);
            }
            catch (Exception)
            {
                return;
            }
            IContainerControl containerControl = GetContainerControl();
            if (containerControl != null)
            {
                containerControl.ActiveControl = null;
            }
        }
    }
}
