/*
 * Binds the left or right edge of one shaft step to an LCS. Recalculate finds the step and takes
 * its reversal flag and the offset of the chosen edge. It computes the edge coordinate minus that
 * offset and stores the negated result as the fragment shift. It then adds the leading-axis
 * rotation and the translation, and binds the shaft to the LCS. Both constructors that create a
 * binding from a step or a gearing set the ids first and then call LoadData and Recalculate, so a
 * new object already has its transformations.
 */
using System;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
    public class ShaftStepBindingToLCS : ShaftBindingInfo
    {
        public override ShaftBindingTypes Type => ShaftBindingTypes.ToLcsFromStepBinding;
        public EditedEdge EdgeSide { get; set; } = EditedEdge.Left;

        public int ShaftStepId { get; set; } = 0;
        public StepLocation Location { get; set; } = StepLocation.External;

        internal override bool IsAllowedMainBinding => false;
        public override bool IsSetManualy => false;

        public override void Assign(ShaftBindingInfo other)
        {
            // Copies only when the source is the same type. IsReversed and the transformation list
            // are not copied; Recalculate sets reversal from the step and builds the
            // transformations.
            if (other is ShaftStepBindingToLCS stepBind)
            {
                this.EdgeSide = stepBind.EdgeSide;
                this.LCSObjectId = stepBind.LCSObjectId;
                this.ShaftStepId = stepBind.ShaftStepId;
                this.Location = stepBind.Location;
                this.OffsetValue_mm = stepBind.OffsetValue_mm;

                this.ShaftFragmentShift.Assign(stepBind.ShaftFragmentShift, false);
                this.LeadingAxis = stepBind.LeadingAxis;
            }
        }

        internal override void Recalculate(Document doc, ShaftOperation shaft)
        {
            // удаляем все имеющиеся трансформации
            this.Transformations.Clear();

            // As in LoadData, a missing step is skipped and leaves no transformations.
            var step = shaft.Input.Geometry.SelectHandledList(Location).GetById(ShaftStepId);
            if (step == null) return;
            var stepBody = step.Body;
            var stepModification = step.Modification;
            var stepCoord = 0d;
            IsReversed = stepModification.Reversed;
            // LoadData replaces OffsetValue_mm with the offset of the chosen edge before it is
            // used below.
            LoadData(doc, shaft);
            switch (EdgeSide)
            {
                case EditedEdge.Left:
                    {
                        stepCoord = stepBody.StartCoordinate;
                    }
                    break;
                case EditedEdge.Right:
                    {
                        // For example, a right edge with a start of 100 mm and a length of 30 mm
                        // gives 130 mm; with a 5 mm offset the shift becomes -125 mm.
                        stepCoord = stepBody.StartCoordinate + stepBody.Length.In_mm();
                    }
                    break;
            }
            stepCoord -= OffsetValue_mm;

            ShaftFragmentShift = new DoubleUnitParameter(-stepCoord, StandardUnits.Length.Millimeter);

            // Same order as UpdateTransformations, rotation then translation; the list was already
            // cleared at the start of this method.
            ShaftLeadindAxisTransformations();
            ShaftMainTranslationTransform();

            // Привязываем вал к выбранному объекту
            SetBindingObject(doc, shaft);
        }

        public ShaftStepBindingToLCS() { }
        public ShaftStepBindingToLCS(ShaftStepBindingToLCS other) 
        {
            this.Assign(other);
        }

        /// <summary>
        /// Recalculate calls LoadData again, so the explicit call here only loads the offset
        /// earlier.
        /// </summary>
        internal ShaftStepBindingToLCS(ShaftStepInput step, Document doc, LCS lcs, ShaftOperation shaft, EditedEdge edge) 
        {
            EdgeSide = edge;
            ShaftStepId = step.Id;
            Location = step.StepLocationValue;
            LCSObjectId = lcs.GetObjectId();

            LoadData(doc, shaft);

            // пересчет соответствующих трансформаций
            Recalculate(doc, shaft);
        }

        /// <summary>
        /// EdgeSide stays at its default Left, so the offset loaded later comes from the step's
        /// start binding info, the same source the gearing binding used.
        /// </summary>
        internal ShaftStepBindingToLCS(ShaftBindingToGearing gearing, Document doc, ShaftOperation shaft)
        {
            ShaftStepId = gearing.ShaftStepId;
            Location = gearing.Location;
            OffsetValue_mm = gearing.OffsetValue_mm;

            var gearCs = doc.GetObjectById((ObjectId)gearing.LCSObjectId) as PointsLCS;
            var copyLCS = TFlexUtils.CopyLCS(doc, gearCs, false);

            LCSObjectId = copyLCS.GetObjectId();

            // If the step exists, the offset copied from the gearing is replaced here with the
            // step's current start offset.
            LoadData(doc, shaft);

            // пересчет соответствующих трансформаций
            Recalculate(doc, shaft);
        }

        // загрузка даннных для привязки из шага вала
        private void LoadData(Document doc, ShaftOperation shaft)
        {
            // If the step is not found, or EdgeSide is neither Left nor Right, OffsetValue_mm
            // keeps its previous value.
            var step = shaft.Input.Geometry.SelectHandledList(Location).GetById(ShaftStepId);
            if (step == null) return;
            if(EdgeSide == EditedEdge.Left)
            {
                var offset = step.Body.StartBindingInfo.BindingOffset.In_mm();
                this.OffsetValue_mm = offset;
            }
            else if(EdgeSide == EditedEdge.Right)
            {
                var offset = step.Body.EndBindingInfo.BindingOffset.In_mm();
                this.OffsetValue_mm = offset;
            }
        }

        internal override bool IsBindingSource(ShaftEdgeBindingInfoBase edgeBinding)
        {
            // Matches edge bindings to an LCS with the same id as this binding's LCS.
            return (edgeBinding is ShaftEdgeBindingInfo_ToLCS lcs) && lcs.BindingLCSId == this.LCSObjectId;
        }
    }
}
