/*
 * Computes the output parameters for one key from the geometry, placement and bore settings held
 * on this partial class. CalculationKeyOutParameters first fixes verticalPlaneDiameter, then
 * dispatches on KeyType to a per-type routine that fills a fresh KeyOutParameters. Every result
 * then passes through the same hub-bore step. Rotations, translations and prototype variables are
 * copied onto it last.
 */
namespace TFlex.Gears.Plugin.Key
{
    internal partial class Key
    {
        /// <summary>
        /// Reset on each CalculationKeyOutParameters call to the smaller of KeyAssemblyWidth_kAW
        /// and KeyHeight_kH. For example, width 8 and height 7 give 7, and equal values give the
        /// height. As a field, it keeps that value after the call returns.
        /// </summary>
        internal double verticalPlaneDiameter;

        internal double KeyNominalWidth_kNW { get; set; }
        internal double KeyFootFacetHeight_kFFH { get; set; }
        internal double KeyHeadHeight_kHH { get; set; }
        internal double KeyHeadFacetAngle { get; set; }
        internal double KeyFacetValue { get; set; }
        internal double KeyOppositeFacetValue { get; set; }
        internal double KeyPlanarOffset_kPO { get; set; }
        internal double KeyXAxisTransition_kXAT { get; set; }
        internal double KeyYAxisTransition_kYAT { get; set; }
        internal double KeyZAxisTransition_kZAT { get; set; }
        internal double KeyXAxisRotation_kXAR { get; set; }
        internal double KeyYAxisRotation_kYAR { get; set; }
        internal double KeyZAxisRotation_kZAR { get; set; }
        internal double MiddleDiameter { get; set; }
        internal double Elevation { get; set; }
        internal double FootRadius { get; set; }
        internal double TangentialKeyXOffset { get; set; }
        internal double HubConstructionOuterDiameter { get; set; }
        internal double KeyBoreMainDiameter_kBMD { get; set; }
        internal double KeyBoreBoltHeadDiameter_kBBHD { get; set; }
        internal double KeyBoreBoltHeadHeight_kBBHH { get; set; }
        internal double KeyThreadedBoreDiameter_kTBD { get; set; }
        internal double KeyThreadedBoreThreadLength_kTBTL { get; set; }
        internal double KeyBlindBoreDiameter_kBBD { get; set; }
        internal double KeyBlindBoreHeight_kBBH { get; set; }
        internal double KeyBoreOneXPosition_kB1P { get; set; }
        internal double KeyBoreTwoXPosition_kB2P { get; set; }
        internal double KeyBoreThreeXPosition_kB3P { get; set; }

        internal KeyModification KeyModification { get; set; }
        internal bool IsKeyReversed { get; set; }

        public double KeyXGravityCoordinateForShaft { get; set; }
        public double KeyYGravityCoordinateForShaft { get; set; }
        public double KeyPressureAreaForShaft { get; set; }
        public double KeyXGravityCoordinateForHub { get; set; }
        public double KeyYGravityCoordinateForHub { get; set; }
        public double KeyPressureAreaForHub { get; set; }

        /// <summary>
        /// Returns a new KeyOutParameters on every call, so earlier results are never modified;
        /// only verticalPlaneDiameter is left changed on the instance.
        /// </summary>
        public KeyOutParameters CalculationKeyOutParameters()
        {
            // Set before the switch so the value belongs to the current inputs rather than a
            // previous call.
            if (KeyAssemblyWidth_kAW < KeyHeight_kH) verticalPlaneDiameter = KeyAssemblyWidth_kAW;
            else verticalPlaneDiameter = KeyHeight_kH;
            KeyOutParameters keyOutParameters = new KeyOutParameters();

            // A KeyType outside these five cases fills no type-specific values, but the result
            // still receives the hub-bore step, placement values and prototype variables below.
            switch (KeyType)
            {
                case KeyType.Parallel:
                    CalculationParallelKeyOutParameters(keyOutParameters);
                    break;
                case KeyType.Woodruff:
                    CalculationWoodruffKeyOutParameters(keyOutParameters);
                    break;
                case KeyType.Taper:
                    CalculationTaperKeyOutParameters(keyOutParameters);
                    break;
                case KeyType.Tangential:
                    CalculationTangentialKeyOutParameters(keyOutParameters);
                    break;
                case KeyType.Cylindrical:
                    CalculationCylindricalKeyOutParameters(keyOutParameters);
                    break;
            }
            // Runs after the type-specific routine for every key type, whatever case was taken.
            SetHiddenRotationBodyForHubBorePlane(keyOutParameters);

            keyOutParameters.KeyXAxisRotation = KeyXAxisRotation_kXAR;
            keyOutParameters.KeyYAxisRotation = KeyYAxisRotation_kYAR;
            keyOutParameters.KeyZAxisRotation = KeyZAxisRotation_kZAR;
            // The kXAT/kYAT/kZAT "Transition" inputs are copied unchanged into the "Translation"
            // outputs.
            keyOutParameters.KeyXAxisTranslation = KeyXAxisTransition_kXAT;
            keyOutParameters.KeyYAxisTranslation = KeyYAxisTransition_kYAT;
            keyOutParameters.KeyZAxisTranslation = KeyZAxisTransition_kZAT;
            keyOutParameters.KeyPrototypeVariables = SetKeyPrototypeVariables();
            return keyOutParameters;
        }
    }
}
