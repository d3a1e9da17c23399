/*
 * Holds the gear plugin's process-wide configuration, loaded from an XML settings file the first
 * time the type is used and written back only when Write is called. Loading seeds a missing file
 * by copying the default file from the application directory, deserializes it under a
 * cross-process lock that Write also uses, and passes the result through Upgrade, which runs
 * version-gated steps that fill in standards and product-structure tables. Instance holds the
 * shared object, Reset swaps it, Clone gives a separate copy, and Equals/GetHashCode compare
 * settings value by value. The second type stores one spline product-structure table setting and
 * can round-trip itself through a base64 XML string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Spline;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Worm;

namespace TFlex.Gears
{
	/// <summary>
	/// Serialized as the root element "Settings"; XmlSerializer constructs the object before
	/// reading elements, so the property initializers below supply the values for any element
	/// absent from the file.
	/// </summary>
	[XmlRoot(ElementName = "Settings")]
	public class Settings : IEquatable<Settings>
	{
		/// <summary>
		/// Assigned by the static constructor on first use and replaced only through Reset;
		/// LoadSettings returns a non-null object on every path, so it is set after type
		/// initialisation.
		/// </summary>
		public static Settings Instance { get; private set; }

		/// <summary>
		/// Typed view over XmlVersion; XmlIgnore keeps it out of the XML so the version is stored
		/// once, as the integer attribute.
		/// </summary>
		[XmlIgnore]
		public GearsXmlVersion GearsXmlVersion
		{
			get => (GearsXmlVersion)this.XmlVersion;
			set => this.XmlVersion = (int)value;
		}

		/// <summary>
		/// Stored as an attribute of the root element; Upgrade reads it through GearsXmlVersion to
		/// decide which migration steps apply.
		/// </summary>
		[XmlAttribute]
		public int XmlVersion { get; set; }

		[XmlElement(ElementName = nameof(ContourStandard))]
		public ContourStandard ContourStandard { get; set; }

		[XmlElement(ElementName = nameof(ModuleStandard))]
		public ModuleStandard ModuleStandard { get; set; }

		[XmlElement(ElementName = "GeometricCalculation")]
		public GeometricCalculationStandard GeometricCalculationStandard { get; set; }

		[XmlElement(ElementName = nameof(GearingAnalysis))]
		public ControlStandard GearingAnalysis { get; set; }

		[XmlElement(ElementName = nameof(AccuracyStandard))]
		public PrecisionAnalysisStandard AccuracyStandard { get; set; }

		[XmlElement(ElementName = nameof(StrengthStandard))]
		public StandaridizedOperatingStandard StrengthStandard { get; set; }

		[XmlElement(ElementName = nameof(UseLabelsForSelection))]
		public bool UseLabelsForSelection { get; set; }

		[XmlElement(ElementName = nameof(UseLabelsForCurrentIllustrationElements))]
		public bool UseLabelsForCurrentIllustrationElements { get; set; }

		[XmlElement(ElementName = nameof(RebuildGearingOnUndo))]
		public bool RebuildGearingOnUndo { get; set; } = true;

		/// <summary>
		/// Default tolerance; Upgrade also resets carried-over files older than V18_0_2_12 to this
		/// same value.
		/// </summary>
		[XmlElement(ElementName = nameof(ControlPrecisionValue))]
		public double ControlPrecisionValue { get; set; } = 0.001;

		[XmlElement(ElementName = nameof(SystemLCSIsNonVisible))]
		public bool SystemLCSIsNonVisible { get; set; } = true;

		[XmlElement(ElementName = nameof(ProductStructure))]
		public ProductStructureSettings ProductStructure { get; set; } = new ProductStructureSettings();

		[XmlElement(ElementName = "Bevel")]
		public BevelSettings BevelSettings { get; set; } = new BevelSettings();

		[XmlElement(ElementName = "Worm")]
		public WormSettings WormSettings { get; set; } = new WormSettings();


		[XmlElement(ElementName = "Key")]
		public KeySettings KeySettings { get; set; } = new KeySettings();

		[XmlElement(ElementName = nameof(SplineSettings))]
		public SplineSettings SplineSettings { get; set; } = new SplineSettings();

		/// <summary>
		/// Runs once before the first access to the type, so the file is read and upgraded lazily;
		/// an exception escaping LoadSettings here would surface as TypeInitializationException.
		/// </summary>
		static Settings()
		{
			Instance = LoadSettings();
		}

		/// <summary>
		/// Private, so other code cannot construct instances directly and gets them from this
		/// class's own methods.
		/// </summary>
		private Settings()
		{
		}

		/// <summary>
		/// Replaces the shared instance in memory only; saving it to disk needs a separate call to
		/// Write on that object.
		/// </summary>
		public static void Reset(Settings newSettings)
		{
			Instance = newSettings;
		}

		/// <summary>
		/// Enums, flags and the double are copied by value, while the five nested settings objects
		/// go through their own Clone methods instead of sharing the source's references.
		/// </summary>
		public Settings Clone() => new Settings
		{
			XmlVersion = this.XmlVersion,
			ContourStandard = this.ContourStandard,
			ModuleStandard = this.ModuleStandard,
			GeometricCalculationStandard = this.GeometricCalculationStandard,
			GearingAnalysis = this.GearingAnalysis,
			AccuracyStandard = this.AccuracyStandard,
			StrengthStandard = this.StrengthStandard,
			RebuildGearingOnUndo = this.RebuildGearingOnUndo,
			ControlPrecisionValue = this.ControlPrecisionValue,
			SystemLCSIsNonVisible = this.SystemLCSIsNonVisible,
			UseLabelsForSelection = this.UseLabelsForSelection,
			UseLabelsForCurrentIllustrationElements = this.UseLabelsForCurrentIllustrationElements,
			ProductStructure = this.ProductStructure.Clone(),
			BevelSettings = this.BevelSettings.Clone(),
			WormSettings = this.WormSettings.Clone(),
			KeySettings = this.KeySettings.Clone(),
			SplineSettings = this.SplineSettings.Clone()
		};

		/// <summary>
		/// The file must exist before it is read, and the created flag set while seeding tells
		/// Upgrade to run first-run initialisation rather than the steps that patch carried-over
		/// files.
		/// </summary>
		static Settings LoadSettings()
		{
			string settingsPath = Application.GetSystemFilePath(Constants.SettingsFileName, false);
			bool created = false;
			if(!File.Exists(settingsPath))
			{
				string defaultPath = GetDefaultSettingsPath();
				try
				{
					// Overwrite is allowed; if the copy throws, loading stops and built-in
					// defaults are returned without running Upgrade.
					File.Copy(defaultPath, settingsPath, true);
					created = true;
				}
				catch(Exception)
				{
					return new Settings();
				}
			}

			Settings result = ReadSettings(settingsPath);
			if(result == null)
				return new Settings();

			// Upgrade returns true on every path, so the loaded object is always stamped
			// V18Prerelease in memory; the file on disk changes only if Write is called later.
			bool upgraded = Upgrade(result, created);
			if(upgraded)
				result.GearsXmlVersion = GearsXmlVersion.V18Prerelease;
			return result;
		}

		/// <summary>
		/// Key passed to Utils.RunSynchronizedByProcess by both ReadSettings and Write, so reading
		/// and writing share one synchronization name.
		/// </summary>
		const string ReadWriteMutexPostfix = "Settings";
		/// <summary>
		/// Any failure, whether a missing file, an access error or malformed XML, is swallowed and
		/// yields a fresh default Settings; Upgrade also uses this to read the default file.
		/// </summary>
		static Settings ReadSettings(string path)
		{

			Settings settings = null;
			Utils.RunSynchronizedByProcess(ReadWriteMutexPostfix, () =>
			{
				try
				{
					using(FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
					{
						XmlSerializer serializer = new XmlSerializer(typeof(Settings));
						settings = serializer.Deserialize(stream) as Settings;
					}
				}
				catch(Exception) { /* ignore */ }
			});
			return settings ?? new Settings();
		}

		/// <summary>
		/// Serializes this object, not necessarily Instance, to the settings path; FileMode.Create
		/// truncates an existing file, and the lambda catches nothing, so I/O and serialization
		/// errors reach the caller.
		/// </summary>
		public void Write()
		{
			string path = Application.GetSystemFilePath(Constants.SettingsFileName, false);
			Utils.RunSynchronizedByProcess(ReadWriteMutexPostfix, () =>
			{
				using(FileStream stream = new FileStream(path, FileMode.Create))
				{
					XmlSerializer serializer = new XmlSerializer(typeof(Settings));
					serializer.Serialize(stream, this);
				}
			});
		}

		/// <summary>
		/// Метод должен вызываться не сразу после установки данных для плагина, 
		/// а при первом запуске - в таком случае для нас created = true
		/// </summary>
		/// <param name="settings">Загруженные из файла релевантные настройки</param>
		/// <param name="created">Был ли создан файл с настройками при запуске</param>
		static bool Upgrade(Settings settings, bool created)
		{
			// Read once, before any step, so every check compares against the version from the
			// file; on a created file that version is the copied default's. "created ||" steps run
			// on first start or for older files, while "!created &&" steps patch only files
			// carried over from earlier releases.
			GearsXmlVersion currentVersion = settings.GearsXmlVersion;
			if(created)
				GostDrawingTable.InitializeSettings(settings.ProductStructure);
			if(!created && currentVersion < GearsXmlVersion.V18_0_2_1)
			{
				// Replaces only the bevel product structure with the default file's before it is
				// initialised below; each such step calls ReadSettings again, re-reading the
				// default file.
				var defaultSettings = ReadSettings(GetDefaultSettingsPath());
				if(defaultSettings != null)
					settings.BevelSettings.ProductStructure = defaultSettings.BevelSettings.ProductStructure.Clone();
			}
			if(created || currentVersion < GearsXmlVersion.V18_0_2_1)
				BevelGostDrawingTable.InitializeSettings(settings.BevelSettings.ProductStructure);
			if(created || currentVersion < GearsXmlVersion.V18_0_2_2)
			{
				// Regional defaults come from LorroRex.CurrentInstance; the Russian flag is tested
				// first, so it wins if both flags are set, and any other edition falls to the
				// final else.
				if(LorroRex.CurrentInstance.IsRussianVersion)
				{
					settings.WormSettings.CalculationStandard = WormCalcStandard.Gost19650;
					settings.WormSettings.AccuracyStandard = TFlex.Gears.Plugin.Worm.AccuracyStandard.Gost367571;
					settings.WormSettings.StrengthStandard = WormStrengthStandard.IsoTs14521;
				}
				else if(LorroRex.CurrentInstance.IsJalratix)
				{
					settings.WormSettings.CalculationStandard = WormCalcStandard.Din3975;
					settings.WormSettings.AccuracyStandard = TFlex.Gears.Plugin.Worm.AccuracyStandard.Din3974And3967;
					settings.WormSettings.StrengthStandard = WormStrengthStandard.Din3996;
				}
				else
				{
					settings.WormSettings.CalculationStandard = WormCalcStandard.IsoTr10828;
					settings.WormSettings.AccuracyStandard = TFlex.Gears.Plugin.Worm.AccuracyStandard.Din3974And3967;
					settings.WormSettings.StrengthStandard = WormStrengthStandard.IsoTs14521;
				}
			}
			// Both non-Russian branches assign Din, so only the Russian check changes the outcome
			// here.
			if(created || currentVersion < GearsXmlVersion.V18_0_2_7)
			{
				if(LorroRex.CurrentInstance.IsRussianVersion)
				{
					settings.WormSettings.StandardControllStandard = StandardParametersType.Gost;
				}
				else if(LorroRex.CurrentInstance.IsJalratix)
				{
					settings.WormSettings.StandardControllStandard = StandardParametersType.Din;
				}
				else
				{
					settings.WormSettings.StandardControllStandard = StandardParametersType.Din;
				}
			}

			// Touches only the two worm product structures, so its position after the worm
			// standard assignments above does not affect them.
			if(!created && currentVersion < GearsXmlVersion.V18_0_1_4)
			{
				var defaultSettings = ReadSettings(GetDefaultSettingsPath());
				if(defaultSettings != null)
				{
					settings.WormSettings.ProductStructure = defaultSettings.WormSettings.ProductStructure.Clone();
					settings.WormSettings.ProductStructureWheel = defaultSettings.WormSettings.ProductStructureWheel.Clone();
				}
			}
			// Initialises the structures just taken from the default file, or, on a created file,
			// the ones already present in the copied file.
			if(created || currentVersion < GearsXmlVersion.V18_0_1_4)
			{
				WormDrawingTable.WormInitializeSettings(settings.WormSettings.ProductStructure);
				WormDrawingTable.WheelInitializeSettings(settings.WormSettings.ProductStructureWheel);
			}

			if(!created && currentVersion < GearsXmlVersion.V18_0_2_12)
				settings.ControlPrecisionValue = 0.001;

			if(!created && currentVersion < GearsXmlVersion.V18_0_2_16)
			{
				// Existing key settings are discarded and rebuilt from a new KeySettings plus the
				// regional choices below, whereas spline product structures come from the default
				// file and only spline standards are set per region.
				settings.KeySettings = new KeySettings();
				var defaultSettings = ReadSettings(GetDefaultSettingsPath());
				if(defaultSettings != null)
				{
					settings.SplineSettings.StraightShaftProductStructure = defaultSettings.SplineSettings.StraightShaftProductStructure.Clone();
					settings.SplineSettings.StraightHubProductStructure = defaultSettings.SplineSettings.StraightHubProductStructure.Clone();
					settings.SplineSettings.InvoluteShaftProductStructure = defaultSettings.SplineSettings.InvoluteShaftProductStructure.Clone();
					settings.SplineSettings.InvoluteHubProductStructure = defaultSettings.SplineSettings.InvoluteHubProductStructure.Clone();
					settings.SplineSettings.SerrationShaftProductStructure = defaultSettings.SplineSettings.SerrationShaftProductStructure.Clone();
					settings.SplineSettings.SerrationHubProductStructure = defaultSettings.SplineSettings.SerrationHubProductStructure.Clone();
				}
				if(LorroRex.CurrentInstance.IsRussianVersion)
				{
					settings.KeySettings.ParallelKeyCalc = CalculationMethodForParallelKey.Anuriev;
					settings.KeySettings.ParallelKeyStandard = StandardForParallelKey.GOST23360;
					settings.KeySettings.WoodruffKeyCalc = CalculationMethodForWoodruffKey.Anuriev;
					settings.KeySettings.WoodruffKeyStandard = StandardForWoodruffKey.GOST24071;
					settings.KeySettings.TaperKeyCalc = CalculationMethodForTaperKey.Acherkan;
					settings.KeySettings.TaperKeyStandard = StandardForTaperKey.GOST24068;
					settings.KeySettings.TangentialKeyCalc = CalculationMethodForTangentialKey.Acherkan;
					settings.KeySettings.TangentialKeyStandard = StandardForTangentialKey.GOST24069;
					settings.KeySettings.CylindricalKeyCalc = CalculationMethodForCylindricalKey.Acherkan;
					settings.KeySettings.CylindricalKeyStandard = StandardForCylindricalKey.GOST3128;

					settings.SplineSettings.StrSplineStandard = StrSplineStandard.GOST1139;
					settings.SplineSettings.StrSplineCalc = CalculationStandards.GOST21425;
					settings.SplineSettings.InvoluteSplineStandard = InvoluteSplineStandard.GOST6033;
					settings.SplineSettings.InvoluteSplineCalc = CalculationStandards.Anuriev;
					settings.SplineSettings.SerrSplineStandard = SerrSplineStandard.OST100092;
					settings.SplineSettings.SerrSplineCalc = CalculationStandards.Anuriev;
				}
				else if(LorroRex.CurrentInstance.IsJalratix)
				{
					settings.KeySettings.ParallelKeyCalc = CalculationMethodForParallelKey.DIN6892B;
					settings.KeySettings.ParallelKeyStandard = StandardForParallelKey.DIN6885_1;
					settings.KeySettings.WoodruffKeyCalc = CalculationMethodForWoodruffKey.Niemann4;
					settings.KeySettings.WoodruffKeyStandard = StandardForWoodruffKey.DIN6888;
					settings.KeySettings.TaperKeyCalc = CalculationMethodForTaperKey.Acherkan;
					settings.KeySettings.TaperKeyStandard = StandardForTaperKey.DIN6881;
					settings.KeySettings.TangentialKeyCalc = CalculationMethodForTangentialKey.Acherkan;
					settings.KeySettings.TangentialKeyStandard = StandardForTangentialKey.DIN268;
					settings.KeySettings.CylindricalKeyCalc = CalculationMethodForCylindricalKey.Acherkan;
					settings.KeySettings.CylindricalKeyStandard = StandardForCylindricalKey.GOST3128;

					settings.SplineSettings.StrSplineStandard = StrSplineStandard.DIN5464;
					settings.SplineSettings.StrSplineCalc = CalculationStandards.Niemann;
					settings.SplineSettings.InvoluteSplineStandard = InvoluteSplineStandard.DIN5480;
					settings.SplineSettings.InvoluteSplineCalc = CalculationStandards.Niemann;
					settings.SplineSettings.SerrSplineStandard = SerrSplineStandard.DIN5481;
					settings.SplineSettings.SerrSplineCalc = CalculationStandards.Niemann;
				}
				else
				{
					settings.KeySettings.ParallelKeyCalc = CalculationMethodForParallelKey.DIN6892B;
					settings.KeySettings.ParallelKeyStandard = StandardForParallelKey.ISOR773;
					settings.KeySettings.WoodruffKeyCalc = CalculationMethodForWoodruffKey.Niemann4;
					settings.KeySettings.WoodruffKeyStandard = StandardForWoodruffKey.ISO3912;
					settings.KeySettings.TaperKeyCalc = CalculationMethodForTaperKey.Acherkan;
					settings.KeySettings.TaperKeyStandard = StandardForTaperKey.ISOR774;
					settings.KeySettings.TangentialKeyCalc = CalculationMethodForTangentialKey.Acherkan;
					settings.KeySettings.TangentialKeyStandard = StandardForTangentialKey.ISO3117;
					settings.KeySettings.CylindricalKeyCalc = CalculationMethodForCylindricalKey.Acherkan;
					settings.KeySettings.CylindricalKeyStandard = StandardForCylindricalKey.GOST3128;

					settings.SplineSettings.StrSplineStandard = StrSplineStandard.ISODIN14;
					settings.SplineSettings.StrSplineCalc = CalculationStandards.Niemann;
					settings.SplineSettings.InvoluteSplineStandard = InvoluteSplineStandard.ISO4156;
					settings.SplineSettings.InvoluteSplineCalc = CalculationStandards.Niemann;
					settings.SplineSettings.SerrSplineStandard = SerrSplineStandard.DIN5481;
					settings.SplineSettings.SerrSplineCalc = CalculationStandards.Niemann;
				}
			}
			// For a created or older file this is followed by the unconditional call at the end of
			// the method, so spline tables are initialised twice in that case.
			if(created || currentVersion < GearsXmlVersion.V18_0_2_16)
				SplineDrawingTable.InitializeSettings(settings);

			// Carried-over files only; a created file keeps whatever globoid standard its copied
			// default file holds.
			if(!created && currentVersion < GearsXmlVersion.V18_0_2_26)
			{
				if(LorroRex.CurrentInstance.IsRussianVersion)
				{
					settings.WormSettings.GloboidCalculationStandard = GloboidWormCalcStandard.Gost17696;
				}
				else
				{
					settings.WormSettings.GloboidCalculationStandard = GloboidWormCalcStandard.AGMA6135A02;
				}
			}

			// No created guard: a new file copied from a default that carries an older version
			// also gets both label options turned off.
			if(currentVersion < GearsXmlVersion.V18_0_2_12)
			{
				settings.UseLabelsForCurrentIllustrationElements = false;
				settings.UseLabelsForSelection = false;
			}

			// Применяем любые изменения расчетов в Spline
			SplineDrawingTable.InitializeSettings(settings);

			// Every path reaches this return, so LoadSettings always restamps the version.
			return true;
		}

		/// <summary>
		/// Application-directory copy of the settings file, used to seed a missing file and as the
		/// source of fresh product structures during migration.
		/// </summary>
		public static string GetDefaultSettingsPath()
		{
			return Utils.GetApplicationDirectoryPath(Constants.SettingsFileName);
		}

		public override bool Equals(object obj)
		{
			// A null or non-Settings argument becomes null through "as" and compares unequal in
			// the typed overload.
			return this.Equals(obj as Settings);
		}

		public bool Equals(Settings other)
		{
			// Scalars are compared with ==, ControlPrecisionValue as an exact double comparison;
			// nested settings go through EqualityComparer, which treats two nulls as equal and
			// otherwise calls their Equals.
			return other != null &&
				   this.GearsXmlVersion == other.GearsXmlVersion &&
				   this.XmlVersion == other.XmlVersion &&
				   this.ContourStandard == other.ContourStandard &&
				   this.ModuleStandard == other.ModuleStandard &&
				   this.GeometricCalculationStandard == other.GeometricCalculationStandard &&
				   this.GearingAnalysis == other.GearingAnalysis &&
				   this.AccuracyStandard == other.AccuracyStandard &&
				   this.StrengthStandard == other.StrengthStandard &&
				   this.RebuildGearingOnUndo == other.RebuildGearingOnUndo &&
				   this.ControlPrecisionValue == other.ControlPrecisionValue &&
				   this.SystemLCSIsNonVisible == other.SystemLCSIsNonVisible &&
				   EqualityComparer<ProductStructureSettings>.Default.Equals(this.ProductStructure, other.ProductStructure) &&
				   EqualityComparer<BevelSettings>.Default.Equals(this.BevelSettings, other.BevelSettings) &&
				   EqualityComparer<WormSettings>.Default.Equals(this.WormSettings, other.WormSettings) &&
				   EqualityComparer<KeySettings>.Default.Equals(this.KeySettings, other.KeySettings) &&
				   EqualityComparer<SplineSettings>.Default.Equals(this.SplineSettings, other.SplineSettings);
		}

		public override int GetHashCode()
		{
			// Folds the same members that Equals compares with a multiply-and-add pattern; in the
			// default unchecked context the multiplications wrap on overflow rather than throwing.
			int hashCode = -2147293215;
			hashCode = hashCode * -1521134295 + this.GearsXmlVersion.GetHashCode();
			hashCode = hashCode * -1521134295 + this.XmlVersion.GetHashCode();
			hashCode = hashCode * -1521134295 + this.ContourStandard.GetHashCode();
			hashCode = hashCode * -1521134295 + this.ModuleStandard.GetHashCode();
			hashCode = hashCode * -1521134295 + this.GeometricCalculationStandard.GetHashCode();
			hashCode = hashCode * -1521134295 + this.GearingAnalysis.GetHashCode();
			hashCode = hashCode * -1521134295 + this.AccuracyStandard.GetHashCode();
			hashCode = hashCode * -1521134295 + this.StrengthStandard.GetHashCode();
			hashCode = hashCode * -1521134295 + this.RebuildGearingOnUndo.GetHashCode();
			hashCode = hashCode * -1521134295 + this.ControlPrecisionValue.GetHashCode();
			hashCode = hashCode * -1521134295 + this.SystemLCSIsNonVisible.GetHashCode();
			hashCode = hashCode * -1521134295 + EqualityComparer<ProductStructureSettings>.Default.GetHashCode(this.ProductStructure);
			hashCode = hashCode * -1521134295 + EqualityComparer<BevelSettings>.Default.GetHashCode(this.BevelSettings);
			hashCode = hashCode * -1521134295 + EqualityComparer<WormSettings>.Default.GetHashCode(this.WormSettings);
			hashCode = hashCode * -1521134295 + EqualityComparer<KeySettings>.Default.GetHashCode(this.KeySettings);
			hashCode = hashCode * -1521134295 + EqualityComparer<SplineSettings>.Default.GetHashCode(this.SplineSettings);
			return hashCode;
		}
	}

	/// <summary>
	/// Holds one spline table's standard and user-controlled parameters, its report ids and its
	/// table name; it can be serialized on its own under the root "SplineProductStructureSetting".
	/// </summary>
	[XmlRoot(ElementName = "SplineProductStructureSetting")]
	public class SplineProductStructureSetting : IEquatable<SplineProductStructureSetting>
	{
		[XmlElement(ElementName = nameof(SplineReportTableName))]
		public string SplineReportTableName { get; set; }

		public override bool Equals(object obj)
		{
			return this.Equals(obj as SplineProductStructureSetting);
		}

		public bool Equals(SplineProductStructureSetting other)
		{
			// Lists are compared through ProductStructureSettings.ListEquals and the table name by
			// string equality; a null other gives false.
			return other != null &&
				   ProductStructureSettings.ListEquals(SplineStandardParameters, other.SplineStandardParameters) &&
				   ProductStructureSettings.ListEquals(SplineUserControlParameters, other.SplineUserControlParameters) &&
				   ProductStructureSettings.ListEquals(SplineIncludedInReportIds, other.SplineIncludedInReportIds) &&
				   SplineReportTableName == other.SplineReportTableName;
		}

		/// <summary>
		/// With XmlArrayItem each list becomes a wrapper element named after the property, holding
		/// items with the given name; the empty default stays if the element is absent.
		/// </summary>
		[XmlArrayItem("SplineStandardParameters")]
		public List<SplineTableParameter> SplineStandardParameters { get; set; } = new List<SplineTableParameter>();

		[XmlArrayItem("SplineUserControlParameters")]
		public List<SplineTableParameter> SplineUserControlParameters { get; set; } = new List<SplineTableParameter>();

		[XmlArrayItem("SplineIncludedInReportParameters")]
		public List<string> SplineIncludedInReportIds { get; set; } = new List<string>();

		public SplineProductStructureSetting() { }

		public override int GetHashCode()
		{
			// Hashes the same four members that Equals compares, so equal settings hash alike as
			// long as ListHashCode agrees with ListEquals.
			int hashCode = -1842613777;
			hashCode = hashCode * -1521134295 + ProductStructureSettings.ListHashCode(SplineStandardParameters);
			hashCode = hashCode * -1521134295 + ProductStructureSettings.ListHashCode(SplineUserControlParameters);
			hashCode = hashCode * -1521134295 + ProductStructureSettings.ListHashCode(SplineIncludedInReportIds);
			hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.SplineReportTableName);
			return hashCode;
		}

		/// <summary>
		/// Serializes to XML in memory and encodes the resulting bytes as base64, giving one string
		/// that FromBase64String can turn back into an object.
		/// </summary>
		internal string ToBase64String()
		{
			using(var stream = new MemoryStream())
			{
				XmlSerializer serializer = new XmlSerializer(typeof(SplineProductStructureSetting));
				serializer.Serialize(stream, this);
				return Convert.ToBase64String(stream.ToArray());
			}
		}

		internal static SplineProductStructureSetting FromBase64String(string base64String)
		{
			// Reverses ToBase64String; invalid base64 throws FormatException, and XML that does
			// not fit the type throws from Deserialize, since nothing here catches.
			using(var stream = new MemoryStream(Convert.FromBase64String(base64String)))
			{
				XmlSerializer serializer = new XmlSerializer(typeof(SplineProductStructureSetting));
				return (SplineProductStructureSetting)serializer.Deserialize(stream);
			}
		}

		internal SplineProductStructureSetting Clone()
		{
			// Each parameter is rebuilt with the SplineTableParameter copy constructor so the
			// clone's lists hold new objects; report ids are strings, so copying the list alone is
			// enough to separate it.
			return new SplineProductStructureSetting()
			{
				SplineUserControlParameters = this.SplineUserControlParameters.Select(it => new SplineTableParameter(it)).ToList(),
				SplineStandardParameters = SplineStandardParameters.Select(it => new SplineTableParameter(it)).ToList(),
				SplineIncludedInReportIds = SplineIncludedInReportIds.Select(it => it).ToList(),
				SplineReportTableName = SplineReportTableName
			};
		}
	}
}
