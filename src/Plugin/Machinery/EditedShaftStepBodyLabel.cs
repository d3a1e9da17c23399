/*
 * A label marking the body of the shaft step being edited. Its anchor is the step body's binding
 * point, adjusted by document units and located in the shaft's base LCS, and its icon comes from
 * the step body. The clickable binding label derives from it and overrides both the anchor and the
 * icon.
 */
using System.Drawing;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Machinery
{
    internal class EditedShaftStepBodyLabel : MachineryLabelBase
    {
        protected ShaftStepInput _owner { get; }
        internal ShaftStepInput Owner => _owner;


        public EditedShaftStepBodyLabel(ShaftStepInput owner, Document doc, ulong baseLCSId) : base(doc, baseLCSId)
        {
            _owner = owner;
            _isDisposed = false;
            // This virtual call runs the most derived override, which in a subclass runs before
            // that subclass's constructor body has set its own fields.
            UpdateAnchorPoint();

            Icon = _owner.Body.GetIconIco();
        }

        protected override void UpdateImage(Graphics graphics, Rectangle rectangle)
        {
            if (Icon == null || IsDisposed)
                return;

            base.UpdateImage(graphics, rectangle);
        }

        internal override void UpdateAnchorPoint()
        {
            var lcs = Document.GetObjectById(BaseLCSId) as LCS;
            // An id that no longer resolves to an LCS leaves the anchor unchanged.
            if (lcs == null)
                return;


            var stepPos = Owner.Body.GetLabelBindingPoint();
            stepPos.ModifyPointByDocUnits(Document);
            var locatedPoint = stepPos.LocatePointRelativeToLCS(lcs);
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
