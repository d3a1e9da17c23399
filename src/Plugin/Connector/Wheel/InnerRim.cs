/*
 * Builds an inner rim as a solid of revolution: a rectangular outline in the XZ plane, with X
 * along the axis and Z as the radius, is revolved a full turn about the X axis. The constructor
 * creates the empty route sections, and CalculationInnerRimOutParameters then fills them with
 * points and sets the placement. The outline is split into eight sections that alternate between
 * edges and zero-length corner steps.
 */
using System.Linq;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
	/// <summary>
	/// Внутреннее обечайка
	/// </summary>
	class InnerRim : GeneralWheelPart
	{
		/// <summary>
		/// Длина обечайки
		/// </summary>
		internal double InnerRimLength_rL { get; set; }

		/// <summary>
		/// Внутренний диаметр
		/// </summary>
		internal double InnerRimInnerDiameter_rID { get; set; }

		/// <summary>
		/// Наружный диаметр
		/// </summary>
		internal double InnerRimOuterDiameter_rOD { get; set; }

		/// <summary>
		/// Смещение обечайки по оси Х
		/// </summary>
		internal double InnerRimOriginXOffsetValue_rOXOV { get; set; }

		/// <summary>
		/// Заготовка перевернута
		/// </summary>
		internal bool IsInnerRimReversed { get; set; }

		/// <summary>
		/// Creates the empty sections ahead of time so that CalculationInnerRimOutParameters can
		/// reach them by index. That method writes to indexes 0 to 7, so ElementAt throws if
		/// WheelConstants.InnerRimPartsNumber is less than 8.
		/// </summary>
		public InnerRim()
		{
			//---------------------------------------------------
			// Заполнение выходных параметров
			//---------------------------------------------------

			Parameters = new RotationEntityOutParameters();

			for (int i = 0; i < WheelConstants.InnerRimPartsNumber; i++)
			{
				Parameters.RotationEntitySections.Add(new RouteSection());
			}
		}

		/// <summary>
		/// Each section takes two points. Even indexes are the edges of the outline, and odd
		/// indexes repeat one corner point to join two edges.
		/// </summary>
		public void CalculationInnerRimOutParameters()
		{
			//---------------------------------------------------
			// Контур
			//---------------------------------------------------

			Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, InnerRimInnerDiameter_rID / 2));
			// Example with inner diameter 100, outer 120 and length 40: edges run (0,50)→(40,50),
			// (40,50)→(40,60), (40,60)→(0,60) and (0,60)→(0,50), giving a wall 10 thick.
			Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(InnerRimLength_rL, 0, InnerRimInnerDiameter_rID / 2));
			Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(InnerRimLength_rL, 0, InnerRimInnerDiameter_rID / 2));
			Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(InnerRimLength_rL, 0, InnerRimInnerDiameter_rID / 2));
			Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(InnerRimLength_rL, 0, InnerRimInnerDiameter_rID / 2));
			Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(InnerRimLength_rL, 0, InnerRimOuterDiameter_rOD / 2));
			Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(InnerRimLength_rL, 0, InnerRimOuterDiameter_rOD / 2));
			Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(InnerRimLength_rL, 0, InnerRimOuterDiameter_rOD / 2));
			Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(InnerRimLength_rL, 0, InnerRimOuterDiameter_rOD / 2));
			Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(0, 0, InnerRimOuterDiameter_rOD / 2));
			Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, InnerRimOuterDiameter_rOD / 2));
			Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, InnerRimOuterDiameter_rOD / 2));
			Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, InnerRimOuterDiameter_rOD / 2));
			Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, InnerRimInnerDiameter_rID / 2));
			Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, InnerRimInnerDiameter_rID / 2));
			Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, InnerRimInnerDiameter_rID / 2));

			// Unlike Disk, there is no start or end angle, so the rim is always revolved the full
			// 360 degrees from 0.
			Parameters.RotationEntitySectionRotationAngleValue = 360;
			Parameters.RotationEntitySectionRotationStartAngle = 0;

			// The only placement is the axial offset; the rim stays on the axis with no
			// translation in Y or Z and no rotation.
			Parameters.XAxisTranslation = InnerRimOriginXOffsetValue_rOXOV;
			Parameters.YAxisTranslation = 0;
			Parameters.ZAxisTranslation = 0;

			Parameters.XAxisRotation = 0;
			Parameters.YAxisRotation = 0;
			Parameters.ZAxisRotation = 0;

			Parameters.MergeIntoOneEntity = MergeIntoOneEntity;

			Parameters.CreateHuddenRotationSubtractEntitySections();
			Parameters.CreateHuddenExtrusionSubtractEntitySections();
		}	
	}
}
