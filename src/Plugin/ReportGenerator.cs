/*
 * Turns a finished FastReport report into a file and opens it, and provides row and table helpers
 * for spline joint reports. Each exporter describes its output through GetInfo and writes it in
 * Export. Both exporters render the report as a single HTML page with embedded pictures. The HTML
 * exporter writes that page to the path. The PDF exporter renders it into memory and converts the
 * HTML with SelectPdf into an A4 PDF/A file. SimpleTextRow formats "name: value" lines, and the
 * spline strength filler adds a pass/fail table chosen by the calculation standard.
 */
using System.IO;

using FastReport;
using SelectPdf;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Spline;

namespace TFlex.Gears.Plugin
{
	/// <summary>
	/// Filled in by an exporter's GetInfo: the extension for the output file and whether it should
	/// go to a temporary path.
	/// </summary>
	internal class ReportExportInfo
	{
		public bool UseTempPath { get; set; }
		public string Extension { get; set; }
	}

	internal class HtmlExporter : IReportExporter
	{
		public void Export(Report report, string path)
		{
			using (var export = new FastReport.Export.Html.HTMLExport
			{
				EmbedPictures = true,
				PageBreaks = false,
				SinglePage = true,
				SubFolder = false
			})
			{
				// FileMode.Create replaces any existing file at the path.
				using (var stream = new FileStream(path, FileMode.Create))
				{
					report.Export(export, stream);
					System.Diagnostics.Process.Start(path);
				}
			}
		}

		public void GetInfo(ReportExportInfo options)
		{
			// Only the HTML exporter asks for a temporary path. PdfExporter leaves UseTempPath as
			// the caller set it.
			options.UseTempPath = true;
			options.Extension = ".html";
		}
	}
	
	internal class PdfExporter : IReportExporter
	{
		public void Export(Report report, string path)
		{
			using (var export = new FastReport.Export.Html.HTMLExport
			{
				EmbedPictures = true,
				SinglePage = true,
				PageBreaks = false,
				SubFolder = false
			})
			{
				// The intermediate HTML stays in memory because only the PDF is saved to the path.
				using (var stream = new MemoryStream())
				{
					report.Export(export, stream);
					// Disposing the reader also disposes the memory stream underneath it.
					using (StreamReader sr = new StreamReader(stream))
					{
						// Export leaves the position at the end of the written data. Without
						// rewinding, ReadToEnd would return an empty string and the PDF would be
						// blank.
						stream.Seek(0, SeekOrigin.Begin);
						string stringStream = sr.ReadToEnd();
						// Fonts are embedded for PDF/A, and images are kept from being split
						// across page breaks.
						HtmlToPdf converter = new HtmlToPdf
						{
							Options =
							{
								KeepImagesTogether = true,
								EmbedFonts = true,
								PdfStandard = PdfStandard.PdfA,
								MarginTop = 15,
								MarginLeft = 15,
								PdfPageSize = PdfPageSize.A4
							}
						};
						var pdf = converter.ConvertHtmlString(stringStream);
						pdf.Save(path);
						// Close releases the converted document once it is saved and before the
						// file is opened.
						pdf.Close();
						System.Diagnostics.Process.Start(path);
					}
				}
			}
		}

		public void GetInfo(ReportExportInfo options)
		{
			options.Extension = ".pdf";
		}
	}

	internal class SimpleTextRow
	{
		public string Text { get; }

		public SimpleTextRow(string name, string value)
		{
			// Name and value are joined by a colon and a space; for example, "Module" and "2" give
			// "Module: 2".
			Text = name + ": " + value;
		}

		public SimpleTextRow(string name, double value)
		{
			Text = name + ": " + value.ToString(3, false);
		}

		public SimpleTextRow(string text)
		{
			Text = text;
		}
	}

	internal class SplineStrengthResultReportFiller : ISplineReportFiller
	{
		public bool CanFill(ReportChapterBase chapters)
		{
			// A chapter of another type, or a null chapter, gives false through the
			// null-conditional chain, as does a spline chapter whose strength result is unchecked.
			var chapter = chapters as SplineJointReportChapter;
			return chapter?.StrengthResult.IsChecked ?? false;
		}

		public void FillReport(ReportTemplateBuilder builder, TFlex.Gears.Plugin.ProxyObjects.SplineJoint spline)
		{
			// Any other standard is tried as DIN 5466; one whose method is not DIN 5466 adds no table.
			switch (spline.Input.StrengthInput.CalculationStandard)
			{
				case CalculationStandards.GOST21425:
					StrengthCalcByGost21425(ref builder, spline);
					break;
				case CalculationStandards.Anuriev:
					StrengthCalcByAnuriev(ref builder, spline);
					break;
				case CalculationStandards.Niemann:
					StrengthCalcByNiemann(ref builder, spline);
					break;
				default:
					StrengthCalcByDIN5466(ref builder, spline);
					break;
			}
		}

		private void StrengthCalcByGost21425(ref ReportTemplateBuilder builder,
			TFlex.Gears.Plugin.ProxyObjects.SplineJoint spline)
		{
			var gostCalc = spline.Input.StrengthInput.CalculationMethod as StressCalcGOST21425;
			// Each standard's method returns without adding a table when the configured
			// calculation method is not of the type it expects.
			if (gostCalc == null)
				return;
			var gost21425Checker = gostCalc.Output.StressChecker;
			var wearStressTitle = gost21425Checker.WearStressTitle;
			var bearingStressTitle = gost21425Checker.BearingStressTitle;
			var bearingTorqueTitle = gost21425Checker.BearingTorqueTitle;
			var wearTorqueTitle = gost21425Checker.WearTorqueTitle;
			var noWearTitle = gost21425Checker.NoWearTitle;
			var isWearStressPassMessage = gost21425Checker.IsWearStressPassedMessage;
			var isBearingStressPassMessage = gost21425Checker.IsBearingStressPassedMessage;
			var isBearingTorquePassMessage = gost21425Checker.IsBearingTorquePassedMessage;
			var isWearTorquePassMessage = gost21425Checker.IsWearTorquePassedMessage;
			var isNoWearPassMessage = gost21425Checker.IsNoWearPassedMessage;

			var table = new TwoColumnTable();
			var wearStress = new TwoColumnTableRow(wearStressTitle, isWearStressPassMessage);
			var bearingStress = new TwoColumnTableRow(bearingStressTitle, isBearingStressPassMessage);
			var bearingTorque = new TwoColumnTableRow(bearingTorqueTitle, isBearingTorquePassMessage);
			var wearTorque = new TwoColumnTableRow(wearTorqueTitle, isWearTorquePassMessage);
			var noWear = new TwoColumnTableRow(noWearTitle, isNoWearPassMessage);

			// Table order follows these AddRow calls, not the order the rows were built: bearing
			// stress, bearing torque, wear torque, wear stress, then no wear.
			table.AddRow(bearingStress);
			table.AddRow(bearingTorque);
			table.AddRow(wearTorque);
			table.AddRow(wearStress);
			table.AddRow(noWear);
			builder.AddTable(table);
		}

		private void StrengthCalcByAnuriev(ref ReportTemplateBuilder builder,
			TFlex.Gears.Plugin.ProxyObjects.SplineJoint spline)
		{
			var anurievCalc = spline.Input.StrengthInput.CalculationMethod as StressCalcAnuriev;
			if (anurievCalc == null)
				return;
			var anurievChecker = anurievCalc.Output.StressChecker;
			var table = new TwoColumnTable();
			// A single row pairing the checker's calculation title with its allowed message.
			var row = new TwoColumnTableRow(anurievChecker.StressCalculationTitle,
				anurievChecker.IsAllowedMessage);
			table.AddRow(row);
			builder.AddTable(table);
		}

		private void StrengthCalcByDIN5466(ref ReportTemplateBuilder builder,
			TFlex.Gears.Plugin.ProxyObjects.SplineJoint spline)
		{
			var din5466Calc = spline.Input.StrengthInput.CalculationMethod as StressCalcDIN5466;
			if (din5466Calc == null)
				return;
			var din5466Checker = din5466Calc.Output.StressChecker;
			var table = new TwoColumnTable();
			var shaftRow = new TwoColumnTableRow(din5466Checker.ShaftStressMessage,
				din5466Checker.IsShaftAllowedMessage);
			var hubRow = new TwoColumnTableRow(din5466Checker.HubStressMessage,
				din5466Checker.IsHubAllowedMessage);

			// Shaft first, then hub, each pairing a stress message with its pass message.
			table.AddRow(shaftRow);
			table.AddRow(hubRow);
			builder.AddTable(table);
		}

		private void StrengthCalcByNiemann(ref ReportTemplateBuilder builder,
			TFlex.Gears.Plugin.ProxyObjects.SplineJoint spline)
		{
			var niemannCalc = spline.Input.StrengthInput.CalculationMethod as StressCalcNiemann;
			if (niemannCalc == null)
				return;
			// Niemann results come from SafetyChecker rather than StressChecker, and report safety
			// factors instead of stresses.
			var niemannChecker = niemannCalc.Output.SafetyChecker;
			var shaftMessage = niemannChecker.ShaftBaseMessage;
			var hubMessage = niemannChecker.HubBaseMessage;
			var isShaftGreatMessage = niemannChecker.IsShaftSafetyFactorGreaterMessage;
			var isHubGreatMessage = niemannChecker.IsHubSafetyFactorGreaterMessage;

			var table = new TwoColumnTable();
			var shaftRow = new TwoColumnTableRow(shaftMessage, isShaftGreatMessage);
			var hubRow = new TwoColumnTableRow(hubMessage, isHubGreatMessage);
			table.AddRow(shaftRow);
			table.AddRow(hubRow);
			builder.AddTable(table);
		}

		public string GetTitle()
		{
			// The title is read from the plugin's resources, so it follows the resource culture.
			return Resources.IDS_SplineJoint_MainParams_StrengthResult;
		}
	}
}
