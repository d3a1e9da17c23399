/*
 * Builds the per-rim model data for a wheel. For each rim it reads the rim's parameters from
 * _input.Rim and places the rim along X from the wheel's binding state. It then derives the
 * connection construction lines and the middle point that later geometry uses. Binding is resolved
 * first: two local functions scan every outer step of the rim, classify each start and end binding
 * through SetBindingMode, and keep the strongest mode and its binding. The rim's RimModelData is
 * then created and filled. After that its origin X is computed from that binding, then the
 * construction lines, and from those the middle point. Compound rims also take an inner-rim index
 * from the counter shared in typeModelData.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    partial class WheelModelDataCalculation
    {
        /// <summary>
        /// Fills typeModelData.RimModelDatas with one fully populated RimModelData per rim, in rim
        /// order. Rim parameters are read from _input.Rim and binding data from
        /// _input.Model.BindingMaster. It also advances typeModelData.NumberOfInnerRims once per
        /// compound rim.
        /// </summary>
        internal void CalculationRimTypeModelData(WheelTypeModelData typeModelData)
        {
            // A fresh array replaces any earlier rim data. With NumberOfRims at 0 the array is
            // empty and the loop below does nothing.
            typeModelData.RimModelDatas = new RimModelData[typeModelData.NumberOfRims];

            // stepIndex is never changed here, so every per-step read in this method takes step 0.
            // The binding scans are the exception: they still walk all outer steps.
            int stepIndex = 0;

            // Returns the strongest binding mode found over all outer steps of the rim. The order
            // from strongest down is EntityHasLeadingBinding, EntityHasTrailingBinding,
            // WheelHasLeadingBindingEnitityHasNoBinding, NoBinding. A rim with zero outer steps
            // gets NoBinding.
            BindingMode GetBindingMode(int currentRim)
            {
                BindingMode outputMode = BindingMode.NoBinding;
                // The step count is re-read on each pass, and each step contributes both its start
                // and its end binding.
                for (int outerStepNumber = 0; outerStepNumber < _input.Rim.GetNumberOfSteps(currentRim, StepSide.Outer); outerStepNumber++)
                {
                    int rimId = _input.GetRimId(currentRim);
                    int stepId = _input.Rim.OuterStepIDs.Get(currentRim, outerStepNumber);

                    // The lookup is keyed by entity kind, rim id, step id and position. A null
                    // result means this end of the step has no binding, which SetBindingMode turns
                    // into NoBinding or WheelHasLeadingBindingEnitityHasNoBinding.
                    WheelBinding startBindingMarker = _input.Model.BindingMaster.GetBindingByItemData(WheelEntity.Rim, rimId, stepId, BindingPosition.Start);
                    BindingMode startBindingMode = SetBindingMode(startBindingMarker);

                    WheelBinding endBindingMarker = _input.Model.BindingMaster.GetBindingByItemData(WheelEntity.Rim, rimId, stepId, BindingPosition.End);
                    BindingMode endBindingMode = SetBindingMode(endBindingMarker);

                    // A leading binding at either end settles the answer at once, so later steps
                    // are not examined.
                    if (startBindingMode == BindingMode.EntityHasLeadingBinding)
                        return BindingMode.EntityHasLeadingBinding;
                    if (endBindingMode == BindingMode.EntityHasLeadingBinding)
                        return BindingMode.EntityHasLeadingBinding;

                    // A trailing binding overrides any weaker mode set on an earlier step.
                    // Example: step 0 gives WheelHasLeadingBindingEnitityHasNoBinding and step 1
                    // has a trailing end; the result is then EntityHasTrailingBinding.
                    if (startBindingMode == BindingMode.EntityHasTrailingBinding)
                        outputMode = BindingMode.EntityHasTrailingBinding;
                    if (endBindingMode == BindingMode.EntityHasTrailingBinding)
                        outputMode = BindingMode.EntityHasTrailingBinding;

                    if (startBindingMode == BindingMode.WheelHasLeadingBindingEnitityHasNoBinding || endBindingMode == BindingMode.WheelHasLeadingBindingEnitityHasNoBinding)
                    {
                        // The weakest bound mode is taken only while nothing stronger has been
                        // seen, so it never downgrades a trailing result.
                        if (outputMode == BindingMode.NoBinding)
                            outputMode = BindingMode.WheelHasLeadingBindingEnitityHasNoBinding;
                    }
                }
                return outputMode;
            }

            // Returns the binding behind the mode that GetBindingMode reports, using the same scan
            // and the same priority. It is null when no step yields a leading or trailing binding.
            // GetRimOriginXOffset dereferences this result only in the leading and trailing cases,
            // where this scan has stored a non-null binding.
            WheelBinding GetMostSignificantBinding(int currentRim)
            {
                WheelBinding significantBindingMarker = null;
                for (int outerStepNumber = 0; outerStepNumber < _input.Rim.GetNumberOfSteps(currentRim, StepSide.Outer); outerStepNumber++)
                {
                    int rimId = _input.GetRimId(currentRim);
                    int stepId = _input.Rim.OuterStepIDs.Get(currentRim, outerStepNumber);

                    WheelBinding startBindingMarker = _input.Model.BindingMaster.GetBindingByItemData(WheelEntity.Rim, rimId, stepId, BindingPosition.Start);
                    BindingMode startBindingMode = SetBindingMode(startBindingMarker);

                    WheelBinding endBindingMarker = _input.Model.BindingMaster.GetBindingByItemData(WheelEntity.Rim, rimId, stepId, BindingPosition.End);
                    BindingMode endBindingMode = SetBindingMode(endBindingMarker);

                    // The first leading binding found, start before end, is returned immediately.
                    if (startBindingMode == BindingMode.EntityHasLeadingBinding)
                        return startBindingMarker;
                    if (endBindingMode == BindingMode.EntityHasLeadingBinding)
                        return endBindingMarker;

                    // A trailing start binding replaces any trailing binding kept from an earlier
                    // step, so the last step with a trailing start wins.
                    if (startBindingMode == BindingMode.EntityHasTrailingBinding)
                        significantBindingMarker = startBindingMarker;
                    // A trailing end binding is kept only when no binding has been chosen yet.
                    if (endBindingMode == BindingMode.EntityHasTrailingBinding && significantBindingMarker == null)
                        significantBindingMarker = endBindingMarker;

                    if (startBindingMode == BindingMode.WheelHasLeadingBindingEnitityHasNoBinding || endBindingMode == BindingMode.WheelHasLeadingBindingEnitityHasNoBinding)
                    {
                        if (significantBindingMarker == null)
                            significantBindingMarker = startBindingMarker;
                    }
                }
                return significantBindingMarker;
            }

            // Sets the middle X to the average of where the left and right connection lines cross
            // the axis. For example, lines at X 10 and 40 give 25. It must run after
            // RecalculateConnectionConstructionLines, because it reads the lines that method
            // writes.
            void RecalculateMiddlePoint(int currentRim)
            {
                typeModelData.RimModelDatas[currentRim].MiddlePoint.X = (typeModelData.RimModelDatas[currentRim].ConnectionLeftConstructionLine.XValueIntersectionWithAxis +
                                                                         typeModelData.RimModelDatas[currentRim].ConnectionRightConstructionLine.XValueIntersectionWithAxis) / 2;
            }

            //Пересчет контрольных линий между ристами, если они соединяются
            void RecalculateConnectionConstructionLines(int currentRim)
            {
                //Считываем довольно позднее значение
                double rimOriginX = typeModelData.RimModelDatas[currentRim].RimOriginXValue;
                // A default inner line runs from the origin over the rim length at the inner
                // radius. The branches below overwrite it; only the unmatched gear type in the
                // reversed switch keeps it.
                typeModelData.RimModelDatas[currentRim].ConnectionInnerConstructionLine = new ConstructionLine(rimOriginX, typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID / 2,
                                                                                                                rimOriginX + typeModelData.RimModelDatas[currentRim].RimLength_rL, typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID / 2);

                // The reversed flag is read from _input, because RimModelData.IsGearCrownReversed
                // is only filled after this method has run.
                if (!_input.Rim.IsGearCrownReversed.Get(currentRim, stepIndex))
                {
                    if (typeModelData.RimModelDatas[currentRim].TypeOfBindingWithGear == TypeOfBindingWithGear.MoveGearToWheel)
                    {
                        // Only the local rimOriginX is shifted back by the gear offset. The stored
                        // RimOriginXValue stays as GetRimOriginXOffset returned it.
                        rimOriginX -= typeModelData.RimModelDatas[currentRim].RimOriginGearXValue;
                    }
                    // For entity index 1 carrying an internal cylindrical gear, the connection
                    // span is moved off the gear by its face length and the tool gap. Every other
                    // case uses the plain span from the origin.
                    if (_input.Rim.EntityIndexes.Get(currentRim, stepIndex) == 1 && !_input.Rim.IsCylindricalGearExternal.Get(currentRim, stepIndex))
                    {
                        double xValueStart = 0;
                        double xValueEnd = 0;
                        // Origin side: the span starts after the face length and the gap. For
                        // example, origin 0, face 20, gap 5 and length 30 give a span from 25 to
                        // 55. The other side ends one gap before the origin: -35 to -5.
                        if (typeModelData.RimModelDatas[currentRim].InternalGearSide == InternalGearSide.OriginSide)
                        {
                            xValueStart = rimOriginX + typeModelData.RimModelDatas[currentRim].RimGearFaceLenght_rGFL + typeModelData.RimModelDatas[currentRim].RimInnerGearToolGap;
                            xValueEnd = rimOriginX + typeModelData.RimModelDatas[currentRim].RimGearFaceLenght_rGFL +
                                        typeModelData.RimModelDatas[currentRim].RimLength_rL + typeModelData.RimModelDatas[currentRim].RimInnerGearToolGap;
                        }
                        else
                        {
                            xValueStart = rimOriginX - typeModelData.RimModelDatas[currentRim].RimLength_rL - typeModelData.RimModelDatas[currentRim].RimInnerGearToolGap;
                            xValueEnd = rimOriginX - typeModelData.RimModelDatas[currentRim].RimInnerGearToolGap;
                        }

                        typeModelData.RimModelDatas[currentRim].ConnectionInnerConstructionLine = new ConstructionLine(xValueStart, typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID / 2,
                            xValueEnd, typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID / 2);
                        // The left and right lines are vertical, at 90 degrees, through the span's
                        // start and end at the inner radius. RecalculateMiddlePoint later averages
                        // their axis crossings.
                        typeModelData.RimModelDatas[currentRim].ConnectionLeftConstructionLine = new ConstructionLine(new Point2D(xValueStart,
                            typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID / 2), 90.00);
                        typeModelData.RimModelDatas[currentRim].ConnectionRightConstructionLine = new ConstructionLine(new Point2D(xValueEnd,
                            typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID / 2), 90.00);
                    }
                   else
                   {
                        // Plain span: for example, origin 10 and length 30 give an inner line from
                        // 10 to 40 and vertical lines at 10 and 40.
                        typeModelData.RimModelDatas[currentRim].ConnectionInnerConstructionLine = new ConstructionLine(rimOriginX, typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID / 2,
                            rimOriginX + typeModelData.RimModelDatas[currentRim].RimLength_rL, typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID / 2);
                        typeModelData.RimModelDatas[currentRim].ConnectionLeftConstructionLine = new ConstructionLine(new Point2D(rimOriginX,
                            typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID / 2), 90.00);
                        typeModelData.RimModelDatas[currentRim].ConnectionRightConstructionLine = new ConstructionLine(new Point2D(rimOriginX + typeModelData.RimModelDatas[currentRim].RimLength_rL,
                            typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID / 2), 90.00);
                    }
                }
                else
                {
                    // With a reversed crown, the span is placed by gear type. These cases read
                    // RimOriginXValue directly, so the gear-offset shift above does not apply
                    // here.
                    switch (typeModelData.RimModelDatas[currentRim].TypeOfGearOnRim)
                    {
                        // Without a gear or with a cylindrical one, the rim extends back from the
                        // origin. For example, origin 100 and length 30 give a span from 70 to
                        // 100.
                        case TypeOfGearOnRim.None:
                        case TypeOfGearOnRim.Cylindrical:
                            typeModelData.RimModelDatas[currentRim].ConnectionInnerConstructionLine = new ConstructionLine(typeModelData.RimModelDatas[currentRim].RimOriginXValue - typeModelData.RimModelDatas[currentRim].RimLength_rL,
                                typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID / 2, typeModelData.RimModelDatas[currentRim].RimOriginXValue, typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID / 2);
                            typeModelData.RimModelDatas[currentRim].ConnectionLeftConstructionLine = new ConstructionLine(new Point2D(typeModelData.RimModelDatas[currentRim].RimOriginXValue - typeModelData.RimModelDatas[currentRim].RimLength_rL,
                                typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID / 2), 90.00);
                            typeModelData.RimModelDatas[currentRim].ConnectionRightConstructionLine = new ConstructionLine(new Point2D(typeModelData.RimModelDatas[currentRim].RimOriginXValue, typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID / 2), 90.00);
                            break;
                        // For a worm gear the inner line keeps the forward span from the origin.
                        // The two vertical lines take their X from
                        // Utilities.MirrorDoubleAroundOffset, using the origin as the offset.
                        case TypeOfGearOnRim.Worm:
                            typeModelData.RimModelDatas[currentRim].ConnectionInnerConstructionLine = new ConstructionLine(typeModelData.RimModelDatas[currentRim].RimOriginXValue,
                                typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID / 2,
                                typeModelData.RimModelDatas[currentRim].RimOriginXValue + typeModelData.RimModelDatas[currentRim].RimLength_rL, typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID / 2);
                            typeModelData.RimModelDatas[currentRim].ConnectionLeftConstructionLine = new ConstructionLine(new Point2D(Utilities.MirrorDoubleAroundOffset(typeModelData.RimModelDatas[currentRim].RimOriginXValue,
                             typeModelData.RimModelDatas[currentRim].RimOriginXValue), typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID / 2), 90.00);
                            typeModelData.RimModelDatas[currentRim].ConnectionRightConstructionLine = new ConstructionLine(new Point2D(Utilities.MirrorDoubleAroundOffset(typeModelData.RimModelDatas[currentRim].RimOriginXValue + typeModelData.RimModelDatas[currentRim].RimLength_rL,
                             typeModelData.RimModelDatas[currentRim].RimOriginXValue), typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID / 2), 90.00);

                            // A compound rim also moves the inner line of its first linked inner
                            // rim onto the same span. That line sits at half the rim's
                            // InnerDiameters value rather than the middle diameter. This is
                            // skipped when InnerRimModelDatas is not allocated.
                            if (typeModelData.RimModelDatas[currentRim].ConnectedInnerRims.Count > 0)
                            {
                                int innerRimId = typeModelData.RimModelDatas[currentRim].ConnectedInnerRims.FirstOrDefault();
                                if (typeModelData.InnerRimModelDatas != null)
                                    typeModelData.InnerRimModelDatas[innerRimId].ConnectionInnerConstructionLine = new ConstructionLine(typeModelData.RimModelDatas[currentRim].RimOriginXValue,
                                        (double)_input.Rim.InnerDiameters.GetParameter(currentRim) / 2, typeModelData.RimModelDatas[currentRim].RimOriginXValue +
                                        typeModelData.RimModelDatas[currentRim].RimLength_rL, (double)_input.Rim.InnerDiameters.GetParameter(currentRim) / 2);
                            }
                            break;
                        case TypeOfGearOnRim.Bevel:
                            double xValueStart = 0;
                            double xValueEnd = 0;
                            // Unless the gear is moved to the wheel, the origin is shifted by the
                            // gear offset and both ends are mirrored about the cone top X.
                            // Otherwise the origin is shifted by one rim length and mirrored about
                            // itself.
                            if (typeModelData.RimModelDatas[currentRim].TypeOfBindingWithGear != TypeOfBindingWithGear.MoveGearToWheel)
                            {
                                rimOriginX += typeModelData.RimModelDatas[currentRim].RimOriginGearXValue;
                                double coneTopXValue = typeModelData.RimModelDatas[currentRim].ConeTopOriginXValue;
                                xValueStart = Utilities.MirrorDoubleAroundOffset(rimOriginX, coneTopXValue);
                                xValueEnd = Utilities.MirrorDoubleAroundOffset(rimOriginX + typeModelData.RimModelDatas[currentRim].RimLength_rL, coneTopXValue);
                            }
                            else
                            {
                                rimOriginX += typeModelData.RimModelDatas[currentRim].RimLength_rL;
                                xValueStart = Utilities.MirrorDoubleAroundOffset(rimOriginX, rimOriginX);
                                xValueEnd = Utilities.MirrorDoubleAroundOffset(rimOriginX + typeModelData.RimModelDatas[currentRim].RimLength_rL, rimOriginX);
                            }
                            // The inner line is built from end to start. The left vertical line
                            // sits at the mirrored end and the right one at the mirrored start.
                            typeModelData.RimModelDatas[currentRim].ConnectionInnerConstructionLine = new ConstructionLine(xValueEnd, typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID / 2,
                                xValueStart, typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID / 2);
                            typeModelData.RimModelDatas[currentRim].ConnectionLeftConstructionLine = new ConstructionLine(new Point2D(xValueEnd,
                                typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID / 2), 90.00);
                            typeModelData.RimModelDatas[currentRim].ConnectionRightConstructionLine = new ConstructionLine(new Point2D(xValueStart,
                                typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID / 2), 90.00);
                            break;
                        // Any other gear type keeps the default inner line set above and leaves
                        // the left and right lines as they were.
                        default:
                            break;
                    }
                }

            }

            // Each iteration resolves the binding first, then creates and fills the rim data, and
            // only then computes the origin and geometry that depend on those fields.
            for (int currentRim = 0; currentRim < typeModelData.NumberOfRims; currentRim++)
            {
                // The binding and its mode are computed before the rim's RimModelData exists.
                // GetRimOriginXOffset captures both values later.
                WheelBinding startBinding = GetMostSignificantBinding(currentRim);
                BindingMode startBindingMode = GetBindingMode(currentRim);

                // Returns the rim origin X for the binding mode. Leading and trailing modes build
                // it from the binding's distances. The other two modes start from the rim's own
                // OffsetsX parameter.
                double GetRimOriginXOffset(int rimNumber)
                {
                    double XOffset = 0;
                    switch (startBindingMode)
                    {
                        // Leading binding: the distance to the permanent binding, plus the
                        // binding's own OffsetX, plus or minus the offset along the leading axis.
                        // The offset is subtracted when the crown is reversed. Example: distance
                        // 50, axis offset 10 and OffsetX 2 give 62, or 42 when reversed.
                        case BindingMode.EntityHasLeadingBinding:
                            {
                                XOffset = startBinding.DistanceToPermanentBinding;
                                if (_input.Rim.IsGearCrownReversed.Get(rimNumber, stepIndex))
                                    XOffset-= startBinding.OffsetAlongLeadingAxis;
                                else
                                    XOffset += startBinding.OffsetAlongLeadingAxis;
                                XOffset += startBinding.OffsetX;
                                break;
                            }
                        // Trailing binding: the distance to the permanent binding plus the OffsetX
                        // of the wheel's leading binding, not this binding's own. Only a reversed
                        // bevel crown negates the distance. Example: distance 50 and leading
                        // OffsetX 3 give 53, or -47 for a reversed bevel.
                        case BindingMode.EntityHasTrailingBinding:
                            {
                                switch (_input.Rim.TypeOfGearOnRims.Get(rimNumber, stepIndex))
                                {
                                    case TypeOfGearOnRim.Bevel:
                                        if (_input.Rim.IsGearCrownReversed.Get(rimNumber, stepIndex))
                                        {
                                            XOffset = -startBinding.DistanceToPermanentBinding;
                                            XOffset += _input.Model.BindingMaster.LeadingBinding.OffsetX;
                                        }
                                        else
                                        {
                                            XOffset = startBinding.DistanceToPermanentBinding;
                                            XOffset += _input.Model.BindingMaster.LeadingBinding.OffsetX;
                                        }
                                        break;
                                    case TypeOfGearOnRim.Worm:
                                        XOffset = startBinding.DistanceToPermanentBinding;
                                        XOffset += _input.Model.BindingMaster.LeadingBinding.OffsetX;
                                        break;
                                    case TypeOfGearOnRim.Cylindrical:
                                    default:
                                        XOffset = startBinding.DistanceToPermanentBinding;
                                        XOffset += _input.Model.BindingMaster.LeadingBinding.OffsetX;
                                        break;
                                }
                                break;
                            }
                        // The wheel is bound but this rim is not: the leading binding's axis
                        // offset is added to the rim's own OffsetsX parameter.
                        case BindingMode.WheelHasLeadingBindingEnitityHasNoBinding:
                            {
                                XOffset = 0;
                                XOffset += _input.Model.BindingMaster.LeadingBinding.OffsetAlongLeadingAxis;
                                return XOffset + _input.Rim.OffsetsX.GetParameter(rimNumber);
                            }
                        // With no binding at all, the rim's reference centre is reset to the
                        // origin and the rim's OffsetsX parameter is used alone. This writes into
                        // RimModelDatas[rimNumber], so the slot must already be created when this
                        // runs.
                        case BindingMode.NoBinding:
                        default:
                            {
                                typeModelData.RimModelDatas[rimNumber].ReferenceCenterPoint = new Point3D(0, 0, 0);
                                XOffset = 0;
                                return XOffset + _input.Rim.OffsetsX.GetParameter(rimNumber);
                            }
                    }
                    return XOffset;
                }

                bool IsConnectedGearReversed()
                {
                    if (startBinding == null)
                        return false;
                    return (startBindingMode == BindingMode.EntityHasTrailingBinding) && !startBinding.AreDirectionsSameWithPermanentBinding;
                }

                bool isConnectedGearReversed = IsConnectedGearReversed();

                // A new RimModelData replaces the array slot before any field is written. Every
                // line after this point, including the local functions, works on this object.
                typeModelData.RimModelDatas[currentRim] = new RimModelData();

                typeModelData.RimModelDatas[currentRim].ID = _input.GetRimId(currentRim);
                // ID is the rim's id from _input, not the array index. The loop index is still
                // what _input.Rim is read with.
                typeModelData.RimModelDatas[currentRim].HasBinding = _input.Rim.HasBinding.Get(currentRim, stepIndex);

                // All connection lists start empty for each rim. Only ConnectedInnerRims is filled
                // in this method.
                typeModelData.RimModelDatas[currentRim].ConnectedHubs = new List<int>();
                typeModelData.RimModelDatas[currentRim].ConnectedInnerRims = new List<int>();
                typeModelData.RimModelDatas[currentRim].ConnectedDisks = new List<int>();
                typeModelData.RimModelDatas[currentRim].ConnectedSpokes = new List<int>();
                typeModelData.RimModelDatas[currentRim].IsBooleanConnectionWithHubCreated = new List<bool>();
                typeModelData.RimModelDatas[currentRim].ConnectedHubIds = new List<int>();
                typeModelData.RimModelDatas[currentRim].ConnectedInnerRimIds = new List<int>();
                typeModelData.RimModelDatas[currentRim].ConnectedDiskIds = new List<int>();
                typeModelData.RimModelDatas[currentRim].ConnectedSpokesIds = new List<int>();

                //Внешний ободок
                typeModelData.RimModelDatas[currentRim].TypeOfRim = _input.Rim.IsCompoundRim.Get(currentRim, stepIndex) ? TypeOfRim.Compound : TypeOfRim.Single;
                // The gear type, entity index and internal gear side must be set before
                // RecalculateConnectionConstructionLines, which branches on them.
                typeModelData.RimModelDatas[currentRim].TypeOfGearOnRim = _input.Rim.TypeOfGearOnRims.Get(currentRim, stepIndex);
                typeModelData.RimModelDatas[currentRim].EntityIndex = _input.Rim.EntityIndexes.Get(currentRim, stepIndex);
                typeModelData.RimModelDatas[currentRim].InternalGearSide = _input.Rim.InternalGearSides.Get(currentRim, stepIndex);

                //Внутренний ободок
                if (typeModelData.RimModelDatas[currentRim].TypeOfRim == TypeOfRim.Compound)
                {
                    // The current inner-rim counter is recorded as this rim's inner rim, then the
                    // counter is incremented. Compound rims therefore get consecutive inner
                    // indexes in rim order. For example, compound rims 0 and 2 take counter values
                    // n and n+1.
                    typeModelData.RimModelDatas[currentRim].ConnectedInnerRims.Add(typeModelData.NumberOfInnerRims++);
                    // For a compound rim the construction lines sit at the middle diameter. A
                    // single rim uses its inner diameter.
                    typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID = (double)_input.Rim.MiddleDiameters.GetParameter(currentRim);
                }
                else
                {
                    typeModelData.RimModelDatas[currentRim].RimInnerDiameter_rID = (double)_input.Rim.InnerDiameters.GetParameter(currentRim);
                }

                // The length is needed by every construction-line branch and by the bevel origin
                // shift.
                typeModelData.RimModelDatas[currentRim].RimLength_rL = (double)_input.Rim.Lengths.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].StartOffset = (double)_input.Rim.StartOffsetX.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].EndOffset = (double)_input.Rim.EndOffsetX.GetParameter(currentRim);

                //Барлоги
                typeModelData.RimModelDatas[currentRim].RimOuterDiameter_rOD = (double)_input.Rim.OuterDiameters.GetParameter(currentRim);
                // When set, the right outer edge is copied from the left one further down instead
                // of being read from its own parameters.
                typeModelData.RimModelDatas[currentRim].AreParametersGotFromLeftFacet = _input.Rim.AreParametersGotFromLeftFacet.Get(currentRim, stepIndex);
                typeModelData.RimModelDatas[currentRim].EdgeOnOuterSurfaceLeft.ParametersType = _input.Rim.FacetEdgeLeftParameters.Get(currentRim, stepIndex);
                typeModelData.RimModelDatas[currentRim].EdgeOnOuterSurfaceLeft.EdgeType = _input.Rim.FacetEdgeLeftTypes.Get(currentRim, stepIndex);
                // The connection edge takes its type, facet value and radius for step 0 in a
                // single call.
                typeModelData.RimModelDatas[currentRim].ConnectionEdge.SetBooleanConnectionParameters(_input.Rim.FacetConnectionEdgeTypes.Get(currentRim, stepIndex),
                    (double)_input.Rim.ConnectionFacetValues.GetParameter(currentRim, stepIndex), (double)_input.Rim.ConnectionRadiusesValue.GetParameter(currentRim, stepIndex));

                typeModelData.RimModelDatas[currentRim].EdgeOnOuterSurfaceLeft.FacetEdgeValue = (double)_input.Rim.OuterStepFacetValuesLeft.GetParameter(currentRim, stepIndex);
                typeModelData.RimModelDatas[currentRim].EdgeOnOuterSurfaceLeft.FacetEdgeAngle = (double)_input.Rim.OuterStepFacetAnglesLeft.GetParameter(currentRim, stepIndex);
                typeModelData.RimModelDatas[currentRim].EdgeOnOuterSurfaceLeft.RadiusValue = (double)_input.Rim.OuterStepRadiusValuesLeft.GetParameter(currentRim, stepIndex);
                typeModelData.RimModelDatas[currentRim].EdgeOnOuterSurfaceLeft.Facet1EdgeValue = (double)_input.Rim.OuterStepFacet1ValuesLeft.GetParameter(currentRim, stepIndex);
                typeModelData.RimModelDatas[currentRim].EdgeOnOuterSurfaceLeft.Facet2EdgeValue = (double)_input.Rim.OuterStepFacet2ValuesLeft.GetParameter(currentRim, stepIndex);
                typeModelData.RimModelDatas[currentRim].EdgeOnOuterSurfaceLeft.FacetEdgeSide = FacetEdgeSide.Left;
                typeModelData.RimModelDatas[currentRim].EdgeOnOuterSurfaceLeft.IsFacetReversed = _input.Rim.IsFacetEdgeLeftReversed.Get(currentRim, stepIndex);
                typeModelData.RimModelDatas[currentRim].EdgeOnOuterSurfaceLeft.AreUniversalParametersUsed = _input.Rim.AreUniversalLeftFacetSettingsUsed.Get(currentRim, stepIndex);

                // Assign brings over the left edge's settings. The side is set afterwards so that
                // the copy is marked Right.
                if (typeModelData.RimModelDatas[currentRim].AreParametersGotFromLeftFacet)
                {
                    typeModelData.RimModelDatas[currentRim].EdgeOnOuterSurfaceRight.Assign(typeModelData.RimModelDatas[currentRim].EdgeOnOuterSurfaceLeft);
                    typeModelData.RimModelDatas[currentRim].EdgeOnOuterSurfaceRight.FacetEdgeSide = FacetEdgeSide.Right;
                }
                else
                {
                    typeModelData.RimModelDatas[currentRim].EdgeOnOuterSurfaceRight.ParametersType = _input.Rim.FacetEdgeRightParameters.Get(currentRim, stepIndex);
                    typeModelData.RimModelDatas[currentRim].EdgeOnOuterSurfaceRight.FacetEdgeValue = (double)_input.Rim.OuterStepFacetValuesRight.GetParameter(currentRim, stepIndex);
                    typeModelData.RimModelDatas[currentRim].EdgeOnOuterSurfaceRight.FacetEdgeAngle = (double)_input.Rim.OuterStepFacetAnglesRight.GetParameter(currentRim, stepIndex);
                    typeModelData.RimModelDatas[currentRim].EdgeOnOuterSurfaceRight.RadiusValue = (double)_input.Rim.OuterStepRadiusValuesRight.GetParameter(currentRim, stepIndex);
                    typeModelData.RimModelDatas[currentRim].EdgeOnOuterSurfaceRight.Facet1EdgeValue = (double)_input.Rim.OuterStepFacet1ValuesRight.GetParameter(currentRim, stepIndex);
                    typeModelData.RimModelDatas[currentRim].EdgeOnOuterSurfaceRight.Facet2EdgeValue = (double)_input.Rim.OuterStepFacet2ValuesRight.GetParameter(currentRim, stepIndex);
                    typeModelData.RimModelDatas[currentRim].EdgeOnOuterSurfaceRight.FacetEdgeSide = FacetEdgeSide.Right;
                    typeModelData.RimModelDatas[currentRim].EdgeOnOuterSurfaceRight.IsFacetReversed = _input.Rim.IsFacetEdgeRightReversed.Get(currentRim, stepIndex);
                    typeModelData.RimModelDatas[currentRim].EdgeOnOuterSurfaceRight.EdgeType = _input.Rim.FacetEdgeRightTypes.Get(currentRim, stepIndex);
                    typeModelData.RimModelDatas[currentRim].EdgeOnOuterSurfaceRight.AreUniversalParametersUsed = _input.Rim.AreUniversalRightFacetSettingsUsed.Get(currentRim, stepIndex);
                }

                //Цилиндрическая передача для обода
                typeModelData.RimModelDatas[currentRim].IsCylindricalGearExternal = _input.Rim.IsCylindricalGearExternal.Get(currentRim, stepIndex);
                // All cylindrical, bevel and worm gear values are copied for every rim, whatever
                // its gear type. Later code picks the set that matches TypeOfGearOnRim.
                typeModelData.RimModelDatas[currentRim].RimCylindricalExternalToothFootDiameter = (double)_input.Rim.ToothFootDiameter.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].RimCylindricalExternalToothPitchDiameter = (double)_input.Rim.ToothPitchDiameter.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].RimCylindricalInternalToothFootDiameter = (double)_input.Rim.InnerToothFootDiameters.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].RimCylindricalInternalToothPitchDiameter = (double)_input.Rim.InnerToothPitchDiameters.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].RimInnerToothDiameter_rITD = (double)_input.Rim.InnerToothTipDiameters.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].RimGearFaceLenght_rGFL = (double)_input.Rim.ToothFaceLengths.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].RimInnerGearToolGap = (double)_input.Rim.ToolGaps.GetParameter(currentRim);
                // The tool cutout diameter is the inner tooth tip diameter plus five modules (2
                // times 2.5). For example, a tip of 100 and a module of 2 give 110.
                typeModelData.RimModelDatas[currentRim].RimInnerGearToolCutoutDiameter = typeModelData.RimModelDatas[currentRim].RimInnerToothDiameter_rITD + _input.Rim.CylindricalGearModule.Get(currentRim, stepIndex) * 2.00 * 2.50;

                typeModelData.RimModelDatas[currentRim].HasGroove = _input.Rim.HasGroove.Get(currentRim, stepIndex);
                typeModelData.RimModelDatas[currentRim].GrooveDepth = (double)_input.Rim.GrooveDepth.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].GrooveDiameter = (double)_input.Rim.GrooveDiameter.GetParameter(currentRim);

                //Коническая передача
                typeModelData.RimModelDatas[currentRim].ConePitchAngle_delta = (double)_input.Rim.ConePitchAngles.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].ConeFootAngle_deltaF = (double)_input.Rim.ConeFootAngles.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].InnerInsideConeDiameter_IIcD = (double)_input.Rim.InnerInsideConeDiameters.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].InnerOutsideConeDiameter_Dai = (double)_input.Rim.InnerOutsideConeDiameters.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].OuterInsideConeDiameter_OIcD = (double)_input.Rim.OuterInsideConeDiameters.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].OuterOutsideConeDiameter_Dae = (double)_input.Rim.OuterOutsideConeDiameters.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].CrownOffset_cO = (double)_input.Rim.CrownOffsets.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].CrownWidth_b = (double)_input.Rim.CrownWidths.GetParameter(currentRim);

                //Червячная передача
                typeModelData.RimModelDatas[currentRim].IsBevelGearHypoid = _input.Rim.IsBevelGearHypoid.Get(currentRim, stepIndex);
                typeModelData.RimModelDatas[currentRim].IsWormGearGloboid = _input.Rim.IsWormGearGloboid.Get(currentRim, stepIndex);

                typeModelData.RimModelDatas[currentRim].WormWheelTipDiameter = (double)_input.Rim.WormWheelTipDiameters.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].WormWheelPitchDiameter = (double)_input.Rim.WormWheelPitchDiameters.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].WormWheelFootDiameter = (double)_input.Rim.WormWheelFootDiameters.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].WormPitchDiameter = (double)_input.Rim.WormPitchDiameters.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].WormFootDiameter = (double)_input.Rim.WormFootDiameters.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].WormWheelThroatFormRadius = (double)_input.Rim.WormWheelTroatFormRadiuses.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].GloboidWormThroatFormRadius = (double)_input.Rim.GloboidWormThroatFormRadiuses.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].GloboidWormTipDiameter = (double)_input.Rim.GloboidWormTipDiameters.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].GloboidWormPitchDiameter = (double)_input.Rim.GloboidWormPitchDiameters.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].GloboidWormFootDiameter = (double)_input.Rim.GloboidWormFootDiameters.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].GloboidWormWidth = (double)_input.Rim.GloboidWormWidths.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].GloboidWormMaxRootDiameter = (double)_input.Rim.GloboidWormMaxRootDiameters.GetParameter(currentRim);

                // The gear X offset and the binding-with-gear type feed the non-reversed shift and
                // the bevel placement in RecalculateConnectionConstructionLines.
                typeModelData.RimModelDatas[currentRim].RimOriginGearXValue = (double)_input.Rim.OffsetGearsX.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].RimGearCrownXOffset = (double)_input.Rim.GearCrownOffset.GetParameter(currentRim);

                typeModelData.RimModelDatas[currentRim].PositioningRotation = (double)_input.Rim.PositioningRotation.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].GearPositioningType = _input.Rim.GearPositioningTypes.Get(currentRim, stepIndex);
                typeModelData.RimModelDatas[currentRim].TypeOfBindingWithGear = _input.Rim.TypeOfBindingWithGears.Get(currentRim, stepIndex);

                // The origin, the construction lines and the middle point are computed in this
                // order. Each step reads what the one before it wrote, and all of them read fields
                // set above.
                typeModelData.RimModelDatas[currentRim].RimOriginXValue = GetRimOriginXOffset(currentRim);
                RecalculateConnectionConstructionLines(currentRim);
                RecalculateMiddlePoint(currentRim);

                // The fields set from here on are not read by the origin or construction-line code
                // in this method.
                typeModelData.RimModelDatas[currentRim].LeadingAxis = _input.Rim.LeadingAxes.Get(currentRim, stepIndex);
                typeModelData.RimModelDatas[currentRim].SimlifiedPreview = _input.Rim.SimplifiedPreview.Get(currentRim, stepIndex, true);

                typeModelData.RimModelDatas[currentRim].LeftOuterSideFacetValue1 = (double)_input.Rim.LeftFacetValue1.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].LeftOuterSideFacetValue2 = (double)_input.Rim.LeftFacetValue2.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].RightOuterSideFacetValue1 = (double)_input.Rim.RightFacetValue1.GetParameter(currentRim);
                typeModelData.RimModelDatas[currentRim].RightOuterSideFacetValue2 = (double)_input.Rim.RightFacetValue2.GetParameter(currentRim);

                // The reversed flag is stored only now. The geometry code above reads it from
                // _input instead.
                typeModelData.RimModelDatas[currentRim].IsGearCrownReversed = _input.Rim.IsGearCrownReversed.Get(currentRim, stepIndex);

                typeModelData.RimModelDatas[currentRim].LeadingOffsetX = (double)_input.Rim.LeadingOffsetX.GetParameter(currentRim);

                // The rotation is copied only when a binding was found. Otherwise
                // AdditionalRotation keeps the value a new RimModelData gives it.
                if (startBinding != null)
                    typeModelData.RimModelDatas[currentRim].AdditionalRotation = startBinding.RotationAngleWithPermanentBinding;
            }
        }

        /// <summary>
        /// Classifies one binding against the wheel's binding state. Without a leading binding on
        /// the wheel, the result is NoBinding even when the binding exists. A null binding then
        /// means the wheel is bound but this entity is not. A non-null binding is leading when its
        /// owner, owner id, step id and position match the wheel's leading binding, and trailing
        /// otherwise.
        /// </summary>
        internal BindingMode SetBindingMode(WheelBinding binding)
        {
            if (!_input.Model.BindingMaster.HasLeadingBinding())
                return BindingMode.NoBinding;

            if (binding == null)
                return BindingMode.WheelHasLeadingBindingEnitityHasNoBinding;

            if (_input.Model.BindingMaster.IsLeadingBinding(binding.Owner, binding.OwnerId, binding.OwnerStepId, binding.BindingPosition))
                return BindingMode.EntityHasLeadingBinding;

            return BindingMode.EntityHasTrailingBinding;
        }
    }
}
