/*
 * Builds a table parameter from an existing one, adds two text values, and includes it in the
 * report.
 */
namespace TFlex.Gears.Plugin
{
	public class PsTableValueParameter : PsTableParameter
	{
		public string Value { get; set; }
		public string SecondValue { get; set; }

		public PsTableValueParameter(PsTableParameter parameter)
			: base(parameter)
		{
			IncludeInReport = true;
		}
	}
}
