/*
 * Thin select controls, one per shaft enum, each listing the enum's values with names from
 * ShaftNames.GetDescription. Two of them switch to toolbar-only mode, and LoadDirectionSelect adds
 * a label from resources.
 */
namespace TFlex.Gears.Plugin.Shaft
{
	internal class StrengthInputSelect : EnumSelectControl<StrengthInputType>
	{
		public StrengthInputSelect() : base(ShaftNames.GetDescription)
		{
			SetupToolBarOnlyMode();
		}
	}

	internal class SupportTypeSelect : EnumSelectControl<SupportType>
	{
		public SupportTypeSelect() : base(ShaftNames.GetDescription)
		{
			SetupToolBarOnlyMode();
		}
	}

	internal class LoadTypeSelect : EnumSelectControl<LoadTypes>
	{
		public LoadTypeSelect() : base(ShaftNames.GetDescription)
		{
			// Hides the fifth enum value from the list while keeping it in Items, so this index
			// follows the order in which the enum's values are listed.
			Items[4].IsVisible = false;
		}
	}

	internal class LoadPlaneSelect : EnumSelectControl<LoadPlane>
	{
		public LoadPlaneSelect() : base(ShaftNames.GetDescription)
		{
		}
	}

	internal class ContiniousLoadTypeSelect : EnumSelectControl<ContiniousLoadType>
	{
		public ContiniousLoadTypeSelect() : base(ShaftNames.GetDescription)
		{
		}
	}

	internal class LoadInputTypeSelect : EnumSelectControl<LoadInputType>
	{
		public LoadInputTypeSelect() : base(ShaftNames.GetDescription)
		{
		}
	}

	internal class EpureTypeResultSelect : EnumSelectControl<EpureTypeResult>
	{
		public EpureTypeResultSelect() : base(ShaftNames.GetDescription)
		{
		}
	}

	internal class StrengthResultPlaneSelect : EnumSelectControl<StrengthResultPlane>
	{
		public StrengthResultPlaneSelect() : base(ShaftNames.GetDescription)
		{
		}
	}

	internal class LoadDirectionSelect : EnumSelectControl<LoadDirectionType>
	{
		public LoadDirectionSelect() : base(ShaftNames.GetDescription)
		{
			Label = Properties.Resources.IDS_Diagram_LoadDirectionLabel;
		}
	}
}
