namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// How the wheel cutter W parameter is obtained: computed, rounded by GOST 11902 or entered by the user.
    /// </summary>
    public enum BevelWheelCutterCalcTypeGost
    {
        Calculate,
        RoundByGost11902,
        UserInput
    }
}
