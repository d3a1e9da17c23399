/*
 * Classifies how each shaft step's edge diameters compare with those of its neighbours, once for
 * the outer steps and once for the internal steps. All the work happens in the constructor, and
 * the results stay in two lists with one entry per step id. Each stored value is the neighbour's
 * diameter compared with the step's own, so a negative value means the neighbour is smaller. Outer
 * steps are always compared with any neighbour they have. Internal steps are compared only away
 * from the shaft ends, and a gap between steps counts as a neighbour diameter of 0.
 */
using System ;
using System . Collections . Generic ;
using System . Linq ;
using System . Text ;
using System . Threading . Tasks ;

namespace TFlex . Gears . Plugin . Shaft
{
    internal class ShaftGeometryChecker
    {
        private readonly ShaftGeometryInput _geometry ;
        /// <summary>
        /// Null when the outer step list is null.
        /// </summary>
        internal List<StepDimensionsResult> OuterStepDiamsChecked { get ; }
        /// <summary>
        /// Null when the internal step list is null; otherwise it holds one entry per internal
        /// step, in list order.
        /// </summary>
        internal List<StepDimensionsResult> InternalStepDiamsCheched { get ; }

        public ShaftGeometryChecker(ShaftGeometryInput geometry)
        {
            _geometry = geometry ;
            // Only the internal check uses the total length, to tell whether a step reaches the
            // shaft's far end.
            var length = _geometry.TotalShaftLength ;
            OuterStepDiamsChecked = CheckDiameters(_geometry . OuterShaftSteps . List, length) ;
            InternalStepDiamsCheched = CheckDiameters(_geometry . InternalShaftSteps . List, length , true) ;
        }

        private List<StepDimensionsResult> CheckDiameters(List<ShaftStepInput> list , double maxLength , bool isInternal = false)
        {
            // A missing list gives a null result rather than an empty one.
            if ( list == null ) return null ;

            // Each result starts at the internal default of 1 on both sides. A side keeps that
            // default when the step touches the shaft's start or end, and also when there is no
            // neighbour but the step sits on that end.
            List<StepDimensionsResult> CheckInternal (double shaftLength)
            {
                List<StepDimensionsResult> result = new List<StepDimensionsResult> ( ) ;
                foreach (var step in list)
                {
                    StepDimensionsResult currentResult = new StepDimensionsResult (true) ;
                    
                    ShaftStepInput prevStep = step . Previous ;
                    ShaftStepInput nextStep = step . Next ;
                    // If the previous step ends exactly where this one starts, its right diameter
                    // is compared with this step's left diameter. If there is a gap, the value 0
                    // is compared instead. Example: previous right 20 and own left 30 give a
                    // negative result; with a gap, 0 against 30 is also negative.
                    if ( step . Body . StartCoordinate != 0 && prevStep != null )
                    {
                        double previousDiameter = step . Body . StartCoordinate == prevStep . Body . EndCoordinate
                                                      ? prevStep . Body . DiameterRight . In_mm ( )
                                                      : 0 ;

                        currentResult . IsPreviousDiamGreater = previousDiameter . CompareTo ( step . Body . DiameterLeft . In_mm ( ) ) ;
                    }
                    else if ( prevStep == null && step . Body . StartCoordinate != 0 )
                    {
                        currentResult . IsPreviousDiamGreater = -1 ;
                    }

                    // Mirrors the previous-side logic at the right edge, with the shaft length
                    // standing in for coordinate 0.
                    if ( step . Body . EndCoordinate != shaftLength && nextStep != null )
                    {
                        double nextDiameter = step . Body . EndCoordinate == nextStep . Body . StartCoordinate
                                              ? nextStep . Body . DiameterLeft . In_mm ( )
                                              : 0 ;
                        currentResult . IsNextDiamGreater = nextDiameter . CompareTo ( step . Body . DiameterRight . In_mm ( ) ) ;
                    }
                    else if(nextStep == null && step . Body . EndCoordinate != shaftLength  )
                    {
                        currentResult . IsNextDiamGreater = -1 ;
                    }


                    currentResult . StepId = step . Id ;
                    result . Add ( currentResult ) ;
                }

                return result ;
            }

            // Compares with whatever neighbours exist and ignores both coordinates and gaps. The
            // first and last steps keep the external default of -1 on their open side.
            List<StepDimensionsResult> CheckExternal()
            {
                List<StepDimensionsResult> result = new List<StepDimensionsResult> ( ) ;
                foreach (var step in list)
                {
                    StepDimensionsResult currentResult = new StepDimensionsResult ( false ) ;
                    ShaftStepInput prevStep = step . Previous ;
                    ShaftStepInput nextStep = step . Next ;
                       if ( prevStep != null )
                        {
                            // A positive value means the previous step's right diameter is larger
                            // than this step's left diameter.
                            currentResult . IsPreviousDiamGreater = prevStep . Body . DiameterRight . In_mm ( )
                                                                               . CompareTo ( step . Body . DiameterLeft
                                                                                                  . In_mm ( ) ) ;
                        }

                        if ( nextStep != null )
                        {
                            currentResult . IsNextDiamGreater = nextStep . Body . DiameterLeft . In_mm ( )
                                                            . CompareTo ( step . Body . DiameterRight . In_mm ( ) ) ;
                        }

                        currentResult . StepId = step . Id ;
                        result . Add ( currentResult ) ;
                    
                }

                return result ;
            }

            return isInternal ? CheckInternal ( maxLength ) : CheckExternal ( ) ;
        }

        /// <summary>
        /// Maps a comparison of 1 to -1 and -1 to 1, and maps everything else, including 0 and any
        /// other magnitude, to 0.
        /// </summary>
        private int RelativeToPreviousStep( int compareResult )
        {
            if ( compareResult == 1 ) return -1 ;
            if ( compareResult == -1) return 1 ;
            return 0;
        }

        /// <summary>
        /// Holds one step's two neighbour comparisons, keyed by the step's id.
        /// </summary>
        internal class StepDimensionsResult
        {
            public int IsNextDiamGreater { get ; set ; }
            public int IsPreviousDiamGreater { get ; set ; }
            public int StepId { get ; set ; }

            /// <summary>
            /// External steps default both sides to -1 and internal steps to 1, so a side that is
            /// never compared reads as a smaller neighbour on the outside and a larger one on the
            /// inside.
            /// </summary>
            public StepDimensionsResult ( bool isInternal )
            {
                if ( !isInternal )
                {
                    IsNextDiamGreater     = -1 ;
                    IsPreviousDiamGreater = -1 ;
                }
                else
                {
                    IsNextDiamGreater     = 1 ;
                    IsPreviousDiamGreater = 1 ;
                }

            }
        }
    }
}
