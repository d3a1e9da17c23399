/*
 * Abstract base for the edge parameter panels of a shaft step. Each subclass reports its edge
 * type, shares the type select and its label, and adds its own controls to the Parent group. Side
 * records which edge is being edited. The virtual hooks do nothing unless a subclass overrides
 * them.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;

namespace TFlex.Gears.Plugin.Shaft
{
    public abstract class ShaftStepEdgeBaseDialog
    {
        internal abstract EdgeElements Type { get; }

        internal EdgeTypeSelect EdgeTypeSelect { get; set; } = new EdgeTypeSelect();

        internal StaticTextControl EdgeTypeLabel { get; } = new StaticTextControl() { Label = Resources.IDS_Shaft_Geometry_EdgeType};

        internal EditedEdge Side { get; }

        public GroupControl Parent { get; } = new GroupControl();

        public ShaftStepEdgeBaseDialog(EditedEdge side)
        {
            Side = side;
        }

        protected virtual void SetEnable()
        {

        }

        protected virtual void SetRanges()
        {

        }

        protected virtual void SetPrecision(double precision)
        {

        }

        public virtual void UpdateData(EdgeElementInputBase input, bool isSaved)
        {

        }

        internal virtual void Recalculate(ShaftDialogHandler handler)
        {

        }
    }
}
