/*
 * Models a tool-out groove on one edge of a shaft step: ToolOutInput holds its dimensions,
 * standard, surface and construction index, and a nested calculator turns them into contour
 * points. GeometryCalculator builds one StandardToolOutCalculator subclass on first read, chosen
 * by Standard, Surface and EdgeConstructionTypeIndex; changing any of the three drops that
 * calculator and clears the UseValue flags. Each calculator's constructor fills every parameter
 * whose UseValue is false from StandardTables, so values the user typed survive.
 * PointsForPrototype intersects lines from LinesForCalculation, attaches rounding radii, maps the
 * points through the step's PlaneChanger and reverses them for the right edge, while
 * ControlSettings sets dialog field visibility.
 */
using System.Xml.Serialization;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Spline;
using TFlex.Model.Units;
using System;
using System.Collections.Generic;


namespace TFlex.Gears.Plugin.Shaft
{

    /// <summary>
    /// Edge element for a tool-out groove. The numeric parameters below are generic slots that each
    /// calculator maps to its own dimension names: OffsetFromFaceRelatedLine is width f for the
    /// DIN509 variants and width b for the GOST8820 cylinder variants, for example. The initial
    /// values stand only until GetDataFromStandard overwrites the slots whose UseValue is false.
    /// </summary>
    public class ToolOutInput : EdgeElementInputBase
    {
        internal override EdgeElements Type => EdgeElements.ToolOut;
        /// <summary>
        /// These start at 15 and 10 mm, but the table loaders that use them write them from the
        /// selected row unless the user has set UseValue. The defaults therefore matter only until
        /// a calculator has been built.
        /// </summary>
        public DoubleDefaultUnitParameter OffsetFromFaceRelatedLine { get; set; } = new DoubleDefaultUnitParameter(15, StandardUnits.Length.Millimeter);
        public DoubleDefaultUnitParameter OffsetFromCylinderRelatedLine { get; set; } = new DoubleDefaultUnitParameter(10, StandardUnits.Length.Millimeter);
        /// <summary>
        /// No shown table loader writes the machining allowances, and ResetUseValue leaves them
        /// alone. They change the geometry only when the matching AsWorkpiece flag is set:
        /// CylinderBottomLineCreate adds half the cylinder allowance to the depth, and
        /// FaceBottomLineCreate subtracts the whole face allowance from the face depth.
        /// </summary>
        public DoubleDefaultUnitParameter MachiningAllowanceOnFace_z { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);
        public DoubleDefaultUnitParameter MachiningAllowanceOnCylinder_z { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);
        public DoubleDefaultUnitParameter FaceDepth { get; set; } = new DoubleDefaultUnitParameter(1.5, StandardUnits.Length.Millimeter);
        public DoubleDefaultUnitParameter CylinderDepth { get; set; } = new DoubleDefaultUnitParameter(2.5, StandardUnits.Length.Millimeter);
        public DoubleDefaultUnitParameter UnderCutDiameter { get; set; } = new DoubleDefaultUnitParameter(48, StandardUnits.Length.Millimeter);
        public DoubleDefaultUnitParameter CylinderDiameter { get; set; } = new DoubleDefaultUnitParameter(50, StandardUnits.Length.Millimeter);
        public DoubleDefaultUnitParameter CylinderRelatedAngle { get; set; } = new DoubleDefaultUnitParameter(36, StandardUnits.Angle.Degree);
        public DoubleDefaultUnitParameter FaceRelatedAngle { get; set; } = new DoubleDefaultUnitParameter(15, StandardUnits.Angle.Degree);
        public DoubleDefaultUnitParameter RoundingCylinderSide { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);
        public DoubleDefaultUnitParameter RoundingFaceSide { get; set; } = new DoubleDefaultUnitParameter(1, StandardUnits.Length.Millimeter);
        /// <summary>
        /// In DIN509TypeF, when AngleRoundingDependent is set, this radius is computed by
        /// FindRoundingRadii and loaded back into this parameter on every point build. That
        /// replaces whatever value was typed.
        /// </summary>
        public DoubleDefaultUnitParameter AngleRounding { get; set; } = new DoubleDefaultUnitParameter(0.8, StandardUnits.Length.Millimeter);
        /// <summary>
        /// GOST14775Std loads this from the table first and then reads it back. A value the user
        /// set therefore flows into the derived face offset: a = table A1 + this value ×
        /// NumberA2Factor.
        /// </summary>
        public DoubleDefaultUnitParameter NumberA1GOST14775 { get; set; } = new DoubleDefaultUnitParameter(3, StandardUnits.Length.Millimeter);
        /// <summary>
        /// A plain factor with no unit. ResetUseValue does not touch it and no shown loader writes
        /// it, so GOST14775Std uses either the user's value or 2 as the multiplier k.
        /// </summary>
        public DoubleParameter NumberA2Factor { get; set; } = new DoubleParameter(2);
        /// <summary>
        /// ToothWidth selects the GOST14775 table row. ToothOrThreadBottomDiameter is computed by
        /// GearWheelCutterGroove.GetDataFromStandard when it is not user-set, and it sets the line
        /// from which the cutter-groove bottom is offset.
        /// </summary>
        public DoubleDefaultUnitParameter ToothWidth { get; set; } = new DoubleDefaultUnitParameter(10, StandardUnits.Length.Millimeter);
        public DoubleDefaultUnitParameter ToothOrThreadBottomDiameter { get; set; } = new DoubleDefaultUnitParameter(22, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Changing the surface clears the UseValue flags so that the new variant reloads its
        /// dimensions from the table. It also nulls the cached calculator, so the next
        /// GeometryCalculator read rebuilds it; assigning the same value does nothing. Several
        /// calculator constructors assign Surface on their EdgeData. When EdgeData is this instance
        /// and the value differs, the flags are cleared after the base constructor's table load,
        /// and the null written here is overwritten when the getter stores the new calculator.
        /// </summary>
        public StepToolOutLocation Surface
        {
            get => _surface;
            set
            {
                if (_surface != value)
                {
                    _surface = value;
                    ResetUseValue();
                    _geometryCalculator = null;
                }
            }
        }

        /// <summary>
        /// Follows the same rule as Surface. ResetUseValue runs before the field changes, and that
        /// order is harmless because ResetUseValue reads none of the three selectors.
        /// </summary>
        public EdgeToolOutStandard Standard
        {
            get => _standard;
            set
            {
                if (_standard != value)
                {
                    ResetUseValue();
                    _standard = value;
                    _geometryCalculator = null;
                }
            }
        }

        /// <summary>
        /// Picks the construction variant within a standard. GetStandardGroove sends any index it
        /// does not list to the variant built for 0, so out-of-range values still produce a
        /// calculator. NumberOfTypes tells callers how many indices each standard and surface
        /// offer.
        /// </summary>
        public int EdgeConstructionTypeIndex
        {
            get => _edgeConstructionTypeIndex;
            set
            {
                if (_edgeConstructionTypeIndex != value)
                {
                    _edgeConstructionTypeIndex = value;
                    ResetUseValue();
                    _geometryCalculator = null;
                }
            }
        }

        /// <summary>
        /// ResetUseValue does not clear these flags. The calculators read them through
        /// AsWorkpieceFace and AsWorkpieceCylinder and pass them to the bottom-line builders, where
        /// they decide whether the allowance changes the depth.
        /// </summary>
        public bool AsWorkpieceFace { get; set; }
        public bool AsWorkpieceCylinder { get; set; }
        /// <summary>
        /// ResetUseValue switches this off. It is read through IsAngleRoundingActive, which
        /// DIN509TypeE overrides to return false.
        /// </summary>
        public bool AngleRoundingDependent { get; set; }

        /// <summary>
        /// These are per-standard selectors: OutputType and ThreadPitch drive GOST10549Std,
        /// ModuleOST and ToothTypeForOST drive OST111144Std, RSerie and StressOption pick the
        /// DIN509 row band, and ToothUseType picks the spline columns in GOST14775Std. Unlike the
        /// three selectors above, they neither clear flags nor drop the calculator. The calculators
        /// read them through EdgeData on each call, so calling RecalculateInput applies a change.
        /// </summary>
        public GOST10549ToolOutType OutputType { get; set; }
        public ThreadPitch ThreadPitch { get; set; }
        public ModuleOST111144 ModuleOST { get; set; }
        public RadiiSerie RSerie { get; set; }
        public ToothAngleType ToothTypeForOST { get; set; }
        public StressOptionDIN509 StressOption { get; set; }
        public ToothUseType ToothUseType { get; set; }

        /// <summary>
        /// The calculator is built on the first read and kept until Surface, Standard or
        /// EdgeConstructionTypeIndex changes. Building it also runs the table load, because the
        /// base calculator constructor calls GetDataFromStandard.
        /// </summary>
        internal StandardToolOutCalculator GeometryCalculator
        {
            get
            {
                if (_geometryCalculator == null)
                {
                    _geometryCalculator = GetStandardGroove(_owner, EdgeSide);
                }

                return _geometryCalculator;
            }
        }
        private StepToolOutLocation _surface;
        private EdgeToolOutStandard _standard;
        private int _edgeConstructionTypeIndex;
        /// <summary>
        /// Kept out of XML, so a restored object starts without a calculator. It builds one from
        /// the restored selectors on first use.
        /// </summary>
        [XmlIgnore]
        private StandardToolOutCalculator _geometryCalculator;
        /// <summary>
        /// True only while Assign runs. ResetUseValue checks it so that copying the selectors
        /// through their setters does not clear the UseValue flags on this instance partway through
        /// the copy.
        /// </summary>
        private bool isInAssignMethod;


        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to deserialise this type.
        /// </summary>
        public ToolOutInput()
        {
        }
        /// <summary>
        /// Creates a tool-out on the given step edge with the initial dimension values. No
        /// calculator is built until GeometryCalculator is first read.
        /// </summary>
        public ToolOutInput(ShaftStepInput ownerStep, EditedEdge edgeSide) : base(ownerStep, edgeSide)
        {
        }

        /// <summary>
        /// These conversion constructors pass the source element to the base constructor. The
        /// fields declared in this class start from their initializers.
        /// </summary>
        public ToolOutInput(ChamferInput chamf) : base(chamf)
        {
        }

        public ToolOutInput(RoundingInput round) : base(round)
        {
        }

        public ToolOutInput(ToolOutInput toolOut) : base(toolOut)
        {
        }

        public ToolOutInput(NoEdgeInput noEdge) : base(noEdge)
        {
        }

        /// <summary>
        /// Rebinds a copy to another step. The base receives the new owner and the source's edge
        /// side, and Assign then copies the selectors and dimensions with the UseValue guard
        /// active.
        /// </summary>
        public ToolOutInput(ShaftStepInput ownerStep, ToolOutInput tool) : base(ownerStep, tool.EdgeSide)
        {
            Assign(tool);
        }

        /// <summary>
        /// Counts the construction variants for the current standard and surface, so that a dialog
        /// can bound EdgeConstructionTypeIndex. Example: GOST8820 on CylinderAndFaceEnd gives 4,
        /// matching GOST8820CylinderAndFaceType1 to Type4, and DIN509 gives 4 for types E to H. An
        /// unrecognised standard, or an unrecognised GOST8820 surface, gives 0.
        /// </summary>
        internal int NumberOfTypes()
        {
            switch (Standard)
            {
                case EdgeToolOutStandard.GOST14775:
                    {
                        return 1;
                    }
                case EdgeToolOutStandard.GOST8820:
                    {
                        switch (Surface)
                        {
                            case StepToolOutLocation.Cylinder:
                                {
                                    return 2;
                                }
                            case StepToolOutLocation.FaceEnd:
                                {
                                    return 1;
                                }
                            case StepToolOutLocation.CylinderAndFaceEnd:
                                {
                                    return 4;
                                }
                            default:
                                {
                                    return 0;
                                }
                        }
                    }
                case EdgeToolOutStandard.GOST10549:
                case EdgeToolOutStandard.OST1_11144:
                    {
                        return 2;
                    }
                case EdgeToolOutStandard.DIN509:
                    {
                        return 4;
                    }
                default:
                    {
                        return 0;
                    }
            }
        }

        /// <summary>
        /// Re-runs the table load on the current calculator, which refreshes only the parameters
        /// whose UseValue is false. It is needed after changing a per-standard selector such as
        /// ThreadPitch, because those selectors do not drop the calculator. If no calculator exists
        /// yet, reading GeometryCalculator builds one; its constructor loads once, and this call
        /// then loads again.
        /// </summary>
        public override void RecalculateInput()
        {
            GeometryCalculator.GetDataFromStandard();
        }

        /// <summary>
        /// Returns a new element of the requested kind, built from this one. For ToolOut,
        /// DiskStepChamfer and any kind it does not list, it returns this instance itself, so
        /// callers may get back the same object.
        /// </summary>
        public override EdgeElementInputBase  ConvertTo(EdgeElements newType)
        {
            switch (newType)
            {
                case EdgeElements.None:
                    {
                        return new NoEdgeInput(this);
                    }
                case EdgeElements.Rounding:
                    {
                        return new RoundingInput(this);
                    }
                case EdgeElements.Chamfer:
                    {
                        return new ChamferInput(this);
                    }
                case EdgeElements.ToolOut:
                    {
                        return this;
                    }

                case EdgeElements.DiskStepChamfer:
                default:
                    {
                        return this;
                    }
            }
        }
        /// <summary>
        /// Marks the dimension parameters as not user-set so that the next table load overwrites
        /// them, and switches off AngleRoundingDependent. The machining allowances, NumberA2Factor
        /// and both AsWorkpiece flags are left as they are.
        /// </summary>
        private void ResetUseValue()
        {
            if (isInAssignMethod)
            {
                return;
            }

            OffsetFromFaceRelatedLine.UseValue = false;
            OffsetFromCylinderRelatedLine.UseValue = false;
            FaceDepth.UseValue = false;
            CylinderDepth.UseValue = false;
            UnderCutDiameter.UseValue = false;
            CylinderDiameter.UseValue = false;
            CylinderRelatedAngle.UseValue = false;
            FaceRelatedAngle.UseValue = false;
            RoundingCylinderSide.UseValue = false;
            RoundingFaceSide.UseValue = false;
            AngleRounding.UseValue = false;
            NumberA1GOST14775.UseValue = false;
            ToothWidth.UseValue = false;
            AngleRoundingDependent = false;
            ToothOrThreadBottomDiameter.UseValue = false;
        }

        /// <summary>
        /// On a step whose body is a MultAngularStepInput, and with notGenerateForMult true, the
        /// groove is not drawn; the points come from a temporary NoEdgeInput built from this
        /// element. Otherwise the calculator builds them from basePoint alone. Only the NoEdgeInput
        /// path receives previousAndNextStep.
        /// </summary>
        internal override List<PipePathPoint> PointsForPrototype(ShaftGeometryChecker.StepDimensionsResult previousAndNextStep, PipePathPoint basePoint, bool notGenerateForMult = true)
        {
            if (notGenerateForMult && _owner.Body is MultAngularStepInput)
            {
                return new NoEdgeInput(this).PointsForPrototype(previousAndNextStep, basePoint);
            }

            return GeometryCalculator.PointsForPrototype(basePoint);
        }
        /// <summary>
        /// Maps the three selectors to a calculator. A case label stacked with default shares that
        /// branch, so an unknown standard builds as GOST8820, an unknown surface as Cylinder and an
        /// unknown index as index 0. Example: DIN509 with index 2 gives DIN509TypeG, while GOST8820
        /// on FaceEnd ignores the index. Each new calculator loads table values in its constructor.
        /// </summary>
        private StandardToolOutCalculator GetStandardGroove(ShaftStepInput owner, EditedEdge edgeSide)
        {
            switch (Standard)
            {
                case EdgeToolOutStandard.GOST14775:
                    {
                        return new GOST14775(owner, edgeSide);
                    }
                case EdgeToolOutStandard.GOST8820:
                default:
                    {
                        switch (Surface)
                        {
                            case StepToolOutLocation.Cylinder:
                            default:
                                {
                                    switch (EdgeConstructionTypeIndex)
                                    {
                                        case 0:
                                        default:
                                            {
                                                return new GOST8820CylinderType1(owner, edgeSide);
                                            }
                                        case 1:
                                            {
                                                return new GOST8820CylinderType2(owner, edgeSide);
                                            }
                                    }
                                }
                            case StepToolOutLocation.FaceEnd:
                                {
                                    return new GOST8820Face(owner, edgeSide);
                                }
                            case StepToolOutLocation.CylinderAndFaceEnd:
                                {
                                    switch (EdgeConstructionTypeIndex)
                                    {
                                        case 0:
                                        default:
                                            {
                                                return new GOST8820CylinderAndFaceType1(owner, edgeSide);
                                            }
                                        case 1:
                                            {
                                                return new GOST8820CylinderAndFaceType2(owner, edgeSide);
                                            }
                                        case 2:
                                            {
                                                return new GOST8820CylinderAndFaceType3(owner, edgeSide);
                                            }
                                        case 3:
                                            {
                                                return new GOST8820CylinderAndFaceType4(owner, edgeSide);
                                            }
                                    }
                                }
                        }
                    }
                case EdgeToolOutStandard.DIN509:
                    {
                        switch (EdgeConstructionTypeIndex)
                        {
                            case 0:
                            default:
                                {
                                    return new DIN509TypeE(owner, edgeSide);
                                }
                            case 1:
                                {
                                    return new DIN509TypeF(owner, edgeSide);
                                }
                            case 2:
                                {
                                    return new DIN509TypeG(owner, edgeSide);
                                }
                            case 3:
                                {
                                    return new DIN509TypeH(owner, edgeSide);
                                }
                        }
                    }
                case EdgeToolOutStandard.OST1_11144:
                    {
                        switch (EdgeConstructionTypeIndex)
                        {
                            case 0:
                            default:
                                {
                                    return new OST1_11144_Type1(owner, edgeSide);
                                }
                            case 1:
                                {
                                    return new OST1_11144_Type2(owner, edgeSide);
                                }
                        }
                    }
                case EdgeToolOutStandard.GOST10549:
                    {
                        switch (EdgeConstructionTypeIndex)
                        {
                            case 0:
                            default:
                                {
                                    return new GOST10549Type1(owner, edgeSide);
                                }
                            case 1:
                                {
                                    return new GOST10549Type2(owner, edgeSide);
                                }
                        }
                    }
            }
        }

        /// <summary>
        /// Copies the state of another tool-out with isInAssignMethod set, so the selector setters
        /// drop the calculator without clearing UseValue flags. The guard is cleared on both
        /// returns. For a source that is not a tool-out, only the base state is copied. The
        /// selectors are copied before the parameters, so the cached calculator is already
        /// discarded when the new values arrive.
        /// </summary>
        public override void Assign(EdgeElementInputBase other)
        {
            isInAssignMethod = true;
            base.Assign(other);

            var toolOut = other as ToolOutInput;

            if (toolOut == null)
            {
                isInAssignMethod = false;
                return;
            }

            Surface = toolOut.Surface;
            Standard = toolOut.Standard;
            EdgeConstructionTypeIndex = toolOut.EdgeConstructionTypeIndex;
            OffsetFromFaceRelatedLine.Assign(toolOut.OffsetFromFaceRelatedLine);
            OffsetFromCylinderRelatedLine.Assign(toolOut.OffsetFromCylinderRelatedLine);
            MachiningAllowanceOnFace_z.Assign(toolOut.MachiningAllowanceOnFace_z);
            MachiningAllowanceOnCylinder_z.Assign(toolOut.MachiningAllowanceOnCylinder_z);
            FaceDepth.Assign(toolOut.FaceDepth);
            CylinderDepth.Assign(toolOut.CylinderDepth);
            UnderCutDiameter.Assign(toolOut.UnderCutDiameter);
            CylinderDiameter.Assign(toolOut.CylinderDiameter);
            CylinderRelatedAngle.Assign(toolOut.CylinderRelatedAngle);
            FaceRelatedAngle.Assign(toolOut.FaceRelatedAngle);
            RoundingCylinderSide.Assign(toolOut.RoundingCylinderSide);
            RoundingFaceSide.Assign(toolOut.RoundingFaceSide);
            AngleRounding.Assign(toolOut.AngleRounding);
            NumberA1GOST14775.Assign(toolOut.NumberA1GOST14775);
            NumberA2Factor.Assign(toolOut.NumberA2Factor, true);
            ToothWidth.Assign(toolOut.ToothWidth);
            NumberA1GOST14775.Assign(toolOut.NumberA1GOST14775);
            ToothOrThreadBottomDiameter.Assign(toolOut.ToothOrThreadBottomDiameter);
            NumberA1GOST14775.Assign(toolOut.NumberA1GOST14775);
            OutputType = toolOut.OutputType;
            ThreadPitch = toolOut.ThreadPitch;
            ModuleOST = toolOut.ModuleOST;
            RSerie = toolOut.RSerie;
            ToothTypeForOST = toolOut.ToothTypeForOST;
            StressOption = toolOut.StressOption;
            ToothUseType = toolOut.ToothUseType;
            AsWorkpieceFace = toolOut.AsWorkpieceFace;
            AsWorkpieceCylinder = toolOut.AsWorkpieceCylinder;
            AngleRoundingDependent = toolOut.AngleRoundingDependent;
            isInAssignMethod = false;
        }

        /// <summary>
        /// Base for the per-standard groove builders. It reads and writes dimensions through
        /// EdgeData, the ToolOutInput that the owner step holds for this edge, so table loads and
        /// the DIN509TypeF radius write-back change that element directly. The subclasses'
        /// GetDataFromStandard overrides call the table loaders defined here.
        /// </summary>
        internal abstract class StandardToolOutCalculator
        {
            protected readonly ShaftStepInput _ownerStep;
            protected EditedEdge _edgeSide;
            /// <summary>
            /// EdgeData is null when the step's edge value for this side is not a ToolOutInput. The
            /// accessors that test for null then return null instead of a parameter.
            /// </summary>
            protected ToolOutInput EdgeData;

            /// <summary>
            /// Each subclass returns the step diameter at its own distance argument. The table
            /// loaders use this value to pick a row, and the point builders place the cylinder line
            /// at half of it.
            /// </summary>
            internal abstract double Diameter { get; }

            /// <summary>
            /// False for internal steps and for any StepLocationValue other than External.
            /// </summary>
            protected bool IsExternal => _ownerStep.StepLocationValue == StepLocation.External;

            protected bool IsLeft => _edgeSide == EditedEdge.Left;

            protected PointPlaneChanger<PipePathPoint> PlaneChanger => _ownerStep.PlaneChanger;

            public bool AsWorkpieceFace => EdgeData.AsWorkpieceFace;
            public bool AsWorkpieceCylinder => EdgeData.AsWorkpieceCylinder;
            public virtual bool IsAngleRoundingActive => EdgeData.AngleRoundingDependent;

            public DoubleDefaultUnitParameter MachiningAllowanceOnFace_z => (EdgeData == null) ? null : EdgeData.MachiningAllowanceOnFace_z;
            public DoubleDefaultUnitParameter MachiningAllowanceOnCylinder_z => (EdgeData == null) ? null : EdgeData.MachiningAllowanceOnCylinder_z;



            /// <summary>
            /// A stateless line factory; each calculator holds its own instance.
            /// </summary>
            protected LinesForCalculation _lines = new LinesForCalculation();

            public StandardToolOutCalculator()
            {
            }

            /// <summary>
            /// Binds the calculator to the step and edge, finds EdgeData, then loads table values
            /// through the virtual GetDataFromStandard. That call runs the subclass override before
            /// the subclass constructor body, so an override can rely only on the state set here.
            /// Surface assignments in subclass constructors happen after this load.
            /// </summary>
            public StandardToolOutCalculator(ShaftStepInput owner, EditedEdge edgeSide)
            {
                _ownerStep = owner;
                _edgeSide = edgeSide;
                EdgeData = _ownerStep.GetEdgeValue(_edgeSide) as ToolOutInput;
                GetDataFromStandard();
            }

            /// <summary>
            /// Subclasses that draw a contour override this; the base returns null rather than an
            /// empty list.
            /// </summary>
            internal virtual List<PipePathPoint> PointsForPrototype(PipePathPoint basePoint)
            {
                return null;
            }

            internal virtual void GetDataFromStandard()
            {
            }

            /// <summary>
            /// Shows each separator only when a field in its group is visible, so it must run after
            /// those fields' visibility is final. The overrides that call it do so last.
            /// </summary>
            internal virtual void UpdateSeparators(ToolOutEdgeGeometryDialog dialog)
            {
                dialog.OffsetSeparator.IsVisible = dialog.OffsetFromCylinderRelatedLine.IsVisible || dialog.OffsetFromFaceRelatedLine.IsVisible;
                dialog.DepthSeparator.IsVisible = dialog.DepthCylinder.IsVisible || dialog.FaceDepth.IsVisible;
                dialog.AngleSeparator.IsVisible = dialog.RoundingCylinderSide.IsVisible || dialog.RoundingFaceSide.IsVisible || dialog.AngleRounding.IsVisible;
            }

            /// <summary>
            /// Sets the visibility common to every variant from EdgeData.Surface, then hides every
            /// standard-specific selector. Overrides call this first and then re-enable the fields
            /// they use.
            /// </summary>
            internal virtual void ControlSettings(ToolOutEdgeGeometryDialog dialog)
            {
                switch (EdgeData.Surface)
                {
                    // A cylinder-only groove shows the cylinder-side fields plus
                    // OffsetFromFaceRelatedLine, which carries the width measured from the face,
                    // and hides the face-side fields. FaceEnd mirrors this. CylinderAndFaceEnd,
                    // like any other value, shows both sets.
                    case StepToolOutLocation.Cylinder:
                        dialog.CylinderRelatedAngle.IsVisible = true;
                        dialog.DepthCylinder.IsVisible = true;
                        dialog.RoundingCylinderSide.IsVisible = true;
                        dialog.OffsetFromCylinderRelatedLine.IsVisible = false;
                        dialog.MachiningAllowanceOnCylinder_z.IsVisible = true;

                        dialog.FaceDepth.IsVisible = false;
                        dialog.RoundingFaceSide.IsVisible = false;
                        dialog.FaceRelatedAngle.IsVisible = false;
                        dialog.OffsetFromFaceRelatedLine.IsVisible = true;
                        dialog.MachiningAllowanceOnFace_z.IsVisible = false;
                        break;
                    case StepToolOutLocation.FaceEnd:
                        dialog.CylinderRelatedAngle.IsVisible = false;
                        dialog.DepthCylinder.IsVisible = false;
                        dialog.RoundingCylinderSide.IsVisible = false;
                        dialog.OffsetFromCylinderRelatedLine.IsVisible = true;
                        dialog.MachiningAllowanceOnCylinder_z.IsVisible = false;

                        dialog.FaceDepth.IsVisible = true;
                        dialog.RoundingFaceSide.IsVisible = true;
                        dialog.FaceRelatedAngle.IsVisible = true;
                        dialog.OffsetFromFaceRelatedLine.IsVisible = false;
                        dialog.MachiningAllowanceOnFace_z.IsVisible = true;
                        break;
                    default:
                        dialog.CylinderRelatedAngle.IsVisible = true;
                        dialog.DepthCylinder.IsVisible = true;
                        dialog.RoundingCylinderSide.IsVisible = true;
                        dialog.OffsetFromCylinderRelatedLine.IsVisible = true;
                        dialog.MachiningAllowanceOnCylinder_z.IsVisible = true;

                        dialog.FaceDepth.IsVisible = true;
                        dialog.RoundingFaceSide.IsVisible = true;
                        dialog.FaceRelatedAngle.IsVisible = true;
                        dialog.OffsetFromFaceRelatedLine.IsVisible = true;
                        dialog.MachiningAllowanceOnFace_z.IsVisible = true;
                        break;
                }

                dialog.ToothBottomDiameter.IsVisible = false;
                dialog.IsAngleRoundingActive.IsVisible = true;

                // The workpiece toggles are offered only when an allowance is set; with the
                // cylinder allowance at 0, the cylinder toggle is hidden. These tests read the
                // dialog's current values, not EdgeData.
                dialog.AsWorkpieceCylinder.IsVisible = !(Utils.DoublesAreEqual(dialog.MachiningAllowanceOnCylinder_z.Value, 0));
                dialog.AsWorkpieceFace.IsVisible = !(Utils.DoublesAreEqual(dialog.MachiningAllowanceOnFace_z.Value, 0));

                dialog.ModuleOST111144Select.IsVisible = false;
                dialog.NumberA1GOST14775.IsVisible = false;
                dialog.NumberA2FactorGOST14775.IsVisible = false;
                dialog.RadiiSerieDIN509Select.IsVisible = false;
                dialog.StressOptionDIN509Select.IsVisible = false;
                dialog.ThreadPitchGOST10549Select.IsVisible = false;
                dialog.ToolOutTypeGOST10549Select.IsVisible = false;
                dialog.ToothAngleTypeOST111144Select.IsVisible = false;
                dialog.ToothUseTypeGOST14775Select.IsVisible = false;
                dialog.ToothWidthGOST14775.IsVisible = false;
            }

            protected virtual void StdSettings() { }

            /// <summary>
            /// Leaves a parameter alone when UseValue marks it as set by the user; otherwise it
            /// copies the table value in. initialValue must not be null, because its UseValue is
            /// read first.
            /// </summary>
            protected void LoadStdIfNotUseValue(DoubleDefaultUnitParameter initialValue, DoubleDefaultUnitParameter newValue)
            {
                if (initialValue.UseValue)
                {
                    return;
                }

                initialValue.Assign(newValue);
            }

            /// <summary>
            /// Picks a GOST8820 row from Diameter and loads it for the cylinder-and-face variants.
            /// The upper bounds are inclusive: 8 mm gives row 1, 30 and 50 mm give row 3, 75 mm
            /// gives row 4 and 120 mm gives row 5. With isThirdVersion, diameters up to 50 mm give
            /// row 7, up to 100 mm row 8 and above that row 9. A NaN diameter matches no band and
            /// leaves row 0.
            /// </summary>
            protected void GOST8820Std(bool isThirdVersion = false)
            {
                var table = StandardTables.Instance.GOST8820;

                var diameter = Diameter;

                var potentialRow = 0;

                if (isThirdVersion)
                {
                    if (diameter <= 10)
                    {
                        potentialRow = 7;
                    }
                    else if (diameter > 10 && diameter <= 50)
                    {
                        potentialRow = 7;

                    }
                    else if (diameter > 50 && diameter <= 100)
                    {
                        potentialRow = 8;
                    }
                    else if (diameter > 100)
                    {
                        potentialRow = 9;
                    }
                }
                else if (diameter <= 10)
                {
                    potentialRow = 1;
                }
                else if (diameter > 10 && diameter <= 50)
                {
                    potentialRow = 3;
                }
                else if (diameter > 50 && diameter <= 100)
                {
                    potentialRow = 4;
                }
                else if (diameter > 100)
                {
                    potentialRow = 5;
                }

                var offsetFromWhatRelatedLineOrWhat = table[potentialRow, 0];
                // Column 3 is halved before use, so a table value of 5 loads a cylinder depth of
                // 2.5 mm.
                var valueAorValueH = table[potentialRow, 3] / 2;
                var valueH = table[potentialRow, 4];
                var rounding = table[potentialRow, 5];
                var d1 = table[potentialRow, 6];

                // Each slot is overwritten only if it is not user-set, so a user can pin one
                // dimension while the rest follow the row. Column 0 feeds both offsets, column 6
                // feeds both side roundings, and both angles are fixed at 45 degrees.
                LoadStdIfNotUseValue(EdgeData?.OffsetFromFaceRelatedLine, new DoubleDefaultUnitParameter(offsetFromWhatRelatedLineOrWhat, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.OffsetFromCylinderRelatedLine, new DoubleDefaultUnitParameter(offsetFromWhatRelatedLineOrWhat, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.CylinderDepth, new DoubleDefaultUnitParameter(valueAorValueH, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.FaceDepth, new DoubleDefaultUnitParameter(valueH, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.CylinderRelatedAngle, new DoubleDefaultUnitParameter(45, TFlex.Model.Units.StandardUnits.Angle.Degree));
                LoadStdIfNotUseValue(EdgeData?.FaceRelatedAngle, new DoubleDefaultUnitParameter(45, TFlex.Model.Units.StandardUnits.Angle.Degree));
                LoadStdIfNotUseValue(EdgeData?.RoundingCylinderSide, new DoubleDefaultUnitParameter(d1, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.AngleRounding, new DoubleDefaultUnitParameter(rounding, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.RoundingFaceSide, new DoubleDefaultUnitParameter(d1, TFlex.Model.Units.StandardUnits.Length.Millimeter));
            }

            /// <summary>
            /// Loads from the GOST8820_1a table by a row index that the caller supplies, not by
            /// diameter. A null table, or an index outside the table's rows, returns without
            /// touching any parameter. Column 4 is not read; the cylinder depth is half of column
            /// 1, and column 5 feeds all three roundings.
            /// </summary>
            protected void GOST8820_1aStd(int index)
            {
                var table = StandardTables.Instance.GOST8820_1a;
                if (table == null || index < 0 || index >= table.GetLength(0))
                {
                    return;
                }

                var l = table[index, 0];
                var t = table[index, 1];
                var h1 = table[index, 2];
                var t1 = table[index, 3];
                var r = table[index, 5];

                // The angles depend on the step side: external steps get 30 degrees on the
                // cylinder side and 20 on the face side, and internal steps get 45 on both.
                var externalAngleCylinder = IsExternal ? 30 : 45;
                var externalAngleFace = IsExternal ? 20 : 45;


                LoadStdIfNotUseValue(EdgeData?.OffsetFromCylinderRelatedLine, new DoubleDefaultUnitParameter(t1, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.OffsetFromFaceRelatedLine, new DoubleDefaultUnitParameter(l, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.AngleRounding, new DoubleDefaultUnitParameter(r, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.RoundingCylinderSide, new DoubleDefaultUnitParameter(r, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.FaceDepth, new DoubleDefaultUnitParameter(h1, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.CylinderDepth, new DoubleDefaultUnitParameter(t / 2, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.CylinderRelatedAngle, new DoubleDefaultUnitParameter(externalAngleCylinder, TFlex.Model.Units.StandardUnits.Angle.Degree));
                LoadStdIfNotUseValue(EdgeData?.FaceRelatedAngle, new DoubleDefaultUnitParameter(externalAngleFace, TFlex.Model.Units.StandardUnits.Angle.Degree));
                LoadStdIfNotUseValue(EdgeData?.RoundingFaceSide, new DoubleDefaultUnitParameter(r, TFlex.Model.Units.StandardUnits.Length.Millimeter));
            }

            /// <summary>
            /// Loads GOST10549 values. The column set comes from the type or the second-version
            /// flag, the start row from the pitch and isInternal, and a forward scan then skips
            /// rows with gaps. Column 9 always supplies CylinderDepth.
            /// </summary>
            protected void GOST10549Std(GOST10549ToolOutType type, ThreadPitch pitch, bool isInternal, bool isSecondVersion = false)
            {
                var table = StandardTables.Instance.GOST10549;
                var indexMaxY = 9;
                var indexOfC = 3;

                int indexOfR;
                int indexOfA1;

                // The second version reads columns 7 and 8 and keeps column 3 for the third value.
                // Otherwise Tight reads columns 4 to 6, and Normal or any other type reads columns
                // 1 to 3.
                if (isSecondVersion)
                {
                    indexOfA1 = 7;
                    indexOfR = 8;
                }
                else
                {
                    switch (type)
                    {
                        case GOST10549ToolOutType.Normal:
                            indexOfA1 = 1;
                            indexOfR = 2;
                            indexOfC = 3;
                            break;
                        case GOST10549ToolOutType.Tight:
                            indexOfA1 = 4;
                            indexOfR = 5;
                            indexOfC = 6;
                            break;
                        default:
                            indexOfA1 = 1;
                            indexOfR = 2;
                            indexOfC = 3;
                            break;
                    }
                }

                // With isInternal true, the pitches map one-to-one onto rows 0 to 19 in enum
                // order. Otherwise they start from row 20, where pitches up to P070 share row 20
                // and P075 and P080 share row 21. An unlisted pitch starts as P040 does. Example:
                // P125 starts at row 8 when isInternal is true and at row 23 when it is false.
                int startPosition;

                switch (pitch)
                {
                    case ThreadPitch.P040:
                        {
                            startPosition = isInternal ? 0 : 20;
                            break;
                        }
                    case ThreadPitch.P045:
                        {
                            startPosition = isInternal ? 1 : 20;
                            break;
                        }
                    case ThreadPitch.P050:
                        {
                            startPosition = isInternal ? 2 : 20;
                            break;
                        }
                    case ThreadPitch.P060:
                        {
                            startPosition = isInternal ? 3 : 20;
                            break;
                        }
                    case ThreadPitch.P070:
                        {
                            startPosition = isInternal ? 4 : 20;
                            break;
                        }
                    case ThreadPitch.P075:
                        {
                            startPosition = isInternal ? 5 : 21;
                            break;
                        }
                    case ThreadPitch.P080:
                        {
                            startPosition = isInternal ? 6 : 21;
                            break;
                        }
                    case ThreadPitch.P100:
                        {
                            startPosition = isInternal ? 7 : 22;
                            break;
                        }
                    case ThreadPitch.P125:
                        {
                            startPosition = isInternal ? 8 : 23;
                            break;
                        }
                    case ThreadPitch.P150:
                        {
                            startPosition = isInternal ? 9 : 24;
                            break;
                        }
                    case ThreadPitch.P175:
                        {
                            startPosition = isInternal ? 10 : 25;
                            break;
                        }
                    case ThreadPitch.P200:
                        {
                            startPosition = isInternal ? 11 : 26;
                            break;
                        }
                    case ThreadPitch.P250:
                        {
                            startPosition = isInternal ? 12 : 27;
                            break;
                        }
                    case ThreadPitch.P300:
                        {
                            startPosition = isInternal ? 13 : 28;
                            break;
                        }
                    case ThreadPitch.P350:
                        {
                            startPosition = isInternal ? 14 : 29;
                            break;
                        }
                    case ThreadPitch.P400:
                        {
                            startPosition = isInternal ? 15 : 30;
                            break;
                        }
                    case ThreadPitch.P450:
                        {
                            startPosition = isInternal ? 16 : 31;
                            break;
                        }
                    case ThreadPitch.P500:
                        {
                            startPosition = isInternal ? 17 : 32;
                            break;
                        }
                    case ThreadPitch.P550:
                        {
                            startPosition = isInternal ? 18 : 33;
                            break;
                        }
                    case ThreadPitch.P600:
                        {
                            startPosition = isInternal ? 19 : 34;
                            break;
                        }
                    default:
                        {
                            startPosition = isInternal ? 0 : 20;
                            break;
                        }
                }

                double valueHOrValueA;
                double valueROrValueH;
                double valueC;
                double valueY;

                // Walks down from the start row until all four values are nonzero. The do-while
                // reads at least one row, and the last row it can read is the one before the
                // table's final row. If no row qualifies, that row's values are loaded even if
                // some are zero. Example: a start at row 20 with a zero in column 9, followed by a
                // complete row 21, loads row 21.
                do
                {
                    valueHOrValueA = table[startPosition, indexOfA1];
                    valueROrValueH = table[startPosition, indexOfR];
                    valueC = table[startPosition, indexOfC];
                    valueY = table[startPosition, indexMaxY];

                    if (!Utils.DoublesAreEqual(valueHOrValueA, 0) && !Utils.DoublesAreEqual(valueY, 0)
                        && !Utils.DoublesAreEqual(valueC, 0) && !Utils.DoublesAreEqual(valueROrValueH, 0))
                    {
                        break;
                    }

                    startPosition++;
                } while ((startPosition < table.GetLength(0) - 1));

                // The first selected column feeds OffsetFromFaceRelatedLine, the second
                // AngleRounding and the third RoundingCylinderSide, and both angles are fixed at
                // 45 degrees. The face depth and the face-side rounding are not touched here.
                LoadStdIfNotUseValue(EdgeData?.OffsetFromFaceRelatedLine, new DoubleDefaultUnitParameter(valueHOrValueA, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.CylinderDepth, new DoubleDefaultUnitParameter(valueY, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.CylinderRelatedAngle, new DoubleDefaultUnitParameter(45, TFlex.Model.Units.StandardUnits.Angle.Degree));
                LoadStdIfNotUseValue(EdgeData?.FaceRelatedAngle, new DoubleDefaultUnitParameter(45, TFlex.Model.Units.StandardUnits.Angle.Degree));
                LoadStdIfNotUseValue(EdgeData?.RoundingCylinderSide, new DoubleDefaultUnitParameter(valueC, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.AngleRounding, new DoubleDefaultUnitParameter(valueROrValueH, TFlex.Model.Units.StandardUnits.Length.Millimeter));
            }

            /// <summary>
            /// Maps the module onto a row in enum order, from M030 at row 0 to M1200 at row 31; any
            /// other value uses row 0. Helical teeth read column 2 instead of column 1 for the face
            /// offset, and column 4 feeds all three roundings.
            /// </summary>
            protected void OST111144Std(ModuleOST111144 module, bool isHelixTooth, bool isSecondType = false)
            {
                var table = StandardTables.Instance.OST11144;

                int row;

                switch (module)
                {
                    case ModuleOST111144.M030:
                        row = 0;
                        break;
                    case ModuleOST111144.M040:
                        row = 1;
                        break;
                    case ModuleOST111144.M050:
                        row = 2;
                        break;
                    case ModuleOST111144.M060:
                        row = 3;
                        break;
                    case ModuleOST111144.M070:
                        row = 4;
                        break;
                    case ModuleOST111144.M080:
                        row = 5;
                        break;
                    case ModuleOST111144.M090:
                        row = 6;
                        break;
                    case ModuleOST111144.M100:
                        row = 7;
                        break;
                    case ModuleOST111144.M125:
                        row = 8;
                        break;
                    case ModuleOST111144.M150:
                        row = 9;
                        break;
                    case ModuleOST111144.M175:
                        row = 10;
                        break;
                    case ModuleOST111144.M200:
                        row = 11;
                        break;
                    case ModuleOST111144.M225:
                        row = 12;
                        break;
                    case ModuleOST111144.M250:
                        row = 13;
                        break;
                    case ModuleOST111144.M275:
                        row = 14;
                        break;
                    case ModuleOST111144.M300:
                        row = 15;
                        break;
                    case ModuleOST111144.M325:
                        row = 16;
                        break;
                    case ModuleOST111144.M350:
                        row = 17;
                        break;
                    case ModuleOST111144.M375:
                        row = 18;
                        break;
                    case ModuleOST111144.M400:
                        row = 19;
                        break;
                    case ModuleOST111144.M425:
                        row = 20;
                        break;
                    case ModuleOST111144.M450:
                        row = 21;
                        break;
                    case ModuleOST111144.M500:
                        row = 22;
                        break;
                    case ModuleOST111144.M550:
                        row = 23;
                        break;
                    case ModuleOST111144.M600:
                        row = 24;
                        break;
                    case ModuleOST111144.M650:
                        row = 25;
                        break;
                    case ModuleOST111144.M700:
                        row = 26;
                        break;
                    case ModuleOST111144.M800:
                        row = 27;
                        break;
                    case ModuleOST111144.M900:
                        row = 28;
                        break;
                    case ModuleOST111144.M1000:
                        row = 29;
                        break;
                    case ModuleOST111144.M1100:
                        row = 30;
                        break;
                    case ModuleOST111144.M1200:
                        row = 31;
                        break;
                    default:
                        row = 0;
                        break;
                }

                var valueH = isHelixTooth ? table[row, 2] : table[row, 1];
                var valueY = table[row, 3];
                var valueR = table[row, 4];
                // The second type loads a 30 degree cylinder angle and the first loads 0 degrees.
                // Both go through LoadStdIfNotUseValue, so an angle the user set takes precedence.
                DoubleDefaultUnitParameter angle;
                if (isSecondType)
                {
                    angle = new DoubleDefaultUnitParameter(30, TFlex.Model.Units.StandardUnits.Angle.Degree);
                }
                else
                {
                    angle = new DoubleDefaultUnitParameter(0, TFlex.Model.Units.StandardUnits.Angle.Degree);
                }

                LoadStdIfNotUseValue(EdgeData?.OffsetFromFaceRelatedLine, new DoubleDefaultUnitParameter(valueH, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.CylinderDepth, new DoubleDefaultUnitParameter(valueY, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.CylinderRelatedAngle, angle);
                LoadStdIfNotUseValue(EdgeData?.RoundingCylinderSide, new DoubleDefaultUnitParameter(valueR, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.AngleRounding, new DoubleDefaultUnitParameter(valueR, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.RoundingFaceSide, new DoubleDefaultUnitParameter(valueR, TFlex.Model.Units.StandardUnits.Length.Millimeter));
            }

            /// <summary>
            /// Finds the first row whose width range, columns 0 and 1 inclusive, contains the tooth
            /// width. row is set before the test, so a width outside every range ends on the last
            /// row. Splines read columns 4 and 6, and other teeth read columns 3 and 5.
            /// </summary>
            protected void GOST14775Std(double toothWidth, bool isSpline)
            {
                var table = StandardTables.Instance.GOST14775;
                var length = table.GetLength(0);
                var row = 0;

                for (var i = 0; i < length; i++)
                {
                    var minToothWidth = table[i, 0];
                    var maxToothWidth = table[i, 1];
                    row = i;
                    if (minToothWidth <= toothWidth && toothWidth <= maxToothWidth)
                    {
                        break;
                    }
                }

                var valueA1 = table[row, 2];
                var depthCylinder = isSpline ? table[row, 4] : table[row, 3];
                var rounding = isSpline ? table[row, 6] : table[row, 5];

                // A1 is loaded first and read back before the face offset is derived, so a
                // user-set A1 feeds the sum a = table A1 + current A1 × k. With a table A1 of 3
                // and k of 2, an untouched A1 gives 3 + 3 × 2 = 9 mm, and a user A1 of 4 gives 3 +
                // 4 × 2 = 11 mm.
                LoadStdIfNotUseValue(EdgeData?.NumberA1GOST14775, new DoubleDefaultUnitParameter(valueA1, TFlex.Model.Units.StandardUnits.Length.Millimeter));

                var edgeData = EdgeData;
                var a1 = UnitExtensions.In_mm(edgeData != null ? edgeData.NumberA1GOST14775 : null);
                var k = EdgeData.NumberA2Factor;
                var a = valueA1 + a1 * k.Value;

                LoadStdIfNotUseValue(EdgeData?.CylinderDepth, new DoubleDefaultUnitParameter(depthCylinder, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.OffsetFromFaceRelatedLine, new DoubleDefaultUnitParameter(a, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                // The cylinder angle is fixed at 30 degrees, and the single rounding column chosen
                // above feeds all three roundings.
                LoadStdIfNotUseValue(EdgeData?.CylinderRelatedAngle, new DoubleDefaultUnitParameter(30, TFlex.Model.Units.StandardUnits.Angle.Degree));
                LoadStdIfNotUseValue(EdgeData?.RoundingCylinderSide, new DoubleDefaultUnitParameter(rounding, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.AngleRounding, new DoubleDefaultUnitParameter(rounding, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.RoundingFaceSide, new DoubleDefaultUnitParameter(rounding, TFlex.Model.Units.StandardUnits.Length.Millimeter));
            }

            /// <summary>
            /// Chooses a DIN509 row within a band set by RSerie and StressOption. First with Normal
            /// stress searches rows 4 and 5, First with any other stress rows 7 to 9, Second rows 0
            /// to 2, and any other series rows 0 to 9. indexMax is exclusive.
            /// </summary>
            protected void DIN509EStd()
            {
                var table = StandardTables.Instance.DIN509;

                var diameter = Diameter;

                var indexMin = 0;
                var indexMax = 10;

                if (EdgeData.RSerie == RadiiSerie.First)
                {
                    if (EdgeData.StressOption == StressOptionDIN509.Normal)
                    {
                        indexMin = 4;
                        indexMax = 6;
                    }
                    else
                    {
                        indexMin = 7;
                        indexMax = 10;
                    }
                }
                else if (EdgeData.RSerie == RadiiSerie.Second)
                {
                    indexMin = 0;
                    indexMax = 3;
                }

                var row = indexMin;

                // Stops at the first row whose diameter range contains Diameter, or at the first
                // row whose range starts above it, and takes that row; otherwise it ends on the
                // band's last row. Example, band 4 to 5: a diameter below row 4's minimum takes
                // row 4, and one above row 5's maximum takes row 5.
                for (var i = indexMin; i < indexMax; i++)
                {
                    var minDiameter = table[i, 0];
                    var maxDiameter = table[i, 1];
                    row = i;
                    if (minDiameter <= diameter && diameter <= maxDiameter)
                    {
                        break;
                    }
                    if (minDiameter > diameter)
                    {
                        break;
                    }
                }

                var valueT1 = table[row, 2];
                var valueT2 = table[row, 3];
                var hToZ = table[row, 4];
                var valueR = table[row, 5];
                var valueF = table[row, 6];

                // Column 4 feeds OffsetFromFaceRelatedLine and column 6 feeds
                // OffsetFromCylinderRelatedLine. Type E fixes the cylinder angle at 15 degrees,
                // loads no face angle and uses column 5 for all three roundings.
                LoadStdIfNotUseValue(EdgeData?.OffsetFromFaceRelatedLine, new DoubleDefaultUnitParameter(hToZ, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.OffsetFromCylinderRelatedLine, new DoubleDefaultUnitParameter(valueF, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.CylinderDepth, new DoubleDefaultUnitParameter(valueT1, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.FaceDepth, new DoubleDefaultUnitParameter(valueT2, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.CylinderRelatedAngle, new DoubleDefaultUnitParameter(15, TFlex.Model.Units.StandardUnits.Angle.Degree));
                LoadStdIfNotUseValue(EdgeData?.RoundingCylinderSide, new DoubleDefaultUnitParameter(valueR, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.AngleRounding, new DoubleDefaultUnitParameter(valueR, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.RoundingFaceSide, new DoubleDefaultUnitParameter(valueR, TFlex.Model.Units.StandardUnits.Length.Millimeter));
            }

            /// <summary>
            /// Uses the same band and row search as DIN509EStd. F loads an 8 degree face angle in
            /// addition to the 15 degree cylinder angle.
            /// </summary>
            protected void DIN509FStd()
            {
                var table = StandardTables.Instance.DIN509;

                var diameter = Diameter;

                var indexMin = 0;
                var indexMax = 10;
                if (EdgeData.RSerie == RadiiSerie.First)
                {
                    if (EdgeData.StressOption == StressOptionDIN509.Normal)
                    {
                        indexMin = 4;
                        indexMax = 6;
                    }
                    else
                    {
                        indexMin = 7;
                        indexMax = 10;
                    }
                }
                else if (EdgeData.RSerie == RadiiSerie.Second)
                {
                    indexMin = 0;
                    indexMax = 3;
                }

                var row = indexMin;

                for (var i = indexMin; i < indexMax; i++)
                {
                    var minDiameter = table[i, 0];
                    var maxDiameter = table[i, 1];
                    row = i;
                    if (minDiameter <= diameter && diameter <= maxDiameter)
                    {
                        break;
                    }
                    if (minDiameter > diameter)
                    {
                        break;
                    }
                }

                var valueT1 = table[row, 2];
                var valueT2 = table[row, 3];
                var offsetHToZ = table[row, 4];
                var valueR = table[row, 5];
                var valueF = table[row, 6];

                LoadStdIfNotUseValue(EdgeData?.OffsetFromFaceRelatedLine, new DoubleDefaultUnitParameter(offsetHToZ, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.OffsetFromCylinderRelatedLine, new DoubleDefaultUnitParameter(valueF, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.CylinderDepth, new DoubleDefaultUnitParameter(valueT1, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.FaceDepth, new DoubleDefaultUnitParameter(valueT2, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.CylinderRelatedAngle, new DoubleDefaultUnitParameter(15, TFlex.Model.Units.StandardUnits.Angle.Degree));
                LoadStdIfNotUseValue(EdgeData?.FaceRelatedAngle, new DoubleDefaultUnitParameter(8, TFlex.Model.Units.StandardUnits.Angle.Degree));
                LoadStdIfNotUseValue(EdgeData?.RoundingCylinderSide, new DoubleDefaultUnitParameter(valueR, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.AngleRounding, new DoubleDefaultUnitParameter(valueR, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.RoundingFaceSide, new DoubleDefaultUnitParameter(valueR, TFlex.Model.Units.StandardUnits.Length.Millimeter));
            }

            /// <summary>
            /// Uses the same band and row search as DIN509EStd, with a 17.5 degree cylinder angle.
            /// </summary>
            protected void DIN509GStd()
            {
                var table = StandardTables.Instance.DIN509;

                var diameter = Diameter;

                var indexMin = 0;
                var indexMax = 10;
                if (EdgeData.RSerie == RadiiSerie.First)
                {
                    if (EdgeData.StressOption == StressOptionDIN509.Normal)
                    {
                        indexMin = 4;
                        indexMax = 6;
                    }
                    else
                    {
                        indexMin = 7;
                        indexMax = 10;
                    }
                }
                else if (EdgeData.RSerie == RadiiSerie.Second)
                {
                    indexMin = 0;
                    indexMax = 3;
                }

                var row = indexMin;

                for (var i = indexMin; i < indexMax; i++)
                {
                    var minDiameter = table[i, 0];
                    var maxDiameter = table[i, 1];
                    row = i;
                    if (minDiameter <= diameter && diameter <= maxDiameter)
                    {
                        break;
                    }
                    if (minDiameter > diameter)
                    {
                        break;
                    }
                }

                var valueT1 = table[row, 2];
                var valueT2 = table[row, 3];
                var offsetHToZ = table[row, 4];
                var valueR = table[row, 5];
                var valueF = table[row, 6];

                LoadStdIfNotUseValue(EdgeData?.OffsetFromFaceRelatedLine, new DoubleDefaultUnitParameter(offsetHToZ, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.OffsetFromCylinderRelatedLine, new DoubleDefaultUnitParameter(valueF, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.CylinderDepth, new DoubleDefaultUnitParameter(valueT1, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.FaceDepth, new DoubleDefaultUnitParameter(valueT2, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.CylinderRelatedAngle, new DoubleDefaultUnitParameter(17.5, TFlex.Model.Units.StandardUnits.Angle.Degree));
                // The face angle is 35 degrees minus the cylinder angle as it stands after the
                // previous line. When neither angle is user-set, both become 17.5; a user cylinder
                // angle of 20 gives a face angle of 15. With EdgeData null the difference is null,
                // and GetValueOrDefault gives 0.
                LoadStdIfNotUseValue(EdgeData?.FaceRelatedAngle, new DoubleDefaultUnitParameter((35 - EdgeData?.CylinderRelatedAngle.In_deg()).GetValueOrDefault(), TFlex.Model.Units.StandardUnits.Angle.Degree));
                LoadStdIfNotUseValue(EdgeData?.RoundingCylinderSide, new DoubleDefaultUnitParameter(valueR, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.AngleRounding, new DoubleDefaultUnitParameter(valueR, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.RoundingFaceSide, new DoubleDefaultUnitParameter(valueR, TFlex.Model.Units.StandardUnits.Length.Millimeter));
            }

            /// <summary>
            /// Uses the same band and row search as DIN509EStd, with both angles fixed at 15
            /// degrees.
            /// </summary>
            protected void DIN509HStd()
            {
                var table = StandardTables.Instance.DIN509;

                var diameter = Diameter;

                var indexMin = 0;
                var indexMax = 10;
                if (EdgeData.RSerie == RadiiSerie.First)
                {
                    if (EdgeData.StressOption == StressOptionDIN509.Normal)
                    {
                        indexMin = 4;
                        indexMax = 6;
                    }
                    else
                    {
                        indexMin = 7;
                        indexMax = 10;
                    }
                }
                else if (EdgeData.RSerie == RadiiSerie.Second)
                {
                    indexMin = 0;
                    indexMax = 3;
                }

                var row = indexMin;

                for (var i = indexMin; i < indexMax; i++)
                {
                    var minDiameter = table[i, 0];
                    var maxDiameter = table[i, 1];
                    row = i;
                    if (minDiameter <= diameter && diameter <= maxDiameter)
                    {
                        break;
                    }
                    if (minDiameter > diameter)
                    {
                        break;
                    }
                }

                var valueT1 = table[row, 2];
                var valueT2 = table[row, 3];
                var offsetHToZ = table[row, 4];
                var valueR = table[row, 5];
                var valueF = table[row, 6];

                LoadStdIfNotUseValue(EdgeData?.OffsetFromFaceRelatedLine, new DoubleDefaultUnitParameter(offsetHToZ, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.OffsetFromCylinderRelatedLine, new DoubleDefaultUnitParameter(valueF, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.CylinderDepth, new DoubleDefaultUnitParameter(valueT1, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.FaceDepth, new DoubleDefaultUnitParameter(valueT2, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.CylinderRelatedAngle, new DoubleDefaultUnitParameter(15, TFlex.Model.Units.StandardUnits.Angle.Degree));
                LoadStdIfNotUseValue(EdgeData?.FaceRelatedAngle, new DoubleDefaultUnitParameter(15, TFlex.Model.Units.StandardUnits.Angle.Degree));
                LoadStdIfNotUseValue(EdgeData?.RoundingCylinderSide, new DoubleDefaultUnitParameter(valueR, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.AngleRounding, new DoubleDefaultUnitParameter(valueR, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(EdgeData?.RoundingFaceSide, new DoubleDefaultUnitParameter(valueR, TFlex.Model.Units.StandardUnits.Length.Millimeter));
            }
        }

        /// <summary>
        /// Cylinder-only DIN509 variant: a lean flank at Angle_deg joins the groove bottom to the
        /// cylinder line at width f from the face. It ignores AngleRoundingDependent, so the bottom
        /// corner at the face always uses AngleRounding.
        /// </summary>
        private class DIN509TypeE : StandardToolOutCalculator
        {
            internal DoubleDefaultUnitParameter Width_f => (EdgeData == null) ? null : EdgeData.OffsetFromFaceRelatedLine;
            internal DoubleDefaultUnitParameter Depth_t1 => (EdgeData == null) ? null : EdgeData.CylinderDepth;
            internal DoubleDefaultUnitParameter Angle_deg => (EdgeData == null) ? null : EdgeData.CylinderRelatedAngle;
            internal DoubleDefaultUnitParameter RoundingOnLean => (EdgeData == null) ? null : EdgeData.RoundingCylinderSide;
            internal DoubleDefaultUnitParameter RoundingOnStraightAngle => (EdgeData == null) ? null : EdgeData.AngleRounding;


            /// <summary>
            /// Width_f is passed as the distance argument, so the table row and the cylinder line
            /// both use the diameter where the flank meets the cylinder.
            /// </summary>
            internal override double Diameter => _ownerStep.Body.GetDiameterForToolOut(Width_f, IsLeft);
            internal RadiiSerie RSerie => EdgeData.RSerie;
            internal StressOptionDIN509 IsNormalStress => EdgeData.StressOption;
            public override bool IsAngleRoundingActive => false;

            /// <summary>
            /// Forces the surface to Cylinder after the base constructor has loaded the table. The
            /// Surface setter describes the effect on the flags and the cached calculator.
            /// </summary>
            public DIN509TypeE(ShaftStepInput ownerStep, EditedEdge edgeSide) : base(ownerStep, edgeSide)
            {
                EdgeData.Surface = StepToolOutLocation.Cylinder;
            }

            /// <summary>
            /// Builds three points: the corner of the face and the groove bottom with
            /// AngleRounding, the corner of the bottom and the lean flank with
            /// RoundingCylinderSide, and the flank's start on the cylinder line with no rounding.
            /// When adding points is not allowed, basePoint alone is returned.
            /// </summary>
            internal override List<PipePathPoint> PointsForPrototype(PipePathPoint basePoint)
            {
                var lines = new List<PipePathPoint>();

                if (!_ownerStep.LeftEdge.IsAllowedToAddPoints)
                {
                    lines.Add(basePoint);
                    return lines;
                }

                var faceLine = _lines.FaceLineCreate(basePoint);
                var cylinderLine = _lines.CylinderLineCreate(Diameter);
                var offsetFromFace = _lines.OffsetFromFaceCreate(faceLine, Width_f, IsLeft);
                var cylinderBottomLine = _lines.CylinderBottomLineCreate(cylinderLine, Depth_t1, IsExternal, AsWorkpieceCylinder, MachiningAllowanceOnCylinder_z);
                var cylinderLeanStart = _lines.CylinderLeanLineStart(offsetFromFace, cylinderLine, 0);
                var cylinderLeanLine = _lines.CylinderLeanLineCreate(cylinderLeanStart, Angle_deg, IsExternal, IsLeft);
                var roundingFromLeanLineStart = TypicalGeometricTasks.TwoStraightLinesIntersection(cylinderBottomLine, cylinderLeanLine);
                roundingFromLeanLineStart.Rounding = RoundingOnLean.In_mm();
                var roundingFromStrightLineStart = TypicalGeometricTasks.TwoStraightLinesIntersection(faceLine, cylinderBottomLine);
                roundingFromStrightLineStart.Rounding = RoundingOnStraightAngle.In_mm();

                // Each point goes through the step's PlaneChanger before it is stored. The list
                // runs from the face toward the cylinder and is reversed for the right edge, which
                // then gets the same points in the opposite order.
                PlaneChanger.Calculate(roundingFromStrightLineStart);
                PlaneChanger.Calculate(roundingFromLeanLineStart);
                PlaneChanger.Calculate(cylinderLeanStart);


                lines.Add(roundingFromStrightLineStart);
                lines.Add(roundingFromLeanLineStart);
                lines.Add(cylinderLeanStart);

                if (!IsLeft)
                {
                    lines.Reverse();
                }

                return lines;
            }

            /// <summary>
            /// Adds the DIN509 selectors and the angle rounding field, and hides the surface
            /// selector because the surface is fixed. It also hides the dependent-rounding toggle,
            /// because IsAngleRoundingActive always returns false here.
            /// </summary>
            internal override void ControlSettings(ToolOutEdgeGeometryDialog dialog)
            {
                base.ControlSettings(dialog);
                dialog.ToolOutLocationSelect.IsVisible = false;
                dialog.AngleRounding.IsVisible = true;
                dialog.IsAngleRoundingActive.IsVisible = false;
                dialog.RadiiSerieDIN509Select.IsVisible = true;
                dialog.StressOptionDIN509Select.IsVisible = true;
                base.UpdateSeparators(dialog);
            }

            internal override void GetDataFromStandard()
            {
                DIN509EStd();
            }
        }

        /// <summary>
        /// DIN509 variant cut into both the cylinder and the face: a cylinder lean flank from width
        /// f, a face lean flank at AngleFace, and a bottom corner whose radius can be solved from
        /// the flank geometry.
        /// </summary>
        private class DIN509TypeF : StandardToolOutCalculator
        {
            internal DoubleDefaultUnitParameter WidthCylinder_f => (EdgeData == null) ? null : EdgeData.OffsetFromFaceRelatedLine;
            internal DoubleDefaultUnitParameter HeightFace_g => (EdgeData == null) ? null : EdgeData.OffsetFromCylinderRelatedLine;
            internal DoubleDefaultUnitParameter DepthCylinder_t1 => (EdgeData == null) ? null : EdgeData.CylinderDepth;
            internal DoubleDefaultUnitParameter DepthFace_t2 => (EdgeData == null) ? null : EdgeData.FaceDepth;
            internal DoubleDefaultUnitParameter AngleCylinder => (EdgeData == null) ? null : EdgeData.CylinderRelatedAngle;
            internal DoubleDefaultUnitParameter AngleFace => (EdgeData == null) ? null : EdgeData.FaceRelatedAngle;
            internal DoubleDefaultUnitParameter RoundingCylSide => (EdgeData == null) ? null : EdgeData.RoundingCylinderSide;
            internal DoubleDefaultUnitParameter RoundingOnStraightAngle => (EdgeData == null) ? null : EdgeData.AngleRounding;


            /// <summary>
            /// The distance argument is f minus the face depth t2; for example, f 2.5 and t2 0.2
            /// give 2.3.
            /// </summary>
            internal override double Diameter => _ownerStep.Body.GetDiameterForToolOut(WidthCylinder_f.In_mm() - DepthFace_t2.In_mm(), IsLeft);

            public DIN509TypeF(ShaftStepInput ownerStep, EditedEdge edgeSide) : base(ownerStep, edgeSide)
            {
                EdgeData.Surface = StepToolOutLocation.CylinderAndFaceEnd;
            }

            /// <summary>
            /// Returns four points, from the face point through the two bottom corners to the
            /// cylinder lean start, or basePoint alone when EdgeData does not allow adding points.
            /// </summary>
            internal override List<PipePathPoint> PointsForPrototype(PipePathPoint basePoint)
            {
                var lines = new List<PipePathPoint>();

                if (!EdgeData.IsAllowedToAddPoints)
                {
                    lines.Add(basePoint);
                    return lines;
                }

                var faceLine = _lines.FaceLineCreate(basePoint);
                var cylinderLine = _lines.CylinderLineCreate(Diameter);
                var cylinderBottomLine = _lines.CylinderBottomLineCreate(cylinderLine, DepthCylinder_t1, IsExternal, AsWorkpieceCylinder, MachiningAllowanceOnCylinder_z);
                var faceBottomLine = _lines.FaceBottomLineCreate(faceLine, DepthFace_t2, IsLeft, AsWorkpieceFace, MachiningAllowanceOnFace_z);
                var faceRelatedOffsetLine = _lines.OffsetFromFaceCreate(faceLine, WidthCylinder_f.In_mm(), IsLeft);
                var cylinderLeanStart = TypicalGeometricTasks.TwoStraightLinesIntersection(cylinderLine, faceRelatedOffsetLine);
                var cylinderLeanLine = _lines.CylinderLeanLineCreate(cylinderLeanStart, AngleCylinder, IsExternal, IsLeft);
                var roundingFromCylinderLeanLineStart = TypicalGeometricTasks.TwoStraightLinesIntersection(cylinderLeanLine, cylinderBottomLine);
                roundingFromCylinderLeanLineStart.Rounding = RoundingCylSide.In_mm();

                // When IsAngleRoundingActive is true, the radius comes from FindRoundingRadii and
                // is loaded into AngleRounding, so the dialog shows the solved value. Otherwise
                // the stored AngleRounding is used.
                double roundingFromStrightLeanLineStart;         
                if (IsAngleRoundingActive)
                {
                    roundingFromStrightLeanLineStart = FindRoundingRadii(cylinderLeanLine, cylinderBottomLine, faceBottomLine, IsLeft, IsExternal);
                    RoundingOnStraightAngle.Load(roundingFromStrightLeanLineStart);
                }
                else
                {
                    roundingFromStrightLeanLineStart = RoundingOnStraightAngle.In_mm();
                }

                // Converts the face angle into a line direction. External left and internal right
                // edges use 90 minus the angle, and the other two cases use 90 plus the angle; the
                // two conditions are complementary, so one always applies. Example: 8 degrees
                // gives 82 on an external left edge and 98 on an external right edge.
                var angleFaceCalc = AngleFace.In_deg();
                if ((IsExternal && IsLeft) || (!IsExternal && !IsLeft))
                {
                    angleFaceCalc = 90 - angleFaceCalc;
                }
                else if ((IsExternal && !IsLeft) || (!IsExternal && IsLeft))
                {
                    angleFaceCalc = 90 + angleFaceCalc;
                }

                // The face flank is built from the rounding centre. The face bottom and groove
                // bottom, each offset by the radius, meet at that centre. A line through the
                // centre in the face direction is then shifted by the radius; it meets the groove
                // bottom at the corner that takes the radius, and it meets the face line at the
                // outer point.
                var faceRelatedOffsetFromBottomLine = _lines.OffsetFromFaceCreate(faceBottomLine, roundingFromStrightLeanLineStart, IsLeft);
                var faceLeanLineOffsetFromBottom = TypicalGeometricTasks.StraightLineOffset(TypicalGeometricTasks.LineByPointAndAngle(TypicalGeometricTasks.TwoStraightLinesIntersection(_lines.OffsetFromCylinderBottomCreate(cylinderBottomLine, roundingFromStrightLeanLineStart, IsExternal), faceRelatedOffsetFromBottomLine), angleFaceCalc), roundingFromStrightLeanLineStart, IsExternal);
                var roundingFaceLeansWithBottom = TypicalGeometricTasks.TwoStraightLinesIntersection(faceLeanLineOffsetFromBottom, cylinderBottomLine);
                roundingFaceLeansWithBottom.Rounding = roundingFromStrightLeanLineStart;
                var roundingLeansAngle = TypicalGeometricTasks.TwoStraightLinesIntersection(faceLeanLineOffsetFromBottom, faceLine);
                PlaneChanger.Calculate(roundingLeansAngle);
                PlaneChanger.Calculate(roundingFaceLeansWithBottom);
                PlaneChanger.Calculate(roundingFromCylinderLeanLineStart);
                PlaneChanger.Calculate(cylinderLeanStart);
                lines.Add(roundingLeansAngle);
                lines.Add(roundingFaceLeansWithBottom);
                lines.Add(roundingFromCylinderLeanLineStart);
                lines.Add(cylinderLeanStart);

                if (!IsLeft)
                {
                    lines.Reverse();
                }

                return lines;
            }

            internal override void ControlSettings(ToolOutEdgeGeometryDialog dialog)
            {
                base.ControlSettings(dialog);
                dialog.RoundingFaceSide.IsVisible = false;
                dialog.ToolOutLocationSelect.IsVisible = false;
                dialog.RoundingCylinderSide.IsVisible = false;
                dialog.RoundingFaceSide.IsVisible = false;
                dialog.IsAngleRoundingActive.IsVisible = true;
                dialog.RadiiSerieDIN509Select.IsVisible = true;
                dialog.StressOptionDIN509Select.IsVisible = true;
                dialog.OffsetFromCylinderRelatedLine.IsVisible = false;
                base.UpdateSeparators(dialog);
            }

            /// <summary>
            /// Computes the radius in closed form from the flank's slope and the three intercepts:
            /// r = (b_lean − b_bottom + tanα · b_faceBottom) / (pos − side · tanα − pos / cosα),
            /// using 1 / sin(π/2 − α) = 1 / cosα. Example: at 45 degrees on an external left edge,
            /// the denominator is 1 − 1 − 1.414 = −1.414. A horizontal flank, with tanα 0, makes
            /// the denominator 0, and the result is infinite or NaN.
            /// </summary>
            protected double FindRoundingRadii(StraightLine cylinderLeanLine, StraightLine cylinderBottomLine, StraightLine faceBootomLine, bool isLeft, bool isExternal)
            {
                var tangensAlpha = cylinderLeanLine.TangensAlfa;
                var cylSerrihLeansLine_b = cylinderLeanLine.Faktor_b;
                var cylinderBottom_b = cylinderBottomLine.Faktor_b;
                var faceBottom_b = faceBootomLine.Faktor_b;
                var alfaDegree = Math.Atan(tangensAlpha);
                var side = isLeft ? 1 : -1;
                var pos = isExternal ? 1 : -1;
                var roundintRadii = (-cylinderBottom_b + cylSerrihLeansLine_b + tangensAlpha * faceBottom_b) / (pos - side * tangensAlpha - pos * (1 / Math.Sin(Math.PI / 2 - alfaDegree)));
                return roundintRadii;
            }

            internal override void GetDataFromStandard()
            {
                DIN509FStd();
            }
        }

        /// <summary>
        /// Shared geometry of DIN509 types G and H, which differ only in the angles they load. A
        /// rounding of radius AngleRounding is anchored from the two groove depths. Two lines
        /// through the anchor, at the undercut angle and the cylinder angle and each shifted by the
        /// radius, give the rounded corner and the two outer points.
        /// </summary>
        private class DINTypeGAndH : StandardToolOutCalculator
        {
            internal DoubleDefaultUnitParameter WidthCylinder_f => (EdgeData == null) ? null : EdgeData.OffsetFromFaceRelatedLine;
            internal DoubleDefaultUnitParameter HeightFace_g => (EdgeData == null) ? null : EdgeData.OffsetFromCylinderRelatedLine;
            internal DoubleDefaultUnitParameter DepthCylinder_t1 => (EdgeData == null) ? null : EdgeData.CylinderDepth;
            internal DoubleDefaultUnitParameter DepthFace_t2 => (EdgeData == null) ? null : EdgeData.FaceDepth;
            internal DoubleDefaultUnitParameter AngleCylinder => (EdgeData == null) ? null : EdgeData.CylinderRelatedAngle;
            internal DoubleDefaultUnitParameter AngleOfUnderCut => (EdgeData == null) ? null : EdgeData.FaceRelatedAngle;
            internal DoubleDefaultUnitParameter Rounding => (EdgeData == null) ? null : EdgeData.AngleRounding;
            /// <summary>
            /// Nullable: a null location counts as not external for sign2 and as not internal for
            /// the angle sign flips.
            /// </summary>
            internal StepLocation? Location => _ownerStep.StepLocationValue;

            internal override double Diameter => _ownerStep.Body.GetDiameterForToolOut(WidthCylinder_f, IsLeft);

            public DINTypeGAndH(ShaftStepInput ownerStep, EditedEdge edgeSide) : base(ownerStep, edgeSide)
            {
            }

            internal override List<PipePathPoint> PointsForPrototype(PipePathPoint basePoint)
            {
                var lines = new List<PipePathPoint>();
                var r = Rounding.In_mm();

                var faceLine = _lines.FaceLineCreate(basePoint);
                var cylinderLine = _lines.CylinderLineCreate(Diameter);
                var faceBottomLine = _lines.FaceBottomLineCreate(faceLine, DepthFace_t2, IsLeft, AsWorkpieceFace, MachiningAllowanceOnFace_z);
                // a and b are the distances of the face bottom and the cylinder bottom from
                // basePoint, taken as absolute values so that the edge side does not matter.
                var offsetCylinderBottom_b = Math.Abs(_lines.CylinderBottomLineCreate(cylinderLine, DepthCylinder_t1, IsExternal, AsWorkpieceCylinder, MachiningAllowanceOnCylinder_z).Faktor_b - basePoint.Y);
                var offsetFaceBottom_a = Math.Abs(faceBottomLine.Faktor_b - basePoint.X);

                var sign = _edgeSide == EditedEdge.Left ? 1 : -1;
                var sign2 = (Location == StepLocation.External ? 1 : -1);

                // sign is +1 on the left edge and sign2 is +1 on external steps. Example, left
                // external with r 0.8, a 0.3 and b 0.4: the second coordinate is basePoint.X + 0.5
                // and the third is basePoint.Y + 0.4.
                var anchor = new PipePathPoint(0, basePoint.X + sign * (r - offsetFaceBottom_a), basePoint.Y - sign2 * (-r + offsetCylinderBottom_b));

                // The undercut line is at −(90° + face angle) on the left edge and −(90° − face
                // angle) on the right, with the sign flipped for internal steps. Example: 15
                // degrees on an external left edge gives −105°, whose tangent, about 3.732,
                // becomes the slope.
                var angleForCutCalcRadianse = _edgeSide == EditedEdge.Left ? -(Math.PI / 2 + AngleOfUnderCut.In_Rad()) : -(Math.PI / 2 - AngleOfUnderCut.In_Rad());
                if (Location == StepLocation.Internal)
                {
                    angleForCutCalcRadianse *= -1;
                }

                var antiTriangle = new StraightLine() { TangensAlfa = Math.Tan(angleForCutCalcRadianse) };
                var underCutOffsetLine = TypicalGeometricTasks.StraightLineOffset(TypicalGeometricTasks.ParallLineThrPoint(anchor, antiTriangle), r, IsExternal);

                // The cylinder-side line uses plus or minus the cylinder angle by side, with the
                // sign flipped for internal steps. For 15 degrees the slope is about 0.268 on an
                // external left edge and −0.268 on an external right edge.
                var angleForStepAngleRadianse = _edgeSide == EditedEdge.Left ? AngleCylinder.In_Rad() : -AngleCylinder.In_Rad();
                if (Location == StepLocation.Internal)
                {
                    angleForStepAngleRadianse *= -1;
                }

                var cylinderTriangle = new StraightLine() { TangensAlfa = Math.Tan(angleForStepAngleRadianse) };
                // The two anchor lines are shifted by the radius to opposite sides: IsExternal for
                // the undercut line and !IsExternal for the cylinder line. Their crossing becomes
                // the rounded corner, and their crossings with the cylinder line and the face line
                // give the outer points.
                var cylinderOffsetLine = TypicalGeometricTasks.StraightLineOffset(TypicalGeometricTasks.ParallLineThrPoint(anchor, cylinderTriangle), r, !IsExternal);

                var angleRoundingCenter = TypicalGeometricTasks.TwoStraightLinesIntersection(underCutOffsetLine, cylinderOffsetLine);
                angleRoundingCenter.Rounding = r;

                var roundingFromCylinderLineEnd = TypicalGeometricTasks.TwoStraightLinesIntersection(cylinderOffsetLine, cylinderLine);
                var roundingFromFaceLineEnd = TypicalGeometricTasks.TwoStraightLinesIntersection(underCutOffsetLine, faceLine);
                PlaneChanger.Calculate(roundingFromFaceLineEnd);
                PlaneChanger.Calculate(angleRoundingCenter);
                PlaneChanger.Calculate(roundingFromCylinderLineEnd);
                lines.Add(roundingFromFaceLineEnd);
                lines.Add(angleRoundingCenter);
                lines.Add(roundingFromCylinderLineEnd);

                if (!IsLeft)
                {
                    lines.Reverse();
                }

                return lines;
            }

            /// <summary>
            /// Same closed-form radius as DIN509TypeF.FindRoundingRadii, with the same zero
            /// denominator for a horizontal flank.
            /// </summary>
            protected double FindRoundingRadii(StraightLine cylinderLeanLine, StraightLine cylinderBottomLine, StraightLine faceBootomLine, bool isLeft, bool isExternal)
            {
                var tangensAlpha = cylinderLeanLine.TangensAlfa;
                var cylSerrihLeansLine_b = cylinderLeanLine.Faktor_b;
                var cylinderBottom_b = cylinderBottomLine.Faktor_b;
                var faceBottom_b = faceBootomLine.Faktor_b;
                var alfaDegree = Math.Atan(tangensAlpha);
                var side = isLeft ? 1 : -1;
                var pos = isExternal ? 1 : -1;
                var roundintRadii = (-cylinderBottom_b + cylSerrihLeansLine_b + tangensAlpha * faceBottom_b) / (pos - side * tangensAlpha - pos * (1 / Math.Sin(Math.PI / 2 - alfaDegree)));
                return roundintRadii;
            }

            /// <summary>
            /// Hides both offsets along with the side roundings, because this geometry takes only
            /// the depths, the two angles and AngleRounding.
            /// </summary>
            internal override void ControlSettings(ToolOutEdgeGeometryDialog dialog)
            {
                base.ControlSettings(dialog);
                dialog.RoundingFaceSide.IsVisible = false;
                dialog.ToolOutLocationSelect.IsVisible = false;
                dialog.RoundingCylinderSide.IsVisible = false;
                dialog.RoundingFaceSide.IsVisible = false;
                dialog.IsAngleRoundingActive.IsVisible = true;
                dialog.RadiiSerieDIN509Select.IsVisible = true;
                dialog.StressOptionDIN509Select.IsVisible = true;
                dialog.OffsetFromFaceRelatedLine.IsVisible = false;
                dialog.OffsetFromCylinderRelatedLine.IsVisible = false;
                base.UpdateSeparators(dialog);
            }
        }

        private class DIN509TypeG : DINTypeGAndH
        {
            /// <summary>
            /// Type G loads its values through DIN509GStd and fixes the surface to
            /// CylinderAndFaceEnd after that load.
            /// </summary>
            public DIN509TypeG(ShaftStepInput ownerStep, EditedEdge edgeSide) : base(ownerStep, edgeSide)
            {
                EdgeData.Surface = StepToolOutLocation.CylinderAndFaceEnd;
            }

            internal override void GetDataFromStandard()
            {
                DIN509GStd();
            }
        }
        private class DIN509TypeH : DINTypeGAndH
        {
            /// <summary>
            /// Type H differs from G only in loading through DIN509HStd, which sets both angles to
            /// 15 degrees.
            /// </summary>
            public DIN509TypeH(ShaftStepInput ownerStep, EditedEdge edgeSide) : base(ownerStep, edgeSide)
            {
                EdgeData.Surface = StepToolOutLocation.CylinderAndFaceEnd;
            }

            internal override void GetDataFromStandard()
            {
                DIN509HStd();
            }
        }

        /// <summary>
        /// GOST8820 cylinder groove, construction 0: a flat bottom runs from the face to width b,
        /// and a lean flank then rises to the cylinder line. The accessors are virtual, so a
        /// subclass could map them to other slots.
        /// </summary>
        private class GOST8820CylinderType1 : StandardToolOutCalculator
        {
            internal virtual DoubleDefaultUnitParameter Depth => (EdgeData == null) ? null : EdgeData.CylinderDepth;
            internal virtual DoubleDefaultUnitParameter Angle => (EdgeData == null) ? null : EdgeData.CylinderRelatedAngle;
            internal virtual DoubleDefaultUnitParameter RoundingOnLean => (EdgeData == null) ? null : EdgeData.RoundingCylinderSide;
            internal virtual DoubleDefaultUnitParameter RoundingOnStraightAngle => (EdgeData == null) ? null : EdgeData.AngleRounding;
            internal virtual DoubleDefaultUnitParameter Width => (EdgeData == null) ? null : EdgeData.OffsetFromFaceRelatedLine;


            internal override double Diameter => _ownerStep.Body.GetDiameterForToolOut(Width, IsLeft);

            public GOST8820CylinderType1(ShaftStepInput ownerStep, EditedEdge edgeSide) : base(ownerStep, edgeSide)
            {
            }

            internal override List<PipePathPoint> PointsForPrototype(PipePathPoint basePoint)
            {
                var lines = new List<PipePathPoint>();

                if (!_ownerStep.LeftEdge.IsAllowedToAddPoints)
                {
                    lines.Add(basePoint);
                    return lines;
                }

                var faceLine = _lines.FaceLineCreate(basePoint);
                var cylinderLine = _lines.CylinderLineCreate(Diameter);
                var offsetFromFace = _lines.OffsetFromFaceCreate(faceLine,Width.In_mm(), IsLeft);
                var cylinderBottomLine = _lines.CylinderBottomLineCreate(cylinderLine, Depth, IsExternal, AsWorkpieceCylinder, MachiningAllowanceOnCylinder_z);
                // Unlike DIN509TypeE, the lean starts on the groove bottom at width b, so the
                // flank's foot sits at that width. The foot gets RoundingCylinderSide, and the
                // flank's top on the cylinder line is sharp.
                var cylinderLeanStart = _lines.CylinderLeanLineStart(offsetFromFace, cylinderBottomLine, 0);
                var cylinderLeanLine = _lines.CylinderLeanLineCreate(cylinderLeanStart, Angle,IsExternal, IsLeft);
                cylinderLeanStart.Rounding = RoundingOnLean.In_mm();
                var roundingFromLeanLineStart = TypicalGeometricTasks.TwoStraightLinesIntersection(cylinderLine, cylinderLeanLine);
                var roundingFromStrightLineStart = TypicalGeometricTasks.TwoStraightLinesIntersection(faceLine, cylinderBottomLine);
                roundingFromStrightLineStart.Rounding = RoundingOnStraightAngle.In_mm();

                PlaneChanger.Calculate(roundingFromStrightLineStart);
                PlaneChanger.Calculate(cylinderLeanStart);
                PlaneChanger.Calculate(roundingFromLeanLineStart);

                lines.Add(roundingFromStrightLineStart);
                lines.Add(cylinderLeanStart);
                lines.Add(roundingFromLeanLineStart);


                if (!IsLeft)
                {
                    lines.Reverse();
                }

                return lines;
            }

            internal override void ControlSettings(ToolOutEdgeGeometryDialog dialog)
            {
                base.ControlSettings(dialog);
                dialog.RoundingFaceSide.IsVisible = false;
                dialog.ToolOutLocationSelect.IsVisible = true;
                dialog.IsAngleRoundingActive.IsVisible = false;              
                base.UpdateSeparators(dialog);              
            }

            /// <summary>
            /// Uses the same diameter bands as GOST8820Std without the third version: up to 10 mm
            /// row 1, up to 50 row 3, up to 100 row 4, and above that row 5. It loads only the
            /// width, the depth as half of column 3, the two roundings and a 45 value for the
            /// cylinder angle, and leaves the face slots alone.
            /// </summary>
            internal override void GetDataFromStandard()
            {
                var table = StandardTables.Instance.GOST8820;

                var diameter = Diameter;

                var potentialRow = 0;

                if (diameter <= 10)
                {
                    potentialRow = 1;
                }
                else if (diameter > 10 && diameter <= 50)
                {
                    potentialRow = 3;
                }
                else if (diameter > 50 && diameter <= 100)
                {
                    potentialRow = 4;
                }
                else if (diameter > 100)
                {
                    potentialRow = 5;
                }

                var offsetFromWhatRelatedLineOrWhat = table[potentialRow, 0];
                var valueAorValueH = table[potentialRow, 3];
                var rounding = table[potentialRow, 5];
                var d1 = table[potentialRow, 6];
                LoadStdIfNotUseValue(EdgeData.OffsetFromFaceRelatedLine, new DoubleDefaultUnitParameter(offsetFromWhatRelatedLineOrWhat, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(Depth, new DoubleDefaultUnitParameter(valueAorValueH / 2, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(RoundingOnLean, new DoubleDefaultUnitParameter(d1, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(RoundingOnStraightAngle, new DoubleDefaultUnitParameter(rounding, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(Angle, new DoubleDefaultUnitParameter(45, TFlex.Model.Units.StandardUnits.Length.Millimeter));
            }
        }
        /// <summary>
        /// GOST8820 cylinder groove, construction 1: from the face the profile follows a rounding
        /// of radius AngleRounding and then runs straight to the cylinder at width b, with the
        /// straight part tangent to that rounding. These accessors read EdgeData without null
        /// checks.
        /// </summary>
        private class GOST8820CylinderType2 : StandardToolOutCalculator
        {
            internal DoubleDefaultUnitParameter WidthCylinder_b => EdgeData.OffsetFromFaceRelatedLine;
            internal DoubleDefaultUnitParameter DepthCylinder => EdgeData.CylinderDepth;
            internal DoubleDefaultUnitParameter UnderCutDiameter_d1 => EdgeData.UnderCutDiameter;
            internal DoubleDefaultUnitParameter CylinderDiameter_d => EdgeData.CylinderDiameter;
            internal DoubleDefaultUnitParameter Rounding => EdgeData.AngleRounding;
            internal override double Diameter => _ownerStep.Body.GetDiameterForToolOut(WidthCylinder_b.In_mm(), IsLeft);

            internal StepLocation? Location => _ownerStep.StepLocationValue;

            public GOST8820CylinderType2(ShaftStepInput ownerStep, EditedEdge edgeSide) : base(ownerStep, edgeSide)
            {             
            }

            internal override List<PipePathPoint> PointsForPrototype(PipePathPoint basePoint)
            {
                var leftEdge = _ownerStep.LeftEdge;

                var lines = new List<PipePathPoint>();
                // r is read before the early return and serves both as the circle radius for the
                // tangent search and as the radius of the face-side point.
                var r = Rounding.In_mm();

                if (!leftEdge.IsAllowedToAddPoints)
                {
                    lines.Add(basePoint);
                    return lines;
                }

                var width = WidthCylinder_b.In_mm();

                var faceLine = _lines.FaceLineCreate(basePoint);
                var cylinderLine = _lines.CylinderLineCreate(Diameter);
                var cylinderBottomLine = _lines.CylinderBottomLineCreate(cylinderLine, DepthCylinder, IsExternal, AsWorkpieceCylinder, MachiningAllowanceOnCylinder_z);
                var offsetFaceLineByWidth = _lines.OffsetFromFaceCreate(faceLine, width, IsLeft);
                var cylinderLeanStartPoint = TypicalGeometricTasks.TwoStraightLinesIntersection(cylinderLine, offsetFaceLineByWidth);
                var roundingFromCylinderLineEnd = TypicalGeometricTasks.TwoStraightLinesIntersection(cylinderBottomLine, faceLine);
                // offsetCylinderBottom_b is the groove depth measured from basePoint. leftAngle,
                // the circle centre, lies r from the face line and r − depth from basePoint across
                // the axis by sign2. anchorPoint seeds the tangent search.
                var offsetCylinderBottom_b = Math.Abs(cylinderBottomLine.Faktor_b - basePoint.Y);
                var sign = _edgeSide == EditedEdge.Left ? 1 : -1;
                var sign2 = (Location == StepLocation.External ? 1 : -1);
                var anchorPoint = new PipePathPoint(basePoint.X + sign * r, (Diameter / 2) - (offsetCylinderBottom_b * sign2), 0);
                var leftAngle = new PipePathPoint(0, basePoint.X + sign * r, basePoint.Y + sign2 * (r - offsetCylinderBottom_b));
                
                var roundingCircle = new Circle(r, leftAngle);
                // TuneTangentPoint finds a point where a line from the lean start touches the
                // circle. That line, extended to the face line, gives the face-side point, which
                // takes radius r. Only that point and the lean start are added to the list.
                var roundingFromFaceLineEnd = TypicalGeometricTasks.TwoStraightLinesIntersection(TypicalGeometricTasks.LineByTwoPoints(TuneTangentPoint(anchorPoint, roundingCircle, cylinderLeanStartPoint, _edgeSide), cylinderLeanStartPoint), faceLine);
                roundingFromFaceLineEnd.Rounding = r;
                PlaneChanger.Calculate(roundingFromCylinderLineEnd);
                PlaneChanger.Calculate(roundingFromFaceLineEnd);
                PlaneChanger.Calculate(cylinderLeanStartPoint);
                lines.Add(roundingFromFaceLineEnd);
                lines.Add(cylinderLeanStartPoint);

                if (!IsLeft)
                {
                    lines.Reverse();
                }

                return lines;
            }

            /// <summary>
            /// Walks along the circle in steps of 0.01, forward for the left edge and backward for
            /// the right, until the line from tangentStart through the current point lies at the
            /// radius from the centre. The loop runs at most radius / 0.01 steps, which is 50 for r
            /// 0.5. If it runs out of steps, it returns the last point tried.
            /// </summary>
            private PipePathPoint TuneTangentPoint(PipePathPoint initialPoint, Circle rounding, PipePathPoint tangentStart, EditedEdge side)
            {
                var shift = 0d;
                var direction = 1;
                var step = 0.01;

                switch (side)
                {
                    case EditedEdge.Right:
                        direction = -1;
                        break;
                    default:
                        direction = 1;
                        break;
                }

                var currentPoint = new PipePathPoint(0, initialPoint.X, initialPoint.Y);
                var previousDistance = 0d;

                while (Math.Abs(shift) < rounding.Radius)
                {
                    var tangentLine = TypicalGeometricTasks.LineByTwoPoints(tangentStart, currentPoint);
                    var normalLine = TypicalGeometricTasks.LineNormalToLineThrPoint(tangentLine, rounding.Center);
                    var normalBase = TypicalGeometricTasks.TwoStraightLinesIntersection(tangentLine, normalLine);
                    var distance = TypicalGeometricTasks.DistanceBetwTwoPoint(normalBase, rounding.Center);
                    // isMovingAway is true when this distance is smaller than the previous one,
                    // and that stops the walk. It is false on the first pass, because
                    // previousDistance starts at 0 and a distance is never negative.
                    var isMovingAway = previousDistance - rounding.Radius > distance - rounding.Radius;

                    // A match within the DoublesAreEqual tolerance returns the foot of the
                    // perpendicular from the centre, which is then the tangent point itself.
                    if (Utils.DoublesAreEqual(distance, rounding.Radius))
                    {
                        return normalBase;
                    }

                    if (isMovingAway)
                    {
                        break;
                    }

                    previousDistance = distance;
                    shift += step * direction;
                    var upperPoint = rounding.PointByYCoordinate(initialPoint.X + shift, true);
                    var lowerPoint = rounding.PointByYCoordinate(initialPoint.X + shift, false);

                    // Of the two circle points at the shifted coordinate, the one whose Z is
                    // closer to the current point's is kept, so the walk stays on the same half of
                    // the circle.
                    if (Math.Abs(upperPoint.Z - currentPoint.Z) < Math.Abs(lowerPoint.Z - currentPoint.Z))
                    {
                        currentPoint = upperPoint;
                    }
                    else
                    {
                        currentPoint = lowerPoint;
                    }
                }

                return currentPoint;
            }
			
            /// <summary>
            /// Hides the cylinder angle and the cylinder-side rounding, because the straight part's
            /// direction comes from the tangency and not from a set angle.
            /// </summary>
            internal override void ControlSettings(ToolOutEdgeGeometryDialog dialog)
            {
                base.ControlSettings(dialog);
                dialog.RoundingFaceSide.IsVisible = false;
                dialog.ToolOutLocationSelect.IsVisible = true;
                dialog.CylinderRelatedAngle.IsVisible = false;
                dialog.RoundingCylinderSide.IsVisible = false;              
                dialog.IsAngleRoundingActive.IsVisible = false;
                base.UpdateSeparators(dialog);
            }

            /// <summary>
            /// Uses the same diameter bands as GOST8820CylinderType1 but loads only the width, the
            /// depth as half of column 3, and the rounding from column 5.
            /// </summary>
            internal override void GetDataFromStandard()
            {
                var table = StandardTables.Instance.GOST8820;

                var diameter = Diameter;

                var potentialRow = 0;

                if (diameter <= 10)
                {
                    potentialRow = 1;
                }
                else if (diameter > 10 && diameter <= 50)
                {
                    potentialRow = 3;
                }
                else if (diameter > 50 && diameter <= 100)
                {
                    potentialRow = 4;
                }
                else if (diameter > 100)
                {
                    potentialRow = 5;
                }

                var offsetFromWhatRelatedLineOrWhat = table[potentialRow, 0];
                var valueAorValueH = table[potentialRow, 3];
                var rounding = table[potentialRow, 5];

                LoadStdIfNotUseValue(WidthCylinder_b, new DoubleDefaultUnitParameter(offsetFromWhatRelatedLineOrWhat, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(DepthCylinder, new DoubleDefaultUnitParameter(valueAorValueH / 2, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(Rounding, new DoubleDefaultUnitParameter(rounding, TFlex.Model.Units.StandardUnits.Length.Millimeter));
            }
        }

        /// <summary>
        /// GOST8820 face groove: it is cut axially into the face to FaceDepth, and a lean at
        /// FaceAngle runs from the face bottom back to the face line.
        /// </summary>
        private class GOST8820Face : StandardToolOutCalculator
        {
            internal DoubleDefaultUnitParameter FaceHeight => EdgeData.OffsetFromCylinderRelatedLine;
            internal DoubleDefaultUnitParameter FaceDepth => EdgeData.FaceDepth;
            internal DoubleDefaultUnitParameter FaceAngle => EdgeData.FaceRelatedAngle;
            internal DoubleDefaultUnitParameter FaceRounding => EdgeData.RoundingFaceSide;
            internal DoubleDefaultUnitParameter AngleRounding => EdgeData.AngleRounding;

            /// <summary>
            /// The distance argument is the negative face depth, for example −1.5 for the initial
            /// 1.5 mm.
            /// </summary>
            internal override double Diameter => _ownerStep.Body.GetDiameterForToolOut(-FaceDepth.In_mm(), IsLeft);



            public GOST8820Face(ShaftStepInput ownerStep, EditedEdge edgeSide) : base(ownerStep, edgeSide)
            {                
            }

            internal override List<PipePathPoint> PointsForPrototype(PipePathPoint basePoint)
            {
                var lines = new List<PipePathPoint>();

                // This gate reads EdgeData, the element stored on the step for this edge. With
                // adding points not allowed, basePoint alone is returned.
                if (!EdgeData.IsAllowedToAddPoints)
                {
                    lines.Add(basePoint);
                    return lines;
                }

                var faceLine = _lines.FaceLineCreate(basePoint);
                var cylinderLine = _lines.CylinderLineCreate(Diameter);
                var faceBottomLine = _lines.FaceBottomLineCreate(faceLine, FaceDepth, IsLeft, AsWorkpieceFace, MachiningAllowanceOnFace_z);
                // finishFirstLine lies FaceHeight from the cylinder line. Where it meets the face
                // bottom is the inner corner with FaceRounding, and where the cylinder line meets
                // the face bottom is the corner with AngleRounding.
                var finishFirstLine = _lines.OffsetFromCylinderBottomCreate(cylinderLine, FaceHeight.In_mm(), IsExternal);
                var firstPoint = TypicalGeometricTasks.TwoStraightLinesIntersection(cylinderLine, faceBottomLine);
                firstPoint.Rounding = AngleRounding.In_mm();
                var secondPoint = TypicalGeometricTasks.TwoStraightLinesIntersection(finishFirstLine, faceBottomLine);
                secondPoint.Rounding = FaceRounding.In_mm();

                // Uses the same direction rule as DIN509TypeF: 45 degrees gives 45 on an external
                // left edge and 135 on an external right edge.
                var angle = FaceAngle.In_deg();
                if ((IsExternal && IsLeft) || (!IsExternal && !IsLeft))
                {
                    angle = 90 - angle;
                }
                else if ((IsExternal && !IsLeft) || (!IsExternal && IsLeft))
                {
                    angle = 90 + angle;
                }

                var offsetLeanFromWhateverLine = TypicalGeometricTasks.TwoStraightLinesIntersection(_lines.FaceLeanLineCreate(secondPoint, angle), faceLine);             
                PlaneChanger.Calculate(offsetLeanFromWhateverLine);
                PlaneChanger.Calculate(secondPoint);
                PlaneChanger.Calculate(firstPoint);
                lines.Add(offsetLeanFromWhateverLine);
                lines.Add(secondPoint);
                lines.Add(firstPoint);

                if (!IsLeft)
                {
                    lines.Reverse();
                }

                return lines;
            }
            internal override void ControlSettings(ToolOutEdgeGeometryDialog dialog)
            {
                base.ControlSettings(dialog);
                dialog.ToolOutLocationSelect.IsVisible = true;
                dialog.IsAngleRoundingActive.IsVisible = false;
                base.UpdateSeparators(dialog);
            }

            /// <summary>
            /// Same diameter bands as the other GOST8820 loaders. Here column 4 feeds the face
            /// depth, column 5 the face rounding and column 6 the angle rounding, with a 45 value
            /// for the face angle.
            /// </summary>
            internal override void GetDataFromStandard()
            {
                var table = StandardTables.Instance.GOST8820;

                var diameter = Diameter;

                int potentialRow = 0;

                if (diameter <= 10)
                {
                    potentialRow = 1;
                }
                else if (diameter > 10 && diameter <= 50)
                {
                    potentialRow = 3;
                }
                else if (diameter > 50 && diameter <= 100)
                {
                    potentialRow = 4;
                }
                else if (diameter > 100)
                {
                    potentialRow = 5;
                }

                var offsetFromWhatRelatedLineOrWhat = table[potentialRow, 0];
                var valueH = table[potentialRow, 4];
                var rounding = table[potentialRow, 5];
                var d1 = table[potentialRow, 6];
                LoadStdIfNotUseValue(FaceHeight, new DoubleDefaultUnitParameter(offsetFromWhatRelatedLineOrWhat, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(FaceDepth, new DoubleDefaultUnitParameter(valueH, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(FaceRounding, new DoubleDefaultUnitParameter(rounding, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(AngleRounding, new DoubleDefaultUnitParameter(d1, TFlex.Model.Units.StandardUnits.Length.Millimeter));
                LoadStdIfNotUseValue(FaceAngle, new DoubleDefaultUnitParameter(45, TFlex.Model.Units.StandardUnits.Length.Millimeter));
            }
        }

        /// <summary>
        /// GOST8820 cylinder-and-face groove, construction 0: a cylinder flank at AngleCylinder and
        /// a face flank at AngleOfUnderCut, joined by two bottom lines. Loading uses GOST8820Std.
        /// </summary>
        private class GOST8820CylinderAndFaceType1 : StandardToolOutCalculator
        {
            internal DoubleDefaultUnitParameter WidthCylinder_b => (EdgeData == null) ? null : EdgeData.OffsetFromFaceRelatedLine;
            internal DoubleDefaultUnitParameter HeightFace_b => (EdgeData == null) ? null : EdgeData.OffsetFromCylinderRelatedLine;
            internal DoubleDefaultUnitParameter DepthCylinder => (EdgeData == null) ? null : EdgeData.CylinderDepth;
            internal DoubleDefaultUnitParameter UnderCutDiameter_d1 => (EdgeData == null) ? null : EdgeData.UnderCutDiameter;
            internal DoubleDefaultUnitParameter CylinderDiameter_d => (EdgeData == null) ? null : EdgeData.CylinderDiameter;
            internal DoubleDefaultUnitParameter DepthFace_h => (EdgeData == null) ? null : EdgeData.FaceDepth;
            internal DoubleDefaultUnitParameter AngleCylinder => (EdgeData == null) ? null : EdgeData.CylinderRelatedAngle;
            internal DoubleDefaultUnitParameter AngleOfUnderCut => (EdgeData == null) ? null : EdgeData.FaceRelatedAngle;
            internal DoubleDefaultUnitParameter RoundingCylinderSide => (EdgeData == null) ? null : EdgeData.RoundingCylinderSide;
            internal DoubleDefaultUnitParameter RoundingFaceSide => (EdgeData == null) ? null : EdgeData.RoundingFaceSide;
            internal DoubleDefaultUnitParameter RoundingAngle => (EdgeData == null) ? null : EdgeData.AngleRounding;

            /// <summary>
            /// t is the axial run of the cylinder flank over the groove depth, depth / tan(angle),
            /// and the distance argument is t + b − h. Example: depth 1, angle 45, b 3 and h 1 give
            /// 1 + 3 − 1 = 3. An angle of 0 makes tan 0, which makes t infinite.
            /// </summary>
            internal override double Diameter
            {
                get
                {
                    double t = DepthCylinder.In_mm() / Math.Tan(AngleCylinder.In_Rad());
                    return _ownerStep.Body.GetDiameterForToolOut(t + WidthCylinder_b.In_mm() - DepthFace_h.In_mm(), IsLeft);
                }
            }

            public GOST8820CylinderAndFaceType1(ShaftStepInput ownerStep, EditedEdge edgeSide) : base(ownerStep, edgeSide)
            {
            }

            /// <summary>
            /// Returns five points starting from the face: the face flank's end on the face line,
            /// the corner of the face bottom and the HeightFace_b line with RoundingFaceSide, the
            /// bottom corner with RoundingAngle, the cylinder flank's foot with
            /// RoundingCylinderSide, and the flank's top on the cylinder line.
            /// </summary>
            internal override List<PipePathPoint> PointsForPrototype(PipePathPoint basePoint)
            {
                var lines = new List<PipePathPoint>();
                var r1 = RoundingCylinderSide.In_mm();

                var faceLine = _lines.FaceLineCreate(basePoint);
                var cylinderLine = _lines.CylinderLineCreate(Diameter);
                var faceBottomLine = _lines.FaceBottomLineCreate(faceLine, DepthFace_h, IsLeft, AsWorkpieceFace, MachiningAllowanceOnFace_z);
                var offsetFaceLine = _lines.OffsetFromFaceCreate(faceBottomLine, WidthCylinder_b.In_mm(), IsLeft);
                var cylinderBottomLine = _lines.CylinderBottomLineCreate(cylinderLine, DepthCylinder, IsExternal, AsWorkpieceCylinder, MachiningAllowanceOnCylinder_z);
                var offsetCylinderLineByWidth = _lines.OffsetFromCylinderBottomCreate(cylinderBottomLine, HeightFace_b, IsExternal);
                var cylinderLeanStart = _lines.CylinderLeanLineStart(offsetFaceLine, cylinderBottomLine, r1);
                var cylinderLeanLine = _lines.CylinderLeanLineCreate(cylinderLeanStart, AngleCylinder, IsExternal, IsLeft);
                var roundingFromCylinderLeanStart = TypicalGeometricTasks.TwoStraightLinesIntersection(cylinderLeanLine, cylinderLine);
                var roundingFromFaceLineStart = TypicalGeometricTasks.TwoStraightLinesIntersection(cylinderBottomLine, faceBottomLine);
                roundingFromFaceLineStart.Rounding = RoundingAngle.In_mm();
                var roundingCylinderBottomAndOffsetLine = TypicalGeometricTasks.TwoStraightLinesIntersection(faceBottomLine, offsetCylinderLineByWidth);
                roundingCylinderBottomAndOffsetLine.Rounding = RoundingFaceSide.In_mm();
                // The 45 default is always replaced, because the two conditions below are
                // complementary. Example: a 15 degree undercut gives 75 on an external left edge
                // and 105 on an external right edge.
                double roundingFaceAngleDegree = 45;
                if (((IsExternal && IsLeft) || ((!IsExternal && !IsLeft))))
                {
                    roundingFaceAngleDegree = 90 - AngleOfUnderCut.In_deg();
                }

                if (((!IsExternal && IsLeft) || ((IsExternal && !IsLeft))))
                {
                    roundingFaceAngleDegree = 90 + AngleOfUnderCut.In_deg();
                }

                var roundingFaceAngleLineOffset = TypicalGeometricTasks.TwoStraightLinesIntersection(TypicalGeometricTasks.LineByPointAndAngle(roundingCylinderBottomAndOffsetLine, roundingFaceAngleDegree), faceLine);

                PlaneChanger.Calculate(roundingFaceAngleLineOffset);
                PlaneChanger.Calculate(roundingCylinderBottomAndOffsetLine);
                PlaneChanger.Calculate(roundingFromFaceLineStart);
                PlaneChanger.Calculate(cylinderLeanStart);
                PlaneChanger.Calculate(roundingFromCylinderLeanStart);
                lines.Add(roundingFaceAngleLineOffset);
                lines.Add(roundingCylinderBottomAndOffsetLine);
                lines.Add(roundingFromFaceLineStart);
                lines.Add(cylinderLeanStart);
                lines.Add(roundingFromCylinderLeanStart);

                if (!IsLeft)
                {
                    lines.Reverse();
                }

                return lines;
            }
            /// <summary>
            /// Re-enables both side roundings and both angles that the base may have hidden for the
            /// current surface.
            /// </summary>
            internal override void ControlSettings(ToolOutEdgeGeometryDialog dialog)
            {
                base.ControlSettings(dialog);
                dialog.RoundingFaceSide.IsVisible = true;
                dialog.RoundingCylinderSide.IsVisible = true;
                dialog.ToolOutLocationSelect.IsVisible = true;
                dialog.IsAngleRoundingActive.IsVisible = false;
                dialog.CylinderRelatedAngle.IsVisible = true;
                dialog.FaceRelatedAngle.IsVisible = true;
            }

            internal override void GetDataFromStandard()
            {
                GOST8820Std();
            }
        }

        /// <summary>
        /// GOST8820 cylinder-and-face groove, construction 1: a single rounding of radius
        /// AngleRounding joined to the cylinder and to the face by two straight lines tangent to
        /// it, instead of flanks at set angles.
        /// </summary>
        private class GOST8820CylinderAndFaceType2 : StandardToolOutCalculator
        {
            internal DoubleDefaultUnitParameter WidthCylinder => (EdgeData == null) ? null : EdgeData.OffsetFromFaceRelatedLine;
            internal DoubleDefaultUnitParameter HeightFace => (EdgeData == null) ? null : EdgeData.OffsetFromCylinderRelatedLine;
            internal DoubleDefaultUnitParameter DepthCylinder => (EdgeData == null) ? null : EdgeData.CylinderDepth;
            internal DoubleDefaultUnitParameter DepthFace => (EdgeData == null) ? null : EdgeData.FaceDepth;
            internal DoubleDefaultUnitParameter Rounding => (EdgeData == null) ? null : EdgeData.AngleRounding;

            public bool IsRadiiDependent { get; set; }

            internal override double Diameter => _ownerStep.Body.GetDiameterForToolOut((WidthCylinder.In_mm() - DepthFace.In_mm()), IsLeft);

            public GOST8820CylinderAndFaceType2(ShaftStepInput ownerStep, EditedEdge edgeSide) : base(ownerStep, edgeSide)
            {
            }

            internal override List<PipePathPoint> PointsForPrototype(PipePathPoint basePoint)
            {
                var leftEdge = IsLeft;

                var lines = new List<PipePathPoint>();
                var r = Rounding.In_mm();

                var faceLine = _lines.FaceLineCreate(basePoint);
                var cylinderLine = _lines.CylinderLineCreate(Diameter);
                var faceBottomLine = _lines.FaceBottomLineCreate(faceLine, DepthFace, IsLeft, AsWorkpieceFace, MachiningAllowanceOnFace_z);
                var offsetFaceLine = _lines.OffsetFromFaceCreate(faceBottomLine, WidthCylinder.In_mm(), IsLeft);
                var cylinderBottomLine = _lines.CylinderBottomLineCreate(cylinderLine, DepthCylinder, IsExternal, AsWorkpieceCylinder, MachiningAllowanceOnCylinder_z);
                var offsetCylinderLineByWidth = _lines.OffsetFromCylinderBottomCreate(cylinderBottomLine, HeightFace.In_mm(), IsExternal);
                // P, where the width line meets the cylinder, and Q, where the height line meets
                // the face, are the outer ends. The centre C is where the two bottom lines, each
                // offset inward by r, meet.
                var roundingFromFaceLine = TypicalGeometricTasks.TwoStraightLinesIntersection(offsetFaceLine, cylinderLine);
                var roundingFromCylinderLine = TypicalGeometricTasks.TwoStraightLinesIntersection(offsetCylinderLineByWidth, faceLine);
                var cylinderBottomOffsetByRounding = _lines.OffsetFromCylinderBottomCreate(cylinderBottomLine, r, IsExternal);
                var faceBottomOffsetByRounding = _lines.OffsetFromFaceCreate(faceBottomLine, r, IsLeft);
                var roundingCylinderBottomAndOffsetLine = TypicalGeometricTasks.TwoStraightLinesIntersection(faceBottomOffsetByRounding, cylinderBottomOffsetByRounding);
                var cylinderAndOffsetLinePointsLine = TypicalGeometricTasks.LineByTwoPoints(roundingFromFaceLine, roundingCylinderBottomAndOffsetLine);
                // angleA = acos(r / |PC|) is the angle at C between CP and the radius to the
                // tangent point. Example: r 1 and |PC| 2 give 60 degrees. If |PC| is less than r,
                // the ratio exceeds 1 and Acos returns NaN.
                var cylinderAndOffsetLinePointsLineLength = TypicalGeometricTasks.DistanceBetwTwoPoint(roundingFromFaceLine, roundingCylinderBottomAndOffsetLine);
                var angleA = Utils.RadiansToDegree(Math.Acos(r / cylinderAndOffsetLinePointsLineLength));

                // isLeftEdgeIsFacingUp is true for external left and internal right edges. It
                // makes the two tangents turn opposite ways: angleA is subtracted on one side and
                // angleB on the other.
                var isLeftEdgeIsFacingUp = false;
                {
                    if ((IsExternal && leftEdge) || !IsExternal && !IsLeft)
                    {
                        isLeftEdgeIsFacingUp = true;
                    }
                }

                var isRightEdge = !isLeftEdgeIsFacingUp;

                var cylinderAndFaceAngleCalc = Utils.RadiansToDegree(Math.Atan(cylinderAndOffsetLinePointsLine.TangensAlfa));

                var cylinderAndFaceAngle = isLeftEdgeIsFacingUp ? cylinderAndFaceAngleCalc - angleA : cylinderAndFaceAngleCalc + angleA;

                // A line through C at the turned angle carries the radius to the tangent point.
                // The perpendicular to it through P is the tangent from P, and their crossing is
                // that tangent point.
                var roundingCenterLine = TypicalGeometricTasks.LineByPointAndAngle(roundingCylinderBottomAndOffsetLine, cylinderAndFaceAngle);

                var roundingRadiusLine =
                    TypicalGeometricTasks.LineNormalToLineThrPoint(roundingCenterLine, roundingFromFaceLine);
                var roundingFaceAngle = TypicalGeometricTasks.TwoStraightLinesIntersection(roundingCenterLine, roundingRadiusLine);


                var roundingCylinderLine1 = TypicalGeometricTasks.LineByTwoPoints(roundingFromCylinderLine, roundingCylinderBottomAndOffsetLine);

                var roundingCylinderLineLength = TypicalGeometricTasks.DistanceBetwTwoPoint(roundingFromCylinderLine, roundingCylinderBottomAndOffsetLine);
                // angleB plays the same role for Q as angleA does for P, computed from |QC|.
                var angleB = Utils.RadiansToDegree(Math.Acos(r / roundingCylinderLineLength));


                var roundingCylinderAngleCalc = Utils.RadiansToDegree(Math.Atan(roundingCylinderLine1.TangensAlfa));

                var roundingCylinderAngle = isRightEdge ? roundingCylinderAngleCalc - angleB : roundingCylinderAngleCalc + angleB;
                var roundingCylinderCenterLine = TypicalGeometricTasks.LineByPointAndAngle(roundingCylinderBottomAndOffsetLine, roundingCylinderAngle);
                var roundingCylinderRadiusLine =
                    TypicalGeometricTasks.LineNormalToLineThrPoint(roundingCylinderCenterLine, roundingFromCylinderLine);
                var roundingCylinderAngleAngle = TypicalGeometricTasks.TwoStraightLinesIntersection(roundingCylinderCenterLine, roundingCylinderRadiusLine);
                // The two tangents cross at the point that carries radius r. In the output it sits
                // between the two tangent points, and the output runs Q, the tangent point from Q,
                // the crossing, the tangent point from P, and P.
                var roundingRadiusLineAndRoundingCylinderCenterLIneCross = TypicalGeometricTasks.TwoStraightLinesIntersection(roundingCylinderRadiusLine, roundingRadiusLine);
                roundingRadiusLineAndRoundingCylinderCenterLIneCross.Rounding = r;

                PlaneChanger.Calculate(roundingFromCylinderLine);
                PlaneChanger.Calculate(roundingCylinderAngleAngle);
                PlaneChanger.Calculate(roundingRadiusLineAndRoundingCylinderCenterLIneCross);
                PlaneChanger.Calculate(roundingFaceAngle);
                PlaneChanger.Calculate(roundingFromFaceLine);
                lines.Add(roundingFromCylinderLine);
                lines.Add(roundingCylinderAngleAngle);
                lines.Add(roundingRadiusLineAndRoundingCylinderCenterLIneCross);
                lines.Add(roundingFaceAngle);
                lines.Add(roundingFromFaceLine);

                if (!IsLeft)
                {
                    lines.Reverse();
                }

                return lines;
            }

            /// <summary>
            /// Hides both angles, both offsets and both side roundings, because this geometry takes
            /// only the width, the height, the two depths and AngleRounding.
            /// </summary>
            internal override void ControlSettings(ToolOutEdgeGeometryDialog dialog)
            {
                base.ControlSettings(dialog);
                dialog.RoundingFaceSide.IsVisible = false;
                dialog.RoundingCylinderSide.IsVisible = false;
                dialog.ToolOutLocationSelect.IsVisible = true;
                dialog.CylinderRelatedAngle.IsVisible = false;
                dialog.FaceRelatedAngle.IsVisible = false;
                dialog.IsAngleRoundingActive.IsVisible = false;
                dialog.CylinderRelatedAngle.IsVisible = false;
                dialog.FaceRelatedAngle.IsVisible = false;
                dialog.OffsetFromFaceRelatedLine.IsVisible = false;
                dialog.OffsetFromCylinderRelatedLine.IsVisible = false;
                base.UpdateSeparators(dialog);
            }

            internal override void GetDataFromStandard()
            {
                GOST8820Std();
            }
        }

        /// <summary>
        /// GOST8820 cylinder-and-face groove, construction 2: a rounding of radius AngleRounding,
        /// centred where the bottom lines offset by r meet, touches the cylinder and face lines
        /// directly. Its table rows come from the third-version bands of GOST8820Std.
        /// </summary>
        private class GOST8820CylinderAndFaceType3 : StandardToolOutCalculator
        {
            internal DoubleDefaultUnitParameter WidthCylinder_b => (EdgeData == null) ? null : EdgeData.OffsetFromFaceRelatedLine;
            internal DoubleDefaultUnitParameter HeightFace_b => (EdgeData == null) ? null : EdgeData.OffsetFromCylinderRelatedLine;
            internal DoubleDefaultUnitParameter DepthCylinder => (EdgeData == null) ? null : EdgeData.CylinderDepth;
            internal DoubleDefaultUnitParameter UnderCutDiameter => (EdgeData == null) ? null : EdgeData.UnderCutDiameter;
            internal DoubleDefaultUnitParameter CylinderDiameter_d => (EdgeData == null) ? null : EdgeData.CylinderDiameter;
            internal DoubleDefaultUnitParameter DepthFace_h => (EdgeData == null) ? null : EdgeData.FaceDepth;
            internal DoubleDefaultUnitParameter Rounding => (EdgeData == null) ? null : EdgeData.AngleRounding;

            internal StepLocation? Location => _ownerStep.StepLocationValue;

            internal override double Diameter => _ownerStep.Body.GetDiameterForToolOut((WidthCylinder_b.In_mm() - DepthFace_h.In_mm()), IsLeft);

            public GOST8820CylinderAndFaceType3(ShaftStepInput ownerStep, EditedEdge edgeSide) : base(ownerStep, edgeSide)
            {
            }

            internal override List<PipePathPoint> PointsForPrototype(PipePathPoint basePoint)
            {
                var r = Rounding.In_mm();

                var faceLine = _lines.FaceLineCreate(basePoint);
                var cylinderLine = _lines.CylinderLineCreate(Diameter);
                var faceBottomLine = _lines.FaceBottomLineCreate(faceLine, DepthFace_h, IsLeft, AsWorkpieceFace, MachiningAllowanceOnFace_z);
                var cylinderBottomLine = _lines.CylinderBottomLineCreate(cylinderLine, DepthCylinder, IsExternal, AsWorkpieceCylinder, MachiningAllowanceOnCylinder_z);
                var offsetParallCylinder_z = _lines.OffsetFromCylinderBottomCreate(cylinderBottomLine, r, IsExternal);
                var offsetParallFace_a = _lines.OffsetFromFaceCreate(faceBottomLine, r, IsLeft);
                var intersectPointParallLines = TypicalGeometricTasks.TwoStraightLinesIntersection(offsetParallCylinder_z, offsetParallFace_a);

                var circle = new Circle()
                {
                    Radius = r,
                    Center = intersectPointParallLines
                };

                // cylinderPoint takes the cylinder line's height and the circle's coordinate at
                // that height on the IsLeft side. facePoint takes the face line's position and the
                // circle's coordinate there on the IsExternal side.
                var cylinderPoint = new PipePathPoint { Z = cylinderLine.Faktor_b };
                cylinderPoint.Y = circle.Absciss_y(cylinderPoint.Z, IsLeft);

                var facePoint = new PipePathPoint { Y = faceLine.Faktor_b };
                facePoint.Z = circle.Ordinat_z(facePoint.Y, IsExternal);

                var intersectPoint = TypicalGeometricTasks.TwoStraightLinesIntersection(cylinderBottomLine, offsetParallFace_a);
                var intersectPoint1 = TypicalGeometricTasks.TwoStraightLinesIntersection(faceBottomLine, offsetParallCylinder_z);
                // Three arc points come from RoundingArc, each computed around the centre between
                // a pair of points. The output runs from the face point through the arc points to
                // the cylinder point.
                var roundingPoint1 = TypicalGeometricTasks.RoundingArc(intersectPointParallLines, intersectPoint, intersectPoint1, r);
                var roundingPoint2 = TypicalGeometricTasks.RoundingArc(intersectPointParallLines, facePoint, intersectPoint1, r);
                var roundingPoint3 = TypicalGeometricTasks.RoundingArc(intersectPointParallLines, cylinderPoint, intersectPoint, r);
                var lines = new List<PipePathPoint>();
                PlaneChanger.Calculate(facePoint);
                PlaneChanger.Calculate(roundingPoint2);
                PlaneChanger.Calculate(roundingPoint1);
                PlaneChanger.Calculate(roundingPoint3);
                PlaneChanger.Calculate(cylinderPoint);
                lines.Add(facePoint);
                lines.Add(roundingPoint2);
                lines.Add(roundingPoint1);
                lines.Add(roundingPoint3);
                lines.Add(cylinderPoint);
                if (!IsLeft)
                {
                    lines.Reverse();
                }

                return lines;
            }
            internal override void ControlSettings(ToolOutEdgeGeometryDialog dialog)
            {
                base.ControlSettings(dialog);
                dialog.RoundingFaceSide.IsVisible = false;
                dialog.RoundingCylinderSide.IsVisible = false;
                dialog.ToolOutLocationSelect.IsVisible = true;
                dialog.IsAngleRoundingActive.IsVisible = false;
                dialog.CylinderRelatedAngle.IsVisible = false;
                dialog.FaceRelatedAngle.IsVisible = false;
                dialog.OffsetFromCylinderRelatedLine.IsVisible = false;
                dialog.OffsetFromFaceRelatedLine.IsVisible = false;
                base.UpdateSeparators(dialog);
            }

            internal override void GetDataFromStandard()
            {
                GOST8820Std(true);
            }
        }

        /// <summary>
        /// GOST8820 cylinder-and-face groove, construction 3: flanks at set angles on both sides,
        /// loaded from the GOST8820_1a row given by Index. Index starts at 0 and is read during the
        /// base constructor, so the load at construction uses row 0.
        /// </summary>
        private class GOST8820CylinderAndFaceType4 : StandardToolOutCalculator
        {
            internal DoubleDefaultUnitParameter OffsetToFaceStart => EdgeData.OffsetFromCylinderRelatedLine;
            internal DoubleDefaultUnitParameter FaceDepth => EdgeData.FaceDepth;
            internal DoubleDefaultUnitParameter CylinderDepth => EdgeData.CylinderDepth;
            internal DoubleDefaultUnitParameter CylinderWidth => EdgeData.OffsetFromFaceRelatedLine;
            internal DoubleDefaultUnitParameter AngleCylinder => EdgeData.CylinderRelatedAngle;
            internal DoubleDefaultUnitParameter AngleOfUnderCut => EdgeData.FaceRelatedAngle;
            internal DoubleDefaultUnitParameter AngleRounding => EdgeData.AngleRounding;
            internal DoubleDefaultUnitParameter CylinderLeanRounding => EdgeData.RoundingCylinderSide;
            internal DoubleDefaultUnitParameter FaceLeanRounding => EdgeData.RoundingFaceSide;
            internal int Index { get; set; }

            /// <summary>
            /// The distance argument is width minus face depth; for example, 10 and 1.5 give 8.5.
            /// </summary>
            internal override double Diameter => _ownerStep.Body.GetDiameterForToolOut(CylinderWidth.In_mm() - FaceDepth.In_mm(), IsLeft);

            public GOST8820CylinderAndFaceType4(ShaftStepInput ownerStep, EditedEdge edgeSide) : base(ownerStep, edgeSide)
            {
            }

            /// <summary>
            /// External and internal steps use separate contours. The outer contour has four points
            /// and no face bottom, and the inner contour has five points including the face bottom.
            /// </summary>
            internal override List<PipePathPoint> PointsForPrototype(PipePathPoint basePoint)
            {
                if (!IsExternal)
                {
                    return InnerStepContour(basePoint);
                }
                else
                {
                    return OuterStepContour(basePoint);
                }
            }

            private List<PipePathPoint> OuterStepContour(PipePathPoint basePoint)
            {
                var lines = new List<PipePathPoint>();
                var sign = _edgeSide == EditedEdge.Left ? 1 : -1;

                var faceLine = _lines.FaceLineCreate(basePoint);
                var cylinderLine = _lines.CylinderLineCreate(Diameter);
                var cylinderBottom = _lines.CylinderBottomLineCreate(cylinderLine, CylinderDepth, IsExternal, AsWorkpieceCylinder, MachiningAllowanceOnCylinder_z);
                var faceOffset = _lines.OffsetFromFaceCreate(faceLine, CylinderWidth.In_mm() - FaceDepth.In_mm(), IsLeft);
                var cylinderOffset = _lines.OffsetFromCylinderBottomCreate(cylinderBottom, OffsetToFaceStart.In_mm(), IsExternal);
                var point1 = TypicalGeometricTasks.TwoStraightLinesIntersection(cylinderLine, faceOffset);
                // Sets the slope of the cylinder flank through point1: tan(angle) on the left and
                // tan(angle − 90°) on the right. Example: 30 degrees gives about 0.577 on the left
                // and tan(−60°), about −1.732, on the right.
                var cylinderFirstPartOfPol = new StraightLine(Math.Tan(_edgeSide == EditedEdge.Left ? AngleCylinder.In_Rad() : AngleCylinder.In_Rad() - (Math.PI / 2)), point1.Y, point1.Z);
                var point2 = TypicalGeometricTasks.TwoStraightLinesIntersection(cylinderBottom, cylinderFirstPartOfPol);
                point2.Rounding = CylinderLeanRounding.In_mm();               
                var point3 = TypicalGeometricTasks.TwoStraightLinesIntersection(faceLine, cylinderOffset);
                // The undercut flank starts at point3 on the face line with slope tan(90° − sign ·
                // angle) and meets the groove bottom at point4. Both bottom points take
                // CylinderLeanRounding.
                var point4 = TypicalGeometricTasks.TwoStraightLinesIntersection(new StraightLine(Math.Tan((Math.PI / 2) - sign * AngleOfUnderCut.In_Rad()), point3.Y, point3.Z), cylinderBottom);
                point4.Rounding = CylinderLeanRounding.In_mm();                            
                PlaneChanger.Calculate(point3);
                PlaneChanger.Calculate(point4);
                PlaneChanger.Calculate(point2);
                PlaneChanger.Calculate(point1);
                lines.Add(point3);
                lines.Add(point4);
                lines.Add(point2);
                lines.Add(point1);

                if (!IsLeft)
                {
                    lines.Reverse();
                }

                return lines;
            }

            /// <summary>
            /// Mirrors the outer contour with sign reversed: point1 sits on the groove bottom, the
            /// flank runs up to the cylinder line, and the face bottom adds point5 at the corner
            /// with AngleRounding.
            /// </summary>
            private List<PipePathPoint> InnerStepContour(PipePathPoint basePoint)
            {
                var lines = new List<PipePathPoint>();
                var sign = _edgeSide == EditedEdge.Left ? -1 : 1;

                var faceLine = _lines.FaceLineCreate(basePoint);
                var cylinderLine = _lines.CylinderLineCreate(Diameter);
                var cylinderBottom = _lines.CylinderBottomLineCreate(cylinderLine, CylinderDepth, IsExternal, AsWorkpieceCylinder, MachiningAllowanceOnCylinder_z);
                var faceBottom = _lines.FaceBottomLineCreate(faceLine, FaceDepth, IsLeft, AsWorkpieceFace, MachiningAllowanceOnFace_z);
                var faceOffset = _lines.OffsetFromFaceCreate(faceLine, CylinderWidth.In_mm() - FaceDepth.In_mm(), IsLeft);
                var cylinderOffset = _lines.OffsetFromCylinderBottomCreate(cylinderBottom, OffsetToFaceStart.In_mm(), IsExternal);
                var point1 = TypicalGeometricTasks.TwoStraightLinesIntersection(cylinderBottom, faceOffset);              
                point1.Rounding = FaceLeanRounding.In_mm();             
                var cylinderFirstPartOfPol = new StraightLine(Math.Tan(_edgeSide == EditedEdge.Left ? AngleCylinder.In_Rad() - (Math.PI / 2) : AngleCylinder.In_Rad()), point1.Y, point1.Z);                               
                var point2 = TypicalGeometricTasks.TwoStraightLinesIntersection(cylinderLine, cylinderFirstPartOfPol);                           
                var point3 = TypicalGeometricTasks.TwoStraightLinesIntersection(faceBottom, cylinderOffset);
                point3.Rounding = FaceLeanRounding.In_mm();
                var point4 = TypicalGeometricTasks.TwoStraightLinesIntersection(new StraightLine(Math.Tan((Math.PI / 2) - sign * AngleOfUnderCut.In_Rad()), point3.Y, point3.Z), faceLine);
                var point5 = TypicalGeometricTasks.TwoStraightLinesIntersection(cylinderBottom, faceBottom);
                point5.Rounding = AngleRounding.In_mm();                              
                PlaneChanger.Calculate(point4);
                PlaneChanger.Calculate(point3);
                PlaneChanger.Calculate(point5);
                PlaneChanger.Calculate(point1);

                PlaneChanger.Calculate(point2);
                lines.Add(point4);
                lines.Add(point3);
                lines.Add(point5);
                lines.Add(point1);
                lines.Add(point2);

                if (!IsLeft)
                {
                    lines.Reverse();
                }

                return lines;
            }

            internal override void ControlSettings(ToolOutEdgeGeometryDialog dialog)
            {
                base.ControlSettings(dialog);
                dialog.RoundingFaceSide.IsVisible = false;
                dialog.RoundingCylinderSide.IsVisible = true;
                dialog.ToolOutLocationSelect.IsVisible = true;
                dialog.IsAngleRoundingActive.IsVisible = false;
                dialog.CylinderRelatedAngle.IsVisible = true;
                dialog.FaceRelatedAngle.IsVisible = true;
                dialog.OffsetFromCylinderRelatedLine.IsVisible = false;
                base.UpdateSeparators(dialog);
            }

            /// <summary>
            /// Loads the GOST8820_1a row given by Index, which returns without change when Index
            /// lies outside the table.
            /// </summary>
            internal override void GetDataFromStandard()
            {
                GOST8820_1aStd(Index);
            }
        }
        /// <summary>
        /// GOST10549 cylinder groove using the type's column set: a flat bottom from the face, a
        /// rounded foot at width f, and a lean flank rising to the cylinder.
        /// </summary>
        private class GOST10549Type1 : StandardToolOutCalculator
        {
            internal virtual DoubleDefaultUnitParameter Width_f => (EdgeData == null) ? null : EdgeData.OffsetFromFaceRelatedLine;
            internal virtual DoubleDefaultUnitParameter Depth_t1 => (EdgeData == null) ? null : EdgeData.CylinderDepth;
            internal virtual DoubleDefaultUnitParameter Angle => (EdgeData == null) ? null : EdgeData.CylinderRelatedAngle;
            internal virtual DoubleDefaultUnitParameter RoundingOnLean => (EdgeData == null) ? null : EdgeData.RoundingCylinderSide;
            internal virtual DoubleDefaultUnitParameter RoundingOnStraightAngle => (EdgeData == null) ? null : EdgeData.AngleRounding;
            internal GOST10549ToolOutType OutputType => EdgeData.OutputType;
            internal ThreadPitch ThreadPitch => EdgeData.ThreadPitch;

            /// <summary>
            /// Uses GetDiameterAtAnyLength at f plus the flank's axial run, depth / tan(angle).
            /// Example: depth 1, angle 45 and f 2 give 1 + 2 = 3.
            /// </summary>
            internal override double Diameter => _ownerStep.Body.GetDiameterAtAnyLength((Depth_t1.In_mm() / Math.Tan(Angle.In_Rad())) + Width_f.In_mm(), IsLeft);

            public GOST10549Type1(ShaftStepInput ownerStep, EditedEdge edgeSide) : base(ownerStep, edgeSide)
            {
                EdgeData.Surface = StepToolOutLocation.Cylinder;
            }

            internal override List<PipePathPoint> PointsForPrototype(PipePathPoint basePoint)
            {
                var lines = new List<PipePathPoint>();

                if (!_ownerStep.LeftEdge.IsAllowedToAddPoints)
                {
                    lines.Add(basePoint);
                    return lines;
                }

                var faceLine = _lines.FaceLineCreate(basePoint);
                var cylinderLine = _lines.CylinderLineCreate(Diameter);
                var offsetFromFace = _lines.OffsetFromFaceCreate(faceLine, Width_f, IsLeft);
                var cylinderBottomLine = _lines.CylinderBottomLineCreate(cylinderLine, Depth_t1, IsExternal, AsWorkpieceCylinder, MachiningAllowanceOnCylinder_z);
                // The foot's radius is passed to CylinderLeanLineStart and then set again on the
                // returned point, with the same value.
                var cylinderLeanStart = _lines.CylinderLeanLineStart(offsetFromFace, cylinderBottomLine, RoundingOnLean.In_mm());
                cylinderLeanStart.Rounding = RoundingOnLean.In_mm();
                var cylinderLeanLine = _lines.CylinderLeanLineCreate(cylinderLeanStart, Angle, IsExternal, IsLeft);
                var roundingFromLeanLineStart = TypicalGeometricTasks.TwoStraightLinesIntersection( cylinderLine, cylinderLeanLine);
                var roundingFromStrightLineStart = TypicalGeometricTasks.TwoStraightLinesIntersection(faceLine, cylinderBottomLine);
                roundingFromStrightLineStart.Rounding = RoundingOnStraightAngle.In_mm();

                PlaneChanger.Calculate(roundingFromStrightLineStart);
                PlaneChanger.Calculate(cylinderLeanStart);
                PlaneChanger.Calculate(roundingFromLeanLineStart);

                lines.Add(roundingFromStrightLineStart);
                lines.Add(cylinderLeanStart);
                lines.Add(roundingFromLeanLineStart);

                if (!IsLeft)
                {
                    lines.Reverse();
                }

                return lines;
            }

            internal override void ControlSettings(ToolOutEdgeGeometryDialog dialog)
            {
                base.ControlSettings(dialog);
                dialog.RoundingCylinderSide.IsVisible = true;
                dialog.ToolOutLocationSelect.IsVisible = false;
                dialog.IsAngleRoundingActive.IsVisible = false;
                dialog.ThreadPitchGOST10549Select.IsVisible = true;
                dialog.ToolOutTypeGOST10549Select.IsVisible = true;
            }

            /// <summary>
            /// Loads with the column set chosen by OutputType. ThreadPitch and OutputType are read
            /// from EdgeData at call time, so RecalculateInput picks up a change to either.
            /// </summary>
            internal override void GetDataFromStandard()
            {
                GOST10549Std(OutputType, ThreadPitch, IsExternal);
            }
        }

        /// <summary>
        /// GOST10549 cylinder groove using the second-version columns: the flank starts on the
        /// cylinder line at width f and descends to the bottom, the same shape as DIN509TypeE.
        /// </summary>
        private class GOST10549Type2 : StandardToolOutCalculator
        {

            internal virtual DoubleDefaultUnitParameter Width => (EdgeData == null) ? null : EdgeData.OffsetFromFaceRelatedLine;
            internal virtual DoubleDefaultUnitParameter Depth => (EdgeData == null) ? null : EdgeData.CylinderDepth;
            internal virtual DoubleDefaultUnitParameter Angle_deg => (EdgeData == null) ? null : EdgeData.CylinderRelatedAngle;
            internal virtual DoubleDefaultUnitParameter RoundingOnLean => (EdgeData == null) ? null : EdgeData.RoundingCylinderSide;
            internal virtual DoubleDefaultUnitParameter RoundingOnStraightAngle => (EdgeData == null) ? null : EdgeData.AngleRounding;
            internal GOST10549ToolOutType OutputType =>EdgeData.OutputType;
            internal ThreadPitch ThreadPitch => EdgeData.ThreadPitch;

            internal override double Diameter => _ownerStep.Body.GetDiameterForToolOut((double)Width, IsLeft);

            internal override List<PipePathPoint> PointsForPrototype(PipePathPoint basePoint)
            {
                var lines = new List<PipePathPoint>();

                if (!_ownerStep.LeftEdge.IsAllowedToAddPoints)
                {
                    lines.Add(basePoint);
                    return lines;
                }

                var faceLine = _lines.FaceLineCreate(basePoint);
                var cylinderLine = _lines.CylinderLineCreate(Diameter);
                var offsetFromFace = _lines.OffsetFromFaceCreate(faceLine, Width, IsLeft);
                var cylinderBottomLine = _lines.CylinderBottomLineCreate(cylinderLine, Depth, IsExternal, AsWorkpieceCylinder, MachiningAllowanceOnCylinder_z);
                var cylinderLeanStart = _lines.CylinderLeanLineStart(offsetFromFace, cylinderLine, 0);                
                var cylinderLeanLine = _lines.CylinderLeanLineCreate(cylinderLeanStart, Angle_deg, IsExternal, IsLeft);
                var roundingFromLeanLineStart = TypicalGeometricTasks.TwoStraightLinesIntersection(cylinderBottomLine, cylinderLeanLine);
                roundingFromLeanLineStart.Rounding = RoundingOnLean.In_mm();
                var roundingFromStrightLineStart = TypicalGeometricTasks.TwoStraightLinesIntersection(faceLine, cylinderBottomLine);
                roundingFromStrightLineStart.Rounding = RoundingOnStraightAngle.In_mm();

                PlaneChanger.Calculate(roundingFromStrightLineStart);
                PlaneChanger.Calculate(roundingFromLeanLineStart);
                PlaneChanger.Calculate(cylinderLeanStart);

                // The points run from the face corner with AngleRounding, through the flank's foot
                // with RoundingCylinderSide, to the flank's sharp top on the cylinder line.
                lines.Add(roundingFromStrightLineStart);
                lines.Add(roundingFromLeanLineStart);
                lines.Add(cylinderLeanStart);

                if (!IsLeft)
                {
                    lines.Reverse();
                }

                return lines;
            }

            internal override void GetDataFromStandard()
            {
                GOST10549Std(OutputType, ThreadPitch, IsExternal, true);
            }

            internal override void ControlSettings(ToolOutEdgeGeometryDialog dialog)
            {
                base.ControlSettings(dialog);
                dialog.RoundingCylinderSide.IsVisible = true;
                dialog.ToolOutLocationSelect.IsVisible = false;
                dialog.IsAngleRoundingActive.IsVisible = false;
                dialog.ToolOutTypeGOST10549Select.IsVisible = true;
                dialog.ThreadPitchGOST10549Select.IsVisible = true;
            }

            public GOST10549Type2(ShaftStepInput ownerStep, EditedEdge edgeSide) : base(ownerStep, edgeSide)
            {
                EdgeData.Surface = StepToolOutLocation.Cylinder;
            }
        }

        /// <summary>
        /// Cutter run-out groove beside teeth: the bottom lies Depth_t1 from the
        /// ToothOrThreadBottomDiameter line, and the width Width_b is derived rather than stored.
        /// GOST14775 and OST1_11144_Type1 inherit these points, while OST1_11144_Type2 repeats them
        /// in its own override.
        /// </summary>
        private class GearWheelCutterGroove : StandardToolOutCalculator
        {
            /// <summary>
            /// Derived from the stored offset f, using the step diameter at f, the radial drop to
            /// the tooth bottom (delta) and the flank angle. Example: f 5, diameter 50 and tooth
            /// bottom 44 give delta 3; at 30 degrees that is 5 + 0.577 · 3 ≈ 6.73 on external steps
            /// and 3.27 on internal ones. Each read returns a new parameter.
            /// </summary>
            internal virtual DoubleDefaultUnitParameter Width_b
            {
                get
                {
                    int externalModifier = IsExternal ? 1 : -1;
                    var offsetFromWhatLine = EdgeData.OffsetFromFaceRelatedLine.In_mm();
                    var cylinderDiameter = _ownerStep.Body.GetDiameterAtAnyLength(offsetFromWhatLine, IsLeft);
                    var delta = ((cylinderDiameter - ToothBottomDiameter.In_mm()) / 2);
                    var outcome = offsetFromWhatLine + externalModifier * Math.Tan(AngleRelatedToCylinder.In_Rad()) * delta;
                    return new DoubleDefaultUnitParameter(outcome, TFlex.Model.Units.StandardUnits.Length.Millimeter);
                }
            }
            internal DoubleDefaultUnitParameter Depth_t1 => (EdgeData == null) ? null : EdgeData.CylinderDepth;
            internal DoubleDefaultUnitParameter AngleRelatedToCylinder => (EdgeData == null) ? null : EdgeData.CylinderRelatedAngle;
            internal DoubleDefaultUnitParameter RoundingOnLean => (EdgeData == null) ? null : EdgeData.RoundingCylinderSide;
            internal DoubleDefaultUnitParameter RoundingOnStraightAngle => (EdgeData == null) ? null : EdgeData.AngleRounding;

            internal override double Diameter => _ownerStep.Body.GetDiameterForToolOut(Width_b.In_mm(), IsLeft);
            internal DoubleDefaultUnitParameter ToothBottomDiameter => (EdgeData == null) ? null : EdgeData.ToothOrThreadBottomDiameter;

            public GearWheelCutterGroove(ShaftStepInput ownerStep, EditedEdge edgeSide) : base(ownerStep, edgeSide)
            {

            }

            internal override List<PipePathPoint> PointsForPrototype(PipePathPoint basePoint)
            {
                var lines = new List<PipePathPoint>();

                if (!_ownerStep.LeftEdge.IsAllowedToAddPoints)
                {
                    lines.Add(basePoint);
                    return lines;
                }

                var faceLine = _lines.FaceLineCreate(basePoint);
                var offsetFromFace = _lines.OffsetFromFaceCreate(faceLine, Width_b, IsLeft);
                var cylinderLine = _lines.CylinderLineCreate(Diameter);
                // The groove bottom line is offset by Depth_t1 from this tooth-bottom line, not
                // from the step's cylinder line.
                var cylinderLineBottom = _lines.CylinderLineCreate(ToothBottomDiameter.In_mm());
                var breakLeanPoint = TypicalGeometricTasks.TwoStraightLinesIntersection(cylinderLine, offsetFromFace);
                // Maps the angle to a direction: external left 90 − a, internal right 270 − a,
                // internal left 270 + a, external right 90 + a. For 30 degrees these are 60, 240,
                // 300 and 120.
                double leanAngle = AngleRelatedToCylinder.In_deg();
                if (IsExternal && IsLeft)
                {
                    leanAngle = 90 - leanAngle;
                }
                else if (!IsExternal && !IsLeft)
                {
                    leanAngle = 270 - leanAngle;
                }
                else if (!IsExternal && IsLeft)
                {
                    leanAngle = 270 + leanAngle;
                }
                else if (IsExternal && !IsLeft)
                {
                    leanAngle = 90 + leanAngle;
                }
                
                var roundingLine = TypicalGeometricTasks.LineByPointAndAngle(breakLeanPoint, leanAngle);
                var cylinderLeanLine = _lines.CylinderBottomLineCreate(cylinderLineBottom, Depth_t1, IsExternal, AsWorkpieceCylinder, MachiningAllowanceOnCylinder_z);
                var rounding1 = TypicalGeometricTasks.TwoStraightLinesIntersection(roundingLine, cylinderLeanLine);
                rounding1.Rounding = RoundingOnLean.In_mm();

                var rounding2 = TypicalGeometricTasks.TwoStraightLinesIntersection( cylinderLeanLine, faceLine);
                rounding2.Rounding = RoundingOnStraightAngle.In_mm();
                PlaneChanger.Calculate(breakLeanPoint);
                PlaneChanger.Calculate(rounding2);
                PlaneChanger.Calculate(rounding1);

                lines.Add(rounding2);
                lines.Add(rounding1);
                lines.Add(breakLeanPoint);

                if (!IsLeft)
                {
                    lines.Reverse();
                }

                return lines;
            }

            /// <summary>
            /// Sets the tooth bottom diameter only when it is not user-set: the rounded diameter
            /// minus a twentieth on external steps, plus a twentieth on internal ones. Math.Round
            /// rounds halves to even, so a diameter of 50 gives 47.5 → 48 on external steps and
            /// 52.5 → 52 on internal ones. Diameter reads Width_b, which uses the tooth bottom
            /// value from before this assignment.
            /// </summary>
            internal override void GetDataFromStandard()
            {
                if (!ToothBottomDiameter.UseValue)
                {
                    int externalModifier = IsExternal ? -1 : 1;
                    var diameter = Diameter;
                    ToothBottomDiameter.Assign(new DoubleDefaultUnitParameter(Math.Round(diameter + externalModifier * (diameter / 20)), TFlex.Model.Units.StandardUnits.Length.Millimeter));
                }
            }
        }

        /// <summary>
        /// GOST14775 cutter groove: it runs the tooth-bottom default first and then the table load
        /// keyed by ToothWidth and IsSpline.
        /// </summary>
        private class GOST14775 : GearWheelCutterGroove
        {
            internal DoubleDefaultUnitParameter NumberA1 => EdgeData.NumberA1GOST14775;
            internal DoubleParameter NumberA2Factor => EdgeData.NumberA2Factor;
            internal DoubleDefaultUnitParameter ToothWidth => EdgeData.ToothWidth;
            internal bool IsSpline => EdgeData.ToothUseType == ToothUseType.Spline;

            public GOST14775(ShaftStepInput ownerStep, EditedEdge edgeSide) : base(ownerStep, edgeSide)
            {
               EdgeData.Surface = StepToolOutLocation.Cylinder;
            }

            /// <summary>
            /// Shows the GOST14775 inputs and the tooth bottom diameter, which the shared geometry
            /// uses as the base of the groove.
            /// </summary>
            internal override void ControlSettings(ToolOutEdgeGeometryDialog dialog)
            {
                base.ControlSettings(dialog);
                dialog.ToothBottomDiameter.IsVisible = true;
                dialog.RoundingCylinderSide.IsVisible = true;
                dialog.ToolOutLocationSelect.IsVisible = false;
                dialog.IsAngleRoundingActive.IsVisible = false;
                dialog.NumberA1GOST14775.IsVisible = true;
                dialog.NumberA2FactorGOST14775.IsVisible = true;
                dialog.ToothUseTypeGOST14775Select.IsVisible = true;
                dialog.ToothWidthGOST14775.IsVisible = true;
            }

            internal override void GetDataFromStandard()
            {
                base.GetDataFromStandard();
                GOST14775Std(ToothWidth.In_mm(), IsSpline);
            }
        }
        /// <summary>
        /// OST1_11144 variant that uses the inherited cutter-groove points; its table load sets a 0
        /// degree cylinder angle unless the user set one.
        /// </summary>
        private class OST1_11144_Type1 : GearWheelCutterGroove
        {
            internal ModuleOST111144 Module => EdgeData.ModuleOST;
            internal ToothAngleType ToothType => EdgeData.ToothTypeForOST;

            public OST1_11144_Type1(ShaftStepInput ownerStep, EditedEdge edgeSide) : base(ownerStep, edgeSide)
            {
                EdgeData.Surface = StepToolOutLocation.Cylinder;
            }

            internal override void ControlSettings(ToolOutEdgeGeometryDialog dialog)
            {
                base.ControlSettings(dialog);
                dialog.ToothBottomDiameter.IsVisible = true;
                dialog.IsAngleRoundingActive.IsVisible = false;
                dialog.CylinderRelatedAngle.IsVisible = true;
                dialog.RoundingCylinderSide.IsVisible = true;
                dialog.ToolOutLocationSelect.IsVisible = false;
                dialog.ModuleOST111144Select.IsVisible = true;
                dialog.ToothAngleTypeOST111144Select.IsVisible = true;
            }

            internal override void GetDataFromStandard()
            {
                base.GetDataFromStandard();
                OST111144Std(Module, ToothType == ToothAngleType.Helix);
            }
        }
        /// <summary>
        /// Differs from OST1_11144_Type1 only in loading a 30 degree cylinder angle. Its point
        /// builder follows the same steps as GearWheelCutterGroove's.
        /// </summary>
        private class OST1_11144_Type2 : GearWheelCutterGroove
        {
            internal ModuleOST111144 Module => EdgeData.ModuleOST;
            internal ToothAngleType ToothType => EdgeData.ToothTypeForOST;

            public OST1_11144_Type2(ShaftStepInput ownerStep, EditedEdge edgeSide) : base(ownerStep, edgeSide)
            {
                EdgeData.Surface = StepToolOutLocation.Cylinder;
            }

            internal override List<PipePathPoint> PointsForPrototype(PipePathPoint basePoint)
            {
                var lines = new List<PipePathPoint>();

                if (!_ownerStep.LeftEdge.IsAllowedToAddPoints)
                {
                    lines.Add(basePoint);
                    return lines;
                }

                var faceLine = _lines.FaceLineCreate(basePoint);
                var offsetFromFace = _lines.OffsetFromFaceCreate(faceLine, Width_b, IsLeft);
                var cylinderLine = _lines.CylinderLineCreate(Diameter);
                var cylinderLineBottom = _lines.CylinderLineCreate(ToothBottomDiameter.In_mm());
                var breakLeanPoint = TypicalGeometricTasks.TwoStraightLinesIntersection(cylinderLine, offsetFromFace);
                double leanAngle = AngleRelatedToCylinder.In_deg();
                if (IsExternal && IsLeft)
                {
                    leanAngle = 90 - leanAngle;
                }
                else if (!IsExternal && !IsLeft)
                {
                    leanAngle = 270 - leanAngle;
                }
                else if (!IsExternal && IsLeft)
                {
                    leanAngle = 270 + leanAngle;
                }
                else if (IsExternal && !IsLeft)
                {
                    leanAngle = 90 + leanAngle;
                }
                
                var roundingLine = TypicalGeometricTasks.LineByPointAndAngle(breakLeanPoint, leanAngle);
                var cylinderLeanLine = _lines.CylinderBottomLineCreate(cylinderLineBottom, Depth_t1, IsExternal, AsWorkpieceCylinder, MachiningAllowanceOnCylinder_z);
                var rounding1 = TypicalGeometricTasks.TwoStraightLinesIntersection(roundingLine, cylinderLeanLine);
                rounding1.Rounding = RoundingOnLean.In_mm();
                var rounding2 = TypicalGeometricTasks.TwoStraightLinesIntersection( cylinderLeanLine, faceLine);
                rounding2.Rounding = RoundingOnStraightAngle.In_mm();
                PlaneChanger.Calculate(breakLeanPoint);
                PlaneChanger.Calculate(rounding2);
                PlaneChanger.Calculate(rounding1);

                lines.Add(rounding2);
                lines.Add(rounding1);
                lines.Add(breakLeanPoint);

                if (!IsLeft)
                {
                    lines.Reverse();
                }

                return lines;
            }

            internal override void ControlSettings(ToolOutEdgeGeometryDialog dialog)
            {
                base.ControlSettings(dialog);
                dialog.ToothBottomDiameter.IsVisible = true;
                dialog.RoundingCylinderSide.IsVisible = true;
                dialog.ToolOutLocationSelect.IsVisible = false;
                dialog.IsAngleRoundingActive.IsVisible = false;
                dialog.ModuleOST111144Select.IsVisible = true;
                dialog.ToothAngleTypeOST111144Select.IsVisible = true;
            }

            internal override void GetDataFromStandard()
            {
                base.GetDataFromStandard();
                OST111144Std(Module, ToothType == ToothAngleType.Helix, true);
            }
        }
        /// <summary>
        /// Builds the construction lines in the step's section plane. Horizontal lines sit at a
        /// radius, vertical lines at an axial position, and each offset picks its side from the
        /// edge and step flags.
        /// </summary>
        internal class LinesForCalculation
        {
            internal StraightLine CylinderLineCreate(double diameter)
            {
                return new StraightLine()
                {
                    Orientation = StraightLine.LineOrientation.Horizontal,
                    Faktor_b = diameter / 2
                };
            }

            /// <summary>
            /// Maps the flank angle to a line direction. Left external and right internal use the
            /// angle itself, and the other two cases use 180 minus it, so 30 degrees gives 30 or
            /// 150.
            /// </summary>
            internal StraightLine CylinderLeanLineCreate(PipePathPoint leanStartPoint, DoubleDefaultUnitParameter angle, bool isExternal, bool isLeft)
            {
                var angleDegree = 0d;

                if (!isLeft)
                {
                    angleDegree = isExternal ? 180 - angle.In_deg() : angle.In_deg();
                }
                else
                {
                    angleDegree = isExternal ? angle.In_deg() : 180 - angle.In_deg();
                }

                return TypicalGeometricTasks.LineByPointAndAngle(leanStartPoint, angleDegree);
            }

            /// <summary>
            /// With asWorpiece set, half the allowance is added to the depth: depth 2 and allowance
            /// 1 give 2.5. The offset goes toward !isExternal, the opposite side from
            /// OffsetFromCylinderBottomCreate.
            /// </summary>
            internal StraightLine CylinderBottomLineCreate(StraightLine cylinderLine, DoubleDefaultUnitParameter depth, bool isExternal, bool asWorpiece, DoubleDefaultUnitParameter allowance)
            {
                var depthValue = asWorpiece ? allowance.In_mm() / 2 + depth.In_mm() : depth.In_mm();

                return TypicalGeometricTasks.StraightLineOffset(cylinderLine, depthValue, !isExternal);
            }

            internal StraightLine OffsetFromCylinderBottomCreate(StraightLine cylinderBottom, double height, bool isExternal)
            {
                return TypicalGeometricTasks.StraightLineOffset(cylinderBottom, height, isExternal);
            }

            internal StraightLine FaceLineCreate(PipePathPoint basePoint)
            {
                return new StraightLine()
                {
                    Orientation = StraightLine.LineOrientation.Vertical,
                    Faktor_b = basePoint.X
                };
            }

            /// <summary>
            /// With asWorpiece set, the whole allowance is subtracted from the depth: depth 1.5 and
            /// allowance 0.5 give 1.0. The offset goes toward !isLeft.
            /// </summary>
            internal StraightLine FaceBottomLineCreate(StraightLine faceLine, DoubleDefaultUnitParameter depth, bool isLeft, bool asWorpiece, DoubleDefaultUnitParameter allowance)
            {
                var depthValue = asWorpiece ? -allowance.In_mm() + depth.In_mm() : depth.In_mm();
                return TypicalGeometricTasks.StraightLineOffset(faceLine, depthValue, !isLeft);
            }

            internal StraightLine FaceLeanLineCreate(PipePathPoint startPoint, double angle)
            {
                return TypicalGeometricTasks.LineByPointAndAngle(startPoint, angle);
            }

            internal StraightLine OffsetFromFaceCreate(StraightLine faceLine, double offset, bool isLeft)
            {
                return TypicalGeometricTasks.StraightLineOffset(faceLine, offset, isLeft);
            }

            /// <summary>
            /// The rounding is stored on the returned point itself; callers pass 0 for a sharp
            /// corner.
            /// </summary>
            internal PipePathPoint CylinderLeanLineStart(StraightLine faceOffset, StraightLine cylinderLine, double rounding)
            {
                var offsetCylinderStartPoint = TypicalGeometricTasks.TwoStraightLinesIntersection(cylinderLine, faceOffset);
                offsetCylinderStartPoint.Rounding = rounding;
                return offsetCylinderStartPoint;
            }

            /// <summary>
            /// A null rounding leaves the point's Rounding as TwoStraightLinesIntersection returned
            /// it.
            /// </summary>
            internal PipePathPoint FaceLeanLineStart(StraightLine cylinderBottomOffset, StraightLine faceLine, DoubleDefaultUnitParameter rounding)
            {
                var offsetFaceStartPoint = TypicalGeometricTasks.TwoStraightLinesIntersection( faceLine, cylinderBottomOffset);
                if (rounding != null)
                {
                    offsetFaceStartPoint.Rounding = rounding.In_mm();
                }
                return offsetFaceStartPoint;
            }

            /// <summary>
            /// Builds a rounded corner between a face-related line and a cylinder-related line, or
            /// returns null when both lines are horizontal or both are vertical. The lines are
            /// offset by the radius to find the centre, and a face lean line through it is shifted
            /// by the radius.
            /// </summary>
            internal List<PipePathPoint> ArcInToolOutAngle(StraightLine faceRelatedLine, StraightLine cylinderRelatedLine, DoubleDefaultUnitParameter faceLeanAngle, DoubleDefaultUnitParameter rounding, bool isExternal, bool isLeft)
            {
                if ((faceRelatedLine.Orientation == StraightLine.LineOrientation.Horizontal && cylinderRelatedLine.Orientation == StraightLine.LineOrientation.Horizontal) || (faceRelatedLine.Orientation == StraightLine.LineOrientation.Vertical && cylinderRelatedLine.Orientation == StraightLine.LineOrientation.Vertical))
                {
                    return null;
                }

                var faceRelatedLineOffet = TypicalGeometricTasks.StraightLineOffset(faceRelatedLine, rounding.In_mm(), isLeft);
                var cylinderRelatedLineOffset = TypicalGeometricTasks.StraightLineOffset(cylinderRelatedLine, rounding.In_mm(), isExternal);
                var intersectionPoint = TypicalGeometricTasks.TwoStraightLinesIntersection(faceRelatedLineOffet, cylinderRelatedLineOffset);
                var angle = 45d;

                // The 45 default is always replaced, because the two conditions are complementary.
                // The direction rule is the same as in GOST8820Face.
                if (((isExternal && isLeft) || ((!isExternal && !isLeft))))
                {
                    angle = 90 - faceLeanAngle.In_deg();
                }

                if (((!isExternal && isLeft) || ((isExternal && !isLeft))))
                {
                    angle = 90 + faceLeanAngle.In_deg();
                }

                var facePointLineOffsetDirectional = TypicalGeometricTasks.StraightLineOffset(TypicalGeometricTasks.LineByPointAndAngle(intersectionPoint, angle), rounding, isExternal);

                var roundingCenterLine = TypicalGeometricTasks.LineNormalToLineThrPoint(facePointLineOffsetDirectional, intersectionPoint);

                var point2 = TypicalGeometricTasks.TwoStraightLinesIntersection(roundingCenterLine, facePointLineOffsetDirectional);
                var point1 = TypicalGeometricTasks.TwoStraightLinesIntersection(cylinderRelatedLineOffset, faceRelatedLineOffet);

                var point3 = TypicalGeometricTasks.TwoStraightLinesIntersection(facePointLineOffsetDirectional, cylinderRelatedLine);
                point3.Rounding = rounding.In_mm();

                // point1 is the crossing of the same two offset lines as intersectionPoint, so the
                // list ends at that corner. The middle point, on the cylinder-related line,
                // carries the radius.
                return new List<PipePathPoint> { point2, point3, point1 };
            }
        }
    }
}
