using System.Xml.Serialization;

using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Fit and tolerance settings of a parallel key joint, including the edge chamfers of the shaft
    /// and hub keyways used with tolerance-based geometry.
    /// </summary>
    public class KeyJointParallelKeyTolerancesInput
    {
        /// <summary>
        /// Тип посадки шпоночного соединения
        /// </summary>
        public TypeOfFit TypeOfFit { get; set; }

        /// <summary>
        /// Режим отображения посадок и предельных отклонений шпоночного соединения
        /// </summary>
        public ToleranceViewingMode ToleranceViewingMode { get; set; }

        /// <summary>
        /// Параметры допусков призматической шпонки
        /// </summary>
        /// <remarks>Посадки и предельных отклонений шпоночного соединения</remarks>
        public ParallelKeyParameterTolerance Parameters { get; set; } = new ParallelKeyParameterTolerance();

        /// <summary>
        /// Расчет геометрии с учетом допусков
        /// </summary>
        /// <remarks>Допусков на размеры, определяющие положение шпонки в пазе вала, шпонки и ступицы</remarks>
        public GeometryCalculationWithTolerances GeometryCalculationWithTolerances { get; set; }

        /// <summary>
        /// Значение фаски кромки шпоночного паза вала в случае расчета шпоночного соединения для ответственных соединений с учетом допусков
        /// </summary>
        public DoubleUnitParameter ShaftKeywayEdgeFacetValueForCrucialAssembly { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Значение нижнего предельного отклонения фаски кромки шпоночного паза вала в случае расчета шпоночного соединения для ответственных соединений с учетом допусков
        /// </summary>
        public DoubleUnitParameter ShaftKeywayEdgeFacetLowerToleranceValueForCrucialAssembly { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Значение верхнего предельного отклонения фаски кромки шпоночного паза вала в случае расчета шпоночного соединения для ответственных соединений с учетом допусков
        /// </summary>
        public DoubleUnitParameter ShaftKeywayEdgeFacetUpperToleranceValueForCrucialAssembly { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Значение фаски кромки шпоночного паза ступицы в случае расчета шпоночного соединения для ответственных соединений с учетом допусков
        /// </summary>
        public DoubleUnitParameter HubKeywayEdgeFacetValueForCrucialAssembly { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Значение нижнего предельного отклонения фаски кромки шпоночного паза ступицы в случае расчета шпоночного соединения для ответственных соединений с учетом допусков
        /// </summary>
        public DoubleUnitParameter HubKeywayEdgeFacetLowerToleranceValueForCrucialAssembly { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Значение верхнего предельного отклонения фаски кромки шпоночного паза ступицы в случае расчета шпоночного соединения для ответственных соединений с учетом допусков
        /// </summary>
        public DoubleUnitParameter HubKeywayEdgeFacetUpperToleranceValueForCrucialAssembly { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Использовать ли настройку по деталям
        /// </summary>
        public bool IsSetupFromDetailsUsed { get; set; }

        /// <summary>
        /// The six chamfer value and deviation parameters are not copied and keep the target's own
        /// values. Parameters is copied into the existing instance rather than replaced.
        /// </summary>
        internal void Assign(KeyJointParallelKeyTolerancesInput other)
        {
            TypeOfFit = other.TypeOfFit;
            ToleranceViewingMode = other.ToleranceViewingMode;
            Parameters.Assign(other.Parameters);
            GeometryCalculationWithTolerances = other.GeometryCalculationWithTolerances;
            IsSetupFromDetailsUsed = other.IsSetupFromDetailsUsed;
        }

        /// <summary>
        /// Recalculation is delegated entirely to the tolerance parameters. This class adds no
        /// logic of its own.
        /// </summary>
        internal void RecalculateStandardItems(KeyJointIntermediateRecalculationData data)
        {
            Parameters.RecalculateStandardItems(data);
        }

        /// <summary>
        /// Model data is delegated to the tolerance parameters unchanged.
        /// </summary>
        internal void UpdateStandardItems(KeyTypeModelData modelData)
        {
            Parameters.UpdateStandardItems(modelData);
        }
    }
}
