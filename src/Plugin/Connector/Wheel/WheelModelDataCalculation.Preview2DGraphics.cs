/*
 * Builds the flat preview outlines of a wheel, one point list per hub, rim, disk, spoke and slot,
 * with X along the wheel axis and Y as a radius (half of a diameter). Create2DGraphics clears each
 * preview list on typeModelData and refills it in a fixed order: hubs, rims, disks, spokes, slots.
 * Local functions read the hub and rim data from typeModelData and rim parameters from _input.
 * Bevel rims can also add dimension-hint lines to a shared local PreviewHint, which replaces
 * typeModelData.PreviewHint at the end. The method returns false as soon as any built outline
 * reports an internal intersection, and true otherwise.
 */
using OxyPlot;
using System;
using System.Linq;
using System.Windows.Documents;
using TFlex.Gears.Plugin.Interface.Wheel;
using TFlex.Gears.Plugin.Wheel;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    /// <summary>
    /// Класс для вычислений геометрических характеристик колеса
    /// </summary>
    partial class WheelModelDataCalculation
    {
        /// <summary>
        /// The nested local functions capture typeModelData, hint and _input, so they work only
        /// inside this call. Each Set*Entity rim builder appends its own entity to
        /// typeModelData.Preview2DRims instead of returning it, while the two hub builders return
        /// the entity and the hub loop adds it.
        /// </summary>
        private bool Create2DGraphics(WheelTypeModelData typeModelData, WheelAssembly wheelAssembly)
        {
            // Starts true and can only be set to false, by an intersection check on a hub, rim,
            // disk, spoke or slot; nothing sets it back to true.
            bool modelIsCorrect = true; ;
            int stepCounter = 0;
            // Collects the hint dimension points. Only SetPointsToBevelEntity adds points to it;
            // at the end it takes over the hint kind and replaces typeModelData.PreviewHint.
            PreviewHint hint = new PreviewHint();
            // Draws a hub as a plain closed rectangle. Example: x origin 5, length 40, left inner
            // 20, right inner 30, outer 60 gives (5,10), (5,30), (45,30), (45,15), (5,10).
            Preview2DEntity SetHubPreviewEntityPoints(int hubIndex)
            {
                double leftInnerDiameter = typeModelData.HubModelDatas[hubIndex].HubLeftInnerDiameter_hLID;
                double rightInnerDiameter = typeModelData.HubModelDatas[hubIndex].HubRightInnerDiameter_hRID;
                double xValue = typeModelData.HubModelDatas[hubIndex].GetHubXOriginValue();
                double length = typeModelData.HubModelDatas[hubIndex].HubLength_hL;
                // For a reversed hub the two inner diameters swap ends, while x origin and length
                // stay the same. With the example above, the left end gets radius 15 and the right
                // end radius 10.
                if (typeModelData.HubModelDatas[hubIndex].IsHubReversed)
                {
                    double originalLeftInnerDiameter = leftInnerDiameter;
                    leftInnerDiameter = rightInnerDiameter;
                    rightInnerDiameter = originalLeftInnerDiameter;
                }
                // The fifth point repeats the first so the polygon is closed. The outer radius is
                // the same at both ends, so this path never shows outer steps.
                Preview2DEntity hubPreviewEntity = new Preview2DEntity()
                {
                    Points =
                            {
                                new DataPoint(xValue, leftInnerDiameter/2d),
                                new DataPoint(xValue,typeModelData.HubModelDatas[hubIndex].HubOuterDiameter_hOD/2d),
                                new DataPoint( xValue + length , typeModelData.HubModelDatas[hubIndex].HubOuterDiameter_hOD/2d),
                                new DataPoint(xValue + length, rightInnerDiameter/2d),
                                new DataPoint(xValue,leftInnerDiameter/2d)
                            }
                };
                return hubPreviewEntity;

            }
            // Traces a hub with stepped bore and stepped outside as one closed polygon. It starts
            // at the left inner corner, drops to the left outer corner, and walks right along the
            // outer steps. It then goes to the right outer and right inner corners, walks back
            // left along the inner steps, and closes at the start point.
            Preview2DEntity SetMultiStepHubEntityPoints(int hubIndex)
            {
                // Default end diameters. The branches below replace them from either the plain hub
                // fields or the first and last step entries.
                double leftInnerDiameter = 0, righInnerDiameter = 0;
                double leftOUterDiameter = 0, rightOuterDiameter = 0;

                double xValue = typeModelData.HubModelDatas[hubIndex].GetHubXOriginValue();
                double length = typeModelData.HubModelDatas[hubIndex].HubLength_hL;
                double lengthCounter = 0;
                double currentDiameter = 0, stepLengthCounter = 0;

                // The number of inner step lengths decides the source. With no lengths, the plain
                // left and right inner diameters and HubLength_hL are used; otherwise the step
                // lists are used.
                int stepsInner = typeModelData.HubModelDatas[hubIndex].HubInnerStepLength_hISL.Count;
                if (stepsInner == 0)
                {
                    leftInnerDiameter = typeModelData.HubModelDatas[hubIndex].HubLeftInnerDiameter_hLID;
                    righInnerDiameter = typeModelData.HubModelDatas[hubIndex].HubRightInnerDiameter_hRID;
                    lengthCounter = length;
                }
                else
                {
                    // FirstOrDefault and LastOrDefault give 0 when a diameter list is empty even
                    // though step lengths exist. That puts the end corner on the axis.
                    leftInnerDiameter = typeModelData.HubModelDatas[hubIndex].HubInnerStepLeftDiameter_hISLD.FirstOrDefault();
                    righInnerDiameter = typeModelData.HubModelDatas[hubIndex].HubInnerStepRightDiameter_hISRD.LastOrDefault();
                    // With inner steps, the right end of the whole profile is the sum of the inner
                    // step lengths, not HubLength_hL. Both right corners and the inner step walk
                    // are measured from this value.
                    lengthCounter = typeModelData.HubModelDatas[hubIndex].HubInnerStepLength_hISL.Sum();
                };
                // Outer steps only change the outer corner heights and the outer step points. The
                // right end X still comes from lengthCounter, so the outer step lengths do not
                // move it.
                int stepsOuter = typeModelData.HubModelDatas[hubIndex].HubOuterStepLength_hOSL.Count;
                if (stepsOuter == 0)
                {
                    leftOUterDiameter = typeModelData.HubModelDatas[hubIndex].HubOuterDiameter_hOD;
                    rightOuterDiameter = typeModelData.HubModelDatas[hubIndex].HubOuterDiameter_hOD;
                }
                else
                {
                    leftOUterDiameter = typeModelData.HubModelDatas[hubIndex].HubOuterStepLeftDiameter_hOSLD.FirstOrDefault();
                    rightOuterDiameter = typeModelData.HubModelDatas[hubIndex].HubOuterStepRightDiameter_hOSRD.LastOrDefault();
                };


                // The Add* helpers append to this entity and share stepLengthCounter and
                // currentDiameter. The order of calls below sets the order of the polygon's
                // points.
                Preview2DEntity hubPreviewEntity = new Preview2DEntity();
                void AddCircleTopLeft()
                {
                    hubPreviewEntity.Points.Add(new DataPoint(xValue, leftInnerDiameter / 2d));
                }
                void AddCircleBottomLeft()
                {
                    hubPreviewEntity.Points.Add(new DataPoint(xValue, leftOUterDiameter / 2d));
                }
                // Adds two points at each inner boundary between outer steps. Example: outer
                // lengths [10, 20], right diameters [50, …] and left diameters [.., 40] give
                // (x+10, 25) then (x+10, 20), a vertical drop at the step.
                void AddCircleOuterStepRight()
                {
                    stepLengthCounter = 0;

                    // Only stepsOuter − 1 boundaries exist, so zero or one outer step adds no
                    // points. The outer diameter lists must hold at least as many entries as the
                    // length list, or ElementAt throws.
                    for (int i = 0; i < stepsOuter - 1; i++)
                    {
                        stepLengthCounter += typeModelData.HubModelDatas[hubIndex].HubOuterStepLength_hOSL.ElementAt(i);
                        currentDiameter = typeModelData.HubModelDatas[hubIndex].HubOuterStepRightDiameter_hOSRD.ElementAt(i);
                        hubPreviewEntity.Points.Add(new DataPoint(xValue + stepLengthCounter, currentDiameter / 2d));

                        currentDiameter = typeModelData.HubModelDatas[hubIndex].HubOuterStepLeftDiameter_hOSLD.ElementAt(i + 1);
                        hubPreviewEntity.Points.Add(new DataPoint(xValue + stepLengthCounter, currentDiameter / 2d));

                    }
                }
                void AddCircleBottomRight()
                {
                    hubPreviewEntity.Points.Add(new DataPoint(xValue + lengthCounter, rightOuterDiameter / 2d));
                }
                void AddCircleTopRight()
                {
                    hubPreviewEntity.Points.Add(new DataPoint(xValue + lengthCounter, righInnerDiameter / 2d));
                }
                // Walks right to left from the profile's right end, subtracting each step length.
                // Example: inner lengths [15, 25] give lengthCounter 40. The loop runs once with i
                // = 1 and adds (x+15, hISLD[1]/2) then (x+15, hISRD[0]/2).
                void AddCircleInnerStep()
                {
                    stepLengthCounter = lengthCounter;
                    // Stops at i = 1 because step 0 begins at the left end, which AddCircleTopLeft
                    // and AddCircleClosure already cover.
                    for (int i = stepsInner - 1; i >= 1; i--)
                    {
                        stepLengthCounter -= typeModelData.HubModelDatas[hubIndex].HubInnerStepLength_hISL.ElementAt(i);
                        currentDiameter = typeModelData.HubModelDatas[hubIndex].HubInnerStepLeftDiameter_hISLD.ElementAt(i);
                        hubPreviewEntity.Points.Add(new DataPoint(xValue + stepLengthCounter, currentDiameter / 2d));

                        currentDiameter = typeModelData.HubModelDatas[hubIndex].HubInnerStepRightDiameter_hISRD.ElementAt(i - 1);
                        hubPreviewEntity.Points.Add(new DataPoint(xValue + stepLengthCounter, currentDiameter / 2d));
                    }

                }
                void AddCircleClosure()
                {
                    hubPreviewEntity.Points.Add(new DataPoint(xValue, leftInnerDiameter / 2d));

                }
                // This order keeps the outline non-self-crossing: outside edge left to right, then
                // inside edge right to left. Reordering these calls would make crossed edges,
                // which the hub loop's HasInternalIntersection check would report.
                AddCircleTopLeft();
                AddCircleBottomLeft();

                AddCircleOuterStepRight();
                AddCircleBottomRight();
                AddCircleTopRight();
                AddCircleInnerStep();
                AddCircleClosure();

                return hubPreviewEntity;
            }

            // Gives the X of the preview origin point. With no leading binding it is 0; otherwise
            // it is the owner's X offset plus the binding's offset along the leading axis.
            double GetOriginPointOffsetX()
            {
                WheelBinding leadindBinding = _input.Model.BindingMaster.LeadingBinding;
                if (leadindBinding == null)
                {
                    return 0;
                }
                else
                {
                    // Any owner other than Hub reads from the rim tables, using the owner id
                    // turned into an index by GetIndexById.
                    if (leadindBinding.Owner == WheelEntity.Hub)
                    {
                        return (double)_input.Hub.OffsetsX.Parameters[_input.Hub.GetIndexById(leadindBinding.OwnerId)] + leadindBinding.OffsetAlongLeadingAxis;
                    }
                    else
                    {
                        return (double)_input.Rim.OffsetsX.Parameters[_input.Rim.GetIndexById(leadindBinding.OwnerId)] + leadindBinding.OffsetAlongLeadingAxis;
                    }
                }
            }
            // A Single rim uses its own inner diameter. Any other rim type uses the inner diameter
            // of its first connected inner rim.
            double GetInnerDiameter(int currentRim)
            {
                double innerDiameter;
                if (typeModelData.RimModelDatas[currentRim].TypeOfRim == TypeOfRim.Single)
                {
                    innerDiameter = typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID;
                }
                else
                {
                    // If ConnectedInnerRims is empty, FirstOrDefault gives 0, so inner rim 0 is
                    // used.
                    innerDiameter = typeModelData.InnerRimModelDatas[typeModelData.RimModelDatas[currentRim].ConnectedInnerRims.FirstOrDefault()].InnerRimInnerDiameter_rID;
                }
                return innerDiameter;
            }
            // Draws a simplified bevel rim as a closed rectangle from RimOriginXValue to
            // RimOriginXValue + RimLength_rL. It starts at the right inner corner and ends back
            // there.
            void SetPointsToDummyEntity(int currentRim, int currentStep)
            {
                double innerDiameter = GetInnerDiameter(currentRim);
                Preview2DEntity rimPreviewEntity = new Preview2DEntity();
                double offsetX = typeModelData.RimModelDatas[currentRim].RimOriginXValue;
                rimPreviewEntity.Points.Add(new DataPoint(offsetX + typeModelData.RimModelDatas[currentRim].RimLength_rL, innerDiameter / 2d));
                rimPreviewEntity.Points.Add(new DataPoint(offsetX + typeModelData.RimModelDatas[currentRim].RimLength_rL, typeModelData.RimModelDatas[currentRim].RimOuterDiameter_rOD / 2d));
                rimPreviewEntity.Points.Add(new DataPoint(offsetX, typeModelData.RimModelDatas[currentRim].RimOuterDiameter_rOD / 2d));
                rimPreviewEntity.Points.Add(new DataPoint(offsetX, innerDiameter / 2d));
                rimPreviewEntity.Points.Add(new DataPoint(offsetX + typeModelData.RimModelDatas[currentRim].RimLength_rL, innerDiameter / 2d));
                rimPreviewEntity.IsPlacedCorrectly = true;
                rimPreviewEntity.WheelEntity = WheelEntity.Rim;
                typeModelData.Preview2DRims.Add(rimPreviewEntity);
            }
            // Draws a cylindrical rim, or a rim of any gear type not matched in the switch. The
            // shape depends on whether the crown is reversed, whether the gear is external, and
            // the entity index of this rim and step.
            void SetPointsToCylindricalEntity(int currentRim, int currentStep)
            {
                double startOffset = typeModelData.RimModelDatas[currentRim].StartOffset;
                double endOffset = typeModelData.RimModelDatas[currentRim].EndOffset;
                double innerDiameter = GetInnerDiameter(currentRim);

                // A rim with no connected parts is drawn almost down to the axis, with radius
                // 0.005, instead of at its real inner diameter.
                if (typeModelData.RimModelDatas[currentRim].ErrorRegister.Contains(RimError.HasNoConnectedParts))
                {
                    innerDiameter = 0.01;
                }

                Preview2DEntity rimPreviewEntity = new Preview2DEntity();
                
                    if (!typeModelData.RimModelDatas[currentRim].IsGearCrownReversed)
                    {
                        // An internal gear at entity index 1 gets a profile with a tooth band and
                        // a tool run-out groove. Every other case gets a rectangle.
                        if (_input.Rim.IsCylindricalGearExternal.Get(currentRim, currentStep) == false && _input.Rim.EntityIndexes.Get(currentRim, currentStep) == 1)
                        {
                            if (_input.Rim.InternalGearSides.Get(currentRim, currentStep) == InternalGearSide.OriginSide)
                            {
                                // Origin side case. Example: origin 0, length 30, face 20, gap 5
                                // gives a right end at 55. The tooth band spans X 0 to 20 at the
                                // tooth radius, and the groove spans X 20 to 25 at the cutout
                                // radius.
                                rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue + typeModelData.RimModelDatas[currentRim].RimLength_rL + typeModelData.RimModelDatas[currentRim].RimGearFaceLenght_rGFL + typeModelData.RimModelDatas[currentRim].RimInnerGearToolGap, innerDiameter / 2d));
                                rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue + typeModelData.RimModelDatas[currentRim].RimLength_rL + typeModelData.RimModelDatas[currentRim].RimGearFaceLenght_rGFL + typeModelData.RimModelDatas[currentRim].RimInnerGearToolGap, typeModelData.RimModelDatas[currentRim].RimOuterDiameter_rOD / 2d));
                                rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue, typeModelData.RimModelDatas[currentRim].RimOuterDiameter_rOD / 2d));
                                rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue, typeModelData.RimModelDatas[currentRim].RimInnerToothDiameter_rITD / 2d));
                                rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue + typeModelData.RimModelDatas[currentRim].RimGearFaceLenght_rGFL, typeModelData.RimModelDatas[currentRim].RimInnerToothDiameter_rITD / 2d));
                                rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue + typeModelData.RimModelDatas[currentRim].RimGearFaceLenght_rGFL, typeModelData.RimModelDatas[currentRim].RimInnerGearToolCutoutDiameter / 2d));

                                rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue + typeModelData.RimModelDatas[currentRim].RimGearFaceLenght_rGFL + typeModelData.RimModelDatas[currentRim].RimInnerGearToolGap, typeModelData.RimModelDatas[currentRim].RimInnerGearToolCutoutDiameter / 2d));
                                rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue + typeModelData.RimModelDatas[currentRim].RimGearFaceLenght_rGFL + typeModelData.RimModelDatas[currentRim].RimInnerGearToolGap, innerDiameter / 2d));
                            }
                            else
                            {
                                // Other side case: the profile extends into negative X, to origin
                                // − length − gap. The tooth band stays from origin to origin +
                                // face, and the groove sits at origin − gap.
                                rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue - typeModelData.RimModelDatas[currentRim].RimLength_rL - typeModelData.RimModelDatas[currentRim].RimInnerGearToolGap, innerDiameter / 2d));
                                rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue - typeModelData.RimModelDatas[currentRim].RimLength_rL - typeModelData.RimModelDatas[currentRim].RimInnerGearToolGap, typeModelData.RimModelDatas[currentRim].RimOuterDiameter_rOD / 2d));
                                rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue + typeModelData.RimModelDatas[currentRim].RimGearFaceLenght_rGFL, typeModelData.RimModelDatas[currentRim].RimOuterDiameter_rOD / 2d));
                                rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue + typeModelData.RimModelDatas[currentRim].RimGearFaceLenght_rGFL, typeModelData.RimModelDatas[currentRim].RimInnerToothDiameter_rITD / 2d));
                                rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue, typeModelData.RimModelDatas[currentRim].RimInnerToothDiameter_rITD / 2d));
                                rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue, typeModelData.RimModelDatas[currentRim].RimInnerGearToolCutoutDiameter / 2d));

                                rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue - typeModelData.RimModelDatas[currentRim].RimInnerGearToolGap, typeModelData.RimModelDatas[currentRim].RimInnerGearToolCutoutDiameter / 2d));
                                rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue - typeModelData.RimModelDatas[currentRim].RimInnerGearToolGap, innerDiameter / 2d));
                            }

                        }
                        else
                        {
                            // Rectangle widened by the start and end offsets. Example: origin 10,
                            // length 30, start 2, end 3 gives X from 8 to 43.
                            rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue - startOffset, innerDiameter / 2d));
                            rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue - startOffset, typeModelData.RimModelDatas[currentRim].RimOuterDiameter_rOD / 2d));
                            rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue + typeModelData.RimModelDatas[currentRim].RimLength_rL + endOffset, typeModelData.RimModelDatas[currentRim].RimOuterDiameter_rOD / 2d));
                            rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue + typeModelData.RimModelDatas[currentRim].RimLength_rL + endOffset, innerDiameter / 2d));
                            rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue - startOffset, innerDiameter / 2d));
                        }
                    }
                    else
                    {
                        if (_input.Rim.IsCylindricalGearExternal.Get(currentRim, currentStep) == false && _input.Rim.EntityIndexes.Get(currentRim, currentStep) == 1)
                        {
                        }
                        else
                        {
                            // Reversed crown: the body lies on the negative side of the origin.
                            // With the same numbers, X runs from −22 to 13.
                            rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue - typeModelData.RimModelDatas[currentRim].RimLength_rL - startOffset, innerDiameter / 2d));
                            rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue - typeModelData.RimModelDatas[currentRim].RimLength_rL - startOffset, typeModelData.RimModelDatas[currentRim].RimOuterDiameter_rOD / 2d));
                            rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue + endOffset, typeModelData.RimModelDatas[currentRim].RimOuterDiameter_rOD / 2d));
                            rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue + endOffset, innerDiameter / 2d));
                            rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue - typeModelData.RimModelDatas[currentRim].RimLength_rL - startOffset, innerDiameter / 2d));
                        }
                    }
                

                // The rim is marked as placed correctly and tagged Rim whatever the branch; only
                // the intersection check in the rim loop affects the return value.
                rimPreviewEntity.IsPlacedCorrectly = true;
                rimPreviewEntity.WheelEntity = WheelEntity.Rim;
                typeModelData.Preview2DRims.Add(rimPreviewEntity);
            }
            // Draws a bevel rim as a seven-point closed profile. The points are: inner corner at X
            // + L, inner cone diameter, crown tip moved by the crown offset, outer cone point
            // moved back by delta, outer cone at X, inner corner at X, and closure.
            void SetPointsToBevelEntity(int currentRim)
            {
                double innerDiameter = GetInnerDiameter(currentRim);
                Preview2DEntity rimPreviewEntity = new Preview2DEntity();

                // Reads points 0, 1, 2 and 5 of rimPreviewEntity, so it can only run after all
                // points are added. That is why it is called at the end of the outer function.
                void SetHintGeometry()
                {
                    // Only the rim selected in typeModelData, at step index 0, gets hint geometry.
                    // Other rims leave the shared hint untouched.
                    if (typeModelData.CurrentRimIndex == currentRim && typeModelData.CurrentRimStepIndex == 0)
                    {
                        if (!typeModelData.RimModelDatas[currentRim].IsGearCrownReversed)
                        {
                            // Crown offset hint: a dimension path from point 1 down to the axis,
                            // across to point 2's X, and back up. It marks the X span between the
                            // inner cone point and the crown tip.
                            if (typeModelData.PreviewHint.GetHint() == WheelElementConstructionHint.WheelRimBevelGearCrownOffset)
                            {
                                hint.Points.Add(new DataPoint(rimPreviewEntity.Points.ElementAt(1).X, rimPreviewEntity.Points.ElementAt(1).Y));
                                hint.Points.Add(new DataPoint(rimPreviewEntity.Points.ElementAt(1).X, 0));
                                hint.Points.Add(new DataPoint(rimPreviewEntity.Points.ElementAt(2).X, 0));
                                hint.Points.Add(new DataPoint(rimPreviewEntity.Points.ElementAt(2).X, rimPreviewEntity.Points.ElementAt(2).Y));
                                return;
                            }
                            // Base length hint: the same kind of path between point 0 (X + L) and
                            // point 5 (X). It spans the rim length.
                            if (typeModelData.PreviewHint.GetHint() == WheelElementConstructionHint.WheelRimBaseLength)
                            {
                                hint.Points.Add(new DataPoint(rimPreviewEntity.Points.ElementAt(0).X, rimPreviewEntity.Points.ElementAt(0).Y));
                                hint.Points.Add(new DataPoint(rimPreviewEntity.Points.ElementAt(0).X, 0));
                                hint.Points.Add(new DataPoint(rimPreviewEntity.Points.ElementAt(5).X, 0));
                                hint.Points.Add(new DataPoint(rimPreviewEntity.Points.ElementAt(5).X, rimPreviewEntity.Points.ElementAt(5).Y));
                                return;
                            }
                            // Pitch cone hint: goes from point 0 down to the axis, then along the
                            // axis to where a construction line through (hintOffsetX, 0) crosses
                            // the axis.
                            if (typeModelData.PreviewHint.GetHint() == WheelElementConstructionHint.WheelRimPitchConeTopDistance)
                            {
                                double hintOffsetX = 0;
                                double directionalMultiplier = 1;
                                if (typeModelData.RimModelDatas[currentRim].TypeOfBindingWithGear == TypeOfBindingWithGear.MoveGearToWheel)
                                {
                                    hintOffsetX = -typeModelData.RimModelDatas[currentRim].LeadingOffsetX + typeModelData.RimModelDatas[currentRim].RimOriginXValue;
                                    if (typeModelData.RimModelDatas[currentRim].IsGearCrownReversed)
                                    {
                                        hintOffsetX = typeModelData.RimModelDatas[currentRim].LeadingOffsetX + typeModelData.RimModelDatas[currentRim].RimLength_rL + typeModelData.RimModelDatas[currentRim].RimOriginXValue;
                                    }
                                }
                                if (typeModelData.RimModelDatas[currentRim].IsGearCrownReversed)
                                {
                                    directionalMultiplier = -1;
                                }
                                // The line angle is 180 − ConePitchAngle_delta, or 180 + delta
                                // when directionalMultiplier is −1.
                                ConstructionLine line = new ConstructionLine(new Point2D(hintOffsetX, 0), 180 - directionalMultiplier * typeModelData.RimModelDatas[currentRim].ConePitchAngle_delta);
                                hint.Points.Add(new DataPoint(rimPreviewEntity.Points.ElementAt(0).X, rimPreviewEntity.Points.ElementAt(0).Y));
                                hint.Points.Add(new DataPoint(rimPreviewEntity.Points.ElementAt(0).X, 0));
                                hint.Points.Add(new DataPoint(line.XValueIntersectionWithAxis, 0));
                                return;
                            }
                        }
                        else
                        {

                            if (typeModelData.PreviewHint.GetHint() == WheelElementConstructionHint.WheelRimBevelGearCrownOffset)
                            {
                                hint.Points.Add(new DataPoint(rimPreviewEntity.Points.ElementAt(1).X, rimPreviewEntity.Points.ElementAt(1).Y));
                                hint.Points.Add(new DataPoint(rimPreviewEntity.Points.ElementAt(1).X, 0));
                                hint.Points.Add(new DataPoint(rimPreviewEntity.Points.ElementAt(2).X, 0));
                                hint.Points.Add(new DataPoint(rimPreviewEntity.Points.ElementAt(2).X, rimPreviewEntity.Points.ElementAt(2).Y));
                                return;
                            }
                            if (typeModelData.PreviewHint.GetHint() == WheelElementConstructionHint.WheelRimBaseLength)
                            {
                                hint.Points.Add(new DataPoint(rimPreviewEntity.Points.ElementAt(0).X, rimPreviewEntity.Points.ElementAt(0).Y));
                                hint.Points.Add(new DataPoint(rimPreviewEntity.Points.ElementAt(0).X, 0));
                                hint.Points.Add(new DataPoint(rimPreviewEntity.Points.ElementAt(5).X, 0));
                                hint.Points.Add(new DataPoint(rimPreviewEntity.Points.ElementAt(5).X, rimPreviewEntity.Points.ElementAt(5).Y));
                            }
                        }
                    }
                }
                /*Данный блок обеспечивает отображение конической шестеренки*/
                
                double offsetX = typeModelData.RimModelDatas[currentRim].RimOriginXValue;
                // Non-reversed bevel: when the gear is moved to the wheel, the profile shifts left
                // by RimOriginGearXValue.
                if (!typeModelData.RimModelDatas[currentRim].IsGearCrownReversed)
                {
                    if (typeModelData.RimModelDatas[currentRim].TypeOfBindingWithGear == TypeOfBindingWithGear.MoveGearToWheel)
                    {
                        offsetX -= typeModelData.RimModelDatas[currentRim].RimOriginGearXValue;
                    }
                    rimPreviewEntity.Points.Add(
                        new DataPoint(offsetX + typeModelData.RimModelDatas[currentRim].RimLength_rL, innerDiameter / 2d)
                        );
                    rimPreviewEntity.Points.Add(
                        new DataPoint(offsetX + typeModelData.RimModelDatas[currentRim].RimLength_rL, _input.Rim.InnerInsideConeDiameters.Parameters[currentRim].Value / 2d)
                        );
                    rimPreviewEntity.Points.Add(
                        new DataPoint(offsetX + typeModelData.RimModelDatas[currentRim].RimLength_rL + _input.Rim.CrownOffsets.Parameters[currentRim], _input.Rim.InnerOutsideConeDiameters.Parameters[currentRim].Value / 2d)
                        );
                    // The angle is in degrees and converted before Math.Cos. Example: crown width
                    // 10, tip angle 60 gives cos(120°) = −0.5, so delta = −5 and point 3 lies 5 to
                    // the right of the crown tip; a tip angle of 120 gives delta = +5.
                    double delta = _input.Rim.CrownWidths.Parameters[currentRim].Value
                                        * Math.Cos(
                                           Utilities.ToRadians(
                                            180 - _input.Rim.ConeTipAngles.Parameters[currentRim].Value));

                    rimPreviewEntity.Points.Add(
                        new DataPoint(offsetX + typeModelData.RimModelDatas[currentRim].RimLength_rL + _input.Rim.CrownOffsets.Parameters[currentRim] - delta, _input.Rim.OuterOutsideConeDiameters.Parameters[currentRim].Value / 2d)
                        );
                    rimPreviewEntity.Points.Add(
                        new DataPoint(offsetX, _input.Rim.OuterInsideConeDiameters.Parameters[currentRim].Value / 2d)
                        );
                    rimPreviewEntity.Points.Add(
                        new DataPoint(offsetX, innerDiameter / 2d)
                        );
                    /*Замыкание профиля*/
                    rimPreviewEntity.Points.Add(
                        new DataPoint(offsetX + typeModelData.RimModelDatas[currentRim].RimLength_rL, innerDiameter / 2d)
                        );
                }
                else
                {
                    // Reversed bevel: moved-to-wheel shifts by RimOriginGearXValue as before.
                    // Otherwise the X base moves left by RimLength_rL plus twice RimOriginXValue
                    // before mirroring.
                    if (typeModelData.RimModelDatas[currentRim].TypeOfBindingWithGear == TypeOfBindingWithGear.MoveGearToWheel)
                    {
                        offsetX -= typeModelData.RimModelDatas[currentRim].RimOriginGearXValue;
                    }
                    else
                    {
                        offsetX -= typeModelData.RimModelDatas[currentRim].RimLength_rL;
                        offsetX -= 2 * typeModelData.RimModelDatas[currentRim].RimOriginXValue;
                    }

                    // Every X below goes through Utilities.MirrorDoubleAroundOffset with this
                    // value. The point order and radii match the non-reversed branch, so hint
                    // indices 0, 1, 2 and 5 mean the same corners.
                    double mirrorOriginValue = typeModelData.RimModelDatas[currentRim].ConeTopOriginXValue;

                    rimPreviewEntity.Points.Add(
                        new DataPoint(Utilities.MirrorDoubleAroundOffset(offsetX + typeModelData.RimModelDatas[currentRim].RimLength_rL, mirrorOriginValue), innerDiameter / 2d)
                        );
                    rimPreviewEntity.Points.Add(
                        new DataPoint(Utilities.MirrorDoubleAroundOffset(offsetX + typeModelData.RimModelDatas[currentRim].RimLength_rL, mirrorOriginValue), _input.Rim.InnerInsideConeDiameters.Parameters[currentRim].Value / 2d)
                        );
                    rimPreviewEntity.Points.Add(
                        new DataPoint(Utilities.MirrorDoubleAroundOffset(offsetX + typeModelData.RimModelDatas[currentRim].RimLength_rL + _input.Rim.CrownOffsets.Parameters[currentRim], mirrorOriginValue), _input.Rim.InnerOutsideConeDiameters.Parameters[currentRim].Value / 2d)
                        );

                    double delta = _input.Rim.CrownWidths.Parameters[currentRim].Value
                                        * Math.Cos(
                                           Utilities.ToRadians(
                                            180 - _input.Rim.ConeTipAngles.Parameters[currentRim].Value));

                    rimPreviewEntity.Points.Add(
                        new DataPoint(Utilities.MirrorDoubleAroundOffset(offsetX + typeModelData.RimModelDatas[currentRim].RimLength_rL + _input.Rim.CrownOffsets.Parameters[currentRim] - delta, mirrorOriginValue), _input.Rim.OuterOutsideConeDiameters.Parameters[currentRim].Value / 2d)
                        );
                    rimPreviewEntity.Points.Add(
                        new DataPoint(Utilities.MirrorDoubleAroundOffset(offsetX, mirrorOriginValue), _input.Rim.OuterInsideConeDiameters.Parameters[currentRim].Value / 2d)
                        );
                    rimPreviewEntity.Points.Add(
                        new DataPoint(Utilities.MirrorDoubleAroundOffset(offsetX, mirrorOriginValue), innerDiameter / 2d)
                        );
                    /*Замыкание профиля*/
                    rimPreviewEntity.Points.Add(
                        new DataPoint(Utilities.MirrorDoubleAroundOffset(offsetX + typeModelData.RimModelDatas[currentRim].RimLength_rL, mirrorOriginValue), innerDiameter / 2d)
                        );


                }
                // Runs after the profile is complete and before the entity is added. It still
                // reads the hint kind from the old typeModelData.PreviewHint, which is replaced
                // only at the end of Create2DGraphics.
                SetHintGeometry();
                rimPreviewEntity.IsPlacedCorrectly = true;
                rimPreviewEntity.WheelEntity = WheelEntity.Rim;
                typeModelData.Preview2DRims.Add(rimPreviewEntity);
            }


            // Draws a worm rim as a closed rectangle widened by the start and end offsets, laid
            // out like the external cylindrical case.
            void SetPointsToWormEntity(int currentRim)
            {
                double startOffset = typeModelData.RimModelDatas[currentRim].StartOffset;
                double endOffset = typeModelData.RimModelDatas[currentRim].EndOffset;
                // At entity index 1 both offsets are ignored, so the rectangle spans exactly the
                // rim length.
                if (typeModelData.RimModelDatas[currentRim].EntityIndex == 1)
                {
                    startOffset = 0;
                    endOffset = 0;
                }
                double innerDiameter = GetInnerDiameter(currentRim);
                
                Preview2DEntity rimPreviewEntity = new Preview2DEntity();
                if (!typeModelData.RimModelDatas[currentRim].IsGearCrownReversed)
                {
                    rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue - startOffset, innerDiameter / 2d));
                rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue - startOffset, typeModelData.RimModelDatas[currentRim].RimOuterDiameter_rOD / 2d));
                rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue + typeModelData.RimModelDatas[currentRim].RimLength_rL + endOffset, typeModelData.RimModelDatas[currentRim].RimOuterDiameter_rOD / 2d));
                rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue + typeModelData.RimModelDatas[currentRim].RimLength_rL + endOffset, innerDiameter / 2d));
                rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue - startOffset, innerDiameter / 2d));
                }
                else
                {
                    rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue - typeModelData.RimModelDatas[currentRim].RimLength_rL - startOffset, innerDiameter / 2d));
                    rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue - typeModelData.RimModelDatas[currentRim].RimLength_rL - startOffset, typeModelData.RimModelDatas[currentRim].RimOuterDiameter_rOD / 2d));
                    rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue + endOffset, typeModelData.RimModelDatas[currentRim].RimOuterDiameter_rOD / 2d));
                    rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue + endOffset, innerDiameter / 2d));
                    rimPreviewEntity.Points.Add(new DataPoint(typeModelData.RimModelDatas[currentRim].RimOriginXValue - typeModelData.RimModelDatas[currentRim].RimLength_rL - startOffset, innerDiameter / 2d));
                }
                rimPreviewEntity.IsPlacedCorrectly = true;
                rimPreviewEntity.WheelEntity = WheelEntity.Rim;
                typeModelData.Preview2DRims.Add(rimPreviewEntity);
            }


            typeModelData.Preview2DHubs.Clear();
            /**********************Построение графики ступицы*****************************/
            for (int i = 0; i < typeModelData.NumberOfHubs; i++)
            {
                // CommonSettings.WheelHasHubInnerSteps selects the stepped builder for every hub
                // in this pass. Otherwise the plain rectangle builder is used.
                Preview2DEntity hubPreviewEntity = CommonSettings.WheelHasHubInnerSteps ? SetMultiStepHubEntityPoints(i) : SetHubPreviewEntityPoints(i);
                hubPreviewEntity.IsActive = false;
                hubPreviewEntity.IsPlacedCorrectly = true;
                hubPreviewEntity.WheelEntity = WheelEntity.Hub;
                typeModelData.Preview2DHubs.Add(hubPreviewEntity);
                // Preview2DHubs was cleared and gets one entity per pass, so ElementAt(i) is the
                // hub just added.
                if (typeModelData.Preview2DHubs.ElementAt(i).HasInternalIntersection())
                {

                    modelIsCorrect = false;
                }
            }

            /***************************Построение графики обода***********************************************/
            typeModelData.Preview2DRims.Clear();
            // Preview2DRims is cleared first, and each switch branch adds exactly one entity. That
            // keeps ElementAt(i) below pointing at the rim built in this pass.
            for (int i = 0; i < typeModelData.NumberOfRims; i++)
            {
                switch (typeModelData.RimModelDatas[i].TypeOfGearOnRim)
                {
                    case TypeOfGearOnRim.Cylindrical:
                        SetPointsToCylindricalEntity(i, stepCounter);
                        break;
                    case TypeOfGearOnRim.Bevel:
                        // A bevel rim gets the full cone profile when it has a binding or
                        // simplified preview is off; otherwise it gets the plain rectangle.
                        if (typeModelData.RimModelDatas[i].HasBinding || !typeModelData.RimModelDatas[i].SimlifiedPreview)
                        {
                            SetPointsToBevelEntity(i);
                        }
                        else
                        {
                            SetPointsToDummyEntity(i, stepCounter);
                        }
                        break;
                    case TypeOfGearOnRim.Worm:
                        SetPointsToWormEntity(i);
                        break;
                    default:
                        SetPointsToCylindricalEntity(i, stepCounter);
                        break;
                }

                if (typeModelData.Preview2DRims.ElementAt(i).HasInternalIntersection())
                {

                    modelIsCorrect = false;
                }
            }

            typeModelData.Preview2DDisks.Clear();
            // Each disk uses the point list of its first rotation section. Section X is shifted by
            // DiskOriginXValue, and section Z becomes the radius.
            for (int i = 0; i < wheelAssembly.numberOfDisks; i++)
            {

                Preview2DEntity diskPreviewEntity = new Preview2DEntity();
                for (int j = 0; j < wheelAssembly.Disks.ElementAt(i).Parameters.RotationEntitySections.ElementAt(0).Section.Count(); j++)
                {
                    // When DrawDiskGraphics is false, every point is the section's first point.
                    // The entity keeps the same point count, but the outline collapses to one
                    // location.
                    if (typeModelData.DiskModelDatas[i].DrawDiskGraphics)
                    {
                        diskPreviewEntity.Points.Add(
                            new DataPoint(
                                wheelAssembly.Disks.ElementAt(i).Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(j).X + typeModelData.DiskModelDatas[i].DiskOriginXValue,
                                wheelAssembly.Disks.ElementAt(i).Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(j).Z)
                            );
                    }
                    else
                    {
                        diskPreviewEntity.Points.Add(
                            new DataPoint(
                                wheelAssembly.Disks.ElementAt(i).Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(0).X + typeModelData.DiskModelDatas[i].DiskOriginXValue,
                                wheelAssembly.Disks.ElementAt(i).Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(0).Z)
                            );
                    }


                }
                diskPreviewEntity.IsActive = false;
                diskPreviewEntity.IsPlacedCorrectly = true;
                diskPreviewEntity.WheelEntity = WheelEntity.Disk;
                typeModelData.Preview2DDisks.Add(diskPreviewEntity);
                if (typeModelData.Preview2DDisks.ElementAt(i).HasInternalIntersection())
                {

                    modelIsCorrect = false;
                }
            }

            /************************Построение графики спиц*******************************************/
            typeModelData.Preview2DSpokes.Clear();
            // Rows with no spokes add nothing. Preview2DSpokes indices can then drift from row
            // indices, so the checks below use the local entity, not ElementAt(i).
            for (int i = 0; i < wheelAssembly.numberOfSpokeRows; i++)
            {
                if (typeModelData.SpokeModelDatas[i].NumberOfSpokesInOneRow > 0)
                {
                    Preview2DEntity spokePreviewEntity = new Preview2DEntity();
                    // Fallback radii: 50 when no rim or inner rim is connected, and 0 (the axis)
                    // when no hub is connected. The rim side reads RimInnerDiameter_rID directly,
                    // not GetInnerDiameter.
                    double outerRimDiameter = 100d;

                    if (typeModelData.SpokeModelDatas[i].ConnectedRims.Count > 0)
                    {
                        outerRimDiameter = typeModelData.RimModelDatas[typeModelData.SpokeModelDatas[i].ConnectedRims[0]].RimInnerDiameter_rID;
                    }
                    else if (typeModelData.SpokeModelDatas[i].ConnectedInnerRims.Count > 0)
                    {
                        outerRimDiameter = typeModelData.InnerRimModelDatas[typeModelData.SpokeModelDatas[i].ConnectedInnerRims[0]].InnerRimInnerDiameter_rID;
                    }

                    double innerHubDiameter = 0d;
                    if (typeModelData.SpokeModelDatas[i].ConnectedHubs.Count > 0)
                    {
                        innerHubDiameter = typeModelData.HubModelDatas[typeModelData.SpokeModelDatas[i].ConnectedHubs[0]].HubOuterDiameter_hOD;
                    }

                    // Closed trapezoid, narrow at the hub and wide at the rim. Example: origin 50,
                    // inner width 10, outer width 20, hub outer diameter 40, rim inner diameter
                    // 200 gives (45,20), (40,100), (60,100), (55,20), (45,20).
                    spokePreviewEntity.Points.Add(new DataPoint(typeModelData.SpokeModelDatas[i].SpokeOriginXValue - typeModelData.SpokeModelDatas[i].SpokeEllipseInnerWidth_sEIW / 2d,
                        innerHubDiameter / 2d));
                    spokePreviewEntity.Points.Add(new DataPoint(typeModelData.SpokeModelDatas[i].SpokeOriginXValue - typeModelData.SpokeModelDatas[i].SpokeEllipseOuterWidth_sEOW / 2d,
                        outerRimDiameter / 2d));
                    spokePreviewEntity.Points.Add(new DataPoint(typeModelData.SpokeModelDatas[i].SpokeOriginXValue + typeModelData.SpokeModelDatas[i].SpokeEllipseOuterWidth_sEOW / 2d,
                        outerRimDiameter / 2d));
                    spokePreviewEntity.Points.Add(new DataPoint(typeModelData.SpokeModelDatas[i].SpokeOriginXValue + typeModelData.SpokeModelDatas[i].SpokeEllipseInnerWidth_sEIW / 2d,
                        innerHubDiameter / 2d));
                    spokePreviewEntity.Points.Add(new DataPoint(typeModelData.SpokeModelDatas[i].SpokeOriginXValue - typeModelData.SpokeModelDatas[i].SpokeEllipseInnerWidth_sEIW / 2d,
                        innerHubDiameter / 2d));
                    spokePreviewEntity.IsActive = false;
                    spokePreviewEntity.IsPlacedCorrectly = true;
                    spokePreviewEntity.WheelEntity = WheelEntity.Spoke;
                    typeModelData.Preview2DSpokes.Add(spokePreviewEntity);

                    // && binds tighter than ||, so the test reads as (no inner rim and no rim) or
                    // no hub. Either case flags only this spoke and leaves modelIsCorrect as it
                    // is.
                    if (typeModelData.SpokeModelDatas[i].ConnectedInnerRims.Count == 0
                                                                && typeModelData.SpokeModelDatas[i].ConnectedRims.Count == 0
                                                                || typeModelData.SpokeModelDatas[i].ConnectedHubs.Count == 0)
                    {
                        spokePreviewEntity.IsPlacedCorrectly = false;
                    }

                    if (spokePreviewEntity.HasInternalIntersection())
                    {

                        modelIsCorrect = false;
                    }
                }

            }
            typeModelData.Preview2DSlots.Clear();
            int diskCounter = 0;
            // diskCounter indexes SlotModelDatas separately from i. Each group built here uses one
            // SlotModelDatas entry, and the skip below moves i past the other slot entries of the
            // same group.
            for (int i = 0; i < wheelAssembly.numberOfSlots; i++)
            {
                int firstSlotOfGroup = typeModelData.Preview2DSlots.Count();
                // With NumberOfSlots at 0 the loop body never runs, so the 360 / NumberOfSlots
                // division is never evaluated.
                for (int j = 0; j < typeModelData.SlotModelDatas[diskCounter].NumberOfSlots; j++)
                {
                    Preview2DEntity slotPreviewEntity = new Preview2DEntity();
                    // Each slot is one point on a circle of the basic diameter. Angles step evenly
                    // from SlotStartAngle, with sin for X and cos for Y. Example: 4 slots, start
                    // 0, diameter 100 give (0,50), (50,0), (0,−50), (−50,0) up to rounding.
                    double currentRadius = typeModelData.SlotModelDatas[diskCounter].SlotBasicDiameter_sBD / 2d;
                    double currentAngle = typeModelData.SlotModelDatas[diskCounter].SlotStartAngle + j * 360.0 / typeModelData.SlotModelDatas[diskCounter].NumberOfSlots;
                    slotPreviewEntity.Points.Add(new DataPoint(
                                                                 currentRadius * Math.Sin(Utilities.ToRadians(currentAngle)),
                                                                 currentRadius * Math.Cos(Utilities.ToRadians(currentAngle))
                         ));
                    slotPreviewEntity.IsActive = false;
                    slotPreviewEntity.IsPlacedCorrectly = true;
                    slotPreviewEntity.WheelEntity = WheelEntity.Slot;
                    typeModelData.Preview2DSlots.Add(slotPreviewEntity);
                }

                // Consecutive slot entries that share one SlotModelDatas entry are skipped: the
                // index jumps by ConnectedDiskIds.Count - 1, so with 3 connected disks and i = 0
                // the next pass starts at i = 3. The intersection check below then reads every
                // slot entity added for this group.
                i += typeModelData.SlotModelDatas[diskCounter].ConnectedDiskIds.Count - 1;
                diskCounter++;
                // Skip(firstSlotOfGroup) limits the check to the slots added for this group. Slots
                // from earlier groups are not checked again.
                if (typeModelData.Preview2DSlots.Skip(firstSlotOfGroup).Any(slot => slot.HasInternalIntersection()))
                {
                    modelIsCorrect = false;
                }
            }

            /************************Появление оси*******************************************/
            typeModelData.OriginPoint = new Point2D(GetOriginPointOffsetX(), 0);
            // The local hint takes the kind that was active when this call began, then replaces
            // the stored hint. Bevel rims built above have already read that kind.
            hint.SetHint(typeModelData.PreviewHint.GetHint());
            typeModelData.PreviewHint = hint;
            // Reports only intersection results. A spoke marked IsPlacedCorrectly = false does not
            // make this false.
            return modelIsCorrect;
        }

    }
}
