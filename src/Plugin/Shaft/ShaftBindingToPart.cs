/*
 * Abstract base for bindings that tie a chosen edge of a shaft step to a part. It holds the step
 * id, its location, the edge side, and the step's start, end and length as millimetre parameters,
 * plus an index of the selected item. Assign copies all of these, together with reversal and
 * offset, and gives the target its own copies of the transformations. Subclasses supply Type,
 * Recalculate, IsBindingSource and LoadData.
 */
using System.Xml.Serialization;
using TFlex.Model;
using TFlex.Model.Units;
using TFlex.Gears.Plugin.ProxyObjects;

namespace TFlex.Gears.Plugin.Shaft
{
    public abstract class ShaftBindingToPart : ShaftBindingInfo
    {
        /// <summary>
        /// Public backing field of SelectedItem; writes to either one change the same value.
        /// </summary>
        public int _selectedItem = 0;

        public EditedEdge EdgeSideOfShaftStep { get; set; } = EditedEdge.Left;

        /// <summary>
        /// Смещение шага от левого торца вала
        /// </summary>
        public DoubleUnitParameter StepStart { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);

        public int ShaftStepId { get; set; } = 0;

        public StepLocation Location { get; set; } = StepLocation.External;
        public int SelectedItem { get => _selectedItem; set => _selectedItem = value; }

        public DoubleUnitParameter StepEnd { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);

        public DoubleUnitParameter StepLength { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);

        public override bool IsSetManualy => false;

        internal override bool IsAllowedMainBinding => false;

        public ShaftBindingToPart() { }

        public override void Assign(ShaftBindingInfo other)
        {
            // Any ShaftBindingToPart subtype is accepted as the source, and the call does nothing
            // for other binding kinds. Unlike the LCS step binding, this copy includes IsReversed
            // and the transformation list.
            if (other is ShaftBindingToPart bindToPart)
            {
                this.EdgeSideOfShaftStep = bindToPart.EdgeSideOfShaftStep;
                this.LCSObjectId = bindToPart.LCSObjectId;
                this.Location = bindToPart.Location;
                this.ShaftFragmentShift.Assign(bindToPart.ShaftFragmentShift, false);

                this.StepStart.Assign(bindToPart.StepStart, false);
                this.StepEnd.Assign(bindToPart.StepEnd , false);
                this.StepLength.Assign(bindToPart.StepLength, false);
                this.ShaftStepId = bindToPart.ShaftStepId;
                this.SelectedItem = bindToPart.SelectedItem;
                this.LeadingAxis = bindToPart.LeadingAxis;
                this.OffsetValue_mm = bindToPart.OffsetValue_mm;
                this.IsReversed = bindToPart.IsReversed;

                this.Transformations.Clear();
                foreach (Transformations trans in other.Transformations)
                {
                    var copyTrans = new Transformations();
                    copyTrans.Assign(trans);
                    Transformations.Add(copyTrans);
                }
            }
        }

        internal abstract void LoadData(Document doc, ShaftOperation shaft);

        /// <summary>
        /// The base version only sets the index back to 0 and does not use the document; subclasses
        /// may override it.
        /// </summary>
        internal virtual void ResetSelectedItem(Document doc)
        {
            this.SelectedItem = 0;
        }

        internal virtual void SetSelectedItem(int selectedItem) 
        {
            this.SelectedItem = selectedItem;
        }
    }
}
