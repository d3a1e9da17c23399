namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// An object whose build can take long enough that the user is asked before it starts.
    /// </summary>
    internal interface ILongRunningOperation
    {
        bool IsLongRunning();
    }
}
