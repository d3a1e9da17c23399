
/*
 * Defines three selectors that all edit GeometryCalcInput.BevelModuleType, one for each size input
 * type. The module selector lists every value, while the diameter and cone distance selectors
 * offer only mean transverse and outer transverse. Each one defaults to outer transverse.
 */
namespace TFlex.Gears.Plugin.Bevel
{
	internal class ModuleTypeSelectControl : EnumSelectControl<BevelModuleType>
	{
		public ModuleTypeSelectControl()
			: base(it => it.GetDescription())
		{
			SelectedEnum = BevelModuleType.OuterTransverce;
		}

		/// <summary>
		/// Loads the stored value, then enables each item by the matching GeometryCalcInput
		/// predicate, so the items offered follow the standard, tooth form and ISO method.
		/// </summary>
		public void Load(GeometryCalcInput input)
		{
			base.Load(input.BevelModuleType);
			SetEnumItemEnabled(BevelModuleType.MeanNormal, input.IsMeanNormalEnabled());
			SetEnumItemEnabled(BevelModuleType.MeanTransverse, input.IsMeanTransverseEnabled());
			SetEnumItemEnabled(BevelModuleType.OuterTransverce, input.IsOuterTransverseEnabled());
		}
	}
	internal class DiameterTypeSelectControl : EnumSelectControl<BevelModuleType>
	{
		public DiameterTypeSelectControl()
		{
			AddItem(BevelModuleType.MeanTransverse, BevelModuleType.MeanTransverse.GetDescription());
			AddItem(BevelModuleType.OuterTransverce, BevelModuleType.OuterTransverce.GetDescription());
			SelectedEnum = BevelModuleType.OuterTransverce;
		}

		public void Load(GeometryCalcInput input)
		{
			base.Load(input.BevelModuleType);
			SetEnumItemEnabled(BevelModuleType.MeanTransverse, input.IsMeanTransverseEnabled());
			SetEnumItemEnabled(BevelModuleType.OuterTransverce, input.IsOuterTransverseEnabled());
		}
	}
	internal class ConeDistanceTypeSelectControl : EnumSelectControl<BevelModuleType>
	{
		public ConeDistanceTypeSelectControl()
		{
			// Offers the same two values as the diameter selector but labelled mean and outer, and
			// Load disables no items.
			AddItem(BevelModuleType.MeanTransverse, Properties.Resources.IDS_BevelGearing_ConeDistanceType_Mean);
			AddItem(BevelModuleType.OuterTransverce, Properties.Resources.IDS_BevelGearing_ConeDistanceType_Outer);
			SelectedEnum = BevelModuleType.OuterTransverce;
		}
		public void Load(GeometryCalcInput input)
		{
			base.Load(input.BevelModuleType);
		}
	}
}
