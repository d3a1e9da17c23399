namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Fills one standard's results grid from the computed data and shows the rows that apply.
    /// </summary>
    internal abstract class StandardAnalysisTable
    {
        private readonly StandardAnalysisGridControl _grid;

        protected StandardAnalysisTable(StandardAnalysisGridControl grid)
        {
            _grid = grid;
        }

        public abstract void ShowResults(ComputedData data, DialogData dialogData);

        /// <summary>
        /// The grid's own visibility for the edit mode and build type; the standards apply their
        /// own rules after this.
        /// </summary>
        public virtual void UpdateControlsVisibility(DialogData dialogData)
        {
            _grid.UpdateControlsVisibility(dialogData.GearEditMode, dialogData.BuildType3D);
        }
    }
}
