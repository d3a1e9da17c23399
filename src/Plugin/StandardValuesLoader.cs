/*
 * Loads, once per process, the reference tables the gear plugin uses and exposes them as
 * properties with private or no setters. These include module and roller-diameter series, accuracy
 * grade ranges, hardness conversions, tooth contour defaults, tolerance and rating tables for
 * several gear standards, and rolling bearing data. The private constructor reads plain lists and
 * numeric grids through a single TableReader and structured tables through the static ReadTable
 * methods of the GOST, DIN, ISO, database and bearing table types. It parses the hardness and
 * contour text itself. All loading happens when Instance is initialized, so callers need no call
 * order: they read properties and, for bearings, look a table up by name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.RollingBearing;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Holds the loaded tables; the class is not static, but its constructor is private, so callers
    /// reach it only through Instance.
    /// </summary>
    class StandardValuesLoader
    {
        /// <summary>
        /// Module series; like the other lists here, it is filled once in the constructor from the
        /// resource named there, and the private setter stops later reassignment.
        /// </summary>
        public IList<double> ModulesGost9563 { get; private set; }

        public IList<double> ModulesISO54 { get; private set; }

        public IList<double> ModulesDIN780 { get; private set; }

        /// <summary>
        /// Roller diameter series; its DIN counterpart is RollerDiametersDin3977 further down.
        /// </summary>
        public IList<double> RollerDiametersGost2475 { get; private set;}

        /// <summary>
        /// The three accuracy grade lists are computed ranges, not resources: GOST gets 3 to 12,
        /// DIN 1 to 12 and ISO 1 to 11.
        /// </summary>
        public IList<int> GostAccuracyGradePrecision { get; private set; }

        public IList<int> DinAccuracyGradePrecision { get; private set; }

        public IList<int> IsoAccuracyGradePrecision { get; private set; }

        /// <summary>
        /// Hardness conversion rows, each holding HB, HRC and HV numbers; rows whose text failed to
        /// parse are left out, so the list may be shorter than the resource.
        /// </summary>
        public IList<Hardness> Hardness { get; private set; }

        public IList<double> Roughness { get; private set; }

        /// <summary>
        /// Contour defaults parsed from name=value text; any key absent from the resource leaves
        /// that field of StandardContourData at its default.
        /// </summary>
        public StandardContourData ContourInput { get; private set; }

        /// <summary>
        /// Pairs of DIN radial backlash and fillet radius lines matched by position; the list is
        /// empty when the two resources have different line counts.
        /// </summary>
        public List<DinParametersRow> DinContourParameters { get; private set; }

        /// <summary>
        /// Grids read with TableReader.ReadDoubleArray hold bare numbers; this class attaches no
        /// row or column labels to them.
        /// </summary>
        public double[,] Gost21354Table7 { get; private set; }
        public double[,] Gost21354Table9 { get; private set; }

        public double[,] Iso6336_1Table7 { get; private set; }
        public double[,] Iso6336_2Table3 { get; private set; }
        public double[,] Iso6336_5Table1 { get; private set; }

        public double[,] Din3990_1Table5_3 { get; private set; }

        /// <summary>
        /// Loaded through GostResourceTableValues.ReadTable rather than TableReader, so any lookup
        /// structure comes from that type; this class only stores the result.
        /// </summary>
        public GostResourceTableValues Gost1643Table11 { get; private set; }
        public GostResourceTableValues Gost1643Table8 { get; private set; }
        public GostResourceTableValues Gost1643Table6 { get; private set; }
        public GostResourceTableValues Gost1643Table7fp { get; private set; }
        public GostResourceTableValues Gost1643Table7fpk { get; private set; }
        public GostResourceTableValues Gost1643Table9 { get; private set; }
        /// <summary>
        /// Table 10 is split into two module variants, each read from its own resource; this class
        /// does not choose between them.
        /// </summary>
        public GostResourceTableValues Gost1643Table10ModuleVariant1 { get; private set; }
        public GostResourceTableValues Gost1643Table10ModuleVariant2 { get; private set; }
        public GostResourceTableValues Gost1643Table13 { get; private set; }
        public GostResourceTableValues Gost1643Table14 { get; private set; }
        public GostResourceTableValues Gost1643Table15 { get; private set; }
        public GostResourceTableValues Gost1643Table16 { get; private set; }
        public GostResourceTableValues Gost1643Table17 { get; private set; }
        public GostResourceTableValues Gost1643Table18 { get; private set; }
        public GostResourceTableValues Gost1643Table19 { get; private set; }
        public GostResourceTableValues Gost1643Table20 { get; private set; }
        public GostResourceTableValues Gost1643Table21 { get; private set; }

        public GostResourceTableValues Gost9178Table5 { get; private set; }
        public GostResourceTableValues Gost9178Table6 { get; private set; }
        public GostResourceTableValues Gost9178Table7 { get; private set; }
        public GostResourceTableValues Gost9178Table9 { get; private set; }
        public GostResourceTableValues Gost9178Table10 { get; private set; }
        public GostResourceTableValues Gost9178Table11 { get; private set; }
        public GostResourceTableValues Gost9178Table12 { get; private set; }
        public GostResourceTableValues Gost9178Table13 { get; private set; }
        public GostResourceTableValues Gost9178Table14 { get; private set; }
        public GostResourceTableValues Gost9178Table15 { get; private set; }

        public GostResourceTableValues Gost10242Table6 { get; private set; }
        public GostResourceTableValues Gost10242Table7 { get; private set; }
        /// <summary>
        /// Unlike its neighbours, table 8 of this group is a plain numeric grid read by
        /// TableReader.
        /// </summary>
        public double[,] Gost10242Table8 { get; private set; }
        public GostResourceTableValues Gost10242Table9 { get; private set; }
        public GostResourceTableValues Gost10242Table10 { get; private set; }
        public GostResourceTableValues Gost10242Table11 { get; private set; }
        public GostResourceTableValues Gost10242Table12 { get; private set; }
        public GostResourceTableValues Gost10242Table13 { get; private set; }
        public GostResourceTableValues Gost10242Table14 { get; private set; }
        public GostResourceTableValues Gost10242Table15 { get; private set; }

        /// <summary>
        /// The DIN and ISO tolerance tables use their own table types, each with its own static
        /// ReadTable.
        /// </summary>
        public DinResourceTableValues Din3962_1 { get; private set; }
        public IsoResourceTableValues Iso1328_2TableA1andA2 { get; private set; }
        public IsoResourceTableValues Iso1328_2TableB1 { get; private set; }

        public double[,] Din3962_2Table { get; private set; }
        public double[,] Din3964Table1 { get; private set; }
        public double[,] Din3964Table2 { get; private set; }
        public double[,] Din3967Table1 { get; private set; }
        public double[,] Din3967Table2 { get; private set; }

        /// <summary>
        /// Computed range 21 to 30, not read from a resource.
        /// </summary>
        public IList<int> DinAccuracyAnalysisTolerance { get; private set; }

        public IList<double> BevelModulesGost19326 { get; private set; }
        /// <summary>
        /// Fixed list of 30, 35 and 40, built in code rather than loaded.
        /// </summary>
        public IList<double> BevelSpiralAngleGost19326 { get; private set; }

        public double[,] BevelParameterWGost19236 { get; private set; }
        /// <summary>
        /// Fixed DIN radial backlash value kept in code, separate from the DinRadialBacklash
        /// resource lines paired into DinContourParameters.
        /// </summary>
        internal readonly double DinDefaultRadialBacklashValue = 0.25;
        public GostResourceTableValues Gost19326Annex2Table2 { get; private set; }
        public GostResourceTableValues Gost19326Annex4Table2 { get; private set; }

        public GostResourceTableValues Gost1758Table5 { get; private set; }
        public GostResourceTableValues Gost1758Table6 { get; private set; }
        public GostResourceTableValues Gost1758Table7 { get; private set; }
        /// <summary>
        /// Table 8 comes as three angle variants, each read from its own resource.
        /// </summary>
        public GostResourceTableValues Gost1758Table8AngleVariant1 { get; private set; }
        public GostResourceTableValues Gost1758Table8AngleVariant2 { get; private set; }
        public GostResourceTableValues Gost1758Table8AngleVariant3 { get; private set; }
        public GostResourceTableValues Gost1758Table9 { get; private set; }
        public GostResourceTableValues Gost1758Table10ModuleVariant1 { get; private set; }
        public GostResourceTableValues Gost1758Table10ModuleVariant2 { get; private set; }
        public GostResourceTableValues Gost1758Table11 { get; private set; }
        public double[,] Gost1758Table12 { get; private set; }
        public GostResourceTableValues Gost1758Table13 { get; private set; }

        public double[,] Gost1758Annex3Table1 { get; private set; }
        public double[,] Gost1758Annex3Table2 { get; private set; }

        public GostResourceTableValues Gost1758Annex4Table2 { get; private set; }
        public GostResourceTableValues Gost1758Annex4Table3Variant1 { get; private set; }
        public GostResourceTableValues Gost1758Annex4Table3Variant2 { get; private set; }
        public GostResourceTableValues Gost1758Annex4Table3Variant3 { get; private set; }
        public double[,] Gost1758Annex4Table4 { get; private set; }
        /// <summary>
        /// R20 and R40 series read as plain numeric arrays.
        /// </summary>
        public double[,] Gost8032R20 { get; private set; }
        public double[,] Gost8032R40 { get; private set; }
        public GostResourceTableValues Gost1758Annex4Table5 { get; private set; }
        public DinResourceTableValues Din3965_2_3_4Tables { get; private set; }

        /// <summary>
        /// Getter-only, so only the constructor can assign these four worm lists.
        /// </summary>
        public IList<double> WormModulesGost19672 { get;}
        public IList<double> WormDiameterQuotientGost19672 { get;}

        public IList<double> WormCenterDistanceGost2144 { get; }
        public IList<double> WormRatioGost2144 { get; }

        public GostResourceTableValues Gost3675Table5 { get; private set; }
        public GostResourceTableValues Gost3675Table6 { get; private set; }
        public GostResourceTableValues Gost3675Table7 { get; private set; }
        public GostResourceTableValues Gost3675Table8 { get; private set; }
        public double[,] Gost3675Table9 { get; private set; }

        public GostResourceTableValues Gost3675Table10ModuleVariant1 { get; private set; }
        public GostResourceTableValues Gost3675Table10ModuleVariant2 { get; private set; }

        public GostResourceTableValues Gost3675Table11 { get; private set; }
        public GostResourceTableValues Gost3675Table12 { get; private set; }
        public GostResourceTableValues Gost3675Table13 { get; private set; }
        public GostResourceTableValues Gost3675Table14 { get; private set; }

        public double[,] Gost3675Table15 { get; private set; }

        public GostResourceTableValues Gost3675Table16 { get; private set; }
        public GostResourceTableValues Gost3675Table17 { get; private set; }
        public GostResourceTableValues Gost3675Table18 { get; private set; }
        public GostResourceTableValues Gost3675Table19 { get; private set; }
        public GostResourceTableValues Gost3675Table20 { get; private set; }

        public double[,] Gost3675Annex2Table1 { get; private set; }
        public double[,] Gost3675Annex2Table2 { get; private set; }

        /// <summary>
        /// These DIN tables reuse the GOST table type and its reader.
        /// </summary>
        public GostResourceTableValues Din3974_2TablePart1 { get; private set; }
        public GostResourceTableValues Din3974_2TablePart2 { get; private set; }
        public GostResourceTableValues Din3974_2TablePart3 { get; private set; }
        public IList<double> RollerDiametersDin3977 { get; private set; }

        /// <summary>
        /// Bearing catalogue read through DatabaseTableValues, kept apart from the six per-standard
        /// bearing tables below.
        /// </summary>
        public DatabaseTableValues RollingBearingDatabase { get; private set; }

        /// <summary>
        /// These six bearing tables use the RollingBearing-qualified table type;
        /// GetRollingBearingStandardByName returns them by name.
        /// </summary>
        public RollingBearing.GostResourceTableValues Gost831 { get; private set; }
        public RollingBearing.GostResourceTableValues Gost4657 { get; private set; }
        public RollingBearing.GostResourceTableValues Gost7872 { get; private set; }
        public RollingBearing.GostResourceTableValues Gost8328 { get; private set; }
        public RollingBearing.GostResourceTableValues Gost8338 { get; private set; }
        public RollingBearing.GostResourceTableValues Gost27365 { get; private set; }

        /// <summary>
        /// Table 9 of this group again comes in two module variants, each from its own resource.
        /// </summary>
        public GostResourceTableValues Gost16502table5 { get; private set; }
        public GostResourceTableValues Gost16502table6 { get; private set; }
        public GostResourceTableValues Gost16502table7 { get; private set; }
        public GostResourceTableValues Gost16502table8 { get; private set; }
        public GostResourceTableValues Gost16502table9ModuleVariant1 { get; private set; }
        public GostResourceTableValues Gost16502table9ModuleVariant2 { get; private set; }
        public GostResourceTableValues Gost16502table10 { get; private set; }
        public GostResourceTableValues Gost16502table11 { get; private set; }
        public GostResourceTableValues Gost16502table12 { get; private set; }
        public GostResourceTableValues Gost16502table14 { get; private set; }
        public GostResourceTableValues Gost16502table15 { get; private set; }
        public GostResourceTableValues Gost16502table16 { get; private set; }
        public GostResourceTableValues Gost16502table17 { get; private set; }

        /// <summary>
        /// AGMA grids, including a second version of table 4, all read as plain arrays.
        /// </summary>
        public double[,] AGMA6135A02Table3 { get; private set; }
        public double[,] AGMA6135A02Table4 { get; private set; }
        public double[,] AGMA6135A02Table4V2 { get; private set; }
        public double[,] AGMA6135A02Table5 { get; private set; }
        public double[,] AGMA6135A02Table6 { get; private set; }

        /// <summary>
        /// Fixed default roughness set in code; the constructor does not check that this value
        /// appears in Roughness.
        /// </summary>
        internal readonly double DefaultRoughness = 3.2;

        /// <summary>
        /// The static initializer runs the private constructor before Instance is first read, so
        /// all resources load in one pass. An exception escaping the constructor surfaces as
        /// TypeInitializationException and leaves the type unusable for the rest of the process.
        /// </summary>
        public static StandardValuesLoader Instance { get; } = new StandardValuesLoader();

        /// <summary>
        /// Order of loads matters only for DinContourParameters, whose two line lists are read
        /// before the pairing step; every other assignment stands alone.
        /// </summary>
        private StandardValuesLoader()
        {
            // One TableReader serves all list, array and line reads; the structured table types
            // use their own static readers instead.
            TableReader tableReader = new TableReader();
            ModulesGost9563 = tableReader.ReadDoubleList("ModulesGost9563_60");
            ModulesISO54 = tableReader.ReadDoubleList("ModulesIso54");
            ModulesDIN780 = tableReader.ReadDoubleList("ModulesDIN780");
            RollerDiametersGost2475 = tableReader.ReadDoubleList("NominalDiametersGost2475");
            // Enumerable.Range(start, count) yields count consecutive values: Range(3, 10) is
            // 3..12, Range(1, 12) is 1..12, Range(1, 11) is 1..11.
            GostAccuracyGradePrecision = Enumerable.Range(3, 10).ToList();
            DinAccuracyGradePrecision = Enumerable.Range(1, 12).ToList();
            IsoAccuracyGradePrecision = Enumerable.Range(1, 11).ToList();
            // Parsed by ReadContourInput, which swallows its own errors, so a missing or malformed
            // contour resource does not stop the rest of loading.
            ContourInput = ReadContourInput("ContourGost9563_60");
       
            var dinRadialBacklashRows = tableReader.ReadLines("DinRadialBacklash");
            var dinFilletRadiusRows = tableReader.ReadLines("DinFilletRadius");

            // The raw lines go to ReadHardness, which drops any line whose three fields do not all
            // parse.
            Hardness = ReadHardness(tableReader.ReadLines("Hardness_HB_HRC_HV"));
            Roughness = tableReader.ReadDoubleList("RoughnessRa");

            DinContourParameters = new List<DinParametersRow>();
            // Pairing needs equal counts: with 5 backlash lines and 5 fillet lines it makes 5
            // rows, while with 5 and 6 it makes none and the list stays empty.
            if (dinRadialBacklashRows.Count == dinFilletRadiusRows.Count)
            {
                // Row i takes line i from both lists, so the two resources must list their entries
                // in the same order.
                for (int i = 0; i < dinRadialBacklashRows.Count; i++)
                    DinContourParameters.Add(new DinParametersRow()
                    {
                        RadialBacklash = dinRadialBacklashRows[i],
                        FilletRadius = dinFilletRadiusRows[i],
                    });
            }

            Gost21354Table7 = tableReader.ReadDoubleArray("Gost21354Table7");
            Gost21354Table9 = tableReader.ReadDoubleArray("Gost21354Table9");

            Iso6336_1Table7 = tableReader.ReadDoubleArray("Iso6336_1Table7");
            Iso6336_2Table3 = tableReader.ReadDoubleArray("Iso6336_2Table3");
            Iso6336_5Table1 = tableReader.ReadDoubleArray("Iso6336_5Table1");

            Din3990_1Table5_3 = tableReader.ReadDoubleArray("Din3990_1Table5_3");

            // In this group the resource name equals the property name, so renaming one means
            // renaming the other.
            Gost1643Table11 = GostResourceTableValues.ReadTable("Gost1643Table11");
            Gost1643Table8 = GostResourceTableValues.ReadTable("Gost1643Table8");
            Gost1643Table6 = GostResourceTableValues.ReadTable("Gost1643Table6");
            Gost1643Table7fp = GostResourceTableValues.ReadTable("Gost1643Table7fp");
            Gost1643Table7fpk = GostResourceTableValues.ReadTable("Gost1643Table7fpk");
            Gost1643Table9 = GostResourceTableValues.ReadTable("Gost1643Table9");
            Gost1643Table10ModuleVariant1 = GostResourceTableValues.ReadTable("Gost1643Table10ModuleVariant1");
            Gost1643Table10ModuleVariant2 = GostResourceTableValues.ReadTable("Gost1643Table10ModuleVariant2");
            Gost1643Table13 = GostResourceTableValues.ReadTable("Gost1643Table13");
            Gost1643Table14 = GostResourceTableValues.ReadTable("Gost1643Table14");
            Gost1643Table15 = GostResourceTableValues.ReadTable("Gost1643Table15");
            Gost1643Table16 = GostResourceTableValues.ReadTable("Gost1643Table16");
            Gost1643Table17 = GostResourceTableValues.ReadTable("Gost1643Table17");
            Gost1643Table18 = GostResourceTableValues.ReadTable("Gost1643Table18");
            Gost1643Table19 = GostResourceTableValues.ReadTable("Gost1643Table19");
            Gost1643Table20 = GostResourceTableValues.ReadTable("Gost1643Table20");
            Gost1643Table21 = GostResourceTableValues.ReadTable("Gost1643Table21");

            Gost9178Table5 = GostResourceTableValues.ReadTable("Gost9178Table5");
            Gost9178Table6 = GostResourceTableValues.ReadTable("Gost9178Table6");
            Gost9178Table7 = GostResourceTableValues.ReadTable("Gost9178Table7");
            Gost9178Table9 = GostResourceTableValues.ReadTable("Gost9178Table9");
            Gost9178Table10 = GostResourceTableValues.ReadTable("Gost9178Table10");
            Gost9178Table11 = GostResourceTableValues.ReadTable("Gost9178Table11");
            Gost9178Table12 = GostResourceTableValues.ReadTable("Gost9178Table12");
            Gost9178Table13 = GostResourceTableValues.ReadTable("Gost9178Table13");
            Gost9178Table14 = GostResourceTableValues.ReadTable("Gost9178Table14");
            Gost9178Table15 = GostResourceTableValues.ReadTable("Gost9178Table15");

            Gost10242Table6 = GostResourceTableValues.ReadTable("Gost10242Table6");
            Gost10242Table7 = GostResourceTableValues.ReadTable("Gost10242Table7");
            // A plain grid among GOST tables, so it goes through TableReader instead of ReadTable.
            Gost10242Table8 = tableReader.ReadDoubleArray("Gost10242Table8");
            Gost10242Table9 = GostResourceTableValues.ReadTable("Gost10242Table9");
            Gost10242Table10 = GostResourceTableValues.ReadTable("Gost10242Table10");
            Gost10242Table11 = GostResourceTableValues.ReadTable("Gost10242Table11");
            Gost10242Table12 = GostResourceTableValues.ReadTable("Gost10242Table12");
            Gost10242Table13 = GostResourceTableValues.ReadTable("Gost10242Table13");
            Gost10242Table14 = GostResourceTableValues.ReadTable("Gost10242Table14");
            Gost10242Table15 = GostResourceTableValues.ReadTable("Gost10242Table15");

            Din3962_2Table = tableReader.ReadDoubleArray("Din3962_2Table");
            // The resource name carries a "Table" suffix that the property name lacks.
            Din3962_1 = DinResourceTableValues.ReadTable("Din3962_1Table");

            Din3964Table1 = tableReader.ReadDoubleArray("Din3964Table1");
            Din3964Table2 = tableReader.ReadDoubleArray("Din3964Table2");

            Din3967Table1 = tableReader.ReadDoubleArray("Din3967Table1");
            Din3967Table2 = tableReader.ReadDoubleArray("Din3967Table2");

            Iso1328_2TableA1andA2 = IsoResourceTableValues.ReadTable("Iso1328_2TableA1andA2");
            Iso1328_2TableB1 = IsoResourceTableValues.ReadTable("Iso1328_2TableB1");

            // Range(21, 10) yields 21 through 30.
            DinAccuracyAnalysisTolerance = Enumerable.Range(21, 10).ToList();

            BevelModulesGost19326 = tableReader.ReadDoubleList("BevelModulesGost19326Apl1Table2");

            // Built in code with three values added in order, so index 0 is 30 and index 2 is 40.
            BevelSpiralAngleGost19326 = new List<double>();
            BevelSpiralAngleGost19326.Add(30);
            BevelSpiralAngleGost19326.Add(35);
            BevelSpiralAngleGost19326.Add(40);

            // Read as a two-dimensional grid, unlike the module list just above it, which is read
            // as a flat list.
            BevelParameterWGost19236 = tableReader.ReadDoubleArray("BevelWparamGost19326Apl1Table2");

            Gost19326Annex2Table2 = GostResourceTableValues.ReadTable("Gost19326Annex2Table2");
            Gost19326Annex4Table2 = GostResourceTableValues.ReadTable("Gost19326Annex4Table2");

            Gost1758Table5 = GostResourceTableValues.ReadTable("Gost1758Table5");
            Gost1758Table6 = GostResourceTableValues.ReadTable("Gost1758Table6");
            Gost1758Table7 = GostResourceTableValues.ReadTable("Gost1758Table7");

            Gost1758Table8AngleVariant1 = GostResourceTableValues.ReadTable("Gost1758Table8AngleVariant1");
            Gost1758Table8AngleVariant2 = GostResourceTableValues.ReadTable("Gost1758Table8AngleVariant2");
            Gost1758Table8AngleVariant3 = GostResourceTableValues.ReadTable("Gost1758Table8AngleVariant3");

            Gost1758Table9 = GostResourceTableValues.ReadTable("Gost1758Table9");

            Gost1758Table10ModuleVariant1 = GostResourceTableValues.ReadTable("Gost1758Table10ModuleVariant1");
            Gost1758Table10ModuleVariant2 = GostResourceTableValues.ReadTable("Gost1758Table10ModuleVariant2");

            Gost1758Table11 = GostResourceTableValues.ReadTable("Gost1758Table11");
            Gost1758Table12 = tableReader.ReadDoubleArray("Gost1758Table12");

            Gost1758Table13 = GostResourceTableValues.ReadTable("Gost1758Table13");

            Gost1758Annex3Table1 = tableReader.ReadDoubleArray("Gost1758Annex3Table1");
            Gost1758Annex3Table2 = tableReader.ReadDoubleArray("Gost1758Annex3Table2");

            Gost1758Annex4Table2 = GostResourceTableValues.ReadTable("Gost1758Annex4Table2");

            Gost1758Annex4Table3Variant1 = GostResourceTableValues.ReadTable("Gost1758Annex4Table3Variant1");
            Gost1758Annex4Table3Variant2 = GostResourceTableValues.ReadTable("Gost1758Annex4Table3Variant2");
            Gost1758Annex4Table3Variant3 = GostResourceTableValues.ReadTable("Gost1758Annex4Table3Variant3");

            Gost1758Annex4Table4 = tableReader.ReadDoubleArray("Gost1758Annex4Table4");

            Gost8032R20 = tableReader.ReadDoubleArray("Gost8032R20");
            Gost8032R40 = tableReader.ReadDoubleArray("Gost8032R40");

            Gost1758Annex4Table5 = GostResourceTableValues.ReadTable("Gost1758Annex4Table5");

            // A single resource feeds one DinResourceTableValues object.
            Din3965_2_3_4Tables = DinResourceTableValues.ReadTable("Din3965_2_3_4Table");

            // These four worm lists are assigned only here; being getter-only, they cannot be
            // reassigned later.
            WormModulesGost19672 = tableReader.ReadDoubleList("ModulesGost19672");
            WormDiameterQuotientGost19672 = tableReader.ReadDoubleList("DiameterQuotientGost19672");
            WormCenterDistanceGost2144 = tableReader.ReadDoubleList("CenterDistanceGost2144");
            WormRatioGost2144 = tableReader.ReadDoubleList("RatioGost2144");

            Gost3675Table5 = GostResourceTableValues.ReadTable("Gost3675Table5");
            Gost3675Table6 = GostResourceTableValues.ReadTable("Gost3675Table6");
            Gost3675Table7 = GostResourceTableValues.ReadTable("Gost3675Table7");
            Gost3675Table8 = GostResourceTableValues.ReadTable("Gost3675Table8");
            Gost3675Table9 = tableReader.ReadDoubleArray("Gost3675Table9");
            Gost3675Table10ModuleVariant1 = GostResourceTableValues.ReadTable("Gost3675Table10ModuleVariant1");
            Gost3675Table10ModuleVariant2 = GostResourceTableValues.ReadTable("Gost3675Table10ModuleVariant2");
            Gost3675Table11 = GostResourceTableValues.ReadTable("Gost3675Table11");
            Gost3675Table12 = GostResourceTableValues.ReadTable("Gost3675Table12");
            Gost3675Table13 = GostResourceTableValues.ReadTable("Gost3675Table13");
            Gost3675Table14 = GostResourceTableValues.ReadTable("Gost3675Table14");
            Gost3675Table15 = tableReader.ReadDoubleArray("Gost3675Table15");
            Gost3675Table16 = GostResourceTableValues.ReadTable("Gost3675Table16");
            Gost3675Table17 = GostResourceTableValues.ReadTable("Gost3675Table17");
            Gost3675Table18 = GostResourceTableValues.ReadTable("Gost3675Table18");
            Gost3675Table19 = GostResourceTableValues.ReadTable("Gost3675Table19");
            Gost3675Table20 = GostResourceTableValues.ReadTable("Gost3675Table20");

            Gost3675Annex2Table1 = tableReader.ReadDoubleArray("Gost3675Annex2Table1");
            Gost3675Annex2Table2 = tableReader.ReadDoubleArray("Gost3675Annex2Table2");

            // Although named for DIN, these three parts are read with the GOST table reader, so
            // their resources follow its format.
            Din3974_2TablePart1 = GostResourceTableValues.ReadTable("Din3974_2TablePart1");
            Din3974_2TablePart2 = GostResourceTableValues.ReadTable("Din3974_2TablePart2");
            Din3974_2TablePart3 = GostResourceTableValues.ReadTable("Din3974_2TablePart3");
            RollerDiametersDin3977 = tableReader.ReadDoubleList("NominalDiametersDin3977");

            // The RollingBearingEmbeddedStandards resource is read as a database table; the six
            // per-standard tables follow.
            RollingBearingDatabase = DatabaseTableValues.ReadTable("RollingBearingEmbeddedStandards");
            // Resource names here match the case labels in GetRollingBearingStandardByName, so
            // adding a bearing standard needs a property, a load here and a case there.
            Gost831 = RollingBearing.GostResourceTableValues.ReadTable("Gost831");
            Gost4657        = RollingBearing.GostResourceTableValues.ReadTable("Gost4657");
            Gost7872        = RollingBearing.GostResourceTableValues.ReadTable("Gost7872");
            Gost8328        = RollingBearing.GostResourceTableValues.ReadTable("Gost8328");
            Gost8338        = RollingBearing.GostResourceTableValues.ReadTable("Gost8338");
            Gost27365       = RollingBearing.GostResourceTableValues.ReadTable("Gost27365");

            // Resource names here use "Table" with a capital T while the property names use
            // lowercase, so a search must allow for both spellings.
            Gost16502table5          = GostResourceTableValues.ReadTable("Gost16502Table5");
            Gost16502table6          = GostResourceTableValues.ReadTable("Gost16502Table6");
            Gost16502table7          = GostResourceTableValues.ReadTable("Gost16502Table7");
            Gost16502table8          = GostResourceTableValues.ReadTable("Gost16502Table8");
            Gost16502table9ModuleVariant1 = GostResourceTableValues.ReadTable("Gost16502Table9ModuleVariant1");
            Gost16502table9ModuleVariant2 = GostResourceTableValues.ReadTable("Gost16502Table9ModuleVariant2");
            Gost16502table10         = GostResourceTableValues.ReadTable("Gost16502Table10");
            Gost16502table11         = GostResourceTableValues.ReadTable("Gost16502Table11");
            Gost16502table12         = GostResourceTableValues.ReadTable("Gost16502Table12");
            Gost16502table14         = GostResourceTableValues.ReadTable("Gost16502Table14");
            Gost16502table15         = GostResourceTableValues.ReadTable("Gost16502Table15");
            Gost16502table16         = GostResourceTableValues.ReadTable("Gost16502Table16");
            Gost16502table17         = GostResourceTableValues.ReadTable("Gost16502Table17");

            // Plain numeric grids, including a second version of table 4 read from its own
            // resource.
            AGMA6135A02Table3         = tableReader.ReadDoubleArray("AGMA6135A02Table3");
            AGMA6135A02Table4         = tableReader.ReadDoubleArray("AGMA6135A02Table4");
            AGMA6135A02Table4V2       = tableReader.ReadDoubleArray("AGMA6135A02Table4V2");
            AGMA6135A02Table5         = tableReader.ReadDoubleArray("AGMA6135A02Table5");
            AGMA6135A02Table6         = tableReader.ReadDoubleArray("AGMA6135A02Table6");
        }

        /// <summary>
        /// Turns "HB;HRC;HV" text lines into Hardness records. Each line is split on ';' and its
        /// first three fields are parsed; any later fields are ignored. A line is kept only if all
        /// three parse: "1.5;2;3" becomes one record, while a header line or "1.5;;3" is skipped.
        /// Each line needs at least three fields, because indexing a missing field throws and the
        /// exception leaves the method.
        /// </summary>
        private IList<Hardness> ReadHardness(List<string> lines)
        {
            var result = new List<Hardness>();
            foreach (var line in lines)
            {
                var words = line.Split(';');

                // Invariant culture makes '.' the decimal mark. NumberStyles.Any also accepts
                // surrounding spaces, signs, thousands separators and currency symbols, so " 1,000
                // " parses as 1000.
                var isHBCorrect = double.TryParse(words[0], NumberStyles.Any, CultureInfo.InvariantCulture, out double hb);
                var isHRCCorrect = double.TryParse(words[1], NumberStyles.Any, CultureInfo.InvariantCulture, out double hrc);
                var isHVCorrect = double.TryParse(words[2], NumberStyles.Any, CultureInfo.InvariantCulture, out double hv);
                if (isHBCorrect && isHRCCorrect && isHVCorrect)
                {
                    result.Add(new Hardness()
                    {
                        HB = hb,
                        HRC = hrc,
                        HV = hv,
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// Reads name=value lines from the named embedded text resource into a dictionary, then
        /// copies the five known keys into a StandardContourData. Unknown keys are read but unused,
        /// and a key missing from the text leaves that property at its default. Exceptions during
        /// reading are caught, so the method returns an object even when reading fails, possibly
        /// with nothing set.
        /// </summary>
        private StandardContourData ReadContourInput(string resourceName)
        {
            var resultData = new Dictionary<string, double>();

            Stream stream = null;
            try
            {
                // A null stream means no such resource; reading is skipped, and the result has no
                // values set.
                stream = Utils.ProvideResourceStream(resourceName, "txt");
                if (stream != null)
                {
                    using (StreamReader sr = new StreamReader(stream))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (string.IsNullOrEmpty(line) == false)
                            {
                                // Splitting on '=' must give exactly two parts: "PressureAngle=20"
                                // yields key "PressureAngle" and value 20, while "a=b=c" or a line
                                // without '=' is ignored. Keys are not trimmed, so "PressureAngle
                                // = 20" stores "PressureAngle " and never matches the lookups
                                // below, though the value " 20" itself parses.
                                var words = line.Split('=');
                                if (words.Length == 2)
                                {
                                    var parameterName = words[0];
                                    if (double.TryParse(words[1], NumberStyles.Any, CultureInfo.InvariantCulture, out double value))
                                    {
                                        // Dictionary.Add throws on a repeated key; the catch below
                                        // then ends reading, keeping the values stored before the
                                        // duplicate and dropping all later lines.
                                        resultData.Add(parameterName, value);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                // Closes the stream even when reading threw.
                if (stream != null)
                {
                    stream.Close();
                }
            }

            // The dictionary uses the default ordinal string comparer, so these keys must match
            // the resource text exactly, including case.
            const string PressureAngleKey = "PressureAngle";
            const string TipDepthCoefficientKey = "TipDepthCoefficient";
            const string RadialBacklashCoefficientKey = "RadialBacklashCoefficient";
            const string BoundaryToothDepthCoefficientKey = "BoundaryToothDepthCoefficient";
            const string FilletRadiusKey = "FilletRadius";

            var result = new StandardContourData();

            // Each TryGetValue sets a property only when its key was found, leaving any missing
            // ones untouched.
            if (resultData.TryGetValue(PressureAngleKey, out double pressureAngle))
            {
                result.PressureAngle = pressureAngle;
            }

            if (resultData.TryGetValue(TipDepthCoefficientKey, out double tipDepthCoefficient))
            {
                result.TipDepthCoefficient = tipDepthCoefficient;
            }

            if (resultData.TryGetValue(RadialBacklashCoefficientKey, out double radialBacklashCoefficient))
            {
                result.RadialBacklashCoefficient = radialBacklashCoefficient;
            }

            if (resultData.TryGetValue(BoundaryToothDepthCoefficientKey, out double boundaryToothDepthCoefficient))
            {
                result.BoundaryToothDepthCoefficient = boundaryToothDepthCoefficient;
            }

            if (resultData.TryGetValue(FilletRadiusKey, out double filletRadius))
            {
                result.FilletRadius = filletRadius;
            }

            return result;
        }

        /// <summary>
        /// Maps one of six exact, case-sensitive names to its bearing table; the names are the same
        /// strings the constructor uses as resource names. Any other name, null included, falls to
        /// default and throws ArgumentOutOfRangeException with the name as its parameter name and "
        /// is not in the database" as the message.
        /// </summary>
        public RollingBearing.GostResourceTableValues GetRollingBearingStandardByName(string name)
        {
            switch (name)
            {
                case "Gost831":
                    return Gost831;
                case "Gost4657":
                    return Gost4657;
                case "Gost7872":
                    return Gost7872;
                case "Gost8328":
                    return Gost8328;
                case "Gost8338":
                    return Gost8338;
                case "Gost27365":
                    return Gost27365;
                default:
                    throw new ArgumentOutOfRangeException(name, " is not in the database");
            }
        }

        /// <summary>
        /// Fixed default module of 1, set in code rather than loaded.
        /// </summary>
        internal readonly double DefaultModule = 1;
        internal readonly double Hf = 1.25;
    }
}
