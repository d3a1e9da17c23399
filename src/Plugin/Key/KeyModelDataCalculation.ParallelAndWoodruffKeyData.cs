/*
 * Places each parallel or Woodruff key of a key assembly and works out the centroid and bearing
 * area of its shaft and hub contact faces. Both methods run for one key index at a time. Each
 * reads sizes and options from the KeyTypeModelData and writes position and rotation into
 * keyAssembly.Keys[index]: first the axial X from the edge binding or a cone bore, then the radial
 * Y and Z from the keyway depth turned by that key's angle. Local helpers then fill one shared
 * GeometryCalculator with rectangles, triangles or circular segments and store the results on
 * Keys[0], and base offsets are added afterwards. In the parallel method, index 0 can flip
 * IsParallelKeyAssemblyReversed in the shared model data, which the later keys then read, so the
 * order of calls matters.
 */
using System;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Machinery;
using static TFlex.Gears.Plugin.Key.Utilities;

namespace TFlex.Gears.Plugin.Key
{
    internal partial class KeyModelDataCalculation
    {
        /// <summary>
        /// Fills in placement for keyAssembly.Keys[index] and bearing geometry for Keys[0].
        /// Keys[index] is reached without a guard, so a null Keys array or an index outside it
        /// throws before the helpers' own null checks run. The X value from the positioning master
        /// is overwritten if the bore is a cone, and it is zeroed with the other placement values
        /// when neither keyway is to be created.
        /// </summary>
        private void ParallelKeyDataCalculation(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
        {
            // This value is added to the radial distance in the Y and Z translations below. With
            // ToShaft it adds nothing, so the key seats at the shaft keyway depth.
            double hubKeywayHeightOffsetHt2 = 0;

            if (keyTypeModelData.AssemblyModelData.KeyBinding == KeyBinding.ToShaft)
            {
                hubKeywayHeightOffsetHt2 = 0;
            }
            else
            {
                // When the key is bound to the hub, the key is raised by whatever shaft and
                // hub depths exceed the key height. For example, sht1 = 5, ht2 = 3.3 and kH = 8
                // give an offset of 0.3; with ToShaft it stays 0.
                hubKeywayHeightOffsetHt2 = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 + keyTypeModelData.HubKeywayModelData.HubKeywayHeight_ht2 - keyAssembly.Keys[index].KeyHeight_kH;
            }

            // The standard is copied onto each key so that every key carries it, independent of
            // the model data.
            keyAssembly.Keys[index].StandardForParallelKey = keyTypeModelData.GeneralModelData.StandardForParallelKey;

            //Расчет смещения ключа в ступице/на валу в зависимости от мастера
            //Рассчитывается мастер-положение ключа + смещение оснаски, если ключ под оснастку
            if (keyTypeModelData.GeneralModelData.KeyPositioningMaster == KeyPositioningMaster.Shaft)
            {
                //Расчет ключевой канавки на валу. Смещение относительно базы
                if (keyTypeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToLeftEdge)
                {
                    // The key centre sits half a key length in from the left edge, plus the base
                    // offset. For example, kL = 40 and kOB = 5 give kXAT = 25.
                    keyAssembly.Keys[index].KeyXAxisTransition_kXAT = keyTypeModelData.AssemblyModelData.KeyLength_kL / 2 + keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                }
                else if (keyTypeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToRightEdge)
                {
                    // This mirrors the left-edge case from the end of the shaft step.
                    // ShaftStepLength = 100, kL = 40 and kOB = 5 give 100 - 20 - 5 = 75.
                    keyAssembly.Keys[index].KeyXAxisTransition_kXAT = keyTypeModelData.InfoModelData.ShaftStepLength - keyTypeModelData.AssemblyModelData.KeyLength_kL / 2 - keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                    // This flips the shared flag in keyTypeModelData, once for the whole assembly
                    // at its first key, so every key of it reads the same flipped value for its
                    // quarter-width shift and its Z rotation below.
                    if (index == 0)
                    {
                        // Because this toggles the flag rather than setting it, running index 0
                        // again on the same model data turns it back.
                        keyTypeModelData.AssemblyModelData.IsParallelKeyAssemblyReversed = !keyTypeModelData.AssemblyModelData.IsParallelKeyAssemblyReversed;
                    }
                }
                else
                {
                    //В каждом из этих двух случаев можно провести ключ на валу, причем в первом случае - со смещением
                    if (keyTypeModelData.KeyModelData.KeyFormType == KeyFormType.Type3 || keyTypeModelData.KeyModelData.KeyFormType == KeyFormType.Type10)
                    {
                        // For form Type3 or Type10 cut with either end-mill tool, the centred key
                        // is moved off centre by a quarter of the assembly width. The reversed
                        // flag picks the direction. With ShaftStepLength 100 and kAW 12, this
                        // gives 53 normally and 47 when reversed.
                        if (keyTypeModelData.ShaftKeywayModelData.KeywayToolType == KeywayToolType.EndmillCutterWithoutWayout || keyTypeModelData.ShaftKeywayModelData.KeywayToolType == KeywayToolType.EndmillCutterWithWayout)
                        {
                            double keyOffsetMultiplier = keyTypeModelData.AssemblyModelData.IsParallelKeyAssemblyReversed ? -1 : 1;

                            keyAssembly.Keys[index].KeyXAxisTransition_kXAT = keyTypeModelData.InfoModelData.ShaftStepLength / 2 + keyOffsetMultiplier * keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 4;
                        }
                        else
                        {
                            // With other tools, the Type3 or Type10 key stays centred on the shaft
                            // step.
                            keyAssembly.Keys[index].KeyXAxisTransition_kXAT = keyTypeModelData.InfoModelData.ShaftStepLength / 2;
                        }
                    }
                    else
                    {
                        keyAssembly.Keys[index].KeyXAxisTransition_kXAT = keyTypeModelData.InfoModelData.ShaftStepLength / 2;
                    }
                }
            }

            // When the hub is the master, the same three cases use HubLength in place of
            // ShaftStepLength. The right-edge case here does not touch the reversed flag. For
            // example, HubLength 60, kL 40 and kOB 5 give a right-edge kXAT of 35.
            if (keyTypeModelData.GeneralModelData.KeyPositioningMaster == KeyPositioningMaster.Hub)
            {
                //Расчет ключевой канавки в ступице. Смещение относительно базы
                if (keyTypeModelData.HubKeywayModelData.HubKeywayBindingOptions == BindingOptions.ToLeftEdge)
                {
                    keyAssembly.Keys[index].KeyXAxisTransition_kXAT = keyTypeModelData.AssemblyModelData.KeyLength_kL / 2 + keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                }
                else if (keyTypeModelData.HubKeywayModelData.HubKeywayBindingOptions == BindingOptions.ToRightEdge)
                {
                    keyAssembly.Keys[index].KeyXAxisTransition_kXAT = keyTypeModelData.InfoModelData.HubLength - keyTypeModelData.AssemblyModelData.KeyLength_kL / 2 - keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                }
                else
                {
                    keyAssembly.Keys[index].KeyXAxisTransition_kXAT = keyTypeModelData.InfoModelData.HubLength / 2;
                }
            }

            // A cone bore replaces whatever X the master branches set. The key is centred on the
            // shaft step if a shaft keyway is made, otherwise on the hub if a hub keyway is made,
            // otherwise X is 0. For example, ShaftStepLength 100 gives 50 even when the hub is the
            // master.
            if (keyTypeModelData.InfoModelData.HubBoreType == HubBoreType.Cone)
            {
                double keywayOffset = 0;
                if (keyTypeModelData.GeneralModelData.IsShaftKeywayToBeCreated)
                {
                    keywayOffset = keyTypeModelData.InfoModelData.ShaftStepLength / 2;
                }
                else if (keyTypeModelData.GeneralModelData.IsHubKeywayToBeCreated)
                {
                    keywayOffset = keyTypeModelData.InfoModelData.HubLength / 2;
                }

                if (keyTypeModelData.AssemblyModelData.KeyDirectionBinding == KeyDirectionBinding.ToSurface)
                {
                    keyAssembly.Keys[index].KeyXAxisTransition_kXAT = keywayOffset;
                }
                else
                {
                    keyAssembly.Keys[index].KeyXAxisTransition_kXAT = keywayOffset;
                }

                // On top of the cone centring, Type3 or Type10 keys cut with an end mill get the
                // same quarter-width shift as the centred shaft case. A centre of 50 with kAW 12
                // becomes 53, or 47 when the reversed flag is set.
                if (keyTypeModelData.KeyModelData.KeyFormType == KeyFormType.Type3 || keyTypeModelData.KeyModelData.KeyFormType == KeyFormType.Type10)
                {
                    if (keyTypeModelData.ShaftKeywayModelData.KeywayToolType == KeywayToolType.EndmillCutterWithoutWayout || keyTypeModelData.ShaftKeywayModelData.KeywayToolType == KeywayToolType.EndmillCutterWithWayout)
                    {
                        double keyOffsetMultiplier = keyTypeModelData.AssemblyModelData.IsParallelKeyAssemblyReversed ? -1 : 1;
                        keyAssembly.Keys[index].KeyXAxisTransition_kXAT += keyOffsetMultiplier * keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 4;
                    }
                }
            }

            // The radial distance is half the shaft diameter less the shaft keyway depth plus the
            // hub offset. The angle is aKR plus AngleBetweenKeyAssembles times the index, so each
            // next key is turned one more step. Y takes minus distance times sine and Z takes
            // distance times cosine. For shD 40, sht1 5 and offset 0, the distance is 15, and at
            // angle 0 this gives Y = 0 and Z = 15.
            if (keyTypeModelData.GeneralModelData.IsShaftKeywayToBeCreated || keyTypeModelData.GeneralModelData.IsHubKeywayToBeCreated)
            {
                keyAssembly.Keys[index].KeyYAxisTransition_kYAT = -(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2 - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 + hubKeywayHeightOffsetHt2) * Math.Sin(ToRadians(keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR + keyTypeModelData.AssemblyModelData.AngleBetweenKeyAssembles * index));
                keyAssembly.Keys[index].KeyZAxisTransition_kZAT = (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2 - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 + hubKeywayHeightOffsetHt2) * Math.Cos(ToRadians(keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR + keyTypeModelData.AssemblyModelData.AngleBetweenKeyAssembles * index));

                // The X rotation uses the same angle as the translation, so the key turns with its
                // position around the shaft.
                keyAssembly.Keys[index].KeyXAxisRotation_kXAR = keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR + keyTypeModelData.AssemblyModelData.AngleBetweenKeyAssembles * index;
            }
            else
            {
                // With no keyway to cut on either side, every placement value is zeroed, including
                // the X value computed above.
                keyAssembly.Keys[index].KeyXAxisTransition_kXAT = 0;
                keyAssembly.Keys[index].KeyYAxisTransition_kYAT = 0;
                keyAssembly.Keys[index].KeyZAxisTransition_kZAT = 0;
                keyAssembly.Keys[index].KeyXAxisRotation_kXAR = 0;
            }

            // With ToAxis the key stays parallel to the shaft axis. Otherwise it is tilted by the
            // negative of the shaft slope angle to follow the sloped surface.
            if (keyTypeModelData.AssemblyModelData.KeyDirectionBinding == KeyDirectionBinding.ToAxis)
            {
                keyAssembly.Keys[index].KeyYAxisRotation_kYAR = 0;
            }
            else
            {
                keyAssembly.Keys[index].KeyYAxisRotation_kYAR = -keyTypeModelData.AssemblyModelData.ShaftSlopeAngle_shSA;
            }

            // The flag is read here after the right-edge shaft branch may have flipped it for
            // index 0. The same value therefore decides the quarter-width direction and this 180
            // turn about Z.
            if (keyTypeModelData.AssemblyModelData.IsParallelKeyAssemblyReversed)
            {
                keyAssembly.Keys[index].KeyZAxisRotation_kZAR = 180;
            }
            else
            {
                keyAssembly.Keys[index].KeyZAxisRotation_kZAR = 0;
            }

            // Both local helpers below use this one calculator, and each clears its figures first.
            // Each reads its centroid and area before returning, because the next helper wipes the
            // figures.
            GeometryCalculator GeometryCalculatorOfKeySegment = new GeometryCalculator();

            // Models the key face bearing on the shaft as a 2D figure. The figure is a rectangle
            // of the key length trimmed at its ends, KeyFacetValue high, set at keyShaftYOffset;
            // wedge forms add a triangle. Centroid and area are stored on Keys[0]. The two
            // arguments trim the start and end of the contact, but a trim smaller than half the
            // assembly width is replaced by half the width wherever the code compares them.
            void CalculateShaftXGravityCoordinate(double contactAreaStartOffsetFromKeyStart, double contactAreaEndOffsetFromKeyEnd)
            {
                GeometryCalculatorOfKeySegment.Figures.Clear();

                // With no key or no shaft keyway, the helper returns after clearing the figures,
                // and the key's shaft centroid and area keep their earlier values.
                if (keyAssembly.Keys == null || keyAssembly.Keys.Length == 0 ||
                keyAssembly.ShaftKeyways == null || keyAssembly.ShaftKeyways.Length == 0)
                {
                    return;
                }

                // The first key and keyway are used whatever index the outer method was called
                // with.
                Key key = keyAssembly.Keys[0];
                ShaftKeyway shaftKeyway = keyAssembly.ShaftKeyways[0];
                double contactAreaWidth = key.KeyLength_kL;
                double contactAreaXOffset = 0;
                // The height is the keyway depth less the facet, less the sagitta of the shaft
                // circle over a chord of kAW, which is 0.5 * (D - sqrt(D² - w²)). For D = 40 and w
                // = 12, the sagitta is 0.5 * (40 - 38.158) = 0.921, so sht1 5 and facet 0.4 give 5
                // - 0.4 - 0.921 = 3.679. If w exceeds D, Sqrt returns NaN.
                double keyShaftYOffset = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 - key.KeyFacetValue - 0.5 * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD - Math.Sqrt(Math.Pow(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD, 2) - Math.Pow(key.KeyAssemblyWidth_kAW, 2)));
                double keyShaftHeight = key.KeyFacetValue;

                // For these forms, each end loses the larger of its trim and half the assembly
                // width. With zero trims, kL 40 and kAW 12, the face is 40 - 6 - 6 = 28 long and
                // starts at x = 6.
                if (key.KeyFormType == KeyFormType.Type1 || key.KeyFormType == KeyFormType.Type5 || key.KeyFormType == KeyFormType.Type7 || key.KeyFormType == KeyFormType.Type8)
                {
                    if (contactAreaStartOffsetFromKeyStart > key.KeyAssemblyWidth_kAW / 2)
                    {
                        contactAreaWidth -= contactAreaStartOffsetFromKeyStart;
                        contactAreaXOffset = contactAreaStartOffsetFromKeyStart;
                    }
                    else
                    {
                        contactAreaWidth -= key.KeyAssemblyWidth_kAW / 2;
                        contactAreaXOffset = key.KeyAssemblyWidth_kAW / 2;
                    }

                    if (contactAreaEndOffsetFromKeyEnd > key.KeyAssemblyWidth_kAW / 2)
                    {
                        contactAreaWidth -= contactAreaEndOffsetFromKeyEnd;
                    }
                    else
                    {
                        contactAreaWidth -= key.KeyAssemblyWidth_kAW / 2;
                    }
                }

                // For Type3, the start trim or the end trim is taken as given, and the other end
                // still loses at least half the width. IsKeyReversed picks which end. With zero
                // trims, kL 40 and kAW 12, both cases give a 34-long face: it starts at 0 when not
                // reversed and at 6 when reversed.
                if (key.KeyFormType == KeyFormType.Type3)
                {
                    if (!key.IsKeyReversed)
                    {
                        contactAreaWidth -= contactAreaStartOffsetFromKeyStart;
                        contactAreaXOffset = contactAreaStartOffsetFromKeyStart;

                        if (contactAreaEndOffsetFromKeyEnd > key.KeyAssemblyWidth_kAW / 2)
                        {
                            contactAreaWidth -= contactAreaEndOffsetFromKeyEnd;
                        }
                        else
                        {
                            contactAreaWidth -= key.KeyAssemblyWidth_kAW / 2;
                        }
                    }
                    else
                    {
                        contactAreaWidth -= contactAreaEndOffsetFromKeyEnd;

                        if (contactAreaStartOffsetFromKeyStart > key.KeyAssemblyWidth_kAW / 2)
                        {
                            contactAreaWidth -= contactAreaStartOffsetFromKeyStart;
                            contactAreaXOffset = contactAreaStartOffsetFromKeyStart;
                        }
                        else
                        {
                            contactAreaWidth -= key.KeyAssemblyWidth_kAW / 2;
                            contactAreaXOffset = key.KeyAssemblyWidth_kAW / 2;
                        }
                    }
                }

                // The arguments are width, height offset, x offset, height, and a flag that is
                // true here and false for the wedge triangle added below.
                GeometryCalculatorOfKeySegment.Figures.Add(new GeometryCalculator.Rectangle(contactAreaWidth, keyShaftYOffset, contactAreaXOffset, keyShaftHeight, true));

                if (key.KeyFormType == KeyFormType.Type11 || key.KeyFormType == KeyFormType.Type12 || key.KeyFormType == KeyFormType.Type13)
                {
                    //Можно начать вычислять сегмент прямоугольника, который отбрасывается из-за клиновидного профиля
                    //данный сегмент представляется в виде прямоугольного треугольника
                    double adjacentTrianglesHypotenuse = key.KeyFootFacetHeight_kFFH - keyShaftHeight;
                    // Combining the two lines, the triangle's horizontal leg works out to (kFFH -
                    // facet) / tan 15°. For kFFH 2 and facet 0.4, the vertical leg is 1.6 and the
                    // horizontal leg is about 1.6 / 0.268 = 5.97.
                    double scaledAdjacentTrianglesHypotenuse = adjacentTrianglesHypotenuse / key.KeyFootFacetHeight_kFFH;
                    double topTriangleHeightByFacetValue = key.KeyFootFacetHeight_kFFH / Math.Tan(ToRadians(15)) * scaledAdjacentTrianglesHypotenuse;//15 - это угол ГОСТ 23360-78

                    //В зависимости от ориентации шпонки, катеты меняются (в первом случае см. выше, во втором - вычисляются ниже)
                    if (!key.IsKeyReversed)
                    {
                        // When not reversed, the horizontal leg is cut by the end trim, and the
                        // vertical leg is scaled by the same ratio to keep the 15° slope. The
                        // triangle is placed at the far end, at x = kL - leg. With zero trim it
                        // stays 5.97 by 1.6 at x = 34.03 for kL 40. The reversed case places the
                        // triangle at x = 0 and does not apply the trim.
                        double adjacentTrianglesCathetus = topTriangleHeightByFacetValue;
                        topTriangleHeightByFacetValue -= contactAreaEndOffsetFromKeyEnd;

                        scaledAdjacentTrianglesHypotenuse = topTriangleHeightByFacetValue / adjacentTrianglesCathetus;
                        adjacentTrianglesHypotenuse *= scaledAdjacentTrianglesHypotenuse;

                        GeometryCalculatorOfKeySegment.Figures.Add(new GeometryCalculator.Triangle(topTriangleHeightByFacetValue, adjacentTrianglesHypotenuse, GeometryCalculator.Triangle.Orientation.BottomRight, key.KeyLength_kL - topTriangleHeightByFacetValue, keyShaftHeight, false));
                    }
                    else
                    {
                        GeometryCalculatorOfKeySegment.Figures.Add(new GeometryCalculator.Triangle(topTriangleHeightByFacetValue, adjacentTrianglesHypotenuse, GeometryCalculator.Triangle.Orientation.BottomLeft, 0, keyShaftHeight, false));
                    }
                }

                // These results come from whatever figures are in the calculator at this point:
                // the trimmed rectangle, plus the triangle for wedge forms.
                key.KeyXGravityCoordinateForShaft = GeometryCalculatorOfKeySegment.GetXCenterOfGravity();
                key.KeyYGravityCoordinateForShaft = GeometryCalculatorOfKeySegment.GetYCenterOfGravity();
                key.KeyPressureAreaForShaft = GeometryCalculatorOfKeySegment.GetArea();

                // Only a ToSurface key against a cone is corrected. X moves by the height of the
                // centroid from mid-key, |y - kH/2|, times the sine of the slope. The move is down
                // for a left cone and up otherwise, and then X is projected by the cosine of the
                // slope. A centroid at mid-height gives no shift, only the cosine scaling.
                if (keyTypeModelData.AssemblyModelData.KeyDirectionBinding == KeyDirectionBinding.ToSurface)
                {
                    if (keyTypeModelData.AssemblyModelData.TypeOfConnectedShaftSurface == TypeOfConnectedSurface.Cone || keyTypeModelData.AssemblyModelData.TypeOfConnectedHubSurface == TypeOfConnectedSurface.Cone)
                    {
                        double coneThickness = Math.Abs(key.KeyYGravityCoordinateForShaft - keyTypeModelData.AssemblyModelData.KeyHeight_kH / 2) * Math.Sin(ToRadians(keyTypeModelData.AssemblyModelData.ShaftSlopeAngle_shSA));
                        if (keyTypeModelData.InfoModelData.ConeSide == TFlex.Gears.Plugin.Shaft.ConeSide.Left)
                        {
                            key.KeyXGravityCoordinateForShaft -= coneThickness;
                        }
                        else
                        {
                            key.KeyXGravityCoordinateForShaft += coneThickness;
                        }
                        key.KeyXGravityCoordinateForShaft *= Math.Cos(ToRadians(keyTypeModelData.AssemblyModelData.ShaftSlopeAngle_shSA));
                    }
                }
            }

            // Builds the hub-side contact rectangle with the same end trimming as the shaft side,
            // reaching from keyHubYOffset up to the key height. Under a ToSurface cone binding, it
            // corrects the hub centroid X already stored on Keys[0], using the stored hub Y.
            void CalculateHubXGravityCoordinate(double contactAreaStartOffsetFromKeyStart, double contactAreaEndOffsetFromKeyEnd)
            {
                GeometryCalculatorOfKeySegment.Figures.Clear();

                // Without a key or a hub keyway, the helper returns with the figures cleared and
                // leaves the hub values untouched.
                if (keyAssembly.Keys == null || keyAssembly.Keys.Length == 0 ||
                keyAssembly.HubKeyways == null || keyAssembly.HubKeyways.Length == 0)
                {
                    return;
                }

                Key key = keyAssembly.Keys[0];
                HubKeyway hubKeyway = keyAssembly.HubKeyways[0];
                double hubContactAreaWidth = key.KeyLength_kL;
                double hubContactAreaXOffset = 0;
                // Unlike the shaft side, the sagitta is added here, and the diameter comes from
                // the hub keyway record rather than the model data. With hKWH 3.3, facet 0.4 and
                // the 0.921 sagitta, the offset is 3.821, so a key of kH 8 leaves a hub face 4.179
                // high.
                double keyHubYOffset = hubKeyway.HubKeywayHeight_hKWH - key.KeyFacetValue + 0.5 * (hubKeyway.ShaftDiameter_shD - Math.Sqrt(Math.Pow(hubKeyway.ShaftDiameter_shD, 2) - Math.Pow(key.KeyAssemblyWidth_kAW, 2)));
                double keyHubHeight = key.KeyHeight_kH - keyHubYOffset;

                // The trimming follows the shaft helper case by case, so the two faces share the
                // same length and start for the same form and trims.
                if (key.KeyFormType == KeyFormType.Type1 || key.KeyFormType == KeyFormType.Type5 || key.KeyFormType == KeyFormType.Type7 || key.KeyFormType == KeyFormType.Type8)
                {
                    if (contactAreaStartOffsetFromKeyStart > key.KeyAssemblyWidth_kAW / 2)
                    {
                        hubContactAreaWidth -= contactAreaStartOffsetFromKeyStart;
                        hubContactAreaXOffset = contactAreaStartOffsetFromKeyStart;
                    }
                    else
                    {
                        hubContactAreaWidth -= key.KeyAssemblyWidth_kAW / 2;
                        hubContactAreaXOffset = key.KeyAssemblyWidth_kAW / 2;
                    }

                    if (contactAreaEndOffsetFromKeyEnd > key.KeyAssemblyWidth_kAW / 2)
                    {
                        hubContactAreaWidth -= contactAreaEndOffsetFromKeyEnd;
                    }
                    else
                    {
                        hubContactAreaWidth -= key.KeyAssemblyWidth_kAW / 2;
                    }
                }

                if (key.KeyFormType == KeyFormType.Type3)
                {
                    if (!key.IsKeyReversed)
                    {
                        hubContactAreaWidth -= contactAreaStartOffsetFromKeyStart;
                        hubContactAreaXOffset = contactAreaStartOffsetFromKeyStart;

                        if (contactAreaEndOffsetFromKeyEnd > key.KeyAssemblyWidth_kAW / 2)
                        {
                            hubContactAreaWidth -= contactAreaEndOffsetFromKeyEnd;
                        }
                        else
                        {
                            hubContactAreaWidth -= key.KeyAssemblyWidth_kAW / 2;
                        }
                    }
                    else
                    {
                        hubContactAreaWidth -= contactAreaEndOffsetFromKeyEnd;

                        if (contactAreaStartOffsetFromKeyStart > key.KeyAssemblyWidth_kAW / 2)
                        {
                            hubContactAreaWidth -= contactAreaStartOffsetFromKeyStart;
                            hubContactAreaXOffset = contactAreaStartOffsetFromKeyStart;
                        }
                        else
                        {
                            hubContactAreaWidth -= key.KeyAssemblyWidth_kAW / 2;
                            hubContactAreaXOffset = key.KeyAssemblyWidth_kAW / 2;
                        }
                    }
                }

                GeometryCalculatorOfKeySegment.Figures.Add(new GeometryCalculator.Rectangle(hubContactAreaWidth, keyHubYOffset, hubContactAreaXOffset, keyHubHeight, true));

                // The cone correction matches the shaft helper: shift by |y - kH/2| times the sine
                // of the slope, down for a left cone and up otherwise, then scale by the cosine.
                if (keyTypeModelData.AssemblyModelData.KeyDirectionBinding == KeyDirectionBinding.ToSurface)
                {
                    if (keyTypeModelData.AssemblyModelData.TypeOfConnectedShaftSurface == TypeOfConnectedSurface.Cone || keyTypeModelData.AssemblyModelData.TypeOfConnectedHubSurface == TypeOfConnectedSurface.Cone)
                    {
                        double coneThickness = Math.Abs(key.KeyYGravityCoordinateForHub - keyTypeModelData.AssemblyModelData.KeyHeight_kH / 2) * Math.Sin(ToRadians(keyTypeModelData.AssemblyModelData.ShaftSlopeAngle_shSA));
                        {
                            if (keyTypeModelData.InfoModelData.ConeSide == TFlex.Gears.Plugin.Shaft.ConeSide.Left)
                            {
                                key.KeyXGravityCoordinateForHub -= coneThickness;
                            }
                            else
                            {
                                key.KeyXGravityCoordinateForHub += coneThickness;
                            }
                            key.KeyXGravityCoordinateForHub *= Math.Cos(ToRadians(keyTypeModelData.AssemblyModelData.ShaftSlopeAngle_shSA));
                        }
                    }
                }
            }

            // Both helpers run with zero trims, so every trim comparison falls back to half the
            // assembly width. The shaft helper must run first, because the hub helper clears the
            // shared figures.
            CalculateShaftXGravityCoordinate(0, 0);
            CalculateHubXGravityCoordinate(0, 0);
            //Если мастер - вал. Если на валу под шпонку, то осевое положение меняется лишь по оснастку. Иначе - по первоначальному перемещению
            //Тоже самое для мастера-втулки
            if (keyTypeModelData.GeneralModelData.KeyPositioningMaster == KeyPositioningMaster.Shaft)
            {
                if (keyTypeModelData.GeneralModelData.IsShaftKeywayToBeCreated)
                {
                    keyAssembly.Keys[0].KeyXGravityCoordinateForShaft += keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                }

                if (keyTypeModelData.GeneralModelData.IsHubKeywayToBeCreated)
                {
                    keyAssembly.Keys[0].KeyXGravityCoordinateForHub += keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB + keyTypeModelData.InfoModelData.ShaftHubStartOffset;
                }
            }
            else if (keyTypeModelData.GeneralModelData.KeyPositioningMaster == KeyPositioningMaster.Hub)
            {
                if (keyTypeModelData.GeneralModelData.IsShaftKeywayToBeCreated)
                {
                    keyAssembly.Keys[0].KeyXGravityCoordinateForShaft += keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB + keyTypeModelData.InfoModelData.ShaftHubStartOffset;
                }

                if (keyTypeModelData.GeneralModelData.IsHubKeywayToBeCreated)
                {
                    keyAssembly.Keys[0].KeyXGravityCoordinateForHub += keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                }
            }
        }

        /// <summary>
        /// Places a Woodruff key for one index and stores its segment-shaped bearing faces on
        /// Keys[0]. The axial position always follows the shaft keyway binding, whichever part is
        /// master. The radial distance has no hub offset, and the key is never turned about Z.
        /// </summary>
        private void WoodruffKeyDataCalculation(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
        {
            keyAssembly.Keys[index].StandardForWoodruffKey = keyTypeModelData.GeneralModelData.StandardForWoodruffKey;

            // Edge bindings use half the assembly width, which is the key's extent along the
            // shaft. For kAW 22 and kOB 3, the left edge gives 14, and a 100-long step with right
            // binding gives 100 - 11 - 3 = 86.
            if (keyTypeModelData.GeneralModelData.IsShaftKeywayToBeCreated || keyTypeModelData.GeneralModelData.IsHubKeywayToBeCreated)
            {
                if (keyTypeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToLeftEdge)
                {
                    keyAssembly.Keys[index].KeyXAxisTransition_kXAT = keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 2 + keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                }
                else if (keyTypeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToRightEdge)
                {
                    keyAssembly.Keys[index].KeyXAxisTransition_kXAT = keyTypeModelData.InfoModelData.ShaftStepLength - keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 2 - keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                }
                else
                {
                    keyAssembly.Keys[index].KeyXAxisTransition_kXAT = keyTypeModelData.InfoModelData.ShaftStepLength / 2;
                }

                // The radial distance is only half the shaft diameter less the shaft keyway depth.
                // For shD 40 and sht1 6, the distance is 14, so at angle 0, Y = 0 and Z = 14.
                keyAssembly.Keys[index].KeyYAxisTransition_kYAT = -(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2 - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1) * Math.Sin(ToRadians(keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR + keyTypeModelData.AssemblyModelData.AngleBetweenKeyAssembles * index));
                keyAssembly.Keys[index].KeyZAxisTransition_kZAT = (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2 - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1) * Math.Cos(ToRadians(keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR + keyTypeModelData.AssemblyModelData.AngleBetweenKeyAssembles * index));

                keyAssembly.Keys[index].KeyXAxisRotation_kXAR = keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR + keyTypeModelData.AssemblyModelData.AngleBetweenKeyAssembles * index;
            }
            else
            {
                keyAssembly.Keys[index].KeyXAxisTransition_kXAT = 0;
                keyAssembly.Keys[index].KeyYAxisTransition_kYAT = 0;
                keyAssembly.Keys[index].KeyZAxisTransition_kZAT = 0;
                keyAssembly.Keys[index].KeyXAxisRotation_kXAR = 0;
            }

            // A cone bore resets X to half the shaft step, or to half the hub length when only a
            // hub keyway is made. This discards the edge binding result.
            if (keyTypeModelData.InfoModelData.HubBoreType == HubBoreType.Cone)
            {
                double keywayOffset = 0;
                if (keyTypeModelData.GeneralModelData.IsShaftKeywayToBeCreated)
                {
                    keywayOffset = keyTypeModelData.InfoModelData.ShaftStepLength / 2;
                }
                else if (keyTypeModelData.GeneralModelData.IsHubKeywayToBeCreated)
                {
                    keywayOffset = keyTypeModelData.InfoModelData.HubLength / 2;
                }

                keyAssembly.Keys[index].KeyXAxisTransition_kXAT = keywayOffset;
            }

            // ToSurface tilts the key by the negative slope angle. It also moves X by half the key
            // diameter times the sine of the slope, which is the axial drift of the key's centre
            // when it is tilted.
            if (keyTypeModelData.AssemblyModelData.KeyDirectionBinding == KeyDirectionBinding.ToAxis)
            {
                keyAssembly.Keys[index].KeyYAxisRotation_kYAR = 0;
            }
            else
            {
                keyAssembly.Keys[index].KeyYAxisRotation_kYAR = -keyTypeModelData.AssemblyModelData.ShaftSlopeAngle_shSA;
                keyAssembly.Keys[index].KeyXAxisTransition_kXAT += keyTypeModelData.AssemblyModelData.KeyDiameter_kD * Math.Sin(ToRadians(keyTypeModelData.AssemblyModelData.ShaftSlopeAngle_shSA)) / 2;

            }

            // Woodruff keys are never turned about Z; there is no reversed flag on this path.
            keyAssembly.Keys[index].KeyZAxisRotation_kZAR = 0;

            //Если в процессе расчетов не разомкнулись до конца (предподразумевается, что если IsShaftKeywayToBeCreated - false, то IsHubKeywayToBeCreated = false), сбрасываем расчетные углы и смещения к нулям
            if (!keyTypeModelData.GeneralModelData.IsShaftKeywayToBeCreated && !keyTypeModelData.GeneralModelData.IsHubKeywayToBeCreated)
            {
                // This second reset is needed because the cone branch and the ToSurface shift can
                // write X again after the earlier zeroing. For example, a ToSurface key would
                // otherwise keep kD * sin(slope) / 2 with no keyway at all.
                keyAssembly.Keys[index].KeyXAxisTransition_kXAT = 0;
                keyAssembly.Keys[index].KeyYAxisTransition_kYAT = 0;
                keyAssembly.Keys[index].KeyZAxisTransition_kZAT = 0;
                keyAssembly.Keys[index].KeyXAxisRotation_kXAR = 0;
            }

            // As with the parallel key, one calculator is shared, and each helper clears it before
            // adding its own segments.
            GeometryCalculator GeometryCalculatorOfKeySegment = new GeometryCalculator();

            // Models the shaft-side face as a circular segment of the key's disc, shrunk by the
            // edge removal, set at the keyway height and shifted right by the edge removal. For
            // Type2, a second segment at KeyWhitneyOffset_kWO is added with the flag false. The
            // centroid and area are stored on Keys[0].
            void CalculateShaftXGravityCoordinate(double contactAreaStartOffsetFromKeyStart, double contactAreaEndOffsetFromKeyEnd)
            {
                GeometryCalculatorOfKeySegment.Figures.Clear();

                if (keyAssembly.Keys == null || keyAssembly.Keys.Length == 0 ||
                keyAssembly.ShaftKeyways == null || keyAssembly.ShaftKeyways.Length == 0)
                {
                    return;
                }

                Key key = keyAssembly.Keys[0];
                ShaftKeyway shaftKeyway = keyAssembly.ShaftKeyways[0];
                double edgeRemovalValue = keyTypeModelData.KeyModelData.EdgeRemovalValue_eRV;
                // The radius is half the key diameter less the edge removal. For example, kD 22
                // and eRV 0.25 give 10.75.
                double semiCircleRadius = keyTypeModelData.AssemblyModelData.KeyDiameter_kD / 2 - edgeRemovalValue;
                // The chord is the key's thickness across the shaft, which a Woodruff key holds in
                // KeyLength_kL; its diameter, along the shaft, is in KeyAssemblyWidth_kAW.
                double semiCircleYOffset = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 - key.KeyFacetValue - 0.5 * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD - Math.Sqrt(Math.Pow(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD, 2) - Math.Pow(key.KeyLength_kL, 2)));
                double rectHorizontalOffset = edgeRemovalValue;
                GeometryCalculatorOfKeySegment.Figures.Add(new GeometryCalculator.Segment(semiCircleRadius, semiCircleYOffset, GeometryCalculator.SemiCircle.Orientation.Bottom, 0, rectHorizontalOffset, true));

                if (key.KeyFormType == KeyFormType.Type2)
                {
                    GeometryCalculatorOfKeySegment.Figures.Add(new GeometryCalculator.Segment(semiCircleRadius, key.KeyWhitneyOffset_kWO, GeometryCalculator.SemiCircle.Orientation.Bottom, 0, rectHorizontalOffset, false));
                }

                key.KeyXGravityCoordinateForShaft = GeometryCalculatorOfKeySegment.GetXCenterOfGravity();
                key.KeyYGravityCoordinateForShaft = GeometryCalculatorOfKeySegment.GetYCenterOfGravity();
                key.KeyPressureAreaForShaft = GeometryCalculatorOfKeySegment.GetArea();

                // The segment was laid out from the shifted origin, so eRV is added to the X
                // result. For example, an X of 10.75 becomes 11.0.
                key.KeyXGravityCoordinateForShaft += edgeRemovalValue;

                // The cone correction here uses the centroid's distance from half the key diameter
                // rather than half the height. It is added whichever ConeSide is set.
                if (keyTypeModelData.AssemblyModelData.KeyDirectionBinding == KeyDirectionBinding.ToSurface)
                {
                    if (keyTypeModelData.AssemblyModelData.TypeOfConnectedShaftSurface == TypeOfConnectedSurface.Cone || keyTypeModelData.AssemblyModelData.TypeOfConnectedHubSurface == TypeOfConnectedSurface.Cone)
                    {
                        double coneThickness = Math.Abs(keyTypeModelData.AssemblyModelData.KeyDiameter_kD / 2 - key.KeyYGravityCoordinateForShaft) * Math.Sin(ToRadians(keyTypeModelData.AssemblyModelData.ShaftSlopeAngle_shSA));
                        key.KeyXGravityCoordinateForShaft += coneThickness;
                    }
                }
            }

            // Builds the hub-side face from two segments of the same radius: one set from the key
            // top less the edge removal, and one at the height the shaft helper computes. It
            // stores their combined centroid and area as the hub values on Keys[0].
            void CalculateHubXGravityCoordinate(double contactAreaStartOffsetFromKeyStart, double contactAreaEndOffsetFromKeyEnd)
            {
                GeometryCalculatorOfKeySegment.Figures.Clear();

                if (keyAssembly.Keys == null || keyAssembly.Keys.Length == 0 ||
                keyAssembly.HubKeyways == null || keyAssembly.HubKeyways.Length == 0)
                {
                    return;
                }

                Key key = keyAssembly.Keys[0];
                HubKeyway hubKeyway = keyAssembly.HubKeyways[0];
                double edgeRemovalValue = keyTypeModelData.KeyModelData.EdgeRemovalValue_eRV;
                double semiCircleRadius = keyTypeModelData.AssemblyModelData.KeyDiameter_kD / 2 - edgeRemovalValue;
                // For kH 9 and eRV 0.25, the first segment is placed at 8.75.
                double firstKeyYOffset = key.KeyHeight_kH - edgeRemovalValue;
                // This equals the edge removal and fills the same argument slot the shaft helper
                // uses for rectHorizontalOffset, so both segments share that horizontal shift.
                double secondKeyYOffset = edgeRemovalValue;
                // This is the same value as semiCircleYOffset in the shaft helper, so the part
                // taken away matches the face modelled on the shaft side.
                double firstShaftKeywayYOffset = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 - key.KeyFacetValue - 0.5 * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD - Math.Sqrt(Math.Pow(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD, 2) - Math.Pow(key.KeyLength_kL, 2)));

                GeometryCalculatorOfKeySegment.Figures.Add(new GeometryCalculator.Segment(semiCircleRadius, firstKeyYOffset, GeometryCalculator.SemiCircle.Orientation.Bottom, 0, secondKeyYOffset, true));
                // The hub face is the key segment minus the part sunk into the shaft keyway, which
                // is the segment of the shaft face, as high as the shaft helper measures it.
                GeometryCalculatorOfKeySegment.Figures.Add(new GeometryCalculator.Segment(semiCircleRadius, firstShaftKeywayYOffset, GeometryCalculator.SemiCircle.Orientation.Bottom, 0, secondKeyYOffset, false));

                key.KeyXGravityCoordinateForHub = GeometryCalculatorOfKeySegment.GetXCenterOfGravity();
                key.KeyYGravityCoordinateForHub = GeometryCalculatorOfKeySegment.GetYCenterOfGravity();
                key.KeyPressureAreaForHub = GeometryCalculatorOfKeySegment.GetArea();

                // As for the shaft, the edge-removal offset is added back to give x from the key
                // start.
                key.KeyXGravityCoordinateForHub += edgeRemovalValue;

                // On the hub side a left cone adds the correction and any other side subtracts it,
                // the opposite way round to the parallel key helpers.
                if (keyTypeModelData.AssemblyModelData.KeyDirectionBinding == KeyDirectionBinding.ToSurface)
                {
                    if (keyTypeModelData.AssemblyModelData.TypeOfConnectedShaftSurface == TypeOfConnectedSurface.Cone || keyTypeModelData.AssemblyModelData.TypeOfConnectedHubSurface == TypeOfConnectedSurface.Cone)
                    {
                        double coneThickness = Math.Abs(keyTypeModelData.AssemblyModelData.KeyDiameter_kD / 2 - key.KeyYGravityCoordinateForHub) * Math.Sin(ToRadians(keyTypeModelData.AssemblyModelData.ShaftSlopeAngle_shSA));
                        if (keyTypeModelData.InfoModelData.ConeSide == TFlex.Gears.Plugin.Shaft.ConeSide.Left)
                        {
                            key.KeyXGravityCoordinateForHub += coneThickness;
                        }
                        else
                        {
                            key.KeyXGravityCoordinateForHub -= coneThickness;
                        }
                    }
                }
                // The cosine projection sits outside the binding check, so it applies on every
                // pass that gets past the guard. With ShaftSlopeAngle_shSA at 0, the cosine is 1
                // and X stays as it is.
                key.KeyXGravityCoordinateForHub *= Math.Cos(ToRadians(keyTypeModelData.AssemblyModelData.ShaftSlopeAngle_shSA));

            }

            // The shaft helper runs first, as in the parallel method, because both helpers reuse
            // and clear the same calculator.
            CalculateShaftXGravityCoordinate(0, 0);
            CalculateHubXGravityCoordinate(0, 0);

            // With a shaft keyway, both centroids shift: the shaft side by kOB, the hub side by
            // kOB plus ShaftHubStartOffset. For example, kOB 3 and ShaftHubStartOffset 10 give +3
            // and +13. With only a hub keyway, the hub side moves by kOB. With neither keyway,
            // both stay as computed.
            if (keyTypeModelData.GeneralModelData.IsShaftKeywayToBeCreated)
            {
                keyAssembly.Keys[0].KeyXGravityCoordinateForShaft += keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                keyAssembly.Keys[0].KeyXGravityCoordinateForHub += keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB + keyTypeModelData.InfoModelData.ShaftHubStartOffset;
            }
            else if (keyTypeModelData.GeneralModelData.IsHubKeywayToBeCreated)
            {
                keyAssembly.Keys[0].KeyXGravityCoordinateForHub += keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
            }
        }
    }
}
