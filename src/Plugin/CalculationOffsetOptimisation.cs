/*
 * Searches for pinion and gear profile shift (offset) values that lower the maximum contact or
 * bending stress of a gear pair, by running the full geometry calculation repeatedly. Optimize
 * first calculates both wheels at zero offset to get baseline stresses. It then drives
 * StressCalculate.FindMinimum, which walks one wheel's shift in fixed steps and evaluates each
 * point through StressCalculate.Calculate. Each FindMinimum call receives the step counter
 * returned by the previous one, so all searches in a run share one step budget, and every
 * evaluation is reported through the context. The wheel under analysis is chosen by writing
 * AnalysisType on the pair's parameter object before a geometry call, and that value stays as the
 * last write left it.
 */
using System;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.Cylindrical;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Holds the pair, its parameters, the calculation options and the progress and cancellation
    /// context for one optimisation run; Optimize reads all search settings from the parameters.
    /// </summary>
    class CalculationOffsetOptimisation
    {
        /// <summary>
        /// Taken from gearPair.Parameters; the code sets its OperatingCharacteristics.AnalysisType
        /// before geometry calculations to pick the wheel being analysed.
        /// </summary>
        DialogData dialogData;
        GearPair gearPair;
        CalculationOptions options;
        /// <summary>
        /// Receives every progress report and is polled for cancellation inside FindMinimum.
        /// </summary>
        OptimisationContext context;

        /// <summary>
        /// Stores references only; no calculation runs until Optimize is called.
        /// </summary>
        public CalculationOffsetOptimisation(GearPair gearPair, CalculationOptions options, OptimisationContext context)
        {
            this.gearPair = gearPair;
            dialogData = gearPair.Parameters;
            this.options = options;
            this.context = context;
        }

        /// <summary>
        /// Returns the geometry result for the chosen offsets. Only the StepByStep method is
        /// handled; inside it, dialogData.Model picks a two-wheel or a single-wheel search.
        /// </summary>
        public GearData Optimize()
        {
            GearData gearData = new GearData();

            if (dialogData.OptimisationInput.OptimisationMethodType == OptimisationMethodType.StepByStep)
            {
                // MaximumStepNumber caps the total number of evaluations across all FindMinimum
                // calls of one run, not each call, because each call continues from the counter
                // returned by the previous one.
                int MaximumStepsNumber = dialogData.OptimisationInput.MaximumStepNumber;
                double Step = dialogData.OptimisationInput.Step;
                // Negative step for the second walk of each pair, so every search probes both
                // increasing and decreasing shift from the same start.
                double StepRevers = -Step;
                OffsetOptimisation offsetOptimisation = new OffsetOptimisation();
                double mayStressPinion = 0;
                double mayStressGear = 0;
                double shiftPinion;
                double shiftGear;
                // Both baselines use zero offset for both wheels, and each search starts from
                // these zeros unless an earlier stage has already fixed a shift.
                offsetOptimisation.PinionOffset = 0;
                offsetOptimisation.GearOffset = 0;
                offsetOptimisation.ComputeOffset = true;

                // The analysis type is switched before each call, so the two results differ only
                // in which wheel is analysed; after these lines it is left set to Gear.
                dialogData.OperatingCharacteristics.AnalysisType = AnalysisType.Pinion;   // Изначально проверяем шестерню
                GearData gearDataPinion = GeometryCalculation.Calculate(gearPair, options, offsetOptimisation);
                dialogData.OperatingCharacteristics.AnalysisType = AnalysisType.Gear;    // Изначально проверяем колесо
                GearData gearDataGear = GeometryCalculation.Calculate(gearPair, options, offsetOptimisation);

                // Baseline stress follows the shift model. Any other model leaves both at 0, and
                // FindMinimum then stops on its first step, because a stress of exactly zero ends
                // the walk.
                if (dialogData.ShiftModel == ShiftModel.ContactStressOptimisation)
                {
                    mayStressPinion = gearDataPinion.AnalysisPlotData.MaximumContactStress;
                    mayStressGear = gearDataGear.AnalysisPlotData.MaximumContactStress;
                }
                else if (dialogData.ShiftModel == ShiftModel.BendingStressOptimisation)
                {
                    mayStressPinion = gearDataPinion.AnalysisPlotData.MaximumBendingStress;
                    mayStressGear = gearDataGear.AnalysisPlotData.MaximumBendingStress;
                }

                // Reports iteration 0 with the baseline of the wheel selected for optimisation,
                // using the coefficients from that wheel's baseline calculation. A type matching
                // neither branch reports nothing here.
                if (dialogData.OptimisationInput.Type == AnalysisType.Pinion)
                {
                    context.UpdateProgress(new OptimisationStepProgress
                    {
                        Iteration = 0,
                        CurrentOffsetPinion = offsetOptimisation.PinionOffset,
                        CurrentOffsetGear = offsetOptimisation.GearOffset,
                        CurrentStressMaximum = mayStressPinion,
                        PinionTopThicknessCoefficient = gearDataPinion.GearingCoefficients.PinionTopThicknessCoefficient,
                        GearTopThicknessCoefficient = gearDataPinion.GearingCoefficients.GearTopThicknessCoefficient,
                        SectionOverlap = gearDataPinion.GearingCoefficients.TransverseGearingCoefficient
                    });
                }
                else if (dialogData.OptimisationInput.Type == AnalysisType.Gear)
                {
                    context.UpdateProgress(new OptimisationStepProgress
                    {
                        Iteration = 0,
                        CurrentOffsetPinion = offsetOptimisation.PinionOffset,
                        CurrentOffsetGear = offsetOptimisation.GearOffset,
                        CurrentStressMaximum = mayStressGear,
                        PinionTopThicknessCoefficient = gearDataGear.GearingCoefficients.PinionTopThicknessCoefficient,
                        GearTopThicknessCoefficient = gearDataGear.GearingCoefficients.GearTopThicknessCoefficient,
                        SectionOverlap = gearDataGear.GearingCoefficients.TransverseGearingCoefficient
                    });
                }
                // Если расчет по числу зубьев производится по перебору
                if (dialogData.Model == TFlex.Gears.Plugin.Model.NumberGearTeeth)
                {
                    // Two-stage search: first the selected wheel is walked alone, then the other
                    // wheel is walked with the first one's best shift held, and finally the
                    // selected wheel gets a fine pass at a third of the step.
                    shiftPinion = 0;
                    shiftGear = 0;
                    double materialHardnessPinion = 0;
                    double materialHardnessGear = 0;
                    double shiftPinion3 = 0;
                    double shiftGear3 = 0;
                    int currentPosition = 0;

                    // Each search result is a 1x3 row holding the best shift, its stress and the
                    // step counter after the search. These zero rows survive only if the analysis
                    // type matches neither branch.
                    double[,] StepPlusPinion = new double[1, 3];
                    double[,] StepMinusPinion = new double[1, 3];
                    double[,] ShiftPlusGear = new double[1, 3];
                    double[,] ShiftMinusGear = new double[1, 3];
                    double[,] StepPlusPinion3 = new double[1, 3];
                    double[,] StepMinusPinion3 = new double[1, 3];
                    // Pinion first: walk up from zero with the baseline pinion stress as
                    // reference, then walk down from zero, continuing the counter from the upward
                    // walk.
                    if (dialogData.OptimisationInput.Type == AnalysisType.Pinion)
                    {
                        // Поиск смещения шестерни
                        StepPlusPinion = StressCalculate.FindMinimum(gearPair, options, context, offsetOptimisation.PinionOffset, offsetOptimisation.GearOffset, mayStressPinion,
                            MaximumStepsNumber, Step, 0, AnalysisType.Pinion);
                        StepMinusPinion = StressCalculate.FindMinimum(gearPair, options, context, offsetOptimisation.PinionOffset, offsetOptimisation.GearOffset, mayStressPinion,
                            MaximumStepsNumber, StepRevers, (int)StepPlusPinion[0, 2], AnalysisType.Pinion);

                        // Keeps the direction with the lower stress, and a tie goes to the
                        // downward result. Example with Step 0.1: the upward walk accepts 0.1 and
                        // 0.2 and fails at 0.3, giving [0.2, stress at 0.2, 3]. The downward walk
                        // fails at -0.1 and returns its start [0, baseline, 4]. If the stress at
                        // 0.2 is below the baseline, the pinion shift becomes 0.2.
                        if (StepPlusPinion[0, 1] < StepMinusPinion[0, 1])
                        {
                            shiftPinion = StepPlusPinion[0, 0];
                            materialHardnessPinion = StepPlusPinion[0, 1];
                        }
                        else
                        {
                            shiftPinion = StepMinusPinion[0, 0];
                            materialHardnessPinion = StepMinusPinion[0, 1];
                        }
                        // Поиск смещения колеса
                        ShiftPlusGear = StressCalculate.FindMinimum(gearPair, options, context, shiftPinion, offsetOptimisation.GearOffset, mayStressGear, 
                            MaximumStepsNumber, Step, (int)StepMinusPinion[0, 2], AnalysisType.Gear);
                        // Both gear walks hold the pinion at the shift just chosen but use the
                        // gear's zero-offset baseline as reference; the downward walk continues
                        // the upward walk's counter.
                        ShiftMinusGear = StressCalculate.FindMinimum(gearPair, options, context, shiftPinion, offsetOptimisation.GearOffset, mayStressGear,
                            MaximumStepsNumber, StepRevers, (int)ShiftPlusGear[0, 2], AnalysisType.Gear);

                        if (ShiftPlusGear[0, 1] < ShiftMinusGear[0, 1])
                        {
                            shiftGear = ShiftPlusGear[0, 0];
                            materialHardnessGear = ShiftPlusGear[0, 1];
                        }
                        else
                        {
                            shiftGear = ShiftMinusGear[0, 0];
                            materialHardnessGear = ShiftMinusGear[0, 1];
                        }
                        // Counter after the last coarse search, so the fine pass continues the
                        // shared budget.
                        currentPosition = (int)ShiftMinusGear[0, 2];

                    }
                    else if (dialogData.OptimisationInput.Type == AnalysisType.Gear)
                    {
                        // Поиск смещения колеса
                        ShiftPlusGear = StressCalculate.FindMinimum(gearPair, options, context, offsetOptimisation.PinionOffset, offsetOptimisation.GearOffset, mayStressGear, MaximumStepsNumber, Step, 0, AnalysisType.Gear);
                        // Gear-first order mirrors the pinion branch: the gear is walked from
                        // zero, then the pinion is walked with the gear's chosen shift held.
                        ShiftMinusGear = StressCalculate.FindMinimum(gearPair, options, context, offsetOptimisation.PinionOffset, offsetOptimisation.GearOffset, mayStressGear, MaximumStepsNumber, StepRevers, (int)ShiftPlusGear[0, 2], AnalysisType.Gear);

                        if (ShiftPlusGear[0, 1] < ShiftMinusGear[0, 1])
                        {
                            shiftGear = ShiftPlusGear[0, 0];
                            materialHardnessGear = ShiftPlusGear[0, 1];
                        }
                        else
                        {
                            shiftGear = ShiftMinusGear[0, 0];
                            materialHardnessGear = ShiftMinusGear[0, 1];
                        }
                        // Поиск смещения шестерни
                        StepPlusPinion = StressCalculate.FindMinimum(gearPair, options, context, offsetOptimisation.PinionOffset, shiftGear, mayStressPinion, MaximumStepsNumber, Step, (int)ShiftMinusGear[0, 2], AnalysisType.Pinion);
                        // Both pinion walks hold the gear at its chosen shift and use the pinion's
                        // zero-offset baseline as reference; this one continues the upward walk's
                        // counter.
                        StepMinusPinion = StressCalculate.FindMinimum(gearPair, options, context, offsetOptimisation.PinionOffset, shiftGear, mayStressPinion, MaximumStepsNumber, StepRevers, (int)StepPlusPinion[0, 2], AnalysisType.Pinion);
                        if (StepPlusPinion[0, 1] < StepMinusPinion[0, 1])
                        {
                            shiftPinion = StepPlusPinion[0, 0];
                            materialHardnessPinion = StepPlusPinion[0, 1];
                        }
                        else
                        {
                            shiftPinion = StepMinusPinion[0, 0];
                            materialHardnessPinion = StepMinusPinion[0, 1];
                        }
                        currentPosition = (int)StepMinusPinion[0, 2];
                    }
                    // Тонкая настройка
                    if (dialogData.OptimisationInput.Type == AnalysisType.Pinion)
                    {
                        // Fine pass on the selected wheel only, at a third of the coarse step. It
                        // starts from the coarse shifts of both wheels, with the selected wheel's
                        // coarse best stress as reference. With Step 0.1 the probes lie about
                        // 0.033, 0.067 and so on away from the coarse shift.
                        StepPlusPinion3 = StressCalculate.FindMinimum(gearPair, options, context, shiftPinion, shiftGear, materialHardnessPinion, MaximumStepsNumber, Step / 3, currentPosition, AnalysisType.Pinion);
                        StepMinusPinion3 = StressCalculate.FindMinimum(gearPair, options, context, shiftPinion, shiftGear, materialHardnessPinion, MaximumStepsNumber, StepRevers / 3, (int)StepPlusPinion3[0, 2], AnalysisType.Pinion);
                        // A tie again goes to the downward walk; the other wheel keeps its coarse
                        // shift.
                        if (StepPlusPinion3[0, 1] < StepMinusPinion3[0, 1])
                        {
                            shiftPinion3 = StepPlusPinion3[0, 0];
                        }
                        else
                        {
                            shiftPinion3 = StepMinusPinion3[0, 0];
                        }
                        shiftGear3 = shiftGear;
                    }
                    else if (dialogData.OptimisationInput.Type == AnalysisType.Gear)
                    {
                        // When the gear is selected, the arrays named for the pinion carry the
                        // gear's fine walk, because the analysis type passed is Gear.
                        StepPlusPinion3 = StressCalculate.FindMinimum(gearPair, options, context, shiftPinion, shiftGear, materialHardnessGear, MaximumStepsNumber, Step / 3, currentPosition, AnalysisType.Gear);
                        StepMinusPinion3 = StressCalculate.FindMinimum(gearPair, options, context, shiftPinion, shiftGear, materialHardnessGear, MaximumStepsNumber, StepRevers / 3, (int)StepPlusPinion3[0, 2], AnalysisType.Gear);
                        if (StepPlusPinion3[0, 1] < StepMinusPinion3[0, 1])
                        {
                            shiftGear3 = StepPlusPinion3[0, 0];
                        }
                        else
                        {
                            shiftGear3 = StepMinusPinion3[0, 0];
                        }
                        shiftPinion3 = shiftPinion;
                    }

                    // The final shifts are recalculated so that the returned GearData matches
                    // them. This call does not set AnalysisType itself.
                    OffsetOptimisation offsetOptimisationOut = new OffsetOptimisation();
                    offsetOptimisationOut.ComputeOffset = true;
                    offsetOptimisationOut.PinionOffset = shiftPinion3;
                    offsetOptimisationOut.GearOffset = shiftGear3;
                    gearData = GeometryCalculation.Calculate(gearPair, options, offsetOptimisationOut);

                    // Stress is read the same way as the baseline, by shift model, for the final
                    // progress report.
                    double materialMaxStress3 = 0;
                    if (dialogData.ShiftModel == ShiftModel.ContactStressOptimisation)
                    {
                        materialMaxStress3 = gearData.AnalysisPlotData.MaximumContactStress;
                    }
                    else if (dialogData.ShiftModel == ShiftModel.BendingStressOptimisation)
                    {
                        materialMaxStress3 = gearData.AnalysisPlotData.MaximumBendingStress;
                    }
                    // The final report's iteration is the counter of the last fine walk, and its
                    // offsets are read from the calculation's TypeModelData.
                    context.UpdateProgress(new OptimisationStepProgress
                    {
                        Iteration = (int)StepMinusPinion3[0, 2],
                        CurrentOffsetPinion = gearData.TypeModelData.OffsetFirstObj,
                        CurrentOffsetGear = gearData.TypeModelData.OffsetSecondObj,
                        CurrentStressMaximum = materialMaxStress3,
                        PinionTopThicknessCoefficient = gearData.GearingCoefficients.PinionTopThicknessCoefficient,
                        GearTopThicknessCoefficient = gearData.GearingCoefficients.GearTopThicknessCoefficient,
                        SectionOverlap = gearData.GearingCoefficients.TransverseGearingCoefficient
                    });
                }
                else if (dialogData.Model == Model.GearingCoefficient)
                {
                    // Single-wheel search: only the selected wheel is walked in both directions
                    // from zero, and the other wheel's offset is set to zero in the result.
                    double Shift;
                    double[,] StepPlus = new double[1, 3];
                    double[,] StepMinus = new double[1, 3];
                    if (dialogData.OptimisationInput.Type == AnalysisType.Pinion)
                    {
                        StepPlus = StressCalculate.FindMinimum(gearPair, options, context, offsetOptimisation.PinionOffset, offsetOptimisation.GearOffset, mayStressPinion, MaximumStepsNumber, 
                            Step, 0, AnalysisType.Pinion);
                        StepMinus = StressCalculate.FindMinimum(gearPair, options, context, offsetOptimisation.PinionOffset, offsetOptimisation.GearOffset, mayStressPinion, MaximumStepsNumber, 
                            StepRevers, (int)StepPlus[0, 2], AnalysisType.Pinion);
                    }
                    else if (dialogData.OptimisationInput.Type == AnalysisType.Gear)
                    {
                        StepPlus = StressCalculate.FindMinimum(gearPair, options, context, offsetOptimisation.PinionOffset, offsetOptimisation.GearOffset, mayStressGear, MaximumStepsNumber, Step, 0, AnalysisType.Gear);
                        StepMinus = StressCalculate.FindMinimum(gearPair, options, context, offsetOptimisation.PinionOffset, offsetOptimisation.GearOffset, mayStressGear, MaximumStepsNumber, StepRevers, (int)StepPlus[0, 2], AnalysisType.Gear);
                    }
                    // The lower-stress direction wins and a tie goes to the downward walk. If the
                    // type matched neither branch, both rows are zero and Shift becomes 0.
                    if (StepPlus[0, 1] < StepMinus[0, 1])
                    {
                        Shift = StepPlus[0, 0];
                    }
                    else
                    {
                        Shift = StepMinus[0, 0];
                    }
                    OffsetOptimisation offsetOptimisationOut = new OffsetOptimisation();
                    offsetOptimisationOut.ComputeOffset = true;
                    if (dialogData.OptimisationInput.Type == AnalysisType.Pinion)
                    {
                        offsetOptimisationOut.PinionOffset = Shift;
                        offsetOptimisationOut.GearOffset = 0;
                    }
                    else if (dialogData.OptimisationInput.Type == AnalysisType.Gear)
                    {
                        offsetOptimisationOut.PinionOffset = 0;
                        offsetOptimisationOut.GearOffset = Shift;
                    }
                    // The analysis type in effect is the one last written to the parameters, since
                    // this block does not set it.
                    gearData = GeometryCalculation.Calculate(gearPair, options, offsetOptimisationOut);

                    double materialMaxStress = 0;
                    if (dialogData.ShiftModel == ShiftModel.ContactStressOptimisation)
                    {
                        materialMaxStress = gearData.AnalysisPlotData.MaximumContactStress;
                    }
                    else if (dialogData.ShiftModel == ShiftModel.BendingStressOptimisation)
                    {
                        materialMaxStress = gearData.AnalysisPlotData.MaximumBendingStress;
                    }
                    // Iteration shows the shared counter after the downward walk; the final
                    // recalculation is not counted.
                    context.UpdateProgress(new OptimisationStepProgress
                    {
                        Iteration = (int)StepMinus[0, 2],
                        CurrentOffsetPinion = gearData.TypeModelData.OffsetFirstObj,
                        CurrentOffsetGear = gearData.TypeModelData.OffsetSecondObj,
                        CurrentStressMaximum = materialMaxStress,
                        PinionTopThicknessCoefficient = gearData.GearingCoefficients.PinionTopThicknessCoefficient,
                        GearTopThicknessCoefficient = gearData.GearingCoefficients.GearTopThicknessCoefficient,
                        SectionOverlap = gearData.GearingCoefficients.TransverseGearingCoefficient
                    });
                }
            }
            // For a method other than StepByStep, or a model matching neither branch, this is the
            // freshly constructed, uncalculated GearData.
            return gearData;
        }

        /// <summary>
        /// Static helpers with no state of their own: a step search and the single-point evaluation
        /// it uses, working only through the pair's parameters and the context.
        /// </summary>
        internal class StressCalculate
        {
            /// <summary>
            /// Walks one wheel's shift away from its starting value in equal steps and stops at the
            /// first step that is worse or breaks a limit. It returns one row: [0,0] the last good
            /// shift, [0,1] its stress, [0,2] the step counter so far. The counter starts at
            /// accruedStep, so chained calls share one budget of maxNumberStep evaluations. If the
            /// loop ends by reaching that budget or by cancellation instead of a stopping
            /// condition, the row holds the last point that passed, or the start point.
            /// </summary>
            public static double[,] FindMinimum(GearPair gearPair, CalculationOptions options, OptimisationContext context, double offsetPinion0, double offsetGear0, double extremumSterss0, int maxNumberStep, double step, int accruedStep, AnalysisType objectOptimisation)
            {
                DialogData dialogData = gearPair.Parameters;
                double[,] extremumMaterial = new double[1, 3];
                double[,] step0;
                // The arrays have maxNumberStep+1 slots and slot 0 holds the start point. The loop
                // runs at most maxNumberStep - accruedStep times, so for a non-negative
                // accruedStep, k stays within the arrays.
                double[] offsetPinion = new double[maxNumberStep + 1];
                double[] offsetGear = new double[maxNumberStep + 1];
                // Holds the walked wheel's shift for each k, so the result can return it without
                // checking again which wheel was walked.
                double[] offset = new double[maxNumberStep + 1];
                double[] extremumMaterial0 = new double[maxNumberStep + 1];
                // A call whose counter already equals maxNumberStep evaluates nothing and returns
                // its start point with the counter unchanged.
                int currentStep = accruedStep;

                offsetPinion[0] = offsetPinion0;
                offsetGear[0] = offsetGear0;

                if (objectOptimisation == AnalysisType.Pinion)
                {
                    offset[0] = offsetPinion[0];
                }
                else
                {
                    offset[0] = offsetGear[0];
                }

                // The caller's stress is the reference for the first step and is not recomputed
                // for the start offsets.
                extremumMaterial0[0] = extremumSterss0;
                // k counts this call's steps only; the shared counter is accruedStep + k.
                int k = 1;
                // Выполнять перебор до тех пор, пока не будет достигнуто заданное количестов шагов            
                while (currentStep < maxNumberStep)
                {
                    // A cancelled search returns the last point that passed.
                    if (context.IsCancelled()) break;

                    if (objectOptimisation == AnalysisType.Pinion)
                    {
                        // Each shift is computed as start + step*k rather than by repeated
                        // addition. For example, from 0.2 with step -0.1, k=3 gives about -0.1.
                        // The held wheel stays at its start value.
                        offsetPinion[k] = offsetPinion[0] + step * k;
                        offsetGear[k] = offsetGear0;
                        offset[k] = offsetPinion[k];
                    }
                    else
                    {
                        offsetPinion[k] = offsetPinion0;
                        offsetGear[k] = offsetGear[0] + step * k;
                        offset[k] = offsetGear[k];
                    }
                    // Full geometry evaluation at this point; it also writes the walked wheel's
                    // AnalysisType onto the parameters.
                    step0 = StressCalculate.Calculate(gearPair, options, offsetPinion[k], offsetGear[k], objectOptimisation);
                    double hardnessPinionS = step0[0, 1];
                    double hardnessGearS = step0[0, 2];
                    double sectionOverlap = step0[0, 3];
                    extremumMaterial0[k] = step0[0, 0];
                    double offsetPinionS = step0[0, 4];
                    double offsetGearS = step0[0, 5];
                    // Updated before the checks, so the counter returned on a stop includes the
                    // rejected evaluation. Example: accruedStep 3 and a failure at k=1 return
                    // counter 4.
                    currentStep = accruedStep + k;

                    // Every evaluation is reported, including one that ends the walk, so progress
                    // can show a point that is then rejected.
                    context.UpdateProgress(new OptimisationStepProgress
                    {
                        Iteration = currentStep,
                        CurrentOffsetPinion = offsetPinionS,
                        CurrentOffsetGear = offsetGearS,
                        CurrentStressMaximum = extremumMaterial0[k],
                        PinionTopThicknessCoefficient = hardnessPinionS,
                        GearTopThicknessCoefficient = hardnessGearS,
                        SectionOverlap = sectionOverlap
                    });

                    // The walk stops on any of these: the stress rises (an equal value continues),
                    // the stress is exactly zero, either top thickness coefficient falls below its
                    // minimum, either wheel's shift leaves the ShiftNegativeLimit to
                    // ShiftPositiveLimit range, or the transverse coefficient falls below
                    // AxialOverlapCoefficient. Both wheels are range-checked, so a held wheel
                    // already out of range stops the walk at the first step.
                    if (extremumMaterial0[k] > extremumMaterial0[k - 1] || extremumMaterial0[k] == 0 ||
                         hardnessPinionS < dialogData.OptimisationInput.PinionTopThicknessCoefficient ||
                         hardnessGearS < dialogData.OptimisationInput.GearTopThicknessCoefficient ||
                         offsetPinion[k] > dialogData.OptimisationInput.ShiftPositiveLimit || offsetPinion[k] < dialogData.OptimisationInput.ShiftNegativeLimit ||
                         offsetGear[k] > dialogData.OptimisationInput.ShiftPositiveLimit || offsetGear[k] < dialogData.OptimisationInput.ShiftNegativeLimit ||
                         sectionOverlap < dialogData.OptimisationInput.AxialOverlapCoefficient)
                    {
                        // Point k is rejected and the previous one, k-1, is returned; at k=1 that
                        // is the start point with the caller's stress.
                        extremumMaterial[0, 0] = offset[k - 1];
                        extremumMaterial[0, 1] = extremumMaterial0[k - 1];
                        extremumMaterial[0, 2] = currentStep;
                        break;
                    }
                    k++;
                }
                // Reached either after a break, which writes the same values again since k was not
                // incremented, or when budget or cancellation ends the loop. In those two cases k
                // already points past the last accepted point.
                extremumMaterial[0, 0] = offset[k - 1];
                extremumMaterial[0, 1] = extremumMaterial0[k - 1];
                extremumMaterial[0, 2] = currentStep;
                return extremumMaterial;
            }

            /// <summary>
            /// Evaluates one pair of shifts and packs a 1x6 row: [0,0] the stress for the current
            /// shift model (0 for any other model), [0,1] and [0,2] the pinion and gear top
            /// thickness coefficients, [0,3] the transverse coefficient, and [0,4] and [0,5] the
            /// offsets read back from the calculation.
            /// </summary>
            public static double[,] Calculate(GearPair gearPair, CalculationOptions options, double offsetPinion, double offsetGear, AnalysisType objectOptimisation)
            {
                DialogData dialogData = gearPair.Parameters;
                double[,] stepOut = new double[1, 6];
                GearData gearData = new GearData();
                OffsetOptimisation offsetOptimisation = new OffsetOptimisation();
                offsetOptimisation.PinionOffset = offsetPinion;
                offsetOptimisation.GearOffset = offsetGear;
                offsetOptimisation.ComputeOffset = true;
                // Writes the analysed wheel onto the shared parameters, where it remains set after
                // this method returns.
                if (objectOptimisation == AnalysisType.Pinion)
                {
                    dialogData.OperatingCharacteristics.AnalysisType = AnalysisType.Pinion;   // Изначально проверяем шестерню
                }
                else
                {
                    dialogData.OperatingCharacteristics.AnalysisType = AnalysisType.Gear;    // Изначально проверяем колесо
                }
                gearData = GeometryCalculation.Calculate(gearPair, options, offsetOptimisation);
                if (dialogData.ShiftModel == ShiftModel.ContactStressOptimisation)
                {
                    stepOut[0, 0] = gearData.AnalysisPlotData.MaximumContactStress;
                }
                else if (dialogData.ShiftModel == ShiftModel.BendingStressOptimisation)
                {
                    stepOut[0, 0] = gearData.AnalysisPlotData.MaximumBendingStress;
                }
                stepOut[0, 1] = gearData.GearingCoefficients.PinionTopThicknessCoefficient;
                stepOut[0, 2] = gearData.GearingCoefficients.GearTopThicknessCoefficient;
                stepOut[0, 3] = gearData.GearingCoefficients.TransverseGearingCoefficient;
                stepOut[0, 4] = gearData.TypeModelData.OffsetFirstObj;
                stepOut[0, 5] = gearData.TypeModelData.OffsetSecondObj;
                return stepOut;
            }
        }
    }
}
