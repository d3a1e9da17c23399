/*
 * Converts IVariableHolder parameter sets to and from XML with XmlSerializer. Deserialize collects
 * unknown elements in a ProxyUpgradeArgs, initializes holders against the context operation, and
 * upgrades from the stored version. AreParametersEqual compares two sets by their serialized
 * bytes.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
	class ParameterSerializer<T> where T : class, IVariableHolder
	{
		public void Serialize(Stream stream, T parameters)
		{
			// Unindented output keeps the bytes compared in AreParametersEqual free of layout
			// whitespace.
			var settings = new XmlWriterSettings {Indent = false, CheckCharacters = false};
			var xmlSerializer = new XmlSerializer(typeof(T));
			using (var writer = XmlWriter.Create(stream, settings))
				xmlSerializer.Serialize(stream, parameters);
		}

		public T Deserialize(Stream stream, ProxyOperation contextObject, int version)
		{
			var xmlSerializer = new XmlSerializer(typeof(T));
			using (var reader = XmlReader.Create(new StreamReader(stream, Encoding.UTF8)))
			{
				reader.MoveToContent();
				var upgradeArgs = new ProxyUpgradeArgs();
				var parameters = new XmlDeserializationEvents
				{
					OnUnknownElement = upgradeArgs.OnUnknownElement,
					OnUnknownNode = upgradeArgs.OnUnknownNode,
					OnUnknownAttribute = upgradeArgs.OnUnknownAttribute,
					OnUnreferencedObject = upgradeArgs.OnUnreferencedObject
				};
				var variables = xmlSerializer.Deserialize(reader.ReadSubtree(), parameters) as T;
                variables.InitializeHolders(contextObject);
				// A version that is not a defined GearProxyVersion value skips the upgrade, and
				// the object is returned exactly as read.
				if (Enum.IsDefined(typeof(GearProxyVersion), version))
					variables.UpgradeFromOldToLatestVersion((GearProxyVersion)version, upgradeArgs);
				return variables;
			}
		}

		/// <summary>
		/// Equality is judged by serialized form, so members the XmlSerializer does not write do
		/// not count.
		/// </summary>
		public static bool AreParametersEqual(T first, T second)
		{
			MemoryStream firstStream = new MemoryStream();
			new ParameterSerializer<T>().Serialize(firstStream, first);
			MemoryStream secondStream = new MemoryStream();
			new ParameterSerializer<T>().Serialize(secondStream, second);
			return Utils.EqualsStreams(firstStream, secondStream);
		}
	}
}
