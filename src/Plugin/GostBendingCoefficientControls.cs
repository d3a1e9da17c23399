/*
 * Lays out the GOST bending-strength tab. It has a column of coefficient inputs, a stress section
 * in megapascals, and two combo boxes that choose how the SigmaFSt value of the pinion and of the
 * gear is obtained. The constructor builds every control once. LoadFromData then fills them from
 * the Gost block of DialogData, pairing each with its entry in the GostOperationalAnalysisData
 * defaults, and SaveToDialogData writes them back into the same BendingCoeffs and BendingStresses
 * objects. The two combo boxes map to TypeCalculateSigmaFST through four item fields that both
 * directions compare by reference, so the items must stay the ones created in
 * AddCalcTypeSelectControls.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
	/// <summary>
	/// Bending counterpart of the contact tab; both use GostOperationalAnalysisData as their
	/// defaults type, so one defaults object can be handed to either.
	/// </summary>
	class GostBendingCoefficientControls : BaseGearPairCoefficientControls<GostOperationalAnalysisData>
	{
		public NumericInputControl CoefficientKFControl { get; private set; }

		public NumericInputControl DubbedCoefficientKAControl { get; private set; }

		public NumericInputControl CoefficientKFupsilonControl { get; private set; }

		public NumericInputControl CoefficientKFbetaControl { get; private set; }

		public NumericInputControl CoefficientKFalphaControl { get; private set; }

		public NumericControlPair CoefficientKStPair { get; private set; }

		public NumericControlPair CoefficientYFSPair { get; private set; }

		public NumericInputControl CoefficientYbetaControl { get; private set; }

		public NumericInputControl CoefficientYepsilonControl { get; private set; }

		public NumericControlPair CoefficientYNPair { get; private set; }

		public NumericControlPair CoefficientYRPair { get; private set; }

		public NumericControlPair CoefficientYXPair { get; private set; }

		public NumericControlPair CoefficientYdeltaPair { get; private set; }

		public NumericControlPair CoefficientYTPair { get; private set; }

		public NumericControlPair CoefficientYZPair { get; private set; }

		public NumericControlPair CoefficientYgPair { get; private set; }

		public NumericControlPair CoefficientYdPair { get; private set; }

		public NumericControlPair CoefficientYAPair { get; private set; }

		public NumericControlPair CoefficientYgStPair { get; private set; }

		public NumericControlPair CoefficientYdStPair { get; private set; }

		public NumericControlPair CoefficientYNmaxPair { get; private set; }

		public NumericControlPair SigmaFlimb0Pair { get; private set; }

		public NumericControlPair SigmaFPmaxPair { get; private set; }

		public NumericControlPair SigmaFStPair { get; private set; }

		public NumericControlPair SigmaFSt0Pair { get; private set; }

		public NumericControlPair SFminPair { get; private set; }

		/// <summary>
		/// These let the pinion combo's selection be set from, and turned back into, a
		/// TypeCalculateSigmaFST value; SaveToDialogData tests the selection against these
		/// instances by reference, so a new item with equal text would not match.
		/// </summary>
		private SelectControlItem _specifiedPinionCalcTypeItem;
		private SelectControlItem _approximatePinionCalcTypeItem;

		/// <summary>
		/// These play the same role for the gear combo; its items are separate instances from the
		/// pinion ones, so each combo owns its own two items.
		/// </summary>
		private SelectControlItem _specifiedGearCalcTypeItem;
		private SelectControlItem _approximateGearCalcTypeItem;

		public SelectControl SigmaFstPinionCalcTypeControl { get; private set; }

		public SelectControl SigmaFstGearCalcTypeControl { get; private set; }

		/// <summary>
		/// The calc type combos land on whatever grid row is current when AddCalcTypeSelectControls
		/// runs, which in call order is between the SigmaFSt and SigmaFSt0 pairs; moving that call
		/// moves the combos with it.
		/// </summary>
		public GostBendingCoefficientControls()
		{
			CoefficientKFControl = AddSingleParameter(Constants.StrengthAnalysis.CoefficientKF, true, false);
			// KF is shown but cannot be edited; the same holds for KFupsilon, KFbeta and KFalpha
			// below, while KA is left editable.
			CoefficientKFControl.IsEnabled = false;//Для селектора форм

			// Shows KA on this tab too: LoadFromData reads it from ContactCoefficients, not from
			// BendingCoeffs, so it starts from the same stored value as the contact tab's KA
			// control.
			DubbedCoefficientKAControl = AddSingleParameter(Constants.StrengthAnalysis.CoefficientKA, false, false);

			CoefficientKFupsilonControl = AddSingleParameter(Constants.StrengthAnalysis.CoefficientKFupsilon, true, false);
			CoefficientKFupsilonControl.IsEnabled = false;

			CoefficientKFbetaControl = AddSingleParameter(Constants.StrengthAnalysis.CoefficientKFbeta, true, false);
			CoefficientKFbetaControl.IsEnabled = false;

			CoefficientKFalphaControl = AddSingleParameter(Constants.StrengthAnalysis.CoefficientKFalpha, true, false);
			CoefficientKFalphaControl.IsEnabled = false;


			// Each coefficient pair here is built from a single constant, while the stress pairs
			// further down take a resource name, a label and a unit.
			CoefficientKStPair = AddPair(Constants.StrengthAnalysis.CoefficientKStPair);

			CoefficientYFSPair = AddPair(Constants.StrengthAnalysis.CoefficientYFSPair);

			CoefficientYbetaControl = AddSingleParameter(Constants.StrengthAnalysis.CoefficientYbeta, false);

			CoefficientYepsilonControl = AddSingleParameter(Constants.StrengthAnalysis.CoefficientYepsilon, false);

			CoefficientYNPair = AddPair(Constants.StrengthAnalysis.CoefficientYn);

			CoefficientYRPair = AddPair(Constants.StrengthAnalysis.CoefficientYRPair);

			CoefficientYXPair = AddPair(Constants.StrengthAnalysis.CoefficientYXPair);

			CoefficientYdeltaPair = AddPair(Constants.StrengthAnalysis.CoefficientYdeltaPair);

			CoefficientYTPair = AddPair(Constants.StrengthAnalysis.CoefficientYTPair);

			CoefficientYZPair = AddPair(Constants.StrengthAnalysis.CoefficientYZPair);

			CoefficientYgPair = AddPair(Constants.StrengthAnalysis.CoefficientYgPair);

			CoefficientYdPair = AddPair(Constants.StrengthAnalysis.CoefficientYdPair);

			CoefficientYAPair = AddPair(Constants.StrengthAnalysis.CoefficientYAPair);

			CoefficientYgStPair = AddPair(Constants.StrengthAnalysis.CoefficientYgStPair);

			CoefficientYdStPair = AddPair(Constants.StrengthAnalysis.CoefficientYdStPair);

			CoefficientYNmaxPair = AddPair(Constants.StrengthAnalysis.CoefficientYNmaxPair);

			AddSeparator();

			AddHeader(Properties.Resources.IDS_StressParameters);

			// SigmaFlimb0, SigmaFPmax, SigmaFSt and SigmaFSt0 are all created with the megapascal
			// unit, and their stored parameters are the matching UnitPair members of
			// BendingStresses.
			SigmaFlimb0Pair = AddPair(Properties.Resources.IDS_SigmaFlimb0, Properties.Resources.IDS_SigmaFlimb0Label, TFlex.Model.Units.StandardUnits.Pressure.Megapascal);

			SigmaFPmaxPair = AddPair(Properties.Resources.IDS_SigmaFPmax, Properties.Resources.IDS_SigmaFPmaxLabel, TFlex.Model.Units.StandardUnits.Pressure.Megapascal);

			SigmaFStPair = AddPair(Properties.Resources.IDS_SigmaFSt, Properties.Resources.IDS_SigmaFStLabel, TFlex.Model.Units.StandardUnits.Pressure.Megapascal);

			// Выбор типа расчета сигмаППЗ
			AddCalcTypeSelectControls();

			SigmaFSt0Pair = AddPair(Properties.Resources.IDS_SigmaFSt0, Properties.Resources.IDS_SigmaFSt0Label, TFlex.Model.Units.StandardUnits.Pressure.Megapascal);

			// SFmin is built from a constant's Name and Symbol and given no unit, unlike the
			// stress pairs above it.
			SFminPair = AddPair(Constants.StrengthAnalysis.SFmin.Name, Constants.StrengthAnalysis.SFmin.Symbol, false);
		}

		/// <summary>
		/// Creates the pinion and gear combos, each with a specified item and an approximate item,
		/// and puts them in columns 1 and 2 of the grid's current row.
		/// </summary>
		private void AddCalcTypeSelectControls()
		{
			SigmaFstPinionCalcTypeControl = new SelectControl { Mode = SelectControlMode.Combo };
			_specifiedPinionCalcTypeItem = new SelectControlItem
			{
				Text = Properties.Resources.IDS_CalculationTypeOne,
				HintText = Properties.Resources.IDS_SigmaFSTSpecifiedCalcType
			};
			SigmaFstPinionCalcTypeControl.Items.Add(_specifiedPinionCalcTypeItem);
			_approximatePinionCalcTypeItem = new SelectControlItem
			{
				Text = Properties.Resources.IDS_CalculationTypeTwo,
				HintText = Properties.Resources.IDS_SigmaFSTApproximateCalcType
			};
			SigmaFstPinionCalcTypeControl.Items.Add(_approximatePinionCalcTypeItem);
			// Approximate is preselected, so the combo shows that choice until LoadFromData or the
			// user changes it.
			SigmaFstPinionCalcTypeControl.SelectedItem = _approximatePinionCalcTypeItem;
			CoeffGrid.SetControl(currentRow, 1, SigmaFstPinionCalcTypeControl);
			// The handler is subscribed only after the initial selection, so setting the default
			// does not go through OnSelectedItemChanged; later selections, including those made in
			// LoadFromData, happen with the handler attached.
			SigmaFstPinionCalcTypeControl.SelectedItemChanged += OnSelectedItemChanged;

			SigmaFstGearCalcTypeControl = new SelectControl { Mode = SelectControlMode.Combo };
			_specifiedGearCalcTypeItem = new SelectControlItem
			{
				Text = Properties.Resources.IDS_CalculationTypeOne,
				HintText = Properties.Resources.IDS_SigmaFSTSpecifiedCalcType
			};
			SigmaFstGearCalcTypeControl.Items.Add(_specifiedGearCalcTypeItem);
			_approximateGearCalcTypeItem = new SelectControlItem
			{
				Text = Properties.Resources.IDS_CalculationTypeTwo,
				HintText = Properties.Resources.IDS_SigmaFSTApproximateCalcType
			};
			SigmaFstGearCalcTypeControl.Items.Add(_approximateGearCalcTypeItem);
			SigmaFstGearCalcTypeControl.SelectedItem = _approximateGearCalcTypeItem;
			// Column 2 is on the same row as the pinion combo, because currentRow is not advanced
			// between the two.
			CoeffGrid.SetControl(currentRow, 2, SigmaFstGearCalcTypeControl);
			SigmaFstGearCalcTypeControl.SelectedItemChanged += OnSelectedItemChanged;
			// The row is advanced once for both combos, so the next control added starts on a
			// fresh row.
			currentRow++;
		}

		/// <summary>
		/// Fills each control from its stored parameter and its default. Everything comes from the
		/// Gost block's BendingCoeffs and BendingStresses, except KA, which comes from
		/// ContactCoefficients.
		/// </summary>
		internal override void LoadFromData(DialogData dialogData, GostOperationalAnalysisData defaults)
		{
			var gost = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Gost;

			#region Bending

			var bendingCoefficients = gost.BendingCoeffs;
			var contactCoefficients = gost.ContactCoefficients;
			Set(CoefficientKFControl, bendingCoefficients.CoefficientKF, defaults.CoefficientKF);
			// KA is loaded from ContactCoefficients with defaults.CoefficientKA, the same pair the
			// contact tab loads into its own KA control.
			Set(DubbedCoefficientKAControl, contactCoefficients.CoefficientKA, defaults.CoefficientKA);
			Set(CoefficientKFupsilonControl, bendingCoefficients.CoefficientKFupsilon, defaults.CoefficientKFupsilon);
			Set(CoefficientKFbetaControl, bendingCoefficients.CoefficientKFbeta, defaults.CoefficientKFbeta);
			// The default member is spelled CoefficientKFalfa, while the stored parameter is
			// CoefficientKFalpha.
			Set(CoefficientKFalphaControl, bendingCoefficients.CoefficientKFalpha, defaults.CoefficientKFalfa);
			Set(CoefficientKStPair, bendingCoefficients.CoefficientKStPair, defaults.CoefficientKSt);
			Set(CoefficientYFSPair, bendingCoefficients.CoefficientYFS, defaults.CoefficientYFS);
			Set(CoefficientYbetaControl, bendingCoefficients.CoefficientYbeta, defaults.CoefficientYbeta);
			Set(CoefficientYepsilonControl, bendingCoefficients.CoefficientYepsilon, defaults.CoefficientYepsilon);
			Set(CoefficientYNPair, bendingCoefficients.CoefficientYN, defaults.CoefficientYN);
			Set(CoefficientYRPair, bendingCoefficients.CoefficientYR, defaults.CoefficientYR);
			Set(CoefficientYXPair, bendingCoefficients.CoefficientYX, defaults.CoefficientYX);
			Set(CoefficientYdeltaPair, bendingCoefficients.CoefficientYdelta, defaults.CoefficientYdelta);
			Set(CoefficientYTPair, bendingCoefficients.CoefficientYT, defaults.CoefficientYT);
			Set(CoefficientYZPair, bendingCoefficients.CoefficientYZ, defaults.CoefficientYZ);
			Set(CoefficientYgPair, bendingCoefficients.CoefficientYg, defaults.CoefficientYg);
			Set(CoefficientYdPair, bendingCoefficients.CoefficientYd, defaults.CoefficientYd);
			Set(CoefficientYAPair, bendingCoefficients.CoefficientYA, defaults.CoefficientYA);
			Set(CoefficientYgStPair, bendingCoefficients.CoefficientYgSt, defaults.CoefficientYgSt);
			Set(CoefficientYNmaxPair, bendingCoefficients.CoefficientYNmax, defaults.CoefficientYNmax);
			Set(CoefficientYdStPair, bendingCoefficients.CoefficientYdSt, defaults.CoefficientYdSt);

			// The stress defaults come from the nested BendingStressParameter object rather than
			// from the defaults object itself.
			var defBendingStressParameter = defaults.BendingStressParameter;
			var bendingStresses = gost.BendingStresses;
			Set(SigmaFlimb0Pair, bendingStresses.SigmaFlimb0UnitPair, defBendingStressParameter.SigmaFlimb0);
			Set(SigmaFPmaxPair, bendingStresses.SigmaFPmaxUnitPair, defBendingStressParameter.SigmaFPmax);
			Set(SigmaFStPair, bendingStresses.SigmaFStUnitPair, defBendingStressParameter.SigmaFSt);
			Set(SigmaFSt0Pair, bendingStresses.SigmaFSt0UnitPair, defBendingStressParameter.SigmaFSt0);
			Set(SFminPair, bendingStresses.SFmin, defBendingStressParameter.SFmin);

			// There is no default branch, so a value that is neither Specified nor Approximately
			// leaves the combo on its current item, which is the approximate one unless something
			// selected otherwise earlier.
			switch (bendingStresses.PinionSigmaFSTCalculationType)
			{
				case TypeCalculateSigmaFST.Specified:
					SigmaFstPinionCalcTypeControl.SelectedItem = _specifiedPinionCalcTypeItem;
					break;
				case TypeCalculateSigmaFST.Approximately:
					SigmaFstPinionCalcTypeControl.SelectedItem = _approximatePinionCalcTypeItem;
					break;
			}

			// The gear mapping works the same way, independent of the pinion choice; for example,
			// Specified for the pinion and Approximately for the gear selects item one in the
			// first combo and item two in the second.
			switch (bendingStresses.GearSigmaFSTCalculationType)
			{
				case TypeCalculateSigmaFST.Specified:
					SigmaFstGearCalcTypeControl.SelectedItem = _specifiedGearCalcTypeItem;
					break;
				case TypeCalculateSigmaFST.Approximately:
					SigmaFstGearCalcTypeControl.SelectedItem = _approximateGearCalcTypeItem;
					break;
			}

			#endregion
			
		}

		/// <summary>
		/// Writes every control back into the Gost BendingCoeffs and BendingStresses objects that
		/// LoadFromData read, then turns the two combo selections into TypeCalculateSigmaFST
		/// values.
		/// </summary>
		internal override void SaveToDialogData(DialogData dialogData)
		{
			var gost = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Gost;

			var bendingCoefficients = gost.BendingCoeffs;

			// Disabled controls such as KF are written back too, not only the editable ones.
			UpdateParameter(CoefficientKFControl, bendingCoefficients.CoefficientKF);

			UpdateParameter(CoefficientKFupsilonControl, bendingCoefficients.CoefficientKFupsilon);

			UpdateParameter(CoefficientKFbetaControl, bendingCoefficients.CoefficientKFbeta);

			UpdateParameter(CoefficientKFalphaControl, bendingCoefficients.CoefficientKFalpha);

			UpdateParameter(CoefficientKStPair, bendingCoefficients.CoefficientKStPair);

			UpdateParameter(CoefficientYFSPair, bendingCoefficients.CoefficientYFS);

			UpdateParameter(CoefficientYbetaControl, bendingCoefficients.CoefficientYbeta);

			UpdateParameter(CoefficientYepsilonControl, bendingCoefficients.CoefficientYepsilon);

			UpdateParameter(CoefficientYNPair, bendingCoefficients.CoefficientYN);

			UpdateParameter(CoefficientYRPair, bendingCoefficients.CoefficientYR);

			UpdateParameter(CoefficientYXPair, bendingCoefficients.CoefficientYX);

			UpdateParameter(CoefficientYdeltaPair, bendingCoefficients.CoefficientYdelta);

			UpdateParameter(CoefficientYTPair, bendingCoefficients.CoefficientYT);

			UpdateParameter(CoefficientYZPair, bendingCoefficients.CoefficientYZ);

			UpdateParameter(CoefficientYgPair, bendingCoefficients.CoefficientYg);

			UpdateParameter(CoefficientYdPair, bendingCoefficients.CoefficientYd);

			UpdateParameter(CoefficientYAPair, bendingCoefficients.CoefficientYA);

			UpdateParameter(CoefficientYgStPair, bendingCoefficients.CoefficientYgSt);

			UpdateParameter(CoefficientYNmaxPair, bendingCoefficients.CoefficientYNmax);

			UpdateParameter(CoefficientYdStPair, bendingCoefficients.CoefficientYdSt);

			var bendingStresses = gost.BendingStresses;

			UpdateParameter(SigmaFlimb0Pair, bendingStresses.SigmaFlimb0UnitPair);

			UpdateParameter(SigmaFPmaxPair, bendingStresses.SigmaFPmaxUnitPair);

			UpdateParameter(SigmaFStPair, bendingStresses.SigmaFStUnitPair);

			UpdateParameter(SigmaFSt0Pair, bendingStresses.SigmaFSt0UnitPair);

			UpdateParameter(SFminPair, bendingStresses.SFmin);

			// Anything other than the specified item, including a null selection, is saved as
			// Approximately.
			if (SigmaFstPinionCalcTypeControl.SelectedItem == _specifiedPinionCalcTypeItem)
			{
				bendingStresses.PinionSigmaFSTCalculationType = TypeCalculateSigmaFST.Specified;
			}
			else
			{
				bendingStresses.PinionSigmaFSTCalculationType = TypeCalculateSigmaFST.Approximately;
			}

			if (SigmaFstGearCalcTypeControl.SelectedItem == _specifiedGearCalcTypeItem)
			{
				bendingStresses.GearSigmaFSTCalculationType = TypeCalculateSigmaFST.Specified;
			}
			else
			{
				bendingStresses.GearSigmaFSTCalculationType = TypeCalculateSigmaFST.Approximately;
			}
		}
	}
}
