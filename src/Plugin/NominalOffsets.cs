namespace TFlex.Gears.Plugin
{
	/// <summary>
	///     Класс, хранящий данные для задания допусков.
	/// </summary>
	internal class NominalOffsets
	{
		/// <summary>
		///     Номинальный локальный угол.
		/// </summary>
		public double AngleAlfaDPinion { get; set; }

		/// <summary>
		///     Номинальный локальный угол.
		/// </summary>
		public double AngleAlfaDGear { get; set; }

		/// <summary>
		///     Номинальный определяющий размер.
		/// </summary>
		public double DimensionWPinion { get; set; }

		/// <summary>
		///     Номинальный определяющий размер.
		/// </summary>
		public double DimensionWGear { get; set; }

		/// <summary>
		///     Номинальный размер по роликам.
		/// </summary>
		public double DimensionMPinion { get; set; }

		/// <summary>
		///     Номинальный размер по роликам.
		/// </summary>
		public double DimensionMGear { get; set; }

		/// <summary>
		///     Номинальный определяющий размер цепи.
		/// </summary>
		public double DimensionScPinion { get; set; }

		/// <summary>
		///     Номинальный определяющий размер цепи.
		/// </summary>
		public double DimensionScGear { get; set; }
	}
}
