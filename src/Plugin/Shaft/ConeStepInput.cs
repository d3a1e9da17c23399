/*
 * Models one conical step of a shaft. Its left diameter, right diameter and cone angle are not
 * held in fields: they are parameters stored on the owning step and looked up by type, while the
 * length comes from the base class. RecalculateInput keeps the angle and the taper ratio in step,
 * copies neighbour diameters when asked to, and then derives the missing quantity through
 * ConeGeometry, using the method that ConeEnter selects. The constructors that convert from other
 * step kinds create the cone parameters, copy a diameter, recalculate, and only then remove the
 * source step's parameters. The geometry queries read these parameters in millimetres and degrees.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Spline;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
    public class ConeStepInput : ShaftStepInputBase
    {
        public override ShaftStepTypes Type
        {
            get { return ShaftStepTypes.Cone; }
        }

        /// <summary>
        /// Routes the base class's left and right diameters to the cone-specific parameters, so
        /// shared base code sees the two ends of the cone.
        /// </summary>
        public override RealParameter DiameterLeft
        {
            get { return ConeDiameterLeft; }
        }

        public override RealParameter DiameterRight
        {
            get { return ConeDiameterRight; }
        }

        /// <summary>
        /// Диаметр конуса.
        /// </summary>
        public RealParameter ConeDiameterRight
        {
            get { 
	            // Each getter looks up the parameter on the owner step by type every time, so it
	            // returns whatever value is stored there now.
	            return ShaftInputParameters.GetParameter(
		            ShaftGeometryParameters.DiameterConeRight , _ownerStep);
            }
        }

        /// <summary>
        /// Диаметр конуса слева.
        /// </summary>
        public RealParameter ConeDiameterLeft
        {
            get {
	            return
		            ShaftInputParameters.GetParameter(
			            ShaftGeometryParameters.DiamterConeLeft, _ownerStep);
            }
        }

        /// <summary>
        /// Угол конуса.
        /// </summary>
        public RealParameter Angle
        {
            get {
	            return
		            ShaftInputParameters.GetParameter(
			            ShaftGeometryParameters.ConeAngle, _ownerStep);
            }
        }

        /// <summary>
        /// Selects which of the four Calculate methods RecalculateInput runs, and so which quantity
        /// is derived from the others.
        /// </summary>
        public ConeEnter ConeEnter { get; set; }

        /// <summary>
        /// Set by CheckConeSide from the two diameters, and passed to ConeGeometry when only one
        /// diameter is known.
        /// </summary>
        public ConeSide ConeSide { get; set; }

        /// <summary>
        /// When true, RecalculateInput overwrites the left diameter with the previous step's right
        /// diameter.
        /// </summary>
        public bool IsLeftDiameterEqualToNear { get; set; }

        public bool IsRightDiameterEqualToNear { get; set; }

        /// <summary>
        /// Ratio Numerator:Divider, 1:5 by default; UsedAsMainInput decides whether it drives the
        /// angle or follows it.
        /// </summary>
        public Taper TaperValue { get; set; } = new Taper();

        /// <summary>
        /// Shared calculator whose results are overwritten on each call, so every caller reads its
        /// output right after its own calculation.
        /// </summary>
        private readonly ConeGeometry _coneCalculator = new ConeGeometry();

        public class Taper
        {
            public DoubleParameter Numerator  { get; set; } = new DoubleParameter(1d);

            public DoubleParameter Divider  { get; set; } = new DoubleParameter(5d);

            public bool UsedAsMainInput { get; set; }

            /// <summary>
            /// Computes the divider from the angle in radians and the current Numerator, then
            /// stores the ratio in the form 1:divider.
            /// </summary>
            internal void SetByAngle(RealParameter angle)
            {
	            var a = angle.In_Rad();
                var divider = ConeGeometry.TaperDividerByAngle(a, Numerator);

                Numerator.Set(1d);
                Divider.Set(divider);
            }

            internal RealParameter GetAngle()
            {
                // For the default 1:5 ratio, 0.2 is passed here; the result is wrapped as degrees.
                var angleRad = ConeGeometry.AngleDegByTaperDivider(Numerator / Divider);
                return new RealParameter(angleRad, StandardUnits.Angle.Degree);
            }

            internal void Assign(Taper other, bool withReferences)
            {
                Numerator.Assign(other.Numerator, withReferences);
                Divider.Assign(other.Divider, withReferences);
            }
        }
        
        /// <summary>
        /// With no owner step, CreateParameters returns early, so no cone parameters are
        /// registered.
        /// </summary>
        internal ConeStepInput()
        {
	        InitializeParameters();
        }

        internal ConeStepInput(ShaftStepInput owner) : base(owner)
        {
            InitializeParameters();
            RecalculateInput();
        }

        /// <summary>
        /// The cylinder's parameters are removed last, because its diameter has to stay readable
        /// until it has been copied. The diameter goes to the left end when ConeSide is Left and to
        /// the right end otherwise; the other diameter is then derived from the height and angle.
        /// </summary>
        internal ConeStepInput(CylinderStepInput cyl) : base(cyl.GetOwnerStep())
        {
            CreateParameters();
            Assign(cyl, true, true);
            ConeEnter = ConeEnter.Diamter1HeightAngle;
            if (ConeSide == ConeSide.Left)//если конус идёт на убывание, то тот диаметр цилиндра, который к краю идёт
                ConeDiameterLeft.Assign(cyl.Diameter);
            else
                ConeDiameterRight.Assign(cyl.Diameter);
            RecalculateInput();
            cyl.RemoveParameters();
        }

        /// <summary>
        /// The Assign overload used here ignores the workpiece and sets both diameters to 50 mm
        /// before recalculating.
        /// </summary>
        public ConeStepInput(BevelWorpieceStepInput bevelWorkpiece)
        : base(bevelWorkpiece.GetOwnerStep())
        {
            CreateParameters();
            Assign(bevelWorkpiece, true);
            RecalculateInput();
            bevelWorkpiece.RemoveParameters();
        }

        /// <summary>
        /// Works like the cylinder conversion, using the internal diameter of the multi-angular
        /// step.
        /// </summary>
        internal ConeStepInput(MultAngularStepInput mult) : base(mult.GetOwnerStep())
        {
            CreateParameters();
            Assign(mult, true, true);
            ConeEnter = ConeEnter.Diamter1HeightAngle;
            if (ConeSide == ConeSide.Left)//если конус идёт на убывание, то тот диаметр цилиндра, который к краю идёт
                ConeDiameterLeft.Assign(mult.InternalDiameter);
            else
                ConeDiameterRight.Assign(mult.InternalDiameter);
            RecalculateInput();
            mult.RemoveParameters();
        }

        /// <summary>
        /// Copy on the same owner step: base and cone parameters are initialized, every value is
        /// copied, and then the values are recalculated.
        /// </summary>
        internal ConeStepInput(ConeStepInput cone) : base(cone.GetOwnerStep())
        {
            InitializeParameters();
            Assign(cone);
            RecalculateInput();
        }

        /// <summary>
        /// Copies values onto another owner without recalculating, so the derived quantities stay
        /// as they were copied.
        /// </summary>
        internal ConeStepInput(ShaftStepInput owner, ConeStepInput cone) : base(owner)
        {
            InitializeParameters();
            Assign(cone, true);
        }

        /// <summary>
        /// Works like the cylinder conversion, using the blind hole's diameter.
        /// </summary>
        internal ConeStepInput(BlindHoleStepInput blindHole) : base(blindHole.GetOwnerStep())
        {
            CreateParameters();
            Assign(blindHole, true, true);
            ConeEnter = ConeEnter.Diamter1HeightAngle;
            if (ConeSide == ConeSide.Left)
                ConeDiameterLeft.Assign(blindHole.Diameter);
            else
                ConeDiameterRight.Assign(blindHole.Diameter);
            RecalculateInput();
            blindHole.RemoveParameters();
        }

        /// <summary>
        /// Copies no values, so the cone keeps the defaults from CreateParameters: an angle of 2°
        /// and diameters of 0 mm.
        /// </summary>
        public ConeStepInput(CenterHoleStepInput centerHole) : base(centerHole.GetOwnerStep())
        {
            CreateParameters();
            RecalculateInput();
            centerHole.RemoveParameters();
        }

        /// <summary>
        /// The base parameter types followed by the three cone types.
        /// </summary>
        public override ShaftGeometryParameters[] AllParameterTypes()
        {
	        var parameters = new List<ShaftGeometryParameters>();
	        parameters.AddRange(base.AllParameterTypes());
	        parameters.AddRange(ConeParameters());
	        return parameters.ToArray();
        }
        
        internal override IEnumerable<ShaftSection> GetSectionForStrengthCalculation()
        {
            yield return new ConeSection(this);
        }
        
        /// <summary>
        /// Computes the diameter at half the length from the left diameter and the angle; the point
        /// lies at the middle coordinate, at that radius.
        /// </summary>
        internal override Point3D GetLabelBindingPoint()
        {
	        _coneCalculator.CalculateByDiameter1HeigthAndAngle(
		        DiameterLeft.In_mm(),
		        Length.In_mm() / 2d,
		        Angle.In_deg(),
		        ConeSide);

	        var radius = _coneCalculator.Diameter2 / 2d;
	        var point = new Point3D((StartCoordinate + EndCoordinate) / 2d, radius, 0);

	        return point;
        }

        /// <summary>
        /// Derives the angle, converts it from degrees into the angle parameter's own unit, and
        /// then updates ConeSide from the diameters.
        /// </summary>
        private void CalculateByDiametersAndHeiht()
        {
            var d1 = ConeDiameterLeft.In_mm();
            var d2 = ConeDiameterRight.In_mm();
            var h = Length.In_mm();

            _coneCalculator.CalculateByDiametersAndHeight(d1, d2, h);
            Angle.Value = Unit.Convert(StandardUnits.Angle.Degree, Angle.Unit, _coneCalculator.Angle);
            CheckConeSide();
        }

        /// <summary>
        /// Derives the length in millimetres, converts it into the length parameter's unit, and
        /// then updates ConeSide.
        /// </summary>
        private void CalculateByDiametersAndAngle()
        {
            var d1 = ConeDiameterLeft.In_mm();
            var d2 = ConeDiameterRight.In_mm();
            var alpha = Angle.In_deg();
            _coneCalculator.CalculateByDiametersAndAngle(d1, d2, alpha);
            Length.Value = Unit.Convert(StandardUnits.Length.Millimeter, Length.Unit, _coneCalculator.Height);
            CheckConeSide();
        }

        /// <summary>
        /// Derives the right diameter; ConeSide is not re-checked here, so its current value steers
        /// the calculation.
        /// </summary>
        private void CalculateByDiameter1HeigthAndAngle()
        {
            var d1 = ConeDiameterLeft.In_mm();
            var h = Length.In_mm();
            var α = Angle.In_deg();

            _coneCalculator.CalculateByDiameter1HeigthAndAngle(d1, h, α, ConeSide);
            ConeDiameterRight.Value = Unit.Convert(StandardUnits.Length.Millimeter, ConeDiameterRight.Unit, _coneCalculator.Diameter2);
        }

        /// <summary>
        /// Mirror of the previous method: derives the left diameter from the right one.
        /// </summary>
        private void CalculateByDiameter2HeigthAndAngle()
        {
            var d2 = ConeDiameterRight.In_mm();
            var h = Length.In_mm();
            var α = Angle.In_deg();
            _coneCalculator.CalculateByDiameter2HeigthAndAngle(d2, h, α, ConeSide);
            ConeDiameterLeft.Value = Unit.Convert(StandardUnits.Length.Millimeter, ConeDiameterLeft.Unit, _coneCalculator.Diameter1);
        }

        private void CheckConeSide()
        {
            // For example, left 40 mm and right 30 mm gives Right; equal diameters give Left.
            if (ConeDiameterLeft.In_mm() > ConeDiameterRight.In_mm()) ConeSide = ConeSide.Right;
            else ConeSide = ConeSide.Left;
        }
        
        /// <summary>
        /// Locates a chamfer end that lies cmfr.Second along the step from the edge being edited.
        /// It moves in +X from a left edge and in -X from a right edge, and its Y is half of the
        /// diameter measured from that same edge.
        /// </summary>
        internal override PipePathPoint PointOnSide(ChamferInput cmfr, PipePathPoint basePoint)
        {
	        var point = new PipePathPoint();
	        var halfAngle = 0.5 * Angle.In_Rad();
	        var isLeft = cmfr.EdgeSide == EditedEdge.Left;
	        var cmfrSide = isLeft ? 1 : -1;
	        var diameter = GetDiameterAtAnyLength((DoubleUnitParameter) cmfr.Second, isLeft);
	        if (ConeSide == ConeSide.Left)
	        {
		        // Only for a Left cone is the X offset scaled by the cosine of half the angle.
		        point.X = basePoint.X + cmfrSide * (DoubleUnitParameter) cmfr.Second * Math.Cos(halfAngle); 
		        point.Y = diameter / 2d;
	        }
	        else if (ConeSide == ConeSide.Right)
	        { 
		        point.X = basePoint.X + cmfrSide * (DoubleUnitParameter) cmfr.Second;
		        point.Y = diameter / 2d;
	        }

	        // If ConeSide is neither Left nor Right, a default point is returned.
	        return point;
        }
        
        public override void InitializeParameters()
        {
        	base.CreateParameters();
        	CreateParameters();
        }

        public void SwitchDiameters()
        {
            // Both values are copied before either assignment, so the second assignment does not
            // read a value that has already been overwritten.
            var oldLeft = new RealParameter(ConeDiameterLeft, false);
            var oldRight = new RealParameter(ConeDiameterRight, false);
            ConeDiameterLeft.Assign(oldRight);
            ConeDiameterRight.Assign(oldLeft);
        }
        /// <summary>
        /// Пересчитывает геометрию параметризованного конуса, учитывая указанные начальные параметры.
        /// </summary>
        public override void RecalculateInput()
        {
            // The taper drives the angle, or the angle drives the taper. Either way both agree
            // before the geometry is derived.
            if (TaperValue.UsedAsMainInput)
            {
                var newAngle = TaperValue.GetAngle();
                Angle.Assign(newAngle, false);
            }
            else if (TaperValue.UsedAsMainInput == false)
            {
                TaperValue.SetByAngle(Angle);
            }

            // Neighbour diameters are copied before the switch so that the derived quantity uses
            // them. Missing neighbours are skipped.
            if (IsLeftDiameterEqualToNear)
            {
	            var previous = _ownerStep.Previous;
                if (previous != null)
                {
                    DiameterLeft.Assign(previous.Body.DiameterRight, false);
                }
            }

            if (IsRightDiameterEqualToNear)
            {
	            var next = _ownerStep?.Next;
                if (next != null)
                {
                    DiameterRight.Assign(next.Body.DiameterLeft, false);
                }
            }
            // A ConeEnter value outside these four cases leaves every parameter unchanged.
            switch (ConeEnter)
            {
                case ConeEnter.DiamtersAndHeight:
                    CalculateByDiametersAndHeiht();
                    break;

                case ConeEnter.Diamter1HeightAngle:
                    CalculateByDiameter1HeigthAndAngle();
                    break;

                case ConeEnter.Diamter2HeightAngle:
                    CalculateByDiameter2HeigthAndAngle();
                    break;

                case ConeEnter.DiamtersAndAngle:
                    CalculateByDiametersAndAngle();
                    break;
            }
        }

        /// <summary>
        /// The radius at the start coordinate; GetRightBasePoint gives the radius at the end
        /// coordinate.
        /// </summary>
        public override PipePathPoint GetLeftBasePoint()
        {
            return new PipePathPoint(StartCoordinate, ConeDiameterLeft.In_mm() / 2d, 0);
        }

        public override PipePathPoint GetRightBasePoint()
        {
            return new PipePathPoint(EndCoordinate, ConeDiameterRight.In_mm() / 2d, 0);
        }

        /// <summary>
        /// The flags are always copied; the diameters, angle, length and taper are copied only when
        /// copyParameters is true, and the taper is copied with references.
        /// </summary>
        protected override void Assign(ConeStepInput other, bool copyParameters = true)
        {
            ConeEnter = other.ConeEnter;
            ConeSide = other.ConeSide;
            IsRightDiameterEqualToNear = other.IsRightDiameterEqualToNear;
            IsLeftDiameterEqualToNear = other.IsLeftDiameterEqualToNear;

            if (copyParameters)
            {
                DiameterLeft.Assign(other.DiameterLeft);
                DiameterRight.Assign(other.DiameterRight);
                Angle.Assign(other.Angle);
                Length.Assign(other.Length);
                TaperValue.Assign(other.TaperValue, true);
            }
        }

        /// <summary>
        /// Only the left diameter is taken from the cylinder; the right one is derived from the
        /// height and angle.
        /// </summary>
        protected override void Assign(CylinderStepInput other, bool copyParameters = true)
        {
            if (copyParameters)
            {
                DiameterLeft.Assign(other.Diameter);
            }
            ConeEnter = ConeEnter.Diamter1HeightAngle;
            RecalculateInput();
        }

        protected override void Assign(MultAngularStepInput other, bool copyParameters = true)
        {
            ConeEnter = ConeEnter.Diamter1HeightAngle;
            if (copyParameters)
            {
                DiameterLeft.Assign(other.InternalDiameter);
            }
            RecalculateInput();
        }

        /// <summary>
        /// Ignores both the source and copyParameters: it sets 50 mm at each end and recalculates.
        /// </summary>
        protected override void Assign(BevelWorpieceStepInput bWork, bool copyParameters = true)
        {
            DiameterLeft.Assign(new RealParameter(50, StandardUnits.Length.Millimeter), false);
            DiameterRight.Assign(new RealParameter(50, StandardUnits.Length.Millimeter), false);
            RecalculateInput();
        }

        protected override void Assign(DiskStepInput diskInput, bool copyParameters = true)
        {
            if (copyParameters)
            {
                DiameterLeft.Assign(diskInput.Diameter);
            }

            ConeEnter = ConeEnter.Diamter1HeightAngle;
            RecalculateInput();
        }

        protected override void Assign(BlindHoleStepInput blindHole, bool copyParameters = true)
        {
            if (copyParameters)
            {
                DiameterLeft.Assign(blindHole.Diameter);
            }

            ConeEnter = ConeEnter.Diamter1HeightAngle;
            RecalculateInput();
        }

        /// <summary>
        /// Nothing is copied from a center hole.
        /// </summary>
        protected override void Assign(CenterHoleStepInput centerHole, bool copyParameters = true)
        {
        }

        public override double GetDiameterForToolOut(double coordWithinStep, bool isCoordinateFromLeft = true)
        {
            return GetDiameterAtAnyLength(coordWithinStep, isCoordinateFromLeft);
        }

        /// <summary>
        /// Measures x from the left end. A coordinate taken from the right is converted, so with a
        /// length of 100 mm a coordinate of 30 mm gives x = 70 mm. A local ConeGeometry is used so
        /// that the shared calculator's results are not disturbed.
        /// </summary>
        public override double GetDiameterAtAnyLength(double coordWithinStep, bool isCoorFromLeft = true)
        {
            double x = isCoorFromLeft ? coordWithinStep : Length.In_mm() - coordWithinStep;
            var cone = new ConeGeometry();
            cone.CalculateByDiameter1HeigthAndAngle(
	            ConeDiameterLeft.In_mm(),
	            x,
	            Angle.In_deg(),
	            ConeSide);
            return cone.Diameter2;
        }

        /// <summary>
        /// Registers an angle of 2° and two diameters of 0 mm on the owner step; without an owner
        /// it does nothing.
        /// </summary>
        public override void CreateParameters()
        {
	        if (_ownerStep == null)
	        {
				return;
	        }
            var angle = ShaftInputParameters.CreateParameter(2d, StandardUnits.Angle.Degree, ShaftGeometryParameters.ConeAngle,
                _ownerStep);
            var d1 = ShaftInputParameters.CreateParameter(0d, StandardUnits.Length.Millimeter, ShaftGeometryParameters.DiamterConeLeft, 
                _ownerStep);
            var d2 = ShaftInputParameters.CreateParameter(0d, StandardUnits.Length.Millimeter, ShaftGeometryParameters.DiameterConeRight,
                _ownerStep);

            _ownerStep?.Parameters.AddNew(angle, d1, d2);
        }

        public override void RemoveParameters()
        {
            // Removes only the three cone parameter types; TerminateParameters also removes the
            // base ones.
            var types = ConeParameters();
            _ownerStep?.Parameters?.RemoveByTypes(_ownerStep, types);
        }

        internal ShaftGeometryParameters[] ConeParameters()
        {
            return new[]
            {
                ShaftGeometryParameters.ConeAngle,
	            ShaftGeometryParameters.DiameterConeRight,
	            ShaftGeometryParameters.DiamterConeLeft
            };
        }

        public override void TerminateParameters()
        {

            base.RemoveParameters();
            RemoveParameters();
        }

        /// <summary>
        /// Converting to Cone returns a fresh recalculated copy; any other type without a case
        /// throws NotSupportedException.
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
                    return new BevelWorpieceStepInput((ShaftStepInputBase)this);
                case ShaftStepTypes.DiskStepInput:
                    return new DiskStepInput(this);
                case ShaftStepTypes.BlindHole:
                    return new BlindHoleStepInput(this);
                case ShaftStepTypes.CenterHoleStepInput:
                    return new CenterHoleStepInput((ShaftStepInputBase)this);
                default:
                    throw new NotSupportedException($"Casting CylinderStepInput to {newType} is not supported");
            }
        }
    }
}
