namespace TFlex.Gears.GeneralUtils
{
    /// <summary>
    /// An input element that owns parameters of the document: it creates them, initializes them
    /// from its values, removes them and finally lets them go.
    /// </summary>
    public interface IParametersHandle
    {
        void CreateParameters();

        void InitializeParameters();

        void RemoveParameters();

        void TerminateParameters();
    }
}
