/*
 * Both checks accept every object, so this type never refuses a binding.
 */
namespace TFlex.Gears.Plugin.Bevel
{
	internal class BevelGearBindingParametersSetter
	{
		public bool CanBindPinion(TFlex.Model.Model3D.Object3D pinionBinding)
		{
			return true;
		}

		public bool CanBindWheel(TFlex.Model.Model3D.Object3D pinionBinding)
		{
			return true;
		}
	}
}
