
/*
 * Labelled drop-downs for the bevel tooth form, ISO 23509 method, assembly fixing, size input type
 * and GOST Ka calculation, each listing its enum by description. Two of them disable items on Load
 * to match the combinations that FixIncorrectInput allows.
 */
namespace TFlex.Gears.Plugin.Bevel
{
	internal class ToothFormTypeSelectControl : EnumSelectControl<BevelToothFormType>
	{
		public ToothFormTypeSelectControl()
			: base(it => it.GetDescription())
		{
			Label = Properties.Resources.IDS_BevelGearing_Main_ToothType;
			// The hypoid item starts disabled, and no method of this class enables it.
			enumPairs[BevelToothFormType.Hypoid].IsEnabled = false;
		}
	}

	internal class GostToothFormTypeSelect : EnumSelectControl<BevelToothFormTypeGost>
	{
		public GostToothFormTypeSelect()
			: base(it => it.GetDescription())
		{
			Label = Properties.Resources.IDS_BevelGearing_Main_GostToothFormType;
		}
	}

	internal class DinToothFormTypeSelect : EnumSelectControl<BevelToothFormTypeDin>
	{
		public DinToothFormTypeSelect()
			: base(it => it.GetDescription())
		{
			Label = Properties.Resources.IDS_BevelGearing_Main_DinToothFormType;
		}
	}

	internal class BevelISO23509MethodSelectControl : EnumSelectControl<BevelISO23509Method>
	{
		public BevelISO23509MethodSelectControl()
			: base(it => it.GetDescription())
		{
			Label = Properties.Resources.IDS_BevelGear_CalcMethod;
		}

		internal void Load(GeometryCalcInput input)
		{
			Load(input.BevelISO23509Method);
			// Method0 is offered only for non-hypoid forms and Methods 1 to 3 only for hypoid; the
			// calculation standard is not checked here.
			bool hypoid = input.BevelToothFormType == BevelToothFormType.Hypoid;
			enumPairs[BevelISO23509Method.Method0].IsEnabled = !hypoid;
			enumPairs[BevelISO23509Method.Method1].IsEnabled = hypoid;
			enumPairs[BevelISO23509Method.Method2].IsEnabled = hypoid;
			enumPairs[BevelISO23509Method.Method3].IsEnabled = hypoid;
		}
	}

	internal class FixInAssemblySelect : EnumSelectControl<FixInAssembly>
	{
		public FixInAssemblySelect()
			: base(it => it.GetDescription())
		{
			Label = Properties.Resources.IDS_BevelPositioning_FixInAssembly;
		}
	}

	internal class ModuleRadiusTypeSelect : EnumSelectControl<ModuleDiameterType>
	{
		public ModuleRadiusTypeSelect()
			: base(it => it.GetDescription())
		{
			Label = Properties.Resources.IDS_BevelGearing_Main_Type;
		}

		internal void Load(GeometryCalcInput input)
		{
			Load(input.ModuleDiameterType);
			// Cone distance is disabled for ISO 23509 hypoid, the case that FixIncorrectInput
			// switches to Module.
			bool isIsoHipoid = input.BevelToothFormType == BevelToothFormType.Hypoid && input.CalcStandard == CalcStandard.ISO23509;
			enumPairs[ModuleDiameterType.ConeDistance].IsEnabled = !isIsoHipoid;
		}
	}

	internal class GostCoefficientKaCalcTypeSelectControl : EnumSelectControl<BevelGostCoefficientKaCalcType>
	{
		public GostCoefficientKaCalcTypeSelectControl()
			: base(it => it.GetDescription())
		{
			// The label joins the Ka type name with the addendum angle symbol.
			Label = Properties.Resources.IDS_BevelGearing_Main_CoefficientKa_Type_Name + ", " + Constants.BevelNominal.AddendumAngle.Symbol;
		}
	}
}
