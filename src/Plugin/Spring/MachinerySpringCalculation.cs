/*
 * Keeps the spring input passed to the constructor for later use by Run, which returns true.
 */
namespace TFlex.Gears.Plugin.Spring
{
	using Gears;

    internal class MachinerySpringCalculation
    {
		private MachinerySpringInput _input;

        public MachinerySpringCalculation(MachinerySpringInput input)
        {
            _input = input;
		}
		
		internal bool Run()
		{
			return true;
		}
    }
}
