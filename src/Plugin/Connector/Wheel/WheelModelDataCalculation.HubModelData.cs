/*
 * Builds one HubModelData per hub of a wheel type from the input parameters: lengths, bore
 * diameters, facet edges, an origin X placed by bindings, connection construction lines, a middle
 * point and empty connection lists. For each hub it first sorts the bindings on the hub's inner
 * steps into a BindingMode, picks one binding to go with it, and uses both to work out the hub
 * origin X. Every per-step value is read at step zero. The construction lines need the length,
 * diameters and origin, and the middle point is taken from those lines, so the two are built last
 * and in that order.
 */
using TFlex.Gears.Plugin.Wheel;
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    internal partial class WheelModelDataCalculation
    {
        /// <summary>
        /// Replaces typeModelData.HubModelDatas with a new array sized by NumberOfHubs.
        /// NumberOfHubs must already be set, and hub indices here are positions from 0 to
        /// NumberOfHubs - 1.
        /// </summary>
        internal void CalculationHubTypeModelData(WheelTypeModelData typeModelData)
        {
            // Elements stay null until the loop below creates each one, so nothing may read an
            // entry before its own iteration.
            typeModelData.HubModelDatas = new HubModelData[typeModelData.NumberOfHubs];
            // Step index shared by every read of per-step hub settings below, so only the first
            // step's values are used.
            const int stepIndex = 0;
            //Сводная логика расчета HubModelData, в связи с отсутствием шага типа double,
            //который использовался для вычитания в цикле по шагам
            //он позволит вытащить функционал в метод и вызывать его в цикле
            #region DataCalculation
            BindingMode GetBindingMode(int currentHub)
            {
                // Priority is leading over trailing over wheel-level leading over none. The first
                // leading binding found returns at once. For example, a trailing start on step 0
                // and a leading end on step 1 give EntityHasLeadingBinding.
                BindingMode result = BindingMode.NoBinding;
                // The step count comes from the inner side. A hub with no inner steps never enters
                // the loop and stays NoBinding.
                for (int currentStep = 0; currentStep < _input.Hub.GetNumberOfSteps(currentHub, StepSide.Inner); ++currentStep)
                {
                    int hubId = _input.GetHubId(currentHub);
                    int innerStepId = _input.Hub.InnerStepIDs.Get(currentHub, currentStep);
                    WheelBinding startBinding = _input.Model.BindingMaster.GetBindingByItemData(
                        WheelEntity.Hub, hubId, innerStepId, BindingPosition.Start);
                    // Start and end bindings of the same step are both sorted by mode before any
                    // check, so a leading end beats a trailing start on that step.
                    BindingMode startResult = SetBindingMode(startBinding);
                    WheelBinding endBinding = _input.Model.BindingMaster.GetBindingByItemData(
                        WheelEntity.Hub, hubId, innerStepId, BindingPosition.End);
                    BindingMode endResult = SetBindingMode(endBinding);
                    if (startResult == BindingMode.EntityHasLeadingBinding)
                    {
                        return BindingMode.EntityHasLeadingBinding;
                    }
                    if (endResult == BindingMode.EntityHasLeadingBinding)
                    {
                        return BindingMode.EntityHasLeadingBinding;
                    }
                    if (startResult == BindingMode.EntityHasTrailingBinding)
                    {
                        result = BindingMode.EntityHasTrailingBinding;
                    }
                    if (endResult == BindingMode.EntityHasTrailingBinding)
                    {
                        result = BindingMode.EntityHasTrailingBinding;
                    }
                    // The wheel-level case only fills in when nothing has been found yet. A
                    // trailing binding on a later step still overwrites it.
                    if (startResult == BindingMode.WheelHasLeadingBindingEnitityHasNoBinding ||
                        endResult == BindingMode.WheelHasLeadingBindingEnitityHasNoBinding)
                    {
                        if (result == BindingMode.NoBinding)
                        {
                            result = BindingMode.WheelHasLeadingBindingEnitityHasNoBinding;
                        }
                    }
                }
                return result;
            }
            // Walks the steps in the same order as GetBindingMode and returns the first leading
            // binding at once. Otherwise a trailing start replaces any earlier pick. A trailing
            // end, or the wheel-level case, only fills an empty result, and the wheel-level case
            // keeps the start binding. The result is null when no binding qualifies.
            WheelBinding GetMostSignificantBinding(int currentHub)
            {
                WheelBinding result = null;
                for (int currentStep = 0; currentStep < _input.Hub.GetNumberOfSteps(currentHub, StepSide.Inner);
                    ++currentStep)
                {
                    int hubId = _input.GetHubId(currentHub);
                    int innerStepId = _input.Hub.InnerStepIDs.Get(currentHub, currentStep);
                    WheelBinding startBinding = _input.Model.BindingMaster.GetBindingByItemData(
                        WheelEntity.Hub, hubId, innerStepId, BindingPosition.Start);
                    BindingMode startResult = SetBindingMode(startBinding);
                    WheelBinding endBinding = _input.Model.BindingMaster.GetBindingByItemData(
                        WheelEntity.Hub, hubId, innerStepId, BindingPosition.End);
                    BindingMode endResult = SetBindingMode(endBinding);
                    if (startResult == BindingMode.EntityHasLeadingBinding)
                    {
                        return startBinding;
                    }
                    if (endResult == BindingMode.EntityHasLeadingBinding)
                    {
                        return endBinding;
                    }
                    if (startResult == BindingMode.EntityHasTrailingBinding)
                    {
                        result = startBinding;
                    }
                    if (endResult == BindingMode.EntityHasTrailingBinding && result == null)
                    {
                        result = endBinding;
                    }
                    if (startResult == BindingMode.WheelHasLeadingBindingEnitityHasNoBinding ||
                        endResult == BindingMode.WheelHasLeadingBindingEnitityHasNoBinding)
                    {
                        if (result == null)
                        {
                            result = startBinding;
                        }
                    }
                }
                return result;
            }
            // Sets X to the average of the axis intersections of the first left line and the last
            // right line. If these are 10 and 50, X is 30. The construction lines must be filled
            // first.
            void RecalculateMiddlePoint(int currentHub)
            {
                typeModelData.HubModelDatas[currentHub].MiddlePoint.X =
                    (typeModelData.HubModelDatas[currentHub].ConnectionLeftConstructionLine.FirstOrDefault()
                    .XValueIntersectionWithAxis
                    + typeModelData.HubModelDatas[currentHub].ConnectionRightConstructionLine.LastOrDefault().
                    XValueIntersectionWithAxis) / 2.0;
            }
            #endregion

            // Each hub is built on its own. bindingMode and binding are local to the iteration and
            // are captured by GetHubOriginXOffset.
            for (int currentHub = 0; currentHub < typeModelData.NumberOfHubs; currentHub++)
            {
                // Rebuilds the left, right and outer connection lines from origin X, length and
                // diameters. For a hub that is not reversed, with origin 0, length 40, left inner
                // diameter 20 and outer diameter 60, the left line runs from (0,10) to (0,30). The
                // right line sits at x = 40, and the outer line runs along y = 30. A reversed hub
                // uses half of HubInnerDiameter_hID for both end lines and gets no outer line.
                void RecalculateConnectionConstructionLines(int hubIndex)
                {

                    // The loop runs once, so lines come from step zero only.
                    int numberOfSteps = 1;
                    // Clearing first keeps a second call from adding duplicate lines.
                    typeModelData.HubModelDatas[hubIndex].ConnectionOuterConstructionLine.Clear();
                    typeModelData.HubModelDatas[hubIndex].ConnectionLeftConstructionLine.Clear();
                    typeModelData.HubModelDatas[hubIndex].ConnectionRightConstructionLine.Clear();

                    for (int currentStep = 0; currentStep < numberOfSteps; ++currentStep)
                    {
                        if (!_input.Hub.IsHubReversed.Get(hubIndex, currentStep))
                        {
                            typeModelData.HubModelDatas[hubIndex].ConnectionLeftConstructionLine.Add
                                (new ConstructionLine(typeModelData.HubModelDatas[hubIndex].GetHubXOriginValue(),
                                    typeModelData.HubModelDatas[hubIndex].HubLeftInnerDiameter_hLID / 2,
                                    typeModelData.HubModelDatas[hubIndex].GetHubXOriginValue(),
                                    typeModelData.HubModelDatas[hubIndex].HubOuterDiameter_hOD / 2));
                            typeModelData.HubModelDatas[hubIndex].ConnectionRightConstructionLine.Add
                            (new ConstructionLine(typeModelData.HubModelDatas[hubIndex].GetHubXOriginValue() +
                                    typeModelData.HubModelDatas[hubIndex].HubLength_hL,
                                typeModelData.HubModelDatas[hubIndex].HubRightInnerDiameter_hRID / 2,
                                typeModelData.HubModelDatas[hubIndex].GetHubXOriginValue() +
                                    typeModelData.HubModelDatas[hubIndex].HubLength_hL,
                                typeModelData.HubModelDatas[hubIndex].HubOuterDiameter_hOD / 2));
                            typeModelData.HubModelDatas[hubIndex].ConnectionOuterConstructionLine.Add
                                (new ConstructionLine(typeModelData.HubModelDatas[hubIndex].GetHubXOriginValue(),
                                    typeModelData.HubModelDatas[hubIndex].HubOuterDiameter_hOD / 2,
                                    typeModelData.HubModelDatas[hubIndex].GetHubXOriginValue() +
                                        typeModelData.HubModelDatas[hubIndex].HubLength_hL,
                                    typeModelData.HubModelDatas[hubIndex].HubOuterDiameter_hOD / 2));
                        }
                        else
                        {
                            typeModelData.HubModelDatas[hubIndex].ConnectionLeftConstructionLine.Add
                                (new ConstructionLine(typeModelData.HubModelDatas[hubIndex].GetHubXOriginValue(),
                                    typeModelData.HubModelDatas[hubIndex].HubInnerDiameter_hID / 2,
                                    typeModelData.HubModelDatas[hubIndex].GetHubXOriginValue(),
                                    typeModelData.HubModelDatas[hubIndex].HubOuterDiameter_hOD / 2));
                            typeModelData.HubModelDatas[hubIndex].ConnectionRightConstructionLine.Add
                            (new ConstructionLine(typeModelData.HubModelDatas[hubIndex].GetHubXOriginValue() +
                                    typeModelData.HubModelDatas[hubIndex].HubLength_hL,
                                typeModelData.HubModelDatas[hubIndex].HubInnerDiameter_hID / 2,
                                typeModelData.HubModelDatas[hubIndex].GetHubXOriginValue() +
                                    typeModelData.HubModelDatas[hubIndex].HubLength_hL,
                                typeModelData.HubModelDatas[hubIndex].HubOuterDiameter_hOD / 2));
                        }
                    }
                }
                #region DataCalculationCommon
                // Both values are worked out before GetHubOriginXOffset is called, because that
                // function reads them rather than taking them as arguments.
                BindingMode bindingMode = GetBindingMode(currentHub);
                WheelBinding binding = GetMostSignificantBinding(currentHub);

                // Returns the hub's X origin for the mode found above. Leading means distance to
                // the permanent binding, then minus the offset along the leading axis when
                // reversed or plus it when not, then plus OffsetX. Trailing means distance plus
                // the wheel leading binding's OffsetX. The wheel-level mode is that binding's axis
                // offset plus the hub's own X offset. Otherwise only the hub's own X offset is
                // used.
                double GetHubOriginXOffset(int hubIndex)
                {
                    switch (bindingMode)
                    {
                        case BindingMode.EntityHasLeadingBinding:
                            {
                                // When the mode is leading, binding is the same leading binding,
                                // since both functions return at the same first match. Example:
                                // distance 100, axis offset 5 and OffsetX 2 give 107, or 97 when
                                // reversed.
                                double result = binding.DistanceToPermanentBinding;
                                if (_input.Hub.IsHubReversed.Get(hubIndex, stepIndex))
                                    result -= binding.OffsetAlongLeadingAxis;
                                else
                                    result += binding.OffsetAlongLeadingAxis;
                                result += binding.OffsetX;
                                return result;
                            }
                        case BindingMode.EntityHasTrailingBinding:
                            {
                                double result = binding.DistanceToPermanentBinding;
                                // In the trailing case the X shift comes from the wheel's leading
                                // binding, not from the hub's own binding.
                                result += _input.Model.BindingMaster.LeadingBinding.OffsetX;
                                return result;
                            }
                        case BindingMode.WheelHasLeadingBindingEnitityHasNoBinding:
                            {
                                // Both reversal branches add the same leading-axis offset, so the
                                // result does not depend on reversal.
                                double result = 0;
                                if (_input.Hub.IsHubReversed.Get(hubIndex, stepIndex))
                                    result += _input.Model.BindingMaster.LeadingBinding.OffsetAlongLeadingAxis;
                                else
                                    result += _input.Model.BindingMaster.LeadingBinding.OffsetAlongLeadingAxis;
                                // The hub's own X offset parameter is added on top of the wheel
                                // binding's offset.
                                return result + (double)_input.Hub.OffsetsX.GetParameter(hubIndex);
                            }
                        case BindingMode.NoBinding:
                        default:
                            {
                                return (double)_input.Hub.OffsetsX.GetParameter(hubIndex);
                            }
                    }
                }
                #endregion


                // The new object's construction line lists and edge objects are used below without
                // being created here, so HubModelData must supply them.
                typeModelData.HubModelDatas[currentHub] = new HubModelData();
                typeModelData.HubModelDatas[currentHub].ID = _input.GetHubId(currentHub);
                typeModelData.HubModelDatas[currentHub].HasBinding = _input.Hub.HasBinding.Get(currentHub, stepIndex);
                typeModelData.HubModelDatas[currentHub].HubBoreType = _input.Hub.HubBoreTypes.Get(currentHub, stepIndex);
                typeModelData.HubModelDatas[currentHub].RelatedReferenceId = _input.Hub.RelatedReferenceIds.Get(currentHub, stepIndex);
                typeModelData.HubModelDatas[currentHub].IsReferenceChanged = _input.Hub.IsReferenceChanged.Get(currentHub, stepIndex);

                typeModelData.HubModelDatas[currentHub].HubLength_hL = (double)_input.Hub.Lengths.GetParameter(currentHub);
                typeModelData.HubModelDatas[currentHub].HubBoreType = _input.Hub.HubBoreTypes.Get(currentHub, stepIndex);
                typeModelData.HubModelDatas[currentHub].HubInnerDiameter_hID = (double)_input.Hub.InnerDiameters.GetParameter(currentHub);
                // A cylindrical bore has one inner diameter at both ends. Other bore types take
                // separate left and right diameters, for example 20 at the left and 30 at the
                // right.
                if (typeModelData.HubModelDatas[currentHub].HubBoreType == HubBoreType.Cylinder)
                {
                    typeModelData.HubModelDatas[currentHub].HubLeftInnerDiameter_hLID = (double)_input.Hub.InnerDiameters.GetParameter(currentHub);
                    typeModelData.HubModelDatas[currentHub].HubRightInnerDiameter_hRID = (double)_input.Hub.InnerDiameters.GetParameter(currentHub);
                }
                else
                {
                    typeModelData.HubModelDatas[currentHub].HubLeftInnerDiameter_hLID = (double)_input.Hub.InnerLeftDiameters.GetParameter(currentHub);
                    typeModelData.HubModelDatas[currentHub].HubRightInnerDiameter_hRID = (double)_input.Hub.InnerRightDiameters.GetParameter(currentHub);
                }
                typeModelData.HubModelDatas[currentHub].HubOuterDiameter_hOD = (double)_input.Hub.OuterDiameters.GetParameter(currentHub);
                typeModelData.HubModelDatas[currentHub].TypeOfCommandOnHub = _input.Hub.TypeOfCommandOnHubs.Get(currentHub, stepIndex);
                // Origin X is fixed here, before the construction lines, which are built from the
                // hub's origin.
                typeModelData.HubModelDatas[currentHub].HubOriginXValue = GetHubOriginXOffset(currentHub);


                // The left edge facet is read from the inner side at the start position of step
                // zero.
                GeneralEntityStepFacet leftFacet = _input.GetStepFacetParameters(
                    WheelEntity.Hub, StepSide.Inner, BindingPosition.Start, currentHub, stepIndex);
                typeModelData.HubModelDatas[currentHub].AreParametersGotFromLeftFacet =
                    _input.Hub.AreParametersGotFromLeftFacet.Get(currentHub, stepIndex);
                typeModelData.HubModelDatas[currentHub].EdgeOnShaftSurfaceLeft.FacetEdgeValue = (double)leftFacet.FacetValue;
                typeModelData.HubModelDatas[currentHub].EdgeOnShaftSurfaceLeft.FacetEdgeAngle = (double)leftFacet.FacetAngle;
                typeModelData.HubModelDatas[currentHub].EdgeOnShaftSurfaceLeft.RadiusValue = (double)leftFacet.RadiusValue;
                typeModelData.HubModelDatas[currentHub].EdgeOnShaftSurfaceLeft.ParametersType = leftFacet.FacetEdgeParameter;
                typeModelData.HubModelDatas[currentHub].EdgeOnShaftSurfaceLeft.Facet1EdgeValue = (double)leftFacet.Facet1;
                typeModelData.HubModelDatas[currentHub].EdgeOnShaftSurfaceLeft.Facet2EdgeValue = (double)leftFacet.Facet2;
                typeModelData.HubModelDatas[currentHub].EdgeOnShaftSurfaceLeft.EdgeType = leftFacet.FacetEdgeType;
                typeModelData.HubModelDatas[currentHub].EdgeOnShaftSurfaceLeft.AreUniversalParametersUsed = leftFacet.AreUniversalFacetSettingsUsed;
                typeModelData.HubModelDatas[currentHub].EdgeOnShaftSurfaceLeft.FacetEdgeSide = FacetEdgeSide.Left;
                typeModelData.HubModelDatas[currentHub].EdgeOnShaftSurfaceLeft.IsFacetReversed =
                    _input.Hub.IsLeftFacetReversed.Get(currentHub, stepIndex);
                // When parameters come from the left facet, the right edge copies the left one,
                // then takes the Right side. Its reversal flag is still read from the left-facet
                // setting.
                if (typeModelData.HubModelDatas[currentHub].AreParametersGotFromLeftFacet)
                {
                    typeModelData.HubModelDatas[currentHub].EdgeOnShaftSurfaceRight.Assign(
                        typeModelData.HubModelDatas[currentHub].EdgeOnShaftSurfaceLeft);
                    typeModelData.HubModelDatas[currentHub].EdgeOnShaftSurfaceRight.FacetEdgeSide = FacetEdgeSide.Right;
                    typeModelData.HubModelDatas[currentHub].EdgeOnShaftSurfaceRight.IsFacetReversed =
                        _input.Hub.IsLeftFacetReversed.Get(currentHub, stepIndex);
                }
                else
                {
                    // Otherwise the right edge gets its own facet, read from the inner side at the
                    // end position.
                    GeneralEntityStepFacet rightFacet = _input.GetStepFacetParameters(
                        WheelEntity.Hub, StepSide.Inner, BindingPosition.End, currentHub, stepIndex);
                    typeModelData.HubModelDatas[currentHub].EdgeOnShaftSurfaceRight.FacetEdgeValue = (double)rightFacet.FacetValue;
                    typeModelData.HubModelDatas[currentHub].EdgeOnShaftSurfaceRight.FacetEdgeAngle = (double)rightFacet.FacetAngle;
                    typeModelData.HubModelDatas[currentHub].EdgeOnShaftSurfaceRight.RadiusValue = (double)rightFacet.RadiusValue;
                    typeModelData.HubModelDatas[currentHub].EdgeOnShaftSurfaceRight.ParametersType = rightFacet.FacetEdgeParameter;
                    typeModelData.HubModelDatas[currentHub].EdgeOnShaftSurfaceRight.Facet1EdgeValue = (double)rightFacet.Facet1;
                    typeModelData.HubModelDatas[currentHub].EdgeOnShaftSurfaceRight.Facet2EdgeValue = (double)rightFacet.Facet2;
                    typeModelData.HubModelDatas[currentHub].EdgeOnShaftSurfaceRight.EdgeType = rightFacet.FacetEdgeType;
                    typeModelData.HubModelDatas[currentHub].EdgeOnShaftSurfaceRight.AreUniversalParametersUsed = rightFacet.AreUniversalFacetSettingsUsed;
                    typeModelData.HubModelDatas[currentHub].EdgeOnShaftSurfaceRight.FacetEdgeSide = FacetEdgeSide.Right;
                    typeModelData.HubModelDatas[currentHub].EdgeOnShaftSurfaceRight.IsFacetReversed =
                        _input.Hub.IsRightFacetReversed.Get(currentHub, stepIndex);
                }
                // IsItemReversed follows the axis direction, while IsHubReversed is the separate
                // hub flag also used for the origin offset and the construction lines.
                typeModelData.HubModelDatas[currentHub].IsItemReversed = _input.Hub.IsAxisDirectionReversed.Get(currentHub, stepIndex);
                typeModelData.HubModelDatas[currentHub].IsHubReversed = _input.Hub.IsHubReversed.Get(currentHub, stepIndex);
                // Lines before the middle point, because RecalculateMiddlePoint reads the first
                // left and last right line.
                RecalculateConnectionConstructionLines(currentHub);
                RecalculateMiddlePoint(currentHub);
                // The connection lists start empty. Nothing in this method adds to them.
                typeModelData.HubModelDatas[currentHub].ConnectedRims = new List<int>();
                typeModelData.HubModelDatas[currentHub].ConnectedInnerRims = new List<int>();
                typeModelData.HubModelDatas[currentHub].ConnectedDisks = new List<int>();
                typeModelData.HubModelDatas[currentHub].ConnectedSpokes = new List<int>();
                typeModelData.HubModelDatas[currentHub].ConnectedRimIds = new List<int>();
                typeModelData.HubModelDatas[currentHub].ConnectedInnerRimIds = new List<int>();
                typeModelData.HubModelDatas[currentHub].ConnectedDiskIds = new List<int>();
                typeModelData.HubModelDatas[currentHub].ConnectedSpokesIds = new List<int>();
                typeModelData.HubModelDatas[currentHub].ConnectedRowsOfSpokesIds = new List<int>();
                // The leading axis is taken from step zero like the other per-step settings.
                typeModelData.HubModelDatas[currentHub].LeadingAxis = _input.Hub.LeadingAxes.Get(currentHub, stepIndex);
            }
        }
    }
}
