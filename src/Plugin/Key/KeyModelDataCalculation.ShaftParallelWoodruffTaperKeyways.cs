/*
 * Fills the ShaftKeyways[index] entry of a KeyAssembly with the data used to build a shaft keyway:
 * its size, its X and Z transitions, its rotations and offsets, and, for Woodruff and taper keys,
 * copied standards and edge settings. Each method reads only from KeyTypeModelData and writes only
 * to that one entry, so index must already address an existing keyway. The three parallel-key
 * methods each handle one cutter type. The Woodruff method fills its entry in one pass. The taper
 * method first sets the fields common to all cutters, then switches on KeywayToolType to one of
 * four cutter methods, which overwrite height, width and length and set the X transition.
 */
using System;

namespace TFlex.Gears.Plugin.Key
{
    internal partial class KeyModelDataCalculation
    {
        /// <summary>
        /// ParallelKeywayDataCalculation. Данные для создания паза вала, концевая фреза с выходом.
        /// </summary>
        private void ShaftParallelKeywayDataCalculationEndmillCutterWithWayout(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
        {
            // With an end mill, the keyway height is the cutter tool height and the width is the
            // key assembly width.
            keyAssembly.ShaftKeyways[index].ShaftKeywayHeight_shKWH = keyTypeModelData.ShaftKeywayModelData.CutterToolHeight_cTH;
            keyAssembly.ShaftKeyways[index].ShaftKeywayWidth_shKWW = keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW;
            // Length starts from the prototype length; a partial keyway is then shortened by the
            // key offset against base, e.g. prototype 50 and kOB 8 give 42.
            keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayPrototypeLength;

            if (keyTypeModelData.ShaftKeywayModelData.IsKeywayPartial)
            {
                keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL -= keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
            }

            // Uses the model's ShaftKeywayLength_shKL, not the length written just above, so
            // partial shortening does not move this position; e.g. shKL 40 and kAW 12 give 20 - 3
            // = 17.
            keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL / 2 - keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 4;

            // When the key is bound to the surface, X grows by sht1 times the sine of the slope
            // angle, which is given in degrees and converted first; e.g. sht1 5 at 30 degrees adds
            // 2.5, and zero slope adds nothing.
            if (keyTypeModelData.AssemblyModelData.KeyDirectionBinding == KeyDirectionBinding.ToSurface)
            {
                keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT += keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 * Math.Sin(Utilities.ToRadians(keyTypeModelData.AssemblyModelData.ShaftSlopeAngle_shSA));
            }

            // The offset is the key offset against base whether or not the keyway is partial.
            keyAssembly.ShaftKeyways[index].ShaftKeywayOffset_shKWO = keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
        }

        /// <summary>
        /// ParallelKeywayDataCalculation. Данные для создания паза вала, дисковая фреза без выхода.
        /// </summary>
        private void ShaftParallelKeywayDataCalculationFaceCutterWithoutWayout(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
        {
            // For a face cutter, height takes the key assembly width and width takes the cutter
            // diameter, the reverse of the end-mill case.
            keyAssembly.ShaftKeyways[index].ShaftKeywayHeight_shKWH = keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW;
            keyAssembly.ShaftKeyways[index].ShaftKeywayWidth_shKWW = keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD;
            // Adds one cutter diameter to the keyway length, e.g. shKL 40 and cTD 20 give 60.
            keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL + keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD;

            // Partial keyways here are shortened by the shaft keyway offset against base (shKOB),
            // whereas the with-wayout variant subtracts the key offset kOB.
            if (keyTypeModelData.ShaftKeywayModelData.IsKeywayPartial)
            {
                keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL -= keyTypeModelData.ShaftKeywayModelData.ShaftKeywayOffsetAgaistBase_shKOB;
            }

            // Reads the length written above, so it must stay after the partial adjustment; e.g.
            // length 60, shKOB 5, cTD 20 give 30 + 5 - 10 = 25, and a partial keyway (length 55)
            // gives 22.5.
            keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT = keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL / 2 + keyTypeModelData.ShaftKeywayModelData.ShaftKeywayOffsetAgaistBase_shKOB - keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD / 2;

            if (keyTypeModelData.AssemblyModelData.KeyDirectionBinding == KeyDirectionBinding.ToSurface)
            {
                // Same surface-binding shift by sht1 times the sine of the slope angle as in the
                // end-mill method.
                keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT += keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 * Math.Sin(Utilities.ToRadians(keyTypeModelData.AssemblyModelData.ShaftSlopeAngle_shSA));
            }
        }

        /// <summary>
        /// WithWayout
        /// </summary>
        private void ShaftParallelKeywayDataCalculationFaceCutterWithWayout(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
        {
            // Height, width and length are set as in the face-cutter method without wayout.
            keyAssembly.ShaftKeyways[index].ShaftKeywayHeight_shKWH = keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW;
            keyAssembly.ShaftKeyways[index].ShaftKeywayWidth_shKWW = keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD;
            keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL + keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD;

            // Partial shortening subtracts the key offset kOB here, not shKOB.
            if (keyTypeModelData.ShaftKeywayModelData.IsKeywayPartial)
            {
                keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL -= keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
            }

            // Unlike the without-wayout case, no base offset is added: length 60 and cTD 20 give
            // 30 - 10 = 20.
            keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT = keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL / 2 - keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD / 2;

            if (keyTypeModelData.AssemblyModelData.KeyDirectionBinding == KeyDirectionBinding.ToSurface)
            {
                keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT += keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 * Math.Sin(Utilities.ToRadians(keyTypeModelData.AssemblyModelData.ShaftSlopeAngle_shSA));
            }

            // Recorded after the position so the builder also gets the key offset against base.
            keyAssembly.ShaftKeyways[index].ShaftKeywayOffset_shKWO = keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
        }

        /// <summary>
        /// WoodruffKeywayDataCalculation. Данные для создания паза вала, сегментная шпонка.
        /// </summary>
        private void ShaftWoodruffKeywayDataCalculation(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
        {
            // Standard, tool type, edge type and edge removal value are copied unchanged from the
            // model data.
            keyAssembly.ShaftKeyways[index].StandardForWoodruffKey = keyTypeModelData.GeneralModelData.StandardForWoodruffKey;
            keyAssembly.ShaftKeyways[index].KeywayToolType = keyTypeModelData.ShaftKeywayModelData.KeywayToolType;
            // Height is twice the shaft keyway depth sht1, e.g. sht1 6 gives 12.
            keyAssembly.ShaftKeyways[index].ShaftKeywayHeight_shKWH = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 * 2;
            keyAssembly.ShaftKeyways[index].ShaftKeywayWidth_shKWW = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW;
            keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL;
            keyAssembly.ShaftKeyways[index].ShaftKeyWayEdgeType = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayEdgeType;
            keyAssembly.ShaftKeyways[index].ShaftKeywayFacetValue = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayEdgeRemovalValue_shKERV;
            // Default X position is half the key width plus the key offset, e.g. kW 10 and kOB 3
            // give 8.
            keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT = keyTypeModelData.KeyModelData.KeyWidth_kW / 2 + keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;

            // For a cone hub bore, the position is replaced by half the shaft step length, and the
            // key width and offset are no longer used.
            if (keyTypeModelData.InfoModelData.HubBoreType == Connector.Wheel.HubBoreType.Cone)
            {
                keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT = keyTypeModelData.InfoModelData.ShaftStepLength / 2;
            }

            // Z places the keyway sht1 below the shaft surface: shaft diameter 40 and sht1 6 give
            // 20 - 6 = 14.
            keyAssembly.ShaftKeyways[index].ShaftKeywayZAxisTransition_shZAT = -keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 + keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2;
            keyAssembly.ShaftKeyways[index].ShaftKeywayYAxisTransition_shYAT = 0;
            // The sign factor flips the key rotation angle to the side this keyway lies on.
            keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisRotation_shXAR = keyTypeModelData.ShaftKeywayModelData.SignOfShaftKeyway * keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR;
            // The side-face offset is the keyway depth taken as negative.
            keyAssembly.ShaftKeyways[index].ShaftKeywayOffsetFromSideFace_shKOfSF = -keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1;
        }

        /// <summary>
        /// TaperKeywayDataCalculation. Данные для создания паза вала, клиновая шпонка.
        /// </summary>
        private void ShaftTaperKeywayDataCalculation(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
        {
            // Height, width and length set in this block are only provisional: every cutter method
            // reached from the switch below writes all three again.
            keyAssembly.ShaftKeyways[index].StandardForTaperKey = keyTypeModelData.GeneralModelData.StandardForTaperKey;
            keyAssembly.ShaftKeyways[index].KeywayToolType = keyTypeModelData.ShaftKeywayModelData.KeywayToolType;
            keyAssembly.ShaftKeyways[index].ShaftKeywayHeight_shKWH = keyTypeModelData.AssemblyModelData.KeyHeight_kH;
            keyAssembly.ShaftKeyways[index].ShaftKeywayWidth_shKWW = keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW;
            keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL = keyTypeModelData.AssemblyModelData.KeyLength_kL;
            keyAssembly.ShaftKeyways[index].ShaftKeyWayEdgeType = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayEdgeType;
            keyAssembly.ShaftKeyways[index].ShaftKeywayFacetValue = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayEdgeRemovalValue_shKERV;

            // Nominal height comes from AssemblyModelData while nominal width comes from
            // KeyModelData.
            keyAssembly.ShaftKeyways[index].KeyHeight = keyTypeModelData.AssemblyModelData.KeyNominalHeight_kNH;
            keyAssembly.ShaftKeyways[index].KeyWidth = keyTypeModelData.KeyModelData.KeyNominalWidth_kNW; 

            keyAssembly.ShaftKeyways[index].KeyLength = keyTypeModelData.AssemblyModelData.KeyLength_kL;
            keyAssembly.ShaftKeyways[index].KeyFormType = keyTypeModelData.KeyModelData.KeyFormType;
            // The reversal flag is also read again by the face-cutter-without-wayout method to
            // choose the X position.
            keyAssembly.ShaftKeyways[index].IsKeyReversed = keyTypeModelData.AssemblyModelData.IsKeyAssemblyReversed;

            // Z transition, Y transition, X rotation and side-face offset follow the same formulas
            // as for the Woodruff keyway.
            keyAssembly.ShaftKeyways[index].ShaftKeywayZAxisTransition_shZAT = -keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 + keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2;
            keyAssembly.ShaftKeyways[index].ShaftKeywayYAxisTransition_shYAT = 0;
            keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisRotation_shXAR = keyTypeModelData.ShaftKeywayModelData.SignOfShaftKeyway * keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR;
            keyAssembly.ShaftKeyways[index].ShaftKeywayOffsetFromSideFace_shKOfSF = -keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1;

            // The switch has no default, so a tool type outside these four cases keeps only the
            // values set above.
            switch (keyTypeModelData.ShaftKeywayModelData.KeywayToolType)
            {
                case KeywayToolType.EndmillCutterWithoutWayout:
                    ShaftTaperKeywayDataCalculationEndmillCutterWithoutWayout(keyTypeModelData, keyAssembly, index);
                    break;
                case KeywayToolType.EndmillCutterWithWayout:
                    ShaftTaperKeywayDataCalculationEndmillCutterWithWayout(keyTypeModelData, keyAssembly, index);
                    break;
                case KeywayToolType.FaceCutterWithoutWayout:
                    ShaftTaperKeywayDataCalculationFaceCutterWithoutWayout(keyTypeModelData, keyAssembly, index);
                    break;
                case KeywayToolType.FaceCutterWithWayout:
                    ShaftTaperKeywayDataCalculationFaceCutterWithWayout(keyTypeModelData, keyAssembly, index);
                    break;
            }
        }

        /// <summary>
        /// EndmillCutterWithoutWayout. Данные для создания паза вала, концевая фреза без выхода.
        /// </summary>
        private void ShaftTaperKeywayDataCalculationEndmillCutterWithoutWayout(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
        {
            // The end mill without wayout takes all three sizes from the shaft keyway model data
            // rather than from the key.
            keyAssembly.ShaftKeyways[index].ShaftKeywayHeight_shKWH = keyTypeModelData.ShaftKeywayModelData.CutterToolHeight_cTH;
            keyAssembly.ShaftKeyways[index].ShaftKeywayWidth_shKWW = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW;
            keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL;

            // X is half the keyway length plus the shaft keyway offset, e.g. 40 and 5 give 25; the
            // stored offset is also shKOB, not kOB.
            keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT = keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL / 2 + keyTypeModelData.ShaftKeywayModelData.ShaftKeywayOffsetAgaistBase_shKOB;

            keyAssembly.ShaftKeyways[index].ShaftKeywayOffset_shKWO = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayOffsetAgaistBase_shKOB;
        }

        /// <summary>
        /// For an end mill with wayout, the width becomes the full shaft diameter when the hub
        /// keyway data says a flat cut is used; otherwise it is the keyway width. The length is the
        /// prototype length, and no partial or surface-binding adjustment is applied.
        /// </summary>
        private void ShaftTaperKeywayDataCalculationEndmillCutterWithWayout(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
        {
            keyAssembly.ShaftKeyways[index].ShaftKeywayHeight_shKWH = keyTypeModelData.ShaftKeywayModelData.CutterToolHeight_cTH;
            if (keyTypeModelData.HubKeywayModelData.IsFlatCutUsed)
            {
                keyAssembly.ShaftKeyways[index].ShaftKeywayWidth_shKWW = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD;
            }
            else
            {
                keyAssembly.ShaftKeyways[index].ShaftKeywayWidth_shKWW = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW;
            }
            keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayPrototypeLength;
            keyAssembly.ShaftKeyways[index].ShaftKeywayOffset_shKWO = keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;

            // Subtracts a quarter of the keyway width from half the model length, e.g. shKL 40 and
            // shKW 12 give 17; the parallel end-mill variant uses the key assembly width in this
            // place.
            keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL / 2 - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW / 4;
        }


        /// <summary>
        /// FaceCutterWithoutWayout. Данные для создания паза вала, дисковая фреза без выхода.
        /// </summary>
        private void ShaftTaperKeywayDataCalculationFaceCutterWithoutWayout(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
        {
            // Flat cut chooses the shaft diameter as height; otherwise the keyway width is used.
            if (keyTypeModelData.HubKeywayModelData.IsFlatCutUsed)
            {
                keyAssembly.ShaftKeyways[index].ShaftKeywayHeight_shKWH = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD;
            }
            else
            {
                keyAssembly.ShaftKeyways[index].ShaftKeywayHeight_shKWH = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW;
            }
            keyAssembly.ShaftKeyways[index].ShaftKeywayWidth_shKWW = keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD;
            // Prototype length plus one cutter diameter, e.g. 40 + 20 = 60; the position formulas
            // below depend on this value.
            keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayPrototypeLength + keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD;

            // For a reversed key, X is half the length minus half the cutter plus kOB, e.g. 30 -
            // 10 + 4 = 24; a Type1 key also subtracts its nominal width, so kNW 10 gives 14.
            if (keyTypeModelData.AssemblyModelData.IsKeyAssemblyReversed)
            {
                switch (keyTypeModelData.KeyModelData.KeyFormType)
                {
                    case KeyFormType.Type1:
                        // A reversed Type1 key is shifted back by one nominal key width; other
                        // forms keep the plain offset position.
                        keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT = keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL / 2 - keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD / 2 + keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB - keyTypeModelData.KeyModelData.KeyNominalWidth_kNW;

                        break;
                    default:
                        keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT = keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL / 2 - keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD / 2 + keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                        break;
                }
            }
            else
            {
                // For a key that is not reversed, a positive offset uses half the model length
                // plus kOB and ignores the cutter, e.g. 20 + 4 = 24. Zero or negative offsets use
                // the computed length: 30 + 0 - 10 = 20.
                if (keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB > 0)
                {
                    keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL / 2 + keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                }
                else
                {
                    keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT = keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL / 2 + keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB - keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD / 2;
                }
            }
        }

        /// <summary>
        /// FaceCutterWithWayout. Данные для создания паза вала, дисковая фреза с выходом.
        /// </summary>
        private void ShaftTaperKeywayDataCalculationFaceCutterWithWayout(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
        {
            // Same flat-cut choice of height as in the method without wayout.
            if (keyTypeModelData.HubKeywayModelData.IsFlatCutUsed)
            {
                keyAssembly.ShaftKeyways[index].ShaftKeywayHeight_shKWH = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD;
            }
            else
            {
                keyAssembly.ShaftKeyways[index].ShaftKeywayHeight_shKWH = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW;
            }

            keyAssembly.ShaftKeyways[index].ShaftKeywayWidth_shKWW = keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD;
            // A positive shKOB adds only the cutter diameter; a zero or negative one is
            // subtracted, so a negative offset lengthens the keyway, e.g. shKL 40, shKOB -5 and
            // cTD 20 give 65.
            if (keyTypeModelData.ShaftKeywayModelData.ShaftKeywayOffsetAgaistBase_shKOB > 0)
            {
                keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL + keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD;
            }
            else
            {
                keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayOffsetAgaistBase_shKOB + keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD;
            }
            keyAssembly.ShaftKeyways[index].ShaftKeywayOffset_shKWO = keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;

            // A positive shKOB is left out of the position: length 60 and cTD 20 give 20.
            // Otherwise it is added, e.g. 32.5 - 5 - 10 = 17.5, so both branches agree at an
            // offset of zero.
            if (keyTypeModelData.ShaftKeywayModelData.ShaftKeywayOffsetAgaistBase_shKOB > 0)
            {
                keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT = keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL / 2 + (-keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD / 2);
            }
            else
            {
                keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT = keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL / 2 + keyTypeModelData.ShaftKeywayModelData.ShaftKeywayOffsetAgaistBase_shKOB - keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD / 2;
            }

            // Only this cutter variant passes a Z rotation to the keyway.
            keyAssembly.ShaftKeyways[index].ShaftKeywayZAxisRotation_shZAR = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayZRotation_shKZR;
        }
    }
}
