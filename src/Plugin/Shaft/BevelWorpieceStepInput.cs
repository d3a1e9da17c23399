/*
 * Models one shaft step as a profile of three cones: a back cone, a front cone that reaches the
 * greatest diameter, and an inner cone recessed into the small end. Its parameters are not held in
 * fields; they are registered in and read back from the owner step's parameter set through
 * ShaftInputParameters, keyed by ShaftGeometryParameters. RecalculateInput derives the back,
 * small-front and inner diameters and the step Length from the heights and the pitch cone angle.
 * SetBevelGearingExternal loads values from outside and then calls RecalculateInput. IsReversed
 * mirrors the whole profile, and the end diameters and base points fall back to neighbouring steps
 * where they exist.
 */
using System;
using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Spline;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
	public class BevelWorpieceStepInput : ShaftStepInputBase
	{
		/// <summary>
		/// Scratch calculator shared by every GetDiameterAtAnyLength call; each calculation
		/// overwrites its results, so Diameter1 or Diameter2 must be read right after the call that
		/// set it.
		/// </summary>
		private ConeGeometry _coneCalculator = new ConeGeometry();
		/// <summary>
		/// Orientation used only when the owner's modification is not tied to a proxy operation
		/// with TypeID 4.
		/// </summary>
		private bool _isReversed;
		/// <summary>
		/// Evaluated on each read, so the value follows the neighbouring steps and the current
		/// orientation rather than a stored number.
		/// </summary>
		public override RealParameter DiameterLeft => SelectLeftDiameter();


		public override RealParameter DiameterRight => SelectRightDiameter();

		public override ShaftStepTypes Type => ShaftStepTypes.BevelWorpieceStepInput;

		/// <summary>
		/// When the owner's connected proxy operation has TypeID 4, its Reversed flag wins; the
		/// setter still stores the value, but reads ignore it in that case.
		/// </summary>
		public bool IsReversed
		{
			get
			{
				if (_ownerStep?.Modification.ConnectedProxyOperation?.TypeID == 4)
				{
					return _ownerStep.Modification.Reversed;
				}
				return _isReversed;
			}
			set { _isReversed = value; }
		}

		/// <summary>
		/// Set to true by SetBevelGearingExternal; once true, later external updates keep the
		/// current InnerConeDepth instead of overwriting it. Assign copies it between steps.
		/// </summary>
		public bool IsExternalSet { get; set; }

		/// <summary>
		/// Each of these properties looks the parameter up in the owner step on every read, so
		/// values live in the owner's parameter set and are shared with anything else that reads it
		/// there.
		/// </summary>
		public RealParameter InnerConeDepth =>
			ShaftInputParameters.GetParameter(
				ShaftGeometryParameters.InnerConeDepthBevelWorpiece, _ownerStep);

		public RealParameter InnerConeAngle =>
			ShaftInputParameters.GetParameter(
				ShaftGeometryParameters.InnerConeAngleBevelWorpiece, _ownerStep);

		public RealParameter InnerConeDiameter =>
			ShaftInputParameters.GetParameter(
				ShaftGeometryParameters.InnerConeDiameterBevelWorpiece, _ownerStep);

		public RealParameter FrontConeSmallDiameter =>
			ShaftInputParameters.GetParameter(
				ShaftGeometryParameters.FrontConeSmallDiameterBevelWorpiece, _ownerStep);

		public RealParameter FrontConeGreaterDiameter =>
			ShaftInputParameters.GetParameter(
				ShaftGeometryParameters.FrontConeGreaterDiameterBevelWorpiece, _ownerStep);

		public RealParameter FrontConeAngle =>
			ShaftInputParameters.GetParameter(
				ShaftGeometryParameters.FrontConeAngleBevelWorpiece, _ownerStep);

		public RealParameter FrontConeHeight =>
			ShaftInputParameters.GetParameter(
				ShaftGeometryParameters.FrontConeHeightBevelWorpiece, _ownerStep);

		public RealParameter BackConeDiameter =>
			ShaftInputParameters.GetParameter(
				ShaftGeometryParameters.BackConeDiameterBevelWorpiece, _ownerStep);

		public RealParameter BackConeHeight =>
			ShaftInputParameters.GetParameter(
				ShaftGeometryParameters.BackConeHeightBevelWorpiece, _ownerStep);

		public RealParameter BackConeAngle =>
			ShaftInputParameters.GetParameter(
				ShaftGeometryParameters.BackConeAngleBevelWorpiece, _ownerStep);

		public RealParameter PitchConeAngle =>
			ShaftInputParameters.GetParameter(
				ShaftGeometryParameters.PitchConeAngleBevelWorpiece, _ownerStep);

		/// <summary>
		/// Alias of the base Length, which RecalculateInput sets to backHeight + frontHeight -
		/// innerDepth.
		/// </summary>
		public RealParameter WallThickness => Length;

		/// <summary>
		/// Creates no parameters and attaches no owner step.
		/// </summary>
		public BevelWorpieceStepInput()
		{
		}

		/// <summary>
		/// Registers the base parameters and this class's parameters for the given owner step.
		/// </summary>
		public BevelWorpieceStepInput(ShaftStepInput owner) : base(owner)
		{
			InitializeParameters();
		}

		/// <summary>
		/// Attaches to the same owner step as another step input, which lets ConvertTo build this
		/// type from any other step type.
		/// </summary>
		public BevelWorpieceStepInput(ShaftStepInputBase owner) : base(owner.GetOwnerStep())
		{
			InitializeParameters();
		}

		/// <summary>
		/// When the previous step is also of this type, this step's own face is used:
		/// InnerConeDiameter if not reversed, BackConeDiameter if reversed. Otherwise the previous
		/// body's right diameter is used. With no previous body, it falls back to the step's own
		/// face in the same way.
		/// </summary>
		private RealParameter SelectLeftDiameter()
		{
			var prevBody = _ownerStep?.Previous?.Body;
			if (prevBody is BevelWorpieceStepInput)
			{
				if (!IsReversed)
				{
					return InnerConeDiameter;
				}
				return BackConeDiameter;
			}

			return prevBody?.DiameterRight ?? (IsReversed ? BackConeDiameter : InnerConeDiameter);
		}


		/// <summary>
		/// Mirror of SelectLeftDiameter: it consults the next step and that step's DiameterLeft.
		/// </summary>
		private RealParameter SelectRightDiameter()
		{
			var nextBody = _ownerStep?.Next?.Body;
			if (nextBody is BevelWorpieceStepInput)
			{
				if (!IsReversed)
				{
					return InnerConeDiameter;
				}
				return BackConeDiameter;
			}

			return nextBody?.DiameterLeft ?? (IsReversed ? BackConeDiameter : InnerConeDiameter);
		}

		/// <summary>
		/// Considers only the four cone diameters, converted to mm; neighbour diameters used at the
		/// ends do not take part.
		/// </summary>
		public override double MinDiam()
		{
			double[] values = {
				FrontConeGreaterDiameter.In_mm(), FrontConeSmallDiameter.In_mm(), BackConeDiameter.In_mm(),
				InnerConeDiameter.In_mm()
			};
			return ShaftUtils.FindMinDouble(values);
		}

		public override double MaxDiam()
		{
			double[] values = {
				FrontConeGreaterDiameter.In_mm(), FrontConeSmallDiameter.In_mm(), BackConeDiameter.In_mm(),
				InnerConeDiameter.In_mm()
			};
			return ShaftUtils.FindMaxDouble(values);
		}

		/// <summary>
		/// Lazy iterator, so parameter values are read when enumeration happens, not when the
		/// method is called. The profile is split into a back cone section and a front cone
		/// section, and any section whose length is not positive is dropped. Example, not reversed,
		/// with Start 0, Length 16 and BackConeHeight 6: the back section spans 0..10 and the front
		/// section spans 10..16.
		/// </summary>
		internal override IEnumerable<ShaftSection> GetSectionForStrengthCalculation()
		{
			// Reversed: the back cone starts at StartCoordinate and the front cone runs on to
			// EndCoordinate. The far diameter of the front cone comes from GetDiameterAtAnyLength
			// at the full Length.
			if (IsReversed)
			{
				var backConusSection = new ConeSection(BackConeDiameter, FrontConeGreaterDiameter,
					StartCoordinate, StartCoordinate + BackConeHeight.In_mm(), StepLocation);
				if (backConusSection.Length > 0)
				{
					yield return backConusSection;
				}

				var newDiameter = new RealParameter(
					GetDiameterAtAnyLength(Length.In_mm(), true),
					StandardUnits.Length.Millimeter);
				var frontConeSection = new ConeSection(FrontConeGreaterDiameter, newDiameter,
					StartCoordinate + BackConeHeight.In_mm(), EndCoordinate, StepLocation);
				if (frontConeSection.Length > 0)
				{
					yield return frontConeSection;
				}

				yield break;
			}

			// Not reversed: the back section ends BackConeHeight before EndCoordinate. The front
			// section starts there, and its diameter is computed at Length - BackConeHeight.
			var backConeSection = new ConeSection(BackConeDiameter,
				FrontConeGreaterDiameter, StartCoordinate, EndCoordinate - BackConeHeight.In_mm(), StepLocation);
			if (backConeSection.Length > 0)
			{
				yield return backConeSection;
			}

			var frontConeSection2 = new ConeSection(
				new RealParameter(GetDiameterAtAnyLength(Length.In_mm() - BackConeHeight.In_mm(), true),
					StandardUnits.Length.Millimeter), FrontConeGreaterDiameter,
				EndCoordinate - BackConeHeight.In_mm(), EndCoordinate, StepLocation);
			if (frontConeSection2.Length > 0)
			{
				yield return frontConeSection2;
			}
		}

		/// <summary>
		/// Creates each cone parameter with its default value and unit and sets Length to 30 mm. It
		/// then registers all of them with the owner step in one AddNew call. With no owner step,
		/// the parameters are created but not added.
		/// </summary>
		public override void CreateParameters()
		{
			base.CreateParameters();
			var value = ShaftInputParameters.CreateParameter(5.0,
				StandardUnits.Length.Millimeter, ShaftGeometryParameters.InnerConeDepthBevelWorpiece,
				_ownerStep);
			var directlyRegisteredParameter = ShaftInputParameters.CreateParameter(55.0,
				StandardUnits.Angle.Degree, ShaftGeometryParameters.InnerConeAngleBevelWorpiece,
				_ownerStep);
			var directlyRegisteredParameter2 = ShaftInputParameters.CreateParameter(40.0,
				StandardUnits.Length.Millimeter, ShaftGeometryParameters.InnerConeDiameterBevelWorpiece,
				_ownerStep);
			var directlyRegisteredParameter3 = ShaftInputParameters.CreateParameter(100.0,
				StandardUnits.Length.Millimeter, ShaftGeometryParameters.FrontConeSmallDiameterBevelWorpiece,
				_ownerStep);
			var directlyRegisteredParameter4 = ShaftInputParameters.CreateParameter(120.0,
				StandardUnits.Length.Millimeter, ShaftGeometryParameters.FrontConeGreaterDiameterBevelWorpiece,
				_ownerStep);
			var directlyRegisteredParameter5 = ShaftInputParameters.CreateParameter(25.0,
				StandardUnits.Angle.Degree, ShaftGeometryParameters.FrontConeAngleBevelWorpiece,
				_ownerStep);
			var directlyRegisteredParameter6 = ShaftInputParameters.CreateParameter(15.0,
				StandardUnits.Length.Millimeter, ShaftGeometryParameters.FrontConeHeightBevelWorpiece,
				_ownerStep);
			var directlyRegisteredParameter7 = ShaftInputParameters.CreateParameter(65.0,
				StandardUnits.Length.Millimeter, ShaftGeometryParameters.BackConeDiameterBevelWorpiece,
				_ownerStep);
			var directlyRegisteredParameter8 = ShaftInputParameters.CreateParameter(6.0,
				StandardUnits.Length.Millimeter, ShaftGeometryParameters.BackConeHeightBevelWorpiece,
				_ownerStep);
			var directlyRegisteredParameter9 = ShaftInputParameters.CreateParameter(55.0,
				StandardUnits.Angle.Degree, ShaftGeometryParameters.BackConeAngleBevelWorpiece,
				_ownerStep);
			var pitchConAng = ShaftInputParameters.CreateParameter(35.0,
				StandardUnits.Angle.Degree, ShaftGeometryParameters.PitchConeAngleBevelWorpiece,
				_ownerStep);
			// Assigned before AddNew. RecalculateInput later replaces this value with a derived
			// length.
			Length.Assign(new RealParameter(30.0, StandardUnits.Length.Millimeter), false);
			_ownerStep?.Parameters.AddNew(
				value, directlyRegisteredParameter, directlyRegisteredParameter2, directlyRegisteredParameter3,
				directlyRegisteredParameter4, directlyRegisteredParameter6, directlyRegisteredParameter7,
				directlyRegisteredParameter8, directlyRegisteredParameter9, pitchConAng,
				directlyRegisteredParameter5);
		}

		/// <summary>
		/// Removes only the types listed in BevelWorpieceParameters. The base parameters stay
		/// registered.
		/// </summary>
		public override void RemoveParameters()
		{
			var types = BevelWorpieceParameters();
			_ownerStep?.Parameters?.RemoveByTypes(_ownerStep, types);
		}

		/// <summary>
		/// Removes the base class's parameters first, then this class's.
		/// </summary>
		public override void TerminateParameters()
		{
			base.RemoveParameters();
			RemoveParameters();
		}

		/// <summary>
		/// Runs the base creation followed by this class's CreateParameters.
		/// </summary>
		public override void InitializeParameters()
		{
			base.CreateParameters();
			CreateParameters();
		}

		/// <summary>
		/// Derives the dependent values. BackConeAngle and InnerConeAngle are both set to 90° minus
		/// the pitch angle. Each diameter then shrinks by twice height·tan(angle). With the
		/// defaults (pitch 35°, back height 6, front 120/25°/15, inner depth 5) this gives angles
		/// of 55°, back Ø 120 - 2·8.57 = 102.86, small front Ø 120 - 2·6.99 = 106.01, inner Ø
		/// 106.01 - 2·7.14 = 91.73 and Length 6 + 15 - 5 = 16.
		/// </summary>
		public override void RecalculateInput()
		{
			var backConeHeight = BackConeHeight.In_mm();
			var frontConeGreaterDiameter = FrontConeGreaterDiameter.In_mm();
			var innerConeDepth = InnerConeDepth.In_mm();
			var frontConeHeight = FrontConeHeight.In_mm();
			FrontConeAngle.In_deg();
			double pitchConeAngle = PitchConeAngle.In_deg();
			// The angles must be assigned before they are read in radians below, or the tangents
			// would use stale angles.
			BackConeAngle.Assign(new RealParameter(90.0 - pitchConeAngle, StandardUnits.Angle.Degree), false);
			InnerConeAngle.Assign(new RealParameter(90.0 - pitchConeAngle, StandardUnits.Angle.Degree), false);
			var backConeRadiusReduction = backConeHeight * Math.Tan(BackConeAngle.In_Rad());
			BackConeDiameter.Assign(new RealParameter(frontConeGreaterDiameter - 2.0 * backConeRadiusReduction, StandardUnits.Length.Millimeter),
				false);
			var frontConeRadiusReduction = Math.Tan(FrontConeAngle.In_Rad()) * frontConeHeight;
			// Must be written before InnerConeDiameter, which reads this new value back through
			// FrontConeSmallDiameter.In_mm().
			FrontConeSmallDiameter.Assign(new RealParameter(frontConeGreaterDiameter - frontConeRadiusReduction * 2.0, StandardUnits.Length.Millimeter),
				false);
			var innerConeRadiusReduction = innerConeDepth * Math.Tan(InnerConeAngle.In_Rad());
			InnerConeDiameter.Assign(
				new RealParameter(FrontConeSmallDiameter.In_mm() - 2.0 * innerConeRadiusReduction, StandardUnits.Length.Millimeter),
				false);
			Length.Assign(new RealParameter(backConeHeight + frontConeHeight - innerConeDepth, StandardUnits.Length.Millimeter),
				false);
		}

		/// <summary>
		/// The full set of parameter types this class owns, used both for removal and for
		/// AllParameterTypes.
		/// </summary>
		private ShaftGeometryParameters[] BevelWorpieceParameters()
		{
			return new ShaftGeometryParameters[]
			{
				ShaftGeometryParameters.InnerConeDepthBevelWorpiece,
				ShaftGeometryParameters.InnerConeAngleBevelWorpiece,
				ShaftGeometryParameters.InnerConeDiameterBevelWorpiece,
				ShaftGeometryParameters.FrontConeSmallDiameterBevelWorpiece,
				ShaftGeometryParameters.FrontConeGreaterDiameterBevelWorpiece,
				ShaftGeometryParameters.FrontConeAngleBevelWorpiece,
				ShaftGeometryParameters.FrontConeHeightBevelWorpiece,
				ShaftGeometryParameters.BackConeDiameterBevelWorpiece,
				ShaftGeometryParameters.BackConeHeightBevelWorpiece,
				ShaftGeometryParameters.BackConeAngleBevelWorpiece,
				ShaftGeometryParameters.WallThicknessBevelWorpiece,
				ShaftGeometryParameters.PitchConeAngleBevelWorpiece
			};
		}


		/// <summary>
		/// Base types come first, followed by this class's types.
		/// </summary>
		public override ShaftGeometryParameters[] AllParameterTypes()
		{
			var list = new List<ShaftGeometryParameters>();
			list.AddRange(base.AllParameterTypes());
			list.AddRange(BevelWorpieceParameters());
			return list.ToArray();
		}

		/// <summary>
		/// The coordinate is measured within the step, and the whole coordinate is passed as the
		/// cone height. At exactly BackConeHeight the first branch wins. Coordinates beyond
		/// BackConeHeight + FrontConeHeight return 0.
		/// </summary>
		public override double GetDiameterAtAnyLength(double coordWithinStep, bool isCoordinateFromLeft = true)
		{
			if (!IsReversed)
			{
				// Not reversed: the back cone grows from BackConeDiameter at BackConeAngle, and
				// the front cone is computed from FrontConeGreaterDiameter at FrontConeAngle.
				if (BackConeHeight.In_mm() >= coordWithinStep)
				{
					_coneCalculator.CalculateByDiameter1HeigthAndAngle(BackConeDiameter.In_mm(), coordWithinStep,
						BackConeAngle.In_deg(), ConeSide.Left);
					return _coneCalculator.Diameter2;
				}

				if (BackConeHeight.In_mm() <= coordWithinStep && coordWithinStep <= BackConeHeight.In_mm() + FrontConeHeight.In_mm())
				{
					_coneCalculator.CalculateByDiameter1HeigthAndAngle(FrontConeGreaterDiameter.In_mm(),
						coordWithinStep, FrontConeAngle.In_deg(), ConeSide.Right);
					return _coneCalculator.Diameter2;
				}
			}
			else
			{
				// Reversed: the first zone is solved for Diameter1 from FrontConeGreaterDiameter.
				// The second zone uses the back cone parameters.
				if (BackConeHeight.In_mm() >= coordWithinStep)
				{
					_coneCalculator.CalculateByDiameter2HeigthAndAngle(FrontConeGreaterDiameter.In_mm(),
						coordWithinStep, FrontConeAngle.In_deg(), ConeSide.Left);
					return _coneCalculator.Diameter1;
				}

				if (BackConeHeight.In_mm() <= coordWithinStep && coordWithinStep <= BackConeHeight.In_mm() + FrontConeHeight.In_mm())
				{
					_coneCalculator.CalculateByDiameter1HeigthAndAngle(BackConeDiameter.In_mm(), coordWithinStep,
						BackConeAngle.In_deg(), ConeSide.Left);
					return _coneCalculator.Diameter2;
				}
			}

			return 0.0;
		}

		/// <summary>
		/// This step reports no tool run-out diameter; the result is 0 for every coordinate.
		/// </summary>
		public override double GetDiameterForToolOut(double coordWithinStep, bool isCoordinateFromLeft = true)
		{
			return 0.0;
		}

		/// <summary>
		/// The x coordinate is StartCoordinate and the radius is half a diameter. If a previous
		/// step exists, its right diameter sets the radius. Otherwise the radius comes from
		/// BackConeDiameter when not reversed, or from InnerConeDiameter when reversed.
		/// </summary>
		public override PipePathPoint GetLeftBasePoint()
		{
			var shaftStepModificationInput = _ownerStep?.Previous;
			if (!IsReversed)
			{
				if (shaftStepModificationInput == null)
				{
					return new PipePathPoint(StartCoordinate, BackConeDiameter.In_mm() / 2.0, 0.0);
				}

				return new PipePathPoint(StartCoordinate, shaftStepModificationInput.Body.DiameterRight.In_mm() / 2.0,
					0.0);
			}

			if (shaftStepModificationInput == null)
			{
				return new PipePathPoint(StartCoordinate, InnerConeDiameter.In_mm() / 2.0, 0.0);
			}

			return new PipePathPoint(StartCoordinate, shaftStepModificationInput.Body.DiameterRight.In_mm() / 2.0, 0.0);
		}

		/// <summary>
		/// Mirror of GetLeftBasePoint at EndCoordinate, using the next step's left diameter. With
		/// no next step, InnerConeDiameter is used when not reversed and BackConeDiameter when
		/// reversed.
		/// </summary>
		public override PipePathPoint GetRightBasePoint()
		{
			var shaftStepModificationInput = _ownerStep?.Next;
			if (!IsReversed)
			{
				if (shaftStepModificationInput == null)
				{
					return new PipePathPoint(EndCoordinate, InnerConeDiameter.In_mm() / 2.0, 0.0);
				}

				return new PipePathPoint(EndCoordinate, shaftStepModificationInput.Body.DiameterLeft.In_mm() / 2.0, 0.0);
			}

			if (shaftStepModificationInput == null)
			{
				return new PipePathPoint(EndCoordinate, BackConeDiameter.In_mm() / 2.0, 0.0);
			}

			return new PipePathPoint(EndCoordinate, shaftStepModificationInput.Body.DiameterLeft.In_mm() / 2.0, 0.0);
		}

		/// <summary>
		/// FaceAngle arrives in radians and is immediately re-stored in degrees, so later reads see
		/// a degree value. The front cone height is solved from the radial drop. Example: Ø 120 and
		/// Ø 106 at 25° give (14/2)/tan 25° ≈ 15.01 mm. RecalculateInput then rederives the
		/// remaining values and overwrites FrontConeSmallDiameter from that height and angle.
		/// </summary>
		internal void SetBevelGearingExternal(ShaftStepModificationInput.BevelBodyContourInformation data)
		{
			if (!IsExternalSet)
			{
				// Only the first external call sets the depth; after IsExternalSet becomes true,
				// the current depth is kept.
				InnerConeDepth.Assign(new RealParameter(data.InnerDepth, StandardUnits.Length.Millimeter), false);
			}

			FrontConeGreaterDiameter.Assign(new RealParameter(data.OuterFaceDiameter, StandardUnits.Length.Millimeter), false);
			FrontConeSmallDiameter.Assign(new RealParameter(data.InnerFaceDiameter, StandardUnits.Length.Millimeter), false);
			FrontConeAngle.Assign(new RealParameter(data.FaceAngle, StandardUnits.Angle.Radian), false);
			PitchConeAngle.Assign(new DoubleUnitParameter(data.PitchAngleValue, StandardUnits.Angle.Degree), false);
			double frontConeAngle = FrontConeAngle.In_deg();
			FrontConeAngle.Assign(new RealParameter(frontConeAngle, StandardUnits.Angle.Degree), false);
			var frontConeHeight = (data.OuterFaceDiameter - data.InnerFaceDiameter) / 2.0 /
			           Math.Tan(FrontConeAngle.In_Rad());
			FrontConeHeight.Assign(new RealParameter(frontConeHeight, StandardUnits.Length.Millimeter), false);
			IsExternalSet = true;
			RecalculateInput();
		}

		protected override void Assign(CylinderStepInput cyl, bool copyParameters = true)
		{
		}

		protected override void Assign(ConeStepInput cone, bool copyParameters = true)
		{
		}

		protected override void Assign(MultAngularStepInput cyl, bool copyParameters = true)
		{
		}

		/// <summary>
		/// Copies orientation, every cone parameter and IsExternalSet from another step of the same
		/// type. IsReversed goes through its setter, so a proxy-driven orientation on this owner
		/// still overrides it on read.
		/// </summary>
		protected  override void Assign(BevelWorpieceStepInput bWork, bool copyParameters = true)
		{
			IsReversed = bWork.IsReversed;
			InnerConeDepth.Assign(bWork.InnerConeDepth, copyParameters);
			InnerConeAngle.Assign(bWork.InnerConeAngle, copyParameters);
			InnerConeDiameter.Assign(bWork.InnerConeDiameter, copyParameters);
			FrontConeSmallDiameter.Assign(bWork.FrontConeSmallDiameter, copyParameters);
			FrontConeGreaterDiameter.Assign(bWork.FrontConeGreaterDiameter, copyParameters);
			FrontConeAngle.Assign(bWork.FrontConeAngle, copyParameters);
			FrontConeHeight.Assign(bWork.FrontConeHeight, copyParameters);
			BackConeAngle.Assign(bWork.BackConeAngle, copyParameters);
			BackConeDiameter.Assign(bWork.BackConeDiameter, copyParameters);
			BackConeHeight.Assign(bWork.BackConeHeight, copyParameters);
			PitchConeAngle.Assign(bWork.PitchConeAngle, copyParameters);
			IsExternalSet = bWork.IsExternalSet;
		}

		protected override void Assign(DiskStepInput diskInput, bool copyParameters = true)
		{
		}

		protected override void Assign(BlindHoleStepInput blindHole, bool copyParameters = true)
		{
		}

		protected override void Assign(CenterHoleStepInput centerHole, bool copyParameters = true)
		{
		}

		/// <summary>
		/// The label sits at the junction of the back and front cones, at the radius of the
		/// greatest front diameter. When reversed, that point is measured back from EndCoordinate.
		/// </summary>
		internal override Point3D GetLabelBindingPoint()
		{
			if (IsReversed)
			{
				return new Point3D(EndCoordinate - BackConeHeight.In_mm(), FrontConeGreaterDiameter.In_mm() / 2.0, 0.0);
			}

			return new Point3D(StartCoordinate + BackConeHeight.In_mm(), FrontConeGreaterDiameter.In_mm() / 2.0, 0.0);
		}

		/// <summary>
		/// Profile corners: the back cone edge, the back/front junction at the greatest diameter,
		/// the front small end and the inner cone end. Reversed coordinates are measured from
		/// EndCoordinate, and reversing the list then puts the StartCoordinate point first.
		/// </summary>
		public override List<PipePathPoint> PointsForPrototypeBetweenEdges()
		{
			var pipePathPoint = IsReversed
				? new PipePathPoint(EndCoordinate, BackConeDiameter.In_mm() / 2.0, 0.0)
				: new PipePathPoint(StartCoordinate, BackConeDiameter.In_mm() / 2.0, 0.0);
			var pipePathPoint2 = IsReversed
				? new PipePathPoint(EndCoordinate - BackConeHeight.In_mm(), FrontConeGreaterDiameter.In_mm() / 2.0, 0.0)
				: new PipePathPoint(StartCoordinate + BackConeHeight.In_mm(),
					FrontConeGreaterDiameter.In_mm() / 2.0, 0.0);
			var pipePathPoint3 = IsReversed
				? new PipePathPoint(EndCoordinate - BackConeHeight.In_mm() - FrontConeHeight.In_mm(),
					FrontConeSmallDiameter.In_mm() / 2.0, 0.0)
				: new PipePathPoint(StartCoordinate + BackConeHeight.In_mm() + FrontConeHeight.In_mm(),
					FrontConeSmallDiameter.In_mm() / 2.0, 0.0);
			var pipePathPoint4 = IsReversed
				? new PipePathPoint(StartCoordinate, InnerConeDiameter.In_mm() / 2.0, 0.0)
				: new PipePathPoint(EndCoordinate, InnerConeDiameter.In_mm() / 2.0, 0.0);
			var list = new List<PipePathPoint>
			{
				pipePathPoint,
				pipePathPoint2,
				pipePathPoint3,
				pipePathPoint4
			};
			if (IsReversed)
			{
				list.Reverse();
			}

			return list;
		}

		/// <summary>
		/// Chamfers yield no side point on this step; callers receive null.
		/// </summary>
		internal override PipePathPoint PointOnSide(ChamferInput cmfr, PipePathPoint basePoint)
		{
			return null;
		}

		/// <summary>
		/// Chamfers yield no end point on this step; callers receive null.
		/// </summary>
		internal override PipePathPoint PointOnEnd(ChamferInput cmfr, ShaftGeometryChecker.StepDimensionsResult checker,
			PipePathPoint basePoint)
		{
			return null;
		}

		/// <summary>
		/// Each supported target is constructed from this instance and so attaches to the same
		/// owner step. Any other type value throws NotSupportedException.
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
					throw new NotSupportedException(string.Format("Casting {0} to {1} is not supported",
						"CylinderStepInput", newType));
			}
		}
	}
}
