/*
 * Fills shaft and hub keyway records in a KeyAssembly from the values held in a KeyTypeModelData:
 * axis offsets, rotations, lengths, widths, heights, edge treatment and lists of copy rotation
 * angles. The tangential shaft calculation picks its formulas by cutting tool kind and writes a
 * neighbouring pair of records plus the record at the given index. The cylindrical shaft
 * calculation writes one record. The hub entry point does nothing when no hub keyway is wanted.
 * Otherwise, for each hub keyway it runs a common step and then the step for the key type, which
 * can overwrite values the common step set, so that order matters. The common step also stores the
 * hub keyway sign in the model data, and the parallel and Woodruff steps read it back.
 */
using System;
using System.Threading.Tasks;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Key
{
    internal partial class KeyModelDataCalculation
    {
#region Shaft and Hub Keyway Data Calculation


        /// <summary>
        /// Calculates the shaft keyway data for tangential keyways.
        /// </summary>
        /// <param name="keyTypeModelData">The _key type model data.</param>
        /// <param name="keyAssembly">The _key assembly.</param>
        /// <param name="index">The index.</param>
        void ShaftTangentialKeywayDataCalculation(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
        {
            #region Data Initialization

            bool isShaftTangentialKeywayToBeWrappedAroundAWayout = false;

            // True only when shaft and hub are not co-directed and the hub is the positioning
            // master. The hub common step tests the mirror case, with the shaft as master. Only
            // the two tool kinds without a wayout apply this flag: they turn both keyways of the
            // pair by 180 minus the angle between tangential keys.
            bool isShaftAndHubDirectionRelationIsReversed = !keyTypeModelData.InfoModelData.AreShaftAndHubCoDirected &&
                                                                keyTypeModelData.GeneralModelData.KeyPositioningMaster == KeyPositioningMaster.Hub;


            #endregion

            // Each tool kind writes Z offset, Y offset and X rotation for the two records at index
            // / 2 and index / 2 + 1, and writes length, X offset, width and height for the record
            // at index. For example, index 2 positions records 1 and 2 and sizes record 2; index 0
            // positions records 0 and 1 and sizes record 0. ShaftKeyways must hold at least index
            // / 2 + 2 records and index + 1 records. A tool kind with no case skips the switch and
            // gets only the fields set after it.
            switch (keyTypeModelData.ShaftKeywayModelData.KeywayToolType)
            {
                case KeywayToolType.EndmillCutterWithoutWayout:

                    // Endmill keyways have no Z shift and sit on the shaft surface in Y, at half
                    // the shaft diameter. A diameter of 60 gives 30.
                    keyAssembly.ShaftKeyways[index / 2].ShaftKeywayZAxisTransition_shZAT = 0;
                    keyAssembly.ShaftKeyways[(index / 2) + 1].ShaftKeywayZAxisTransition_shZAT = 0;

                    keyAssembly.ShaftKeyways[index / 2].ShaftKeywayYAxisTransition_shYAT = (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD) / 2;
                    keyAssembly.ShaftKeyways[(index / 2) + 1].ShaftKeywayYAxisTransition_shYAT = (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD) / 2;

                    // The second keyway of the pair is turned further by the angle between
                    // tangential keys. The sign multiplies only the key rotation, not the added
                    // angle. Example: sign 1, key rotation 10, angle 120 gives 10 and 130.
                    keyAssembly.ShaftKeyways[index / 2].ShaftKeywayXAxisRotation_shXAR = keyTypeModelData.ShaftKeywayModelData.SignOfShaftKeyway * keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR;
                    keyAssembly.ShaftKeyways[(index / 2) + 1].ShaftKeywayXAxisRotation_shXAR = keyTypeModelData.ShaftKeywayModelData.SignOfShaftKeyway * keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR +
                                                                                                    keyTypeModelData.AssemblyModelData.AngleBetweenTangentialKeys_aTk;

                    // Adding the same 180 minus aTk to both keeps their spacing equal to aTk.
                    // Example: 10 and 130 with aTk 120 become 70 and 190.
                    if (isShaftAndHubDirectionRelationIsReversed)
                    {
                        keyAssembly.ShaftKeyways[index / 2].ShaftKeywayXAxisRotation_shXAR = keyAssembly.ShaftKeyways[index / 2].ShaftKeywayXAxisRotation_shXAR
                                            + (180.0 - keyTypeModelData.AssemblyModelData.AngleBetweenTangentialKeys_aTk);


                        keyAssembly.ShaftKeyways[(index / 2) + 1].ShaftKeywayXAxisRotation_shXAR = keyAssembly.ShaftKeyways[(index / 2) + 1].ShaftKeywayXAxisRotation_shXAR
                                            + (180.0 - keyTypeModelData.AssemblyModelData.AngleBetweenTangentialKeys_aTk);
                    }

                    if (isShaftTangentialKeywayToBeWrappedAroundAWayout)
                    {
                        keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL = keyTypeModelData.AssemblyModelData.KeyLength_kL * ApplicationConstants.DoubleNumber +
                            keyTypeModelData.KeyModelData.TangentialKeyOffset * ApplicationConstants.DoubleNumber + keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW * ApplicationConstants.DoubleNumber;

                        keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT = keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB -
                                                                                        (keyTypeModelData.AssemblyModelData.KeyLength_kL - keyTypeModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD) / 2;
                    }
                    else
                    {
                        // The key-based length is the key length, plus the absolute tangential
                        // offset times DoubleNumber, plus the keyway width times DoubleNumber.
                        // Math.Abs makes a negative offset lengthen the keyway by the same amount
                        // as a positive one.
                        keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL = keyTypeModelData.AssemblyModelData.KeyLength_kL +
                            Math.Abs(keyTypeModelData.KeyModelData.TangentialKeyOffset) * ApplicationConstants.DoubleNumber +
                                                                     keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW * ApplicationConstants.DoubleNumber;

                        // When the keyway is not tied to the key dimensions, the user-given shaft
                        // keyway length replaces the key-based value. It still gets the same width
                        // allowance added.
                        if (!keyTypeModelData.ShaftKeywayModelData.IsKeywaySameAsKeyDimentions)
                        {
                            keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL + keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW * ApplicationConstants.DoubleNumber;
                        }
                        // The keyway is centred along X at the shaft step length divided by
                        // DoubleNumber, whichever length formula was used.
                        keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT = keyTypeModelData.InfoModelData.ShaftStepLength / ApplicationConstants.DoubleNumber;
                    }


                    // Width is the keyway width times DoubleNumber, and the depth comes from the
                    // cutter tool height rather than from a key dimension.
                    keyAssembly.ShaftKeyways[index].ShaftKeywayWidth_shKWW = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW * ApplicationConstants.DoubleNumber;
                    keyAssembly.ShaftKeyways[index].ShaftKeywayHeight_shKWH = keyTypeModelData.ShaftKeywayModelData.CutterToolHeight_cTH;

                    // Clearing first keeps repeated calculations from piling up entries. The
                    // record ends with a single angle, the angle between tangential keys.
                    keyAssembly.ShaftKeyways[index].RotationAngles.Clear();
                    keyAssembly.ShaftKeyways[index].RotationAngles.Add(keyTypeModelData.AssemblyModelData.AngleBetweenTangentialKeys_aTk);
                    break;

                // With a wayout, both rotations are shifted back by 90 degrees. The sign
                // multiplies the whole sum, including the angle between keys, and no reversal
                // correction is applied. Example: sign -1, key rotation 10, aTk 120 gives -1 * (10
                // - 90) = 80 and -1 * (10 - 90 + 120) = -40.
                case KeywayToolType.EndmillCutterWithWayout:

                    keyAssembly.ShaftKeyways[index / 2].ShaftKeywayZAxisTransition_shZAT = 0;
                    keyAssembly.ShaftKeyways[(index / 2) + 1].ShaftKeywayZAxisTransition_shZAT = 0;

                    keyAssembly.ShaftKeyways[index / 2].ShaftKeywayYAxisTransition_shYAT = (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD) / 2;
                    keyAssembly.ShaftKeyways[(index / 2) + 1].ShaftKeywayYAxisTransition_shYAT = (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD) / 2;

                    keyAssembly.ShaftKeyways[index / 2].ShaftKeywayXAxisRotation_shXAR = keyTypeModelData.ShaftKeywayModelData.SignOfShaftKeyway *
                                                                                            (keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR - 90.00);
                    keyAssembly.ShaftKeyways[(index / 2) + 1].ShaftKeywayXAxisRotation_shXAR = keyTypeModelData.ShaftKeywayModelData.SignOfShaftKeyway *
                                                                                                    (keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR - 90.00 +
                                                                                                    keyTypeModelData.AssemblyModelData.AngleBetweenTangentialKeys_aTk);

                    // Length adds the signed tangential offset (no Math.Abs here), the width
                    // allowance and the key offset against the base, then subtracts half the
                    // excess of key length over hub length at shaft diameter. For example, key
                    // length 100 and hub length 80 subtract (100 - 80) / 2 = 10.
                    keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL = keyTypeModelData.AssemblyModelData.KeyLength_kL + keyTypeModelData.KeyModelData.TangentialKeyOffset +
                                                                                keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW * ApplicationConstants.DoubleNumber +
                                                                                keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB -
                                                                                (keyTypeModelData.AssemblyModelData.KeyLength_kL - keyTypeModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD) / 2;

                    // This reads the length just written, so the length must be set first. The X
                    // offset is half that length minus one keyway width. For example, length 126
                    // and width 8 give 63 - 8 = 55.
                    keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT = (keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL / 2) - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW;

                    keyAssembly.ShaftKeyways[index].ShaftKeywayWidth_shKWW = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW * ApplicationConstants.DoubleNumber;
                    keyAssembly.ShaftKeyways[index].ShaftKeywayHeight_shKWH = keyTypeModelData.ShaftKeywayModelData.CutterToolHeight_cTH;
                    break;


                // Face cutter records are shifted in Z by minus the keyway width. In Y they go to
                // opposite sides by half the cutter diameter: a cutter of 50 puts the first at -25
                // and the second at 25.
                case KeywayToolType.FaceCutterWithoutWayout:

                    keyAssembly.ShaftKeyways[index / 2].ShaftKeywayZAxisTransition_shZAT = -keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW;
                    keyAssembly.ShaftKeyways[(index / 2) + 1].ShaftKeywayZAxisTransition_shZAT = -keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW;

                    keyAssembly.ShaftKeyways[index / 2].ShaftKeywayYAxisTransition_shYAT = -(keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD) / 2;
                    keyAssembly.ShaftKeyways[(index / 2) + 1].ShaftKeywayYAxisTransition_shYAT = (keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD) / 2;

                    keyAssembly.ShaftKeyways[index / 2].ShaftKeywayXAxisRotation_shXAR = keyTypeModelData.ShaftKeywayModelData.SignOfShaftKeyway * keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR;
                    keyAssembly.ShaftKeyways[(index / 2) + 1].ShaftKeywayXAxisRotation_shXAR = keyTypeModelData.ShaftKeywayModelData.SignOfShaftKeyway * keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR +
                                                                                                    keyTypeModelData.AssemblyModelData.AngleBetweenTangentialKeys_aTk;

                    if (isShaftAndHubDirectionRelationIsReversed)
                    {
                        keyAssembly.ShaftKeyways[index / 2].ShaftKeywayXAxisRotation_shXAR = keyAssembly.ShaftKeyways[index / 2].ShaftKeywayXAxisRotation_shXAR
                                            + (180.0 - keyTypeModelData.AssemblyModelData.AngleBetweenTangentialKeys_aTk);

                        keyAssembly.ShaftKeyways[(index / 2) + 1].ShaftKeywayXAxisRotation_shXAR = keyAssembly.ShaftKeyways[(index / 2) + 1].ShaftKeywayXAxisRotation_shXAR
                                            + (180.0 - keyTypeModelData.AssemblyModelData.AngleBetweenTangentialKeys_aTk);
                    }

                    if (isShaftTangentialKeywayToBeWrappedAroundAWayout)
                    {
                        keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL = keyTypeModelData.AssemblyModelData.KeyLength_kL * ApplicationConstants.DoubleNumber +
                            keyTypeModelData.KeyModelData.TangentialKeyOffset * ApplicationConstants.DoubleNumber + keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD;

                        keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT = keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB - (keyTypeModelData.AssemblyModelData.KeyLength_kL - keyTypeModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD) / 2;
                    }
                    else
                    {
                        // The same key-based length as the endmill case, except that the full
                        // cutter diameter replaces the width allowance.
                        keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL = keyTypeModelData.AssemblyModelData.KeyLength_kL +
                               Math.Abs(keyTypeModelData.KeyModelData.TangentialKeyOffset) * ApplicationConstants.DoubleNumber + keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD;

                        // A length not tied to the key again comes from the user value, extended
                        // by one cutter diameter.
                        if (!keyTypeModelData.ShaftKeywayModelData.IsKeywaySameAsKeyDimentions)
                        {
                            keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL + keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD;
                        }

                        keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT = keyTypeModelData.InfoModelData.ShaftStepLength / ApplicationConstants.DoubleNumber;

                        // Only this branch stores the cutter diameter on the record. The face
                        // cutter case with a wayout leaves whatever value the record already held.
                        keyAssembly.ShaftKeyways[index].CutterToolDiameter = keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD;
                    }


                    // Width is the cutter diameter, and height is four times the key height. For
                    // example, key height 7 gives a height of 28.
                    keyAssembly.ShaftKeyways[index].ShaftKeywayWidth_shKWW = keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD;
                    keyAssembly.ShaftKeyways[index].ShaftKeywayHeight_shKWH = keyTypeModelData.AssemblyModelData.KeyHeight_kH * 4.00;

                    keyAssembly.ShaftKeyways[index].RotationAngles.Clear();
                    keyAssembly.ShaftKeyways[index].RotationAngles.Add(keyTypeModelData.AssemblyModelData.AngleBetweenTangentialKeys_aTk);
                    break;

                // Positions match the face cutter case without a wayout. As in the endmill wayout
                // case, the sign multiplies the sum with the angle between keys, and no reversal
                // correction is applied.
                case KeywayToolType.FaceCutterWithWayout:

                    keyAssembly.ShaftKeyways[index / 2].ShaftKeywayZAxisTransition_shZAT = -keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW;
                    keyAssembly.ShaftKeyways[(index / 2) + 1].ShaftKeywayZAxisTransition_shZAT = -keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW;

                    keyAssembly.ShaftKeyways[index / 2].ShaftKeywayYAxisTransition_shYAT = -(keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD) / 2;
                    keyAssembly.ShaftKeyways[(index / 2) + 1].ShaftKeywayYAxisTransition_shYAT = (keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD) / 2;

                    keyAssembly.ShaftKeyways[index / 2].ShaftKeywayXAxisRotation_shXAR = keyTypeModelData.ShaftKeywayModelData.SignOfShaftKeyway * keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR;
                    keyAssembly.ShaftKeyways[(index / 2) + 1].ShaftKeywayXAxisRotation_shXAR = keyTypeModelData.ShaftKeywayModelData.SignOfShaftKeyway *
                                                                                                (keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR +
                                                                                                    keyTypeModelData.AssemblyModelData.AngleBetweenTangentialKeys_aTk);

                    // Same structure as the endmill wayout length, with the cutter diameter in
                    // place of the width allowance.
                    keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL = keyTypeModelData.AssemblyModelData.KeyLength_kL + keyTypeModelData.KeyModelData.TangentialKeyOffset +
                                                                                    keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD +
                                                                                    keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB -
                                                                                    (keyTypeModelData.AssemblyModelData.KeyLength_kL - keyTypeModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD) / 2;

                    // The X offset is half the computed length less half the cutter diameter, so
                    // the length must be set first. For example, length 150 and cutter 50 give 75
                    // - 25 = 50.
                    keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT = (keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL / 2) -
                                                                                        (keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD / 2);

                    keyAssembly.ShaftKeyways[index].ShaftKeywayWidth_shKWW = keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD;
                    keyAssembly.ShaftKeyways[index].ShaftKeywayHeight_shKWH = keyTypeModelData.AssemblyModelData.KeyHeight_kH * 4.00;
                    break;
            }

            // These four fields are set on the record at index for every tool kind, including one
            // with no case in the switch.
            keyAssembly.ShaftKeyways[index].StandardForTangentialKey = keyTypeModelData.GeneralModelData.StandardForTangentialKey;
            keyAssembly.ShaftKeyways[index].KeywayToolType = keyTypeModelData.ShaftKeywayModelData.KeywayToolType;
            keyAssembly.ShaftKeyways[index].ShaftKeyWayEdgeType = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayEdgeType;
            keyAssembly.ShaftKeyways[index].ShaftKeywayFacetValue = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayEdgeRemovalValue_shKERV;
        }


        /// <summary>
        /// Processes the shaft keyway data for cylindrical keyways
        /// </summary>
        /// <param name="keyTypeModelData">The _key type model data.</param>
        /// <param name="keyAssembly">The _key assembly.</param>
        /// <param name="index">The index.</param>
        void ShaftCylindricalKeywayDataCalculation(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
        {
            // Unlike the tangential case, only the record at index is written, and its rotation
            // steps with the index.
            keyAssembly.ShaftKeyways[index].StandardForCylindricalKey = keyTypeModelData.GeneralModelData.StandardForCylindricalKey;
            keyAssembly.ShaftKeyways[index].KeywayToolType = keyTypeModelData.ShaftKeywayModelData.KeywayToolType;
            keyAssembly.ShaftKeyways[index].ShaftKeywayHeight_shKWH = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1;
            keyAssembly.ShaftKeyways[index].ShaftKeywayWidth_shKWW = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW;
            // The length is extended by the assembly width times tan 30°, about 0.577 of the
            // width, plus 0.2. For example, keyway length 40 and width 10 give 40 + 5.77 + 0.2 =
            // 45.97.
            keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL +
                                                                        keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW * Math.Tan(Utilities.ToRadians(30.00)) + 0.2;

            //Shaft Keyway Modifications
            keyAssembly.ShaftKeyways[index].ShaftKeyWayEdgeType = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayEdgeType;
            keyAssembly.ShaftKeyways[index].ShaftKeywayFacetValue = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayEdgeRemovalValue_shKERV;

            // The X offset uses half the unextended keyway length, so the extension added above is
            // not split evenly about this point.
            keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL / 2;
            keyAssembly.ShaftKeyways[index].ShaftKeywayYAxisTransition_shYAT = 0;
            // sqrt(D² - h²) / 2 is the distance from the axis to a chord of length h in a circle
            // of diameter D. Half the key height is then subtracted. Example: D 20 and h 12 give
            // sqrt(400 - 144) / 2 = 8, minus 6, which is 2. A key height above the shaft diameter
            // makes Math.Sqrt return NaN.
            keyAssembly.ShaftKeyways[index].ShaftKeywayZAxisTransition_shZAT = ((Math.Sqrt(Math.Pow(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD, 2) -
                                                                                      Math.Pow(keyTypeModelData.AssemblyModelData.KeyHeight_kH, 2))) / 2) -
                                                                                     keyTypeModelData.AssemblyModelData.KeyHeight_kH / 2;

            keyAssembly.ShaftKeyways[index].ShaftKeywayYAxisTransition_shYAT = 0;
            // Each keyway index adds one step of AngleBetweenKeyAssembles before the sign is
            // applied. For example, key rotation 0, step 120 and index 2 give 240 times the sign.
            keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisRotation_shXAR = keyTypeModelData.ShaftKeywayModelData.SignOfShaftKeyway * (keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR +
                                                                            keyTypeModelData.AssemblyModelData.AngleBetweenKeyAssembles * index);

            keyAssembly.ShaftKeyways[index].ShaftKeywayZAxisRotation_shZAR = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayZRotation_shKZR;
            // The side face offset is the Z offset above minus half the shaft diameter. With D 20
            // and h 12 it is 2 - 10 = -8.
            keyAssembly.ShaftKeyways[index].ShaftKeywayOffsetFromSideFace_shKOfSF = ((Math.Sqrt(Math.Pow(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD, 2) -
                                                                                        Math.Pow(keyTypeModelData.AssemblyModelData.KeyHeight_kH, 2))) / 2) -
                                                                                        keyTypeModelData.AssemblyModelData.KeyHeight_kH / 2 - keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2;

            keyAssembly.ShaftKeyways[index].ShaftKeywayTangentOffset_shKTO = 0;
            // This copies the X rotation computed above, so that rotation must be set first.
            keyAssembly.ShaftKeyways[index].ShaftKeywayAngleOfRotation_shKAR = keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisRotation_shXAR;

            keyAssembly.ShaftKeyways[index].ShaftKeywayMinGap_shKMG = 0;

            // Clearing keeps repeated calculations from appending duplicate angles.
            keyAssembly.ShaftKeyways[index].RotationAngles.Clear();

            // Starting at 1 adds one angle for each record after the first, sized by the array
            // length. Example: three records, step 120 and sign 1 give 120 and 240.
            for (int currentIndex = 1; currentIndex < keyAssembly.ShaftKeyways.Length; currentIndex++)
            {
                keyAssembly.ShaftKeyways[index].RotationAngles.Add(keyTypeModelData.ShaftKeywayModelData.SignOfShaftKeyway *
                    keyTypeModelData.AssemblyModelData.AngleBetweenKeyAssembles * currentIndex);
            }

        }


        /// <summary>
        /// Hub Keyway Data Calculation.
        /// </summary>
        public void HubKeywayDataCalcualation(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly)
        {
            // When no hub keyway is requested, the hub records and the stored hub sign are left as
            // they were.
            if (!keyTypeModelData.GeneralModelData.IsHubKeywayToBeCreated)
            {
                return;
            }

            // The count comes from numberOfHubKeyways and must not exceed the HubKeyways array
            // length. The common step runs first because the type steps overwrite some of its
            // values, such as the Y rotation.
            for (int index = 0; index < keyAssembly.numberOfHubKeyways; index++)
            {
                HubCommonKeywayDataCalculation(keyTypeModelData, keyAssembly, index);

                // A key type with no case here gets only the common hub data.
                switch (keyTypeModelData.GeneralModelData.KeyType)
                {
                    case KeyType.Parallel:
                        HubParallelKeywayDataCalculation(keyTypeModelData, keyAssembly, index);
                        break;

                    case KeyType.Woodruff:
                        HubWoodruffKeywayDataCalculation(keyTypeModelData, keyAssembly, index);
                        break;

                    case KeyType.Taper:
                        HubTaperKeywayDataCalculation(keyTypeModelData, keyAssembly, index);
                        break;

                    case KeyType.Tangential:
                        HubTangentialKeywayDataCalculation(keyTypeModelData, keyAssembly, index);
                        break;

                    case KeyType.Cylindrical:
                        HubCylindricalKeywayDataCalculation(keyTypeModelData, keyAssembly, index);
                        break;
                }
            }
        }

        void HubCommonKeywayDataCalculation(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
        {
            keyAssembly.HubKeyways[index].KeyType = keyTypeModelData.GeneralModelData.KeyType;
            // The tool type is taken from the shaft keyway model data, so hub and shaft records
            // share it.
            keyAssembly.HubKeyways[index].KeywayToolType = keyTypeModelData.ShaftKeywayModelData.KeywayToolType;

            // The length adds four times the key height times the tangent of the absolute shaft
            // slope, plus a fixed insurance length. Example: key height 8 with a 45° slope adds
            // 32; zero slope adds nothing beyond the insurance length. The absolute value makes a
            // negative slope lengthen the keyway the same way.
            keyAssembly.HubKeyways[index].HubKeywayLength_hKWL
                            = keyTypeModelData.HubKeywayModelData.HubKeywayLength_hKL + (4.00) *
                                 keyTypeModelData.AssemblyModelData.KeyHeight_kH * Math.Tan(Utilities.ToRadians(Math.Abs(keyTypeModelData.AssemblyModelData.ShaftSlopeAngle_shSA))) +
                                    KeysCommonConstants.InsuranceKeywayLength;


            keyAssembly.HubKeyways[index].HubKeyWayEdgeType = keyTypeModelData.HubKeywayModelData.HubKeywayEdgeType;
            keyAssembly.HubKeyways[index].HubKeywayFacetValue = keyTypeModelData.HubKeywayModelData.HubKeywayEdgeRemovalValue_hKERV;

            // Rotation and transition
            keyAssembly.HubKeyways[index].HubKeywayXAxisTransition_hXAT = keyTypeModelData.HubKeywayModelData.HubKeywayLength_hKL / 2;
            // The parallel and Woodruff steps keep or replace this slope according to the key
            // direction binding.
            keyAssembly.HubKeyways[index].HubKeywayYAxisRotation_hYAR = keyTypeModelData.AssemblyModelData.ShaftSlopeAngle_shSA;

            // This field and the bore, surface, binding, diameter, length and offset data below
            // are written to the first hub record on every pass. They therefore hold assembly-wide
            // hub data once, whatever the number of hub keyways.
            keyAssembly.HubKeyways[0].HubKeywayModification = KeyModification.Right;

            keyAssembly.HubKeyways[index].HubKeywayOffsetFromEndFace_hKOfEF = 0;

            keyAssembly.HubKeyways[index].IsBoreCreated = keyTypeModelData.AssemblyModelData.IsBoreCreated;

            keyAssembly.HubKeyways[0].TypeOfConnectedSurface = keyTypeModelData.AssemblyModelData.TypeOfConnectedHubSurface;

            keyAssembly.HubKeyways[0].KeyDirectionBinding = keyTypeModelData.AssemblyModelData.KeyDirectionBinding;
            keyAssembly.HubKeyways[0].ShaftDiameter_shD = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD;
            keyAssembly.HubKeyways[0].HubBoreDiameter_hBD = keyTypeModelData.AssemblyModelData.HubBoreDiameter_hBD;
            keyAssembly.HubKeyways[0].HubBoreDiameter2_hBD2 = keyTypeModelData.AssemblyModelData.HubBoreDiameter2_hBD2;
            keyAssembly.HubKeyways[0].HubLength_hL = keyTypeModelData.InfoModelData.HubLength;

            keyAssembly.HubKeyways[0].HubOffset_hO = keyTypeModelData.AssemblyModelData.HubOffset_hO;
            keyAssembly.HubKeyways[0].HubConstructionOuterDiameter = keyTypeModelData.HubKeywayModelData.HubOuterDiameter;

            // Mirrors the shaft-side test: the relation counts as reversed when shaft and hub are
            // not co-directed and the shaft is the positioning master.
            bool isShaftAndHubDirectionRelationIsReversed = !keyTypeModelData.InfoModelData.AreShaftAndHubCoDirected &&
                                                            keyTypeModelData.GeneralModelData.KeyPositioningMaster == KeyPositioningMaster.Shaft;

            // The sign is stored in the model data rather than on a record. The type steps read it
            // to flip hub rotations and their copy angles, so this line must run before them.
            keyTypeModelData.HubKeywayModelData.SignOfHubKeyway = isShaftAndHubDirectionRelationIsReversed ? -1 : 1;
        }

        void HubParallelKeywayDataCalculation(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
        {
            // A parallel hub keyway spans the shaft depth t1 plus the hub depth t2. Its Z offset
            // starts t1 below the shaft surface, at the shaft diameter divided by DoubleNumber.
            keyAssembly.HubKeyways[index].StandardForParallelKey = keyTypeModelData.GeneralModelData.StandardForParallelKey;

            keyAssembly.HubKeyways[index].HubKeywayWidth_hKWW = keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW;

            keyAssembly.HubKeyways[index].HubKeywayHeight_hKWH = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 + keyTypeModelData.HubKeywayModelData.HubKeywayHeight_ht2;

            keyAssembly.HubKeyways[index].HubKeywayZAxisTransition_hZAT = -keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 + keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / ApplicationConstants.DoubleNumber;
            keyAssembly.HubKeyways[index].HubKeywayYAxisTransition_hYAT = 0;

            // The rotation is the key rotation plus one assembly step per index, minus the angle
            // between shaft and hub Z axes, times the hub sign. Example: sign 1, rotation 0, step
            // 90, index 1, axis angle 30 gives 60.
            keyAssembly.HubKeyways[index].HubKeywayXAxisRotation_hXAR = keyTypeModelData.HubKeywayModelData.SignOfHubKeyway *
                                                            (keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR + keyTypeModelData.AssemblyModelData.AngleBetweenKeyAssembles * index -
                                                            keyTypeModelData.AssemblyModelData.AngleBetweenShaftAndHubZAxes);

            keyAssembly.HubKeyways[index].HubKeywayZAxisRotation_hZAR = 0;
            // The side face offset of minus t1 matches the Z offset, which is also measured down
            // from the shaft surface.
            keyAssembly.HubKeyways[index].HubKeywayOffsetFromSideFace_hKOfSF = -keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1;

            keyAssembly.HubKeyways[index].HubKeywayTangentOffset_hKTO = 0;
            // This copies the X rotation computed above, so that rotation must be set first.
            keyAssembly.HubKeyways[index].HubKeywayAngleOfRotation_hKAR = keyAssembly.HubKeyways[index].HubKeywayXAxisRotation_hXAR;

            keyAssembly.HubKeyways[index].HubKeywayMinGap_hKMG = 0;

            keyAssembly.HubKeyways[index].RotationAngles.Clear();

            // The loop is sized by the HubKeyways array length, not by numberOfHubKeyways. It adds
            // one signed multiple of the assembly step for each further record after the first.
            for (int currentIndex = 1; currentIndex < keyAssembly.HubKeyways.Length; currentIndex++)
            {
                keyAssembly.HubKeyways[index].RotationAngles.Add(keyTypeModelData.HubKeywayModelData.SignOfHubKeyway * keyTypeModelData.AssemblyModelData.AngleBetweenKeyAssembles * currentIndex);
            }

            // This overrides the slope angle set in the common step. A straight key binding
            // keeps the key along the axis and ignores the shaft slope.
            if (keyTypeModelData.AssemblyModelData.KeyDirectionBinding == KeyDirectionBinding.ToAxis)
            {
                keyAssembly.HubKeyways[index].HubKeywayYAxisRotation_hYAR = 0;
            }
            else
            {
                // The X offset is shifted by half the keyway height times the sine of the slope.
                // For example, height 10 at 30° adds 2.5. Because the value is added with +=, it
                // relies on the common step having just reset the X offset.
                keyAssembly.HubKeyways[index].HubKeywayYAxisRotation_hYAR = keyTypeModelData.AssemblyModelData.ShaftSlopeAngle_shSA;
                keyAssembly.HubKeyways[index].HubKeywayXAxisTransition_hXAT += keyAssembly.HubKeyways[index].HubKeywayHeight_hKWH *
                    Math.Sin(GeneralUtils.Utils.DegreeToRadians(keyTypeModelData.AssemblyModelData.ShaftSlopeAngle_shSA)) / 2;
            }
        }

        void HubWoodruffKeywayDataCalculation(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
        {
            // The width comes from the hub keyway width in the model data, not from the assembly
            // width used for parallel keys. The height and Z offset follow the same t1 + t2 and
            // shaft-surface rule as the parallel step.
            keyAssembly.HubKeyways[index].StandardForWoodruffKey = keyTypeModelData.GeneralModelData.StandardForWoodruffKey;
            keyAssembly.HubKeyways[index].HubKeywayWidth_hKWW = keyTypeModelData.HubKeywayModelData.HubKeywayWidth_hkwW;
            keyAssembly.HubKeyways[index].HubKeywayHeight_hKWH = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 + keyTypeModelData.HubKeywayModelData.HubKeywayHeight_ht2;

            keyAssembly.HubKeyways[index].HubKeywayZAxisTransition_hZAT = -keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 + keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2;
            keyAssembly.HubKeyways[index].HubKeywayYAxisTransition_hYAT = 0;

            // No per-index step is added here, so every Woodruff hub keyway gets the same
            // rotation: the key rotation minus the angle between shaft and hub Z axes, times the
            // hub sign.
            keyAssembly.HubKeyways[index].HubKeywayXAxisRotation_hXAR = keyTypeModelData.HubKeywayModelData.SignOfHubKeyway *
                                                                        (keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR -
                                                                        keyTypeModelData.AssemblyModelData.AngleBetweenShaftAndHubZAxes);

            if (keyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.UsingNativeCommand)
            {
                keyAssembly.HubKeyways[index].HubKeywayZAxisRotation_hZAR = 90;
            }
            else
            {
                keyAssembly.HubKeyways[index].HubKeywayZAxisRotation_hZAR = 90;
            }

            keyAssembly.HubKeyways[index].HubKeywayOffsetFromSideFace_hKOfSF = -keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1;

            // Same binding rule as the parallel step: binding to the axis drops the slope.
            // Otherwise the slope is kept and the X offset is shifted by half the height times its
            // sine.
            if (keyTypeModelData.AssemblyModelData.KeyDirectionBinding == KeyDirectionBinding.ToAxis)
            {
                keyAssembly.HubKeyways[index].HubKeywayYAxisRotation_hYAR = 0;
            }
            else
            {
                keyAssembly.HubKeyways[index].HubKeywayYAxisRotation_hYAR = keyTypeModelData.AssemblyModelData.ShaftSlopeAngle_shSA;
                keyAssembly.HubKeyways[index].HubKeywayXAxisTransition_hXAT += keyAssembly.HubKeyways[index].HubKeywayHeight_hKWH *
                                                                                    Math.Sin(Utils.DegreeToRadians(keyTypeModelData.AssemblyModelData.ShaftSlopeAngle_shSA)) / 2;
            }
        }


#endregion
    }
}
