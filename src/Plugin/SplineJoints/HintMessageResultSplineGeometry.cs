using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.SplineJoints
{
    /// <summary>
    /// Сообщения и результат диапазона параметра входных данных
    /// </summary>
    internal class HintMessageResultSplineGeometry : HintMessageResultBase
    {
        #region Fields

        /// <summary>
        /// Объект входных данных
        /// </summary>
        private readonly SplineJointInput _splineInput;

        /// <summary>
        /// Тип параметра
        /// </summary>
        private SplineGeometryParameters _parameterType { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// The default instance has no input or parameter type and is used only as an empty
        /// fallback.
        /// </summary>
        public HintMessageResultSplineGeometry () : base () { }

        public HintMessageResultSplineGeometry (
            ParameterInputCharacteristics input,
            SplineJointInput splineInput,
            SplineGeometryParameters paramType ): base ( input )
        {
            _splineInput = splineInput;
            _parameterType = paramType;

            // Messages are produced here, so the result is complete as soon as it is constructed.
            Recalculate ();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Генерация сообщения не входящего в диапазон параметра
        /// </summary>
        protected override void MessageGeneration ()
        {
            // In-range parameters produce no message.
            if ( IsInRange ) { return; }

            InputParameter inputParam = _splineInput.GetParameter ( _parameterType );
            string paraDescription = SplineJointsNames.GetDescription ( _parameterType );

            string endOfSentence = ".";
            // The sentence ends with a period, followed by any parametrisation note for this input
            // parameter.
            endOfSentence += ParametrisationMessage ( inputParam );

            string msg = string.Format (Resources.IDS_Shaft_SplineGeometry_RealParameterErrorMessage,
                                        paraDescription );
            msg += endOfSentence;

            Messages.Add ( msg );
        }

        /// <summary>
        /// Является ли результат определенного типа
        /// </summary>
        /// <param name="type"> Заданный тип </param>
        /// <returns> Да или Нет</returns>
        internal bool IsThisType(SplineGeometryParameters type) => _parameterType == type;

        #endregion
    }
}
