using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Writes the load of the bevel pair: torque, power and speed of both members and the forces
    /// in the mesh, as the geometry calculation derived them from the operating input.
    /// </summary>
    internal class BevelStrengthStressingReportFiller : IBevelGearReportFiller
    {
        public string GetTitle()
        {
            return "";
        }

        public bool CanFill(ReportChapterBase chapters)
        {
            return chapters is GearingReportChapter chapter && chapter.Stressing.IsChecked == true;
        }

        /// <summary>
        /// The load is part of the geometry result, so no analysis is needed.
        /// </summary>
        public void PrepareOptions(ref BevelCalcOptions options, BevelGearPair bevelGearPair)
        {
        }

        public void FillReport(ReportTemplateBuilder builder, GearingInput gearingInput, ComputedBevelData computedBevelData)
        {
            var power = computedBevelData.BevelGearData?.BevelStandardGeometricalParameters?.Power;
            if (power == null)
                return;

            builder.AddSubtitle(Properties.Resources.IDS_Report_Subtitle_Stressing);

            var table = new CoefficientsTable("", true);
            table.AddRow(Constants.BevelPowerInput.Torque_T, new BevelDoublePair { Pinion = power.TNominalTorquePinion, Wheel = power.TNominalTorqueWheel });
            table.AddRow(Constants.BevelPowerInput.Power_P, new BevelDoublePair { Pinion = power.PNominalPowerPinion, Wheel = power.PNominalPowerWheel });
            table.AddRow(Constants.BevelPowerInput.RotationalSpeed_n, new BevelDoublePair { Pinion = power.RotationalSpeedPinion, Wheel = power.RotationalSpeedWheel });
            table.AddRow(Constants.BevelPowerInput.CircularForce_Ft, power.CircularForce_Ft);
            table.AddRow(Constants.BevelPowerInput.AxialForce_Fx, power.AxialForce_Fx);
            table.AddRow(Constants.BevelPowerInput.RadialForce_Fr, power.RadialForce_Fr);
            builder.AddTable(table);
        }
    }
}
