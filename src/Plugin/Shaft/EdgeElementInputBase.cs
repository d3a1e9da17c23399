/*
 * Models the edge treatments at the ends of shaft steps: a plain corner, chamfer, rounding,
 * tool-out groove, and the disk-step groove variants. Each edge holds its sizes, can convert to
 * another kind, and produces the points it adds to the step outline. The owner step is excluded
 * from XML, so a deserialized edge has no owner until UpdateReferences sets it. Owner-based point
 * methods need that owner in place. Conversion constructors copy the owner and side and carry the
 * main size across: a radius becomes both chamfer legs and its length, and a chamfer length
 * becomes the radius. ChamferInput keeps its legs consistent with its length and angle through
 * RecalculateInput.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Units;
using TFlex.Model.Model3D.Geometry;
using TFlex.Dialogs;
using static TFlex.Gears.GeneralUtils.Utils;

namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// XmlInclude lets XmlSerializer write and read each listed derived type through a property
	/// typed as this base class.
	/// </summary>
	[System.Xml.Serialization.XmlInclude(typeof(NoEdgeInput))]
	[System.Xml.Serialization.XmlInclude(typeof(ChamferInput))]
	[System.Xml.Serialization.XmlInclude(typeof(RoundingInput))]
	[System.Xml.Serialization.XmlInclude(typeof(ToolOutInput))]
	[System.Xml.Serialization.XmlInclude(typeof(DiskStepNoEdgeInput))]
	[System.Xml.Serialization.XmlInclude(typeof(DiskStepRoundingInput))]
	[System.Xml.Serialization.XmlInclude(typeof(DiskStepChamferInput))]
	public abstract class EdgeElementInputBase
	{
		#region Fields

		#endregion

		#region Properties

		/// <summary>
		/// Implementations return this when the edge is already of the target kind, or when the
		/// kind is one they do not convert to. Otherwise they return a new edge built from this
		/// one.
		/// </summary>
		public abstract EdgeElementInputBase ConvertTo(EdgeElements newType);

		public abstract void RecalculateInput();

		/// <summary>
		/// In the implementations shown, the result is null when IsAllowedToAddPoints is false,
		/// rather than an empty list.
		/// </summary>
		internal abstract List<PipePathPoint> PointsForPrototype(ShaftGeometryChecker.StepDimensionsResult previousAndNextStep, PipePathPoint basePoint, bool notGenerateForMult = true);

		/// <summary>
		/// Points of this edge at the bottom corner of a groove of a disk step: the right groove
		/// lies beyond the end face, the left one before the start face, each as deep as its
		/// Depth. The outline runs outer to inner on the right and inner to outer on the left, so
		/// a chamfer gives its wall point first where the outline comes down the wall. The radial
		/// leg of a chamfer is First and the leg along the wall is Second, as on step edges.
		/// Empty when the edge does not belong to a groove of a disk step.
		/// </summary>
		internal List<PipePathPoint> PointsForPrototype()
		{
			var points = new List<PipePathPoint>();
			if (!(OwnerStepBody is DiskStepInput disk))
				return points;

			// The right slot is chosen only when this edge is one of its two edges; otherwise the
			// left slot is tried, and the next check rejects an edge that belongs to neither.
			bool isRight = disk.RightSlot != null && (disk.RightSlot.OuterDiameterEdge == this || disk.RightSlot.InnerDiameterEdge == this);
			var slot = isRight ? disk.RightSlot : disk.LeftSlot;
			if (slot == null || (slot.OuterDiameterEdge != this && slot.InnerDiameterEdge != this))
				return points;
			bool isOuter = slot.OuterDiameterEdge == this;

			double depth = slot.Depth.In_mm();
			// The wall slopes outward by tan(Angle) times Depth. For example, a depth of 2 mm at
			// 45° gives a widening of 2 mm.
			double widening = Math.Tan(slot.Angle.In_Rad()) * depth;
			double faceX = isRight ? disk.EndCoordinate : disk.StartCoordinate;
			// The groove bottom lies Depth beyond the end face on the right, or before the start
			// face on the left.
			double bottomX = isRight ? faceX + depth : faceX - depth;
			double outerY = slot.OuterDiameter.In_mm() / 2;
			double innerY = slot.InnerDiameter.In_mm() / 2;
			double cornerY = isOuter ? outerY : innerY;
			// At the face the groove is wider by the widening on each side.
			double faceY = isOuter ? outerY + widening : innerY - widening;

			switch (this)
			{
				case DiskStepRoundingInput rounding:
					points.Add(new PipePathPoint(bottomX, cornerY, 0, rounding.Rounding.In_mm()));
					break;
				case DiskStepChamferInput chamfer:
				{
					// The vector runs from the bottom corner up the wall to the face, and along
					// scales it so the wall point sits Second mm from the corner. With a 2 mm
					// depth and 2 mm widening the wall is about 2.83 mm long, so Second = 0.5
					// gives a factor of about 0.177. A zero-length wall gives a factor of 0, so
					// the wall point falls on the corner.
					double wallX = faceX - bottomX, wallY = faceY - cornerY;
					double wallLength = Math.Sqrt(wallX * wallX + wallY * wallY);
					double along = wallLength > 0 ? chamfer.Second.In_mm() / wallLength : 0;
					var wallPoint = new PipePathPoint(bottomX + wallX * along, cornerY + wallY * along, 0);
					// The bottom point moves First mm across the groove bottom: down from the
					// outer diameter, or up from the inner one.
					double bottomSign = isOuter ? -1 : 1;
					var bottomPoint = new PipePathPoint(bottomX, cornerY + bottomSign * chamfer.First.In_mm(), 0);
					if (isRight == isOuter)
					{
						points.Add(wallPoint);
						points.Add(bottomPoint);
					}
					else
					{
						points.Add(bottomPoint);
						points.Add(wallPoint);
					}
					break;
				}
				// DiskStepNoEdgeInput, and any edge kind not matched above, gives the bare corner.
				default:
					points.Add(new PipePathPoint(bottomX, cornerY, 0));
					break;
			}
			return points;
		}

		/// <summary>
		/// Владелец ступени
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		protected ShaftStepInput _owner { get; set; }

		/// <summary>
		/// Null when the edge has no owner.
		/// </summary>
		public ShaftStepInputBase OwnerStepBody { get => _owner?.Body; }

		/// <summary>
		/// Грань - левая или правая
		/// </summary>
		public EditedEdge EdgeSide { get; set; }

		internal Icon Icon
		{
			get => GetIconByType(this.Type);
		}

		internal abstract EdgeElements Type { get; }
		#endregion

		#region Methods

		/// <summary>
		/// Excluded from XML, so a deserialized edge starts with the initializer value, true.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool IsAllowedToAddPoints { get; set; } = true;

		public bool IsActive { get; set; } = true;

		public EdgeElementInputBase(ShaftStepInput ownerStep, EditedEdge edgeSide)
		{
			this._owner = ownerStep;
			this.EdgeSide = edgeSide;
		}

		/// <summary>
		/// These conversion constructors take only the owner and side from the source edge; the
		/// derived constructors copy the sizes.
		/// </summary>
		public EdgeElementInputBase(NoEdgeInput noEdge)
		{
			this._owner = noEdge.GetOwnerStep();
			this.EdgeSide = noEdge.EdgeSide;
		}

		public EdgeElementInputBase(ChamferInput chmfr)
		{
			this._owner = chmfr.GetOwnerStep();
			this.EdgeSide = chmfr.EdgeSide;
		}

		public EdgeElementInputBase(RoundingInput round)
		{
			this._owner = round.GetOwnerStep();
			this.EdgeSide = round.EdgeSide;
		}

		public EdgeElementInputBase(ToolOutInput tool)
		{
			this._owner = tool.GetOwnerStep();
			this.EdgeSide = tool.EdgeSide;
		}

		/// <summary>
		/// Leaves the owner null; the derived parameterless constructors rely on it.
		/// </summary>
		public EdgeElementInputBase()
		{
		}

		/// <summary>
		/// Потребуется ли конвертация для заданного типа
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public bool CastRequired(EdgeElements type) => type != this.Type;

		/// <summary>
		/// Делает элемент грани идентичным
		/// </summary>
		/// <param name="other"></param>
		public virtual void Assign(EdgeElementInputBase other)
		{
			this.EdgeSide = other.EdgeSide;
			this.IsActive = other.IsActive;
		}

		/// <summary>
		/// Disk-step kinds share the icons of the matching step kinds. A kind not listed gets the
		/// warning icon.
		/// </summary>
		public System.Drawing.Icon GetIconIco()
		{
			switch (Type)
			{
				case EdgeElements.None:
				case EdgeElements.DiskStepNoEdge: return ShaftCommandIcons.NoneEdgeIconIco;
				case EdgeElements.Chamfer:
				case EdgeElements.DiskStepChamfer:
					return ShaftCommandIcons.ChamferIconIco;
				case EdgeElements.Rounding:
				case EdgeElements.DiskStepRounding:
					return ShaftCommandIcons.RoundingIconIco;
				case EdgeElements.ToolOut: return ShaftCommandIcons.TooloutIconIco;

				default:
					return ShaftCommandIcons.WarningDrawingIcon;
			}
		}

		/// <summary>
		/// Unlike GetIconIco, an unlisted kind falls back to the no-edge icon, and ToolOut uses the
		/// groove icon.
		/// </summary>
		internal static Icon GetIconByType(EdgeElements type)
		{
			switch (type)
			{
				case EdgeElements.Chamfer:
				case EdgeElements.DiskStepChamfer:
					return ShaftCommandIcons.ChamferIcon;

				case EdgeElements.Rounding:
				case EdgeElements.DiskStepRounding:
					return ShaftCommandIcons.RoundingIcon;
				case EdgeElements.ToolOut: return ShaftCommandIcons.GrooveIcon;
				case EdgeElements.None:
				case EdgeElements.DiskStepNoEdge:
				default: return ShaftCommandIcons.NoneEdgeMod;
			}
		}

		internal ShaftStepInput GetOwnerStep()
		{
			return this._owner;
		}

		public void UpdateReferences(ShaftStepInput ownerStep)
		{
			this._owner = ownerStep;
		}

		/// <summary>
		/// Left edges use the body's left base point and right edges its right base point. The
		/// result is null when there is no owner.
		/// </summary>
		internal virtual PipePathPoint GetBasePoint()
		{
			if (this.EdgeSide == EditedEdge.Left)
				return this._owner?.Body.GetLeftBasePoint();
			else
				return this._owner?.Body.GetRightBasePoint();
		}

		/// <summary>
		/// Needs a non-null base point, so the edge must have an owner.
		/// </summary>
		internal Point3D GetLabelBindingPoint()
		{
			var p = GetBasePoint();
			return new Point3D(p.X, p.Y, p.Z);
		}

		#endregion
	}

	public class ChamferInput : EdgeElementInputBase
	{
		#region Fields

		private bool _isReversed;

		#endregion

		internal override EdgeElements Type => EdgeElements.Chamfer;

		#region Properties

		/// <summary>
		/// Passed to ChamferGeometry in both recalculations, so it changes the derived legs or the
		/// derived length and angle.
		/// </summary>
		public bool IsReversed { get => _isReversed; set => _isReversed = value; }

		/// <summary>
		/// First and Second are the two legs, Lenght and Angle the other description of the same
		/// chamfer. All lengths default to 0.5 mm and the angle to 45°.
		/// </summary>
		public DoubleDefaultUnitParameter First { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter Second { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter Lenght { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter Angle { get; set; } = new DoubleDefaultUnitParameter(45, StandardUnits.Angle.Degree);

		/// <summary>
		/// Chooses which pair RecalculateInput treats as the source.
		/// </summary>
		public ChamferOptions ChamferOptions { get; set; }

		#endregion

		#region Methods

		public ChamferInput()
		{
			RecalculateInput();
		}

		/// <summary>
		/// All three lengths take the tool-out AngleRounding, and the angle resets to 45°.
		/// </summary>
		public ChamferInput(ToolOutInput tool) : base(tool.GetOwnerStep(), tool.EdgeSide)
		{
			First.Assign(tool.AngleRounding);
			Second.Assign(tool.AngleRounding);
			Lenght.Assign(tool.AngleRounding);
			Angle = new DoubleDefaultUnitParameter(45, StandardUnits.Angle.Degree);
			RecalculateInput();
		}

		public ChamferInput(ShaftStepInput ownerStep, EditedEdge edgeSide) : base(ownerStep, edgeSide)
		{
			RecalculateInput();
		}

		/// <summary>
		/// Конструктор преобразования из радиуса в фаску
		/// </summary>
		/// <param name="round"></param>
		public ChamferInput(RoundingInput round) : base(round.GetOwnerStep(), round.EdgeSide)
		{
			// The radius becomes both legs and the length. No recalculation runs, so these copied
			// values stay as they are.
			First.Assign(round.Rounding);
			Second.Assign(round.Rounding);
			Lenght.Assign(round.Rounding);
			Angle = new DoubleDefaultUnitParameter(45, StandardUnits.Angle.Degree);
		}

		public ChamferInput(ChamferInput cmfr) : base(cmfr.GetOwnerStep(), cmfr.EdgeSide)
		{
			Assign(cmfr);
			RecalculateInput();
		}

        /// <summary>
        /// Only owner and side carry over; the sizes keep their defaults.
        /// </summary>
        public ChamferInput(NoEdgeInput noEdge) : base(noEdge.GetOwnerStep(), noEdge.EdgeSide)
        {

        }

        /// <summary>
        /// Copies a chamfer onto another owner while keeping the source's side.
        /// </summary>
        public ChamferInput(ShaftStepInput ownerStep, ChamferInput cmfr) : base(ownerStep, cmfr.EdgeSide)
		{
			Assign(cmfr);
		}

		/// <summary>
		/// DiskStepChamfer and the other disk-step kinds leave this edge unchanged.
		/// </summary>
		public override EdgeElementInputBase ConvertTo(EdgeElements newType)
		{
			switch (newType)
			{
				case EdgeElements.None:
					return new NoEdgeInput(this);
				case EdgeElements.Rounding:
					return new RoundingInput(this);
				case EdgeElements.Chamfer:
					return this;
				case EdgeElements.ToolOut:
					return new ToolOutInput(this);

				case EdgeElements.DiskStepChamfer:
				default: return this;
			}
		}

		/// <summary>
		/// Picked when the argument is typed as the base class. A non-chamfer is ignored entirely,
		/// even its side, and IsReversed is not copied here.
		/// </summary>
		public override void Assign(EdgeElementInputBase other)
		{
			if (!(other is ChamferInput cmfr))
				return;
			base.Assign(other);
			this.First.Assign(cmfr.First);
			this.Second.Assign(cmfr.Second);
			this.Lenght.Assign(cmfr.Lenght);
			this.Angle.Assign(cmfr.Angle);
			this.ChamferOptions = cmfr.ChamferOptions;
		}

		/// <summary>
		/// Picked when the argument is typed as ChamferInput; unlike the override it also copies
		/// IsReversed.
		/// </summary>
		public void Assign(ChamferInput other)
		{
			base.Assign(other);
			First.Assign(other.First);
			Second.Assign(other.Second);
			Angle.Assign(other.Angle);
			Lenght.Assign(other.Lenght);
			this.ChamferOptions = other.ChamferOptions;
			this.IsReversed = other.IsReversed;
		}

		/// <summary>
		/// Any option other than the two handled leaves all four values as they are.
		/// </summary>
		public override void RecalculateInput()
		{
			switch (ChamferOptions)
			{
				case ChamferOptions.ByLenghtAndAngle:
					RecalcByLenghtAngle();
					break;
				case ChamferOptions.ByOffsets:
					RecalcByOffsets();
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// The stored degrees are converted to radians before ChamferGeometry derives the two
		/// offsets from the length.
		/// </summary>
		private void RecalcByLenghtAngle()
		{
			double angle = Angle.Value.DegreeToRadians();
			var recalc = new Spline.ChamferGeometry();
			recalc.OffsetRecalc(Lenght.Value, angle, IsReversed);
			this.First.Value = recalc.Offset1;
			this.Second.Value = recalc.Offset2;

		}

		/// <summary>
		/// ChamferGeometry derives the length and angle from the two offsets.
		/// </summary>
		private void RecalcByOffsets()
		{
			var recalc = new Spline.ChamferGeometry();
			recalc.AngleRecalc(this.First.Value, this.Second.Value, this.IsReversed);
			this.Lenght.Value = recalc.Length;
			this.Angle.Value = recalc.Angle;
		}

		internal override List<PipePathPoint> PointsForPrototype(ShaftGeometryChecker.StepDimensionsResult previousAndNextStep, PipePathPoint basePoint, bool notGenerateForMult = true)
		{
			if (!IsAllowedToAddPoints)
				return null;

			// An external multi-angular step gets no chamfer outline and is drawn as a
			// plain corner.
			if (notGenerateForMult && this._owner.Body is MultAngularStepInput && this._owner.StepLocationValue == StepLocation.External)
				return new NoEdgeInput(this).PointsForPrototype(previousAndNextStep, basePoint);

			// The side and end points come from the owning body; a null point is skipped. A right
			// edge lists side then end, a left edge end then side.
			bool isLeft = EdgeSide == EditedEdge.Left;
			PipePathPoint end, side;
			List<PipePathPoint> points = new List<PipePathPoint>();
			end = OwnerStepBody.PointOnEnd(this, previousAndNextStep, basePoint);
			side = OwnerStepBody.PointOnSide(this, basePoint);
			if (side != null)
				points.Add(side);
			if (end != null)
				points.Add(end);
			if (isLeft)
				points.Reverse();
			return points;
		}
		#endregion






	}

	public class RoundingInput : EdgeElementInputBase
	{
		internal override EdgeElements Type => EdgeElements.Rounding;

		#region Properties

		/// <summary>
		/// Radius of the rounding, 0.5 mm by default.
		/// </summary>
		public DoubleDefaultUnitParameter Rounding { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);

		#endregion

		#region Methods

		/// <summary>
		/// Конструктор преобразования из фаски в скругление
		/// </summary>
		/// <param name="chamf"></param>
		public RoundingInput(ChamferInput chamf) : base(chamf)
		{
			// The chamfer's length, not its legs, becomes the radius.
			Rounding.Assign(chamf.Lenght);
		}

		public RoundingInput(RoundingInput rounding) : base(rounding)
		{
			this.Assign(rounding);
		}

		public RoundingInput(NoEdgeInput noEdge) : base(noEdge)
		{
		}


		/// <summary>
		/// The tool-out AngleRounding becomes the radius.
		/// </summary>
		public RoundingInput(ToolOutInput tool) : base(tool)
		{
			Rounding.Assign(tool.AngleRounding);
		}

		public RoundingInput(ShaftStepInput ownerStep, EditedEdge edgeSide) : base(ownerStep, edgeSide)
		{

		}

		public RoundingInput()
		{
		}

		/// <summary>
		/// Copies a rounding onto another owner while keeping the source's side.
		/// </summary>
		public RoundingInput(ShaftStepInput ownerStep, RoundingInput round) : base(ownerStep, round.EdgeSide)
		{
			this.Assign(round);
		}



		/// <summary>
		/// Picked when the argument is typed as RoundingInput.
		/// </summary>
		public void Assign(RoundingInput other)
		{
			base.Assign(other);
			this.Rounding.Assign(other.Rounding);
		}

		internal override List<PipePathPoint> PointsForPrototype(ShaftGeometryChecker.StepDimensionsResult previousAndNextStep, PipePathPoint basePoint, bool notGenerateForMult = true)
		{
			if (!IsAllowedToAddPoints)
				return null;

			List<PipePathPoint> points = new List<PipePathPoint>();

			if (notGenerateForMult && this._owner.Body is MultAngularStepInput && this._owner.StepLocationValue == StepLocation.External)
				return new NoEdgeInput(this).PointsForPrototype(previousAndNextStep, basePoint);

			// The passed base point is changed in place and returned as the only point, so the
			// caller's object now carries the radius.
			basePoint.Rounding = (double)Rounding;
			points.Add(basePoint);
			return points;
		}

		/// <summary>
		/// A rounding has a single size, so there is nothing to derive.
		/// </summary>
		public override void RecalculateInput()
		{
		}

		/// <summary>
		/// Same mapping as the chamfer: disk-step kinds leave this edge unchanged.
		/// </summary>
		public override EdgeElementInputBase ConvertTo(EdgeElements newType)
		{
			switch (newType)
			{
				case EdgeElements.None:
					return new NoEdgeInput(this);
				case EdgeElements.Rounding:
					return this;
				case EdgeElements.Chamfer:
					return new ChamferInput(this);
				case EdgeElements.ToolOut:
					return new ToolOutInput(this);

				case EdgeElements.DiskStepChamfer:
				default: return this;
			}
		}

		/// <summary>
		/// An edge that is not a rounding is ignored entirely.
		/// </summary>
		public override void Assign(EdgeElementInputBase other)
		{
			if (!(other is RoundingInput round))
				return;
			base.Assign(other);
			this.Rounding.Assign(round.Rounding);
		}
		#endregion
	}
}
