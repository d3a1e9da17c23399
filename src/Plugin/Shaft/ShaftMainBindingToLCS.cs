/*
 * Main binding that places the whole shaft relative to an LCS given by id. It is the only subtype
 * in these files that reports both IsAllowedMainBinding and IsSetManualy as true. The conversion
 * constructors turn a gearing, wheel, shaft or step binding into a main binding. They copy its
 * reversal, fragment shift, leading axis and offset. All but one of them also copy the source's
 * LCS with TFlexUtils.CopyLCS and point to that copy. Recalculate does not recompute the shift: it
 * rebuilds the transformations from the stored ShaftFragmentShift and rebinds the shaft.
 */
using System;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Shaft
{
    public class ShaftMainBindingToLCS : ShaftBindingInfo
    {
        public override ShaftBindingTypes Type => ShaftBindingTypes.ToLcsAsMain;
        internal override bool IsAllowedMainBinding => true;

        public override bool IsSetManualy => true;

        public ShaftMainBindingToLCS() { }

        public ShaftMainBindingToLCS(LCS lcs)
        {
            this.LCSObjectId = lcs.GetObjectId();
        }

        public ShaftMainBindingToLCS(ShaftMainBindingToLCS other) 
        {
            this.Assign(other);
        }

        /// <summary>
        /// The LCS found by id is cast to PointsLCS and duplicated. The new binding then refers to
        /// the duplicate, not to the gearing's own LCS.
        /// </summary>
        public ShaftMainBindingToLCS(ShaftBindingToGearing geairngBind, Document doc) 
        {
            var gearCs = doc.GetObjectById((ObjectId)geairngBind.LCSObjectId) as PointsLCS;
            var copyLCS = TFlexUtils.CopyLCS(doc, gearCs, false);

            this.LCSObjectId = copyLCS.GetObjectId();
            this.IsReversed = geairngBind.IsReversed;
            this.ShaftFragmentShift.Assign(geairngBind.ShaftFragmentShift, false);
            this.LeadingAxis = geairngBind.LeadingAxis;
            this.OffsetValue_mm = geairngBind.OffsetValue_mm;
        }

        /// <summary>
        /// Unlike the constructor that also takes a Document, this one copies no LCS. Both bindings
        /// keep the same LCSObjectId.
        /// </summary>
        public ShaftMainBindingToLCS(ShaftStepBindingToLCS stepBind) 
        {
            this.LCSObjectId = stepBind.LCSObjectId;
            this.IsReversed = stepBind.IsReversed;
            this.ShaftFragmentShift.Assign(stepBind.ShaftFragmentShift, false);
            this.LeadingAxis = stepBind.LeadingAxis;
            this.OffsetValue_mm = stepBind.OffsetValue_mm;
        }

        public ShaftMainBindingToLCS(ShaftStepBindingToLCS bindToGear, Document doc) 
        {
            var gearCs = doc.GetObjectById((ObjectId)bindToGear.LCSObjectId) as PointsLCS;
            var copyLCS = TFlexUtils.CopyLCS(doc, gearCs, false);

            this.LCSObjectId = copyLCS.GetObjectId();
            this.IsReversed = bindToGear.IsReversed;
            this.ShaftFragmentShift.Assign(bindToGear.ShaftFragmentShift, false);
            this.LeadingAxis = bindToGear.LeadingAxis;
            this.OffsetValue_mm = bindToGear.OffsetValue_mm;
        }

        public ShaftMainBindingToLCS(ShaftBindingToWheel wheelBinding, Document doc) 
        {
            var gearCs = doc.GetObjectById((ObjectId)wheelBinding.LCSObjectId) as PointsLCS;
            var copyLCS = TFlexUtils.CopyLCS(doc, gearCs, false);

            this.LCSObjectId = copyLCS.GetObjectId();
            this.IsReversed = wheelBinding.IsReversed;
            this.ShaftFragmentShift.Assign(wheelBinding.ShaftFragmentShift, false);
            this.LeadingAxis = wheelBinding.LeadingAxis;
            this.OffsetValue_mm = wheelBinding.OffsetValue_mm;
        }

        public ShaftMainBindingToLCS(ShaftBindingToShaft shaftBinding, Document doc) 
        {
            var lcs = doc.GetObjectById((ObjectId)shaftBinding.LCSObjectId) as PointsLCS;
            var copyLCS = TFlexUtils.CopyLCS(doc, lcs, false);

            this.LCSObjectId = copyLCS.GetObjectId();
            this.IsReversed = shaftBinding.IsReversed;
            this.ShaftFragmentShift.Assign(shaftBinding.ShaftFragmentShift, false);
            this.LeadingAxis = shaftBinding.LeadingAxis;
            this.OffsetValue_mm = shaftBinding.OffsetValue_mm;
        }

        /// <summary>
        /// Copies only when the source is also a main LCS binding. The fragment shift is the one
        /// parameter here assigned with the flag set to true.
        /// </summary>
        public override void Assign(ShaftBindingInfo other)
        {
            if (other is ShaftMainBindingToLCS otherBind)
            {
                this.LCSObjectId = otherBind.LCSObjectId;
                this.IsReversed = otherBind.IsReversed;
                this.ShaftFragmentShift.Assign(otherBind.ShaftFragmentShift, true);
                this.LeadingAxis = otherBind.LeadingAxis;
                this.OffsetValue_mm = otherBind.OffsetValue_mm;

                this.Transformations.Clear();
                foreach (Transformations trans in other.Transformations)
                {
                    var copyTrans = new Transformations();
                    copyTrans.Assign(trans);
                    this.Transformations.Add(copyTrans);
                }
            }
        }

        /// <summary>
        /// Uses the current ShaftFragmentShift as it is, so a shift inherited from a converted
        /// binding is kept after recalculation.
        /// </summary>
        internal override void Recalculate(Document doc, ShaftOperation shaft)
        {
            UpdateTransformations();
            SetBindingObject(doc, shaft);
        }

        internal override bool IsBindingSource(ShaftEdgeBindingInfoBase edgeBinding)
        {
            // A main binding is the source of an edge binding only when that edge binding targets
            // an LCS with the same id.
            return (edgeBinding is ShaftEdgeBindingInfo_ToLCS lcs) && lcs.BindingLCSId == this.LCSObjectId;
        }
    }

}
