/*
 * Records elements the XmlSerializer did not recognise during deserialization, so that upgrade
 * code can later read them back as typed objects. Unknown attributes, unknown nodes and
 * unreferenced objects are ignored.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace TFlex.Gears.Plugin
{
	public class ProxyUpgradeArgs
	{
		public List<XmlElementEventArgs> UnknownElementArgs { get; } = 
			new List<XmlElementEventArgs>();

		public void OnUnreferencedObject(object sender, UnreferencedObjectEventArgs e)
		{
		}

		public void OnUnknownAttribute(object sender, XmlAttributeEventArgs e)
		{
		}

		public void OnUnknownNode(object sender, XmlNodeEventArgs e)
		{
		}

		public void OnUnknownElement(object sender, XmlElementEventArgs args)
		{
			UnknownElementArgs.Add(args);
		}

		internal T GetByName<T>(string name, object parent) where T : class
		{
			// Takes the first recorded element with this name whose owner is the same object
			// instance as parent.
			XmlElement replayElement = UnknownElementArgs.FirstOrDefault(args => args.Element.Name == name && args.ObjectBeingDeserialized == parent)?.Element;
			if (replayElement == null)
				return null;

			using (var sr = new StringReader(replayElement.OuterXml))
			{
				var replayedReplay = new XmlSerializer(typeof(T), new XmlRootAttribute(replayElement.Name));
				try
				{
					// Re-reads the element's XML using its own name as the root; if
					// deserialization fails, the method returns null.
					return (T) replayedReplay.Deserialize(sr);
				}
				catch (System.InvalidOperationException)
				{
				}
			}

			return null;
		}
	}
}
