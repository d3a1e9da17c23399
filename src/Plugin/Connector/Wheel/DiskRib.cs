using System;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Win32;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
	/// <summary>
	/// Ребро диска
	/// </summary>
	class DiskRib : WheelPart
	{
		/// <summary>
		/// Высота ребра
		/// </summary>
		internal double RibHeight_rH { get; set; }

		/// <summary>
		/// Толщина ребра
		/// </summary>
		internal double RibThickness_rTh { get; set; }

		/// <summary>
		/// Длина ребра изнутри
		/// </summary>
		internal double RibInnerLength_rIL { get; set; }

		/// <summary>
		/// Длина ребра снаружи
		/// </summary>
		internal double RibOuterLength_rOL { get; set; }

		/// <summary>
		/// Смещение ребра по оси Х
		/// </summary>
		internal double RibOriginXOffsetValue_rOXOV { get; set; }

		/// <summary>
		/// Смещение ребра по оси Y
		/// </summary>
		internal double RibOriginYOffsetValue_rOYOV { get; set; }

		/// <summary>
		/// Смещение ребра по оси Z
		/// </summary>
		internal double RibOriginZOffsetValue_rOZOV { get; set; }

		/// <summary>
		/// Угол уклона ребра
		/// </summary>
		internal double RibSlopeAngle_rSA { get; set; }

		/// <summary>
		/// Угол наклона ребра
		/// </summary>
		internal double RibTiltAngle_rTA { get; set; }

		/// <summary>
		/// Поворот ребра по оси Z
		/// </summary>
		internal double RibZRotationValue_rZRV { get; set; }

		/// <summary>
		/// Поворот ребра по оси X
		/// </summary>
		internal double RibXRotationValue_rXRV { get; set; }

		/// <summary>
		/// Угол разворота
		/// </summary>
		internal double RibPatternTaperAngle_rPTA { get; set; }

		/// <summary>
		/// Высота фаски/ радиуса ребра
		/// </summary>
		public double FacetEdgeValue { get; set; } = 1;

		/// <summary>
		/// Контакт со ступицей
		/// </summary>
		internal bool IsConnectedToHub { get; set; } = true;

		/// <summary>
		/// Контакт с ободом
		/// </summary>
		internal bool IsConnectedToRim { get; set; } = true;

		/// <summary>
		/// Сторона контакта ребра с диском
		/// </summary>
		internal SpokeContactWithDiscSide RibContactWithDiscSide { get; set; } = SpokeContactWithDiscSide.Left;

		/// <summary>
		/// Сторона контакта ребра с диском 
		/// </summary>
		public ConnectedToDiskSide ConnectedToDiskSide { get; set; }

		/// <summary>
		/// Тип отображения спиц в модели - геометрии
		/// </summary>
		public GeometryPositionType GeometryPositionType { get; set; } = GeometryPositionType.Mirrored;

		/// <summary>
		/// Тип фаски/ радиуса ребра
		/// </summary>
		public FacetEdgeType FacetEdgeType { get; set; }

		/// <summary>
		/// Смещение детали по оси Х со стороны наружного ребра
		/// </summary>
		internal double RibOuterSideOffsetXValue_rOSOXV { get; set; }

		/// <summary>
		/// Количество ребер в ряду
		/// </summary>
		public int NumberOfRibsInRow { get; set; }


		/// <summary>
		/// Индекс диска, с которым нужно связать ребро (в новый мастер по окончанию работы дополнительного макроса)
		/// </summary>
		public int IndexOfMasterDisk { get; set; } = -1;

		/// <summary>
		/// Объединять ребра в одну сущность
		/// </summary>
		internal bool MergeIntoOneEntity { get; set; }

		internal LoftEntityOutParameters Parameters { get; set; }

		//---------------------------------------------------
		// Рассчет выходных параметров
		//---------------------------------------------------

		public void CalculationDiskRibOutParameters()
		{
			Parameters = new LoftEntityOutParameters();

			//----------------------------------------------------
			// Вычисление смещения
			//----------------------------------------------------

			double h = RibHeight_rH * Math.Tan(Utilities.ToRadians(90 - RibSlopeAngle_rSA));

			//----------------------------------------------------
			// Опеределение позиции геометрии ребра
			//----------------------------------------------------

			if (ConnectedToDiskSide == ConnectedToDiskSide.Left)
			{
				GeometryPositionType = GeometryPositionType.Mirrored;
			}
			else
			{
				GeometryPositionType = GeometryPositionType.Original;
			}

			//----------------------------------------------------
			// Заполнение выходных параметров
			//----------------------------------------------------

			Parameters.LoftEntityUpperSections.Add(new RouteSection());

			if (IsConnectedToRim == true)
			{
				// Top section where the rib meets the rim, at full height. The ends flare out by
				// RibOuterLength_rOL·tan(RibPatternTaperAngle_rPTA) on each side of the
				// half-thickness.
				Parameters.LoftEntityUpperSections.ElementAt(0).Section.Add(new PipePathPoint(
				h,  // x1
				0,  // y1
				RibHeight_rH + RibOriginZOffsetValue_rOZOV   // z1
				));

				Parameters.LoftEntityUpperSections.ElementAt(0).Section.Add(new PipePathPoint(
					h,																				// x2
					-(RibThickness_rTh / 2) - (RibOuterLength_rOL * Math.Tan(Utilities.ToRadians(RibPatternTaperAngle_rPTA))),	// y2
					RibHeight_rH + RibOriginZOffsetValue_rOZOV   // z2
				));

				Parameters.LoftEntityUpperSections.ElementAt(0).Section.Add(new PipePathPoint(
					h + RibOuterLength_rOL, // x3
					-RibThickness_rTh / 2,  // y3
					RibHeight_rH + RibOriginZOffsetValue_rOZOV  // z3
				));

				Parameters.LoftEntityUpperSections.ElementAt(0).Section.Add(new PipePathPoint(
					h + RibOuterLength_rOL, // x4
					RibThickness_rTh / 2,   // y4
					RibHeight_rH + RibOriginZOffsetValue_rOZOV    // z4
				));

				Parameters.LoftEntityUpperSections.ElementAt(0).Section.Add(new PipePathPoint(
				   h,                                                                               // x1
				   (RibThickness_rTh / 2) + (RibOuterLength_rOL * Math.Tan(Utilities.ToRadians(RibPatternTaperAngle_rPTA))), // y1
				   RibHeight_rH + RibOriginZOffsetValue_rOZOV   // z1
			   ));

				Parameters.LoftEntityUpperSections.ElementAt(0).Section.Add(new PipePathPoint(
					h,  // x2
					0,  // y2
					RibHeight_rH + RibOriginZOffsetValue_rOZOV   // z2
				));
			}
			else
			{
				// The rib stops short of the rim. Its end is lowered by FacetEdgeValue + 5 along
				// the same slope. The flare is scaled by (FacetEdgeValue + 5) / RibHeight_rH, so
				// RibHeight_rH must not be zero.
				Parameters.LoftEntityUpperSections.ElementAt(0).Section.Add(new PipePathPoint(
				(RibHeight_rH - FacetEdgeValue - 5) * Math.Tan(Utilities.ToRadians(90 - RibSlopeAngle_rSA)),	// x1
				0,                                                                                  // y1
				(RibHeight_rH - FacetEdgeValue - 5) + RibOriginZOffsetValue_rOZOV			        // z1
				));

				Parameters.LoftEntityUpperSections.ElementAt(0).Section.Add(new PipePathPoint(
					(RibHeight_rH - FacetEdgeValue - 5) * Math.Tan(Utilities.ToRadians(90 - RibSlopeAngle_rSA)),	// x2
					-(RibThickness_rTh / 2) - RibInnerLength_rIL * Math.Tan(Utilities.ToRadians(RibPatternTaperAngle_rPTA)) * (FacetEdgeValue + 5) / RibHeight_rH,	// y2
					(RibHeight_rH - FacetEdgeValue - 5) + RibOriginZOffsetValue_rOZOV   // z2
				));

				Parameters.LoftEntityUpperSections.ElementAt(0).Section.Add(new PipePathPoint(
					h,              // x3
					-RibThickness_rTh / 2,  // y3
					RibHeight_rH + RibOriginZOffsetValue_rOZOV  // z3
				));

				Parameters.LoftEntityUpperSections.ElementAt(0).Section.Add(new PipePathPoint(
					h,              // x4
					RibThickness_rTh / 2,   // y4
					RibHeight_rH + RibOriginZOffsetValue_rOZOV    // z4
				));

				Parameters.LoftEntityUpperSections.ElementAt(0).Section.Add(new PipePathPoint(
				   (RibHeight_rH - FacetEdgeValue - 5) * Math.Tan(Utilities.ToRadians(90 - RibSlopeAngle_rSA)),	// x1
				   (RibThickness_rTh / 2) + RibInnerLength_rIL * Math.Tan(Utilities.ToRadians(RibPatternTaperAngle_rPTA)) * (FacetEdgeValue + 5) / RibHeight_rH,	// y1
				   (RibHeight_rH - FacetEdgeValue - 5) + RibOriginZOffsetValue_rOZOV   // z1
			   ));

				Parameters.LoftEntityUpperSections.ElementAt(0).Section.Add(new PipePathPoint(
					(RibHeight_rH - FacetEdgeValue - 5) * Math.Tan(Utilities.ToRadians(90 - RibSlopeAngle_rSA)),  // x2
					0,  // y2
					(RibHeight_rH - FacetEdgeValue - 5) + RibOriginZOffsetValue_rOZOV   // z2
				));
			}

			// Bottom section. Its point order must match the top section, because the loft joins
			// points by index and the rounding and facet code below uses indices 1 to 4.
			Parameters.LoftEntityLowerSections.Add(new RouteSection());

			if (IsConnectedToHub == true)
			{
				// Where the rib meets the hub it starts at the origin, and its flare is based on
				// RibInnerLength_rIL.
				Parameters.LoftEntityLowerSections.ElementAt(0).Section.Add(new PipePathPoint(
				0,  // x1
				0,  // y1
				RibOriginZOffsetValue_rOZOV + 0 // z1
				));

				Parameters.LoftEntityLowerSections.ElementAt(0).Section.Add(new PipePathPoint(
					0,																					// x2
					-(RibThickness_rTh / 2) - RibInnerLength_rIL * Math.Tan(Utilities.ToRadians(RibPatternTaperAngle_rPTA)),	// y2
					RibOriginZOffsetValue_rOZOV + 0 // z2
				));

				Parameters.LoftEntityLowerSections.ElementAt(0).Section.Add(new PipePathPoint(
					RibInnerLength_rIL, // x3
					-RibThickness_rTh / 2,  // y3
					RibOriginZOffsetValue_rOZOV + 0  // z3
				));

				Parameters.LoftEntityLowerSections.ElementAt(0).Section.Add(new PipePathPoint(
					RibInnerLength_rIL, // x4
					RibThickness_rTh / 2,   // y4
					RibOriginZOffsetValue_rOZOV + 0    // z4
				));

				Parameters.LoftEntityLowerSections.ElementAt(0).Section.Add(new PipePathPoint(
				   0,  // x1
				   (RibThickness_rTh / 2) + RibInnerLength_rIL * Math.Tan(Utilities.ToRadians(RibPatternTaperAngle_rPTA)), // y1
				   RibOriginZOffsetValue_rOZOV + 0 // z1
			   ));

				Parameters.LoftEntityLowerSections.ElementAt(0).Section.Add(new PipePathPoint(
					0,  // x2
					0,  // y2
					RibOriginZOffsetValue_rOZOV + 0 // z2
				));
			}
			else
			{
				// The rib does not meet the hub, so the bottom is raised by FacetEdgeValue + 5
				// along the slope. The flare scales by the same ratio as in the free top case.
				Parameters.LoftEntityLowerSections.ElementAt(0).Section.Add(new PipePathPoint(
				(FacetEdgeValue + 5) * Math.Tan(Utilities.ToRadians(90 - RibSlopeAngle_rSA)), // x1
				0,  // y1
				(FacetEdgeValue + 5) + RibOriginZOffsetValue_rOZOV  // z1
				));

				Parameters.LoftEntityLowerSections.ElementAt(0).Section.Add(new PipePathPoint(
					(FacetEdgeValue + 5) * Math.Tan(Utilities.ToRadians(90 - RibSlopeAngle_rSA)), // x2
					-(RibThickness_rTh / 2) - RibOuterLength_rOL * Math.Tan(Utilities.ToRadians(RibPatternTaperAngle_rPTA)) * (FacetEdgeValue + 5) / RibHeight_rH,	// y2
					(FacetEdgeValue + 5) + RibOriginZOffsetValue_rOZOV  // z2
				));

				Parameters.LoftEntityLowerSections.ElementAt(0).Section.Add(new PipePathPoint(
					0,  // x3
					-RibThickness_rTh / 2,  // y3
					RibOriginZOffsetValue_rOZOV + 0 // z3
				));

				Parameters.LoftEntityLowerSections.ElementAt(0).Section.Add(new PipePathPoint(
					0,  // x4
					RibThickness_rTh / 2,   // y4
					RibOriginZOffsetValue_rOZOV + 0 // z4
				));

				Parameters.LoftEntityLowerSections.ElementAt(0).Section.Add(new PipePathPoint(
				   (FacetEdgeValue + 5) * Math.Tan(Utilities.ToRadians(90 - RibSlopeAngle_rSA)),  // x1
				   (RibThickness_rTh / 2) + RibOuterLength_rOL * Math.Tan(Utilities.ToRadians(RibPatternTaperAngle_rPTA)) * (FacetEdgeValue + 5) / RibHeight_rH,    // y1
				   (FacetEdgeValue + 5) + RibOriginZOffsetValue_rOZOV   // z1
			   ));

				Parameters.LoftEntityLowerSections.ElementAt(0).Section.Add(new PipePathPoint(
					(FacetEdgeValue + 5) * Math.Tan(Utilities.ToRadians(90 - RibSlopeAngle_rSA)), // x2
					0,  // y2
					(FacetEdgeValue + 5) + RibOriginZOffsetValue_rOZOV  // z2
				));
			}



			//---------------------------------------------------
			// Обработка и настройка выходных параметров
			//---------------------------------------------------

			if (FacetEdgeType == FacetEdgeType.Rounded)
			{
				if (RibContactWithDiscSide == SpokeContactWithDiscSide.Left ||
					RibContactWithDiscSide == SpokeContactWithDiscSide.Right)
				{
					Parameters.LoftEntityLowerSections.ElementAt(0).Section.ElementAt(2).Rounding = FacetEdgeValue;
					Parameters.LoftEntityLowerSections.ElementAt(0).Section.ElementAt(3).Rounding = FacetEdgeValue;
					Parameters.LoftEntityUpperSections.ElementAt(0).Section.ElementAt(2).Rounding = FacetEdgeValue;
					Parameters.LoftEntityUpperSections.ElementAt(0).Section.ElementAt(3).Rounding = FacetEdgeValue;
				}
				else if(RibContactWithDiscSide == SpokeContactWithDiscSide.Up ||
						RibContactWithDiscSide == SpokeContactWithDiscSide.Down)
				{
					Parameters.LoftEntityLowerSections.ElementAt(0).Section.ElementAt(1).Rounding = FacetEdgeValue;
					Parameters.LoftEntityLowerSections.ElementAt(0).Section.ElementAt(4).Rounding = FacetEdgeValue;
					Parameters.LoftEntityUpperSections.ElementAt(0).Section.ElementAt(1).Rounding = FacetEdgeValue;
					Parameters.LoftEntityUpperSections.ElementAt(0).Section.ElementAt(4).Rounding = FacetEdgeValue;
				}
			}

			// Chamfers are only made for Left and Right contact. MakeFacet is given indices 2 and
			// 4 of each section, in the same order for both so they stay matched.
			if (FacetEdgeType == FacetEdgeType.Chamfered)
			{
				if (RibContactWithDiscSide == SpokeContactWithDiscSide.Left ||
					RibContactWithDiscSide == SpokeContactWithDiscSide.Right)
				{
					Parameters.MakeFacet(2, FacetEdgeValue, Parameters.LoftEntityLowerSections.ElementAt(0).Section, LeadingAxis.X, LeadingAxis.Y);
					Parameters.MakeFacet(4, FacetEdgeValue, Parameters.LoftEntityLowerSections.ElementAt(0).Section, LeadingAxis.X, LeadingAxis.Y);
					Parameters.MakeFacet(2, FacetEdgeValue, Parameters.LoftEntityUpperSections.ElementAt(0).Section, LeadingAxis.X, LeadingAxis.Y);
					Parameters.MakeFacet(4, FacetEdgeValue, Parameters.LoftEntityUpperSections.ElementAt(0).Section, LeadingAxis.X, LeadingAxis.Y);
				}
			}

			//---------------------------------------------------
			// Массив
			//---------------------------------------------------

			Parameters.NumberOfElements = NumberOfRibsInRow;
		}

		/// <summary>
		/// Must run after CalculationDiskRibOutParameters, because it writes into the Parameters
		/// created there and reads the GeometryPositionType set there.
		/// </summary>
		public void CalculationDiskRibOrientationParameters()
		{
			Parameters.XAxisTranslation = RibOriginXOffsetValue_rOXOV;
			Parameters.XAxisRotation = RibXRotationValue_rXRV;
			Parameters.YAxisRotation = 0;

			if (GeometryPositionType == GeometryPositionType.Original)
			{
				Parameters.ZAxisRotation = 0;
			}
			else
			{
				// A mirrored rib is turned 180 degrees about Z. It is then moved along X by
				// RibInnerLength_rIL, so that its hub end lines up where the original rib's hub
				// end would be.
				Parameters.ZAxisRotation = 180;
				Parameters.XAxisTranslation += RibInnerLength_rIL;
			}

			Parameters.MergeIntoOneEntity = MergeIntoOneEntity;
		}
	}
}
