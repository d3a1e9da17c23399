/*
 * Groups the model-level choices for a bearing (the current and previous database selections,
 * type, positioning, operating conditions, model options and binding master) and copies them one
 * part at a time.
 */
namespace TFlex.Gears.Plugin.RollingBearing
{
    public class RollingBearingModelInput
    {
        // True, если мы открыли подшипник в режиме изменения параметров
        public bool IsInUpdateMode { get; set; }

        /// <summary>
        /// Each part is copied through its own Assign, so this instance keeps its own objects.
        /// IsInUpdateMode is not copied and keeps its current value.
        /// </summary>
        public void Assign(RollingBearingModelInput other)
        {
            this.DatabaseInput.Assign(other.DatabaseInput);
            this.PreviousDatabaseInput.Assign(other.PreviousDatabaseInput);
            this.TypeInput.Assign(other.TypeInput);
            this.Positioning.Assign(other.Positioning);
            this.OperatingConditions.Assign(other.OperatingConditions);
            this.ModelOptions.Assign(other.ModelOptions);
            this.BindingMaster.Assign(other.BindingMaster);
        }

        public RollingBearingDatabaseInput DatabaseInput { get; set; } = new RollingBearingDatabaseInput();
        /// <summary>
        /// A separate instance from DatabaseInput, so the two can hold different selections.
        /// </summary>
        public RollingBearingDatabaseInput PreviousDatabaseInput { get; set; } = new RollingBearingDatabaseInput();
        public RollingBearingTypeInput TypeInput { get; set; } = new RollingBearingTypeInput();
        public RollingBearingPositioning Positioning { get; set; } = new RollingBearingPositioning();
        public RollingBearingOperating OperatingConditions { get; set; } = new RollingBearingOperating();
        public RollingBearingModelOptions ModelOptions { get; set; } = new RollingBearingModelOptions();
        public RollingBearingBindingMaster BindingMaster { get; set; } = new RollingBearingBindingMaster();
    }
}
