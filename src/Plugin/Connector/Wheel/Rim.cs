/*
 * Rim turns a wheel rim's dimensions and flags into a closed half-profile in the x–radius plane,
 * ready to be revolved. The constructor creates the RotationEntityOutParameters and its empty-slot
 * sections, and CalculationRimOutParameters then fills sections 0 to 15 with points. When
 * HasBinding is false it builds one rectangular profile, with IsRimReversed flipping its axial
 * direction. Otherwise TypeOfGearOnRim selects a cylindrical (external or internal), bevel,
 * handwheel, worm or fallback profile. In every branch each section starts where the previous one
 * ends, and section 15 closes on the first point. Set the properties first, then call
 * CalculationRimOutParameters once, because it appends points rather than replacing them.
 */
using System;
using System.Linq;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
	// обод

		class Rim : GeneralWheelPart
	{
		/// <summary>
		/// Axial length of the rim profile. Most branches run the profile from x = 0 (or from
		/// -StartOffset) to this length. The internal-gear branches add RimGearFaceLenght_rGFL and
		/// RimInnerGearToolGap to it, and the bevel branch adds CrownOffset_cO for the crown point.
		/// The handwheel branch also uses half of it as both the rounding value and the radial
		/// height of the band.
		/// </summary>
		internal double RimLength_rL { get; set; }
		/// <summary>
		/// Read only by the non-internal cylindrical branch and the worm branch, which place the
		/// start face at x = -StartOffset, so a positive value extends the rim past the origin. The
		/// worm branch resets it to 0 for EntityIndex 1 and for a globoid EntityIndex 0, but only
		/// after the profile has been built with the old value.
		/// </summary>
		internal double StartOffset { get; set; } = 0;
		/// <summary>
		/// Used in the same two branches as StartOffset, where the far face sits at x =
		/// RimLength_rL + EndOffset. With RimLength_rL = 40, StartOffset = 2 and EndOffset = 3 the
		/// profile spans x from -2 to 43.
		/// </summary>
		internal double EndOffset { get; set; } = 0;

		/// <summary>
		/// Bore diameter. Every branch halves it to get the radius of the inner face, because the
		/// third coordinate of each PipePathPoint here is a radius, not a diameter.
		/// </summary>
		internal double RimInnerDiameter_rID
		{
			get;

			set;
		}

		/// <summary>
		/// Outer diameter, halved to give the outer-face radius in every branch except bevel and
		/// handwheel, which take their outer edge from the cone diameters or from RimLength_rL. It
		/// also feeds the two spread diameters that lie between the bore and the outer face.
		/// </summary>
		internal double RimOuterDiameter_rOD
		{
			get;

			set;
		}

		/// <summary>
		/// Copied into Parameters.XAxisTranslation at the end of CalculationRimOutParameters and
		/// returned unchanged by GetRimXOffsetValue. The profile points themselves are built around
		/// x = 0 and do not include this offset.
		/// </summary>
		internal double RimOriginXOffsetValue_rOXOV
		{
			get;

			set;
		}

		/// <summary>
		/// The three rotation values are copied unchanged into Parameters.XAxisRotation,
		/// YAxisRotation and ZAxisRotation at the end of CalculationRimOutParameters; this class
		/// neither converts nor combines them.
		/// </summary>
		internal double RimRotationXValue_rRXV
		{
			get;

			set;
		}
		
		internal double RimRotationYValue_rRYV
		{
			get;

			set;
		}
		
		internal double RimRotationZValue_rRZV
		{
			get;

			set;
		}

		// Необходим для цилиндрического колеса, в котором присутствует два обода
		internal int EntityIndex { get; set; }
		// Диаметр окружности впадин в зацеплении присоединённого к ободу колеса
		internal double RimInnerToothDiameter_rITD { get; set; }
		// Расстояние между торцем колеса и наружной гранью шестерни
		internal double RimGearFaceLenght_rGFL { get; set; }
		// Расстояние от зоны зацепления с края обода до начала инструментального выреза 
		internal double RimInnerGearToolGap	{get;set;}
		// Уменьшенный диаметр до начала инструментального выреза обода
		internal double RimInnerGearToolCutoutDiameter { get; set; }
		/// <summary>
		/// Read only in the non-internal cylindrical branch when HasBinding is set, where it
		/// inserts a rectangular notch into the outer-run section 8. Every other branch ignores it.
		/// </summary>
		internal bool HasGroove { get; set; }
		/// <summary>
		/// Used as the axial width of the groove, not its radial depth: the notch spans
		/// RimLength_rL / 2 ± GrooveDepth / 2. The radial extent comes from GrooveDiameter.
		/// </summary>
		internal double GrooveDepth { get; set; }
		/// <summary>
		/// Diameter at the bottom of the groove, halved to give the radius the notch reaches. The
		/// code does not compare it with RimOuterDiameter_rOD, so the notch only cuts inward when
		/// this value is the smaller one.
		/// </summary>
		internal double GrooveDiameter { get; set; }
		/// <summary>
		/// Read only when HasBinding is false and in the bevel branch. There, axial coordinates are
		/// multiplied by -1, so the profile extends toward negative x from the face at x = 0.
		/// </summary>
		internal bool IsRimReversed { get; set; } = false;

		#region  Cписок заполняемых параметров только для конуса
		// угол начального конуса в градусах
		public double ConeAngle_deltaA { get; set; }	
		// внутренний внутренний диаметр конуса
		public double InnerInsideConeDiameter_IIcD { get; set; }
		// внутренний внешний диаметр конуса
		public double InnerOutsideConeDiameter_Dai { get; set; }
		// наружный внутренний диаметр конуса
		public double OuterInsideConeDiameter_OIcD { get; set; }
		// наружный внешний диаметр конуса
		public double OuterOutsideConeDiameter_Dae { get; set; }
		// радиус свеса зуба (смещение вершин зубьев)
		public double CrownOffset_cO { get; set; }
		// ширина зуба
		public double CrownWidth_b { get; set; }
		#endregion

		/// <summary>
		///  Есть ли глобоидная червячная пара в модели, если червячная пара есть
		/// </summary>
		public bool IsWormGearGloboid { get; set; }
		/// <summary>
		///  Минимальный радиус червячного колеса
		/// </summary>
		public double WormWheelTroatFormRadius { get; set; }
		/// <summary>
		///  Диаметр вершин зубьев червячного колеса
		/// </summary>
		public double WormWheelTipDiameter { get; set; }
		/// <summary>
		///  Минимальный диаметр глоюоидного червяка
		/// </summary>
		public double GloboidWormThroatFormRadius { get; set; }
		/// <summary>
		/// Максимальный диаметр глобоидного червяка
		/// </summary>
		public double GloboidWormTipDiameter { get; set; }
		/// <summary>
		///  Длина глоюоидного червяка
		/// </summary>
		public double GloboidWormWidth { get; set; }
		public double GloboidWormMaxRootDiameter { get; set; }

		// флаги проверки на наличие присоединённых объектов к ссылкам на геометрию обода
		internal bool HasBinding { get; set; }
		/// <summary>
		/// Passed unchanged to Parameters.IsReferenceChanged; this class only carries the flag and
		/// never sets it.
		/// </summary>
		internal bool IsReferenceChanged { get; set; }

		/// <summary>
		/// When true, the unbound, non-internal cylindrical and worm branches collapse both spread
		/// diameters onto RimInnerDiameter_rID. The intermediate end-face segments then have zero
		/// length, and a single section spans each end face from bore to outer radius.
		/// </summary>
		internal bool IsConnectedToHub { get; set; } = false;

		internal double ConeTopOriginXOffsetValue_cTOXOV { get; set; }

		/// <summary>
		/// Consulted only when HasBinding is true, to choose the cylindrical, bevel, handwheel or
		/// worm profile. Any value not matched by those four checks falls through to the last,
		/// plain branch.
		/// </summary>
		internal TypeOfGearOnRim TypeOfGearOnRim { get; set; } = TypeOfGearOnRim.Cylindrical;
		/// <summary>
		/// The cylindrical branch builds the internal-gear profile only when this is false and
		/// EntityIndex is 1. Every other combination, including false with EntityIndex 0, gets the
		/// ordinary cylindrical profile.
		/// </summary>
		internal bool IsCylindricalGearExternal { get; set; } = true;
		/// <summary>
		/// Chooses between the two internal-gear layouts. OriginSide places the rim body beyond the
		/// tooth zone on positive x; any other value places it on negative x, with the tooth zone
		/// between 0 and RimGearFaceLenght_rGFL.
		/// </summary>
		internal InternalGearSide InternalGearSide { get; set; } = InternalGearSide.OppositeSide;
		/// <summary>
		/// Checked at the end of CalculationRimOutParameters to decide whether
		/// CreateHuddenRotationSubtractEntitySections runs. It starts true, and only the worm
		/// branch sets it to false, for EntityIndex 1 and for a globoid EntityIndex 0.
		/// </summary>
		internal bool HideSubtractBody { get; set; } = true;

		/// <summary>
		/// Конструктор обода
		/// </summary>
		public Rim()
		{
			// так как методы для создания  колёс будут перебираться через интерфейс, то совершаем инициализацию выходных 
			// параметров заранее
			Parameters = new RotationEntityOutParameters();

			// Нужно сразу добавить для свободного добавления по индексу новые сечения
			for (int i = 0; i < WheelConstants.RimPartsNumber; i++)
			{
				// CalculationRimOutParameters addresses sections with ElementAt at indices 0 to
				// 15, so WheelConstants.RimPartsNumber must be at least 16. ElementAt on a shorter
				// sequence throws ArgumentOutOfRangeException.
				Parameters.RotationEntitySections.Add(new RouteSection());
			}
		}

		/// <summary>
		/// Returns the stored RimOriginXOffsetValue_rOXOV without computing anything. The same
		/// value is written to Parameters.XAxisTranslation, so both report one offset.
		/// </summary>
		public double GetRimXOffsetValue()
		{
			// Для удобства возвращаем только смещение по оси Х (как правило это ось симметрии обода)
			return RimOriginXOffsetValue_rOXOV;
		}

		/// <summary>
		/// Fills sections 0 to 15 of Parameters.RotationEntitySections with points that form a
		/// closed half-profile, then sets a 360-degree revolve, the translation and rotation, and
		/// the subtract flags. The branch is chosen first by HasBinding, then by TypeOfGearOnRim,
		/// and for cylindrical gears also by IsCylindricalGearExternal and EntityIndex. Points are
		/// only ever appended with Add, so a second call on the same instance stacks a second set
		/// of points after the first in every section.
		/// </summary>
		public void CalculationRimOutParameters()
		{
			// Формируем список контрольных точек сечений обода
			// если колесо некоторое, то расчёт для него отдельно, если обода заимствованы у других колёс, то тоже указан расчёт для них отдельно

			// если обод НЕ имеет привязки к другим ободам
			if (!HasBinding)
			{
				// Sign applied to the axial length: +1 keeps the profile on positive x and -1
				// mirrors it to negative x. Only the far face moves, because the near face always
				// stays at x = 0.
				double isReversedLenght = IsRimReversed ? -1 : 1;

				// The two spread diameters split the annulus between bore and outer face into
				// thirds, giving each end face extra vertices. For RimInnerDiameter_rID = 40 and
				// RimOuterDiameter_rOD = 100 the difference is 60, so the first is 60 / 3 + 40 =
				// 60 and the second 60 / 1.5 + 40 = 80. That gives radii of 20, 30, 40 and 50 from
				// bore to rim.
				double  RimSpreadSectionsDiameter = ((RimOuterDiameter_rOD - RimInnerDiameter_rID) / 3) + RimInnerDiameter_rID;
				double RimSpreadSectionsDiameter2 = ((RimOuterDiameter_rOD - RimInnerDiameter_rID) / 1.5) + RimInnerDiameter_rID;
				// A hub-connected rim drops the intermediate vertices by making both spread
				// diameters equal the bore. Sections 2, 4, 12 and 14 then have zero length, and
				// sections 6 and 10 each span a whole end face from bore to outer radius.
				if (IsConnectedToHub) {
					RimSpreadSectionsDiameter = RimInnerDiameter_rID;
					RimSpreadSectionsDiameter2 = RimInnerDiameter_rID;
				}
				// With RimLength_rL = 30 and IsRimReversed true this is -30, so the far face lies
				// at x = -30 and the profile occupies -30 ≤ x ≤ 0.
				double RimLength_ReversedByFlag = RimLength_rL * isReversedLenght;

				// Для обода с длиной L, внутренним диаметром d, внешним диаметром D формируем наборы сечений 
				Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, RimInnerDiameter_rID / 2));
				// Section 0 runs along the bore from the near face to the far face. The later
				// sections climb the far face, run back along the outer radius and descend the
				// near face, ending where section 0 began.
				Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(RimLength_ReversedByFlag, 0, RimInnerDiameter_rID / 2));

				// Odd-numbered sections here repeat one point twice, giving a zero-length segment
				// at a corner or a spread vertex. Each of them still starts where the previous
				// section ends, so the chain of sixteen stays continuous.
				Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(RimLength_ReversedByFlag, 0, RimInnerDiameter_rID / 2));
				Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(RimLength_ReversedByFlag, 0, RimInnerDiameter_rID / 2));

				Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(RimLength_ReversedByFlag, 0, RimInnerDiameter_rID / 2));
				// Sections 2, 4 and 6 climb the far face in three steps: from the bore to the
				// first spread radius, then to the second spread radius, then to the outer radius.
				Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(RimLength_ReversedByFlag, 0, RimSpreadSectionsDiameter / 2));

				Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(RimLength_ReversedByFlag, 0, RimSpreadSectionsDiameter / 2));
				Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(RimLength_ReversedByFlag, 0, RimSpreadSectionsDiameter / 2));

				Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(RimLength_ReversedByFlag, 0, RimSpreadSectionsDiameter / 2));
				Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(RimLength_ReversedByFlag, 0, RimSpreadSectionsDiameter2 / 2));

				Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(RimLength_ReversedByFlag, 0, RimSpreadSectionsDiameter2 / 2));
				Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(RimLength_ReversedByFlag, 0, RimSpreadSectionsDiameter2 / 2));

				Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(RimLength_ReversedByFlag, 0, RimSpreadSectionsDiameter2 / 2));
				Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(RimLength_ReversedByFlag, 0, RimOuterDiameter_rOD / 2));

				Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(RimLength_ReversedByFlag, 0, RimOuterDiameter_rOD / 2));
				Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(RimLength_ReversedByFlag, 0, RimOuterDiameter_rOD / 2));

				Parameters.RotationEntitySections.ElementAt(8).Section.Add(new PipePathPoint(RimLength_ReversedByFlag, 0, RimOuterDiameter_rOD / 2));
				// Section 8 is the only axial run on the outside, going from the far face back to
				// x = 0 at the outer radius.
				Parameters.RotationEntitySections.ElementAt(8).Section.Add(new PipePathPoint(0, 0, RimOuterDiameter_rOD / 2));

				Parameters.RotationEntitySections.ElementAt(9).Section.Add(new PipePathPoint(0, 0, RimOuterDiameter_rOD / 2));
				Parameters.RotationEntitySections.ElementAt(9).Section.Add(new PipePathPoint(0, 0, RimOuterDiameter_rOD / 2));

				Parameters.RotationEntitySections.ElementAt(10).Section.Add(new PipePathPoint(0, 0, RimOuterDiameter_rOD / 2));
				// Sections 10, 12 and 14 descend the near face through the spread radii in the
				// reverse order of 2, 4 and 6. Section 15 then ends on the first point of section
				// 0.
				Parameters.RotationEntitySections.ElementAt(10).Section.Add(new PipePathPoint(0, 0, RimSpreadSectionsDiameter2 / 2));

				Parameters.RotationEntitySections.ElementAt(11).Section.Add(new PipePathPoint(0, 0, RimSpreadSectionsDiameter2 / 2));
				Parameters.RotationEntitySections.ElementAt(11).Section.Add(new PipePathPoint(0, 0, RimSpreadSectionsDiameter2 / 2));

				Parameters.RotationEntitySections.ElementAt(12).Section.Add(new PipePathPoint(0, 0, RimSpreadSectionsDiameter2 / 2));
				Parameters.RotationEntitySections.ElementAt(12).Section.Add(new PipePathPoint(0, 0, RimSpreadSectionsDiameter / 2));

				Parameters.RotationEntitySections.ElementAt(13).Section.Add(new PipePathPoint(0, 0, RimSpreadSectionsDiameter / 2));
				Parameters.RotationEntitySections.ElementAt(13).Section.Add(new PipePathPoint(0, 0, RimSpreadSectionsDiameter / 2));

				Parameters.RotationEntitySections.ElementAt(14).Section.Add(new PipePathPoint(0, 0, RimSpreadSectionsDiameter / 2));
				Parameters.RotationEntitySections.ElementAt(14).Section.Add(new PipePathPoint(0, 0, RimInnerDiameter_rID / 2));

				Parameters.RotationEntitySections.ElementAt(15).Section.Add(new PipePathPoint(0, 0, RimInnerDiameter_rID / 2));
				Parameters.RotationEntitySections.ElementAt(15).Section.Add(new PipePathPoint(0, 0, RimInnerDiameter_rID / 2));
			}
			// Цилиндрическое колесо со ссылками на геометрию
			else if (TypeOfGearOnRim == TypeOfGearOnRim.Cylindrical)
			{
				// обод колеса с внутренним зацеплением
				if (!IsCylindricalGearExternal && EntityIndex == 1)
				{
					// The internal-gear layout has three zones: teeth at
					// RimInnerToothDiameter_rITD between x = 0 and RimGearFaceLenght_rGFL, a
					// tool-cutout step at RimInnerGearToolCutoutDiameter over RimInnerGearToolGap,
					// and the rim body of length RimLength_rL at the bore. The side setting only
					// decides which way the body extends from the tooth zone.
					if(this.InternalGearSide == InternalGearSide.OriginSide)
					{
						// первый обод рисуется с отрицательным х-поворотом от точки начала ОСК - для внутреннего
						Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL + RimInnerGearToolGap, 0, RimInnerDiameter_rID / 2));
						// With RimGearFaceLenght_rGFL = 10, RimInnerGearToolGap = 2 and
						// RimLength_rL = 30, section 0 runs along the bore from x = 12 to x = 42,
						// and the whole profile spans x from 0 to 42.
						Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL + RimInnerGearToolGap+ RimLength_rL , 0, RimInnerDiameter_rID / 2));

						Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL + RimInnerGearToolGap+ RimLength_rL, 0, RimInnerDiameter_rID / 2));
						Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL + RimInnerGearToolGap+ RimLength_rL, 0, RimInnerDiameter_rID / 2));

						Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL + RimInnerGearToolGap+ RimLength_rL, 0, RimInnerDiameter_rID / 2));
						// Section 2 runs along the far face at RimGearFaceLenght_rGFL +
						// RimInnerGearToolGap + RimLength_rL, straight from the bore to the outer
						// radius. This branch uses no spread diameters.
						Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL + RimInnerGearToolGap+ RimLength_rL, 0, RimOuterDiameter_rOD / 2));

						Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL + RimInnerGearToolGap+ RimLength_rL, 0, RimOuterDiameter_rOD / 2));
						Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL + RimInnerGearToolGap+ RimLength_rL, 0, RimOuterDiameter_rOD / 2));

						Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL + RimInnerGearToolGap+ RimLength_rL, 0, RimOuterDiameter_rOD / 2));
						// Section 4 runs the full length along the outer radius back to x = 0, so
						// the outer surface covers the tooth zone, the cutout and the body.
						Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(0, 0, RimOuterDiameter_rOD / 2));

						Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, RimOuterDiameter_rOD / 2));
						Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, RimOuterDiameter_rOD / 2));

						Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, RimOuterDiameter_rOD / 2));
						// Section 6 goes at x = 0 from the outer radius to half of
						// RimInnerToothDiameter_rITD. Section 8 then runs along that radius to x =
						// RimGearFaceLenght_rGFL, forming the tooth-zone surface.
						Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, RimInnerToothDiameter_rITD / 2));

						Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, RimInnerToothDiameter_rITD / 2));
						Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, RimInnerToothDiameter_rITD / 2));

						Parameters.RotationEntitySections.ElementAt(8).Section.Add(new PipePathPoint(0, 0, RimInnerToothDiameter_rITD / 2));
						Parameters.RotationEntitySections.ElementAt(8).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL, 0, RimInnerToothDiameter_rITD / 2));

						Parameters.RotationEntitySections.ElementAt(9).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL, 0, RimInnerToothDiameter_rITD / 2));
						Parameters.RotationEntitySections.ElementAt(9).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL, 0, RimInnerToothDiameter_rITD / 2));

						Parameters.RotationEntitySections.ElementAt(10).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL, 0, RimInnerToothDiameter_rITD / 2));
						// Section 10 steps at x = RimGearFaceLenght_rGFL from the tooth radius to
						// the cutout radius, and section 12 crosses the tool gap to x = 12 in the
						// example. Section 14 then goes to the bore, closing on the start of
						// section 0.
						Parameters.RotationEntitySections.ElementAt(10).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL, 0, RimInnerGearToolCutoutDiameter / 2));

						Parameters.RotationEntitySections.ElementAt(11).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL, 0, RimInnerGearToolCutoutDiameter / 2));
						Parameters.RotationEntitySections.ElementAt(11).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL, 0, RimInnerGearToolCutoutDiameter / 2));

						Parameters.RotationEntitySections.ElementAt(12).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL, 0, RimInnerGearToolCutoutDiameter / 2));
						Parameters.RotationEntitySections.ElementAt(12).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL + RimInnerGearToolGap, 0, RimInnerGearToolCutoutDiameter / 2));

						Parameters.RotationEntitySections.ElementAt(13).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL + RimInnerGearToolGap, 0, RimInnerGearToolCutoutDiameter / 2));
						Parameters.RotationEntitySections.ElementAt(13).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL + RimInnerGearToolGap, 0, RimInnerGearToolCutoutDiameter / 2));

						Parameters.RotationEntitySections.ElementAt(14).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL + RimInnerGearToolGap, 0, RimInnerGearToolCutoutDiameter / 2));
						Parameters.RotationEntitySections.ElementAt(14).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL + RimInnerGearToolGap, 0, RimInnerDiameter_rID / 2));

						Parameters.RotationEntitySections.ElementAt(15).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL + RimInnerGearToolGap, 0, RimInnerDiameter_rID / 2));
						Parameters.RotationEntitySections.ElementAt(15).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL + RimInnerGearToolGap, 0, RimInnerDiameter_rID / 2));
					}
					else
					{
						// In the opposite-side layout the body lies on negative x. With
						// RimLength_rL = 30 and RimInnerGearToolGap = 2, section 0 runs along the
						// bore from x = -32 to x = -2.
						Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(-RimLength_rL - RimInnerGearToolGap, 0, RimInnerDiameter_rID / 2));
						Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(-RimInnerGearToolGap, 0, RimInnerDiameter_rID / 2));

						Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(-RimInnerGearToolGap, 0, RimInnerDiameter_rID / 2));
						Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(-RimInnerGearToolGap, 0, RimInnerDiameter_rID / 2));

						Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(-RimInnerGearToolGap, 0, RimInnerDiameter_rID / 2));
						// Sections 2 and 4 form the cutout step: at x = -2 from the bore to half
						// of RimInnerGearToolCutoutDiameter, then along that radius to x = 0.
						Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(-RimInnerGearToolGap, 0, RimInnerGearToolCutoutDiameter / 2));

						Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(-RimInnerGearToolGap, 0, RimInnerGearToolCutoutDiameter / 2));
						Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(-RimInnerGearToolGap, 0, RimInnerGearToolCutoutDiameter / 2));

						Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(-RimInnerGearToolGap, 0, RimInnerGearToolCutoutDiameter / 2));
						Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(0, 0, RimInnerGearToolCutoutDiameter / 2));

						Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, RimInnerGearToolCutoutDiameter / 2));
						Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, RimInnerGearToolCutoutDiameter / 2));

						Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, RimInnerGearToolCutoutDiameter / 2));
						// Sections 6 and 8 lay out the tooth zone: at x = 0 to half of
						// RimInnerToothDiameter_rITD, then along that radius to x =
						// RimGearFaceLenght_rGFL.
						Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, RimInnerToothDiameter_rITD / 2));

						Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, RimInnerToothDiameter_rITD / 2));
						Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, RimInnerToothDiameter_rITD / 2));

						Parameters.RotationEntitySections.ElementAt(8).Section.Add(new PipePathPoint(0, 0, RimInnerToothDiameter_rITD / 2));
						Parameters.RotationEntitySections.ElementAt(8).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL, 0, RimInnerToothDiameter_rITD / 2));

						Parameters.RotationEntitySections.ElementAt(9).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL, 0, RimInnerToothDiameter_rITD / 2));
						Parameters.RotationEntitySections.ElementAt(9).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL, 0, RimInnerToothDiameter_rITD / 2));

						Parameters.RotationEntitySections.ElementAt(10).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL, 0, RimInnerToothDiameter_rITD / 2));
						// Section 10 goes at x = RimGearFaceLenght_rGFL from the tooth radius to
						// the outer radius, so in this layout the tooth zone forms the positive
						// end of the profile.
						Parameters.RotationEntitySections.ElementAt(10).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL, 0, RimOuterDiameter_rOD / 2));

						Parameters.RotationEntitySections.ElementAt(11).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL, 0, RimOuterDiameter_rOD / 2));
						Parameters.RotationEntitySections.ElementAt(11).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL, 0, RimOuterDiameter_rOD / 2));

						Parameters.RotationEntitySections.ElementAt(12).Section.Add(new PipePathPoint(RimGearFaceLenght_rGFL, 0, RimOuterDiameter_rOD / 2));
						// Section 12 runs along the outer radius from rGFL back to -L - gap,
						// forming the outer edge of the rim.
						Parameters.RotationEntitySections.ElementAt(12).Section.Add(new PipePathPoint(-RimLength_rL - RimInnerGearToolGap, 0, RimOuterDiameter_rOD / 2));

						// Sections 13 to 15 sit at x = -RimLength_rL - RimInnerGearToolGap.
						// Section 14 is the start face, running from the outer radius to the bore
						// and closing on the first point of section 0.
						Parameters.RotationEntitySections.ElementAt(13).Section.Add(new PipePathPoint(-RimLength_rL - RimInnerGearToolGap, 0, RimOuterDiameter_rOD / 2));
						Parameters.RotationEntitySections.ElementAt(13).Section.Add(new PipePathPoint(-RimLength_rL - RimInnerGearToolGap, 0, RimOuterDiameter_rOD / 2));

						Parameters.RotationEntitySections.ElementAt(14).Section.Add(new PipePathPoint(-RimLength_rL - RimInnerGearToolGap, 0, RimOuterDiameter_rOD / 2));
						Parameters.RotationEntitySections.ElementAt(14).Section.Add(new PipePathPoint(-RimLength_rL - RimInnerGearToolGap, 0, RimInnerDiameter_rID / 2));

						Parameters.RotationEntitySections.ElementAt(15).Section.Add(new PipePathPoint(-RimLength_rL - RimInnerGearToolGap, 0, RimInnerDiameter_rID / 2));
						Parameters.RotationEntitySections.ElementAt(15).Section.Add(new PipePathPoint(-RimLength_rL - RimInnerGearToolGap, 0, RimInnerDiameter_rID / 2));
					}
				}
				// остальные ободы цилиндрических колёс
				else
				{
					// Computed as in the unbound branch, including the IsConnectedToHub collapse;
					// with the 40/100 example the spread radii are again 30 and 40.
					double RimSpreadSectionsDiameter = ((RimOuterDiameter_rOD - RimInnerDiameter_rID) / 3) + RimInnerDiameter_rID;
					double RimSpreadSectionsDiameter2 = ((RimOuterDiameter_rOD - RimInnerDiameter_rID) / 1.5) + RimInnerDiameter_rID;
					if (IsConnectedToHub) {
						RimSpreadSectionsDiameter = RimInnerDiameter_rID;
						RimSpreadSectionsDiameter2 = RimInnerDiameter_rID;
					}
					// Unlike the unbound branch, this one uses the offsets and ignores
					// IsRimReversed. The start face is at x = -StartOffset and the far face at x =
					// RimLength_rL + EndOffset, so with both offsets at 0 the profile spans 0 to
					// RimLength_rL.
					Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(-StartOffset, 0, RimInnerDiameter_rID / 2));
					Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(RimLength_rL+ EndOffset, 0, RimInnerDiameter_rID / 2));

					Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(RimLength_rL+ EndOffset, 0, RimInnerDiameter_rID / 2));
					Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(RimLength_rL+ EndOffset, 0, RimInnerDiameter_rID / 2));

					Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(RimLength_rL+EndOffset, 0, RimInnerDiameter_rID / 2));
					// делим DIFF на три и затем добавляем к d
					Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(RimLength_rL+ EndOffset, 0, RimSpreadSectionsDiameter / 2));

					Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(RimLength_rL+ EndOffset, 0, RimSpreadSectionsDiameter / 2));
					Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(RimLength_rL+ EndOffset, 0, RimSpreadSectionsDiameter / 2));

					Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(RimLength_rL+ EndOffset, 0, RimSpreadSectionsDiameter / 2));
					Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(RimLength_rL+ EndOffset, 0, RimSpreadSectionsDiameter2 / 2));

					Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(RimLength_rL+ EndOffset, 0, RimSpreadSectionsDiameter2 / 2));
					Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(RimLength_rL+ EndOffset, 0, RimSpreadSectionsDiameter2 / 2));

					Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(RimLength_rL+ EndOffset, 0, RimSpreadSectionsDiameter2 / 2));
					Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(RimLength_rL+ EndOffset, 0, RimOuterDiameter_rOD / 2));

					Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(RimLength_rL+ EndOffset, 0, RimOuterDiameter_rOD / 2));
					Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(RimLength_rL+ EndOffset, 0, RimOuterDiameter_rOD / 2));

					// Section 8 is the outer run from the far face back to the start face. When
					// HasGroove is set, four extra points are placed between its first and last
					// points.
					Parameters.RotationEntitySections.ElementAt(8).Section.Add(new PipePathPoint(RimLength_rL+ EndOffset, 0, RimOuterDiameter_rOD / 2));

					
					// The groove points go from larger to smaller x, matching the direction of
					// section 8, so the notch lies on the path. Its centre is at RimLength_rL / 2,
					// with no StartOffset or EndOffset added. For RimLength_rL = 40, GrooveDepth =
					// 6, GrooveDiameter = 90 and RimOuterDiameter_rOD = 100 the points are (23,
					// 50), (23, 45), (17, 45) and (17, 50).
					if (HasGroove) {
						Parameters.RotationEntitySections.ElementAt(8).Section.Add(new PipePathPoint(RimLength_rL / 2 + GrooveDepth / 2, 0, RimOuterDiameter_rOD / 2));
						Parameters.RotationEntitySections.ElementAt(8).Section.Add(new PipePathPoint(RimLength_rL / 2 + GrooveDepth / 2, 0, GrooveDiameter / 2));
						Parameters.RotationEntitySections.ElementAt(8).Section.Add(new PipePathPoint(RimLength_rL / 2 - GrooveDepth / 2, 0, GrooveDiameter / 2));
						Parameters.RotationEntitySections.ElementAt(8).Section.Add(new PipePathPoint(RimLength_rL / 2 - GrooveDepth / 2, 0, RimOuterDiameter_rOD / 2));
					}
					
					// Last point of section 8, at the start face. Section 8 holds six points with
					// a groove and two without.
					Parameters.RotationEntitySections.ElementAt(8).Section.Add(new PipePathPoint(-StartOffset, 0, RimOuterDiameter_rOD / 2));

					Parameters.RotationEntitySections.ElementAt(9).Section.Add(new PipePathPoint(-StartOffset, 0, RimOuterDiameter_rOD / 2));
					Parameters.RotationEntitySections.ElementAt(9).Section.Add(new PipePathPoint(-StartOffset, 0, RimOuterDiameter_rOD / 2));

					Parameters.RotationEntitySections.ElementAt(10).Section.Add(new PipePathPoint(-StartOffset, 0, RimOuterDiameter_rOD / 2));
					Parameters.RotationEntitySections.ElementAt(10).Section.Add(new PipePathPoint(-StartOffset, 0, RimSpreadSectionsDiameter2 / 2));

					Parameters.RotationEntitySections.ElementAt(11).Section.Add(new PipePathPoint(-StartOffset, 0, RimSpreadSectionsDiameter2 / 2));
					Parameters.RotationEntitySections.ElementAt(11).Section.Add(new PipePathPoint(-StartOffset, 0, RimSpreadSectionsDiameter2 / 2));

					Parameters.RotationEntitySections.ElementAt(12).Section.Add(new PipePathPoint(-StartOffset, 0, RimSpreadSectionsDiameter2 / 2));
					Parameters.RotationEntitySections.ElementAt(12).Section.Add(new PipePathPoint(-StartOffset, 0, RimSpreadSectionsDiameter / 2));

					Parameters.RotationEntitySections.ElementAt(13).Section.Add(new PipePathPoint(-StartOffset, 0, RimSpreadSectionsDiameter / 2));
					Parameters.RotationEntitySections.ElementAt(13).Section.Add(new PipePathPoint(-StartOffset, 0, RimSpreadSectionsDiameter / 2));

					Parameters.RotationEntitySections.ElementAt(14).Section.Add(new PipePathPoint(-StartOffset, 0, RimSpreadSectionsDiameter / 2));
					Parameters.RotationEntitySections.ElementAt(14).Section.Add(new PipePathPoint(-StartOffset, 0, RimInnerDiameter_rID / 2));

					Parameters.RotationEntitySections.ElementAt(15).Section.Add(new PipePathPoint(-StartOffset, 0, RimInnerDiameter_rID / 2));
					Parameters.RotationEntitySections.ElementAt(15).Section.Add(new PipePathPoint(-StartOffset, 0, RimInnerDiameter_rID / 2));
				}
			}
			// Конусное колесо
			else if (TypeOfGearOnRim == TypeOfGearOnRim.Bevel)
			{
				// The bevel profile replaces the outer radius with a sloped crown.
				// CrownOutsidePoint lies at half of InnerOutsideConeDiameter_Dai, CrownOffset_cO
				// beyond x = RimLength_rL. CornerOutsidePoint lies at half of
				// OuterOutsideConeDiameter_Dae, CrownWidth_b away from the crown point along the
				// slope.
				Point2D CrownOutsidePoint;
				Point2D CornerOutsidePoint;
				//CrownOffset_cO 	- осевое смещение
				double isReversedLenght = IsRimReversed ? -1 : 1;
				//        b
				//  oo-------oo
				CrownOutsidePoint = new Point2D(RimLength_rL + CrownOffset_cO, InnerOutsideConeDiameter_Dai / 2);  //oo
				// The corner's x comes from Pythagoras: CrownWidth_b is the hypotenuse and the
				// radial rise between the two cone radii is one leg. For CrownWidth_b = 10, Dae =
				// 100 and Dai = 88 the rise is 6, so the axial leg is sqrt(100 - 36) = 8. With
				// RimLength_rL = 20 and CrownOffset_cO = 2 the crown point is (22, 44) and the
				// corner is (14, 50). If CrownWidth_b is smaller than the rise, Math.Sqrt of the
				// negative value returns NaN.
				CornerOutsidePoint = new Point2D(CrownOutsidePoint.X - Math.Sqrt(Math.Pow(CrownWidth_b, 2) - Math.Pow(OuterOutsideConeDiameter_Dae / 2 - InnerOutsideConeDiameter_Dai / 2, 2)), OuterOutsideConeDiameter_Dae / 2);

				// Sections 0 to 2 follow the unbound pattern: along the bore to the far face at
				// isReversedLenght * RimLength_rL, then along that face to half of
				// InnerInsideConeDiameter_IIcD.
				Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, RimInnerDiameter_rID / 2));
				Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(isReversedLenght * RimLength_rL, 0, RimInnerDiameter_rID / 2));

				Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(isReversedLenght * RimLength_rL, 0, RimInnerDiameter_rID / 2));
				Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(isReversedLenght * RimLength_rL, 0, RimInnerDiameter_rID / 2));

				Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(isReversedLenght * RimLength_rL, 0, RimInnerDiameter_rID / 2));
				Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(isReversedLenght * RimLength_rL, 0, InnerInsideConeDiameter_IIcD / 2));

				// Sections 3 to 5 all repeat the point at half of InnerInsideConeDiameter_IIcD, so
				// each has zero length.
				Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(isReversedLenght * RimLength_rL, 0, InnerInsideConeDiameter_IIcD / 2));
				Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(isReversedLenght * RimLength_rL, 0, InnerInsideConeDiameter_IIcD / 2));

				Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(isReversedLenght * RimLength_rL, 0, InnerInsideConeDiameter_IIcD / 2));
				Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(isReversedLenght * RimLength_rL, 0, InnerInsideConeDiameter_IIcD / 2));

				Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(isReversedLenght * RimLength_rL, 0, InnerInsideConeDiameter_IIcD / 2));
				Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(isReversedLenght * RimLength_rL, 0, InnerInsideConeDiameter_IIcD / 2));

				Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(isReversedLenght * RimLength_rL, 0, InnerInsideConeDiameter_IIcD / 2));
				// Section 6 runs from the far face to the crown point, and section 8 runs from the
				// crown point to the corner along the cone slope. Both are mirrored with
				// isReversedLenght, like the far face.
				Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(isReversedLenght * CrownOutsidePoint.X, 0, CrownOutsidePoint.Y));

				Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(isReversedLenght * CrownOutsidePoint.X, 0, CrownOutsidePoint.Y));
				Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(isReversedLenght * CrownOutsidePoint.X, 0, CrownOutsidePoint.Y));

				Parameters.RotationEntitySections.ElementAt(8).Section.Add(new PipePathPoint(isReversedLenght * CrownOutsidePoint.X, 0, CrownOutsidePoint.Y));
				Parameters.RotationEntitySections.ElementAt(8).Section.Add(new PipePathPoint(isReversedLenght * CornerOutsidePoint.X, 0, CornerOutsidePoint.Y));

				Parameters.RotationEntitySections.ElementAt(9).Section.Add(new PipePathPoint(isReversedLenght * CornerOutsidePoint.X, 0, CornerOutsidePoint.Y));
				Parameters.RotationEntitySections.ElementAt(9).Section.Add(new PipePathPoint(isReversedLenght * CornerOutsidePoint.X, 0, CornerOutsidePoint.Y));

				Parameters.RotationEntitySections.ElementAt(10).Section.Add(new PipePathPoint(isReversedLenght * CornerOutsidePoint.X, 0, CornerOutsidePoint.Y));
				// Section 10 runs from the corner to x = 0 at half of
				// OuterInsideConeDiameter_OIcD. Sections 11 to 13 repeat that point, and section
				// 14 goes at x = 0 to the bore, closing the profile.
				Parameters.RotationEntitySections.ElementAt(10).Section.Add(new PipePathPoint(0, 0, OuterInsideConeDiameter_OIcD / 2));

				Parameters.RotationEntitySections.ElementAt(11).Section.Add(new PipePathPoint(0, 0, OuterInsideConeDiameter_OIcD / 2));
				Parameters.RotationEntitySections.ElementAt(11).Section.Add(new PipePathPoint(0, 0, OuterInsideConeDiameter_OIcD / 2));

				Parameters.RotationEntitySections.ElementAt(12).Section.Add(new PipePathPoint(0, 0, OuterInsideConeDiameter_OIcD / 2));
				Parameters.RotationEntitySections.ElementAt(12).Section.Add(new PipePathPoint(0, 0, OuterInsideConeDiameter_OIcD / 2));

				Parameters.RotationEntitySections.ElementAt(13).Section.Add(new PipePathPoint(0, 0, OuterInsideConeDiameter_OIcD / 2));
				Parameters.RotationEntitySections.ElementAt(13).Section.Add(new PipePathPoint(0, 0, OuterInsideConeDiameter_OIcD / 2));

				Parameters.RotationEntitySections.ElementAt(14).Section.Add(new PipePathPoint(0, 0, OuterInsideConeDiameter_OIcD / 2));
				Parameters.RotationEntitySections.ElementAt(14).Section.Add(new PipePathPoint(0, 0, RimInnerDiameter_rID / 2));

				Parameters.RotationEntitySections.ElementAt(15).Section.Add(new PipePathPoint(0, 0, RimInnerDiameter_rID / 2));
				Parameters.RotationEntitySections.ElementAt(15).Section.Add(new PipePathPoint(0, 0, RimInnerDiameter_rID / 2));
			}
			else if (TypeOfGearOnRim == TypeOfGearOnRim.Handwheel)
			{
				// Handwheel profile: with L = RimLength_rL and r = RimInnerDiameter_rID / 2, the
				// rim is a band L long whose top lies at r + L / 2. Its two top corners carry a
				// Rounding value of L / 2.
				Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, RimInnerDiameter_rID / 2));
				Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(RimLength_rL, 0, RimInnerDiameter_rID / 2));

				Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(RimLength_rL, 0, RimInnerDiameter_rID / 2));
				Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(RimLength_rL, 0, RimInnerDiameter_rID / 2));

				Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(RimLength_rL, 0, RimInnerDiameter_rID / 2));
				Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(RimLength_rL, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));
				// Rounding is set on ElementAt(1) right after the second point is added, so that
				// point must already exist; it is the corner at (L, r + L / 2). For L = 20 and
				// RimInnerDiameter_rID = 100, section 2 holds (20, 50), then (20, 60) with
				// Rounding 10, then (10, 60).
				Parameters.RotationEntitySections.ElementAt(2).Section.ElementAt(1).Rounding = RimLength_rL / 2;
				// Section 2 has three points and ends halfway along the top at x = L / 2. Sections
				// 3 to 13 repeat that point, so the top edge is carried by sections 2 and 14
				// alone.
				Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(RimLength_rL / 2, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));

				Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(RimLength_rL / 2, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));
				Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(RimLength_rL / 2, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));

				Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(RimLength_rL / 2, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));
				Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(RimLength_rL / 2, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));

				Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(RimLength_rL / 2, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));
				Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(RimLength_rL / 2, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));

				Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(RimLength_rL / 2, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));
				Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(RimLength_rL / 2, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));

				Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(RimLength_rL / 2, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));
				Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(RimLength_rL / 2, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));

				Parameters.RotationEntitySections.ElementAt(8).Section.Add(new PipePathPoint(RimLength_rL / 2, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));
				Parameters.RotationEntitySections.ElementAt(8).Section.Add(new PipePathPoint(RimLength_rL / 2, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));

				Parameters.RotationEntitySections.ElementAt(9).Section.Add(new PipePathPoint(RimLength_rL / 2, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));
				Parameters.RotationEntitySections.ElementAt(9).Section.Add(new PipePathPoint(RimLength_rL / 2, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));

				Parameters.RotationEntitySections.ElementAt(10).Section.Add(new PipePathPoint(RimLength_rL / 2, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));
				Parameters.RotationEntitySections.ElementAt(10).Section.Add(new PipePathPoint(RimLength_rL / 2, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));

				Parameters.RotationEntitySections.ElementAt(11).Section.Add(new PipePathPoint(RimLength_rL / 2, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));
				Parameters.RotationEntitySections.ElementAt(11).Section.Add(new PipePathPoint(RimLength_rL / 2, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));

				Parameters.RotationEntitySections.ElementAt(12).Section.Add(new PipePathPoint(RimLength_rL / 2, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));
				Parameters.RotationEntitySections.ElementAt(12).Section.Add(new PipePathPoint(RimLength_rL / 2, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));

				Parameters.RotationEntitySections.ElementAt(13).Section.Add(new PipePathPoint(RimLength_rL / 2, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));
				Parameters.RotationEntitySections.ElementAt(13).Section.Add(new PipePathPoint(RimLength_rL / 2, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));

				Parameters.RotationEntitySections.ElementAt(14).Section.Add(new PipePathPoint(RimLength_rL / 2, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));
				Parameters.RotationEntitySections.ElementAt(14).Section.Add(new PipePathPoint(0, 0, RimInnerDiameter_rID / 2 + RimLength_rL / 2));
				// Section 14 mirrors section 2: from the middle of the top to x = 0, where the
				// corner gets Rounding L / 2, then down the start face to the bore. The Rounding
				// line must follow the second Add, because it addresses index 1.
				Parameters.RotationEntitySections.ElementAt(14).Section.ElementAt(1).Rounding = RimLength_rL / 2;
				Parameters.RotationEntitySections.ElementAt(14).Section.Add(new PipePathPoint(0, 0, RimInnerDiameter_rID / 2));

				Parameters.RotationEntitySections.ElementAt(15).Section.Add(new PipePathPoint(0, 0, RimInnerDiameter_rID / 2));
				Parameters.RotationEntitySections.ElementAt(15).Section.Add(new PipePathPoint(0, 0, RimInnerDiameter_rID / 2));
			}
			else if (TypeOfGearOnRim == TypeOfGearOnRim.Worm)
			{
				// Fixed at 1, so every product with it equals RimLength_rL + EndOffset and the
				// worm profile is never mirrored.
				double reverse_direction = 1;
                // The spread diameters and the hub collapse work as in the unbound branch.
                double RimSpreadSectionsDiameter = ((RimOuterDiameter_rOD - RimInnerDiameter_rID) / 3) + RimInnerDiameter_rID;
                double RimSpreadSectionsDiameter2 = ((RimOuterDiameter_rOD - RimInnerDiameter_rID) / 1.5) + RimInnerDiameter_rID;
				if (IsConnectedToHub) {
					RimSpreadSectionsDiameter = RimInnerDiameter_rID;
					RimSpreadSectionsDiameter2 = RimInnerDiameter_rID;
				}

                // The worm profile has the same shape as the non-internal cylindrical one, running
                // from x = -StartOffset to RimLength_rL + EndOffset, but without a groove.
                Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(-StartOffset, 0, RimInnerDiameter_rID / 2));
				Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint((reverse_direction * (RimLength_rL + EndOffset)), 0, RimInnerDiameter_rID / 2));

				Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(reverse_direction * (RimLength_rL + EndOffset), 0, RimInnerDiameter_rID / 2));
				Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(reverse_direction * (RimLength_rL + EndOffset), 0, RimInnerDiameter_rID / 2));

				Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(reverse_direction * (RimLength_rL + EndOffset), 0, RimInnerDiameter_rID / 2));
				Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(reverse_direction * (RimLength_rL + EndOffset), 0, RimSpreadSectionsDiameter / 2));

				Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(reverse_direction * (RimLength_rL + EndOffset), 0, RimSpreadSectionsDiameter / 2));
				Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(reverse_direction * (RimLength_rL + EndOffset), 0, RimSpreadSectionsDiameter / 2));

				Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(reverse_direction * (RimLength_rL + EndOffset), 0, RimSpreadSectionsDiameter / 2));
				Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(reverse_direction * (RimLength_rL + EndOffset), 0, RimSpreadSectionsDiameter2 / 2));

				Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(reverse_direction * (RimLength_rL + EndOffset), 0, RimSpreadSectionsDiameter2 / 2));
				Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(reverse_direction * (RimLength_rL + EndOffset), 0, RimSpreadSectionsDiameter2 / 2));

				Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(reverse_direction * (RimLength_rL + EndOffset), 0, RimSpreadSectionsDiameter2 / 2));
				Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(reverse_direction * (RimLength_rL + EndOffset), 0, RimOuterDiameter_rOD / 2));

				Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(reverse_direction * (RimLength_rL + EndOffset), 0, RimOuterDiameter_rOD / 2));
				Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(reverse_direction * (RimLength_rL + EndOffset), 0, RimOuterDiameter_rOD / 2));

				Parameters.RotationEntitySections.ElementAt(8).Section.Add(new PipePathPoint(reverse_direction * (RimLength_rL + EndOffset), 0, RimOuterDiameter_rOD / 2));
				Parameters.RotationEntitySections.ElementAt(8).Section.Add(new PipePathPoint(-StartOffset, 0, RimOuterDiameter_rOD / 2));

				Parameters.RotationEntitySections.ElementAt(9).Section.Add(new PipePathPoint(-StartOffset, 0, RimOuterDiameter_rOD / 2));
				Parameters.RotationEntitySections.ElementAt(9).Section.Add(new PipePathPoint(-StartOffset, 0, RimOuterDiameter_rOD / 2));

				Parameters.RotationEntitySections.ElementAt(10).Section.Add(new PipePathPoint(-StartOffset, 0, RimOuterDiameter_rOD / 2));
				Parameters.RotationEntitySections.ElementAt(10).Section.Add(new PipePathPoint(-StartOffset, 0, RimSpreadSectionsDiameter2 / 2));

				Parameters.RotationEntitySections.ElementAt(11).Section.Add(new PipePathPoint(-StartOffset, 0, RimSpreadSectionsDiameter2 / 2));
				Parameters.RotationEntitySections.ElementAt(11).Section.Add(new PipePathPoint(-StartOffset, 0, RimSpreadSectionsDiameter2 / 2));

				Parameters.RotationEntitySections.ElementAt(12).Section.Add(new PipePathPoint(-StartOffset, 0, RimSpreadSectionsDiameter2 / 2));
				Parameters.RotationEntitySections.ElementAt(12).Section.Add(new PipePathPoint(-StartOffset, 0, RimSpreadSectionsDiameter / 2));

				Parameters.RotationEntitySections.ElementAt(13).Section.Add(new PipePathPoint(-StartOffset, 0, RimSpreadSectionsDiameter / 2));
				Parameters.RotationEntitySections.ElementAt(13).Section.Add(new PipePathPoint(-StartOffset, 0, RimSpreadSectionsDiameter / 2));

				Parameters.RotationEntitySections.ElementAt(14).Section.Add(new PipePathPoint(-StartOffset, 0, RimSpreadSectionsDiameter / 2));
				Parameters.RotationEntitySections.ElementAt(14).Section.Add(new PipePathPoint(-StartOffset, 0, RimInnerDiameter_rID / 2));

				Parameters.RotationEntitySections.ElementAt(15).Section.Add(new PipePathPoint(-StartOffset, 0, RimInnerDiameter_rID / 2));
				Parameters.RotationEntitySections.ElementAt(15).Section.Add(new PipePathPoint(-StartOffset, 0, RimInnerDiameter_rID / 2));

				// For EntityIndex 1 a subtract section is added after the main profile is
				// finished. Resetting the offsets here does not change points already added; it
				// only affects later reads of StartOffset and EndOffset.
				if(EntityIndex == 1)
				{
					StartOffset = 0;
					EndOffset = 0;
					HideSubtractBody = false;
					// Clearing both hide flags means the check at the end of the method skips
					// CreateHuddenRotationSubtractEntitySections. The revolve angle and start
					// angle set here are assigned the same values again at the end;
					// RotationEntitySectionXOffsetValue is set only in this branch.
					Parameters.IsRotationSubtractEntityHidden = false;
					Parameters.RotationEntitySectionRotationAngleValue = 360;
					Parameters.RotationEntitySectionRotationStartAngle = 0;
					Parameters.RotationEntitySectionXOffsetValue = 0;
					// Half of WormWheelTipDiameter, the height of the lower edge of the subtract
					// outline.
					double angle_domes = WormWheelTipDiameter / 2;
					// ElementAt(0) below addresses the first subtract section, which is the one
					// just added only if RotationSubtractEntitySections was empty before this
					// call.
					Parameters.RotationSubtractEntitySections.Add(new RouteSection());
					// With c = RimLength_rL / 2, R = WormWheelTroatFormRadius and h = angle_domes,
					// the outline is (c - R, h + R), (c + R, h + R), (c + R, h), (c, h), (c - R,
					// h), and back to (c - R, h + R). This is a box 2R wide centred on the middle
					// of the rim, with Rounding R on both lower corners. For RimLength_rL = 20, R
					// = 5 and WormWheelTipDiameter = 80 the points are (5, 45), (15, 45), (15,
					// 40), (10, 40), (5, 40) and (5, 45).
					Parameters.RotationSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(-WormWheelTroatFormRadius + RimLength_rL/2, 0, angle_domes + WormWheelTroatFormRadius));
					Parameters.RotationSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(WormWheelTroatFormRadius + RimLength_rL/2, 0, angle_domes + WormWheelTroatFormRadius));
					Parameters.RotationSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(WormWheelTroatFormRadius + RimLength_rL/2, 0, angle_domes));
					// Index 2 is the third point just added, (c + R, h). Its Rounding can only be
					// set after that Add; earlier, ElementAt(2) would throw.
					Parameters.RotationSubtractEntitySections.ElementAt(0).Section.ElementAt(2).Rounding = WormWheelTroatFormRadius;
					Parameters.RotationSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(RimLength_rL/2, 0, angle_domes));
					Parameters.RotationSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(-WormWheelTroatFormRadius + RimLength_rL/2, 0, angle_domes));
					// Index 4 is (c - R, h), the other lower corner. The point (c, h) before it
					// splits the lower edge at the middle of the rim.
					Parameters.RotationSubtractEntitySections.ElementAt(0).Section.ElementAt(4).Rounding = WormWheelTroatFormRadius;
					Parameters.RotationSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(-WormWheelTroatFormRadius + RimLength_rL/2, 0, angle_domes + WormWheelTroatFormRadius));
				}

				// For EntityIndex 0 a subtract section is added only when IsWormGearGloboid is
				// true. Otherwise the worm keeps just the main profile, and HideSubtractBody keeps
				// whatever value it had.
				if(EntityIndex == 0) {
					if(IsWormGearGloboid) {
						StartOffset = 0;
						EndOffset = 0;
						HideSubtractBody = false;
						Parameters.IsRotationSubtractEntityHidden = false;
						Parameters.RotationEntitySectionRotationAngleValue = 360;
						Parameters.RotationEntitySectionRotationStartAngle = 0;
						Parameters.RotationEntitySectionXOffsetValue = 0;
						// Same outline as the EntityIndex 1 case, with GloboidWormThroatFormRadius
						// as R and half of GloboidWormTipDiameter as h. For R = 5, a tip diameter
						// of 80 and RimLength_rL = 20 the points are again (5, 45), (15, 45), (15,
						// 40), (10, 40), (5, 40) and (5, 45).
						double angle_domes = GloboidWormTipDiameter / 2;
						Parameters.RotationSubtractEntitySections.Add(new RouteSection());
						Parameters.RotationSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(-GloboidWormThroatFormRadius + RimLength_rL/2, 0, angle_domes + GloboidWormThroatFormRadius));
						Parameters.RotationSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(GloboidWormThroatFormRadius + RimLength_rL/2, 0, angle_domes + GloboidWormThroatFormRadius));
						Parameters.RotationSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(GloboidWormThroatFormRadius + RimLength_rL/2, 0, angle_domes));
						Parameters.RotationSubtractEntitySections.ElementAt(0).Section.ElementAt(2).Rounding = GloboidWormThroatFormRadius;
						Parameters.RotationSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(RimLength_rL/2, 0, angle_domes));
						Parameters.RotationSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(-GloboidWormThroatFormRadius + RimLength_rL/2, 0, angle_domes));
						Parameters.RotationSubtractEntitySections.ElementAt(0).Section.ElementAt(4).Rounding = GloboidWormThroatFormRadius;
						Parameters.RotationSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(-GloboidWormThroatFormRadius + RimLength_rL/2, 0, angle_domes + GloboidWormThroatFormRadius));
					}
				}
			}
			// для остальных колёс

			else
			{
                // Fallback for any other TypeOfGearOnRim: a plain profile from x = 0 to
                // RimLength_rL with no offsets, no reversal and no IsConnectedToHub check. The
                // spread radii therefore always sit a third and two thirds of the way from bore to
                // outer face.
                double RimSpreadSectionsDiameter = ((RimOuterDiameter_rOD - RimInnerDiameter_rID) / 3) + RimInnerDiameter_rID;
                double RimSpreadSectionsDiameter2 = ((RimOuterDiameter_rOD - RimInnerDiameter_rID) / 1.5) + RimInnerDiameter_rID;		// Для обода с длиной L, внутренним диаметром d, внешним диаметром D формируем наборы сечений 
				Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, RimInnerDiameter_rID / 2));
				Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(RimLength_rL, 0, RimInnerDiameter_rID / 2));

				Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(RimLength_rL, 0, RimInnerDiameter_rID / 2));
				Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(RimLength_rL, 0, RimInnerDiameter_rID / 2));

				Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(RimLength_rL, 0, RimInnerDiameter_rID / 2));
				// делим DIFF на три и затем добавляем к d
				Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(RimLength_rL, 0, RimSpreadSectionsDiameter / 2));

				Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(RimLength_rL, 0, RimSpreadSectionsDiameter / 2));
				Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(RimLength_rL, 0, RimSpreadSectionsDiameter / 2));

				Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(RimLength_rL, 0, RimSpreadSectionsDiameter / 2));
				Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(RimLength_rL, 0, RimSpreadSectionsDiameter2 / 2));

				Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(RimLength_rL, 0, RimSpreadSectionsDiameter2 / 2));
				Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(RimLength_rL, 0, RimSpreadSectionsDiameter2 / 2));

				Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(RimLength_rL, 0, RimSpreadSectionsDiameter2 / 2));
				Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(RimLength_rL, 0, RimOuterDiameter_rOD / 2));

				Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(RimLength_rL, 0, RimOuterDiameter_rOD / 2));
				Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(RimLength_rL, 0, RimOuterDiameter_rOD / 2));

				Parameters.RotationEntitySections.ElementAt(8).Section.Add(new PipePathPoint(RimLength_rL, 0, RimOuterDiameter_rOD / 2));
				Parameters.RotationEntitySections.ElementAt(8).Section.Add(new PipePathPoint(0, 0, RimOuterDiameter_rOD / 2));

				Parameters.RotationEntitySections.ElementAt(9).Section.Add(new PipePathPoint(0, 0, RimOuterDiameter_rOD / 2));
				Parameters.RotationEntitySections.ElementAt(9).Section.Add(new PipePathPoint(0, 0, RimOuterDiameter_rOD / 2));

				Parameters.RotationEntitySections.ElementAt(10).Section.Add(new PipePathPoint(0, 0, RimOuterDiameter_rOD / 2));
				Parameters.RotationEntitySections.ElementAt(10).Section.Add(new PipePathPoint(0, 0, RimSpreadSectionsDiameter2 / 2));

				Parameters.RotationEntitySections.ElementAt(11).Section.Add(new PipePathPoint(0, 0, RimSpreadSectionsDiameter2 / 2));
				Parameters.RotationEntitySections.ElementAt(11).Section.Add(new PipePathPoint(0, 0, RimSpreadSectionsDiameter2 / 2));

				Parameters.RotationEntitySections.ElementAt(12).Section.Add(new PipePathPoint(0, 0, RimSpreadSectionsDiameter2 / 2));
				Parameters.RotationEntitySections.ElementAt(12).Section.Add(new PipePathPoint(0, 0, RimSpreadSectionsDiameter / 2));

				Parameters.RotationEntitySections.ElementAt(13).Section.Add(new PipePathPoint(0, 0, RimSpreadSectionsDiameter / 2));
				Parameters.RotationEntitySections.ElementAt(13).Section.Add(new PipePathPoint(0, 0, RimSpreadSectionsDiameter / 2));

				Parameters.RotationEntitySections.ElementAt(14).Section.Add(new PipePathPoint(0, 0, RimSpreadSectionsDiameter / 2));
				Parameters.RotationEntitySections.ElementAt(14).Section.Add(new PipePathPoint(0, 0, RimInnerDiameter_rID / 2));

				Parameters.RotationEntitySections.ElementAt(15).Section.Add(new PipePathPoint(0, 0, RimInnerDiameter_rID / 2));
				Parameters.RotationEntitySections.ElementAt(15).Section.Add(new PipePathPoint(0, 0, RimInnerDiameter_rID / 2));
			}
			// Для построенной матрицы сечений, задаем параметры операции вращения:
			// параметр угла поворота сечений принят на 360 градусов (общее в программе)
			Parameters.RotationEntitySectionRotationAngleValue = 360;
			// Shared tail for every branch: a revolve from angle 0, placement by translation and
			// rotation, and the merge and reference flags. These assignments override any values a
			// branch set for the same properties.
			Parameters.RotationEntitySectionRotationStartAngle = 0;
			// Only the X translation carries a value; Y and Z are always 0, so a rim is positioned
			// along x by RimOriginXOffsetValue_rOXOV and oriented by the three rotations.
			Parameters.XAxisTranslation = RimOriginXOffsetValue_rOXOV;
			Parameters.YAxisTranslation = 0;
			Parameters.ZAxisTranslation = 0;

			Parameters.XAxisRotation = RimRotationXValue_rRXV;
			Parameters.YAxisRotation = RimRotationYValue_rRYV;
			Parameters.ZAxisRotation = RimRotationZValue_rRZV;

			// MergeIntoOneEntity is an inherited member, not declared in this class; both flags
			// pass through unchanged.
			Parameters.MergeIntoOneEntity = MergeIntoOneEntity;
			Parameters.IsReferenceChanged = IsReferenceChanged;

			//если был задан параметр скрытия операции вычитания, то нужно скрыть это тело
			if (HideSubtractBody)
			{
				// Runs only while HideSubtractBody is true. That is its default, unless the worm
				// branch cleared it for EntityIndex 1 or a globoid EntityIndex 0.
				Parameters.CreateHuddenRotationSubtractEntitySections();
			}

			// Runs on every call, whatever the hide flags are.
			Parameters.CreateHuddenExtrusionSubtractEntitySections();
		}
	}
}
