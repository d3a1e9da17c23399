/*
 * Writes the computed geometry for one wheel of a gear pair into a 2D fragment by finding named
 * constructions and setting their parameters. These cover arc point coordinates, spline points and
 * degree, chamfer and chevron dimensions, the revolve array and, for internal gears, the outer
 * circle. SetElements runs the steps as one short-circuiting chain and shows one error message for
 * any failure. Lookups scan the document's constructions by display name, use the first match, and
 * differ in when they alert.
 */
using System.Linq;
using TFlex.Gears.Cylindrical;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using TFlex.Model.Model2D;
using Contour = TFlex.Gears.Cylindrical.Contour;

namespace TFlex.Gears.Plugin
{
	class Elements2DChanger : IElementChanger
	{
		private GearPair gearPair;
		/// <summary>
		/// The pair type is cached at construction and decides whether an outer circle is needed.
		/// </summary>
		protected GeneralUtils.Type type;
		protected ToothType toothType;

		/// <summary>
		/// Only DefineChevron reads this; it controls both whether a missing chevron line alerts
		/// and what that step returns.
		/// </summary>
		internal bool AlertOnFail { get; set; } = true;	// Отображать сообщения об ошибках

		public Elements2DChanger(GearPair gearPair, ToothType toothType)
		{
			this.gearPair = gearPair;
			type = gearPair.Parameters.Type;
			this.toothType = toothType;
		}

		public virtual bool SetElements(Document fragmentDocument, GearData gearData)
		{
			GearPrecisionParameters precisionParameters;
			GearModelData gearData2DModel;

			// Index 0 of GearModelDatas holds the pinion data and index 1 the gear, matching the
			// precision parameter side chosen here.
			if (toothType == ToothType.Pinion)
			{
				precisionParameters = gearPair.Parameters.PrecisionParameters.Pinion;
				gearData2DModel = gearData.GearModelDatas[0];
			}
			else
			{
				precisionParameters = gearPair.Parameters.PrecisionParameters.Gear;
				gearData2DModel = gearData.GearModelDatas[1];
			}

			var gearData2D = gearData2DModel?.gearData2D;
			if (gearData2D != null)
			{
				var geometryData = gearData2D.GeometryFirstMode;
				if (geometryData != null)
				{
					// The && chain stops at the first step that returns false, so later
					// constructions keep their old values. The first and fourth curves use
					// precisionParameters.Evolvent, and the second and third use
					// precisionParameters.Throhoid.
					if (DefineTopArc(fragmentDocument, geometryData.TopArc) &&
						DefineBottomArc(fragmentDocument, geometryData.BottomArc) &&
						DefineCurve(fragmentDocument, Constants.firstCurveName, geometryData.FirstCurveContour, precisionParameters.Evolvent) &&
						DefineCurve(fragmentDocument, Constants.secondCurveName, geometryData.SecondCurveContour, precisionParameters.Throhoid) &&
						DefineCurve(fragmentDocument, Constants.thirdCurveName, geometryData.ThirdCurveContour, precisionParameters.Throhoid) &&
						DefineCurve(fragmentDocument, Constants.fourthCurveName, geometryData.FourthCurveContour, precisionParameters.Evolvent) &&
						DefineChamfer(fragmentDocument, gearData) &&
						DefineChevron(fragmentDocument, gearData) &&
						DefineRevolveArray(fragmentDocument, Constants.revolveArrayAttributeName, geometryData.SegmentArrayCount))
					{
						// External gears, racks and geometry with an InnerGearRadius of 0 need no
						// outer circle; any other case must also set it to succeed.
						if (type == GeneralUtils.Type.External || type == GeneralUtils.Type.Rack || geometryData.InnerGearRadius == 0)
							return true;

						if (DefineOuterCircle(fragmentDocument, Constants.outerCircleName, geometryData.InnerGearRadius))
							return true;
					}
				}
			}

			// Reached on every failure path, including missing model data or first-mode geometry.
			AlertUtils.ShowError(Resources.IDS_NotDefineParamsMsg);
			return false;
		}

		bool DefineChevron(Document fragmentDocument, GearData gearData)
		{
			// Without a chevron, nothing is looked up and the step succeeds.
			if (!gearPair.Parameters.ChevronInput.HasChevron)
				return true;

			LineConstruction channelRadius = GetLineConstructionByName(fragmentDocument, Constants.ChevronChannelRadiusLineName, AlertOnFail);
			LineConstruction channelHalfDepth = GetLineConstructionByName(fragmentDocument, Constants.ChevronHalfDepthLineName, AlertOnFail);
			// With alerts on, missing lines fail the chain; with alerts off, the step succeeds
			// without writing anything.
			if (channelRadius == null || channelHalfDepth == null)
			{
				return !AlertOnFail;
			}

			var isPinion = toothType == ToothType.Pinion;

			ChevronParameters chevronParameters = gearData.ChevronParameters;
			var halfDepth = isPinion ? chevronParameters.ChannelHalfDepth.Pinion : chevronParameters.ChannelHalfDepth.Gear;
			// A zero half depth is replaced by 0.001, so the line receives -0.001 instead of 0;
			// any other value is written negated, so 1.5 becomes -1.5.
			if (TFlex.Gears.GeneralUtils.Utils.DoublesAreEqual(halfDepth, 0))
			{
				halfDepth = 0.001;
			}

			channelHalfDepth.Param = (TFlex.Model.Parameter)(-halfDepth);
			channelRadius.Param = (TFlex.Model.Parameter)(isPinion ? chevronParameters.ChannelRadius.Pinion : chevronParameters.ChannelRadius.Gear);

			return true;
		}

		bool DefineChamfer(Document fragmentDocument, GearData gearData)
		{
			GearToothChamfer gearsChamfers = toothType == ToothType.Pinion ? gearData.GearsChamfers.Pinion : gearData.GearsChamfers.Gear; // Заполнение размера фаски

			// A missing diameter circle ends the step successfully before anything else is set;
			// the diameter is written even when chamfers are disabled.
			CircleConstruction ChamferDiametr = GetCircleConstructionByName(fragmentDocument, Constants.ChamferDiameterName);
			if (ChamferDiametr != null)
			{
				ChamferDiametr.Param = new TFlex.Model.Parameter(gearsChamfers.DaDiameter);
			}
			else
				return true;
			if (!gearPair.Parameters.ChamferParameters.Enabled)
				return true;

			// Once chamfers are enabled, the depth and the first two offsets are required; the
			// right-side offsets are optional and are set only when both exist.
			LineConstruction ChamferDepth = GetLineConstructionByName(fragmentDocument, Constants.ChamferDepthLineName, true);
			LineConstruction ChamferOffset1 = GetLineConstructionByName(fragmentDocument, Constants.ChamferOffset1Name, true);
			LineConstruction ChamferOffset2 = GetLineConstructionByName(fragmentDocument, Constants.ChamferOffset2Name, true);
			if (ChamferDepth == null || ChamferOffset1 == null || ChamferOffset2 == null)
				return false;

			ChamferDepth.Param = new TFlex.Model.Parameter(gearsChamfers.Depth);
			ChamferOffset1.Param = new TFlex.Model.Parameter(gearsChamfers.ChamferOffsetFirst);
			ChamferOffset2.Param = new TFlex.Model.Parameter(gearsChamfers.ChamferOffsetSecond);

			LineConstruction ChamferOffsetFirst = GetLineConstructionByName(fragmentDocument, Constants.ChamferOffsetRight1Name, true);
			LineConstruction ChamferOffsetSecond = GetLineConstructionByName(fragmentDocument, Constants.ChamferOffsetRight2Name, true);
			if(ChamferOffsetFirst != null && ChamferOffsetSecond != null)
            {
				var ChamferCoefficient = toothType == ToothType.Pinion ? gearData.GearsChamfers.PinionRight : gearData.GearsChamfers.GearRight;

				ChamferOffsetFirst.Param = new TFlex.Model.Parameter(ChamferCoefficient.ChamferOffsetFirst);
				ChamferOffsetSecond.Param = new TFlex.Model.Parameter(ChamferCoefficient.ChamferOffsetSecond);
			}
			return true;
		}

		protected static CircleConstruction GetCircleConstructionByName(Document document, string name)
		{
			// Returns the first construction with a matching display name. A match of another type
			// yields null with an alert, while no match yields null silently.
			var constructions = document.GetConstructions();
			if (constructions != null)
			{
				foreach (Construction construction in constructions)
				{
					if (string.Equals(name, construction.DisplayName))
					{
						var result = construction as CircleConstruction;
						if (construction as CircleConstruction == null)
							AlertUtils.ShowError(Resources.IDS_NotDefineConstructionMsg);

						return result;
					}
				}
			}
			return null;
		}

		private static bool DefineOuterCircle(Document document, string outerCircleName, double innerGearRadius)
		{
			var outerCircle = GetCircleConstructionByName(document, outerCircleName);
			if (outerCircle != null)
			{
				outerCircle.Param = new TFlex.Model.Parameter(innerGearRadius);
				return true;
			}
			return false;

		}

		private static bool DefineRevolveArray(Document document, string attribName, int arraySegments)
		{
			var revolveArray = GetRevolveArrayById(document, attribName);
			if (revolveArray != null)
			{
				// Passes 360, a step of 360 / arraySegments and the count itself, so 12 segments
				// give a step of 30 and a count of 12. In double arithmetic, a count of 0 makes
				// the step positive infinity.
				revolveArray.SetRowParameters(RevolveArrayParameters.Count, new TFlex.Model.Parameter(360), new TFlex.Model.Parameter(360.0 / arraySegments),
													   new TFlex.Model.Parameter(arraySegments));
				return true;
			}
			return false;
		}

		protected static RevolveArray GetRevolveArrayById(Document document, string attribName)
		{
			// Only the first object carrying the attribute is examined; if it is not a
			// RevolveArray, or nothing carries the attribute, an alert is shown and null returned.
			ModelObject modelobject = document.GetObjects().Where(obj => obj.GetAttributes().HaveAttribute(attribName)).FirstOrDefault();
			if (modelobject != null)
			{
				var revolveArray = modelobject as RevolveArray;
				if (revolveArray != null)
					return revolveArray;
			}
			AlertUtils.ShowError(Resources.IDS_NotDefineRevolveArrayMsg);
			return null;
		}

		protected static LineConstruction GetLineConstructionByName(Document document, string lineName, bool alertOnFail = true)
		{
			var constructions = document.GetConstructions();
			if (constructions != null)
			{
				foreach (Construction construction in constructions)
				{
					if (string.Equals(lineName, construction.DisplayName))
					{
						var result = construction as LineConstruction;
						// Here the wrong-type alert can be suppressed with alertOnFail, and a
						// missing name never alerts.
						if (construction as LineConstruction == null && alertOnFail)
							AlertUtils.ShowError(Resources.IDS_NotDefineConstructionMsg);

						return result;
					}
				}
			}
			return null;
		}

		private static bool DefineTopArc(Document fragmentDocument, CircleArcData topArc)
		{
			// Six line constructions carry the X and Y of the arc's start, middle and end points.
			LineConstruction StartPointX = GetLineConstructionByName(fragmentDocument, Constants.TopArcX1Name);
			LineConstruction StartPointY = GetLineConstructionByName(fragmentDocument, Constants.TopArcY1Name);
			LineConstruction MiddlePointX = GetLineConstructionByName(fragmentDocument, Constants.TopArcX2Name);
			LineConstruction MiddlePointY = GetLineConstructionByName(fragmentDocument, Constants.TopArcY2Name);
			LineConstruction EndPointX = GetLineConstructionByName(fragmentDocument, Constants.TopArcX3Name);
			LineConstruction EndPointY = GetLineConstructionByName(fragmentDocument, Constants.TopArcY3Name);

			// All six are checked before any is written, so one missing line leaves the whole arc
			// unchanged.
			if (StartPointX == null || StartPointY == null
				|| MiddlePointX == null || MiddlePointY == null
				|| EndPointX == null || EndPointY == null)
				return false;

			StartPointX.Param = new TFlex.Model.Parameter(topArc.StartPoint.X);
			StartPointY.Param = new TFlex.Model.Parameter(topArc.StartPoint.Y);
			MiddlePointX.Param = new TFlex.Model.Parameter(topArc.MiddlePoint.X);
			MiddlePointY.Param = new TFlex.Model.Parameter(topArc.MiddlePoint.Y);
			EndPointX.Param = new TFlex.Model.Parameter(topArc.EndPoint.X);
			EndPointY.Param = new TFlex.Model.Parameter(topArc.EndPoint.Y);

			return true;
		}

		private static bool DefineBottomArc(Document fragmentDocument, CircleArcData bottomArc)
		{
			LineConstruction StartPointX = GetLineConstructionByName(fragmentDocument, Constants.BottomArcX1Name);
			LineConstruction StartPointY = GetLineConstructionByName(fragmentDocument, Constants.BottomArcY1Name);
			LineConstruction MiddlePointX = GetLineConstructionByName(fragmentDocument, Constants.BottomArcX2Name);
			LineConstruction MiddlePointY = GetLineConstructionByName(fragmentDocument, Constants.BottomArcY2Name);
			LineConstruction EndPointX = GetLineConstructionByName(fragmentDocument, Constants.BottomArcX3Name);
			LineConstruction EndPointY = GetLineConstructionByName(fragmentDocument, Constants.BottomArcY3Name);

			// Uses the same all-or-nothing check as the top arc.
			if (StartPointX == null || StartPointY == null
				|| MiddlePointX == null || MiddlePointY == null
				|| EndPointX == null || EndPointY == null)
				return false;

			StartPointX.Param = new TFlex.Model.Parameter(bottomArc.StartPoint.X);
			StartPointY.Param = new TFlex.Model.Parameter(bottomArc.StartPoint.Y);
			MiddlePointX.Param = new TFlex.Model.Parameter(bottomArc.MiddlePoint.X);
			MiddlePointY.Param = new TFlex.Model.Parameter(bottomArc.MiddlePoint.Y);
			EndPointX.Param = new TFlex.Model.Parameter(bottomArc.EndPoint.X);
			EndPointY.Param = new TFlex.Model.Parameter(bottomArc.EndPoint.Y);

			return true;
		}

		private static SplineConstruction GetSplineConstruction(Document document, string outlineName)
		{
			var constructions = document.GetConstructions();
			if (constructions != null)
			{
				foreach (Construction construction in constructions)
				{
					// In this lookup both a wrong type and a missing name alert, the latter with
					// the name appended to the message.
					if (string.Equals(outlineName, construction.DisplayName))
					{
						var result = construction as SplineConstruction;
						if (construction is SplineConstruction)
							return result;

						AlertUtils.ShowError(Resources.IDS_NotDefineCurveTypeMsg);
						return null;
					}
				}
			}
			AlertUtils.ShowError(Resources.IDS_NotFindConstructionMsg + " : " + outlineName);
			return null;
		}

		private static void Change(SplineConstruction splineConstruction, Contour contour)
		{
			// Deletes from the last index down, so each removal leaves the remaining indexes
			// valid. It then appends every contour point in order with the parameter 1.0, so the
			// old points are fully replaced.
			for (int j = splineConstruction.PointCount - 1; j >= 0; j--)
			{
				splineConstruction.DeletePoint(j);
			}

			for (int j = 0; j < contour.Points.Count; j++)
			{
				splineConstruction.AddPoint(new TFlex.Drawing.Point(contour.Points[j].X, contour.Points[j].Y), new TFlex.Model.Parameter(1.0));
			}
		}
		private bool DefineCurve(Document fragmentDocument, string curveName, Contour contour, SplineParameters splineParameters)
		{
			// A null or empty contour fails this step and stops the SetElements chain; the degree
			// is set only after the points are replaced.
			if (contour != null && contour.Points.Count > 0)
			{
				SplineConstruction splineConstruction = GetSplineConstruction(fragmentDocument, curveName);
				if (splineConstruction == null)
				{
					return false;
				}

				Change(splineConstruction, contour);

				splineConstruction.SetDegree(splineParameters.Degree);

				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns false for every call.
		/// </summary>
		public bool Changes3D()
		{
			return false;
		}
	}
}
