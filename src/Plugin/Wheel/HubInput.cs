/*
 * Holds the input parameters of wheel hubs as many parallel collections, with one slot per hub at
 * the hub's position. Insert, Remove and Resize first call the base class and then apply the same
 * change to each collection named in their bodies, so a hub's values sit at the same index
 * everywhere. The real-valued arrays are reached through two wrapper properties, so one call
 * covers them all. Each hub also has step-level data, with two step slots per hub in the
 * two-dimensional arrays. Assign copies another instance's side managers and step-parameter lists,
 * and CreateHubNamesList and GetActiveConnectorIndex read stored data back.
 */
using System;
using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Shaft;

namespace TFlex.Gears.Plugin.Wheel
{
    public class HubInput : GeneralEntityInput
    {
        #region Hub Properties

        /// <summary>
        /// The one-dimensional arrays below hold one real value per hub, each created with a
        /// starting number and a unit. Insert, Remove and Resize reach them only through the
        /// RealParametersArrays list, so a new array of this kind must be added to that list as
        /// well, or its length will stop matching the hub count.
        /// </summary>
        public RealParameterArray Lengths { get; set; } = new RealParameterArray(100, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameterArray InnerDiameters { get; set; } = new RealParameterArray(50, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameterArray InnerLeftDiameters { get; set; } = new RealParameterArray(50, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameterArray InnerRightDiameters { get; set; } = new RealParameterArray(40, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        /// <summary>
        /// Cone angles are built with a degree unit, unlike the millimetre lengths and diameters
        /// around them.
        /// </summary>
        public RealParameterArray ConeAngles { get; set; } = new RealParameterArray(1, TFlex.Model.Units.StandardUnits.Angle.Degree);

        public RealParameterArray OuterDiameters { get; set; } = new RealParameterArray(100, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameterArray OffsetsX { get; set; } = new RealParameterArray(0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameterArray LCSOffsetsX { get; set; } = new RealParameterArray(0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameterArray BindingOffsetsX { get; set; } = new RealParameterArray(0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameterArray FacetValuesOnShaftSurfaceLeft { get; set; } = new RealParameterArray(1, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameterArray FacetValuesOnShaftSurfaceRight { get; set; } = new RealParameterArray(1, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameterArray FacetAnglesOnShaftSurfaceLeft { get; set; } = new RealParameterArray(45, TFlex.Model.Units.StandardUnits.Angle.Degree);

        public RealParameterArray FacetAnglesOnShaftSurfaceRight { get; set; } = new RealParameterArray(45, TFlex.Model.Units.StandardUnits.Angle.Degree);

        public RealParameterArray Facet1ValuesOnShaftSurfaceLeft { get; set; } = new RealParameterArray(1, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameterArray Facet1ValuesOnShaftSurfaceRight { get; set; } = new RealParameterArray(1, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameterArray Facet2ValuesOnShaftSurfaceLeft { get; set; } = new RealParameterArray(1, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameterArray Facet2ValuesOnShaftSurfaceRight { get; set; } = new RealParameterArray(1, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameterArray RadiusValuesOnShaftSurfaceLeft { get; set; } = new RealParameterArray(1, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameterArray RadiusValuesOnShaftSurfaceRight { get; set; } = new RealParameterArray(1, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        /// <summary>
        /// The start and end reference centre points are split into one array per coordinate,
        /// giving six arrays for the two points.
        /// </summary>
        public RealParameterArray ReferenceStartCenterPointX { get; set; } = new RealParameterArray(0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameterArray ReferenceStartCenterPointY { get; set; } = new RealParameterArray(0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameterArray ReferenceStartCenterPointZ { get; set; } = new RealParameterArray(0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameterArray ReferenceEndCenterPointX { get; set; } = new RealParameterArray(0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameterArray ReferenceEndCenterPointY { get; set; } = new RealParameterArray(0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameterArray ReferenceEndCenterPointZ { get; set; } = new RealParameterArray(0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        /// <summary>
        /// Manufacturing offsets come as three linear arrays in millimetres and three angular
        /// arrays, one per axis, all starting from zero.
        /// </summary>
        public RealParameterArray ManufactoringLinearOffsetX { get; set; } = new RealParameterArray(0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameterArray ManufactoringLinearOffsetY { get; set; } = new RealParameterArray(0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameterArray ManufactoringLinearOffsetZ { get; set; } = new RealParameterArray(0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameterArray ManufactoringAngularOffsetX { get; set; } = new RealParameterArray(0, TFlex.Model.Units.StandardUnits.Angle.Deg);

        public RealParameterArray ManufactoringAngularOffsetY { get; set; } = new RealParameterArray(0, TFlex.Model.Units.StandardUnits.Angle.Deg);

        public RealParameterArray ManufactoringAngularOffsetZ { get; set; } = new RealParameterArray(0, TFlex.Model.Units.StandardUnits.Angle.Deg);

        /// <summary>
        /// StartPoint and EndPoint are the last two entries of the RealParametersArrays list, so
        /// they are inserted, removed and resized together with the arrays above.
        /// </summary>
        public RealParameterArray StartPoint { get; set; } = new RealParameterArray(0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameterArray EndPoint { get; set; } = new RealParameterArray(0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        /// <summary>
        /// Builds a new wrapper on every read from whatever array objects the properties hold at
        /// that moment, so a reassigned property is picked up by the next Insert, Remove or Resize.
        /// The wrapper keeps no state of its own; its operations act on the wrapped arrays.
        /// </summary>
        private RealParametersArrays RealParametersArrays => new RealParametersArrays(new RealParameterArray[] {
            Lengths, InnerDiameters, InnerLeftDiameters, InnerRightDiameters,
            ConeAngles, OuterDiameters, OffsetsX, LCSOffsetsX,
            BindingOffsetsX, FacetValuesOnShaftSurfaceLeft, FacetValuesOnShaftSurfaceRight,
            FacetAnglesOnShaftSurfaceLeft,
            FacetAnglesOnShaftSurfaceRight,
            Facet1ValuesOnShaftSurfaceLeft,
            Facet1ValuesOnShaftSurfaceRight,
            Facet2ValuesOnShaftSurfaceLeft,
            Facet2ValuesOnShaftSurfaceRight,
            RadiusValuesOnShaftSurfaceLeft,
            RadiusValuesOnShaftSurfaceRight,
            ReferenceStartCenterPointX,
            ReferenceStartCenterPointY,
            ReferenceStartCenterPointZ,
            ReferenceEndCenterPointX,
            ReferenceEndCenterPointY,
            ReferenceEndCenterPointZ,
            ManufactoringLinearOffsetX,
            ManufactoringLinearOffsetY, ManufactoringLinearOffsetZ, ManufactoringAngularOffsetX,
            ManufactoringAngularOffsetY, ManufactoringAngularOffsetZ,StartPoint, EndPoint});

        /// <summary>
        /// Like RealParametersArrays, this builds a fresh wrapper on each read, here over 36
        /// two-dimensional arrays: 18 for the inner side and 18 for the outer side in the same
        /// order. Each array has a row per hub holding step slots, changed through InsertEntity,
        /// InsertStep, RemoveStep, RemoveEntity, ResizeEntities and ResizeSteps.
        /// </summary>
        private RealParameters2DArrays RealParameters2DArrays => new RealParameters2DArrays(new RealParameter2DArray[] {InnerStepLengths, InnerStepLeftDiameters, InnerStepRightDiameters, InnerStepConeAngles, InnerStepFacetValuesLeft, InnerStepFacetValuesRight, InnerStepFacetAnglesLeft, InnerStepFacetAnglesRight, InnerStepFacet1ValuesLeft, InnerStepFacet1ValuesRight, InnerStepFacet2ValuesLeft, InnerStepFacet2ValuesRight, InnerStepRadiusValuesLeft, InnerStepRadiusValuesRight,
                InnerStepStartPoint, InnerStepEndPoint, InnerStepForceApplicationXCoordinate, InnerStepForceApplicationYCoordinate,
                OuterStepLengths, OuterStepLeftDiameters, OuterStepRightDiameters, OuterStepConeAngles,
                OuterStepFacetValuesLeft, OuterStepFacetValuesRight, OuterStepFacetAnglesLeft,
                OuterStepFacetAnglesRight, OuterStepFacet1ValuesLeft,
                OuterStepFacet1ValuesRight, OuterStepFacet2ValuesLeft,
                OuterStepFacet2ValuesRight, OuterStepRadiusValuesLeft,
                OuterStepRadiusValuesRight, OuterStepStartPoint, OuterStepEndPoint,
                OuterStepForceApplicationXCoordinate, OuterStepForceApplicationYCoordinate});

        /// <summary>
        /// Inner step arrays start from 25 for lengths and 50 for both diameters, the same 50 that
        /// InnerDiameters starts from.
        /// </summary>
        public RealParameter2DArray InnerStepLengths { get; set; } = new RealParameter2DArray(25, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray InnerStepLeftDiameters { get; set; } = new RealParameter2DArray(50, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray InnerStepRightDiameters { get; set; } = new RealParameter2DArray(50, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray InnerStepConeAngles { get; set; } = new RealParameter2DArray(0, TFlex.Model.Units.StandardUnits.Angle.Degree);

        public RealParameter2DArray InnerStepFacetValuesLeft { get; set; } = new RealParameter2DArray(1, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray InnerStepFacetValuesRight { get; set; } = new RealParameter2DArray(1, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray InnerStepFacetAnglesLeft { get; set; } = new RealParameter2DArray(45, TFlex.Model.Units.StandardUnits.Angle.Degree);

        public RealParameter2DArray InnerStepFacetAnglesRight { get; set; } = new RealParameter2DArray(45, TFlex.Model.Units.StandardUnits.Angle.Degree);

        public RealParameter2DArray InnerStepFacet1ValuesLeft { get; set; } = new RealParameter2DArray(1, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray InnerStepFacet1ValuesRight { get; set; } = new RealParameter2DArray(1, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray InnerStepFacet2ValuesLeft { get; set; } = new RealParameter2DArray(1, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray InnerStepFacet2ValuesRight { get; set; } = new RealParameter2DArray(1, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray InnerStepRadiusValuesLeft { get; set; } = new RealParameter2DArray(1, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray InnerStepRadiusValuesRight { get; set; } = new RealParameter2DArray(1, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        /// <summary>
        /// Start, end and force-application coordinates of each step start from zero, like the
        /// other point arrays.
        /// </summary>
        public RealParameter2DArray InnerStepStartPoint { get; set; } = new RealParameter2DArray(0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray InnerStepEndPoint { get; set; } = new RealParameter2DArray(0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray InnerStepForceApplicationXCoordinate { get; set; } = new RealParameter2DArray(0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray InnerStepForceApplicationYCoordinate { get; set; } = new RealParameter2DArray(0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        /// <summary>
        /// Outer step diameters start from 100, matching the starting value of OuterDiameters,
        /// while outer step lengths start from 25 as on the inner side.
        /// </summary>
        public RealParameter2DArray OuterStepLengths { get; set; } = new RealParameter2DArray(25, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray OuterStepLeftDiameters { get; set; } = new RealParameter2DArray(100, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray OuterStepRightDiameters { get; set; } = new RealParameter2DArray(100, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray OuterStepConeAngles { get; set; } = new RealParameter2DArray(0, TFlex.Model.Units.StandardUnits.Angle.Degree);

        public RealParameter2DArray OuterStepFacetValuesLeft { get; set; } = new RealParameter2DArray(1, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray OuterStepFacetValuesRight { get; set; } = new RealParameter2DArray(1, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray OuterStepFacetAnglesLeft { get; set; } = new RealParameter2DArray(45, TFlex.Model.Units.StandardUnits.Angle.Degree);

        public RealParameter2DArray OuterStepFacetAnglesRight { get; set; } = new RealParameter2DArray(45, TFlex.Model.Units.StandardUnits.Angle.Degree);

        public RealParameter2DArray OuterStepFacet1ValuesLeft { get; set; } = new RealParameter2DArray(1, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray OuterStepFacet1ValuesRight { get; set; } = new RealParameter2DArray(1, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray OuterStepFacet2ValuesLeft { get; set; } = new RealParameter2DArray(1, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray OuterStepFacet2ValuesRight { get; set; } = new RealParameter2DArray(1, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray OuterStepRadiusValuesLeft { get; set; } = new RealParameter2DArray(1, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray OuterStepRadiusValuesRight { get; set; } = new RealParameter2DArray(1, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray OuterStepStartPoint { get; set; } = new RealParameter2DArray(0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray OuterStepEndPoint { get; set; } = new RealParameter2DArray(0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray OuterStepForceApplicationXCoordinate { get; set; } = new RealParameter2DArray(0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        public RealParameter2DArray OuterStepForceApplicationYCoordinate { get; set; } = new RealParameter2DArray(0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        /// <summary>
        /// Step names use the assigned-parameter kind and are copied in Assign with a handler that
        /// receives the per-hub step counts and a default name.
        /// </summary>
        public WheelEntityStepAssignedParameter<WheelElementName> InnerStepNames { get; set; } = new WheelEntityStepAssignedParameter<WheelElementName>();

        public WheelEntityStepAssignedParameter<WheelElementName> OuterStepNames { get; set; } = new WheelEntityStepAssignedParameter<WheelElementName>();

        /// <summary>
        /// Step IDs are filled by Insert with the insertion index of the hub, for example 2 when a
        /// hub is inserted at index 2.
        /// </summary>
        public WheelEntityStepParameter<int> InnerStepIDs { get; set; } = new WheelEntityStepParameter<int>();

        public WheelEntityStepParameter<int> OuterStepIDs { get; set; } = new WheelEntityStepParameter<int>();



        /// <summary>
        /// Cone slope and its nominal are stored per hub and step as DoubleParameter objects;
        /// Insert and Resize give 10 and 1.
        /// </summary>
        public WheelEntityStepParameter<DoubleParameter> ConeSlopes { get; set; } = new WheelEntityStepParameter<DoubleParameter>();

        public WheelEntityStepParameter<DoubleParameter> ConeSlopeNominals { get; set; } = new WheelEntityStepParameter<DoubleParameter>();

        /// <summary>
        /// Facet edge types get Chamfered from Insert but None from Resize, so hubs added by
        /// growing the count start without a facet type.
        /// </summary>
        public WheelEntityStepParameter<FacetEdgeType> FacetEdgeLeftTypes { get; set; } = new WheelEntityStepParameter<FacetEdgeType>();

        public WheelEntityStepParameter<FacetEdgeType> FacetEdgeRightTypes { get; set; } = new WheelEntityStepParameter<FacetEdgeType>();

        /// <summary>
        /// Facet parameter kind is LengthAngle from both Insert and Resize.
        /// </summary>
        public WheelEntityStepParameter<FacetParametersType> FacetEdgeLeftParameters { get; set; } = new WheelEntityStepParameter<FacetParametersType>();

        public WheelEntityStepParameter<FacetParametersType> FacetEdgeRightParameters { get; set; } = new WheelEntityStepParameter<FacetParametersType>();

        public WheelEntityStepParameter<bool> IsConeSlopeUsed { get; set; } = new WheelEntityStepParameter<bool>();

        /// <summary>
        /// GetActiveConnectorIndex reads this list at step 0 and accepts only Key, Spline and Fit,
        /// while Insert and Resize store None here.
        /// </summary>
        public WheelEntityStepParameter<TypeOfCommandOnHub> TypeOfCommandOnHubs { get; set; } = new WheelEntityStepParameter<TypeOfCommandOnHub>();

        public WheelEntityStepParameter<LeadingAxis> LeadingAxes { get; set; } = new WheelEntityStepParameter<LeadingAxis>();

        public WheelEntityStepParameter<bool> IsAxisDirectionReversed { get; set; } = new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<bool> HasBinding { get; set; } = new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<bool> IsHubReversed { get; set; } = new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<bool> LCSToBeDeleted { get; set; } = new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<bool> IsConnectorConnected { get; set; } = new WheelEntityStepParameter<bool>();

        /// <summary>
        /// Identifier lists hold ulong values and get 0 from Insert.
        /// </summary>
        public WheelEntityStepParameter<ulong> RelatedReferenceIds { get; set; } = new WheelEntityStepParameter<ulong>();

        public WheelEntityStepParameter<ulong> ConnectorEntityIds { get; set; } = new WheelEntityStepParameter<ulong>();

        public WheelEntityStepParameter<bool> IsReferenceChanged { get; set; } = new WheelEntityStepParameter<bool>();

        /// <summary>
        /// Binding options start as ToLeftEdge from both Insert and Resize.
        /// </summary>
        public WheelEntityStepParameter<BindingOptions> BindingOptions { get; set; } = new WheelEntityStepParameter<BindingOptions>();

        public WheelEntityStepParameter<KeyJointConnectionData> KeyJointConnectionDatas { get; set; } = new WheelEntityStepParameter<KeyJointConnectionData>();

        public WheelEntityStepParameter<ulong> BindingLCSIds { get; set; } = new WheelEntityStepParameter<ulong>();

        public WheelEntityStepParameter<ulong> CurrentConnectedCommandIds { get; set; } = new WheelEntityStepParameter<ulong>();

        public WheelEntityStepParameter<ulong> HubStartBindingIds { get; set; } = new WheelEntityStepParameter<ulong>();

        public WheelEntityStepParameter<bool> AreUniversalLeftFacetSettingsUsed { get; set; } = new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<bool> AreUniversalRightFacetSettingsUsed { get; set; } = new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<bool> AreParametersGotFromLeftFacet { get; set; } = new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<bool> IsLeftFacetReversed { get; set; } = new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<bool> IsRightFacetReversed { get; set; } = new WheelEntityStepParameter<bool>();

        /// <summary>
        /// Creation infos use the assigned-parameter kind, like the step names, and get a new
        /// HubCreationInfo for each inserted hub.
        /// </summary>
        public WheelEntityStepAssignedParameter<HubCreationInfo> HubStartCreationInfos { get; set; } = new WheelEntityStepAssignedParameter<HubCreationInfo>();

        public WheelEntityStepAssignedParameter<HubCreationInfo> HubEndCreationInfos { get; set; } = new WheelEntityStepAssignedParameter<HubCreationInfo>();

        /// <summary>
        /// Bore type starts as Cylinder; cone entry starts as Diamter1HeightAngle and cone side as
        /// Left.
        /// </summary>
        public WheelEntityStepParameter<HubBoreType> HubBoreTypes { get; set; } = new WheelEntityStepParameter<HubBoreType>();

        public WheelEntityStepParameter<ConeEnter> ConeEnterSelects { get; set; } = new WheelEntityStepParameter<ConeEnter>();

        public WheelEntityStepParameter<ConeSide> ConeSideSelects { get; set; } = new WheelEntityStepParameter<ConeSide>();

        /// <summary>
        /// A plain list with one path string per hub, kept in step by hand through List.Insert,
        /// List.RemoveAt and Utils.Resize rather than the step-parameter type.
        /// </summary>
        public List<string> PrototypePathString { get; set; } = new List<string>();

        /// <summary>
        /// The two side managers are built for the hub entity on the outer and inner side. Assign
        /// copies them, while Insert, Remove and Resize leave them unchanged.
        /// </summary>
        public WheelEntityStepsManager HubOuterSideManager { get; set; } = new WheelEntityStepsManager(WheelEntity.Hub, EntitySide.Outer);

        public WheelEntityStepsManager HubInnerSideManager { get; set; } = new WheelEntityStepsManager(WheelEntity.Hub, EntitySide.Inner);

        /// <summary>
        /// Returns 1 whatever hub index or step side is passed, so every hub is counted as having
        /// one step.
        /// </summary>
        internal int GetNumberOfSteps(int hubIndex, StepSide stepSide)
        {
            return 1;
        }

        /// <summary>
        /// Builds one entry per hub from GetNumberOfSteps; with Count 3 the result is [1, 1, 1],
        /// whichever side is asked for.
        /// </summary>
        internal List<int> GetHubStepNumbers(StepSide stepSide)
        {
            var retVal = new List<int>();
            for (int i = 0; i < Count; i++)
                retVal.Add(GetNumberOfSteps(i, stepSide));
            return retVal;
        }

        /// <summary>
        /// Присваивает все свойства входного объекта данному экземпляру
        /// </summary>
        /// <param name="other">Объект, свойства которого присвоятся данному</param>
        internal void Assign(HubInput other)
        {
            // The base part is copied first, and GetHubStepNumbers below reads Count as
            // base.Assign has left it.
            base.Assign(other);

            //Hub objects.
            HubOuterSideManager.Assign(other.HubOuterSideManager);
            HubInnerSideManager.Assign(other.HubInnerSideManager);

            //Hub stepParameters.
            InnerStepNames.Assign(other.InnerStepNames, new WheelEntityStepParameterHandler<WheelElementName>(GetHubStepNumbers(StepSide.Inner), new WheelElementName()));
            // The handler gets the per-hub step counts of this instance and a new default name;
            // the step lists copied further down use plain Assign without a handler.
            OuterStepNames.Assign(other.OuterStepNames, new WheelEntityStepParameterHandler<WheelElementName>(GetHubStepNumbers(StepSide.Outer), new WheelElementName()));

            InnerStepIDs.Assign(other.InnerStepIDs);
            OuterStepIDs.Assign(other.OuterStepIDs);

            FacetEdgeLeftTypes.Assign(other.FacetEdgeLeftTypes);
            FacetEdgeRightTypes.Assign(other.FacetEdgeRightTypes);

            FacetEdgeLeftParameters.Assign(other.FacetEdgeLeftParameters);
            FacetEdgeRightParameters.Assign(other.FacetEdgeRightParameters);

            ConeSlopes.Assign(other.ConeSlopes);
            ConeSlopeNominals.Assign(other.ConeSlopeNominals);
            IsConeSlopeUsed.Assign(other.IsConeSlopeUsed);

            TypeOfCommandOnHubs.Assign(other.TypeOfCommandOnHubs);

            LeadingAxes.Assign(other.LeadingAxes);
            IsAxisDirectionReversed.Assign(other.IsAxisDirectionReversed);

            HasBinding.Assign(other.HasBinding);
            IsHubReversed.Assign(other.IsHubReversed);

            LCSToBeDeleted.Assign(other.LCSToBeDeleted);

            IsConnectorConnected.Assign(other.IsConnectorConnected);
            RelatedReferenceIds.Assign(other.RelatedReferenceIds);

            ConnectorEntityIds.Assign(other.ConnectorEntityIds);
            IsReferenceChanged.Assign(other.IsReferenceChanged);
            KeyJointConnectionDatas.Assign(other.KeyJointConnectionDatas);

            CurrentConnectedCommandIds.Assign(other.CurrentConnectedCommandIds);

            HubStartBindingIds.Assign(other.HubStartBindingIds);
            BindingOptions.Assign(other.BindingOptions);

            AreParametersGotFromLeftFacet.Assign(other.AreParametersGotFromLeftFacet);
            AreUniversalLeftFacetSettingsUsed.Assign(other.AreUniversalLeftFacetSettingsUsed);
            AreUniversalRightFacetSettingsUsed.Assign(other.AreUniversalRightFacetSettingsUsed);

            // The two facet-reversed lists are copied with a handler built from the Inner step
            // counts and false as default. GetNumberOfSteps ignores the side, so the counts are
            // the same as for the Outer side.
            IsLeftFacetReversed.Assign(other.IsLeftFacetReversed, new WheelEntityStepParameterHandler<bool>(GetHubStepNumbers(StepSide.Inner), false));
            IsRightFacetReversed.Assign(other.IsRightFacetReversed, new WheelEntityStepParameterHandler<bool>(GetHubStepNumbers(StepSide.Inner), false));

            BindingLCSIds.Assign(other.BindingLCSIds);

            HubStartCreationInfos.Assign(other.HubStartCreationInfos);
            HubEndCreationInfos.Assign(other.HubEndCreationInfos);

            HubBoreTypes.Assign(other.HubBoreTypes);

            ConeEnterSelects.Assign(other.ConeEnterSelects);
            ConeSideSelects.Assign(other.ConeSideSelects);

            // A new list is built from the other instance's paths, so later changes to either list
            // don't reach the other instance.
            PrototypePathString = new List<string>(other.PrototypePathString);
        }
        #endregion
        #region overrides
        /// <summary>
        /// Adds a hub at the given index: base first, then one entry at the same index in each list
        /// named here, with the starting values that follow.
        /// </summary>
        public override void Insert(int index)
        {
            base.Insert(index);

            // The new name has an empty first part and a second part made from the resource text
            // followed by a space and 1.
            InnerStepNames.Insert(index, new WheelElementName(String.Empty, String.Format("{0} {1}", Resources.IDS_KeyJoint_Parallel_Model_Binding_Part, 1)));
            OuterStepNames.Insert(index, new WheelElementName(String.Empty, String.Format("{0} {1}", Resources.IDS_KeyJoint_Parallel_Model_Binding_Part, 1)));

            InnerStepIDs.Insert(index, index);
            OuterStepIDs.Insert(index, index);

            // Adds one value at the index to each one-dimensional array through the wrapper.
            RealParametersArrays.Insert(index);
            // Adds the hub's row to each two-dimensional array; its two step slots are filled only
            // by the InsertStep calls at the end of this method.
            RealParameters2DArrays.InsertEntity(index);

            // Both facet edges start chamfered, with length and angle as their parameters.
            FacetEdgeLeftTypes.Insert(index, FacetEdgeType.Chamfered);
            FacetEdgeRightTypes.Insert(index, FacetEdgeType.Chamfered);
            FacetEdgeLeftParameters.Insert(index, FacetParametersType.LengthAngle);
            FacetEdgeRightParameters.Insert(index, FacetParametersType.LengthAngle);

            // Cone slope 10 and nominal 1 are stored, and the slope is marked as used.
            ConeSlopes.Insert(index, new DoubleParameter(10));
            ConeSlopeNominals.Insert(index, new DoubleParameter(1));
            IsConeSlopeUsed.Insert(index, true);
            TypeOfCommandOnHubs.Insert(index, TypeOfCommandOnHub.None);
            LeadingAxes.Insert(index, LeadingAxis.X);
            IsAxisDirectionReversed.Insert(index, false);
            HasBinding.Insert(index, false);
            IsHubReversed.Insert(index, false);
            LCSToBeDeleted.Insert(index, false);
            IsConnectorConnected.Insert(index, false);
            // Zero is the starting value for all the ulong identifiers inserted here.
            RelatedReferenceIds.Insert(index, 0);
            ConnectorEntityIds.Insert(index, 0);
            IsReferenceChanged.Insert(index, false);
            KeyJointConnectionDatas.Insert(index, new KeyJointConnectionData());
            CurrentConnectedCommandIds.Insert(index, 0);
            HubStartBindingIds.Insert(index, 0);
            // The new hub is bound to the left edge.
            BindingOptions.Insert(index, TFlex.Gears.Plugin.Machinery.BindingOptions.ToLeftEdge);
            AreParametersGotFromLeftFacet.Insert(index, true);
            AreUniversalLeftFacetSettingsUsed.Insert(index, false);
            AreUniversalRightFacetSettingsUsed.Insert(index, false);
            IsLeftFacetReversed.Insert(index, false);
            IsRightFacetReversed.Insert(index, false);
            BindingLCSIds.Insert(index, 0);
            HubStartCreationInfos.Insert(index, new HubCreationInfo());
            HubEndCreationInfos.Insert(index, new HubCreationInfo());
            HubBoreTypes.Insert(index, HubBoreType.Cylinder);
            ConeEnterSelects.Insert(index, ConeEnter.Diamter1HeightAngle);
            ConeSideSelects.Insert(index, ConeSide.Left);
            // An empty path keeps PrototypePathString the same length as the other lists.
            PrototypePathString.Insert(index, string.Empty);
            // Adds step slots 0 and 1 to the new hub's row, which gives the two slots that
            // Resize's ResizeSteps(newCount, 2) and the two RemoveStep calls in Remove also
            // assume.
            RealParameters2DArrays.InsertStep(index, 0);
            RealParameters2DArrays.InsertStep(index, 1);
        }

        /// <summary>
        /// Removes the hub at the index from the base data and from each list named here, mirroring
        /// Insert. The index has to exist in each list, since List.RemoveAt on PrototypePathString
        /// throws ArgumentOutOfRangeException otherwise.
        /// </summary>
        public override void Remove(int index)
        {
            base.Remove(index);

            InnerStepNames.RemoveAt(index);
            OuterStepNames.RemoveAt(index);

            InnerStepIDs.RemoveAt(index);
            OuterStepIDs.RemoveAt(index);

            // Removes the hub's value from each one-dimensional array through the wrapper.
            RealParametersArrays.Remove(index);
            // Step slots 0 and 1 are removed from the hub's own row before RemoveEntity drops
            // that row, the reverse of Insert.
            RealParameters2DArrays.RemoveStep(index, 0);
            RealParameters2DArrays.RemoveStep(index, 1);
            RealParameters2DArrays.RemoveEntity(index);

            // After the real-valued arrays, the typed step lists lose their entry at the same
            // index, in an order that need not match Insert.
            FacetEdgeLeftTypes.RemoveAt(index);
            FacetEdgeRightTypes.RemoveAt(index);
            FacetEdgeLeftParameters.RemoveAt(index);
            FacetEdgeRightParameters.RemoveAt(index);

            IsConeSlopeUsed.RemoveAt(index);
            ConeSlopes.RemoveAt(index);
            ConeSlopeNominals.RemoveAt(index);

            TypeOfCommandOnHubs.RemoveAt(index);
            LeadingAxes.RemoveAt(index);
            IsAxisDirectionReversed.RemoveAt(index);
            HasBinding.RemoveAt(index);
            IsHubReversed.RemoveAt(index);
            LCSToBeDeleted.RemoveAt(index);
            IsConnectorConnected.RemoveAt(index);
            RelatedReferenceIds.RemoveAt(index);
            ConnectorEntityIds.RemoveAt(index);
            IsReferenceChanged.RemoveAt(index);
            KeyJointConnectionDatas.RemoveAt(index);
            CurrentConnectedCommandIds.RemoveAt(index);
            HubStartBindingIds.RemoveAt(index);
            BindingOptions.RemoveAt(index);
            AreParametersGotFromLeftFacet.RemoveAt(index);
            AreUniversalLeftFacetSettingsUsed.RemoveAt(index);
            AreUniversalRightFacetSettingsUsed.RemoveAt(index);
            IsLeftFacetReversed.RemoveAt(index);
            IsRightFacetReversed.RemoveAt(index);
            BindingLCSIds.RemoveAt(index);
            HubStartCreationInfos.RemoveAt(index);
            HubEndCreationInfos.RemoveAt(index);
            HubBoreTypes.RemoveAt(index);
            ConeEnterSelects.RemoveAt(index);
            ConeSideSelects.RemoveAt(index);
            // PrototypePathString is a plain list, so RemoveAt shifts later paths down one place.
            PrototypePathString.RemoveAt(index);
        }

        /// <summary>
        /// Sets the hub count: base first, then every list named here is grown or cut to newCount,
        /// using the value passed as filler where one is given.
        /// </summary>
        public override void Resize(int newCount)
        {
            base.Resize(newCount);

            // A new name object is built for each list, and Resize gives each new slot its own
            // copy of it.
            InnerStepNames.Resize(newCount, new WheelElementName(String.Empty, String.Format("{0} {1}", Resources.IDS_KeyJoint_Parallel_Model_Binding_Part, 1)));
            // Each side gets a separately built name object as its filler, formed the same way as
            // in Insert.
            OuterStepNames.Resize(newCount, new WheelElementName(String.Empty, String.Format("{0} {1}", Resources.IDS_KeyJoint_Parallel_Model_Binding_Part, 1)));
            InnerStepIDs.Resize(newCount);
            OuterStepIDs.Resize(newCount);

            // Resizes the one-dimensional arrays through the wrapper, then the row count of the
            // two-dimensional arrays.
            RealParametersArrays.Resize(newCount);
            RealParameters2DArrays.ResizeEntities(newCount);

            // Resize fills facet types with None, unlike Insert, which uses Chamfered.
            FacetEdgeLeftTypes.Resize(newCount, FacetEdgeType.None);
            FacetEdgeRightTypes.Resize(newCount, FacetEdgeType.None);
            FacetEdgeLeftParameters.Resize(newCount, FacetParametersType.LengthAngle);
            FacetEdgeRightParameters.Resize(newCount, FacetParametersType.LengthAngle);
            // Lists resized without a value argument, such as the flags and identifiers, leave the
            // filler to WheelEntityStepParameter's own Resize.
            IsConeSlopeUsed.Resize(newCount);
            ConeSlopes.Resize(newCount, new DoubleParameter(10));
            ConeSlopeNominals.Resize(newCount, new DoubleParameter(1));
            TypeOfCommandOnHubs.Resize(newCount, TypeOfCommandOnHub.None);
            LeadingAxes.Resize(newCount, LeadingAxis.X);
            IsAxisDirectionReversed.Resize(newCount);
            HasBinding.Resize(newCount);
            IsHubReversed.Resize(newCount);
            LCSToBeDeleted.Resize(newCount);
            IsConnectorConnected.Resize(newCount);
            RelatedReferenceIds.Resize(newCount);
            ConnectorEntityIds.Resize(newCount);
            IsReferenceChanged.Resize(newCount);
            // One KeyJointConnectionData and one HubCreationInfo per list are built here and
            // passed as the filler for new slots.
            KeyJointConnectionDatas.Resize(newCount, new KeyJointConnectionData());
            CurrentConnectedCommandIds.Resize(newCount);
            HubStartBindingIds.Resize(newCount);
            BindingOptions.Resize(newCount, TFlex.Gears.Plugin.Machinery.BindingOptions.ToLeftEdge);
            AreParametersGotFromLeftFacet.Resize(newCount);
            AreUniversalLeftFacetSettingsUsed.Resize(newCount);
            AreUniversalRightFacetSettingsUsed.Resize(newCount);
            IsLeftFacetReversed.Resize(newCount);
            IsRightFacetReversed.Resize(newCount);
            BindingLCSIds.Resize(newCount);
            HubStartCreationInfos.Resize(newCount, new HubCreationInfo());
            HubEndCreationInfos.Resize(newCount, new HubCreationInfo());
            HubBoreTypes.Resize(newCount, HubBoreType.Cylinder);
            ConeEnterSelects.Resize(newCount, ConeEnter.Diamter1HeightAngle);
            ConeSideSelects.Resize(newCount, ConeSide.Left);
            // The path list is resized with Utils.Resize and an empty string as filler, since it
            // is a plain List rather than a step parameter.
            Utils.Resize(PrototypePathString, newCount, string.Empty);

            // Step slots are set to two per hub after the rows exist, matching the two InsertStep
            // calls in Insert.
            RealParameters2DArrays.ResizeSteps(newCount, 2);
        }

        /// <summary>
        /// Returns the hub resource text as the model prefix for this entity kind.
        /// </summary>
        public override string SetEntityModelPrefix()
        {
            return Resources.IDS_Wheel_Model_Hub;
        }

        #endregion 
        #region public methods

        /// <summary>
        /// Получает адекватный индекс коннектора
        /// </summary>
        /// <param name="connectorIndex">Индекс коннектора</param>
        /// <returns>Индекс коннектора для текущего типа соединения</returns>
        internal int GetActiveConnectorIndex(int connectorIndex)
        {
            // Only the first step of the hub is read, and connectorIndex serves as the hub index
            // into TypeOfCommandOnHubs.
            int stepIndex = 0;
            // The command type stored for that hub and step decides the result.
            switch (TypeOfCommandOnHubs.Get(connectorIndex, stepIndex))
            {
                // Key, Spline and Fit all give connector index 1.
                case TypeOfCommandOnHub.Key:
                    return 1;
                case TypeOfCommandOnHub.Spline:
                    return 1;
                case TypeOfCommandOnHub.Fit:
                    return 1;
                default:
                    // Any other value, including the None stored by Insert and Resize, throws
                    // ArgumentOutOfRangeException, with the value's text as the parameter name and
                    // the value itself as the actual value.
                    throw new ArgumentOutOfRangeException(TypeOfCommandOnHubs.Get(connectorIndex, stepIndex).ToString(), TypeOfCommandOnHubs.Get(connectorIndex, stepIndex), null);
            }
        }

        /// <summary>
        /// Создает список из типов имен
        /// </summary>
        /// <returns>Список имен</returns>
        public List<string> CreateHubNamesList()
        {
            // Builds exactly one string per entry of Names, since each branch of the loop adds one
            // item.
            var nameList = new List<string>();
            for (int i = 0; i < Names.Count; i++)
            {
                if (Utils.InRange(i, 0, Names.Count))
                {
                    // Uses the user-defined name when one is set and the placeholder name
                    // otherwise.
                    if (Names[i].IsUserDefined)
                        nameList.Add(Names[i].Name);
                    else
                        nameList.Add(Names[i].PlaceHolderName);
                }
                else
                    nameList.Add(String.Empty);
            }
            return nameList;
        }

        public void ResetConnectionData(int index, int stepIndex)
        {
        }



        #endregion
    }
}
