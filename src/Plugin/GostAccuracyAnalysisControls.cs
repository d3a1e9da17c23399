/*
 * Defines the enum select controls used by the GOST accuracy groups: a pairing type, a center
 * distance accuracy class and a backlash type select for each of the 1643, 9178 and 10242
 * standards. Each control passes ToString as its display function, so items are shown by their
 * enum member names, and only sets its label. Controls of the same role share one resource label
 * across all three standards.
 */
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
	internal class GostPairingTypeSelectControl : EnumSelectControl<PairingsTypeGost1643>
	{
		/// <summary>
		/// The lambda is the item text function, so no localized description is used here, unlike
		/// the standard selector.
		/// </summary>
		public GostPairingTypeSelectControl() : base(it => it.ToString())
		{
			Label = Resources.IDS_AccuracyAnalysis_PairingType;
		}
	}

	internal class GostCenterDistanceAccuracySelectControl : EnumSelectControl<CenterDistanceAccuracyClassGost1643>
	{
		public GostCenterDistanceAccuracySelectControl() : base(it => it.ToString())
		{
			Label = Resources.IDS_AccuracyAnalysis_ErrorClass;
		}
	}

	internal class Gost1643BacklashAccuracySelectControl : EnumSelectControl<BacklashAccuracyTypeGost1643>
	{
		public Gost1643BacklashAccuracySelectControl() : base(it => it.ToString())
		{
			Label = Resources.IDS_AccuracyAnalysis_BacklashToleranceType;
		}
	}

	/// <summary>
	/// These three controls follow the same pattern for the 9178 enums, and their labels are the
	/// same as the 1643 ones.
	/// </summary>
	internal class GostPairingTypeSelectControl9178 : EnumSelectControl<PairingsTypeGost9178>
	{
		public GostPairingTypeSelectControl9178() : base(it => it.ToString())
		{
			Label = Resources.IDS_AccuracyAnalysis_PairingType;
		}
	}

	internal class GostCenterDistanceAccuracySelectControl9178 : EnumSelectControl<CenterDistanceAccuracyClassGost9178>
	{
		public GostCenterDistanceAccuracySelectControl9178() : base(it => it.ToString())
		{
			Label = Resources.IDS_AccuracyAnalysis_ErrorClass;
		}
	}

	internal class Gost9178BacklashAccuracySelectControl : EnumSelectControl<BacklashAccuracyTypeGost9178>
	{
		public Gost9178BacklashAccuracySelectControl() : base(it => it.ToString())
		{
			Label = Resources.IDS_AccuracyAnalysis_BacklashToleranceType;
		}
	}

	/// <summary>
	/// The 10242 controls also repeat the pattern with their own enums, so a standard's group only
	/// accepts values of that standard's types.
	/// </summary>
	internal class GostPairingTypeSelectControl10242 : EnumSelectControl<PairingsTypeGost10242>
	{
		public GostPairingTypeSelectControl10242() : base(it => it.ToString())
		{
			Label = Resources.IDS_AccuracyAnalysis_PairingType;
		}
	}

	internal class GostCenterDistanceAccuracySelectControl10242 : EnumSelectControl<CenterDistanceAccuracyClassGost10242>
	{
		public GostCenterDistanceAccuracySelectControl10242() : base(it => it.ToString())
		{
			Label = Resources.IDS_AccuracyAnalysis_ErrorClass;
		}
	}

	internal class Gost10242BacklashAccuracySelectControl : EnumSelectControl<BacklashAccuracyTypeGost10242>
	{
		public Gost10242BacklashAccuracySelectControl() : base(it => it.ToString())
		{
			Label = Resources.IDS_AccuracyAnalysis_BacklashToleranceType;
		}
	}
}
