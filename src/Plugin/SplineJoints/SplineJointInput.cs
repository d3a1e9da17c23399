/*
 * Serializable input model of a spline joint, made of face selection, geometry, tool, chamfer,
 * precision, strength and creation parts, each created with defaults. GetInputParameters lists the
 * input parameters in a fixed order. InitializeHolders numbers them from 1000 upward when it
 * creates their holders on the owning proxy operation, so that order fixes each parameter's
 * reference id. GetParameter maps a geometry parameter value to its input parameter, and Assign
 * copies another input part by part. LoadIntermediate and OnBeforeRecalculate pass calculated
 * spline results into the geometry, chamfer and strength parts.
 */
namespace TFlex.Gears.Plugin.SplineJoints

{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    using GeneralUtils;

    using Machinery;
    using TFlex.Model.Model3D;

    using Plugin.Spline;

    /// <summary>
    /// Registers the derived geometric-property types so that XmlSerializer can write and read them
    /// where only a base type is declared.
    /// </summary>
    [XmlInclude(typeof(SerrationGeometricProperties))]
    [XmlInclude(typeof(InvoluteGeometricProperties))]
    [XmlInclude(typeof(StraightGeometricProperties))]
    [XmlInclude(typeof(SplineGeometricProperties))]
    public class SplineJointInput : IVariableHolder
    {
        /// <summary>
        /// First reference id for parameter holders; each parameter's id is this plus its position
        /// in GetInputParameters. For example, FaceSelectionInput.Angle comes first and gets 1000,
        /// and ShaftSplineLength gets 1001.
        /// </summary>
        private const int ParametersReferenceIdOffset = 1000;

        public FaceSelectionInput FaceSelectionInput { get; set; } = new FaceSelectionInput();

        public GeometricProperties GeometricProperties { get; set; } = new GeometricProperties();

        public ToolInput ToolInput { get; set; } = new ToolInput();

        public ChamferInput ChamferInput { get; set; } = new ChamferInput();

        public UserOptions UserOptions { get; set; } = new UserOptions();

        public PrecisionInput Precision { get; set; } = new PrecisionInput();

        public SplineStrengthCalculationInput StrengthInput { get; set; } = new SplineStrengthCalculationInput();

        public SplineJointIntermediateCalculation IntermediateCalculation { get; set; } =
            new SplineJointIntermediateCalculation();

        public SplineCreationInfo SplineCreationInfo { get; set; } = new SplineCreationInfo();

        /// <summary>
        /// Not serialized. It starts as a calculator built without input and is rebuilt from this
        /// input by RecalculateHints.
        /// </summary>
        [XmlIgnore]
        internal SplineGeometryHintAndLimitsCalculator HintsAndLimitsGeometry { get; private set; } =
            new SplineGeometryHintAndLimitsCalculator();

        /// <summary>
        /// XmlSerializer requires a public parameterless constructor; no holders are created here,
        /// so InitializeHolders has to be called afterwards.
        /// </summary>
        public SplineJointInput()
        {
        }

        /// <summary>
        /// Creates the parameter holders at once for the given operation.
        /// </summary>
        public SplineJointInput(ProxyOperation splineJoint)
        {
            InitializeHolders(splineJoint);
        }

        public void InitializeHolders(ProxyOperation owner)
        {
            int index = ParametersReferenceIdOffset;
            foreach (var inputParameter in GetInputParameters())
            {
                // A null entry still advances the index, so every later parameter keeps the id
                // that matches its position.
                inputParameter?.CreateHolder(index, owner);
                index++;
            }
        }

        public void UpgradeFromOldToLatestVersion(GearProxyVersion oldVersion, ProxyUpgradeArgs deserializerEvents)
        {
        }

        /// <summary>
        /// Order matters: inserting or moving an entry shifts the ids of every later parameter. The
        /// geometry-specific entries come from the current Geometry object, so its type decides how
        /// many there are, and that count moves the ids of the chamfer and strength parameters that
        /// follow.
        /// </summary>
        public IEnumerable<InputParameter> GetInputParameters()
        {
            yield return FaceSelectionInput.Angle;
            yield return GeometricProperties.ShaftSplineLength;
            yield return GeometricProperties.HubSplineLength;
            yield return ToolInput.ToolDiameter;
            foreach (var inputParameter in GeometricProperties.Geometry.GetInputParameters())
            {
                yield return inputParameter;
            }

            yield return Precision.SplineDegree;
            yield return ChamferInput.ShaftToothTip.Rounding;
            yield return ChamferInput.ShaftToothTip.FirstOffset;
            yield return ChamferInput.ShaftToothTip.SecondOffset;
            yield return ChamferInput.ShaftToothTip.Length;
            yield return ChamferInput.ShaftToothTip.Angle;
            yield return ChamferInput.HubToothTip.Rounding;
            yield return ChamferInput.HubToothTip.FirstOffset;
            yield return ChamferInput.HubToothTip.SecondOffset;
            yield return ChamferInput.HubToothTip.Length;
            yield return ChamferInput.HubToothTip.Angle;
            yield return ChamferInput.ShaftToothRoot.Rounding;
            yield return ChamferInput.ShaftToothRoot.FirstOffset;
            yield return ChamferInput.ShaftToothRoot.SecondOffset;
            yield return ChamferInput.ShaftToothRoot.Length;
            yield return ChamferInput.ShaftToothRoot.Angle;
            yield return ChamferInput.HubToothRoot.Rounding;
            yield return ChamferInput.HubToothRoot.FirstOffset;
            yield return ChamferInput.HubToothRoot.SecondOffset;
            yield return ChamferInput.HubToothRoot.Length;
            yield return ChamferInput.HubToothRoot.Angle;
            foreach (var inputParameter in StrengthInput.GetInputParameters())
            {
                yield return inputParameter;
            }
        }

        internal InputParameter GetParameter(SplineGeometryParameters geometryParameter)
        {
            // The current geometry object is asked first, so a parameter it provides takes
            // precedence over the shared mapping below; values that neither maps give null.
            var result = GeometricProperties.Geometry.GetParameter(geometryParameter);
            if (result != null)
            {
                return result;
            }

            switch (geometryParameter)
            {
                case SplineGeometryParameters.RotationAngle:
                    return FaceSelectionInput.Angle;
                case SplineGeometryParameters.ShaftSplineLength:
                    return GeometricProperties.ShaftSplineLength;
                case SplineGeometryParameters.HubSplineLength:
                    return GeometricProperties.HubSplineLength;
                case SplineGeometryParameters.MillingCutterDiameter:
                    return ToolInput.ToolDiameter;
                case SplineGeometryParameters.ShaftRootRounding:
                    return ChamferInput.ShaftToothRoot.Rounding;
                case SplineGeometryParameters.ShaftRootChamferLength1:
                    return ChamferInput.ShaftToothRoot.FirstOffset;
                case SplineGeometryParameters.ShaftRootChamferLength2:
                    return ChamferInput.ShaftToothRoot.SecondOffset;
                case SplineGeometryParameters.ShaftRootChamferLength:
                    return ChamferInput.ShaftToothRoot.Length;
                case SplineGeometryParameters.ShaftRootChamferAngle:
                    return ChamferInput.ShaftToothRoot.Angle;
                case SplineGeometryParameters.ShaftTipRounding:
                    return ChamferInput.ShaftToothTip.Rounding;
                case SplineGeometryParameters.ShaftTipChamferLength1:
                    return ChamferInput.ShaftToothTip.FirstOffset;
                case SplineGeometryParameters.ShaftTipChamferLength2:
                    return ChamferInput.ShaftToothTip.SecondOffset;
                case SplineGeometryParameters.ShaftTipChamferLength:
                    return ChamferInput.ShaftToothTip.Length;
                case SplineGeometryParameters.ShaftTipChamferAngle:
                    return ChamferInput.ShaftToothTip.Angle;
                case SplineGeometryParameters.HubRootRounding:
                    return ChamferInput.HubToothRoot.Rounding;
                case SplineGeometryParameters.HubRootChamferLength1:
                    return ChamferInput.HubToothRoot.FirstOffset;
                case SplineGeometryParameters.HubRootChamferLength2:
                    return ChamferInput.HubToothRoot.SecondOffset;
                case SplineGeometryParameters.HubRootChamferLength:
                    return ChamferInput.HubToothRoot.Length;
                case SplineGeometryParameters.HubRootChamferAngle:
                    return ChamferInput.HubToothRoot.Angle;
                case SplineGeometryParameters.HubTipRounding:
                    return ChamferInput.HubToothTip.Rounding;
                case SplineGeometryParameters.HubTipChamferLength1:
                    return ChamferInput.HubToothTip.FirstOffset;
                case SplineGeometryParameters.HubTipChamferLength2:
                    return ChamferInput.HubToothTip.SecondOffset;
                case SplineGeometryParameters.HubTipChamferLength:
                    return ChamferInput.HubToothTip.Length;
                case SplineGeometryParameters.HubTipChamferAngle:
                    return ChamferInput.HubToothTip.Angle;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Copies into the existing child objects rather than replacing them;
        /// IntermediateCalculation and the hint calculator are not copied.
        /// </summary>
        public void Assign(SplineJointInput other)
        {
            FaceSelectionInput.Assign(other.FaceSelectionInput);
            GeometricProperties.Assign(other.GeometricProperties);
            ToolInput.Assign(other.ToolInput);
            Precision.Assign(other.Precision);
            UserOptions.Assign(other.UserOptions);
            ChamferInput.Assign(other.ChamferInput);
            StrengthInput.Assign(other.StrengthInput);
            SplineCreationInfo.Assign(other.SplineCreationInfo);
        }

        /// <summary>
        /// Geometry and chamfer take the calculated values first, and only then is strength
        /// recalculated from the whole input, so that it sees those values.
        /// </summary>
        internal void LoadIntermediate(SplineGeometry splineGeometry)
        {
            GeometricProperties.LoadIntermediate(splineGeometry);
            ChamferInput.LoadIntermediate(splineGeometry);
            StrengthInput.Recalculate(this);
        }

        internal void RecalculateHints()
        {
            // Replaces the previous calculator instead of updating it, so hints reflect the input
            // as it is at this call.
            HintsAndLimitsGeometry = new SplineGeometryHintAndLimitsCalculator(this);
        }

        /// <summary>
        /// The handler's intermediate calculation is recalculated for its context before the
        /// geometry part handles the event.
        /// </summary>
        internal void OnBeforeRecalculate(SplineJointDialogHandler handler)
        {
            handler.IntermediateCalculation.Recalculate(handler.Context);
            GeometricProperties.OnBeforeRecalculate(handler);
        }
    }
}
