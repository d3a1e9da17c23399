/*
 * Turns a rolling-bearing selection into the dimensional model data used to build the bearing.
 * AssemblyModelData.Calculate creates a RollingBearingDatabaseHandler, which resolves the selected
 * standard through StandardValuesLoader, maps its type strings to enums, composes the designation
 * and fills a dataset row from the selected series and diameter indexes. Calculate then copies
 * that row's type, load ratings and overall dimensions into its own properties and back into the
 * input, and adds the axial offset, reversal flag and leading axis. DummyModelData takes its sizes
 * straight from the user's dummy input, and RollingBearingTypeModelData bundles both with the
 * per-part lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.RollingBearing;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    /// <summary>
    /// Static fields rather than const, so their values can be reassigned at run time and every
    /// reader sees the change.
    /// </summary>
    public class RollingBearingConstants
    {
        public static double PrecisionAllowance = 0.001;

        public static int DummyPartsNumber = 8;
        public static int RingPartsNumber = 8;
        public static int RollingBodyPartsNumber = 8;
    }

    /// <summary>
    /// Container handed to the interior and dummy calculations. The assembly and dummy entries are
    /// filled by their Calculate methods, while the part lists start empty and stay empty unless a
    /// caller adds to them.
    /// </summary>
    public class RollingBearingTypeModelData
    {
        internal AssemblyModelData AssemblyModelData { get; set; } = new AssemblyModelData();
        internal DummyModelData DummyModelData { get; set; } = new DummyModelData();
        internal List<RingModelData> RingModelDatas { get; set; } = new List<RingModelData>();
        internal List<RollingBodyModelData> RollingBodyDatas { get; set; } = new List<RollingBodyModelData>();
        internal List<SeparatorModelData> SeparatorModelDatas { get; set; } = new List<SeparatorModelData>();
        internal List<SealingModelData> SealingModelDatas { get; set; } = new List<SealingModelData>();
    }

    class AssemblyModelData
    {
        internal RollingBearingTypeOfCreation RollingBearingTypeOfCreation { get; set; }
        /// <summary>
        /// Defaults used until Calculate overwrites them with the database handler's results.
        /// </summary>
        internal RollingBearingDatasetType DatasetType { get; set; } = RollingBearingDatasetType.GOST8338;
        internal RollingBearingInteriorTypeForCalculation InteriorType { get; set; } = RollingBearingInteriorTypeForCalculation.GOST8338;
        internal RollingBearingType RollingBearingType { get; set; }
        internal RollingBearingDataset Dataset { get; set; }
        /// <summary>
        /// Order matters here. The database search must run first because every later step reads
        /// Dataset, and the overall dimensions must be set before GetGlobalOffsetX, which adds
        /// Length. Besides its own properties, the method writes the load ratings and bearing type
        /// into input.Model.TypeInput.
        /// </summary>
        internal void Calculate(RollingBearingInput input)
            //внутренний диаметр, наружный диаметр,
            //ширину, координату X сдвигаемых компонентов, флаг разворота
        {
            RollingBearingTypeOfCreation = input.Model.ModelOptions.RollingBearingTypeOfCreation;
            RollingBearingDatabaseHandler databaseHandler = new RollingBearingDatabaseHandler();

            {
                // The lines below read Dataset directly, and SearchForStandard assigns it only
                // once the selected standard is found.
                databaseHandler.SearchForStandard(input);

                Dataset = databaseHandler.Dataset;
                DatasetType = databaseHandler.DatasetType;
                InteriorType = databaseHandler.InteriorType;
                RollingBearingType = databaseHandler.RollingBearingType;
                // The chosen row's load ratings (kN in the tables, N in the input) and type.
                input.Model.TypeInput.StaticLoad.Value = Dataset.StaticLoad_C0.Value * 1000;
                // The same ×1000 scaling applies: C = 19.5 in the table becomes 19500 here.
                input.Model.TypeInput.DynamicLoad.Value = Dataset.DynamicLoad_C.Value * 1000;
                input.Model.TypeInput.Type = RollingBearingType;


                //Необходимые размеры
                SetOverallDimentions(Dataset);

                //Смещение
                GlobalOffsetX = GetGlobalOffsetX(Dataset);

                //Разворот
                IsReversed = input.Model.Positioning.IsReversed;

                //Привязанная деталь
                LeadingAxis = input.Model.BindingMaster.HasLeadingBinding() ? input.Model.BindingMaster.LeadingBinding.LeadingAxis : LeadingAxis.Y;
            }
            // Both creation modes read the same three table columns, so the overall dimensions do
            // not depend on the mode. Values outside the enum fall to the Dummy branch.
            void SetOverallDimentions(RollingBearingDataset dataset)
            {
                switch (RollingBearingTypeOfCreation)
                {
                    case RollingBearingTypeOfCreation.Dummy:
                    default:
                        {
                            InnerDiameter = dataset.InnerDiameter_d.Value;
                            OuterDiameter = dataset.OuterDiameter_D.Value;
                            Length = dataset.Length_B.Value;
                            break;
                        }
                    case RollingBearingTypeOfCreation.FullCalculated:
                        {
                            InnerDiameter = dataset.InnerDiameter_d.Value;
                            OuterDiameter = dataset.OuterDiameter_D.Value;
                            Length = dataset.Length_B.Value;
                            break;
                        }
                }
            }

            // The ring offsets count only when the bearing is placed by its outer side. Reversing shifts
            // the reference point to the other face by Length, so Length must already be set by
            // SetOverallDimentions.
            double GetGlobalOffsetX(RollingBearingDataset dataset)
            {
                // When the bearing is placed by its inner side, both ring offsets are zero. Worked
                // Start case with PartOffsetX 10, LocalOffsetX 5, Length 20, left offset 1 and
                // right offset 2: not reversed gives 10 + 5 - 2 = 13, and reversed gives 10 + 5 +
                // 20 + 1 = 36. Unknown binding options take the Start branch.
                double leftOffsetBetweenRings = (input.Model.Positioning.LinkedEntityPosition == LinkedEntityPosition.InnerSide) ? 0 : dataset.GetLeftOffsetBetweenRings();
                double rightOffsetBetweenRings = (input.Model.Positioning.LinkedEntityPosition == LinkedEntityPosition.InnerSide) ? 0 : dataset.GetRightOffsetBetweenRings();
                switch (input.Model.Positioning.BindingOptions)
                {
                    case BindingPosition.Start:
                    default:
                        {
                            if (input.Model.Positioning.IsReversed)
                            {
                                return (input.Model.Positioning.PartOffsetX) + input.Model.Positioning.LocalOffsetX + Length + leftOffsetBetweenRings;
                            }
                            return (input.Model.Positioning.PartOffsetX) + input.Model.Positioning.LocalOffsetX - rightOffsetBetweenRings;
                        }
                    // End mirrors Start by subtracting LocalOffsetX. With the same numbers,
                    // reversed gives 10 - 5 + 2 = 7, and not reversed gives 10 - 5 - 20 - 1 = -16.
                    case BindingPosition.End:
                        {
                            if (input.Model.Positioning.IsReversed)
                            {
                                return (input.Model.Positioning.PartOffsetX) - input.Model.Positioning.LocalOffsetX + rightOffsetBetweenRings;
                            }
                            return (input.Model.Positioning.PartOffsetX) - input.Model.Positioning.LocalOffsetX - Length - leftOffsetBetweenRings;
                        }
                }
            }
        }
        public ErrorMessagesContainer ErrorMessagesContainer { get; set; } = new ErrorMessagesContainer();

        /// <summary>
        /// Maps only the two dataset types that have a matching interior, and every other type maps
        /// to Unclassified. The handler instead derives its interior type from the standard's own
        /// interior string.
        /// </summary>
        internal RollingBearingInteriorTypeForCalculation GetInteriorType(RollingBearingDatasetType datasetType)
        {
            switch (datasetType)
            {
                case RollingBearingDatasetType.GOST8338:
                    {
                        return RollingBearingInteriorTypeForCalculation.GOST8338;
                    }
                case RollingBearingDatasetType.GOST27365:
                    {
                        return RollingBearingInteriorTypeForCalculation.GOST333_27365;
                    }
                default:
                    {
                        return RollingBearingInteriorTypeForCalculation.Unclassified;
                    }
            }
        }
        /// <summary>
        /// Length and the two diameters come from the table row, not from the dummy input.
        /// </summary>
        internal double Length { get; set; }
        internal double InnerDiameter { get; set; }
        internal double OuterDiameter { get; set; }
        internal double FilletRadius { get; set; }
        internal double GlobalOffsetX { get; set; }
        internal bool IsReversed { get; set; }
        internal LeadingAxis LeadingAxis { get; set; }
    }

    /// <summary>
    /// Resolves one database selection per call to SearchForStandard and exposes the result through
    /// its four properties.
    /// </summary>
    class RollingBearingDatabaseHandler
    {
        public RollingBearingDatasetType DatasetType { get; set; }
        public RollingBearingDataset Dataset { get; set; }
        public RollingBearingInteriorTypeForCalculation InteriorType { get; set; }
        public RollingBearingType RollingBearingType { get; set; }

        /// <summary>
        /// Reads the standard named by the selected database and standard indexes, maps its text
        /// fields to enums and fills a new dataset row. It returns false before changing anything
        /// when no standard has that name, and true once one of the six dataset type strings has
        /// matched.
        /// </summary>
        internal bool SearchForStandard(RollingBearingInput input)
        {
            //Определение типов

            RollingBearingInteriorTypeForCalculation GetInteriorType(string interiorName)
            {
                // Names that are not listed fall back to Unclassified rather than failing, and
                // Unclassified later selects the unclassified interior calculation.
                switch (interiorName)
                {
                    case "GOST8338interior":
                        {
                            return RollingBearingInteriorTypeForCalculation.GOST8338;
                        }
                    case "GOST831interior":
                        {
                            return RollingBearingInteriorTypeForCalculation.GOST831;
                        }
                    case "GOST8328interior":
                        {
                            return RollingBearingInteriorTypeForCalculation.GOST8328;
                        }
                    case "GOST4657interior":
                        {
                            return RollingBearingInteriorTypeForCalculation.GOST4657;
                        }
                    case "GOST27365interior":
                        {
                            return RollingBearingInteriorTypeForCalculation.GOST333_27365;
                        }
                    case "GOST7872interior":
                        {
                            return RollingBearingInteriorTypeForCalculation.GOST6874_7872;
                        }
                    default:
                        {
                            return RollingBearingInteriorTypeForCalculation.Unclassified;
                        }
                }
            }

            RollingBearingType GetRollingBearingType(string rollingBearingTypeName)
            {
                // Unlike the interior mapping, an unknown name throws ArgumentOutOfRangeException,
                // with the name as the parameter name. The text must match exactly, including the
                // key BRollerRadialSpherical, which maps to RollerRadialSpherical.
                switch (rollingBearingTypeName)
                {
                    case "BallRadial":
                        {
                            return RollingBearingType.BallRadial;
                        }
                    case "BallRadialAxial":
                        {
                            return RollingBearingType.BallRadialAxial;
                        }
                    case "BallThrustOrThrustRadial":
                        {
                            return RollingBearingType.BallThrustOrThrustRadial;
                        }
                    case "RollerThrustOrThrustRadial":
                        {
                            return RollingBearingType.RollerThrustOrThrustRadial;
                        }
                    case "BallRadialSpherical":
                        {
                            return RollingBearingType.BallRadialSpherical;
                        }
                    case "NeddleOrLongRollers":
                        {
                            return RollingBearingType.NeddleOrLongRollers;
                        }
                    case "RollerCone":
                        {
                            return RollingBearingType.RollerCone;
                        }
                    case "RollerRadialShortRollers":
                        {
                            return RollingBearingType.RollerRadialShortRollers;
                        }
                    case "BRollerRadialSpherical":
                        {
                            return RollingBearingType.RollerRadialSpherical;
                        }
                    case "RollerSpiralRollers":
                        {
                            return RollingBearingType.RollerSpiralRollers;
                        }
                    default:
                        {
                            throw new ArgumentOutOfRangeException(rollingBearingTypeName, " does not name a type");
                        }
                }
            }

            List<int> GetDeterminantalIndexes(string determinantalUnitsIndexesString)
            {
                // Splits on single spaces and parses each piece, so "1 3 5" gives [1, 3, 5]. An
                // empty string, or two spaces in a row, leaves an empty piece that int.Parse
                // rejects with a FormatException.
                List<string> splitsString = determinantalUnitsIndexesString.Split(' ').ToList();
                List<int> resultIndexes = new List<int>();
                for (int i = 0; i < splitsString.Count(); i++)
                {
                    resultIndexes.Add(int.Parse(splitsString[i]));
                }
                return resultIndexes;
            }

            var standardsValues = StandardValuesLoader.Instance;
            DatabaseTableValues dbValues = standardsValues.RollingBearingDatabase;
            RollingBearingDatabaseInput rdbValues = input.Model.DatabaseInput;

            // The database and standard indexes pick a standard name, and that name then picks the
            // standard's values. A null result ends the search.
            var standardName = dbValues.TryGetStandardName(rdbValues.SelectedDatabaseIndex, rdbValues.SelectedStandardIndex);
            var selectedStandardValues = standardsValues.GetRollingBearingStandardByName(standardName);
            if (selectedStandardValues == null)
            {
                return false;
            }
            string datasetTypeString = selectedStandardValues.TryGetDatasetType();
            string interiorTypeString = selectedStandardValues.TryGetInteriorType();
            string databaseTypeString = selectedStandardValues.TryGetDatabaseType();
            string rollingBearingTypeString = selectedStandardValues.TryGetRollingBearingType();
            string determinantalUnitsString = selectedStandardValues.TryGetRollingBearingDeterminantalUnits();
            // This is written into the input before the dataset type is examined, so it is updated
            // even when the switch below matches no case.
            input.Model.DatabaseInput.DeterminantalUnitsIndexes = GetDeterminantalIndexes(determinantalUnitsString);

            InteriorType = GetInteriorType(interiorTypeString);
            RollingBearingType = GetRollingBearingType(rollingBearingTypeString);

            bool checkName = false;
            // Applied before the switch because both the designation lookup and SetDataByIndexes
            // read the selected series and diameter indexes from rdbValues.
            rdbValues.SetDefaultValues(input.Model.PreviousDatabaseInput);
            // Each case creates the dataset row class for its type. It builds SelectedName from
            // the designation at the three selected indexes plus a standard suffix, and
            // GOST7872type takes a different suffix from the other five.
            switch (datasetTypeString)
            {
                case "GOST831type":
                    {
                        DatasetType = RollingBearingDatasetType.GOST831;

                        Dataset = new GOST831Type();
                        rdbValues.SelectedName = selectedStandardValues.TryGetDesignation(rdbValues.SelectedDiameterSeriesIndex, rdbValues.SelectedWidthSeriesIndex, rdbValues.SelectedDiameterIndex);
                        rdbValues.SelectedName += " ГОСТ 520-2011";
                        checkName = true;
                        break;
                    }
                case "GOST4657type":
                    {
                        DatasetType = RollingBearingDatasetType.GOST4657;

                        Dataset = new GOST4657Type();
                        rdbValues.SelectedName = selectedStandardValues.TryGetDesignation(rdbValues.SelectedDiameterSeriesIndex, rdbValues.SelectedWidthSeriesIndex, rdbValues.SelectedDiameterIndex);
                        rdbValues.SelectedName += " ГОСТ 520-2011";
                        checkName = true;
                        break;
                    }
                case "GOST7872type":
                    {
                        DatasetType = RollingBearingDatasetType.GOST7872;

                        Dataset = new GOST7872Type();
                        rdbValues.SelectedName = selectedStandardValues.TryGetDesignation(rdbValues.SelectedDiameterSeriesIndex, rdbValues.SelectedWidthSeriesIndex, rdbValues.SelectedDiameterIndex);
                        rdbValues.SelectedName += " ГОСТ 7872-89";
                        checkName = true;
                        break;
                    }
                case "GOST8328type":
                    {
                        DatasetType = RollingBearingDatasetType.GOST8328;

                        Dataset = new GOST8328Type();
                        rdbValues.SelectedName = selectedStandardValues.TryGetDesignation(rdbValues.SelectedDiameterSeriesIndex, rdbValues.SelectedWidthSeriesIndex, rdbValues.SelectedDiameterIndex);
                        rdbValues.SelectedName += " ГОСТ 520-2011";
                        checkName = true;
                        break;
                    }
                case "GOST8338type":
                    {
                        DatasetType = RollingBearingDatasetType.GOST8338;

                        Dataset = new GOST8338Type();
                        rdbValues.SelectedName = selectedStandardValues.TryGetDesignation(rdbValues.SelectedDiameterSeriesIndex, rdbValues.SelectedWidthSeriesIndex, rdbValues.SelectedDiameterIndex);
                        rdbValues.SelectedName += " ГОСТ 520-2011";
                        checkName = true;
                        break;
                    }
                case "GOST27365type":
                    {
                        DatasetType = RollingBearingDatasetType.GOST27365;

                        Dataset = new GOST27365Type();
                        rdbValues.SelectedName = selectedStandardValues.TryGetDesignation(rdbValues.SelectedDiameterSeriesIndex, rdbValues.SelectedWidthSeriesIndex, rdbValues.SelectedDiameterIndex);
                        rdbValues.SelectedName += " ГОСТ 520-2011";
                        checkName = true;
                        break;
                    }
            }
            // Fills the new row from the same three indexes that produced the designation, so the
            // name and the dimensions refer to the same table entry.
            Dataset.SetDataByIndexes(rdbValues.SelectedDiameterSeriesIndex, rdbValues.SelectedWidthSeriesIndex, rdbValues.SelectedDiameterIndex, selectedStandardValues);
            return checkName;
        }
    }

    /// <summary>
    /// Holds the dummy's size as entered by the user, kept separate from the table dimensions in
    /// AssemblyModelData.
    /// </summary>
    class DummyModelData
    {
        internal void Calculate(RollingBearingInput input)
        {
            Length = (double)input.DummyInput.Length;
            InnerDiameter = (double)input.DummyInput.InnerDiameter;
            OuterDiameter = (double)input.DummyInput.OuterDiameter;
        }
        internal double Length { get; set; }
        internal double InnerDiameter { get; set; }
        internal double OuterDiameter { get; set; }
    }

    class RingModelData { }

    class RollingBodyModelData { }

    class SeparatorModelData { }

    class SealingModelData { }
}
