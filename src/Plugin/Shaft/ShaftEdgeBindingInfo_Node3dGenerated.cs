/*
 * Binds a shaft step edge to a node that is produced on demand by a creator that the subclass
 * supplies. The creator is built lazily on first use and cached; a subclass can clear the cache so
 * that the next use builds a new one. Recalculation passes the stored node id to the creator and
 * keeps the id of the node it returns. Reading the point triggers this recalculation while the
 * document is changing. On remove or change, the base update runs first and then the generated
 * node is released.
 */
using System;
using System.Linq;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Класс для создания биндингов шагов вала типов, генерирующих ноду
    /// </summary>
    public abstract class ShaftEdgeBindingInfo_Node3DGenerated : ShaftEdgeBindingInfo_ToCoordinateNode3D
    {
        /// <summary>
        /// Protected so that subclasses can set it to null; the next NodeGenerator access then
        /// calls InitNodeCreator again.
        /// </summary>
        protected INodeCreator _nodeGenerator;

        private INodeCreator NodeGenerator
        {
            get
            {
                if(_nodeGenerator == null)
                {
                    _nodeGenerator = InitNodeCreator();
                }
                return _nodeGenerator;
            }
        }
        /// <summary>
        /// A null creator counts as invalid.
        /// </summary>
        internal bool IsValid => NodeGenerator?.IsValid() ?? false;

        protected abstract INodeCreator InitNodeCreator();

        public ShaftEdgeBindingInfo_Node3DGenerated()
        {
        }

        public ShaftEdgeBindingInfo_Node3DGenerated(ShaftEdgeBindingInfoBase other) : base(other)
        {
        }

        public ShaftEdgeBindingInfo_Node3DGenerated(ShaftStepInput ownerStep, EdgeOfShaftStep stepSide) : base(ownerStep, stepSide)
        {
        }

        public ShaftEdgeBindingInfo_Node3DGenerated(CoordinateNode3D node, ShaftStepInput ownerStep, EdgeOfShaftStep stepSide) : base(ownerStep, stepSide)
        {
            BindingNodeId = node.GetObjectId();
        }

        public override ModelPoint3D ModelPointToAxisXOfShaft
        {
            get
            {
                // A null change handler counts as not changing, so no recalculation happens.
                // Unlike the parent class, the node point is returned directly and is not passed
                // through GetProjectionPoint.
                if(_ownerStep.ShaftOperation.DocumentChangeHandler?.IsChanging == true)
                    Update();
                return BindingNode?.Geometry.Point;
            }
        }

        internal override void Update()
        {
            RecalculateBindingNodes();
        }


        internal virtual Node3D RecalculateBindingNodes()
        {
            // The current id is passed in and may be 0 when no node is bound yet. The id of the
            // returned node replaces it, so the binding follows whatever node the creator hands
            // back.
            Node3D bindingNode = NodeGenerator.UpdateNode(BindingNodeId);
            BindingNodeId = bindingNode.GetObjectId();
            return bindingNode;
        }

        /// <summary>
        /// Иземняет Аux объекта, на ктоорый установлена привязка
        /// </summary>
        public override void ChangeAuxilaryOfBindingObject(bool isVisible)
        {
            BindingNode.Auxiliary = isVisible;
        }

        internal override void UpdateByRemoveOrChanging()
        {
            base.UpdateByRemoveOrChanging();
            // The base update runs before the generated node is released.
            RemoveGeneratedObjects();
        }
        

        protected override void RemoveGeneratedObjects()
        {
            // The node is read before the id is cleared, because BindingNode resolves through
            // BindingNodeId and would be null afterwards.
            var node = BindingNode;
            BindingNodeId = 0;
            if (_assembly == null || node == null) return;
            // The node is deleted only when it has no parents and the assembly is changing.
            // Otherwise it stays in the document, but this binding no longer refers to it.
            if (node.Parents.Count() == 0)
                if (_assembly?.IsChanging() == true)
                    TFlexUtils.DeleteFromDocument(_assembly, node);
        }
    }
}
