namespace TFlex.Gears.Plugin.RollingBearing
{
	using System;
	using Connector.Wheel;
	using Properties;

	/// <summary>
	/// Тип подшипника по ГОСТ 8338.
	/// </summary>
	internal class GOST8338Type : RollingBearingDataset
	{
		/// <summary>
		/// Радиус скругления r.
		/// </summary>
		internal DatasetDoubleUnit FilletRadius_r { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_FilletRadius, false);

		/// <summary>
		/// Радиус скругления r1.
		/// </summary>
		internal DatasetDoubleUnit FilletRadius_r1 { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_FilletRadius, false);

		/// <summary>
		/// Индекс радиуса скругления r.
		/// </summary>
		internal int FilletRadius_rIndex { get; set; } = 4;

		/// <summary>
		/// Индекс радиуса скругления r1.
		/// </summary>
		internal int FilletRadius_r1Index { get; set; } = 5;

		/// <summary>
		/// Индекс массы подшипника.
		/// </summary>
		internal override int Mass_mIndex { get; set; } = 6;

		/// <summary>
		/// Индекс статической грузоподъемности подшипника.
		/// </summary>
		internal override int StaticLoad_C0Index { get; set; } = 7;

		/// <summary>
		/// Индекс динамической грузоподъемности подшипника.
		/// </summary>
		internal override int DynamicLoad_CIndex { get; set; } = 8;

		/// <summary>
		/// Установка данных из ГОСТа.
		/// </summary>
		public override bool SetDataByIndexes(int diameterSeriesIndex, int widthSeriesIndex, int innerDiameterIndex, GostResourceTableValues gostResourceTable)
		{
			// The base fills the common fields before the type-specific columns are read. The base
			// result is ignored, so this method returns true whatever the base reports.
			base.SetDataByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, gostResourceTable);

			// If the table has no cell for this size and column, the radius keeps its current
			// value. On a fresh object that value is 0.0; on a reused object it is the value from
			// the previous size.
			if (gostResourceTable.TryGetValueByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, this.FilletRadius_rIndex, out string filletRadius_r))
			{
				this.FilletRadius_r.Value = ConvertToDouble(filletRadius_r);
			}

			if (gostResourceTable.TryGetValueByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, this.FilletRadius_r1Index, out string filletRadius_r1))
			{
				this.FilletRadius_r1.Value = ConvertToDouble(filletRadius_r1);
			}

			// The result is true even when some or all of the type-specific cells were not found.
			// Callers cannot use it to detect a partial read.
			return true;
		}
	}

	/// <summary>
	/// Тип подшипника по ГОСТ 831.
	/// </summary>
	internal class GOST831Type : RollingBearingDataset
	{
		/// <summary>
		/// Тип подшипника.
		/// </summary>
		internal int Type { get; set; } = 0;

		/// <summary>
		/// Угол контакта.
		/// </summary>
		internal DatasetDoubleUnit ContactAngle_alpha { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_ConeAngle, false);

		/// <summary>
		/// Минимальный радиус скругления r.
		/// </summary>
		internal DatasetDoubleUnit MinFilletRadius_rMin { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_MinFilletRadius, false);

		/// <summary>
		/// Минимальный радиус скругления r1.
		/// </summary>
		internal DatasetDoubleUnit MinFilletRadius_r1Min { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_MinFilletRadius, false);

		/// <summary>
		/// Индекс минимального радиуса скругления r.
		/// </summary>
		internal int MinFilletRadius_rMinIndex { get; set; } = 4;

		/// <summary>
		/// Индекс минимального радиуса скругления r1.
		/// </summary>
		internal int MinFilletRadius_r1MinIndex { get; set; } = 5;

		/// <summary>
		/// Индекс угла контакта.
		/// </summary>
		internal int ContactAngle_alphaIndex { get; set; } = 6;

		/// <summary>
		/// Индекс массы подшипника.
		/// </summary>
		internal override int Mass_mIndex { get; set; } = 7;

		/// <summary>
		/// Индекс статической грузоподъемности подшипника.
		/// </summary>
		internal override int StaticLoad_C0Index { get; set; } = 8;

		/// <summary>
		/// Индекс динамической грузоподъемности подшипника.
		/// </summary>
		internal override int DynamicLoad_CIndex { get; set; } = 9;

		/// <summary>
		/// Присвоение подшипнику данных по индексам по ГОСТу.
		/// </summary>
		/// <param name="diameterSeriesIndex">Индекс серии диаметров.</param>
		/// <param name="widthSeriesIndex">Индекс серии ширин.</param>
		/// <param name="innerDiameterIndex">Индекс внутреннего диаметра.</param>
		/// <param name="gostResourceTable">Таблица из данных ГОСТа.</param>
		/// <returns>True, если все получилось.</returns>
		public override bool SetDataByIndexes(int diameterSeriesIndex, int widthSeriesIndex, int innerDiameterIndex, GostResourceTableValues gostResourceTable)
		{
			// Common fields come from the base first. Its return value is not checked, so this
			// method always reports success.
			base.SetDataByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, gostResourceTable);

			// Each read is independent of the others. The blocks therefore need not follow the
			// column order, and the angle is read before the radii even though its column comes
			// after them.
			if (gostResourceTable.TryGetValueByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, this.ContactAngle_alphaIndex, out string contactAngle_alpha))
			{
				// The contact angle goes through the angle-specific converter rather than
				// ConvertToDouble, unlike the linear sizes in this table.
				this.ContactAngle_alpha.Value = ConvertToDoubleWithDecimalAngle(contactAngle_alpha);
			}

			// A missing cell leaves the previous radius in place instead of resetting it to zero.
			if (gostResourceTable.TryGetValueByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, this.MinFilletRadius_rMinIndex, out string minFilletRadius_r))
			{
				this.MinFilletRadius_rMin.Value = ConvertToDouble(minFilletRadius_r);
			}

			if (gostResourceTable.TryGetValueByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, this.MinFilletRadius_r1MinIndex, out string minFilletRadius_r1))
			{
				this.MinFilletRadius_r1Min.Value = ConvertToDouble(minFilletRadius_r1);
			}

			// The result is true regardless of which cells were found.
			return true;
		}
	}

	/// <summary>
	/// Тип подшипника по ГОСТ 8328.
	/// </summary>
	internal class GOST8328Type : RollingBearingDataset
	{
		/// <summary>
		/// Получение размера смещения между наружным и внутренним кольцами справа.
		/// </summary>
		/// <returns>Размер смещения.</returns>
		public override double GetRightOffsetBetweenRings()
		{
			// For this type, the right offset between the rings is exactly the extra outer ring
			// width b. The left offset comes from the base class. The offset is 0.0 until
			// SetDataByIndexes reads column b.
			return this.AdditionalRimWidth_b.Value;
		}

		/// <summary>
		/// Дополнительная ширина наружного кольца.
		/// </summary>
		internal DatasetDoubleUnit AdditionalRimWidth_b { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_AdditionalRimWidth, false);

		/// <summary>
		/// Минимальный радиус скругления r.
		/// </summary>
		internal DatasetDoubleUnit MinFilletRadius_rMin { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_MinFilletRadius, false);

		/// <summary>
		/// Минимальный радиус скругления r1.
		/// </summary>
		internal DatasetDoubleUnit MinFilletRadius_r1Min { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_MinFilletRadius, false);

		/// <summary>
		/// Индекс дополнительной ширины наружного кольца.
		/// </summary>
		internal int AdditionalRimWidth_bIndex { get; set; } = 4;

		/// <summary>
		/// Индекс минимального радиуса скругления r.
		/// </summary>
		internal int MinFilletRadius_rMinIndex { get; set; } = 5;

		/// <summary>
		/// Индекс минимального радиуса скругления r1.
		/// </summary>
		internal int MinFilletRadius_r1MinIndex { get; set; } = 6;

		/// <summary>
		/// Индекс массы подшипника.
		/// </summary>
		internal override int Mass_mIndex { get; set; } = 7;

		/// <summary>
		/// Индекс статической грузоподъемности подшипника.
		/// </summary>
		internal override int StaticLoad_C0Index { get; set; } = 8;

		/// <summary>
		/// Индекс динамической грузоподъемности подшипника.
		/// </summary>
		internal override int DynamicLoad_CIndex { get; set; } = 9;

		/// <summary>
		/// Присвоение подшипнику данных по индексам по ГОСТу.
		/// </summary>
		/// <param name="diameterSeriesIndex">Индекс серии диаметров.</param>
		/// <param name="widthSeriesIndex">Индекс серии ширин.</param>
		/// <param name="innerDiameterIndex">Индекс внутреннего диаметра.</param>
		/// <param name="gostResourceTable">Таблица из данных ГОСТа.</param>
		/// <returns>True, если все получилось.</returns>
		public override bool SetDataByIndexes(int diameterSeriesIndex, int widthSeriesIndex, int innerDiameterIndex, GostResourceTableValues gostResourceTable)
		{
			// The base fills the common fields first, and its result is ignored.
			base.SetDataByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, gostResourceTable);

			// The extra outer ring width b drives GetRightOffsetBetweenRings. If this cell is
			// missing, that offset keeps whatever b held before.
			if (gostResourceTable.TryGetValueByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, this.AdditionalRimWidth_bIndex, out string additionalRimWidth_b))
			{
				this.AdditionalRimWidth_b.Value = ConvertToDouble(additionalRimWidth_b);
			}

			if (gostResourceTable.TryGetValueByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, this.MinFilletRadius_rMinIndex, out string minFilletRadius_r))
			{
				this.MinFilletRadius_rMin.Value = ConvertToDouble(minFilletRadius_r);
			}

			if (gostResourceTable.TryGetValueByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, this.MinFilletRadius_r1MinIndex, out string minFilletRadius_r1))
			{
				this.MinFilletRadius_r1Min.Value = ConvertToDouble(minFilletRadius_r1);
			}

			// The result is true regardless of which cells were found.
			return true;
		}
	}

	/// <summary>
	/// Тип подшипника по ГОСТ 4657.
	/// </summary>
	internal class GOST4657Type : RollingBearingDataset
	{
		/// <summary>
		/// Радиус скругления r.
		/// </summary>
		internal DatasetDoubleUnit FilletRadius_r { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_FilletRadius, false);

		/// <summary>
		/// Диаметр дорожки качения Fw.
		/// </summary>
		internal DatasetDoubleUnit TrackDiameter_Fw { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_TrackDiameter, false);

		/// <summary>
		/// Индекс радиуса скругления r.
		/// </summary>
		internal int FilletRadius_rIndex { get; set; } = 4;

		/// <summary>
		/// Индекс диаметра дорожки качения Fw.
		/// </summary>
		internal int TrackDiameter_FwIndex { get; set; } = 5;

		/// <summary>
		/// Индекс массы подшипника.
		/// </summary>
		internal override int Mass_mIndex { get; set; } = 6;

		/// <summary>
		/// Индекс статической грузоподъемности подшипника.
		/// </summary>
		internal override int StaticLoad_C0Index { get; set; } = 7;

		/// <summary>
		/// Индекс динамической грузоподъемности подшипника.
		/// </summary>
		internal override int DynamicLoad_CIndex { get; set; } = 8;

		/// <summary>
		/// Присвоение подшипнику данных по индексам по ГОСТу.
		/// </summary>
		/// <param name="diameterSeriesIndex">Индекс серии диаметров.</param>
		/// <param name="widthSeriesIndex">Индекс серии ширин.</param>
		/// <param name="innerDiameterIndex">Индекс внутреннего диаметра.</param>
		/// <param name="gostResourceTable">Таблица из данных ГОСТа.</param>
		/// <returns>True, если все получилось.</returns>
		public override bool SetDataByIndexes(int diameterSeriesIndex, int widthSeriesIndex, int innerDiameterIndex, GostResourceTableValues gostResourceTable)
		{
			// The base fills the common fields first, and its result is ignored.
			base.SetDataByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, gostResourceTable);

			if (gostResourceTable.TryGetValueByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, this.FilletRadius_rIndex, out string filletRadius_r))
			{
				this.FilletRadius_r.Value = ConvertToDouble(filletRadius_r);
			}

			// The raceway diameter Fw is stored only. No offset method of this type reads it.
			if (gostResourceTable.TryGetValueByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, this.TrackDiameter_FwIndex, out string trackDiameter_Fw))
			{
				this.TrackDiameter_Fw.Value = ConvertToDouble(trackDiameter_Fw);
			}

			// The result is true regardless of which cells were found.
			return true;
		}
	}

	/// <summary>
	/// Тип подшипника по ГОСТ 27365.
	/// </summary>
	internal class GOST27365Type : RollingBearingDataset
	{
		/// <summary>
		/// Наружная ширина кольца.
		/// </summary>
		internal DatasetDoubleUnit OuterRingLength_C { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_OuterRingLength, false);

		/// <summary>
		/// Суммарная длина подшипника.
		/// </summary>
		internal DatasetDoubleUnit TotalLength_T { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_TotalLength, false);

		/// <summary>
		/// Диаметр дорожки качения наружного кольца.
		/// </summary>
		internal DatasetDoubleUnit OuterRingTrackDiameter_E { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_OuterRingTrackDiameter, false);

		/// <summary>
		/// Минимальный радиус r1.
		/// </summary>
		internal DatasetDoubleUnit MinFilletRadius_r1Min { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_MinFilletRadius, false);

		/// <summary>
		/// Минимальный радиус r2.
		/// </summary>
		internal DatasetDoubleUnit MinFilletRadius_r2Min { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_MinFilletRadius, false);

		/// <summary>
		/// Угол конусности дорожки качения наружного кольца.
		/// </summary>
		internal DatasetDoubleUnit ConeAngle_alpha { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_ConeAngle, false);

		/// <summary>
		/// Диаметр упорного буртика внутреннего кольца.
		/// </summary>
		internal DatasetDoubleUnit FlangeDiameter_D1 { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_FlangeDiameter, false);

		/// <summary>
		/// Ширина упорного буртика внутреннего кольца.
		/// </summary>
		internal DatasetDoubleUnit FlangeWidth_C1 { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_FlangeWidth, false);

		/// <summary>
		/// Индекс наружной ширины кольца.
		/// </summary>
		internal int OuterRingLength_CIndex { get; set; } = 4;

		/// <summary>
		/// Индекс суммарной длины подшипника.
		/// </summary>
		internal int TotalLength_TIndex { get; set; } = 5;

		/// <summary>
		/// Индекс диаметра дорожки качения наружного кольца.
		/// </summary>
		internal int OuterRingTrackDiameter_EIndex { get; set; } = 6;

		/// <summary>
		/// Индекс минимального радиуса r1.
		/// </summary>
		internal int MinFilletRadius_r1MinIndex { get; set; } = 7;

		/// <summary>
		/// Индекс минимального радиуса r2.
		/// </summary>
		internal int MinFilletRadius_r2MinIndex { get; set; } = 8;

		/// <summary>
		/// Индекс угла конуса.
		/// </summary>
		internal int ConeAngle_alphaIndex { get; set; } = 9;

		/// <summary>
		/// Индекс диаметра упорного буртика.
		/// </summary>
		internal int FlangeDiameter_D1Index { get; set; } = 10;

		/// <summary>
		/// Индекс ширины упорного буртика внутреннего кольца.
		/// </summary>
		internal int FlangeWidth_C1Index { get; set; } = 11;

		/// <summary>
		/// Индекс массы подшипника.
		/// </summary>
		internal override int Mass_mIndex { get; set; } = 12;

		/// <summary>
		/// Индекс статической грузоподъемности подшипника.
		/// </summary>
		internal override int StaticLoad_C0Index { get; set; } = 13;

		/// <summary>
		/// Индекс динамической грузоподъемности подшипника.
		/// </summary>
		internal override int DynamicLoad_CIndex { get; set; } = 14;

		/// <summary>
		/// Получение размера смещения между наружным и внутренним кольцами слева.
		/// </summary>
		/// <returns>Размер смещения.</returns>
		public override double GetLeftOffsetBetweenRings()
		{
			// A flange width of zero means the table gave no thrust flange for this size. C1 keeps
			// its initial 0.0 unless SetDataByIndexes finds a value, so the left offset falls back
			// to the plain difference between total length and inner ring width. For example, T =
			// 20 and B = 18 give 2.
			if (Utilities.DoublesAreEqual(this.FlangeWidth_C1.Value, 0.0, double.Epsilon))
			{
				return this.TotalLength_T.Value - this.Length_B.Value;
			}

			// When a flange is present, the left offset is C + T − C1 − B. For example, C = 15, T
			// = 20, C1 = 4 and B = 18 give 15 + 20 − 4 − 18 = 13. The result can come out negative
			// if the table values are inconsistent, and nothing here clamps it.
			return (this.OuterRingLength_C.Value + this.TotalLength_T.Value - this.FlangeWidth_C1.Value) - this.Length_B.Value;
		}

		/// <summary>
		/// Получение размера смещения между наружным и внутренним кольцами справа.
		/// </summary>
		/// <returns>Размер смещения.</returns>
		public override double GetRightOffsetBetweenRings()
		{
			// This uses the same zero-flange test as the left offset, so both sides switch
			// formulas together. Changing the test on one side only would make the two offsets
			// disagree for the same bearing.
			if (Utilities.DoublesAreEqual(this.FlangeWidth_C1.Value, 0.0, double.Epsilon))
			{
				// Without a flange, the right offset is total length minus outer ring width. For
				// example, T = 20 and C = 15 give 5.
				return this.TotalLength_T.Value - this.OuterRingLength_C.Value;
			}

			// With a flange, the right offset is total length minus flange width. For example, T =
			// 20 and C1 = 4 give 16. The outer ring width C is not used here.
			return this.TotalLength_T.Value - this.FlangeWidth_C1.Value;
		}

		/// <summary>
		/// Присвоение подшипнику данных по индексам по ГОСТу.
		/// </summary>
		/// <param name="diameterSeriesIndex">Индекс серии диаметров.</param>
		/// <param name="widthSeriesIndex">Индекс серии ширин.</param>
		/// <param name="innerDiameterIndex">Индекс внутреннего диаметра.</param>
		/// <param name="gostResourceTable">Таблица из данных ГОСТа.</param>
		/// <returns>True, если все получилось.</returns>
		public override bool SetDataByIndexes(int diameterSeriesIndex, int widthSeriesIndex, int innerDiameterIndex, GostResourceTableValues gostResourceTable)
		{
			// The base fills the common fields first, including the inner ring width B used by
			// GetLeftOffsetBetweenRings. Its result is ignored.
			base.SetDataByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, gostResourceTable);

			// C, T and C1 together decide both ring offsets. A missing cell leaves the previous
			// value, so offsets on a reused object may mix two sizes.
			if (gostResourceTable.TryGetValueByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, this.OuterRingLength_CIndex, out string outerRingLength_C))
			{
				this.OuterRingLength_C.Value = ConvertToDouble(outerRingLength_C);
			}

			if (gostResourceTable.TryGetValueByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, this.TotalLength_TIndex, out string totalLength_T))
			{
				this.TotalLength_T.Value = ConvertToDouble(totalLength_T);
			}

			if (gostResourceTable.TryGetValueByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, this.OuterRingTrackDiameter_EIndex, out string outerRingTrackDiameter_E))
			{
				this.OuterRingTrackDiameter_E.Value = ConvertToDouble(outerRingTrackDiameter_E);
			}
			if (gostResourceTable.TryGetValueByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, this.MinFilletRadius_r1MinIndex, out string minFilletRadius_r1))
			{
				this.MinFilletRadius_r1Min.Value = ConvertToDouble(minFilletRadius_r1);
			}

			if (gostResourceTable.TryGetValueByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, this.MinFilletRadius_r2MinIndex, out string minFilletRadius_r2))
			{
				this.MinFilletRadius_r2Min.Value = ConvertToDouble(minFilletRadius_r2);
			}

			// The cone angle is converted with the angle-specific converter, like the contact
			// angle in GOST831Type.
			if (gostResourceTable.TryGetValueByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, this.ConeAngle_alphaIndex, out string coneAngle_alpha))
			{
				this.ConeAngle_alpha.Value = ConvertToDoubleWithDecimalAngle(coneAngle_alpha);
			}

			if (gostResourceTable.TryGetValueByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, this.FlangeDiameter_D1Index, out string flangeDiameter_D1))
			{
				this.FlangeDiameter_D1.Value = ConvertToDouble(flangeDiameter_D1);
			}

			// If this cell is absent or parses to zero, both offset methods switch to their
			// no-flange formulas.
			if (gostResourceTable.TryGetValueByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, this.FlangeWidth_C1Index, out string flangeWidth_C1))
			{
				this.FlangeWidth_C1.Value = ConvertToDouble(flangeWidth_C1);
			}

			// The result is true regardless of which cells were found.
			return true;
		}
	}
}
