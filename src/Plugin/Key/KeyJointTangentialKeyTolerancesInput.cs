/*
 * Holds the tolerance input for a tangential key joint. Assign copies another instance's
 * parameters, geometry setting and flag. Both recalculation methods pass straight through to
 * TangentialKeyParameterTolerance.
 */
using TFlex.Gears.Plugin.KeyJoints;

namespace TFlex.Gears.Plugin.Key
{
    public class KeyJointTangentialKeyTolerancesInput
    {
        public TangentialKeyParameterTolerance Parameters { get; set; } = new TangentialKeyParameterTolerance();

        public GeometryCalculationWithTolerances GeometryCalculationWithTolerances { get; set; }

        public bool IsSetupFromDetailsUsed { get; set; }

        internal void Assign(KeyJointTangentialKeyTolerancesInput other)
        {
            // Parameters is updated on its existing object through Assign; the remaining two
            // properties are set directly.
            Parameters.Assign(other.Parameters);
            GeometryCalculationWithTolerances = other.GeometryCalculationWithTolerances;
            IsSetupFromDetailsUsed = other.IsSetupFromDetailsUsed;
        }
        
        internal void RecalculateStandardItems(KeyJointIntermediateRecalculationData data)
        {
            Parameters.RecalculateStandardItems(data);
        }
        
        internal void UpdateStandardItems(KeyTypeModelData data)
        {
            Parameters.UpdateStandardItems(data);
        }
    }
}
