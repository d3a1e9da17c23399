/*
 * Builds the out-of-range warning text for one dimension of one shaft step. The constructor stores
 * the parameter key and the shaft geometry before it calls the base class's Recalculate.
 * MessageGeneration then uses both to find the step and write the message.
 */
using System ;
using System . Collections . Generic ;
using System . Linq ;
using System . Text ;
using System . Threading . Tasks ;

namespace TFlex . Gears . Plugin . Shaft
{
    internal class HintMessageResultShaftGeometry : HintMessageResultBase
    {
        private readonly ShaftParameterKey _dimensionKey ;
        private readonly ShaftGeometryInput _geometry ;

        /// <summary>
        /// Leaves the key at its default and the geometry null; GetCalculation in the calculator
        /// returns an instance built this way when a key is not in its results.
        /// </summary>
        public HintMessageResultShaftGeometry()
        {
        }

        public HintMessageResultShaftGeometry ( ParameterInputCharacteristics input ,
                                                ShaftParameterKey             dimensionKey ,
                                                ShaftGeometryInput            geometry ) : base ( input )
        {
            _dimensionKey = dimensionKey ;
            _geometry     = geometry ;
            // Runs only after both fields are assigned, so anything it reaches through the
            // overrides sees the key and the geometry already set.
            Recalculate ( ) ;
        }

        internal ShaftParameterKey GetKey()=> _dimensionKey;
      
        protected override void MessageGeneration()
        {
            // A value inside its range produces no message at all.
            if ( IsInRange )
            {
                return ;
            }

            RealParameter param = _geometry.Parameters.GetParameter(_dimensionKey);
            // An Index1 of 0 picks the outer step list, and any other value picks the internal
            // list. If no step has that id, number is null, so number + 1 is also null and the
            // label ends without a number; a step whose Index is 2 is shown as step 3.
            var  number = _dimensionKey . Index1 == 0 ? _geometry . OuterShaftSteps . GetById ( _dimensionKey . Index )?.Index : _geometry . InternalShaftSteps . GetById ( _dimensionKey . Index )?.Index ;
            var location = _dimensionKey.Index1 == 0?     Properties . Resources.IDS_Shaft_Geometry_StepLocationExternal : Properties . Resources.IDS_Shaft_Geometry_StepLocationInternal ;
            var  step        = $"{location} {Properties.Resources.IDS_Shaft_Geometry_SplineJointShaftStep} {number + 1}" ;
            var  dimension = ShaftNames . GetDescription ( _dimensionKey . Code ) ;
            var  postfix     = "." ;
            // The sentence ends with a period, and the parametrisation text for the same parameter
            // is appended after it.
            postfix += ParametrisationMessage ( param ) ;
            var str = string . Format ( Properties.Resources.IDS_Shaft_Geometry_RealParameterErrorMessage , dimension , step ) ;
            str += postfix ;
            Messages . Add ( str ) ;
        }
    }
}
