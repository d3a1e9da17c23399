/*
 * Holds the settings for bevel gear geometry calculation and the rules that tie them together. Its
 * predicates decide which module types the dialog may offer for the current standard, tooth form
 * and ISO 23509 method. FixIncorrectInput forces the stored combination into one those predicates
 * allow, and AssignDefaults fills the active size value from a finished calculation. Assign copies
 * only the enum and flag settings, never the Module, Diameter or ConeDistance values.
 */
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Bevel
{
	/// <summary>
	/// параметры расчета геометрии колеса
	/// </summary>
	public class GeometryCalcInput
	{
		public BuildType3D BuildType3D { get; set; }
		public BevelToothFormType BevelToothFormType { get; set; }
		public BevelToothFormTypeGost BevelToothFormTypeGost { get; set; }
		public BevelToothFormTypeDin FormTypeDin { get; set; }
		public CalcStandard CalcStandard { get; set; }
		public BevelISO23509Method BevelISO23509Method { get; set; }
		public ToleranceCalcType ToleranceCalcType { get; set; }
		public DoubleParameter Module { get; set; } = new DoubleParameter(3);
		public DoubleUnitParameter Diameter { get; set; } = new DoubleUnitParameter(100, StandardUnits.Length.Millimeter);
		public DoubleUnitParameter ConeDistance { get; set; } = new DoubleUnitParameter(50, StandardUnits.Length.Millimeter);
		public BevelModuleType BevelModuleType { get; set; } = BevelModuleType.OuterTransverce;
		public ModuleDiameterType ModuleDiameterType { get; set; }
		public bool UserModule { get; set; }
		/// <summary>
		/// True only for GOST 19624/19326 with mean normal module and no user module.
		/// </summary>
		public bool IsEnableByTable =>
			CalcStandard == CalcStandard.Gost19624_74_19326_73 && BevelModuleType == BevelModuleType.MeanNormal && !UserModule;

		public bool CanModuleBeSelectable =>
			CalcStandard == CalcStandard.Gost19624_74_19326_73 &&
			BevelToothFormTypeGost == BevelToothFormTypeGost.Circle && BevelModuleType == BevelModuleType.MeanNormal;

		/// <summary>
		/// Hypoid only counts under ISO 23509; a hypoid form under any other standard follows the
		/// non-hypoid rules below.
		/// </summary>
		private bool IsHypoid()
			=> CalcStandard == CalcStandard.ISO23509 && BevelToothFormType == BevelToothFormType.Hypoid;
		/// <summary>
		/// Mean normal needs the Module input type and, for ISO hypoid, also Method2.
		/// </summary>
		public bool IsMeanNormalEnabled()
			=> ModuleDiameterType == ModuleDiameterType.Module && (!IsHypoid() || BevelISO23509Method == BevelISO23509Method.Method2);
		/// <summary>
		/// For ISO hypoid this holds only with Method2; otherwise it holds only when the standard
		/// is ISO 23509, so other standards never enable it.
		/// </summary>
		public bool IsMeanTransverseEnabled()
			=> IsHypoid() ? BevelISO23509Method == BevelISO23509Method.Method2 : CalcStandard == CalcStandard.ISO23509;
		/// <summary>
		/// False only for ISO hypoid under Method2 or Method0, and FixIncorrectInput replaces
		/// Method0.
		/// </summary>
		public bool IsOuterTransverseEnabled()
			=> !IsHypoid() || BevelISO23509Method == BevelISO23509Method.Method1 || BevelISO23509Method == BevelISO23509Method.Method3;
		internal void Assign(GeometryCalcInput other)
		{
			BuildType3D = other.BuildType3D;
			BevelToothFormType = other.BevelToothFormType;
			BevelToothFormTypeGost = other.BevelToothFormTypeGost;
			FormTypeDin = other.FormTypeDin;
			CalcStandard = other.CalcStandard;
			BevelISO23509Method = other.BevelISO23509Method;
			ToleranceCalcType = other.ToleranceCalcType;
			BevelModuleType = other.BevelModuleType;
			UserModule = other.UserModule;
			ModuleDiameterType = other.ModuleDiameterType;
		}

		public void FixIncorrectInput()
		{
			// Example: ISO hypoid with Method0, ConeDistance and MeanNormal becomes Method1,
			// Module and OuterTransverce.
			if (BevelToothFormType == BevelToothFormType.Hypoid && CalcStandard == CalcStandard.ISO23509)
			{
				if (BevelISO23509Method == BevelISO23509Method.Method0)
					BevelISO23509Method = BevelISO23509Method.Method1;
				// Cone distance is not offered for ISO hypoid, matching ModuleRadiusTypeSelect.
				if (ModuleDiameterType == ModuleDiameterType.ConeDistance)
					ModuleDiameterType = ModuleDiameterType.Module;
				switch (BevelISO23509Method)
				{
					case BevelISO23509Method.Method1:
					case BevelISO23509Method.Method3:
						if (BevelModuleType != BevelModuleType.OuterTransverce)
							BevelModuleType = BevelModuleType.OuterTransverce;
						break;
					case BevelISO23509Method.Method2:
						// With Module, both mean types are kept and anything else becomes
						// MeanTransverse; with Diameter, only MeanTransverse is kept.
						if (ModuleDiameterType == ModuleDiameterType.Module)
						{
							if (BevelModuleType == BevelModuleType.MeanNormal ||
								BevelModuleType == BevelModuleType.MeanTransverse)
								break;
							BevelModuleType = BevelModuleType.MeanTransverse;
						}
						else
						{
							if (BevelModuleType != BevelModuleType.MeanTransverse)
								BevelModuleType = BevelModuleType.MeanTransverse;
						}
						break;
				}
			}
			else
			{
				// Outside ISO hypoid, only Method0 is valid.
				if (BevelISO23509Method != BevelISO23509Method.Method0) 
					BevelISO23509Method = BevelISO23509Method.Method0;
			}
		}

		internal void AssignDefaults(ComputedBevelData computedBevelData)
		{
			BevelGearData gearData = computedBevelData.BevelGearData;
			// Without calculated gear data, nothing changes.
			if (gearData == null)
				return;
			if (ModuleDiameterType == ModuleDiameterType.Diameter)
			{
				// Takes the wheel's value; a module type with no case here leaves Module
				// unchanged.
				var d = gearData.BevelStandardGeometricalParameters.Module;
				switch (BevelModuleType)
				{
					case BevelModuleType.MeanTransverse:
						Module.Set(d.MeanTransverseModule.Wheel);
						break;
					case BevelModuleType.OuterTransverce:
						Module.Set(d.OuterTransverseModule.Wheel);
						break;
				}
			}
			else if (ModuleDiameterType == ModuleDiameterType.ConeDistance)
			{
				var cone = gearData.BevelStandardGeometricalParameters.ConeDistance;
				switch (BevelModuleType)
				{
					case BevelModuleType.MeanTransverse:
						ConeDistance.Set(cone.MeanPitchConeDistance.Wheel);
						break;
					// Mean normal and mean transverse both use the mean pitch cone distance.
					case BevelModuleType.MeanNormal:
						ConeDistance.Set(cone.MeanPitchConeDistance.Wheel);
						break;
					case BevelModuleType.OuterTransverce:
						ConeDistance.Set(cone.OuterPitchConeDistance.Wheel);
						break;
				}
			}
			else
			{
				// Any other ModuleDiameterType sets Diameter from the wheel's mean or outer pitch
				// diameter.
				var diameters = gearData.BevelStandardGeometricalParameters.Diameters;
				switch (BevelModuleType)
				{
					case BevelModuleType.MeanTransverse:
						Diameter.Set(diameters.MeanPitchDiameter.Wheel);
						break;
					case BevelModuleType.OuterTransverce:
						Diameter.Set(diameters.OuterPitchDiameter.Wheel);
						break;
				}
			}
		}
	}
}
