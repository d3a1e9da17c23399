/*
 * Models a shaft step shaped as a blind hole: a straight bore of Diameter running DiameterLength
 * that ends in a drill-point cone of angle ConeAngle. Its four dimensions are stored as parameters
 * on the owning ShaftStepInput and looked up by key on every access, so creating, copying and
 * deleting them all go through the owner's parameter list. The conversion constructors build this
 * step from another step kind on the same owner: they create parameters, copy the diameter, derive
 * ConeHeight and Length in RecalculateInput, then delete the source kind's own parameters.
 * IsReversed puts the cone at the left end instead of the right, and it decides which side
 * DiameterLeft/DiameterRight, the strength sections and the prototype points describe.
 */
using System;
using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Spline;
using TFlex.Model.Units;
using Point3D = TFlex.Model.Model3D.Geometry.Point3D;

namespace TFlex.Gears.Plugin.Shaft
{
    public class BlindHoleStepInput : ShaftStepInputBase
    {
        public override ShaftStepTypes Type => ShaftStepTypes.BlindHole;

        #region Параметры ступени

        /// <summary>
        /// Read from the owner's parameter collection on each access rather than cached, so it
        /// always reflects the value the owner currently holds under this key.
        /// </summary>
        public RealParameter Diameter
        {
            get
            {
                return ShaftInputParameters.GetParameter(ShaftGeometryParameters.BlindHoleStepDiameter, _ownerStep);
            }
        }
        
        /// <summary>
        /// Length of the straight bore only; RecalculateInput adds ConeHeight to it to get the
        /// step's overall Length.
        /// </summary>
        public RealParameter DiameterLength
        {
            get
            {
                return ShaftInputParameters.GetParameter(ShaftGeometryParameters.BlindHoleStepDiameterLength, _ownerStep);
            }
        }

        /// <summary>
        /// Derived value: RecalculateInput overwrites it from Diameter and ConeAngle, so setting it
        /// directly lasts only until the next recalculation.
        /// </summary>
        public RealParameter ConeHeight
        {
            get
            {
                return ShaftInputParameters.GetParameter(ShaftGeometryParameters.BlindHoleStepConeHeight, _ownerStep);
            }
        }

        /// <summary>
        /// Full included angle of the cone tip; RecalculateInput uses half of it.
        /// </summary>
        public RealParameter ConeAngle
        {
            get
            {
                return ShaftInputParameters.GetParameter(ShaftGeometryParameters.BlindHoleStepConeAngle, _ownerStep);
            }
        }

        #endregion
        /// <summary>
        /// False means bore on the left and cone at the right end; true mirrors that layout.
        /// </summary>
        public bool IsReversed { get; set; }

        /// <summary>
        /// The open end of the hole reports Diameter and the cone end reports FindConeDiameter, so
        /// which side gets which follows IsReversed.
        /// </summary>
        public override RealParameter DiameterLeft
        {
            get
            {
                if (!IsReversed)
                    return Diameter;

                return FindConeDiameter();
            }
        }

        public override RealParameter DiameterRight
        {
            get
            {
                if (!IsReversed)
                    return FindConeDiameter();

                return Diameter;
            }
        }


        private ConeGeometry _coneCalculator = new ConeGeometry();


        #region Initialize
        public BlindHoleStepInput()
        {
        }
        /// <summary>
        /// Attaches to the owner and creates the shared and blind-hole parameters with their
        /// defaults; Length is not derived here.
        /// </summary>
        public BlindHoleStepInput(ShaftStepInput owner) : base(owner)
        {
            InitializeParameters();
        }
        /// <summary>
        /// Replaces a step of another kind on the same owner without copying any of its values,
        /// then calls the source's RemoveParameters to delete its kind-specific parameters.
        /// </summary>
        public BlindHoleStepInput(ShaftStepInputBase owner) : base(owner.GetOwnerStep())
        {
            InitializeParameters();
            owner.RemoveParameters();
        }

        /// <summary>
        /// CreateParameters here also creates the shared parameters because it calls
        /// base.CreateParameters first. The hole diameter comes from the cone end named by
        /// ConeSide. The cone's parameters are removed last because they are still read above.
        /// </summary>
        public BlindHoleStepInput(ConeStepInput cone) : base(cone.GetOwnerStep())
        {
            CreateParameters();
            Assign(cone, copyParameters: true, isCopyLengthOnly: true);
            var diameter = cone.ConeSide == ConeSide.Left
                ? cone.ConeDiameterLeft
                : cone.ConeDiameterRight;
            Diameter.Assign(diameter, copyObject: true);
            // Rewrites ConeHeight and then Length = ConeHeight + DiameterLength, so any length
            // copied by the Assign call above does not survive.
            RecalculateInput();
            cone.RemoveParameters();
        }

        /// <summary>
        /// Same sequence as the cone conversion, using the multi-angular step's InternalDiameter as
        /// the hole diameter.
        /// </summary>
        public BlindHoleStepInput(MultAngularStepInput mult) : base(mult.GetOwnerStep())
        {
            CreateParameters();
            Assign(mult, copyParameters: true, isCopyLengthOnly: true);
            Diameter.Assign(mult.InternalDiameter, copyObject: true);
            RecalculateInput();
            mult.RemoveParameters();
        }

        /// <summary>
        /// Same sequence as the cone conversion, using the cylinder's Diameter.
        /// </summary>
        public BlindHoleStepInput(CylinderStepInput cyl) : base(cyl.GetOwnerStep())
        {
            CreateParameters();
            Assign(cyl, copyParameters: true, isCopyLengthOnly: true);
            Diameter.Assign(cyl.Diameter, copyObject: true);
            RecalculateInput();
            cyl.RemoveParameters();
        }

        /// <summary>
        /// The two-argument Assign resolves to this class's bevel-workpiece override, which copies
        /// nothing, so the defaults created just above feed RecalculateInput.
        /// </summary>
        public BlindHoleStepInput(BevelWorpieceStepInput bevelWorkpiece) : base(bevelWorkpiece.GetOwnerStep())
        {
            CreateParameters();
            Assign(bevelWorkpiece, copyParameters: true);
            RecalculateInput();
            bevelWorkpiece.RemoveParameters();
        }

        /// <summary>
        /// Unlike the conversion constructors, this leaves the cylinder's parameters in place.
        /// Assign copies its Diameter and Length, and RecalculateInput then replaces that Length
        /// with ConeHeight + DiameterLength.
        /// </summary>
        public BlindHoleStepInput(ShaftStepInput owner, CylinderStepInput cyl) : base(owner)
        {
            InitializeParameters();
            Assign(cyl, copyParameters: true);
            RecalculateInput();
        }

        /// <summary>
        /// Builds a step directly from coordinates and a diameter in millimetres. ConeHeight,
        /// ConeAngle and DiameterLength keep their defaults, and Length is not recalculated.
        /// </summary>
        internal BlindHoleStepInput(ShaftStepInput owner, double start, double end, double diam) : base(owner)
        {
            CreateParameters();
            StartCoordinate = start;
            EndCoordinate = end;
            Diameter.Load(diam);
        }
        #endregion

        #region Parameters

        /// <summary>
        /// Defaults are 10 mm diameter, 8 mm bore length, 5 mm cone height and 118 degrees. Without
        /// an owner step the parameters are built but added nowhere.
        /// </summary>
        public override void CreateParameters()
        {
            base.CreateParameters();
            var diameter = ShaftInputParameters.CreateParameter(10, StandardUnits.Length.Millimeter,
                ShaftGeometryParameters.BlindHoleStepDiameter, _ownerStep);
            var diameterLength = ShaftInputParameters.CreateParameter(8, StandardUnits.Length.Millimeter,
                ShaftGeometryParameters.BlindHoleStepDiameterLength, _ownerStep);
            var coneHeight = ShaftInputParameters.CreateParameter(5, StandardUnits.Length.Millimeter,
                ShaftGeometryParameters.BlindHoleStepConeHeight, _ownerStep);
            var coneAngle = ShaftInputParameters.CreateParameter(118, StandardUnits.Angle.Degree,
                ShaftGeometryParameters.BlindHoleStepConeAngle, _ownerStep);
            _ownerStep?.Parameters.AddNew(diameter, diameterLength, coneHeight, coneAngle);
        }



        /// <summary>
        /// Deletes only the four blind-hole keys. The shared step parameters stay for whichever
        /// step replaces this one; TerminateParameters removes both groups.
        /// </summary>
        public override void RemoveParameters()
        {
            var diskParameters = BlindHoleParameters();
            _ownerStep?.Parameters?.RemoveByTypes(_ownerStep, diskParameters);
        }

        public override void TerminateParameters()
        {
            base.RemoveParameters();
            RemoveParameters();
        }

        public override void InitializeParameters()
        {
            base.CreateParameters();
            CreateParameters();
        }
        #endregion

        #region Diameter calculation

        public override double GetDiameterAtAnyLength(double coordWithinStep, bool isCoordinateFromLeft = true)
        {
            throw new NotImplementedException();
        }

        public override double GetDiameterForToolOut(double coordWithinStep, bool isCoordinateFromLeft = true)
        {
            throw new NotImplementedException();
        }

        private RealParameter FindConeDiameter()
        {
            return new RealParameter(0, StandardUnits.Length.Millimeter);
        } 
        #endregion


        /// <summary>
        /// Profile point at the step start, with y as a radius (half of DiameterLeft), so its
        /// height depends on IsReversed.
        /// </summary>
        public override PipePathPoint GetLeftBasePoint()
        {
            return new PipePathPoint(StartCoordinate, DiameterLeft.In_mm() / 2, 0);
        }

        public override PipePathPoint GetRightBasePoint()
        {
            return new PipePathPoint(EndCoordinate, DiameterRight.In_mm() / 2, 0);
        }

        private ShaftGeometryParameters[] BlindHoleParameters()
        {
            return new[]
            {
                ShaftGeometryParameters.BlindHoleStepDiameter,
                ShaftGeometryParameters.BlindHoleStepDiameterLength,
                ShaftGeometryParameters.BlindHoleStepConeHeight,
                ShaftGeometryParameters.BlindHoleStepConeAngle,
            };
        }

        #region Assign

        protected override void Assign(CylinderStepInput cyl, bool copyParameters = true)
        {
            if (copyParameters)
            {
                Diameter.Assign(cyl.Diameter, copyObject: true);
                Length.Assign(cyl.Length, copyObject: true);
            }
        }

        protected override void Assign(ConeStepInput cone, bool copyParameters = true)
        {
            if (copyParameters)
            {
                Diameter.Assign(cone.DiameterLeft, copyObject: true);
                Length.Assign(cone.Length, copyObject: true);
            }
        }

        protected override void Assign(MultAngularStepInput mult, bool copyParameters = true)
        {
            if (copyParameters)
            {
                Diameter.Assign(mult.InternalDiameter, copyObject: true);
                Length.Assign(mult.Length, copyObject: true);
            }
        }

        protected override void Assign(BevelWorpieceStepInput bWork, bool copyParameters = true)
        {
        }

        protected override void Assign(DiskStepInput diskInput, bool copyParameters = true)
        {
            if (copyParameters)
            {
                Diameter.Assign(diskInput.Diameter, copyObject: true);
                Length.Assign(diskInput.Length,copyObject: true);
            }
        }

        protected override void Assign(BlindHoleStepInput blindHole, bool copyParameters = true)
        {
            if (copyParameters)
            {
                Diameter.Assign(blindHole.Diameter, copyObject: true);
                ConeHeight.Assign(blindHole.ConeHeight, copyObject: true);
                ConeAngle.Assign(blindHole.ConeAngle, copyObject: true);
                DiameterLength.Assign(blindHole.DiameterLength, copyObject: true);
            }
            IsReversed = blindHole.IsReversed;
        }

        protected override void Assign(CenterHoleStepInput centerHole, bool copyParameters = true)
        {
            IsReversed = centerHole.IsReversed;
        }

        #endregion

        /// <summary>
        /// The label sits at mid-step on the bore radius, whatever the orientation.
        /// </summary>
        internal override Point3D GetLabelBindingPoint()
        {
            var y = Diameter.In_mm() / 2;
            return new Point3D((StartCoordinate + EndCoordinate) / 2, y, 0);
        }

        /// <summary>
        /// Splits the step into a bore cylinder and a cone that takes ConeHeight at the end chosen
        /// by IsReversed. Example: start 0, end 20, ConeHeight 5, not reversed gives a cylinder
        /// 0–15 and a cone 15–20; reversed gives a cone 0–5 and a cylinder 5–20.
        /// </summary>
        internal override IEnumerable<ShaftSection> GetSectionForStrengthCalculation()
        {
            if (IsReversed)
            {
                yield return new ConeSection(leftDiameter: FindConeDiameter(),
                    rightDiameter: Diameter,
                    startCoordinate: StartCoordinate,
                    endCoordinate: StartCoordinate+ConeHeight.In_mm(),
                    this.StepLocation);
                yield return new CylinderSection(diameter: Diameter,
                    startCoord: StartCoordinate+ConeHeight.In_mm(),
                    endCoord: EndCoordinate,
                    location: this.StepLocation);
            }
            else
            {
                yield return new CylinderSection(diameter: Diameter,
                    startCoord: StartCoordinate,
                    endCoord: EndCoordinate - ConeHeight.In_mm(),
                    location: this.StepLocation);
                yield return new ConeSection(leftDiameter: Diameter,
                    rightDiameter: FindConeDiameter(),
                    startCoordinate:EndCoordinate-ConeHeight.In_mm(),
                    endCoordinate: EndCoordinate,
                    location: this.StepLocation);
            }
        }

        internal override PipePathPoint PointOnSide(ChamferInput cmfr, PipePathPoint basePoint)
        {
            return null;
        }

        internal override PipePathPoint PointOnEnd(ChamferInput cmfr, ShaftGeometryChecker.StepDimensionsResult checker,
            PipePathPoint basePoint)
        {
            return null;
        }

        /// <summary>
        /// Returns the one point where bore meets cone, at the bore radius. With start 0, end 20,
        /// ConeHeight 5 and Diameter 10 it is (15, 5), or (5, 5) when reversed.
        /// </summary>
        public override List<PipePathPoint> PointsForPrototypeBetweenEdges()
        {
            var points = new List<PipePathPoint>();
            if (IsReversed)
            {
                var basePoint = new PipePathPoint(StartCoordinate + ConeHeight.In_mm(), Diameter.In_mm() / 2, 0); 
                points.Add(basePoint);
            }
            else
            {
                var basePoint = new PipePathPoint(EndCoordinate - ConeHeight.In_mm(), Diameter.In_mm() / 2, 0);
                points.Add(basePoint);
            }
            return points;
        }

        /// <summary>
        /// Cone height comes from the included angle: height = (D/2) / tan(angle/2). With D = 10 mm
        /// and angle 90°, that is 5 / tan 45° = 5 mm, and Length becomes 5 + DiameterLength, e.g. 5
        /// + 8 = 13 mm. This must run after Diameter, ConeAngle or DiameterLength change, or Length
        /// goes stale.
        /// </summary>
        public override void RecalculateInput()
        {

            var height = Diameter.In_mm() / 2 / Math.Tan(ConeAngle.In_Rad() / 2);
            ConeHeight.Assign(new RealParameter(height,StandardUnits.Length.Millimeter),copyObject: false);
            var lenght = new RealParameter(ConeHeight.In_mm() + DiameterLength.In_mm(), StandardUnits.Length.Millimeter);
            Length.Assign(lenght, copyObject: false);
        }

        /// <summary>
        /// Asking for BlindHole returns this same instance. Every other listed kind is built from
        /// this step by that kind's constructor, and unknown kinds throw NotSupportedException.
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
                    return this;
                case ShaftStepTypes.CenterHoleStepInput:
                    return new CenterHoleStepInput(this);
                default:
                    throw new NotSupportedException(string.Format("Casting CylinderStepInput to {0} is not supported", newType));
            }
        }

        /// <summary>
        /// Chooses IsReversed from the neighbours. A neighbour matches when its diameter on the
        /// side facing this step is zero within DoublesAreEqual tolerance; a missing owner or
        /// neighbour never matches. The result stays false if the next step's left side matches. It
        /// becomes true only when that check fails and the previous step's right side matches.
        /// </summary>
        public void UpdateReverseOnCreate()
        {

            bool stepValid(ShaftStepInputBase item, EditedEdge edge)
            {
                if (item == null)
                {
                    return false;
                }

                var side = edge == EditedEdge.Left ?
                    item.DiameterLeft.In_mm() :
                    item.DiameterRight.In_mm();

                return Utils.DoublesAreEqual(side, 0);
            }

            var owner = this._ownerStep;
            // Reset first so that a value copied in earlier does not survive when neither rule
            // applies.
            this.IsReversed = false;
            if (stepValid(owner?.Next?.Body, EditedEdge.Left))
            {
                this.IsReversed = false;
                return;
            }

            if (stepValid(owner?.Next?.Body, EditedEdge.Left)==false
                && stepValid(owner?.Previous?.Body, EditedEdge.Right))
            {
                this.IsReversed = true;
            }

        }

    }
}
