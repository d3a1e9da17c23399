/*
 * Forms the common base of every shaft step kind. Each instance holds its owner step, a binding
 * object for each end and the start and end axial coordinates. Its length and binding offsets live
 * as typed parameters in the owner's parameter collection and are looked up on each read. Derived
 * kinds supply diameters, geometry points and their own parameter types, and extend the methods
 * that create, remove and list parameters. Copying runs through the internal Assign, which
 * dispatches the body copy by runtime type pair and then copies owner, bindings and coordinates.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// XmlInclude lets XmlSerializer write and read each listed derived kind through a member typed
	/// as this abstract base.
	/// </summary>
	[XmlInclude(typeof(ConeStepInput))]
	[XmlInclude(typeof(CylinderStepInput))]
	[XmlInclude(typeof(MultAngularStepInput))]
	[XmlInclude(typeof(BevelWorpieceStepInput))]
	[XmlInclude(typeof(DiskStepInput))]
	[XmlInclude(typeof(BlindHoleStepInput))]
	[XmlInclude(typeof(CenterHoleStepInput))]
	public abstract class ShaftStepInputBase: IParametersHandle, IShaftStepPrototypePoints
	{
		/// <summary>
		/// Every parameter lookup and binding reference goes through this field, and StepLocation
		/// and Icon also read through it. It stays null after the parameterless constructor until
		/// Assign or UpdateReferences sets it.
		/// </summary>
		protected ShaftStepInput _ownerStep;

		private ShaftEdgeBindingInfoBase _startBindingInfo;
		private ShaftEdgeBindingInfoBase _endBindingInfo;

		/// <summary>
		/// Moves the base point across the axis by the chamfer's first leg, with the sign taken
		/// from the checker for the neighbour on the chamfered side. With Y 20, First 1.5 mm and a
		/// sign of -1 the result is Y 18.5, with X unchanged.
		/// </summary>
		internal virtual PipePathPoint PointOnEnd(
			ChamferInput cmfr,
			ShaftGeometryChecker.StepDimensionsResult checker, 
			PipePathPoint basePoint)
		{
			PipePathPoint retVal = new PipePathPoint();

			int signY = cmfr.EdgeSide == EditedEdge.Left ? 
				checker.IsPreviousDiamGreater :
				checker.IsNextDiamGreater;
			retVal.X = basePoint.X;
			retVal.Y = basePoint.Y + (cmfr.First.In_mm() * signY);

			return retVal;
		}

		/// <summary>
		/// Compares the left and right diameters in millimetres. For a step whose two ends are
		/// equal, both methods return that one value.
		/// </summary>
		public virtual double MinDiam()
		{
			return ShaftUtils.FindMinDouble(new [] { DiameterLeft.In_mm(), DiameterRight.In_mm() });
		}

		public virtual double MaxDiam()
		{
			return ShaftUtils.FindMaxDouble(new[] { DiameterLeft.In_mm(), DiameterRight.In_mm() });
		}

		#region Properties
		public abstract RealParameter DiameterLeft { get; }

		public abstract RealParameter DiameterRight { get; }

		public abstract ShaftStepTypes Type { get; }

		#endregion

		/// <summary>
		/// Возвращает иконку, соответствующую типу ступени
		/// </summary>
		/// <param name="type">Тип ступени</param>
		/// <param name="location">Расположение ступени</param>
		/// <returns>Иконка, соответствующая типу ступени</returns>
		public static TFlex.Dialogs.Icon GetIconByType(ShaftStepTypes type, StepLocation location)
		{
			bool isExternal = location == StepLocation.External;
			// Only cylinder, cone and multi-angle steps have separate external and internal icons.
			// The other listed kinds use one icon for either location, and any unlisted type gets
			// the warning icon.
			switch (type)
			{
				case ShaftStepTypes.Cylinder:
					return isExternal ?
						ShaftCommandIcons.CylinderIcon :
						ShaftCommandIcons.CylinderInternalIcon;
				case ShaftStepTypes.Cone:
					return isExternal ?
						ShaftCommandIcons.ConeIconLeft :
						ShaftCommandIcons.ConeInternalIcon;
				case ShaftStepTypes.Mult:
					return isExternal ?
						ShaftCommandIcons.MultyAngleIcon :
						ShaftCommandIcons.MultyAngleInternalIcon;
				case ShaftStepTypes.DiskStepInput:
					return ShaftCommandIcons.DiskIcon;
				case ShaftStepTypes.BevelWorpieceStepInput:
					return ShaftCommandIcons.BevelWorpieceIcon;
				case ShaftStepTypes.CenterHoleStepInput:
					return ShaftCommandIcons.CenterHoleIcon;
				case ShaftStepTypes.BlindHole:
					return ShaftCommandIcons.BlindHoleIcon;
				default:
					return ShaftCommandIcons.WarningIcon;
			}
		}

		internal abstract Point3D GetLabelBindingPoint();

		internal abstract IEnumerable<ShaftSection> GetSectionForStrengthCalculation();

		internal abstract PipePathPoint PointOnSide(ChamferInput cmfr, PipePathPoint basePoint);

		public abstract PipePathPoint GetLeftBasePoint();

		public abstract PipePathPoint GetRightBasePoint();

		public abstract double GetDiameterAtAnyLength(double coordWithinStep, bool isCoordinateFromLeft = true);

		public abstract double GetDiameterForToolOut(double coordWithinStep, bool isCoordinateFromLeft = true);

		protected abstract void Assign(CylinderStepInput cyl, bool copyParameters = true);

		protected abstract void Assign(ConeStepInput cone, bool copyParameters = true);

		protected abstract void Assign(MultAngularStepInput cyl, bool copyParameters = true);

		protected abstract void Assign(BevelWorpieceStepInput bWork, bool copyParameters = true);

		protected abstract void Assign(DiskStepInput diskInput, bool copyParameters = true);

		protected abstract void Assign(BlindHoleStepInput blindHole, bool copyParameters = true);

		protected abstract void Assign(CenterHoleStepInput centerHole, bool copyParameters = true);

		/// <summary>
		/// Начальная координата на оси
		/// </summary>
		public double StartCoordinate { get; set; }

		/// <summary>
		/// Конечная координата на оси
		/// </summary>
		public double EndCoordinate { get; set; }

		/// <summary>
		/// Иконка ступени
		/// </summary>
		internal TFlex.Dialogs.Icon Icon { get { return GetIconByType(Type, StepLocation); } }

		/// <summary>
		/// Данные, связывающие ступень по левому торцу
		/// </summary>
		public ShaftEdgeBindingInfoBase StartBindingInfo
		{
			get { return _startBindingInfo; }
			set { _startBindingInfo = value; }
		}


		/// <summary>
		/// Данные, связывающие ступень по правому торцу
		/// </summary>
		public ShaftEdgeBindingInfoBase EndBindingInfo
		{
			get { return _endBindingInfo; }
			set { _endBindingInfo = value; }
		}

		/// <summary>
		/// Расположение ступени. Внешняя или внутренняя
		/// </summary>
		public StepLocation StepLocation { get { return _ownerStep.StepLocationValue; } }

		/// <summary>
		/// Each read looks the length up by the StepLength type in the owner's collection, so it
		/// resolves to whatever StepLength entry that owner currently holds.
		/// </summary>
		public RealParameter Length
		{
			get { return ShaftInputParameters.GetParameter(ShaftGeometryParameters.StepLength, _ownerStep); }
		}

		/// <summary>
		/// XmlSerializer needs a parameterless constructor. Here the edge bindings get a null owner
		/// until UpdateReferences or Assign sets one.
		/// </summary>
		public ShaftStepInputBase()
		{
			StartBindingInfo = new ShaftEdgeBindingInfo_DefaultEmpty(_ownerStep, EdgeOfShaftStep.Start);
			EndBindingInfo = new ShaftEdgeBindingInfo_DefaultEmpty(_ownerStep, EdgeOfShaftStep.End);
		}

		public ShaftStepInputBase(ShaftStepInput owner)
		{
			_ownerStep = owner;
			StartBindingInfo = new ShaftEdgeBindingInfo_DefaultEmpty(_ownerStep, EdgeOfShaftStep.Start);
			EndBindingInfo = new ShaftEdgeBindingInfo_DefaultEmpty(_ownerStep, EdgeOfShaftStep.End);
		}

		/// <summary>
		/// Does nothing here. Derived kinds override it, and the conversion constructors call it
		/// once the parameters are in place.
		/// </summary>
		public virtual void RecalculateInput()
		{
			
		}

		public bool AreDiametersZero()
		{
			// True when either end is zero, not only when both are. Raw Value is compared, which
			// is enough because zero is zero in any unit.
			return GeneralUtils.Utils.DoublesAreEqual(DiameterLeft.Value, 0) || GeneralUtils.Utils.DoublesAreEqual(DiameterRight.Value, 0);
		}

		/// <summary>
		/// Получает вершины для прототипа конструктивных элементов
		/// между левой и правой точками
		/// </summary>
		public virtual List<PipePathPoint> PointsForPrototypeBetweenEdges()
		{
			// The default is null rather than an empty list, so callers must handle null for kinds
			// that do not override these.
			return null;
		}

		/// <summary>
		/// Получает вершины для прототипа конструктивных элементов
		/// для слоя вперед
		/// </summary>
		public virtual List<PipePathPoint> PointsForPrototypeBeforeLeftEdge()
		{
			return null;
		}

		/// <summary>
		/// Получает вершины для прототипа конструктивных элементов
		/// для слоя назад
		/// </summary>
		public virtual List<PipePathPoint> PointsForPrototypeAfterRightEdge()
		{
			return null;
		}

		#region Copy-Ctors

		internal void Assign(ShaftStepInputBase other, bool assignOwner = true, bool copyParameters = true, bool isCopyLengthOnly = false)
		{
			// This does nothing when the source and target are different step types; bindings and
			// coordinates are still copied in that case. With isCopyLengthOnly only the length is
			// taken from the body.
			if (isCopyLengthOnly)
			{
				// When this step and other share an owner, both Length properties can resolve to
				// the same parameter object, so assigning it onto itself is skipped.
				if (copyParameters && !ReferenceEquals(Length, other.Length))
					Length.Assign(other.Length, copyObject: true);
			}
			else
				AssignStepBodyWithCast(other, assignOwner, copyParameters);

			// The owner is replaced only after the body copy, so the copied values go into the
			// parameters of this object's previous owner.
			if (assignOwner)
				_ownerStep = other._ownerStep;

            // The bindings are passed by reference, so the manager can replace the stored binding
            // object and not only change it.
            ShaftStepEdgeBindingManager.Assign(ref _startBindingInfo, other.StartBindingInfo, false);
			ShaftStepEdgeBindingManager.Assign(ref _endBindingInfo, other.EndBindingInfo, false);

			StartCoordinate = other.StartCoordinate;
			EndCoordinate = other.EndCoordinate;
		}

		#endregion


		internal ShaftEdgeBindingInfoBase GetEdgeBinding(EdgeOfShaftStep side)
		{
			return side == EdgeOfShaftStep.End ? _endBindingInfo : _startBindingInfo;
		}

        /// <summary>
        /// Tries each step kind in turn and copies only when source and target are the same kind,
        /// stopping at the first match. The cylinder branch also requires other.Type to be
        /// Cylinder. A pair of different kinds falls through with no body copy.
        /// </summary>
        private void AssignStepBodyWithCast(
			ShaftStepInputBase other, 
			bool assignOwner = true, 
			bool copyParameters = true)
		{
			ConeStepInput srcCone = other as ConeStepInput;
			if (srcCone != null)
			{
				ConeStepInput destCone = this as ConeStepInput;
				if (destCone != null)
				{
					destCone.Assign(srcCone, copyParameters);
					return;
				}
			}


			if (other.Type == ShaftStepTypes.Cylinder)
			{
				CylinderStepInput srcCyl = other as CylinderStepInput;
				if (srcCyl != null)
				{
					CylinderStepInput destCyl = this as CylinderStepInput;
					if (destCyl != null)
					{
						destCyl.Assign(srcCyl, copyParameters);
						return;
					}
				}
			}

			MultAngularStepInput srcMultiAngle = other as MultAngularStepInput;
			if (srcMultiAngle != null)
			{
				MultAngularStepInput destMultiAngle = this as MultAngularStepInput;
				if (destMultiAngle != null)
				{
					destMultiAngle.Assign(srcMultiAngle, copyParameters);
					return;
				}
			}

			BevelWorpieceStepInput srcBeveledWork = other as BevelWorpieceStepInput;
			if (srcBeveledWork != null)
			{
				BevelWorpieceStepInput destBeveledWork = this as BevelWorpieceStepInput;
				if (destBeveledWork != null)
				{
					destBeveledWork.Assign(srcBeveledWork, copyParameters);
					return;
				}
			}

			DiskStepInput srcDisk = other as DiskStepInput;
			if (srcDisk != null)
			{
				DiskStepInput destDisk = this as DiskStepInput;
				if (destDisk != null)
				{
					destDisk.Assign(srcDisk, copyParameters);
					return;
				}
			}

			BlindHoleStepInput srcBlind = other as BlindHoleStepInput;
			if (srcBlind != null)
			{
				BlindHoleStepInput destBlind = this as BlindHoleStepInput;
				if (destBlind != null)
				{
					destBlind.Assign(srcBlind, copyParameters);
					return;
				}
			}

			CenterHoleStepInput srcCenterHole = other as CenterHoleStepInput;
			if (srcCenterHole != null)
			{
				CenterHoleStepInput destCenterHole = this as CenterHoleStepInput;
				if (destCenterHole != null)
				{
					destCenterHole.Assign(srcCenterHole, copyParameters);
					return;
				}
			}
		}

		internal void UpdateStartEdgeBinding(ShaftEdgeBindingInfoBase newInfo)
		{
			// Points the new binding at this step's owner and start edge before storing it, so a
			// binding taken from elsewhere refers to this step.
			newInfo.UpdateReferences(_ownerStep, EdgeOfShaftStep.Start);
            ShaftStepEdgeBindingManager.Assign(ref _startBindingInfo, newInfo, true);
		}

		internal void UpdateEndEdgeBinding(ShaftEdgeBindingInfoBase newInfo)
		{
			newInfo.UpdateReferences(_ownerStep, EdgeOfShaftStep.End);
			ShaftStepEdgeBindingManager.Assign(ref _endBindingInfo, newInfo, true);
		}
		
		/// <summary>
		/// Увеличивает длину ступени на указанную величину
		/// </summary>
		internal void AddLength(RealParameter additionalLength)
		{
			// Releases the length's variable reference before writing Value, then adds the extra
			// length after Unit.Convert between the two units. For example, 100 mm plus 10 mm
			// gives 110 mm.
			var otherUnit = Length.Unit;

			Length.VariableHolder.ReleaseReference();
			Length.Value += Unit.Convert(otherUnit, additionalLength.Unit, additionalLength.Value);
		}

		/// <summary>
		/// Возвращает тип ступени за заданным типом
		/// </summary>
		/// <param name="newType">Новый тип ступени</param>
		public abstract ShaftStepInputBase ConvertTo(ShaftStepTypes newType);

		/// <summary>
		/// Возвращает иконку, соответствующую типу ступени
		/// </summary>
		/// <returns>Иконка, соответствующая типу ступени</returns>
		public System.Drawing.Icon GetIconIco()
		{
			// Uses the same mapping as GetIconByType, but returns System.Drawing icons and reads
			// this step's own type and location.
			bool isExternal = StepLocation == StepLocation.External;
			switch (Type)
			{
				case ShaftStepTypes.Cylinder:
					return isExternal ?
						ShaftCommandIcons.CylinderIconIco :
						ShaftCommandIcons.CylinderInternalIconIco;
				case ShaftStepTypes.Cone:
					return isExternal ?
						ShaftCommandIcons.ConeIconLeftIco :
						ShaftCommandIcons.ConeInternalIconIco;
				case ShaftStepTypes.Mult:
					return isExternal ?
						ShaftCommandIcons.MultyAngleIconIco :
						ShaftCommandIcons.MultyAngleInternalIconIco;
				case ShaftStepTypes.BevelWorpieceStepInput:
					return ShaftCommandIcons.BevelWorpieceIconIco;
				case ShaftStepTypes.DiskStepInput:
					return ShaftCommandIcons.DiskIconIco;
				case ShaftStepTypes.BlindHole:
					return ShaftCommandIcons.BlindHoleIconIco;
				case ShaftStepTypes.CenterHoleStepInput:
					return ShaftCommandIcons.CenterHoleIconIco;
				default:
					return ShaftCommandIcons.WarningDrawingIcon;
			}
		}

		/// <summary>
		/// The owner and both edge bindings are updated together, so the bindings point at the same
		/// owner as this step.
		/// </summary>
		public virtual void UpdateReferences(ShaftStepInput owner)
		{
			_ownerStep = owner;
			StartBindingInfo.UpdateReferences(owner, EdgeOfShaftStep.Start);
			EndBindingInfo.UpdateReferences(owner, EdgeOfShaftStep.End);
		}

		public virtual void CreateParameters()
		{
			// Without an owner there is no collection to add to, so nothing is created.
			if (_ownerStep == null)
				return;

			// The defaults are a 100 mm length and 0 mm for both binding offsets.
			var length = ShaftInputParameters.CreateParameter(
				100d,
				StandardUnits.Length.Millimeter,
				ShaftGeometryParameters.StepLength,
				_ownerStep);

			var startOffset = ShaftInputParameters.CreateParameter(
				0,
				StandardUnits.Length.Millimeter,
				ShaftGeometryParameters.StartBindingOffset,
				_ownerStep);

			var endOffset = ShaftInputParameters.CreateParameter(
				0,
				StandardUnits.Length.Millimeter,
				ShaftGeometryParameters.EndBindingOffset,
				_ownerStep);
			_ownerStep?.Parameters?.AddNew(length, startOffset, endOffset);
		}

		internal ShaftStepInput GetOwnerStep()
		{
			return _ownerStep;
		}

		/// <summary>
		/// Empty here. CylinderStepInput overrides it to call the base CreateParameters and then
		/// its own.
		/// </summary>
		public virtual void InitializeParameters()
		{
		}

		/// <summary>
		/// Removes only the three base types. A derived override that replaces this must call it
		/// through base to drop them.
		/// </summary>
		public virtual void RemoveParameters()
		{
			ShaftGeometryParameters[] parTypes = BaseParameterTypes();
			_ownerStep?.Parameters?.RemoveByTypes(_ownerStep, parTypes);
		}

		public ShaftGeometryParameters[] BaseParameterTypes()
		{
			return new[]
			{
				ShaftGeometryParameters.StepLength,
				ShaftGeometryParameters.EndBindingOffset,
				ShaftGeometryParameters.StartBindingOffset
			};
		}

		/// <summary>
		/// Lists the base types in the order StepLength, EndBindingOffset, StartBindingOffset.
		/// CylinderStepInput appends its own type after these.
		/// </summary>
		public virtual ShaftGeometryParameters[] AllParameterTypes()
		{
			var retVal = new List<ShaftGeometryParameters>();
			retVal.AddRange(BaseParameterTypes());
			return retVal.ToArray();
		}

		/// <summary>
		/// Calls the virtual RemoveParameters, so on a derived kind the override decides what is
		/// removed.
		/// </summary>
		public virtual void TerminateParameters()
		{
			RemoveParameters();
		}
	}
}
