/*
 * Shows the results of a key joint strength calculation: a button that starts the analysis, a
 * caption, a torque plot and sixteen read-only numeric rows for stresses, safety factors, minimum
 * lengths, hub width and torques. The constructor builds every control once. UpdateData is then
 * called with a KeyJointDialogHandler. It first copies values and validity flags from
 * handler.Input.Strength, then refreshes the plot and the button, and only then decides which
 * rows, and whether the plot, are shown for the chosen key type, calculation method and target.
 * The Is...Valid properties are state shared between these steps: UpdateControls writes them and
 * the visibility switch reads them. While handler.IsSaved is true, values, flags, plot and button
 * keep their current state, and only visibility and validity marks are recomputed from what the
 * controls already hold.
 */
using OxyPlot;
using TFlex.Dialogs;
using TFlex.Drawing;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.KeyJoints
{
    #region -------------------------------------------------------------------------- Диалоговое окно расчета прочности
    /// <summary>
    /// Диалоговое окно расчета прочности
    /// </summary>
    internal class KeyJointStrengthResultsDialog : KeyJointAbstractDialog
    {
        #region Контролы

        /// <summary>
        /// Кнопка расчета
        /// </summary>
        internal ButtonControl StartAnalysisButton { get; }

        /// <summary>
        /// График зависимости макс. момента от момента трения
        /// </summary>
        internal PlotWinFormsControl PlotWinFormsControl { get; }

        /// <summary>
        /// Подпись "Рассчитано"
        /// </summary>
        internal StaticTextControl StaticTextControl { get; }

        /// <summary>
        /// Рассчитанная максимальное напряжение в валу
        /// </summary>
        internal NumericInputControl CalculatedMaxShaftStress { get; }

        /// <summary>
        /// Рассчитанный максимальный коэффициент запаса прочности вала
        /// </summary>
        internal NumericInputControl CalculatedMaxShaftSafetyFactor { get; }

        /// <summary>
        /// Рассчитанное максимальное напряжение в ступице
        /// </summary>
        internal NumericInputControl CalculatedMaxHubStress { get; }

        /// <summary>
        /// Рассчитанный максимальный коэффициент запаса прочности ступицы
        /// </summary>
        internal NumericInputControl CalculatedMaxHubSafetyFactor { get; }

        /// <summary>
        /// Рассчитанное максимальное напряжение в шпонке
        /// </summary>
        internal NumericInputControl CalculatedMaxKeyStress { get; }

        /// <summary>
        /// Рассчитанный максимальный коэффициент запаса прочности шпонки
        /// </summary>
        internal NumericInputControl CalculatedMaxKeySafetyFactor { get; }

        /// <summary>
        /// Рассчитанная мин. активная длина шпонки
        /// </summary>
        internal NumericInputControl CalculatedMinActiveKeyLength { get; }

        /// <summary>
        /// Рассчитанная мин. активная длина шпонки по валу
        /// </summary>
        internal NumericInputControl CalculatedMinActiveKeyLengthOnShaft { get; }

        /// <summary>
        /// Рассчитанная мин. активная длина шпонки по ступице
        /// </summary>
        internal NumericInputControl CalculatedMinActiveKeyLengthOnHub { get; }

        /// <summary>
        /// Рассчитанная мин. ширина ступицы
        /// </summary>
        internal NumericInputControl CalculatedMinHubWidth { get; }

        /// <summary>
        /// Рассчитанное нормальное напряжение в шпонке
        /// </summary>
        internal NumericInputControl CalculatedNormalStress { get; }

        /// <summary>
        /// Рассчитанный коэффициент запаса прочности на смятие
        /// </summary>
        internal NumericInputControl CalculatedNormalSafetyFactor { get; }

        /// <summary>
        /// Рассчитанное касательное напряжение в шпонке
        /// </summary>
        internal NumericInputControl CalculatedShearStress { get; }

        /// <summary>
        /// Рассчитанный коэффициент запаса прочности на срез
        /// </summary>
        internal NumericInputControl CalculatedShearSafetyFactor { get; }

        /// <summary>
        /// Рассчитанный номинальный момент
        /// </summary>
        internal NumericInputControl CalculatedNominalTorque { get; }

        /// <summary>
        /// Рассчитанный максимальный момент
        /// </summary>
        internal NumericInputControl CalculatedMaximalTorque { get; }

        #endregion

        #region Свойства, используемые при работе диалогового окна

        /// <summary>
        /// Действительно ли введенное значение контрола CalculatedMaxShaftStress
        /// </summary>
        internal bool IsCalculatedMaxShaftStressValid { get; set; }

        /// <summary>
        /// Действительно ли введенное значение контрола CalculatedMaxShaftSafetyFactor
        /// </summary>
        internal bool IsCalculatedMaxShaftSafetyFactorValid { get; set; }

        /// <summary>
        /// Действительно ли введенное значение контрола CalculatedMaxHubStress
        /// </summary>
        internal bool IsCalculatedMaxHubStressValid { get; set; }

        /// <summary>
        /// Действительно ли введенное значение контрола CalculatedMaxHubSafetyFactor
        /// </summary>
        internal bool IsCalculatedMaxHubSafetyFactorValid { get; set; }

        /// <summary>
        /// Действительно ли введенное значение контрола CalculatedMaxKeyStress
        /// </summary>
        internal bool IsCalculatedMaxKeyStressValid { get; set; }

        /// <summary>
        /// Действительно ли введенное значение контрола CalculatedMaxKeySafetyFactor
        /// </summary>
        internal bool IsCalculatedMaxKeySafetyFactorValid { get; set; }

        /// <summary>
        /// Действительно ли введенное значение контрола CalculatedNormalStress
        /// </summary>
        internal bool IsCalculatedNormalStressValid { get; set; }

        /// <summary>
        /// Действительно ли введенное значение контрола CalculatedNormalSafetyFactor
        /// </summary>
        internal bool IsCalculatedNormalSafetyFactorValid { get; set; }

        /// <summary>
        /// Действительно ли введенное значение контрола CalculatedShearStress
        /// </summary>
        internal bool IsCalculatedShearStressValid { get; set; }

        /// <summary>
        /// Действительно ли введенное значение контрола CalculatedShearSafetyFactor
        /// </summary>
        internal bool IsCalculatedShearSafetyFactorValid { get; set; }

        /// <summary>
        /// Действительно ли введенное значение контрола CalculatedMinActiveKeyLengthOnShaft
        /// </summary>
        internal bool IsCalculatedMinActiveKeyLengthOnShaftValid { get; set; }

        /// <summary>
        /// Действительно ли введенное значение контрола CalculatedMinActiveKeyLengthOnHub
        /// </summary>
        internal bool IsCalculatedMinActiveKeyLengthOnHubValid { get; set; }

        /// <summary>
        /// Действительно ли введенное значение контрола CalculatedNominalTorque
        /// </summary>
        internal bool IsCalculatedNominalTorqueValid { get; set; }

        /// <summary>
        /// Действительно ли введенное значение контрола CalculatedMaximalTorque
        /// </summary>
        internal bool IsCalculatedMaximalTorqueValid { get; set; }

        #endregion

        #region Методы построения

        /// <summary>
        /// Конструктор класса KeyJointStrengthResultsDialog
        /// </summary>
        internal KeyJointStrengthResultsDialog(DialogEvents dialogEvents)
        {
            #region Добавление контролов в диалог

            // The button is created, labelled from resources and added to Parent in one
            // expression. The value Parent.Add returns is kept as StartAnalysisButton, so the
            // later UpdateAnalyseButton calls change the very control placed in the dialog.
            StartAnalysisButton = Parent.Add(new ButtonControl() { Text = Resources.IDS_KeyJoint_Strength_StartAnalysis });
            // Of all the controls built here, only the analysis button is passed to
            // dialogEvents.SubscribeToChanges. None of the numeric result rows are subscribed,
            // which fits their read-only role: they only show values that UpdateControls copies in
            // from the strength input.
            dialogEvents.SubscribeToChanges(StartAnalysisButton);
            // The caption sits above the result rows. Every branch of the visibility switch in
            // UpdateData makes it visible again, so any code that hides it elsewhere is overridden
            // on the next update.
            StaticTextControl = new StaticTextControl();
            // The colon is appended in code and is not part of the resource string. A resource
            // edit that adds its own colon would therefore show two.
            StaticTextControl.Text = Resources.IDS_KeyJoint_Strength_Calculated + ":";
            Parent.Add(StaticTextControl);
            // The plot draws nominal and maximum torque against friction torque. Both axes use the
            // newton-metre short name as their unit label, because UpdatePlot feeds them torque
            // values only: FrictionTorque on X, and NominalTorque or MaximumTorque on Y.
            PlotWinFormsControl = new PlotWinFormsControl();
            PlotWinFormsControl.HorizontalAxis.Title = Resources.IDS_KeyJoint_Strength_TorquePlot_AxisX;
            PlotWinFormsControl.HorizontalAxis.UnitLabel = StandardUnits.Torque.NewtonMeter.ShortName;
            PlotWinFormsControl.VerticalAxis.Title = Resources.IDS_KeyJoint_Strength_TorquePlot_AxisY;
            PlotWinFormsControl.VerticalAxis.UnitLabel = StandardUnits.Torque.NewtonMeter.ShortName;
            // Series order is a contract with UpdatePlot. Index 0, blue, receives nominal torque
            // and index 1, red, receives maximum torque. UpdatePlot also fills points only while
            // Series.Count is exactly 2, so adding or removing a series here would stop the plot
            // from being filled at all.
            PlotWinFormsControl.Series.Add(new PlotSeries() { Color = OxyColors.Blue });
            PlotWinFormsControl.Series.Add(new PlotSeries() { Color = OxyColors.Red });
            // FinishSetup runs after the axes and both series are configured, and before
            // CreateNative. The native control passed to Parent is therefore created from the
            // finished configuration.
            PlotWinFormsControl.FinishSetup();
            // Parent receives the native control made by CreateNative, not the PlotWinFormsControl
            // wrapper. UpdateData later shows or hides the plot through the wrapper's Visible and
            // Height properties, while the numeric rows use IsVisible.
            Parent.Add(PlotWinFormsControl.CreateNative());

            // The sixteen result rows are created here with a resource label and a display unit
            // each: stresses in megapascals, lengths in millimetres and torques in newton-metres.
            // Each safety-factor row gets null instead of a unit because a safety factor is a
            // ratio. The creation order here (key, shaft, hub, lengths, normal and shear, torques)
            // differs from the order in which the properties are declared.
            CalculatedMaxKeyStress = AddReadonlyNumeric(Resources.IDS_KeyJoint_Strength_Calculated_MaxKeyStress, StandardUnits.Pressure.Megapascal);
            // Safety factor of the key, passed null as its unit. Like the other safety factors, it
            // is paired in UpdateData with the stress row just above: both share the same
            // visibility condition in every branch.
            CalculatedMaxKeySafetyFactor = AddReadonlyNumeric(Resources.IDS_KeyJoint_Strength_Calculated_MaxKeySafetyFactor, null);
            CalculatedMaxShaftStress = AddReadonlyNumeric(Resources.IDS_KeyJoint_Strength_Calculated_MaxShaftStress, StandardUnits.Pressure.Megapascal);
            CalculatedMaxShaftSafetyFactor = AddReadonlyNumeric(Resources.IDS_KeyJoint_Strength_Calculated_MaxShaftSafetyFactor, null);
            CalculatedMaxHubStress = AddReadonlyNumeric(Resources.IDS_KeyJoint_Strength_Calculated_MaxHubStress, StandardUnits.Pressure.Megapascal);
            CalculatedMaxHubSafetyFactor = AddReadonlyNumeric(Resources.IDS_KeyJoint_Strength_Calculated_MaxHubSafetyFactor, null);
            // Three length rows follow. The combined minimum active length has no validity flag,
            // and neither has the minimum hub width further down, so UpdateData only ever changes
            // their visibility and never their IsValid.
            CalculatedMinActiveKeyLength = AddReadonlyNumeric(Resources.IDS_KeyJoint_Strength_Calculated_MinActiveKeyLength, StandardUnits.Length.Millimeter);
            CalculatedMinActiveKeyLengthOnShaft = AddReadonlyNumeric(Resources.IDS_KeyJoint_Strength_Calculated_MinActiveKeyLengthOnShaft, StandardUnits.Length.Millimeter);
            CalculatedMinActiveKeyLengthOnHub = AddReadonlyNumeric(Resources.IDS_KeyJoint_Strength_Calculated_MinActiveKeyLengthOnHub, StandardUnits.Length.Millimeter);
            CalculatedMinHubWidth = AddReadonlyNumeric(Resources.IDS_KeyJoint_Strength_Calculated_MinHubWidth, StandardUnits.Length.Millimeter);
            CalculatedNormalStress = AddReadonlyNumeric(Resources.IDS_KeyJoint_Strength_Calculated_NormalStress, StandardUnits.Pressure.Megapascal);
            CalculatedNormalSafetyFactor = AddReadonlyNumeric(Resources.IDS_KeyJoint_Strength_Calculated_NormalSafetyFactor, null);
            CalculatedShearStress = AddReadonlyNumeric(Resources.IDS_KeyJoint_Strength_Calculated_ShearStress, StandardUnits.Pressure.Megapascal);
            CalculatedShearSafetyFactor = AddReadonlyNumeric(Resources.IDS_KeyJoint_Strength_Calculated_ShearSafetyFactor, null);
            // The nominal and maximal torque rows use the same newton-metre unit as the plot axes.
            // The maximum-torque targets of several methods show both; the others show only the
            // nominal torque.
            CalculatedNominalTorque = AddReadonlyNumeric(Resources.IDS_KeyJoint_Strength_Calculated_NominalTorque, StandardUnits.Torque.NewtonMeter);
            CalculatedMaximalTorque = AddReadonlyNumeric(Resources.IDS_KeyJoint_Strength_Calculated_MaximalTorque, StandardUnits.Torque.NewtonMeter);

            #endregion
        }

        /// <summary>
        /// Обновление данных в диалоговом окне
        /// </summary>
        internal void UpdateData(KeyJointDialogHandler handler)
        {
            StandardForParallelKey standard = handler.Input.ParallelKey.Model.StandardForParallelKey;

            // The general calculation target. The parallel, taper and cylindrical branches use it
            // (the latter two read the same property again directly). Woodruff and tangential keys
            // ignore it and read their own target enums instead.
            CalculationTarget calculationTarget = handler.Input.Strength.CalculationTarget;

            // The key type drives both the plot visibility check and the outer switch. A value
            // with no matching case leaves every row's visibility as it was after the previous
            // update.
            KeyType keyType = handler.Input.CommonParameters.KeyType;

            // The order of these three calls matters. UpdateControls must run before the
            // visibility switch, because each IsValid assignment below reads both an Is...Valid
            // flag and the control's Value, and both are refreshed here. Otherwise the validity
            // marks would reflect the previous calculation.
            UpdateControls(handler);
            // UpdatePlot redraws only when the handler asks for it and the dialog is not saved.
            // Visibility of the plot is decided separately just below, so data may be loaded into
            // a plot that is currently hidden.
            UpdatePlot(handler);
            UpdateAnalyseButton(handler);

            // The plot is shown only for a parallel key calculated with DIN6892B and the
            // MaximumTorque target. Every other combination falls into one of the three hiding
            // branches. For example, a parallel key with DIN6892C and MaximumTorque, or any
            // Woodruff key, gets Visible false and Height 0.
            if (keyType == KeyType.Parallel)
            {
                if (handler.Input.Strength.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B)
                {
                    if (calculationTarget == CalculationTarget.MaximumTorque)
                    {
                        // Height is set together with Visible: 300 when shown and 0 when hidden,
                        // so switching the target back and forth sets both properties each time.
                        PlotWinFormsControl.Visible = true;
                        PlotWinFormsControl.Height = 300;
                    }
                    else
                    {
                        PlotWinFormsControl.Visible = false;
                        PlotWinFormsControl.Height = 0;
                    }
                }
                else
                {
                    PlotWinFormsControl.Visible = false;
                    PlotWinFormsControl.Height = 0;
                }
            }
            else
            {
                PlotWinFormsControl.Visible = false;
                PlotWinFormsControl.Height = 0;
            }

            // The branches below set visibility row by row rather than resetting all rows first. A
            // result row added to the dialog must therefore be handled in every branch, or it
            // keeps whatever visibility the previous key type, method or target left on it.
            switch (keyType)
            {
                #region Параллельная шпонка
                case KeyType.Parallel:
                    switch (handler.Input.Strength.CalculationMethodForParallelKey)
                    {
                        // DIN6892B is the only method whose maximum-stress rows depend on extra
                        // user flags, and the only one whose maximum-torque target also shows the
                        // plot (decided in the block above).
                        case CalculationMethodForParallelKey.DIN6892B:
                            switch (calculationTarget)
                            {
                                // For the maximum-stress target, the shaft, hub and key stress
                                // rows and their safety factors are shown in pairs. Each pair is
                                // controlled by its own IsPressureOn...TakenIntoAccount flag, so a
                                // user who excludes hub pressure sees no hub rows.
                                case CalculationTarget.MaximumStress:
                                    StaticTextControl.IsVisible = true;
                                    // IsVisible follows the shaft-pressure flag, but IsValid on
                                    // the next line is assigned whether or not the row is visible.
                                    // A hidden row may therefore already carry an invalid mark
                                    // when it is shown again.
                                    CalculatedMaxShaftStress.IsVisible = handler.Input.Strength.IsPressureOnShaftTakenIntoAccount;
                                    // A row counts as valid if the calculation flagged it valid,
                                    // or if its value is exactly 0.0. For example, flag false with
                                    // value 12.5 marks the row invalid; flag false with value 0.0
                                    // leaves it valid. A zero value is never marked invalid,
                                    // whatever the flag says.
                                    CalculatedMaxShaftStress.IsValid = IsCalculatedMaxShaftStressValid || CalculatedMaxShaftStress.Value == 0.0;
                                    CalculatedMaxShaftSafetyFactor.IsVisible = handler.Input.Strength.IsPressureOnShaftTakenIntoAccount;
                                    CalculatedMaxShaftSafetyFactor.IsValid = IsCalculatedMaxShaftSafetyFactorValid || CalculatedMaxShaftSafetyFactor.Value == 0.0;
                                    CalculatedMaxHubStress.IsVisible = handler.Input.Strength.IsPressureOnHubTakenIntoAccount;
                                    CalculatedMaxHubStress.IsValid = IsCalculatedMaxHubStressValid || CalculatedMaxHubStress.Value == 0.0;
                                    CalculatedMaxHubSafetyFactor.IsVisible = handler.Input.Strength.IsPressureOnHubTakenIntoAccount;
                                    CalculatedMaxHubSafetyFactor.IsValid = IsCalculatedMaxHubSafetyFactorValid || CalculatedMaxHubSafetyFactor.Value == 0.0;
                                    CalculatedMaxKeyStress.IsVisible = handler.Input.Strength.IsPressureOnKeyTakenIntoAccount;
                                    CalculatedMaxKeyStress.IsValid = IsCalculatedMaxKeyStressValid || CalculatedMaxKeyStress.Value == 0.0;
                                    CalculatedMaxKeySafetyFactor.IsVisible = handler.Input.Strength.IsPressureOnKeyTakenIntoAccount;
                                    CalculatedMaxKeySafetyFactor.IsValid = IsCalculatedMaxKeySafetyFactorValid || CalculatedMaxKeySafetyFactor.Value == 0.0;
                                    // The normal and shear rows belong to other methods and are
                                    // hidden for DIN6892B, together with all length, hub-width and
                                    // torque rows.
                                    CalculatedNormalStress.IsVisible = false;
                                    CalculatedNormalSafetyFactor.IsVisible = false;
                                    CalculatedShearStress.IsVisible = false;
                                    CalculatedShearSafetyFactor.IsVisible = false;
                                    CalculatedMinActiveKeyLength.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                                    CalculatedMinHubWidth.IsVisible = false;
                                    CalculatedNominalTorque.IsVisible = false;
                                    CalculatedMaximalTorque.IsVisible = false;
                                    break;
                                // For the key-length target, DIN6892B shows two separate minimum
                                // lengths, one on the shaft side and one on the hub side, instead
                                // of the single combined length used by other methods. Only
                                // visibility changes here; no IsValid is set for these rows.
                                case CalculationTarget.KeyLength:
                                    StaticTextControl.IsVisible = true;
                                    CalculatedMaxShaftStress.IsVisible = false;
                                    CalculatedMaxShaftSafetyFactor.IsVisible = false;
                                    CalculatedMaxHubStress.IsVisible = false;
                                    CalculatedMaxHubSafetyFactor.IsVisible = false;
                                    CalculatedMaxKeyStress.IsVisible = false;
                                    CalculatedMaxKeySafetyFactor.IsVisible = false;
                                    CalculatedNormalStress.IsVisible = false;
                                    CalculatedNormalSafetyFactor.IsVisible = false;
                                    CalculatedShearStress.IsVisible = false;
                                    CalculatedShearSafetyFactor.IsVisible = false;
                                    CalculatedMinActiveKeyLength.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnShaft.IsVisible = true;
                                    CalculatedMinActiveKeyLengthOnHub.IsVisible = true;
                                    CalculatedMinHubWidth.IsVisible = false;
                                    CalculatedNominalTorque.IsVisible = false;
                                    CalculatedMaximalTorque.IsVisible = false;
                                    break;
                                // The maximum-torque target shows both the nominal and the maximal
                                // torque, with the usual rule that a zero value is never marked
                                // invalid. This is also the combination for which the plot above
                                // is made visible.
                                case CalculationTarget.MaximumTorque:
                                    StaticTextControl.IsVisible = true;
                                    CalculatedMaxShaftStress.IsVisible = false;
                                    CalculatedMaxShaftSafetyFactor.IsVisible = false;
                                    CalculatedMaxHubStress.IsVisible = false;
                                    CalculatedMaxHubSafetyFactor.IsVisible = false;
                                    CalculatedMaxKeyStress.IsVisible = false;
                                    CalculatedMaxKeySafetyFactor.IsVisible = false;
                                    CalculatedNormalStress.IsVisible = false;
                                    CalculatedNormalSafetyFactor.IsVisible = false;
                                    CalculatedShearStress.IsVisible = false;
                                    CalculatedShearSafetyFactor.IsVisible = false;
                                    CalculatedMinActiveKeyLength.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                                    CalculatedMinHubWidth.IsVisible = false;
                                    CalculatedNominalTorque.IsVisible = true;
                                    CalculatedNominalTorque.IsValid = IsCalculatedNominalTorqueValid || CalculatedNominalTorque.Value == 0.0;
                                    CalculatedMaximalTorque.IsVisible = true;
                                    CalculatedMaximalTorque.IsValid = IsCalculatedMaximalTorqueValid || CalculatedMaximalTorque.Value == 0.0;
                                    break;
                            }
                            break;
                        // Niemann4 and Niemann5 share this branch through stacked case labels, so
                        // the two methods always show the same rows.
                        case CalculationMethodForParallelKey.Niemann4:
                        case CalculationMethodForParallelKey.Niemann5:
                            switch (calculationTarget)
                            {
                                // Unlike DIN6892B, Niemann shows the key stress and key safety
                                // factor without checking IsPressureOnKeyTakenIntoAccount. The
                                // shaft and hub rows stay hidden whatever the pressure flags say.
                                case CalculationTarget.MaximumStress:
                                    StaticTextControl.IsVisible = true;
                                    CalculatedMaxShaftStress.IsVisible = false;
                                    CalculatedMaxShaftSafetyFactor.IsVisible = false;
                                    CalculatedMaxHubStress.IsVisible = false;
                                    CalculatedMaxHubSafetyFactor.IsVisible = false;
                                    CalculatedMaxKeyStress.IsVisible = true;
                                    CalculatedMaxKeyStress.IsValid = IsCalculatedMaxKeyStressValid || CalculatedMaxKeyStress.Value == 0.0;
                                    CalculatedMaxKeySafetyFactor.IsVisible = true;
                                    CalculatedMaxKeySafetyFactor.IsValid = IsCalculatedMaxKeySafetyFactorValid || CalculatedMaxKeySafetyFactor.Value == 0.0;
                                    CalculatedNormalStress.IsVisible = false;
                                    CalculatedNormalSafetyFactor.IsVisible = false;
                                    CalculatedShearStress.IsVisible = false;
                                    CalculatedShearSafetyFactor.IsVisible = false;
                                    CalculatedMinActiveKeyLength.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                                    CalculatedMinHubWidth.IsVisible = false;
                                    CalculatedNominalTorque.IsVisible = false;
                                    CalculatedMaximalTorque.IsVisible = false;
                                    break;
                                // The key-length target matches DIN6892B: the shaft-side and
                                // hub-side minimum lengths are shown and the combined length stays
                                // hidden.
                                case CalculationTarget.KeyLength:
                                    StaticTextControl.IsVisible = true;
                                    CalculatedMaxShaftStress.IsVisible = false;
                                    CalculatedMaxShaftSafetyFactor.IsVisible = false;
                                    CalculatedMaxHubStress.IsVisible = false;
                                    CalculatedMaxHubSafetyFactor.IsVisible = false;
                                    CalculatedMaxKeyStress.IsVisible = false;
                                    CalculatedMaxKeySafetyFactor.IsVisible = false;
                                    CalculatedNormalStress.IsVisible = false;
                                    CalculatedNormalSafetyFactor.IsVisible = false;
                                    CalculatedShearStress.IsVisible = false;
                                    CalculatedShearSafetyFactor.IsVisible = false;
                                    CalculatedMinActiveKeyLength.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnShaft.IsVisible = true;
                                    CalculatedMinActiveKeyLengthOnHub.IsVisible = true;
                                    CalculatedMinHubWidth.IsVisible = false;
                                    CalculatedNominalTorque.IsVisible = false;
                                    CalculatedMaximalTorque.IsVisible = false;
                                    break;
                                // The nominal and maximal torque rows are first set hidden and
                                // then, a few lines below, visible. The later assignments win, so
                                // both torques end up shown with validity marks, as in the
                                // DIN6892B torque case, but without the plot.
                                case CalculationTarget.MaximumTorque:
                                    StaticTextControl.IsVisible = true;
                                    CalculatedMaxShaftStress.IsVisible = false;
                                    CalculatedMaxShaftSafetyFactor.IsVisible = false;
                                    CalculatedMaxHubStress.IsVisible = false;
                                    CalculatedMaxHubSafetyFactor.IsVisible = false;
                                    CalculatedMaxKeyStress.IsVisible = false;
                                    CalculatedMaxKeySafetyFactor.IsVisible = false;
                                    CalculatedNormalStress.IsVisible = false;
                                    CalculatedNormalSafetyFactor.IsVisible = false;
                                    CalculatedShearStress.IsVisible = false;
                                    CalculatedShearSafetyFactor.IsVisible = false;
                                    CalculatedMinActiveKeyLength.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                                    CalculatedMinHubWidth.IsVisible = false;
                                    CalculatedNominalTorque.IsVisible = false;
                                    CalculatedMaximalTorque.IsVisible = false;
                                    CalculatedNominalTorque.IsVisible = true;
                                    CalculatedNominalTorque.IsValid = IsCalculatedNominalTorqueValid || CalculatedNominalTorque.Value == 0.0;
                                    CalculatedMaximalTorque.IsVisible = true;
                                    CalculatedMaximalTorque.IsValid = IsCalculatedMaximalTorqueValid || CalculatedMaximalTorque.Value == 0.0;
                                    break;
                            }
                            break;
                        // Anuriev and Acherkan share this branch. It switches on
                        // handler.Input.Strength.CalculationTarget, the same property already held
                        // in the local calculationTarget, so the result does not depend on which
                        // of the two is read.
                        case CalculationMethodForParallelKey.Anuriev:
                        case CalculationMethodForParallelKey.Acherkan:
                            switch (handler.Input.Strength.CalculationTarget)
                            {
                                // These methods report both kinds of key load: the normal stress
                                // and the shear stress, each with its safety factor. All four rows
                                // get IsValid from their own flag or a zero value.
                                case CalculationTarget.MaximumStress:
                                    StaticTextControl.IsVisible = true;
                                    CalculatedMaxShaftStress.IsVisible = false;
                                    CalculatedMaxShaftSafetyFactor.IsVisible = false;
                                    CalculatedMaxHubStress.IsVisible = false;
                                    CalculatedMaxHubSafetyFactor.IsVisible = false;
                                    CalculatedMaxKeyStress.IsVisible = false;
                                    CalculatedMaxKeySafetyFactor.IsVisible = false;
                                    CalculatedNormalStress.IsVisible = true;
                                    CalculatedNormalStress.IsValid = IsCalculatedNormalStressValid || CalculatedNormalStress.Value == 0.0;
                                    CalculatedNormalSafetyFactor.IsVisible = true;
                                    CalculatedNormalSafetyFactor.IsValid = IsCalculatedNormalSafetyFactorValid || CalculatedNormalSafetyFactor.Value == 0.0;
                                    CalculatedShearStress.IsVisible = true;
                                    CalculatedShearStress.IsValid = IsCalculatedShearStressValid || CalculatedShearStress.Value == 0.0;
                                    CalculatedShearSafetyFactor.IsVisible = true;
                                    CalculatedShearSafetyFactor.IsValid = IsCalculatedShearSafetyFactorValid || CalculatedShearSafetyFactor.Value == 0.0;
                                    CalculatedMinActiveKeyLength.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                                    CalculatedMinHubWidth.IsVisible = false;
                                    CalculatedNominalTorque.IsVisible = false;
                                    CalculatedMaximalTorque.IsVisible = false;
                                    break;
                                // The key-length target here shows the single combined minimum
                                // active length, not the separate shaft and hub lengths used by
                                // DIN6892B and Niemann.
                                case CalculationTarget.KeyLength:
                                    StaticTextControl.IsVisible = true;
                                    CalculatedMaxShaftStress.IsVisible = false;
                                    CalculatedMaxShaftSafetyFactor.IsVisible = false;
                                    CalculatedMaxHubStress.IsVisible = false;
                                    CalculatedMaxHubSafetyFactor.IsVisible = false;
                                    CalculatedMaxKeyStress.IsVisible = false;
                                    CalculatedMaxKeySafetyFactor.IsVisible = false;
                                    CalculatedNormalStress.IsVisible = false;
                                    CalculatedNormalSafetyFactor.IsVisible = false;
                                    CalculatedShearStress.IsVisible = false;
                                    CalculatedShearSafetyFactor.IsVisible = false;
                                    CalculatedMinActiveKeyLength.IsVisible = true;
                                    CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                                    CalculatedMinHubWidth.IsVisible = false;
                                    CalculatedNominalTorque.IsVisible = false;
                                    CalculatedMaximalTorque.IsVisible = false;
                                    break;
                                // The maximum-torque target shows only the nominal torque. The
                                // maximal torque row is hidden for these methods, unlike DIN6892B
                                // and Niemann.
                                case CalculationTarget.MaximumTorque:
                                    StaticTextControl.IsVisible = true;
                                    CalculatedMaxShaftStress.IsVisible = false;
                                    CalculatedMaxShaftSafetyFactor.IsVisible = false;
                                    CalculatedMaxHubStress.IsVisible = false;
                                    CalculatedMaxHubSafetyFactor.IsVisible = false;
                                    CalculatedMaxKeyStress.IsVisible = false;
                                    CalculatedMaxKeySafetyFactor.IsVisible = false;
                                    CalculatedNormalStress.IsVisible = false;
                                    CalculatedNormalSafetyFactor.IsVisible = false;
                                    CalculatedShearStress.IsVisible = false;
                                    CalculatedShearSafetyFactor.IsVisible = false;
                                    CalculatedMinActiveKeyLength.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                                    CalculatedMinHubWidth.IsVisible = false;
                                    CalculatedNominalTorque.IsVisible = true;
                                    CalculatedNominalTorque.IsValid = IsCalculatedNominalTorqueValid || CalculatedNominalTorque.Value == 0.0;
                                    CalculatedMaximalTorque.IsVisible = false;
                                    break;
                            }
                            break;
                        // DIN6892C checks normal stress only: for the maximum-stress target, the
                        // shear rows are hidden, in contrast to Anuriev and Acherkan.
                        case CalculationMethodForParallelKey.DIN6892C:
                            switch (calculationTarget)
                            {
                                case CalculationTarget.MaximumStress:
                                    StaticTextControl.IsVisible = true;
                                    CalculatedMaxShaftStress.IsVisible = false;
                                    CalculatedMaxShaftSafetyFactor.IsVisible = false;
                                    CalculatedMaxHubStress.IsVisible = false;
                                    CalculatedMaxHubSafetyFactor.IsVisible = false;
                                    CalculatedMaxKeyStress.IsVisible = false;
                                    CalculatedMaxKeySafetyFactor.IsVisible = false;
                                    CalculatedNormalStress.IsVisible = true;
                                    CalculatedNormalStress.IsValid = IsCalculatedNormalStressValid || CalculatedNormalStress.Value == 0.0;
                                    CalculatedNormalSafetyFactor.IsVisible = true;
                                    CalculatedNormalSafetyFactor.IsValid = IsCalculatedNormalSafetyFactorValid || CalculatedNormalSafetyFactor.Value == 0.0;
                                    CalculatedShearStress.IsVisible = false;
                                    CalculatedShearSafetyFactor.IsVisible = false;
                                    CalculatedMinActiveKeyLength.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                                    CalculatedMinHubWidth.IsVisible = false;
                                    CalculatedNominalTorque.IsVisible = false;
                                    CalculatedMaximalTorque.IsVisible = false;
                                    break;
                                // The key-length target matches Anuriev and Acherkan: only the
                                // combined minimum active length is shown.
                                case CalculationTarget.KeyLength:
                                    StaticTextControl.IsVisible = true;
                                    CalculatedMaxShaftStress.IsVisible = false;
                                    CalculatedMaxShaftSafetyFactor.IsVisible = false;
                                    CalculatedMaxHubStress.IsVisible = false;
                                    CalculatedMaxHubSafetyFactor.IsVisible = false;
                                    CalculatedMaxKeyStress.IsVisible = false;
                                    CalculatedMaxKeySafetyFactor.IsVisible = false;
                                    CalculatedNormalStress.IsVisible = false;
                                    CalculatedNormalSafetyFactor.IsVisible = false;
                                    CalculatedShearStress.IsVisible = false;
                                    CalculatedShearSafetyFactor.IsVisible = false;
                                    CalculatedMinActiveKeyLength.IsVisible = true;
                                    CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                                    CalculatedMinHubWidth.IsVisible = false;
                                    CalculatedNominalTorque.IsVisible = false;
                                    CalculatedMaximalTorque.IsVisible = false;
                                    break;
                                // The maximum-torque target shows only the nominal torque, and the
                                // plot stays hidden because the plot block above requires
                                // DIN6892B.
                                case CalculationTarget.MaximumTorque:
                                    StaticTextControl.IsVisible = true;
                                    CalculatedMaxShaftStress.IsVisible = false;
                                    CalculatedMaxShaftSafetyFactor.IsVisible = false;
                                    CalculatedMaxHubStress.IsVisible = false;
                                    CalculatedMaxHubSafetyFactor.IsVisible = false;
                                    CalculatedMaxKeyStress.IsVisible = false;
                                    CalculatedMaxKeySafetyFactor.IsVisible = false;
                                    CalculatedNormalStress.IsVisible = false;
                                    CalculatedNormalSafetyFactor.IsVisible = false;
                                    CalculatedShearStress.IsVisible = false;
                                    CalculatedShearSafetyFactor.IsVisible = false;
                                    CalculatedMinActiveKeyLength.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                                    CalculatedMinHubWidth.IsVisible = false;
                                    CalculatedNominalTorque.IsVisible = true;
                                    CalculatedNominalTorque.IsValid = IsCalculatedNominalTorqueValid || CalculatedNominalTorque.Value == 0.0;
                                    CalculatedMaximalTorque.IsVisible = false;
                                    break;
                            }
                            break;
                    }
                    break;
                #endregion
                #region Сегментная шпонка
                // Woodruff keys read their own method enum. The general CalculationTarget is not
                // consulted anywhere in this branch.
                case KeyType.Woodruff:
                    CalculationMethodForWoodruffKey calculationMethodForWoodruffKey = handler.Input.Strength.CalculationMethodForWoodruffKey;

                    // For a Woodruff key with Niemann4 or Niemann5, the key stress is shown for
                    // the maximum-stress target. Any other target shows both the nominal and
                    // maximum torques.
                    if (calculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                        calculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)
                    {
                        // The Woodruff target comes from CalculationTargetForWoodruffKey, a
                        // separate enum. Only its MaximumStress value is tested by name; every
                        // other value takes the else branch.
                        CalculationTargetForWoodruffKey calculationTargetForWoodruffKey = handler.Input.Strength.CalculationTargetForWoodruffKey;

                        if (calculationTargetForWoodruffKey == CalculationTargetForWoodruffKey.MaximumStress)
                        {
                            // The key stress and key safety factor are shown without any
                            // pressure-flag condition, the same rows as the parallel Niemann case.
                            StaticTextControl.IsVisible = true;
                            CalculatedMaxShaftStress.IsVisible = false;
                            CalculatedMaxShaftSafetyFactor.IsVisible = false;
                            CalculatedMaxHubStress.IsVisible = false;
                            CalculatedMaxHubSafetyFactor.IsVisible = false;
                            CalculatedMaxKeyStress.IsVisible = true;
                            CalculatedMaxKeyStress.IsValid = IsCalculatedMaxKeyStressValid || CalculatedMaxKeyStress.Value == 0.0;
                            CalculatedMaxKeySafetyFactor.IsVisible = true;
                            CalculatedMaxKeySafetyFactor.IsValid = IsCalculatedMaxKeySafetyFactorValid || CalculatedMaxKeySafetyFactor.Value == 0.0;
                            CalculatedNormalStress.IsVisible = false;
                            CalculatedNormalSafetyFactor.IsVisible = false;
                            CalculatedShearStress.IsVisible = false;
                            CalculatedShearSafetyFactor.IsVisible = false;
                            CalculatedMinActiveKeyLength.IsVisible = false;
                            CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                            CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                            CalculatedMinHubWidth.IsVisible = false;
                            CalculatedNominalTorque.IsVisible = false;
                            CalculatedMaximalTorque.IsVisible = false;
                        }
                        else
                        {
                            StaticTextControl.IsVisible = true;
                            CalculatedMaxShaftStress.IsVisible = false;
                            CalculatedMaxShaftSafetyFactor.IsVisible = false;
                            CalculatedMaxHubStress.IsVisible = false;
                            CalculatedMaxHubSafetyFactor.IsVisible = false;
                            CalculatedMaxKeyStress.IsVisible = false;
                            CalculatedMaxKeySafetyFactor.IsVisible = false;
                            CalculatedNormalStress.IsVisible = false;
                            CalculatedNormalSafetyFactor.IsVisible = false;
                            CalculatedShearStress.IsVisible = false;
                            CalculatedShearSafetyFactor.IsVisible = false;
                            CalculatedMinActiveKeyLength.IsVisible = false;
                            CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                            CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                            CalculatedMinHubWidth.IsVisible = false;
                            // As in the parallel Niemann torque case, both torque rows are hidden
                            // and then shown again. The final state is that both are visible and
                            // marked valid, or zero.
                            CalculatedNominalTorque.IsVisible = false;
                            CalculatedMaximalTorque.IsVisible = false;
                            CalculatedNominalTorque.IsVisible = true;
                            CalculatedNominalTorque.IsValid = IsCalculatedNominalTorqueValid || CalculatedNominalTorque.Value == 0.0;
                            CalculatedMaximalTorque.IsVisible = true;
                            CalculatedMaximalTorque.IsValid = IsCalculatedMaximalTorqueValid || CalculatedMaximalTorque.Value == 0.0;
                        }
                    }
                    else
                    {
                        // Every Woodruff method other than Niemann4 and Niemann5 arrives here,
                        // including any method added to the enum later. All of them get the rows
                        // below.
                        CalculationTargetForWoodruffKey calculationTargetForWoodruffKey = handler.Input.Strength.CalculationTargetForWoodruffKey;

                        if (calculationTargetForWoodruffKey == CalculationTargetForWoodruffKey.MaximumStress)
                        {
                            // For the maximum-stress target, the other Woodruff methods show
                            // normal and shear stresses with their safety factors. Each row is
                            // marked invalid only when its flag is false and its value is not
                            // zero.
                            StaticTextControl.IsVisible = true;
                            CalculatedMaxShaftStress.IsVisible = false;
                            CalculatedMaxShaftSafetyFactor.IsVisible = false;
                            CalculatedMaxHubStress.IsVisible = false;
                            CalculatedMaxHubSafetyFactor.IsVisible = false;
                            CalculatedMaxKeyStress.IsVisible = false;
                            CalculatedMaxKeySafetyFactor.IsVisible = false;
                            CalculatedNormalStress.IsVisible = true;
                            CalculatedNormalStress.IsValid = IsCalculatedNormalStressValid || CalculatedNormalStress.Value == 0.0;
                            CalculatedNormalSafetyFactor.IsVisible = true;
                            CalculatedNormalSafetyFactor.IsValid = IsCalculatedNormalSafetyFactorValid || CalculatedNormalSafetyFactor.Value == 0.0;
                            CalculatedShearStress.IsVisible = true;
                            CalculatedShearStress.IsValid = IsCalculatedShearStressValid || CalculatedShearStress.Value == 0.0;
                            CalculatedShearSafetyFactor.IsVisible = true;
                            CalculatedShearSafetyFactor.IsValid = IsCalculatedShearSafetyFactorValid || CalculatedShearSafetyFactor.Value == 0.0;
                            CalculatedMinActiveKeyLength.IsVisible = false;
                            CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                            CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                            CalculatedMinHubWidth.IsVisible = false;
                            CalculatedNominalTorque.IsVisible = false;
                            CalculatedMaximalTorque.IsVisible = false;
                        }
                        else
                        {
                            // Any non-stress target with these methods shows only the nominal
                            // torque row. The maximal torque row stays hidden.
                            StaticTextControl.IsVisible = true;
                            CalculatedMaxShaftStress.IsVisible = false;
                            CalculatedMaxShaftSafetyFactor.IsVisible = false;
                            CalculatedMaxHubStress.IsVisible = false;
                            CalculatedMaxHubSafetyFactor.IsVisible = false;
                            CalculatedMaxKeyStress.IsVisible = false;
                            CalculatedMaxKeySafetyFactor.IsVisible = false;
                            CalculatedNormalStress.IsVisible = false;
                            CalculatedNormalSafetyFactor.IsVisible = false;
                            CalculatedShearStress.IsVisible = false;
                            CalculatedShearSafetyFactor.IsVisible = false;
                            CalculatedMinActiveKeyLength.IsVisible = false;
                            CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                            CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                            CalculatedMinHubWidth.IsVisible = false;
                            CalculatedNominalTorque.IsVisible = true;
                            CalculatedNominalTorque.IsValid = IsCalculatedNominalTorqueValid || CalculatedNominalTorque.Value == 0.0;
                            CalculatedMaximalTorque.IsVisible = false;
                        }
                    }
                    break;
                #endregion
                #region Клиновая шпонка
                case KeyType.Taper:
                    // Taper keys read their own method enum but share the general
                    // CalculationTarget with the parallel and cylindrical keys.
                    CalculationMethodForTaperKey calculationMethodForTaperKey = handler.Input.Strength.CalculationMethodForTaperKey;
                    // Both taper methods, Acherkan and Avdonchenkova, change the controls. With any
                    // other method, visibility stays as it was after the previous update.
                    if (calculationMethodForTaperKey == CalculationMethodForTaperKey.Acherkan ||
                        calculationMethodForTaperKey == CalculationMethodForTaperKey.Avdonchenkova)
                    {
                        switch (handler.Input.Strength.CalculationTarget)
                        {
                            // For the maximum-stress target, only the normal stress and its safety
                            // factor are shown; taper keys have no shear rows.
                            case CalculationTarget.MaximumStress:
                                StaticTextControl.IsVisible = true;
                                CalculatedMaxShaftStress.IsVisible = false;
                                CalculatedMaxShaftSafetyFactor.IsVisible = false;
                                CalculatedMaxHubStress.IsVisible = false;
                                CalculatedMaxHubSafetyFactor.IsVisible = false;
                                CalculatedMaxKeyStress.IsVisible = false;
                                CalculatedMaxKeySafetyFactor.IsVisible = false;
                                CalculatedNormalStress.IsVisible = true;
                                CalculatedNormalStress.IsValid = IsCalculatedNormalStressValid || CalculatedNormalStress.Value == 0.0;
                                CalculatedNormalSafetyFactor.IsVisible = true;
                                CalculatedNormalSafetyFactor.IsValid = IsCalculatedNormalSafetyFactorValid || CalculatedNormalSafetyFactor.Value == 0.0;
                                CalculatedShearStress.IsVisible = false;
                                CalculatedShearSafetyFactor.IsVisible = false;
                                CalculatedMinActiveKeyLength.IsVisible = false;
                                CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                                CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                                CalculatedMinHubWidth.IsVisible = false;
                                CalculatedNominalTorque.IsVisible = false;
                                CalculatedMaximalTorque.IsVisible = false;
                                break;
                            // The key-length target shows the combined minimum active length. No
                            // validity mark is computed for it.
                            case CalculationTarget.KeyLength:
                                StaticTextControl.IsVisible = true;
                                CalculatedMaxShaftStress.IsVisible = false;
                                CalculatedMaxShaftSafetyFactor.IsVisible = false;
                                CalculatedMaxHubStress.IsVisible = false;
                                CalculatedMaxHubSafetyFactor.IsVisible = false;
                                CalculatedMaxKeyStress.IsVisible = false;
                                CalculatedMaxKeySafetyFactor.IsVisible = false;
                                CalculatedNormalStress.IsVisible = false;
                                CalculatedNormalSafetyFactor.IsVisible = false;
                                CalculatedShearStress.IsVisible = false;
                                CalculatedShearSafetyFactor.IsVisible = false;
                                CalculatedMinActiveKeyLength.IsVisible = true;
                                CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                                CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                                CalculatedMinHubWidth.IsVisible = false;
                                CalculatedNominalTorque.IsVisible = false;
                                CalculatedMaximalTorque.IsVisible = false;
                                break;
                            // The maximum-torque target shows only the nominal torque row, marked
                            // invalid only when its flag is false and its value is non-zero.
                            case CalculationTarget.MaximumTorque:
                                StaticTextControl.IsVisible = true;
                                CalculatedMaxShaftStress.IsVisible = false;
                                CalculatedMaxShaftSafetyFactor.IsVisible = false;
                                CalculatedMaxHubStress.IsVisible = false;
                                CalculatedMaxHubSafetyFactor.IsVisible = false;
                                CalculatedMaxKeyStress.IsVisible = false;
                                CalculatedMaxKeySafetyFactor.IsVisible = false;
                                CalculatedNormalStress.IsVisible = false;
                                CalculatedNormalSafetyFactor.IsVisible = false;
                                CalculatedShearStress.IsVisible = false;
                                CalculatedShearSafetyFactor.IsVisible = false;
                                CalculatedMinActiveKeyLength.IsVisible = false;
                                CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                                CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                                CalculatedMinHubWidth.IsVisible = false;
                                CalculatedNominalTorque.IsVisible = true;
                                CalculatedNominalTorque.IsValid = IsCalculatedNominalTorqueValid || CalculatedNominalTorque.Value == 0.0;
                                CalculatedMaximalTorque.IsVisible = false;
                                break;
                        }
                    }
                    break;
                #endregion
                #region Тангенциальная шпонка
                case KeyType.Tangential:
                    // Tangential keys use their own method enum and their own target enum,
                    // CalculationTargetForTangentialKey. That enum has a HubWidth target in place
                    // of the KeyLength target.
                    CalculationMethodForTangentialKey calculationMethodForTangentialKey = handler.Input.Strength.CalculationMethodForTangentialKey;
                    // Both tangential methods, Acherkan and Kulick, change the controls. The
                    // hub-width target is the only case that shows the minimum hub width.
                    if (calculationMethodForTangentialKey == CalculationMethodForTangentialKey.Acherkan ||
                        calculationMethodForTangentialKey == CalculationMethodForTangentialKey.Kulick)
                    {
                        switch (handler.Input.Strength.CalculationTargetForTangentialKey)
                        {
                            // For the maximum-stress target, only the normal stress and its safety
                            // factor are shown, with the usual flag-or-zero validity rule.
                            case CalculationTargetForTangentialKey.MaximumStress:
                                StaticTextControl.IsVisible = true;
                                CalculatedMaxShaftStress.IsVisible = false;
                                CalculatedMaxShaftSafetyFactor.IsVisible = false;
                                CalculatedMaxHubStress.IsVisible = false;
                                CalculatedMaxHubSafetyFactor.IsVisible = false;
                                CalculatedMaxKeyStress.IsVisible = false;
                                CalculatedMaxKeySafetyFactor.IsVisible = false;
                                CalculatedNormalStress.IsVisible = true;
                                CalculatedNormalStress.IsValid = IsCalculatedNormalStressValid || CalculatedNormalStress.Value == 0.0;
                                CalculatedNormalSafetyFactor.IsVisible = true;
                                CalculatedNormalSafetyFactor.IsValid = IsCalculatedNormalSafetyFactorValid || CalculatedNormalSafetyFactor.Value == 0.0;
                                CalculatedShearStress.IsVisible = false;
                                CalculatedShearSafetyFactor.IsVisible = false;
                                CalculatedMinActiveKeyLength.IsVisible = false;
                                CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                                CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                                CalculatedMinHubWidth.IsVisible = false;
                                CalculatedNominalTorque.IsVisible = false;
                                CalculatedMaximalTorque.IsVisible = false;
                                break;
                            // The hub-width result has no validity flag in this dialog, so this
                            // target only toggles visibility. The row keeps whatever IsValid state
                            // it already had.
                            case CalculationTargetForTangentialKey.HubWidth:
                                StaticTextControl.IsVisible = true;
                                CalculatedMaxShaftStress.IsVisible = false;
                                CalculatedMaxShaftSafetyFactor.IsVisible = false;
                                CalculatedMaxHubStress.IsVisible = false;
                                CalculatedMaxHubSafetyFactor.IsVisible = false;
                                CalculatedMaxKeyStress.IsVisible = false;
                                CalculatedMaxKeySafetyFactor.IsVisible = false;
                                CalculatedNormalStress.IsVisible = false;
                                CalculatedNormalSafetyFactor.IsVisible = false;
                                CalculatedShearStress.IsVisible = false;
                                CalculatedShearSafetyFactor.IsVisible = false;
                                CalculatedMinActiveKeyLength.IsVisible = false;
                                CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                                CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                                CalculatedMinHubWidth.IsVisible = true;
                                CalculatedNominalTorque.IsVisible = false;
                                CalculatedMaximalTorque.IsVisible = false;
                                break;
                            // The maximum-torque target shows only the nominal torque. If the
                            // tangential target enum gains a value with no case here, the rows
                            // keep their previous visibility.
                            case CalculationTargetForTangentialKey.MaximumTorque:
                                StaticTextControl.IsVisible = true;
                                CalculatedMaxShaftStress.IsVisible = false;
                                CalculatedMaxShaftSafetyFactor.IsVisible = false;
                                CalculatedMaxHubStress.IsVisible = false;
                                CalculatedMaxHubSafetyFactor.IsVisible = false;
                                CalculatedMaxKeyStress.IsVisible = false;
                                CalculatedMaxKeySafetyFactor.IsVisible = false;
                                CalculatedNormalStress.IsVisible = false;
                                CalculatedNormalSafetyFactor.IsVisible = false;
                                CalculatedShearStress.IsVisible = false;
                                CalculatedShearSafetyFactor.IsVisible = false;
                                CalculatedMinActiveKeyLength.IsVisible = false;
                                CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                                CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                                CalculatedMinHubWidth.IsVisible = false;
                                CalculatedNominalTorque.IsVisible = true;
                                CalculatedNominalTorque.IsValid = IsCalculatedNominalTorqueValid || CalculatedNominalTorque.Value == 0.0;
                                CalculatedMaximalTorque.IsVisible = false;
                                break;
                        }
                    }
                    break;
                #endregion
                #region Цилиндрическая шпонка
                case KeyType.Cylindrical:
                    // Cylindrical keys switch on CalculationMethodForCylindrical. Only Acherkan
                    // and Avdonchenkova have cases, so any other method leaves visibility as it
                    // was.
                    switch (handler.Input.Strength.CalculationMethodForCylindrical)
                    {
                        case CalculationMethodForCylindricalKey.Acherkan:
                            switch (handler.Input.Strength.CalculationTarget)
                            {
                                // Cylindrical Acherkan reports both normal and shear stresses with
                                // their safety factors, like the parallel Anuriev and Acherkan
                                // branch.
                                case CalculationTarget.MaximumStress:
                                    StaticTextControl.IsVisible = true;
                                    CalculatedMaxShaftStress.IsVisible = false;
                                    CalculatedMaxShaftSafetyFactor.IsVisible = false;
                                    CalculatedMaxHubStress.IsVisible = false;
                                    CalculatedMaxHubSafetyFactor.IsVisible = false;
                                    CalculatedMaxKeyStress.IsVisible = false;
                                    CalculatedMaxKeySafetyFactor.IsVisible = false;
                                    CalculatedNormalStress.IsVisible = true;
                                    CalculatedNormalStress.IsValid = IsCalculatedNormalStressValid || CalculatedNormalStress.Value == 0.0;
                                    CalculatedNormalSafetyFactor.IsVisible = true;
                                    CalculatedNormalSafetyFactor.IsValid = IsCalculatedNormalSafetyFactorValid || CalculatedNormalSafetyFactor.Value == 0.0;
                                    CalculatedShearStress.IsVisible = true;
                                    CalculatedShearStress.IsValid = IsCalculatedShearStressValid || CalculatedShearStress.Value == 0.0;
                                    CalculatedShearSafetyFactor.IsVisible = true;
                                    CalculatedShearSafetyFactor.IsValid = IsCalculatedShearSafetyFactorValid || CalculatedShearSafetyFactor.Value == 0.0;
                                    CalculatedMinActiveKeyLength.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                                    CalculatedMinHubWidth.IsVisible = false;
                                    CalculatedNominalTorque.IsVisible = false;
                                    CalculatedMaximalTorque.IsVisible = false;
                                    break;
                                // The key-length target shows the combined minimum active length
                                // only.
                                case CalculationTarget.KeyLength:
                                    StaticTextControl.IsVisible = true;
                                    CalculatedMaxShaftStress.IsVisible = false;
                                    CalculatedMaxShaftSafetyFactor.IsVisible = false;
                                    CalculatedMaxHubStress.IsVisible = false;
                                    CalculatedMaxHubSafetyFactor.IsVisible = false;
                                    CalculatedMaxKeyStress.IsVisible = false;
                                    CalculatedMaxKeySafetyFactor.IsVisible = false;
                                    CalculatedNormalStress.IsVisible = false;
                                    CalculatedNormalSafetyFactor.IsVisible = false;
                                    CalculatedShearStress.IsVisible = false;
                                    CalculatedShearSafetyFactor.IsVisible = false;
                                    CalculatedMinActiveKeyLength.IsVisible = true;
                                    CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                                    CalculatedMinHubWidth.IsVisible = false;
                                    CalculatedNominalTorque.IsVisible = false;
                                    CalculatedMaximalTorque.IsVisible = false;
                                    break;
                                // The maximum-torque target shows the nominal torque only.
                                case CalculationTarget.MaximumTorque:
                                    StaticTextControl.IsVisible = true;
                                    CalculatedMaxShaftStress.IsVisible = false;
                                    CalculatedMaxShaftSafetyFactor.IsVisible = false;
                                    CalculatedMaxHubStress.IsVisible = false;
                                    CalculatedMaxHubSafetyFactor.IsVisible = false;
                                    CalculatedMaxKeyStress.IsVisible = false;
                                    CalculatedMaxKeySafetyFactor.IsVisible = false;
                                    CalculatedNormalStress.IsVisible = false;
                                    CalculatedNormalSafetyFactor.IsVisible = false;
                                    CalculatedShearStress.IsVisible = false;
                                    CalculatedShearSafetyFactor.IsVisible = false;
                                    CalculatedMinActiveKeyLength.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                                    CalculatedMinHubWidth.IsVisible = false;
                                    CalculatedNominalTorque.IsVisible = true;
                                    CalculatedNominalTorque.IsValid = IsCalculatedNominalTorqueValid || CalculatedNominalTorque.Value == 0.0;
                                    CalculatedMaximalTorque.IsVisible = false;
                                    break;
                            }
                            break;
                        case CalculationMethodForCylindricalKey.Avdonchenkova:
                            switch (handler.Input.Strength.CalculationTarget)
                            {
                                // Avdonchenkova, for the maximum-stress target, shows the normal
                                // stress and its safety factor but hides the shear rows, matching
                                // the taper methods.
                                case CalculationTarget.MaximumStress:
                                    StaticTextControl.IsVisible = true;
                                    CalculatedMaxShaftStress.IsVisible = false;
                                    CalculatedMaxShaftSafetyFactor.IsVisible = false;
                                    CalculatedMaxHubStress.IsVisible = false;
                                    CalculatedMaxHubSafetyFactor.IsVisible = false;
                                    CalculatedMaxKeyStress.IsVisible = false;
                                    CalculatedMaxKeySafetyFactor.IsVisible = false;
                                    CalculatedNormalStress.IsVisible = true;
                                    CalculatedNormalStress.IsValid = IsCalculatedNormalStressValid || CalculatedNormalStress.Value == 0.0;
                                    CalculatedNormalSafetyFactor.IsVisible = true;
                                    CalculatedNormalSafetyFactor.IsValid = IsCalculatedNormalSafetyFactorValid || CalculatedNormalSafetyFactor.Value == 0.0;
                                    CalculatedShearStress.IsVisible = false;
                                    CalculatedShearSafetyFactor.IsVisible = false;
                                    CalculatedMinActiveKeyLength.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                                    CalculatedMinHubWidth.IsVisible = false;
                                    CalculatedNominalTorque.IsVisible = false;
                                    CalculatedMaximalTorque.IsVisible = false;
                                    break;
                                // The key-length target shows the combined minimum active length
                                // only.
                                case CalculationTarget.KeyLength:
                                    StaticTextControl.IsVisible = true;
                                    CalculatedMaxShaftStress.IsVisible = false;
                                    CalculatedMaxShaftSafetyFactor.IsVisible = false;
                                    CalculatedMaxHubStress.IsVisible = false;
                                    CalculatedMaxHubSafetyFactor.IsVisible = false;
                                    CalculatedMaxKeyStress.IsVisible = false;
                                    CalculatedMaxKeySafetyFactor.IsVisible = false;
                                    CalculatedNormalStress.IsVisible = false;
                                    CalculatedNormalSafetyFactor.IsVisible = false;
                                    CalculatedShearStress.IsVisible = false;
                                    CalculatedShearSafetyFactor.IsVisible = false;
                                    CalculatedMinActiveKeyLength.IsVisible = true;
                                    CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                                    CalculatedMinHubWidth.IsVisible = false;
                                    CalculatedNominalTorque.IsVisible = false;
                                    CalculatedMaximalTorque.IsVisible = false;
                                    break;
                                // The maximum-torque target shows the nominal torque only, with
                                // the flag-or-zero validity rule.
                                case CalculationTarget.MaximumTorque:
                                    StaticTextControl.IsVisible = true;
                                    CalculatedMaxShaftStress.IsVisible = false;
                                    CalculatedMaxShaftSafetyFactor.IsVisible = false;
                                    CalculatedMaxHubStress.IsVisible = false;
                                    CalculatedMaxHubSafetyFactor.IsVisible = false;
                                    CalculatedMaxKeyStress.IsVisible = false;
                                    CalculatedMaxKeySafetyFactor.IsVisible = false;
                                    CalculatedNormalStress.IsVisible = false;
                                    CalculatedNormalSafetyFactor.IsVisible = false;
                                    CalculatedShearStress.IsVisible = false;
                                    CalculatedShearSafetyFactor.IsVisible = false;
                                    CalculatedMinActiveKeyLength.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnShaft.IsVisible = false;
                                    CalculatedMinActiveKeyLengthOnHub.IsVisible = false;
                                    CalculatedMinHubWidth.IsVisible = false;
                                    CalculatedNominalTorque.IsVisible = true;
                                    CalculatedNominalTorque.IsValid = IsCalculatedNominalTorqueValid || CalculatedNominalTorque.Value == 0.0;
                                    CalculatedMaximalTorque.IsVisible = false;
                                    break;
                            }
                            break;
                    }
                    break;
                    #endregion
            }
        }

        /// <summary>
        /// Copies the calculated results and their validity flags from the strength input into the
        /// controls and into this dialog's Is...Valid properties. UpdateData depends on this
        /// running first, because its visibility switch computes IsValid from exactly these values
        /// and flags.
        /// </summary>
        private void UpdateControls(KeyJointDialogHandler handler)
        {
            KeyJointStrengthInput strengthInput = handler.Input.Strength;

            // Nothing is copied while the handler reports IsSaved. The controls then keep the
            // values and flags from the last unsaved update, and UpdateData's validity marks are
            // computed from those older values.
            if (!handler.IsSaved)
            {
                // Every value is rounded with RoundByGeneralPrecision before Set, so the control
                // holds the rounded number. The Value == 0.0 test in UpdateData compares that
                // stored control value, not the raw result in strengthInput.
                CalculatedMaxShaftStress.Set(strengthInput.CalculatedMaxShaftStress.RoundByGeneralPrecision());
                CalculatedMaxShaftSafetyFactor.Set(strengthInput.CalculatedMaxShaftSafetyFactor.RoundByGeneralPrecision());
                CalculatedMaxHubStress.Set(strengthInput.CalculatedMaxHubStress.RoundByGeneralPrecision());
                CalculatedMaxHubSafetyFactor.Set(strengthInput.CalculatedMaxHubSafetyFactor.RoundByGeneralPrecision());
                CalculatedMaxKeyStress.Set(strengthInput.CalculatedMaxKeyStress.RoundByGeneralPrecision());
                CalculatedMaxKeySafetyFactor.Set(strengthInput.CalculatedMaxKeySafetyFactor.RoundByGeneralPrecision());
                // The combined minimum active length and, a few lines below, the minimum hub width
                // are copied like the other values, but they have no matching validity flag in the
                // block that follows.
                CalculatedMinActiveKeyLength.Set(strengthInput.CalculatedMinActiveKeyLength.RoundByGeneralPrecision());
                CalculatedMinActiveKeyLengthOnShaft.Set(strengthInput.CalculatedMinActiveKeyLengthOnShaft.RoundByGeneralPrecision());
                CalculatedMinActiveKeyLengthOnHub.Set(strengthInput.CalculatedMinActiveKeyLengthOnHub.RoundByGeneralPrecision());
                CalculatedMinHubWidth.Set(strengthInput.CalculatedMinHubWidth.RoundByGeneralPrecision());
                CalculatedNormalStress.Set(strengthInput.CalculatedNormalStress.RoundByGeneralPrecision());
                CalculatedNormalSafetyFactor.Set(strengthInput.CalculatedNormalSafetyFactor.RoundByGeneralPrecision());
                CalculatedShearStress.Set(strengthInput.CalculatedShearStress.RoundByGeneralPrecision());
                CalculatedShearSafetyFactor.Set(strengthInput.CalculatedShearSafetyFactor.RoundByGeneralPrecision());
                CalculatedNominalTorque.Set(strengthInput.CalculatedNominalTorque.RoundByGeneralPrecision());
                CalculatedMaximalTorque.Set(strengthInput.CalculatedMaximalTorque.RoundByGeneralPrecision());

                // Fourteen flags are copied for sixteen values; the two rows without a flag are
                // the combined minimum length and the minimum hub width. The flags are only stored
                // here: they reach the controls' IsValid later, in UpdateData, and only for the
                // rows the current branch handles.
                IsCalculatedMaxShaftStressValid = strengthInput.IsCalculatedMaxShaftStressValid;
                IsCalculatedMaxShaftSafetyFactorValid = strengthInput.IsCalculatedMaxShaftSafetyFactorValid;
                IsCalculatedMaxHubStressValid = strengthInput.IsCalculatedMaxHubStressValid;
                IsCalculatedMaxHubSafetyFactorValid = strengthInput.IsCalculatedMaxHubSafetyFactorValid;
                IsCalculatedMaxKeyStressValid = strengthInput.IsCalculatedMaxKeyStressValid;
                IsCalculatedMaxKeySafetyFactorValid = strengthInput.IsCalculatedMaxKeySafetyFactorValid;
                // The shaft-side and hub-side length flags are stored like the others, but no
                // branch of UpdateData assigns an IsValid from them.
                IsCalculatedMinActiveKeyLengthOnShaftValid = strengthInput.IsCalculatedMinActiveKeyLengthOnShaftValid;
                IsCalculatedMinActiveKeyLengthOnHubValid = strengthInput.IsCalculatedMinActiveKeyLengthOnHubValid;
                IsCalculatedNormalStressValid = strengthInput.IsCalculatedNormalStressValid;
                IsCalculatedNormalSafetyFactorValid = strengthInput.IsCalculatedNormalSafetyFactorValid;
                IsCalculatedShearStressValid = strengthInput.IsCalculatedShearStressValid;
                IsCalculatedShearSafetyFactorValid = strengthInput.IsCalculatedShearSafetyFactorValid;
                IsCalculatedNominalTorqueValid = strengthInput.IsCalculatedNominalTorqueValid;
                IsCalculatedMaximalTorqueValid = strengthInput.IsCalculatedMaximalTorqueValid;
            }
        }

        /// <summary>
        /// Rebuilds the two torque curves from the handler's model data and marks the point that
        /// matches the current friction torque. The handler's IsPlotUpdateRequired flag makes this
        /// a one-shot refresh: it is cleared after every redraw, so the points are rebuilt only
        /// when the handler sets the flag again.
        /// </summary>
        private void UpdatePlot(KeyJointDialogHandler handler)
        {
            // It returns before touching anything when the dialog is saved or no update was
            // requested. In that case IsPlotUpdateRequired also stays as it is, so a pending
            // request survives until an unsaved update.
            if (handler.IsSaved || !handler.IsPlotUpdateRequired)
                return;
            KeyTypeModelData keyTypeModelData = handler.KeyModelData;
            // Points are rebuilt only when model data exists and the plot still has exactly the
            // two series created in the constructor. Otherwise the old points stay, but the redraw
            // and the flag reset below still happen.
            if (keyTypeModelData != null && PlotWinFormsControl.Series.Count == 2)
            {
                // Both series are cleared before refilling, so repeated updates replace the curves
                // rather than appending to them.
                PlotWinFormsControl.Series[0].Points.Clear();
                PlotWinFormsControl.Series[1].Points.Clear();
                // Each TorqueValues entry adds one point to each series at the same X, its
                // friction torque. The two curves therefore have equal point counts and matching
                // indexes, which lets one index mark the same position on both.
                foreach (TorqueValues torqueValues in keyTypeModelData.StressCalculationModelData.TorqueValues)
                {
                    // Series 0, the blue curve, gets the nominal torque and series 1, the red
                    // curve, the maximum torque. This matches the colours assigned in the
                    // constructor.
                    PlotWinFormsControl.Series[0].Points.Add(new Point() { X = torqueValues.FrictionTorque, Y = torqueValues.NominalTorque });
                    PlotWinFormsControl.Series[1].Points.Add(new Point() { X = torqueValues.FrictionTorque, Y = torqueValues.MaximumTorque });
                }
                DoubleUnitParameter frictionTorque = handler.Input.Strength.FrictionTorque;
                // FindIndex returns the position of the first entry whose friction torque equals
                // the input value under Utils.DoublesAreEqual, or -1 if none does. Example:
                // entries with friction torques 0, 10 and 20 and an input of 10 give index 1; an
                // input of 15 gives -1.
                int index = keyTypeModelData.StressCalculationModelData.TorqueValues.FindIndex(val => Utils.DoublesAreEqual(val.FrictionTorque, (double)frictionTorque));
                // The same index goes to both series. Because both were filled from the same list
                // in the same order, it points to the same friction torque on the nominal and
                // maximum curves.
                PlotWinFormsControl.Series[0].ExtremumIndex = index;
                PlotWinFormsControl.Series[1].ExtremumIndex = index;
            }
            // Redraw and the flag reset run whether or not points were rebuilt. A request made
            // while model data is null is therefore consumed without new points.
            PlotWinFormsControl.Redraw();
            handler.IsPlotUpdateRequired = false;
        }

        /// <summary>
        /// Both icons are static, so Utils.LoadIcon runs once for the type and every dialog
        /// instance shares the same two Icon objects instead of loading them per dialog.
        /// </summary>
        private static readonly Icon IconActual = Utils.LoadIcon("Status_ok");

        private static readonly Icon IconNotActual = Utils.LoadIcon("Refresh");

        /// <summary>
        /// Sets the hint text and icon of the analysis button to tell whether the shown results
        /// still match the inputs, based on handler.IsStrengthActual. The button is left unchanged
        /// while the handler is saved.
        /// </summary>
        private void UpdateAnalyseButton(KeyJointDialogHandler handler)
        {
            if (handler.IsSaved)
                return;
            // When results are current the button shows IconActual with the "actual" hint;
            // otherwise it shows IconNotActual with the "non-actual" hint. Both properties are set
            // on each call, so the button never mixes the icon of one state with the hint of the
            // other.
            if (handler.IsStrengthActual)
            {
                StartAnalysisButton.HintText = Resources.IDS_KeyJoint_Strength_AnalysisActual;
                StartAnalysisButton.Icon = IconActual;
            }
            else
            {
                StartAnalysisButton.HintText = Resources.IDS_KeyJoint_Strength_AnalysisNonActual;
                StartAnalysisButton.Icon = IconNotActual;
            }
        }
        #endregion
    }
    #endregion
}
