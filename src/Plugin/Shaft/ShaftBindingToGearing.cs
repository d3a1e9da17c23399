/*
 * Binds a shaft to a gearing through one of the shaft's steps, then computes where the shaft
 * fragment must be moved so that the step lines up with the gear. The constructors take the
 * gearing operation id, entity number and reversal from the step's modification. They then call
 * LoadData, which reads the step geometry into unit parameters. Recalculate reloads that data and
 * turns it into a negative fragment shift. It then rebuilds the base transformation list, first
 * the leading-axis rotation and then the translation, and finally points the shaft's Binding at
 * the LCS stored in LCSObjectId.
 */
using System;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
    public class ShaftBindingToGearing : ShaftBindingInfo
    {
        public override ShaftBindingTypes Type => ShaftBindingTypes.ToGearing;
        public ulong GearingObjectId { get; set; } = 0;
        public int ShaftStepId { get; set; } = 0;
        public StepLocation Location { get; set; } = StepLocation.External;

        public override bool IsSetManualy => false;

        internal override bool IsAllowedMainBinding => false;

        public int EntityNumber { get; set; }

        /// <summary>
        /// Начальная координата шага зубчатого колеса
        /// </summary>
        public DoubleUnitParameter StepStartCoordinate { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Смещение зубчатого колеса до положения в зацеплении
        /// </summary>
        public DoubleUnitParameter GearShiftLength { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Смещение шага от левого торца вала
        /// </summary>
        public DoubleUnitParameter StepOffset { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Полная длина вала
        /// </summary>
        public DoubleUnitParameter FullShaftLength { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);

        public ShaftBindingToGearing() { }

        /// <summary>
        /// Resolves the gearing operation by id, takes the leading axis and the base LCS from it
        /// for this entity number, and stores that LCS's id. GetObjectId is called on whatever
        /// GetBaseLCS returns.
        /// </summary>
        internal ShaftBindingToGearing(ShaftStepInput step, Document doc)
        {
            var modif = step.Modification;
            this.ShaftStepId = step.Id;
            this.GearingObjectId = modif.ConnectedProxyObjectId;
            this.EntityNumber = modif.EntityNumber;

            var baseOperation = doc.GetObjectById((ObjectId)GearingObjectId) as ExternalOperation;
            LeadingAxis = GearingAndJointHelper.GetLeadingAxis(EntityNumber, baseOperation);

            var lcs = GearingAndJointHelper.GetBaseLCS(EntityNumber, baseOperation);
            LCSObjectId = lcs.GetObjectId();
            IsReversed = modif.Reversed;

            // загрузка данных
            LoadData(doc, step.ShaftOperation);
        }

        /// <summary>
        /// Takes the operation directly instead of looking it up. Unlike the internal constructor,
        /// it does not resolve a base LCS, so LCSObjectId keeps its current value.
        /// </summary>
        public ShaftBindingToGearing(ShaftStepInput step, ExternalOperation exOper, Document doc) 
        {
            var modif = step.Modification;
            this.ShaftStepId = step.Id;
            this.GearingObjectId = modif.ConnectedProxyObjectId;
            this.EntityNumber = modif.EntityNumber;

            LeadingAxis = GearingAndJointHelper.GetLeadingAxis(EntityNumber, exOper);

            IsReversed = modif.Reversed;

            // загрузка данных
            LoadData(doc, step.ShaftOperation);
        }

        public ShaftBindingToGearing(ShaftBindingToGearing other) 
        {
            this.Assign(other);
        }

        /// <summary>
        /// Finds the step by ShaftStepId in the list chosen by Location. If no step matches, it
        /// returns and every previously loaded value stays as it was.
        /// </summary>
        internal void LoadData(Document doc, ShaftOperation shaft)
        {
            var step = shaft.Input.Geometry.SelectHandledList(Location).GetById(ShaftStepId);
            if (step == null) return;
            var modif = step.Modification;

            // Reversal is refreshed before GearShiftLength is computed, because the shift is
            // computed with the current IsReversed.
            IsReversed = modif.Reversed;

            FullShaftLength = new DoubleUnitParameter(shaft.Input.Geometry.TotalShaftLength, StandardUnits.Length.Millimeter);
            StepOffset = new DoubleUnitParameter((double)step.Body.StartBindingInfo.BindingOffset, StandardUnits.Length.Millimeter);
            GearShiftLength = GearingAndJointHelper.GetGearingShiftToStart(modif.ConnectedProxyOperation, IsReversed, step);
            StepStartCoordinate = new DoubleUnitParameter(step.Body.StartCoordinate, StandardUnits.Length.Millimeter);
            // OffsetValue_mm and StepOffset both come from the step's start binding offset; this
            // one is a plain millimetre number that is used in Recalculate.
            OffsetValue_mm = step.Body.StartBindingInfo.BindingOffset.In_mm();
        }

        public override void Assign(ShaftBindingInfo other)
        {
            // Only another gearing binding is copied; for any other subtype the call does nothing.
            if (other is ShaftBindingToGearing gearBinding)
            {
                this.GearingObjectId = gearBinding.GearingObjectId;
                this.LCSObjectId = gearBinding.LCSObjectId;
                this.ShaftStepId = gearBinding.ShaftStepId;
                this.Location = gearBinding.Location;
                this.StepStartCoordinate.Assign(gearBinding.StepStartCoordinate, false);
                this.GearShiftLength.Assign(gearBinding.GearShiftLength, false);
                this.StepOffset.Assign(gearBinding.StepOffset, false);
                this.FullShaftLength.Assign(gearBinding.FullShaftLength, false);
                this.ShaftFragmentShift.Assign(gearBinding.ShaftFragmentShift, false);
                this.EntityNumber = gearBinding.EntityNumber;
                this.LeadingAxis = gearBinding.LeadingAxis;
                this.OffsetValue_mm = gearBinding.OffsetValue_mm;

                // Each transformation is copied into a new object, so the two bindings never share
                // Transformations instances in their lists.
                this.Transformations.Clear();
                foreach (Transformations trans in other.Transformations)
                {
                    var copyTrans = new Transformations();
                    copyTrans.Assign(trans);
                    this.Transformations.Add(copyTrans);
                }
            }
        }

        internal override void Recalculate(Document doc, ShaftOperation shaft)
        {
            LoadData(doc, shaft);
            // For example, a step start of 40 mm, a gear shift of 5 mm and an offset of 2 mm give
            // 47 mm, so the fragment is shifted by -47 mm.
            var resultShaftOffset = this.StepStartCoordinate.In_mm() + this.GearShiftLength.In_mm() + OffsetValue_mm;

            ShaftFragmentShift = new DoubleUnitParameter(-resultShaftOffset, StandardUnits.Length.Millimeter);

            // UpdateTransformations builds its translation from ShaftFragmentShift, so the shift
            // must be assigned before this call.
            UpdateTransformations();

            SetBindingObject(doc, shaft);
        }

        internal override bool IsBindingSource(ShaftEdgeBindingInfoBase edgeBinding)
        {
            // Matches only edge bindings to a step modification whose StepId equals this binding's
            // step.
            return (edgeBinding is ShaftEdgeBindingInfo_ToStepModification step) && step.StepId == this.ShaftStepId;
        }
    }
}
