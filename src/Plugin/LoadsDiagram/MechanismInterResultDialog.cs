/*
 * A mechanism result dialog for one gearing load that also keeps that load's position in a list.
 */
using TFlex.Gears.Plugin.Shaft;

namespace TFlex.Gears.Plugin.LoadsDiagram
{
    class MechanismInterResultDialog : MechanismResultDialog
    {
        public int NumberInList { get; private set; }

        public MechanismInterResultDialog(ComplexLoadInput_Gearing load, int numberInList) : base (load)
        {
            NumberInList = numberInList;
        }
    }
}
