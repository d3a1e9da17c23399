/*
 * Binds a shaft step edge to the owner step's modification. Its node comes from a
 * GearingNodeCreator built from the edge side, the modification's entity number, the assembly, the
 * owner step and the connected proxy operation. The reversal flag lives on the modification.
 * Whenever that flag differs from the cached value, the creator is discarded so that the next use
 * rebuilds it for the other side. For a BevelGear modification the offset is forced to 0 mm on
 * every read.
 */
using System;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Model.Model3D;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Вид биндинга для модификкаций на ркм 
    /// </summary>
    public class ShaftEdgeBindingInfo_ToStepModification : ShaftEdgeBindingInfo_Node3DGenerated
    {
        #region Поля

        /// <summary>
        /// Re-read from the owner step on each access; null when there is no owner step.
        /// </summary>
        private ShaftStepModificationInput _stepModification => _ownerStep?.Modification;

        internal ExternalOperation ExOper => _stepModification.ConnectedProxyOperation;


        /// <summary>
        /// For BevelGear the offset getter resets the value to zero first, so the result is false.
        /// </summary>
        public override bool IsCutAllowed => BindingOffset.Value > 0;


        internal ulong ConnectedOperationId => _stepModification.ConnectedProxyObjectId;

        internal override ulong DisplayedObjectId => ConnectedOperationId;

        public override EdgeBindType Type => EdgeBindType.ToModification;

        public override RealParameter BindingOffset
        {
            get
            {
                // The stored offset is overwritten on each read, so any value set while the type
                // is BevelGear does not survive the next read.
                if (_stepModification.SelectedProxyType == ShaftStepModification.BevelGear)
                    base.BindingOffset.Assign(new RealParameter(0, StandardUnits.Length.Millimeter));
                return base.BindingOffset;
            }
        }

        public override bool IsReversed
        {
            get
            {
                // Reading has a side effect: a change made directly on the modification updates
                // _isReversed and drops the cached creator.
                var isReversed = _stepModification.Reversed;
                if (_isReversed != isReversed)
                {
                    _isReversed = isReversed;
                    _nodeGenerator = null;
                }
                return isReversed;
            }
            set
            {
                // The creator is dropped only on an actual change. The new value reaches the
                // modification only when one exists.
                if(_isReversed != value)
                    _nodeGenerator = null;
                _isReversed = value;
                if (_stepModification != null)
                    _stepModification.Reversed = value;
            }
        }
        #endregion

        #region Конструкторы

        public ShaftEdgeBindingInfo_ToStepModification()
        {
            
        }

        public ShaftEdgeBindingInfo_ToStepModification(ShaftStepInput ownerStep, EdgeOfShaftStep stepSide) : base(ownerStep, stepSide)
        {

        }

        public ShaftEdgeBindingInfo_ToStepModification(ShaftEdgeBindingInfo_ToStepModification other) : base(other)
        {
        }

        #endregion

        protected override INodeCreator InitNodeCreator()
        {
            // Any edge other than Start maps to the End side.
            var side = _ownerStepSide == EdgeOfShaftStep.Start 
                     ? GearingAndJointHelper.SideOfConnected.Start 
                     : GearingAndJointHelper.SideOfConnected.End;

            // Reading IsReversed here also syncs the cached flag. When the binding is reversed,
            // the side is replaced by ShaftStepEdgeBindingManager.GetOtherSide before the creator
            // is built.
            return new GearingNodeCreator(IsReversed ? ShaftStepEdgeBindingManager.GetOtherSide(side) : side,
                                          _stepModification.EntityNumber, 
                                          _assembly, 
                                          _ownerStep,
                                          ExOper);
        }

        #region Публичные методы

        public override ShaftEdgeBindingInfoBase Copy()
        {
            // Copy creates a new binding for the same step and side, then assigns this binding
            // into it with switchState true.
            ShaftEdgeBindingInfo_ToStepModification copy = new ShaftEdgeBindingInfo_ToStepModification(_ownerStep, _ownerStepSide);
            copy.Assign(this, true);
            return copy;
        }
        #endregion
    }
}
