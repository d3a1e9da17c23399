/*
 * Abstract base that keeps the model data, input and assembly from its constructor as protected
 * properties for subclasses. By default, Calculate and GetAssembly report success and
 * DoesInteriorExist reports false.
 */
#region Usings
using TFlex.Gears.Plugin.Connector.RollingBearing;
using System.Reflection;
using System.ComponentModel.Design;

#endregion

namespace TFlex.Gears.Plugin.RollingBearing
{
	internal abstract class RollingBearingInteriorCalculation
	{
		protected RollingBearingTypeModelData ModelData { get; set; }

		protected RollingBearingAssembly Assembly { get; set; }

		protected RollingBearingInput Input { get; set; }


		public RollingBearingInteriorCalculation(RollingBearingTypeModelData modelData, RollingBearingInput input,
			RollingBearingAssembly assembly)
		{
			ModelData = modelData;
			Assembly = assembly;
			Input = input;
		}

		public virtual bool Calculate() { return true; }

		public virtual bool GetAssembly() { return true; }

		public virtual bool DoesInteriorExist() { return false; }
	}
}
