/*
 * Computes the allowed range and hint message for every parameter of every outer and internal
 * shaft step, and gathers the resulting messages. Recalculate rebuilds everything from scratch.
 * For each step and parameter type, ParameterConditionCalculation first stores the step, its
 * location, the parameter and the "internal steps too long" flag in instance fields, then calls
 * SetParameterConditions and wraps the returned range in a per-dimension message object. These
 * fields are overwritten on every call, so the calls have to run one after another. After that,
 * all per-dimension messages are copied into Messages, and a separate error is added when the
 * internal steps are longer than the shaft. A static helper builds ranges for tool-out edge
 * dimensions without using any of this state.
 */
using System;
using System . Collections . Generic ;
using System . Drawing ;
using System . Linq ;
using System . Text ;
using System . Threading . Tasks ;
using TFlex . Gears . Plugin . Properties ;
using Math = System . Math ;

namespace TFlex . Gears . Plugin . Shaft
{
    internal partial class ShaftGeometryHintAndLimitsCalculator : HintAndLimitsCalculatorBase
    {
        /// <summary>
        /// Replaced by Recalculate; GetCalculation reads it by key.
        /// </summary>
        private Dictionary<ShaftParameterKey , HintMessageResultShaftGeometry> Results ;
        internal ShaftGeometryInput _geometry ;
        private RealParameter CurrentParameter ;
        private ShaftStepInput _currentStep ;
        /// <summary>
        /// Set by ParameterConditionCalculation for the dimension being processed and left at the
        /// last processed value afterwards.
        /// </summary>
        private bool _isExternal = false ;
        private bool _isInternalLonger = false ;

        public ShaftGeometryHintAndLimitsCalculator( ShaftGeometryInput geometry )
        {
            _geometry = geometry ;
            Recalculate ( ) ;
        }

        private bool internalLengthActive => ! _isExternal ;

        internal override void Recalculate()
        {
            Results = new Dictionary<ShaftParameterKey , HintMessageResultShaftGeometry>() ;
            var  outerSteps    = _geometry . OuterShaftSteps ;
            var  internalSteps = _geometry . InternalShaftSteps ;
            // True when the internal steps together are longer than the shaft; every parameter
            // calculation in this pass receives the same value.
            bool compare       = _geometry . TotalInternalStepsLength > _geometry . TotalShaftLength ;

            void Calculate(StepList list , StepLocation location)
            {
                foreach ( var step in list . List )
                {
                    var id = step . Id ;

                    foreach ( ShaftGeometryParameters type in step . AllParameterTypes ( ) )
                    {
                        var function = ParameterConditionCalculation ( step , type , location , compare ) ;
                        var key      = function . GetKey() ;
                        // If a key comes up again, the first result is kept and later ones are
                        // dropped.
                        if ( ! Results . ContainsKey ( key ) )
                        {
                            Results . Add ( key , function ) ;
                        }
                    }
                }
            }

            Calculate ( outerSteps , StepLocation . External ) ;
            Calculate ( internalSteps , StepLocation . Internal ) ;
            // The order matters: LoadParameterMessages clears Messages first, so the length error
            // must be added after it or it would be wiped.
            LoadParameterMessages ( ) ;
            InternalStepsLengthMessage ( ) ;
           
        }

        private void InternalStepsLengthMessage()
        {
            double    totalLength    = _geometry . TotalShaftLength ;
            double    internalLength = _geometry . TotalInternalStepsLength ;
            if ( totalLength < internalLength )
            {
                // Example: a shaft of 100 with internal steps totalling 102.3456 reports "2.346",
                // formatted in the current culture.
                string strsLength = Math.Round ( Math . Abs ( totalLength - internalLength ) , 3 ) . ToString ( ) ;
                // Both flags are true, the same as a parameter message that is out of range.
                ResultMessage message = new ResultMessage ( String . Format ( Resources.IDS_Shaft_Geometry_TooLongInternalStepsError,strsLength ) ,
                                                            true ,
                                                            true ) ;
                Messages . Add ( message ) ;
            }
        }

        internal HintMessageResultShaftGeometry ParameterConditionCalculation(ShaftStepInput currentStep, ShaftGeometryParameters param , StepLocation location , bool isInternalLonger)
        {
            _isExternal        = location == StepLocation . External ;
            _isInternalLonger  = isInternalLonger ;
            _currentStep      = currentStep ;
            // CurrentParameter is looked up with this key before SetParameterConditions is called.
            var dimensionKey = ShaftInputParameters . GenerateKey ( param ,
                                                                    currentStep ) ;
            CurrentParameter = ShaftInputParameters . GetParameter ( dimensionKey , _currentStep ) ;
            var edgeParamter = SetParameterConditions( param ) ;
            return new HintMessageResultShaftGeometry ( edgeParamter , dimensionKey , _geometry ) ;
        }

        internal HintMessageResultShaftGeometry GetCalculation(ShaftGeometryParameters parameterType , int stepId, StepLocation location )
        {
            // The location enum is cast to the key's third part, matching the keys that GetKey
            // returns from Recalculate.
            var key = new ShaftParameterKey( ( int ) parameterType , stepId, ( int ) location ) ;
            if ( ! Results . ContainsKey ( key ) )
            {
                // An unknown key returns a fresh empty result and does not add it to Results.
                return new HintMessageResultShaftGeometry ( ) ;
            }
            return Results[key] ;
        }

        protected override void LoadParameterMessages()
        {
            // Clearing first stops repeated calls from adding duplicate messages.
            Messages . Clear ( ) ;
            foreach ( var keyPair in Results )
            {
                var hintFunction = keyPair.Value;

                // A message counts as an error, shown as a warning, when the parameter's value lies
                // outside its allowed range.
                foreach ( var message in hintFunction.Messages )
                {
                    var result = new ResultMessage ( message ,
                                         ! hintFunction . IsInRange ,
                                         ! hintFunction . IsInRange ) ;
                    Messages . Add ( result ) ;

                }
            }
           
        }

        internal static HintMessageResultBase HintsForNotParamtrizedDimеnsions(ShaftStepInput step , ShaftGeometryParameters param,
                                                                                      EditedEdge    side)
        {
            // If the chosen edge is not a ToolOutInput, the default result is returned before
            // Update, so no range is set.
            HintMessageResultBase result = new HintMessageResultBase ( ) ;
            var input = new ParameterInputCharacteristics ( ) ;
            var edge = side == EditedEdge . Left ? step . LeftEdge : step . RightEdge ;
            if ( ! ( edge is ToolOutInput toolOut ) ) return result;
            // Most dimensions only have to be greater than zero. The two angle pairs must lie
            // strictly between 0 and 90 and take their current value from the tool-out. The bottom
            // diameter must also stay below the step's left diameter.
            switch ( param )
            {
                case ShaftGeometryParameters.LeftEdgeOffsetFromRelatedCylinder:
                case ShaftGeometryParameters.RigthEdgeOffsetFromRelatedCylinder:
                {
                    input . GreaterThanZero ( ) ;
                    break ;

                }

                case ShaftGeometryParameters.LeftEdgeFromCylinderRelatedLine:
                case ShaftGeometryParameters.RigthEdgeFromCylinderRelatedLine:
                    input . GreaterThanZero ( ) ;
                    break ;

                case ShaftGeometryParameters.LeftEdgeMachiningAllowanceOnCylinder:
                case ShaftGeometryParameters.LeftEdgeMachiningAllowanceOnFace:
                case ShaftGeometryParameters.RigthEdgeMachiningAllowanceOnCylinder:
                case ShaftGeometryParameters.RigthEdgeMachiningAllowanceOnFace:
                    input . GreaterThanZero ( ) ;
                    break ;
                case ShaftGeometryParameters.LeftEdgeFaceDepth:
                case ShaftGeometryParameters.RigthEdgeFaceDepth:
                    input . GreaterThanZero ( ) ;
                    break ;
                case ShaftGeometryParameters.LeftEdgeCylinderDepth:
                case ShaftGeometryParameters.RigthEdgeCylinderDepth:
                    input . GreaterThanZero ( ) ;
                    break ;
                case ShaftGeometryParameters.LeftEdgeUnderCutDiameter:
                case ShaftGeometryParameters.RigthEdgeUnderCutDiameter:

                    input . GreaterThanZero ( ) ;
                    break ;
                case ShaftGeometryParameters.LeftEdgeCylinderRelatedAngle:
                case ShaftGeometryParameters.RigthEdgeCylinderRelatedAngle:
                    // The angle is read from the tool-out itself rather than from a RealParameter.
                    input . CurrentValue = ( double ) toolOut . CylinderRelatedAngle ;
                    input . EndValue     = 90 ;
                    input . HintReqiured = true ;
                    input . StartIncluded = false ;
                    input . EndIncluded = false ;
                    input . StartValue = 0 ;
                    break ;
                case ShaftGeometryParameters.LeftEdgeRoundingCylinderSide:
                case ShaftGeometryParameters.RigthEdgeRoundingCylinderSide:
                    input . GreaterThanZero ( ) ;
                    break ;
                case ShaftGeometryParameters.LeftEdgeRoundingFaceSide:
                case ShaftGeometryParameters.RigthEdgeRoundingFaceSide:
                    input . GreaterThanZero ( ) ;
                    break ;
                case ShaftGeometryParameters.LeftEdgeAngleRounding:
                case ShaftGeometryParameters.RigthEdgeAngleRounding:
                    input . GreaterThanZero ( ) ;
                    break ;
                case ShaftGeometryParameters.LeftEdgeNumberA1:
                case ShaftGeometryParameters.RigthEdgeNumberA1:
                    input . GreaterThanZero ( ) ;
                    break ;
                case ShaftGeometryParameters.LeftEdgeNumberA2Factor:
                case ShaftGeometryParameters.RigthEdgeNumberA2Factor:
                    input . GreaterThanZero ( ) ;
                    break ;
                case ShaftGeometryParameters.LeftEdgeToothWidth:
                case ShaftGeometryParameters.RigthEdgeToothWidth:
                    input . GreaterThanZero ( ) ;
                    break ;
                case ShaftGeometryParameters.LeftEdgeToothOrThreadBottomDiameter:
                case ShaftGeometryParameters.RigthEdgeToothOrThreadBottomDiameter:
                    input . GreaterThanZero ( ) ;
                    // Uses the step's left diameter as an exclusive upper bound for both edges.
                    // Example: a left diameter of 40 allows 0 < d < 40.
                    input . EndValue = step . Body . DiameterLeft . Value ;
                    input . EndIncluded = false ;
                    input . HintReqiured = true ;
                    break ;
                case ShaftGeometryParameters.LeftEdgeFaceRelatedAngle:
                case ShaftGeometryParameters.RigthEdgeFaceRelatedAngle:
                    input . CurrentValue = ( double ) toolOut . FaceRelatedAngle ;
                    input . EndValue     = 90 ;
                    input . HintReqiured = true ;
                    input . StartIncluded = false ;
                    input . EndIncluded = false ;
                    input . StartValue = 0 ;
                    break ;
                default:
                    input . GreaterThanZero ( ) ;
                    break ;

            }
            // The range is applied to the result only after the switch has filled in the input.
            result . Update(input);
            return result ;
        }

        /// <summary>
        /// Returns the shaft length left over beyond the internal steps, plus the current parameter
        /// in mm, and never less than 0. Example: shaft 100, internal 90 and parameter 5 give 15;
        /// with internal 110 the sum is -5, which is returned as 0.
        /// </summary>
        private double bee<T>() where T : struct
        {
            var  value       = _geometry . TotalShaftLength - _geometry . TotalInternalStepsLength + CurrentParameter . In_mm ( ) ;
            return value < 0 ? 0 : value ;
        }
    }
}
