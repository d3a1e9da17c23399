/*
 * Models a disk-shaped shaft step: the cylinder it inherits from CylinderStepInput, with an
 * optional angled groove cut into each face. Each groove is an AngledRectangle. Its depth, angle
 * and inner and outer diameters are owner parameters found by side-specific keys, and it holds two
 * edge elements, at the inner and outer groove diameters, that can be plain, rounded or chamfered.
 * While Mirrored is set, RightSlot hands back the left groove, so both faces share the left
 * dimensions and edges. The grooves are emitted as profile points before the left face and after
 * the right face, and are left out when their depth is zero or they are narrower than the
 * neighbouring step.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Model2D;
using TFlex.Model.Units;
using Point3D = TFlex.Model.Model3D.Geometry.Point3D;

namespace TFlex.Gears.Plugin.Shaft
{
    public class DiskStepInput : CylinderStepInput
    {
        public AngledRectangle LeftSlot { get; set; }

        /// <summary>
        /// Backing store for the right groove. Most reads go through RightSlot, but Assign and
        /// UpdateReferences reach the stored right groove directly even while mirrored.
        /// </summary>
        private AngledRectangle _rightSlot { get; set; }
        /// <summary>
        /// The getter returns LeftSlot while Mirrored, but the setter always writes the backing
        /// field, so a value set while mirrored becomes visible only after Mirrored is cleared.
        /// </summary>
        public AngledRectangle RightSlot
        {
            get
            {
                if (Mirrored)
                    return LeftSlot;
                else
                    return _rightSlot;
            }
            set => _rightSlot = value;
        }
        public bool Mirrored { get; set; }

        public override ShaftStepTypes Type => ShaftStepTypes.DiskStepInput;

        #region Initialize
        /// <summary>
        /// The slots are bound to this instance here; UpdateReferences later rebuilds them against
        /// the owner's step and keeps their edge objects.
        /// </summary>
        public DiskStepInput()
        {
            LeftSlot = new LeftAngledRectangle(this);
            _rightSlot = new RightAngledRectangle(this);
        }

        /// <summary>
        /// The slots are created after the parameters and the owner are in place, because each slot
        /// captures the owner step from this instance when it is built.
        /// </summary>
        public DiskStepInput(ShaftStepInput owner) : base(owner)
        {
            InitializeParameters();
            LeftSlot = new LeftAngledRectangle(this);
            _rightSlot = new RightAngledRectangle(this);
        }

        /// <summary>
        /// Converts a cone step: create parameters, copy the length, take the diameter from the
        /// cone end named by ConeSide, recalculate, then delete the cone's own parameters. The
        /// slots come last so they bind to the owner step.
        /// </summary>
        public DiskStepInput(ConeStepInput cone) : base(cone.GetOwnerStep())
        {
            CreateParameters();
            Assign(cone, copyParameters: true, isCopyLengthOnly: true);
            var diameter = cone.ConeSide == ConeSide.Left
                ? cone.ConeDiameterLeft
                : cone.ConeDiameterRight;
            // Replaces the 100 mm that CreateParameters just wrote into Diameter.
            Diameter.Assign(diameter, copyObject: true);
            RecalculateInput();
            cone.RemoveParameters();
            LeftSlot = new LeftAngledRectangle(this);
            _rightSlot = new RightAngledRectangle(this);
        }

        public DiskStepInput(MultAngularStepInput mult) : base(mult.GetOwnerStep())
        {
            CreateParameters();
            Assign(mult, copyParameters: true, isCopyLengthOnly: true);
            Diameter.Assign(mult.InternalDiameter, copyObject: true);
            RecalculateInput();
            mult.RemoveParameters();
            LeftSlot = new LeftAngledRectangle(this);
            _rightSlot = new RightAngledRectangle(this);
        }

        /// <summary>
        /// Same sequence as the cone conversion, except that the cylinder's parameters are not
        /// removed.
        /// </summary>
        public DiskStepInput(CylinderStepInput cyl) : base(cyl.GetOwnerStep())
        {
            CreateParameters();
            Assign(cyl, copyParameters: true, isCopyLengthOnly: true);
            Diameter.Assign(cyl.Diameter, copyObject: true);
            RecalculateInput();
            LeftSlot = new LeftAngledRectangle(this);
            _rightSlot = new RightAngledRectangle(this);
        }
        /// <summary>
        /// BlindHoleStepInput.ConvertTo reaches this overload. It creates no parameters and copies
        /// no values; it only builds fresh slots.
        /// </summary>
        public DiskStepInput(ShaftStepInputBase shaftStepInputBase) : base(shaftStepInputBase.GetOwnerStep())
        {
            LeftSlot = new LeftAngledRectangle(this);
            _rightSlot = new RightAngledRectangle(this);
        }
        #endregion

        /// <summary>
        /// Converts both edge elements of one groove to the given edge kind. A Right request is
        /// ignored while Mirrored, because RightSlot is then LeftSlot and converting it would
        /// change the left groove.
        /// </summary>
        internal void CastSlotEdges(EditedEdge side, EdgeElements type)
        {
            if (side == EditedEdge.Right && Mirrored)
                return;

            var slot = side == EditedEdge.Left ? LeftSlot : RightSlot;
            slot.InnerDiameterEdge = slot.InnerDiameterEdge.ConvertTo(type);
            slot.OuterDiameterEdge = slot.OuterDiameterEdge.ConvertTo(type);
        }

        #region Assigns
        /// <summary>
        /// Все то же самое в этих методах из Assign
        /// потому что DiskStepInput потомок от CylinderStepInput
        /// и хотя этот класс немного сложнее
        /// в него переходят 99% свойств, поэтому я запихнул преоразование в ConvertTo и наследник использует его
        /// </summary>
        protected override void Assign(CylinderStepInput cyl, bool copyParameters = true)
        {
        }

        protected override void Assign(ConeStepInput cone, bool copyParameters = true)
        {
        }

        protected override void Assign(MultAngularStepInput cyl, bool copyParameters = true)
        {
        }

        protected override void Assign(BevelWorpieceStepInput bWork, bool copyParameters = true)
        {
        }

        /// <summary>
        /// Copies the mirroring flag and both grooves' edges. It uses the stored right groove on
        /// both sides, so the right edges are copied even when either disk is mirrored. Groove
        /// dimensions live on the owner and are not copied here.
        /// </summary>
        protected override void Assign(DiskStepInput diskInput, bool copyParameters = true)
        {
            Mirrored = diskInput.Mirrored;
            LeftSlot.Assign(diskInput.LeftSlot);
            _rightSlot.Assign(diskInput._rightSlot);
        }
        #endregion

        /// <summary>
        /// Once the base has re-pointed this step at the owner, each non-null slot is rebuilt so
        /// that its captured owner step is taken from this step again. The existing edge objects
        /// are carried into the new slots and then re-pointed themselves.
        /// </summary>
        public override void UpdateReferences(ShaftStepInput owner)
        {
            base.UpdateReferences(owner);
            if (LeftSlot != null)
                LeftSlot = new LeftAngledRectangle(this) { OuterDiameterEdge = LeftSlot.OuterDiameterEdge, InnerDiameterEdge = LeftSlot.InnerDiameterEdge };
            if (_rightSlot != null)
                _rightSlot = new RightAngledRectangle(this) { OuterDiameterEdge = _rightSlot.OuterDiameterEdge, InnerDiameterEdge = _rightSlot.InnerDiameterEdge };
            LeftSlot?.InnerDiameterEdge?.UpdateReferences(owner);
            LeftSlot?.OuterDiameterEdge?.UpdateReferences(owner);
            RightSlot?.InnerDiameterEdge?.UpdateReferences(owner);
            RightSlot?.OuterDiameterEdge?.UpdateReferences(owner);
        }

        /// <summary>
        /// Recalculates the cylinder first, then each groove edge, so the edges are updated after
        /// the step values.
        /// </summary>
        public override void RecalculateInput()
        {
            base.RecalculateInput();
            LeftSlot?.InnerDiameterEdge?.RecalculateInput();
            LeftSlot?.OuterDiameterEdge?.RecalculateInput();
            RightSlot?.InnerDiameterEdge?.RecalculateInput();
            RightSlot?.OuterDiameterEdge?.RecalculateInput();
        }

        /// <summary>
        /// Builds the right groove outline at EndCoordinate. d is the outer diameter widened by the
        /// groove angle over the depth, d = outer + 2·tan(angle)·depth, and d01 narrows the inner
        /// diameter the same way. Example: outer 80, inner 50, depth 10, angle 1° gives tan ≈
        /// 0.01746, so d ≈ 80.35 and d01 ≈ 49.65, and the points lie at radii ≈ 40.17 and ≈ 24.83.
        /// Returns null for zero depth or when d is below the next step's left diameter.
        /// </summary>
        public override List<PipePathPoint> PointsForPrototypeAfterRightEdge()
        {
            var points = new List<PipePathPoint>();
            var d10 = RightSlot.Depth.In_mm();
            if (Utils.DoublesAreEqual(d10, 0))
                return null;
            var d11 = RightSlot.InnerDiameter.In_mm();
            var d12 = RightSlot.OuterDiameter.In_mm();
            var a3 = RightSlot.Angle.In_Rad();
            var d = d12 + 2 * (Math.Tan(a3) * d10);
            var d01 = d11 - 2 * (Math.Tan(a3) * d10);
            var next = _ownerStep.Next;
            // With no next step there is nothing to compare against, so the groove is always
            // emitted.
            if (next != null)
            {
                var diameterLeft = next.Body.DiameterLeft.In_mm();
                if (d < diameterLeft)
                    return null;
            }

            points.Add(new PipePathPoint(EndCoordinate, d / 2, 0));
            // While mirrored, these are the left groove's edges, tagged Left. They are switched to
            // Right here so they produce right-face geometry, then switched back below so the left
            // groove is unchanged afterwards.
            if (Mirrored)
            {
                RightSlot.InnerDiameterEdge.EdgeSide = EditedEdge.Right;
                RightSlot.OuterDiameterEdge.EdgeSide = EditedEdge.Right;
            }
            // The order runs from outer radius to inner: outer edge, inner edge, then the narrowed
            // inner point.
            points.AddRange(RightSlot.OuterDiameterEdge.PointsForPrototype());
            points.AddRange(RightSlot.InnerDiameterEdge.PointsForPrototype());
            points.Add(new PipePathPoint(EndCoordinate, d01 / 2, 0));
            if (Mirrored)
            {
                RightSlot.InnerDiameterEdge.EdgeSide = EditedEdge.Left;
                RightSlot.OuterDiameterEdge.EdgeSide = EditedEdge.Left;
            }
            return points;
        }

        /// <summary>
        /// Mirror of the right-face version. It starts at the narrowed inner radius, runs through
        /// the inner edge and then the outer edge, and ends at the widened outer radius. The check
        /// is against the previous step's right diameter.
        /// </summary>
        public override List<PipePathPoint> PointsForPrototypeBeforeLeftEdge()
        {
            var points = new List<PipePathPoint>();
            var d10 = LeftSlot.Depth.In_mm();
            if (Utils.DoublesAreEqual(d10, 0))
                return null;
            var d11 = LeftSlot.InnerDiameter.In_mm();
            var d12 = LeftSlot.OuterDiameter.In_mm();
            var a3 = LeftSlot.Angle.In_Rad();
            var d = d12 + 2 * (Math.Tan(a3) * d10);
            var d01 = d11 - 2 * (Math.Tan(a3) * d10);

            var previous = _ownerStep.Previous;
            if (previous != null)
            {
                var diameterRight = previous.Body.DiameterRight.In_mm();
                if (d < diameterRight)
                    return null;
            }

            points.Add(new PipePathPoint(StartCoordinate, d01 / 2, 0));
            points.AddRange(LeftSlot.InnerDiameterEdge.PointsForPrototype());
            points.AddRange(LeftSlot.OuterDiameterEdge.PointsForPrototype());
            points.Add(new PipePathPoint(StartCoordinate, d / 2, 0));
            return points;
        }

        /// <summary>
        /// The label sits at mid-length on the disk's outer radius.
        /// </summary>
        internal override Point3D GetLabelBindingPoint()
        {
            var x = StartCoordinate + Length.In_mm() / 2;
            var y = Diameter.In_mm() / 2;
            return new Point3D(x, y, 0);
        }

        #region Parameters
        /// <summary>
        /// Without an owner step it does nothing at all, not even the cylinder parameters.
        /// Otherwise it adds eight groove parameters, with defaults on each side of angle 1°, depth
        /// 10 mm, inner 50 mm and outer 80 mm, and sets Diameter to 100 mm.
        /// </summary>
        public override void CreateParameters()
        {
            if (_ownerStep == null)
                return;

            base.CreateParameters();
            var angleLeft = ShaftInputParameters.CreateParameter(1, StandardUnits.Angle.Degree,
                ShaftGeometryParameters.AngleLeftDiskForm, _ownerStep);
            var angleRight = ShaftInputParameters.CreateParameter(1, StandardUnits.Angle.Degree,
                ShaftGeometryParameters.AngleRightDiskForm, _ownerStep);
            var depthLeft = ShaftInputParameters.CreateParameter(10, StandardUnits.Length.Millimeter,
                ShaftGeometryParameters.DepthLeftDiskForm, _ownerStep);
            var depthRight = ShaftInputParameters.CreateParameter(10, StandardUnits.Length.Millimeter,
                ShaftGeometryParameters.DepthRightDiskForm, _ownerStep);
            var diameterInnerLeft = ShaftInputParameters.CreateParameter(50, StandardUnits.Length.Millimeter,
                ShaftGeometryParameters.InnerDiameterLeftDiskForm, _ownerStep);
            var diameterInnerRight = ShaftInputParameters.CreateParameter(50, StandardUnits.Length.Millimeter,
                ShaftGeometryParameters.InnerDiameterRightDiskForm, _ownerStep);
            var diameterOuterLeft = ShaftInputParameters.CreateParameter(80, StandardUnits.Length.Millimeter,
                ShaftGeometryParameters.OuterDiameterLeftDiskForm, _ownerStep);
            var diameterOuterRight = ShaftInputParameters.CreateParameter(80, StandardUnits.Length.Millimeter,
                ShaftGeometryParameters.OuterDiameterRightDiskForm, _ownerStep);
            _ownerStep?.Parameters.AddNew(angleLeft,
                angleRight,
                depthLeft,
                depthRight,
                diameterInnerLeft,
                diameterInnerRight,
                diameterOuterLeft,
                diameterOuterRight);
            Diameter.Assign(new RealParameter(100, StandardUnits.Length.Millimeter), copyObject: false);
        }
        /// <summary>
        /// Deletes only the groove keys; the cylinder's parameters stay unless TerminateParameters
        /// is called.
        /// </summary>
        public override void RemoveParameters()
        {
            var disksParameters = DiskParameters();
            _ownerStep?.Parameters?.RemoveByTypes(_ownerStep, disksParameters);
        }

        private ShaftGeometryParameters[] DiskParameters()
        {
            return new[]
            {
                ShaftGeometryParameters.AngleLeftDiskForm,
                ShaftGeometryParameters.AngleRightDiskForm,
                ShaftGeometryParameters.AngleRightDiskForm,
                ShaftGeometryParameters.DepthLeftDiskForm,
                ShaftGeometryParameters.DepthRightDiskForm,
                ShaftGeometryParameters.InnerDiameterLeftDiskForm,
                ShaftGeometryParameters.InnerDiameterRightDiskForm,
                ShaftGeometryParameters.OuterDiameterLeftDiskForm,
                ShaftGeometryParameters.OuterDiameterRightDiskForm,
            };
        }

        /// <summary>
        /// base.RemoveParameters here is the cylinder's version, so this removes the cylinder
        /// parameters first and then the groove keys.
        /// </summary>
        public override void TerminateParameters()
        {
            base.RemoveParameters();
            RemoveParameters();
        }
        #endregion

        /// <summary>
        /// Unlike BlindHoleStepInput, asking for this step's own kind still builds a new instance
        /// rather than returning this.
        /// </summary>
        public override ShaftStepInputBase ConvertTo(ShaftStepTypes newType)
        {
            switch (newType)
            {
                case ShaftStepTypes.Cylinder:
                    return new CylinderStepInput(this);
                case ShaftStepTypes.Cone:
                    return new ConeStepInput(this);
                case ShaftStepTypes.Mult:
                    return new MultAngularStepInput(this);
                case ShaftStepTypes.BevelWorpieceStepInput:
                    return new BevelWorpieceStepInput(this);
                case ShaftStepTypes.DiskStepInput:
                    return new DiskStepInput(this);
                case ShaftStepTypes.BlindHole:
                    return new BlindHoleStepInput(this);
                case ShaftStepTypes.CenterHoleStepInput:
                    return new CenterHoleStepInput(this);
                default:
                    throw new NotSupportedException(string.Format("Casting CylinderStepInput to {0} is not supported", newType));
            }
        }

        #region AngledRectange
        /// <summary>
        /// Holds one groove on a disk face. Its dimensions are not stored: the abstract getters
        /// resolve the side-specific owner parameters through _ownerStep, and only the two edge
        /// elements are held as state. XmlInclude lets XmlSerializer handle both concrete
        /// subclasses wherever an AngledRectangle is declared.
        /// </summary>
        [XmlInclude(typeof(LeftAngledRectangle))]
        [XmlInclude(typeof(RightAngledRectangle))]
        public abstract class AngledRectangle
        {
            /// <summary>
            /// Captured once at construction and null for the parameterless constructor.
            /// DiskStepInput.UpdateReferences rebuilds the slot rather than updating this field.
            /// </summary>
            protected ShaftStepInput _ownerStep;
            public abstract RealParameter OuterDiameter { get; }
            public abstract RealParameter InnerDiameter { get; }
            public abstract RealParameter Depth { get; }
            public abstract RealParameter Angle { get; }
            public EdgeElementInputBase OuterDiameterEdge { get; set; }
            public EdgeElementInputBase InnerDiameterEdge { get; set; }

            public AngledRectangle() { }
            public AngledRectangle(DiskStepInput owner) => _ownerStep = owner.GetOwnerStep();
            /// <summary>
            /// The base version copies nothing; subclasses copy the edges.
            /// </summary>
            public virtual void Assign(AngledRectangle other) { }

            /// <summary>
            /// Replaces both edges with new elements of the requested kind for the given side,
            /// bound to _ownerStep. Any other EdgeElements value leaves the current edges as they
            /// are.
            /// </summary>
            protected void AssignEdgeWithCast(EdgeElements type, EditedEdge side)
            {
                switch (type)
                {
                    case EdgeElements.DiskStepNoEdge:
                        OuterDiameterEdge = new DiskStepNoEdgeInput(DiskStepEdgeLocation.OuterDiameterGroove, _ownerStep, side);
                        InnerDiameterEdge = new DiskStepNoEdgeInput(DiskStepEdgeLocation.InnerDiameterGroove, _ownerStep, side);
                        break;
                    case EdgeElements.DiskStepRounding:
                        OuterDiameterEdge = new DiskStepRoundingInput(DiskStepEdgeLocation.OuterDiameterGroove, _ownerStep, side);
                        InnerDiameterEdge = new DiskStepRoundingInput(DiskStepEdgeLocation.InnerDiameterGroove, _ownerStep, side);
                        break;
                    case EdgeElements.DiskStepChamfer:
                        OuterDiameterEdge = new DiskStepChamferInput(DiskStepEdgeLocation.OuterDiameterGroove, _ownerStep, side);
                        InnerDiameterEdge = new DiskStepChamferInput(DiskStepEdgeLocation.InnerDiameterGroove, _ownerStep, side);
                        break;
                }
            }
        }

        public class LeftAngledRectangle : AngledRectangle
        {
            public override RealParameter OuterDiameter => ShaftInputParameters.GetParameter(ShaftGeometryParameters.OuterDiameterLeftDiskForm, _ownerStep);
            public override RealParameter InnerDiameter => ShaftInputParameters.GetParameter(ShaftGeometryParameters.InnerDiameterLeftDiskForm, _ownerStep);
            public override RealParameter Depth => ShaftInputParameters.GetParameter(ShaftGeometryParameters.DepthLeftDiskForm, _ownerStep);
            public override RealParameter Angle => ShaftInputParameters.GetParameter(ShaftGeometryParameters.AngleLeftDiskForm, _ownerStep);
            /// <summary>
            /// The edges are created while _ownerStep is still null.
            /// </summary>
            public LeftAngledRectangle()
            {
                OuterDiameterEdge = new DiskStepNoEdgeInput(DiskStepEdgeLocation.OuterDiameterGroove, _ownerStep, EditedEdge.Left);
                InnerDiameterEdge = new DiskStepNoEdgeInput(DiskStepEdgeLocation.InnerDiameterGroove, _ownerStep, EditedEdge.Left);
            }
            public LeftAngledRectangle(DiskStepInput owner) : base(owner)
            {
                OuterDiameterEdge = new DiskStepNoEdgeInput(DiskStepEdgeLocation.OuterDiameterGroove, _ownerStep, EditedEdge.Left);
                InnerDiameterEdge = new DiskStepNoEdgeInput(DiskStepEdgeLocation.InnerDiameterGroove, _ownerStep, EditedEdge.Left);
            }

            /// <summary>
            /// Takes the edge kind from the other groove's inner edge and recreates both edges as
            /// that kind on the Left side, so each Assign below copies into an element of matching
            /// kind.
            /// </summary>
            public override void Assign(AngledRectangle other)
            {
                base.Assign(other);
                AssignEdgeWithCast(other.InnerDiameterEdge.Type, EditedEdge.Left);
                OuterDiameterEdge.Assign(other.OuterDiameterEdge);
                InnerDiameterEdge.Assign(other.InnerDiameterEdge);
            }
        }

        public class RightAngledRectangle : AngledRectangle
        {
            public override RealParameter OuterDiameter => ShaftInputParameters.GetParameter(ShaftGeometryParameters.OuterDiameterRightDiskForm, _ownerStep);
            public override RealParameter InnerDiameter => ShaftInputParameters.GetParameter(ShaftGeometryParameters.InnerDiameterRightDiskForm, _ownerStep);
            public override RealParameter Depth => ShaftInputParameters.GetParameter(ShaftGeometryParameters.DepthRightDiskForm, _ownerStep);
            public override RealParameter Angle => ShaftInputParameters.GetParameter(ShaftGeometryParameters.AngleRightDiskForm, _ownerStep);
            public RightAngledRectangle()
            {
                OuterDiameterEdge = new DiskStepNoEdgeInput(DiskStepEdgeLocation.OuterDiameterGroove, _ownerStep, EditedEdge.Right);
                InnerDiameterEdge = new DiskStepNoEdgeInput(DiskStepEdgeLocation.InnerDiameterGroove, _ownerStep, EditedEdge.Right);
            }
            public RightAngledRectangle(DiskStepInput owner) : base(owner)
            {
                OuterDiameterEdge = new DiskStepNoEdgeInput(DiskStepEdgeLocation.OuterDiameterGroove, _ownerStep, EditedEdge.Right);
                InnerDiameterEdge = new DiskStepNoEdgeInput(DiskStepEdgeLocation.InnerDiameterGroove, _ownerStep, EditedEdge.Right);
            }
            /// <summary>
            /// Same as the left version, but the recreated edges are on the Right side.
            /// </summary>
            public override void Assign(AngledRectangle other)
            {
                base.Assign(other);
                AssignEdgeWithCast(other.InnerDiameterEdge.Type, EditedEdge.Right);
                OuterDiameterEdge.Assign(other.OuterDiameterEdge);
                InnerDiameterEdge.Assign(other.InnerDiameterEdge);
            }
        }
        #endregion
    }
}
