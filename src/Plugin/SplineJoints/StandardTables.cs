/*
 * Loads the spline reference tables once, into a process-wide singleton, and exposes them to the
 * rest of the plugin. Tables with named columns are XML resources read into typed classes, whose
 * rows come from the attributes of Row elements under Rows in a ResourceTable root. The remaining
 * tables are read by TableReader as plain two-dimensional double arrays. Callers reach a table
 * through StandardTables.Instance and then look up a row by matching key values such as outer
 * diameter, module, tooth count or angle. A lookup with no match returns null in the basic tables
 * and an empty row in the inspection tables.
 */
using System.Linq;
using System.Xml.Serialization;

using TFlex.Gears.GeneralUtils;

using static TFlex.Gears.GeneralUtils.SerializeUtils;

namespace TFlex.Gears.Plugin.SplineJoints
{
	/// <summary>
	/// Every property is get-only and set once in the private constructor, so no table can be
	/// swapped after loading. The rows themselves stay mutable because the row classes have public
	/// setters.
	/// </summary>
	internal class StandardTables
	{
		public SplineTable Din5464 { get; }
		public SplineTableExtended Din5471 { get; }
		public SplineTableExtended Din5472 { get; }
		public SplineTable Gost1139Table1Light { get; }
		public SplineTable Gost1139Table2Medium { get; }
		public SplineTable Gost1139Table3Heavy { get; }
		public SplineTable Iso14Table1Light { get; }
		public SplineTable Iso14Table1Medium { get; }
		public SplineTableISO4156BallMeasure_Shaft ISO4156BallMeasure_Shaft { get; }
		public SplineTableISO4156BallMeasure_Hub ISO4156BallMeasure_Hub { get; }
		public SplineTableISO4156MeasureW ISO4156MeasureW { get; }
		public SplineTableInspectionDIN5480 DIN5480Inspection { get; }
		public SplineTableInspectionGOST6033 GOST6033Inspection { get; }

		/// <summary>
		/// Raw numeric tables. No type here describes what their rows and columns mean, so any
		/// indexing must match the layout of the resource content.
		/// </summary>
		public double[,] Gost21425Table2Att { get; }
		public double[,] Gost21425Table3Att { get; }
		public double[,] OST100092 { get; }
		public double[,] DIN5481 { get; }
		public double[,] GOST6033 { get; }
		public double[,] OST100086 { get; }
		public double[,] DIN5480 { get; }
		public double[,] ISO4156 { get; }
		public double[,] ISO4156Deviations { get; }
		public double[,] ISO4156_1Table5 { get; }
		public double[,] GOST6033Table34 { get; }
		public double[,] GOST6033Table35 { get; }
		public double[,] DIN5480Table7_1 { get; }
		public double[,] DIN5480Table7_2 { get; }

		/// <summary>
		/// Initialized with the type, so every table is loaded on the first access to Instance. An
		/// exception from any load surfaces at that point, wrapped in a
		/// TypeInitializationException, and every later access to the type fails the same way.
		/// </summary>
		public static StandardTables Instance { get; } = new StandardTables();
		private StandardTables()
		{
			// Resource names come from GetName; for example, GetName("DIN5464") yields
			// "SplineJoints.DIN5464". The type argument sets which class the loaded table is
			// returned as.
			Din5464 = LoadXmlResource<SplineTable>(GetName("DIN5464"));
			Din5471 = LoadXmlResource<SplineTableExtended>(GetName("DIN5471"));
			Din5472 = LoadXmlResource<SplineTableExtended>(GetName("DIN5472"));
			Gost1139Table1Light = LoadXmlResource<SplineTable>(GetName("Gost1139_Table1Light"));
			Gost1139Table2Medium = LoadXmlResource<SplineTable>(GetName("Gost1139_Table2Medium"));
			Gost1139Table3Heavy = LoadXmlResource<SplineTable>(GetName("Gost1139_Table3Heavy"));
			Iso14Table1Light = LoadXmlResource<SplineTable>(GetName("ISO14_Table1Light"));
			Iso14Table1Medium = LoadXmlResource<SplineTable>(GetName("ISO14_Table1Medium"));
			ISO4156BallMeasure_Shaft = LoadXmlResource<SplineTableISO4156BallMeasure_Shaft>(GetName("ISO4156BallMeasure_Shaft"));
			ISO4156BallMeasure_Hub = LoadXmlResource<SplineTableISO4156BallMeasure_Hub>(GetName("ISO4156BallMeasure_Hub"));
			ISO4156MeasureW = LoadXmlResource<SplineTableISO4156MeasureW>(GetName("ISO4156MeasureW"));
			DIN5480Inspection = LoadXmlResource<SplineTableInspectionDIN5480>(GetName("DIN5480Inspection"));
			GOST6033Inspection = LoadXmlResource<SplineTableInspectionGOST6033>(GetName("GOST6033Inspection"));


			// Unlike the XML tables, these names are passed as given, without the SplineJoints
			// prefix. Several differ from their property names: DIN5481 reads "Din5481",
			// ISO4156Deviations reads "ISO4156DeviationAllowance", and DIN5480Table7_1 and
			// DIN5480Table7_2 read "DIN5480Table7Part1" and "DIN5480Table7Part2".
			TableReader tableReader = new TableReader();
			Gost21425Table2Att = tableReader.ReadDoubleArray("Gost21425Table2Att");
			Gost21425Table3Att = tableReader.ReadDoubleArray("Gost21425Table3Att");
			OST100092 = tableReader.ReadDoubleArray("OST100092");
			DIN5481 = tableReader.ReadDoubleArray("Din5481");
			GOST6033 = tableReader.ReadDoubleArray("GOST6033");
			OST100086 = tableReader.ReadDoubleArray("OST100086");
			DIN5480 = tableReader.ReadDoubleArray("DIN5480");
			ISO4156 = tableReader.ReadDoubleArray("ISO4156");
			ISO4156_1Table5 = tableReader.ReadDoubleArray("ISO4156_1Table5");
			ISO4156Deviations = tableReader.ReadDoubleArray("ISO4156DeviationAllowance");
			GOST6033Table34 = tableReader.ReadDoubleArray("Gost6033Table34");
			GOST6033Table35 = tableReader.ReadDoubleArray("Gost6033Table35");
			DIN5480Table7_1 = tableReader.ReadDoubleArray("DIN5480Table7Part1");
			DIN5480Table7_2 = tableReader.ReadDoubleArray("DIN5480Table7Part2");
		}
		private static string GetName(string resourceName) => $"SplineJoints.{resourceName}";
	}

	/// <summary>
	/// Every table class in this file shares the ResourceTable root and a Rows element of Row
	/// items. One resource format therefore serves all of them, and only the row attributes differ.
	/// </summary>
	[XmlRoot(ElementName = "ResourceTable")]
	public class SplineTable
	{
		[XmlArray("Rows"), XmlArrayItem("Row")]
		public SplineTableRow[] Rows { get; set; } = new SplineTableRow[] { };

		/// <summary>
		/// Returns the first row whose OuterDiam equals the diameter by Utils.DoublesAreEqual, or
		/// null when none matches. Callers must check for null, unlike the FindRow methods below,
		/// which return an empty row.
		/// </summary>
		internal SplineTableRow FindRowByDiameter(double diameter) =>
			Rows.FirstOrDefault(row => Utils.DoublesAreEqual(row.OuterDiam, diameter));

	}
	[XmlRoot(ElementName = "ResourceTable")]
	public class SplineTableISO4156BallMeasure_Shaft
	{
		[XmlArray("Rows"), XmlArrayItem("Row")]
		public SplineInspectionISO4156BallMeasure_ShaftRow[] Rows { get; set; } = new SplineInspectionISO4156BallMeasure_ShaftRow[] { };

		/// <summary>
		/// All three keys must match. When no row matches, a new row is returned with every value
		/// at 0, so a missed lookup reads as zero measurements instead of throwing. Example:
		/// FindRow(30, 2, 99) with no row for 99 teeth gives BallDre 0 and FactorKe 0. If several
		/// rows match, the first in resource order wins.
		/// </summary>
		internal SplineInspectionISO4156BallMeasure_ShaftRow FindRow(double angle, double module, double teethNumber) =>

			Rows.FirstOrDefault(row => Utils.DoublesAreEqual(row.Module, module) &&
			Utils.DoublesAreEqual(row.TeethNumber, teethNumber) && Utils.DoublesAreEqual(row.Angle, angle)) ?? new SplineInspectionISO4156BallMeasure_ShaftRow();
	}
	[XmlRoot(ElementName = "ResourceTable")]
	public class SplineTableISO4156BallMeasure_Hub
	{
		[XmlArray("Rows"), XmlArrayItem("Row")]
		public SplineInspectionISO4156BallMeasure_HubRow[] Rows { get; set; } = new SplineInspectionISO4156BallMeasure_HubRow[] { };

		/// <summary>
		/// Uses the same three-key match and zero-filled fallback as the shaft table, but returns
		/// hub rows.
		/// </summary>
		internal SplineInspectionISO4156BallMeasure_HubRow FindRow(double angle, double module, double teethNumber) =>

			Rows.FirstOrDefault(row => Utils.DoublesAreEqual(row.Module, module) &&
			Utils.DoublesAreEqual(row.TeethNumber, teethNumber) && Utils.DoublesAreEqual(row.Angle, angle)) ?? new SplineInspectionISO4156BallMeasure_HubRow();
	}

	[XmlRoot(ElementName = "ResourceTable")]
	public class SplineTableISO4156MeasureW
	{
		[XmlArray("Rows"), XmlArrayItem("Row")]
		public SplineInspectionISO4156MeasureWRow[] Rows { get; set; } = new SplineInspectionISO4156MeasureWRow[] { };

		/// <summary>
		/// Uses the same three-key match and zero-filled fallback as the ball-measure tables,
		/// returning rows that have no ball diameter column.
		/// </summary>
		internal SplineInspectionISO4156MeasureWRow FindRow(double angle, double module, double teethNumber) =>

			Rows.FirstOrDefault(row => Utils.DoublesAreEqual(row.Module, module) &&
			Utils.DoublesAreEqual(row.TeethNumber, teethNumber) && Utils.DoublesAreEqual(row.Angle, angle)) ?? new SplineInspectionISO4156MeasureWRow();
	}

	[XmlRoot(ElementName = "ResourceTable")]
	public class SplineTableInspectionDIN5480
	{
		[XmlArray("Rows"), XmlArrayItem("Row")]
		public SplineInspectionDIN5480Row[] Rows { get; set; } = new SplineInspectionDIN5480Row[] { };

		/// <summary>
		/// Matches RangeDiameter, module and tooth count together. The parameters come diameter
		/// first and take no angle, unlike the ISO lookups. A miss returns an all-zero row.
		/// </summary>
		internal SplineInspectionDIN5480Row FindRow(double diameter, double module, double teethNumber) =>

			Rows.FirstOrDefault(row => Utils.DoublesAreEqual(row.RangeDiameter, diameter) &&
			Utils.DoublesAreEqual(row.Module, module) && Utils.DoublesAreEqual(row.TeethNumber, teethNumber)) ?? new SplineInspectionDIN5480Row();
	}

	[XmlRoot(ElementName = "ResourceTable")]
	public class SplineTableInspectionGOST6033
	{
		[XmlArray("Rows"), XmlArrayItem("Row")]
		public SplineInspectionGOST6033Row[] Rows { get; set; } = new SplineInspectionGOST6033Row[] { };

		/// <summary>
		/// Compares only range diameter and module, so when several rows share both, the first in
		/// resource order wins. A miss yields an all-zero row.
		/// </summary>
		internal SplineInspectionGOST6033Row FindRow(double rangeDiameter, double module) =>

			Rows.FirstOrDefault(row => Utils.DoublesAreEqual(row.RangeDiameter, rangeDiameter) &&
			Utils.DoublesAreEqual(row.Module, module)) ?? new SplineInspectionGOST6033Row();
	}

	/// <summary>
	/// Each row attribute maps one-to-one onto a property by name, using the resource's own
	/// spellings. Renaming an XmlAttribute without changing the resources leaves that property at 0
	/// when loading, with no error.
	/// </summary>
	public class SplineTableRow
	{
		[XmlAttribute("ID")]
		public int Id { get; set; }
		[XmlAttribute("OuterDiam")]
		public double OuterDiam { get; set; }
		[XmlAttribute("TeethNumber")]
		public double TeethNumber { get; set; }
		[XmlAttribute("InnerDiam")]
		public double InnerDiam { get; set; }
		[XmlAttribute("TeethWidth")]
		public double TeethWidth { get; set; }
		[XmlAttribute("GrooveBottomDiam")]
		public double GrooveBottomDiam { get; set; }
		[XmlAttribute("BootomWidth_a")]
		public double BootomWidthA { get; set; }
		[XmlAttribute("HubToothChamfer")]
		public double HubToothChamfer { get; set; }
		[XmlAttribute("ShaftToothChamfer")]
		public double ShaftToothChamfer { get; set; }
		[XmlAttribute("HubToothRounding")]
		public double HubToothRounding { get; set; }
		[XmlAttribute("ShaftToothRounding")]
		public double ShaftToothRounding { get; set; }
	}

	[XmlRoot(ElementName = "ResourceTable")]
	public class SplineTableExtended
	{
		[XmlArray("Rows"), XmlArrayItem("Row")]
		public SplineTableRowExtended[] Rows { get; set; } = new SplineTableRowExtended[] { };

		/// <summary>
		/// Uses the same null-on-miss lookup as SplineTable.FindRowByDiameter, but returns rows
		/// that also carry the extended fields.
		/// </summary>
		internal SplineTableRowExtended FindRowByDiameter(double diameter) =>
			Rows.FirstOrDefault(row => Utils.DoublesAreEqual(row.OuterDiam, diameter));

	}

	/// <summary>
	/// Inherits every base attribute, so an extended Row carries the plain columns plus these four.
	/// </summary>
	public class SplineTableRowExtended : SplineTableRow
	{
		[XmlAttribute("Distance_h")]
		public double DistanceH { get; set; }
		[XmlAttribute("Height_n")]
		public double HeightN { get; set; }
		[XmlAttribute("Width_m")]
		public double WidthM { get; set; }
		[XmlAttribute("GrooveBottomRounding")]
		public double GrooveBottomRounding { get; set; }
	}

	/// <summary>
	/// Each shaft row pairs a ball diameter with a min/max measurement for each of h4 to h7, plus a
	/// factor. The hub row below mirrors it with capital H names, BallDri and FactorKi.
	/// </summary>
	public class SplineInspectionISO4156BallMeasure_ShaftRow
	{
		[XmlAttribute("Module")]
		public double Module { get; set; }
		[XmlAttribute("Angle")]
		public double Angle { get; set; }
		[XmlAttribute("TeethNumber")]
		public double TeethNumber { get; set; }
		[XmlAttribute("BallDre")]
		public double BallDre { get; set; }
		[XmlAttribute("BallMeasure_h4min")]
		public double BallMeasure_h4min { get; set; }
		[XmlAttribute("BallMeasure_h4max")]
		public double BallMeasure_h4max { get; set; }
		[XmlAttribute("BallMeasure_h5min")]
		public double BallMeasure_h5min { get; set; }
		[XmlAttribute("BallMeasure_h5max")]
		public double BallMeasure_h5max { get; set; }
		[XmlAttribute("BallMeasure_h6min")]
		public double BallMeasure_h6min { get; set; }
		[XmlAttribute("BallMeasure_h6max")]
		public double BallMeasure_h6max { get; set; }
		[XmlAttribute("BallMeasure_h7min")]
		public double BallMeasure_h7min { get; set; }
		[XmlAttribute("BallMeasure_h7max")]
		public double BallMeasure_h7max { get; set; }
		[XmlAttribute("FactorKe")]
		public double FactorKe { get; set; }
	}
	public class SplineInspectionISO4156BallMeasure_HubRow
	{
		[XmlAttribute("Module")]
		public double Module { get; set; }
		[XmlAttribute("Angle")]
		public double Angle { get; set; }
		[XmlAttribute("TeethNumber")]
		public double TeethNumber { get; set; }
		[XmlAttribute("BallDri")]
		public double BallDri { get; set; }
		[XmlAttribute("BallMeasure_H4min")]
		public double BallMeasure_H4min { get; set; }
		[XmlAttribute("BallMeasure_H4max")]
		public double BallMeasure_H4max { get; set; }
		[XmlAttribute("BallMeasure_H5min")]
		public double BallMeasure_H5min { get; set; }
		[XmlAttribute("BallMeasure_H5max")]
		public double BallMeasure_H5max { get; set; }
		[XmlAttribute("BallMeasure_H6min")]
		public double BallMeasure_H6min { get; set; }
		[XmlAttribute("BallMeasure_H6max")]
		public double BallMeasure_H6max { get; set; }
		[XmlAttribute("BallMeasure_H7min")]
		public double BallMeasure_H7min { get; set; }
		[XmlAttribute("BallMeasure_H7max")]
		public double BallMeasure_H7max { get; set; }
		[XmlAttribute("FactorKi")]
		public double FactorKi { get; set; }
	}

	/// <summary>
	/// Keyed like the ball-measure rows, by module, angle and tooth count, but with no ball
	/// diameter column.
	/// </summary>
	public class SplineInspectionISO4156MeasureWRow
	{
		[XmlAttribute("Module")]
		public double Module { get; set; }
		[XmlAttribute("Angle")]
		public double Angle { get; set; }
		[XmlAttribute("TeethNumber")]
		public double TeethNumber { get; set; }
		[XmlAttribute("BallMeasure_h4min")]
		public double BallMeasure_h4min { get; set; }
		[XmlAttribute("BallMeasure_h4max")]
		public double BallMeasure_h4max { get; set; }
		[XmlAttribute("BallMeasure_h5min")]
		public double BallMeasure_h5min { get; set; }
		[XmlAttribute("BallMeasure_h5max")]
		public double BallMeasure_h5max { get; set; }
		[XmlAttribute("BallMeasure_h6min")]
		public double BallMeasure_h6min { get; set; }
		[XmlAttribute("BallMeasure_h6max")]
		public double BallMeasure_h6max { get; set; }
		[XmlAttribute("BallMeasure_h7min")]
		public double BallMeasure_h7min { get; set; }
		[XmlAttribute("BallMeasure_h7max")]
		public double BallMeasure_h7max { get; set; }
		[XmlAttribute("FactorKi")]
		public double FactorKi { get; set; }
	}

	/// <summary>
	/// Keyed by RangeDiameter, Module and TeethNumber for SplineTableInspectionDIN5480.FindRow. The
	/// other attributes hold the ball sizes, measures and factors for shaft and hub.
	/// </summary>
	public class SplineInspectionDIN5480Row
	{
		[XmlAttribute("RangeDiameter")]
		public double RangeDiameter { get; set; }
		[XmlAttribute("TeethNumber")]
		public double TeethNumber { get; set; }
		[XmlAttribute("BallDmHub")]
		public double BallDmHub { get; set; }
		[XmlAttribute("ShaftMeasureM2")]
		public double HubMeasureM2 { get; set; }
		[XmlAttribute("FactorAm2")]
		public double FactorAm2 { get; set; }
		[XmlAttribute("BallDmShaft")]
		public double BallDmShaft { get; set; }
		[XmlAttribute("ShaftMeasureM1")]
		public double ShaftMeasureM1 { get; set; }
		[XmlAttribute("FactorAm1")]
		public double FactorAm1 { get; set; }
		[XmlAttribute("MeasureTeethNumberk")]
		public double MeasureTeethNumberk { get; set; }
		[XmlAttribute("MeasureWk")]
		public double MeasureWk { get; set; }
		[XmlAttribute("Module")]
		public double Module { get; set; }
		[XmlAttribute("MeasureW")]
		public double MeasureW { get; set; }
	}
}
