/*
 * Finds the largest nominal torque at which a computed safety factor still meets its target, by
 * feeding trial torques into the model through SetValues or UpdateValues and reading safety back
 * from ExecuteMainAlgorithm or from KeyMinimalSafety_kSF, ShaftMinimalSafety_sSF and
 * HubMinimalSafety_hSF. A closed-form estimate seeds the search. Each Stage1 routine brackets the
 * target by halving or doubling, bisects on torque until safety is within precision, then walks
 * down and bisects again toward a safety at or slightly above the target. When the bracket can no
 * longer be split, Stage1 sets a limit flag and stores an interpolated increment, and the matching
 * Stage2 refines with multiplicative steps. The local functions share captured bounds, torque,
 * safety values and flags, so each Stage2 must follow its own Stage1.
 */
using System;
using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Расчет призматической шпонки методом DIN6892B
	/// </summary>
	internal partial class KeyStressCalculationMethodDIN6892B
	{
		/// <summary>
		/// Найти максимально возможный номинальный момент
		/// </summary>
		private double FindNominalTorque2(KeyTypeModelData keyTypeModelData, double frictionTorque, double reverseTorque)
		{
			//Найти минимальную границу прочности
			double getMinimum(double _keyValue, double _shaftValue, double _hubValue)
			{
				// Returns the smallest of the three values: the lesser of shaft and hub is
				// compared with the key value, and the key value wins ties. Example (500, 300,
				// 400): the lesser of shaft and hub is 300, which is below 500, so 300 is
				// returned. It is used both for tensile strengths and for the three target safety
				// factors.
				double shaftOrHubValue;
				if (_shaftValue < _hubValue)
				{
					shaftOrHubValue = _shaftValue;
				}
				else
				{
					shaftOrHubValue = _hubValue;
				}

				if (shaftOrHubValue < _keyValue)
				{
					if (_shaftValue < _hubValue)
					{
						return _shaftValue;
					}
					else
					{
						return _hubValue;
					}
				}
				else
				{
					return _keyValue;
				}
			}

			// Number of keys as an integer; it scales the estimate directly and also picks the
			// load-sharing factor below.
			int numberOfKeys = (int)NumberOfkeys;

			// Upper torque bound of the bisection bracket; every Stage1 routine assigns it in both
			// branches before reading it.
			decimal higherTorqueValue; //несколько значений для нахождения наиболее близкого к действительному НМ

			// The single target is used when UseOneSafetyFactor is set; otherwise the key, shaft
			// and hub targets each drive their own search.
			double targetSafetyFactor = keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;
			double targetKeySafetyFactor = keyTypeModelData.StressCalculationModelData.DesirableKeySafetyFactor;
			double targetShaftSafetyFactor = keyTypeModelData.StressCalculationModelData.DesirableShaftSafetyFactor;
			double targetHubSafetyFactor = keyTypeModelData.StressCalculationModelData.DesirableHubSafetyFactor;

			double kRm, sRm, hRm, l1Min, max_NominalTorqueDIN6892C, precision, t1_b;
			// These hold the safety from the latest evaluation and are captured by the local
			// functions, so a Stage2 routine starts from whatever value its Stage1 routine left
			// here.
			double approxTargetSafetyValue = 0d, approxTargetKeySafetyValue = 0d, approxTargetShaftSafetyValue = 0d, approxTargetHubSafetyValue = 0d; //Приближенное значение q

			kRm = KeyTensileStrength_kRm;
			sRm = ShaftTensileStrength_sRm;
			hRm = HubTensileStrength_hRm;
			// The shorter of the shaft and hub supporting lengths is used, which gives the smaller
			// estimate.
			l1Min = Math.Min(ShaftSupportingKeyLength_l1tr, HubSupportingKeyLength_l2tr);

			double d = ShaftDiameter_d;

			// One key gives factor 1; any other count gives 0.75, so with two keys the estimate is
			// multiplied by 2 * 0.75 = 1.5 rather than 2.
			double ztr = numberOfKeys == 1 ? 1 : 0.75;

			// Key height minus shaft groove depth, the part of the key height the estimate uses as
			// its bearing height.
			t1_b = KeyHeight_h - ShaftGrooveDepth_st1;

			//приближенное число НМ
			if (keyTypeModelData.StressCalculationModelData.UseOneSafetyFactor)
			{
				// Starting estimate only, later replaced by the searched value. Example: minimum
				// strength 300, t1_b 4, l1Min 40, d 30, one key, target 2 gives
				// 0.45*300*4*40*30*1*1/(1000*2) = 324.
				max_NominalTorqueDIN6892C = 0.45 * getMinimum(kRm, sRm, hRm) * t1_b * l1Min * d * numberOfKeys * ztr /
								(1000 * targetSafetyFactor);
			}
			else
			{
				// With separate factors, the smallest of the three targets is the divisor, so this
				// estimate is the largest one any of the three targets allows.
				max_NominalTorqueDIN6892C = 0.45 * getMinimum(kRm, sRm, hRm) * t1_b * l1Min * d * numberOfKeys * ztr /
								(1000 * getMinimum(targetKeySafetyFactor, targetShaftSafetyFactor, targetHubSafetyFactor));
			}

			// precision serves three roles: an absolute tolerance on safety in the first
			// bisection, a relative torque step (torque * precision), and, squared, the width of
			// the final safety band.
			precision = keyTypeModelData.StressCalculationModelData.TorquesSearchPrecision_tSP;

			// Friction torque, or 0.01 when friction equals zero; each Stage1 routine reassigns
			// this bound before it reads it.
			decimal lowerTorqueValue = (decimal)frictionTorque;  //нижняя граница

			if (frictionTorque.DoublesAreEqual(0))
			{
				lowerTorqueValue = 0.01M;
			}

			decimal targetMaximumNominalTorque = 0.0M;
			double higherSafetyValue = 0d, lowerSafetyValue = 0d;

			// Limit flags, set by the Stage1 routines when bisection stalls; the dispatch code at
			// the end reads them to decide whether the matching Stage2 routine runs.
			bool IsLimitReached = false, IsLimitReachedKeyTarget = false, IsLimitReachedShaftTarget = false, IsLimitReachedHubTarget = false;

			//Функция для нахождения максимального номинального момента с точностью precision для stage 1
			double FindMaxNominalTorqueStage1()
			{
				// Both torque arguments get the same value throughout Stage1; only the Stage2
				// routines pass different values.
				SetValues(keyTypeModelData, max_NominalTorqueDIN6892C, max_NominalTorqueDIN6892C, frictionTorque, reverseTorque);
				approxTargetSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

				// The search treats safety as falling when torque rises, so safety below target
				// means the estimate is too high and the bracket is sought downward.
				if (targetSafetyFactor > approxTargetSafetyValue)
				{
					higherTorqueValue = (decimal)max_NominalTorqueDIN6892C;
					// The estimate becomes the upper bound and its half the first lower candidate.
					lowerTorqueValue = higherTorqueValue / 2.0M;

					while (targetSafetyFactor > approxTargetSafetyValue)
					{
						SetValues(keyTypeModelData, (double)lowerTorqueValue, (double)lowerTorqueValue, frictionTorque, reverseTorque);
						approxTargetSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

						// The halving happens after the check, so the lower bound ends one halving
						// below the torque that met the target. Example: estimate 324; if safety
						// at 162 reaches the target, the loop exits with the lower bound at 81.
						lowerTorqueValue /= 2.0M;
					}
				}
				else
				{
					lowerTorqueValue = (decimal)max_NominalTorqueDIN6892C;
					// Mirror case: the estimate already meets the target, so the upper bound is
					// doubled until safety drops to or below the target. Example: 324 gives 648
					// evaluated; if that is below target, the loop exits with the upper bound at
					// 1296.
					higherTorqueValue = lowerTorqueValue * 2.0M;

					while (targetSafetyFactor < approxTargetSafetyValue)
					{
						SetValues(keyTypeModelData, (double)higherTorqueValue, (double)higherTorqueValue, frictionTorque, reverseTorque);
						approxTargetSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

						higherTorqueValue *= 2.0M;
					}
				}

				// The first bisection point is evaluated before the loop so that the stop test has
				// a current safety value.
				targetMaximumNominalTorque = (higherTorqueValue + lowerTorqueValue) / 2.0M;
				SetValues(keyTypeModelData, (double)targetMaximumNominalTorque, (double)targetMaximumNominalTorque, frictionTorque, reverseTorque);
				approxTargetSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

				// Stops when safety is within precision of the target on either side. Example:
				// target 2, precision 0.01 stops anywhere in 1.99..2.01.
				while (Math.Abs(targetSafetyFactor - approxTargetSafetyValue) > precision)
				{
					targetMaximumNominalTorque = (higherTorqueValue + lowerTorqueValue) / 2.0M;

					// The midpoint no longer differs from a bound by DecimalsAreEqual, so
					// bisection cannot make progress and the search switches to interpolation.
					if (targetMaximumNominalTorque.DecimalsAreEqual(lowerTorqueValue) || targetMaximumNominalTorque.DecimalsAreEqual(higherTorqueValue))
					{
						IsLimitReached = true;

						// The precision-limit warning is only raised for the current point; the
						// hub, shaft and key variants raise no message.
						if (keyTypeModelData.StressCalculationModelData.IsCurrentPoint)
						{
							// Достигнут предел точности вычислений для заданного коэффициента запаса, будет применена линейная интерполяция
							keyTypeModelData.ErrorMessagesContainer.AddMessage(Properties.Resources.IDS_KeyJoint_Key_Input_CalculationPrecisionLimitIsReached, false, true);
						}

						// Width of the stalled bracket in torque.
						decimal TradditionalNominalTorque = higherTorqueValue - lowerTorqueValue;

						SetValues(keyTypeModelData, (double)higherTorqueValue, (double)higherTorqueValue, frictionTorque, reverseTorque);
						// The higher torque gives the lower safety, hence the crossed names.
						lowerSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

						SetValues(keyTypeModelData, (double)lowerTorqueValue, (double)lowerTorqueValue, frictionTorque, reverseTorque);
						higherSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

						double tmpSafety = higherSafetyValue - lowerSafetyValue;
						double targetSafeDif = targetSafetyFactor - lowerSafetyValue;

						// Linear interpolation between the two bracket ends: how far below the
						// higher torque the straight line reaches the target. Example: torques 100
						// and 110, safety 2.2 and 1.8, target 1.9 gives 10 * 0.1 / 0.4 = 2.5, i.e.
						// 107.5. If both safeties were equal, the double division would give
						// infinity or NaN.
						AdditionalNominalTorque_AddTnenn = (double)TradditionalNominalTorque * targetSafeDif / tmpSafety;

						// Leaves targetMaximumNominalTorque at the stalled midpoint with
						// IsLimitReached set; the caller then runs FindMaxNominalTorqueStage1's
						// Stage2 counterpart from that value.
						break;
					}

					SetValues(keyTypeModelData, (double)targetMaximumNominalTorque, (double)targetMaximumNominalTorque, frictionTorque, reverseTorque);
					approxTargetSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

					// Safety above target means the torque can still grow, so the midpoint becomes
					// the lower bound.
					if (targetSafetyFactor < approxTargetSafetyValue)
					{
						lowerTorqueValue = targetMaximumNominalTorque;
					}
					else
					{
						higherTorqueValue = targetMaximumNominalTorque;
					}
				}

				// The first bisection may stop slightly on the unsafe side; this block pushes the
				// result down until safety exceeds the target. It is skipped after interpolation.
				if (targetSafetyFactor >= approxTargetSafetyValue && !IsLimitReached)
				{
					double leftBound = (double)targetMaximumNominalTorque;
					// Relative step. Example: torque 500, precision 0.01 gives a step of 5.
					double step = (double)targetMaximumNominalTorque * precision;

					while (targetSafetyFactor >= approxTargetSafetyValue)
					{
						UpdateValues((double)targetMaximumNominalTorque, (double)targetMaximumNominalTorque, frictionTorque, reverseTorque);
						approxTargetSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
						// The decrement follows the evaluation, so the loop ends one step below
						// the last torque evaluated, which was the first whose safety exceeded the
						// target.
						targetMaximumNominalTorque -= (decimal)step;
					}

					// leftBound holds the larger torque (safety at or below target) and rightBound
					// the smaller one, the reverse of their usual order.
					double rightBound = (double)targetMaximumNominalTorque;
					double mid = 0.0;
					bool isMidEqualLeftBound = false; //Находятся ли mid и leftBound в одной точке
					// Continues until safety lies in the band [target, target + precision²].
					// Example: precision 0.01 means a band width of 0.0001.
					while (approxTargetSafetyValue - targetSafetyFactor > Math.Pow(precision, 2) ||
						approxTargetSafetyValue - targetSafetyFactor < 0)
					{
						mid = (leftBound + rightBound) / 2;

						//добавляем сравнение в одну точку
						if (leftBound.DoublesAreEqual(rightBound))
						{
							// The bounds have met, so the midpoint cannot change; the fallback
							// below takes over.
							isMidEqualLeftBound = true;
							break;
						}

						UpdateValues(mid, mid, frictionTorque, reverseTorque);
						approxTargetSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

						// Safety under target moves the larger-torque bound down to mid; otherwise
						// mid becomes the smaller-torque bound.
						if (targetSafetyFactor > approxTargetSafetyValue)
						{
							leftBound = mid;
						}
						else
						{
							rightBound = mid;
						}
					}

					// The last midpoint becomes the result.
					targetMaximumNominalTorque = (decimal)mid;

					//хак для получения меньшего значения при сравнении в одну точку
					if (isMidEqualLeftBound)
					{
						// Finer walk-down step. Example: torque 500, precision 0.01 gives 500 *
						// 0.0001 = 0.05.
						step = (double)targetMaximumNominalTorque * Math.Pow(precision, 2);
						while (targetSafetyFactor >= approxTargetSafetyValue)
						{
							UpdateValues((double)targetMaximumNominalTorque, (double)targetMaximumNominalTorque, frictionTorque, reverseTorque);
							approxTargetSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
							targetMaximumNominalTorque -= (decimal)step;
						}
					}
				}

				// The model keeps the inputs of the last evaluation, which may differ from the
				// returned torque by one step.
				return (double)targetMaximumNominalTorque;
			}

			//Функция для нахождения максимального номинального момента с точностью precision для stage 1
			double FindMaxNominalTorqueStage1KeyTarget()
			{
				// Same search as FindMaxNominalTorqueStage1, but driven by the key target. At
				// several steps, key safety is read from KeyMinimalSafety_kSF after
				// ExecuteMainAlgorithm runs, rather than from its return value.
				SetValues(keyTypeModelData, max_NominalTorqueDIN6892C, max_NominalTorqueDIN6892C, frictionTorque, reverseTorque);
				ExecuteMainAlgorithm(keyTypeModelData);
				approxTargetKeySafetyValue = KeyMinimalSafety_kSF;

				// Key safety below the key target means the estimate is too high, so the search
				// looks downward as in the single-factor case.
				if (targetKeySafetyFactor > approxTargetKeySafetyValue)
				{
					higherTorqueValue = (decimal)max_NominalTorqueDIN6892C;
					lowerTorqueValue = higherTorqueValue / 2.0M;

					while (targetKeySafetyFactor > approxTargetKeySafetyValue)
					{
						SetValues(keyTypeModelData, (double)lowerTorqueValue, (double)lowerTorqueValue, frictionTorque, reverseTorque);
						approxTargetKeySafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

						// As in the single-factor search, the halving after the check leaves the
						// lower bound one halving below the torque that met the target.
						lowerTorqueValue /= 2.0M;
					}
				}
				else
				{
					lowerTorqueValue = (decimal)max_NominalTorqueDIN6892C;
					higherTorqueValue = lowerTorqueValue * 2.0M;

					while (targetKeySafetyFactor < approxTargetKeySafetyValue)
					{
						SetValues(keyTypeModelData, (double)higherTorqueValue, (double)higherTorqueValue, frictionTorque, reverseTorque);
						approxTargetKeySafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

						// Doubling after the check leaves the upper bound one doubling above the
						// torque that fell to the target.
						higherTorqueValue *= 2.0M;
					}
				}

				targetMaximumNominalTorque = (higherTorqueValue + lowerTorqueValue) / 2.0M;
				SetValues(keyTypeModelData, (double)targetMaximumNominalTorque, (double)targetMaximumNominalTorque, frictionTorque, reverseTorque);
				ExecuteMainAlgorithm(keyTypeModelData);
				approxTargetKeySafetyValue = KeyMinimalSafety_kSF;

				// Stop criterion uses the absolute difference from the key target with tolerance
				// precision.
				while (Math.Abs(targetKeySafetyFactor - approxTargetKeySafetyValue) > precision)
				{
					targetMaximumNominalTorque = (higherTorqueValue + lowerTorqueValue) / 2.0M;

					if (targetMaximumNominalTorque.DecimalsAreEqual(lowerTorqueValue) || targetMaximumNominalTorque.DecimalsAreEqual(higherTorqueValue))
					{
						// Sets only the key flag; no user message is added in this variant.
						IsLimitReachedKeyTarget = true;

						decimal TradditionalNominalTorque = higherTorqueValue - lowerTorqueValue;

						SetValues(keyTypeModelData, (double)higherTorqueValue, (double)higherTorqueValue, frictionTorque, reverseTorque);
						ExecuteMainAlgorithm(keyTypeModelData);
						// Safety at the higher torque, hence the lower-safety name.
						lowerSafetyValue = KeyMinimalSafety_kSF;

						SetValues(keyTypeModelData, (double)lowerTorqueValue, (double)lowerTorqueValue, frictionTorque, reverseTorque);
						ExecuteMainAlgorithm(keyTypeModelData);
						higherSafetyValue = KeyMinimalSafety_kSF;

						double tmpSafety = higherSafetyValue - lowerSafetyValue;
						double targetSafeDif = targetKeySafetyFactor - lowerSafetyValue;

						// Same interpolation as the single-factor case. When limits occur in
						// several of the key, shaft and hub searches, the last one run leaves its
						// value in AdditionalNominalTorque_AddTnenn.
						AdditionalNominalTorque_AddTnenn = (double)TradditionalNominalTorque * targetSafeDif / tmpSafety;

						break;
					}

					SetValues(keyTypeModelData, (double)targetMaximumNominalTorque, (double)targetMaximumNominalTorque, frictionTorque, reverseTorque);
					approxTargetKeySafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

					if (targetKeySafetyFactor < approxTargetKeySafetyValue)
					{
						lowerTorqueValue = targetMaximumNominalTorque;
					}
					else
					{
						higherTorqueValue = targetMaximumNominalTorque;
					}
				}

				// Post-processing toward a key safety at or slightly above the key target, skipped
				// after interpolation.
				if (targetKeySafetyFactor >= approxTargetKeySafetyValue && !IsLimitReachedKeyTarget)
				{
					double leftBound = (double)targetMaximumNominalTorque;
					double step = (double)targetMaximumNominalTorque * precision;

					while (targetKeySafetyFactor >= approxTargetKeySafetyValue)
					{
						UpdateValues((double)targetMaximumNominalTorque, (double)targetMaximumNominalTorque, frictionTorque, reverseTorque);
						approxTargetKeySafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
						approxTargetKeySafetyValue = KeyMinimalSafety_kSF;
						targetMaximumNominalTorque -= (decimal)step;
					}

					double rightBound = (double)targetMaximumNominalTorque;
					double mid = 0.0;
					bool isMidEqualLeftBound = false; //Находятся ли mid и leftBound в одной точке
					// Band [key target, key target + precision²], as in the single-factor search.
					while (approxTargetKeySafetyValue - targetKeySafetyFactor > Math.Pow(precision, 2) ||
						approxTargetKeySafetyValue - targetKeySafetyFactor < 0)
					{
						mid = (leftBound + rightBound) / 2;

						//добавляем сравнение в одну точку
						if (leftBound.DoublesAreEqual(rightBound))
						{
							isMidEqualLeftBound = true;
							break;
						}

						UpdateValues(mid, mid, frictionTorque, reverseTorque);
						approxTargetKeySafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

						if (targetKeySafetyFactor > approxTargetKeySafetyValue)
						{
							leftBound = mid;
						}
						else
						{
							rightBound = mid;
						}
					}

					// The final midpoint becomes the key-based result.
					targetMaximumNominalTorque = (decimal)mid;

					//хак для получения меньшего значения при сравнении в одну точку
					if (isMidEqualLeftBound)
					{
						// Fine step of torque * precision² for the last walk-down.
						step = (double)targetMaximumNominalTorque * Math.Pow(precision, 2);
						while (targetKeySafetyFactor >= approxTargetKeySafetyValue)
						{
							UpdateValues((double)targetMaximumNominalTorque, (double)targetMaximumNominalTorque, frictionTorque, reverseTorque);
							approxTargetKeySafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
							targetMaximumNominalTorque -= (decimal)step;
						}
					}
				}

				// The key-limited torque; when IsLimitReachedKeyTarget is set, the caller passes
				// it on to FindMaxNominalTorqueStage2KeyTarget.
				return (double)targetMaximumNominalTorque;
			}

			//Функция для нахождения максимального номинального момента с точностью precision для stage 1
			double FindMaxNominalTorqueStage1ShaftTarget()
			{
				// Same search driven by the shaft target, reading ShaftMinimalSafety_sSF after
				// evaluations. It resets the shared bracket, so it must run after the key search
				// has finished with it.
				SetValues(keyTypeModelData, max_NominalTorqueDIN6892C, max_NominalTorqueDIN6892C, frictionTorque, reverseTorque);
				ExecuteMainAlgorithm(keyTypeModelData);
				approxTargetShaftSafetyValue = ShaftMinimalSafety_sSF;

				if (targetShaftSafetyFactor > approxTargetShaftSafetyValue)
				{
					higherTorqueValue = (decimal)max_NominalTorqueDIN6892C;
					lowerTorqueValue = higherTorqueValue / 2.0M;

					while (targetShaftSafetyFactor > approxTargetShaftSafetyValue)
					{
						SetValues(keyTypeModelData, (double)lowerTorqueValue, (double)lowerTorqueValue, frictionTorque, reverseTorque);
						approxTargetShaftSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

						lowerTorqueValue /= 2.0M;
					}
				}
				else
				{
					lowerTorqueValue = (decimal)max_NominalTorqueDIN6892C;
					higherTorqueValue = lowerTorqueValue * 2.0M;

					while (targetShaftSafetyFactor < approxTargetShaftSafetyValue)
					{
						SetValues(keyTypeModelData, (double)higherTorqueValue, (double)higherTorqueValue, frictionTorque, reverseTorque);
						approxTargetShaftSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

						higherTorqueValue *= 2.0M;
					}
				}

				targetMaximumNominalTorque = (higherTorqueValue + lowerTorqueValue) / 2.0M;
				SetValues(keyTypeModelData, (double)targetMaximumNominalTorque, (double)targetMaximumNominalTorque, frictionTorque, reverseTorque);
				ExecuteMainAlgorithm(keyTypeModelData);
				approxTargetShaftSafetyValue = ShaftMinimalSafety_sSF;

				while (Math.Abs(targetShaftSafetyFactor - approxTargetShaftSafetyValue) > precision)
				{
					targetMaximumNominalTorque = (higherTorqueValue + lowerTorqueValue) / 2.0M;

					if (targetMaximumNominalTorque.DecimalsAreEqual(lowerTorqueValue) || targetMaximumNominalTorque.DecimalsAreEqual(higherTorqueValue))
					{
						// Sets only the shaft flag; no message is added.
						IsLimitReachedShaftTarget = true;

						decimal TradditionalNominalTorque = higherTorqueValue - lowerTorqueValue;

						SetValues(keyTypeModelData, (double)higherTorqueValue, (double)higherTorqueValue, frictionTorque, reverseTorque);
						ExecuteMainAlgorithm(keyTypeModelData);
						lowerSafetyValue = ShaftMinimalSafety_sSF;

						SetValues(keyTypeModelData, (double)lowerTorqueValue, (double)lowerTorqueValue, frictionTorque, reverseTorque);
						ExecuteMainAlgorithm(keyTypeModelData);
						higherSafetyValue = ShaftMinimalSafety_sSF;

						double tmpSafety = higherSafetyValue - lowerSafetyValue;
						double targetSafeDif = targetShaftSafetyFactor - lowerSafetyValue;

						// Interpolated increment from the shaft safeties; it overwrites any value
						// the key search stored.
						AdditionalNominalTorque_AddTnenn = (double)TradditionalNominalTorque * targetSafeDif / tmpSafety;

						break;
					}

					SetValues(keyTypeModelData, (double)targetMaximumNominalTorque, (double)targetMaximumNominalTorque, frictionTorque, reverseTorque);
					approxTargetShaftSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

					if (targetShaftSafetyFactor < approxTargetShaftSafetyValue)
					{
						lowerTorqueValue = targetMaximumNominalTorque;
					}
					else
					{
						higherTorqueValue = targetMaximumNominalTorque;
					}
				}

				// Post-processing toward a shaft safety at or slightly above the shaft target.
				if (targetShaftSafetyFactor >= approxTargetShaftSafetyValue && !IsLimitReachedShaftTarget)
				{
					double leftBound = (double)targetMaximumNominalTorque;
					double step = (double)targetMaximumNominalTorque * precision;

					while (targetShaftSafetyFactor >= approxTargetShaftSafetyValue)
					{
						UpdateValues((double)targetMaximumNominalTorque, (double)targetMaximumNominalTorque, frictionTorque, reverseTorque);
						approxTargetShaftSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
						approxTargetShaftSafetyValue = ShaftMinimalSafety_sSF;
						targetMaximumNominalTorque -= (decimal)step;
					}

					double rightBound = (double)targetMaximumNominalTorque;
					double mid = 0.0;
					bool isMidEqualLeftBound = false; //Находятся ли mid и leftBound в одной точке
					while (approxTargetShaftSafetyValue - targetShaftSafetyFactor > Math.Pow(precision, 2) || approxTargetShaftSafetyValue - targetShaftSafetyFactor < 0)
					{
						mid = (leftBound + rightBound) / 2;

						//добавляем сравнение в одну точку
						if (leftBound.DoublesAreEqual(rightBound))
						{
							isMidEqualLeftBound = true;
							break;
						}

						UpdateValues(mid, mid, frictionTorque, reverseTorque);
						approxTargetShaftSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

						if (targetShaftSafetyFactor > approxTargetShaftSafetyValue)
						{
							leftBound = mid;
						}
						else
						{
							rightBound = mid;
						}
					}

					targetMaximumNominalTorque = (decimal)mid;

					//хак для получения меньшего значения при сравнении в одну точку
					if (isMidEqualLeftBound)
					{
						step = (double)targetMaximumNominalTorque * Math.Pow(precision, 2);
						while (targetShaftSafetyFactor >= approxTargetShaftSafetyValue)
						{
							UpdateValues((double)targetMaximumNominalTorque, (double)targetMaximumNominalTorque, frictionTorque, reverseTorque);
							approxTargetShaftSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
							targetMaximumNominalTorque -= (decimal)step;
						}
					}
				}

				// The shaft-limited torque, refined by FindMaxNominalTorqueStage2ShaftTarget when
				// the shaft flag is set.
				return (double)targetMaximumNominalTorque;
			}

			//Функция для нахождения максимального номинального момента с точностью precision для stage 1
			double FindMaxNominalTorqueStage1HubTarget()
			{
				// Same search driven by the hub target, reading HubMinimalSafety_hSF after
				// evaluations.
				SetValues(keyTypeModelData, max_NominalTorqueDIN6892C, max_NominalTorqueDIN6892C, frictionTorque, reverseTorque);
				ExecuteMainAlgorithm(keyTypeModelData);
				approxTargetHubSafetyValue = HubMinimalSafety_hSF;

				if (targetHubSafetyFactor > approxTargetHubSafetyValue)
				{
					higherTorqueValue = (decimal)max_NominalTorqueDIN6892C;
					lowerTorqueValue = higherTorqueValue / 2.0M;

					while (targetHubSafetyFactor > approxTargetHubSafetyValue)
					{
						SetValues(keyTypeModelData, (double)lowerTorqueValue, (double)lowerTorqueValue, frictionTorque, reverseTorque);
						approxTargetHubSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

						lowerTorqueValue /= 2.0M;
					}
				}
				else
				{
					lowerTorqueValue = (decimal)max_NominalTorqueDIN6892C;
					higherTorqueValue = lowerTorqueValue * 2.0M;

					while (targetHubSafetyFactor < approxTargetHubSafetyValue)
					{
						SetValues(keyTypeModelData, (double)higherTorqueValue, (double)higherTorqueValue, frictionTorque, reverseTorque);
						approxTargetHubSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

						higherTorqueValue *= 2.0M;
					}
				}

				targetMaximumNominalTorque = (higherTorqueValue + lowerTorqueValue) / 2.0M;
				SetValues(keyTypeModelData, (double)targetMaximumNominalTorque, (double)targetMaximumNominalTorque, frictionTorque, reverseTorque);
				ExecuteMainAlgorithm(keyTypeModelData);
				approxTargetHubSafetyValue = HubMinimalSafety_hSF;

				while (Math.Abs(targetHubSafetyFactor - approxTargetHubSafetyValue) > precision)
				{
					targetMaximumNominalTorque = (higherTorqueValue + lowerTorqueValue) / 2.0M;

					if (targetMaximumNominalTorque.DecimalsAreEqual(lowerTorqueValue) || targetMaximumNominalTorque.DecimalsAreEqual(higherTorqueValue))
					{
						// Sets only the hub flag; no message is added.
						IsLimitReachedHubTarget = true;

						decimal TradditionalNominalTorque = higherTorqueValue - lowerTorqueValue;

						SetValues(keyTypeModelData, (double)higherTorqueValue, (double)higherTorqueValue, frictionTorque, reverseTorque);
						ExecuteMainAlgorithm(keyTypeModelData);
						lowerSafetyValue = HubMinimalSafety_hSF;

						SetValues(keyTypeModelData, (double)lowerTorqueValue, (double)lowerTorqueValue, frictionTorque, reverseTorque);
						ExecuteMainAlgorithm(keyTypeModelData);
						higherSafetyValue = HubMinimalSafety_hSF;

						double tmpSafety = higherSafetyValue - lowerSafetyValue;
						double targetSafeDif = targetHubSafetyFactor - lowerSafetyValue;

						// Interpolated increment from the hub safeties; it overwrites earlier
						// values.
						AdditionalNominalTorque_AddTnenn = (double)TradditionalNominalTorque * targetSafeDif / tmpSafety;

						break;
					}

					SetValues(keyTypeModelData, (double)targetMaximumNominalTorque, (double)targetMaximumNominalTorque, frictionTorque, reverseTorque);
					approxTargetHubSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

					if (targetHubSafetyFactor < approxTargetHubSafetyValue)
					{
						lowerTorqueValue = targetMaximumNominalTorque;
					}
					else
					{
						higherTorqueValue = targetMaximumNominalTorque;
					}
				}

				// Post-processing toward a hub safety at or slightly above the hub target.
				if (targetHubSafetyFactor >= approxTargetHubSafetyValue && !IsLimitReachedHubTarget)
				{
					double leftBound = (double)targetMaximumNominalTorque;
					double step = (double)targetMaximumNominalTorque * precision;

					while (targetHubSafetyFactor >= approxTargetHubSafetyValue)
					{
						UpdateValues((double)targetMaximumNominalTorque, (double)targetMaximumNominalTorque, frictionTorque, reverseTorque);
						approxTargetHubSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
						approxTargetHubSafetyValue = HubMinimalSafety_hSF;
						targetMaximumNominalTorque -= (decimal)step;
					}

					double rightBound = (double)targetMaximumNominalTorque;
					double mid = 0.0;
					bool isMidEqualLeftBound = false; //Находятся ли mid и leftBound в одной точке
					while (approxTargetHubSafetyValue - targetHubSafetyFactor > Math.Pow(precision, 2) || approxTargetHubSafetyValue - targetHubSafetyFactor < 0)
					{
						mid = (leftBound + rightBound) / 2;

						//добавляем сравнение в одну точку
						if (leftBound.DoublesAreEqual(rightBound))
						{
							isMidEqualLeftBound = true;
							break;
						}

						UpdateValues(mid, mid, frictionTorque, reverseTorque);
						approxTargetHubSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

						if (targetHubSafetyFactor > approxTargetHubSafetyValue)
						{
							leftBound = mid;
						}
						else
						{
							rightBound = mid;
						}
					}

					targetMaximumNominalTorque = (decimal)mid;

					//хак для получения меньшего значения при сравнении в одну точку
					if (isMidEqualLeftBound)
					{
						step = (double)targetMaximumNominalTorque * Math.Pow(precision, 2);
						while (targetHubSafetyFactor >= approxTargetHubSafetyValue)
						{
							UpdateValues((double)targetMaximumNominalTorque, (double)targetMaximumNominalTorque, frictionTorque, reverseTorque);
							approxTargetHubSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
							targetMaximumNominalTorque -= (decimal)step;
						}
					}
				}

				// The hub-limited torque, refined by FindMaxNominalTorqueStage2HubTarget when the
				// hub flag is set.
				return (double)targetMaximumNominalTorque;
			}

			//Функция для нахождения максимального номинального момента с точностью precision для stage 2
			double FindMaxNominalTorqueStage2()
			{
				// Runs only after FindMaxNominalTorqueStage1 hit its limit, and continues from the
				// torque and safety that routine left in the shared variables. The second torque
				// argument stays fixed at the entry torque plus one precision step, e.g. 200 with
				// precision 0.01 gives 202, while only the first argument varies.
				double higherSafetyNominalValue = (double)targetMaximumNominalTorque * (1.0 + precision);

				// Raises torque by a factor of 1 + precision until safety no longer exceeds the
				// target; the raise follows each evaluation.
				while (targetSafetyFactor < approxTargetSafetyValue)
				{
					SetValues(keyTypeModelData, (double)targetMaximumNominalTorque, higherSafetyNominalValue, frictionTorque, reverseTorque);
					approxTargetSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
					targetMaximumNominalTorque = targetMaximumNominalTorque * (decimal)(1 + precision);
				}

				if (targetSafetyFactor >= approxTargetSafetyValue)
				{
					// Walk-down step scaled by ApplicationFactor_KA. Example: torque 300,
					// precision 0.01, KA 1.25 gives a step of 3.75.
					double step = (double)targetMaximumNominalTorque * precision * ApplicationFactor_KA;
					while (targetSafetyFactor >= approxTargetSafetyValue)
					{
						// Lowers torque until safety exceeds the target; the result ends one step
						// below the last torque evaluated.
						UpdateValues((double)targetMaximumNominalTorque, higherSafetyNominalValue, frictionTorque, reverseTorque);
						approxTargetSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
						targetMaximumNominalTorque -= (decimal)step;
					}
				}

				return (double)targetMaximumNominalTorque;
			}

			//Функция для нахождения максимального номинального момента с точностью precision для stage 2
			double FindMaxNominalTorqueStage2KeyTarget(double approxMaxNominalTorque)
			{
				// Works on the torque passed in from FindMaxNominalTorqueStage1KeyTarget and
				// starts from the key safety that routine left captured; the second torque
				// argument is fixed at that torque times 1 + precision.
				double higherSafetyNominalValue = approxMaxNominalTorque * (1.0 + precision);

				double torque = approxMaxNominalTorque;

				while (targetKeySafetyFactor < approxTargetKeySafetyValue)
				{
					SetValues(keyTypeModelData, torque, higherSafetyNominalValue, frictionTorque, reverseTorque);
					approxTargetKeySafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
					// Multiplicative raise after each evaluation, while key safety stays above the
					// key target.
					torque *= (1 + precision);
				}

				if (targetKeySafetyFactor >= approxTargetKeySafetyValue)
				{
					// leftBound keeps the larger torque before the walk-down, at which key safety
					// is at or below the target.
					double leftBound = torque;
					// Math.Pow(precision, 1) is precision itself; the step is torque * precision *
					// KA.
					double step = torque * Math.Pow(precision, 1) * ApplicationFactor_KA;

					while (targetKeySafetyFactor >= approxTargetKeySafetyValue)
					{
						UpdateValues(torque, higherSafetyNominalValue, frictionTorque, reverseTorque);
						approxTargetKeySafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
						torque -= step;
					}

					// The smaller torque after the walk-down, whose predecessor gave key safety
					// above the target.
					double rightBound = torque;
					double mid = 0.0;

					bool isMidEqualLeftBound = false; //Находятся ли mid и leftBound в одной точке
					// Unlike Stage1, the band here is symmetric: it stops once |safety − target| ≤
					// precision².
					while (Math.Abs(approxTargetKeySafetyValue - targetKeySafetyFactor) > Math.Pow(precision, 2))
					{
						mid = (leftBound + rightBound) / 2;

						// Fires when the midpoint is not strictly between the bounds, as when they
						// are equal or adjacent doubles; mid then falls back to leftBound and the
						// loop ends.
						if (mid >= leftBound || mid <= rightBound)
						{
							isMidEqualLeftBound = true;
							mid = leftBound;
							break;
						}

						UpdateValues(mid, higherSafetyNominalValue, frictionTorque, reverseTorque);
						approxTargetKeySafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

						if (targetKeySafetyFactor > approxTargetKeySafetyValue)
						{
							leftBound = mid;
						}
						else
						{
							rightBound = mid;
						}

						// torque tracks the last evaluated midpoint and becomes the result unless
						// the fine walk-down below moves it.
						torque = mid;
					}

					//хак для получения меньшего значения при сравнении в одну точку
					if (isMidEqualLeftBound || approxTargetKeySafetyValue < targetKeySafetyFactor)
					{
						// Runs after the guard fired or when key safety ended below the target;
						// the key variant uses the finer step torque * precision² * KA.
						step = torque * Math.Pow(precision, 2) * ApplicationFactor_KA;
						while (targetKeySafetyFactor >= approxTargetKeySafetyValue)
						{
							UpdateValues(torque, higherSafetyNominalValue, frictionTorque, reverseTorque);
							approxTargetKeySafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
							torque -= step;
						}
					}
				}

				// Key-limited torque after Stage2 refinement.
				return torque;
			}

			//Функция для нахождения максимального номинального момента с точностью precision для stage 2
			double FindMaxNominalTorqueStage2ShaftTarget(double approxMaxNominalTorque)
			{
				// Same procedure as FindMaxNominalTorqueStage2KeyTarget, driven by the shaft
				// target and the shaft safety captured from its Stage1.
				double higherSafetyNominalValue = approxMaxNominalTorque * (1.0 + precision);

				double torque = approxMaxNominalTorque;

				while (targetShaftSafetyFactor < approxTargetShaftSafetyValue)
				{
					SetValues(keyTypeModelData, torque, higherSafetyNominalValue, frictionTorque, reverseTorque);
					approxTargetShaftSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
					torque *= (1 + precision);
				}

				if (targetShaftSafetyFactor >= approxTargetShaftSafetyValue)
				{
					double leftBound = torque;
					double step = torque * Math.Pow(precision, 1) * ApplicationFactor_KA;

					while (targetShaftSafetyFactor >= approxTargetShaftSafetyValue)
					{
						UpdateValues(torque, higherSafetyNominalValue, frictionTorque, reverseTorque);
						approxTargetShaftSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
						torque -= step;
					}

					double rightBound = torque;
					double mid = 0.0;

					bool isMidEqualLeftBound = false; //Находятся ли mid и leftBound в одной точке
					while (Math.Abs(approxTargetShaftSafetyValue - targetShaftSafetyFactor) > Math.Pow(precision, 2))
					{
						mid = (leftBound + rightBound) / 2;

						// Same guard as in the key variant: ends the loop when the midpoint cannot
						// fall strictly between the bounds.
						if (mid >= leftBound || mid <= rightBound)
						{
							isMidEqualLeftBound = true;
							mid = leftBound;
							break;
						}

						UpdateValues(mid, higherSafetyNominalValue, frictionTorque, reverseTorque);
						approxTargetShaftSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

						if (targetShaftSafetyFactor > approxTargetShaftSafetyValue)
						{
							leftBound = mid;
						}
						else
						{
							rightBound = mid;
						}

						torque = mid;
					}

					//хак для получения меньшего значения при сравнении в одну точку
					if (isMidEqualLeftBound || approxTargetShaftSafetyValue < targetShaftSafetyFactor)
					{
						// Unlike the key variant, this final walk-down uses the full step torque *
						// precision * KA, not precision².
						step = torque * Math.Pow(precision, 1) * ApplicationFactor_KA;
						while (targetShaftSafetyFactor >= approxTargetShaftSafetyValue)
						{
							UpdateValues(torque, higherSafetyNominalValue, frictionTorque, reverseTorque);
							approxTargetShaftSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
							torque -= step;
						}
					}
				}

				// Shaft-limited torque after Stage2 refinement.
				return torque;
			}

			//Функция для нахождения максимального номинального момента с точностью precision для stage 2
			double FindMaxNominalTorqueStage2HubTarget(double approxMaxNominalTorque)
			{
				// Same procedure driven by the hub target and the hub safety captured from its
				// Stage1.
				double higherSafetyNominalValue = approxMaxNominalTorque * (1.0 + precision);

				double torque = approxMaxNominalTorque;

				while (targetHubSafetyFactor < approxTargetHubSafetyValue)
				{
					SetValues(keyTypeModelData, torque, higherSafetyNominalValue, frictionTorque, reverseTorque);
					approxTargetHubSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
					torque *= (1 + precision);
				}

				if (targetHubSafetyFactor >= approxTargetHubSafetyValue)
				{
					double leftBound = torque;
					double step = torque * Math.Pow(precision, 1) * ApplicationFactor_KA;

					while (targetHubSafetyFactor >= approxTargetHubSafetyValue)
					{
						UpdateValues(torque, higherSafetyNominalValue, frictionTorque, reverseTorque);
						approxTargetHubSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
						torque -= step;
					}

					double rightBound = torque;
					double mid = 0.0;

					bool isMidEqualLeftBound = false; //Находятся ли mid и leftBound в одной точке
					while (Math.Abs(approxTargetHubSafetyValue - targetHubSafetyFactor) > Math.Pow(precision, 2))
					{
						mid = (leftBound + rightBound) / 2;

						if (mid >= leftBound || mid <= rightBound)
						{
							isMidEqualLeftBound = true;
							mid = leftBound;
							break;
						}

						UpdateValues(mid, higherSafetyNominalValue, frictionTorque, reverseTorque);
						approxTargetHubSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

						if (targetHubSafetyFactor > approxTargetHubSafetyValue)
						{
							leftBound = mid;
						}
						else
						{
							rightBound = mid;
						}

						torque = mid;
					}

					//хак для получения меньшего значения при сравнении в одну точку
					if (isMidEqualLeftBound || approxTargetHubSafetyValue < targetHubSafetyFactor)
					{
						// As in the shaft variant, the final step is torque * precision * KA.
						step = torque * Math.Pow(precision, 1) * ApplicationFactor_KA;
						while (targetHubSafetyFactor >= approxTargetHubSafetyValue)
						{
							UpdateValues(torque, higherSafetyNominalValue, frictionTorque, reverseTorque);
							approxTargetHubSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
							torque -= step;
						}
					}
				}

				// Hub-limited torque after Stage2 refinement.
				return torque;
			}

			double approxMaxNominalTorque = 0.0; //Приближоное макс. целое значение НМ
			double nomTorqueKeyFactor = 0, nomTorqueShaftFactor = 0, nomTorqueHubFactor = 0;

			if (keyTypeModelData.StressCalculationModelData.UseOneSafetyFactor)
			{
				// Single-factor path: Stage2 runs right after Stage1 because it reads
				// targetMaximumNominalTorque and approxTargetSafetyValue as Stage1 left them.
				approxMaxNominalTorque = FindMaxNominalTorqueStage1();

				if (IsLimitReached)
				{
					approxMaxNominalTorque = FindMaxNominalTorqueStage2();
				}
			}
			else
			{
				// Separate-factor path: the key, shaft and hub searches run in turn, each
				// resetting the shared bracket and model inputs, with each Stage2 called directly
				// after its own Stage1.
				nomTorqueKeyFactor = FindMaxNominalTorqueStage1KeyTarget(); //Stage1 Key
				if (IsLimitReachedKeyTarget)
					nomTorqueKeyFactor = FindMaxNominalTorqueStage2KeyTarget(nomTorqueKeyFactor);

				nomTorqueShaftFactor = FindMaxNominalTorqueStage1ShaftTarget(); //Stage1 Shaft

				if (IsLimitReachedShaftTarget)
					nomTorqueShaftFactor = FindMaxNominalTorqueStage2ShaftTarget(nomTorqueShaftFactor);

				nomTorqueHubFactor = FindMaxNominalTorqueStage1HubTarget(); //Stage1 Hub

				if (IsLimitReachedHubTarget)
					nomTorqueHubFactor = FindMaxNominalTorqueStage2HubTarget(nomTorqueHubFactor);

				// The per-factor torques are also kept in fields, apart from the combined result
				// returned below.
				this.nomTorqueKeyFactor = nomTorqueKeyFactor;
				this.nomTorqueShaftFactor = nomTorqueShaftFactor;
				this.nomTorqueHubFactor = nomTorqueHubFactor;

				// Both lists are ordered key, shaft, hub, so index i of the torque list pairs with
				// index i of the flag list.
				List<double> tNomFactorList = new List<double>();
				tNomFactorList.Add(nomTorqueKeyFactor);
				tNomFactorList.Add(nomTorqueShaftFactor);
				tNomFactorList.Add(nomTorqueHubFactor);

				List<bool> tNomBoolList = new List<bool>();
				tNomBoolList.Add(keyTypeModelData.StressCalculationModelData.IsPressureOnKeyTakenIntoAccount);
				tNomBoolList.Add(keyTypeModelData.StressCalculationModelData.IsPressureOnShaftTakenIntoAccount);
				tNomBoolList.Add(keyTypeModelData.StressCalculationModelData.IsPressureOnHubTakenIntoAccount);

				// The combined torque comes from Utilities.GetMinimumIfUsed over the three
				// torques, each paired with its pressure-considered flag.
				approxMaxNominalTorque = Utilities.GetMinimumIfUsed(tNomFactorList, tNomBoolList);
			}

			// Either the single-factor result or the combined value; the model inputs are left at
			// the last evaluation.
			return approxMaxNominalTorque;
		}
	}
}
