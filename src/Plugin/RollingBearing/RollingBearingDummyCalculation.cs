/*
 * Fills in the dummy of a rolling bearing assembly, setting its outer diameter, inner diameter and
 * length from the bearing's model data. The base Calculate copies all three values from
 * AssemblyModelData. SimpleDummyCalculation uses that copy unchanged, while the two GOST variants
 * call it first and then overwrite one value from their own dataset type. Each Calculate shown
 * returns true.
 */
using TFlex.Gears.Plugin.Connector.RollingBearing;

namespace TFlex.Gears.Plugin.RollingBearing
{
    /// <summary>
    /// Реализует расчет координат крайних точек, используемых для создания заглушки сборки подшипника качения
    /// </summary>
    internal abstract class RollingBearingDummyCalculation
    {
        /// <summary>
        /// Set once by the constructor; Calculate reads ModelData and writes to
        /// Assembly.RollingBearingDummy.
        /// </summary>
        protected RollingBearingTypeModelData ModelData { get; set; }
        protected RollingBearingAssembly Assembly { get; set; }

        #region Constructor
        /// <summary>
        /// Конструктор класса.
        /// </summary>
        /// <param name="modelData">Данные подшипника качения.</param>
        /// <param name="assembly">Сборка подшипника качения.</param>
        public RollingBearingDummyCalculation(RollingBearingTypeModelData modelData, RollingBearingAssembly assembly)
        {
            this.ModelData = modelData;
            this.Assembly = assembly;
        }
        #endregion


        public virtual bool Calculate()
        {
            // Copies the dimensions unchanged; subclasses that need different values overwrite
            // them after calling this.
            Assembly.RollingBearingDummy.OuterDiameter = ModelData.AssemblyModelData.OuterDiameter;
            Assembly.RollingBearingDummy.InnerDiameter = ModelData.AssemblyModelData.InnerDiameter;
            Assembly.RollingBearingDummy.Length = ModelData.AssemblyModelData.Length;
            return true;
        }
    }

    /// <summary>
    /// Подшипники качения, у которых функция расчета координат крайних точек Заглушки является обобщенной (с оопределенной производной от базового класса)
    /// </summary>
    internal class SimpleDummyCalculation : RollingBearingDummyCalculation
    {
        public SimpleDummyCalculation(RollingBearingTypeModelData modelData, RollingBearingAssembly assembly) : base(modelData, assembly) { }

        public override bool Calculate()
        {
            return base.Calculate();
        }
    }

    /// <summary>
    /// Подшипники подшипники качения по ГОСТ27365
    /// </summary>
    internal class GOST27365DummyCalculation : RollingBearingDummyCalculation
    {
        public GOST27365DummyCalculation(RollingBearingTypeModelData modelData, RollingBearingAssembly assembly) : base(modelData, assembly) { }

        public override bool Calculate()
        {
            base.Calculate();

            // Dataset is cast with as and its fields are read directly, so this class expects a
            // GOST27365Type dataset.
            var param = ModelData.AssemblyModelData.Dataset as GOST27365Type;
            var C = param.OuterRingLength_C.Value;
            var T = param.TotalLength_T.Value;

            var C1 = param.FlangeWidth_C1.Value;
            // When the flange width C1 is nonzero, the length becomes T - C1 + C; for example T =
            // 20, C1 = 5 and C = 15 give 30. When C1 is zero, T is used as is. The double.Epsilon
            // tolerance makes this in effect an exact test for zero.
            if (!TFlex.Gears.Plugin.Connector.Wheel.Utilities.DoublesAreEqual(C1, 0d, double.Epsilon))
                T = T - C1 + C;

            Assembly.RollingBearingDummy.Length = T;

            return true;
        }
    }

    /// <summary>
    /// Подшипники подшипники качения по ГОСТ4657
    /// </summary>
    internal class GOST4657DummyCalculation : RollingBearingDummyCalculation
    {
        public GOST4657DummyCalculation(RollingBearingTypeModelData modelData, RollingBearingAssembly assembly) : base(modelData, assembly) { }

        public override bool Calculate()
        {
            var param = ModelData.AssemblyModelData.Dataset as GOST4657Type;
            // Design versions 7, 24 and 34 keep the base values; every other version replaces the
            // inner diameter with the track diameter Fw after the base copy.
            int constantPart = Utilities.GetGOSTDesignVersion(param.Designation.Value);
            if (constantPart == 7 ||
                constantPart == 24 ||
                constantPart == 34)
                return base.Calculate();

            base.Calculate();
            Assembly.RollingBearingDummy.InnerDiameter = param.TrackDiameter_Fw.Value;
            return true;
        }
    }
}
