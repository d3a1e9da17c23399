/*
 * Searches for the torque limits of a key joint by loading trial torques into the calculation and
 * reading back a safety factor until it meets the desirable safety factor within the search
 * precision. The two third-torque-point methods start from the stored nominal factors for key,
 * shaft and hub. When a part's maximum torque exceeds qMax times the friction torque, they
 * re-derive nominal and maximum torques through FindNominalTorque2 and FindMaximumTorque, then
 * reduce the results over the parts whose pressure is taken into account. The
 * FindNominalNiemannTorque variants search a nominal torque, and FindMaximumNiemannTorque scans a
 * maximum torque for a fixed nominal one. Each trial goes through SetValues or UpdateValues
 * followed by ExecuteNiemannAlgorithm, so the state set between those calls belongs to the current
 * search and is overwritten by the next one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;
using System.Diagnostics.Eventing.Reader;
using System.Diagnostics.Eventing;
using System.Runtime.Remoting.Messaging;

namespace TFlex.Gears.Plugin.Key
{
	internal partial class KeyStressCalculationMethodDIN6892B
	{
		#region Variables

		/// <summary>
		/// Version chosen by user.
		/// </summary>
		private VersionOfStandard CalculationVersion { get; set; } = VersionOfStandard.DIN6892_2012;

		/// <summary>
		/// Option for target calculation option chosen by user.
		/// </summary>
		private CalculationTarget CalculationTarget { get; set; } = CalculationTarget.MaximumStress;

		/// <summary>
		/// Chosen method of calculation of difference between shaft and hub active lengths.
		/// </summary>
		private MethodOfCalculationDifferenceOfShaftAndHubActiveLengths MethodOfCalculationDifferenceOfShaftAndHubActiveLengths { get; set; } = MethodOfCalculationDifferenceOfShaftAndHubActiveLengths.EqualLengths;

		/// <summary>
		/// Option that signalizes how to show oversize joint.
		/// </summary>
		private ShaftHubSlidingOption ShaftHubSlidingOption { get; set; } = ShaftHubSlidingOption.Recalculated;

		/// <summary>
		/// Flag showing whether there exists lack of data about strength characteristics of key, shaft or hub.
		/// </summary>
		private bool IsThereLackOfDataAboutMaterials { get; set; } = true;

		/// <summary>
		/// Application factor.
		/// </summary>
		private double ApplicationFactor_KA { get; set; } = 1;

		/// <summary>
		/// Frequency of change of load direction.
		/// </summary>
		private long FrequencyOfChangeOfLoadDirection_Nw { get; set; } = 1000;

		/// <summary>
		/// Number of load peaks.
		/// </summary>
		private long NumberOfLoadPeaks_NL { get; set; } = 1000;

		/// <summary>
		/// Number of key used in the joint.
		/// </summary>
		private NumberOfKeyAssembles NumberOfkeys { get; set; } = NumberOfKeyAssembles.One;

		/// <summary>
		/// Flag setting whether dependable torque values are significant.
		/// </summary>
		private bool IsNominalTorqueSignificant { get; set; } = true;

		/// <summary>
		/// Flag setting whether maximum torque values are significant.
		/// </summary>
		private bool IsMaximumTorqueSignificant { get; set; } = true;


		/// <summary>
		/// Flag showing whether assembly is usable.
		/// </summary>
		private bool IsAssemblySafe { get; set; } = true;

		/// <summary>
		/// Flag showing is key safety margin sufficient.
		/// </summary>
		private bool IsKeySafe { get; set; } = true;

		/// <summary>
		/// Flag showing is shaft safety margin sufficient.
		/// </summary>
		private bool IsShaftSafe { get; set; } = true;

		/// <summary>
		/// Flag showing is hub safety margin sufficient.
		/// </summary>
		private bool IsHubSafe { get; set; } = true;
		#endregion

		#region Methods

		/// <summary>
		/// Method to return maximum between key, shaft and hub border values.
		/// </summary>
		/// <param name="_keyValue">Double, key torque value</param>
		/// <param name="_shaftValue">Double, shaft torque value</param>
		/// <param name="_hubValue">Double, hub torque value</param>
		/// <returns>Max value</returns>
		internal static double GetMaximum(double _keyValue, double _shaftValue, double _hubValue)
        {
            // Picks the larger of shaft and hub first, then compares it with the key value; on a
            // tie the key value is returned. Example: key 5, shaft 3, hub 7 gives max(3, 7) = 7 >
            // 5, so 7.
            return Math.Max(_shaftValue, _hubValue) > _keyValue ? Math.Max(_shaftValue, _hubValue) : _keyValue;
        }

		/// <summary>
		/// Calculation process for third torquePoint - state safety factor under friction torque value.
		/// Main method.
		/// </summary>
		/// <param name="keyTypeModelData">KeyTypeModelData class object - main parameter storage within Joint Plugin.</param>
		/// <param name="currentFrictionTorque">Double value of currently processed friction torque.</param>
		/// <returns>Double table with minimum marginal torque and maximum marginal torque values, Double[2].</returns>
		private double[] CalculateTorquePointThreeSafetyFactors1(KeyTypeModelData keyTypeModelData,
			double currentFrictionTorque)
		{
			double minMarginTorqueValue = 0;
			double tempNominalKeyTorque = 0;
			double tempNominalShaftTorque = 0;
			double tempNominalHubTorque = 0;
			double maxMarginTorqueValue = 0;
			double tempMaxKeyTorque = 0;
			double tempMaxShaftTorque = 0;
			double tempMaxHubTorque = 0;

			// Seeds all three parts with the stored nominal torque factors; a part keeps its seed
			// unless its own overload test below replaces it.
			tempNominalKeyTorque = this.nomTorqueKeyFactor;
			tempNominalShaftTorque = this.nomTorqueShaftFactor;
			tempNominalHubTorque = this.nomTorqueHubFactor;

			// After each of these three calls, the part's maximum torque is taken from its own
			// field (maxTorqueKeyFactor, maxTorqueShaftFactor, maxTorqueHubFactor). The call gets
			// that part's nominal seed, the current friction torque and the maximum reverse
			// torque.
			this.FindMaximumTorque(
				keyTypeModelData,
				tempNominalKeyTorque,
				currentFrictionTorque,
				keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);
			tempMaxKeyTorque = this.maxTorqueKeyFactor;

			this.FindMaximumTorque(
				keyTypeModelData,
				tempNominalShaftTorque,
				currentFrictionTorque,
				keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);
			tempMaxShaftTorque = this.maxTorqueShaftFactor;

			this.FindMaximumTorque(
				keyTypeModelData,
				tempNominalHubTorque,
				currentFrictionTorque,
				keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);
			tempMaxHubTorque = this.maxTorqueHubFactor;
			// These flags record which parts had their torques re-derived; any one of them
			// reverses how the tables are reduced at the end.
			bool caseKeyTorqueOvercursFriction = false;
			bool caseShaftTorqueOvercursFriction = false;
			bool caseHubTorqueOvercursFriction = false;

			// A part is re-derived only when both its maximum torque and the maximum reverse
			// torque exceed qMax times the friction torque. Example: qMax 0.5 and friction 100
			// give a threshold of 50; a key maximum of 60 with a reverse torque of 80 enters, a
			// reverse torque of 40 does not.
			if (tempMaxKeyTorque > this.FrictionFactorReductionCoefficient_qMax * currentFrictionTorque && keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT > this.FrictionFactorReductionCoefficient_qMax * currentFrictionTorque)
			{
				caseKeyTorqueOvercursFriction = true;
				// Sliding is switched on just for the two calls below and switched off again after
				// them, so code running later sees it false.
				this.IsShaftHubSlidingEnabled = true;
				// The arguments here are the same in the key, shaft and hub branches; the part's
				// maximum torque is then derived from the nominal torque obtained.
				tempNominalKeyTorque = this.FindNominalTorque2(
					keyTypeModelData,
					currentFrictionTorque,
					keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

				tempMaxKeyTorque = this.FindMaximumTorque(
					keyTypeModelData,
					tempNominalKeyTorque,
					currentFrictionTorque,
					keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);
				this.IsShaftHubSlidingEnabled = false;
			}

			if (tempMaxShaftTorque > this.FrictionFactorReductionCoefficient_qMax * currentFrictionTorque && keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT > this.FrictionFactorReductionCoefficient_qMax * currentFrictionTorque)
			{
				caseShaftTorqueOvercursFriction = true;
				this.IsShaftHubSlidingEnabled = true;
				tempNominalShaftTorque = this.FindNominalTorque2(
					keyTypeModelData,
					currentFrictionTorque,
					keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

				tempMaxShaftTorque = this.FindMaximumTorque(
					keyTypeModelData,
					tempNominalShaftTorque,
					currentFrictionTorque,
					keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);
				this.IsShaftHubSlidingEnabled = false;
			}

			if (tempMaxHubTorque > this.FrictionFactorReductionCoefficient_qMax * currentFrictionTorque && keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT > this.FrictionFactorReductionCoefficient_qMax * currentFrictionTorque)
			{
				caseHubTorqueOvercursFriction = true;
				this.IsShaftHubSlidingEnabled = true;
				tempNominalHubTorque = this.FindNominalTorque2(
					keyTypeModelData,
					currentFrictionTorque,
					keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

				tempMaxHubTorque = this.FindMaximumTorque(
					keyTypeModelData,
					tempNominalHubTorque,
					currentFrictionTorque,
					keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);
				this.IsShaftHubSlidingEnabled = false;
			}

			bool caseAnyPartTorqueOvercursFriction = caseKeyTorqueOvercursFriction || caseShaftTorqueOvercursFriction || caseHubTorqueOvercursFriction;

			// Tables are ordered key, shaft, hub to line up index by index with the pressure flags
			// passed as the used-flags.
			var nominalTorqueTable = new List<double> { tempNominalKeyTorque, tempNominalShaftTorque, tempNominalHubTorque };
			var maxTorqueTable = new List<double> { tempMaxKeyTorque, tempMaxShaftTorque, tempMaxHubTorque };
			var tableOfUsedValues = new List<bool> {
				keyTypeModelData.StressCalculationModelData.IsPressureOnKeyTakenIntoAccount,keyTypeModelData.StressCalculationModelData.IsPressureOnShaftTakenIntoAccount,
				keyTypeModelData.StressCalculationModelData.IsPressureOnHubTakenIntoAccount };
			// With no re-derived part, the margin spans from the smallest used nominal torque to
			// the largest used maximum torque; otherwise it is narrowed to the largest nominal and
			// the smallest maximum.
			if (!caseAnyPartTorqueOvercursFriction)
			{
				minMarginTorqueValue = Utilities.GetMinimumIfUsed(nominalTorqueTable, tableOfUsedValues);

				maxMarginTorqueValue = Utilities.GetMaximumIfUsed(maxTorqueTable, tableOfUsedValues);
			}
			else
			{
				minMarginTorqueValue = Utilities.GetMaximumIfUsed(nominalTorqueTable, tableOfUsedValues);

				maxMarginTorqueValue = Utilities.GetMinimumIfUsed(maxTorqueTable, tableOfUsedValues);
			}

			// Index 0 holds the minimum margin torque, index 1 the maximum.
			return new double[] { minMarginTorqueValue, maxMarginTorqueValue };
		}

		/// <summary>
		/// Calculation process for third torquePoint - state safety factor under friction torque value.
		/// Main method.
		/// </summary>
		/// <param name="keyTypeModelData">KeyTypeModelData class object - main parameter storage within Joint Plugin.</param>
		/// <param name="currentFrictionTorque">Double value of currently processed friction torque.</param>
		/// <returns>Double table with minimum marginal torque and maximum marginal torque values, Double[2].</returns>
		private double[] CalculateTorquePointThreeSafetyFactors2(KeyTypeModelData keyTypeModelData,
			double currentFrictionTorque)
		{
			double minMarginTorqueValue = 0;
			double tempNominalKeyTorque = 0;
			double tempNominalShaftTorque = 0;
			double tempNominalHubTorque = 0;
			double maxMarginTorqueValue = 0;
			double tempMaxKeyTorque = 0;
			double tempMaxShaftTorque = 0;
			double tempMaxHubTorque = 0;

			// These seeds reach the nominal table only if no overload block runs; in that case the
			// maximum table keeps its zero initial values.
			tempNominalKeyTorque = this.nomTorqueKeyFactor;
			tempNominalShaftTorque = this.nomTorqueShaftFactor;
			tempNominalHubTorque = this.nomTorqueHubFactor;

			// The margin starts from a nominal torque derived directly from the friction and
			// reverse torques, and its maximum torque from that nominal.
			minMarginTorqueValue = this.FindNominalTorque2(
				keyTypeModelData,
				currentFrictionTorque,
				keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

			maxMarginTorqueValue = this.FindMaximumTorque(
				keyTypeModelData,
				minMarginTorqueValue,
				currentFrictionTorque,
				keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

			bool caseKeyTorqueOvercursFriction = false;
			bool caseShaftTorqueOvercursFriction = false;
			bool caseHubTorqueOvercursFriction = false;

			// All three overload tests compare the same maxMarginTorqueValue and reverse torque,
			// so either all three blocks run or none do.
			if (maxMarginTorqueValue > this.FrictionFactorReductionCoefficient_qMax * currentFrictionTorque && keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT > this.FrictionFactorReductionCoefficient_qMax * currentFrictionTorque)
			{
				caseKeyTorqueOvercursFriction = true;
				this.IsShaftHubSlidingEnabled = true;
				tempNominalKeyTorque = this.FindNominalTorque2(
					keyTypeModelData,
					currentFrictionTorque,
					keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

				tempMaxKeyTorque = this.FindMaximumTorque(
					keyTypeModelData,
					tempNominalKeyTorque,
					currentFrictionTorque,
					keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);
				this.IsShaftHubSlidingEnabled = false;
			}

			if (maxMarginTorqueValue > this.FrictionFactorReductionCoefficient_qMax * currentFrictionTorque && keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT > this.FrictionFactorReductionCoefficient_qMax * currentFrictionTorque)
			{
				caseShaftTorqueOvercursFriction = true;
				this.IsShaftHubSlidingEnabled = true;
				tempNominalShaftTorque = this.FindNominalTorque2(
					keyTypeModelData,
					currentFrictionTorque,
					keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

				tempMaxShaftTorque = this.FindMaximumTorque(
					keyTypeModelData,
					tempNominalShaftTorque,
					currentFrictionTorque,
					keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);
				this.IsShaftHubSlidingEnabled = false;
			}

			if (maxMarginTorqueValue > this.FrictionFactorReductionCoefficient_qMax * currentFrictionTorque && keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT > this.FrictionFactorReductionCoefficient_qMax * currentFrictionTorque)
			{
				caseHubTorqueOvercursFriction = true;
				this.IsShaftHubSlidingEnabled = true;
				tempNominalHubTorque = this.FindNominalTorque2(
					keyTypeModelData,
					currentFrictionTorque,
					keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

				tempMaxHubTorque = this.FindMaximumTorque(
					keyTypeModelData,
					tempNominalHubTorque,
					currentFrictionTorque,
					keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);
				this.IsShaftHubSlidingEnabled = false;
			}

			bool caseAnyPartTorqueOvercursFriction = caseKeyTorqueOvercursFriction || caseShaftTorqueOvercursFriction || caseHubTorqueOvercursFriction;

			var nominalTorqueTable = new List<double> { tempNominalKeyTorque, tempNominalShaftTorque, tempNominalHubTorque };
			var maxTorqueTable = new List<double> { tempMaxKeyTorque, tempMaxShaftTorque, tempMaxHubTorque };
			var tableOfUsedValues = new List<bool> {
				keyTypeModelData.StressCalculationModelData.IsPressureOnKeyTakenIntoAccount,keyTypeModelData.StressCalculationModelData.IsPressureOnShaftTakenIntoAccount,
				keyTypeModelData.StressCalculationModelData.IsPressureOnHubTakenIntoAccount };
			// Reduction follows the same rule as in CalculateTorquePointThreeSafetyFactors1.
			if (!caseAnyPartTorqueOvercursFriction)
			{
				minMarginTorqueValue = Utilities.GetMinimumIfUsed(nominalTorqueTable, tableOfUsedValues);

				maxMarginTorqueValue = Utilities.GetMaximumIfUsed(maxTorqueTable, tableOfUsedValues);
			}
			else
			{
				minMarginTorqueValue = Utilities.GetMaximumIfUsed(nominalTorqueTable, tableOfUsedValues);

				maxMarginTorqueValue = Utilities.GetMinimumIfUsed(maxTorqueTable, tableOfUsedValues);
			}

			// Whatever the reduction gave as maximum is replaced by a maximum torque recomputed
			// from the chosen minimum margin torque, so the returned maximum always comes from the
			// returned minimum.
			maxMarginTorqueValue = this.FindMaximumTorque(
				keyTypeModelData,
				minMarginTorqueValue,
				currentFrictionTorque,
				keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

			return new double[] { minMarginTorqueValue, maxMarginTorqueValue };
		}

		/// <summary>
		/// Method performing procedure of Niemann algorithm.
		/// </summary>
		/// <param name="keyTypeModelData">KeyTypeModelData class variable, as this object holds all necessary values.</param>
		/// <returns>Double of target nominal torque value, Double.</returns>
		private double FindNominalNiemannTorque1(KeyTypeModelData keyTypeModelData)
		{
			// Returns the smallest of the three strength limits; when the shaft-hub minimum equals
			// the key limit, the key limit, the same value, is returned.
			double getMinimumStressLimit(double _keyStressLimit, double _shaftStressLimit, double _hubStressLimit)
			{
				double s_minShaftHubStressLimit = _shaftStressLimit < _hubStressLimit ? _shaftStressLimit : _hubStressLimit;

				return s_minShaftHubStressLimit < _keyStressLimit ? _shaftStressLimit < _hubStressLimit ? _shaftStressLimit : _hubStressLimit : _keyStressLimit;
			}

			// The enum's integer value serves both as the key count in the torque bound and in the
			// y test, where any value other than 1 gives 0.75.
			int keyAssemblesNumber = (int)this.NumberOfkeys;
			double keyStressLimit = this.KeyTensileStrength_kRm;
			double shaftLimitStress = this.ShaftTensileStrength_sRm;
			double hubLimitStress = this.HubTensileStrength_hRm;
			// Holds the shorter of the shaft and hub supporting key lengths, used as a length
			// factor in the bound below.
			double safetyFactorP = Math.Min(this.ShaftSupportingKeyLength_l1tr, this.HubSupportingKeyLength_l2tr);
			double d = this.ShaftDiameter_d;
			double y = keyAssemblesNumber == 1 ? 1 : 0.75;

			double t2 = this.KeyHeight_h - this.ShaftGrooveDepth_st1;
			double approxTargetSafetyValue;
			double higherTorqueValue;
			double targerMaximumNominalTorque;
			double targerMaximumNominalTorqueBackup;
			double yMaximumTorque;
			double lowerSafetyValue;
			double higherSafetyValue;



			// Initial upper torque bound: 0.45 × smallest strength limit × t2 × supporting length
			// × d × key count × y, divided by 1000. Example: limit 600, t2 4, length 40, d 30, one
			// key gives 0.45·600·4·40·30/1000 = 1296.
			double maximumNominalTorqueDIN6892C = (0.45 * getMinimumStressLimit(keyStressLimit,
				shaftLimitStress,
				hubLimitStress) * t2 * safetyFactorP * d * keyAssemblesNumber * y) / 1000;


			double precision = keyTypeModelData.StressCalculationModelData.TorquesSearchPrecision_tSP;
			double targetSafetyFactor = keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

			// Lower end of the search; calculateApproxTorque halves its own copy further while the
			// safety factor there is below the target.
			double lowerTorqueValue = 0.01;

			double FindMaxNominalTorqueStage1()
			{
				// Starting at 10 makes the loop below run unless the desirable safety factor is
				// within precision of 10.
				approxTargetSafetyValue = 10;
				higherTorqueValue = maximumNominalTorqueDIN6892C;
				targerMaximumNominalTorque = (higherTorqueValue + lowerTorqueValue) / 2;
				targerMaximumNominalTorqueBackup = 0;
				// During the interpolation loop the maximum torque stays at this initial midpoint
				// while only the nominal torque changes.
				yMaximumTorque = targerMaximumNominalTorque;
				SetValues(keyTypeModelData,
						targerMaximumNominalTorque,
						yMaximumTorque,
						0,
						0);// 0 by minH and minHub flags

				// Precision is compared here with a difference of safety factors, not of torques.
				while (Math.Abs(targetSafetyFactor - approxTargetSafetyValue) > precision)
				{
					targerMaximumNominalTorque = calculateApproxTorque(lowerTorqueValue, higherTorqueValue);
					
					UpdateValues(targerMaximumNominalTorque,
						yMaximumTorque);
					
					approxTargetSafetyValue = ExecuteNiemannAlgorithm(keyTypeModelData);
					
					// A safety factor at or above the target means the torque is acceptable, so it
					// becomes the new lower bound; otherwise it becomes the upper bound.
					if (targetSafetyFactor <= approxTargetSafetyValue)
					{
						targerMaximumNominalTorqueBackup = targerMaximumNominalTorque;
						lowerTorqueValue = targerMaximumNominalTorque;
					}
					else
					{
						higherTorqueValue = targerMaximumNominalTorque;
					}
				}
				// If the loop ended with the safety factor at or below the target, the torque is
				// walked down in steps of torque × precision, with maximum equal to nominal, until
				// the safety factor exceeds the target.
				if (targetSafetyFactor >= approxTargetSafetyValue)
				{
					double step = targerMaximumNominalTorque * precision;
					while (targetSafetyFactor >= approxTargetSafetyValue)
					{
						UpdateValues(targerMaximumNominalTorque,
								targerMaximumNominalTorque);
						approxTargetSafetyValue = ExecuteNiemannAlgorithm(keyTypeModelData);
						// The step is taken after the evaluation, so the returned torque is one
						// step below the last evaluated torque, the one whose safety factor
						// exceeded the target.
						targerMaximumNominalTorque -= step;
					}
				}
				return targerMaximumNominalTorque;
			}

			// The loops treat safety as falling with torque. higherTorque is doubled while its
			// safety factor (lowerSafetyValue) is above the target, and lowerTorque is halved
			// while its safety factor (higherSafetyValue) is below it. Both bounds are parameters,
			// so the widened values do not change the caller's bounds.
			double calculateApproxTorque(double lowerTorque, double higherTorque)
			{
				UpdateValues(higherTorque, higherTorque);
				lowerSafetyValue = this.ExecuteNiemannAlgorithm(keyTypeModelData);
				while (lowerSafetyValue > targetSafetyFactor)
				{
					higherTorque *= 2;
					UpdateValues(higherTorque, higherTorque);
					lowerSafetyValue = ExecuteNiemannAlgorithm(keyTypeModelData);
				}
				UpdateValues(lowerTorque, lowerTorque);
				higherSafetyValue = ExecuteNiemannAlgorithm(keyTypeModelData);
				while (higherSafetyValue < targetSafetyFactor)
				{
					lowerTorque /= 2;
					UpdateValues(lowerTorque, lowerTorque);
					higherSafetyValue = ExecuteNiemannAlgorithm(keyTypeModelData);

				}
				// Linear interpolation between the two bracket ends. Example: lowerTorque 10 with
				// safety 3, higherTorque 100 with safety 1, target 2 gives 90 × (2 − 3) / (1 − 3)
				// + 10 = 55.
				targerMaximumNominalTorque = (higherTorque - lowerTorque) * (targetSafetyFactor - higherSafetyValue) / (lowerSafetyValue - higherSafetyValue) + lowerTorque;
				return targerMaximumNominalTorque;
			}

			return FindMaxNominalTorqueStage1();
		}

		/// <summary>
		/// Method performing procedure of backup Niemann algorithm.
		/// </summary>
		/// <param name="keyTypeModelData">KeyTypeModelData class variable, as this object holds all necessary values.</param>
		/// <returns>Double of target nominal torque value, Double.</returns>
		private double FindNominalNiemannTorque2(KeyTypeModelData keyTypeModelData)
		{
			double getMinimumStressLimit(double _keyStressLimit, double _shaftStressLimit, double _hubStressLimit)
			{
				double s_minShaftHubStressLimit = _shaftStressLimit < _hubStressLimit ? _shaftStressLimit : _hubStressLimit;

				return s_minShaftHubStressLimit < _keyStressLimit ? _shaftStressLimit < _hubStressLimit ? _shaftStressLimit : _hubStressLimit : _keyStressLimit;
			}
			int keyAssemblesNumber = (int)this.NumberOfkeys;
			double approxTargetSafetyValue;
			decimal higherTorqueValue;
			decimal targetMaximumNominalTorque;
			double targetSafetyFactor = keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;
			double keyStressLimit = this.KeyTensileStrength_kRm;
			double shaftLimitStress = this.ShaftTensileStrength_sRm;
			double hubLimitStress = this.HubTensileStrength_hRm;
			double safetyFactorP = Math.Min(this.ShaftSupportingKeyLength_l1tr, this.HubSupportingKeyLength_l2tr);

			double d = this.ShaftDiameter_d;
			double y = keyAssemblesNumber == 1 ? 1 : 0.75;

			double t2 = this.KeyHeight_h - this.ShaftGrooveDepth_st1;

			// Same bound as in FindNominalNiemannTorque1 but divided by the desirable safety
			// factor, giving a starting guess that is bracketed in either direction below.
			// Example: 1296 with target 2 gives 648.
			double maximumNominalTorqueDIN6892C = (0.45 * getMinimumStressLimit(keyStressLimit,
				shaftLimitStress,
				hubLimitStress) * t2 * safetyFactorP * d * keyAssemblesNumber * y) / (1000 * targetSafetyFactor);



			double precision = keyTypeModelData.StressCalculationModelData.TorquesSearchPrecision_tSP;

			// Bounds are decimal; the bisection below stops when the midpoint equals a bound
			// according to Utilities.DecimalsAreEqual.
			decimal lowerTorqueValue = 0.01m;

			// Set when bisection can no longer split the interval; it makes stage 2 run.
			bool IsLimitReached = false;
			double FindMaxNominalTorqueStage1()
			{
				SetValues(keyTypeModelData,
					maximumNominalTorqueDIN6892C,
					maximumNominalTorqueDIN6892C,
					0,
					0);// 0 by minH and minHub flags
				approxTargetSafetyValue = ExecuteNiemannAlgorithm(keyTypeModelData);
				// Below target at the guess, the torque is halved until its safety factor reaches
				// the target. Halving follows each evaluation, so the bracket becomes half the
				// last evaluated torque up to the initial guess.
				if (targetSafetyFactor > approxTargetSafetyValue)
				{
					higherTorqueValue = (decimal)maximumNominalTorqueDIN6892C;
					lowerTorqueValue = higherTorqueValue / 2.0m;
					while (targetSafetyFactor > approxTargetSafetyValue)
					{
						SetValues(keyTypeModelData,
							(double)lowerTorqueValue,
							(double)lowerTorqueValue,
							0,
							0);// 0 by minH and minHub flags
						approxTargetSafetyValue = ExecuteNiemannAlgorithm(keyTypeModelData);
						lowerTorqueValue /= 2.0m;
					}
				}
				else
				{
					// At or above target, the torque doubles until the safety factor drops to or
					// below the target. Doubling follows each evaluation, so the bracket's top is
					// twice the last evaluated torque.
					lowerTorqueValue = (decimal)maximumNominalTorqueDIN6892C;
					higherTorqueValue = lowerTorqueValue * 2.0m;
					while (targetSafetyFactor < approxTargetSafetyValue)
					{
						SetValues(keyTypeModelData,
							(double)higherTorqueValue,
							(double)higherTorqueValue,
							0,
							0);// 0 by minH and minHub flags
						approxTargetSafetyValue = ExecuteNiemannAlgorithm(keyTypeModelData);
						higherTorqueValue *= 2.0m;
					}
				}


				targetMaximumNominalTorque = (higherTorqueValue + lowerTorqueValue) / 2.0m;
				SetValues(keyTypeModelData,
								(double)targetMaximumNominalTorque,
								(double)targetMaximumNominalTorque,
								0.0,
								0.0);
				approxTargetSafetyValue = ExecuteNiemannAlgorithm(keyTypeModelData);
				// Bisection on the nominal torque with maximum equal to nominal; a safety factor
				// above the target moves the lower bound up, otherwise the upper bound comes down.
				while (Math.Abs(targetSafetyFactor - approxTargetSafetyValue) > precision)
				{
					targetMaximumNominalTorque = (higherTorqueValue + lowerTorqueValue) / 2.0m;
					// When the midpoint equals either bound, the interval cannot shrink further. A
					// precision-limit message is added to the joint's error messages and stage 2
					// is requested.
					if(Utilities.DecimalsAreEqual(targetMaximumNominalTorque, lowerTorqueValue) 
						|| Utilities.DecimalsAreEqual(targetMaximumNominalTorque, higherTorqueValue))
					{
						IsLimitReached = true;
						keyTypeModelData.ErrorMessagesContainer.Messages.Add(
									new ResultMessage(TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Key_Input_CalculationPrecisionLimitIsReached,
										true,
										true));
						break;
					}
					SetValues(keyTypeModelData,
												(double)targetMaximumNominalTorque,
												(double)targetMaximumNominalTorque,
												0.0,
												0.0);
					approxTargetSafetyValue = ExecuteNiemannAlgorithm(keyTypeModelData);

					if (targetSafetyFactor < approxTargetSafetyValue)
					{
						lowerTorqueValue = targetMaximumNominalTorque;
					}
					else
					{
						higherTorqueValue = targetMaximumNominalTorque;
					}
				}
				// Same walk-down as in FindNominalNiemannTorque1: the returned torque ends one
				// step below the last evaluated one.
				if (targetSafetyFactor >= approxTargetSafetyValue)
				{
					double step = (double)targetMaximumNominalTorque * precision;
					while (targetSafetyFactor >= approxTargetSafetyValue)
					{
						UpdateValues((double)targetMaximumNominalTorque,
								(double)targetMaximumNominalTorque,
								0.0,
								0.0);
						approxTargetSafetyValue = ExecuteNiemannAlgorithm(keyTypeModelData);
						targetMaximumNominalTorque -= (decimal)step;
					}
				}
				return (double)targetMaximumNominalTorque;
			}

			double FindMaxNominalTorqueStage2()
			{
				// The maximum torque is fixed at the stage 1 result raised by the precision
				// fraction, e.g. 200 with precision 0.01 gives 202.
				double yUsedForMaxTorqueSearchStage2 = (double)targetMaximumNominalTorque * (1 + precision);
				// Each pass evaluates the current nominal torque against that fixed maximum, then
				// scales the nominal torque by (1 − precision). The loop continues while the
				// safety factor left by stage 1 or by the last pass is above the target.
				while (targetSafetyFactor < approxTargetSafetyValue)
				{
					SetValues(keyTypeModelData,
						(double)targetMaximumNominalTorque,
						yUsedForMaxTorqueSearchStage2,
						0,
						0);// 0 by minH and minHub flags
					approxTargetSafetyValue = this.ExecuteNiemannAlgorithm(keyTypeModelData);

					targetMaximumNominalTorque *= (decimal)(1 - precision);
				}
				if(targetSafetyFactor >= approxTargetSafetyValue)
				{
					var step = (double)targetMaximumNominalTorque * precision;
					while (targetSafetyFactor >= approxTargetSafetyValue)
					{
						UpdateValues((double)targetMaximumNominalTorque,
								yUsedForMaxTorqueSearchStage2,
								0,
								0);
						approxTargetSafetyValue = ExecuteNiemannAlgorithm(keyTypeModelData);
						targetMaximumNominalTorque -= (decimal)step;
					}
				}
				return (double)targetMaximumNominalTorque;
			}
			// Stage 2 runs only when stage 1 hit the precision limit, and its result then replaces
			// the stage 1 result.
			double maxTorqueValue = FindMaxNominalTorqueStage1();
			if(IsLimitReached)
			{
				maxTorqueValue = FindMaxNominalTorqueStage2();
			}
			return maxTorqueValue;
		}

		/// <summary>
		/// Method calculating dependable torque factor between particular joint parts (key, shaft, hub).
		/// </summary>
		/// <param name="keyTypeModelData">KeyTypeModelData class variable, as this object holds all necessary values.</param>
		/// <param name="baseNominalTorque">Double of nominal torque value.</param>
		/// <returns>Double of maximum Torque value.</returns>
		private double FindMaximumNiemannTorque(KeyTypeModelData keyTypeModelData, double baseNominalTorque)
		{
			double lowerMaxTorqueValue = baseNominalTorque;

			double precision = keyTypeModelData.StressCalculationModelData.TorquesSearchPrecision_tSP;
			double targetSafetyFactor = keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

			// The coarse scan step is a tenth of the nominal torque, e.g. 10 for 100.
			double step = baseNominalTorque / 10;

			double lowerBorderTorqueValue;
			double upperBorderTorqueValue;

			void FindMaxTorqueStage1()
			{
				// Set to 10 so the scan starts; the loop then watches the MinSafetyFactor property
				// after each run, not the value ExecuteNiemannAlgorithm returns.
				this.MinSafetyFactor = 10;
				int i = 0;

				while (this.MinSafetyFactor > targetSafetyFactor)
				{
					// The nominal torque stays fixed while the maximum torque rises by one step
					// per pass.
					this.SetValues(keyTypeModelData,
						baseNominalTorque,
						lowerMaxTorqueValue + i * step,
						0,
						0);

					this.ExecuteNiemannAlgorithm(keyTypeModelData);

					i++;
				}

				// After the loop, i counts evaluations; index i−1 was the first to bring the
				// safety factor to or below the target, so the bracket spans indices i−2 to i−1.
				// Example: nominal 100, step 10, drop at 120 (i = 3) gives a bracket of 110 to
				// 120. If the first value already drops, the lower border is 90.
				lowerBorderTorqueValue = lowerMaxTorqueValue + (i - 2) * step;
				upperBorderTorqueValue = lowerMaxTorqueValue + (i - 1) * step;
			}

			void FindMaxTorqueStage2()
			{
				this.MinSafetyFactor = 10;
				int i = 0;
				// Each refinement divides the shared step by ten and rescans from the current
				// lower border.
				step /= 10;

				while (this.MinSafetyFactor > targetSafetyFactor)
				{
					this.SetValues(keyTypeModelData,
						baseNominalTorque,
						lowerBorderTorqueValue + i * step,
						0,
						0);

					this.ExecuteNiemannAlgorithm(keyTypeModelData);

					i++;
				}

				// The new bracket is taken the same way as in stage 1, one new step wide.
				lowerBorderTorqueValue = lowerBorderTorqueValue + (i - 2) * step;
				upperBorderTorqueValue = lowerBorderTorqueValue + step;
			}

			FindMaxTorqueStage1();

			// Here precision is compared with the width of the torque bracket, so refinement
			// repeats until the bracket is no wider than precision.
			while (upperBorderTorqueValue - lowerBorderTorqueValue > precision)
			{
				FindMaxTorqueStage2();
			}

			// Returns the lower border, the last scanned maximum torque before the safety factor
			// dropped to the target.
			return lowerBorderTorqueValue;
		}
		#endregion
	}
}
