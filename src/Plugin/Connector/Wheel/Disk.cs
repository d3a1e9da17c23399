using System;
using System.Linq;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
	/// <summary>
	/// Диск
	/// </summary>
	class Disk : WheelPart
	{
		/// <summary>
		/// Ширина диска
		/// </summary>
		internal double DiskWidth_dW { get; set; }

		/// <summary>
		/// Внутренний диаметр диска
		/// </summary>
		internal double DiskInnerDiameter_dID { get; set; }

		/// <summary>
		/// Наружный диаметр диска
		/// </summary>
		internal double DiskOuterDiameter_dOD { get; set; }

		/// <summary>
		/// Смещение диска по оси X
		/// </summary>
		internal double DiskOriginXOffsetValue_dOXOV { get; set; }

		/// <summary>
		/// Смещение диска по оси Z
		/// </summary>
		internal double DiskOriginZOffsetValue_dOZOV { get; set; }

		/// <summary>
		/// Угол уклона диска
		/// </summary>
		internal double DiskSlopeAngle_dSA { get; set; } = 90;

		/// <summary>
		/// Объединять тело диска в одну сущность
		/// </summary>
		internal bool MergeIntoOneEntity { get; set; }

		/// <summary>
		/// Тело диска имеет вырезки
		/// </summary>
		internal bool HasBinding { get; set; }

		/// <summary>
		/// Заготовка перевернута
		/// </summary>
		internal bool IsDiskReversed { get; set; }

		/// <summary>
		/// Перереферирование
		/// </summary>
		internal bool IsReferenceChanged { get; set; }

		/// <summary>
		/// Конечный угол сегмента
		/// </summary>
		public double DiskEndAngle { get; set; } = 360;

		/// <summary>
		/// Стартовый угол сегмента
		/// </summary>
		public double DiskStartAngle { get; set; }

		/// <summary>
		/// Координата затравочной точки по X
		/// </summary>
		internal double ReferenceCenterPointX { get; set; }

		/// <summary>
		/// Координата затравочной точки по Y
		/// </summary>
		internal double ReferenceCenterPointY { get; set; }

		/// <summary>
		/// Координата затравочной точки по Z
		/// </summary>
		internal double ReferenceCenterPointZ { get; set; }

		/// <summary>
		/// Актуальное смещение
		/// </summary>
		internal double ActualXOffset { get; set; }

		/// <summary>
		/// Фактический внутренний диаметр
		/// </summary>
		internal double ActualInnerDiameter { get; set; }

		/// <summary>
		/// Фактический наружный диаметр
		/// </summary>
		internal double ActualOuterDiameter { get; set; }

		/// <summary>
		/// Количество частей детали
		/// </summary>
		public int NumberOfParts { get; set; } = 1;

		internal RotationEntityOutParameters Parameters { get; set; }


		//-------------------------------------------------------------
		// Произвести проверку правильности построение тела диска
		//-------------------------------------------------------------
		internal bool AreParametersCorrect()
		{
			//---------------------------------------------------
			// Контур
			//---------------------------------------------------

			if (Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(3).Z >= Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(0).Z ||
				Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(3).Z >= Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(1).Z ||
				Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(2).Z >= Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(0).Z ||
				Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(2).Z >= Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(1).Z)
			{
				// An inner diameter equal to or larger than the outer diameter makes the disk
				// profile collapse or turn inside out.
				return false;
			}

			return true;

		}

		//---------------------------------------------------
		// Рассчет выходных параметров
		//---------------------------------------------------

		public void CalculationDiskOutParameters()
		{
			//----------------------------------------------------
			// Вычисление длины образующей
			//----------------------------------------------------

			double w = (DiskOuterDiameter_dOD - DiskInnerDiameter_dID) / 2;

			//----------------------------------------------------
			// Заполнение выходных параметров
			//----------------------------------------------------

			Parameters = new RotationEntityOutParameters();

			// One closed section is used. AreParametersCorrect reads points 0 to 3 of it.
			Parameters.RotationEntitySections.Add(new RouteSection());

			// For an unreversed disk the side leans by 90 − DiskSlopeAngle_dSA. A reversed disk
			// uses 90 + DiskSlopeAngle_dSA, so the tangent changes sign and the slope is mirrored.
			// At the default of 90 the shift is 0 (tan 0). In the reversed case tan 180 is also
			// zero, so both give an upright disk.
			double DiskAngle = IsDiskReversed ? 90 + DiskSlopeAngle_dSA : 90 - DiskSlopeAngle_dSA;
			// Width measured along X, so that the wall thickness at right angles to the slope
			// stays DiskWidth_dW. Example: width 10 and slope 60 give 10 / cos 30 ≈ 11.55. A slope
			// of 0 gives cos 90, which is almost zero, so the value blows up.
			double IntermediateValue = DiskWidth_dW / Math.Cos(Utilities.ToRadians(90 - DiskSlopeAngle_dSA));
			Parameters.RotationEntitySections.ElementAt(0).Section.Add(
				new PipePathPoint(w * Math.Tan(Utilities.ToRadians(DiskAngle)), 0, DiskOuterDiameter_dOD / 2)
			);
			Parameters.RotationEntitySections.ElementAt(0).Section.Add(
				new PipePathPoint(IntermediateValue + w * Math.Tan(Utilities.ToRadians(DiskAngle)), 0, DiskOuterDiameter_dOD / 2)
			);
			Parameters.RotationEntitySections.ElementAt(0).Section.Add(
				new PipePathPoint(IntermediateValue, 0, DiskInnerDiameter_dID / 2)
			);
			Parameters.RotationEntitySections.ElementAt(0).Section.Add(
				new PipePathPoint(0, 0, DiskInnerDiameter_dID / 2)
			);
			// The first point is repeated to close the contour.
			Parameters.RotationEntitySections.ElementAt(0).Section.Add(
				new PipePathPoint(w * Math.Tan(Utilities.ToRadians(DiskAngle)), 0, DiskOuterDiameter_dOD / 2)
			);

			// A merged disk is always a full ring. Otherwise only the segment from DiskStartAngle
			// to DiskEndAngle is swept. Example: 30 to 120 sweeps 90 degrees starting at 30.
			if (MergeIntoOneEntity)
			{
				Parameters.RotationEntitySectionRotationAngleValue = 360;
				Parameters.RotationEntitySectionRotationStartAngle = 0;
			}
			else
			{
				Parameters.RotationEntitySectionRotationAngleValue = DiskEndAngle - DiskStartAngle;
				Parameters.RotationEntitySectionRotationStartAngle = DiskStartAngle;
			}

			Parameters.XAxisTranslation = DiskOriginXOffsetValue_dOXOV;
			Parameters.YAxisTranslation = 0;
			Parameters.ZAxisTranslation = 0;
			Parameters.XAxisRotation = 0;
			Parameters.YAxisRotation = 0;
			Parameters.ZAxisRotation = 0;


			Parameters.MergeIntoOneEntity = MergeIntoOneEntity;
			Parameters.IsReferenceChanged = IsReferenceChanged;

			// These calls run after all settings are made, because the hidden subtract sections
			// depend on them.
			Parameters.CreateHuddenRotationSubtractEntitySections();
			Parameters.CreateHuddenExtrusionSubtractEntitySections();
		}
	}
}
