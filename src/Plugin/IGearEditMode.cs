namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Tells the accuracy controls whether the whole pair is built or a single gear.
    /// </summary>
    internal interface IGearEditMode
    {
        bool IsFullGear();
    }
}
