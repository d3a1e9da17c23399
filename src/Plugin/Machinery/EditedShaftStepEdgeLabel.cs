/*
 * A label marking the left or right edge of the shaft step being edited; the side is chosen by the
 * EditedEdge value given at construction. Both the anchor and the icon come from that edge
 * element. The anchor is the edge's binding point, adjusted by document units and located in the
 * shaft's base LCS.
 */
using System.Drawing;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Machinery
{
    internal class EditedShaftStepEdgeLabel : MachineryLabelBase
    {
        private ShaftStepInput _owner { get; }
        internal ShaftStepInput Owner => _owner;

        private EditedEdge _side { get; }
        internal EditedEdge Side => _side;

        private EdgeElementInputBase _edgeData => Side == EditedEdge.Left ? Owner.LeftEdge : Owner.RightEdge;

        public EditedShaftStepEdgeLabel(ShaftStepInput owner, EditedEdge edge, Document doc, ulong baseLCSId) : base(doc, baseLCSId)
        {
            _owner = owner;

            _side = edge;
            var ownerElem = Side == EditedEdge.Left ? Owner.LeftEdge : Owner.RightEdge;


            UpdateAnchorPoint();

            // The icon is taken once, from the edge element that was current at construction.
            Icon = ownerElem.GetIconIco();
        }

        internal override void UpdateAnchorPoint()
        {
            var lcs = Document.GetObjectById(BaseLCSId) as LCS;


            // The edge is read from the owner again on each call, so an edge object replaced on
            // the owner is picked up by the next update.
            var stepPos = (Side == EditedEdge.Left ? Owner.LeftEdge : Owner.RightEdge).GetLabelBindingPoint();
            stepPos.ModifyPointByDocUnits(Document);
            var locatedPoint = stepPos.LocatePointRelativeToLCS(lcs);
            Anchor = locatedPoint;
            Invalidate();
        }

        protected override void UpdateImage(Graphics graphics, Rectangle rectangle)
        {
            if (Icon == null || IsDisposed)
                return;

            base.UpdateImage(graphics, rectangle);
        }

        protected override void Dispose(bool A_0)
        {
            // A repeated Dispose call returns here and does not reach the base Dispose a second
            // time.
            if (IsDisposed)
                return;

            _isDisposed = true;
            base.Dispose(A_0);
        }
    }
}
