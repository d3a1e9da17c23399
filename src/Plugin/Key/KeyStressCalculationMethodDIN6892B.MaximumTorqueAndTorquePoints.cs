/*
 * Finds the largest torque at which the safety factors returned by ExecuteMainAlgorithm still meet
 * their targets, and builds tables of nominal and maximum torque across a range of friction
 * torques. FindMaximumTorque first walks upward from a given nominal torque in tenth-size steps to
 * bracket the limit. It then narrows that bracket by bisection, either on one combined factor or
 * separately for key, shaft and hub. The table builders clear TorqueValues, step the friction
 * torque over a grid and call FindNominalTorque2 and then FindMaximumTorque for each point. They
 * also add a row at the operating friction torque FrictionTorque_FT, and several repeat a point
 * with IsShaftHubSlidingEnabled set. All of these share instance state (MinSafetyFactor, the
 * sliding flag and the per-part result fields), so the order of calls decides what each one reads.
 */
using System;
using System.Collections.Generic;

namespace TFlex.Gears.Plugin.Key
{
    partial class KeyStressCalculationMethodDIN6892B
    {
        /// <summary>
        /// Returns the highest trial torque kept on the passing side of the bracket, within
        /// TorquesSearchPrecision_tSP. Each trial passes the candidate torque to SetValues and then
        /// runs ExecuteMainAlgorithm, so the instance state is left as it was after the last trial,
        /// not after the returned torque. In three-factor mode it also writes maxTorqueKeyFactor,
        /// maxTorqueShaftFactor and maxTorqueHubFactor.
        /// </summary>
        private double FindMaximumTorque(KeyTypeModelData keyTypeModelData, double baseNominalTorque,
            double frictionTorque, double reverseTorque)
        {
            // The local function captures the reverseTorque parameter, so when the one-factor loop
            // shrinks reverseTorque, later trials inside _FindMaxTorqueStage2 see the reduced
            // value.
            double _FindMaximumTorque()
            {
                // The precision serves twice: as an absolute bracket width that ends the
                // bisection, and as a relative factor that shrinks the reverse torque.
                var _targetTorqueSearchPrecision = keyTypeModelData.StressCalculationModelData.TorquesSearchPrecision_tSP;
                double _targetSafetyFactor = keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;
                double _targetKeySafetyFactor = keyTypeModelData.StressCalculationModelData.DesirableKeySafetyFactor;
                double _targetShaftSafetyFactor = keyTypeModelData.StressCalculationModelData.DesirableShaftSafetyFactor;
                double _targetHubSafetyFactor = keyTypeModelData.StressCalculationModelData.DesirableHubSafetyFactor;
                // Both borders stay 0 until stage 1 sets them from its last two trial torques.
                double _lowerBorderTorqueValue = 0;
                double _targetFrictionTorque = frictionTorque;
                double _upperBorderTorqueValue = 0;
                // These per-part borders are overwritten with the common stage 1 bracket before
                // any per-part bisection runs.
                double _lowerBorderKeyTorqueValue = _lowerBorderTorqueValue;
                double _upperBorderKeyTorqueValue = _upperBorderTorqueValue;
                double _lowerBorderShaftTorqueValue = _lowerBorderTorqueValue;
                double _upperBorderShaftTorqueValue = _upperBorderTorqueValue;
                double _lowerBorderHubTorqueValue = _lowerBorderTorqueValue;
                double _upperBorderHubTorqueValue = _upperBorderTorqueValue;
                double _minKeySafetyFactor = 0;
                double _minShaftSafetyFactor = 0;
                double _minHubSafetyFactor = 0;
                // The upward walk starts at the nominal torque, so the result is normally at or
                // above it. If the nominal torque already fails, the bracket falls one step below
                // it.
                double _lowerMaxTorqueValue = baseNominalTorque;
                double _meanTorqueValue = 0;
                double _reverseTorqueKey = reverseTorque;
                double _reverseTorqueShaft = reverseTorque;
                double _reverseTorqueHub = reverseTorque;

                // Coarse step of the stage 1 walk. For example, a nominal torque of 100 gives
                // steps of 10. The increment search later divides this same captured variable by
                // 10 on each pass.
                double _step = baseNominalTorque / 10.0;
                // Captured by _FindMaxTorqueStage2; once it switches to IncrementSearch it stays
                // there for the remaining passes of the one-factor loop.
                SearchType _searchType = SearchType.BinarySearch;
                SearchType _searchTypeKey = SearchType.BinarySearch;
                SearchType _searchTypeShaft = SearchType.BinarySearch;
                SearchType _searchTypeHub = SearchType.BinarySearch;

                // Этап 1. Уточнение интервала нахождения искомого момента.
                // Этап 2. Определение значения момента методом деления отрезка пополам.

                void _FindMaxTorqueStage1()
                {
                    // Seeding at ten times the target guarantees the loop body runs when the
                    // target is positive. With a target of zero or below, the loop is skipped, _i
                    // stays 0 and the bracket becomes [nominal − 2·step, nominal − step].
                    MinSafetyFactor = 10 * _targetSafetyFactor;

                    int _i = 0;
                    // A factor equal to the target stops the walk, so the last trial is the first
                    // one whose factor is not above the target.
                    while (MinSafetyFactor > _targetSafetyFactor)
                    {
                            SetValues(keyTypeModelData, baseNominalTorque, _lowerMaxTorqueValue + _i * _step,
                                _targetFrictionTorque, reverseTorque);
                            MinSafetyFactor = ExecuteMainAlgorithm(keyTypeModelData);
                        _i++;
                    }

                    // The last trial ran at index _i − 1 and failed, and the one before it passed.
                    // For example, with nominal 100 and step 10, trials at 100 and 110 pass and
                    // 120 fails, so _i ends at 3 and the bracket is [110, 120].
                    _lowerBorderTorqueValue = _lowerMaxTorqueValue + (_i - 2) * _step;
                    _upperBorderTorqueValue = _lowerMaxTorqueValue + (_i - 1) * _step;
                }

                // Same upward walk as stage 1, but each active part is compared with its own
                // target, and the bracket closes at the first torque where any of them stops
                // passing.
                void _FindMaxTorqueStage1ThreeSafetyFactors()
                {
                    // Each start value sits above its own target so the first pass of the loop is
                    // entered.
                    _minKeySafetyFactor = 10 * _targetKeySafetyFactor;
                    _minShaftSafetyFactor = 10 * _targetShaftSafetyFactor;
                    _minHubSafetyFactor = 10 * _targetHubSafetyFactor;

                    int _i = 0;

                    // Only the checks that are switched on keep the loop running; a check that is
                    // switched off counts as passing. The loop stops as soon as any active factor
                    // reaches its target. All three checks are never off at once: the dialog keeps
                    // one on, and ExecuteMainAlgorithm throws on an empty list of factors.
                    while ((keyTypeModelData.StressCalculationModelData.IsPressureOnKeyTakenIntoAccount ? _minKeySafetyFactor > _targetKeySafetyFactor : true) && (keyTypeModelData.StressCalculationModelData.IsPressureOnShaftTakenIntoAccount ? _minShaftSafetyFactor > _targetShaftSafetyFactor : true) &&
                                (keyTypeModelData.StressCalculationModelData.IsPressureOnHubTakenIntoAccount ? _minHubSafetyFactor > _targetHubSafetyFactor : true))
                    {
                        SetValues(keyTypeModelData, baseNominalTorque, _lowerMaxTorqueValue + _i * _step,
                            _targetFrictionTorque, reverseTorque);
                        ExecuteMainAlgorithm(keyTypeModelData);
                        // The per-part minima are read straight after ExecuteMainAlgorithm because
                        // the next trial overwrites them.
                        _minKeySafetyFactor = KeyMinimalSafety_kSF;
                        _minShaftSafetyFactor = ShaftMinimalSafety_sSF;
                        _minHubSafetyFactor = HubMinimalSafety_hSF;
                        _i++;
                    }

                    // The bracket is built as in stage 1: the last passing and the first failing
                    // trial torques.
                    _lowerBorderTorqueValue = _lowerMaxTorqueValue + (_i - 2) * _step;
                    _upperBorderTorqueValue = _lowerMaxTorqueValue + (_i - 1) * _step;
                }

                // One bisection or increment pass on the combined factor, called repeatedly by the
                // one-factor loop until the bracket is narrower than the precision.
                void _FindMaxTorqueStage2(SearchType search)
                {
                    if (search == SearchType.BinarySearch)
                    {
                        // Midpoint of the current bracket. For example, [110, 120] gives 115.
                        _meanTorqueValue = (_lowerBorderTorqueValue + _upperBorderTorqueValue) / 2.0;
                        // When the midpoint rounds to one of the borders, doubles can no longer
                        // split the bracket, so bisection is abandoned for a fine stepped walk.
                        if (Utilities.DoublesAreEqual(_meanTorqueValue, _lowerBorderTorqueValue) ||
                            Utilities.DoublesAreEqual(_meanTorqueValue, _upperBorderTorqueValue))
                        {
                            // Returns without a trial; the next loop pass runs the increment
                            // branch with the unchanged bracket.
                            _searchType = SearchType.IncrementSearch;
                            return;
                        }

                        SetValues(keyTypeModelData, baseNominalTorque, _meanTorqueValue, _targetFrictionTorque, reverseTorque);
                        MinSafetyFactor = ExecuteMainAlgorithm(keyTypeModelData);
                        // Here a factor exactly equal to the target counts as passing and raises
                        // the lower border, whereas the walks stop on equality.
                        if (MinSafetyFactor < _targetSafetyFactor)
                        {
                            _upperBorderTorqueValue = _meanTorqueValue;
                        }
                        else
                        {
                            _lowerBorderTorqueValue = _meanTorqueValue;
                        }
                    }
                    else
                    {
                        // The seed is the literal 10, not ten times the target, so the walk is
                        // entered only when the target is below 10.
                        MinSafetyFactor = 10;
                        int _j = 0;
                        // Divides the shared step on every increment pass. For example, 10 becomes
                        // 1 on the first pass and 0.1 on the second.
                        _step = _step / 10;

                        while (MinSafetyFactor > _targetSafetyFactor)
                        {
                            // Walks upward from the current lower border in fine steps until the
                            // combined factor is no longer above the target.
                            SetValues(keyTypeModelData, baseNominalTorque, _lowerBorderTorqueValue + _j * _step,
                                _targetFrictionTorque, reverseTorque);
                            MinSafetyFactor = ExecuteMainAlgorithm(keyTypeModelData);
                            _j++;
                        }

                        // The same index arithmetic as stage 1. For example, with lower 110 and
                        // step 1, trials at 110, 111 and 112 pass and 113 fails, so _j ends at 4
                        // and the new lower border is 112.
                        _lowerBorderTorqueValue = _lowerBorderTorqueValue + (_j - 2) * _step;
                        // Uses the lower border just reassigned on the line above, so the bracket
                        // is exactly one fine step wide.
                        _upperBorderTorqueValue = _lowerBorderTorqueValue + _step;
                    }
                }

                // Bisects the key bracket on the key factor alone, sending the key's own reverse
                // torque to SetValues. This bisection has no increment fallback.
                void _FindMaxTorqueStage2Key(SearchType search)
                {

                        // _meanTorqueValue is shared with the shaft and hub bisections, which is
                        // harmless only because the three loops run one after another.
                        _meanTorqueValue = (_lowerBorderKeyTorqueValue + _upperBorderKeyTorqueValue) / 2.0;

                        SetValues(keyTypeModelData, baseNominalTorque, _meanTorqueValue, _targetFrictionTorque, _reverseTorqueKey);
                        ExecuteMainAlgorithm(keyTypeModelData);
                        // KeyMinimalSafety_kSF is read right after the run, before another trial
                        // replaces it.
                        _minKeySafetyFactor = KeyMinimalSafety_kSF;

                        if (_minKeySafetyFactor < _targetKeySafetyFactor)
                        {
                            _upperBorderKeyTorqueValue = _meanTorqueValue;
                        }
                        else
                        {
                            _lowerBorderKeyTorqueValue = _meanTorqueValue;
                        }

                }

                // Shaft counterpart of the key bisection, using the shaft factor, the shaft target
                // and _reverseTorqueShaft.
                void _FindMaxTorqueStage2Shaft(SearchType search)
                {

                        _meanTorqueValue = (_lowerBorderShaftTorqueValue + _upperBorderShaftTorqueValue) / 2.0;

                        SetValues(keyTypeModelData, baseNominalTorque, _meanTorqueValue, _targetFrictionTorque, _reverseTorqueShaft);
                        ExecuteMainAlgorithm(keyTypeModelData);
                        _minShaftSafetyFactor = ShaftMinimalSafety_sSF;

                        if (_minShaftSafetyFactor < _targetShaftSafetyFactor)
                        {
                            _upperBorderShaftTorqueValue = _meanTorqueValue;
                        }
                        else
                        {
                            _lowerBorderShaftTorqueValue = _meanTorqueValue;
                        }

                }

                // Hub counterpart of the key bisection, using the hub factor, the hub target and
                // _reverseTorqueHub.
                void _FindMaxTorqueStage2Hub(SearchType search)
                {

                        _meanTorqueValue = (_lowerBorderHubTorqueValue + _upperBorderHubTorqueValue) / 2.0;

                        SetValues(keyTypeModelData, baseNominalTorque, _meanTorqueValue, _targetFrictionTorque, _reverseTorqueHub);
                        ExecuteMainAlgorithm(keyTypeModelData);
                        _minHubSafetyFactor = HubMinimalSafety_hSF;

                        if (_minHubSafetyFactor < _targetHubSafetyFactor)
                        {
                            _upperBorderHubTorqueValue = _meanTorqueValue;
                        }
                        else
                        {
                            _lowerBorderHubTorqueValue = _meanTorqueValue;
                        }

                }

                //Запуск

                if (keyTypeModelData.StressCalculationModelData.UseOneSafetyFactor)
                {
                    // One combined factor brackets on MinSafetyFactor; otherwise the bracket
                    // closes where the first active part reaches its own target.
                    _FindMaxTorqueStage1();
                }
                else
                {
                    _FindMaxTorqueStage1ThreeSafetyFactors();
                }

                // Every part starts from the common bracket. Bisection never leaves it, so a part
                // whose own limit lies above the upper border converges towards that upper border.
                _lowerBorderKeyTorqueValue = _lowerBorderTorqueValue;
                _lowerBorderShaftTorqueValue = _lowerBorderTorqueValue;
                _lowerBorderHubTorqueValue = _lowerBorderTorqueValue;
                _upperBorderKeyTorqueValue = _upperBorderTorqueValue;
                _upperBorderShaftTorqueValue = _upperBorderTorqueValue;
                _upperBorderHubTorqueValue = _upperBorderTorqueValue;

                if (keyTypeModelData.StressCalculationModelData.UseOneSafetyFactor)
                {
                    // Each bisection pass halves the width. An increment pass leaves a bracket one
                    // fine step wide, which is smaller than the previous step by a factor of 10.
                    while (_upperBorderTorqueValue - _lowerBorderTorqueValue > _targetTorqueSearchPrecision)
                    {
                        _FindMaxTorqueStage2(_searchType);
                        // While the candidate torque is below the reverse torque, the reverse
                        // torque shrinks by the relative precision. For example, 50 with precision
                        // 0.01 becomes 49.5 for the following trials.
                        if (_lowerBorderTorqueValue < reverseTorque)
                        {
                            reverseTorque = reverseTorque * (1 - _targetTorqueSearchPrecision);
                        }
                    }

                    // Returns early, so the per-part result fields below keep whatever earlier
                    // three-factor runs left in them.
                    return _lowerBorderTorqueValue;
                }
                else
                {
                    // The three per-part loops run in sequence, key, then shaft, then hub, each
                    // with its own reverse torque that shrinks only within its own loop.
                    while (_upperBorderKeyTorqueValue - _lowerBorderKeyTorqueValue > _targetTorqueSearchPrecision)
                    {
                        _FindMaxTorqueStage2Key(_searchTypeKey);
                        if (_lowerBorderKeyTorqueValue < _reverseTorqueKey)
                        {
                            _reverseTorqueKey = _reverseTorqueKey * (1 - _targetTorqueSearchPrecision);
                        }
                    }

                    while (_upperBorderShaftTorqueValue - _lowerBorderShaftTorqueValue > _targetTorqueSearchPrecision)
                    {
                        _FindMaxTorqueStage2Shaft(_searchTypeShaft);
                        if (_lowerBorderShaftTorqueValue < _reverseTorqueShaft)
                        {
                            _reverseTorqueShaft = _reverseTorqueShaft * (1 - _targetTorqueSearchPrecision);
                        }
                    }

                    while (_upperBorderHubTorqueValue - _lowerBorderHubTorqueValue > _targetTorqueSearchPrecision)
                    {
                        _FindMaxTorqueStage2Hub(_searchTypeHub);

                        if (_lowerBorderHubTorqueValue < _reverseTorqueHub)
                        {
                            _reverseTorqueHub = _reverseTorqueHub * (1 - _targetTorqueSearchPrecision);
                        }
                    }
                }

                // These fields are read by CalculateTorquePointThreeSafetyFactors0 right after
                // each call, because the next call overwrites them.
                maxTorqueKeyFactor = _lowerBorderKeyTorqueValue;
                maxTorqueShaftFactor = _lowerBorderShaftTorqueValue;
                maxTorqueHubFactor = _lowerBorderHubTorqueValue;

                // The list order (key, shaft, hub) must match the order of _listIsUsed below.
                List<double> _lowerBorderTorqueList = new List<double>();
                _lowerBorderTorqueList.Add(_lowerBorderKeyTorqueValue);
                _lowerBorderTorqueList.Add(_lowerBorderShaftTorqueValue);
                _lowerBorderTorqueList.Add(_lowerBorderHubTorqueValue);
                List<bool> _listIsUsed = new List<bool>();
                _listIsUsed.Add(keyTypeModelData.StressCalculationModelData.IsPressureOnKeyTakenIntoAccount);
                _listIsUsed.Add(keyTypeModelData.StressCalculationModelData.IsPressureOnShaftTakenIntoAccount);
                _listIsUsed.Add(keyTypeModelData.StressCalculationModelData.IsPressureOnHubTakenIntoAccount);

                // The weakest active part limits the joint. For example, limits of 300, 250 and
                // 400 with the hub switched off give 250.
                _lowerBorderTorqueValue = Utilities.GetMinimumIfUsed(_lowerBorderTorqueList, _listIsUsed);

                return _lowerBorderTorqueValue;
            }

            return _FindMaximumTorque();
        }

        /// <summary>
        /// Fills TorqueValues with one row per grid friction torque, using the reverse torque
        /// passed in. The sliding flag is not touched here, so each point uses whatever
        /// IsShaftHubSlidingEnabled was last set to.
        /// </summary>
        private void CalculateTorquesWithFrictionTorque(KeyTypeModelData keyTypeModelData, double minFrictionTorque,
    double MaxFrictionTorque, int numberOfiterations, double reverseTorque)
        {
            void _CalculateTorquesWithFrictionTorque(double _minFrictionTorque, double _MaxFrictionTorque, int _numberOfiterations, double _reverseTorque)
            {
                double _NominalTorque_NT = 0;
                double _MaximumTorque_MT = 0;

                double _currentFrictionTorque = _minFrictionTorque;

                // Clearing first means the table holds only this run's rows.
                keyTypeModelData.StressCalculationModelData.TorqueValues.Clear();

                // Equal spacing over the range. For example, min 0, max 100 and 4 iterations give
                // a step of 25.
                double _step = (_MaxFrictionTorque - _minFrictionTorque) / _numberOfiterations;
                // The inclusive bound yields numberOfiterations + 1 rows, at 0, 25, 50, 75 and 100
                // in the example.
                for (int i = 0; i <= _numberOfiterations; i++)
                {
                    // The nominal torque at this friction torque seeds the upward walk of
                    // FindMaximumTorque.
                    _NominalTorque_NT = FindNominalTorque2(keyTypeModelData,
                        _currentFrictionTorque, _reverseTorque);

                    _MaximumTorque_MT = FindMaximumTorque(keyTypeModelData, _NominalTorque_NT,
                        _currentFrictionTorque, _reverseTorque);

                    keyTypeModelData.StressCalculationModelData.TorqueValues.Add(
                        new TorqueValues(
                            _currentFrictionTorque,
                            _NominalTorque_NT,
                            _MaximumTorque_MT));

                    // Repeated addition accumulates floating-point error, so the last grid point
                    // can differ slightly from the maximum.
                    _currentFrictionTorque += _step;
                }

            }
            _CalculateTorquesWithFrictionTorque(minFrictionTorque, MaxFrictionTorque, numberOfiterations, reverseTorque);

        }

        /// <summary>
        /// Builds the friction-torque table with a slip re-check at each grid point, adds an extra
        /// row at the operating friction torque, and stores the operating nominal and maximum
        /// torques.
        /// </summary>
        private void CalculateTorquesWithFrictionTorqueAndCurrentValue0(KeyTypeModelData keyTypeModelData, double minFrictionTorque,
    double MaxFrictionTorque)
        {
            void _CalculateTorquesWithFrictionTorqueAndCurrentValue0(double _minFrictionTorque, double _MaxFrictionTorque)
            {
                double _NominalTorque_NT = 0;
                double _MaximumTorque_MT = 0;

                double _currentFrictionTorque = _minFrictionTorque;

                keyTypeModelData.StressCalculationModelData.TorqueValues.Clear();

                // Grid size comes from NumberOfStepsForFrictionTorque, giving that many steps plus
                // one row.
                double _step = (_MaxFrictionTorque - _minFrictionTorque) /
                               keyTypeModelData.StressCalculationModelData.NumberOfStepsForFrictionTorque;
                for (int i = 0; i <= keyTypeModelData.StressCalculationModelData.NumberOfStepsForFrictionTorque; i++)
                {
                    // Marked before the torque searches so the calculations at this point can see
                    // whether it is the operating point.
                    keyTypeModelData.StressCalculationModelData.IsCurrentPoint =
                        Utilities.DoublesAreEqual(_currentFrictionTorque,
                            keyTypeModelData.StressCalculationModelData.FrictionTorque_FT);

                    // Each point is first computed without sliding, so a flag left by the previous
                    // point cannot leak in.
                    IsShaftHubSlidingEnabled = false;
                    _NominalTorque_NT = FindNominalTorque2(keyTypeModelData,
                        _currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

                    _MaximumTorque_MT = FindMaximumTorque(keyTypeModelData, _NominalTorque_NT,
                        _currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

                    // Slip applies only when both the maximum and the reverse torque exceed qMax
                    // times the friction torque. For example, with qMax·friction = 80, MT 120 and
                    // mRT 90 trigger the re-run, while mRT 70 does not.
                    if (_MaximumTorque_MT > FrictionFactorReductionCoefficient_qMax * _currentFrictionTorque &&
                        keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT >
                        FrictionFactorReductionCoefficient_qMax * _currentFrictionTorque)
                    {
                        // Both torques are recomputed with sliding on, because the nominal torque
                        // seeds the maximum-torque search.
                        IsShaftHubSlidingEnabled = true;
                        _NominalTorque_NT = FindNominalTorque2(keyTypeModelData,
                            _currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

                        _MaximumTorque_MT = FindMaximumTorque(keyTypeModelData, _NominalTorque_NT,
                            _currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);
                    }

                    // The grid row is added before any operating row, so rows stay in rising
                    // friction order.
                    keyTypeModelData.StressCalculationModelData.TorqueValues.Add(
                        new TorqueValues(
                            _currentFrictionTorque,
                            _NominalTorque_NT,
                            _MaximumTorque_MT));

                    // The operating friction torque lies strictly between this grid point and the
                    // next. For example, with step 25 and FT 60, it is added after the 50 row. FT
                    // just above the last grid point, within one step, also lands here.
                    if (_currentFrictionTorque < keyTypeModelData.StressCalculationModelData.FrictionTorque_FT &&
                        _currentFrictionTorque + _step > keyTypeModelData.StressCalculationModelData.FrictionTorque_FT)
                    {
                        // The operating row is computed here with the same slip re-check as the
                        // grid rows, starting without sliding.
                        keyTypeModelData.StressCalculationModelData.IsCurrentPoint = true;

                        double[] _operatingTorque = CalculateTorquePointOneSafetyFactor(keyTypeModelData,
                            keyTypeModelData.StressCalculationModelData.FrictionTorque_FT);
                        // CalculateTorquePointOneSafetyFactor leaves the sliding flag as used by
                        // its last search; the next grid point resets it.
                        keyTypeModelData.StressCalculationModelData.NominalTorque_NT = _operatingTorque[0];
                        keyTypeModelData.StressCalculationModelData.MaximumTorque_MT = _operatingTorque[1];

                        keyTypeModelData.StressCalculationModelData.TorqueValues.Add(
                            new TorqueValues(
                                keyTypeModelData.StressCalculationModelData.FrictionTorque_FT,
                                keyTypeModelData.StressCalculationModelData.NominalTorque_NT,
                                keyTypeModelData.StressCalculationModelData.MaximumTorque_MT));
                    }
                    else if (Utilities.DoublesAreEqual(_currentFrictionTorque,
                        keyTypeModelData.StressCalculationModelData.FrictionTorque_FT))
                    {
                        // The grid point coincides with the operating friction torque, so its
                        // values are stored without an extra row. If FT lies outside the grid,
                        // neither branch runs and the stored operating values are not changed.
                        keyTypeModelData.StressCalculationModelData.NominalTorque_NT = _NominalTorque_NT;
                        keyTypeModelData.StressCalculationModelData.MaximumTorque_MT = _MaximumTorque_MT;
                    }

                    _currentFrictionTorque += _step;
                }
            }
                _CalculateTorquesWithFrictionTorqueAndCurrentValue0(minFrictionTorque, MaxFrictionTorque);
        }

        /// <summary>
        /// Same table layout as the other builders, but each point, and the operating point, comes
        /// from CalculateTorquePoint, so one-factor or three-factor handling is chosen per call by
        /// UseOneSafetyFactor.
        /// </summary>
        private void CalculateTorquesWithFrictionTorqueAndCurrentValue2(KeyTypeModelData keyTypeModelData, double minFrictionTorque,
    double MaxFrictionTorque)
        {
            void _CalculateTorquesWithFrictionTorqueAndCurrentValue2(double _minFrictionTorque, double _MaxFrictionTorque)
            {
                double _NominalTorque_NT = 0;
                double _MaximumTorque_MT = 0;
                // The initial array is replaced by each CalculateTorquePoint result.
                double[] _Torque = new double[2];

                double _currentFrictionTorque = _minFrictionTorque;

                keyTypeModelData.StressCalculationModelData.TorqueValues.Clear();

                double _step = (_MaxFrictionTorque - _minFrictionTorque) /
                               keyTypeModelData.StressCalculationModelData.NumberOfStepsForFrictionTorque;
                for (int i = 0; i <= keyTypeModelData.StressCalculationModelData.NumberOfStepsForFrictionTorque; i++)
                {
                    keyTypeModelData.StressCalculationModelData.IsCurrentPoint =
                        Utilities.DoublesAreEqual(_currentFrictionTorque,
                            keyTypeModelData.StressCalculationModelData.FrictionTorque_FT);

                    // Any slip re-check happens inside CalculateTorquePoint, so this loop does not
                    // set the sliding flag itself.
                    _Torque = CalculateTorquePoint(keyTypeModelData, _currentFrictionTorque);
                    _NominalTorque_NT = _Torque[0];
                    _MaximumTorque_MT = _Torque[1];

                    keyTypeModelData.StressCalculationModelData.TorqueValues.Add(
                        new TorqueValues(
                            _currentFrictionTorque,
                            _NominalTorque_NT,
                            _MaximumTorque_MT));

                    if (_currentFrictionTorque < keyTypeModelData.StressCalculationModelData.FrictionTorque_FT &&
                        _currentFrictionTorque + _step > keyTypeModelData.StressCalculationModelData.FrictionTorque_FT)
                    {
                        keyTypeModelData.StressCalculationModelData.IsCurrentPoint = true;

                        // The operating point goes through the same dispatcher as the grid points.
                        _Torque = CalculateTorquePoint(keyTypeModelData, keyTypeModelData.StressCalculationModelData.FrictionTorque_FT);
                        keyTypeModelData.StressCalculationModelData.NominalTorque_NT = _Torque[0];
                        keyTypeModelData.StressCalculationModelData.MaximumTorque_MT = _Torque[1];

                        keyTypeModelData.StressCalculationModelData.TorqueValues.Add(
                            new TorqueValues(
                                keyTypeModelData.StressCalculationModelData.FrictionTorque_FT,
                                keyTypeModelData.StressCalculationModelData.NominalTorque_NT,
                                keyTypeModelData.StressCalculationModelData.MaximumTorque_MT));
                    }
                    else if (Utilities.DoublesAreEqual(_currentFrictionTorque,
                        keyTypeModelData.StressCalculationModelData.FrictionTorque_FT))
                    {
                        keyTypeModelData.StressCalculationModelData.NominalTorque_NT = _NominalTorque_NT;
                        keyTypeModelData.StressCalculationModelData.MaximumTorque_MT = _MaximumTorque_MT;
                    }

                    _currentFrictionTorque += _step;
                }

            }
                _CalculateTorquesWithFrictionTorqueAndCurrentValue2(minFrictionTorque, MaxFrictionTorque);
        }

        /// <summary>
        /// Same table as the other builders, but the slip re-check at grid points runs only with
        /// one combined factor. In three-factor mode each grid point is computed once with sliding
        /// off.
        /// </summary>
        private void CalculateTorquesWithFrictionTorqueAndCurrentValue(KeyTypeModelData keyTypeModelData, double minFrictionTorque,
    double MaxFrictionTorque)
        {
            void _CalculateTorquesWithFrictionTorqueAndCurrentValue(double _minFrictionTorque, double _MaxFrictionTorque)
            {
                double _NominalTorque_NT = 0;
                double _MaximumTorque_MT = 0;

                double _currentFrictionTorque = _minFrictionTorque;

                keyTypeModelData.StressCalculationModelData.TorqueValues.Clear();

                double _step = (_MaxFrictionTorque - _minFrictionTorque) /
                               keyTypeModelData.StressCalculationModelData.NumberOfStepsForFrictionTorque;
                for (int i = 0; i <= keyTypeModelData.StressCalculationModelData.NumberOfStepsForFrictionTorque; i++)
                {
                    keyTypeModelData.StressCalculationModelData.IsCurrentPoint =
                        Utilities.DoublesAreEqual(_currentFrictionTorque,
                            keyTypeModelData.StressCalculationModelData.FrictionTorque_FT);

                    IsShaftHubSlidingEnabled = false;
                    _NominalTorque_NT = FindNominalTorque2(keyTypeModelData,
                        _currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

                    _MaximumTorque_MT = FindMaximumTorque(keyTypeModelData, _NominalTorque_NT,
                        _currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

                    // In three-factor mode the grid point keeps its first, non-sliding result.
                    if (keyTypeModelData.StressCalculationModelData.UseOneSafetyFactor)
                    {
                        if (_MaximumTorque_MT > FrictionFactorReductionCoefficient_qMax * _currentFrictionTorque &&
                            keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT >
                            FrictionFactorReductionCoefficient_qMax * _currentFrictionTorque)
                        {
                            IsShaftHubSlidingEnabled = true;
                            _NominalTorque_NT = FindNominalTorque2(keyTypeModelData,
                                _currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

                            _MaximumTorque_MT = FindMaximumTorque(keyTypeModelData, _NominalTorque_NT,
                                _currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);
                        }
                    }

                    keyTypeModelData.StressCalculationModelData.TorqueValues.Add(
                        new TorqueValues(
                            _currentFrictionTorque,
                            _NominalTorque_NT,
                            _MaximumTorque_MT));

                    if (_currentFrictionTorque < keyTypeModelData.StressCalculationModelData.FrictionTorque_FT &&
                        _currentFrictionTorque + _step > keyTypeModelData.StressCalculationModelData.FrictionTorque_FT)
                    {
                        // The operating row is computed once with no slip re-check, and
                        // IsShaftHubSlidingEnabled still holds whatever the grid row just computed
                        // left set.
                        keyTypeModelData.StressCalculationModelData.IsCurrentPoint = true;

                        keyTypeModelData.StressCalculationModelData.NominalTorque_NT = FindNominalTorque2(keyTypeModelData,
                            keyTypeModelData.StressCalculationModelData.FrictionTorque_FT, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

                        // The operating nominal torque is stored first and then seeds the
                        // maximum-torque search.
                        keyTypeModelData.StressCalculationModelData.MaximumTorque_MT = FindMaximumTorque(keyTypeModelData, keyTypeModelData.StressCalculationModelData.NominalTorque_NT,
                            keyTypeModelData.StressCalculationModelData.FrictionTorque_FT, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

                        keyTypeModelData.StressCalculationModelData.TorqueValues.Add(
                            new TorqueValues(
                                keyTypeModelData.StressCalculationModelData.FrictionTorque_FT,
                                keyTypeModelData.StressCalculationModelData.NominalTorque_NT,
                                keyTypeModelData.StressCalculationModelData.MaximumTorque_MT));
                    }
                    else if (Utilities.DoublesAreEqual(_currentFrictionTorque,
                        keyTypeModelData.StressCalculationModelData.FrictionTorque_FT))
                    {
                        keyTypeModelData.StressCalculationModelData.NominalTorque_NT = _NominalTorque_NT;
                        keyTypeModelData.StressCalculationModelData.MaximumTorque_MT = _MaximumTorque_MT;
                    }

                    _currentFrictionTorque += _step;
                }
            }
                _CalculateTorquesWithFrictionTorqueAndCurrentValue(minFrictionTorque, MaxFrictionTorque);
        }


        /// <summary>
        /// Like the other table builders, but the operating point is computed inline and given its
        /// own slip re-check, in either safety-factor mode.
        /// </summary>
        private void CalculateTorquesWithFrictionTorqueAndCurrentValue1(KeyTypeModelData keyTypeModelData, double minFrictionTorque,
    double MaxFrictionTorque)
        {
            void _CalculateTorquesWithFrictionTorqueAndCurrentValue1(double _minFrictionTorque, double _MaxFrictionTorque)
            {
                double _NominalTorque_NT = 0;
                double _MaximumTorque_MT = 0;

                double _currentFrictionTorque = _minFrictionTorque;

                keyTypeModelData.StressCalculationModelData.TorqueValues.Clear();

                double _step = (_MaxFrictionTorque - _minFrictionTorque) /
                               keyTypeModelData.StressCalculationModelData.NumberOfStepsForFrictionTorque;
                for (int i = 0; i <= keyTypeModelData.StressCalculationModelData.NumberOfStepsForFrictionTorque; i++)
                {
                    keyTypeModelData.StressCalculationModelData.IsCurrentPoint =
                        Utilities.DoublesAreEqual(_currentFrictionTorque,
                            keyTypeModelData.StressCalculationModelData.FrictionTorque_FT);

                    IsShaftHubSlidingEnabled = false;
                    // Each grid point is always computed first with sliding off, then re-checked
                    // for slip.
                    _NominalTorque_NT = FindNominalTorque2(keyTypeModelData,
                        _currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

                    _MaximumTorque_MT = FindMaximumTorque(keyTypeModelData, _NominalTorque_NT,
                        _currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

                    if (_MaximumTorque_MT > FrictionFactorReductionCoefficient_qMax * _currentFrictionTorque &&
                        keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT >
                        FrictionFactorReductionCoefficient_qMax * _currentFrictionTorque)
                    {
                        IsShaftHubSlidingEnabled = true;
                        _NominalTorque_NT = FindNominalTorque2(keyTypeModelData,
                            _currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

                        _MaximumTorque_MT = FindMaximumTorque(keyTypeModelData, _NominalTorque_NT,
                            _currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);
                    }

                    keyTypeModelData.StressCalculationModelData.TorqueValues.Add(
                        new TorqueValues(
                            _currentFrictionTorque,
                            _NominalTorque_NT,
                            _MaximumTorque_MT));

                    if (_currentFrictionTorque < keyTypeModelData.StressCalculationModelData.FrictionTorque_FT &&
                        _currentFrictionTorque + _step > keyTypeModelData.StressCalculationModelData.FrictionTorque_FT)
                    {
                        keyTypeModelData.StressCalculationModelData.IsCurrentPoint = true;

                        // This first operating computation runs with the sliding flag the grid row
                        // left, which is true if that row triggered slip.
                        keyTypeModelData.StressCalculationModelData.NominalTorque_NT = FindNominalTorque2(keyTypeModelData,
                            keyTypeModelData.StressCalculationModelData.FrictionTorque_FT, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

                        keyTypeModelData.StressCalculationModelData.MaximumTorque_MT = FindMaximumTorque(keyTypeModelData, keyTypeModelData.StressCalculationModelData.NominalTorque_NT,
                            keyTypeModelData.StressCalculationModelData.FrictionTorque_FT, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

                        // The slip condition and the recalculation both use the operating
                        // friction torque, matching the value the row is labelled with.
                        if (keyTypeModelData.StressCalculationModelData.MaximumTorque_MT >
                            FrictionFactorReductionCoefficient_qMax * keyTypeModelData.StressCalculationModelData.FrictionTorque_FT &&
                            keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT >
                            FrictionFactorReductionCoefficient_qMax * keyTypeModelData.StressCalculationModelData.FrictionTorque_FT)
                        {
                            IsShaftHubSlidingEnabled = true;
                            keyTypeModelData.StressCalculationModelData.NominalTorque_NT = FindNominalTorque2(keyTypeModelData,
                                keyTypeModelData.StressCalculationModelData.FrictionTorque_FT, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

                            keyTypeModelData.StressCalculationModelData.MaximumTorque_MT = FindMaximumTorque(keyTypeModelData, keyTypeModelData.StressCalculationModelData.NominalTorque_NT,
                                keyTypeModelData.StressCalculationModelData.FrictionTorque_FT, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);
                        }

                        // The operating row is added whether or not slip applies.
                        keyTypeModelData.StressCalculationModelData.TorqueValues.Add(
                            new TorqueValues(
                                keyTypeModelData.StressCalculationModelData.FrictionTorque_FT,
                                keyTypeModelData.StressCalculationModelData.NominalTorque_NT,
                                keyTypeModelData.StressCalculationModelData.MaximumTorque_MT));
                    }
                    else if (Utilities.DoublesAreEqual(_currentFrictionTorque,
                        keyTypeModelData.StressCalculationModelData.FrictionTorque_FT))
                    {
                        keyTypeModelData.StressCalculationModelData.NominalTorque_NT = _NominalTorque_NT;
                        keyTypeModelData.StressCalculationModelData.MaximumTorque_MT = _MaximumTorque_MT;
                    }

                    _currentFrictionTorque += _step;
                }

            }
                _CalculateTorquesWithFrictionTorqueAndCurrentValue1(minFrictionTorque, MaxFrictionTorque);
        }

        /// <summary>
        /// Selects the one-factor or three-factor point calculation from UseOneSafetyFactor and
        /// returns [nominal torque, maximum torque].
        /// </summary>
        private double[] CalculateTorquePoint(KeyTypeModelData keyTypeModelData,
            double currentFrictionTorque)
        {
            // This array is replaced by the result of whichever branch runs.
            double[] _Torque = new double[2];
            if (keyTypeModelData.StressCalculationModelData.UseOneSafetyFactor)
            {
                _Torque = CalculateTorquePointOneSafetyFactor(keyTypeModelData, currentFrictionTorque);
            }
            else
            {
                _Torque = CalculateTorquePointThreeSafetyFactors2(keyTypeModelData, currentFrictionTorque);
            }
            return _Torque;
        }


        /// <summary>
        /// Computes one point as [nominal, maximum] torque: first without sliding, then again with
        /// sliding if the slip condition holds. IsShaftHubSlidingEnabled is left as it was for the
        /// last search.
        /// </summary>
        private double[] CalculateTorquePointOneSafetyFactor(KeyTypeModelData keyTypeModelData,
            double currentFrictionTorque)
        {
            double[] _Torque = new double[2];
            double _NominalTorque_NT;
            double _MaximumTorque_MT;

            // Resetting first keeps a flag left by an earlier point from affecting the non-sliding
            // pass.
            IsShaftHubSlidingEnabled = false;
            _NominalTorque_NT = FindNominalTorque2(keyTypeModelData,
                currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

            _MaximumTorque_MT = FindMaximumTorque(keyTypeModelData, _NominalTorque_NT,
                currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

            // Example: qMax·friction = 40, MT 55 and mRT 45 both exceed it, so the point is redone
            // with sliding.
            if (_MaximumTorque_MT > FrictionFactorReductionCoefficient_qMax * currentFrictionTorque &&
                keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT >
                FrictionFactorReductionCoefficient_qMax * currentFrictionTorque)
            {
                IsShaftHubSlidingEnabled = true;
                _NominalTorque_NT = FindNominalTorque2(keyTypeModelData,
                    currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

                _MaximumTorque_MT = FindMaximumTorque(keyTypeModelData, _NominalTorque_NT,
                    currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);
            }

            // Index 0 is the nominal torque and index 1 the maximum torque, the order the table
            // builders read.
            _Torque[0] = _NominalTorque_NT;
            _Torque[1] = _MaximumTorque_MT;
            return _Torque;
        }

        /// <summary>
        /// Three-factor point: derives a nominal torque per part with its own slip test, combines
        /// them, and runs one final maximum-torque search with the combined nominal torque. Returns
        /// [nominal, maximum].
        /// </summary>
        private double[] CalculateTorquePointThreeSafetyFactors0(KeyTypeModelData keyTypeModelData,
            double currentFrictionTorque)
        {
            double[] _Torque = new double[2];
            double _NominalTorque_NT = 0;
            double _NominalTorqueKey_NT = 0;
            double _NominalTorqueShaft_NT = 0;
            double _NominalTorqueHub_NT = 0;
            double _MaximumTorque_MT;
            double _maxTorqueKeyFactor = 0;
            double _maxTorqueShaftFactor = 0;
            double _maxTorqueHubFactor = 0;
            // Set when a part's nominal torque was recomputed with sliding; they decide whether
            // the nominal torques are combined by maximum or by minimum.
            bool _facorsKeyChange = false;
            bool _facorsShaftChange = false;
            bool _facorsHubChange = false;

            // Each part starts from a non-sliding calculation, so the key step is not affected by
            // an earlier state of the flag.
            IsShaftHubSlidingEnabled = false;
            FindNominalTorque2(keyTypeModelData,
                currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);
            // The return value of FindNominalTorque2 is not used; the key's nominal torque is read
            // from the field written by that call.
            _NominalTorqueKey_NT = nomTorqueKeyFactor;

            FindMaximumTorque(keyTypeModelData, _NominalTorqueKey_NT,
                currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

            // Copied at once because the next FindMaximumTorque call overwrites the field. The
            // field is written only on the three-factor path of FindMaximumTorque.
            _maxTorqueKeyFactor = maxTorqueKeyFactor;

            // Here the part's maximum torque must be below qMax times friction, while the reverse
            // torque exceeds it. Only the nominal torque is recomputed with sliding; the part's
            // maximum torque keeps its non-sliding value.
            if (_maxTorqueKeyFactor < FrictionFactorReductionCoefficient_qMax * currentFrictionTorque &&
                keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT >
                FrictionFactorReductionCoefficient_qMax * currentFrictionTorque)
            {
                _facorsKeyChange = true;
                IsShaftHubSlidingEnabled = true;
                FindNominalTorque2(keyTypeModelData,
                    currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);
                _NominalTorqueKey_NT = nomTorqueKeyFactor;
            }

            // Sliding is switched off again so the shaft is judged independently of the key
            // result.
            IsShaftHubSlidingEnabled = false;
            FindNominalTorque2(keyTypeModelData,
                currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);
            // The shaft's nominal torque is read from its field, as for the key.
            _NominalTorqueShaft_NT = nomTorqueShaftFactor;

            FindMaximumTorque(keyTypeModelData, _NominalTorqueShaft_NT,
                currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

            // Copied before the hub step overwrites the field.
            _maxTorqueShaftFactor = maxTorqueShaftFactor;

            if (_maxTorqueShaftFactor < FrictionFactorReductionCoefficient_qMax * currentFrictionTorque &&
                keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT >
                FrictionFactorReductionCoefficient_qMax * currentFrictionTorque)
            {
                _facorsShaftChange = true;
                IsShaftHubSlidingEnabled = true;
                FindNominalTorque2(keyTypeModelData,
                    currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);
                _NominalTorqueShaft_NT = nomTorqueShaftFactor;
            }

            // The hub step also starts without sliding.
            IsShaftHubSlidingEnabled = false;
            FindNominalTorque2(keyTypeModelData,
                currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);
            _NominalTorqueHub_NT = nomTorqueHubFactor;

            FindMaximumTorque(keyTypeModelData, _NominalTorqueHub_NT,
                currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);

            // Copied for the combined list; no later call in this method reads the field.
            _maxTorqueHubFactor = maxTorqueHubFactor;

            if (_maxTorqueHubFactor < FrictionFactorReductionCoefficient_qMax * currentFrictionTorque &&
                keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT >
                FrictionFactorReductionCoefficient_qMax * currentFrictionTorque)
            {
                _facorsHubChange = true;
                IsShaftHubSlidingEnabled = true;
                FindNominalTorque2(keyTypeModelData,
                    currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);
                _NominalTorqueHub_NT = nomTorqueHubFactor;
            }

            // Key, shaft and hub order must match _listIsUsed so that parts switched off are
            // skipped.
            List<double> _nominalTorqueList = new List<double>();
            _nominalTorqueList.Add(_NominalTorqueKey_NT);
            _nominalTorqueList.Add(_NominalTorqueShaft_NT);
            _nominalTorqueList.Add(_NominalTorqueHub_NT);
            List<double> _maxTorqueList = new List<double>();
            _maxTorqueList.Add(_maxTorqueKeyFactor);
            _maxTorqueList.Add(_maxTorqueShaftFactor);
            _maxTorqueList.Add(_maxTorqueHubFactor);
            List<bool> _listIsUsed = new List<bool>();
            _listIsUsed.Add(keyTypeModelData.StressCalculationModelData.IsPressureOnKeyTakenIntoAccount);
            _listIsUsed.Add(keyTypeModelData.StressCalculationModelData.IsPressureOnShaftTakenIntoAccount);
            _listIsUsed.Add(keyTypeModelData.StressCalculationModelData.IsPressureOnHubTakenIntoAccount);

            // If any part switched to sliding, the largest active nominal torque is taken,
            // otherwise the smallest. For example, 80, 95 and 70 with all parts active give 95 or
            // 70.
            if (_facorsKeyChange || _facorsShaftChange || _facorsHubChange)
            {
                _NominalTorque_NT = Utilities.GetMaximumIfUsed(_nominalTorqueList, _listIsUsed);
            }
            else
            {
                _NominalTorque_NT = Utilities.GetMinimumIfUsed(_nominalTorqueList, _listIsUsed);
            }

            // The final search starts from the combined nominal torque, with the sliding flag as
            // the hub step left it, and in three-factor mode returns the smallest active part
            // limit.
            _MaximumTorque_MT = FindMaximumTorque(keyTypeModelData, _NominalTorque_NT,
                currentFrictionTorque, keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT);
            // Same [nominal, maximum] layout as the one-factor point.
            _Torque[0] = _NominalTorque_NT;
            _Torque[1] = _MaximumTorque_MT;
            return _Torque;
        }

    }
}
