namespace TFlex.Gears.Plugin.Spline
{
    public enum RecalcBy
    {
        /// <summary>
        /// The positions match the Compare_by resources 1 to 5.
        /// </summary>
        ForBearingStress,       // 0 - Compare_by_1 по напряжениям смятия
        ForWearStress,          // 1 - Compare_by_2 по напряжениям износа
        ForBearingTorque,       // 2 - Compare_by_3 по моменту смятия
        ForWearTorque,          // 3 - Compare_by_4 по моменту износа
        ForNoWearStress         // 4 - Compare_by_5 по напряжениям, гарантирующим отсутствие износа
    }
}
