/*
 * A clickable label on a shaft step, anchored at the step's left edge, body centre or right edge
 * according to the BindingOptions value given at construction. It reuses the step owner and
 * drawing of the body label it derives from, but replaces that label's anchor and icon. It exposes
 * the shaft operation id, option and step location for whatever handles its Clicked event.
 */
using System.Drawing;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.Machinery
{
    internal class ClickedShaftBindingLabel : EditedShaftStepBodyLabel
    {
        private BindingOptions _option;

        private ulong _shaftOperationId { get; }
        internal ulong ShaftOperationId => _shaftOperationId;

        internal BindingOptions Option => _option;
        internal StepLocation Location => Owner.StepLocationValue;


        public ClickedShaftBindingLabel(ulong shaftOperationId, ShaftStepInput owner, Document doc, ulong baseLCSId, BindingOptions option) : base(owner, doc, baseLCSId)
        {
            _shaftOperationId = shaftOperationId;
            _option = option;




            // The base constructor already ran this override, but at that point _option still held
            // its default value; calling it again here places the anchor by the option actually
            // passed in.
            UpdateAnchorPoint();

            // Replaces the step-body icon that the base constructor assigned.
            Icon = TFlex.Gears.Plugin.Shaft.ShaftCommandIcons.LinkIco;


        }

        protected override void UpdateImage(Graphics graphics, Rectangle rectangle)
        {
            if (Icon == null || IsDisposed)
                return;

            base.UpdateImage(graphics, rectangle);
        }

        internal override void UpdateAnchorPoint()
        {
            // If the base LCS id no longer resolves to an LCS, the anchor is left where it was.
            if (!(Document.GetObjectById(BaseLCSId) is LCS lcs))
                return;

            Point3D pos = null;
            switch (_option)
            {
                case BindingOptions.ToLeftEdge:
                    pos = Owner.LeftEdge.GetLabelBindingPoint();
                    break;
                case BindingOptions.ToCenter:
                    pos = Owner.Body.GetLabelBindingPoint();
                    break;
                case BindingOptions.ToRightEdge:
                    pos = Owner.RightEdge.GetLabelBindingPoint();
                    break;

                default:
                    break;
            }

            // A value outside the three handled options leaves pos null, so the previous anchor
            // stays.
            if (pos == null)
                return;

            // The point is adjusted by the document's units, then located in the shaft's base LCS
            // before it becomes the anchor.
            pos.ModifyPointByDocUnits(Document);
            var locatedPoint = pos.LocatePointRelativeToLCS(lcs);
            Anchor = locatedPoint;
            Invalidate();
        }

        protected override void Dispose(bool A_0)
        {
            _isDisposed = true;
            base.Dispose(A_0);
        }
    }
}
