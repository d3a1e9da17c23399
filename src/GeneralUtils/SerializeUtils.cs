/*
 * Deserializes an embedded XML resource into T with XmlSerializer; a missing stream or any
 * exception yields a newly constructed T instead.
 */
using System.IO;
using System.Xml.Serialization;

namespace TFlex.Gears.GeneralUtils
{
	internal static class SerializeUtils
	{
		public static T LoadXmlResource<T>(string resourceName) where T : new()
		{
			try
			{
				using (Stream s = Utils.ProvideResourceStream(resourceName, "xml"))
				{
					if (s != null)
					{
						XmlSerializer serializer = new XmlSerializer(typeof(T));
						return ((T)serializer.Deserialize(s));
					}
				}
			}
			catch
			{
			}
			return (new T());
		}
	}
}
