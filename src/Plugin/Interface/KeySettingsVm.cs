/*
 * Wraps a KeySettings instance for a view and exposes, beside it, the choice lists a view can bind
 * to: key types and, for each of the five key kinds, its standards and calculation methods. Every
 * list is fetched from EnumItemUtils in the constructor, and no property has a setter, so the
 * lists stay fixed for the object's lifetime while edits go through KeySettings itself.
 */
using System.Collections.Generic;
using TFlex.Gears.Plugin.Key;

namespace TFlex.Gears.Plugin.Interface
{
	public class KeySettingsVm
	{
		public KeySettings KeySettings { get; }

		public IEnumerable<KeyType> KeyType { get; }
		public IEnumerable<StandardForParallelKey> ParallelKeyStandard { get; }
		public IEnumerable<StandardForWoodruffKey> WoodruffKeyStandard { get; }
		public IEnumerable<StandardForTaperKey> TaperKeyStandard { get; }
		public IEnumerable<StandardForTangentialKey> TangentialKeyStandard { get; }
		public IEnumerable<StandardForCylindricalKey> CylindricalKeyStandard { get; }
		public IEnumerable<CalculationMethodForParallelKey> ParallelKeyCalc { get; }
		public IEnumerable<CalculationMethodForWoodruffKey> WoodruffKeyCalc { get; }
		public IEnumerable<CalculationMethodForTaperKey> TaperKeyCalc { get; }
		public IEnumerable<CalculationMethodForTangentialKey> TangentialKeyCalc { get; }
		public IEnumerable<CalculationMethodForCylindricalKey> CylindricalKeyCalc { get; }

		public KeySettingsVm(KeySettings keySettings)
		{
			KeySettings = keySettings;

			// Each list is filled once here; what each one holds is decided by EnumItemUtils.
			KeyType = EnumItemUtils.GetKeyType();
			ParallelKeyStandard = EnumItemUtils.GetParallelKeyStandard();
			WoodruffKeyStandard = EnumItemUtils.GetWoodruffKeyStandard();
			TaperKeyStandard = EnumItemUtils.GetTaperKeyStandard();
			TangentialKeyStandard = EnumItemUtils.GetTangentialKeyStandard();
			CylindricalKeyStandard = EnumItemUtils.GetCylindricalKeyStandard();
			ParallelKeyCalc = EnumItemUtils.GetParallelKeyCalc();
			WoodruffKeyCalc = EnumItemUtils.GetWoodruffKeyCalc();
			TaperKeyCalc = EnumItemUtils.GetTaperKeyCalc();
			TangentialKeyCalc = EnumItemUtils.GetTangentialKeyCalc();
			CylindricalKeyCalc = EnumItemUtils.GetCylindricalKeyCalc();
		}
	}
}
