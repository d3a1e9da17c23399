/*
 * Makes a dictionary XML-serializable by exposing it as an array of key/value elements. The getter
 * copies Data into a new array on each call. The setter adds each element to Data with
 * Dictionary.Add, so a duplicate key throws.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TFlex.Gears.GeneralUtils
{
	public class DictionarySerializible<KeyType, ValueType>
	{
		public class DictionaryElement
		{
			public KeyType Key { get; set; }
			public ValueType Value { get; set; }

			public DictionaryElement()
			{
			}

			public DictionaryElement(KeyType key, ValueType value)
			{
				Key = key;
				Value = value;
			}
		}

		public DictionaryElement[] SerializibleContainer
		{
			get
			{
				List<DictionaryElement> containerList = new List<DictionaryElement>();

				if (Data != null)
				{
					foreach (var element in Data)
					{
						containerList.Add(new DictionaryElement(element.Key, element.Value));
					}
				}

				return containerList.ToArray();
			}
			set
			{
				foreach (var element in value)
				{
					Data.Add(element.Key, element.Value);
				}
			}
		}

		/// <summary>
		/// XmlIgnore keeps XmlSerializer away from the Dictionary, which it cannot serialize;
		/// SerializibleContainer carries the data instead.
		/// </summary>
		[XmlIgnore]
		public Dictionary<KeyType, ValueType> Data { get; set; } = new Dictionary<KeyType, ValueType>();
	}
}
