/*
 * Holds the user-chosen options for bevel, worm, key and spline gear calculations as
 * XML-serializable classes with value equality and copying. Each class has a `Clone` that copies
 * its enum values and clones the nested product-structure objects, so editing a copy leaves the
 * source untouched. Each class also has an `Equals`/`GetHashCode` pair that compares and hashes
 * the same members with the same multiply-and-add scheme. `ProductStructureSettings` can also be
 * packed into a base64 string of its XML form and read back, and its static list helpers supply
 * list equality and hashing to its own members.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Spline;

namespace TFlex.Gears
{
	/// <summary>
	/// Serialized with the root element PsSettings; any change to the element or item names below
	/// stops earlier stored settings from reading back into these members.
	/// </summary>
	[XmlRoot("PsSettings")]
	public class ProductStructureSettings : IEquatable<ProductStructureSettings>
	{
		/// <summary>
		/// XmlArrayItem only names the items; the wrapper element keeps the property name, so the
		/// list is written as nested UserControlParameters elements inside a UserControlParameters
		/// element.
		/// </summary>
		[XmlArrayItem("UserControlParameters")]
		public List<PsTableDefaultParameter> UserControlParameters { get; set; } = new List<PsTableDefaultParameter>();

		[XmlArrayItem("AdditionalParameters")]
		public List<PsTableDefaultParameter> AdditionalParameters { get; set; } = new List<PsTableDefaultParameter>();

		/// <summary>
		/// Report ids are compared in order, so the same ids in a different order make two settings
		/// unequal.
		/// </summary>
		[XmlArrayItem("IncludedInReportIds")]
		public List<string> IncludedInReportIds { get; set; } = new List<string> ();

		/// <summary>
		/// Without an initializer this stays null until set; a null value is compared with string
		/// equality, so null equals only null.
		/// </summary>
		[XmlElement(ElementName = "ReportTableName")]
		public string ReportTableName { get; set; }

		public override bool Equals(object obj)
		{
			return Equals(obj as ProductStructureSettings);
		}

		/// <summary>
		/// Lists are compared item by item through `ListEquals`, so two instances with separately
		/// built but matching lists are equal. A null argument gives false.
		/// </summary>
		public bool Equals(ProductStructureSettings other)
		{
			return other is object &&
				   ListEquals(UserControlParameters, other.UserControlParameters) &&
				   ListEquals(AdditionalParameters, other.AdditionalParameters) &&
				   ListEquals(IncludedInReportIds, other.IncludedInReportIds) &&
				   ReportTableName == other.ReportTableName;
		}

		/// <summary>
		/// Hashes the same four members that `Equals` compares, folding each into the running value
		/// by multiplying by a fixed constant and adding, so instances that are equal produce equal
		/// hashes.
		/// </summary>
		public override int GetHashCode()
		{
			var hashCode = -1842613777;
			hashCode = hashCode * -1521134295 + ListHashCode(UserControlParameters);
			hashCode = hashCode * -1521134295 + ListHashCode(AdditionalParameters);
			hashCode = hashCode * -1521134295 + ListHashCode(IncludedInReportIds);
			hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ReportTableName);
			return hashCode;
		}

		/// <summary>
		/// Same reference, including both null, counts as equal. Exactly one null gives false.
		/// Otherwise the items are compared pairwise in order with their default equality, so lists
		/// of different length or order differ.
		/// </summary>
		internal static bool ListEquals<T>(List<T> a, List<T> b)
		{
			if (ReferenceEquals(a, b))
				return true;
			return a != null && b != null && a.SequenceEqual(b);
		}

		/// <summary>
		/// Null hashes to 0 while an empty list hashes to the seed 17, matching `ListEquals`, which
		/// treats null and empty as different. Worked example: a list holding one null string gives
		/// 17 * -1521134295 + 0, which wraps in 32-bit arithmetic to -89479239.
		/// </summary>
		internal static int ListHashCode<T>(List<T> list)
		{
			if (list == null)
				return 0;
			var hashCode = 17;
			foreach (var item in list)
				hashCode = hashCode * -1521134295 + EqualityComparer<T>.Default.GetHashCode(item);
			return hashCode;
		}

		/// <summary>
		/// Writes the whole object as XML into memory and encodes the bytes, giving a single text
		/// value that `FromBase64String` turns back into an equal object.
		/// </summary>
		internal string ToBase64String()
		{
			using (MemoryStream ms = new MemoryStream())
			{
				XmlSerializer x = new XmlSerializer(typeof(ProductStructureSettings));
				x.Serialize(ms, this);
				// `ToArray` returns every written byte whatever the stream position, so the stream
				// needs no rewinding after serializing.
				byte[] buffer = ms.ToArray();
				return Convert.ToBase64String(buffer);
			}
		}

		/// <summary>
		/// Reverses `ToBase64String`. Text that is not valid base64 fails in
		/// `Convert.FromBase64String`, and bytes that are not XML of this shape fail in
		/// `Deserialize`, so callers get an exception rather than a partial object.
		/// </summary>
		internal static ProductStructureSettings FromBase64String(string base64String)
		{
			using (var ms = new MemoryStream(Convert.FromBase64String(base64String)))
			{
				XmlSerializer x = new XmlSerializer(typeof(ProductStructureSettings));
				return (ProductStructureSettings)x.Deserialize(ms);
			}
		}

		/// <summary>
		/// Gives the copy new parameter objects built through the copy constructor and a new id
		/// list, so later edits to either instance's lists or parameters do not reach the other.
		/// The lists must be non-null here, since `Select` and `Concat` are called on them
		/// directly.
		/// </summary>
		internal ProductStructureSettings Clone()
		{
			return new ProductStructureSettings()
			{
				UserControlParameters = UserControlParameters.Select(it => new PsTableDefaultParameter(it)).ToList(),
				AdditionalParameters = AdditionalParameters.Select(it => new PsTableDefaultParameter(it)).ToList(),
				IncludedInReportIds = new List<string> (Enumerable.Concat(new string[0], IncludedInReportIds)),
				ReportTableName = ReportTableName
			};
		}
	}

	/// <summary>
	/// The initializers below are the defaults. The serializer runs the constructor before reading,
	/// so an element missing from stored XML keeps its default value.
	/// </summary>
	[XmlRoot("BevelSettings")]
	public class BevelSettings : IEquatable<BevelSettings>
	{
		[XmlElement(ElementName = "ProductStructure")]
		public ProductStructureSettings ProductStructure { get; set; } = new ProductStructureSettings();

		[XmlElement(ElementName = "CalculationStandard")]
		public Plugin.Bevel.CalcStandard CalculationStandard { get; set; } = Plugin.Bevel.CalcStandard.Gost19624_74_19326_73;

		[XmlElement(ElementName = "GeometricAnalysisStandard")]
		public Plugin.Bevel.CalcStandard GeometricAnalysisStandard { get; set; } = Plugin.Bevel.CalcStandard.Gost19624_74_19326_73;

		/// <summary>
		/// With no initializer, this starts at the zero value of its enum type.
		/// </summary>
		[XmlElement(ElementName = "AccuracyStandard")]
		public BevelAccuracyStandard AccuracyStandard { get; set; }

		/// <summary>
		/// `ProductStructure` must be non-null here, because its `Clone` is called directly, while
		/// `Equals` and `GetHashCode` tolerate null through `EqualityComparer`.
		/// </summary>
		public BevelSettings Clone()
		{
			return new BevelSettings
			{
				ProductStructure = ProductStructure.Clone(),
				CalculationStandard = CalculationStandard,
				GeometricAnalysisStandard = GeometricAnalysisStandard,
				AccuracyStandard = AccuracyStandard
			};
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as BevelSettings);
		}

		/// <summary>
		/// `ProductStructure` is compared by value through `ProductStructureSettings.Equals`, so a
		/// cloned instance compares equal to its source until one of them is edited.
		/// </summary>
		public bool Equals(BevelSettings other)
		{
			return other is object &&
				   EqualityComparer<ProductStructureSettings>.Default.Equals(ProductStructure, other.ProductStructure) &&
				   GeometricAnalysisStandard == other.GeometricAnalysisStandard &&
				   CalculationStandard == other.CalculationStandard &&
				   AccuracyStandard == other.AccuracyStandard;
		}

		/// <summary>
		/// Folds the same four members `Equals` checks; a member added to the class must be added
		/// to `Clone`, `Equals` and this method together, or copies and comparisons silently ignore
		/// it.
		/// </summary>
		public override int GetHashCode()
		{
			var hashCode = -598686904;
			hashCode = hashCode * -1521134295 + EqualityComparer<ProductStructureSettings>.Default.GetHashCode(ProductStructure);
			hashCode = hashCode * -1521134295 + GeometricAnalysisStandard.GetHashCode();
			hashCode = hashCode * -1521134295 + CalculationStandard.GetHashCode();
			hashCode = hashCode * -1521134295 + AccuracyStandard.GetHashCode();
			return hashCode;
		}
	}

	/// <summary>
	/// Keeps two independent product-structure settings, one under ProductStructure and one under
	/// ProductStructureWheel, each cloned and compared separately.
	/// </summary>
	[XmlRoot("WormSettings")]
	public class WormSettings 
	{
		[XmlElement(ElementName = "ProductStructure")]
		public ProductStructureSettings ProductStructure { get; set; } = new ProductStructureSettings();

		[XmlElement(ElementName = "ProductStructureWheel")]
		public ProductStructureSettings ProductStructureWheel { get; set; } = new ProductStructureSettings();

		[XmlElement(ElementName = "CalculationStandard")]
		public Worm.WormCalcStandard CalculationStandard { get; set; } = Worm.WormCalcStandard.Gost19650;

		[XmlElement(ElementName = "GloboidCalculationStandard")]
		public Worm.GloboidWormCalcStandard GloboidCalculationStandard { get; set; } = Worm.GloboidWormCalcStandard.Gost17696;

		[XmlElement(ElementName = "AccuracyStandard")]
		public Plugin.Worm.AccuracyStandard AccuracyStandard { get; set; }

		[XmlElement(ElementName = "StrengthStandard")]
		public Gears.Worm.WormStrengthStandard StrengthStandard { get; set; }

		/// <summary>
		/// The property name differs from its XML element name StandardParametersStandard; renaming
		/// the property keeps stored files readable, but changing the element name does not.
		/// </summary>
		[XmlElement(ElementName = "StandardParametersStandard")]
		public Gears.Worm.StandardParametersType StandardControllStandard { get; set; }

		/// <summary>
		/// Both product-structure members must be non-null, since each is cloned by a direct call;
		/// the enum members are value copies.
		/// </summary>
		public WormSettings Clone()
		{
			return new WormSettings
			{
				CalculationStandard = CalculationStandard,
				GloboidCalculationStandard = GloboidCalculationStandard,
				AccuracyStandard = AccuracyStandard,
				StrengthStandard = StrengthStandard,
				StandardControllStandard = StandardControllStandard,
				ProductStructure = ProductStructure.Clone(),
				ProductStructureWheel = ProductStructureWheel.Clone()
			};
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as WormSettings);
		}

		/// <summary>
		/// `Equals(object)` forwards here through `as`, so a null or a different type yields false.
		/// This checks the five enum members and both product-structure settings.
		/// </summary>
		public bool Equals(WormSettings other)
		{
			return other is object &&
				   CalculationStandard == other.CalculationStandard &&
				   GloboidCalculationStandard == other.GloboidCalculationStandard &&
				   AccuracyStandard == other.AccuracyStandard &&
				   StrengthStandard == other.StrengthStandard &&
				   StandardControllStandard == other.StandardControllStandard &&
				   EqualityComparer<ProductStructureSettings>.Default.Equals(ProductStructure, other.ProductStructure) &&
				   EqualityComparer<ProductStructureSettings>.Default.Equals(ProductStructureWheel, other.ProductStructureWheel);
		}

		/// <summary>
		/// Combines the same seven members `Equals` compares, in the same multiply-and-add scheme,
		/// keeping equal instances on equal hashes.
		/// </summary>
		public override int GetHashCode()
		{
			var hashCode = -598686904;
			hashCode = hashCode * -1521134295 + CalculationStandard.GetHashCode();
			hashCode = hashCode * -1521134295 + GloboidCalculationStandard.GetHashCode();
			hashCode = hashCode * -1521134295 + AccuracyStandard.GetHashCode();
			hashCode = hashCode * -1521134295 + StrengthStandard.GetHashCode();
			hashCode = hashCode * -1521134295 + StandardControllStandard.GetHashCode();
			hashCode = hashCode * -1521134295 + EqualityComparer<ProductStructureSettings>.Default.GetHashCode(ProductStructure);
			hashCode = hashCode * -1521134295 + EqualityComparer<ProductStructureSettings>.Default.GetHashCode(ProductStructureWheel);
			return hashCode;
		}
	}

	/// <summary>
	/// Every member is an enum, so `Clone` is a complete copy by assignment and no nested object is
	/// shared between copies.
	/// </summary>
	[XmlRoot("KeySettings")]
	public class KeySettings
	{
		/// <summary>
		/// Each key kind has its own standard and calculation-method member. All ten are kept and
		/// compared regardless of which kind `KeyType` selects, so two settings with the same
		/// `KeyType` can still be unequal.
		/// </summary>
		[XmlElement(ElementName = "KeyType")]
		public Plugin.Key.KeyType KeyType { get; set; }

		[XmlElement(ElementName = "ParallelKeyStandard")]
		public Plugin.Key.StandardForParallelKey ParallelKeyStandard { get; set; }

		[XmlElement(ElementName = "WoodruffKeyStandard")]
		public Plugin.Key.StandardForWoodruffKey WoodruffKeyStandard { get; set; }

		[XmlElement(ElementName = "TaperKeyStandard")]
		public Plugin.Key.StandardForTaperKey TaperKeyStandard { get; set; }

		[XmlElement(ElementName = "TangentialKeyStandard")]
		public Plugin.Key.StandardForTangentialKey TangentialKeyStandard { get; set; }

		[XmlElement(ElementName = "CylindricalKeyStandard")]
		public Plugin.Key.StandardForCylindricalKey CylindricalKeyStandard { get; set; }

		[XmlElement(ElementName = "ParallelKeyCalc")]
		public Plugin.Key.CalculationMethodForParallelKey ParallelKeyCalc { get; set; }

		[XmlElement(ElementName = "WoodruffKeyCalc")]
		public Plugin.Key.CalculationMethodForWoodruffKey WoodruffKeyCalc { get; set; }

		[XmlElement(ElementName = "TaperKeyCalc")]
		public Plugin.Key.CalculationMethodForTaperKey TaperKeyCalc { get; set; }

		[XmlElement(ElementName = "TangentialKeyCalc")]
		public Plugin.Key.CalculationMethodForTangentialKey TangentialKeyCalc { get; set; }

		[XmlElement(ElementName = "CylindricalKeyCalc")]
		public Plugin.Key.CalculationMethodForCylindricalKey CylindricalKeyCalc { get; set; }

		public KeySettings Clone()
		{
			return new KeySettings
			{
				KeyType = KeyType,
				ParallelKeyStandard = ParallelKeyStandard,
				WoodruffKeyStandard = WoodruffKeyStandard,
				TaperKeyStandard = TaperKeyStandard,
				TangentialKeyStandard = TangentialKeyStandard,
				CylindricalKeyStandard = CylindricalKeyStandard,
				ParallelKeyCalc = ParallelKeyCalc,
				WoodruffKeyCalc = WoodruffKeyCalc,
				TaperKeyCalc = TaperKeyCalc,
				TangentialKeyCalc = TangentialKeyCalc,
				CylindricalKeyCalc = CylindricalKeyCalc
			};
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as KeySettings);
		}

		/// <summary>
		/// Compares all eleven enum members, including those for key kinds not selected by
		/// `KeyType`.
		/// </summary>
		public bool Equals(KeySettings other)
		{
			return other is object &&
				   KeyType == other.KeyType &&
				   ParallelKeyStandard == other.ParallelKeyStandard &&
				   WoodruffKeyStandard == other.WoodruffKeyStandard &&
				   TaperKeyStandard == other.TaperKeyStandard &&
				   TangentialKeyStandard == other.TangentialKeyStandard &&
				   CylindricalKeyStandard == other.CylindricalKeyStandard &&
				   ParallelKeyCalc == other.ParallelKeyCalc &&
				   WoodruffKeyCalc == other.WoodruffKeyCalc &&
				   TaperKeyCalc == other.TaperKeyCalc &&
				   TangentialKeyCalc == other.TangentialKeyCalc &&
				   CylindricalKeyCalc == other.CylindricalKeyCalc;
		}

		/// <summary>
		/// Hashes the same eleven members as `Equals`; keep the three methods in step when adding a
		/// key kind.
		/// </summary>
		public override int GetHashCode()
		{
			var hashCode = -598686904;
			hashCode = hashCode * -1521134295 + KeyType.GetHashCode();
			hashCode = hashCode * -1521134295 + ParallelKeyStandard.GetHashCode();
			hashCode = hashCode * -1521134295 + WoodruffKeyStandard.GetHashCode();
			hashCode = hashCode * -1521134295 + TaperKeyStandard.GetHashCode();
			hashCode = hashCode * -1521134295 + TangentialKeyStandard.GetHashCode();
			hashCode = hashCode * -1521134295 + CylindricalKeyStandard.GetHashCode();
			hashCode = hashCode * -1521134295 + ParallelKeyCalc.GetHashCode();
			hashCode = hashCode * -1521134295 + WoodruffKeyCalc.GetHashCode();
			hashCode = hashCode * -1521134295 + TaperKeyCalc.GetHashCode();
			hashCode = hashCode * -1521134295 + TangentialKeyCalc.GetHashCode();
			hashCode = hashCode * -1521134295 + CylindricalKeyCalc.GetHashCode();
			return hashCode;
		}
	}

	/// <summary>
	/// As with the other classes, initializers give defaults kept for any element absent from
	/// stored XML.
	/// </summary>
	[XmlRoot("SplineSettings")]
	public class SplineSettings
	{
		[XmlElement(ElementName = "SplineType")]
		public SplineType SplineType { get; set; }

		[XmlElement(ElementName = "StrSplineStandard")]
		public StrSplineStandard StrSplineStandard { get; set; }

		[XmlElement(ElementName = "InvoluteSplineStandard")]
		public InvoluteSplineStandard InvoluteSplineStandard { get; set; }

		[XmlElement(ElementName = "SerrSplineStandard")]
		public SerrSplineStandard SerrSplineStandard { get; set; }

		/// <summary>
		/// Unlike the involute and serration members below, this has no initializer and so starts
		/// at the zero value of `CalculationStandards` rather than `Anuriev`.
		/// </summary>
		[XmlElement(ElementName = "StrSplineCalc")]
		public CalculationStandards StrSplineCalc { get; set; }

		[XmlElement(ElementName = "InvoluteSplineCalc")]
		public CalculationStandards InvoluteSplineCalc { get; set; } = CalculationStandards.Anuriev;

		[XmlElement(ElementName = "SerrSplineCalc")]
		public CalculationStandards SerrSplineCalc { get; set; } = CalculationStandards.Anuriev;

		/// <summary>
		/// Each spline kind has separate shaft and hub product-structure settings, six objects in
		/// all. Each starts non-null, which `Clone` needs because it calls `Clone` on all six.
		/// </summary>
		[XmlElement(ElementName = "StraightShaftProductStructure")]
		public SplineProductStructureSetting StraightShaftProductStructure { get; set; } = new SplineProductStructureSetting();

		[XmlElement(ElementName = "StraightHubProductStructure")]
		public SplineProductStructureSetting StraightHubProductStructure { get; set; } = new SplineProductStructureSetting();

		[XmlElement(ElementName = "InvoluteShaftProductStructure")]
		public SplineProductStructureSetting InvoluteShaftProductStructure { get; set; } = new SplineProductStructureSetting();

		[XmlElement(ElementName = "InvoluteHubProductStructure")]
		public SplineProductStructureSetting InvoluteHubProductStructure { get; set; } = new SplineProductStructureSetting();

		[XmlElement(ElementName = "SerrationShaftProductStructure")]
		public SplineProductStructureSetting SerrationShaftProductStructure { get; set; } = new SplineProductStructureSetting();

		[XmlElement(ElementName = "SerrationHubProductStructure")]
		public SplineProductStructureSetting SerrationHubProductStructure { get; set; } = new SplineProductStructureSetting();

		/// <summary>
		/// The enum members are copied by value. The six product-structure objects are copied
		/// through their own `Clone`, so the copy owns its own nested settings.
		/// </summary>
		public SplineSettings Clone()
		{
			return new SplineSettings
			{
				SplineType = SplineType,
				StrSplineStandard = StrSplineStandard,
				InvoluteSplineStandard = InvoluteSplineStandard,
				SerrSplineStandard = SerrSplineStandard,
				StrSplineCalc = StrSplineCalc,
				InvoluteSplineCalc = InvoluteSplineCalc,
				SerrSplineCalc = SerrSplineCalc,
				StraightShaftProductStructure = StraightShaftProductStructure.Clone(),
				StraightHubProductStructure = StraightHubProductStructure.Clone(),
				InvoluteShaftProductStructure = InvoluteShaftProductStructure.Clone(),
				InvoluteHubProductStructure = InvoluteHubProductStructure.Clone(),
				SerrationShaftProductStructure = SerrationShaftProductStructure.Clone(),
				SerrationHubProductStructure = SerrationHubProductStructure.Clone()
			};
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as SplineSettings);
		}

		/// <summary>
		/// The nested settings go through
		/// `EqualityComparer&lt;SplineProductStructureSetting&gt;.Default`, which handles null
		/// pairs and otherwise uses that type's own `Equals`.
		/// </summary>
		public bool Equals(SplineSettings other)
		{
			return other is object &&
				   SplineType == other.SplineType &&
				   StrSplineStandard == other.StrSplineStandard &&
				   InvoluteSplineStandard == other.InvoluteSplineStandard &&
				   SerrSplineStandard == other.SerrSplineStandard &&
				   StrSplineCalc == other.StrSplineCalc &&
				   InvoluteSplineCalc == other.InvoluteSplineCalc &&
				   SerrSplineCalc == other.SerrSplineCalc &&
				   EqualityComparer<SplineProductStructureSetting>.Default.Equals(StraightShaftProductStructure, other.StraightShaftProductStructure) &&
				   EqualityComparer<SplineProductStructureSetting>.Default.Equals(StraightHubProductStructure, other.StraightHubProductStructure) &&
				   EqualityComparer<SplineProductStructureSetting>.Default.Equals(InvoluteShaftProductStructure, other.InvoluteShaftProductStructure) &&
				   EqualityComparer<SplineProductStructureSetting>.Default.Equals(InvoluteHubProductStructure, other.InvoluteHubProductStructure) &&
				   EqualityComparer<SplineProductStructureSetting>.Default.Equals(SerrationShaftProductStructure, other.SerrationShaftProductStructure) &&
				   EqualityComparer<SplineProductStructureSetting>.Default.Equals(SerrationHubProductStructure, other.SerrationHubProductStructure);
		}

		/// <summary>
		/// Hashes the seven enum members and the six nested settings in the order `Equals` checks
		/// them. A nested null adds 0 through the default comparer.
		/// </summary>
		public override int GetHashCode()
		{
			var hashCode = -598686904;
			hashCode = hashCode * -1521134295 + SplineType.GetHashCode();
			hashCode = hashCode * -1521134295 + StrSplineStandard.GetHashCode();
			hashCode = hashCode * -1521134295 + InvoluteSplineStandard.GetHashCode();
			hashCode = hashCode * -1521134295 + SerrSplineStandard.GetHashCode();
			hashCode = hashCode * -1521134295 + StrSplineCalc.GetHashCode();
			hashCode = hashCode * -1521134295 + InvoluteSplineCalc.GetHashCode();
			hashCode = hashCode * -1521134295 + SerrSplineCalc.GetHashCode();
			hashCode = hashCode * -1521134295 + EqualityComparer<SplineProductStructureSetting>.Default.GetHashCode(StraightShaftProductStructure);
			hashCode = hashCode * -1521134295 + EqualityComparer<SplineProductStructureSetting>.Default.GetHashCode(StraightHubProductStructure);
			hashCode = hashCode * -1521134295 + EqualityComparer<SplineProductStructureSetting>.Default.GetHashCode(InvoluteShaftProductStructure);
			hashCode = hashCode * -1521134295 + EqualityComparer<SplineProductStructureSetting>.Default.GetHashCode(InvoluteHubProductStructure);
			hashCode = hashCode * -1521134295 + EqualityComparer<SplineProductStructureSetting>.Default.GetHashCode(SerrationShaftProductStructure);
			hashCode = hashCode * -1521134295 + EqualityComparer<SplineProductStructureSetting>.Default.GetHashCode(SerrationHubProductStructure);
			return hashCode;
		}
	}
}
