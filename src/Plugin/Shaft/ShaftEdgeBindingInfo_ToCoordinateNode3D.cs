/*
 * Binds a shaft step edge to an existing 3D node that is stored only as an object id. The node is
 * looked up in the assembly on every access, so it is null when there is no assembly or when the
 * id does not resolve to a Node3D. The edge point is the node point passed through
 * GetProjectionPoint. The two projection methods turn that point into a coordinate: one along the
 * shaft base LCS, the other along the operation's binding LCS and its leading axis. Copy and
 * Assign carry the node id across after the base state has been assigned.
 */
using System;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Вид биндинга для привязки вала к координате шага.
    /// Хранит ссылку на объект привязки - Node3D (ToNode3D).
    /// </summary>
    public class ShaftEdgeBindingInfo_ToCoordinateNode3D : ShaftEdgeBindingInfoBase
    {
        public override ModelObject ObjectUsedAsBindOfEdge => BindingNode;

        public override EdgeBindType Type => EdgeBindType.ToNode3D;

        /// <summary>
        /// An id of 0 means nothing is bound. HasConnectedId and IsEngaged both test this.
        /// </summary>
        internal override bool HasConnectedId => BindingNodeId != 0;

        internal override ulong DisplayedObjectId => BindingNodeId;

        #region Поля

        /// <summary>
        /// The cast yields null when the id points to an object that is not a Node3D.
        /// </summary>
        internal Node3D BindingNode => _assembly?.GetObjectById((ObjectId)BindingNodeId) as Node3D;

        internal override bool IsEngaged => BindingNodeId != 0;

        /// <summary>
        /// Id привязки координаты-основания.
        /// </summary>
        public ulong BindingNodeId { get; set; }

        public override bool IsMainBindingSource
        {
            get { return _isMainBindingSource; }
            set { _isMainBindingSource = value; }
        }

        /// <summary>
        /// When the node is missing, a null point is passed on to GetProjectionPoint.
        /// </summary>
        public override ModelPoint3D ModelPointToAxisXOfShaft => GetProjectionPoint(BindingNode?.Geometry.Point);

        #endregion

        #region Конструкторы

        public ShaftEdgeBindingInfo_ToCoordinateNode3D()
        {

        }

        public ShaftEdgeBindingInfo_ToCoordinateNode3D(ShaftEdgeBindingInfoBase other) : base(other)
        {
            
        }

        public ShaftEdgeBindingInfo_ToCoordinateNode3D(ShaftStepInput ownerStep, EdgeOfShaftStep stepSide) : base(ownerStep, stepSide)
        {

        }

        public ShaftEdgeBindingInfo_ToCoordinateNode3D(Node3D node, ShaftStepInput ownerStep, EdgeOfShaftStep stepSide) : base(ownerStep, stepSide)
        {
            BindingNodeId = node.GetObjectId();
            
        }

        #endregion

        #region Публичные методы

        public override ShaftEdgeBindingInfoBase Copy()
        {
            // Assign runs after construction and sets the node id to this binding's id.
            ShaftEdgeBindingInfo_ToCoordinateNode3D copy = new ShaftEdgeBindingInfo_ToCoordinateNode3D(_ownerStep, _ownerStepSide);
            copy.Assign(this, true);
            return copy;
        }

        #endregion

        internal override double? GetProjectionOnShaftBaseLCS()
        {
            // The point is projected onto the shaft base LCS with the overload that takes no axis
            // argument. The projection is then converted into a coordinate in that same LCS.
            var myPoint = ModelPointToAxisXOfShaft;
            var shaftLcsSource = ShaftBaseLCS;
            var projectionPoint = TFlexUtils.ProjectionOnAxis(shaftLcsSource, myPoint);
            var result = TFlexUtils.GetProjectionCoordinate(shaftLcsSource, projectionPoint);

            return result;
        }

        internal override double? GetProjectionOnShaftBinding()
        {
            var myPoint = ModelPointToAxisXOfShaft;
            // Unlike the base-LCS projection, the axis here comes from the operation's input
            // binding information. The LCS is the operation's current Binding value.
            var leadingAxis = _ownerStep.ShaftOperation.Input.BindingInformation.LeadingAxis;
            var bindingLCS = _ownerStep.ShaftOperation.Binding.Value;
            var projectionPoint = TFlexUtils.ProjectionOnAxis(bindingLCS, myPoint, leadingAxis);
            return TFlexUtils.GetProjectionCoordinate(bindingLCS, projectionPoint);

        }

        public override void Assign(ShaftEdgeBindingInfoBase other,bool switchState, bool copyParameters = false)
        {
            base.Assign(other, switchState, copyParameters);
            // The id is copied only when the source is this type or a subclass of it. For any
            // other binding kind, this object keeps its own id.
            if (other is ShaftEdgeBindingInfo_ToCoordinateNode3D otherToNode3D)
            {
                BindingNodeId = otherToNode3D.BindingNodeId;
            }
        }


    }
}
