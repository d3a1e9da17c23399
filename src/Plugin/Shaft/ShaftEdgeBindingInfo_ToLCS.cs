/*
 * Binds a shaft step edge to a local coordinate system that is stored as an object id. The LCS is
 * resolved from the assembly on each access, and its origin serves as the source of the edge
 * point. The two projection methods convert that point into coordinates along the shaft base LCS
 * and along the operation's binding LCS and leading axis. IsCutAllowed depends on which edge this
 * is and on the sign of the offset. Copy builds a new binding for the same step and side, then
 * assigns this one into it.
 */
using System;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Вид биндинга для привязки вала к координат-основанию (имеется у отверстий).
    /// Хранит ссылку на объект привязки - LCS (ToLCS).
    /// </summary>
    public class ShaftEdgeBindingInfo_ToLCS : ShaftEdgeBindingInfoBase
    {
        public override TFlex.Model.ModelObject ObjectUsedAsBindOfEdge => BindingLCS;

        public override EdgeBindType Type => EdgeBindType.ToLCS;

        #region Поля

        /// <summary>
        /// Gives null when there is no assembly or when the id does not resolve to an LCS.
        /// </summary>
        internal LCS BindingLCS => _assembly?.GetObjectById((ObjectId)BindingLCSId) as LCS;

        /// <summary>
        /// Id привязки координат-основания.
        /// </summary>
        public ulong BindingLCSId { get; set; }

        /// <summary>
        /// An id of 0 means not engaged.
        /// </summary>
        internal override bool IsEngaged => BindingLCSId != 0;

        /// <summary>
        /// Uses the LCS origin, passed through GetProjectionPoint; a missing LCS gives a null
        /// origin.
        /// </summary>
        public override ModelPoint3D ModelPointToAxisXOfShaft => GetProjectionPoint(BindingLCS?.Geometry.Origin);

        internal override ulong DisplayedObjectId => BindingLCSId;

        public override bool IsMainBindingSource
        {
            get { return _isMainBindingSource; }
            set { _isMainBindingSource = value; }
        }
        
        internal override bool HasConnectedId => BindingLCSId != 0;

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this is two separate cases. For example, a Start
        /// edge with offset -2 gives true, a Start edge with +2 gives false, and an End edge with
        /// +2 gives true. An offset of 0 gives false on either edge.
        /// </summary>
        public override bool IsCutAllowed => OwnerStepSide == EdgeOfShaftStep.Start && BindingOffset.Value < 0 
                                          || OwnerStepSide == EdgeOfShaftStep.End && BindingOffset.Value > 0;
        #endregion

        public ShaftEdgeBindingInfo_ToLCS()
        {
            
        }

        public ShaftEdgeBindingInfo_ToLCS(ShaftEdgeBindingInfoBase other):base(other)
        {
            
        }

        public ShaftEdgeBindingInfo_ToLCS(LCS lcs, ShaftStepInput ownerStep, EdgeOfShaftStep stepSide) : base(ownerStep, stepSide)
        {
            BindingLCSId = lcs.GetObjectId();
        }

        public ShaftEdgeBindingInfo_ToLCS(ShaftStepInput ownerStep, EdgeOfShaftStep stepSide) : base(ownerStep, stepSide)
        {

        }

        internal override double? GetProjectionOnShaftBinding()
        {
            var myPoint = ModelPointToAxisXOfShaft;
            // The axis is the leading axis from the operation input. The base-LCS projection below
            // uses the overload without an axis.
            var leadingAxis = _ownerStep.ShaftOperation.Input.BindingInformation.LeadingAxis;
            var bindingLCS = _ownerStep.ShaftOperation.Binding.Value;
            var projectionPoint = TFlexUtils.ProjectionOnAxis(bindingLCS, myPoint, leadingAxis);
            return TFlexUtils.GetProjectionCoordinate(bindingLCS, projectionPoint);
        }

        internal override double? GetProjectionOnShaftBaseLCS()
        {
            var myPoint = ModelPointToAxisXOfShaft;
            var shaftLcsSource = ShaftBaseLCS;
            var projectionPoint = TFlexUtils.ProjectionOnAxis(shaftLcsSource, myPoint);
            var result = TFlexUtils.GetProjectionCoordinate(shaftLcsSource, projectionPoint);

            return result;
        }
        
        public override void Assign(ShaftEdgeBindingInfoBase other, bool switchState, bool copyParameters = false)
        {
            base.Assign(other, switchState, copyParameters);
            // The LCS id is copied only from another ToLCS binding; otherwise the current id
            // stays.
            if (other is ShaftEdgeBindingInfo_ToLCS otherToLcs)
            {
                BindingLCSId = otherToLcs.BindingLCSId;
            }
        }

        public override ShaftEdgeBindingInfoBase Copy()
        {
            // Copy does the work through the constructor followed by Assign with switchState true.
            ShaftEdgeBindingInfo_ToLCS copy = new ShaftEdgeBindingInfo_ToLCS(_ownerStep, _ownerStepSide);
            copy.Assign(this, true);
            return copy;
        }


    }
}
