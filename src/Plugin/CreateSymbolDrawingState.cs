/*
 * Holds the current mode of a SymbolDrawingCommand and notifies that command on every state
 * change.
 */
namespace TFlex.Gears.Plugin
{
    class CreateSymbolDrawingState
    {
        internal enum State
        {
            Default,
            ProjectionSelection
        }


        private State _state;

        public State CommandState => _state;

        private SymbolDrawingCommand _command;

        public CreateSymbolDrawingState(SymbolDrawingCommand cmd)
        {
            _command = cmd;
        }

        public void EnterState(State state)
        {
            // The state is stored before OnEnterState is called, so the command reads the new
            // value through CommandState.
            _state = state;
            _command.OnEnterState();
        }
    }
}
