/*
 * Reads a rolling-bearing designation string as digits at fixed offsets from its end.
 * GetGOSTDesignVersionType first sorts the string into three cases: a '/' is present, the string
 * is short or has a zero third from the end, or neither. Each other getter switches on that case
 * to decide which characters to read. GetDesignationMeaning runs the getters and stores their
 * results in the properties, but leaves InnerDiameter and RollingBearingType untouched.
 */
#region Usings
using System;
using System.Linq;
#endregion

namespace TFlex.Gears.Plugin.RollingBearing
{
	/// <summary>
	/// Класс расчет ГОСТ подшипника
	/// </summary>
	internal class GOSTDesignation
	{
		/// <summary>
		/// The constructor sets this, and every getter reads it, so reassigning it changes all
		/// later results.
		/// </summary>
		public string Designation { get; set; } = String.Empty;

		/// <summary>
		/// Внутренний диаметр подшипника
		/// </summary>
		public double InnerDiameter { get; set; }

		/// <summary>
		/// Серия диаметра
		/// </summary>
		public int DiameterSeries { get; set; }

		/// <summary>
		/// Тип подшипника
		/// </summary>
		public int RollingBearingType { get; set; }

		/// <summary>
		/// Конструктивное исполнение
		/// </summary>
		public int DesignVersion { get; set; }

		/// <summary>
		/// Поперечная серия
		/// </summary>
		public int WidthSeries { get; set; }

		/// <summary>
		/// Создание объекта класса
		/// </summary>
		public GOSTDesignation(string designation)
		{
			Designation = designation;
		}

		/// <summary>
		/// Turns a position counted from the end into a zero-based index: for "205",
		/// GetDesignationIndex(3) gives 0, the diameter-series digit.
		/// </summary>
		public int GetDesignationIndex(int index)
		{ 
			return Designation.Length - index; 
		}

		public DesignVersionType GetGOSTDesignVersionType() 
		{ 
			int designationLength = Designation.Length;
			int pointIndex = Designation.IndexOf('/');

			if (pointIndex > 0) return DesignVersionType.SpecificDiameter;
			else
			{
				// Without '/', a two-character string or a '0' third from the end (as in "1005")
				// means small diameter; "205" is regular.
				if (designationLength == 2 || Designation.ElementAt(designationLength - 3).Equals('0')) return DesignVersionType.SmallDiameter;
				else return DesignVersionType.RegularDiameter;
			}
		}

		public double GetGOSTInnerDiameter()
		{
			int designationLenght = Designation.Length;
			int pointIndex = Designation.IndexOf('/');

			DesignVersionType designVersionType = GetGOSTDesignVersionType();
			switch (designVersionType)
			{
				case DesignVersionType.RegularDiameter:
					char unitsDigit = Designation.ElementAt(designationLenght - 1);
					char tensDigit = Designation.ElementAt(designationLenght - 2);

					double units = char.GetNumericValue(unitsDigit);
					double tens = char.GetNumericValue(tensDigit);

					double code = tens * 10 + units;
					// Codes 00 to 03 map through the table to 10, 12, 15 and 17. From 04 up the
					// code is multiplied by 5, so "205" gives code 5 and diameter 25.
					if (code < 4) return new double[] { 10, 12, 15, 17 }[(int)code];
					return code * 5;

				case DesignVersionType.SmallDiameter:
					unitsDigit = Designation.ElementAt(designationLenght - 1);
					units = char.GetNumericValue(unitsDigit);
					return (int)units;

				case DesignVersionType.SpecificDiameter:
					// The whole tail after '/' is parsed, so "60/22" gives 22.
					string diamStr = Designation.Substring(pointIndex + 1);
					return Double.Parse(diamStr);
			}
			return 0;
		}

		public int GetDiameterSeries()
		{
			int designationLenght = Designation.Length;
			int pointIndex = Designation.IndexOf('/', 0);

			DesignVersionType designVersionType = GetGOSTDesignVersionType();
			switch (designVersionType)
			{
				case DesignVersionType.RegularDiameter:
					return (int)char.GetNumericValue(Designation.ElementAt(GetDesignationIndex(3)));

				case DesignVersionType.SmallDiameter:
					return (int)char.GetNumericValue(Designation.ElementAt(GetDesignationIndex(2)));

				case DesignVersionType.SpecificDiameter:
					// For "60/22" the prefix is "60", and its last digit, 0, is the series.
					string diamStr = Designation.Substring(0, pointIndex);
					designationLenght = diamStr.Length;
					return (int)char.GetNumericValue(diamStr.ElementAt(designationLenght - 1));

				default:
					return 0;
			}
		}

		public int GetWidthSeries() 
		{ 
			return 0; 
		}

		public int GetDesignVersion()
		{
			int designationLength = Designation.Length;
			int pointIndex = Designation.IndexOf('/', 0);

			DesignVersionType designVersionType = GetGOSTDesignVersionType();
			switch (designVersionType)
			{
				case DesignVersionType.RegularDiameter:
				case DesignVersionType.SmallDiameter:
					// Five characters put the version in the first digit, so "36205" gives 3.
					// Longer strings join the digits sixth and fifth from the end as tens and
					// units, so "1136205" gives 13. Shorter strings fall through to 0.
					if (designationLength == 5)
					{
						return (int)char.GetNumericValue(Designation.ElementAt(0));
					}
					else if (designationLength > 5)
					{
						char unitsDigit = Designation.ElementAt(designationLength - 5);
						char tensDigit = Designation.ElementAt(designationLength - 6);

						double units = char.GetNumericValue(unitsDigit);
						double tens = char.GetNumericValue(tensDigit);

						return (int)((units) + (tens * 10));
					}
					break;

				case DesignVersionType.SpecificDiameter:
					string diamStr = Designation.Substring(0, pointIndex);
					// The prefix before '/' takes the place of the whole string. Designation can
					// be indexed with prefix offsets here because the prefix starts at position 0.
					if (diamStr.Length < 4)
					{
						return 0;
					}
					else if (diamStr.Length == 4)
					{
						return (int)char.GetNumericValue(Designation.ElementAt(0));
					}
					else
					{
						return (int)(char.GetNumericValue(Designation.ElementAt(diamStr.Length - 4)) + char.GetNumericValue(Designation.ElementAt(diamStr.Length - 5)) * 10);
					}

				default:
					return 0;
			}
			return 0;
		}

		public bool GetDesignationMeaning() 
		{ 
			// Always returns true. InnerDiameter has to be read separately through
			// GetGOSTInnerDiameter.
			DesignVersion = GetDesignVersion();
			DiameterSeries = GetDiameterSeries();
			WidthSeries = GetWidthSeries();

			return true;
		}
	}

}
