/*
 * Fills the numerical-computation results grid, or hides it entirely when no numerical result was
 * computed. Visibility of individual columns is not changed here.
 */
namespace TFlex.Gears.Plugin
{
	class NumericalComputationTable : StandardAnalysisTable
	{
		private readonly NumericalStandardAnalysisGrid _grid;

		public NumericalComputationTable(NumericalStandardAnalysisGrid grid) : base(grid)
		{
			_grid = grid;
		}

		public override void ShowResults(ComputedData data, DialogData dialogData)
		{
			NumericalComputationData results = data.NumericalGeometricalData;
			// A null numerical result hides the grid and skips filling.
			if (results == null)
			{
				_grid.IsVisible = false;
				return;
			}

			_grid.IsVisible = true;

			// The lower-limit teeth count goes into a list row, while the upper limit has its own
			// limit row.
			_grid.NumberTeethInGeneralNormalList.Fill(results.NumberTeethInGeneralNormalForLowerLimit);
			_grid.LimitNumberTeethInGeneralNormalUpper.Fill(results.NumberTeethInGeneralNormalForUpperLimit);
			_grid.LimitSizeDUpper.Fill(results.SizeDForUpperLimit);
			_grid.LimitSizeDLower.Fill(results.SizeDForLowerLimit);
			_grid.LengthChord.Fill(results.LengthChord);
			_grid.HeightChord.Fill(results.HeightChord);
			_grid.LengthNormalChord.Fill(results.LengthNormalChord);
			_grid.HeightNormalChord.Fill(results.HeightNormalChord);
			_grid.DimensionM.Fill(results.DimensionM);
			_grid.Depth.Fill(results.Depth);
			_grid.GeneralNormalLength.Fill(results.GeneralNormalLength);
		}
	}
}
