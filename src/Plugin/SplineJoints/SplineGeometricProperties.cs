/*
 * Base class for the geometry of one spline profile kind, holding the nominal-size selection, the
 * build mode and the tolerance limits common to the kinds, while derived classes supply the type,
 * parameters, prototype data and standard values through abstract members. It also turns the
 * user's chamfer and rounding choices for the four edges (shaft and hub, tooth root and tip) into
 * millimetre sizes: ChamfUserInput builds a ChamferRoundingInput from dialog values, and
 * ChamfRoundOutput copies that into a ChamferRoundingOutput. Static helpers look up tolerance
 * fields by text and refresh a set of ParameterTolerances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.ControlService;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Spline;
using TFlex.Model.Units;
using static TFlex.Gears.Plugin.SplineJoints.SplineGeometricProperties;

namespace TFlex.Gears.Plugin.SplineJoints
{
    public abstract class SplineGeometricProperties
    {
        #region Свойства
        public bool IsStandardDimensionsChanged { get; set; }

        /// <summary>
        /// Compared with the owner's SplineType to decide whether the geometry object must be
        /// replaced.
        /// </summary>
        internal abstract SplineType Type { get; }


        public int NominalSizeItemIndex { get; set; }


        public int NominalSizeItemId { get; set; }


        public string NominalTypeName { get; set; }

        public DialogSizeItem SelectedDiams { get; set; } = new DialogSizeItem();


        public double CurrentSelectionDiameter { get; set; }

        public int MaxId { get; set; }

        public GeometryBuild GeometryBuild { get; set; }

        public ToleranceLimits Limits { get; set; }

        /// <summary>
        /// Not copied by Assign and not filled by ChamfRoundOutput, which returns a new object
        /// instead.
        /// </summary>
        internal ChamferRoundingOutput ChamferRounding { get; set; } = new ChamferRoundingOutput();

        #endregion
        #region Методы
        /// <summary>
        /// Calls the abstract UpdateStandardValues from the base constructor, so a derived override
        /// runs before the derived constructor body; it can rely on derived field initializers but
        /// not on anything that body sets.
        /// </summary>
        public SplineGeometricProperties()
        {
            UpdateStandardValues();
        }


        /// <summary>
        /// SelectedDiams is copied into the existing object, while Limits is assigned as is;
        /// derived classes override this to add their own values, and ChamferRounding is not
        /// copied.
        /// </summary>
        public virtual void Assign(SplineGeometricProperties other)
        {
            NominalSizeItemIndex = other.NominalSizeItemIndex;
            NominalSizeItemId = other.NominalSizeItemId;
            NominalTypeName = other.NominalTypeName;
            CurrentSelectionDiameter = other.CurrentSelectionDiameter;
            SelectedDiams.Assign(other.SelectedDiams);
            GeometryBuild = other.GeometryBuild;
            IsStandardDimensionsChanged = other.IsStandardDimensionsChanged;
            Limits = other.Limits;
        }

        internal abstract void LoadIntermediate(SplineGeometry splineGeometry);

        public abstract void SetUseValueFalse();

        public abstract DoubleUnitParameter GetShaftTipDiameter();

        public abstract DoubleUnitParameter GetHubTipDiameter();

        internal abstract void OnBeforeRecalculate(SplineJointDialogHandler handler);

        /// <summary>
        /// Gives the same result as the ChamferRoundingOutput(ChamferRoundingInput) constructor:
        /// for each edge the modification kind, the rounding radius and both chamfer lengths are
        /// copied across unchanged.
        /// </summary>
        internal ChamferRoundingOutput ChamfRoundOutput(ChamferRoundingInput chamfInput)
        {

            var chamfRound = new ChamferRoundingOutput();


            chamfRound.HubRoot.Rounding = chamfInput.HubRootValue.Rounding;
            chamfRound.HubToothRoot = chamfInput.HubToothRoot;
            chamfRound.HubRoot.SplineDiamLength = chamfInput.HubRootValue.SplineDiamLength;
            chamfRound.HubRoot.SplineSideLength = chamfInput.HubRootValue.SplineSideLength;

            chamfRound.HubTip.Rounding = chamfInput.HubTipValue.Rounding;
            chamfRound.HubToothTip = chamfInput.HubToothTip;
            chamfRound.HubTip.SplineDiamLength = chamfInput.HubTipValue.SplineDiamLength;
            chamfRound.HubTip.SplineSideLength = chamfInput.HubTipValue.SplineSideLength;

            chamfRound.ShaftRoot.Rounding = chamfInput.ShaftRootValue.Rounding;
            chamfRound.ShaftToothRoot = chamfInput.ShaftToothRoot;
            chamfRound.ShaftRoot.SplineDiamLength = chamfInput.ShaftRootValue.SplineDiamLength;
            chamfRound.ShaftRoot.SplineSideLength = chamfInput.ShaftRootValue.SplineSideLength;

            chamfRound.ShaftTip.Rounding = chamfInput.ShaftTipValue.Rounding;
            chamfRound.ShaftToothTip = chamfInput.ShaftToothTip;
            chamfRound.ShaftTip.SplineDiamLength = chamfInput.ShaftTipValue.SplineDiamLength;
            chamfRound.ShaftTip.SplineSideLength = chamfInput.ShaftTipValue.SplineSideLength;



            return chamfRound;
        }



        /// <summary>
        /// Each of the four edges is handled alike: None clears the modification, a chamfer by
        /// length and angle takes the length and derives the other leg as length × tan(angle), a
        /// chamfer by offsets takes both offsets, and rounding takes the radius, all in
        /// millimetres. Any other type leaves the ChamferRoundingInput default for that edge, which
        /// is Rounding for roots and Chamfer for tips.
        /// </summary>
        internal ChamferRoundingInput ChamfUserInput(ChamferInput input)
        {
            var chamferRounding = new ChamferRoundingInput();


            //Выбор способов фаски для Внутреннего ступицы
            if (input.HubToothRoot.ChamferRoundingType == ChamferRoundingType.None)
            {
                chamferRounding.HubToothRoot = EdgeModification.None;
            }
            else if (input.HubToothRoot.ChamferRoundingType == ChamferRoundingType.ChamferByLengthAngle)
            {

                chamferRounding.HubToothRoot = EdgeModification.Chamfer;
                chamferRounding.HubRootValue.SplineDiamLength = ((DoubleUnitParameter)input.HubToothRoot.Length).In_mm();
                // Example: a length of 1 mm at 30° gives a side length of about 0.577 mm, and 45°
                // gives equal legs.
                chamferRounding.HubRootValue.SplineSideLength = chamferRounding.HubRootValue.SplineDiamLength * Math.Tan(((DoubleUnitParameter)input.HubToothRoot.Angle).In_Rad());
            }
            else if (input.HubToothRoot.ChamferRoundingType == ChamferRoundingType.ChamferByOffsets)
            {
                chamferRounding.HubToothRoot = EdgeModification.Chamfer;
                // Offsets map in order: the first to the diameter leg, the second to the side leg.
                chamferRounding.HubRootValue.SplineDiamLength = ((DoubleUnitParameter)input.HubToothRoot.FirstOffset).In_mm();
                chamferRounding.HubRootValue.SplineSideLength = ((DoubleUnitParameter)input.HubToothRoot.SecondOffset).In_mm();

            }
            else if (input.HubToothRoot.ChamferRoundingType == ChamferRoundingType.Rounding)
            {
                chamferRounding.HubToothRoot = EdgeModification.Rounding;
                // Only the radius is set; the chamfer lengths stay at the ChamferOption defaults.
                chamferRounding.HubRootValue.Rounding = ((DoubleUnitParameter)input.HubToothRoot.Rounding).In_mm();
            }

            //Выбор способов фаски для внешнего вершин ступицы
            if (input.HubToothTip.ChamferRoundingType == ChamferRoundingType.None)
            {
                chamferRounding.HubToothTip = EdgeModification.None;
            }
            else if (input.HubToothTip.ChamferRoundingType == ChamferRoundingType.ChamferByLengthAngle)
            {

                chamferRounding.HubToothTip = EdgeModification.Chamfer;
                chamferRounding.HubTipValue.SplineDiamLength = ((DoubleUnitParameter)input.HubToothTip.Length).In_mm();
                chamferRounding.HubTipValue.SplineSideLength = chamferRounding.HubTipValue.SplineDiamLength * Math.Tan(((DoubleUnitParameter)input.HubToothTip.Angle).In_Rad());
            }
            else if (input.HubToothTip.ChamferRoundingType == ChamferRoundingType.ChamferByOffsets)
            {
                chamferRounding.HubToothTip = EdgeModification.Chamfer;
                chamferRounding.HubTipValue.SplineDiamLength = ((DoubleUnitParameter)input.HubToothTip.FirstOffset).In_mm();
                chamferRounding.HubTipValue.SplineSideLength = ((DoubleUnitParameter)input.HubToothTip.SecondOffset).In_mm();

            }
            else if (input.HubToothTip.ChamferRoundingType == ChamferRoundingType.Rounding)
            {
                chamferRounding.HubToothTip = EdgeModification.Rounding;
                chamferRounding.HubTipValue.Rounding = ((DoubleUnitParameter)input.HubToothTip.Rounding).In_mm();
            }

            //Выбор способов фаски для внутреннего вершин вала
            if (input.ShaftToothRoot.ChamferRoundingType == ChamferRoundingType.None)
            {
                chamferRounding.ShaftToothRoot = EdgeModification.None;
            }
            else if (input.ShaftToothRoot.ChamferRoundingType == ChamferRoundingType.ChamferByLengthAngle)
            {

                chamferRounding.ShaftToothRoot = EdgeModification.Chamfer;
                // On the shaft root the given length goes to the side leg and the diameter leg is
                // derived from it, the reverse of the other three edges.
                chamferRounding.ShaftRootValue.SplineSideLength = ((DoubleUnitParameter)input.ShaftToothRoot.Length).In_mm();
                chamferRounding.ShaftRootValue.SplineDiamLength = chamferRounding.ShaftRootValue.SplineSideLength * Math.Tan(((DoubleUnitParameter)input.ShaftToothRoot.Angle).In_Rad());
            }
            else if (input.ShaftToothRoot.ChamferRoundingType == ChamferRoundingType.ChamferByOffsets)
            {
                chamferRounding.ShaftToothRoot = EdgeModification.Chamfer;
                chamferRounding.ShaftRootValue.SplineDiamLength = ((DoubleUnitParameter)input.ShaftToothRoot.FirstOffset).In_mm();
                chamferRounding.ShaftRootValue.SplineSideLength = ((DoubleUnitParameter)input.ShaftToothRoot.SecondOffset).In_mm();

            }
            else if (input.ShaftToothRoot.ChamferRoundingType == ChamferRoundingType.Rounding)
            {
                chamferRounding.ShaftToothRoot = EdgeModification.Rounding;
                chamferRounding.ShaftRootValue.Rounding = ((DoubleUnitParameter)input.ShaftToothRoot.Rounding).In_mm();
            }

            //Выбор способов фаски для внешнего вершин вала
            if (input.ShaftToothTip.ChamferRoundingType == ChamferRoundingType.None)
            {
                chamferRounding.ShaftToothTip = EdgeModification.None;
            }
            else if (input.ShaftToothTip.ChamferRoundingType == ChamferRoundingType.ChamferByLengthAngle)
            {

                chamferRounding.ShaftToothTip = EdgeModification.Chamfer;
                chamferRounding.ShaftTipValue.SplineDiamLength = ((DoubleUnitParameter)input.ShaftToothTip.Length).In_mm();
                chamferRounding.ShaftTipValue.SplineSideLength = chamferRounding.ShaftTipValue.SplineDiamLength * Math.Tan(((DoubleUnitParameter)input.ShaftToothTip.Angle).In_Rad());
            }
            else if (input.ShaftToothTip.ChamferRoundingType == ChamferRoundingType.ChamferByOffsets)
            {
                chamferRounding.ShaftToothTip = EdgeModification.Chamfer;
                chamferRounding.ShaftTipValue.SplineDiamLength = ((DoubleUnitParameter)input.ShaftToothTip.FirstOffset).In_mm();
                chamferRounding.ShaftTipValue.SplineSideLength = ((DoubleUnitParameter)input.ShaftToothTip.SecondOffset).In_mm();

            }
            else if (input.ShaftToothTip.ChamferRoundingType == ChamferRoundingType.Rounding)
            {
                chamferRounding.ShaftToothTip = EdgeModification.Rounding;
                chamferRounding.ShaftTipValue.Rounding = ((DoubleUnitParameter)input.ShaftToothTip.Rounding).In_mm();
            }

            return chamferRounding;
        }


        internal abstract PrototypeData GetPrototypeData(SplineJoint splineJoint);


        /// <summary>
        /// Never returns null: an empty text or a failed lookup gives an empty field with zero Max
        /// and Min. GetDeviation fills lower and then upper here, and these become Min and Max.
        /// </summary>
        internal static ToleranceProperties FindToleranceByText(string text, double nominal)
        {
            if (!String.IsNullOrEmpty(text) &&
                VariableTolerance.GetDeviation(text, nominal, StandardUnits.Length.Millimeter, out var lower, out var upper))
            {
                return new ToleranceProperties
                {
                    ToleranceField = text,
                    Max = upper,
                    Min = lower
                };
    
            }
            return new ToleranceProperties
            {
                ToleranceField = "",
                Max = 0,
                Min = 0
            };
        }

        public static void UpdateTolerances(ParameterTolerances[] dims)
        {
            // Calls Update on each entry in order; a null array or element throws.
            dims.ToList().ForEach(x =>
            {
                x.Update();
            });
        }


        internal abstract void UpdateDimensions();

        public abstract IEnumerable<InputParameter> GetInputParameters();

        internal abstract InputParameter GetParameter(SplineGeometryParameters geometryParameter);

        protected abstract void UpdateStandardValues();

        #endregion




        /// <summary>
        /// Per-edge result handed on for building: four modification kinds plus four ChamferOption
        /// size sets, one each for shaft root, shaft tip, hub tip and hub root.
        /// </summary>
        internal class ChamferRoundingOutput
        {



            internal EdgeModification ShaftToothRoot { get; set; }
            internal EdgeModification ShaftToothTip { get; set; }
            internal EdgeModification HubToothTip { get; set; }
            internal EdgeModification HubToothRoot { get; set; }

            internal ChamferOption ShaftRoot { get; set; } = new ChamferOption();
            internal ChamferOption ShaftTip { get; set; } = new ChamferOption();

            internal ChamferOption HubTip { get; set; } = new ChamferOption();
            internal ChamferOption HubRoot { get; set; } = new ChamferOption();
            public ChamferRoundingOutput(ChamferRoundingInput chamfInput)
            {
                HubRoot.Rounding = chamfInput.HubRootValue.Rounding;
                HubToothRoot = chamfInput.HubToothRoot;
                HubRoot.SplineDiamLength = chamfInput.HubRootValue.SplineDiamLength;
                HubRoot.SplineSideLength = chamfInput.HubRootValue.SplineSideLength;

                HubTip.Rounding = chamfInput.HubTipValue.Rounding;
                HubToothTip = chamfInput.HubToothTip;
                HubTip.SplineDiamLength = chamfInput.HubTipValue.SplineDiamLength;
                HubTip.SplineSideLength = chamfInput.HubTipValue.SplineSideLength;

                ShaftRoot.Rounding = chamfInput.ShaftRootValue.Rounding;
                ShaftToothRoot = chamfInput.ShaftToothRoot;
                ShaftRoot.SplineDiamLength = chamfInput.ShaftRootValue.SplineDiamLength;
                ShaftRoot.SplineSideLength = chamfInput.ShaftRootValue.SplineSideLength;

                ShaftTip.Rounding = chamfInput.ShaftTipValue.Rounding;
                ShaftToothTip = chamfInput.ShaftToothTip;
                ShaftTip.SplineDiamLength = chamfInput.ShaftTipValue.SplineDiamLength;
                ShaftTip.SplineSideLength = chamfInput.ShaftTipValue.SplineSideLength;
            }

            public ChamferRoundingOutput()
            {
            }
        }

        /// <summary>
        /// Per-edge choice and sizes; the defaults (Rounding on roots, Chamfer on tips, empty
        /// sizes) stay in place for any edge the filling code does not set.
        /// </summary>
        internal class ChamferRoundingInput
        {
            public EdgeModification ShaftToothRoot { get; set; } = EdgeModification.Rounding;
            public ChamferOption ShaftRootValue { get; set; } = new ChamferOption();
            public EdgeModification ShaftToothTip { get; set; } = EdgeModification.Chamfer;
            public ChamferOption ShaftTipValue { get; set; } = new ChamferOption();

            public EdgeModification HubToothTip { get; set; } = EdgeModification.Chamfer;
            public ChamferOption HubTipValue { get; set; } = new ChamferOption();

            public EdgeModification HubToothRoot { get; set; } = EdgeModification.Rounding;
            public ChamferOption HubRootValue { get; set; } = new ChamferOption();



            /// <summary>
            /// Builds the same data straight from the joint input: kinds come from Convert, and
            /// sizes come from ChamferOption's own constructor taking the dialog edge.
            /// </summary>
            public ChamferRoundingInput(SplineJointInput spline)
            {
                var UserParams = spline.ChamferInput;

                ShaftToothRoot = Convert(UserParams.ShaftToothRoot.ChamferRoundingType);

                ShaftToothTip = Convert(UserParams.ShaftToothTip.ChamferRoundingType);

                HubToothRoot = Convert(UserParams.HubToothRoot.ChamferRoundingType);

                HubToothTip = Convert(UserParams.HubToothTip.ChamferRoundingType);


                ShaftRootValue = new ChamferOption(UserParams.ShaftToothRoot);
                ShaftTipValue = new ChamferOption(UserParams.ShaftToothTip);

                HubRootValue = new ChamferOption(UserParams.HubToothRoot);
                HubTipValue = new ChamferOption(UserParams.HubToothTip);



            }

            /// <summary>
            /// Keeps the defaults; ChamfUserInput starts from this.
            /// </summary>
            public ChamferRoundingInput()
            {
            }

            /// <summary>
            /// Both chamfer variants collapse to Chamfer; None and any other value give None,
            /// unlike ChamfUserInput, which keeps the default in that case.
            /// </summary>
            private EdgeModification Convert(ChamferRoundingType type)
            {
                switch (type)
                {
                    case ChamferRoundingType.Rounding:
                        return EdgeModification.Rounding;

                    case ChamferRoundingType.ChamferByLengthAngle:
                    case ChamferRoundingType.ChamferByOffsets:
                        return EdgeModification.Chamfer;

                }
                return EdgeModification.None;
            }
        }
    }







}
