/*
 * Holds the inputs of an involute spline joint and derives its dimensions, tolerances and
 * prototype input. For the selected standard (GOST 6033, OST 1 00086, DIN 5480 or ISO 4156) and
 * table row, UpdateStandardValues runs a Dimensions* constructor. That constructor keeps
 * user-fixed parameters, fills the rest from table columns or formulas and writes them back into
 * this object. UpdateDimensions then has the matching tolerance set copy those values as nominals,
 * derive tooth thickness and groove width limits, and build Toleranced. GetPrototypeData runs both
 * steps in that order before packing the geometry inputs, and DrawingReportData reports the
 * results for the shaft or the hub.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.Spline;
using static TFlex.Gears.Plugin.Spline.ThrohoidCurve;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.SplineJoints
{
	/// <summary>
	/// Involute-specific geometric properties: the selections and DoubleDefault parameters are
	/// declared here, while NominalSizeItemId, Limits, GeometryBuild and ChamferRounding are used
	/// here but not declared in this class. All parameters are plain mutable properties. Code that
	/// changes Standard, Bottom, Centering or the row id must therefore run UpdateStandardValues
	/// and then UpdateDimensions before the parameters, the tolerance sets and Toleranced agree
	/// again.
	/// </summary>
	public class InvoluteGeometricProperties : SplineGeometricProperties
	{
		/// <summary>
		/// Tells the shared spline code that this property set describes an involute spline.
		/// </summary>
		internal override SplineType Type => SplineType.Involute;
        #region Properties

        /// <summary>
        /// Chooses which Dimensions* constructor UpdateStandardValues runs and which tolerance set
        /// UpdateDimensions refreshes; a value not listed in those switches makes both methods do
        /// nothing and leaves the previous values in place.
        /// </summary>
        public InvoluteSplineStandard Standard { get; set; }
		/// <summary>
		/// Flat or rounded tooth bottom. It selects root diameter, dedendum and root radius
		/// formulas or table columns in the GOST, OST and ISO dimension classes and is also passed
		/// on to the segment calculation and to PrototypeInput.
		/// </summary>
		public InvoluteSplineBottom Bottom { get; set; }		
		/// <summary>
		/// Read only by the GOST and OST dimension classes: in GOST it changes the shaft addendum
		/// and shaft tip diameter, in OST it picks the hub root and fillet-start columns and the
		/// hub dedendum formula.
		/// </summary>
		public CenteringType Centering { get; set; }
        public bool RecomendedSizes { get; set; } = false; // Если выбрана галка "Рекомендуемые размеры" - true
        public bool DoubleTooth { get; set; } = false; // Если выбрана галка "Двухзубое соединение" - true
        public RangeNumber DiameterRange { get; set; } = RangeNumber.First;
		public RangeNumber ModuleRange { get; set; } = RangeNumber.First;
		public ModuleDIN5480 ModuleDin { get; set; }
		public ModuleOst086 ModuleOst { get; set; }
		public ModuleGOST6033 ModuleGost6033 { get; set; }
		public ModuleIso4156 ModuleIso { get; set; } = ModuleIso4156.M050;
		public IsoSplineTolerance IsoTolerance { get; set; }
		public bool SelectGostByModule { get; set; } = false; //Выбор стандарта госта в зависимости от модуля.

		/// <summary>
		/// Each DoubleDefault parameter carries a UseValue flag that the Dimensions* constructors
		/// test: a set flag keeps this object as the value, otherwise a table or formula value is
		/// built and handed, together with this property, to ShaftUtils.AssignStandardDimensions.
		/// </summary>
		public DoubleDefaultUnitParameter RangeDiameter { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter ShaftTipDiameter { get; set; } = new DoubleDefaultUnitParameter(26, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter ShaftRootDiameter { get; set; } = new DoubleDefaultUnitParameter(26, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter HubTipDiameter { get; set; } = new DoubleDefaultUnitParameter(26, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter HubRootDiameter { get; set; } = new DoubleDefaultUnitParameter(26, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter PressureAngle { get;  set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Angle.Degree);
		/// <summary>
		/// Teeth number has no unit, so it is a var parameter; it is used directly in arithmetic
		/// such as TeethNumber * Module.In_mm() in GetPrototypeData and cast to double in the
		/// tolerance code.
		/// </summary>
		public DoubleDefaultVarParameter TeethNumber { get; set; } = new DoubleDefaultVarParameter(6);
		public DoubleDefaultUnitParameter Pitch { get; set; } = new DoubleDefaultUnitParameter(6, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter RangePitchToothThick { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter RangePitchGrooveWidth { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);
		/// <summary>
		/// Module is also unitless; the DIN formulas read it through a double cast and the ISO
		/// calculation through .Value.
		/// </summary>
		public DoubleDefaultVarParameter Module { get; set; } = new DoubleDefaultVarParameter(0.5);
		public DoubleDefaultUnitParameter CircularPitch { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter PitchDiameter { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter BaseCircleDiameter { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter ShaftToothHeight { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter ShaftAddendum { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter ShaftDedendum { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter HubToothHeight { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter HubAddendum { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter HubDedendum { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter FilletSurfaceRadii { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter BottomClearance { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter ShaftFilletStartDiameter { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter HubFilletStartDiameter { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);
		/// <summary>
		/// Held as a length in millimetres, not as a coefficient: the tooth thickness formulas add
		/// 2·xm·tan α straight to π·m/2, and GetPrototypeData divides it by the module to get a
		/// relative shift for Delta.
		/// </summary>
		public DoubleDefaultUnitParameter ProfileShift_xm { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);
		/// <summary>
		/// Degree handed to the segment calculation and to both fillet curves in the trochoid
		/// input.
		/// </summary>
		public int SplineDegree { get; set; } = 3;
		/// <summary>
		/// Number of involute points requested from the segment calculation.
		/// </summary>
		public int PointNumber { get; set; } = 50;
		/// <summary>
		/// One tolerance set is kept per standard. Each SetDefaultValues returns at once unless
		/// Standard matches it, so only the current standard's set is refreshed, while Assign
		/// copies all four sets.
		/// </summary>
		public ToleranceISO4156Data ToleranceISO4156 { get; set; } = new ToleranceISO4156Data();
		/// <summary>
		/// Shared ISO 4156 table reader and formula set; DimensionsISO4156 and
		/// ToleranceISO4156Data.Calculation both take this instance instead of creating their own.
		/// </summary>
		internal DimensionsISO4156.Formulas FormulasISO416 { get; set; } = new DimensionsISO4156.Formulas();
		public ToleranceOSTData ToleranceOST { get; set; } = new ToleranceOSTData();
		public ToleranceDIN5480Data ToleranceDIN5480 { get; set; } = new ToleranceDIN5480Data();
		public ToleranceGOST6033Data ToleranceGOST6033 { get; set; } = new ToleranceGOST6033Data();
		/// <summary>
		/// These four start at 0 and are written by the dimension classes (all four by GOST, some
		/// by DIN and ISO); none of them is yielded by GetInputParameters.
		/// </summary>
		public DoubleDefaultUnitParameter ShaftToothBottomDiameter { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter HubEdgeToothPointDiameter { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter ShaftEdgeToothPointDiameter { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter HubChamferOrRadiiOfToothEdge { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);

		/// <summary>
		/// Replaced by UpdateDimensions with a build made from the current standard's tolerance set
		/// and GeometryBuild. GetShaftTipDiameter, GetHubTipDiameter and GetPrototypeData read
		/// their toleranced diameters, tooth thickness and profile shift from it.
		/// </summary>
		public InvoluteTolerancedGeometryBuild Toleranced { get; set; } = new InvoluteTolerancedGeometryBuild();
		/// <summary>
		/// Hub and shaft geometry objects, rebuilt on every GetPrototypeData call and passed on
		/// inside PrototypeInput.
		/// </summary>
		private InvoluteSplineGeometryObjects _hubInvSpline;
		private InvoluteSplineGeometryObjects _shaftInvSpline;

		#endregion Properties
		public InvoluteGeometricProperties() : base() { }

		#region Methods
		/// <summary>
		/// Copies the selections from another involute property set. If the other object is a
		/// different SplineGeometricProperties subtype, only the base copy happens. Besides the
		/// listed selections, spline degree and point count, this override copies the four
		/// tolerance sets and Toleranced; it does not touch the DoubleDefault parameters.
		/// </summary>
		public override void Assign(SplineGeometricProperties other)
		{
			base.Assign(other);

			// The pattern match both checks the runtime type and gives a typed variable, so no
			// cast is needed below.
			if (!(other is InvoluteGeometricProperties invol))
				return;
			//Входные данные для Involute геометрии
			Standard = invol.Standard;
			Bottom = invol.Bottom;
			Centering = invol.Centering;
			DiameterRange = invol.DiameterRange;
			ModuleRange = invol.ModuleRange;
			RecomendedSizes = invol.RecomendedSizes;
			ModuleIso = invol.ModuleIso;
			ModuleOst = invol.ModuleOst;
			ModuleDin = invol.ModuleDin;
			SplineDegree = invol.SplineDegree;
			PointNumber = invol.PointNumber;
			SelectGostByModule = invol.SelectGostByModule;
			ModuleGost6033 = invol.ModuleGost6033;

			//Инициализация выбора систем допусков и посадок
			ToleranceISO4156.Assign(invol.ToleranceISO4156);
			ToleranceOST.Assign(invol.ToleranceOST);
			ToleranceDIN5480.Assign(invol.ToleranceDIN5480);
			ToleranceGOST6033.Assign(invol.ToleranceGOST6033);

			// Toleranced is copied into the existing build rather than replaced; the next
			// UpdateDimensions swaps in a fresh build anyway.
			Toleranced.Assign(invol.Toleranced);
		}
		/// <summary>
		/// Finds the base circle diameter graphically. A straight flank line is laid through the d0
		/// circle, and its crossing with the pitch circle is the pitch point. The normal to the
		/// flank at that point is the line of action, and the base circle is tangent to it. The
		/// base radius is therefore the distance from the centre to that normal, and the method
		/// returns twice that distance in millimetres.
		/// </summary>
		public static DoubleUnitParameter BaseDiamCalc(double pitchDiam, double diam_d0, double grooveAngle)
		{
			var hubCircle = TypicalGeometricTasks.SplineCircle(diam_d0);
			// The intercept is the radius of the d0 circle and the slope is tan(90° −
			// grooveAngle/2), so the line leans grooveAngle/2 away from the vertical; a 60° groove
			// angle gives a slope of tan 60° ≈ 1.732.
			var hubRightProfileLine = new StraightLine()
			{
				Faktor_b = hubCircle.Radius,
				TangensAlfa = Math.Tan(Utils.DegreeToRadians(90 - (grooveAngle / 2)))
			};
			var pitchCircle = TypicalGeometricTasks.SplineCircle(pitchDiam);
			var pitchIntersect = TypicalGeometricTasks.CircleAndLineIntersection(pitchCircle, hubRightProfileLine, true);//Первый параметр - true для поиска правой прямой профиля.
			// Normal to the flank at the pitch point; its distance from the centre is the base
			// radius sought.
			var normalToRightHubProfileLIne = TypicalGeometricTasks.LineNormalToLineThrPoint(hubRightProfileLine, pitchIntersect);
			// A second normal, drawn through the centre, meets the first at the foot of the
			// perpendicular, which is the point of the first normal nearest to the centre.
			var vectorNormalToLine = TypicalGeometricTasks.LineNormalToLineThrPoint(normalToRightHubProfileLIne, pitchCircle.Center);
			var basePoint = TypicalGeometricTasks.TwoStraightLinesIntersection(normalToRightHubProfileLIne, vectorNormalToLine);
			// This distance is a radius; the return value doubles it into a diameter.
			var baseDiameter = TypicalGeometricTasks.DistanceBetwTwoPoint(pitchCircle.Center, basePoint);

			return new DoubleUnitParameter(2 * baseDiameter, StandardUnits.Length.Millimeter);
		}
		/// <summary>
		/// Rebuilds the standard values for the current row. Inside the Dimensions* constructors,
		/// parameters whose UseValue is set keep their values.
		/// </summary>
		public override void SetUseValueFalse()
		{
			UpdateStandardValues();
		}
		/// <summary>
		/// Returns the toleranced tip diameter from the last UpdateDimensions, not the
		/// ShaftTipDiameter input; before any UpdateDimensions it is whatever the initial
		/// InvoluteTolerancedGeometryBuild holds.
		/// </summary>
		public override DoubleUnitParameter GetShaftTipDiameter()
		{
			return Toleranced.ShaftTipDiam;
		}
		/// <summary>
		/// Lazily yields 24 parameters in this fixed order. Pitch, ShaftToothBottomDiameter, the
		/// two edge-point diameters and HubChamferOrRadiiOfToothEdge are not included. The live
		/// objects are returned, so changes a caller makes through them land on this instance.
		/// </summary>
		public override IEnumerable<InputParameter> GetInputParameters()
		{
			yield return RangeDiameter;
			yield return ShaftTipDiameter;
			yield return ShaftRootDiameter;
			yield return HubTipDiameter;
			yield return HubRootDiameter;
			yield return PressureAngle;
			yield return TeethNumber;
			yield return RangePitchToothThick;
			yield return RangePitchGrooveWidth;
			yield return Module;
			yield return CircularPitch;
			yield return PitchDiameter;
			yield return BaseCircleDiameter;
			yield return ShaftToothHeight;
			yield return ShaftAddendum;
			yield return ShaftDedendum;
			yield return HubToothHeight;
			yield return HubAddendum;
			yield return HubDedendum;
			yield return FilletSurfaceRadii;
			yield return BottomClearance;
			yield return ShaftFilletStartDiameter;
			yield return HubFilletStartDiameter;
			yield return ProfileShift_xm;

		}

		/// <summary>
		/// Refreshes the standard values, then the tolerances, then the chamfer data, and packs
		/// everything the prototype builder needs. The order matters: UpdateDimensions copies its
		/// nominals from the parameters that UpdateStandardValues has just written. The geometry
		/// inputs below read Toleranced, which UpdateDimensions replaces.
		/// </summary>
		internal override PrototypeData GetPrototypeData(SplineJoint splineJoint) //Метод wrapper для создания спроектированных объектов.
		{
			var chamferParams = splineJoint.Input.ChamferInput;
			UpdateStandardValues(); //Определяем начальные параметры от задавемых стандартом и пользователем.
			UpdateDimensions();//в этот методе у нас зачитываются константы к формуле таблицы

			ChamferRounding = ChamfRoundOutput(ChamfUserInput(chamferParams)); //Расчёт параметров фаски или скругления
                                                                               //Геометрия обьектов входная
			var shaftGeomObjInput = new InvoluteGeomObjectsInput()
			{
				BaseDiam = BaseCircleDiameter.In_mm(),
				Module = Module,
				PitchDiam = TeethNumber * Module.In_mm(),
				FilletStartDiamHub = HubFilletStartDiameter.In_mm(),
				FilletStartDiamShaft = ShaftFilletStartDiameter.In_mm(),
				TeethNumber = TeethNumber,
				ShaftRootDiam = Toleranced.ShaftRootDiam.In_mm(),
				ShaftTipDiameter = Toleranced.ShaftTipDiam.In_mm(),
				HubRootDiameter = Toleranced.HubRootDiam.In_mm(),
				HubTipDiameter = Toleranced.HubTipDiam.In_mm(),
				InvoluteDeviation = Toleranced.ShaftToothThick.In_mm() - RangePitchToothThick.In_mm()
				
			};
			// Hub geometry input, filled from the same toleranced diameters and fillet-start
			// diameters as the shaft input. Both inputs recompute the pitch diameter as z·m
			// instead of reading PitchDiameter. Both set InvoluteDeviation to the toleranced shaft
			// tooth thickness minus the nominal tooth thickness; for example 3.122 − 3.142 gives
			// −0.020 mm.
			var hubGeomObjInput = new InvoluteGeomObjectsInput()
			{
				BaseDiam = BaseCircleDiameter.In_mm(),
				Module = Module.In_mm(),
				PitchDiam = TeethNumber * Module.In_mm(),
				FilletStartDiamHub = HubFilletStartDiameter.In_mm(),
				FilletStartDiamShaft = ShaftFilletStartDiameter.In_mm(),
				TeethNumber = TeethNumber,
				ShaftRootDiam = Toleranced.ShaftRootDiam.In_mm(),
				ShaftTipDiameter = Toleranced.ShaftTipDiam.In_mm(),
				HubRootDiameter = Toleranced.HubRootDiam.In_mm(),
				HubTipDiameter = Toleranced.HubTipDiam.In_mm(),
				InvoluteDeviation = Toleranced.ShaftToothThick.In_mm()- RangePitchToothThick.In_mm()
			};
			//Объекты геометрии
			_shaftInvSpline = new InvoluteSplineGeometryObjects(shaftGeomObjInput);
            // Both geometry objects are stored in fields and also handed on in PrototypeInput
            // below.
            _hubInvSpline = new InvoluteSplineGeometryObjects(hubGeomObjInput);

			//Промежуточные для проектируемых объектов
			var toolInput = splineJoint.Input.ToolInput;

			// The segment calculation receives the standard, the bottom type, the ToleranceLimits
			// value, the pressure angle in degrees, the teeth number, the spline degree and the
			// involute point count.
			var segmentInput = new InvoluteSegmentsCalcInput()
			{
				InvoluteSplineStandard = Standard,
				Involute_SplineBottom = Bottom,
				ToleranceLimits = Limits,
				PressAngleDeg = PressureAngle.In_deg(),
				TeethNumber = TeethNumber,
				SplineDegree = SplineDegree,
				InvolutePointNumber = PointNumber,
			};

			// The trochoid input mixes toleranced root and tip diameters, cast to double, with
			// nominal pitch and base diameters and with the tool data of the joint;
			// ShaftRackRounding is fixed at 0.5. Delta is 2·(xm/m)·tan α, so xm = 0.5 mm, m = 2
			// and α = 30° give 2·0.25·0.577 ≈ 0.289. The two angle thicknesses turn the nominal
			// tooth thickness and groove width into arc angles on the pitch circle.
			var throhoidInput = new ThrohoidInputData()
			{
				PitchDiameter = PitchDiameter.In_mm(),
				ShaftRackRounding = 0.5,
				ShaftToothRootDiam = (double)Toleranced.ShaftRootDiam,
				HubToothRootDiam = (double)Toleranced.HubRootDiam,
				PressAngleDeg = PressureAngle.In_deg(),
				ShaftStartDiam = ShaftFilletStartDiameter.In_mm(),
				ShaftEndDiam = (double)Toleranced.ShaftRootDiam,
				HubStartDiam = HubFilletStartDiameter.In_mm(),
				HubEndDiam = (double)Toleranced.HubRootDiam,
				ToolGeometry = toolInput.ToolGeometry,
				WorkDiameterObj = toolInput.GearCutterWorkDiameterObj.In_mm(),
				WorkDiameterCutter = toolInput.GearCutterWorkDiameter.In_mm(),
				DaCutter = toolInput.DaCutter.In_mm(),
				CutterCenterDistance = toolInput.CutterCenterDistance.In_mm(),
				AngleThicknessWork = toolInput.AngleThicknessWork.In_Rad(),
				Module = Module,
				BaseDiam = BaseCircleDiameter.In_mm(),
				TeethNumber = TeethNumber,
				ShaftRootDiam = (double)Toleranced.ShaftRootDiam,
				ShaftTipDiam = (double)Toleranced.ShaftTipDiam,
				Shift = (double)Toleranced.ProfileShift,
				Delta = 2 * (ProfileShift_xm.In_mm() / Module) * Math.Tan(PressureAngle.In_Rad()),
				ShaftFilletDegree = SplineDegree,
				HubFilletDegree = SplineDegree,
				ShaftAngleThicknessPitch = new Circle().ArcAngle(RangePitchToothThick.In_mm(), PitchDiameter.In_mm()).In_Rad(),
				HubAngleThicknessPitch = new Circle().ArcAngle(RangePitchGrooveWidth.In_mm(), PitchDiameter.In_mm()).In_Rad()
			};

			var geomParam = splineJoint.Input.GeometricProperties;

			// This Delta uses the toleranced profile shift, while the trochoid input above uses
			// the nominal ProfileShift_xm; equal shifts give equal values of 2·(x/m)·tan α. The
			// two rotation angles are passed through unchanged: the additional angle from the
			// intermediate calculation and the face-selection angle in degrees.
			return new PrototypeData(new PrototypeInput()
			{
				Delta = 2 * (Toleranced.ProfileShift.In_mm() / Module) * Math.Tan(PressureAngle.In_Rad()),
				SegmentCalcInput = segmentInput,
				ThrohoidData = throhoidInput,
				ChamferRounding = ChamferRounding,
				ShaftGeomObj = _shaftInvSpline,
				HubGeomObj = _hubInvSpline,
				Bottom = Bottom,
				Tool = splineJoint.Input.ToolInput.ToolGeometry,
				WheelCutter = splineJoint.Input.ToolInput.ToolDiameter.In_mm(),
				ShaftSplineLength = geomParam.ShaftSplineLength.In_mm(),
				HubSplineLength = geomParam.HubSplineLength.In_mm(),
				DoubleTooth = DoubleTooth,
				InitialRotationAngle = splineJoint.Input.IntermediateCalculation.AdditionalAngle,
				UserRotationAngle = splineJoint.Input.FaceSelectionInput.Angle.In_deg(),
			});
		}

		/// <summary>
		/// Refreshes the tolerance set of the current standard and rebuilds Toleranced from that
		/// set and GeometryBuild. SetDefaultValues has to run before the new build, because it is
		/// this call that brings the set's nominals and limits up to date. A standard not listed
		/// here leaves the previous Toleranced in place.
		/// </summary>
		internal override void UpdateDimensions()
		{
			switch (Standard)
			{
				case InvoluteSplineStandard.DIN5480:

					ToleranceDIN5480.SetDefaultValues(this);
					Toleranced = new InvoluteTolerancedGeometryBuild(ToleranceDIN5480, GeometryBuild);

					break;
				case InvoluteSplineStandard.OST1_00086:

					ToleranceOST.SetDefaultValues(this);
					Toleranced = new InvoluteTolerancedGeometryBuild(ToleranceOST, GeometryBuild);

					break;
				case InvoluteSplineStandard.GOST6033:

					ToleranceGOST6033.SetDefaultValues(this);
					Toleranced = new InvoluteTolerancedGeometryBuild(ToleranceGOST6033, GeometryBuild);

					break;
				case InvoluteSplineStandard.ISO4156:

					ToleranceISO4156.SetDefaultValues(this);
					Toleranced = new InvoluteTolerancedGeometryBuild(ToleranceISO4156, GeometryBuild);

					break;
				default:
					break;
			}
		}
		/// <summary>
		/// The passed geometry is not read. Loading only reruns the standard-value step, so
		/// Toleranced stays as it was until UpdateDimensions runs; the ISO branch still refreshes
		/// its tolerance set from inside DimensionsISO4156.
		/// </summary>
		internal override void LoadIntermediate(SplineGeometry splineGeometry)
		{
			UpdateStandardValues();
		}
		/// <summary>
		/// Like GetShaftTipDiameter, this returns the toleranced value from the last
		/// UpdateDimensions rather than the HubTipDiameter input.
		/// </summary>
		public override DoubleUnitParameter GetHubTipDiameter()
		{
			return Toleranced.HubTipDiam;
		}
        #endregion Methods

		/// <summary>
		/// Involute splines need no preparation before a recalculation, so the handler is not used.
		/// </summary>
		internal override void OnBeforeRecalculate(SplineJointDialogHandler handler)
		{

		}

        /// <summary>
        /// Maps the generic geometry parameter ids to this class's parameter objects. Any id not
        /// listed, including ids meant for other spline types, returns null, so callers have to
        /// check the result.
        /// </summary>
        internal override InputParameter GetParameter(SplineGeometryParameters geometryParameter)
        {
            switch (geometryParameter)
            {
                case SplineGeometryParameters.InvolutePressureAngle: return PressureAngle;
                case SplineGeometryParameters.InvoluteTeethNumber: return TeethNumber;
                case SplineGeometryParameters.InvoluteModule: return Module;
                case SplineGeometryParameters.InvoluteShaftTipDiameter: return ShaftTipDiameter;
                case SplineGeometryParameters.InvoluteShaftRootDiameter: return ShaftRootDiameter;
                case SplineGeometryParameters.InvoluteHubTipDiameter: return HubTipDiameter;
                case SplineGeometryParameters.InvoluteHubRootDiameter: return HubRootDiameter;
                case SplineGeometryParameters.InvoluteOffset: return ProfileShift_xm;
            }
            return null;
        }

        /// <summary>
        /// Each Dimensions* constructor works by side effect: it reads NominalSizeItemId as the
        /// table row, keeps the parameters the user fixed, computes the rest and writes them into
        /// this instance; the created object is then discarded. Only GOST receives the tolerance
        /// limit, GOST and OST receive the centering type, and DIN takes the row id alone.
        /// </summary>
        protected override void UpdateStandardValues()
		{
			switch (Standard)
			{
				case InvoluteSplineStandard.GOST6033:
					new DimensionsGOST6033(NominalSizeItemId, Centering, Bottom, Limits, this);
					break;
				case InvoluteSplineStandard.OST1_00086:
					new DimensionsOST100086(NominalSizeItemId, Centering, Bottom, this);
					break;
				case InvoluteSplineStandard.DIN5480:
					new DimensionsDIN5480(NominalSizeItemId, this);
					break;
				case InvoluteSplineStandard.ISO4156:
					// The ISO constructor ends by calling ToleranceISO4156.SetDefaultValues, so
					// this branch refreshes the ISO tolerances as well as the dimensions.
					new DimensionsISO4156(NominalSizeItemId, Bottom, this);
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// Plain carrier from GetPrototypeData to PrototypeData. Every object-typed member except
		/// ChamferRounding starts as a new instance, so those members are never null when a caller
		/// leaves them unset. As GetPrototypeData fills it, the lengths are in millimetres and
		/// UserRotationAngle is in degrees.
		/// </summary>
		internal class PrototypeInput
        {
			public ChamferRoundingOutput ChamferRounding { get; set; }
			public InvoluteSegmentsCalcInput SegmentCalcInput { get; set; } = new InvoluteSegmentsCalcInput();
			public InvoluteSplineGeometryObjects ShaftGeomObj { get; set; } = new InvoluteSplineGeometryObjects();
			public InvoluteSplineGeometryObjects HubGeomObj { get; set; } = new InvoluteSplineGeometryObjects();
            public ThrohoidInputData ThrohoidData { get; set; } = new ThrohoidInputData();
            public ToolGeometry Tool { get; set; } = ToolGeometry.WheelCutter;
            public double WheelCutter { get; set; }
			public InvoluteSplineBottom Bottom { get; set; }
			public double Delta { get; set; }
			public double ShaftSplineLength { get; set; }
			public double HubSplineLength { get; set; }
			public double InitialRotationAngle { get; set; }
			public double UserRotationAngle { get; set; }
			public bool DoubleTooth { get; set; }

		}


		#region InnerTypes
		// Новые классы для оптимизированной работы в плагине. 
		// Не удалять как не нужное.
		public class ToleranceDIN5480Data
		{
			#region ApplyToGeometry
			/// <summary>
			/// Допуск диаметра вершин вала.
			/// </summary>
			public ParameterTolerances ShaftTipDiam { get; set; } = new ParameterTolerances();
			/// <summary>
			/// Допуск диаметра впадин вала.
			/// </summary>
			public ParameterTolerances ShaftRootDiam { get; set; } = new ParameterTolerances();
			/// <summary>
			/// Допуск толщины зуба вала.
			/// </summary>
			public ParameterTolerances ShaftToothThick { get; set; } = new ParameterTolerances();
			/// <summary>
			/// Допуск диаметра вершин впадин втулки.
			/// </summary>
			public ParameterTolerances HubTipDiam { get; set; } = new ParameterTolerances();
			/// <summary>
			/// Допуск диаметра впадин втулки.
			/// </summary>
			public ParameterTolerances HubRootDiam { get; set; } = new ParameterTolerances();
			/// <summary>
			/// Допуск ширины впадины втуки.
			/// </summary>
			public ParameterTolerances HubToothWidth { get; set; } = new ParameterTolerances();
			/// <summary>
			/// Допуск смещения исходного контура. Обязательный параметр.
			/// </summary>
			public ParameterTolerances ProfileShift { get; set; } = new ParameterTolerances();
			#endregion

			#region NotApplyToGeometry

			/// <summary>
			/// Class, deviation-letter and tooth-thickness choices that steer the table 7 lookups
			/// in DIN5480Formulas. They change geometry only through those lookups, and Assign
			/// copies them as plain values.
			/// </summary>
			public ToleranceClassDin5480 ShaftClassSelect { get; set; }
			public ToleranceClassDin5480 HubClassSelect { get; set; }
			public ToleranceRangeShaftDin5480 ShaftDeviationSelect { get; set; }
			public ToleranceRangeHubDin5480 HubDeviationSelect { get; set; }
			public ToothThick ToothThickSelect { get; set; }
			public ToleranceOutput ToleranceDisplay { get; set; }
			#endregion
			public ToleranceDIN5480Data()
			{
			}
			/// <summary>
			/// Copies the nominal values from the property set into the seven tolerances. It then
			/// derives the tooth thickness and groove width limits from DIN table 7 and
			/// recalculates the other five. ShaftToothThick and HubToothWidth need no separate
			/// Recalculate here: the two formula calls either set their limits and recalculate
			/// deviations, or call Recalculate themselves when the user gave limits.
			/// </summary>
			internal void SetDefaultValues(InvoluteGeometricProperties data)
			{
				// Returns without any change unless DIN 5480 is selected, so the data of another
				// standard is never touched.
				if (data.Standard != InvoluteSplineStandard.DIN5480)
					return;

				ShaftTipDiam.Nominal.Assign(data.ShaftTipDiameter, false);
				ShaftRootDiam.Nominal.Assign(data.ShaftRootDiameter, false);
				ShaftToothThick.Nominal.Assign(data.RangePitchToothThick, false);
				HubTipDiam.Nominal.Assign(data.HubTipDiameter, false);
				HubRootDiam.Nominal.Assign(data.HubRootDiameter, false);
				HubToothWidth.Nominal.Assign(data.RangePitchGrooveWidth, false);
				ProfileShift.Nominal.Assign(data.ProfileShift_xm, false);

				// DIN5480Formulas keeps only a reference to the property set. It reads the module,
				// base diameter, nominal tooth thickness and the selections of this set through
				// properties at every call.
				var formulas = new DIN5480Formulas(data);
				formulas.ShaftToothThickCalculate();
				formulas.HubToothWidthCalculate();
				ShaftTipDiam.Recalculate();
				ShaftRootDiam.Recalculate();
				HubTipDiam.Recalculate();
				HubRootDiam.Recalculate();
				ProfileShift.Recalculate();
			}
			/// <summary>
			/// Copies the seven tolerances into this set's own instances through
			/// ParameterTolerances.Assign, then the display and selection values.
			/// </summary>
			public void Assign(ToleranceDIN5480Data other)
			{
				ShaftTipDiam.Assign(other.ShaftTipDiam);
				ShaftRootDiam.Assign(other.ShaftRootDiam);
				ShaftToothThick.Assign(other.ShaftToothThick);
				HubTipDiam.Assign(other.HubTipDiam);
				HubRootDiam.Assign(other.HubRootDiam);
				HubToothWidth.Assign(other.HubToothWidth);
				ProfileShift.Assign(other.ProfileShift);

				ToleranceDisplay = other.ToleranceDisplay;
				ShaftClassSelect = other.ShaftClassSelect;
				HubClassSelect = other.HubClassSelect;
				ShaftDeviationSelect = other.ShaftDeviationSelect;
				HubDeviationSelect = other.HubDeviationSelect;
				ToothThickSelect = other.ToothThickSelect;
			}

			/// <summary>
			/// Computes tooth thickness and groove width limits from the two parts of DIN 5480
			/// table 7. Part 1 gives the deviation (Ae for the hub, As for the shaft) by deviation
			/// letter and size column. Part 2 gives the tolerances Tg, Tact and Teff by class and
			/// the same column. Table values are micrometres and are converted to millimetres when
			/// read.
			/// </summary>
			private class DIN5480Formulas
			{
				#region fields
				InvoluteGeometricProperties _involute;

				#endregion
				#region Properties
				/// <summary>
				/// These are expression-bodied, so each read goes to the current ToleranceDIN5480
				/// of the owning property set rather than to a copy.
				/// </summary>
				ToleranceRangeHubDin5480 tolRangeHub => _data.HubDeviationSelect;
				ToleranceClassDin5480 tolClassHub => _data.HubClassSelect;
				ToothThick toothThick => _data.ToothThickSelect;
				ToleranceRangeShaftDin5480 tolRangeShaft => _data.ShaftDeviationSelect;
				ToleranceClassDin5480 tolClassShaft => _data.ShaftClassSelect;

				/// <summary>
				/// Both the shaft limits and the hub limits below are built on this one value,
				/// RangePitchToothThick in millimetres.
				/// </summary>
				double toothWidthNominal => _involute.RangePitchToothThick.In_mm();
				double module => (double)_involute.Module;
				/// <summary>
				/// The table column is chosen from the base circle diameter, not from the pitch
				/// diameter.
				/// </summary>
				double baseDiam => _involute.BaseCircleDiameter.In_mm();
				ToleranceDIN5480Data _data => _involute.ToleranceDIN5480; 
				#endregion Properties
				/// <summary>
				/// The table references are taken from the StandardTables singleton once, when the
				/// formula object is created.
				/// </summary>
				readonly double[,] din5480T7P1 = StandardTables.Instance.DIN5480Table7_1;
				readonly double[,] din5480T7P2 = StandardTables.Instance.DIN5480Table7_2;

				public DIN5480Formulas(InvoluteGeometricProperties involute)
				{
					_involute = involute;
				}

				#region Methods
				/// <summary>
				/// Пересчитывает допуски ширины впадины втулки по координатам.
				/// </summary>
				public void HubToothWidthCalculate()
				{
					// With e as the nominal: the effective choice gives min = e + Ae and max = e +
					// Ae + Teff, and the actual choice gives min = e + Ae and max = e + Ae + Tg. A
					// ToothThickSelect other than these two leaves HubToothWidth unchanged.
					Unit unit = StandardUnits.Length.Millimeter;
					var geomData = _data.HubToothWidth;
					// When the set already holds user limits, the table is skipped and only
					// Recalculate runs on them.
					if (!geomData.IsUserUpperLowerValues)
					{
						// Effective example: e = 3.142 mm, Ae = 10 µm and Teff = 20 µm give limits
						// of 3.152 and 3.172 mm.
						if(toothThick is ToothThick.Effective)
						{
							(double min, double max) toth = HubToothEffective_mm();
							geomData.LowerLimit.Set(toth.min, null, unit);
							geomData.UpperLimit.Set(toth.max, null, unit);
							// The limits are the source here and the deviations are derived from
							// them, the reverse of the GOST formulas, which set deviations and
							// recalculate limits.
							geomData.RecalculateDeviations();
						}
						else if(toothThick is ToothThick.Actual)
						{
							(double min, double max) toth = HubToothActual_mm();
							// Actual example: the same inputs with Tg = 30 µm give 3.152 and 3.182
							// mm.
							geomData.LowerLimit.Set(toth.min, null, unit);
							geomData.UpperLimit.Set(toth.max, null, unit);
							geomData.RecalculateDeviations();
						}
					}
					else geomData.Recalculate();
				}
				/// <summary>
				/// Пересчитывает допуски  толщины зуба вала по координатам.
				/// </summary>
				public void ShaftToothThickCalculate()
				{


					// Shaft limits mirror the hub ones with the deviation As: the maximum is e +
					// As in both cases, and the minimum is e + As − Teff for effective or e + As −
					// Tg for actual. User limits lead only to Recalculate.
					Unit unit = StandardUnits.Length.Millimeter;
					var geomData = _data.ShaftToothThick;

					if (!geomData.IsUserUpperLowerValues)
					{

						// Effective example: e = 3.142, As = −20 µm and Teff = 15 µm give a
						// maximum of 3.122 and a minimum of 3.107 mm.
						if(toothThick is ToothThick.Effective)
						{
							(double min, double max) toth = ShaftToothEffectiveThick();
							geomData.LowerLimit.Set(toth.min, null, unit);
							geomData.UpperLimit.Set(toth.max, null, unit);
							geomData.RecalculateDeviations();
						}
						else if(toothThick is ToothThick.Actual)
						{
							(double min, double max) toth = ShaftToothActualThick();
							// Actual example: the same inputs with Tg = 30 µm keep 3.122 as the
							// maximum and lower the minimum to 3.092 mm.
							geomData.LowerLimit.Set(toth.min, null, unit);
							geomData.UpperLimit.Set(toth.max, null, unit);
							geomData.RecalculateDeviations();
						}
					}
					else geomData.Recalculate();
				}
				/// <summary>
				/// Returns (e + Ae, e + Ae + Tg) from the hub lookup, both rounded to three
				/// decimals, that is to whole micrometres.
				/// </summary>
				private (double min, double max) HubToothActual_mm()
				{
					var table7 = ReadTable7Hub_mm(module, baseDiam, tolRangeHub, tolClassHub);
					double j7max = ToothWidthActualMax(toothWidthNominal, table7.AeOrAs, table7.Tg);
					double j7min = ToothWidthEffectiveMin_mm(toothWidthNominal, table7.AeOrAs);
					return (Math.Round(j7min, 3), Math.Round(j7max, 3));
				}

				/// <summary>
				/// Returns (e + Ae, e + Ae + Teff) from the same hub lookup, rounded to three
				/// decimals.
				/// </summary>
				private (double min, double max) HubToothEffective_mm()
				{
					var table7 = ReadTable7Hub_mm(module, baseDiam, tolRangeHub, tolClassHub);
					double j7max = ToothWidthActuaMin_mm(toothWidthNominal, table7.AeOrAs, table7.Teff);
					double j7min = ToothWidthEffectiveMin_mm(toothWidthNominal, table7.AeOrAs);

					return (Math.Round(j7min, 3), Math.Round(j7max, 3));//Возвращаем спроецированные значения.
				}
				/// <summary>
				/// Returns (e + As − Tg, e + As), rounded to three decimals, using the shaft
				/// deviation letter and class.
				/// </summary>
				private (double min, double max) ShaftToothActualThick()
				{

					var table7 = ReadTable7Shaft(module, baseDiam, tolRangeShaft, tolClassShaft);//Для чтения десяти-процентных значений допусков.
					double j9max = ToothThickEffectiveMax(toothWidthNominal, table7.AeOrAs);
					double j9min = ToothThickActualMin(toothWidthNominal, table7.AeOrAs, table7.Tg);
					return (Math.Round(j9min, 3), Math.Round(j9max, 3));//Возвращаем спроецированные значения.
				}
				/// <summary>
				/// Returns (e + As − Teff, e + As), rounded to three decimals.
				/// </summary>
				private (double min, double max) ShaftToothEffectiveThick()
				{

					var table7 = ReadTable7Shaft(module, baseDiam, tolRangeShaft, tolClassShaft);//Для чтения десяти-процентных значений допусков.
					double j9max = ToothThickEffectiveMax(toothWidthNominal, table7.AeOrAs);
					double j9min = ToothThickActualMax(toothWidthNominal, table7.AeOrAs, table7.Teff);
					return (Math.Round(j9min, 3), Math.Round(j9max, 3));//Возвращаем спроецированные значения.
				}
				/// <summary>
				/// The part 1 row comes from the hub deviation letter: F 8, G 9, H 10, J 11, K 12,
				/// M 13, and any other value keeps row 0. The column comes from the module and base
				/// diameter, and the part 2 row from the class and that column. Part 2 columns 0, 1
				/// and 2 become Tg, Tact and Teff. Example: H, m = 2 and db = 30 give row 10 and
				/// column 3.
				/// </summary>
				private ThicknessTollerance ReadTable7Hub_mm(double module, double baseDiam, ToleranceRangeHubDin5480 toleranceHub, ToleranceClassDin5480 tolerance)
				{
					int StrokaId = 0;

					if (toleranceHub == ToleranceRangeHubDin5480.H)
						StrokaId = 10;
					else if (toleranceHub == ToleranceRangeHubDin5480.J)
						StrokaId = 11;
					else if (toleranceHub == ToleranceRangeHubDin5480.K)
						StrokaId = 12;
					else if (toleranceHub == ToleranceRangeHubDin5480.G)
						StrokaId = 9;
					else if (toleranceHub == ToleranceRangeHubDin5480.M)
						StrokaId = 13;
					else if (toleranceHub == ToleranceRangeHubDin5480.F)
						StrokaId = 8;

					// One column index serves twice: it selects the part 1 column and, through
					// FindLineInTable7P2, the part 2 row.
					int indexColumnInTable7P1 = FindColumnInTable7P1(module, baseDiam);
					int lineInTable7P2 = FindLineInTable7P2(indexColumnInTable7P1, tolerance);
					Unit mkm = StandardUnits.Length.Micrometer;
					Unit mm = StandardUnits.Length.Millimeter;
					return new ThicknessTollerance
					{
						AeOrAs = mkm.ConvertTo(mm, din5480T7P1[StrokaId, indexColumnInTable7P1]),
						Tg = mkm.ConvertTo(mm, din5480T7P2[lineInTable7P2, 0]),
						Tact = mkm.ConvertTo(mm, din5480T7P2[lineInTable7P2, 1]),
						Teff = mkm.ConvertTo(mm, din5480T7P2[lineInTable7P2, 2]),
					};//Возвращаем спроецированные значения.
				}
				/// <summary>
				/// e + Ae + Tg, the upper limit for actual groove width.
				/// </summary>
				private double ToothWidthActualMax(double toothWidthNominal, double Ae, double Tg)
				{
					return toothWidthNominal + Ae + Tg;
				}
				/// <summary>
				/// e + Ae + Teff, the upper limit for effective groove width.
				/// </summary>
				private double ToothWidthActuaMin_mm( double toothWidthNominal, double Ae, double Teff)
				{
					return toothWidthNominal + Ae + Teff;
				}
				/// <summary>
				/// e + Ae, the lower groove width limit in both cases.
				/// </summary>
				private double ToothWidthEffectiveMin_mm(double toothWidthNominal, double Ae)
				{
					return toothWidthNominal + Ae;
				}
				/// <summary>
				/// Combines a module band MColumn (0 to 2) and a base diameter band (0 to 6) into
				/// one column. The result is their sum when that sum is at most 6, and 7 for module
				/// band 2 with base band 5; pairs not listed fall through to 8. Example: m = 2 and
				/// db = 30 give bands 1 and 2, so column 3.
				/// </summary>
				private int FindColumnInTable7P1(double module, double basediam)
				{
					int MColumn = 0;//номер изменяемой колонны (модульная отдельная)
					int BasediamColumn = 0;

					// The bands are upper-inclusive: m = 1.625 is still band 0 and 4.5 still band
					// 1; a module of 0 or less also stays in band 0.
					if (module > 0 && module <= 1.625)
						MColumn = 0;
					else if (module > 1.625 && module <= 4.5)
						MColumn = 1;
					else if (module > 4.5)
						MColumn = 2;

					// Base diameter bands are upper-inclusive too: 12, 25, 50, 100, 200 and 400 mm
					// close bands 0 to 5, and anything above 400 is band 6.
					if (basediam <= 12)
						BasediamColumn = 0;
					else if (12 < basediam && basediam <= 25)
						BasediamColumn = 1;
					else if (25 < basediam && basediam <= 50)
						BasediamColumn = 2;
					else if (50 < basediam && basediam <= 100)
						BasediamColumn = 3;
					else if (100 < basediam && basediam <= 200)
						BasediamColumn = 4;
					else if (200 < basediam && basediam <= 400)
						BasediamColumn = 5;
					else if (400 < basediam)
						BasediamColumn = 6;

					if (MColumn == 0 && BasediamColumn == 0)
						return 0;
					else if ((MColumn == 0 && BasediamColumn == 1) || (MColumn == 1 && BasediamColumn == 0))
						return 1;
					else if ((MColumn == 0 && BasediamColumn == 2) || (MColumn == 1 && BasediamColumn == 1) || (MColumn == 2 && BasediamColumn == 0))
						return 2;
					else if ((MColumn == 0 && BasediamColumn == 3) || (MColumn == 1 && BasediamColumn == 2) || (MColumn == 2 && BasediamColumn == 1))
						return 3;
					else if ((MColumn == 0 && BasediamColumn == 4) || (MColumn == 1 && BasediamColumn == 3) || (MColumn == 2 && BasediamColumn == 2))
						return 4;
					else if ((MColumn == 0 && BasediamColumn == 5) || (MColumn == 1 && BasediamColumn == 4) || (MColumn == 2 && BasediamColumn == 3))
						return 5;
					else if ((MColumn == 0 && BasediamColumn == 6) || (MColumn == 1 && BasediamColumn == 5) || (MColumn == 2 && BasediamColumn == 4))
						return 6;
					else if (MColumn == 2 && BasediamColumn == 5)
						return 7;
					else
						return 8;
				}
				/// <summary>
				/// Each class owns nine consecutive rows, and each class starts three rows after
				/// the one before: Five at 0, Six at 3, Seven at 6, Eight at 9, Nine at 12, Ten at
				/// 15, Eleven at 18, Twelve at 21. The column index is added to that start, so row
				/// = 3·(class − 5) + column. Example: class Seven with column 3 gives row 9. An
				/// unknown class or a column outside 0..8 returns 0.
				/// </summary>
				private int FindLineInTable7P2(int table7part1Id, ToleranceClassDin5480 tolerance)
				{
					int StrokaId = 0;
					if (tolerance == ToleranceClassDin5480.Nine)
					{
						if (table7part1Id == 0)
							StrokaId = 12;
						else if (table7part1Id == 1)
							StrokaId = 13;
						else if (table7part1Id == 2)
							StrokaId = 14;
						else if (table7part1Id == 3)
							StrokaId = 15;
						else if (table7part1Id == 4)
							StrokaId = 16;
						else if (table7part1Id == 5)
							StrokaId = 17;
						else if (table7part1Id == 6)
							StrokaId = 18;
						else if (table7part1Id == 7)
							StrokaId = 19;
						else if (table7part1Id == 8)
							StrokaId = 20;
					}
					else if (tolerance == ToleranceClassDin5480.Ten)
					{
						if (table7part1Id == 0)
							StrokaId = 15;
						else if (table7part1Id == 1)
							StrokaId = 16;
						else if (table7part1Id == 2)
							StrokaId = 17;
						else if (table7part1Id == 3)
							StrokaId = 18;
						else if (table7part1Id == 4)
							StrokaId = 19;
						else if (table7part1Id == 5)
							StrokaId = 20;
						else if (table7part1Id == 6)
							StrokaId = 21;
						else if (table7part1Id == 7)
							StrokaId = 22;
						else if (table7part1Id == 8)
							StrokaId = 23;
					}
					else if (tolerance == ToleranceClassDin5480.Eleven)
					{
						if (table7part1Id == 0)
							StrokaId = 18;
						else if (table7part1Id == 1)
							StrokaId = 19;
						else if (table7part1Id == 2)
							StrokaId = 20;
						else if (table7part1Id == 3)
							StrokaId = 21;
						else if (table7part1Id == 4)
							StrokaId = 22;
						else if (table7part1Id == 5)
							StrokaId = 23;
						else if (table7part1Id == 6)
							StrokaId = 24;
						else if (table7part1Id == 7)
							StrokaId = 25;
						else if (table7part1Id == 8)
							StrokaId = 26;
					}
					else if (tolerance == ToleranceClassDin5480.Twelve)
					{
						if (table7part1Id == 0)
							StrokaId = 21;
						else if (table7part1Id == 1)
							StrokaId = 22;
						else if (table7part1Id == 2)
							StrokaId = 23;
						else if (table7part1Id == 3)
							StrokaId = 24;
						else if (table7part1Id == 4)
							StrokaId = 25;
						else if (table7part1Id == 5)
							StrokaId = 26;
						else if (table7part1Id == 6)
							StrokaId = 27;
						else if (table7part1Id == 7)
							StrokaId = 28;
						else if (table7part1Id == 8)
							StrokaId = 29;
					}
					else if (tolerance == ToleranceClassDin5480.Six)
					{
						if (table7part1Id == 0)
							StrokaId = 3;
						else if (table7part1Id == 1)
							StrokaId = 4;
						else if (table7part1Id == 2)
							StrokaId = 5;
						else if (table7part1Id == 3)
							StrokaId = 6;
						else if (table7part1Id == 4)
							StrokaId = 7;
						else if (table7part1Id == 5)
							StrokaId = 8;
						else if (table7part1Id == 6)
							StrokaId = 9;
						else if (table7part1Id == 7)
							StrokaId = 10;
						else if (table7part1Id == 8)
							StrokaId = 11;
					}
					else if (tolerance == ToleranceClassDin5480.Seven)
					{
						if (table7part1Id == 0)
							StrokaId = 6;
						else if (table7part1Id == 1)
							StrokaId = 7;
						else if (table7part1Id == 2)
							StrokaId = 8;
						else if (table7part1Id == 3)
							StrokaId = 9;
						else if (table7part1Id == 4)
							StrokaId = 10;
						else if (table7part1Id == 5)
							StrokaId = 11;
						else if (table7part1Id == 6)
							StrokaId = 12;
						else if (table7part1Id == 7)
							StrokaId = 13;
						else if (table7part1Id == 8)
							StrokaId = 14;
					}
					else if (tolerance == ToleranceClassDin5480.Eight)
					{
						if (table7part1Id == 0)
							StrokaId = 9;
						else if (table7part1Id == 1)
							StrokaId = 10;
						else if (table7part1Id == 2)
							StrokaId = 11;
						else if (table7part1Id == 3)
							StrokaId = 12;
						else if (table7part1Id == 4)
							StrokaId = 13;
						else if (table7part1Id == 5)
							StrokaId = 14;
						else if (table7part1Id == 6)
							StrokaId = 15;
						else if (table7part1Id == 7)
							StrokaId = 16;
						else if (table7part1Id == 8)
							StrokaId = 17;
					}
					else if (tolerance == ToleranceClassDin5480.Five)
					{
						// Class Five uses the column directly as the row, with the same 0..8 range
						// check.
						if (table7part1Id >= 0 && table7part1Id <= 8)
							StrokaId = table7part1Id;
					}
					return StrokaId;
				}

				/// <summary>
				/// Shaft letters map to part 1 rows in reverse alphabetical order: u 1, t 2, s 3, r
				/// 4, p 5, n 6, m 7, k 8, j 9, h 10, g 11, f 12, e 13, d 14, c 15, b 16, a 17, and
				/// any other letter keeps row 0. Shaft h and hub H therefore read the same row 10.
				/// The column and the part 2 row are found exactly as for the hub.
				/// </summary>
				private ThicknessTollerance ReadTable7Shaft(double module, double baseDiam, ToleranceRangeShaftDin5480 toleranceShaft, ToleranceClassDin5480 tolerance)
				{
					int StrokaId = 0;
					if (toleranceShaft == ToleranceRangeShaftDin5480.a)
						StrokaId = 17;
					else if (toleranceShaft == ToleranceRangeShaftDin5480.b)
						StrokaId = 16;
					else if (toleranceShaft == ToleranceRangeShaftDin5480.c)
						StrokaId = 15;
					else if (toleranceShaft == ToleranceRangeShaftDin5480.d)
						StrokaId = 14;
					else if (toleranceShaft == ToleranceRangeShaftDin5480.e)
						StrokaId = 13;
					else if (toleranceShaft == ToleranceRangeShaftDin5480.f)
						StrokaId = 12;
					else if (toleranceShaft == ToleranceRangeShaftDin5480.g)
						StrokaId = 11;
					else if (toleranceShaft == ToleranceRangeShaftDin5480.h)
						StrokaId = 10;
					else if (toleranceShaft == ToleranceRangeShaftDin5480.j)
						StrokaId = 9;
					else if (toleranceShaft == ToleranceRangeShaftDin5480.k)
						StrokaId = 8;
					else if (toleranceShaft == ToleranceRangeShaftDin5480.m)
						StrokaId = 7;
					else if (toleranceShaft == ToleranceRangeShaftDin5480.n)
						StrokaId = 6;
					else if (toleranceShaft == ToleranceRangeShaftDin5480.p)
						StrokaId = 5;
					else if (toleranceShaft == ToleranceRangeShaftDin5480.r)
						StrokaId = 4;
					else if (toleranceShaft == ToleranceRangeShaftDin5480.s)
						StrokaId = 3;
					else if (toleranceShaft == ToleranceRangeShaftDin5480.t)
						StrokaId = 2;
					else if (toleranceShaft == ToleranceRangeShaftDin5480.u)
						StrokaId = 1;

					int indexColumnInTable7P1 = FindColumnInTable7P1(module, baseDiam);
					int lineInTable7P2 = FindLineInTable7P2(indexColumnInTable7P1, tolerance);

					return new ThicknessTollerance
					{
						AeOrAs = StandardUnits.Length.Micrometer.ConvertTo(StandardUnits.Length.Millimeter, din5480T7P1[StrokaId, indexColumnInTable7P1]),
						Tg = StandardUnits.Length.Micrometer.ConvertTo(StandardUnits.Length.Millimeter, din5480T7P2[lineInTable7P2, 0]),
						Tact = StandardUnits.Length.Micrometer.ConvertTo(StandardUnits.Length.Millimeter, din5480T7P2[lineInTable7P2, 1]),
						Teff = StandardUnits.Length.Micrometer.ConvertTo(StandardUnits.Length.Millimeter, din5480T7P2[lineInTable7P2, 2]),
					};//Возвращаем спроецированные значения.
				}
				/// <summary>
				/// e + As, the shaft upper limit in both cases.
				/// </summary>
				private double ToothThickEffectiveMax(double toothThickhNominal, double As)
				{
					return toothThickhNominal + As;
				}
				/// <summary>
				/// e + As − Teff, used as the effective lower limit.
				/// </summary>
				private double ToothThickActualMax(double toothThickhNominal, double As, double Teff)
				{
					return toothThickhNominal + As - Teff;
				}
				/// <summary>
				/// e + As − Tg, used as the actual lower limit.
				/// </summary>
				private double ToothThickActualMin(double toothThickhNominal, double As, double Tg)
				{
					return toothThickhNominal + As - Tg;
				}
				#endregion Methods
				/// <summary>
				/// Millimetre values from one table 7 lookup: AeOrAs is the part 1 deviation and
				/// the other three are the part 2 tolerances.
				/// </summary>
				private class ThicknessTollerance
				{
					public double AeOrAs { get; set; }
					public double Tg { get; set; }
					public double Tact { get; set; }
					public double Teff { get; set; }
				}
			}
		}
		public class ToleranceGOST6033Data
		{
			#region ApplyToGeometry
			/// <summary>
			/// Допуск диаметра вершин вала.
			/// </summary>
			public ParameterTolerances ShaftTipDiam { get; set; } = new ParameterTolerances();
			/// <summary>
			/// Допуск диаметра впадин вала.
			/// </summary>
			public ParameterTolerances ShaftRootDiam { get; set; } = new ParameterTolerances();
			/// <summary>
			/// Допуск толщины зуба вала.
			/// </summary>
			public ParameterTolerances ShaftToothThick { get; set; } = new ParameterTolerances();
			/// <summary>
			/// Допуск диаметра вершин впадин втулки.
			/// </summary>
			public ParameterTolerances HubTipDiam { get; set; } = new ParameterTolerances();
			/// <summary>
			/// Допуск диаметра впадин втулки.
			/// </summary>
			public ParameterTolerances HubRootDiam { get; set; } = new ParameterTolerances();
			/// <summary>
			/// Допуск ширины впадины втуки.
			/// </summary>
			public ParameterTolerances HubToothWidth { get; set; } = new ParameterTolerances();
			/// <summary>
			/// Допуск смещения исходного контура. Обязательный параметр.
			/// </summary>
			public ParameterTolerances ProfileShift { get; set; } = new ParameterTolerances();
            #endregion

            #region NotApplyToGerometry
            /// <summary>
            /// Tolerance field selections for the shaft (table 35) and the hub (table 34);
            /// ToothThickSelect decides which of the two lower deviations is used.
            /// </summary>
            public ToleranceShaftGost6033 ShaftToleranceSelect { get; set; }
			public ToleranceHubGost6033 HubToleranceSelect { get; set; }
			public bool IsHubToleranceEnable { get; set; }
			public bool IsShaftToleranceEnable { get; set; }
			public ToothThick ToothThickSelect { get; set; }
			public ToleranceOutput ToleranceDisplay { get; set; }

			#endregion
			public ToleranceGOST6033Data()
			{
			}
			/// <summary>
			/// Follows the same sequence as the DIN set but reads tables 34 and 35: nominals come
			/// from the property set, tooth thickness and groove width deviations from the tables,
			/// and the other five tolerances are recalculated. Returns at once unless GOST 6033 is
			/// selected.
			/// </summary>
			internal void SetDefaultValues(InvoluteGeometricProperties data)
			{
				if (data.Standard != InvoluteSplineStandard.GOST6033)
					return;

				ShaftTipDiam.Nominal.Assign(data.ShaftTipDiameter, false);
				ShaftRootDiam.Nominal.Assign(data.ShaftRootDiameter, false);
				ShaftToothThick.Nominal.Assign(data.RangePitchToothThick, false);
				HubTipDiam.Nominal.Assign(data.HubTipDiameter, false);
				HubRootDiam.Nominal.Assign(data.HubRootDiameter, false);
				HubToothWidth.Nominal.Assign(data.RangePitchGrooveWidth, false);
				ProfileShift.Nominal.Assign(data.ProfileShift_xm, false);
                // These formulas set deviations and then recalculate limits from them, so the
                // limits they produce depend on the nominals assigned just above.
                var formulas = new Gost6033Formulas(data);
                formulas.RecalculateShaftToothThickness();
                formulas.RecalculateHubToothThickness();
				ShaftTipDiam.Recalculate();
				ShaftRootDiam.Recalculate();
				HubTipDiam.Recalculate();
				HubRootDiam.Recalculate();
				ProfileShift.Recalculate();
			}
			/// <summary>
			/// Copies the seven tolerances into this set's own instances, then the display and
			/// selection values.
			/// </summary>
			public void Assign(ToleranceGOST6033Data other)
			{
				ShaftTipDiam.Assign(other.ShaftTipDiam);
				ShaftRootDiam.Assign(other.ShaftRootDiam);
				ShaftToothThick.Assign(other.ShaftToothThick);
				HubTipDiam.Assign(other.HubTipDiam);
				HubRootDiam.Assign(other.HubRootDiam);
				HubToothWidth.Assign(other.HubToothWidth);
				ProfileShift.Assign(other.ProfileShift);

				ToleranceDisplay = other.ToleranceDisplay;
				ShaftToleranceSelect = other.ShaftToleranceSelect;
				HubToleranceSelect = other.HubToleranceSelect;
				ToothThickSelect = other.ToothThickSelect;
			}

			/// <summary>
			/// Reads tooth thickness deviations from GOST 6033 tables 34 (hub) and 35 (shaft) by
			/// tolerance field, module band and pitch diameter column, and writes them as
			/// deviations in millimetres. Like the DIN formulas, it reads the selections and sizes
			/// through properties at every call.
			/// </summary>
			private class Gost6033Formulas
			{
				#region Fields
				InvoluteGeometricProperties _involute;
				#endregion Fields
				#region Properties
				double involuteModule => (double)_involute.Module;
				/// <summary>
				/// Columns here are chosen by pitch diameter, whereas the DIN lookup uses the base
				/// diameter.
				/// </summary>
				double pitchDiam => _involute.PitchDiameter.In_mm();
				ToleranceShaftGost6033 shaftGost => _data.ShaftToleranceSelect;
				ToothThick toothThick => _data.ToothThickSelect;
				ToleranceHubGost6033 hubGost => _data.HubToleranceSelect;
				ToleranceGOST6033Data _data => _involute.ToleranceGOST6033; 
				#endregion Properties
				/// <summary>
				/// Table references are taken from the StandardTables singleton once, when the
				/// formula object is created.
				/// </summary>
				readonly double[,] gost6033Table34 = StandardTables.Instance.GOST6033Table34;
				readonly double[,] gost6033Table35 = StandardTables.Instance.GOST6033Table35;

				public Gost6033Formulas(InvoluteGeometricProperties involute)
                {
					_involute = involute;
                }
                #region Methods
                /// <summary>
                /// Пересчет допусков толщины зуба вала по координатам.
                /// </summary>
                public void RecalculateShaftToothThickness()
				{
					// Without user limits, table 35 supplies es, ese and ei for the selected shaft
					// field; with user limits only Recalculate runs.
					var geomData = _data.ShaftToothThick;
					if(!geomData.IsUserUpperLowerValues)
					{
						var thick = ReadTable35Gost6033_mic(involuteModule, pitchDiam, shaftGost, gost6033Table35);
						SetValuesToShaftTolerance(thick);
					}
					else _data.ShaftToothThick.Recalculate();
				}
				/// <summary>
				/// Пересчет допусков ширины впадины втулки по координатам.
				/// </summary>
				public void RecalculateHubToothThickness()
				{
					// Reads table 34 for the hub field. The SetValuesToShaftTolerance call below
					// resolves to the overload taking HubThicknessTolerance, which writes
					// HubToothWidth.
					var geomData = _data.HubToothWidth;
					if (!geomData.IsUserUpperLowerValues)
					{
						var thick = ReadTable34Gost6033_mic(involuteModule, pitchDiam, hubGost, gost6033Table34);
						SetValuesToShaftTolerance(thick);
					}
					else _data.HubToothWidth.Recalculate();
				}
				/// <summary>
				/// Returns the micrometre values found in the row block of the hub field, shifted
				/// by the module band, in the column chosen by pitch diameter.
				/// </summary>
				private HubThicknessTolerance ReadTable34Gost6033_mic(double module, double pitchdiam, ToleranceHubGost6033 tolerance, double[,] table)
				{
					int StrokaId = 0;
					int ColumnId = 0;
					// Every hub tolerance owns a block of 9 rows, starting at rows 0, 9 and 18, and
					// the module band adds 0, 3 or 6 within it. The three rows read are ES, EIe and
					// EI, and the table passed in is used as given.
					if (tolerance == ToleranceHubGost6033.H7)
						StrokaId = 0;
					// These are separate ifs rather than else-ifs, but the values are mutually
					// exclusive, so at most one of them matches.
					if (tolerance == ToleranceHubGost6033.H9)
						StrokaId = 9;
					if (tolerance == ToleranceHubGost6033.H11)
						StrokaId = 18;
					// Module bands are upper-inclusive at 1.75 and 4.5; a module of 0 or less adds
					// nothing.
					if (module > 0 && module <= 1.75)
						StrokaId = StrokaId + 0;
					else if (module > 1.75 && module <= 4.5)
						StrokaId = StrokaId + 3;
					else if (module > 4.5)
						StrokaId = StrokaId + 6;

					// Column bands are lower-inclusive: d < 12 gives column 2, 12 ≤ d < 25 column
					// 3, and so on up to d ≥ 400, which gives column 8; columns 0 and 1 are not
					// chosen here. Example: d = 25 gives column 4, and with H9 and m = 2 rows 12,
					// 13 and 14 are read.
					if (pitchdiam < 12)
						ColumnId = 2;
					else if (pitchdiam >= 12 && pitchdiam < 25)
						ColumnId = 3;
					else if (pitchdiam >= 25 && pitchdiam < 50)
						ColumnId = 4;
					else if (pitchdiam >= 50 && pitchdiam < 100)
						ColumnId = 5;
					else if (pitchdiam >= 100 && pitchdiam < 200)
						ColumnId = 6;
					else if (pitchdiam >= 200 && pitchdiam < 400)
						ColumnId = 7;
					if (pitchdiam >= 400)
						ColumnId = 8;

					// Three consecutive rows are read in one column, so StrokaId has to leave two
					// more rows of its block below it.
					return new HubThicknessTolerance
					{
						ES = table[StrokaId, ColumnId],
						EIe = table[StrokaId + 1, ColumnId],
						EI = table[StrokaId + 2, ColumnId],
					};
				}
				/// <summary>
				/// Hub overload: the upper deviation is always ES, and the lower one is EIe for
				/// effective width or EI for actual width. Table values are micrometres, so 25
				/// becomes 0.025 mm. RecalculateLimits runs after either branch, and also when
				/// neither choice matches, in which case it uses the deviations already held.
				/// </summary>
				private void SetValuesToShaftTolerance(HubThicknessTolerance thick)
				{
					Unit unit = StandardUnits.Length.Micrometer;
					Unit unit2 = StandardUnits.Length.Millimeter;
					if (toothThick == ToothThick.Effective)
					{
						_data.HubToothWidth.UpperDev.Set(unit.ConvertTo(unit2, thick.ES), null, unit2);
						_data.HubToothWidth.LowerDev.Set(unit.ConvertTo(unit2, thick.EIe), null, unit2);
					}
					else if(toothThick is ToothThick.Actual)
                    {
						_data.HubToothWidth.UpperDev.Set(unit.ConvertTo(unit2, thick.ES), null, unit2);
						_data.HubToothWidth.LowerDev.Set(unit.ConvertTo(unit2, thick.EI), null, unit2);
					}
					_data.HubToothWidth.RecalculateLimits();
				}
				/// <summary>
				/// Shaft fields start blocks of nine rows: p8 at 9, n7 18, k8 27, h7 36, h9 45, g9
				/// 54, f7 63, f8 72, d9 81, d10 90, c11 99, a11 108, and an unlisted field keeps 0.
				/// The module band and pitch diameter column work as for table 34. Example: h7, m =
				/// 3 and d = 30 read rows 39, 40 and 41 in column 4.
				/// </summary>
				private ShaftThicknessTolerance ReadTable35Gost6033_mic(double module, double pitchdiam, ToleranceShaftGost6033 tolerance, double[,] table)
				{
					int StrokaId = 0;
					int ColumnId = 0;
					if (tolerance == ToleranceShaftGost6033.p8)
						StrokaId = 9;
					if (tolerance == ToleranceShaftGost6033.n7)
						StrokaId = 18;
					if (tolerance == ToleranceShaftGost6033.k8)
						StrokaId = 27;
					if (tolerance == ToleranceShaftGost6033.h7)
						StrokaId = 36;
					if (tolerance == ToleranceShaftGost6033.h9)
						StrokaId = 45;
					if (tolerance == ToleranceShaftGost6033.g9)
						StrokaId = 54;
					if (tolerance == ToleranceShaftGost6033.f7)
						StrokaId = 63;
					if (tolerance == ToleranceShaftGost6033.f8)
						StrokaId = 72;
					if (tolerance == ToleranceShaftGost6033.d9)
						StrokaId = 81;
					if (tolerance == ToleranceShaftGost6033.d10)
						StrokaId = 90;
					if (tolerance == ToleranceShaftGost6033.c11)
						StrokaId = 99;
					if (tolerance == ToleranceShaftGost6033.a11)
						StrokaId = 108;
					if (module > 0 && module <= 1.75)
						StrokaId = StrokaId + 0;
					else if (module > 1.75 && module <= 4.5)
						StrokaId = StrokaId + 3;
					else if (module > 4.5)
						StrokaId = StrokaId + 6;

					if (pitchdiam < 12)
						ColumnId = 2;
					else if (pitchdiam >= 12 && pitchdiam < 25)
						ColumnId = 3;
					else if (pitchdiam >= 25 && pitchdiam < 50)
						ColumnId = 4;
					else if (pitchdiam >= 50 && pitchdiam < 100)
						ColumnId = 5;
					else if (pitchdiam >= 100 && pitchdiam < 200)
						ColumnId = 6;
					else if (pitchdiam >= 200 && pitchdiam < 400)
						ColumnId = 7;
					if (pitchdiam >= 400)
						ColumnId = 8;
					return new ShaftThicknessTolerance
					{
						es = table[StrokaId, ColumnId],
						ese = table[StrokaId + 1, ColumnId],
						ei = table[StrokaId + 2, ColumnId]
					};
				}
				/// <summary>
				/// Shaft overload: the upper deviation is es, and the lower one is ese for
				/// effective thickness or ei for actual thickness. The values are converted from
				/// micrometres, and the limits are then recalculated.
				/// </summary>
				private void SetValuesToShaftTolerance(ShaftThicknessTolerance thick)
				{
					Unit unit = StandardUnits.Length.Micrometer;
					Unit unit2 = StandardUnits.Length.Millimeter;
					if (toothThick == ToothThick.Effective)
					{
						_data.ShaftToothThick.UpperDev.Set(unit.ConvertTo(unit2, thick.es), null, unit2);
						_data.ShaftToothThick.LowerDev.Set(unit.ConvertTo(unit2, thick.ese), null, unit2);
					}
					else if(toothThick is ToothThick.Actual)
                    {
						_data.ShaftToothThick.UpperDev.Set(unit.ConvertTo(unit2, thick.es), null, unit2);
						_data.ShaftToothThick.LowerDev.Set(unit.ConvertTo(unit2, thick.ei), null, unit2);
					}
					_data.ShaftToothThick.RecalculateLimits();
				}
				#endregion Methods
				#region InnerTypes
				/// <summary>
				/// Shaft values from table 35 in micrometres: es is the upper deviation, and ese
				/// and ei are the two lower choices.
				/// </summary>
				private class ShaftThicknessTolerance
				{
					public double es { get; set; }
					public double ese { get; set; }
					public double ei { get; set; }
				}
				/// <summary>
				/// Hub values from table 34 in micrometres: ES is the upper deviation, and EIe and
				/// EI are the two lower choices.
				/// </summary>
				private class HubThicknessTolerance
				{
					public double ES { get; set; }
					public double EIe { get; set; }
					public double EI { get; set; }
				}
				#endregion InnerTypes
			}
		}
		public class ToleranceOSTData
		{
			#region ApplyToGeometry
			/// <summary>
			/// Допуск диаметра вершин вала.
			/// </summary>
			public ParameterTolerances ShaftTipDiam { get; set; } = new ParameterTolerances();
			/// <summary>
			/// Допуск диаметра впадин вала.
			/// </summary>
			public ParameterTolerances ShaftRootDiam { get; set; } = new ParameterTolerances();
			/// <summary>
			/// Допуск толщины зуба вала.
			/// </summary>
			public ParameterTolerances ShaftToothThick { get; set; } = new ParameterTolerances();
			/// <summary>
			/// Допуск диаметра вершин впадин втулки.
			/// </summary>
			public ParameterTolerances HubTipDiam { get; set; } = new ParameterTolerances();
			/// <summary>
			/// Допуск диаметра впадин втулки.
			/// </summary>
			public ParameterTolerances HubRootDiam { get; set; } = new ParameterTolerances();
			/// <summary>
			/// Допуск ширины впадины втуки.
			/// </summary>
			public ParameterTolerances HubToothWidth { get; set; } = new ParameterTolerances();
			/// <summary>
			/// Допуск смещения исходного контура. Обязательный параметр.
			/// </summary>
			public ParameterTolerances ProfileShift { get; set; } = new ParameterTolerances();
			#endregion

			#region NotApplyToGeometry
			/// <summary>
			/// Only display and tooth-thickness selections; the OST set has no table lookup in this
			/// file.
			/// </summary>
			public ToothThick ToothThickSelect { get; set; }
			public ToleranceOutput ToleranceDisplay { get; set; }
			#endregion
			public ToleranceOSTData()
			{
			}
			/// <summary>
			/// For OST 1 00086, all seven tolerances, including tooth thickness and groove width,
			/// are simply recalculated from the new nominals; there is no table step. Returns at
			/// once unless OST 1 00086 is selected.
			/// </summary>
			internal void SetDefaultValues(InvoluteGeometricProperties data)
			{
				if (data.Standard != InvoluteSplineStandard.OST1_00086)
					return;
				ShaftTipDiam.Nominal.Assign(data.ShaftTipDiameter, false);
				ShaftRootDiam.Nominal.Assign(data.ShaftRootDiameter, false);
				ShaftToothThick.Nominal.Assign(data.RangePitchToothThick, false);
				HubTipDiam.Nominal.Assign(data.HubTipDiameter, false);
				HubRootDiam.Nominal.Assign(data.HubRootDiameter, false);
				HubToothWidth.Nominal.Assign(data.RangePitchGrooveWidth, false);
				ProfileShift.Nominal.Assign(data.ProfileShift_xm, false);
				ShaftTipDiam.Recalculate();
				ShaftRootDiam.Recalculate();
				ShaftToothThick.Recalculate();
				HubTipDiam.Recalculate();
				HubRootDiam.Recalculate();
				HubToothWidth.Recalculate();
				ProfileShift.Recalculate();
			}
			/// <summary>
			/// Copies the seven tolerances into this set's own instances, then the display and
			/// tooth-thickness selections.
			/// </summary>
			public void Assign(ToleranceOSTData other)
			{
				ShaftTipDiam.Assign(other.ShaftTipDiam);
				ShaftRootDiam.Assign(other.ShaftRootDiam);
				ShaftToothThick.Assign(other.ShaftToothThick);
				HubTipDiam.Assign(other.HubTipDiam);
				HubRootDiam.Assign(other.HubRootDiam);
				HubToothWidth.Assign(other.HubToothWidth);
				ProfileShift.Assign(other.ProfileShift);

				ToleranceDisplay = other.ToleranceDisplay;
				ToothThickSelect = other.ToothThickSelect;
			}
		}
		public class ToleranceISO4156Data
		{
			#region ApplyToGeometry
			/// <summary>
			/// Допуск диаметра вершин вала.
			/// </summary>
			public ParameterTolerances ShaftTipDiam { get; set; } = new ParameterTolerances();
			/// <summary>
			/// Допуск диаметра впадин вала.
			/// </summary>
			public ParameterTolerances ShaftRootDiam { get; set; } = new ParameterTolerances();
			/// <summary>
			/// Допуск толщины зуба вала.
			/// </summary>
			public ParameterTolerances ShaftToothThick { get; set; } = new ParameterTolerances();
			/// <summary>
			/// Допуск диаметра вершин впадин втулки.
			/// </summary>
			public ParameterTolerances HubTipDiam { get; set; } = new ParameterTolerances();
			/// <summary>
			/// Допуск диаметра впадин втулки.
			/// </summary>
			public ParameterTolerances HubRootDiam { get; set; } = new ParameterTolerances();
			/// <summary>
			/// Допуск ширины впадины втуки.
			/// </summary>
			public ParameterTolerances HubToothWidth { get; set; } = new ParameterTolerances();
			/// <summary>
			/// Допуск смещения исходного контура. Обязательный параметр.
			/// </summary>
			public ParameterTolerances ProfileShift { get; set; } = new ParameterTolerances();
			#endregion
			#region NotApplyToGeometry
			/// <summary>
			/// The shaft field, hub field and tolerance class feed the ISO formulas;
			/// ToothThickSelect chooses between effective and actual limits.
			/// </summary>
			public ShaftToleranceISO4156 ShaftToleranceSelect { get; set; }
			public HubToleranceISO4156 HubToleranceSelect { get; set; }
			public InvTolClassISO4156 TolClassSelect { get; set; }
			public ToothThick ToothThickSelect { get; set; }
			public ToleranceOutput ToleranceDisplay { get; set; }

			#endregion
			public ToleranceISO4156Data()
			{
			}
			/// <summary>
			/// Same nominal step as the other sets, after which Calculation derives tooth thickness
			/// and groove width limits from the ISO formulas and the other five tolerances are
			/// recalculated. DimensionsISO4156 also calls this method at the end of its
			/// constructor.
			/// </summary>
			internal void SetDefaultValues(InvoluteGeometricProperties data)
			{
				if (data.Standard != InvoluteSplineStandard.ISO4156)
					return;
				ShaftTipDiam.Nominal.Assign(data.ShaftTipDiameter, false);
				ShaftRootDiam.Nominal.Assign(data.ShaftRootDiameter, false);
				ShaftToothThick.Nominal.Assign(data.RangePitchToothThick, false);
				HubTipDiam.Nominal.Assign(data.HubTipDiameter, false);
				HubRootDiam.Nominal.Assign(data.HubRootDiameter, false);
				HubToothWidth.Nominal.Assign(data.RangePitchGrooveWidth, false);
				ProfileShift.Nominal.Assign(data.ProfileShift_xm, false);
				var formulas = new Calculation(data);
				formulas.ShaftToothThickCalculate();
				formulas.HubToothWidthCalculate();
				ShaftTipDiam.Recalculate();
				ShaftRootDiam.Recalculate();
				HubTipDiam.Recalculate();
				HubRootDiam.Recalculate();
				ProfileShift.Recalculate();
			}
			/// <summary>
			/// Copies the seven tolerances into this set's own instances, then the display value
			/// and the selections.
			/// </summary>
			public void Assign(ToleranceISO4156Data other)
			{
				ShaftTipDiam.Assign(other.ShaftTipDiam);
				ShaftRootDiam.Assign(other.ShaftRootDiam);
				ShaftToothThick.Assign(other.ShaftToothThick);
				HubTipDiam.Assign(other.HubTipDiam);
				HubRootDiam.Assign(other.HubRootDiam);
				HubToothWidth.Assign(other.HubToothWidth);
				ProfileShift.Assign(other.ProfileShift);

				ToleranceDisplay = other.ToleranceDisplay;
				ShaftToleranceSelect = other.ShaftToleranceSelect;
				HubToleranceSelect = other.HubToleranceSelect;
				TolClassSelect = other.TolClassSelect;
				TolClassSelect = other.TolClassSelect;
				ToothThickSelect = other.ToothThickSelect;
			}

			/// <summary>
			/// Takes a snapshot of the module, teeth number, pitch diameter, nominal tooth
			/// thickness and selections at construction, so a new instance is needed once any of
			/// them changes. λ, the total tolerance and T are expression-bodied and are recomputed
			/// from the shared ISO formulas on every read.
			/// </summary>
			internal class Calculation
			{
				#region Fields
				private int _id;
				private double _module;
				private double _teethNumber;
				private double _pitchDiam;
				private InvTolClassISO4156 _tolClass;
				private ShaftToleranceISO4156 _shaftTolISO4156;
				private ToothThick _toothThick;
				private double _nominalToothThick;
				ToleranceISO4156Data _data;
				private DimensionsISO4156.Formulas _formulas;
				#endregion Fields
				#region Properties
				/// <summary>
				/// λ comes from the deviation table by teeth number, module and class; the total
				/// tolerance comes from the class formula with the nominal thickness and pitch
				/// diameter; and T = total − λ.
				/// </summary>
				double _lambda => _formulas.LambdaFrTable_mm(_module, _teethNumber, _tolClass);
				double _totalTolerance => _formulas.TotalTolerance_mm(_tolClass, _nominalToothThick, _pitchDiam);
				double _tolerance_T => _formulas.Tolerance_T(_totalTolerance, _lambda);

				#endregion Properties
				public Calculation(InvoluteGeometricProperties involute)
				{
					_formulas = involute.FormulasISO416;
					_id = involute.NominalSizeItemId;
					// The pitch diameter is taken from the stored parameter, not recomputed as
					// m·z.
					_module = involute.Module.Value;
					_teethNumber = (double)involute.TeethNumber;
					_pitchDiam = (double)involute.PitchDiameter;
					_tolClass = involute.ToleranceISO4156.TolClassSelect;
					_shaftTolISO4156 = involute.ToleranceISO4156.ShaftToleranceSelect;
					_toothThick = involute.ToleranceISO4156.ToothThickSelect;
					_nominalToothThick = involute.RangePitchToothThick.In_mm();
					_data = involute.ToleranceISO4156;
				}
				#region Methods
				/// <summary>
				/// Пересчитывет допуски толщины зуба вала по координатам.
				/// </summary>
				public void ShaftToothThickCalculate()
				{
					// Effective: Svmax = nominal + fundamental deviation, and the limits are
					// (Svmax − λ, Svmax). Actual: the limits are (Svmax − total, Svmax − λ). With
					// user limits nothing is recalculated here. Example: nominal 1.571, deviation
					// 0, λ = 0.010 and total 0.053 give 1.561 to 1.571 effective and 1.518 to
					// 1.561 actual.
					var geomData = _data.ShaftToothThick;
					Unit unit = StandardUnits.Length.Millimeter;
					if (!geomData.IsUserUpperLowerValues)
					{

						if(_toothThick is ToothThick.Effective)
						{
							var svmax = _formulas.SetShaftToothThickEffective_mm(_lambda, _totalTolerance, _pitchDiam, _nominalToothThick, _shaftTolISO4156);

							geomData.UpperLimit.Set(svmax.max, null, unit);
							geomData.LowerLimit.Set(svmax.min, null, unit);

							geomData.RecalculateDeviations();
						}
						else if(_toothThick is ToothThick.Actual)
                        {
							// Svmax is obtained exactly as in the effective branch and then
							// lowered by λ for the upper limit and by the total tolerance for the
							// lower limit.
							var svmax = _formulas.MaxEffectiveToothThick_mm(_totalTolerance, _pitchDiam, _nominalToothThick, _shaftTolISO4156);
							var svmin = _formulas.SetShaftToothThickActual(svmax, _lambda, _totalTolerance);

							geomData.UpperLimit.Set(svmin.max, null, unit);
							geomData.LowerLimit.Set(svmin.min, null, unit);

							geomData.RecalculateDeviations();
						}
					}
				}
				/// <summary>
				/// Пересчитывет допуски толщины паза втулки по координатам.
				/// </summary>
				public void HubToothWidthCalculate()
				{
					// The nominal serves as Evmin. Effective gives (Evmin, Evmin + T) and actual
					// gives (Evmin + λ, Evmin + T), where T = total − λ; both are rounded to three
					// decimals. Example: Evmin 1.571, total 0.053 and λ 0.010 give T = 0.043, so
					// 1.571 to 1.614 effective and 1.581 to 1.614 actual.
					Unit unit = StandardUnits.Length.Millimeter;
					var geomData = _data.HubToothWidth;
					if (!geomData.IsUserUpperLowerValues)
					{
						if(_toothThick is ToothThick.Effective)
						{
							var ebmin = _formulas.SetHubGrooveWidthEffective(_tolerance_T, _nominalToothThick);
							geomData.UpperLimit.Set(ebmin.max, null, unit);
							geomData.LowerLimit.Set(ebmin.min, null, unit);
							geomData.RecalculateDeviations();
						}
						else if(_toothThick is ToothThick.Actual)
						{

							var ebmin = _formulas.SetHubGrooveWidthActual(_tolerance_T, _lambda, _nominalToothThick);
							geomData.UpperLimit.Set(ebmin.max, null, unit);
							geomData.LowerLimit.Set(ebmin.min, null, unit);
							geomData.RecalculateDeviations();
						}
					}
				}

				#endregion Methods
			}

		}

		#endregion InnerTypes

		#region GOSTDimensions
		/// <summary>
		/// Computes the GOST 6033 dimensions for one table row, or keeps those the user fixed, and
		/// writes them back into the property set. Only columns 2, 3 and 4 of the table are read
		/// (D, m and z). Every other size follows from formulas in m, D, xm, the angle, the
		/// centering and the bottom type. Each property holds the parameter object actually used,
		/// either the user's own or a new one.
		/// </summary>
		internal class DimensionsGOST6033
		{
			/// <summary>
			/// Модуль зубьев,  мм 
			/// </summary>
			public DoubleDefaultVarParameter Module_m { get; set; }
			/// <summary>
			/// Круговой шаг,  мм
			/// </summary>
			public DoubleDefaultUnitParameter CircularReferencePitchP { get; set; }
			/// <summary>
			/// Угол исходного контура,  градусы(30, 37.5, 45)
			/// </summary>
			public DoubleDefaultUnitParameter PressureAnglea { get; set; }
			/// <summary>
			/// Число зубьев,  -
			/// </summary>
			public DoubleDefaultVarParameter TeethNumberz { get; set; }
			/// <summary>
			/// Делительный диаметр,  мм 
			/// </summary>
			public DoubleDefaultUnitParameter PitchDiameterd { get; set; }
			/// <summary>
			/// Диаметр основой окружности,  мм
			/// </summary>
			public DoubleDefaultUnitParameter BaseCircleDiameterdb { get; set; }
			/// <summary>
			/// Высота зуба вала,  мм
			/// </summary>
			public DoubleDefaultUnitParameter ShaftToothHeighth { get; private set; }
			/// <summary>
			/// Высота зуба втулки,  мм
			/// </summary>
			public DoubleDefaultUnitParameter HubToothHeightH { get; set; }
			/// <summary>
			/// Высота делительной графы зуба вала,  мм
			/// </summary>
			public DoubleDefaultUnitParameter ShaftAddendumha { get; set; }
			/// <summary>
			/// Высота делительной граны зуба втулки,  мм
			/// </summary>
			public DoubleDefaultUnitParameter HubAddendumHa { get; set; }
			/// <summary>
			/// Высота впадины втулки,  мм
			/// </summary>
			public DoubleDefaultUnitParameter HubDedendumHf { get; set; }
			/// <summary>
			/// Высота ножки зуба вала,  мм
			/// </summary>
			public DoubleDefaultUnitParameter ShaftDedendumhf { get; set; }
			/// <summary>
			/// Радиус закругления ножки зуба вала и впадины втулки,  мм
			/// </summary>
			public DoubleDefaultUnitParameter FilletSurfaceRadiipf { get; set; }
			/// <summary>
			/// Номинальная толщина,  зуба по,  делительной окружности, зуба,  вала, мм
			/// </summary>
			public DoubleDefaultUnitParameter ShaftToothThick_s { get; set; }
			/// <summary>
			/// Толщина зуба втулки по делительной окружности,  мм
			/// </summary>
			public DoubleDefaultUnitParameter HubGrooveWidth_e { get; set; }
			/// <summary>
			/// Номинальный диаметр D,  мм
			/// </summary>
			public DoubleDefaultUnitParameter RangeDiameterD { get; set; }
			/// <summary>
			/// Диаметр впадин вала,  мм
			/// </summary>
			public DoubleDefaultUnitParameter HubToothBottomDiameterDt { get; set; }
			/// <summary>
			/// Диаметр впадин втулки,  мм
			/// </summary>
			public DoubleDefaultUnitParameter HubToothTipDiameterDa { get; set; }
			/// <summary>
			/// Коэффцицент смещения,  (относительная) 
			/// </summary>
			public DoubleDefaultUnitParameter RefProfileShiftxm { get; set; }
			/// <summary>
			/// Диаметр впадин зубчатого венца вала,  мм
			/// </summary>
			public DoubleDefaultUnitParameter ShaftToothBottomDiameterdt { get; set; }
			/// <summary>
			/// Диаметр вершин зубчатого венца втулки,  мм
			/// </summary>
			public DoubleDefaultUnitParameter ShaftToothTipDiameterda { get; set; }
			/// <summary>
			/// Диаметр конца линии зубчатого венца втулки,  мм
			/// </summary>
			public DoubleDefaultUnitParameter HubEdgeToothPointDiameterD1 { get; set; }
			/// <summary>
			/// Диаметр конца линии зубчатого венка вала,  мм.
			/// </summary>
			public DoubleDefaultUnitParameter ShaftEdgeToothPointDiameterd1 { get; set; }
			/// <summary>
			/// Высота радиальной фаски или радиус закругления кромок зуба втулки,  мм
			/// </summary>
			public DoubleDefaultUnitParameter HubChamferOrRadiiOfToothEdgek { get; set; }
			/// <summary>
			/// Зазор,  между впадиной и вершиной зуба,  мм
			/// </summary>
			public DoubleDefaultUnitParameter BottomClearancec { get; set; }
			public string Name { get; set; }
			public int Id { get; set; }
			public int MaxId { get; set; }

			/// <summary>
			/// The table is shared from StandardTables, and Id indexes its rows.
			/// </summary>
			readonly double[,] _dimArray = StandardTables.Instance.GOST6033;

			/// <summary>
			/// Order matters: D, m, z and α are settled first, pitch, base diameter and the addenda
			/// and dedenda next, and the tooth height sums last, because they add values chosen
			/// earlier. Each line keeps the user's parameter when UseValue is set, so later
			/// formulas build on user values too.
			/// </summary>
			public DimensionsGOST6033(int id, CenteringType centering, InvoluteSplineBottom bottom, ToleranceLimits limits, InvoluteGeometricProperties involute)
			{
				Id = id;
				Unit assignUnit = StandardUnits.Length.Millimeter;

				// Id must lie within 0..MaxId, or the array indexer throws.
				RangeDiameterD = involute.RangeDiameter.UseValue ? involute.RangeDiameter : new DoubleDefaultUnitParameter(_dimArray[Id, 2], assignUnit);
				Module_m = involute.Module.UseValue ? involute.Module : new DoubleDefaultVarParameter(_dimArray[Id, 3]);
				TeethNumberz = involute.TeethNumber.UseValue ? involute.TeethNumber : new DoubleDefaultVarParameter(_dimArray[Id, 4]);

				// The angle defaults to a fixed 30° instead of coming from the table.
				PressureAnglea = involute.PressureAngle.UseValue ? involute.PressureAngle : new DoubleDefaultUnitParameter(30, StandardUnits.Angle.Degree);

				CircularReferencePitchP = involute.CircularPitch.UseValue ? involute.CircularPitch : CircularReferencePitch_P(Module_m);
				PitchDiameterd = involute.PitchDiameter.UseValue ? involute.PitchDiameter : PitchDiameter_d(Module_m, TeethNumberz);
				// db = m·z·cos α, so m = 2, z = 13 and α = 30° give 26·0.866 ≈ 22.52 mm.
				BaseCircleDiameterdb = involute.BaseCircleDiameter.UseValue ? involute.BaseCircleDiameter : BaseCircleDiameter_db(Module_m, TeethNumberz, PressureAnglea);
				ShaftAddendumha = involute.ShaftAddendum.UseValue ? involute.ShaftAddendum : new DoubleDefaultUnitParameter(ShaftAddendum_ha(centering, Module_m), assignUnit);
				HubAddendumHa = involute.HubAddendum.UseValue ? involute.HubAddendum : new DoubleDefaultUnitParameter(HubAddendum_Ha(Module_m), assignUnit);
				HubDedendumHf = involute.HubDedendum.UseValue ? involute.HubDedendum : new DoubleDefaultUnitParameter(HubDedendum_Hf(bottom, Module_m, limits), assignUnit);
				ShaftDedendumhf = involute.ShaftDedendum.UseValue ? involute.ShaftDedendum : new DoubleDefaultUnitParameter(ShaftDedendum_hf(bottom, Module_m, limits), assignUnit);
				FilletSurfaceRadiipf = involute.FilletSurfaceRadii.UseValue ? involute.FilletSurfaceRadii : new DoubleDefaultUnitParameter(FilletSurfaceRadii_pt(Module_m), assignUnit);
				HubToothBottomDiameterDt = involute.HubRootDiameter.UseValue ? involute.HubRootDiameter : new DoubleDefaultUnitParameter(HubToothBottomDiameter_Dt(RangeDiameterD, Module_m, bottom), assignUnit);
				HubToothTipDiameterDa = involute.HubTipDiameter.UseValue ? involute.HubTipDiameter : new DoubleDefaultUnitParameter(HubAddendumDiameter_Da(RangeDiameterD, Module_m), assignUnit);
				// The shift is xm = 0.5·(D − m·z − 1.1·m), so D = 30, m = 2 and z = 13 give
				// 0.5·(30 − 26 − 2.2) = 0.9 mm.
				RefProfileShiftxm = involute.ProfileShift_xm.UseValue ? involute.ProfileShift_xm : new DoubleDefaultUnitParameter(RefProfileShift_xm(RangeDiameterD, Module_m, TeethNumberz), assignUnit);
				ShaftToothBottomDiameterdt = involute.ShaftToothBottomDiameter.UseValue ? involute.ShaftToothBottomDiameter : new DoubleDefaultUnitParameter(ShaftToothBottomDiameter_dt(RangeDiameterD, Module_m, bottom), assignUnit);
				ShaftToothTipDiameterda = involute.ShaftTipDiameter.UseValue ? involute.ShaftTipDiameter : new DoubleDefaultUnitParameter(ShaftAddendumDiameter_da(centering, RangeDiameterD, Module_m), assignUnit);
				// The hub edge diameter is built from the shaft tip diameter, and the shaft edge
				// diameter from the hub tip diameter. Each subtracts a term that defaults to 0, so
				// D1 = da and d1 = Da unless the user fixed them.
				HubEdgeToothPointDiameterD1 = involute.HubEdgeToothPointDiameter.UseValue ? involute.HubEdgeToothPointDiameter : new DoubleDefaultUnitParameter(HubEdgeToothPointDiameter_D1(ShaftToothTipDiameterda), assignUnit);
				ShaftEdgeToothPointDiameterd1 = involute.ShaftEdgeToothPointDiameter.UseValue ? involute.ShaftEdgeToothPointDiameter : new DoubleDefaultUnitParameter(ShaftEdgeToothPointDiameter_d1(HubToothTipDiameterDa), assignUnit);
				HubChamferOrRadiiOfToothEdgek = involute.HubChamferOrRadiiOfToothEdge.UseValue ? involute.HubChamferOrRadiiOfToothEdge : new DoubleDefaultUnitParameter(HubChamferOrRadiiOfToothEdge_k(Module_m), assignUnit);

				// Groove width and tooth thickness use the same formula, π·m/2 + 2·xm·tan α; with
				// m = 2, xm = 0.9 and α = 30°, both come to about 3.142 + 1.039 = 4.181 mm.
				HubGrooveWidth_e = involute.RangePitchGrooveWidth.UseValue ? involute.RangePitchGrooveWidth : ShaftToothThicknessCalc(PressureAnglea, RefProfileShiftxm, Module_m);
				ShaftToothThick_s = involute.RangePitchToothThick.UseValue ? involute.RangePitchToothThick : ShaftToothThicknessCalc(PressureAnglea, RefProfileShiftxm, Module_m);
				BottomClearancec = involute.BottomClearance.UseValue ? involute.BottomClearance : new DoubleDefaultUnitParameter(BottomClearance_c(Module_m), assignUnit);
				// The heights add the values settled above: ha + hf for the shaft and Ha + Hf for
				// the hub.
				ShaftToothHeighth = involute.ShaftToothHeight.UseValue ? involute.ShaftToothHeight : new DoubleDefaultUnitParameter(ShaftToothTipHeight_h(ShaftAddendumha, ShaftDedendumhf), assignUnit);
				HubToothHeightH = involute.HubToothHeight.UseValue ? involute.HubToothHeight : new DoubleDefaultUnitParameter(HubToothHeight_H(HubAddendumHa, HubDedendumHf), assignUnit);

				// The name is D✕m, for example 30✕2; Convert.ToString formats the numbers with the
				// current culture.
				Name = SizeName(RangeDiameterD, Module_m, '✕');
				MaxId = GetMaxId();

				// Every value is handed back to its property, and some go to two properties: the
				// shaft bottom diameter to both ShaftRootDiameter and ShaftToothBottomDiameter,
				// and the edge-point diameters also to the fillet start diameters.
				ShaftUtils.AssignStandardDimensions(involute.RangeDiameter, RangeDiameterD);
				ShaftUtils.AssignStandardDimensions(involute.Module, Module_m);
				ShaftUtils.AssignStandardDimensions(involute.TeethNumber, TeethNumberz);
				ShaftUtils.AssignStandardDimensions(involute.CircularPitch, CircularReferencePitchP);
				ShaftUtils.AssignStandardDimensions(involute.BaseCircleDiameter, BaseCircleDiameterdb);
				ShaftUtils.AssignStandardDimensions(involute.ShaftAddendum, ShaftAddendumha);
				ShaftUtils.AssignStandardDimensions(involute.HubAddendum, HubAddendumHa);
				ShaftUtils.AssignStandardDimensions(involute.HubDedendum, HubDedendumHf);
				ShaftUtils.AssignStandardDimensions(involute.ShaftDedendum, ShaftDedendumhf);
				ShaftUtils.AssignStandardDimensions(involute.FilletSurfaceRadii, FilletSurfaceRadiipf);
				ShaftUtils.AssignStandardDimensions(involute.HubRootDiameter, HubToothBottomDiameterDt);
				ShaftUtils.AssignStandardDimensions(involute.ShaftRootDiameter, ShaftToothBottomDiameterdt);
				ShaftUtils.AssignStandardDimensions(involute.HubTipDiameter, HubToothTipDiameterDa);
				ShaftUtils.AssignStandardDimensions(involute.ProfileShift_xm, RefProfileShiftxm);
				ShaftUtils.AssignStandardDimensions(involute.ShaftToothBottomDiameter, ShaftToothBottomDiameterdt);
				ShaftUtils.AssignStandardDimensions(involute.ShaftTipDiameter, ShaftToothTipDiameterda);
				ShaftUtils.AssignStandardDimensions(involute.HubEdgeToothPointDiameter, HubEdgeToothPointDiameterD1);
				ShaftUtils.AssignStandardDimensions(involute.ShaftEdgeToothPointDiameter, ShaftEdgeToothPointDiameterd1);
				ShaftUtils.AssignStandardDimensions(involute.RangePitchToothThick, ShaftToothThick_s);
				ShaftUtils.AssignStandardDimensions(involute.RangePitchGrooveWidth, HubGrooveWidth_e);
				ShaftUtils.AssignStandardDimensions(involute.PressureAngle, PressureAnglea);
				ShaftUtils.AssignStandardDimensions(involute.PitchDiameter, PitchDiameterd);
				ShaftUtils.AssignStandardDimensions(involute.BottomClearance, BottomClearancec);
				ShaftUtils.AssignStandardDimensions(involute.ShaftFilletStartDiameter, ShaftEdgeToothPointDiameterd1);
				ShaftUtils.AssignStandardDimensions(involute.HubFilletStartDiameter, HubEdgeToothPointDiameterD1);
				ShaftUtils.AssignStandardDimensions(involute.HubToothHeight, HubToothHeightH);
				ShaftUtils.AssignStandardDimensions(involute.ShaftToothHeight, ShaftToothHeighth);

			}
			/// <summary>
			/// Вычисляет значение циркуляционного шага.
			/// </summary>
			public static DoubleDefaultUnitParameter CircularReferencePitch_P(double involuteToothModu_m)
			{
				// p = π·m, so m = 2 gives 6.283 mm.
				return new DoubleDefaultUnitParameter(Math.PI * involuteToothModu_m, StandardUnits.Length.Millimeter);
			}
			/// <summary>
			/// Вычисляет значение делительного диаметра.
			/// </summary>
			public static DoubleDefaultUnitParameter PitchDiameter_d(double involuteToothModu_m, double teethNumber_z)
			{
				// d = m·z, so m = 2 and z = 13 give 26 mm.
				return new DoubleDefaultUnitParameter(involuteToothModu_m * teethNumber_z, StandardUnits.Length.Millimeter);
			}
			/// <summary>
			/// Вычисляет значение диаметра основой окружности.
			/// </summary>
			public static DoubleDefaultUnitParameter BaseCircleDiameter_db(DoubleParameter involuteToothModul_m, DoubleParameter teethNumber_z, DoubleUnitParameter pressureAngle_a)
			{
				// The angle is converted to radians through In_Rad before the cosine is taken.
				return new DoubleDefaultUnitParameter(involuteToothModul_m * teethNumber_z * Math.Cos(pressureAngle_a.In_Rad()), StandardUnits.Length.Millimeter);
			}
			/// <summary>
			/// Находит высоту зуба вала (фланца вала).
			/// </summary>
			public double ShaftToothTipHeight_h(double ha, double hf_min)
			{
				return ha + hf_min;
			}
			/// <summary>
			/// Находит высоту зуба втулки (выреза в обойме).
			/// </summary>
			public double HubToothHeight_H(double Ha, double Hf)
			{
				return Ha + Hf;
			}
			/// <summary>
			/// Вычисляет расчетный размер толщины зуба вала или ширины впадины зуба втулки на делительной окружности.
			/// 
			/// </summary>
			private DoubleDefaultUnitParameter ShaftToothThicknessCalc(DoubleDefaultUnitParameter pressureAngle, DoubleDefaultUnitParameter shift_xm, DoubleDefaultVarParameter module)
			{
				// The module and angle come in as parameters, while xm is read in millimetres and
				// added directly as 2·xm·tan α.
				return new DoubleDefaultUnitParameter(module * Math.PI / 2 + 2 * shift_xm.In_mm() * Math.Tan(pressureAngle.In_Rad()), StandardUnits.Length.Millimeter);
			}
			/// <summary>
			/// Вычисляет высоту головки зуба вала.
			/// </summary>
			public double ShaftAddendum_ha(CenteringType centeringType, double involuteToothModul_m)
			{
				var ha = 0.0;

				// The coefficient is 0.45·m for tooth-side centering and 0.55·m for outer- or
				// inner-diameter centering, whose shaft tip lies on D. Example: m = 2 gives 0.9 or 1.1.
				if (centeringType == CenteringType.ToothSides)
					ha = 0.45 * involuteToothModul_m;
				else if (centeringType == CenteringType.InternalDiameter || centeringType == CenteringType.OuterDiameter)
					ha = 0.55 * involuteToothModul_m;
				// Any other centering type leaves the addendum at 0.
				return ha;
			}
			/// <summary>
			/// Вычисляет высоту головки зуба втулки.
			/// </summary>
			public double HubAddendum_Ha(double involuteToothModul_m)
			{
				// The hub addendum is 0.45·m whatever the centering, so m = 2 gives 0.9.
				return 0.45 * involuteToothModul_m;
			}
			/// <summary>
			/// Вычисляет высоту ножки зуба вала
			/// </summary>
			public double ShaftDedendum_hf(InvoluteSplineBottom involuteSplineBottom, double involuteToothModul_m, ToleranceLimits toleranceLimit)
			{
				// A flat bottom spans 0.55·m to 0.65·m and a rounded one 0 to 0.83·m. The
				// tolerance limit picks the minimum, the maximum, or for any other value the mean.
				// Example: m = 2 and flat give 1.1, 1.3 or 1.2; rounded gives 0, 1.66 or 0.83. An
				// unknown bottom type leaves both ends at 0.
				MinMaxValue shaftMinMaxValue = new MinMaxValue();

				// hf (min)
				if (involuteSplineBottom == InvoluteSplineBottom.Flat)
				{
					shaftMinMaxValue.Min = 0.55 * involuteToothModul_m;
					shaftMinMaxValue.Max = 0.65 * involuteToothModul_m;
				}
				else if (involuteSplineBottom == InvoluteSplineBottom.Rounded)
				{
					shaftMinMaxValue.Min = 0;
					shaftMinMaxValue.Max = 0.83 * involuteToothModul_m;
				}

				if (toleranceLimit == ToleranceLimits.Lower)
					return shaftMinMaxValue.Min;
				else if (toleranceLimit == ToleranceLimits.Upper)
					return shaftMinMaxValue.Max;
				else
					return (shaftMinMaxValue.Max + shaftMinMaxValue.Min) / 2;
			}
			/// <summary>
			/// Вычисляет высоту впадины втулки.
			/// </summary>
			public double HubDedendum_Hf(InvoluteSplineBottom involuteSplineBottom, double involuteToothModul_m, ToleranceLimits toleranceLimit)
			{
				// Same ranges and the same limit rule as the shaft dedendum.
				MinMaxValue hubMinMaxValue = new MinMaxValue();

				if (involuteSplineBottom == InvoluteSplineBottom.Flat)
				{
					hubMinMaxValue.Min = 0.55 * involuteToothModul_m;
					hubMinMaxValue.Max = 0.65 * involuteToothModul_m;
				}
				else if (involuteSplineBottom == InvoluteSplineBottom.Rounded)
				{
					hubMinMaxValue.Min = 0;
					hubMinMaxValue.Max = 0.83 * involuteToothModul_m;
				}

				if (toleranceLimit == ToleranceLimits.Lower)
					return hubMinMaxValue.Min;
				else if (toleranceLimit == ToleranceLimits.Upper)
					return hubMinMaxValue.Max;
				else
					return (hubMinMaxValue.Max + hubMinMaxValue.Min) / 2;
			}
			/// <summary>
			/// Вычисляет радиус закругления ножки зуба вала и впадины втулки.
			/// </summary>
			public double FilletSurfaceRadii_pt(double involuteToothModul_m)
			{
				// 0.15·m, so m = 2 gives 0.3 mm.
				return 0.15 * involuteToothModul_m;
			}
			/// <summary>
			/// Вычисляет номинальный размер напрвляющего диаметра. 
			/// </summary>
			public double RangeDiameter_D(double involuteToothModul_m, double teethNumber_z, double refProfileShift_xm)
			{
				// D = m·z + 2·xm + 1.1·m, the inverse of RefProfileShift_xm: m = 2, z = 13 and xm
				// = 0.9 give 26 + 1.8 + 2.2 = 30.
				return involuteToothModul_m * teethNumber_z + (2 * refProfileShift_xm) + 1.1 * involuteToothModul_m;
			}
			/// <summary>
			/// Вычисляет диаметр впадин зубчатого венца втулки.
			/// </summary>
			public double HubToothBottomDiameter_Dt(double rangeDiameter_D, double involuteToothModul_m, InvoluteSplineBottom involuteSplineBottom)
			{
				// A rounded bottom adds 0.44·m, so D = 30 and m = 2 give 30.88; a flat bottom uses
				// D itself.
				if (involuteSplineBottom == InvoluteSplineBottom.Rounded)
					return rangeDiameter_D + 0.44 * involuteToothModul_m;
				else
					return rangeDiameter_D;
			}
			/// <summary>
			/// Вычисляет диаметр вершин зубчатого венца втулки.
			/// </summary>
			public static double HubAddendumDiameter_Da(double rangeDiameter_D, double involuteToothModul_m)
			{
				// Da = D − 2·m, so 30 − 4 = 26.
				return rangeDiameter_D - 2 * involuteToothModul_m;
			}
			/// <summary>
			/// Вычисляет коэффицицент смещения.
			/// </summary>
			public double RefProfileShift_xm(double rangeDiameter_D, double involuteToothModul_m, double teethNumber_z)
			{
				// The 1.1·m term matches RangeDiameter_D, so the two methods invert each other.
				return 0.5 * (rangeDiameter_D - (involuteToothModul_m * teethNumber_z) - 1.1 * involuteToothModul_m);
			}
			/// <summary>
			/// Вычисляет диаметр впадин зубчатого венца вала.
			/// </summary>
			public double ShaftToothBottomDiameter_dt(double rangeDiameter_D, double involuteToothModul_m, InvoluteSplineBottom involuteSplineBottom)
			{
				// dt = D − 2.76·m for a rounded bottom and D − 2.2·m for a flat one, so D = 30 and
				// m = 2 give 24.48 or 25.6.
				if (involuteSplineBottom == InvoluteSplineBottom.Rounded)
					return rangeDiameter_D - 2.76 * involuteToothModul_m;
				else
					return rangeDiameter_D - 2.2 * involuteToothModul_m;
			}
			/// <summary>
			/// Вычислять нормальную толщину зуба s по делительной окружности по профилю вала.
			/// </summary>
			public double NormCircularToothThickness_s_e(double involuteToothModul_m, double pressureAngle_a, double refProfileShift_xm)
			{
				// Same formula as ShaftToothThicknessCalc, except that the angle arrives in
				// degrees and is converted here.
				return Math.PI * 0.5 * involuteToothModul_m + 2 * refProfileShift_xm * Math.Tan(pressureAngle_a.DegreeToRadians());
			}

			/// <summary>
			/// Вычисляет диаметр вершин зубчатого венца вала.
			/// </summary>
			public static double ShaftAddendumDiameter_da(CenteringType centeringType, double rangeDiameter_D, double involuteToothModul_m)
			{
				// Tooth-side centering takes 0.2·m off D (30 − 0.4 = 29.6), while both diameter
				// centerings keep da = D.
				if (centeringType == CenteringType.ToothSides)
					return rangeDiameter_D - 0.2 * involuteToothModul_m;
				else
					return rangeDiameter_D;
			}
			/// <summary>
			/// Вычисляет диаметр конца линии зубчатого венца втулки
			/// </summary>
			public double HubEdgeToothPointDiameter_D1(double shaftAddendumDiameter_da, double annex2_Table1_Fr = 0)
			{
				// Fr defaults to 0, so a call with one argument returns the shaft tip diameter
				// unchanged.
				return shaftAddendumDiameter_da - annex2_Table1_Fr;
			}
			/// <summary>
			/// Вычисляет диаметр конца линии зубчатого венца вала
			/// </summary>
			public double ShaftEdgeToothPointDiameter_d1(double hubAddendumDiameter_Da, double annex2_Table1_Fr = 0)
			{
				// Fr defaults to 0, so a call with one argument returns the hub tip diameter
				// unchanged.
				return hubAddendumDiameter_Da - annex2_Table1_Fr;
			}
			/// <summary>
			/// Вычисляет высоту радиальной фаски или радиус закругления кромок втулки.
			/// </summary>
			public double HubChamferOrRadiiOfToothEdge_k(double involuteToothModul_m)
			{
				return 0.15 * involuteToothModul_m;
			}
			/// <summary>
			/// Вычисляет зазор между впадиной и вершиной зуба
			/// </summary>
			public double BottomClearance_c(double involuteToothModul_m)
			{
				// c = 0.1·m, so m = 2 gives 0.2 mm.
				return 0.1 * involuteToothModul_m;
			}

			/// <summary>
			/// Joins D and m with the separator character.
			/// </summary>
			public static string SizeName(double rangeDiam, double module, char symbolX = '✕')
			{
				return Convert.ToString(rangeDiam) + symbolX + Convert.ToString(module);
			}
			private int GetMaxId()
			{
				// Highest valid row index for Id.
				return _dimArray.GetLength(0) - 1;
			}

		}
		internal class DimensionsOST100086
		{
			/// <summary>
			/// Модуль зубьев. Обязательный параметр.
			/// </summary>
			public DoubleParameter Module_m { get; set; }
			/// <summary>
			/// Число зубьев. Обязательный параметр.
			/// </summary>
			public DoubleParameter TeethNumber_z { get; set; }
			/// <summary>
			/// Делительный диаметр
			/// </summary>
			public DoubleUnitParameter PitchDiameter_d { get; set; }
			/// <summary>
			/// Диаметр основой окружности
			/// </summary>
			public DoubleUnitParameter BaseDiameter_db { get; set; }
			/// <summary>
			/// Угол исходного контура
			/// </summary>
			public DoubleUnitParameter PressureAngle_a { get; set; } = new DoubleUnitParameter(30, StandardUnits.Angle.Degree);
			/// <summary>
			/// Номинальная толщина зуба вала по делительной окружности
			/// </summary>
			public DoubleUnitParameter NominalShaftToothThickness_S { get; set; }
			/// <summary>
			/// Номинальное значение ширины впадины зуба втулки по делительной окружности
			/// </summary>
			public DoubleUnitParameter NominalHubGrooveWidth { get; set; }
			/// <summary>
			/// Высота головки зуба вала
			/// </summary>
			public DoubleUnitParameter ShaftToothAddendum_ha { get; set; }
			/// <summary>
			/// Высота радиальной фаски
			/// </summary>
			public DoubleUnitParameter ShaftChamferHeigh_hk { get; set; }
			/// <summary>
			/// Высота ножки зуба вала
			/// </summary>
			public DoubleUnitParameter ShaftDedendum { get; set; }
			/// <summary>
			/// Радиус закругления по впадине
			/// </summary>
			public DoubleUnitParameter GrooveRounding_r { get; set; }
			/// <summary>
			/// Высота головки зуба втулки
			/// </summary>
			public DoubleUnitParameter HubToothAddendum_ha { get; set; }
			/// <summary>
			/// Высота впадины зуба втулки
			/// </summary>
			public DoubleUnitParameter HubToothDedendum { get; set; }
			/// <summary>
			/// Диаметр вершин зубчатого венца вала
			/// </summary>
			public DoubleUnitParameter ShaftTipDiameter_Da { get; set; }
			/// <summary>
			/// Диаметр впадин зубчатого венца вала
			/// </summary>
			public DoubleUnitParameter ShaftRootDiameter { get; set; }
			/// <summary>
			/// Диаметr вершин зубчаого венца втулки
			/// </summary>
			public DoubleUnitParameter HubTipDiameter_Da1 { get; set; }
			/// <summary>
			/// Диаметр впадин зубчатого венца втулки
			/// </summary>
			public DoubleUnitParameter HubRootDiameter { get; set; }
			/// <summary>
			/// Диаметр конца линии зубчатого венца втулки 
			/// </summary>
			public DoubleUnitParameter HubFilletStartDiameter { get; set; }
			/// <summary>
			/// Диаметр конца линии зубчатого венца вала
			/// </summary>
			public DoubleUnitParameter ShaftFilletStartDiameter { get; set; }

			/// <summary>
			/// Pitch, the two tooth heights and Shift have no table column; they come from formulas
			/// or from the user.
			/// </summary>
			public DoubleUnitParameter Pitch { get; set; }
			public DoubleUnitParameter HubToothHeight { get; set; }
			public DoubleUnitParameter ShaftToothHeight { get; set; }
			public DoubleUnitParameter Shift { get; set; }

			public string Name { get; private set; }
			public int MaxId { get; set; }
			/// <summary>
			/// The table is shared from StandardTables, and id indexes its rows.
			/// </summary>
			private double[,] _dimArray = StandardTables.Instance.OST100086;

			/// <summary>
			/// Builds the OST 1 00086 sizes for row id. The module, teeth number, pitch diameter,
			/// radii and all diameters come from table columns, with the root, fillet-start and hub
			/// columns picked by bottom type and centering. The base diameter, addenda, dedenda,
			/// heights, pitch and tooth thickness use formulas. User-fixed parameters are kept, and
			/// everything is written back at the end.
			/// </summary>
			public DimensionsOST100086(int id, CenteringType centering, InvoluteSplineBottom bottom, InvoluteGeometricProperties involute)
			{
				Unit assignUnit = StandardUnits.Length.Millimeter;

				// Column 0 gives the module, column 4 the teeth number and column 5 the pitch
				// diameter.
				Module_m = involute.Module.UseValue ? involute.Module : new DoubleParameter(_dimArray[id, 0]);
				TeethNumber_z = involute.TeethNumber.UseValue ? involute.TeethNumber : new DoubleParameter(_dimArray[id, 4]);
				PitchDiameter_d = involute.PitchDiameter.UseValue ? involute.PitchDiameter : new DoubleUnitParameter(_dimArray[id, 5], assignUnit);
				PressureAngle_a = involute.PressureAngle.UseValue ? involute.PressureAngle : new DoubleUnitParameter(30, StandardUnits.Angle.Degree);



				// db = d·cos α, with the angle read as degrees; d = 26 and α = 30° give about
				// 22.52 mm.
				BaseDiameter_db = involute.BaseCircleDiameter.UseValue ? involute.BaseCircleDiameter : new DoubleUnitParameter
					(BaseDiameter(PitchDiameter_d, PressureAngle_a), assignUnit);
				ShaftToothAddendum_ha = involute.ShaftAddendum.UseValue ? involute.ShaftAddendum : new DoubleUnitParameter
					(ShaftToothAddendum(Module_m), assignUnit);
				// The chamfer height and groove rounding always come from columns 3 and 2, with no
				// user override.
				ShaftChamferHeigh_hk = new DoubleUnitParameter(_dimArray[id, 3], assignUnit);
				GrooveRounding_r = new DoubleUnitParameter(_dimArray[id, 2], assignUnit);
				// Without a user value the shift is 0, which makes both the tooth thickness and
				// the groove width π·m/2, for example 3.142 mm for m = 2.
				Shift = involute.ProfileShift_xm.UseValue ? involute.ProfileShift_xm : new DoubleDefaultUnitParameter(0, assignUnit);
				NominalShaftToothThickness_S = involute.RangePitchToothThick.UseValue ? involute.RangePitchToothThick : ShaftToothThicknessCalc(PressureAngle_a, Shift, Module_m);
				NominalHubGrooveWidth = involute.RangePitchGrooveWidth.UseValue ? involute.RangePitchGrooveWidth : ShaftToothThicknessCalc(PressureAngle_a, Shift, Module_m);

				// A rounded bottom reads the shaft root diameter from column 6, a flat one from
				// column 7.
				if (bottom == InvoluteSplineBottom.Rounded)
				{
					ShaftRootDiameter = involute.ShaftRootDiameter.UseValue ? involute.ShaftRootDiameter :
						new DoubleUnitParameter(_dimArray[id, 6], assignUnit);
				}
				else
				{
					ShaftRootDiameter = involute.ShaftRootDiameter.UseValue ? involute.ShaftRootDiameter :
						new DoubleUnitParameter(_dimArray[id, 7], assignUnit);
				}

				ShaftFilletStartDiameter = involute.ShaftFilletStartDiameter.UseValue ? involute.ShaftFilletStartDiameter :
					new DoubleUnitParameter(_dimArray[id, 8], assignUnit);
				ShaftTipDiameter_Da = involute.ShaftTipDiameter.UseValue ? involute.ShaftTipDiameter :
					new DoubleUnitParameter(_dimArray[id, 9], assignUnit);

				HubTipDiameter_Da1 = involute.HubTipDiameter.UseValue ? involute.HubTipDiameter :
					new DoubleUnitParameter(_dimArray[id, 10], assignUnit);

				// Internal-diameter centering reads the hub fillet start and root from columns 11
				// and 12; any other centering reads columns 13 and 14.
				if (centering == CenteringType.InternalDiameter)
				{
					HubFilletStartDiameter = involute.HubFilletStartDiameter.UseValue ? involute.HubFilletStartDiameter :
						new DoubleUnitParameter(_dimArray[id, 11], assignUnit);
					HubRootDiameter = involute.HubRootDiameter.UseValue ? involute.HubRootDiameter :
						new DoubleUnitParameter(_dimArray[id, 12], assignUnit);
				}
				else
				{
					HubFilletStartDiameter = involute.HubFilletStartDiameter.UseValue ? involute.HubFilletStartDiameter :
						new DoubleUnitParameter(_dimArray[id, 13], assignUnit);
					HubRootDiameter = involute.HubRootDiameter.UseValue ? involute.HubRootDiameter :
						new DoubleUnitParameter(_dimArray[id, 14], assignUnit);
				}

				Pitch = involute.Pitch.UseValue ? involute.Pitch : new DoubleUnitParameter(PitchCalc(Module_m), assignUnit);
				HubToothAddendum_ha = involute.HubAddendum.UseValue ? involute.HubAddendum : new DoubleUnitParameter(HubToothAddendum(Module_m), assignUnit);
				HubToothDedendum = involute.HubDedendum.UseValue ? involute.HubDedendum : new DoubleUnitParameter(HubToothDedendumCalc(Module_m, centering), assignUnit);
				// Height is |a − b|/2, and the absolute value makes the argument order irrelevant:
				// 26 and 29 give 1.5 either way.
				HubToothHeight = involute.HubToothHeight.UseValue ? involute.HubToothHeight : new DoubleUnitParameter(ToothHeightCalc(HubTipDiameter_Da1, HubRootDiameter), assignUnit);
				ShaftToothAddendum_ha = involute.ShaftAddendum.UseValue ? involute.ShaftAddendum : new DoubleUnitParameter(ShaftToothAddendum(Module_m), assignUnit);
				// Shaft dedendum is 0.7·m for a flat bottom and 0.8·m otherwise, except that a
				// module of exactly 1 uses 0.95·m and 1·m.
				ShaftDedendum = involute.ShaftDedendum.UseValue ? involute.ShaftDedendum : new DoubleUnitParameter(ShaftDedendumCalc(Module_m, bottom), assignUnit);
				ShaftToothHeight = involute.ShaftToothHeight.UseValue ? involute.ShaftToothHeight : new DoubleUnitParameter(ToothHeightCalc(ShaftTipDiameter_Da, ShaftRootDiameter), assignUnit);

				// The name is d✕m✕z, for example 26✕2✕13.
				Name = SizeName(PitchDiameter_d, Module_m, TeethNumber_z, '✕');
				MaxId = GetMaxId();

				ShaftUtils.AssignStandardDimensions(involute.Module, Module_m);
				ShaftUtils.AssignStandardDimensions(involute.TeethNumber, TeethNumber_z);
				// RangeDiameter receives the pitch diameter, and later ShaftToothBottomDiameter
				// receives the shaft root diameter.
				ShaftUtils.AssignStandardDimensions(involute.RangeDiameter, PitchDiameter_d);
				ShaftUtils.AssignStandardDimensions(involute.PitchDiameter, PitchDiameter_d);
				ShaftUtils.AssignStandardDimensions(involute.PressureAngle, PressureAngle_a);
				ShaftUtils.AssignStandardDimensions(involute.BaseCircleDiameter, BaseDiameter_db);
				ShaftUtils.AssignStandardDimensions(involute.RangePitchToothThick, NominalShaftToothThickness_S);
				ShaftUtils.AssignStandardDimensions(involute.ShaftRootDiameter, ShaftRootDiameter);
				ShaftUtils.AssignStandardDimensions(involute.ShaftFilletStartDiameter, ShaftFilletStartDiameter);
				ShaftUtils.AssignStandardDimensions(involute.ShaftTipDiameter, ShaftTipDiameter_Da);
				ShaftUtils.AssignStandardDimensions(involute.HubTipDiameter, HubTipDiameter_Da1);
				ShaftUtils.AssignStandardDimensions(involute.HubFilletStartDiameter, HubFilletStartDiameter);
				ShaftUtils.AssignStandardDimensions(involute.HubRootDiameter, HubRootDiameter);
				ShaftUtils.AssignStandardDimensions(involute.Pitch, Pitch);
				ShaftUtils.AssignStandardDimensions(involute.HubDedendum, HubToothDedendum);
				ShaftUtils.AssignStandardDimensions(involute.HubAddendum, HubToothAddendum_ha);
				ShaftUtils.AssignStandardDimensions(involute.HubToothHeight, HubToothHeight);
				ShaftUtils.AssignStandardDimensions(involute.ShaftAddendum, ShaftToothAddendum_ha);
				ShaftUtils.AssignStandardDimensions(involute.ShaftDedendum, ShaftDedendum);
				ShaftUtils.AssignStandardDimensions(involute.ShaftToothHeight, ShaftToothHeight);
				ShaftUtils.AssignStandardDimensions(involute.ShaftToothBottomDiameter, ShaftRootDiameter);
				ShaftUtils.AssignStandardDimensions(involute.RangePitchGrooveWidth, NominalHubGrooveWidth);
				ShaftUtils.AssignStandardDimensions(involute.ProfileShift_xm, Shift);


			}
			private DoubleUnitParameter ShaftToothThicknessCalc(DoubleUnitParameter pressureAngle, DoubleUnitParameter shift_xm, DoubleParameter module)
			{
				// π·m/2 + 2·xm·tan α, with xm in millimetres; the same rule as in the GOST and DIN
				// classes.
				return new DoubleUnitParameter(module * Math.PI / 2 + 2 * shift_xm.In_mm() * Math.Tan(pressureAngle.In_Rad()), StandardUnits.Length.Millimeter);
			}
			private double ToothHeightCalc(double rootDiam, double tipDiam)
			{
				return Math.Abs(tipDiam - rootDiam) / 2;
			}
			private double PitchDiameter(double module, double teethNumber)
			{
				return module * teethNumber;
			}
			private double BaseDiameter(double pitchDiam, double pressureAngleDeg)
			{
				return pitchDiam * Math.Cos(pressureAngleDeg.DegreeToRadians());
			}
			private double NominalToothThickness(double module)
			{
				return Math.PI * 0.5 * module;
			}
			/// <summary>
			/// The module is compared by exact equality: only m == 1 uses 0.75·m, and any other
			/// value gets 0.5·m. The hub and dedendum helpers below follow the same pattern.
			/// </summary>
			private double ShaftToothAddendum(double module)
			{
				if (module == 1)
					return 0.75 * module;
				else
					return 0.5 * module;
			}
			private double ChamferHeight(double module)
			{
				return 0.1 * module;
			}
			private double ShaftDedendumCalc(double module, InvoluteSplineBottom involuteSplineBottom)
			{
				if (involuteSplineBottom == InvoluteSplineBottom.Flat)
					return ShaftDedendumCircle_hf(module);
				else
					return ShaftDedendumRounding_hf1(module);
			}
			private double ShaftDedendumCircle_hf(double module)
			{
				if (module == 1)
					return 0.95 * module;
				else
					return 0.7 * module;
			}
			private double ShaftDedendumRounding_hf1(double module)
			{
				if (module == 1)
					return 1 * module;
				else
					return 0.8 * module;
			}
			private double GrooveRounding(double module)
			{
				if (module == 1)
					return 0.36 * module;
				else
					return 0.56 * module;
			}
			private double HubToothAddendum(double module)
			{
				if (module == 1)
					return 0.75 * module;
				else
					return 0.5 * module;
			}
			/// <summary>
			/// Internal-diameter centering gives 0.5·m (0.75 for m = 1), any other centering 0.7·m
			/// (0.95 for m = 1).
			/// </summary>
			private double HubToothDedendumCalc(double module, CenteringType centering)
			{
				if (centering == CenteringType.InternalDiameter)
					return HubToothDedendumDCentering_df2(module);
				else
					return HubToothDedendumSCentering_df(module);
			}
			private double HubToothDedendumDCentering_df2(double module)
			{
				if (module == 1)
					return 0.75 * module;
				else
					return 0.5 * module;
			}
			private double HubToothDedendumSCentering_df(double module)
			{
				if (module == 1)
					return 0.95 * module;
				else
					return 0.7 * module;
			}
			/// <summary>
			/// (z + 1)·m, or (z + 1.5)·m when m is exactly 1, so z = 20 and m = 2 give 42.
			/// </summary>
			private double ShaftTipDiameter(double module, double teethNumber)
			{
				if (module == 1)
					return (teethNumber + 1.5) * module;
				else
					return (teethNumber + 1) * module;
			}
			private double ShaftRootDiameterValue(double module, double teethNumber, InvoluteSplineBottom involuteSplineBottom)
			{
				if (involuteSplineBottom == InvoluteSplineBottom.Flat)
					return ShaftRootDiameterCircle_Df(module, teethNumber);
				else
					return ShaftRootDiameterRounding_Df(module, teethNumber);
			}
			private double ShaftRootDiameterCircle_Df(double module, double teethNumber)
			{
				if (module == 1)
					return (teethNumber - 1.9) * module;
				else
					return (teethNumber - 1.4) * module;
			}
			private double ShaftRootDiameterRounding_Df(double module, double teethNumber)
			{
				if (module == 1)
					return module * (teethNumber - 2.1);
				else
					return (teethNumber - 1.6) * module;
			}
			private double HubRootDiameterValue(double module, double teethNumber, CenteringType centering)
			{
				if (centering == CenteringType.InternalDiameter)
					return HubRootDiameterDCentering_Df2(module, teethNumber);
				else
					return HubRootDiameterSCentering_Df1(module, teethNumber);
			}
			private double HubRootDiameterDCentering_Df2(double module, double teethNumber)
			{
				if (module == 1)
					return (teethNumber + 1.5) * module;
				else
					return (teethNumber + 1) * module;
			}
			/// <summary>
			/// (z + 1.9)·m, or (z + 1.4)·m when m is exactly 1.
			/// </summary>
			private double HubRootDiameterSCentering_Df1(double module, double teethNumber)
			{
				if (module == 1)
					return (teethNumber + 1.4) * module;
				else
					return (teethNumber + 1.9) * module;
			}
			/// <summary>
			/// (z − 1)·m, or (z − 1.5)·m when m is exactly 1, so z = 20 and m = 2 give 38.
			/// </summary>
			private double HubTipDiameter(double module, double teethNumber)
			{
				if (module == 1)
					return (teethNumber - 1.5) * module;
				else
					return (teethNumber - 1) * module;
			}
			private double HubFilletStartDiameterValue(double module, double teethNumber, CenteringType centering)
			{
				if (centering == CenteringType.InternalDiameter)
					return HubFilletStartDiameterWithD_dq2(module, teethNumber);
				else
					return HubFilletStartDiameterWithS_dq1(module, teethNumber);
			}
			private double HubFilletStartDiameterWithD_dq2(double module, double teethNumber)
			{
				if (module == 1)
					return (teethNumber + 1.35) * module;
				else
					return (teethNumber + 0.85) * module;
			}
			private double HubFilletStartDiameterWithS_dq1(double module, double teethNumber)
			{
				return (teethNumber + 1) * module;
			}
			private double ShaftilletStartDiameter(double module, double teethNumber)
			{
				if (module == 1)
					return (teethNumber - 1.5) * module;
				else
					return (teethNumber - 1) * module;
			}
			/// <summary>
			/// Pitch is π·m.
			/// </summary>
			private double PitchCalc(double module)
			{
				return module * Math.PI;
			}
			public int GetMaxId()
			{
				return _dimArray.GetLength(0) - 1;
			}
			/// <summary>
			/// Joins the pitch diameter, module and teeth number, for example 26✕2✕13, formatted
			/// with the current culture.
			/// </summary>
			public static string SizeName(double pitchDiam, double module, double teethNumber, char symbolX = '✕')
			{
				return Convert.ToString(pitchDiam) + symbolX + Convert.ToString(module) + symbolX + Convert.ToString(teethNumber);
			}
		}
		internal class DimensionsDIN5480
		{
			#region Properties
			/// <summary>
			/// Номинальный модуль, мм.
			/// </summary>
			public DoubleDefaultVarParameter Modulem { get; set; }
			/// <summary>
			/// Номинальный угол зацепления исходного контура, градусы (30, 37.5 и 45 градусов).
			/// </summary>
			public DoubleDefaultUnitParameter PressureAnglea { get; set; }
			/// <summary>
			/// Номинальный исходный окружной шаг, мм.
			/// </summary>
			public DoubleDefaultUnitParameter Pitchp { get; set; }
			/// <summary>
			/// Число зубьев, - .
			/// </summary>
			public DoubleDefaultVarParameter TeethNumberZ { get; set; }
			/// <summary>
			/// Номинальное осевое смещение, мм.
			/// </summary>
			public DoubleDefaultUnitParameter ProfileShiftxm { get; set; }
			/// <summary>
			/// Номинальный диаметр окружности качения (делительный), мм.
			/// </summary>
			public DoubleDefaultUnitParameter PitchDiameterd { get; set; }
			/// <summary>
			/// Номинальный диаметр основоной окружности, мм.
			/// </summary>
			public DoubleDefaultUnitParameter BaseDiameterdb { get; set; }
			/// <summary>
			/// Направляющий диаметр, мм.
			/// </summary>
			public DoubleDefaultUnitParameter RangeDiameterdB { get; set; }
			/// <summary>
			/// Номинальный диаметр вершин зубчатого профиля втулки, мм.
			/// </summary>
			public DoubleDefaultUnitParameter HubTothTipDiameterda2 { get; set; }
			/// <summary>
			/// Номинальный диаметр впадин зубчатого профиля втулки, мм.
			/// </summary>
			public DoubleDefaultUnitParameter HubToothRootDiameterdf2 { get; set; }
			/// <summary>
			/// Номинальный диаметр вершин зубчатого профеля вала, мм.	
			/// </summary>
			public DoubleDefaultUnitParameter ShaftTipDiameterda1 { get; set; }
			/// <summary>
			/// Номинальный диаметр впадин профеля вала, мм.
			/// </summary>
			public DoubleDefaultUnitParameter ShaftRootDiameterdf1 { get; set; }
			/// <summary>
			/// Номинальный диаметр конца зубчатого профеля втулки, мм.
			/// </summary>
			public DoubleDefaultUnitParameter HubEdgeToothPointDiameterdFf2 { get; set; }
			/// <summary>
			/// Номинальный диаметр конца зубчатого профеля вала, мм.
			/// </summary>
			public DoubleDefaultUnitParameter ShaftEdgeToothPointDiameterDFf1 { get; set; }
			/// <summary>
			/// Высота головки зуба вала, мм.
			/// </summary>
			public DoubleDefaultUnitParameter ShaftToothAddendum { get; set; }
			/// <summary>
			/// Высота ножки зуба вала, мм.
			/// </summary>
			public DoubleDefaultUnitParameter ShaftToothDedendum { get; set; }
			/// <summary>
			/// Высота зуба вала, мм.
			/// </summary>
			public DoubleDefaultUnitParameter ShaftToothHeight { get; set; }
			/// <summary>
			/// Высота головки зуба втулки, мм.
			/// </summary>
			public DoubleDefaultUnitParameter HubToothAddendum { get; set; }
			/// <summary>
			/// Высота ножки зуба втулки, мм.
			/// </summary>
			public DoubleDefaultUnitParameter HubToothDedendum { get; set; }
			/// <summary>
			/// Высота зуба втулки, мм.
			/// </summary>
			public DoubleDefaultUnitParameter HubToothHeight { get; set; }
			/// <summary>
			/// Номинальная ширина впадины, расчетный размер, мм.
			/// </summary>
			public DoubleDefaultUnitParameter HubGrooveWidth { get; set; }
			/// <summary>
			/// Номинальная толщина зуба, расчетный размер, мм.
			/// </summary>
			public DoubleDefaultUnitParameter ShaftToothThickness { get; set; }
			public string Name { get; private set; }
			public int Id { get; private set; }
			public int MaxId { get; private set; }
			/// <summary>
			/// The table is shared from StandardTables, and Id indexes its rows.
			/// </summary>
			private double[,] _dimArray = StandardTables.Instance.DIN5480;
			#endregion Properties
			/// <summary>
			/// Builds the DIN 5480 sizes for row id. The module, reference diameter, teeth number,
			/// shift and all tip, root and form diameters come from table columns. The base
			/// diameter, pitch and pitch diameter are computed, and the tooth heights derive from
			/// the diameters. Tooth thickness and groove width are always computed here, without a
			/// UseValue check.
			/// </summary>
			public DimensionsDIN5480(int id, InvoluteGeometricProperties involute)
			{
				Unit assignUnit = StandardUnits.Length.Millimeter;
				Id = id;
				//Обязательные параметры для ввода.
				Modulem = involute.Module.UseValue ? involute.Module : new DoubleDefaultVarParameter(_dimArray[Id, 0]);
				// Column 0 gives the module, column 1 the reference diameter and column 2 the
				// teeth number.
				TeethNumberZ = involute.TeethNumber.UseValue ? involute.TeethNumber : new DoubleDefaultVarParameter(_dimArray[Id, 2]);
				RangeDiameterdB = involute.RangeDiameter.UseValue ? involute.RangeDiameter : new DoubleDefaultUnitParameter(_dimArray[Id, 1], assignUnit);
				PressureAnglea = involute.PressureAngle.UseValue ? involute.PressureAngle : new DoubleDefaultUnitParameter(30, StandardUnits.Angle.Degree);
				//Опциональные расчеты
				BaseDiameterdb = involute.BaseCircleDiameter.UseValue ? involute.BaseCircleDiameter : BaseCircleDiameter_db(Modulem, TeethNumberZ, PressureAnglea);
				Pitchp = involute.Pitch.UseValue ? involute.Pitch : new DoubleDefaultUnitParameter(PitchCalc(Modulem), assignUnit);
				// The shift comes from column 5 and is stored in millimetres.
				ProfileShiftxm = involute.ProfileShift_xm.UseValue ? involute.ProfileShift_xm : new DoubleDefaultUnitParameter(_dimArray[Id, 5], assignUnit);
				// d = m·z, so m = 2 and z = 13 give 26 mm.
				PitchDiameterd = involute.PitchDiameter.UseValue ? involute.PitchDiameter : new DoubleDefaultUnitParameter(PitchDiameterCalc(Modulem, TeethNumberZ), assignUnit);

				// Hub tip comes from column 10, hub root from 7, shaft tip from 11 and shaft root
				// from 13; the form diameters come from 9 (hub) and 12 (shaft).
				HubTothTipDiameterda2 = involute.HubTipDiameter.UseValue ? involute.HubTipDiameter : new DoubleDefaultUnitParameter(_dimArray[Id, 10], assignUnit);
				HubToothRootDiameterdf2 = involute.HubRootDiameter.UseValue ? involute.HubRootDiameter : new DoubleDefaultUnitParameter(_dimArray[Id, 7], assignUnit);
				ShaftTipDiameterda1 = involute.ShaftTipDiameter.UseValue ? involute.ShaftTipDiameter : new DoubleDefaultUnitParameter(_dimArray[Id, 11], assignUnit);
				ShaftRootDiameterdf1 = involute.ShaftRootDiameter.UseValue ? involute.ShaftRootDiameter : new DoubleDefaultUnitParameter(_dimArray[Id, 13], assignUnit);
				HubEdgeToothPointDiameterdFf2 = involute.HubEdgeToothPointDiameter.UseValue ? involute.HubEdgeToothPointDiameter : new DoubleDefaultUnitParameter(_dimArray[Id, 9], assignUnit);
				ShaftEdgeToothPointDiameterDFf1 = involute.ShaftEdgeToothPointDiameter.UseValue ? involute.ShaftEdgeToothPointDiameter : new DoubleDefaultUnitParameter(_dimArray[Id, 12], assignUnit);
				// The shaft heights come from diameters: ha = (da1 − d)/2, hf = (d − df1)/2 and h
				// = (da1 − df1)/2. With d = 26, da1 = 29.6 and df1 = 25.4 they are 1.8, 0.3 and
				// 2.1.
				ShaftToothAddendum = involute.ShaftAddendum.UseValue ? involute.ShaftAddendum : new DoubleDefaultUnitParameter(ShaftAddendum(PitchDiameterd, ShaftTipDiameterda1), assignUnit);
				ShaftToothDedendum = involute.ShaftDedendum.UseValue ? involute.ShaftDedendum : new DoubleDefaultUnitParameter(ShafthDedendum(PitchDiameterd, ShaftRootDiameterdf1), assignUnit); 
				ShaftToothHeight = involute.ShaftToothHeight.UseValue ? involute.ShaftToothHeight : new DoubleDefaultUnitParameter(ShaftToohtHeight(ShaftRootDiameterdf1, ShaftTipDiameterda1), assignUnit);
				// The hub signs are reversed because the hub tip lies inside the pitch circle and
				// its root outside: Ha = (d − da2)/2, Hf = (df2 − d)/2 and H = (df2 − da2)/2.
				HubToothAddendum = involute.HubAddendum.UseValue ? involute.HubAddendum : new DoubleDefaultUnitParameter(HubAddendum(PitchDiameterd, HubTothTipDiameterda2), assignUnit);
				HubToothDedendum = involute.HubDedendum.UseValue ? involute.HubDedendum : new DoubleDefaultUnitParameter(HubDedendum(PitchDiameterd, HubToothRootDiameterdf2), assignUnit);
				HubToothHeight = involute.HubToothHeight.UseValue ? involute.HubToothHeight : new DoubleDefaultUnitParameter(HubToohtHeight(HubToothRootDiameterdf2, HubTothTipDiameterda2), assignUnit);
				// Both values use π·m/2 + 2·xm·tan α; with xm = 0 and m = 2 each is 3.142 mm.
				ShaftToothThickness = ShaftToothThicknessCalc(PressureAnglea, ProfileShiftxm, Modulem);
				HubGrooveWidth = ShaftToothThicknessCalc(PressureAnglea, ProfileShiftxm, Modulem);

				// The name is built from the base diameter, module and teeth number.
				Name = SizeName(BaseDiameterdb, Modulem, TeethNumberZ, '✕');
				MaxId = GetMaxId();

				ShaftUtils.AssignStandardDimensions(involute.Module, Modulem);
				ShaftUtils.AssignStandardDimensions(involute.TeethNumber, TeethNumberZ);
				ShaftUtils.AssignStandardDimensions(involute.RangeDiameter, RangeDiameterdB);
				ShaftUtils.AssignStandardDimensions(involute.PressureAngle, PressureAnglea);
				ShaftUtils.AssignStandardDimensions(involute.BaseCircleDiameter, BaseDiameterdb);
				ShaftUtils.AssignStandardDimensions(involute.Pitch, Pitchp);
				ShaftUtils.AssignStandardDimensions(involute.ProfileShift_xm, ProfileShiftxm);
				ShaftUtils.AssignStandardDimensions(involute.PitchDiameter, PitchDiameterd);
				ShaftUtils.AssignStandardDimensions(involute.HubTipDiameter, HubTothTipDiameterda2);
				ShaftUtils.AssignStandardDimensions(involute.HubRootDiameter, HubToothRootDiameterdf2);
				ShaftUtils.AssignStandardDimensions(involute.ShaftTipDiameter, ShaftTipDiameterda1);
				ShaftUtils.AssignStandardDimensions(involute.ShaftRootDiameter, ShaftRootDiameterdf1);
				ShaftUtils.AssignStandardDimensions(involute.HubEdgeToothPointDiameter, HubEdgeToothPointDiameterdFf2);
				ShaftUtils.AssignStandardDimensions(involute.ShaftEdgeToothPointDiameter, ShaftEdgeToothPointDiameterDFf1);
				// The fillet start diameters receive the edge-point diameters, and the clearance
				// and fillet radius get the fixed values 0 and 0.1 mm.
				ShaftUtils.AssignStandardDimensions(involute.ShaftFilletStartDiameter, ShaftEdgeToothPointDiameterDFf1);
				ShaftUtils.AssignStandardDimensions(involute.HubFilletStartDiameter, HubEdgeToothPointDiameterdFf2);
				ShaftUtils.AssignStandardDimensions(involute.ShaftAddendum, ShaftToothAddendum);
				ShaftUtils.AssignStandardDimensions(involute.ShaftDedendum, ShaftToothDedendum);
				ShaftUtils.AssignStandardDimensions(involute.ShaftToothHeight, ShaftToothHeight);
				ShaftUtils.AssignStandardDimensions(involute.HubAddendum, HubToothAddendum);
				ShaftUtils.AssignStandardDimensions(involute.HubDedendum, HubToothDedendum);
				ShaftUtils.AssignStandardDimensions(involute.HubToothHeight, HubToothHeight);
				ShaftUtils.AssignStandardDimensions(involute.RangePitchToothThick, ShaftToothThickness);
				ShaftUtils.AssignStandardDimensions(involute.RangePitchGrooveWidth, HubGrooveWidth);
				ShaftUtils.AssignStandardDimensions(involute.BottomClearance, new DoubleUnitParameter(0, assignUnit));
				ShaftUtils.AssignStandardDimensions(involute.FilletSurfaceRadii, new DoubleUnitParameter(0.1, assignUnit));
			}
			/// <summary>
			/// Вычисляет значение исходного шага.
			/// </summary>
			private double PitchCalc(double module)
			{
				return module * Math.PI;
			}
			/// <summary>
			/// Вычисляет значение толщины зуба вала по делительному диаметру.
			/// </summary>
			private DoubleDefaultUnitParameter ShaftToothThicknessCalc(DoubleDefaultUnitParameter pressureAngle, DoubleDefaultUnitParameter shift_xm, DoubleDefaultVarParameter module)
			{
				return new DoubleDefaultUnitParameter(module * Math.PI / 2 + 2 * shift_xm.In_mm() * Math.Tan(pressureAngle.In_Rad()), StandardUnits.Length.Millimeter);
			}
			/// <summary>
			/// Вычисляет значение номинального диаметра.
			/// </summary>
			public static DoubleDefaultUnitParameter BaseCircleDiameter_db(DoubleParameter involuteToothModul_m, DoubleParameter teethNumber_z, DoubleUnitParameter pressureAngle_a)
			{
				return new DoubleDefaultUnitParameter(involuteToothModul_m * teethNumber_z * Math.Cos(pressureAngle_a.In_Rad()), StandardUnits.Length.Millimeter);
			}
			/// <summary>
			/// Вычисляет значение исходного диаметра.
			/// </summary>
			private double PitchDiameterCalc(double module, double teethNumber)
			{
				return module * teethNumber;
			}
			/// <summary>
			/// Same result as BaseCircleDiameter_db, but it takes the angle in degrees and returns
			/// a plain double.
			/// </summary>
			private double BaseDiameterCalc(double module, double teethNumber, double pressureAngleDeg)
			{
				return module * teethNumber * Math.Cos(Utils.DegreeToRadians(pressureAngleDeg));
			}
			public static string SizeName(double baseDiam, double module, double teethNumber, char symbolX = '✕')
			{
				return Convert.ToString(baseDiam) + symbolX + Convert.ToString(module) + symbolX + Convert.ToString(teethNumber);
			}
			/// <summary>
			/// Вычисление высоты головки зуба вала.
			/// Для высоты головки зуба и ножки зуба используется старое выражение.
			/// </summary>
			/// <param name="pitchDiam">- Делительный диаметр</param>
			/// <param name="shaftTipDiam">- диаметр вершин заубчатого венца вала.</param>
			/// <returns></returns>
			private double ShaftAddendum(double pitchDiam, double shaftTipDiam)
			{
				return (shaftTipDiam - pitchDiam) / 2;
			}
			/// <summary>
			/// Вычисление высоты ножки зуба вала.
			/// </summary>
			/// <param name="pitchDiam">- Делительный диаметр</param>
			/// <param name="shaftRootDiam">- диаметр впадин зубчатого венца вала.</param>
			/// <returns></returns>
			private double ShafthDedendum(double pitchDiam, double shaftRootDiam)
			{
				return (pitchDiam - shaftRootDiam) / 2;
			}
			/// <summary>
			/// Вычисление высоты головки зуба втулки.
			/// </summary>
			/// <param name="pitchDiam">- Делительный диаметр</param>
			/// <param name="hubTipDiam">- Диаметр вершин зубчатого венца втулки.</param>
			/// <returns></returns>
			private double HubAddendum(double pitchDiam, double hubTipDiam)
			{
				return (pitchDiam - hubTipDiam) / 2;
			}
			/// <summary>
			/// Вычисление высоты ножки зуба втулки.
			/// </summary>
			/// <param name="pitchDiam">- Делительный диаметр</param>
			/// <param name="hubRootDiam">- Диаметр впадин зубчатого венца втулки.</param>
			/// <returns></returns>
			private double HubDedendum(double pitchDiam, double hubRootDiam)
			{
				return (hubRootDiam - pitchDiam) / 2;
			}
			/// <summary>
			/// Вычисление зуба вала
			/// </summary>
			/// <param name="toothRootDiam">- Диаметр впадин зубчатого венца вала </param>
			/// <param name="toothTipDiam">- Диаметр вершин заубчатого венца вала.</param>
			/// <returns></returns>
			private double ShaftToohtHeight(double toothRootDiam, double toothTipDiam)
			{
				return (toothTipDiam - toothRootDiam) / 2;
			}
			/// <summary>
			/// Вычисление высоты зуба втулки.
			/// </summary>
			/// <param name="toothRootDiam">- Диаметр впадин зубчатого венца вала</param>
			/// <param name="toothTipDiam">- Диаметр вершин заубчатого венца втулки.</param>
			/// <returns></returns>
			private double HubToohtHeight(double toothRootDiam, double toothTipDiam)
			{
				return (toothRootDiam - toothTipDiam) / 2;
			}
			public int GetMaxId()
			{
				return _dimArray.GetLength(0) - 1;
			}
		}
		/// <summary>
		/// Класс для работы с таблицами размеров ISO 4156. с 1-20 строку
		/// </summary>
		internal class DimensionsISO4156
		{
			/// <summary>
			/// Taken from the property set's shared FormulasISO416, so this class and the tolerance
			/// calculation read the same tables.
			/// </summary>
			private DimensionsISO4156.Formulas _formulas;
			/// <summary>
			/// Номинальный диаметр соединения.
			/// </summary>
			public DoubleUnitParameter PitchDiameterD { get; private set; }
			/// <summary>
			/// Диаметр концов зуба вала - определен профилем инструмента, не менее 0.83.
			/// </summary>
			public DoubleUnitParameter MaxFormDiameterShaft_DFe { get; private set; }
			/// <summary>
			/// Диаметр концов зуба втулки - определен профилем инструмента.
			/// 
			/// </summary>
			public DoubleUnitParameter MinFormDiameterHub_DFi { get; private set; }
			/// <summary>
			/// Номинальный диаметр :
			/// - свободно допуская либо боковой центровки соединения (46-52)
			/// - вал.
			/// </summary>
			public DoubleUnitParameter BaseDiameter_Db { get; private set; }
			/// <summary>
			/// Номинальный диаметр соединения, внешний(больший) диаметр вала.
			/// </summary>
			public DoubleUnitParameter MaxMajorDiameterShaft_Dee { get; private set; }
			/// <summary>
			/// Диаметр впадин втулки.
			/// </summary>
			public DoubleUnitParameter MinMajorDiameterHub_Dei { get; private set; }
			/// <summary>
			/// Вал - диаметр впадин.
			/// </summary>
			public DoubleUnitParameter MinMajorDiameterShaft_Die { get; private set; }
			/// <summary>
			/// Втулка - диаметр вершин (меньший диаметр). Задается предельной таблицей,
			/// может быть изменен заказчиком. 
			/// </summary>
			public DoubleUnitParameter MinDiameter_Dii { get; private set; }
			/// <summary>
			/// Расчетная ширина впадины зуба втулки по исходному цилиндру.
			/// </summary>
			public DoubleUnitParameter ToothGrooveWidth_Ev { get; private set; }
			/// <summary>
			/// Расчетная толщина зуба вала по исходному цилиндру.
			/// </summary>
			public DoubleUnitParameter ToothThickness_Sv { get; private set; }
			/// <summary>
			/// Число зубьев.
			/// </summary>
			public DoubleParameter TeethNumber_Z { get; private set; }
			/// <summary>
			/// Модуль m.
			/// </summary>
			public DoubleParameter ModuleM { get; private set; }
			/// <summary>
			/// Шаг p.
			/// </summary>
			public DoubleUnitParameter PitchP { get; private set; }
			/// <summary>
			/// Угол профиля альфа.
			/// </summary>
			public DoubleUnitParameter PressureAngle { get; private set; }
			/// <summary>
			/// Радиусы закругления.
			/// предполагаемые радиусы закругления ключа шлица для соответствующего профиля инструмента.
			/// </summary>
			public DoubleUnitParameter RootRadius { get; private set; }
			/// <summary>
			/// Зазор с
			/// </summary>
			public DoubleUnitParameter Clearance { get; private set; }
			/// <summary>
			/// Коэффицицент смещения.
			/// </summary>
			public DoubleDefaultUnitParameter ProfileShift { get; private set; }
			/// <summary>
			/// Высота зуба вала hα+hf_1
			/// </summary>
			public DoubleDefaultUnitParameter ShaftToothHeight { get; private set; }
			/// <summary>
			/// Высота головки зуба вала
			/// </summary>
			public DoubleDefaultUnitParameter ShaftAddendum { get; private set; }
			/// <summary>
			/// Высота ножки зуба вала(высота впадины зуба втулки)
			/// </summary>
			public DoubleDefaultUnitParameter ShaftDedendum { get; private set; }
			/// <summary>
			/// Высота зуба втулки hα+hf_2
			/// </summary>
			public DoubleDefaultUnitParameter HubToothHeight { get; private set; }
			/// <summary>
			/// Высота головки зуба втулки.
			/// </summary>
			public DoubleDefaultUnitParameter HubAddendum { get; private set; }
			/// <summary>
			/// Высота ножки зуба втулки(высота впадины зуба вала).
			/// </summary>
			public DoubleDefaultUnitParameter HubDedendum { get; private set; }
			public string Name { get; private set; }
			public int Id { get; private set; }
			public int MaxId { get; private set; }
			#region Methods
			/// <summary>
			/// Builds the ISO 4156 sizes for row id from the shared Formulas. Diameters, teeth
			/// number, module and angle come from table columns, with the Dei and Die columns
			/// picked by bottom type. Pitch, clearance, root radius, base diameter, basic tooth
			/// thickness and the hub form diameter use formulas, and the heights derive from the
			/// diameters. The constructor ends by recomputing the ISO tolerance set.
			/// </summary>
			public DimensionsISO4156(int id, InvoluteSplineBottom bottom, InvoluteGeometricProperties involute)
			{
				Unit assignUnit = StandardUnits.Length.Millimeter;
				Id = id;
				_formulas = involute.FormulasISO416;
				MaxFormDiameterShaft_DFe = involute.ShaftFilletStartDiameter.UseValue ? involute.ShaftFilletStartDiameter : _formulas.GetShaftFilletStartDiameter(id);
				MaxMajorDiameterShaft_Dee = involute.ShaftTipDiameter.UseValue ? involute.ShaftTipDiameter : _formulas.GetShaftTipDiameter(id);
				// A rounded bottom reads the rounded columns for the hub and shaft root diameters;
				// any other bottom reads the flat columns.
				if (bottom == InvoluteSplineBottom.Rounded)
				{
					MinMajorDiameterHub_Dei = involute.HubRootDiameter.UseValue ? involute.HubRootDiameter : _formulas.GetHubRootDiameterRounded(id);
					MinMajorDiameterShaft_Die = involute.ShaftRootDiameter.UseValue ? involute.ShaftRootDiameter : _formulas.GetShaftRootDiameterRounded(id);
				}// Округлый
				else
				{
					MinMajorDiameterShaft_Die = involute.ShaftRootDiameter.UseValue ? involute.ShaftRootDiameter : _formulas.GetShaftRootDiameterFlat(id);
					MinMajorDiameterHub_Dei = involute.HubRootDiameter.UseValue ? involute.HubRootDiameter : _formulas.GetHubRootDiameterFlat(id);
				}// Плоский
				MinDiameter_Dii = involute.HubTipDiameter.UseValue ? involute.HubTipDiameter : _formulas.GetHubTipDiameter(id);
				TeethNumber_Z = involute.TeethNumber.UseValue ? involute.TeethNumber : _formulas.GetTeethNumber(id);
				ModuleM = involute.Module.UseValue ? involute.Module : _formulas.GetModule(id);
				// Pitch diameter m·z uses the module and teeth number just chosen, user values
				// included.
				PitchDiameterD = involute.PitchDiameter.UseValue ? involute.PitchDiameter : _formulas.PichDiameterCalc(ModuleM, TeethNumber_Z);
				PitchP = involute.Pitch.UseValue ? involute.Pitch : _formulas.Pitch(ModuleM);
				PressureAngle = involute.PressureAngle.UseValue ? involute.PressureAngle : _formulas.GetPressureAngle(id);
				Clearance = involute.BottomClearance.UseValue ? involute.BottomClearance : _formulas.ClearanceC(ModuleM);
				// The root radius depends on the module and angle; RootRadiuspfi_pfe matches 30°
				// and 37.5° exactly.
				RootRadius = _formulas.RootRadiuspfi_pfe((double)ModuleM, (double)PressureAngle, bottom);
				BaseDiameter_Db = involute.BaseCircleDiameter.UseValue ? involute.BaseCircleDiameter : _formulas.BaseCircleDiameter_db(ModuleM, TeethNumber_Z, PressureAngle);
				// Groove width and tooth thickness both default to π·m/2 (1.571 mm for m = 1); no
				// profile shift enters here.
				ToothGrooveWidth_Ev = involute.RangePitchGrooveWidth.UseValue ? involute.RangePitchGrooveWidth : _formulas.BasicToothThickness(ModuleM);
				ToothThickness_Sv = involute.RangePitchToothThick.UseValue ? involute.RangePitchToothThick : _formulas.BasicToothThickness(ModuleM);
				// The hub form diameter is computed from bottom, angle, z, m and clearance instead
				// of read from its table column.
				MinFormDiameterHub_DFi = involute.HubFilletStartDiameter.UseValue ? involute.HubFilletStartDiameter : _formulas.HubFilletStartDiameter_DFi(bottom, PressureAngle, TeethNumber_Z, ModuleM, Clearance);
				// Shaft height is (Dee − Die)/2 and hub height is (Dei − Dii)/2; the addenda and
				// dedenda below are measured from the pitch diameter.
				ShaftToothHeight = _formulas.ShaftToohtHeightCalc(MinMajorDiameterShaft_Die, MaxMajorDiameterShaft_Dee);
				ShaftAddendum = _formulas.ShaftAddendumCalc(PitchDiameterD, MaxMajorDiameterShaft_Dee);
				ShaftDedendum = _formulas.ShafthDedendumCalc(PitchDiameterD, MinMajorDiameterShaft_Die);
				HubToothHeight = _formulas.HubToohtHeightCalc(MinMajorDiameterHub_Dei, MinDiameter_Dii);
				HubAddendum = _formulas.HubAddendumCalc(PitchDiameterD, MinDiameter_Dii);
				HubDedendum = _formulas.HubDedendumCalc(PitchDiameterD, MinMajorDiameterHub_Dei);
				RootRadius = new DoubleUnitParameter((double)_formulas.RootRadiuspfi_pfe((double)ModuleM, (double)PressureAngle, bottom), assignUnit);
				// Without a user value the profile shift is 0 mm.
				ProfileShift = involute.ProfileShift_xm.UseValue ? involute.ProfileShift_xm : new DoubleDefaultUnitParameter(0, assignUnit);

				// The name is z✕m✕α taken from the table row, not from user values.
				Name = _formulas.SizeName(id, '✕');
				MaxId = _formulas.GetMaxId();

				ShaftUtils.AssignStandardDimensions(involute.PitchDiameter, PitchDiameterD);
				// RangeDiameter takes the pitch diameter, ShaftToothBottomDiameter the shaft root
				// diameter, and the root radius is written into HubChamferOrRadiiOfToothEdge.
				ShaftUtils.AssignStandardDimensions(involute.RangeDiameter, PitchDiameterD);
				ShaftUtils.AssignStandardDimensions(involute.ShaftFilletStartDiameter, MaxFormDiameterShaft_DFe);
				ShaftUtils.AssignStandardDimensions(involute.HubFilletStartDiameter, MinFormDiameterHub_DFi);
				ShaftUtils.AssignStandardDimensions(involute.BaseCircleDiameter, BaseDiameter_Db);
				ShaftUtils.AssignStandardDimensions(involute.ShaftTipDiameter, MaxMajorDiameterShaft_Dee);
				ShaftUtils.AssignStandardDimensions(involute.HubRootDiameter, MinMajorDiameterHub_Dei);
				ShaftUtils.AssignStandardDimensions(involute.ShaftToothBottomDiameter, MinMajorDiameterShaft_Die);
				ShaftUtils.AssignStandardDimensions(involute.HubTipDiameter, MinDiameter_Dii);
				ShaftUtils.AssignStandardDimensions(involute.ShaftRootDiameter, MinMajorDiameterShaft_Die);
				ShaftUtils.AssignStandardDimensions(involute.HubDedendum, HubDedendum);
				ShaftUtils.AssignStandardDimensions(involute.HubAddendum, HubAddendum);
				ShaftUtils.AssignStandardDimensions(involute.HubToothHeight, HubToothHeight);
				ShaftUtils.AssignStandardDimensions(involute.ShaftDedendum, ShaftDedendum);
				ShaftUtils.AssignStandardDimensions(involute.ShaftAddendum, ShaftAddendum);
				ShaftUtils.AssignStandardDimensions(involute.ShaftToothHeight, ShaftToothHeight);
				ShaftUtils.AssignStandardDimensions(involute.TeethNumber, TeethNumber_Z);
				ShaftUtils.AssignStandardDimensions(involute.Module, ModuleM);
				ShaftUtils.AssignStandardDimensions(involute.Pitch, PitchP);
				ShaftUtils.AssignStandardDimensions(involute.BottomClearance, Clearance);
				ShaftUtils.AssignStandardDimensions(involute.HubChamferOrRadiiOfToothEdge, RootRadius);
				ShaftUtils.AssignStandardDimensions(involute.ProfileShift_xm, ProfileShift);
				ShaftUtils.AssignStandardDimensions(involute.RangePitchToothThick, ToothThickness_Sv);
				ShaftUtils.AssignStandardDimensions(involute.RangePitchGrooveWidth, ToothGrooveWidth_Ev);
				ShaftUtils.AssignStandardDimensions(involute.PressureAngle, PressureAngle);
				// Runs last so that the tolerance calculation sees the parameters written above;
				// it returns at once unless ISO 4156 is selected.
				involute.ToleranceISO4156.SetDefaultValues(involute);
			}
			#endregion Methods
			/// <summary>
			/// Column indices into the ISO dimension table, plus the formulas shared by
			/// DimensionsISO4156 and the tolerance calculation. Every getter wraps one table cell
			/// in a parameter with its unit, and an id outside the table rows makes the array
			/// indexer throw.
			/// </summary>
			internal class Formulas
			{
				#region Fields
				/// <summary>
				/// Column map of the ISO dimension table used by the getters below.
				/// </summary>
				int ModuleColumnIndex = 0;
				int PressureAngleColumnIndex = 1;
				int ToothThicknessColumnIndex = 2;
				int TeethNumberColumnIndex = 3;
				int BaseDiameterColumnIndex = 5;
				int HubRootDiameterRoundedColumnIndex = 6;
				int HubRootDiameterFlatColumnIndex = 7;
				int HubFilletStartDiameterColumnIndex = 8;
				int HubTipDiameterColumnIndex = 9;
				int ShaftTipDiameterColumnIndex = 14;
				int ShaftFilletStartDiameterColumnIndex = 15;
				int ShaftRootDiameterRoundedColumnIndex = 16;
				int ShaftRootDiameterFlatColumnIndex = 17;
				//Нужны для расчета FundamentalDevHub(выводили из таблицы 5, теперь подтаблица к 1 формуле fe)
				internal readonly double[,] FundamentalDevTable = StandardTables.Instance.ISO4156_1Table5;
				//Таблица Fr для формулы Fv(подтаблица формулы 1).
				internal readonly double[,] DevAlowance = StandardTables.Instance.ISO4156Deviations;
				/// <summary>
				/// Таблица 1 из ГОСТ
				/// </summary>
				internal readonly double[,] Dimensions = StandardTables.Instance.ISO4156;
				#endregion Fields
				#region Methods
				/// <summary>
				/// Для модуля.
				/// </summary>
				/// <param name="id"> id = 1 .. 66.</param>
				/// <returns></returns>
				public DoubleParameter GetModule(int id)
				{
					return new DoubleParameter(Dimensions[id, ModuleColumnIndex]);
				}
				public DoubleUnitParameter GetPressureAngle(int id)
				{
					return new DoubleUnitParameter(Dimensions[id, PressureAngleColumnIndex], StandardUnits.Angle.Degree);
				}
				public DoubleUnitParameter GetToothThickness(int id)
				{
					return new DoubleUnitParameter(Dimensions[id, ToothThicknessColumnIndex], StandardUnits.Length.Millimeter);
				}
				public DoubleParameter GetTeethNumber(int id)
				{
					return new DoubleParameter(Dimensions[id, TeethNumberColumnIndex]);
				}
				public DoubleUnitParameter GetBaseDiameter(int id)
				{
					return new DoubleUnitParameter(Dimensions[id, BaseDiameterColumnIndex], StandardUnits.Length.Millimeter);
				} // Db - номинальный диаметр

				public DoubleUnitParameter GetHubRootDiameterRounded(int id)
				{
					return new DoubleUnitParameter(Dimensions[id, HubRootDiameterRoundedColumnIndex], StandardUnits.Length.Millimeter);
				}// Dei, закругленный инструмент
				public DoubleUnitParameter GetHubRootDiameterFlat(int id)
				{
					return new DoubleUnitParameter(Dimensions[id, HubRootDiameterFlatColumnIndex], StandardUnits.Length.Millimeter);
				}// Dei, плоский инструмент
				public DoubleUnitParameter GetHubFilletStartDiameter(int id)
				{
					return new DoubleUnitParameter(Dimensions[id, HubFilletStartDiameterColumnIndex], StandardUnits.Length.Millimeter);
				}// DFi
				public DoubleUnitParameter GetHubTipDiameter(int id)
				{
					return new DoubleUnitParameter(Dimensions[id, HubTipDiameterColumnIndex], StandardUnits.Length.Millimeter);
				}// Dii
				public DoubleUnitParameter GetShaftTipDiameter(int id)
				{
					return new DoubleUnitParameter(Dimensions[id, ShaftTipDiameterColumnIndex], StandardUnits.Length.Millimeter);
				}// Dee
				public DoubleUnitParameter GetShaftFilletStartDiameter(int id)
				{
					return new DoubleUnitParameter(Dimensions[id, ShaftFilletStartDiameterColumnIndex], StandardUnits.Length.Millimeter);
				}// DFe
				public DoubleUnitParameter GetShaftRootDiameterRounded(int id)
				{
					return new DoubleUnitParameter(Dimensions[id, ShaftRootDiameterRoundedColumnIndex], StandardUnits.Length.Millimeter);
				}
				public DoubleUnitParameter GetShaftRootDiameterFlat(int id)
				{
					return new DoubleUnitParameter(Dimensions[id, ShaftRootDiameterFlatColumnIndex], StandardUnits.Length.Millimeter);
				}
				/// <summary>
				/// Flat bottom gives m·(z + 1) + 2c. Rounded bottom gives the same up to 30°, m·(z
				/// + 0.9) + 2c strictly between 30° and 45°, and m·(z + 0.8) + 2c from 45° on.
				/// Example: m = 2, z = 20 and c = 0.2 give 42.4 flat and 42.2 at 37.5°. Any other
				/// bottom value gives 0.
				/// </summary>
				public DoubleUnitParameter HubFilletStartDiameter_DFi(InvoluteSplineBottom bottom, DoubleUnitParameter pressureAngle, DoubleParameter teethNumber, DoubleParameter module, DoubleUnitParameter clearance)
				{
					var value = 0.0;
					switch (bottom)
					{
						case InvoluteSplineBottom.Flat:
							value = module * (teethNumber + 1) + 2 * clearance.In_mm();
							break;
						case InvoluteSplineBottom.Rounded:
							var degreeAngel = pressureAngle.In_deg();
							if (degreeAngel > 30 && degreeAngel < 45)
								value = module * (teethNumber + 0.9) + 2 * clearance.In_mm();
							else if (degreeAngel <= 30)
								value = module * (teethNumber + 1) + 2 * clearance.In_mm();
							else if (degreeAngel >= 45)
								value = module * (teethNumber + 0.8) + 2 * clearance.In_mm();
							break;
						default:
							break;
					}
					return new DoubleUnitParameter(value, StandardUnits.Length.Millimeter);
				}
				/// <summary>
				/// The row index is z − 6, so teeth numbers start at 6. The column is a module band
				/// times 5 plus a class offset (Four 1, Five 2, Six 3, Seven 4, others 0). Example:
				/// z = 20, m = 2 and class Six read cell [14, 38]. A module outside (0, 10] stays
				/// in band 0. The cell is in micrometres and is returned in millimetres.
				/// </summary>
				public double LambdaFrTable_mm(double module, double teethNumber, InvTolClassISO4156 tClass)
				{
					int toleranceNumberTable = (int)teethNumber - 6;

					int lambdaPricesRow = 0;

					if (module > 0 && module <= 0.375)
						lambdaPricesRow = 0;
					else if (module > 0.375 && module <= 0.625)
						lambdaPricesRow = 5;
					else if (module > 0.625 && module <= 0.875)
						lambdaPricesRow = 10;
					else if (module > 0.875 && module <= 1.125)
						lambdaPricesRow = 15;
					else if (module > 1.125 && module <= 1.375)
						lambdaPricesRow = 20;
					else if (module > 1.375 && module <= 1.625)
						lambdaPricesRow = 25;
					else if (module > 1.625 && module <= 1.875)
						lambdaPricesRow = 30;
					else if (module > 1.875 && module <= 2.25)
						lambdaPricesRow = 35;
					else if (module > 2.25 && module <= 2.75)
						lambdaPricesRow = 40;
					else if (module > 2.75 && module <= 3.5)
						lambdaPricesRow = 45;
					else if (module > 3.5 && module <= 4.5)
						lambdaPricesRow = 50;
					else if (module > 4.5 && module <= 5.5)
						lambdaPricesRow = 55;
					else if (module > 5.5 && module <= 7)
						lambdaPricesRow = 60;
					else if (module > 7 && module <= 9)
						lambdaPricesRow = 65;
					else if (module > 9 && module <= 10)
						lambdaPricesRow = 70;


					if (tClass is InvTolClassISO4156.Four)
						lambdaPricesRow++;
					else if (tClass is InvTolClassISO4156.Five)
						lambdaPricesRow = lambdaPricesRow + 2;
					else if (tClass is InvTolClassISO4156.Six)
						lambdaPricesRow = lambdaPricesRow + 3;
					else if (tClass is InvTolClassISO4156.Seven)
						lambdaPricesRow = lambdaPricesRow + 4;

					return StandardUnits.Length.Micrometer.ConvertTo(StandardUnits.Length.Millimeter, DevAlowance[toleranceNumberTable, lambdaPricesRow]);
				}
				/// <summary>
				/// Finds the table row whose interval (column 0, column 1] holds the pitch
				/// diameter; if the loop ends without a match, RowIndex is the last row. The
				/// returned deviation is added to the nominal by MaxEffectiveToothThick_mm.
				/// </summary>
				public double FundamDevCalc(double totalTolerance, double pitchDiam, ShaftToleranceISO4156 toleranceOption)
				{
					var calcSum = 0.0;

					var RowIndex = 0;
					var ColumnIndex = 0;

					for (int i = 0, PricesRows = FundamentalDevTable.GetLength(0); i < PricesRows; i++)
					{

						RowIndex = i;

						if ((pitchDiam > FundamentalDevTable[RowIndex, 0] && pitchDiam <= FundamentalDevTable[RowIndex, 1]) || pitchDiam > FundamentalDevTable[PricesRows - 1, 1])
							break;
					}

					// js gives half the total tolerance and k the whole total tolerance, with no
					// table lookup. d, e, f and h read columns 2 to 5 of the row found above and
					// convert the table's micrometres to millimetres. Any other option returns 0.
					if (toleranceOption == ShaftToleranceISO4156.js)
					{
						calcSum = totalTolerance / 2;
					}
					else if (toleranceOption == ShaftToleranceISO4156.k)
					{
						calcSum = totalTolerance;
					}
					else if (toleranceOption == ShaftToleranceISO4156.d)
					{
						ColumnIndex = 2;

						calcSum = FundamentalDevTable[RowIndex, ColumnIndex];
						calcSum = StandardUnits.Length.Micrometer.ConvertTo(StandardUnits.Length.Millimeter, calcSum);
					}
					else if (toleranceOption == ShaftToleranceISO4156.e)
					{
						ColumnIndex = 3;

						calcSum = FundamentalDevTable[RowIndex, ColumnIndex];
						calcSum = StandardUnits.Length.Micrometer.ConvertTo(StandardUnits.Length.Millimeter, calcSum);
					}
					else if (toleranceOption == ShaftToleranceISO4156.f)
					{
						ColumnIndex = 4;

						calcSum = FundamentalDevTable[RowIndex, ColumnIndex];
						calcSum = StandardUnits.Length.Micrometer.ConvertTo(StandardUnits.Length.Millimeter, calcSum);
					}
					else if (toleranceOption == ShaftToleranceISO4156.h)
					{
						ColumnIndex = 5;

						calcSum = FundamentalDevTable[RowIndex, ColumnIndex];
						calcSum = StandardUnits.Length.Micrometer.ConvertTo(StandardUnits.Length.Millimeter, calcSum);
					}

					return calcSum;
				}
				/// <summary>
				/// Расчет общего допуска
				/// </summary>
				/// <param name="invClass"></param>
				/// <param name="toothThick"></param>
				/// <param name="pitchDiam"></param>
				/// <returns></returns>
				public double TotalTolerance_mm(InvTolClassISO4156 invClass, double toothThick, double pitchDiam)
				{
					// total = K·(φd + 4·φs) µm, with K = 10, 16, 25 and 40 for classes Four to
					// Seven, φs = 0.45·∛s + 0.001·s, and φd = 0.45·∛d + 0.001·d up to 500 mm or
					// 0.004·d + 2.1 above that. Example: class Five, s = 1.571 and d = 20 give φs
					// ≈ 0.525, φd ≈ 1.242 and a total of about 53.4 µm = 0.053 mm. An unlisted
					// class gives 0, and d ≤ 0 leaves φd at 0.
					double total = 0.0;
					double Prezy = 0.0;
					double shirinaZubaInstrum = 0.45 * Math.Pow(toothThick, 1.0 / 3.0) + 0.001 * toothThick;
					//pitchDiam - исходный диаметр
					if (pitchDiam > 0 && pitchDiam <= 500)
					{
						Prezy = 0.45 * Math.Pow(pitchDiam, 1.0 / 3.0) + 0.001 * pitchDiam;
					}
					else if (pitchDiam > 500)
						Prezy = 0.004 * pitchDiam + 2.1;


					if (invClass is InvTolClassISO4156.Four)
						total = 10 * Prezy + 40 * shirinaZubaInstrum;
					else if (invClass is InvTolClassISO4156.Five)
						total = 16 * Prezy + 64 * shirinaZubaInstrum;
					else if (invClass is InvTolClassISO4156.Six)
						total = 25 * Prezy + 100 * shirinaZubaInstrum;
					else if (invClass is InvTolClassISO4156.Seven)
						total = 40 * Prezy + 160 * shirinaZubaInstrum;

					total = StandardUnits.Length.Micrometer.ConvertTo(StandardUnits.Length.Millimeter, total);
					return total;
				}
				/// <summary>
				/// The total tolerance is computed first, then the fundamental deviation for the
				/// shaft field; js and k scale this total, while d, e, f and h read the table
				/// instead.
				/// </summary>
				public double FundamentalDeviation_es(InvTolClassISO4156 invClass, ShaftToleranceISO4156 shaftTolerance, double pitchDiameter, double nominalToothThick)
				{
					double del_Effect_Max = TotalTolerance_mm(invClass, nominalToothThick, pitchDiameter);
					return FundamDevCalc(del_Effect_Max, pitchDiameter, shaftTolerance);
				}
				/// <summary>
				/// Выбор толщины эффективного зуба.
				/// </summary>
				/// <param name="lambda">λ</param>
				/// <param name="totalTolerance">Величина общего допуска.</param>
				/// <param name="pitchDiam">Делительный диаметр.</param>
				/// <param name="nominalToothThick">Номинальное значение толшины зуба.</param>
				/// <param name="shaftTolerance">Вид хода отклонений.</param>
				/// <returns></returns>
				public (double min, double max) SetShaftToothThickEffective_mm(double lambda, double totalTolerance, double pitchDiam, double nominalToothThick, ShaftToleranceISO4156 shaftTolerance)
				{
					// Returns (Svmax − λ, Svmax), where Svmax is the nominal raised by the
					// fundamental deviation.
					var svmax = MaxEffectiveToothThick_mm(totalTolerance, pitchDiam, nominalToothThick, shaftTolerance);
					return (MinEffectiveToothThick_mm(svmax, lambda), svmax);
				}
				/// <summary>
				/// Минимальная толщина для эффективного зуба.
				/// </summary>
				/// <param name="Svmax"> Максимальная эффективная толщина эффективного зуба</param>
				/// <param name="lambda">λ</param>
				/// <returns></returns>
				public double MinEffectiveToothThick_mm(double Svmax, double lambda)
				{
					return Svmax - lambda;
					//Так как заранее определяется расчетный размер зуба
				}
				/// <summary>
				/// Максимальная эффективная толщина зуба.
				/// </summary>
				/// <param name="totalTolerance">Величина общего допуска.</param>
				/// <param name="nominalToothThick">Номинальная толщина зуба.</param>
				/// <param name="shaftTolerance">Выбор отклонения.</param>
				/// <returns></returns>
				public double MaxEffectiveToothThick_mm(double totalTolerance, double pitchDiam, double nominalToothThick, ShaftToleranceISO4156 shaftTolerance)
				{
					// Svmax = nominal + fundamental deviation; for example k with a total
					// tolerance of 0.027 gives 1.571 + 0.027 = 1.598.
					return nominalToothThick + FundamDevCalc(totalTolerance, pitchDiam, shaftTolerance);
				}

				/// <summary>
				/// Граничный размер вала.
				/// </summary>
				/// <param name="Svmax"></param>
				/// <param name="lambda">λ</param>
				/// <param name="totalTol">T</param>
				/// <returns></returns>
				public (double min, double max) SetShaftToothThickActual(double Svmax, double lambda, double totalTol)
				{
					// Returns (Svmax − total, Svmax − λ), so the actual range lies at least λ
					// below the effective maximum.
					var maxTh = MaxCurrentToothThick(Svmax, lambda);
					return (MinCurrentToothThick(Svmax, totalTol), maxTh);
				}
				/// <summary>
				/// Вычисляет расчетный размер максимальной толщины зуба вала.
				/// </summary>
				/// <param name="Svmax">Максимальная фактическая толщина зуба</param>
				/// <returns></returns>
				public double MaxCurrentToothThick(double Svmax, double lambda)
				{
					return Svmax - lambda;
					//Так как заранее определяется расчетный размер зуба
				}
				/// <summary>
				/// Вычисляет расчетный размер минимальной толщины зуба вала.
				/// </summary>
				/// <param name="Svmax">Максимальная фактическая толщина зуба.</param>
				/// <param name="totalTolerance">Общий допуск.</param>
				/// <returns></returns>
				public double MinCurrentToothThick(double Svmax, double totalTolerance)
				{
					return Svmax - totalTolerance;
					//Так как заранее определяется расчетный размер зуба
				}
				/// <summary>
				/// Метод для расчета общего допуска F_alpha. Согласно таблицы ГОСТа.
				/// </summary>
				public double TotalTolerance(double module, double teethNumber, InvTolClassISO4156 invClass)
				{
					// d is m·z here, so m = 1, z = 20 and class Five reproduce the 0.053 mm of the
					// TotalTolerance_mm example.
					double total = 0.0;
					double de2 = module * teethNumber;
					// Sv is the basic tooth thickness π·m/2. Apart from taking d = m·z and Sv from
					// the module, this method follows the same scheme as TotalTolerance_mm.
					double Sv = Math.PI / 2 * module;
					double PreZyab = 0.0;
					double shirinaZubaInstr = 0.45 * Math.Pow(Sv, 1.0 / 3.0) + 0.001 * Sv;

					if (de2 > 0 && de2 <= 500)
						PreZyab = 0.45 * Math.Pow(de2, 1.0 / 3.0) + 0.001 * de2;
					else if (de2 > 500)
						PreZyab = 0.004 * de2 + 2.1;


					if (invClass is InvTolClassISO4156.Four)
						total = 10 * PreZyab + 40 * shirinaZubaInstr;
					else if (invClass is InvTolClassISO4156.Five)
						total = 16 * PreZyab + 64 * shirinaZubaInstr;
					else if (invClass is InvTolClassISO4156.Six)
						total = 25 * PreZyab + 100 * shirinaZubaInstr;
					else if (invClass is InvTolClassISO4156.Seven)
						total = 40 * PreZyab + 160 * shirinaZubaInstr;

					total = StandardUnits.Length.Micrometer.ConvertTo(StandardUnits.Length.Millimeter, total);
					return total;
				}
				/// <summary>
				/// Метод расчета допуска отдельного t(α)(Copypaste из формул ГОСТ)
				/// </summary>
				/// <param name="total">Общий допуск</param>
				/// <param name="lambda">Λ</param>
				/// <returns></returns>
				public double Tolerance_T(double total, double lambda)
				{
					// T = total − λ, for example 0.053 − 0.010 = 0.043.
					return total - lambda;
				}
				/// <summary>
				/// Фактический граничный размер втулки.
				/// </summary>
				/// <param name="totalTol">Tα</param>
				/// <param name="lambda">Λ</param>
				/// <param name="Evmin">E(v)min</param>
				/// <returns></returns>
				public (double min, double max) SetHubGrooveWidthActual(double totalTol, double lambda, double Evmin)
				{
					// Returns (Evmin + λ, Evmin + T), rounded to three decimals.
					var minTh = MinCurrentGroovehWidth(lambda, Evmin);
					var maxTh = MaxCurrentGrooveWidth(totalTol, Evmin);
					return (Math.Round(minTh, 3), Math.Round(maxTh, 3));
				}
				/// <summary>
				/// Расчетный размер минимальной ширины впадины втулки.
				/// </summary>
				/// <param name="lambda">Λ</param>
				/// <param name="Evmin">E(v)min</param>
				/// <returns></returns>
				public double MinCurrentGroovehWidth(double lambda, double Evmin)
				{
					return Evmin + lambda;
				}
				/// <summary>
				/// Расчетный размер максимальной ширины паза втулки.
				/// </summary>
				/// <param name="totalTol">T</param>
				/// <param name="Evmin">E(v)min</param>
				/// <returns></returns>
				public double MaxCurrentGrooveWidth(double totalTol, double Evmin)
				{
					return totalTol + Evmin;
				}
				//Формулы
				public DoubleUnitParameter Pitch(double module)
				{
					return new DoubleUnitParameter((double)module * Math.PI, StandardUnits.Length.Millimeter);
				}
				public DoubleUnitParameter PichDiameterCalc(DoubleParameter module, DoubleParameter teethNumber)
				{
					return new DoubleUnitParameter((double)module.Value * (double)teethNumber.Value, StandardUnits.Length.Millimeter);
				}
				public DoubleUnitParameter ClearanceC(DoubleParameter module)
				{
					// c = 0.1·m.
					return new DoubleUnitParameter((double)module * 0.1, StandardUnits.Length.Millimeter);
				}
				/// <summary>
				/// The angle is compared by exact equality: 30° gives 0.2·m for a flat bottom or
				/// 0.4·m otherwise, 37.5° gives 0.3·m, and every other value, not only 45°, gives
				/// 0.25·m. Example: m = 2 at 30° with a flat bottom gives 0.4 mm.
				/// </summary>
				public DoubleUnitParameter RootRadiuspfi_pfe(double module, double pressureAngle, InvoluteSplineBottom bottom)
				{
					Unit assignUnit = StandardUnits.Length.Millimeter;

					if (pressureAngle == 30)
					{
						if (bottom == InvoluteSplineBottom.Flat)
						{
							return new DoubleUnitParameter(0.2 * module, assignUnit);
						}
						// Плоский
						else
						{
							return new DoubleUnitParameter(0.4 * module, assignUnit);
						} // Округлый
					}
					else if (pressureAngle == 37.5)
					{
						return new DoubleUnitParameter(0.3 * module, assignUnit);
					}
					else// pressureAngle == 45
					{
						return new DoubleUnitParameter(0.25 * module, assignUnit);
					}
				}
				/// <summary>
				/// Диаметр основой окружности.
				/// </summary>
				public DoubleDefaultUnitParameter BaseCircleDiameter_db(DoubleParameter involuteToothModul_m, DoubleParameter teethNumber_z, DoubleUnitParameter pressureAngle_a)
				{
					return new DoubleDefaultUnitParameter(involuteToothModul_m * teethNumber_z * Math.Cos(pressureAngle_a.In_Rad()), StandardUnits.Length.Millimeter);
				}

				#endregion Methods
				public string SizeName(int id, char symbolX = '✕')
				{
					// The format is z✕m✕α with the values read straight from the row, for example
					// 20✕1✕30; string.Format uses the current culture.
					return string.Format("{0}{1}{2}{3}{4}", GetTeethNumber(id).Value, symbolX, GetModule(id).Value, symbolX, GetPressureAngle(id).Value);
				}
				public int GetMaxId()
				{
					return Dimensions.GetLength(0) - 1;
				}
				public DoubleUnitParameter BasicToothThickness(DoubleParameter module)
				{
					// π·m/2, so m = 1 gives 1.571 mm.
					return new DoubleUnitParameter(0.5 * module.Value * Math.PI, StandardUnits.Length.Millimeter);
				}
				public DoubleDefaultUnitParameter ShaftAddendumCalc(DoubleUnitParameter pitchDiam, DoubleUnitParameter shaftTipDiam)
				{
					// The result is in the pitch diameter's unit, and the tip diameter is
					// converted into it first; d = 20 and Dee = 21 mm give 0.5.
					var unit = pitchDiam.Unit;
					var tipDiamUnit = shaftTipDiam.Unit;
					return new DoubleDefaultUnitParameter((tipDiamUnit.ConvertTo(unit, shaftTipDiam.Value) - pitchDiam.Value) / 2, unit);
				}
				public DoubleDefaultUnitParameter ShafthDedendumCalc(DoubleUnitParameter pitchDiam, DoubleUnitParameter shaftRootDiam)
				{
					// (d − Die)/2 in the pitch diameter's unit.
					var unit = pitchDiam.Unit;
					var rootDiamUnit = shaftRootDiam.Unit;
					return new DoubleDefaultUnitParameter((pitchDiam.Value - rootDiamUnit.ConvertTo(unit, shaftRootDiam.Value)) / 2, unit);
				}
				public DoubleDefaultUnitParameter HubAddendumCalc(DoubleUnitParameter pitchDiam, DoubleUnitParameter hubTipDiam)
				{
					// (d − Dii)/2, positive because the hub tip lies inside the pitch circle.
					var unit = pitchDiam.Unit;
					var tipDiamUnit = hubTipDiam.Unit;
					return new DoubleDefaultUnitParameter((pitchDiam.Value - tipDiamUnit.ConvertTo(unit, hubTipDiam.Value)) / 2, unit);
				}
				public DoubleDefaultUnitParameter HubDedendumCalc(DoubleUnitParameter pitchDiam, DoubleUnitParameter hubRootDiam)
				{
					// (Dei − d)/2 in the pitch diameter's unit.
					var unit = pitchDiam.Unit;
					var rootDiamUnit = hubRootDiam.Unit;
					return new DoubleDefaultUnitParameter((rootDiamUnit.ConvertTo(unit, hubRootDiam.Value) - pitchDiam.Value) / 2, unit);
				}
				public DoubleDefaultUnitParameter ShaftToohtHeightCalc(DoubleUnitParameter toothRootDiam, DoubleUnitParameter toothTipDiam)
				{
					// (tip − root)/2 in the tip diameter's unit.
					var unit = toothTipDiam.Unit;
					var rootDiamUnit = toothRootDiam.Unit;
					return new DoubleDefaultUnitParameter((toothTipDiam.Value - rootDiamUnit.ConvertTo(unit, toothRootDiam.Value)) / 2, unit);
				}
				public DoubleDefaultUnitParameter HubToohtHeightCalc(DoubleUnitParameter toothRootDiam, DoubleUnitParameter toothTipDiam)
				{
					// (root − tip)/2 in the root diameter's unit, since the hub root is the larger
					// diameter.
					var unit = toothRootDiam.Unit;
					var tipDiamUnit = toothTipDiam.Unit;
					return new DoubleDefaultUnitParameter((toothRootDiam.Value - tipDiamUnit.ConvertTo(unit, toothTipDiam.Value)) / 2, unit);
				}


				#region MinMaxHelper
				/// <summary>
				/// Максимальный фактический граничный размер паза при установке.
				/// </summary>
				/// <param name="toleranceT">T</param>
				/// <param name="Evmin">E(v)min</param>
				/// <returns></returns>
				public (double min, double max) SetHubGrooveWidthEffective(double toleranceT, double Evmin)
				{
					// Returns (Evmin, T + Evmin), rounded to three decimals.
					var maxTh = MaxEffectiveGrooveWidth(toleranceT, Evmin);
					return (Math.Round(MinEffectiveGrooveWidth(Evmin), 3), Math.Round(maxTh, 3));
				}
				/// <summary>
				/// Максимальная ширина паза втулки при установке.
				/// </summary>
				/// <param name="tolerance">T</param>
				/// <param name="Evmin">E(v)min</param>
				/// <returns></returns>
				public double MaxEffectiveGrooveWidth(double tolerance, double Evmin)
				{
					return tolerance + Evmin;
				}
				/// <summary>
				/// Минимальная ширина паза втулки при установке.
				/// </summary>
				/// <param name="Evmin">E(v)min</param>
				/// <returns></returns>
				public double MinEffectiveGrooveWidth(double Evmin)
				{
					return Evmin;
				}
				#endregion MinMaxHelper
			}
		}

		#endregion GOSTDimensions

		/// <summary>
		/// Collects the report values for one part of the joint. The constructor reads the property
		/// set and the tolerance set of the selected standard. The dqz, dra and drb helpers take
		/// the hub value when entityNumber is Hub and the shaft value otherwise. Values set with a
		/// nominal of −1 are the ones this constructor does not compute.
		/// </summary>
		internal class DrawingReportData
        {
			/// <summary>
			/// Обозначение
			/// </summary>
			public string Designation { get; private set; }
			/// <summary>
			/// Номинальное значение для числа зубьев.
			/// </summary>
			public SplineReportValue TeethNumber { get; private set; }
			/// <summary>
			/// Номинальное значение для модуля зацепления.
			/// </summary>
			public SplineReportValue Module { get; private set; }
			/// <summary>
			/// Номинальное значение для угла профиля шлиц.
			/// </summary>
			public SplineReportValue PressureAngle { get; private set; }
			/// <summary>
			/// Номинальное значение для шага.
			/// </summary>
			public SplineReportValue Pitch { get; private set; }
			/// <summary>
			/// Номинальное значение для диаметра окружности качения.
			/// </summary>
			public SplineReportValue PitchDiameter { get; private set; }
			/// <summary>
			/// Номинальное значение для диаметра основной окружности.
			/// </summary>
			public SplineReportValue BaseDiameter { get; private set; }

			//Значения с допусками.
			/// <summary>
			/// Отклонения значения вала/втулки по наружному диаметру
			/// </summary>
			public TolerancedReportValue MajorDiameter { get; private set; }
            /// <summary>
            /// Отклонения значения вала/втулки по внутреннему диаметру
            /// </summary>
            public TolerancedReportValue MinorDiameter { get; private set; }
            /// <summary>
            /// Отклонения значения вала/втулки по номинальной толщине зуба вала.
            /// </summary>
            public TolerancedReportValue ToothOrSpaceThick { get; private set; }
            /// <summary>
            /// Отклонения значения вала/втулки по размеру измеряемому шариками/роликами.
            /// </summary>
            public TolerancedReportValue MeasureBtwBallsOrPins { get; private set; }
            /// <summary>
            /// Номинальное значение для размера по профильному контролю зубьев
            /// </summary>
            public SplineReportValue TeethNumberByChordMeasure { get; private set; }
			/// <summary>
			/// Отклонение значения вала/втулки для размера по профильному контролю зубьев
			/// </summary>
			public TolerancedReportValue MeasureOnToothChord { get; private set; }
			/// <summary>
			/// Номинальное значение для контрольней расстояния между роликами/шарами по среднему углу между ролями или шарами.
			/// </summary>
			public SplineReportValue DeviationFactor { get; private set; }
			/// <summary>
			/// Номинальное значение для диаметра измерительного шарика.
			/// </summary>
			public SplineReportValue MeasureBallDiameter { get; private set; }
			/// <summary>
			/// Отклонения значения вала/втулки для накопленной погрешности шага окружности качения.
			/// </summary>
			public TolerancedReportValue TotalPitchDeviation { get; private set; }
			/// <summary>
			/// Отклонения значения вала/втулки для общего допуска на отклонения профиля зубьев.
			/// </summary>
			public TolerancedReportValue TotalProfileDeviation { get; private set; }
			/// <summary>
			/// Отклонения значения вала/втулки для отклонения направления зуба.
			/// </summary>
			public TolerancedReportValue DeviationAllowance { get; private set; }
			/// <summary>
			/// Отклонения значения вала/втулки для смещения исходного контура.
			/// </summary>
			public TolerancedReportValue ProfilShift { get; private set; }
			/// <summary>
			/// Only the four standards are handled; any other Standard leaves every property null.
			/// </summary>
			public DrawingReportData(InvoluteGeometricProperties involute, JointPart entityNumber)
            {
				switch (involute.Standard)
				{
					case InvoluteSplineStandard.GOST6033:
						{
							// The inspection row is looked up by nominal reference diameter and
							// module, and its fields supply the measurement values below.
							double nominal_rangeDiameter = involute.RangeDiameter.In_mm();
							double nominal_module = involute.Module.In_mm();
							SplineInspectionGOST6033Row row2 = StandardTables.Instance.GOST6033Inspection.FindRow(nominal_rangeDiameter, nominal_module);

							var unit = StandardUnits.Length.Millimeter;

							var toleranceGost6033 = involute.ToleranceGOST6033;

							Module = new SplineReportValue()
							{
								Nominal = nominal_module,
								Unit = unit.ShortName
							};
							ProfilShift = new TolerancedReportValue()
							{
								Nominal = toleranceGost6033.ProfileShift.Nominal.In_mm(),
								UpperDev = toleranceGost6033.ProfileShift.UpperDev.In_mm(),
								LowerDev = toleranceGost6033.ProfileShift.LowerDev.In_mm(),
								Tolerance = toleranceGost6033.ProfileShift.Name,
								Unit = unit.ShortName
							};
							TeethNumber = new SplineReportValue()
							{
								Nominal = (double)involute.TeethNumber,
							};
							PressureAngle = new SplineReportValue()
							{
								Nominal = involute.PressureAngle.In_deg(),
								Unit = StandardUnits.Angle.Degree.ShortName
							};
							Pitch = new SplineReportValue()
							{
								Nominal = involute.Pitch.In_mm(),
								Unit = unit.ShortName
							};
							PitchDiameter = new SplineReportValue()
							{
								Nominal = involute.PitchDiameter.In_mm(),
								Unit = unit.ShortName
							};
							BaseDiameter = new SplineReportValue()
							{
								Nominal = involute.BaseCircleDiameter.In_mm(),
								Unit = unit.ShortName
							};
							// The major diameter pairs the shaft tip with the hub root; the minor
							// diameter below pairs the shaft root with the hub tip.
							ParameterTolerances majotDiameterAB = dqz(toleranceGost6033.ShaftTipDiam, toleranceGost6033.HubRootDiam, entityNumber);
							// dra picks the shaft or the hub designation string for the value in
							// the same way.
							dra(
								SplineReportDesignations.da,
								SplineReportDesignations.Df,
								entityNumber
							);
							MajorDiameter = new TolerancedReportValue()
							{
								Nominal = majotDiameterAB.Nominal.In_mm(),
								UpperDev = majotDiameterAB.UpperDev.In_mm(),
								LowerDev = majotDiameterAB.LowerDev.In_mm(),
								Tolerance = majotDiameterAB.Name,
								Unit = unit.ShortName
							};
							ParameterTolerances minorDiameterRow2 = dqz(toleranceGost6033.ShaftRootDiam, toleranceGost6033.HubTipDiam, entityNumber);
							dra(
								SplineReportDesignations.df,
								SplineReportDesignations.Da,
								entityNumber
							);
							MinorDiameter = new TolerancedReportValue()
							{
								Nominal = minorDiameterRow2.Nominal.In_mm(),
								UpperDev = minorDiameterRow2.UpperDev.In_mm(),
								LowerDev = minorDiameterRow2.LowerDev.In_mm(),
								Unit = unit.ShortName,
								Tolerance = minorDiameterRow2.Name
							};
							// Tooth thickness for the shaft, groove width for the hub.
							ParameterTolerances shaftHubRow = dqz(toleranceGost6033.ShaftToothThick, toleranceGost6033.HubToothWidth, entityNumber);
							dra(
								SplineReportDesignations.s,
								SplineReportDesignations.e,
								entityNumber
								);
							ToothOrSpaceThick = new TolerancedReportValue()
							{
								Nominal = shaftHubRow.Nominal.In_mm(),
								UpperDev = shaftHubRow.UpperDev.In_mm(),
								LowerDev = shaftHubRow.LowerDev.In_mm(),
								Tolerance = shaftHubRow.Name,
								Unit = unit.ShortName
							};
							dra(
								SplineReportDesignations.Ma,
								SplineReportDesignations.Mi,
								entityNumber
							);
                            // The ball or pin measure is shaft Ma or hub Mi from the inspection
                            // row.
                            double measureRow2_Ma_Mi = drb(row2.ShaftMeasureMa, row2.HubMeasureMi, entityNumber);

                            MeasureBtwBallsOrPins = new TolerancedReportValue()
							{
								Nominal = measureRow2_Ma_Mi,
								Unit = unit.ShortName
							};
							// TeethNumberByChordMeasure is declared as SplineReportValue, so
							// assigning a TolerancedReportValue here compiles only because that
							// type derives from it.
							TeethNumberByChordMeasure = new TolerancedReportValue()
							{
								Nominal = row2.MeasureTeethNumberk,
								Unit = string.Empty
							};
                            double measureRow3_Ma_Mi = row2.MeasureW;

                            MeasureOnToothChord = new TolerancedReportValue()
							{
								Nominal = measureRow3_Ma_Mi,
								Unit = unit.ShortName
							};
							dra(
								SplineReportDesignations.Ka,
								SplineReportDesignations.Ki,
								entityNumber
							);
                            // Factor Ka or Ki and the ball diameter come from the same row, again
                            // picked by part.
                            double factor_Ka_InKi = drb(row2.FactorKa, row2.FactorKi, entityNumber);

                            DeviationFactor = new SplineReportValue()
							{
								Nominal = factor_Ka_InKi,
								Unit = unit.ShortName
							};
                            double ball_ma_mi = drb(row2.BallDmShaft, row2.BallDmHub, entityNumber);

                            MeasureBallDiameter = new SplineReportValue()
							{
								Nominal = ball_ma_mi,
								Unit = unit.ShortName
							};

							// These three values get −1 in this branch.
							TotalPitchDeviation = new TolerancedReportValue()
							{
								Nominal = -1,
								Unit = unit.ShortName
							};
							TotalProfileDeviation = new TolerancedReportValue()
							{
								Nominal = -1,
								Unit = unit.ShortName
							};
							DeviationAllowance = new TolerancedReportValue()
							{
								Nominal = -1,
								Unit = unit.ShortName
							};
							break;
						}
					case InvoluteSplineStandard.OST1_00086:
						{
							// OST has no inspection table here: the measurement values set below
							// are −1, and TeethNumberByChordMeasure and MeasureOnToothChord stay
							// null.
							var pobarachki = involute.ToleranceOST;

							var unit = StandardUnits.Length.Millimeter;

							Module = new SplineReportValue()
							{
								Nominal = (double)involute.Module,
								Unit = unit.ShortName
							};
							ProfilShift = new TolerancedReportValue()
							{
								Nominal = pobarachki.ProfileShift.Nominal.In_mm(),
								UpperDev = pobarachki.ProfileShift.UpperDev.In_mm(),
								LowerDev = pobarachki.ProfileShift.LowerDev.In_mm(),
								Tolerance = pobarachki.ProfileShift.Name,
								Unit = unit.ShortName
							};
							TeethNumber = new SplineReportValue()
							{
								Nominal = (double)involute.TeethNumber,
							};
							PressureAngle = new SplineReportValue()
							{
								Nominal = involute.PressureAngle.In_deg(),
								Unit = StandardUnits.Angle.Degree.ShortName
							};
							Pitch = new SplineReportValue()
							{
								Nominal = involute.Pitch.In_mm(),
								Unit = unit.ShortName
							};
							PitchDiameter = new SplineReportValue()
							{
								Nominal = involute.PitchDiameter.In_mm(),
								Unit = unit.ShortName
							};
							BaseDiameter = new SplineReportValue()
							{
								Nominal = involute.BaseCircleDiameter.In_mm(),
								Unit = unit.ShortName
							};
							// Unlike the GOST branch, no tolerance name is set on the values in
							// this branch.
							ParameterTolerances majotDiameterAB = dqz(pobarachki.ShaftTipDiam, pobarachki.HubRootDiam, entityNumber);
							dra(
								SplineReportDesignations.Da,
								SplineReportDesignations.Df,
								entityNumber
							);
							MajorDiameter = new TolerancedReportValue()
							{
								Nominal = majotDiameterAB.Nominal.In_mm(),
								UpperDev = majotDiameterAB.UpperDev.In_mm(),
								LowerDev = majotDiameterAB.LowerDev.In_mm(),
								Unit = unit.ShortName
							};
							ParameterTolerances minorDiameterRow2 = dqz(pobarachki.ShaftRootDiam, pobarachki.HubTipDiam, entityNumber);
							dra(
								SplineReportDesignations.df,
								SplineReportDesignations.Da1,
								entityNumber
							);
							MinorDiameter = new TolerancedReportValue()
							{
								Nominal = minorDiameterRow2.Nominal.In_mm(),
								UpperDev = minorDiameterRow2.UpperDev.In_mm(),
								LowerDev = minorDiameterRow2.LowerDev.In_mm(),
								Unit = unit.ShortName,
								
							};
							ParameterTolerances shaftHubRow = dqz(pobarachki.ShaftToothThick, pobarachki.HubToothWidth, entityNumber);
							dra(
								SplineReportDesignations.S,
								SplineReportDesignations.S,
								entityNumber
								);
							ToothOrSpaceThick = new TolerancedReportValue()
							{
								Nominal = shaftHubRow.Nominal.In_mm(),
								UpperDev = shaftHubRow.UpperDev.In_mm(),
								LowerDev = shaftHubRow.LowerDev.In_mm(),
								Unit = unit.ShortName,
								
							};
							dra(
								SplineReportDesignations.Ma,
								SplineReportDesignations.Mi,
								entityNumber
								);
							MeasureBtwBallsOrPins = new TolerancedReportValue()
							{
								Nominal = -1,
								Unit = unit.ShortName,
								
							};
							dra(
								SplineReportDesignations.Ka,
								SplineReportDesignations.Ki,
								entityNumber
							);
							DeviationFactor = new TolerancedReportValue()
							{
								Nominal = -1,
								Unit = unit.ShortName,

							};
							MeasureBallDiameter = new SplineReportValue()
							{
								Nominal = -1,
								Unit = unit.ShortName,

							};

							TotalPitchDeviation = new TolerancedReportValue()
							{
								Nominal = -1,
								Unit = unit.ShortName,

							};
							TotalProfileDeviation = new TolerancedReportValue()
							{
								Nominal = -1,
								Unit = unit.ShortName,
							};
							DeviationAllowance = new TolerancedReportValue()
							{
								Nominal = -1,
								Unit = unit.ShortName,

							};
							break;
						}
					case InvoluteSplineStandard.DIN5480:
						{
							// The inspection row is found by reference diameter, module and teeth
							// number.
							var nominal_rangeDiameter = involute.RangeDiameter.In_mm();
							var nominal_module = involute.Module.In_mm();
							var teethNumber_z = involute.TeethNumber;
							var pobarachki = involute.ToleranceDIN5480;
							SplineInspectionDIN5480Row din5480Inspection_row2 = StandardTables.Instance.DIN5480Inspection.FindRow(nominal_rangeDiameter, nominal_module, teethNumber_z);

							var unit = StandardUnits.Length.Millimeter;

							Module = new SplineReportValue()
							{
								Nominal = nominal_module,
								Unit = unit.ShortName
							};
							// The chord measure is first taken from shaft M1 or hub M2.
							double measureRow2_m1_m2 = drb(din5480Inspection_row2.ShaftMeasureM1, din5480Inspection_row2.HubMeasureM2, entityNumber);
							MeasureOnToothChord = new TolerancedReportValue()
							{
								Nominal = measureRow2_m1_m2,
								Unit = unit.ShortName
							};
							dra(
								SplineReportDesignations.x1m,
								SplineReportDesignations.x2m,
								entityNumber
							);
							ProfilShift = new TolerancedReportValue()
							{
								Nominal = pobarachki.ProfileShift.Nominal.In_mm(),
								UpperDev = pobarachki.ProfileShift.UpperDev.In_mm(),
								LowerDev = pobarachki.ProfileShift.LowerDev.In_mm(),
								Tolerance = pobarachki.ProfileShift.Name,
								Unit = unit.ShortName
							};
							TeethNumber = new SplineReportValue()
							{
								Nominal = (double)involute.TeethNumber,
							};
							PressureAngle = new SplineReportValue()
							{
								Nominal = involute.PressureAngle.In_deg(),
								Unit = StandardUnits.Angle.Degree.ShortName
							};
							Pitch = new SplineReportValue()
							{
								Nominal = involute.Pitch.In_mm(),
								Unit = unit.ShortName
							};
							PitchDiameter = new SplineReportValue()
							{
								Nominal = involute.PitchDiameter.In_mm(),
								Unit = unit.ShortName
							};
							BaseDiameter = new SplineReportValue()
							{
								Nominal = involute.BaseCircleDiameter.In_mm(),
								Unit = unit.ShortName
							};
							TeethNumberByChordMeasure = new SplineReportValue()
							{
								Nominal = din5480Inspection_row2.MeasureTeethNumberk,
								Unit = string.Empty
							};
							// This assignment replaces the value set from M1 or M2 above, so the
							// report carries the chord measure W.
							MeasureOnToothChord = new TolerancedReportValue()
							{
								Nominal = din5480Inspection_row2.MeasureW,
								Unit = unit.ShortName
							};
							ParameterTolerances majotDiameterAB = dqz(pobarachki.ShaftTipDiam, pobarachki.HubRootDiam, entityNumber);
							dra(
								SplineReportDesignations.da1,
								SplineReportDesignations.df2,
								entityNumber
							);
							MajorDiameter = new TolerancedReportValue()
							{
								Nominal = majotDiameterAB.Nominal.In_mm(),
								UpperDev = majotDiameterAB.UpperDev.In_mm(),
								LowerDev = majotDiameterAB.LowerDev.In_mm(),
								Unit = unit.ShortName
							};
							ParameterTolerances minorDiameterRow2 = dqz(pobarachki.ShaftRootDiam, pobarachki.HubTipDiam, entityNumber);
							dra(
								SplineReportDesignations.df1,
								SplineReportDesignations.da2,
								entityNumber
							);
							MinorDiameter = new TolerancedReportValue()
							{
								Nominal = minorDiameterRow2.Nominal.In_mm(),
								UpperDev = minorDiameterRow2.UpperDev.In_mm(),
								LowerDev = minorDiameterRow2.LowerDev.In_mm(),
								Unit = unit.ShortName,
							};
							ParameterTolerances shaftHubRow = dqz(pobarachki.ShaftToothThick, pobarachki.HubToothWidth, entityNumber);
							ToothOrSpaceThick = new TolerancedReportValue()
							{
								Nominal = shaftHubRow.Nominal.In_mm(),
								UpperDev = shaftHubRow.UpperDev.In_mm(),
								LowerDev = shaftHubRow.LowerDev.In_mm(),
								Unit = unit.ShortName
							};

                            // The ball measure and, below, the deviation factor both take the
                            // shaft M1 or hub M2 value.
                            double measureRow2_Ma_Mi = drb(din5480Inspection_row2.ShaftMeasureM1, din5480Inspection_row2.HubMeasureM2, entityNumber);
                            dra(
								SplineReportDesignations.Ma,
								SplineReportDesignations.Mi,
								entityNumber
							);
                            MeasureBtwBallsOrPins = new TolerancedReportValue()
							{
								Nominal = measureRow2_Ma_Mi,
								Unit = unit.ShortName,
							};
                            double factor = drb(din5480Inspection_row2.ShaftMeasureM1, din5480Inspection_row2.HubMeasureM2, entityNumber);
                            dra(
								SplineReportDesignations.M1,
								SplineReportDesignations.M2,
								entityNumber
							);
                            DeviationFactor = new SplineReportValue()
							{
								Nominal = factor,
								Unit = unit.ShortName,
							};
                            double ball = drb(din5480Inspection_row2.BallDmShaft, din5480Inspection_row2.BallDmHub, entityNumber);
                            MeasureBallDiameter = new SplineReportValue()
							{
								Nominal = ball,
								Unit = unit.ShortName,
							};
							TeethNumberByChordMeasure = new SplineReportValue()
							{
								Nominal = din5480Inspection_row2.MeasureTeethNumberk,
								Unit = string.Empty
							};

							TotalPitchDeviation = new TolerancedReportValue()
							{
								Nominal = -1,
								Unit = unit.ShortName
							};
							TotalProfileDeviation = new TolerancedReportValue()
							{
								Nominal = -1,
								Unit = unit.ShortName
							};
							DeviationAllowance = new TolerancedReportValue()
							{
								Nominal = -1,
								Unit = unit.ShortName
							};
							break;
						}
					case InvoluteSplineStandard.ISO4156:
						{
							// Two inspection tables, one for the hub and one for the shaft, are
							// searched by angle, module and teeth number; both rows are looked up
							// whichever part is reported.
							var pobarachki = involute.ToleranceISO4156;
							double nominal_module = involute.Module.In_mm();
							double nominal_pressureAngle = involute.PressureAngle.In_deg();
							var teethNumber_z = involute.TeethNumber;
							var ball_row2Hub_measure = StandardTables.Instance.ISO4156BallMeasure_Hub;
							var ball_row2Shaft_measure = StandardTables.Instance.ISO4156BallMeasure_Shaft;
							SplineInspectionISO4156BallMeasure_HubRow hub_row2 = ball_row2Hub_measure.FindRow(nominal_pressureAngle, nominal_module, teethNumber_z);
							SplineInspectionISO4156BallMeasure_ShaftRow shaft_row2 = ball_row2Shaft_measure.FindRow(nominal_pressureAngle, nominal_module, teethNumber_z);

							var unit = StandardUnits.Length.Millimeter;

							Module = new SplineReportValue()
							{
								Nominal = involute.Module.In_mm(),
								Unit = unit.ShortName
							};
							dra(
								SplineReportDesignations.x1m,
								SplineReportDesignations.x2m,
								entityNumber
							);
							ProfilShift = new TolerancedReportValue()
							{
								Nominal = pobarachki.ProfileShift.Nominal.In_mm(),
								UpperDev = pobarachki.ProfileShift.UpperDev.In_mm(),
								LowerDev = pobarachki.ProfileShift.LowerDev.In_mm(),
								Tolerance = pobarachki.ProfileShift.Name,
								Unit = unit.ShortName
							};
							TeethNumber = new SplineReportValue()
							{
								Nominal = (double)involute.TeethNumber,
							};
							PressureAngle = new SplineReportValue()
							{
								Nominal = involute.PressureAngle.In_deg(),
								Unit = StandardUnits.Angle.Degree.ShortName
							};
							Pitch = new SplineReportValue()
							{
								Nominal = involute.Pitch.In_mm(),
								Unit = unit.ShortName
							};
							PitchDiameter = new SplineReportValue()
							{
								Nominal = involute.PitchDiameter.In_mm(),
								Unit = unit.ShortName
							};
							BaseDiameter = new SplineReportValue()
							{
								Nominal = involute.BaseCircleDiameter.In_mm(),
								Unit = unit.ShortName
							};
							ParameterTolerances majotDiameterAB = dqz(pobarachki.ShaftTipDiam, pobarachki.HubRootDiam, entityNumber);
							dra(
								SplineReportDesignations.Dee,
								SplineReportDesignations.Dii,
								entityNumber
							);
							MajorDiameter = new TolerancedReportValue()
							{
								Nominal = majotDiameterAB.Nominal.In_mm(),
								UpperDev = majotDiameterAB.UpperDev.In_mm(),
								LowerDev = majotDiameterAB.LowerDev.In_mm(),
								Unit = unit.ShortName
							};
							ParameterTolerances minorDiameterRow2 = dqz(pobarachki.ShaftRootDiam, pobarachki.HubTipDiam, entityNumber);
							dra(
								SplineReportDesignations.DFe,
								SplineReportDesignations.DFi,
								entityNumber
							);
							MinorDiameter = new TolerancedReportValue()
							{
								Nominal = minorDiameterRow2.Nominal.In_mm(),
								UpperDev = minorDiameterRow2.UpperDev.In_mm(),
								LowerDev = minorDiameterRow2.LowerDev.In_mm(),
								Unit = unit.ShortName,
							};
							ParameterTolerances shaftHubRow = dqz(pobarachki.ShaftToothThick, pobarachki.HubToothWidth, entityNumber);
							dra(
								SplineReportDesignations.S,
								SplineReportDesignations.E,
								entityNumber
							);
							ToothOrSpaceThick = new TolerancedReportValue()
							{
								Nominal = shaftHubRow.Nominal.In_mm(),
								UpperDev = shaftHubRow.UpperDev.In_mm(),
								LowerDev = shaftHubRow.LowerDev.In_mm(),
								Unit = unit.ShortName
							};
							dra(
								SplineReportDesignations.MRe,
								SplineReportDesignations.MRi,
								entityNumber
							);
							// Only the limits are reported, taken from the ball measure columns
							// for IsoTolerance; the nominal is −1.
							MeasureBtwBallsOrPins = new TolerancedReportValue()
							{
								UpperDev = dqx(involute.IsoTolerance, hub_row2, shaft_row2, entityNumber),
								LowerDev = dqy(involute.IsoTolerance, hub_row2, shaft_row2, entityNumber),
								Nominal = -1,
								Unit = unit.ShortName,
							};
                            // Factor Ke or Ki and ball diameter DRe or DRi come from the shaft or
                            // hub row.
                            double factor = drb(shaft_row2.FactorKe, hub_row2.FactorKi, entityNumber);
                            dra(
								SplineReportDesignations.Ke,
								SplineReportDesignations.Ki,
								entityNumber
							);
                            DeviationFactor = new SplineReportValue()
							{
								Nominal = factor,
								Unit = unit.ShortName,
							};
							dra(
								SplineReportDesignations.DRe,
								SplineReportDesignations.DRi,
								entityNumber
							);
                            double ball = drb(shaft_row2.BallDre, hub_row2.BallDri, entityNumber);
                            MeasureBallDiameter = new SplineReportValue()
							{
								Nominal = ball,
								Unit = unit.ShortName,
							};

							TotalPitchDeviation = new TolerancedReportValue()
							{
								Nominal = -1,
								Unit = unit.ShortName
							};
							TotalProfileDeviation = new TolerancedReportValue()
							{
								Nominal = -1,
								Unit = unit.ShortName
							};
							DeviationAllowance = new TolerancedReportValue()
							{
								Nominal = -1,
								Unit = unit.ShortName,
							};
							break;
						}
				}
			}
            #region LocalMethods
			/// <summary>
			/// Returns the maximum ball measure for ISO classes 4 to 7, from the hub row (H
			/// columns) when entityNumber is Hub and from the shaft row (h columns) otherwise; any
			/// other class gives −1.
			/// </summary>
			internal static double dqx(IsoSplineTolerance tol, SplineInspectionISO4156BallMeasure_HubRow hubRow, SplineInspectionISO4156BallMeasure_ShaftRow shaftRow, JointPart entityNumber)
			{
				switch (tol)
				{
					case IsoSplineTolerance.Forth:
						return entityNumber == JointPart.Hub ? hubRow.BallMeasure_H4max : shaftRow.BallMeasure_h4max;
					case IsoSplineTolerance.Fifth:
						return entityNumber == JointPart.Hub ? hubRow.BallMeasure_H5max : shaftRow.BallMeasure_h5max;
					case IsoSplineTolerance.Sixth:
						return entityNumber == JointPart.Hub ? hubRow.BallMeasure_H6max : shaftRow.BallMeasure_h6max;
					case IsoSplineTolerance.Seventh:
						return entityNumber == JointPart.Hub ? hubRow.BallMeasure_H7max : shaftRow.BallMeasure_h7max;
					default:
						return -1;
				}
			}
			/// <summary>
			/// Same selection as dqx, returning the minimum ball measure, and −1 for any other
			/// class.
			/// </summary>
			internal static double dqy(IsoSplineTolerance tol, SplineInspectionISO4156BallMeasure_HubRow hubRow, SplineInspectionISO4156BallMeasure_ShaftRow shaftRow, JointPart entityNumber)
			{
				switch (tol)
				{
					case IsoSplineTolerance.Forth:
						return entityNumber == JointPart.Hub ? hubRow.BallMeasure_H4min : shaftRow.BallMeasure_h4min;
					case IsoSplineTolerance.Fifth:
						return entityNumber == JointPart.Hub ? hubRow.BallMeasure_H5min : shaftRow.BallMeasure_h5min;
					case IsoSplineTolerance.Sixth:
						return entityNumber == JointPart.Hub ? hubRow.BallMeasure_H6min : shaftRow.BallMeasure_h6min;
					case IsoSplineTolerance.Seventh:
						return entityNumber == JointPart.Hub ? hubRow.BallMeasure_H7min : shaftRow.BallMeasure_h7min;
					default:
						return -1;
				}
			}
            /// <summary>
            /// Returns the hub tolerance when entityNumber is Hub; every other value, not only
            /// Shaft, returns the shaft one.
            /// </summary>
            internal static ParameterTolerances dqz(ParameterTolerances shaftValue, ParameterTolerances hubValue, JointPart entityNumber)
            {
                return entityNumber == JointPart.Hub ? hubValue : shaftValue;
            }
            /// <summary>
            /// Same hub-or-shaft choice for designation strings.
            /// </summary>
            internal static string dra(string shaftValue, string hubValue, JointPart entityNumber)
            {
                return entityNumber == JointPart.Hub ? hubValue : shaftValue;
            }
            /// <summary>
            /// Same hub-or-shaft choice for plain numbers read from the inspection rows.
            /// </summary>
            internal static double drb(double shaftValue, double hubValue, JointPart entityNumber)
            {
                return entityNumber == JointPart.Hub ? hubValue : shaftValue;
            }

            #endregion LocalMethods
        }
	}
}
