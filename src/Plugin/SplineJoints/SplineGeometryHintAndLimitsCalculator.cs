using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Spline;

namespace TFlex.Gears.Plugin.SplineJoints
{
    /// <summary>
    /// Класс проверки диапазонов значения геометрических параметров
    /// </summary>
    internal class SplineGeometryHintAndLimitsCalculator : HintAndLimitsCalculatorBase
    {
        #region Fields

        /// <summary>
        /// Список результатов
        /// </summary>
        private List<HintMessageResultSplineGeometry> Results;

        /// <summary>
        /// Тип шлицевого соединения
        /// </summary>
        private SplineType _splineType => _splineInput.GeometricProperties.SplineType;

        /// <summary>
        /// Объект входных данных
        /// </summary>
        private readonly SplineJointInput _splineInput;
        #endregion

        #region Constructors

        /// <summary>
        /// This constructor leaves Results null, so GetCalculation returns an empty result until
        /// Recalculate is called.
        /// </summary>
        public SplineGeometryHintAndLimitsCalculator ()
        {
        }
        public SplineGeometryHintAndLimitsCalculator ( SplineJointInput splineInput ): base ()
        {
            _splineInput = splineInput;
            Recalculate ();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Пересчет сообщений и результатов
        /// </summary>
        internal override void Recalculate ()
        {
            // A fresh list is used so that results from an earlier pass never mix with the current
            // one.
            Results = new List<HintMessageResultSplineGeometry> ();
            ParameterConditionCalculation ();

            LoadParameterMessages ();
        }

        /// <summary>
        /// Вычисление диапазонов параметров
        /// </summary>
        private void ParameterConditionCalculation ()
        {
            // Every enum value gets exactly one result entry, in enum order.
            SplineGeometryParameters[] paramArr = GeneralUtils.Utils.GetEnumArray<SplineGeometryParameters> ();

            foreach( SplineGeometryParameters param in paramArr )
            {
                ParameterInputCharacteristics paramCharact = SetParameterConditions ( param );

                Results.Add ( new HintMessageResultSplineGeometry ( paramCharact, _splineInput, param ) );
            }
        }
        /// <summary>
        /// Вывод сообщений о параметрах
        /// </summary>
        protected override void LoadParameterMessages ()
        {
            // Messages are rebuilt from scratch, so messages from a parameter that is now in range
            // disappear.
            Messages.Clear();

            foreach ( HintMessageResultSplineGeometry res in Results )
            {
                foreach ( string msg in res.Messages )
                {
                    // An out-of-range result makes the message a warning and an error together;
                    // in-range results normally carry no messages.
                    ResultMessage message = new ResultMessage ( msg, !res.IsInRange, !res.IsInRange );
                    Messages.Add ( message );
                }
            }
        }

        /// <summary>
        /// Получить результат вычислений определенного типа параметра
        /// </summary>
        /// <param name="paramType"> Входной параметр </param>
        /// <returns> Определенный объект сообщений и результата</returns>
        internal HintMessageResultSplineGeometry GetCalculation ( SplineGeometryParameters paramType )
                                                            => Results?.Find(it => it.IsThisType(paramType)) ?? new HintMessageResultSplineGeometry ();
        #endregion
    }
}
