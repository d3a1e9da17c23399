/*
 * Keeps only the outer diameter, bore and width of a bearing that is not classified, copied from
 * the assembly model data, and reports that it has no interior geometry to build.
 */
using TFlex.Gears.Plugin.Connector.RollingBearing;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.RollingBearing
{
    /// <summary>
    /// Класс для расчета внутренней геометрии нераспознанного подшипника
    /// </summary>
    class UnclassifiedInteriorCalculation : RollingBearingInteriorCalculation
    {
        internal double D;
        internal double d;
        internal double B;

        public UnclassifiedInteriorCalculation(RollingBearingTypeModelData modelData, RollingBearingInput input, RollingBearingAssembly assembly) : base(modelData, input, assembly) { }

        /// <summary>
        /// Never fails; the three sizes are copied as given, and no further geometry is derived
        /// from them.
        /// </summary>
        public override bool Calculate()
        {
            D = ModelData.AssemblyModelData.OuterDiameter;
            d = ModelData.AssemblyModelData.InnerDiameter;
            B = ModelData.AssemblyModelData.Length;

            return true;
        }
        public override bool DoesInteriorExist()
        {
            return false;
        }
    }
}
