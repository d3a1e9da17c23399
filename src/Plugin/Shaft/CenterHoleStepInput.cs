/*
 * Models a center hole as one shaft step whose shape comes from one of several standard forms.
 * CenterHoleStepInput creates all possible hole parameters on the owner step and hands every
 * geometric query to a nested CenterHoleStandardBase object chosen through SelectedStandard. On
 * each model recalculation the active form first copies the selected table row into every
 * parameter whose UseValue is not set. It then derives dependent diameters and lengths and writes
 * the step length. Strength sections, profile points and the label point are built from those
 * parameters and mirrored when IsReversed moves the open end to the right face. Choosing a
 * different row clears UseValue on all the step's hole parameters, so the new row overwrites them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Units;
using static TFlex.Gears.Plugin.Shaft.ShaftStepInput;

namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Step input for a center hole. The dimensions live as parameters on the owner step, and the
	/// form object in StandardData reads them, fills them from its table and turns them into
	/// geometry. Most members here only forward to that form, so the active form decides the shape
	/// and the face diameters.
	/// </summary>
	[Serializable]
	public class CenterHoleStepInput : ShaftStepInputBase
	{
		/// <summary>
		/// Each XmlInclude entry lets XmlSerializer write and read a concrete form through this
		/// abstract type. A new form class needs an entry here as well as a case in Instance, or it
		/// cannot be serialized through the StandardData property.
		/// </summary>
		[Serializable]
		[System.Xml.Serialization.XmlInclude(typeof(GOST14034FormA))]
		[System.Xml.Serialization.XmlInclude(typeof(GOST14034FormB))]
		[System.Xml.Serialization.XmlInclude(typeof(GOST14034FormT))]
		[System.Xml.Serialization.XmlInclude(typeof(GOST14034FormC))]
		[System.Xml.Serialization.XmlInclude(typeof(GOST14034FormE))]
		[System.Xml.Serialization.XmlInclude(typeof(GOST14034FormF))]
		[System.Xml.Serialization.XmlInclude(typeof(GOST14034FormH))]
		[System.Xml.Serialization.XmlInclude(typeof(GOST14034FormR))]
		[System.Xml.Serialization.XmlInclude(typeof(DIN322_1FormA))]
		[System.Xml.Serialization.XmlInclude(typeof(DIN322_1FormB))]
		[System.Xml.Serialization.XmlInclude(typeof(DIN322_1FormC))]
		[System.Xml.Serialization.XmlInclude(typeof(DIN322_1FormR))]
		public abstract class CenterHoleStandardBase
		{
			/// <summary>
			/// Back reference to the step input that holds the parameters. It stays null after the
			/// parameterless constructor until UpdateReference sets it. ResetUseValue is the one
			/// member here that checks it for null; the rest read through it directly.
			/// </summary>
			protected CenterHoleStepInput _owner;
			/// <summary>
			/// Resolved through the owner on every read, so it follows the owner's current step.
			/// Reading it while _owner is null throws NullReferenceException.
			/// </summary>
			protected ShaftStepInput _ownerStep => _owner.GetOwnerStep();
			public abstract CenterHoleStandardTypes Type { get; }

			/// <summary>
			/// Diameters at the step's left and right faces. The forms that don't override them (F,
			/// H and both R forms) return null, because these get-only auto-properties are not set
			/// by the base constructors.
			/// </summary>
			public virtual RealParameter DiameterLeft { get; }
			public virtual RealParameter DiameterRight { get; }
			/// <summary>
			/// Reversal is kept on the owner, not on the form, so a form created later by switching
			/// SelectedStandard sees the same orientation.
			/// </summary>
			protected bool IsReversed => _owner.IsReversed;
			/// <summary>
			/// Axial end and start of the owner step's body. The geometry code adds millimetre
			/// lengths to them directly, and GetDiameterAtAnyLength treats them as millimetres
			/// before converting.
			/// </summary>
			protected double EndCoordinate => _ownerStep.Body.EndCoordinate;
			protected double StartCoordinate => _ownerStep.Body.StartCoordinate;
			/// <summary>
			/// A 0 mm diameter used for the closed face and for the apex of the drill-point cone at
			/// the bottom of the hole. Each form instance gets its own object from this
			/// initializer, including instances made by the parameterless constructor.
			/// </summary>
			protected RealParameter ZeroDiameter { get; } = new RealParameter(0, StandardUnits.Length.Millimeter);
			(bool, string)[] _designations;
			/// <summary>
			/// Row captions for this form's table. GetDesignations builds them on first read, and
			/// the same array is then returned for the life of the instance. Each entry pairs a
			/// flag with a caption: FormB and FormT set the flag to false for rows lacking the
			/// values their extra part needs, and the other forms that build captions set it to
			/// true.
			/// </summary>
			internal (bool, string)[] Designations
			{
				get
				{
					if (_designations == null)
					{
						_designations = GetDesignations();
					}
					return _designations;
				}
			}
			/// <summary>
			/// Индекс выранной стораки
			/// </summary>
			bool _indexChanged;
			/// <summary>
			/// Row of the form's table that is applied. The field starts at 0; FormT moves it to 6
			/// in its constructor.
			/// </summary>
			int _selectedIndex;
			/// <summary>
			/// Assigning a different index clears UseValue on the step's hole parameters at once
			/// and sets _indexChanged. The next RecalculateInput then clears UseValue again and
			/// loads the new row over all of them. Assigning the same index changes nothing, which
			/// keeps any value the user has pinned with UseValue.
			/// </summary>
			public int SelectedIndex
			{
				get => _selectedIndex;
				set
				{
					if (value != _selectedIndex)
					{
						// The flag stays set until the next RecalculateInput consumes it. That
						// second clearing also drops any UseValue set between this assignment and
						// the recalculation.
						_indexChanged = true;
						ResetUseValue();
					}
					_selectedIndex = value;
				}
			}

			/// <summary>
			/// XmlSerializer needs this parameterless constructor. An instance made this way has no
			/// owner, so members that reach the step cannot run until UpdateReference binds one.
			/// </summary>
			public CenterHoleStandardBase() { }
			/// <summary>
			/// Binds the form to its step input. Most derived constructors then clear UseValue and
			/// load the current row straight away.
			/// </summary>
			public CenterHoleStandardBase(CenterHoleStepInput owner)
			{
				_owner = owner;
			}
			/// <summary>
			/// Выбрать один из доступных стандартов
			/// </summary>
			/// <param name="type">тип стандарта из доступныз выбранных</param>
			/// <param name="owner">Владелец с ссылкой</param>
			/// <returns></returns>
			public static CenterHoleStandardBase Instance(CenterHoleStandardTypes type, CenterHoleStepInput owner)
			{
				// Every form gets the same owner. Most derived constructors call ResetUseValue and
				// GetStandardData, so creating a form here already overwrites the step's hole
				// parameters with the values of its starting row.
				switch (type)
				{
					case CenterHoleStandardTypes.GOST14034FormA:
						return new GOST14034FormA(owner);
					case CenterHoleStandardTypes.GOST14034FormB:
						return new GOST14034FormB(owner);
					case CenterHoleStandardTypes.GOST14034FormT:
						return new GOST14034FormT(owner);
					case CenterHoleStandardTypes.GOST14034FormC:
						return new GOST14034FormC(owner);
					case CenterHoleStandardTypes.GOST14034FormE:
						return new GOST14034FormE(owner);
					case CenterHoleStandardTypes.GOST14034FormF:
						return new GOST14034FormF(owner);
					case CenterHoleStandardTypes.GOST14034FormH:
						return new GOST14034FormH(owner);
					case CenterHoleStandardTypes.GOST14034FormR:
						return new GOST14034FormR(owner);
					case CenterHoleStandardTypes.Din322_1FormA:
						return new DIN322_1FormA(owner);
					case CenterHoleStandardTypes.Din322_1FormB:
						return new DIN322_1FormB(owner);
					case CenterHoleStandardTypes.Din322_1FormC:
						return new DIN322_1FormC(owner);
					case CenterHoleStandardTypes.Din322_1FormR:
						return new DIN322_1FormR(owner);
					// Enum values without their own case fall back to GOST form A instead of
					// failing.
					default:
						return new GOST14034FormA(owner);
				}
			}
			/// <summary>
			/// Получить значение диаметра по любой координате (работать только после расчета загатовки со ступеней)
			/// </summary>
			/// <param name="coordWithinStep">при флаге left - значения с начала ступени, при false - с конца ступени</param>
			/// <param name="isCoordinateFromLeft">откуда надо считать координату: слелва или справа</param>
			/// <returns>диаметр в этой координате</returns>
			internal virtual double GetDiameterAtAnyLength(double coordWithinStep, bool isCoordinateFromLeft = true)
			{
				// Example: a step from 100 to 110 with coordWithinStep 2 gives 102 from the left
				// and 108 from the right. Sections work in ShaftUnitsConverter.Length and take the
				// distance from their own start.
				double coord = Unit.Convert(StandardUnits.Length.Millimeter, ShaftUnitsConverter.Length, isCoordinateFromLeft ? coordWithinStep + StartCoordinate : EndCoordinate - coordWithinStep);
				// Find takes the first section whose closed range contains coord, so at a boundary
				// shared by two sections the one yielded earlier wins. The sections are rebuilt
				// from the current parameters on every call.
				var section = GetSectionForStrengthCalculation().ToList().Find(it => it.StartCoordinate <= coord && it.EndCoordinate >= coord);
				// A coordinate outside every section gives 0. Otherwise the section's diameter at
				// the offset from its own start is converted back to millimetres.
				return section == null ? 0.0 : Unit.Convert(ShaftUnitsConverter.Length, StandardUnits.Length.Millimeter, section.GetDiameterByCoord(coord - section.StartCoordinate));
			}
			/// <summary>
			/// Метод, запускается во время пересчета модели до расчетов.
			/// Обновляет значения выбранного типа исполнения
			/// </summary>
			internal virtual void RecalculateInput()
			{
				// A pending row change clears UseValue here a second time, so every hole parameter
				// is refilled from the new row. The flag is reset afterwards so that later passes
				// keep user overrides again.
				if (_indexChanged)
				{
					ResetUseValue();
					_indexChanged = false;
				}
				// The row is copied before the overrides in derived forms compute their dependent
				// values. Those overrides call this first, so their computed d1, lengths and step
				// length replace the table values for those parameters.
				GetStandardData();
			}
			/// <summary>
			/// Points the back reference at a new owner without touching the row index or any
			/// parameter.
			/// </summary>
			internal void UpdateReference(CenterHoleStepInput owner)
			{
				_owner = owner;
			}
			/// <summary>
			/// Запускает проверки на useValue при изменении выбранной записи таблицы
			/// </summary>
			internal void ResetUseValue()
			{
				// Without an owner there is no step to reach. Returning here keeps the
				// SelectedIndex setter usable on an instance built by the parameterless
				// constructor, for example while XmlSerializer fills public properties.
				if (_owner == null)
				{
					return;
				}
				var parameters = _owner?.GetParameterCodes();
				// Iterates over the owner's code list, so only the center-hole parameters are
				// reset and the base step's parameters keep their flags.
				foreach (ShaftGeometryParameters code in parameters)
				{
					RealParameter parameter = ShaftInputParameters.GetParameter(code, _ownerStep);
					// Codes that have no parameter on the step are skipped. Clearing UseValue lets
					// the next GetStandardData overwrite the value with the row's.
					if (parameter != null)
					{
						parameter.UseValue = false;
					}
				}
			}
			/// <summary>
			/// Получить от владельца данные для расчета сечений
			/// </summary>
			internal abstract void GetStandardData();
			/// <summary>
			/// Anchor for the step's annotation label, given as (axial coordinate, radius, 0) in
			/// millimetres.
			/// </summary>
			internal abstract TFlex.Model.Model3D.Geometry.Point3D GetLabelBindingPoint();
			/// <summary>
			/// Sections for the strength calculation, yielded in order from the step's start face
			/// to its end face.
			/// </summary>
			internal abstract IEnumerable<ShaftSection> GetSectionForStrengthCalculation();
			/// <summary>
			/// Diameter used when building output prototypes. The implemented forms return one
			/// fixed diameter parameter and ignore both arguments.
			/// </summary>
			internal abstract double GetDiameterForToolOut(double coordWithinStep, bool isCoordinateFromLeft = true);
			/// <summary>
			/// Profile points on the left and right faces. In the implemented forms the open face
			/// sits at half the outer opening diameter and the closed face on the axis.
			/// </summary>
			internal abstract PipePathPoint GetLeftBasePoint();
			internal abstract PipePathPoint GetRightBasePoint();
			/// <summary>
			/// Interior points of the half-profile between the two base points, in axial order.
			/// They mark where the inner cylinder starts and ends and where the opening cones
			/// change diameter.
			/// </summary>
			internal abstract List<PipePathPoint> PointsForPrototypeBetweenEdges();
			/// <summary>
			/// Builds the captions that Designations caches.
			/// </summary>
			protected abstract (bool, string)[] GetDesignations();
			/// <summary>
			/// Copies only the row index, and does so through the setter, so a different index
			/// clears UseValue on the owner's parameters. A null source leaves this form unchanged.
			/// </summary>
			public virtual void Assign(CenterHoleStandardBase other)
			{
				if (other == null)
				{
					return;
				}
				SelectedIndex = other.SelectedIndex;
			}
		}

		/// <summary>
		/// Выбранный режим хранения
		/// </summary>
		public CenterHoleStandardBase StandardData
		{
			// The form is created from SelectedStandard when none exists yet, which is the case
			// after the parameterless constructor.
			get
			{
				if (_standardData == null)
				{
					_standardData = CenterHoleStandardBase.Instance(SelectedStandard, owner: this);
				}

				return _standardData;
			}
			// Stores the given form as it is. SelectedStandard keeps its value, and the form's
			// back reference is not changed here.
			set => _standardData = value;
		}

		/// <summary>
		/// Active form object, created by Instance or supplied through the StandardData setter.
		/// </summary>
		private CenterHoleStandardBase _standardData;
		/// <summary>
		/// Form type selected for the step. The StandardData getter uses it when it has to create a
		/// form lazily.
		/// </summary>
		private CenterHoleStandardTypes _dataType;
		public CenterHoleStandardTypes SelectedStandard
		{
			get => _dataType;
			set
			{
				// A new form is built only when both the stored type and the live form's type
				// differ from the value. With _dataType set to form A and a live form B, selecting
				// form B keeps that object and its row. With no live form and _dataType already
				// equal to the value, nothing is built here and the getter creates the form later.
				if (_dataType != value && _standardData?.Type != value)
				{
					_standardData = CenterHoleStandardBase.Instance(value, this);
				}
				// The type is stored even when no new form was built.
				_dataType = value;
			}
		}

		public override ShaftStepTypes Type => ShaftStepTypes.CenterHoleStepInput;

		/// <summary>
		/// False puts the open end at the step's start coordinate and the drill-point apex at its
		/// end; true mirrors the whole profile. UpdateReverseOnCreate derives it from the
		/// neighbours, and Assign copies it.
		/// </summary>
		public bool IsReversed { get; set; }

		/// <summary>
		/// Face diameters come from the active form, so they change with IsReversed and with the
		/// selected form.
		/// </summary>
		public override RealParameter DiameterLeft => StandardData.DiameterLeft;
		public override RealParameter DiameterRight => StandardData.DiameterRight;

		/// <summary>
		/// Each accessor looks up its parameter by code on the owner step at every read. Forms that
		/// forward to these therefore work on the step's current parameter objects.
		/// </summary>
		public RealParameter Diameter_D => ShaftInputParameters.GetParameter(ShaftGeometryParameters.CenterHoleInputDiameter_D, _ownerStep);
		public RealParameter Diameter_d => ShaftInputParameters.GetParameter(ShaftGeometryParameters.CenterHoleInputDiameter_d, _ownerStep);
		public RealParameter Diameter_d1 => ShaftInputParameters.GetParameter(ShaftGeometryParameters.CenterHoleInputDiameter_d1, _ownerStep);
		public RealParameter Diameter_d2 => ShaftInputParameters.GetParameter(ShaftGeometryParameters.CenterHoleInputDiameter_d2, _ownerStep);
		public RealParameter Diameter_d3 => ShaftInputParameters.GetParameter(ShaftGeometryParameters.CenterHoleInputDiameter_d3, _ownerStep);
		public RealParameter Diameter_d4 => ShaftInputParameters.GetParameter(ShaftGeometryParameters.CenterHoleInputDiameter_d4, _ownerStep);
		public RealParameter Diameter_d5 => ShaftInputParameters.GetParameter(ShaftGeometryParameters.CenterHoleInputDiameter_d5, _ownerStep);
		public RealParameter Length_l => ShaftInputParameters.GetParameter(ShaftGeometryParameters.CenterHoleInputLength_l, _ownerStep);
		public RealParameter Length_l1 => ShaftInputParameters.GetParameter(ShaftGeometryParameters.CenterHoleInputLength_l1, _ownerStep);
		public RealParameter Length_l2 => ShaftInputParameters.GetParameter(ShaftGeometryParameters.CenterHoleInputLength_l2, _ownerStep);
		public RealParameter Length_l3 => ShaftInputParameters.GetParameter(ShaftGeometryParameters.CenterHoleInputLength_l3, _ownerStep);
		public RealParameter Alpha => ShaftInputParameters.GetParameter(ShaftGeometryParameters.CenterHoleInputAlpha, _ownerStep);
		public RealParameter Alpha1 => ShaftInputParameters.GetParameter(ShaftGeometryParameters.CenterHoleInputAlpha1, _ownerStep);
		public RealParameter Alpha2 => ShaftInputParameters.GetParameter(ShaftGeometryParameters.CenterHoleInputAlpha2, _ownerStep);
		public RealParameter Alpha3 => ShaftInputParameters.GetParameter(ShaftGeometryParameters.CenterHoleInputAlpha3, _ownerStep);
		public RealParameter BottomAngle => ShaftInputParameters.GetParameter(ShaftGeometryParameters.CenterHoleInputBottomAngle, _ownerStep);
		public RealParameter Rounding_R => ShaftInputParameters.GetParameter(ShaftGeometryParameters.CenterHoleInputRounding_R, _ownerStep);
		public RealParameter FullLength => ShaftInputParameters.GetParameter(ShaftGeometryParameters.CenterHoleInputFullLength_L, _ownerStep);
		public RealParameter Depth_b => ShaftInputParameters.GetParameter(ShaftGeometryParameters.CenterHoleInputDepth_b, _ownerStep);
		public RealParameter Depth_t => ShaftInputParameters.GetParameter(ShaftGeometryParameters.CenterHoleInputDepth_t, _ownerStep);

		/// <summary>
		/// Коды параметров, создаваемых этой ступенью
		/// </summary>
		protected ShaftGeometryParameters[] GetParameterCodes()
		{
			// These are the same 19 codes that CreateParameters adds. ResetUseValue, each form's
			// GetStandardData and RemoveParameters therefore all cover one and the same set.
			return new[]
			{
				ShaftGeometryParameters.CenterHoleInputDiameter_D,
				ShaftGeometryParameters.CenterHoleInputDiameter_d,
				ShaftGeometryParameters.CenterHoleInputDiameter_d1,
				ShaftGeometryParameters.CenterHoleInputDiameter_d2,
				ShaftGeometryParameters.CenterHoleInputDiameter_d3,
				ShaftGeometryParameters.CenterHoleInputDiameter_d4,
				ShaftGeometryParameters.CenterHoleInputDiameter_d5,
				ShaftGeometryParameters.CenterHoleInputLength_l,
				ShaftGeometryParameters.CenterHoleInputLength_l1,
				ShaftGeometryParameters.CenterHoleInputLength_l2,
				ShaftGeometryParameters.CenterHoleInputLength_l3,
				ShaftGeometryParameters.CenterHoleInputAlpha,
				ShaftGeometryParameters.CenterHoleInputAlpha1,
				ShaftGeometryParameters.CenterHoleInputAlpha2,
				ShaftGeometryParameters.CenterHoleInputAlpha3,
				ShaftGeometryParameters.CenterHoleInputBottomAngle,
				ShaftGeometryParameters.CenterHoleInputFullLength_L,
				ShaftGeometryParameters.CenterHoleInputDepth_b,
				ShaftGeometryParameters.CenterHoleInputDepth_t
			};
		}

		/// <summary>
		/// Used by serialization. No parameters are created, and the form is made lazily when
		/// StandardData is first read.
		/// </summary>
		public CenterHoleStepInput() { }
		public CenterHoleStepInput(ShaftStepInput owner) : base(owner)
		{
			// The parameters have to exist before the form is built, because the form's
			// constructor clears their UseValue and loads its row into them.
			InitializeParameters();
			// New steps start with GOST form A at row 0, the default of SelectedIndex.
			_standardData = CenterHoleStandardBase.Instance(CenterHoleStandardTypes.GOST14034FormA, owner: this);
		}

		/// <summary>
		/// Turns another kind of step input into a center hole on the same owner step. The old
		/// input's parameters are removed before this input creates its own, so the two sets do not
		/// stay side by side.
		/// </summary>
		public CenterHoleStepInput(ShaftStepInputBase owner) : base(owner.GetOwnerStep())
		{
			owner.RemoveParameters();
			InitializeParameters();
			_standardData = CenterHoleStandardBase.Instance(CenterHoleStandardTypes.GOST14034FormA, owner: this);
		}
		/// <summary>
		/// Builds the target kind from this input. Asking for the same kind returns this object
		/// unchanged, and kinds without a case throw NotSupportedException.
		/// </summary>
		public override ShaftStepInputBase ConvertTo(ShaftStepTypes newType)
		{
			switch (newType)
			{
				case ShaftStepTypes.Cylinder: return new CylinderStepInput(this);
				case ShaftStepTypes.Cone: return new ConeStepInput(this);
				case ShaftStepTypes.Mult: return new MultAngularStepInput(this);
				case ShaftStepTypes.BevelWorpieceStepInput: return new BevelWorpieceStepInput(this);
				case ShaftStepTypes.DiskStepInput: return new DiskStepInput(this);
				case ShaftStepTypes.BlindHole: return new BlindHoleStepInput(this);
				case ShaftStepTypes.CenterHoleStepInput: return this;
				default: throw new NotSupportedException($"Casting CenterHoleStepInput to {newType} is not supported");
			}
		}
		/// <summary>
		/// Получить значение по любой координате (работать только после расчета загатовки со ступеней)
		/// </summary>
		/// <param name="coordWithinStep">при флаге left - значения с начала ступени, при false - с конца ступени</param>
		/// <param name="isCoordinateFromLeft">откуда надо считать координату: слелва или справа</param>
		/// <returns>диаметр в этой координате</returns>
		public override double GetDiameterAtAnyLength(double coordWithinStep, bool isCoordinateFromLeft = true)
		{
			// The form computes the diameter from its own strength sections, so the result matches
			// GetSectionForStrengthCalculation.
			return StandardData.GetDiameterAtAnyLength(coordWithinStep, isCoordinateFromLeft);
		}
		public override void UpdateReferences(ShaftStepInput owner)
		{
			base.UpdateReferences(owner);
			// After the base rebinds the owner step, the form's back reference is set to this
			// object. Reading StandardData creates the form first if there is none.
			StandardData?.UpdateReference(this);
		}
		/// <summary>
		/// Получить диаметр в определенный любой координате, для построения прототипов расчета на выходе(без учета фигурной единицы)
		/// </summary>
		/// <param name="coordWithinStep">Координата в ступени</param>
		/// <param name="isCoordinateFromLeft">Откуда считать координату(слева/справа)</param>
		/// <returns></returns>
		public override double GetDiameterForToolOut(double coordWithinStep, bool isCoordinateFromLeft = true)
		{
			// The active form returns one fixed diameter and ignores both arguments.
			return StandardData.GetDiameterForToolOut(coordWithinStep, isCoordinateFromLeft);
		}
		public override PipePathPoint GetLeftBasePoint()
		{
			return StandardData.GetLeftBasePoint();
		}
		public override PipePathPoint GetRightBasePoint()
		{
			return StandardData.GetRightBasePoint();
		}
		/// <summary>
		/// Copying from any other step kind leaves this input as it is; only the center-hole
		/// overload below copies values.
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
		protected override void Assign(DiskStepInput diskInput, bool copyParameters = true)
		{
		}
		protected override void Assign(BlindHoleStepInput blindHole, bool copyParameters = true)
		{
		}
		protected override void Assign(CenterHoleStepInput centerHole, bool copyParameters = true)
		{
			IsReversed = centerHole.IsReversed;
			// Setting SelectedStandard first may replace the form object. The row index copied
			// below then goes into that new form.
			SelectedStandard = centerHole.SelectedStandard;
			// The index passes through the SelectedIndex setter, so a different row clears
			// UseValue and is loaded on the next RecalculateInput.
			StandardData?.Assign(centerHole.StandardData);
		}
		internal override TFlex.Model.Model3D.Geometry.Point3D GetLabelBindingPoint()
		{
			return StandardData.GetLabelBindingPoint();
		}
		/// <summary>
		/// Рассчитать и получить сечения, по которым будет расчет прочности
		/// </summary>
		/// <returns></returns>
		internal override IEnumerable<ShaftSection> GetSectionForStrengthCalculation()
		{
			return StandardData.GetSectionForStrengthCalculation();
		}
		public override List<PipePathPoint> PointsForPrototypeBetweenEdges()
		{
			return StandardData.PointsForPrototypeBetweenEdges();
		}
		/// <summary>
		/// Center holes give no chamfer side point, so callers receive null.
		/// </summary>
		internal override PipePathPoint PointOnSide(ChamferInput cmfr, PipePathPoint basePoint)
		{
			return null;
		}
		/// <summary>
		/// Создать параметры для данной ступени 
		/// </summary>
		public override void CreateParameters()
		{
			// Base parameters are created first. Lengths and diameters then start at 0 mm, Alpha
			// at 60°, Alpha1 to Alpha3 at 120° and the bottom angle at 118°. GetStandardData later
			// replaces these wherever UseValue is unset.
			base.CreateParameters();
			var D = ShaftInputParameters.CreateParameter(0, StandardUnits.Length.Millimeter, ShaftGeometryParameters.CenterHoleInputDiameter_D, _ownerStep);
			var d = ShaftInputParameters.CreateParameter(0, StandardUnits.Length.Millimeter, ShaftGeometryParameters.CenterHoleInputDiameter_d, _ownerStep);
			var d1 = ShaftInputParameters.CreateParameter(0, StandardUnits.Length.Millimeter, ShaftGeometryParameters.CenterHoleInputDiameter_d1, _ownerStep);
			var d2 = ShaftInputParameters.CreateParameter(0, StandardUnits.Length.Millimeter, ShaftGeometryParameters.CenterHoleInputDiameter_d2, _ownerStep);
			var d3 = ShaftInputParameters.CreateParameter(0, StandardUnits.Length.Millimeter, ShaftGeometryParameters.CenterHoleInputDiameter_d3, _ownerStep);
			var d4 = ShaftInputParameters.CreateParameter(0, StandardUnits.Length.Millimeter, ShaftGeometryParameters.CenterHoleInputDiameter_d4, _ownerStep);
			var d5 = ShaftInputParameters.CreateParameter(0, StandardUnits.Length.Millimeter, ShaftGeometryParameters.CenterHoleInputDiameter_d5, _ownerStep);
			var l = ShaftInputParameters.CreateParameter(0, StandardUnits.Length.Millimeter, ShaftGeometryParameters.CenterHoleInputLength_l, _ownerStep);
			var l1 = ShaftInputParameters.CreateParameter(0, StandardUnits.Length.Millimeter, ShaftGeometryParameters.CenterHoleInputLength_l1, _ownerStep);
			var l2 = ShaftInputParameters.CreateParameter(0, StandardUnits.Length.Millimeter, ShaftGeometryParameters.CenterHoleInputLength_l2, _ownerStep);
			var l3 = ShaftInputParameters.CreateParameter(0, StandardUnits.Length.Millimeter, ShaftGeometryParameters.CenterHoleInputLength_l3, _ownerStep);
			var a = ShaftInputParameters.CreateParameter(60, StandardUnits.Angle.Degree, ShaftGeometryParameters.CenterHoleInputAlpha, _ownerStep);
			var a1 = ShaftInputParameters.CreateParameter(120, StandardUnits.Angle.Degree, ShaftGeometryParameters.CenterHoleInputAlpha1, _ownerStep);
			var a2 = ShaftInputParameters.CreateParameter(120, StandardUnits.Angle.Degree, ShaftGeometryParameters.CenterHoleInputAlpha2, _ownerStep);
			var a3 = ShaftInputParameters.CreateParameter(120, StandardUnits.Angle.Degree, ShaftGeometryParameters.CenterHoleInputAlpha3, _ownerStep);
			var ba = ShaftInputParameters.CreateParameter(118, StandardUnits.Angle.Degree, ShaftGeometryParameters.CenterHoleInputBottomAngle, _ownerStep);
			var L = ShaftInputParameters.CreateParameter(0, StandardUnits.Length.Millimeter, ShaftGeometryParameters.CenterHoleInputFullLength_L, _ownerStep);
			var b = ShaftInputParameters.CreateParameter(0, StandardUnits.Length.Millimeter, ShaftGeometryParameters.CenterHoleInputDepth_b, _ownerStep);
			var t = ShaftInputParameters.CreateParameter(0, StandardUnits.Length.Millimeter, ShaftGeometryParameters.CenterHoleInputDepth_t, _ownerStep);
			// Nothing is registered when there is no owner step; the created parameters are then
			// dropped.
			_ownerStep?.Parameters.AddNew(D, d, d1, d2, d3, l, l1, l2, l3, a, a1, ba, d4, d5, L, b, a2, a3, t);
		}
		/// <summary>
		/// Пересчитать ступени при пересчете модели
		/// </summary>
		public override void RecalculateInput()
		{
			// The whole recalculation is left to the active form: the row refresh comes first,
			// then the form's derived values.
			StandardData.RecalculateInput();
		}
		/// <summary>
		/// Удаляет только параметры, созданные этим инпутом
		/// </summary>
		public override void RemoveParameters()
		{
			ShaftGeometryParameters[] codes = GetParameterCodes();
			// Only the center-hole codes are removed, so the base step parameters stay. A null
			// step or a null parameter list makes this a no-op.
			_ownerStep?.Parameters?.RemoveByTypes(_ownerStep, codes);
		}
		/// <summary>
		/// Полностью убивает параметры претендентов,
		/// убивает предков, 
		/// </summary>
		public override void TerminateParameters()
		{
			// Base parameters are removed first and this input's own afterwards, so both sets go.
			base.RemoveParameters();//удаление базовых
			RemoveParameters();
		}
		/// <summary>
		/// Инициализирует параметры претендентов
		/// запускается, когда создается форма или когда форма пришла из входящих данных по ссылке
		/// </summary>
		public override void InitializeParameters()
		{
			// Has to run before a form object is created, because form constructors write into
			// these parameters.
			base.CreateParameters(); //инициализация базовых
			CreateParameters();
		}

		/// <summary>
		/// Запускается после создания ступени
		/// </summary>
		public void UpdateReverseOnCreate()
		{
			// True when the neighbour exists and its diameter on the face touching this step is 0
			// mm, as compared by DoublesAreEqual.
			bool stepValid(ShaftStepInputBase item, EditedEdge edge)
			{
				if (item == null)
				{
					return false;
				}
				return (edge == EditedEdge.Left ? item.DiameterLeft : item.DiameterRight).In_mm().DoublesAreEqual(0);
			}
			ShaftStepInput owner = _ownerStep;
			// Without a matching neighbour the hole opens to the left.
			IsReversed = false; //нулевой вариант - нет соседей, трудно сказать, как должно быть сориентировано
			// If the next step's left diameter is 0 mm, IsReversed stays false. Otherwise, if the
			// previous step's right diameter is 0 mm, IsReversed becomes true. When neither
			// matches, the false set above remains.
			if (stepValid(owner?.Next?.Body, EditedEdge.Left))
			{
				IsReversed = false;
				return;
			}
			if (!stepValid(owner?.Next?.Body, EditedEdge.Left) && stepValid(owner?.Previous?.Body, EditedEdge.Right))
			{
				IsReversed = true;
				return;
			}
		}

		/// <summary>
		/// /GOST 14034-74 form A
		/// </summary>
		[Serializable]
		public class GOST14034FormA : CenterHoleStandardBase
		{
			/// <summary>
			/// Table shared with forms B and T. It is read from the StandardTables singleton when
			/// the form object is constructed.
			/// </summary>
			private readonly StandardTable<CenterHoleGOST14034FormABTRow> Table = StandardTables.Instance.GOST14034FormABT;

			/// <summary>
			/// Indexes the table directly, so SelectedIndex must be a valid row index whenever a
			/// row is loaded or the label reads it.
			/// </summary>
			private CenterHoleGOST14034FormABTRow SelectedRow => Table[SelectedIndex];

			/// <summary>
			/// The face on the open side reports the inner diameter d, and the closed side reports
			/// 0.
			/// </summary>
			public override RealParameter DiameterLeft => IsReversed ? ZeroDiameter : Diameter_d;

			public override RealParameter DiameterRight => IsReversed ? Diameter_d : ZeroDiameter;

			public override CenterHoleStandardTypes Type => CenterHoleStandardTypes.GOST14034FormA;

			/// <summary>
			/// These forwarders read the owner's parameters. Forms swapped in and out on the same
			/// step therefore share one set of values, and a new form starts from what the old one
			/// left.
			/// </summary>
			public RealParameter Diameter_D => _owner.Diameter_D;
			public RealParameter Diameter_d => _owner.Diameter_d;
			public RealParameter Diameter_d1 => _owner.Diameter_d1;
			public RealParameter Length_l => _owner.Length_l;
			public RealParameter Length_l1 => _owner.Length_l1;
			public RealParameter Alpha => _owner.Alpha;
			public RealParameter BottomAngle => _owner.BottomAngle;

			public GOST14034FormA() { }
			/// <summary>
			/// Clears UseValue and loads row 0 at once, so switching to this form replaces every
			/// hole parameter the user has not pinned.
			/// </summary>
			public GOST14034FormA(CenterHoleStepInput owner) : base(owner)
			{
				ResetUseValue();
				GetStandardData();
			}

			internal override double GetDiameterForToolOut(double coordWithinStep, bool isCoordinateFromLeft = true)
			{ //только цилиндр
				// Returns the opening diameter d1 whatever coordinate is passed.
				return Diameter_d1.In_mm();
			}
			internal override TFlex.Model.Model3D.Geometry.Point3D GetLabelBindingPoint()
			{
				// The label sits halfway along the step at the radius of d.
				return new TFlex.Model.Model3D.Geometry.Point3D((StartCoordinate + EndCoordinate) / 2, Diameter_d.In_mm() / 2, 0);
			}
			/// <summary>
			/// Gives the two ends of the d cylinder. With the base points they trace the
			/// half-profile: opening point on the face, cone end, cylinder end, and apex on the
			/// axis.
			/// </summary>
			internal override List<PipePathPoint> PointsForPrototypeBetweenEdges()
			{
				List<PipePathPoint> points = new List<PipePathPoint>();
				if (IsReversed)
				{
					//варианта 2, есть вырезанный или не вырезанный конус у зеркальной левой стороны
					//часть, которая не вырезана конусом
					double curInnerCylinderDiameter = Diameter_d.In_mm();
					double curBottomAngle = BottomAngle.In_Rad();
					// Depth of the drill-point cone from half of d and half the bottom angle. With
					// d = 4 mm and 118° it is 2 / tan 59° ≈ 1.20 mm.
					double curBottomDepth = curInnerCylinderDiameter / 2 / Math.Tan(curBottomAngle / 2);
					var bottomPoint1 = new PipePathPoint(StartCoordinate + curBottomDepth, curInnerCylinderDiameter / 2, 0);
					// Reversed, the cylinder ends where the opening cone of length l1 begins, l1
					// before the right face.
					var bottomPoint2 = new PipePathPoint(EndCoordinate - Length_l1.In_mm(), curInnerCylinderDiameter / 2, 0);
					points.Add(bottomPoint1);
					points.Add(bottomPoint2);
				}
				else
				{
					//часть, которая не вырезана конусом
					double curInnerCylinderDiameter = Diameter_d.In_mm();
					double curBottomAngle = BottomAngle.In_Rad();
					double curBottomDepth = curInnerCylinderDiameter / 2 / Math.Tan(curBottomAngle / 2);
					// Not reversed, the cylinder runs from the end of the opening cone, l1 in from
					// the start, to the start of the drill-point cone.
					var bottomPoint1 = new PipePathPoint(StartCoordinate + Length_l1.In_mm(), curInnerCylinderDiameter / 2, 0);
					var bottomPoint2 = new PipePathPoint(EndCoordinate - curBottomDepth, curInnerCylinderDiameter / 2, 0);
					points.Add(bottomPoint1);
					points.Add(bottomPoint2);

				}
				return points;
			}
			internal override PipePathPoint GetLeftBasePoint()
			{
				// Not reversed, the left point lies on the start face at radius d1/2 and the right
				// point on the axis at the end face. Reversed swaps the two faces.
				return IsReversed ? new PipePathPoint(StartCoordinate, 0, 0) : new PipePathPoint(StartCoordinate, Diameter_d1.In_mm() / 2, 0);
			}
			internal override PipePathPoint GetRightBasePoint()
			{
				return IsReversed ? new PipePathPoint(EndCoordinate, Diameter_d1.In_mm() / 2, 0) : new PipePathPoint(EndCoordinate, 0, 0);
			}
			/// <summary>
			/// Рассчитать и получить сечения, по которым будет расчет прочности
			/// </summary>
			/// <returns></returns>
			internal override IEnumerable<ShaftSection> GetSectionForStrengthCalculation()
			{
				double curInnerCylinderDiameter = Diameter_d.In_mm();
				double curBottomAngle = BottomAngle.In_Rad();
				// The same cone depth as in PointsForPrototypeBetweenEdges, so the sections and
				// the prototype points agree on where the cylinder ends.
				double curBottomDepth = curInnerCylinderDiameter / 2 / Math.Tan(curBottomAngle / 2);
				RealParameter zeroDiameter = ZeroDiameter;
				// Example: with Start 100, l 10 and l1 2, RecalculateInput sets a step length of
				// 12. If End is 112, the sections are the apex cone from 100 to about 101.2, the
				// cylinder up to 110 and the opening cone from 110 to 112, with no gaps between
				// them.
				if (IsReversed)
				{
					ConeSection leftCone = new ConeSection(zeroDiameter, Diameter_d, StartCoordinate, StartCoordinate + curBottomDepth, _ownerStep.StepLocationValue);
					CylinderSection cylinderBetweenCones =
						new CylinderSection(Diameter_d, StartCoordinate + curBottomDepth, StartCoordinate + Length_l.In_mm(), _ownerStep.StepLocationValue);
					ConeSection rightCone =
						new ConeSection(Diameter_d, Diameter_d1, EndCoordinate - Length_l1.In_mm(), EndCoordinate, _ownerStep.StepLocationValue);

					yield return leftCone;
					yield return cylinderBetweenCones;
					yield return rightCone;
				}
				else
				{
					// Not reversed: the opening cone narrows from d1 at the start face to d over
					// l1, then the cylinder follows, then the apex cone closes to 0 at the end
					// face.
					ConeSection leftCone =
						new ConeSection(Diameter_d1, Diameter_d, StartCoordinate, StartCoordinate + Length_l1.In_mm(), _ownerStep.StepLocationValue);
					CylinderSection cylinderBetweenCones =
						new CylinderSection(Diameter_d, StartCoordinate + Length_l1.In_mm(), EndCoordinate - curBottomDepth, _ownerStep.StepLocationValue);
					ConeSection rightCone = new ConeSection(Diameter_d, zeroDiameter, EndCoordinate - curBottomDepth, EndCoordinate, _ownerStep.StepLocationValue);

					yield return leftCone;
					yield return cylinderBetweenCones;
					yield return rightCone;

				}
			}
			/// <summary>
			/// Метод, запускается во время пересчета модели до расчетов.
			/// Обновляет значения выбранного типа исполнения
			/// </summary>
			internal override void RecalculateInput()
			{
				base.RecalculateInput();
				// The step length is l plus l1, the cylinder part plus the opening cone.
				double innerHeight = Length_l.In_mm() + Length_l1.In_mm();
				double angle = Alpha.In_Rad();
				double innerTubeDepth = Length_l1.In_mm();
				// The opening radius grows by tan(Alpha/2) per millimetre of l1. With d 4, Alpha
				// 60° and l1 2 this is about 1.155, so d1 is about 6.31.
				double deltaRadius = Math.Tan(angle / 2) * innerTubeDepth;
				double diameter = (double)Diameter_d + 2 * deltaRadius;
				// The d1 loaded from the row by the base call is replaced here by the computed
				// value.
				Diameter_d1.Assign(new RealParameter(diameter, StandardUnits.Length.Millimeter), assignUseValue: false);
				// The step's own Length parameter is set to the hole depth computed above.
				_owner.Length.Assign(new RealParameter(innerHeight, StandardUnits.Length.Millimeter), assignUseValue: false);
			}
			/// <summary>
			/// Взять стандартные значения из выбранной таблицы
			/// </summary>
			internal override void GetStandardData()
			{
				// The row is fetched once, and every code the owner lists is offered to
				// AssignStandardValue.
				var row = SelectedRow;
				foreach (var code in _owner.GetParameterCodes())
				{
					AssignStandardValue(code, row);
				}
			}
			/// <summary>
			/// Автоматически присвоить параметру выбранные значения в этой строке
			/// </summary>
			/// <param name="code">код параметра в перечислении</param>
			/// <param name="row">Выбранная строка</param>
			protected void AssignStandardValue(ShaftGeometryParameters code, CenterHoleGOST14034FormABTRow row)
			{
				var parameter = ShaftInputParameters.GetParameter(code, _ownerStep);
				if (parameter == null)
				{
					return;
				}
				// UseValue true means the user has pinned the value, and the row leaves it alone.
				// A null UseValue counts as not pinned, so the row value is written.
				if (parameter.UseValue ?? false)
				{
					return;
				}
				// The row is looked up by the numeric value of the code, so the row type has to
				// index its values by the same enum.
				var value = row.GetParameter((int)code);
				parameter.Assign(value, assignUseValue: false);
			}
			protected override (bool, string)[] GetDesignations()
			{
				// Each caption is the letter A followed by the row's D value, and every row is
				// flagged usable.
				return Table.Rows.Select(it => (true, $"A{it.Diameter_D}")).ToArray();
			}
		}

		/// <summary>
		/// Создан по: //GOST 14034-74 form B 
		/// </summary>
		[Serializable]
		public class GOST14034FormB : CenterHoleStandardBase
		{
			/// <summary>
			/// Same shared A/B/T table as form A.
			/// </summary>
			private readonly StandardTable<CenterHoleGOST14034FormABTRow> Table = StandardTables.Instance.GOST14034FormABT;

			private CenterHoleGOST14034FormABTRow SelectedRow => Table[SelectedIndex];

			public override CenterHoleStandardTypes Type => CenterHoleStandardTypes.GOST14034FormB;

			/// <summary>
			/// The face on the open side reports the outer opening diameter d2.
			/// </summary>
			public override RealParameter DiameterLeft => IsReversed ? ZeroDiameter : Diameter_d2;
			public override RealParameter DiameterRight => IsReversed ? Diameter_d2 : ZeroDiameter;

			public RealParameter Diameter_D => _owner.Diameter_D;
			public RealParameter Diameter_d => _owner.Diameter_d;
			public RealParameter Diameter_d1 => _owner.Diameter_d1;
			public RealParameter Diameter_d2 => _owner.Diameter_d2;
			public RealParameter Length_l => _owner.Length_l;
			public RealParameter Length_l1 => _owner.Length_l1;
			public RealParameter Length_l2 => _owner.Length_l2;
			public RealParameter Alpha => _owner.Alpha;
			public RealParameter Alpha1 => _owner.Alpha1;
			public RealParameter BottomAngle => _owner.BottomAngle;

			public GOST14034FormB() { }
			/// <summary>
			/// Loads row 0 straight away and replaces every unpinned hole parameter with the row's
			/// values.
			/// </summary>
			public GOST14034FormB(CenterHoleStepInput owner) : base(owner)
			{
				ResetUseValue();
				GetStandardData();
			}

			internal override double GetDiameterForToolOut(double coordWithinStep, bool isCoordinateFromLeft = true)
			{
				// Returns the outer opening diameter d2 for any coordinate.
				return Diameter_d2.In_mm();
			}
			internal override void RecalculateInput()
			{
				base.RecalculateInput();
				double bigLength = Length_l1.In_mm();
				double littleLength = Length_l2.In_mm();
				// The step length is l plus l2, where l2 spans both opening cones.
				double fullLength = Length_l.In_mm() + littleLength;
				//считаем диаметр d1 = d + 2 * tan(alpha / 2) * l1
				double dBet1 = Math.Tan(Alpha.In_Rad() / 2) * bigLength;
				double bTop = Diameter_d.In_mm() + 2 * dBet1;
				Diameter_d1.Assign(new RealParameter(bTop, StandardUnits.Length.Millimeter), assignUseValue: false);
				//считаем диаметр d2 = d1 + 2 * tan(Alpha1 / 2) * (l2 - l1)
				double dBet2 = Math.Tan(Alpha1.In_Rad() / 2) * (littleLength - bigLength);
				// Reads d1 back from the parameter just assigned, so the d1 and d2 steps must stay
				// in this order.
				double bbot = Diameter_d1.In_mm() + 2 * dBet2;
				Diameter_d2.Assign(new RealParameter(bbot, StandardUnits.Length.Millimeter), assignUseValue: false);
				//генерируем полную длину из одинаковых обоих длиннных участков
				_owner.Length.Assign(new RealParameter(fullLength, StandardUnits.Length.Millimeter), assignUseValue: false);
			}
			internal override TFlex.Model.Model3D.Geometry.Point3D GetLabelBindingPoint()
			{
				// The label sits halfway along the step at the radius of d.
				return new TFlex.Model.Model3D.Geometry.Point3D((StartCoordinate + EndCoordinate) / 2, Diameter_d.In_mm() / 2, 0);
			}
			/// <summary>
			/// GetLeftBasePoint
			/// </summary>
			/// <returns></returns>
			internal override PipePathPoint GetLeftBasePoint()
			{
				// The open face point lies at radius d2/2 and the closed face point on the axis;
				// reversal swaps the faces.
				return IsReversed ? new PipePathPoint(StartCoordinate, 0, 0) : new PipePathPoint(StartCoordinate, Diameter_d2.In_mm() / 2, 0);
			}
			internal override PipePathPoint GetRightBasePoint()
			{
				return IsReversed ? new PipePathPoint(EndCoordinate, Diameter_d2.In_mm() / 2, 0) : new PipePathPoint(EndCoordinate, 0, 0);
			}
			/// <summary>
			/// Рассчитать и получить сечения, по которым будет расчет прочности
			/// </summary>
			/// <returns></returns>
			internal override IEnumerable<ShaftSection> GetSectionForStrengthCalculation()
			{
				// Same drill-point depth formula as form A, from d and the bottom angle.
				double curInnerCylinderDiameter = Diameter_d.In_mm();
				double curBottomAngle = BottomAngle.In_Rad();
				double curBottomDepth = curInnerCylinderDiameter / 2 / Math.Tan(curBottomAngle / 2);
				RealParameter zeroDiameter = ZeroDiameter; //создание нуля
				if (IsReversed)
				{
					// Reversed: the small outer cone takes the last l2 − l1 of the step, and the
					// cone from d to d1 ends where it starts.
					double littleStartPos = EndCoordinate - (Length_l2.In_mm() - Length_l1.In_mm());
					var leftCone = new ConeSection(zeroDiameter, Diameter_d, StartCoordinate, StartCoordinate + curBottomDepth, _ownerStep.StepLocationValue);
					var cylinderBetweenCones =
						new CylinderSection(Diameter_d, StartCoordinate + curBottomDepth, StartCoordinate + Length_l.In_mm(), _ownerStep.StepLocationValue);
					var bigRightCone =
						new ConeSection(Diameter_d, Diameter_d1, EndCoordinate - Length_l2.In_mm(), littleStartPos, _ownerStep.StepLocationValue);
					// The outermost cone widens from d1 to d2 and ends on the right face.
					var smallRightCone = new ConeSection(Diameter_d1, Diameter_d2, littleStartPos, EndCoordinate, _ownerStep.StepLocationValue);

					yield return leftCone;
					yield return cylinderBetweenCones;
					yield return bigRightCone;
					yield return smallRightCone;

				}
				else
				{
					// Not reversed: the small cone from d2 to d1 covers the first l2 − l1, and the
					// cone from d1 to d ends l2 from the start face.
					double littleEndPos = StartCoordinate + (Length_l2.In_mm() - Length_l1.In_mm());
					var leftSmallCone = new ConeSection(Diameter_d2, Diameter_d1, StartCoordinate, littleEndPos, _ownerStep.StepLocationValue);
					var leftBigCone =
						new ConeSection(Diameter_d1, Diameter_d, littleEndPos, StartCoordinate + Length_l2.In_mm(), _ownerStep.StepLocationValue);
					var cylinderBetweenCones =
						new CylinderSection(Diameter_d, StartCoordinate + Length_l1.In_mm(), EndCoordinate - curBottomDepth, _ownerStep.StepLocationValue);
					var rightCone = new ConeSection(Diameter_d, zeroDiameter, EndCoordinate - curBottomDepth, EndCoordinate, _ownerStep.StepLocationValue);

					yield return leftSmallCone;
					yield return leftBigCone;
					yield return cylinderBetweenCones;
					yield return rightCone;

				}
			}
			/// <summary>
			/// Three interior points: where the two opening cones meet at radius d1/2, and the two
			/// ends of the d cylinder, in axial order.
			/// </summary>
			internal override List<PipePathPoint> PointsForPrototypeBetweenEdges()
			{
				List<PipePathPoint> points = new List<PipePathPoint>();
				if (IsReversed)
				{
					//часть, которая не вырезана конусом
					double curInnerCylinderDiameter = Diameter_d.In_mm();
					double bigInnerCylinderDiameter = Diameter_d1.In_mm();
					double curBottomAngle = BottomAngle.In_Rad();
					double curBottomDepth = curInnerCylinderDiameter / 2 / Math.Tan(curBottomAngle / 2);
					var bottomPoint1 = new PipePathPoint(StartCoordinate + curBottomDepth, curInnerCylinderDiameter / 2, 0);
					var bottomPoint2 = new PipePathPoint(EndCoordinate - Length_l2.In_mm(), curInnerCylinderDiameter / 2, 0);
					// The point between the two cones sits l2 − l1 before the right face, at
					// radius d1/2.
					var bottomPointBig = new PipePathPoint(EndCoordinate - (Length_l2.In_mm() - Length_l1.In_mm()), bigInnerCylinderDiameter / 2, 0);
					points.Add(bottomPoint1);
					points.Add(bottomPoint2);
					points.Add(bottomPointBig);
				}
				else
				{
					//часть, которая не вырезана конусом
					double curInnerCylinderDiameter = Diameter_d.In_mm();
					double bigInnerCylinderDiameter = Diameter_d1.In_mm();
					double curBottomAngle = BottomAngle.In_Rad();
					double curBottomDepth = curInnerCylinderDiameter / 2 / Math.Tan(curBottomAngle / 2);
					// Not reversed, the same point sits l2 − l1 after the left face.
					var bottomPointBig = new PipePathPoint(StartCoordinate + (Length_l2.In_mm() - Length_l1.In_mm()), bigInnerCylinderDiameter / 2, 0);
					var bottomPoint1 = new PipePathPoint(StartCoordinate + Length_l2.In_mm(), curInnerCylinderDiameter / 2, 0);
					var bottomPoint2 = new PipePathPoint(EndCoordinate - curBottomDepth, curInnerCylinderDiameter / 2, 0);
					points.Add(bottomPointBig);
					points.Add(bottomPoint1);
					points.Add(bottomPoint2);
				}
				return points;
			}
			/// <summary>
			/// Взять стандартные значения из выбранной таблицы
			/// </summary>
			internal override void GetStandardData()
			{
				var row = SelectedRow;
				foreach (var code in _owner.GetParameterCodes())
				{
					AssignStandardValue(code, row);
				}
			}
			/// <summary>
			/// Автоматически присвоить параметру выбранные значения в этой строке
			/// </summary>
			/// <param name="code">код параметра в перечислении</param>
			/// <param name="row">Выбранная строка</param>
			protected void AssignStandardValue(ShaftGeometryParameters code, CenterHoleGOST14034FormABTRow row)
			{
				var parameter = ShaftInputParameters.GetParameter(code, _ownerStep);
				if (parameter == null)
				{
					return;
				}
				if (parameter.UseValue ?? false)
				{
					return;
				}
				var value = row.GetParameter((int)code);
				parameter.Assign(value, assignUseValue: false);
			}
			protected override (bool, string)[] GetDesignations()
			{
				// Each caption is the letter B followed by the row's D value, with the flag from
				// era.
				return Table.Rows.Select(it => (era(it), $"B{it.Diameter_D}")).ToArray();
			}
			/// <summary>
			/// A row is flagged usable for this form only when both its l2 and its d2 are non-zero.
			/// </summary>
			internal static bool era(CenterHoleGOST14034FormABTRow row)
			{
				return !row.Length_l2.DoublesAreEqual(0) && !row.Diameter_d2.DoublesAreEqual(0);
			}
		}


		/// <summary>
		/// Создан по: //GOST 14034-74 form T
		/// </summary>
		[Serializable]
		public class GOST14034FormT : CenterHoleStandardBase
		{
			/// <summary>
			/// Same shared A/B/T table as forms A and B.
			/// </summary>
			private readonly StandardTable<CenterHoleGOST14034FormABTRow> Table = StandardTables.Instance.GOST14034FormABT;

			private CenterHoleGOST14034FormABTRow SelectedRow => Table[SelectedIndex];

			public override CenterHoleStandardTypes Type => CenterHoleStandardTypes.GOST14034FormT;

			/// <summary>
			/// The face on the open side reports d3, the diameter of the outer cylinder at the
			/// opening.
			/// </summary>
			public override RealParameter DiameterLeft => IsReversed ? ZeroDiameter : Diameter_d3;
			public override RealParameter DiameterRight => IsReversed ? Diameter_d3 : ZeroDiameter;

			public RealParameter Diameter_D => _owner.Diameter_D;
			public RealParameter Diameter_d => _owner.Diameter_d;
			public RealParameter Diameter_d1 => _owner.Diameter_d1;
			public RealParameter Diameter_d2 => _owner.Diameter_d2;
			public RealParameter Diameter_d3 => _owner.Diameter_d3;
			public RealParameter Length_l => _owner.Length_l;
			public RealParameter Length_l1 => _owner.Length_l1;
			public RealParameter Length_l2 => _owner.Length_l2;
			public RealParameter Length_l3 => _owner.Length_l3;
			public RealParameter Alpha => _owner.Alpha;
			public RealParameter Alpha1 => _owner.Alpha1;
			public RealParameter BottomAngle => _owner.BottomAngle;

			public GOST14034FormT() { }
			public GOST14034FormT(CenterHoleStepInput owner) : base(owner)
			{
				// Starts at row 6 instead of row 0. The setter sees a change from 0, clears
				// UseValue and leaves _indexChanged set, so the first RecalculateInput clears
				// UseValue once more. The call below repeats the clearing before the row is
				// loaded.
				SelectedIndex = 6;
				ResetUseValue();
				GetStandardData();
			}
			internal override void RecalculateInput()
			{
				base.RecalculateInput();
				// Same derivation as form A: d1 from d, Alpha and l1, and step length l + l1. The
				// values l2, l3 and d3 stay as the row gives them.
				double innerHeight = Length_l.In_mm() + Length_l1.In_mm();
				double angle = Alpha.In_Rad();
				double innerTubeDepth = Length_l1.In_mm();
				double deltaRadius = Math.Tan(angle / 2) * innerTubeDepth;
				double diameter = (double)Diameter_d + 2 * deltaRadius;
				Diameter_d1.Assign(new RealParameter(diameter, StandardUnits.Length.Millimeter), assignUseValue: false);
				_owner.Length.Assign(new RealParameter(innerHeight, StandardUnits.Length.Millimeter), assignUseValue: false);
			}
			internal override double GetDiameterForToolOut(double coordWithinStep, bool isCoordinateFromLeft = true)
			{
				// Returns the outer cylinder diameter d3 for any coordinate.
				return Diameter_d3.In_mm();
			}
			internal override TFlex.Model.Model3D.Geometry.Point3D GetLabelBindingPoint()
			{
				return new TFlex.Model.Model3D.Geometry.Point3D((StartCoordinate + EndCoordinate) / 2, Diameter_d.In_mm() / 2, 0);
			}
			internal override PipePathPoint GetLeftBasePoint()
			{
				// The open face point lies at radius d3/2 and the closed face point on the axis.
				return IsReversed ? new PipePathPoint(StartCoordinate, 0, 0) : new PipePathPoint(StartCoordinate, Diameter_d3.In_mm() / 2, 0);
			}
			internal override PipePathPoint GetRightBasePoint()
			{
				return IsReversed ? new PipePathPoint(EndCoordinate, Diameter_d3.In_mm() / 2, 0) : new PipePathPoint(EndCoordinate, 0, 0);
			}
			internal override IEnumerable<ShaftSection> GetSectionForStrengthCalculation()
			{
				//расчет всех данных:
				double curInnerCylinderDiameter = Diameter_d.In_mm();
				double curBottomAngle = BottomAngle.In_Rad();
				double curBottomDepth = curInnerCylinderDiameter / 2 / Math.Tan(curBottomAngle / 2);
				RealParameter zeroDiameter = ZeroDiameter; //создание нуля
				if (IsReversed)
				{
					// Reversed: the outer cylinder d3 takes the last l3, and the cone from d to d1
					// starts l2 before the right face and ends where that cylinder begins.
					double littleStartPos = EndCoordinate - Length_l3.In_mm();
					ConeSection leftCone = new ConeSection(zeroDiameter, Diameter_d, StartCoordinate, StartCoordinate + curBottomDepth, _ownerStep.StepLocationValue);
					CylinderSection cylinderInTheCone =
						new CylinderSection(Diameter_d, StartCoordinate + curBottomDepth, StartCoordinate + Length_l.In_mm(), _ownerStep.StepLocationValue);
					ConeSection rightCone =
						new ConeSection(Diameter_d, Diameter_d1, EndCoordinate - Length_l2.In_mm(), littleStartPos, _ownerStep.StepLocationValue);
					// This cylinder keeps diameter d3 up to the right face.
					CylinderSection cylinderLittle = new CylinderSection(Diameter_d3, littleStartPos, EndCoordinate, _ownerStep.StepLocationValue);
					yield return leftCone;
					yield return cylinderInTheCone;
					yield return rightCone;
					yield return cylinderLittle;
				}
				else
				{
					// Not reversed: the cylinder d3 covers the first l3, then the cone runs from
					// d1 down to d between l3 and l2.
					var smallCylinder = new CylinderSection(Diameter_d3, StartCoordinate, StartCoordinate + Length_l3.In_mm(), _ownerStep.StepLocationValue);
					var leftCone = new ConeSection(Diameter_d1, Diameter_d, StartCoordinate + Length_l3.In_mm(), StartCoordinate + Length_l2.In_mm(), _ownerStep.StepLocationValue);
					CylinderSection cylinderInTheCone =
						new CylinderSection(Diameter_d, StartCoordinate + Length_l1.In_mm(), EndCoordinate - curBottomDepth, _ownerStep.StepLocationValue);
					ConeSection rightCone = new ConeSection(Diameter_d, zeroDiameter, EndCoordinate - curBottomDepth, EndCoordinate, _ownerStep.StepLocationValue);
					yield return smallCylinder;
					yield return leftCone;
					yield return cylinderInTheCone;
					yield return rightCone;
				}
			}
			/// <summary>
			/// Up to four interior points. The two at the d1/d3 step share one axial position,
			/// which gives a radial jump.
			/// </summary>
			internal override List<PipePathPoint> PointsForPrototypeBetweenEdges()
			{
				List<PipePathPoint> points = new List<PipePathPoint>();
				if (IsReversed)
				{
					double curInnerCylinderDiameter = Diameter_d.In_mm();
					double curOuterCylinderDiameter = Diameter_d1.In_mm();
					double curOuterCylinderDiameter2 = Diameter_d3.In_mm();
					double fLength = Length_l3.In_mm();
					double curBottomAngle = BottomAngle.In_Rad();
					double curBottomDepth = curInnerCylinderDiameter / 2 / Math.Tan(curBottomAngle / 2);
					var bottomPoint1 = new PipePathPoint(StartCoordinate + curBottomDepth, curInnerCylinderDiameter / 2, 0);
					var bottomPoint2 = new PipePathPoint(EndCoordinate - Length_l2.In_mm(), curInnerCylinderDiameter / 2, 0);
					var bottomPointBig = new PipePathPoint(EndCoordinate - fLength, curOuterCylinderDiameter / 2, 0);
					var bottomPointBig2 = new PipePathPoint(EndCoordinate - fLength, curOuterCylinderDiameter2 / 2, 0);
					points.Add(bottomPoint1);
					points.Add(bottomPoint2);
					// With l3 equal to zero the two step points are left out, since they would lie
					// on the face itself.
					if (!fLength.DoublesAreEqual(0))
					{
						points.Add(bottomPointBig);
						points.Add(bottomPointBig2);
					}
				}
				else
				{
					double curInnerCylinderDiameter = Diameter_d.In_mm();
					double curOuterCylinderDiameter = Diameter_d1.In_mm();
					double curOuterCylinderDiameter2 = Diameter_d3.In_mm();
					double fLength = Length_l3.In_mm();
					double curBottomAngle = BottomAngle.In_Rad();
					double curBottomDepth = curInnerCylinderDiameter / 2 / Math.Tan(curBottomAngle / 2);
					var bottomPointSmall = new PipePathPoint(StartCoordinate + Length_l3.In_mm(), curOuterCylinderDiameter2 / 2, 0);
					var bottomPointSmall2 = new PipePathPoint(StartCoordinate + Length_l3.In_mm(), curOuterCylinderDiameter / 2, 0);
					var bottomPointBig = new PipePathPoint(StartCoordinate + Length_l2.In_mm(), curInnerCylinderDiameter / 2, 0);
					var bottomPoint2 = new PipePathPoint(EndCoordinate - curBottomDepth, curInnerCylinderDiameter / 2, 0);
					// Same rule as the reversed case: with no d3 cylinder, the step points are
					// left out.
					if (!fLength.DoublesAreEqual(0))
					{
						points.Add(bottomPointSmall);
						points.Add(bottomPointSmall2);
					}
					points.Add(bottomPointBig);
					points.Add(bottomPoint2);
				}
				return points;
			}
			/// <summary>
			/// Взять стандартные значения из выбранной таблицы
			/// </summary>
			internal override void GetStandardData()
			{
				var row = SelectedRow;
				foreach (var code in _owner.GetParameterCodes())
				{
					AssignStandardValue(code, row);
				}
			}
			/// <summary>
			/// Автоматически присвоить параметру выбранные значения в этой строке
			/// </summary>
			/// <param name="code">код параметра в перечислении</param>
			/// <param name="row">Выбранная строка</param>
			protected void AssignStandardValue(ShaftGeometryParameters code, CenterHoleGOST14034FormABTRow row)
			{
				var parameter = ShaftInputParameters.GetParameter(code, _ownerStep);
				if (parameter == null)
				{
					return;
				}
				if (parameter.UseValue ?? false)
				{
					return;
				}
				var value = row.GetParameter((int)code);
				parameter.Assign(value, assignUseValue: false);
			}
			protected override (bool, string)[] GetDesignations()
			{
				// Each caption is the letter T followed by the row's D value, with the flag from
				// erb.
				return Table.Rows.Select(it => (erb(it), $"T{it.Diameter_D}")).ToArray();
			}
			/// <summary>
			/// A row is flagged usable for this form only when both its d3 and its l3 are non-zero.
			/// </summary>
			internal static bool erb(CenterHoleGOST14034FormABTRow row)
			{
				return !row.Diameter_d3.DoublesAreEqual(0) && !row.Length_l3.DoublesAreEqual(0);
			}
		}
		/// <summary>
		/// Создан по: //GOST 14034-74 form C 
		/// </summary>
		[Serializable]
		public class GOST14034FormC : CenterHoleStandardBase
		{
			/// <summary>
			/// Table shared with form E.
			/// </summary>
			readonly StandardTable<CenterHoleGOST14034FormCERow> Table = StandardTables.Instance.GOST14034FormCE;
			private CenterHoleGOST14034FormCERow SelectedRow => Table[SelectedIndex];

			public override CenterHoleStandardTypes Type => CenterHoleStandardTypes.GOST14034FormC;
			/// <summary>
			/// The face on the open side reports d1, the opening of the single cone.
			/// </summary>
			public override RealParameter DiameterLeft => IsReversed ? ZeroDiameter : Diameter_d1;
			public override RealParameter DiameterRight => IsReversed ? Diameter_d1 : ZeroDiameter;
			public RealParameter Diameter_D => _owner.Diameter_D;
			public RealParameter Diameter_d => _owner.Diameter_d;
			public RealParameter Diameter_d1 => _owner.Diameter_d1;
			public RealParameter Length_l => _owner.Length_l;
			public RealParameter Length_l1 => _owner.Length_l1;
			public RealParameter Alpha => _owner.Alpha;
			public RealParameter BottomAngle => _owner.BottomAngle;

			public GOST14034FormC() { }
			/// <summary>
			/// Loads row 0 at once and replaces every unpinned hole parameter.
			/// </summary>
			public GOST14034FormC(CenterHoleStepInput owner) : base(owner)
			{
				ResetUseValue();
				GetStandardData();
			}

			internal override double GetDiameterForToolOut(double coordWithinStep, bool isCoordinateFromLeft = true)
			{
				return Diameter_d1.In_mm();
			}
			internal override TFlex.Model.Model3D.Geometry.Point3D GetLabelBindingPoint()
			{
				return new TFlex.Model.Model3D.Geometry.Point3D((StartCoordinate + EndCoordinate) / 2, Diameter_d.In_mm() / 2, 0);
			}
			/// <summary>
			/// Same interior points as form A: the two ends of the d cylinder, from l1 and the
			/// bottom-cone depth.
			/// </summary>
			internal override List<PipePathPoint> PointsForPrototypeBetweenEdges()
			{
				List<PipePathPoint> points = new List<PipePathPoint>();
				if (IsReversed)
				{
					//варианта 2, есть вырезанный или не вырезанный конус у зеркальной левой стороны
					//часть, которая не вырезана конусом
					double curInnerCylinderDiameter = Diameter_d.In_mm();
					double curBottomAngle = BottomAngle.In_Rad();
					double curBottomDepth = curInnerCylinderDiameter / 2 / Math.Tan(curBottomAngle / 2);
					var bottomPoint1 = new PipePathPoint(StartCoordinate + curBottomDepth, curInnerCylinderDiameter / 2, 0);
					var bottomPoint2 = new PipePathPoint(EndCoordinate - Length_l1.In_mm(), curInnerCylinderDiameter / 2, 0);
					points.Add(bottomPoint1);
					points.Add(bottomPoint2);
				}
				else
				{
					//часть, которая не вырезана конусом
					double curInnerCylinderDiameter = Diameter_d.In_mm();
					double curBottomAngle = BottomAngle.In_Rad();
					double curBottomDepth = curInnerCylinderDiameter / 2 / Math.Tan(curBottomAngle / 2);
					var bottomPoint1 = new PipePathPoint(StartCoordinate + Length_l1.In_mm(), curInnerCylinderDiameter / 2, 0);
					var bottomPoint2 = new PipePathPoint(EndCoordinate - curBottomDepth, curInnerCylinderDiameter / 2, 0);
					points.Add(bottomPoint1);
					points.Add(bottomPoint2);

				}
				return points;
			}
			internal override PipePathPoint GetLeftBasePoint()
			{
				return IsReversed ? new PipePathPoint(StartCoordinate, 0, 0) : new PipePathPoint(StartCoordinate, Diameter_d1.In_mm() / 2, 0);
			}
			internal override PipePathPoint GetRightBasePoint()
			{
				return IsReversed ? new PipePathPoint(EndCoordinate, Diameter_d1.In_mm() / 2, 0) : new PipePathPoint(EndCoordinate, 0, 0);
			}
			/// <summary>
			/// Рассчитать и получить сечения, по которым будет расчет прочности
			/// </summary>
			/// <returns></returns>
			internal override IEnumerable<ShaftSection> GetSectionForStrengthCalculation()
			{
				double curInnerCylinderDiameter = Diameter_d.In_mm();
				double curBottomAngle = BottomAngle.In_Rad();
				double curBottomDepth = curInnerCylinderDiameter / 2 / Math.Tan(curBottomAngle / 2);
				// A fresh 0 mm parameter on every call, equal in value to ZeroDiameter.
				RealParameter zeroDiameter = new RealParameter(0, StandardUnits.Length.Millimeter); //создание нуля
				if (IsReversed)
				{
					ConeSection leftCone = new ConeSection(zeroDiameter, Diameter_d, StartCoordinate, StartCoordinate + curBottomDepth, _ownerStep.StepLocationValue);
					CylinderSection cylinderBetweenCones =
						new CylinderSection(Diameter_d, StartCoordinate + curBottomDepth, StartCoordinate + Length_l.In_mm(), _ownerStep.StepLocationValue);
					ConeSection rightCone =
						new ConeSection(Diameter_d, Diameter_d1, EndCoordinate - Length_l1.In_mm(), EndCoordinate, _ownerStep.StepLocationValue);

					yield return leftCone;
					yield return cylinderBetweenCones;
					yield return rightCone;
				}
				else
				{
					ConeSection leftCone =
						new ConeSection(Diameter_d1, Diameter_d, StartCoordinate, StartCoordinate + Length_l1.In_mm(), _ownerStep.StepLocationValue);
					CylinderSection cylinderBetweenCones =
						new CylinderSection(Diameter_d, StartCoordinate + Length_l1.In_mm(), EndCoordinate - curBottomDepth, _ownerStep.StepLocationValue);
					ConeSection rightCone = new ConeSection(Diameter_d, zeroDiameter, EndCoordinate - curBottomDepth, EndCoordinate, _ownerStep.StepLocationValue);

					yield return leftCone;
					yield return cylinderBetweenCones;
					yield return rightCone;

				}
			}
			/// <summary>
			/// Обновить значения выбранного типа исполнения
			/// </summary>
			internal override void RecalculateInput()
			{
				// Same derivation as form A: d1 = d + 2·tan(Alpha/2)·l1, and the step length is l
				// + l1.
				base.RecalculateInput();
				double innerHeight = Length_l.In_mm() + Length_l1.In_mm();
				double angle = Alpha.In_Rad();
				double innerTubeDepth = Length_l1.In_mm();
				double deltaRadius = Math.Tan(angle / 2) * innerTubeDepth;
				double diameter = (double)Diameter_d + 2 * deltaRadius;
				Diameter_d1.Assign(new RealParameter(diameter, StandardUnits.Length.Millimeter), assignUseValue: false);
				_owner.Length.Assign(new RealParameter(innerHeight, StandardUnits.Length.Millimeter), assignUseValue: false);
			}
			/// <summary>
			/// Взять стандартные значения из выбранной таблицы
			/// </summary>
			internal override void GetStandardData()
			{
				var row = SelectedRow;
				foreach (var code in _owner.GetParameterCodes())
				{
					AssignStandardValue(code, row);
				}
			}
			/// <summary>
			/// Автоматически присвоить параметру выбранные значения в этой строке
			/// </summary>
			/// <param name="code">код параметра в перечислении</param>
			/// <param name="row">Выбранная строка</param>
			protected void AssignStandardValue(ShaftGeometryParameters code, CenterHoleGOST14034FormCERow row)
			{
				var parameter = ShaftInputParameters.GetParameter(code, _ownerStep);
				if (parameter == null)
				{
					return;
				}
				if (parameter.UseValue ?? false)
				{
					return;
				}
				var value = row.GetParameter((int)code);
				parameter.Assign(value, assignUseValue: false);
			}
			protected override (bool, string)[] GetDesignations()
			{
				// Each caption is the letter C followed by the row's D value, and every row is
				// flagged usable.
				return Table.Rows.Select(it => (true, $"C{it.Diameter_D}")).ToArray();
			}
		}

		/// <summary>
		/// Создан по: //GOST 14034-74 form E 
		/// </summary>
		[Serializable]
		public class GOST14034FormE : CenterHoleStandardBase
		{
			/// <summary>
			/// Same C/E table as form C.
			/// </summary>
			StandardTable<CenterHoleGOST14034FormCERow> Table = StandardTables.Instance.GOST14034FormCE;

			private CenterHoleGOST14034FormCERow SelectedRow => Table[SelectedIndex];

			public override CenterHoleStandardTypes Type => CenterHoleStandardTypes.GOST14034FormE;
			public override RealParameter DiameterLeft => IsReversed ? ZeroDiameter : Diameter_d2;
			public override RealParameter DiameterRight => IsReversed ? Diameter_d2 : ZeroDiameter;
			public RealParameter Diameter_D => _owner.Diameter_D;
			public RealParameter Diameter_d => _owner.Diameter_d;
			public RealParameter Diameter_d1 => _owner.Diameter_d1;
			public RealParameter Diameter_d2 => _owner.Diameter_d2;
			public RealParameter Length_l => _owner.Length_l;
			public RealParameter Length_l1 => _owner.Length_l1;
			public RealParameter Length_l2 => _owner.Length_l2;
			public RealParameter Alpha => _owner.Alpha;
			public RealParameter Alpha1 => _owner.Alpha1;
			public RealParameter BottomAngle => _owner.BottomAngle;

			public GOST14034FormE() { }
			/// <summary>
			/// Loads row 0 at once and replaces every unpinned hole parameter.
			/// </summary>
			public GOST14034FormE(CenterHoleStepInput owner) : base(owner)
			{
				ResetUseValue();
				GetStandardData();
			}
			internal override double GetDiameterForToolOut(double coordWithinStep, bool isCoordinateFromLeft = true)
			{
				return Diameter_d2.In_mm();
			}
			internal override void RecalculateInput()
			{
				// Same two-stage derivation as form B (d1 from l1 and Alpha, d2 from l2 − l1 and
				// Alpha1, step length l + l2), with values from the C/E table.
				base.RecalculateInput();
				double bigLength = Length_l1.In_mm();
				double littleLength = Length_l2.In_mm();
				double fullLength = Length_l.In_mm() + littleLength;
				//считаем диаметр d1 = d + 2 * tan(alpha / 2) * l1
				double dBet1 = Math.Tan(Alpha.In_Rad() / 2) * bigLength;
				double bTop = Diameter_d.In_mm() + 2 * dBet1;
				Diameter_d1.Assign(new RealParameter(bTop, StandardUnits.Length.Millimeter), assignUseValue: false);
				//считаем диаметр d2 = d1 + 2 * tan(Alpha1 / 2) * (l2 - l1)
				double dBet2 = Math.Tan(Alpha1.In_Rad() / 2) * (littleLength - bigLength);
				double bbot = Diameter_d1.In_mm() + 2 * dBet2;
				Diameter_d2.Assign(new RealParameter(bbot, StandardUnits.Length.Millimeter), assignUseValue: false);
				//генерируем полную длину из одинаковых обоих длиннных участков
				_owner.Length.Assign(new RealParameter(fullLength, StandardUnits.Length.Millimeter), assignUseValue: false);
			}
			internal override TFlex.Model.Model3D.Geometry.Point3D GetLabelBindingPoint()
			{
				return new TFlex.Model.Model3D.Geometry.Point3D((StartCoordinate + EndCoordinate) / 2, Diameter_d.In_mm() / 2, 0);
			}
			internal override PipePathPoint GetLeftBasePoint()
			{
				return IsReversed ? new PipePathPoint(StartCoordinate, 0, 0) : new PipePathPoint(StartCoordinate, Diameter_d2.In_mm() / 2, 0);
			}
			internal override PipePathPoint GetRightBasePoint()
			{
				return IsReversed ? new PipePathPoint(EndCoordinate, Diameter_d2.In_mm() / 2, 0) : new PipePathPoint(EndCoordinate, 0, 0);
			}
			/// <summary>
			/// Рассчитать и получить сечения, по которым будет расчет прочности
			/// </summary>
			/// <returns></returns>
			internal override IEnumerable<ShaftSection> GetSectionForStrengthCalculation()
			{
				double curInnerCylinderDiameter = Diameter_d.In_mm();
				double curBottomAngle = BottomAngle.In_Rad();
				double curBottomDepth = curInnerCylinderDiameter / 2 / Math.Tan(curBottomAngle / 2);
				RealParameter zeroDiameter = ZeroDiameter; //создание нуля
				if (IsReversed)
				{
					// Reversed: the small outer cone takes the last l2 − l1, and the cone from d
					// to d1 ends where it starts.
					double littleStartPos = EndCoordinate - (Length_l2.In_mm() - Length_l1.In_mm());
					var leftCone = new ConeSection(zeroDiameter, Diameter_d, StartCoordinate, StartCoordinate + curBottomDepth, _ownerStep.StepLocationValue);
					var cylinderBetweenCones =
						new CylinderSection(Diameter_d, StartCoordinate + curBottomDepth, StartCoordinate + Length_l.In_mm(), _ownerStep.StepLocationValue);
					var bigRightCone =
						new ConeSection(Diameter_d, Diameter_d1, EndCoordinate - Length_l2.In_mm(), littleStartPos, _ownerStep.StepLocationValue);
					var smallRightCone = new ConeSection(Diameter_d1, Diameter_d2, littleStartPos, EndCoordinate, _ownerStep.StepLocationValue);

					yield return leftCone;
					yield return cylinderBetweenCones;
					yield return bigRightCone;
					yield return smallRightCone;

				}
				else
				{
					// Not reversed: the small cone from d2 to d1 covers the first l2 − l1, then
					// the cone from d1 to d reaches l2.
					double littleEndPos = StartCoordinate + (Length_l2.In_mm() - Length_l1.In_mm());
					var leftSmallCone = new ConeSection(Diameter_d2, Diameter_d1, StartCoordinate, littleEndPos, _ownerStep.StepLocationValue);
					var leftBigCone =
						new ConeSection(Diameter_d1, Diameter_d, littleEndPos, StartCoordinate + Length_l2.In_mm(), _ownerStep.StepLocationValue);
					var cylinderBetweenCones =
						new CylinderSection(Diameter_d, StartCoordinate + Length_l1.In_mm(), EndCoordinate - curBottomDepth, _ownerStep.StepLocationValue);
					var rightCone = new ConeSection(Diameter_d, zeroDiameter, EndCoordinate - curBottomDepth, EndCoordinate, _ownerStep.StepLocationValue);

					yield return leftSmallCone;
					yield return leftBigCone;
					yield return cylinderBetweenCones;
					yield return rightCone;

				}
			}
			internal override List<PipePathPoint> PointsForPrototypeBetweenEdges()
			{
				List<PipePathPoint> points = new List<PipePathPoint>();
				if (IsReversed)
				{
					//часть, которая не вырезана конусом
					double curInnerCylinderDiameter = Diameter_d.In_mm();
					double bigInnerCylinderDiameter = Diameter_d1.In_mm();
					double curBottomAngle = BottomAngle.In_Rad();
					double curBottomDepth = curInnerCylinderDiameter / 2 / Math.Tan(curBottomAngle / 2);
					var bottomPoint1 = new PipePathPoint(StartCoordinate + curBottomDepth, curInnerCylinderDiameter / 2, 0);
					var bottomPoint2 = new PipePathPoint(EndCoordinate - Length_l2.In_mm(), curInnerCylinderDiameter / 2, 0);
					var bottomPointBig = new PipePathPoint(EndCoordinate - (Length_l2.In_mm() - Length_l1.In_mm()), bigInnerCylinderDiameter / 2, 0);
					points.Add(bottomPoint1);
					points.Add(bottomPoint2);
					points.Add(bottomPointBig);
				}
				else
				{
					//часть, которая не вырезана конусом
					double curInnerCylinderDiameter = Diameter_d.In_mm();
					double bigInnerCylinderDiameter = Diameter_d1.In_mm();
					double curBottomAngle = BottomAngle.In_Rad();
					double curBottomDepth = curInnerCylinderDiameter / 2 / Math.Tan(curBottomAngle / 2);
					var bottomPointBig = new PipePathPoint(StartCoordinate + (Length_l2.In_mm() - Length_l1.In_mm()), bigInnerCylinderDiameter / 2, 0);
					var bottomPoint1 = new PipePathPoint(StartCoordinate + Length_l2.In_mm(), curInnerCylinderDiameter / 2, 0);
					var bottomPoint2 = new PipePathPoint(EndCoordinate - curBottomDepth, curInnerCylinderDiameter / 2, 0);
					points.Add(bottomPointBig);
					points.Add(bottomPoint1);
					points.Add(bottomPoint2);
				}
				return points;
			}
			internal override void GetStandardData()
			{
				var row = SelectedRow;
				foreach (var code in _owner.GetParameterCodes())
				{
					AssignStandardValue(code, row);
				}
			}
			/// <summary>
			/// Автоматически присвоить параметру выбранные значения в этой строке
			/// </summary>
			/// <param name="code">код параметра в перечислении</param>
			/// <param name="row">Выбранная строка</param>
			protected void AssignStandardValue(ShaftGeometryParameters code, CenterHoleGOST14034FormCERow row)
			{
				var parameter = ShaftInputParameters.GetParameter(code, _ownerStep);
				if (parameter == null)
				{
					return;
				}
				if (parameter.UseValue ?? false)
				{
					return;
				}
				var value = row.GetParameter((int)code);
				parameter.Assign(value, assignUseValue: false);
			}
			protected override (bool, string)[] GetDesignations()
			{
				// Each caption is the letter E followed by the row's D value, and every row is
				// flagged usable.
				return Table.Rows.Select(it => (true, $"E{it.Diameter_D}")).ToArray();
			}
		}

		/// <summary>
		/// Создан по: //EN ISO 6411-2019 form F
		/// </summary>
		[Serializable]
		public class GOST14034FormF : CenterHoleStandardBase
		{
			StandardTable<CenterHoleGOST14034FormFRow> Table = StandardTables.Instance.GOST14034FormF;

			private CenterHoleGOST14034FormFRow SelectedRow => Table[SelectedIndex];

			public override CenterHoleStandardTypes Type => CenterHoleStandardTypes.GOST14034FormF;

			public RealParameter Diameter_D { get; }
			public RealParameter Diameter_d { get; }
			public RealParameter Diameter_d1 { get; }
			public RealParameter Diameter_d2 { get; }
			public RealParameter Diameter_d3 { get; }
			public RealParameter Length_l { get; }
			public RealParameter Length_l1 { get; }
			public RealParameter Length_l2 { get; }
			public RealParameter Length_l3 { get; }
			public double ThreadNominal { get; }
			public RealParameter Angle { get; }

			public GOST14034FormF() { }
			public GOST14034FormF(CenterHoleStepInput owner) : base(owner)
			{
			}
			internal override double GetDiameterForToolOut(double coordWithinStep, bool isCoordinateFromLeft = true)
			{
				throw new NotSupportedException();
			}
			internal override TFlex.Model.Model3D.Geometry.Point3D GetLabelBindingPoint()
			{
				throw new NotSupportedException();
			}
			internal override PipePathPoint GetLeftBasePoint()
			{
				throw new NotSupportedException();
			}
			internal override PipePathPoint GetRightBasePoint()
			{
				throw new NotSupportedException();
			}
			internal override IEnumerable<ShaftSection> GetSectionForStrengthCalculation()
			{
				throw new NotSupportedException();
			}
			internal override List<PipePathPoint> PointsForPrototypeBetweenEdges()
			{
				throw new NotSupportedException();
			}
			internal override void GetStandardData()
			{
				throw new NotSupportedException();
			}
			protected override (bool, string)[] GetDesignations()
			{
				return Table.Rows.Select(it => (true, $"B{it.Diameter_D}")).ToArray();
			}
		}
		/// <summary>
		/// Создан по: EN ISO 6411-2019 form H
		/// </summary>
		[Serializable]
		public class GOST14034FormH : CenterHoleStandardBase
		{
			StandardTable<CenterHoleGOST14034FormHRow> Table = StandardTables.Instance.GOST14034FormH;

			private CenterHoleGOST14034FormHRow SelectedRow => Table[SelectedIndex];

			public override CenterHoleStandardTypes Type => CenterHoleStandardTypes.GOST14034FormH;

			public RealParameter Diameter_D { get; }
			public RealParameter Diameter_d { get; }
			public RealParameter Diameter_d1 { get; }
			public RealParameter Diameter_d2 { get; }
			public RealParameter Diameter_d3 { get; }
			public RealParameter Length_l { get; }
			public RealParameter Length_l1 { get; }
			public RealParameter Length_l2 { get; }
			public RealParameter Length_l3 { get; }
			public int ThreadNominal { get; }
			public RealParameter Angle { get; }

			public GOST14034FormH() { }
			public GOST14034FormH(CenterHoleStepInput owner) : base(owner)
			{

			}

			internal override double GetDiameterForToolOut(double coordWithinStep, bool isCoordinateFromLeft = true)
			{
				throw new NotSupportedException();
			}
			internal override TFlex.Model.Model3D.Geometry.Point3D GetLabelBindingPoint()
			{
				throw new NotSupportedException();
			}
			internal override PipePathPoint GetLeftBasePoint()
			{
				throw new NotSupportedException();
			}
			internal override PipePathPoint GetRightBasePoint()
			{
				throw new NotSupportedException();
			}
			internal override IEnumerable<ShaftSection> GetSectionForStrengthCalculation()
			{
				throw new NotSupportedException();
			}
			internal override List<PipePathPoint> PointsForPrototypeBetweenEdges()
			{
				throw new NotSupportedException();
			}
			internal override void GetStandardData()
			{
				throw new NotSupportedException();
			}
			protected override (bool, string)[] GetDesignations()
			{
				return Table.Rows.Select(it => (true, $"B{it.Diameter_D}")).ToArray();
			}
		}
		/// <summary>
		/// Создан по: EN ISO 6411-2019 form R 
		/// </summary>
		[Serializable]
		public class GOST14034FormR : CenterHoleStandardBase
		{
			StandardTable<CenterHoleGOST14034FormRRow> Table = StandardTables.Instance.GOST14034FormR;

			private CenterHoleGOST14034FormRRow SelectedRow => Table[SelectedIndex];

			public override CenterHoleStandardTypes Type => CenterHoleStandardTypes.GOST14034FormR;

			/// <summary>
			/// These forwarders read the owner's parameters. Alfa maps to the owner's Alpha, and
			/// Rounding_R to the owner's rounding parameter.
			/// </summary>
			public RealParameter Diameter_D => _owner.Diameter_D;
			public RealParameter Diameter_d => _owner.Diameter_d;
			public RealParameter Diameter_d1 => _owner.Diameter_d1;
			public RealParameter Length_l => _owner.Length_l;
			public RealParameter BottomAngle => _owner.BottomAngle;
			public RealParameter Alfa => _owner.Alpha;
			public RealParameter Rounding_R => _owner.Rounding_R;

			public GOST14034FormR()
			{
			}
			public GOST14034FormR(CenterHoleStepInput owner) : base(owner)
			{
				ResetUseValue();
				GetStandardData();
			}
			internal override double GetDiameterForToolOut(double coordWithinStep, bool isCoordinateFromLeft = true)
			{
				throw new NotSupportedException();
			}
			internal override TFlex.Model.Model3D.Geometry.Point3D GetLabelBindingPoint()
			{
				throw new NotSupportedException();
			}
			internal override PipePathPoint GetLeftBasePoint()
			{
				throw new NotSupportedException();
			}
			internal override PipePathPoint GetRightBasePoint()
			{
				throw new NotSupportedException();
			}
			internal override IEnumerable<ShaftSection> GetSectionForStrengthCalculation()
			{
				throw new NotSupportedException();
			}
			internal override List<PipePathPoint> PointsForPrototypeBetweenEdges()
			{
				throw new NotSupportedException();
			}
			internal override void GetStandardData()
			{
				throw new NotSupportedException();
			}
			protected override (bool, string)[] GetDesignations()
			{
				return Table.Rows.Select(it => (true, $"B{it.Diameter_D}")).ToArray();
			}
		}
		/// <summary>
		/// Создан по: //DIN 332-1 form A
		/// </summary>
		[Serializable]
		public class DIN322_1FormA : CenterHoleStandardBase
		{
			/// <summary>
			/// Read from the StandardTables singleton on every access, while most other forms keep
			/// the table in a field.
			/// </summary>
			StandardTable<CenterHoleDIN332FormARow> Table => StandardTables.Instance.DIN332_1FormA;

			/// <summary>
			/// Cone helper owned by this form. RecalculateInput gives it two diameters and a
			/// half-angle and reads back its Height.
			/// </summary>
			TFlex.Gears.Plugin.Spline.ConeGeometry _coneCalculator = new TFlex.Gears.Plugin.Spline.ConeGeometry();

			private CenterHoleDIN332FormARow SelectedRow => Table[SelectedIndex];

			public override CenterHoleStandardTypes Type => CenterHoleStandardTypes.Din322_1FormA;

			/// <summary>
			/// The face on the open side reports d2. In this form d1 is the inner cylinder and d2
			/// the opening.
			/// </summary>
			public override RealParameter DiameterLeft => IsReversed ? ZeroDiameter : Diameter_d2;
			public override RealParameter DiameterRight => IsReversed ? Diameter_d2 : ZeroDiameter;

			public RealParameter Diameter_d1 => _owner.Diameter_d1;
			public RealParameter Diameter_d2 => _owner.Diameter_d2;
			public RealParameter Length_l => _owner.Length_l;
			public RealParameter Length_l1 => _owner.Length_l1;
			public RealParameter Alpha => _owner.Alpha;
			public RealParameter BottomAngle => _owner.BottomAngle;
			public RealParameter FullLength => _owner.FullLength;

			public DIN322_1FormA() { }
			/// <summary>
			/// Loads row 0 at once, replacing every unpinned hole parameter, including d1 and d2,
			/// which this form then keeps as given.
			/// </summary>
			public DIN322_1FormA(CenterHoleStepInput owner) : base(owner)
			{
				ResetUseValue();
				GetStandardData();
			}

			internal override double GetDiameterForToolOut(double coordWithinStep, bool isCoordinateFromLeft = true)
			{
				// Returns the inner diameter d1 for any coordinate.
				return Diameter_d1.In_mm();
			}
			internal override TFlex.Model.Model3D.Geometry.Point3D GetLabelBindingPoint()
			{
				// The label sits halfway along the step at the radius of the inner diameter d1.
				return new TFlex.Model.Model3D.Geometry.Point3D((StartCoordinate + EndCoordinate) / 2, Diameter_d1.In_mm() / 2, 0);
			}
			/// <summary>
			/// Same layout as GOST form A with d1 as the inner cylinder. The cylinder ends l1 from
			/// the open face and at the bottom-cone depth from the closed face.
			/// </summary>
			internal override List<PipePathPoint> PointsForPrototypeBetweenEdges()
			{
				List<PipePathPoint> points = new List<PipePathPoint>();
				if (IsReversed)
				{
					//варианта 2, есть вырезанный или не вырезанный конус у зеркальной левой стороны
					//часть, которая не вырезана конусом
					double curInnerCylinderDiameter = Diameter_d1.In_mm();
					double curBottomAngle = BottomAngle.In_Rad();
					double curBottomDepth = curInnerCylinderDiameter / 2 / Math.Tan(curBottomAngle / 2);
					var bottomPoint1 = new PipePathPoint(StartCoordinate + curBottomDepth, curInnerCylinderDiameter / 2, 0);
					var bottomPoint2 = new PipePathPoint(EndCoordinate - Length_l1.In_mm(), curInnerCylinderDiameter / 2, 0);
					points.Add(bottomPoint1);
					points.Add(bottomPoint2);
				}
				else
				{
					//часть, которая не вырезана конусом
					double curInnerCylinderDiameter = Diameter_d1.In_mm();
					double curBottomAngle = BottomAngle.In_Rad();
					double curBottomDepth = curInnerCylinderDiameter / 2 / Math.Tan(curBottomAngle / 2);
					var bottomPoint1 = new PipePathPoint(StartCoordinate + Length_l1.In_mm(), curInnerCylinderDiameter / 2, 0);
					var bottomPoint2 = new PipePathPoint(EndCoordinate - curBottomDepth, curInnerCylinderDiameter / 2, 0);
					points.Add(bottomPoint1);
					points.Add(bottomPoint2);

				}
				return points;
			}
			/// <summary>
			/// GetLeftBasePoint
			/// </summary>
			/// <returns></returns>
			internal override PipePathPoint GetLeftBasePoint()
			{
				// The open face point lies at radius d2/2 and the closed face point on the axis.
				return IsReversed ? new PipePathPoint(StartCoordinate, 0, 0) : new PipePathPoint(StartCoordinate, Diameter_d2.In_mm() / 2, 0);
			}
			internal override PipePathPoint GetRightBasePoint()
			{
				return IsReversed ? new PipePathPoint(EndCoordinate, Diameter_d2.In_mm() / 2, 0) : new PipePathPoint(EndCoordinate, 0, 0);
			}
			/// <summary>
			/// Рассчитать и получить сечения, по которым будет расчет прочности
			/// </summary>
			/// <returns></returns>
			internal override IEnumerable<ShaftSection> GetSectionForStrengthCalculation()
			{
				// The bottom cone depth comes from d1 and BottomAngle.
				double curInnerCylinderDiameter = Diameter_d1.In_mm();
				double curBottomAngle = BottomAngle.In_Rad();
				double curBottomDepth = curInnerCylinderDiameter / 2 / Math.Tan(curBottomAngle / 2);
				RealParameter zeroDiameter = new RealParameter(0, StandardUnits.Length.Millimeter); //создание нуля
				if (IsReversed)
				{
					// Reversed: apex cone, cylinder d1 up to l from the start, then the opening
					// cone from d1 to d2 over the last l1.
					ConeSection leftCone = new ConeSection(zeroDiameter, Diameter_d1, StartCoordinate, StartCoordinate + curBottomDepth, _ownerStep.StepLocationValue);
					CylinderSection cylinderBetweenCones =
						new CylinderSection(Diameter_d1, StartCoordinate + curBottomDepth, StartCoordinate + Length_l.In_mm(), _ownerStep.StepLocationValue);
					ConeSection rightCone =
						new ConeSection(Diameter_d1, Diameter_d2, EndCoordinate - Length_l1.In_mm(), EndCoordinate, _ownerStep.StepLocationValue);

					yield return leftCone;
					yield return cylinderBetweenCones;
					yield return rightCone;
				}
				else
				{
					// Not reversed: the opening cone narrows from d2 to d1 over the first l1, then
					// the cylinder follows, then the apex cone closes to 0.
					ConeSection leftCone =
						new ConeSection(Diameter_d2, Diameter_d1, StartCoordinate, StartCoordinate + Length_l1.In_mm(), _ownerStep.StepLocationValue);
					CylinderSection cylinderBetweenCones =
						new CylinderSection(Diameter_d1, StartCoordinate + Length_l1.In_mm(), EndCoordinate - curBottomDepth, _ownerStep.StepLocationValue);
					ConeSection rightCone = new ConeSection(Diameter_d1, zeroDiameter, EndCoordinate - curBottomDepth, EndCoordinate, _ownerStep.StepLocationValue);

					yield return leftCone;
					yield return cylinderBetweenCones;
					yield return rightCone;

				}
			}
			/// <summary>
			/// Обновить значения выбранного типа исполнения
			/// </summary>
			internal override void RecalculateInput()
			{
				base.RecalculateInput();
				// Unlike the GOST forms, the lengths are derived here and the diameters come from
				// the row. Length is taken straight from FullLength and set first, because l below
				// reads it back.
				_owner.Length.Assign(new RealParameter(FullLength.In_mm(), StandardUnits.Length.Millimeter), assignUseValue: false);
				// Alpha is passed halved and in degrees, together with the inner and opening
				// diameters. The helper's Height becomes the opening cone length l1.
				_coneCalculator.CalculateByDiametersAndAngle(Diameter_d1.In_mm(), Diameter_d2.In_mm(), Alpha.In_deg() / 2);
				Length_l1.Assign(new RealParameter(_coneCalculator.Height, StandardUnits.Length.Millimeter), assignUseValue: false);
				// l is the rest of the step. For example, FullLength 10 and a cone height of 1.5
				// give l1 1.5 and l 8.5.
				Length_l.Assign(new RealParameter(_owner.Length.In_mm() - _coneCalculator.Height, StandardUnits.Length.Millimeter), assignUseValue: false);
			}
			/// <summary>
			/// Взять стандартные значения из выбранной таблицы
			/// </summary>
			internal override void GetStandardData()
			{
				var row = SelectedRow;
				foreach (var code in _owner.GetParameterCodes())
				{
					AssignStandardValue(code, row);
				}
			}
			/// <summary>
			/// Автоматически присвоить параметру выбранные значения в этой строке
			/// </summary>
			/// <param name="code">код параметра в перечислении</param>
			/// <param name="row">Выбранная строка</param>
			protected void AssignStandardValue(ShaftGeometryParameters code, CenterHoleDIN332FormARow row)
			{
				var parameter = ShaftInputParameters.GetParameter(code, _ownerStep);
				if (parameter == null)
				{
					return;
				}
				if (parameter.UseValue ?? false)
				{
					return;
				}
				var value = row.GetParameter((int)code);
				parameter.Assign(value, assignUseValue: false);
			}
			protected override (bool, string)[] GetDesignations()
			{
				// Each caption is "A ", then d1, " X " and d2 from the row, and every row is
				// flagged usable.
				return Table.Rows.Select(it => (true, $"A {it.Diameter_d1} X {it.Diameter_d2}")).ToArray();
			}
		}
		/// <summary>
		/// Создан по: //DIN 332-1 form B 
		/// </summary>
		[Serializable]
		public class DIN322_1FormB : CenterHoleStandardBase
		{
			/// <summary>
			/// The indexer needs SelectedIndex in range whenever a row is loaded. Table is a field
			/// declared further down.
			/// </summary>
			private CenterHoleDIN332FormBRow SelectedRow => Table[SelectedIndex];

			public override CenterHoleStandardTypes Type => CenterHoleStandardTypes.Din322_1FormB;

			/// <summary>
			/// The face on the open side reports d3, the opening of the outermost cone.
			/// </summary>
			public override RealParameter DiameterLeft => IsReversed ? ZeroDiameter : Diameter_d3;
			public override RealParameter DiameterRight => IsReversed ? Diameter_d3 : ZeroDiameter;

			public RealParameter Diameter_d1 => _owner.Diameter_d1;
			public RealParameter Diameter_d2 => _owner.Diameter_d2;
			public RealParameter Diameter_d3 => _owner.Diameter_d3;
			public RealParameter Depth_b => _owner.Depth_b;
			/// <summary>
			/// Forwards to the owner's FullLength parameter, which RecalculateInput uses as the
			/// step length.
			/// </summary>
			public RealParameter FullDepth_t => _owner.FullLength;
			public RealParameter Alfa1 => _owner.Alpha1;
			public RealParameter Alfa2 => _owner.Alpha2;
			public RealParameter Alfa3 => _owner.Alpha3;
			public RealParameter Length_l => _owner.Length_l;
			public RealParameter Length_l1 => _owner.Length_l1;
			public RealParameter Length_l2 => _owner.Length_l2;

			/// <summary>
			/// Table read from the StandardTables singleton when the form is constructed.
			/// </summary>
			StandardTable<CenterHoleDIN332FormBRow> Table = StandardTables.Instance.DIN332_1FormB;

			/// <summary>
			/// Cone helper that turns d1, d2 and half of Alfa2 into the length of the inner opening
			/// cone.
			/// </summary>
			TFlex.Gears.Plugin.Spline.ConeGeometry _coneCalculator = new TFlex.Gears.Plugin.Spline.ConeGeometry();

			public DIN322_1FormB() { }
			/// <summary>
			/// Loads row 0 at once, replacing every unpinned hole parameter.
			/// </summary>
			public DIN322_1FormB(CenterHoleStepInput owner) : base(owner)
			{
				ResetUseValue();
				GetStandardData();
			}

			internal override double GetDiameterForToolOut(double coordWithinStep, bool isCoordinateFromLeft = true)
			{
				// Returns d2 for any coordinate.
				return Diameter_d2.In_mm();
			}
			internal override void RecalculateInput()
			{
				base.RecalculateInput();
				// Example: FullLength 10, cone height 1.5 and b 0.5 give l2 = 2.0, l1 = 1.5 and l
				// = 8.0. l2 is assigned before l because l reads it back.
				_owner.Length.Assign(new RealParameter(FullDepth_t.In_mm(), StandardUnits.Length.Millimeter), assignUseValue: false);
				_coneCalculator.CalculateByDiametersAndAngle(Diameter_d1.In_mm(), Diameter_d2.In_mm(), Alfa2.In_deg() / 2);
				// l2 spans both opening cones: the d1–d2 cone of the computed height plus the
				// outer part of depth b.
				Length_l2.Assign(new RealParameter(_coneCalculator.Height + Depth_b.In_mm(), StandardUnits.Length.Millimeter), assignUseValue: false);
				Length_l1.Assign(new RealParameter(_coneCalculator.Height, StandardUnits.Length.Millimeter), assignUseValue: false);
				// Length was set above, so l is the step length left after both opening cones.
				Length_l.Assign(new RealParameter(_owner.Length.In_mm() - Length_l2.In_mm(), StandardUnits.Length.Millimeter), assignUseValue: false);
			}
			internal override TFlex.Model.Model3D.Geometry.Point3D GetLabelBindingPoint()
			{
				return new TFlex.Model.Model3D.Geometry.Point3D((StartCoordinate + EndCoordinate) / 2, Diameter_d1.In_mm() / 2, 0);
			}
			/// <summary>
			/// GetLeftBasePoint
			/// </summary>
			/// <returns></returns>
			internal override PipePathPoint GetLeftBasePoint()
			{
				return IsReversed ? new PipePathPoint(StartCoordinate, 0, 0) : new PipePathPoint(StartCoordinate, Diameter_d3.In_mm() / 2, 0);
			}
			internal override PipePathPoint GetRightBasePoint()
			{
				return IsReversed ? new PipePathPoint(EndCoordinate, Diameter_d3.In_mm() / 2, 0) : new PipePathPoint(EndCoordinate, 0, 0);
			}
			/// <summary>
			/// Рассчитать и получить сечения, по которым будет расчет прочности
			/// </summary>
			/// <returns></returns>
			internal override IEnumerable<ShaftSection> GetSectionForStrengthCalculation()
			{
				double curInnerCylinderDiameter = Diameter_d1.In_mm();
				// The bottom cone angle for this form is Alfa1, not BottomAngle.
				double curBottomAngle = Alfa1.In_Rad();
				double curBottomDepth = curInnerCylinderDiameter / 2 / Math.Tan(curBottomAngle / 2);
				RealParameter zeroDiameter = ZeroDiameter;
				if (IsReversed)
				{
					// Reversed: pos2 lies l2 − l1, that is b, before the right face, where the
					// d1–d2 cone meets the d2–d3 cone. With the numbers above, on a step from 100
					// to 110 the sections end at about 101.2 with the apex cone, then at 108,
					// 109.5 and 110.
					double pos2 = EndCoordinate - (Length_l2.In_mm() - Length_l1.In_mm());
					ConeSection leftCone = new ConeSection(zeroDiameter, Diameter_d1, StartCoordinate, StartCoordinate + curBottomDepth, _ownerStep.StepLocationValue);
					CylinderSection cylinderBetweenCones =
						new CylinderSection(Diameter_d1, StartCoordinate + curBottomDepth, StartCoordinate + Length_l.In_mm(), _ownerStep.StepLocationValue);
					ConeSection rightCone =
						new ConeSection(Diameter_d1, Diameter_d2, EndCoordinate - Length_l2.In_mm(), pos2, _ownerStep.StepLocationValue);
					ConeSection rightCone2 =
						new ConeSection(Diameter_d2, Diameter_d3, pos2, EndCoordinate, _ownerStep.StepLocationValue);

					yield return leftCone;
					yield return cylinderBetweenCones;
					yield return rightCone;
					yield return rightCone2;
				}
				else
				{
					// Not reversed: the outer cone from d3 to d2 covers the first b, then the cone
					// from d2 to d1 runs to l2 from the start.
					double pos2 = StartCoordinate + (Length_l2.In_mm() - Length_l1.In_mm());
					ConeSection leftCone =
						new ConeSection(Diameter_d3, Diameter_d2, StartCoordinate, pos2, _ownerStep.StepLocationValue);
					ConeSection leftCone2 =
						new ConeSection(Diameter_d2, Diameter_d1, pos2, StartCoordinate + Length_l2.In_mm(), _ownerStep.StepLocationValue);
					CylinderSection cylinderBetweenCones =
						new CylinderSection(Diameter_d1, StartCoordinate + Length_l1.In_mm(), EndCoordinate - curBottomDepth, _ownerStep.StepLocationValue);
					ConeSection rightCone = new ConeSection(Diameter_d1, zeroDiameter, EndCoordinate - curBottomDepth, EndCoordinate, _ownerStep.StepLocationValue);

					yield return leftCone;
					yield return leftCone2;
					yield return cylinderBetweenCones;
					yield return rightCone;
				}
			}
			/// <summary>
			/// Three interior points: the step between the opening cones at radius d2/2 and the two
			/// ends of the d1 cylinder, in axial order.
			/// </summary>
			internal override List<PipePathPoint> PointsForPrototypeBetweenEdges()
			{
				List<PipePathPoint> points = new List<PipePathPoint>();
				if (IsReversed)
				{
					//часть, которая не вырезана конусом
					double curInnerCylinderDiameter = Diameter_d1.In_mm();
					double curDiameter2 = Diameter_d2.In_mm();
					double curBottomAngle = Alfa1.In_Rad();
					double curBottomDepth = curInnerCylinderDiameter / 2 / Math.Tan(curBottomAngle / 2);
					var point1 = new PipePathPoint(StartCoordinate + curBottomDepth, curInnerCylinderDiameter / 2, 0);
					var point2 = new PipePathPoint(EndCoordinate - Length_l2.In_mm(), curInnerCylinderDiameter / 2, 0);
					// Reversed, this point sits b before the right face, at radius d2/2.
					var point3 = new PipePathPoint(EndCoordinate - (Length_l2.In_mm() - Length_l1.In_mm()), curDiameter2 / 2, 0);
					points.Add(point1);
					points.Add(point2);
					points.Add(point3);
				}
				else
				{
					//часть, которая не вырезана конусом
					double curInnerCylinderDiameter = Diameter_d1.In_mm();
					double curDiameter2 = Diameter_d2.In_mm();
					double curBottomAngle = Alfa1.In_Rad();
					double curBottomDepth = curInnerCylinderDiameter / 2 / Math.Tan(curBottomAngle / 2);
					var point1 = new PipePathPoint(StartCoordinate + (Length_l2.In_mm() - Length_l1.In_mm()), curDiameter2 / 2, 0);
					var point2 = new PipePathPoint(StartCoordinate + Length_l2.In_mm(), curInnerCylinderDiameter / 2, 0);
					var point3 = new PipePathPoint(EndCoordinate - curBottomDepth, curInnerCylinderDiameter / 2, 0);
					points.Add(point1);
					points.Add(point2);
					points.Add(point3);
				}
				return points;
			}
			/// <summary>
			/// Взять стандартные значения из выбранной таблицы
			/// </summary>
			internal override void GetStandardData()
			{
				var row = SelectedRow;
				foreach (var code in _owner.GetParameterCodes())
				{
					AssignStandardValue(code, row);
				}
			}
			/// <summary>
			/// Автоматически присвоить параметру выбранные значения в этой строке
			/// </summary>
			/// <param name="code">код параметра в перечислении</param>
			/// <param name="row">Выбранная строка</param>
			protected void AssignStandardValue(ShaftGeometryParameters code, CenterHoleDIN332FormBRow row)
			{
				var parameter = ShaftInputParameters.GetParameter(code, _ownerStep);
				if (parameter == null)
				{
					return;
				}
				if (parameter.UseValue ?? false)
				{
					return;
				}
				var value = row.GetParameter((int)code);
				parameter.Assign(value, assignUseValue: false);
			}
			protected override (bool, string)[] GetDesignations()
			{
				// Each caption is "B", then d1, " X " and d2 from the row, and every row is
				// flagged usable.
				return Table.Rows.Select(it => (true, $"B{it.Diameter_d1} X {it.Diameter_d2}")).ToArray();
			}
		}
		/// <summary>
		/// Создан по:. DIN 332-1 form C
		/// </summary>
		[Serializable]
		public class DIN322_1FormC : CenterHoleStandardBase
		{
			private CenterHoleDIN332FormCRow SelectedRow => Table[SelectedIndex];

			public override CenterHoleStandardTypes Type => CenterHoleStandardTypes.Din322_1FormC;

			/// <summary>
			/// The face on the open side reports d5, the outer diameter of the last cone.
			/// </summary>
			public override RealParameter DiameterLeft => IsReversed ? ZeroDiameter : Diameter_d5;
			public override RealParameter DiameterRight => IsReversed ? Diameter_d5 : ZeroDiameter;

			public RealParameter Diameter_d1 => _owner.Diameter_d1;
			public RealParameter Diameter_d2 => _owner.Diameter_d2;
			public RealParameter Diameter_d3 => _owner.Diameter_d3;
			public RealParameter Depth_b => _owner.Depth_b;
			/// <summary>
			/// Forwards to the owner's FullLength. RecalculateInput in this form builds the step
			/// length from Depth_t and Depth_b instead.
			/// </summary>
			public RealParameter FullDepth_t => _owner.FullLength;
			public RealParameter Alfa1 => _owner.Alpha1;
			public RealParameter Alfa2 => _owner.Alpha2;
			public RealParameter Alfa3 => _owner.Alpha3;
			public RealParameter Length_l => _owner.Length_l;
			public RealParameter Length_l1 => _owner.Length_l1;
			public RealParameter Length_l2 => _owner.Length_l2;
			public RealParameter Diameter_d4 => _owner.Diameter_d4;
			public RealParameter Diameter_d5 => _owner.Diameter_d5;
			/// <summary>
			/// The depth used, together with b, for the step length.
			/// </summary>
			public RealParameter Depth_t => _owner.Depth_t;

			StandardTable<CenterHoleDIN332FormCRow> Table = StandardTables.Instance.DIN332_1FormC;

			TFlex.Gears.Plugin.Spline.ConeGeometry _coneCalculator = new TFlex.Gears.Plugin.Spline.ConeGeometry();

			public DIN322_1FormC() { }
			public DIN322_1FormC(CenterHoleStepInput owner) : base(owner)
			{
				ResetUseValue();
				GetStandardData();
			}
			internal override double GetDiameterForToolOut(double coordWithinStep, bool isCoordinateFromLeft = true)
			{
				// Returns d5 for any coordinate.
				return Diameter_d5.In_mm();
			}
			internal override void RecalculateInput()
			{
				base.RecalculateInput();
				// The step length is t plus b. For example, t 8 and b 0.5 give 8.5; with a cone
				// height of 1.5, l2 = 2.0, l1 = 1.5 and l = 6.5.
				_owner.Length.Assign(new RealParameter(Depth_t.In_mm() + Depth_b.In_mm(), StandardUnits.Length.Millimeter), assignUseValue: false);
				_coneCalculator.CalculateByDiametersAndAngle(Diameter_d1.In_mm(), Diameter_d2.In_mm(), Alfa2.In_deg() / 2);
				Length_l2.Assign(new RealParameter(_coneCalculator.Height + Depth_b.In_mm(), StandardUnits.Length.Millimeter), assignUseValue: false);
				Length_l1.Assign(new RealParameter(_coneCalculator.Height, StandardUnits.Length.Millimeter), assignUseValue: false);
				Length_l.Assign(new RealParameter(_owner.Length.In_mm() - Length_l2.In_mm(), StandardUnits.Length.Millimeter), assignUseValue: false);
			}
			internal override TFlex.Model.Model3D.Geometry.Point3D GetLabelBindingPoint()
			{
				return new TFlex.Model.Model3D.Geometry.Point3D((StartCoordinate + EndCoordinate) / 2, Diameter_d1.In_mm() / 2, 0);
			}
			internal override PipePathPoint GetLeftBasePoint()
			{
				return IsReversed ? new PipePathPoint(StartCoordinate, 0, 0) : new PipePathPoint(StartCoordinate, Diameter_d5.In_mm() / 2, 0);
			}
			internal override PipePathPoint GetRightBasePoint()
			{
				return IsReversed ? new PipePathPoint(EndCoordinate, Diameter_d5.In_mm() / 2, 0) : new PipePathPoint(EndCoordinate, 0, 0);
			}
			/// <summary>
			/// Рассчитать и получить сечения, по которым будет расчет прочности
			/// </summary>
			/// <returns></returns>
			internal override IEnumerable<ShaftSection> GetSectionForStrengthCalculation()
			{
				double curInnerCylinderDiameter = Diameter_d1.In_mm();
				double curBottomAngle = Alfa1.In_Rad();
				double curBottomDepth = curInnerCylinderDiameter / 2 / Math.Tan(curBottomAngle / 2);
				RealParameter zeroDiameter = ZeroDiameter;
				if (IsReversed)
				{
					// Reversed: pos lies b before the right face. The cone from d1 to d2 ends
					// there, and the cone from d4 to d5 covers the last b.
					double pos = EndCoordinate - Depth_b.In_mm();
					ConeSection leftCone = new ConeSection(zeroDiameter, Diameter_d1, StartCoordinate, StartCoordinate + curBottomDepth, _ownerStep.StepLocationValue);
					CylinderSection cylinderBetweenCones =
						new CylinderSection(Diameter_d1, StartCoordinate + curBottomDepth, StartCoordinate + Length_l.In_mm(), _ownerStep.StepLocationValue);
					ConeSection rightCone =
						new ConeSection(Diameter_d1, Diameter_d2, EndCoordinate - Length_l2.In_mm(), pos, _ownerStep.StepLocationValue);
					ConeSection rightCone2 =
						new ConeSection(Diameter_d4, Diameter_d5, pos, EndCoordinate, _ownerStep.StepLocationValue);

					yield return leftCone;
					yield return cylinderBetweenCones;
					yield return rightCone;
					yield return rightCone2;
				}
				else
				{
					// Not reversed: the cone from d5 to d4 covers the first b, then the cone from
					// d2 to d1 runs to l2 from the start.
					double pos = StartCoordinate + Depth_b.In_mm();
					ConeSection leftCone =
						new ConeSection(Diameter_d5, Diameter_d4, StartCoordinate, pos, _ownerStep.StepLocationValue);
					ConeSection leftCone2 =
						new ConeSection(Diameter_d2, Diameter_d1, pos, StartCoordinate + Length_l2.In_mm(), _ownerStep.StepLocationValue);
					CylinderSection cylinderBetweenCones =
						new CylinderSection(Diameter_d1, StartCoordinate + Length_l1.In_mm(), EndCoordinate - curBottomDepth, _ownerStep.StepLocationValue);
					ConeSection rightCone = new ConeSection(Diameter_d1, zeroDiameter, EndCoordinate - curBottomDepth, EndCoordinate, _ownerStep.StepLocationValue);

					yield return leftCone;
					yield return leftCone2;
					yield return cylinderBetweenCones;
					yield return rightCone;
				}
			}
			/// <summary>
			/// Four interior points. The two at the opening step share one axial position, so the
			/// profile jumps radially from d2/2 to d4/2 there.
			/// </summary>
			internal override List<PipePathPoint> PointsForPrototypeBetweenEdges()
			{
				List<PipePathPoint> points = new List<PipePathPoint>();
				if (IsReversed)
				{
					//часть, которая не вырезана конусом
					double curInnerCylinderDiameter = Diameter_d1.In_mm();
					double curDiameter2 = Diameter_d2.In_mm();
					double curDiameter4 = Diameter_d4.In_mm();
					double curBottomAngle = Alfa1.In_Rad();
					double curBottomDepth = curInnerCylinderDiameter / 2 / Math.Tan(curBottomAngle / 2);
					var point1 = new PipePathPoint(StartCoordinate + curBottomDepth, curInnerCylinderDiameter / 2, 0);
					// Reversed, the cylinder's right end is placed at l from the start face. With
					// step length t + b this is l2 before the right face.
					var point2 = new PipePathPoint(StartCoordinate + Length_l.In_mm(), curInnerCylinderDiameter / 2, 0);
					var point3 = new PipePathPoint(EndCoordinate - (Length_l2.In_mm() - Length_l1.In_mm()), curDiameter2 / 2, 0);
					var point4 = new PipePathPoint(EndCoordinate - (Length_l2.In_mm() - Length_l1.In_mm()), curDiameter4 / 2, 0);
					points.Add(point1);
					points.Add(point2);
					points.Add(point3);
					points.Add(point4);
				}
				else
				{
					//часть, которая не вырезана конусом
					double curInnerCylinderDiameter = Diameter_d1.In_mm();
					double curDiameter2 = Diameter_d2.In_mm();
					double curDiameter4 = Diameter_d4.In_mm();
					double curBottomAngle = Alfa1.In_Rad();
					double curBottomDepth = curInnerCylinderDiameter / 2 / Math.Tan(curBottomAngle / 2);
					var point1 = new PipePathPoint(StartCoordinate + (Length_l2.In_mm() - Length_l1.In_mm()), curDiameter4 / 2, 0);
					var point2 = new PipePathPoint(StartCoordinate + (Length_l2.In_mm() - Length_l1.In_mm()), curDiameter2 / 2, 0);
					var point3 = new PipePathPoint(EndCoordinate - Length_l.In_mm(), curInnerCylinderDiameter / 2, 0);
					var point4 = new PipePathPoint(EndCoordinate - curBottomDepth, curInnerCylinderDiameter / 2, 0);
					points.Add(point1);
					points.Add(point2);
					points.Add(point3);
					points.Add(point4);
				}
				return points;
			}
			/// <summary>
			/// Взять стандартные значения из выбранной таблицы
			/// </summary>
			internal override void GetStandardData()
			{
				var row = SelectedRow;
				foreach (var code in _owner.GetParameterCodes())
				{
					AssignStandardValue(code, row);
				}
			}
			/// <summary>
			/// Автоматически присвоить параметру выбранные значения в этой строке
			/// </summary>
			/// <param name="code">код параметра в перечислении</param>
			/// <param name="row">Выбранная строка</param>
			protected void AssignStandardValue(ShaftGeometryParameters code, CenterHoleDIN332FormCRow row)
			{
				var parameter = ShaftInputParameters.GetParameter(code, _ownerStep);
				if (parameter == null)
				{
					return;
				}
				if (parameter.UseValue ?? false)
				{
					return;
				}
				var value = row.GetParameter((int)code);
				parameter.Assign(value, assignUseValue: false);
			}
			protected override (bool, string)[] GetDesignations()
			{
				return Table.Rows.Select(it => (true, $" C{it.Diameter_d1} X {it.Diameter_d2}")).ToArray();
			}
		}
		/// <summary>
		/// Создан по: EN ISO 6411-2019 form R 
		/// </summary>
		[Serializable]
		public class DIN322_1FormR : CenterHoleStandardBase
		{
			public override CenterHoleStandardTypes Type => CenterHoleStandardTypes.Din322_1FormR;

			public RealParameter Diameter_d1 { get; }
			public RealParameter Diameter_d2 { get; }
			public RealParameter Depth_t { get; }
			public RealParameter Depth_a { get; }

			public DIN322_1FormR() { }
			public DIN322_1FormR(CenterHoleStepInput owner) : base(owner)
			{
				ResetUseValue();
				GetStandardData();
			}
			internal override double GetDiameterForToolOut(double coordWithinStep, bool isCoordinateFromLeft = true)
			{
				return Diameter_d1.In_mm();
			}
			internal override TFlex.Model.Model3D.Geometry.Point3D GetLabelBindingPoint()
			{
				throw new NotSupportedException();
			}
			internal override PipePathPoint GetLeftBasePoint()
			{
				throw new NotSupportedException();
			}
			internal override PipePathPoint GetRightBasePoint()
			{
				throw new NotSupportedException();
			}
			internal override IEnumerable<ShaftSection> GetSectionForStrengthCalculation()
			{
				throw new NotSupportedException();
			}
			internal override List<PipePathPoint> PointsForPrototypeBetweenEdges()
			{
				throw new NotSupportedException();
			}
			internal override void GetStandardData()
			{
				throw new NotSupportedException();
			}
			protected override (bool, string)[] GetDesignations()
			{
				throw new NotSupportedException();
			}
		}
	}
}
