using System;

using System.Timers;
using System.Windows;

using TFlex.Gears.GeneralUtils;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
    class CreateInnerGearingCommand : CreateGearCommand
    {

        public override int ID
        {
            get { return 13; }
        }

        public CreateInnerGearingCommand(LorroRex gearsPlugin, Document document) : base(gearsPlugin, document)
        {
        }

        /// <summary>
        /// Runs after the base reload, so these internal-gear presets replace whatever parameters
        /// the base loaded. Swapping the two calls would lose them.
        /// </summary>
        protected override void ReloadGearPair()
        {
            base.ReloadGearPair();
            SetParameters(GearPair.Parameters);
        }

        /// <summary>
        /// Overwrites these fields on every reload, so earlier edits to them do not survive a
        /// reload.
        /// </summary>
        private void SetParameters(DialogData data)
        {
            data.Type = TFlex.Gears.GeneralUtils.Type.Internal;  // тип - внутреннее зацепление
            data.Model = Model.NumberGearTeeth;  // определение на основе числа зубьев
            data.ShiftModel = ShiftModel.Defined;  // тип определения коэффициентов смещения - определение коэффициентов вручную
            data.PinionTeethNumber.Set(20);  // число зубьев шестерни
            data.GearTeethNumber.Set(40);  // число зубьев колеса
            data.OffsetFirstObj.Set(0);  // коэффициент смещения первого объекта
            data.OffsetSecondObj.Set(0);  // коэффициент смещения второго объекта
            data.GearManufacturingTypeGear = GearManufacturingType.GearCutter;  // тип производства колеса - долбяком
            // NonZero matches the negative tip radius factor assigned on the next line.
            data.TypeTipRadiusFactor = TypeTipRadiusFactor.NonZero;
            data.TipRadiusFactorGear = -0.5;
        }


    }
}
