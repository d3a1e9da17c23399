/*
 * Holds specification text fields, which start as non-null empty strings, and three integer flags
 * that start at 1. A new instance therefore has all three flags set until they are changed.
 */
namespace TFlex.Gears.Plugin.Key
{
    public class KeyPrototypeVariables
    {
        public string SpecificationNameFull { get; set; } = "";
        public string SpecificationNameFullEn { get; set; } = "";
        public string SpecificationNameCommon { get; set; } = "";
        public string SpecificationNameUnique { get; set; } = "";
        public string ClassificationInSpecification { get; set; } = "";
        public int IsPurchasable { get; set; } = 1;
        public int IsIncludedIntoSp { get; set; } = 1;
        public int IsIncludedIntoAssembly { get; set; } = 1;
    }
}
