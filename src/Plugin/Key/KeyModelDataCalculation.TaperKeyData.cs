/*
 * Computes the placement and the shaft-side and hub-side contact figures for one taper key,
 * Keys[index], of a keyed assembly. Standard, slope and reversal are first copied from the shared
 * KeyTypeModelData onto the key. Its X position depends on which part drives positioning, the
 * binding edge and the key form, while Y and Z place it on a circle at an angle stepped by index.
 * Overhang lengths past the shaft step and hub are then turned into trims, and two local functions
 * build end figures and a central rectangle in one shared GeometryCalculator to get pressure area
 * and centre of gravity. Finally the centroids are shifted by the key offset.
 */
using System;
using TFlex.Gears.Plugin.Machinery;

namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Вычисляет данные модели
    /// </summary>
    partial class KeyModelDataCalculation
    {
        #region Данные промежуточного этапа
       
        /// <summary>
        /// Вычисляет данные конических шпонок, трансформации и повороты
        /// </summary>
        /// <param name="keyTypeModelData">Общие данные сборки шпоночного соединения</param>
        /// <param name="keyAssembly">Данные сборки шпоночного соединения</param>
        /// <param name="index">Порядковый номер шпонки в сборке шпоночного соединения</param>
        private void TaperKeyDataCalculation(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
        {
            // Стандарт на конические шпонки
            keyAssembly.Keys[index].StandardForTaperKey = keyTypeModelData.GeneralModelData.StandardForTaperKey;
            // Уклон клина
            keyAssembly.Keys[index].KeySlope_kS = keyTypeModelData.AssemblyModelData.KeySlope_KS;
            // Перевернуть шпонку
            keyAssembly.Keys[index].IsKeyReversed = keyTypeModelData.AssemblyModelData.IsKeyAssemblyReversed;

            // Trim lengths for the contact area: how far it starts after the key start and how far
            // it ends before the key end. They are set to zero at the bottom, so a zero means the
            // key is in full contact at that end.
            double shaftContactAreaStartOffset;
            double shaftContactAreaEndOffset;
            double hubContactAreaStartOffset;
            double hubContactAreaEndOffset;

            // Трансформации по X
            if (keyTypeModelData.GeneralModelData.KeyPositioningMaster == KeyPositioningMaster.Shaft)
            {
                // Left-edge binding puts the key centre half a key length plus the base offset
                // from the step start, e.g. kL = 50 and kOB = 3 give kXAT = 28.
                if (keyTypeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToLeftEdge) // По левому краю
                {
                    keyAssembly.Keys[index].KeyXAxisTransition_kXAT =
                        keyTypeModelData.AssemblyModelData.KeyLength_kL / 2 +
                        keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                }
                else if (keyTypeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToRightEdge) // По правому краю
                {
                    // Right-edge binding measures from the step end instead, e.g. ShaftStepLength
                    // = 100, kL = 50 and kOB = 3 give 100 - 25 - 3 = 72.
                    keyAssembly.Keys[index].KeyXAxisTransition_kXAT =
                        keyTypeModelData.InfoModelData.ShaftStepLength -
                        keyTypeModelData.AssemblyModelData.KeyLength_kL / 2 -
                        keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;

                    // The toggle is written to the shared assembly data after the key's own
                    // IsKeyReversed was copied above, so the key flag keeps the old value while
                    // the Z rotation below reads the toggled one.
                    keyTypeModelData.AssemblyModelData.IsKeyAssemblyReversed =
                        !keyTypeModelData.AssemblyModelData.IsKeyAssemblyReversed;
                }
                else if (keyTypeModelData.KeyModelData.KeyFormType == KeyFormType.Type1 ||
                         keyTypeModelData.KeyModelData.KeyFormType == KeyFormType.Type5)
                {
                    // For centred Type1 and Type5 keys the centre is moved half the assembly width
                    // off the step middle, and the sign follows reversal: step 100 and width 10
                    // give 45 when not reversed and 55 when reversed.
                    var keyReverserValueMath = keyTypeModelData.AssemblyModelData.IsKeyAssemblyReversed ? -1 : 1;
                    keyAssembly.Keys[index].KeyXAxisTransition_kXAT =
                        keyTypeModelData.InfoModelData.ShaftStepLength / 2 -
                        keyReverserValueMath * keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 2;
                }
                else if (keyTypeModelData.KeyModelData.KeyFormType == KeyFormType.Type4 &&
                         (keyTypeModelData.ShaftKeywayModelData.KeywayToolType == KeywayToolType.EndmillCutterWithoutWayout ||
                          keyTypeModelData.ShaftKeywayModelData.KeywayToolType == KeywayToolType
                              .EndmillCutterWithWayout))
                {
                    // For Type4 keys cut with an end mill, the shift is a quarter width and the
                    // sign is opposite to the Type1/Type5 case: step 100 and width 10 give 47.5
                    // when not reversed and 52.5 when reversed.
                    var keyReverserValueMath = keyTypeModelData.AssemblyModelData.IsKeyAssemblyReversed ? 1 : -1;
                    keyAssembly.Keys[index].KeyXAxisTransition_kXAT =
                        keyTypeModelData.InfoModelData.ShaftStepLength / 2 +
                        keyReverserValueMath * keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 4;
                }
                else
                {
                    // Any other form or tool is centred on the shaft step with no shift.
                    keyAssembly.Keys[index].KeyXAxisTransition_kXAT = keyTypeModelData.InfoModelData.ShaftStepLength / 2;
                }
            }

            // Трансформации по X
            if (keyTypeModelData.GeneralModelData.KeyPositioningMaster == KeyPositioningMaster.Hub)
            {
                // The hub-driven branches use HubLength. They do not toggle reversal or shift by
                // key form. If the master is neither Shaft nor Hub, kXAT is not set by either
                // block and keeps its earlier value unless the no-keyway branch below zeroes it.
                if (keyTypeModelData.HubKeywayModelData.HubKeywayBindingOptions == BindingOptions.ToLeftEdge) // По левому краю
                {
                    keyAssembly.Keys[index].KeyXAxisTransition_kXAT =
                        keyTypeModelData.AssemblyModelData.KeyLength_kL / 2 +
                        keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                }
                else if (keyTypeModelData.HubKeywayModelData.HubKeywayBindingOptions == BindingOptions.ToRightEdge) // По правому краю
                {
                    // Example: HubLength = 40, kL = 30 and kOB = 2 give 40 - 15 - 2 = 23.
                    keyAssembly.Keys[index].KeyXAxisTransition_kXAT =
                        keyTypeModelData.InfoModelData.HubLength -
                        keyTypeModelData.AssemblyModelData.KeyLength_kL / 2 -
                        keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                }
                else
                {
                    // With no edge binding the key is centred on the hub length.
                    keyAssembly.Keys[index].KeyXAxisTransition_kXAT =
                        keyTypeModelData.InfoModelData.HubLength / 2;
                }
            }

            // Трансформации по Y и Z
            if (keyTypeModelData.GeneralModelData.IsShaftKeywayToBeCreated ||
                keyTypeModelData.GeneralModelData.IsHubKeywayToBeCreated)
            {
                // The key sits on a circle of radius shD/2 - sht1 - FootElevation at angle aKR +
                // AngleBetweenKeyAssembles * index. Example: shD = 40, sht1 = 5 and FootElevation
                // = 0 give radius 15, and at 90 degrees Y = -15 and Z is about 0. Y takes the
                // negated sine.
                keyAssembly.Keys[index].KeyYAxisTransition_kYAT =
                    -(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2 // Диаметр
                      - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 // Глубина шпоночного паза
                      - keyTypeModelData.KeyModelData.FootElevation //Высота буртика
                    ) * Math.Sin(Utilities.ToRadians(keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR +
                                                     keyTypeModelData.AssemblyModelData.AngleBetweenKeyAssembles * index
                    ));
                // Z uses the same radius and angle with a positive cosine, so index 0 at aKR = 0
                // gives Y = 0 and Z = 15 in the example above.
                keyAssembly.Keys[index].KeyZAxisTransition_kZAT =
                    (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2 // Диаметр
                     - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 // Глубина шпоночного паза
                     - keyTypeModelData.KeyModelData.FootElevation //Высота буртика
                    ) * Math.Cos(Utilities.ToRadians(keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR +
                                                     keyTypeModelData.AssemblyModelData.AngleBetweenKeyAssembles * index
                    ));
            }
            else
            {
                // With neither keyway to be created, all three translations are zeroed, including
                // the X value chosen above.
                keyAssembly.Keys[index].KeyXAxisTransition_kXAT = 0;
                keyAssembly.Keys[index].KeyYAxisTransition_kYAT = 0;
                keyAssembly.Keys[index].KeyZAxisTransition_kZAT = 0;
            }

            // Повороты по X
            keyAssembly.Keys[index].KeyXAxisRotation_kXAR =
                keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR +
                keyTypeModelData.AssemblyModelData.AngleBetweenKeyAssembles * index;

            // Повороты по Y
            keyAssembly.Keys[index].KeyYAxisRotation_kYAR = 0;

            // Повороты по Z
            if (keyTypeModelData.AssemblyModelData.IsKeyAssemblyReversed)
            {
                // A reversed assembly flips the key half a turn about Z. For right-edge shaft
                // binding this reads the flag toggled above.
                keyAssembly.Keys[index].KeyZAxisRotation_kZAR = 180;
            }
            else
            {
                keyAssembly.Keys[index].KeyZAxisRotation_kZAR = 0;
            }

            // Hub right-edge binding adds another half turn whatever the positioning master is, so
            // a reversed key can end up at 360.
            if (keyTypeModelData.HubKeywayModelData.HubKeywayBindingOptions == BindingOptions.ToRightEdge)
            {
                keyAssembly.Keys[index].KeyZAxisRotation_kZAR += 180;
            }

            // Вычисление расчетных характеристик шпонки на валу
            var geometryCalculator = new GeometryCalculator();

            // Builds the shaft-side contact outline: an optional rounded end plus a partial end
            // segment on each side, and a central rectangle. It writes the area and centre of
            // gravity into Keys[index]. If there are no keys or no shaft keyways, it returns with the
            // figure list cleared and the key values untouched.
            void CalculateShaftXGravityCoordinate(double contactAreaStartOffsetFromKeyStart, double contactAreaEndOffsetFromKeyEnd)
            {
                // Both local functions share this calculator, and each clears its figures before
                // adding its own. Each pass therefore must finish reading area and centroid before
                // the next pass starts.
                geometryCalculator.Figures.Clear();

                if (keyAssembly.Keys == null || keyAssembly.Keys.Length == 0 ||
                    keyAssembly.ShaftKeyways == null || keyAssembly.ShaftKeyways.Length == 0)
                {
                    return;
                }

                var key = keyAssembly.Keys[index];

                // The facet value is taken off both sides of the width, so width 10 and facet 0.5
                // give 9 for the rectangle's second argument.
                double rectangleFacetValue = key.KeyFacetValue;
                double rectangleHeight = key.KeyLength_kL;
                double rectangleXCenterOffset = 0;
                double rectangleYCenterOffset = key.KeyAssemblyWidth_kAW - rectangleFacetValue * 2;

                // Type1 on the shaft lengthens the rectangle by one assembly width and starts it
                // one width before the key start. kL = 50, width 10 and no trims give height 60 at
                // offset -10. This matches the shaft keyway length plus width used for Type1
                // further down.
                if (key.KeyFormType == KeyFormType.Type1)
                {
                    rectangleHeight += key.KeyAssemblyWidth_kAW - contactAreaStartOffsetFromKeyStart -
                                       contactAreaEndOffsetFromKeyEnd;
                    rectangleXCenterOffset = -key.KeyAssemblyWidth_kAW + contactAreaStartOffsetFromKeyStart;
                }

                // Type2 has rounded figures at both ends, so the straight part is one width
                // shorter and starts half a width in: kL = 50 and width 10 give height 40 at
                // offset 5.
                if (key.KeyFormType == KeyFormType.Type2)
                {
                    rectangleHeight -= key.KeyAssemblyWidth_kAW;
                    rectangleXCenterOffset = key.KeyAssemblyWidth_kAW / 2;

                    // While the start trim is less than half the width, part of the left rounded
                    // end is still in contact. Its figure uses width/2 - facet and is placed at
                    // the facet value.
                    if (contactAreaStartOffsetFromKeyStart < key.KeyAssemblyWidth_kAW / 2)
                    {
                        geometryCalculator.Figures.Add(new GeometryCalculator.SemiCircle(
                            key.KeyAssemblyWidth_kAW / 2 - rectangleFacetValue,
                            GeometryCalculator.SemiCircle.Orientation.Left,
                            rectangleFacetValue, rectangleFacetValue, true));

                        // A start trim larger than the facet adds a Segment built from the same
                        // size, reduced by the trim, with the final flag false instead of true.
                        if (contactAreaStartOffsetFromKeyStart > rectangleFacetValue)
                        {
                            geometryCalculator.Figures.Add(new GeometryCalculator.Segment(
                                key.KeyAssemblyWidth_kAW / 2 - rectangleFacetValue,
                                key.KeyAssemblyWidth_kAW / 2 - rectangleFacetValue -
                                contactAreaStartOffsetFromKeyStart,
                                GeometryCalculator.SemiCircle.Orientation.Left,
                                rectangleFacetValue, rectangleFacetValue, false));
                        }
                    }
                    else
                    {
                        // When the trim goes past the rounded end, the rest comes off the
                        // rectangle and its start moves to the trim. Example: width 10, start trim
                        // 8, height 40 becomes 37 at offset 8.
                        rectangleHeight -= contactAreaStartOffsetFromKeyStart - key.KeyAssemblyWidth_kAW / 2;
                        rectangleXCenterOffset = contactAreaStartOffsetFromKeyStart;
                    }

                    // The right end figure is placed at height + offset, the rectangle's far end.
                    // It must be worked out after the start handling above, which may have changed
                    // both.
                    if (contactAreaEndOffsetFromKeyEnd < key.KeyAssemblyWidth_kAW / 2)
                    {
                        geometryCalculator.Figures.Add(new GeometryCalculator.SemiCircle(
                            key.KeyAssemblyWidth_kAW / 2 - rectangleFacetValue,
                            GeometryCalculator.SemiCircle.Orientation.Right,
                            rectangleHeight + rectangleXCenterOffset, rectangleFacetValue, true));

                        // Same rule as the left end: a trim larger than the facet adds a Segment
                        // reduced by the end trim.
                        if (contactAreaEndOffsetFromKeyEnd > rectangleFacetValue)
                        {
                            geometryCalculator.Figures.Add(new GeometryCalculator.Segment(
                                key.KeyAssemblyWidth_kAW / 2 - rectangleFacetValue,
                                key.KeyAssemblyWidth_kAW / 2 - rectangleFacetValue -
                                contactAreaEndOffsetFromKeyEnd,
                                GeometryCalculator.SemiCircle.Orientation.Right,
                                rectangleHeight + rectangleXCenterOffset, rectangleFacetValue, false));
                        }
                    }
                    else
                    {
                        // Only the height shrinks here, because the rectangle's start does not
                        // move when the far end is trimmed.
                        rectangleHeight -= contactAreaEndOffsetFromKeyEnd - key.KeyAssemblyWidth_kAW / 2;
                    }
                }

                // Type3 has no rounded figures. Each end is cut back by its trim when that exceeds
                // the facet, or by the facet otherwise. With facet 0.5, a start trim of 3 gives
                // offset 3, and a start trim of 0 gives offset 0.5.
                if (key.KeyFormType == KeyFormType.Type3)
                {
                    if (contactAreaStartOffsetFromKeyStart > rectangleFacetValue)
                    {
                        rectangleHeight -= contactAreaStartOffsetFromKeyStart;
                        rectangleXCenterOffset = contactAreaStartOffsetFromKeyStart;
                    }
                    else
                    {
                        rectangleHeight -= rectangleFacetValue;
                        rectangleXCenterOffset = rectangleFacetValue;
                    }

                    if (contactAreaEndOffsetFromKeyEnd > rectangleFacetValue)
                    {
                        rectangleHeight -= contactAreaEndOffsetFromKeyEnd;
                    }
                    else
                    {
                        rectangleHeight -= rectangleFacetValue;
                    }
                }

                // Type4 has one rounded end, so half a width comes off the straight part. Which
                // end is rounded depends on the key's IsKeyReversed.
                if (key.KeyFormType == KeyFormType.Type4)
                {
                    rectangleHeight -= key.KeyAssemblyWidth_kAW / 2;

                    // Not reversed means the rounded end is at the start. The rectangle starts
                    // half a width in, and the far end is trimmed only when its trim exceeds the
                    // facet.
                    if (key.IsKeyReversed == false)
                    {
                        if (contactAreaStartOffsetFromKeyStart < key.KeyAssemblyWidth_kAW / 2)
                        {
                            geometryCalculator.Figures.Add(new GeometryCalculator.SemiCircle(
                                key.KeyAssemblyWidth_kAW / 2 - rectangleFacetValue,
                                GeometryCalculator.SemiCircle.Orientation.Left,
                                rectangleFacetValue, rectangleFacetValue, true));

                            if (contactAreaStartOffsetFromKeyStart > rectangleFacetValue)
                            {
                                geometryCalculator.Figures.Add(new GeometryCalculator.Segment(
                                    key.KeyAssemblyWidth_kAW / 2 - rectangleFacetValue,
                                    key.KeyAssemblyWidth_kAW / 2 - rectangleFacetValue * 1 -
                                    contactAreaStartOffsetFromKeyStart,
                                    GeometryCalculator.SemiCircle.Orientation.Left,
                                    rectangleFacetValue, rectangleFacetValue, false));
                            }
                        }
                        else
                        {
                            rectangleHeight -= contactAreaStartOffsetFromKeyStart - key.KeyAssemblyWidth_kAW / 2;
                        }

                        rectangleXCenterOffset = key.KeyAssemblyWidth_kAW / 2;

                        if (contactAreaEndOffsetFromKeyEnd > rectangleFacetValue)
                        {
                            rectangleHeight -= contactAreaEndOffsetFromKeyEnd;
                        }
                    }
                    else
                    {
                        // Reversed means the rounded end is at the far end. The offset stays 0 in
                        // this branch, so the right figure sits at the current height.
                        if (contactAreaEndOffsetFromKeyEnd < key.KeyAssemblyWidth_kAW / 2)
                        {
                            geometryCalculator.Figures.Add(new GeometryCalculator.SemiCircle(
                                key.KeyAssemblyWidth_kAW / 2 - rectangleFacetValue,
                                GeometryCalculator.SemiCircle.Orientation.Right,
                                rectangleHeight + rectangleXCenterOffset, rectangleFacetValue, true));

                            // Unlike the other rounded ends, here any positive end trim adds the
                            // Segment, not only a trim larger than the facet.
                            if (contactAreaEndOffsetFromKeyEnd > 0)
                            {
                                geometryCalculator.Figures.Add(new GeometryCalculator.Segment(
                                    key.KeyAssemblyWidth_kAW / 2 - rectangleFacetValue,
                                    key.KeyAssemblyWidth_kAW / 2 - rectangleFacetValue -
                                    contactAreaEndOffsetFromKeyEnd,
                                    GeometryCalculator.SemiCircle.Orientation.Right,
                                    rectangleHeight + rectangleXCenterOffset, rectangleFacetValue, false));
                            }
                        }
                        else
                        {
                            rectangleHeight -= contactAreaEndOffsetFromKeyEnd - key.KeyAssemblyWidth_kAW / 2;
                        }

                        // The start trim reduces only the height here, because the offset is not
                        // moved in the reversed branch.
                        if (contactAreaStartOffsetFromKeyStart > rectangleFacetValue)
                        {
                            rectangleHeight -= contactAreaStartOffsetFromKeyStart;
                        }
                    }
                }

                // The central rectangle is always added last, after any end figures, so the totals
                // below cover every figure in the list.
                geometryCalculator.Figures.Add(new GeometryCalculator.Rectangle(
                    rectangleHeight,
                    rectangleYCenterOffset,
                    rectangleXCenterOffset,
                    rectangleFacetValue, true));
                // The centroid and area come from all figures now in the calculator and are
                // measured from the key start. The caller shifts them afterwards.
                key.KeyXGravityCoordinateForShaft = geometryCalculator.GetXCenterOfGravity();
                key.KeyYGravityCoordinateForShaft = geometryCalculator.GetYCenterOfGravity();
                key.KeyPressureAreaForShaft = geometryCalculator.GetArea();
            }

            // Builds the hub-side contact outline the same way as the shaft side and writes the
            // hub area and centre of gravity into Keys[index]. It returns early, leaving the values
            // untouched, when there are no keys or no hub keyways.
            void CalculateHubXGravityCoordinate(double contactAreaStartOffsetFromKeyStart, double contactAreaEndOffsetFromKeyEnd)
            {
                // The hub pass repeats the shaft pass for every form except Type1, and it reuses
                // the calculator the shaft pass just read.
                geometryCalculator.Figures.Clear();

                if (keyAssembly.Keys == null || keyAssembly.Keys.Length == 0 ||
                    keyAssembly.HubKeyways == null || keyAssembly.HubKeyways.Length == 0)
                {
                    return;
                }

                var key = keyAssembly.Keys[index];

                double rectangleFacetValue = key.KeyFacetValue;
                double rectangleHeight = key.KeyLength_kL;
                double rectangleXCenterOffset = 0;
                double rectangleYCenterOffset = key.KeyAssemblyWidth_kAW - rectangleFacetValue * 2;

                // On the hub, Type1 uses the plain key length: both trims come off and the
                // rectangle starts at the start trim. kL = 50 with trims 5 and 5 gives height 40
                // at offset 5.
                if (key.KeyFormType == KeyFormType.Type1)
                {
                    rectangleHeight -= contactAreaStartOffsetFromKeyStart + contactAreaEndOffsetFromKeyEnd;
                    rectangleXCenterOffset = contactAreaStartOffsetFromKeyStart;
                }

                // Type2 follows the same rounded-end rules as on the shaft side.
                if (key.KeyFormType == KeyFormType.Type2)
                {
                    rectangleHeight -= key.KeyAssemblyWidth_kAW;
                    rectangleXCenterOffset = key.KeyAssemblyWidth_kAW / 2;

                    if (contactAreaStartOffsetFromKeyStart < key.KeyAssemblyWidth_kAW / 2)
                    {
                        geometryCalculator.Figures.Add(new GeometryCalculator.SemiCircle(
                            key.KeyAssemblyWidth_kAW / 2 - rectangleFacetValue,
                            GeometryCalculator.SemiCircle.Orientation.Left,
                            rectangleFacetValue, rectangleFacetValue, true));

                        if (contactAreaStartOffsetFromKeyStart > rectangleFacetValue)
                        {
                            geometryCalculator.Figures.Add(new GeometryCalculator.Segment(
                                key.KeyAssemblyWidth_kAW / 2 - rectangleFacetValue,
                                key.KeyAssemblyWidth_kAW / 2 - rectangleFacetValue -
                                contactAreaStartOffsetFromKeyStart,
                                GeometryCalculator.SemiCircle.Orientation.Left,
                                rectangleFacetValue, rectangleFacetValue, false));
                        }
                    }
                    else
                    {
                        rectangleHeight -= contactAreaStartOffsetFromKeyStart - key.KeyAssemblyWidth_kAW / 2;
                        rectangleXCenterOffset = contactAreaStartOffsetFromKeyStart;
                    }

                    if (contactAreaEndOffsetFromKeyEnd < key.KeyAssemblyWidth_kAW / 2)
                    {
                        geometryCalculator.Figures.Add(new GeometryCalculator.SemiCircle(
                            key.KeyAssemblyWidth_kAW / 2 - rectangleFacetValue,
                            GeometryCalculator.SemiCircle.Orientation.Right,
                            rectangleHeight + rectangleXCenterOffset, rectangleFacetValue, true));

                        if (contactAreaEndOffsetFromKeyEnd > rectangleFacetValue)
                        {
                            geometryCalculator.Figures.Add(new GeometryCalculator.Segment(
                                key.KeyAssemblyWidth_kAW / 2 - rectangleFacetValue,
                                key.KeyAssemblyWidth_kAW / 2 - rectangleFacetValue -
                                contactAreaEndOffsetFromKeyEnd,
                                GeometryCalculator.SemiCircle.Orientation.Right,
                                rectangleHeight + rectangleXCenterOffset, rectangleFacetValue, false));
                        }
                    }
                    else
                    {
                        rectangleHeight -= contactAreaEndOffsetFromKeyEnd - key.KeyAssemblyWidth_kAW / 2;
                    }
                }

                // Type3 follows the same facet-or-trim rule as on the shaft side.
                if (key.KeyFormType == KeyFormType.Type3)
                {
                    if (contactAreaStartOffsetFromKeyStart > rectangleFacetValue)
                    {
                        rectangleHeight -= contactAreaStartOffsetFromKeyStart;
                        rectangleXCenterOffset = contactAreaStartOffsetFromKeyStart;
                    }
                    else
                    {
                        rectangleHeight -= rectangleFacetValue;
                        rectangleXCenterOffset = rectangleFacetValue;
                    }

                    if (contactAreaEndOffsetFromKeyEnd > rectangleFacetValue)
                    {
                        rectangleHeight -= contactAreaEndOffsetFromKeyEnd;
                    }
                    else
                    {
                        rectangleHeight -= rectangleFacetValue;
                    }
                }

                // Type4 follows the same reversed and not-reversed split as on the shaft side.
                if (key.KeyFormType == KeyFormType.Type4)
                {
                    rectangleHeight -= key.KeyAssemblyWidth_kAW / 2;

                    if (key.IsKeyReversed == false)
                    {
                        if (contactAreaStartOffsetFromKeyStart < key.KeyAssemblyWidth_kAW / 2)
                        {
                            geometryCalculator.Figures.Add(new GeometryCalculator.SemiCircle(
                                key.KeyAssemblyWidth_kAW / 2 - rectangleFacetValue,
                                GeometryCalculator.SemiCircle.Orientation.Left,
                                rectangleFacetValue, rectangleFacetValue, true));

                            if (contactAreaStartOffsetFromKeyStart > rectangleFacetValue)
                            {
                                geometryCalculator.Figures.Add(new GeometryCalculator.Segment(
                                    key.KeyAssemblyWidth_kAW / 2 - rectangleFacetValue,
                                    key.KeyAssemblyWidth_kAW / 2 - rectangleFacetValue * 1 -
                                    contactAreaStartOffsetFromKeyStart,
                                    GeometryCalculator.SemiCircle.Orientation.Left,
                                    rectangleFacetValue, rectangleFacetValue, false));
                            }
                        }
                        else
                        {
                            rectangleHeight -= contactAreaStartOffsetFromKeyStart - key.KeyAssemblyWidth_kAW / 2;
                        }

                        rectangleXCenterOffset = key.KeyAssemblyWidth_kAW / 2;

                        if (contactAreaEndOffsetFromKeyEnd > rectangleFacetValue)
                        {
                            rectangleHeight -= contactAreaEndOffsetFromKeyEnd;
                        }
                    }
                    else
                    {
                        if (contactAreaEndOffsetFromKeyEnd < key.KeyAssemblyWidth_kAW / 2)
                        {
                            geometryCalculator.Figures.Add(new GeometryCalculator.SemiCircle(
                                key.KeyAssemblyWidth_kAW / 2 - rectangleFacetValue,
                                GeometryCalculator.SemiCircle.Orientation.Right,
                                rectangleHeight + rectangleXCenterOffset, rectangleFacetValue, true));

                            if (contactAreaEndOffsetFromKeyEnd > 0)
                            {
                                geometryCalculator.Figures.Add(new GeometryCalculator.Segment(
                                    key.KeyAssemblyWidth_kAW / 2 - rectangleFacetValue,
                                    key.KeyAssemblyWidth_kAW / 2 - rectangleFacetValue -
                                    contactAreaEndOffsetFromKeyEnd,
                                    GeometryCalculator.SemiCircle.Orientation.Right,
                                    rectangleHeight + rectangleXCenterOffset, rectangleFacetValue, false));
                            }
                        }
                        else
                        {
                            rectangleHeight -= contactAreaEndOffsetFromKeyEnd - key.KeyAssemblyWidth_kAW / 2;
                        }

                        if (contactAreaStartOffsetFromKeyStart > rectangleFacetValue)
                        {
                            rectangleHeight -= contactAreaStartOffsetFromKeyStart;
                        }
                    }
                }

                // The rectangle is added last, so area and centroid include any rounded figures
                // added above.
                geometryCalculator.Figures.Add(new GeometryCalculator.Rectangle(
                    rectangleHeight,
                    rectangleYCenterOffset,
                    rectangleXCenterOffset,
                    rectangleFacetValue, true));
                key.KeyXGravityCoordinateForHub = geometryCalculator.GetXCenterOfGravity();
                key.KeyYGravityCoordinateForHub = geometryCalculator.GetYCenterOfGravity();
                key.KeyPressureAreaForHub = geometryCalculator.GetArea();
            }

            // The trims default to zero and are raised only where the key overhangs the part it
            // bears on.
            shaftContactAreaStartOffset = 0;
            shaftContactAreaEndOffset = 0;
            hubContactAreaStartOffset = 0;
            hubContactAreaEndOffset = 0;

            if (keyTypeModelData.GeneralModelData.IsHubKeywayToBeCreated)
            {

                // A negative offset means the key starts before the hub, and the hub trim is that
                // overhang.
                if (keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB < 0)
                {
                    hubContactAreaStartOffset = -keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                }
                // The end trim is how far the key reaches past the hub end. HubLength = 40, kOB =
                // -5 and kL = 50 give start trim 5 and end trim 50 - 40 - 5 = 5.
                if (keyTypeModelData.AssemblyModelData.KeyLength_kL >
                    keyTypeModelData.InfoModelData.HubLength - keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB)
                {
                    hubContactAreaEndOffset = keyTypeModelData.AssemblyModelData.KeyLength_kL -
                                              keyTypeModelData.InfoModelData.HubLength +
                                              keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                }

                // When both keyways exist, the shaft trims are measured in the hub's frame, moved
                // by ShaftHubStartOffset.
                if (keyTypeModelData.GeneralModelData.IsShaftKeywayToBeCreated)
                {
                    // A positive value here means the key starts that far before the shaft step.
                    // kOB = -5 and ShaftHubStartOffset = 2 give 3.
                    var shaftKeywayOffset = -keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB -
                                            keyTypeModelData.InfoModelData.ShaftHubStartOffset;
                    var shaftKeywayLength = keyTypeModelData.AssemblyModelData.KeyLength_kL;

                    // Type1 adds one assembly width to both the start offset and the length. This
                    // matches the extra width the shaft pass adds to the Type1 rectangle.
                    if (keyTypeModelData.KeyModelData.KeyFormType == KeyFormType.Type1)
                    {
                        shaftKeywayOffset += keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW;
                        shaftKeywayLength += keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW;
                    }

                    // A key that starts inside the step has no start trim on the shaft.
                    if (shaftKeywayOffset > 0)
                    {
                        shaftContactAreaStartOffset = shaftKeywayOffset;
                    }
                    // Example: length 50, ShaftStepLength 45 and offset 3 give end trim 50 - 45 -
                    // 3 = 2.
                    if (shaftKeywayLength >
                        keyTypeModelData.InfoModelData.ShaftStepLength + shaftKeywayOffset)
                    {
                        shaftContactAreaEndOffset = shaftKeywayLength -
                                                    keyTypeModelData.InfoModelData.ShaftStepLength - shaftKeywayOffset;
                    }
                }
            }
            else if (keyTypeModelData.GeneralModelData.IsShaftKeywayToBeCreated)
            {
                // With no hub keyway, the key offset is measured from the shaft step. A negative
                // offset means the key starts before the step, and the overhang is the start offset.
                if (keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB < 0)
                {
                    shaftContactAreaStartOffset = -keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                }
                // The end trim is the length past the step end. Step 40, kOB = -5 and kL = 50 give
                // 50 - 40 - 5 = 5.
                if (keyTypeModelData.AssemblyModelData.KeyLength_kL >
                    keyTypeModelData.InfoModelData.ShaftStepLength -
                    keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB)
                {
                    shaftContactAreaEndOffset = keyTypeModelData.AssemblyModelData.KeyLength_kL -
                                                keyTypeModelData.InfoModelData.ShaftStepLength +
                                                keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                }
            }
            // The shaft pass runs first and the hub pass second. Each clears the shared figures,
            // so the order does not change the results. The hub pass still runs when only a shaft
            // keyway exists, using zero trims, and returns early only if the assembly has no hub
            // keyways.
            CalculateShaftXGravityCoordinate(shaftContactAreaStartOffset, shaftContactAreaEndOffset);
            CalculateHubXGravityCoordinate(hubContactAreaStartOffset, hubContactAreaEndOffset);
            // Both centroids were measured from the key start, so adding the key offset moves them
            // into the base part's coordinates. The shaft centroid also gets ShaftHubStartOffset
            // because its trims were measured in the hub's frame.
            if (keyTypeModelData.GeneralModelData.IsHubKeywayToBeCreated)
            {
                keyAssembly.Keys[index].KeyXGravityCoordinateForShaft += keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB + keyTypeModelData.InfoModelData.ShaftHubStartOffset;
                keyAssembly.Keys[index].KeyXGravityCoordinateForHub += keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
            }
            else if (keyTypeModelData.GeneralModelData.IsShaftKeywayToBeCreated)
            {
                // In the shaft-only case only the shaft centroid is shifted. With neither keyway,
                // both centroids stay measured from the key start.
                keyAssembly.Keys[index].KeyXGravityCoordinateForShaft += keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
            }

        }


        #endregion

    }
}
