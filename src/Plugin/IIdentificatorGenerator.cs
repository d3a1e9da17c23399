namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Makes a new identifier each time it is asked.
    /// </summary>
    internal interface IIdentificatorGenerator<out T>
    {
        T Generate();
    }
}
