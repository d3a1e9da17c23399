
/*
 * Base for analysis grids that start hidden and must each supply a StandardAnalysisTable through
 * GetTable.
 */
namespace TFlex.Gears.Plugin
{
    internal abstract class StandardAnalysisGridControl : AnalysisGridControl
    {
        public abstract StandardAnalysisTable GetTable();

        protected StandardAnalysisGridControl() : base()
        {            
            IsVisible = false;
        }
    }
}
