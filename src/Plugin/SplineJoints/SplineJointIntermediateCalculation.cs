using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Spline;
using TFlex.Model;
using SplineType = TFlex.Gears.Plugin.Spline.SplineType;

namespace TFlex.Gears.Plugin.SplineJoints
{
    /// <summary>
    /// Класс для сквозных вычислений зубчатых соединений
    /// </summary>
    public class SplineJointIntermediateCalculation
    {
        #region Свойства

        internal SplineGeometry SplineGeometry { get; set; }

        internal SplineStrengthCalculationInput StrengthAnalysis => _spline.Input.StrengthInput;

        internal List<DialogSizeItem> SizeItems => TypeSizeData.SizeTable.DialogSizeItems;

        internal SplineNominalSizeSourceType SizeSourceType => TypeSizeData.SizeTable.Type;

        internal TypeSizeData TypeSizeData { get; private set; } = new TypeSizeData();

        public double AdditionalAngle { get; set; }

        #endregion Свойства

        #region Поля

        /// <summary>
        /// Объект текущего пересчета
        /// </summary>
        private TFlex.Gears.Plugin.ProxyObjects.SplineJoint _spline;

        /// <summary>
        /// Текущий выбранный размер при расчете
        /// </summary>
        private int _nominalSizeItemIndex;

        /// <summary>
        /// Тип размеров при предыдущем пересчете
        /// </summary>
        private SplineNominalSizeSourceType _nominalSizeSourceType;

        /// <summary>
        /// Флаг подтверждающий наличие кэшированных размеров
        /// </summary>
        private bool _hasNominalCached;

        /// <summary>
        /// Генератор размеров мощности и характерных размеров шлицевого соединения
        /// </summary>
        private TypeSizeGenerator _typeSizeGenerator;

        /// <summary>
        /// Помощник показывающий сообщения из диалога
        /// </summary>
        private DiagnosticsHandler _diagnosticsHandler;

        #endregion Поля

        #region Конструктор

        #endregion Конструктор

        #region Методы

        /// <summary>
        /// Запуск пересчета шлицевого соединения
        /// </summary>
        /// <param name="context">Контекст для пересчета</param>
        internal void Recalculate(BaseSplineJointContext context)
        {
            Document document = context.Document;
            TFlex.Gears.Plugin.ProxyObjects.SplineJoint spline = context.SplineJoint;
            SplineJointBindingInfo bindingInfo = context.BindingInfo;

            // The previous geometry is dropped first so that a failure later in this method leaves
            // no stale geometry from an earlier joint.
            SplineGeometry = null;

            _spline = spline;
            AdditionalAngle = GearingAndJointHelper.GetAdditionalXRotationAngle(_spline, document);

            _diagnosticsHandler?.ClearMessages();

            // A new generator is built on every run because it binds to the input of the joint
            // being recalculated.
            _typeSizeGenerator = new TypeSizeGenerator(_spline.Input);

            if (_diagnosticsHandler == null)
            {
                _diagnosticsHandler = new DiagnosticsHandler(document);
            }

            // Messages are cleared again because the handler may have just been created.
            _diagnosticsHandler?.ClearMessages();
            // Hints and limits are recalculated after the messages are cleared and before the type
            // sizes are generated, so their messages are shown and the generator sees the current
            // hint state.
            CheckParameters(context);

            TypeSizeData = _typeSizeGenerator.Run(bindingInfo);

            // Warnings are recorded on the context even when the messages are not shown.
            context.HasWarnings = TypeSizeData.Messages.Exists(it => it.IsWarning);

            // Type size messages are shown only when the context reports an incorrect state.
            if (!context.IsCorrect)
            {
                foreach (ResultMessage message in TypeSizeData.Messages)
                {
                    _diagnosticsHandler.ShowMessage(message);
                }
            }

            // This must run after the new type size data is in place, because SizeSourceType reads
            // the current size table.
            ResetIfNominalChanged(context);

            SplineGeometry = new SplineGeometry(context.SplineJoint, bindingInfo);

            // Strength is computed last, after geometry, on the same input object.
            StrengthAnalysis.Run(_spline.Input);
        }

        /// <summary>
        /// Сброс расчетных параметров при смене номинального размера
        /// </summary>
        private void ResetIfNominalChanged(BaseSplineJointContext context)
        {
            SplineJointInput input = context.SplineJoint.Input;
            SplineGeometricProperties geometry = input.GeometricProperties.Geometry;

            if (!_hasNominalCached)
            {
                _hasNominalCached = true;
                _nominalSizeItemIndex = geometry.NominalSizeItemIndex;
                _nominalSizeSourceType = SizeSourceType;
                return;
            }

            if (_nominalSizeItemIndex == geometry.NominalSizeItemIndex && _nominalSizeSourceType == SizeSourceType)
            {
                return;
            }

            _nominalSizeItemIndex = geometry.NominalSizeItemIndex;
            _nominalSizeSourceType = SizeSourceType;

            // Any failure while resetting to defaults is swallowed, so the recalculation continues
            // with whatever input values remain.
            try
            {
                input.GeometricProperties.Geometry.SetUseValueFalse();
                SplineGeometry.InitializeDefaultInput(input);
            }
            catch (System.Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Очистка сообщений диагностики
        /// </summary>
        internal void Cleanup()
        {
            // Throws if called before the first Recalculate, since the handler is created there.
            _diagnosticsHandler.ClearMessages();
        }

        /// <summary>
        /// Recalculates input hints and forwards the geometry limit messages to the handler, if one
        /// exists.
        /// </summary>
        internal void CheckParameters(BaseSplineJointContext context)
        {
            context.SplineJoint.Input.RecalculateHints();

            context.SplineJoint.Input.HintsAndLimitsGeometry.Messages?.ForEach(it =>
            {
                _diagnosticsHandler?.ShowMessage(it);
            });
        }

        #endregion Методы
    }
}
