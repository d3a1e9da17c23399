using TFlex.Model;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// What an undo or redo of one change of an operation of the plug-in has to do to the
    /// document once the host has restored it.
    /// </summary>
    internal interface IOperationUndoRedoHandler
    {
        void Calculate(Document doc);
    }
}
