/*
 * Groups the precision settings for pinion and gear. Each wheel has a points-count slider and an
 * integral degree field for Evolvent and for Throhoid. A shared evolvent calculation type and a
 * sweep precision follow. LoadData copies GearPair.Parameters into the controls, and
 * SaveFromControls writes them back, rounding slider and degree readings to int.
 * UpdateAvailability relabels the gear frame for racks and rechecks the spin buttons.
 */
using System;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    class GearPrecisionGroup : FrameControl
    {
        public SliderControl EvolventAccuracy { get; private set; }
        public SliderControl ThrohoidAccuracy { get; private set; }

        public NumericInputControl EvolventDegree { get; private set; }
        public NumericInputControl ThrohoidDegree { get; private set; }

        public GearPrecisionGroup()
        {
            // The slider spans 5 to 50 points with step 1 and starts at 30; LoadData overwrites
            // that start value.
            EvolventAccuracy = new SliderControl
            {
                Label = Resources.IDS_AccuracyEvolvent,
                Range = new Range(5, 50),
                Step = 1,
                Value = 30.0
            };
            this.Add(EvolventAccuracy);
            // Degree is integral and at least 1. Its upper bound is the open real maximum, so only
            // the lower limit constrains it.
            this.EvolventDegree = new NumericInputControl { Label = Resources.IDS_DegreeEvolvent, Range = new Range(1, Range.AnyRealValue.Max), IsIntegral = true, HasUpDown = true };
            this.Add(this.EvolventDegree);

            this.ThrohoidAccuracy = new SliderControl
            {
                Label = Resources.IDS_AccuracyThrohoid,
                Range = new Range(5, 50),
                Step = 1,
                Value = 30.0
            };
            this.Add(this.ThrohoidAccuracy);
            this.ThrohoidDegree = new NumericInputControl { Label = Resources.IDS_DegreeThrohoid, Range = new Range(1, Range.AnyRealValue.Max), IsIntegral = true, HasUpDown = true };
            this.Add(this.ThrohoidDegree);
        }

        internal void LoadData(GearPrecisionParameters data)
        {
            EvolventAccuracy.Value = data.Evolvent.PointsCount;
            EvolventDegree.Value = data.Evolvent.Degree;
            ThrohoidAccuracy.Value = data.Throhoid.PointsCount;
            ThrohoidDegree.Value = data.Throhoid.Degree;
        }

        /// <summary>
        /// Values are rounded rather than truncated: a slider reading of 29.6 stores 30 points and
        /// 29.4 stores 29.
        /// </summary>
        internal void SaveFromControls(GearPrecisionParameters data)
        {
            data.Evolvent.PointsCount = (int) Math.Round(EvolventAccuracy.Value);
            data.Evolvent.Degree = (int) Math.Round(EvolventDegree.Value);
            data.Throhoid.PointsCount = (int) Math.Round(ThrohoidAccuracy.Value);
            data.Throhoid.Degree = (int) Math.Round(ThrohoidDegree.Value);
        }
    }

    class PrecisionParametersGroup : GroupControl
    {
        public GearPrecisionGroup PinionPrecision { get; private set; }
        public GearPrecisionGroup GearPrecision { get; private set; }
        public SweepPrecisionNumericControl SweepPrecisionControl { get; private set; }
        public EvolventTypeSelectControl EvolventTypeSelectControl { get; private set; }

        public PrecisionParametersGroup()
        {
            PinionPrecision = new GearPrecisionGroup() { HeaderText = Resources.IDS_PinionLabel };
            this.Add(PinionPrecision);
            GearPrecision = new GearPrecisionGroup() { HeaderText = Resources.IDS_GearLabel };
            this.Add(GearPrecision);

            this.EvolventTypeSelectControl = new EvolventTypeSelectControl();
            this.Add(this.EvolventTypeSelectControl);

            SweepPrecisionControl = new SweepPrecisionNumericControl();
            this.Add(SweepPrecisionControl);
        }

        /// <summary>
        /// Each control maps to its own parameter field: the evolvent type to DialogData, the sweep
        /// precision through GearPair, and each frame to its wheel's precision parameters.
        /// </summary>
        internal void LoadData(GearPair gearPair)
        {
            DialogData parameters = gearPair.Parameters;
            EvolventTypeSelectControl.SelectedEnum = parameters.EvolventTypeCalculation;
            SweepPrecisionControl.LoadData(gearPair);
            GearPrecision.LoadData(gearPair.Parameters.PrecisionParameters.Gear);
            PinionPrecision.LoadData(gearPair.Parameters.PrecisionParameters.Pinion);
        }

        /// <summary>
        /// Gear and pinion frames save into their own PrecisionParameters entries before the sweep
        /// precision and evolvent type are stored.
        /// </summary>
        internal void SaveFromControls(GearPair gearPair)
        {
            var parameters = gearPair.Parameters;
            GearPrecision.SaveFromControls(gearPair.Parameters.PrecisionParameters.Gear);
            PinionPrecision.SaveFromControls(gearPair.Parameters.PrecisionParameters.Pinion);
            SweepPrecisionControl.SaveFromControls(gearPair);
            parameters.EvolventTypeCalculation = EvolventTypeSelectControl.SelectedEnum;
        }

        /// <summary>
        /// Only the gear frame header follows the rack flag; the pinion frame keeps its label.
        /// </summary>
        internal void UpdateAvailability(bool isRack)
        {
            if (isRack)
                GearPrecision.HeaderText = Resources.IDS_RackLabel;
            else
                GearPrecision.HeaderText = Resources.IDS_GearLabel;
            // Events are suppressed on both frames and the sweep control while the up/down buttons
            // of all five numeric inputs are rechecked.
            using (PinionPrecision.SuppressEvents())
            {
                using (GearPrecision.SuppressEvents())
                {
                    using (SweepPrecisionControl.SuppressEvents())
                    {
                        SweepPrecisionControl.CheckUpDownButtons();
                        PinionPrecision.EvolventDegree.CheckUpDownButtons();
                        PinionPrecision.ThrohoidDegree.CheckUpDownButtons();
                        GearPrecision.EvolventDegree.CheckUpDownButtons();
                        GearPrecision.ThrohoidDegree.CheckUpDownButtons();
                    }
                }       
            }
        }
    }
}
