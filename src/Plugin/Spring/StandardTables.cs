/*
 * Singleton holding the GOST spring tables, loaded when the static Instance initializer runs. Each
 * table comes from an XML resource named "Spring." followed by the standard's name. Eleven
 * compression tables each stand for one class and grade pair; GetStandardByKey picks the table and
 * GetRowFromStandards finds a row in it by Number. The GOST13764 parameter table is loaded
 * alongside them but is not reached through these lookups.
 */
namespace TFlex.Gears.Plugin.Spring
{
    using System.Linq;

    internal class StandardTables
    {
        #region Загрузка стандартов из  ресурса

        public static StandardTables Instance { get; } = new StandardTables();

        public SpringStandardTable<CompressionSpringGOST133766to13376Row> GOST13766 { get; }
        public SpringStandardTable<CompressionSpringGOST133766to13376Row> GOST13767 { get; }
        public SpringStandardTable<CompressionSpringGOST133766to13376Row> GOST13768 { get; }
        public SpringStandardTable<CompressionSpringGOST133766to13376Row> GOST13769 { get; }
        public SpringStandardTable<CompressionSpringGOST133766to13376Row> GOST13770 { get; }
        public SpringStandardTable<CompressionSpringGOST133766to13376Row> GOST13771 { get; }
        public SpringStandardTable<CompressionSpringGOST133766to13376Row> GOST13772 { get; }
        public SpringStandardTable<CompressionSpringGOST133766to13376Row> GOST13773 { get; }
        public SpringStandardTable<CompressionSpringGOST133766to13376Row> GOST13774 { get; }
        public SpringStandardTable<CompressionSpringGOST133766to13376Row> GOST13775 { get; }
        public SpringStandardTable<CompressionSpringGOST133766to13376Row> GOST13776 { get; }
        public SpringStandardTable<PressureSpringGOST13764ParametersRow> GOST13764 { get; }

        /// <summary>
        /// Each construction reads all twelve resources. An exception thrown here during the static
        /// initializer surfaces when Instance is first used. A null result from a load would fail
        /// at the StandardName assignments below.
        /// </summary>
        public StandardTables()
        {
            GOST13764 = TFlex.Gears.GeneralUtils.SerializeUtils.LoadXmlResource<SpringStandardTable<PressureSpringGOST13764ParametersRow>>(GetName("GOST13764"));
            GOST13766 = TFlex.Gears.GeneralUtils.SerializeUtils.LoadXmlResource<SpringStandardTable<CompressionSpringGOST133766to13376Row>>(GetName("GOST13766"));
            GOST13767 = TFlex.Gears.GeneralUtils.SerializeUtils.LoadXmlResource<SpringStandardTable<CompressionSpringGOST133766to13376Row>>(GetName("GOST13767"));
            GOST13768 = TFlex.Gears.GeneralUtils.SerializeUtils.LoadXmlResource<SpringStandardTable<CompressionSpringGOST133766to13376Row>>(GetName("GOST13768"));
            GOST13769 = TFlex.Gears.GeneralUtils.SerializeUtils.LoadXmlResource<SpringStandardTable<CompressionSpringGOST133766to13376Row>>(GetName("GOST13769"));
            GOST13770 = TFlex.Gears.GeneralUtils.SerializeUtils.LoadXmlResource<SpringStandardTable<CompressionSpringGOST133766to13376Row>>(GetName("GOST13770"));
            GOST13771 = TFlex.Gears.GeneralUtils.SerializeUtils.LoadXmlResource<SpringStandardTable<CompressionSpringGOST133766to13376Row>>(GetName("GOST13771"));
            GOST13772 = TFlex.Gears.GeneralUtils.SerializeUtils.LoadXmlResource<SpringStandardTable<CompressionSpringGOST133766to13376Row>>(GetName("GOST13772"));
            GOST13773 = TFlex.Gears.GeneralUtils.SerializeUtils.LoadXmlResource<SpringStandardTable<CompressionSpringGOST133766to13376Row>>(GetName("GOST13773"));
            GOST13774 = TFlex.Gears.GeneralUtils.SerializeUtils.LoadXmlResource<SpringStandardTable<CompressionSpringGOST133766to13376Row>>(GetName("GOST13774"));
            GOST13775 = TFlex.Gears.GeneralUtils.SerializeUtils.LoadXmlResource<SpringStandardTable<CompressionSpringGOST133766to13376Row>>(GetName("GOST13775"));
            GOST13776 = TFlex.Gears.GeneralUtils.SerializeUtils.LoadXmlResource<SpringStandardTable<CompressionSpringGOST133766to13376Row>>(GetName("GOST13776"));

            // Names are set in code after loading, replacing whatever StandardName the XML
            // supplied.
            GOST13764.StandardName = "GOST13764";
            GOST13766.StandardName = "GOST13766";
            GOST13767.StandardName = "GOST13767";
            GOST13768.StandardName = "GOST13768";
            GOST13769.StandardName = "GOST13769";
            GOST13770.StandardName = "GOST13770";
            GOST13771.StandardName = "GOST13771";
            GOST13772.StandardName = "GOST13772";
            GOST13773.StandardName = "GOST13773";
            GOST13774.StandardName = "GOST13774";
            GOST13775.StandardName = "GOST13775";
            GOST13776.StandardName = "GOST13776";
        }

        /// <summary>
        /// For example, "GOST13766" becomes "Spring.GOST13766".
        /// </summary>
        private static string GetName(string resourceName)
        {
            return $"Spring.{resourceName}";
        }
        #endregion

        #region Helpers

        public SpringStandardTable<CompressionSpringGOST133766to13376Row> GetStandardByKey(GostSpringStandardKey key)
        {
            switch ((key.Class, key.Grade))
            {
                case (GostSpringClass.I, GostSpringGrade.I):
                    return this.GOST13766;
                case (GostSpringClass.I, GostSpringGrade.II):
                    return this.GOST13767;
                case (GostSpringClass.I, GostSpringGrade.III):
                    return this.GOST13768;
                case (GostSpringClass.I, GostSpringGrade.IV):
                    return this.GOST13769;
                case (GostSpringClass.II, GostSpringGrade.I):
                    return this.GOST13770;
                case (GostSpringClass.II, GostSpringGrade.II):
                    return this.GOST13771;
                case (GostSpringClass.II, GostSpringGrade.III):
                    return this.GOST13772;
                case (GostSpringClass.II, GostSpringGrade.IV):
                    return this.GOST13773;
                case (GostSpringClass.III, GostSpringGrade.I):
                    return this.GOST13774;
                case (GostSpringClass.III, GostSpringGrade.II):
                    return this.GOST13775;
                case (GostSpringClass.III, GostSpringGrade.III):
                    return this.GOST13776;
                // Any pair without a table, such as (III, IV), yields null.
                default:
                    return null;
            }
        }

        /// <summary>
        /// selected must be non-null; its Class, Grade and Number are passed on unchanged.
        /// </summary>
        public CompressionSpringGOST133766to13376Row GetRowFromStandards(GostSelectedSpring selected)
        {
            return GetRowFromStandards(selected.Class, selected.Grade, selected.Number);
        }

        /// <summary>
        /// Builds a key, picks the table, copies its rows to a list and returns the first row whose
        /// Number equals number, or null when none does. The pair must map to a table, since the
        /// lookup result is used without a null check. For example, class I, grade II, number 5
        /// searches GOST13767 for the row with Number 5.
        /// </summary>
        public CompressionSpringGOST133766to13376Row GetRowFromStandards(GostSpringClass @class, GostSpringGrade grade, int number)
        {
            var key = new GostSpringStandardKey(@class, grade);
            return GetStandardByKey(key).Rows.ToList().Find(it => it.Number == number);
        }

        #endregion
    }
}
