namespace TFlex.Gears.Plugin.Key
{
	public enum ToleranceFieldName
	{
		/// <summary>
		/// Custom is the only negative value, so it never falls inside any of the encoded ranges
		/// below.
		/// </summary>
		Custom = -1,

		/// <summary>
		/// Each value is a base for the letter plus the grade number, for example h9 = 8000 + 9 =
		/// 8009. Lower-case letters use bases below 100000 and upper-case letters use bases from
		/// 104000 up.
		/// </summary>
		h8 = 8000 + 8,
		h9 = 8000 + 9,
		h11 = 8000 + 11,
		h12 = 8000 + 12,
		h14 = 8000 + 14,

		/// <summary>
		/// The extra 100 keeps the js and JS fields apart from the j and J fields that share a
		/// base, for example JS9 = 110109 while J9 = 110009.
		/// </summary>
		js15 = 10000 + 100 + 15,

		k12 = 11000 + 12,

		m6 = 13000 + 6,
		n6 = 14000 + 6,

		D10 = 104000 + 10,
		D11 = 104000 + 11,

		/// <summary>
		/// F7 and H7 use the bases of their own letters, so each converts back to a single name.
		/// </summary>
		F7 = 106000 + 7,

		H7 = 108000 + 7,
		H8 = 108000 + 8,
		H9 = 108000 + 9,
		H11 = 108000 + 11,
		H12 = 108000 + 12,
		H15 = 108000 + 15,

		J8 = 110000 + 8,
		J9 = 110000 + 9,

		JS8 = 110000 + 100 + 8,
		JS9 = 110000 + 100 + 9,

		K7 = 111000 + 7,

		N7 = 114000 + 7,
		N8 = 114000 + 8,
		N9 = 114000 + 9,

		P8 = 116000 + 8,
		P9 = 116000 + 9,

		R8 = 118000 + 8
	}
}
