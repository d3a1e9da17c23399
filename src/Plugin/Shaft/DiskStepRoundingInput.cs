namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Edge of a groove of a disk step with a rounding; it keeps the diameter of the groove it
    /// belongs to, and converts only to the other edge kinds of disk steps.
    /// </summary>
    public class DiskStepRoundingInput : RoundingInput
    {
        internal override EdgeElements Type => EdgeElements.DiskStepRounding;

        public DiskStepEdgeLocation Location { get; set; }

        public DiskStepRoundingInput() { }

        internal DiskStepRoundingInput(DiskStepEdgeLocation location, ShaftStepInput ownerStep, EditedEdge edgeSide) : base(ownerStep, edgeSide)
        {
            Location = location;
        }

        public override EdgeElementInputBase ConvertTo(EdgeElements newType)
        {
            EdgeElementInputBase result;
            switch (newType)
            {
                case EdgeElements.DiskStepNoEdge:
                    result = this is DiskStepNoEdgeInput ? this : new DiskStepNoEdgeInput(Location, GetOwnerStep(), EdgeSide);
                    break;
                case EdgeElements.DiskStepRounding:
                    result = this is DiskStepRoundingInput ? this : new DiskStepRoundingInput(Location, GetOwnerStep(), EdgeSide);
                    break;
                case EdgeElements.DiskStepChamfer:
                    result = this is DiskStepChamferInput ? this : new DiskStepChamferInput(Location, GetOwnerStep(), EdgeSide);
                    break;
                default:
                    return this;
            }
            result.IsActive = IsActive;
            return result;
        }
    }
}
