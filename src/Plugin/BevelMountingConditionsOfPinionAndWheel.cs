namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Mounting of the pinion and the wheel by ISO 10300: how many members are cantilever mounted.
    /// </summary>
    public enum BevelMountingConditionsOfPinionAndWheel
    {
        NeitherMemberCantileverMounted,
        OneMemberCantileverMounted,
        BothMembersCantileverMounted
    }
}
