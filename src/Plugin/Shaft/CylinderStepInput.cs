/*
 * Describes a shaft step with one diameter along its whole length. The diameter is kept as a
 * DiameterCylinder parameter in the owner step's parameter collection, next to the length and
 * offset parameters the base class creates. The conversion constructors take a step of another
 * kind and add the diameter parameter. They copy owner, bindings and coordinates through the base
 * Assign, take a diameter from the source where it has one, and then remove the source's own
 * parameters. ConvertTo goes the other way by passing this object to the constructors of the other
 * step kinds. Geometry methods report the same radius at both edges for path points, labels and
 * diameter queries.
 */
using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
	public class CylinderStepInput : ShaftStepInputBase
	{
		#region Properties

		public override ShaftStepTypes Type { get { return ShaftStepTypes.Cylinder; } }

		public override RealParameter DiameterLeft { get { return Diameter; } }

		public override RealParameter DiameterRight { get { return Diameter; } }

		/// <summary>
		/// Each read looks the diameter up by type in the owner step's collection, so it reflects
		/// the owner's current DiameterCylinder entry. CreateParameters or InitializeParameters
		/// must have added that entry first.
		/// </summary>
		public RealParameter Diameter
		{
			get
			{
				return ShaftInputParameters.GetParameter(ShaftGeometryParameters.DiameterCylinder, _ownerStep);
			}
		}
		#endregion

		#region Ctors

		public CylinderStepInput():base()
		{

		}

		public CylinderStepInput(ShaftStepInput owner)
			: base(owner)
		{
			InitializeParameters();
		}

		/// <summary>
		/// Builds the full parameter set, then overwrites the default diameter (50 or 0 mm) and the
		/// default 100 mm length with the given values.
		/// </summary>
		internal CylinderStepInput(ShaftStepInput owner, double diam, double length)
			: base(owner)
		{
			InitializeParameters();

			Diameter.Set(diam);
			Length.Set(length);
		}

		public CylinderStepInput(ConeStepInput cone)
			: base(cone.GetOwnerStep())
		{
			CreateParameters();
			// With three arguments this call binds to the base Assign, which copies owner, edge
			// bindings and coordinates. The diameter is then read from the cone side that ConeSide
			// names.
			Assign(cone, true, true);

			var dim = cone.ConeSide == ConeSide.Left ? cone.ConeDiameterLeft : cone.ConeDiameterRight;
			Diameter.Assign(dim, true);

			RecalculateInput();
			// The source's parameters are removed only after its diameter has been read, because
			// both steps look their values up in the same owner's collection.
			cone.RemoveParameters();
		}

		public CylinderStepInput(MultAngularStepInput mult)
			: base(mult.GetOwnerStep())
		{
			CreateParameters();
			Assign(mult, true, true);

			Diameter.Assign(mult.InternalDiameter, true);

			RecalculateInput();
			mult.RemoveParameters();
		}

		public CylinderStepInput(DiskStepInput disk)
			: base(disk.GetOwnerStep())
		{
			CreateParameters();
			Assign(disk, true, true);

			Diameter.Assign(disk.Diameter, true);

			RecalculateInput();
			disk.RemoveParameters();
		}

		public CylinderStepInput(BevelWorpieceStepInput bevelWorkpiece)
			: base(bevelWorkpiece.GetOwnerStep())
		{
			CreateParameters();
			Assign(bevelWorkpiece);

			RecalculateInput();
			bevelWorkpiece.RemoveParameters();
		}

		public CylinderStepInput(ShaftStepInput owner, CylinderStepInput cyl)
			: base(owner)
		{
			InitializeParameters();

			Assign(cyl);
			RecalculateInput();
		}

		//внутренний для создания замыкающей ступени
		internal CylinderStepInput(ShaftStepInput owner, double start, double end, double diam)
			: base(owner)
		{
			// Creates only the diameter entry. The coordinates are set directly, and no length or
			// offset parameters are added for this step.
			CreateParameters();
			StartCoordinate = start;
			EndCoordinate = end;
			Diameter.Load(diam);
		}

		internal CylinderStepInput(BlindHoleStepInput blindHole)
			: base(blindHole.GetOwnerStep())
		{
			CreateParameters();
			Assign(blindHole, true, true);

			Diameter.Assign(blindHole.Diameter, true);

			RecalculateInput();
			blindHole.RemoveParameters();
		}

		public CylinderStepInput(CenterHoleStepInput centerHole)
			: base(centerHole.GetOwnerStep())
		{
			CreateParameters();
			RecalculateInput();
			centerHole.RemoveParameters();
		}

		#endregion

		#region Inherited

		internal override Point3D GetLabelBindingPoint()
		{
			// Places the label at mid-length on the outer surface. For StartCoordinate 0,
			// EndCoordinate 100 and a 40 mm diameter this gives (50, 20, 0).
			double diamForComment = Diameter.In_mm() / 2;
			double centerX = (StartCoordinate + EndCoordinate) / 2;
			return new Point3D(centerX, diamForComment, 0);
		}

		internal override IEnumerable<ShaftSection> GetSectionForStrengthCalculation()
		{
			yield return new CylinderSection(this);
		}

		#endregion

		internal override PipePathPoint PointOnSide(ChamferInput cmfr, PipePathPoint basePoint)
		{
			PipePathPoint retVal = new PipePathPoint();

			// The chamfer's second leg runs along the axis into the step. From a left edge at X 10
			// with Second 2 mm the point lands at X 12; from a right edge it lands at X 8. Y stays
			// on the radius.
			int signX = cmfr.EdgeSide == EditedEdge.Left ? 1 : -1;
			retVal.X = basePoint.X + (signX * cmfr.Second.In_mm());
			retVal.Y = basePoint.Y;

			return retVal;
		}

		#region AssignFuncs
		protected override void Assign(ConeStepInput other, bool copyParameters = true)
		{
			
		}

		protected override void Assign(CylinderStepInput other, bool copyParameters = true)
		{
			if (copyParameters)
			{
				Length.Assign(other.Length, true);
				Diameter.Assign(other.Diameter, true);
			}
		}

		protected override void Assign(MultAngularStepInput other, bool copyParameters = true)
		{
			
		}

		protected override void Assign(BevelWorpieceStepInput bWork, bool copyParameters = true)
		{
			// Reads nothing from the workpiece and sets a fresh 50 mm diameter instead.
			Diameter.Assign(new RealParameter(50, StandardUnits.Length.Millimeter), false);

			RecalculateInput();
		}

		protected override void Assign(DiskStepInput diskInput, bool copyParameters = true)
		{
			if (copyParameters)
			{
				Length.Assign(diskInput.Length, true);
				Diameter.Assign(diskInput.Diameter, true);
			}
		}

		protected override void Assign(BlindHoleStepInput blindHole, bool copyParameters = true)
		{
			if (copyParameters)
			{
				Length.Assign(blindHole.Length, true);
				Diameter.Assign(blindHole.Diameter, true);
			}
		}

		protected override void Assign(CenterHoleStepInput centerHole, bool copyParameters = true)
		{
			
		}

		#endregion

		#region For Using

		public override PipePathPoint GetLeftBasePoint()
		{
			// In_mm is used here as in the other methods, so the point is in millimetres.
			return new PipePathPoint(StartCoordinate, Diameter.In_mm() / 2, 0);
		}

		public override PipePathPoint GetRightBasePoint()
		{
			return new PipePathPoint(EndCoordinate, Diameter.In_mm() / 2, 0);
		}

		/// <summary>
		/// Returns the same diameter for any coordinate, measured from either side.
		/// </summary>
		public override double GetDiameterAtAnyLength(double coordWithinStep, bool isCoorFromLeft = true)
		{
			return Diameter.In_mm();
		}

		#endregion

		#region Parameters'

		public override void RemoveParameters()
		{
			ShaftGeometryParameters[] parTypes = CylinderParameters();
			_ownerStep?.Parameters?.RemoveByTypes(_ownerStep, parTypes);
		}

		public override void CreateParameters()
		{
			// The default diameter is 50 mm for an external step and 0 for an internal one.
			var diam = ShaftInputParameters.CreateParameter(
				_ownerStep.StepLocationValue == StepLocation.External ?
					50 : 0,
				StandardUnits.Length.Millimeter,
				ShaftGeometryParameters.DiameterCylinder,
				_ownerStep);

			_ownerStep?.Parameters.AddNew(diam);
		}

		private ShaftGeometryParameters[] CylinderParameters()
		{
			return new[]
			{
				ShaftGeometryParameters.DiameterCylinder
			};
		}

		/// <summary>
		/// Removes the base length and offset entries first, then the diameter entry. This mirrors
		/// InitializeParameters, which creates them in that order.
		/// </summary>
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

		public override void RecalculateInput()
		{
			base.RecalculateInput();
		}

		public override double GetDiameterForToolOut(double coordWithinStep, bool isCoordinateFromLeft = true)
		{
			return GetDiameterAtAnyLength(coordWithinStep, isCoordinateFromLeft);
		}

		public override ShaftGeometryParameters[] AllParameterTypes()
		{
			var retVal = new List<ShaftGeometryParameters>();
			retVal.AddRange(base.AllParameterTypes());
			// Yields four types: the three base types followed by DiameterCylinder.
			retVal.AddRange(CylinderParameters());
			return retVal.ToArray();
		}

		#endregion

		/// <summary>
		/// Возвращает тип ступени за заданным типом
		/// </summary>
		/// <param name="newType">Новый тип ступени</param>
		public override ShaftStepInputBase ConvertTo(ShaftStepTypes newType)
		{
			// Cylinder returns this same object, and each other listed kind gets a new object
			// built from this one. Any other type throws NotSupportedException.
			switch (newType)
			{
				case ShaftStepTypes.Cylinder:
					return this;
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
					throw new System.NotSupportedException(
						$"Casting CylinderStepInput to {newType} is not supported");
			}
		}
	}
}
