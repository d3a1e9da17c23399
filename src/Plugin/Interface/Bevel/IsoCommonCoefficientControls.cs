/*
 * Edits the ISO coefficients common to both sides of a bevel pair. These are a single KA value
 * spanning both columns with a preset list, and a Kv pair whose two columns hold drive-side and
 * coast-side values. LoadInput fills them from the stored input and the computed coefficients, and
 * SaveInput writes them back.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
	internal class IsoCommonCoefficientControls : BaseCoefficientControls
	{
		public NumericInputControl KADynamicFactor { get; }
		public NumericControlPair KvDynamicFactor { get; }

		public IsoCommonCoefficientControls() : base(
			  Resources.IDS_BevelStandardStrength_IsoResults_DriveSide,
			  Resources.IDS_BevelStandardStrength_IsoResults_CoastSide)
		{
			//добавить элемент KADynamicFactor
			KADynamicFactor = AddSingleParameter(Constants.BevelStrengthCommonCoeffsIso.KADynamicFactor, false, false, "", ColumnPosition.BothColumns);
			KADynamicFactor.ValueListMode = ValueListMode.Labeled;
			// Sixteen preset values go in as four rows of four, with a separator item between each
			// row and the next.
			AddColumnValues(KADynamicFactor, "1.00", "1.10", "1.25", "1.50");
			KADynamicFactor.ValueList.Add(new ValueListItem(ValueListItemType.Separator));
			AddColumnValues(KADynamicFactor, "1.25", "1.35", "1.50", "1.75");
			KADynamicFactor.ValueList.Add(new ValueListItem(ValueListItemType.Separator));
			AddColumnValues(KADynamicFactor, "1.50", "1.60", "1.75", "2.00");
			KADynamicFactor.ValueList.Add(new ValueListItem(ValueListItemType.Separator));
			AddColumnValues(KADynamicFactor, "1.75", "1.85", "2.00", "2.25");
			//добавить элемент KvDynamicFactor
			KvDynamicFactor = AddPair(Constants.BevelStrengthCommonCoeffsIso.KvDynamicFactor, false, false);
		}

		/// <summary>
		/// Adds each string as a list item in the order given; a call with no values adds nothing.
		/// </summary>
		private static void AddColumnValues(NumericInputControl control, params string[] values)
		{
			foreach (string value in values)
				control.ValueList.Add(new ValueListItem(value));
		}

		internal void LoadInput(StrengthIsoCommonCoefficients commonCoefficients, BevelStandardOperationalСharacteristicsIso.OutputParameters.Coefficients defaults)
		{
			Set(KADynamicFactor, commonCoefficients.KADynamicFactor, defaults.KADynamicFactor);
			// The pair's Pinion column carries the drive side and its Gear column the coast side.
			// SaveInput uses the same mapping, so both must change together.
			Set(KvDynamicFactor.Pinion, commonCoefficients.KvDynamicFactorDrive, defaults.KvDynamicFactor.DriveSide);
			Set(KvDynamicFactor.Gear, commonCoefficients.KvDynamicFactorCoast, defaults.KvDynamicFactor.CoastSide);
		}

		internal void SaveInput(StrengthIsoCommonCoefficients commonCoefficients)
		{
			UpdateParameter(KADynamicFactor, commonCoefficients.KADynamicFactor);
			UpdateParameter(KvDynamicFactor.Pinion, commonCoefficients.KvDynamicFactorDrive);
			UpdateParameter(KvDynamicFactor.Gear, commonCoefficients.KvDynamicFactorCoast);
		}
	}
}
