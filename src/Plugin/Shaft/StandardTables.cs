/*
 * Loads the shaft standard tables from embedded resources once and exposes them through one shared
 * instance. Plain numeric tables come back as two-dimensional double arrays. The center-hole
 * tables are deserialized from XML into typed rows whose properties are bound to XML attributes.
 * Each row type maps numeric parameter codes to a RealParameter in millimetres or degrees through
 * GetParameter and returns null for codes it does not know; four row types return null for every
 * code. Some parameters are derived from two columns, and some are fixed angles that are not read
 * from the table.
 */
using System.Xml.Serialization;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
	internal class StandardTables
	{
		/// <summary>
		/// Created once by the static initializer, so all tables are read before Instance is first
		/// returned. An exception thrown while reading surfaces from type initialization, not from
		/// the caller's access.
		/// </summary>
		public static StandardTables Instance { get; } = new StandardTables();

		/// <summary>
		/// Numeric tables are read whole as two-dimensional arrays; what the rows and columns mean
		/// is fixed by each resource's layout, not by this class.
		/// </summary>
		public double[,] DIN509 { get; }
		public double[,] GOST10549 { get; }
		public double[,] GOST14775 { get; }
		public double[,] GOST8820 { get; }
		public double[,] GOST8820_1a { get; }
		public double[,] OST11144 { get; }

		/// <summary>
		/// Typed tables deserialized from XML; each row type below decides which attributes are
		/// read and how they become parameters.
		/// </summary>
		public StandardTable<CenterHoleDIN332FormARow> DIN332_1FormA { get; }
		public StandardTable<CenterHoleDIN332FormBRow> DIN332_1FormB { get; }
		public StandardTable<CenterHoleDIN332FormCRow> DIN332_1FormC { get; }
		public StandardTable<CenterHoleDIN332FormRRow> DIN332_1FormR { get; }

		/// <summary>
		/// GOST 14034 center-hole tables, one per form group, loaded the same way as the DIN 332
		/// tables.
		/// </summary>
		public StandardTable<CenterHoleGOST14034FormABTRow> GOST14034FormABT { get; }
		public StandardTable<CenterHoleGOST14034FormCERow> GOST14034FormCE { get; }
		public StandardTable<CenterHoleGOST14034FormFRow> GOST14034FormF { get; }
		public StandardTable<CenterHoleGOST14034FormHRow> GOST14034FormH { get; }
		public StandardTable<CenterHoleGOST14034FormRRow> GOST14034FormR { get; }

		/// <summary>
		/// The constructor is private, so Instance is the only way to reach the tables. Each
		/// resource key is formed from the property's nameof, which ties the key to the property
		/// name.
		/// </summary>
		private StandardTables()
		{
			TableReader reader = new TableReader();

			DIN509 = reader.ReadDoubleArray(GetName(nameof(DIN509)));
			GOST10549 = reader.ReadDoubleArray(GetName(nameof(GOST10549)));
			GOST14775 = reader.ReadDoubleArray(GetName(nameof(GOST14775)));
			GOST8820 = reader.ReadDoubleArray(GetName(nameof(GOST8820)));
			GOST8820_1a = reader.ReadDoubleArray(GetName(nameof(GOST8820_1a)));
			// This key is a literal rather than nameof, so the resource is looked up as
			// ShaftTables.OST111144, and renaming the property leaves the key unchanged.
			OST11144 = reader.ReadDoubleArray(GetName("OST111144"));

			// LoadXmlResource receives the full resource key and the StandardTable type to
			// deserialize into.
			DIN332_1FormA = GeneralUtils.SerializeUtils.LoadXmlResource<StandardTable<CenterHoleDIN332FormARow>>(GetName(nameof(DIN332_1FormA)));
			DIN332_1FormB = GeneralUtils.SerializeUtils.LoadXmlResource<StandardTable<CenterHoleDIN332FormBRow>>(GetName(nameof(DIN332_1FormB)));
			DIN332_1FormC = GeneralUtils.SerializeUtils.LoadXmlResource<StandardTable<CenterHoleDIN332FormCRow>>(GetName(nameof(DIN332_1FormC)));
			DIN332_1FormR = GeneralUtils.SerializeUtils.LoadXmlResource<StandardTable<CenterHoleDIN332FormRRow>>(GetName(nameof(DIN332_1FormR)));

			GOST14034FormABT = GeneralUtils.SerializeUtils.LoadXmlResource<StandardTable<CenterHoleGOST14034FormABTRow>>(GetName(nameof(GOST14034FormABT)));
			GOST14034FormCE = GeneralUtils.SerializeUtils.LoadXmlResource<StandardTable<CenterHoleGOST14034FormCERow>>(GetName(nameof(GOST14034FormCE)));
			GOST14034FormF = GeneralUtils.SerializeUtils.LoadXmlResource<StandardTable<CenterHoleGOST14034FormFRow>>(GetName(nameof(GOST14034FormF)));
			GOST14034FormH = GeneralUtils.SerializeUtils.LoadXmlResource<StandardTable<CenterHoleGOST14034FormHRow>>(GetName(nameof(GOST14034FormH)));
			GOST14034FormR = GeneralUtils.SerializeUtils.LoadXmlResource<StandardTable<CenterHoleGOST14034FormRRow>>(GetName(nameof(GOST14034FormR)));
		}

		/// <summary>
		/// Prefixes the resource key; for example, nameof(DIN509) becomes ShaftTables.DIN509.
		/// </summary>
		private static string GetName(string resourceName)
		{
			return "ShaftTables." + resourceName;
		}
	}

	/// <summary>
	/// Row of the DIN 332 form A table; each XmlAttribute names the attribute its value is read
	/// from.
	/// </summary>
	public class CenterHoleDIN332FormARow : StandardTableRow
	{
		#region Public Properties

		[XmlAttribute("Diameter_d1")]
		public double Diameter_d1 { get; set; }
		[XmlAttribute("Diameter_d2")]
		public double Diameter_d2 { get; set; }
		[XmlAttribute("FullDepth_tmax")]
		public double FullDepth_tmax { get; set; }
		[XmlAttribute("FullDepth_tmin")]
		public double FullDepth_tmin { get; set; }
		[XmlAttribute("Depth_a")]
		public double Depth_a { get; set; }
		[XmlAttribute("Alfa1")]
		public double Alfa1 { get; set; }
		[XmlAttribute("Alfa2")]
		public double Alfa2 { get; set; }
		#endregion Public Properties

		/// <summary>
		/// Returns the row value for a parameter code, wrapped with its unit: lengths in
		/// millimetres and angles in degrees. Any other code yields null, which the caller has to
		/// handle.
		/// </summary>
		internal override RealParameter GetParameter(int code)
		{
			var mm = StandardUnits.Length.Millimeter;
			var grad = StandardUnits.Angle.Degree;
			switch (code)
			{
				case 1076: return new RealParameter(Diameter_d1, mm);
				case 1077: return new RealParameter(Diameter_d2, mm);
				// Code 1088 is the mean of the two full depths, rounded with Math.Round, which by
				// default rounds halves to even. For example, tmax 3 and tmin 2 give 2.5, which
				// becomes 2, while 3.5 and 2 give 2.75, which becomes 3.
				case 1088: return new RealParameter(System.Math.Round((FullDepth_tmax + FullDepth_tmin) / 2), mm);
				case 1086: return new RealParameter(Alfa1, grad);
				case 1087: return new RealParameter(Alfa2, grad);
				default: return null;
			}
		}
	}

	/// <summary>
	/// Row of the DIN 332 form B table, which adds Depth_b, Diameter_d3 and a third angle to the
	/// form A columns.
	/// </summary>
	public class CenterHoleDIN332FormBRow : StandardTableRow
	{
		[XmlAttribute("Diameter_d1")]
		public double Diameter_d1 { get; set; }
		[XmlAttribute("Diameter_d2")]
		public double Diameter_d2 { get; set; }
		[XmlAttribute("Depth_b")]
		public double Depth_b { get; set; }
		[XmlAttribute("Diameter_d3")]
		public double Diameter_d3 { get; set; }
		[XmlAttribute("FullDepth_tmax")]
		public double FullDepth_tmax { get; set; }
		[XmlAttribute("FullDepth_tmin")]
		public double FullDepth_tmin { get; set; }
		[XmlAttribute("Depth_a")]
		public double Depth_a { get; set; }
		[XmlAttribute("Alfa1")]
		public double Alfa1 { get; set; }
		[XmlAttribute("Alfa2")]
		public double Alfa2 { get; set; }
		[XmlAttribute("Alfa3")]
		public double Alfa3 { get; set; }

		internal override RealParameter GetParameter(int code)
		{
			var mm = StandardUnits.Length.Millimeter;
			var grad = StandardUnits.Angle.Degree;
			switch (code)
			{
				case 1076: return new RealParameter(Diameter_d1, mm);
				case 1077: return new RealParameter(Diameter_d2, mm);
				case 1078: return new RealParameter(Diameter_d3, mm);
				// Depth_b is sent under 1089, alongside the rounded mean depth under 1088, which
				// is computed as in form A.
				case 1089: return new RealParameter(Depth_b, mm);
				case 1088: return new RealParameter(System.Math.Round((FullDepth_tmax + FullDepth_tmin) / 2), mm);
				// In this form Alfa1 is sent under 1087, with Alfa2 and Alfa3 under 1091 and 1092.
				case 1087: return new RealParameter(Alfa1, grad);
				case 1091: return new RealParameter(Alfa2, grad);
				case 1092: return new RealParameter(Alfa3, grad);
				default: return null;
			}
		}
	}

	/// <summary>
	/// Row of the DIN 332 form C table, which has Diameter_d4 and Diameter_d5 instead of d3 and no
	/// angle columns.
	/// </summary>
	public class CenterHoleDIN332FormCRow : StandardTableRow
	{
		[XmlAttribute("Diameter_d1")]
		public double Diameter_d1 { get; set; }
		[XmlAttribute("Diameter_d2")]
		public double Diameter_d2 { get; set; }
		[XmlAttribute("Depth_b")]
		public double Depth_b { get; set; }
		[XmlAttribute("Diameter_d4")]
		public double Diameter_d4 { get; set; }
		[XmlAttribute("Diameter_d5")]
		public double Diameter_d5 { get; set; }
		[XmlAttribute("FullDepth_tmax")]
		public double FullDepth_tmax { get; set; }
		[XmlAttribute("FullDepth_tmin")]
		public double FullDepth_tmin { get; set; }
		[XmlAttribute("Depth_a")]
		public double Depth_a { get; set; }

		internal override RealParameter GetParameter(int code)
		{
			var mm = StandardUnits.Length.Millimeter;
			var grad = StandardUnits.Angle.Degree;
			switch (code)
			{
				case 1076: return new RealParameter(Diameter_d1, mm);
				case 1077: return new RealParameter(Diameter_d2, mm);
				case 1079: return new RealParameter(Diameter_d4, mm);
				case 1080: return new RealParameter(Diameter_d5, mm);
				case 1089: return new RealParameter(Depth_b, mm);
				// Here the mean depth goes under 1090 and is not rounded: tmax 3 and tmin 2 give
				// 2.5, which is kept as 2.5.
				case 1090: return new RealParameter((FullDepth_tmax + FullDepth_tmin) / 2, mm);
				// The angles for codes 1087, 1091 and 1092 are constants of 120, 60 and 120
				// degrees, because the row holds no angle columns.
				case 1087: return new RealParameter(120, grad);
				case 1091: return new RealParameter(60, grad);
				case 1092: return new RealParameter(120, grad);
				default: return null;
			}
		}
	}

	public class CenterHoleDIN332FormRRow : StandardTableRow
	{
		[XmlAttribute("Diameter_d1")]
		public double Diameter_d1 { get; set; }
		[XmlAttribute("Diameter_d2")]
		public double Diameter_d2 { get; set; }
		[XmlAttribute("Depth_t")]
		public double Depth_t { get; set; }
		[XmlAttribute("Depth_a")]
		public double Depth_a { get; set; }

		/// <summary>
		/// Supplies no parameter for any code, so this row's values are reached only through its
		/// deserialized properties.
		/// </summary>
		internal override RealParameter GetParameter(int code) => null;
	}

	public class CenterHoleGOST14034FormABTRow : StandardTableRow
	{
		[XmlAttribute("Diameter_D")]
		public double Diameter_D { get; set; }
		[XmlAttribute("Diameter_d")]
		public double Diameter_d { get; set; }
		[XmlAttribute("Diameter_d1")]
		public double Diameter_d1 { get; set; }
		[XmlAttribute("Diameter_d2")]
		public double Diameter_d2 { get; set; }
		[XmlAttribute("Diameter_d3")]
		public double Diameter_d3 { get; set; }
		[XmlAttribute("Length_l")]
		public double Length_l { get; set; }
		[XmlAttribute("Length_l1")]
		public double Length_l1 { get; set; }
		[XmlAttribute("Length_l2")]
		public double Length_l2 { get; set; }
		[XmlAttribute("Length_l3")]
		public double Length_l3 { get; set; }
		[XmlAttribute("Alfa")]
		public double Alfa { get; set; }

		/// <summary>
		/// Maps each of the ten columns to its own code from 1074 to 1085, skipping 1079 and 1080.
		/// It also adds fixed angles of 118 degrees under 1086 and 120 degrees under 1087.
		/// </summary>
		internal override RealParameter GetParameter(int code)
		{
			var mm = StandardUnits.Length.Millimeter;
			var grad = StandardUnits.Angle.Degree;
			switch (code)
			{
				case 1074: return new RealParameter(Diameter_D, mm);
				case 1075: return new RealParameter(Diameter_d, mm);
				case 1076: return new RealParameter(Diameter_d1, mm);
				case 1077: return new RealParameter(Diameter_d2, mm);
				case 1078: return new RealParameter(Diameter_d3, mm);
				case 1081: return new RealParameter(Length_l, mm);
				case 1082: return new RealParameter(Length_l1, mm);
				case 1083: return new RealParameter(Length_l2, mm);
				case 1084: return new RealParameter(Length_l3, mm);
				case 1085: return new RealParameter(Alfa, grad);
				case 1086: return new RealParameter(118, grad);
				case 1087: return new RealParameter(120, grad);
				default: return null;
			}
		}
	}

	public class CenterHoleGOST14034FormCERow : StandardTableRow
	{
		[XmlAttribute("Diameter_D")]
		public double Diameter_D { get; set; }
		[XmlAttribute("Diameter_d")]
		public double Diameter_d { get; set; }
		[XmlAttribute("Diameter_d1")]
		public double Diameter_d1 { get; set; }
		[XmlAttribute("Diameter_d2")]
		public double Diameter_d2 { get; set; }
		[XmlAttribute("Length_l")]
		public double Length_l { get; set; }
		[XmlAttribute("Length_l1")]
		public double Length_l1 { get; set; }
		[XmlAttribute("Length_l2")]
		public double Length_l2 { get; set; }
		[XmlAttribute("Alfa")]
		public double Alfa { get; set; }

		/// <summary>
		/// Uses the same codes as the previous row type for the columns they share, without d3 and
		/// l3, and adds only the fixed 118-degree angle under 1086.
		/// </summary>
		internal override RealParameter GetParameter(int code)
		{

			var mm = StandardUnits.Length.Millimeter;
			var grad = StandardUnits.Angle.Degree;
			switch (code)
			{
				case 1074: return new RealParameter(Diameter_D, mm);
				case 1075: return new RealParameter(Diameter_d, mm);
				case 1076: return new RealParameter(Diameter_d1, mm);
				case 1077: return new RealParameter(Diameter_d2, mm);
				case 1081: return new RealParameter(Length_l, mm);
				case 1082: return new RealParameter(Length_l1, mm);
				case 1083: return new RealParameter(Length_l2, mm);
				case 1085: return new RealParameter(Alfa, grad);
				case 1086: return new RealParameter(118, grad);
				default: return null;
			}
		}
	}

	public class CenterHoleGOST14034FormFRow : StandardTableRow
	{
		[XmlAttribute("Diameter_D")]
		public double Diameter_D { get; set; }
		[XmlAttribute("Thread")]
		public double Thread { get; set; }
		[XmlAttribute("Diameter_d1")]
		public double Diameter_d1 { get; set; }
		[XmlAttribute("Diameter_d2")]
		public double Diameter_d2 { get; set; }
		[XmlAttribute("Diameter_d3")]
		public double Diameter_d3 { get; set; }
		[XmlAttribute("Length_l")]
		public double Length_l { get; set; }
		[XmlAttribute("Length_l1")]
		public double Length_l1 { get; set; }
		[XmlAttribute("Length_l2")]
		public double Length_l2 { get; set; }
		[XmlAttribute("Length_l3")]
		public double Length_l3 { get; set; }
		[XmlAttribute("Alfa")]
		public double Alfa { get; set; }

		/// <summary>
		/// Supplies no parameter for any code; Thread and the other columns are reached only
		/// through the properties.
		/// </summary>
		internal override RealParameter GetParameter(int code) => null;
	}

	public class CenterHoleGOST14034FormHRow : StandardTableRow
	{
		[XmlAttribute("Diameter_D")]
		public double Diameter_D { get; set; }
		[XmlAttribute("Thread")]
		public double Thread { get; set; }
		[XmlAttribute("Diameter_d1")]
		public double Diameter_d1 { get; set; }
		[XmlAttribute("Diameter_d2")]
		public double Diameter_d2 { get; set; }
		[XmlAttribute("Diameter_d3")]
		public double Diameter_d3 { get; set; }
		[XmlAttribute("Length_l")]
		public double Length_l { get; set; }
		[XmlAttribute("Length_l1")]
		public double Length_l1 { get; set; }
		[XmlAttribute("Length_l2")]
		public double Length_l2 { get; set; }
		[XmlAttribute("Length_l3")]
		public double Length_l3 { get; set; }
		[XmlAttribute("Alfa")]
		public double Alfa { get; set; }

		/// <summary>
		/// Returns null for every code, like the form F row, which it matches column for column.
		/// </summary>
		internal override RealParameter GetParameter(int code) => null;
	}

	public class CenterHoleGOST14034FormRRow : StandardTableRow
	{
		[XmlAttribute("Diameter_D")]
		public double Diameter_D { get; set; }
		[XmlAttribute("Diameter_d")]
		public double Diameter_d { get; set; }
		[XmlAttribute("Diameter_d1")]
		public double Diameter_d1 { get; set; }
		[XmlAttribute("Length_l")]
		public double Length_l { get; set; }
		[XmlAttribute("Rounding_rmin")]
		public double Rounding_rmin { get; set; }
		[XmlAttribute("Rounding_rmax")]
		public double Rounding_rmax { get; set; }

		/// <summary>
		/// Returns null for every code; Rounding_rmin and Rounding_rmax are read as separate
		/// properties.
		/// </summary>
		internal override RealParameter GetParameter(int code) => null;
	}
}
