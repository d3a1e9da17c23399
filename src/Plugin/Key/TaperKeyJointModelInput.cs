/*
 * Extends the shared key-joint model input with taper-key choices: the standard, the creation
 * type, which keyways to build, and the connected shaft and hub surface types. Its Assign layers
 * these choices on top of the base class's copy.
 */
using System.Xml.Serialization;
using TFlex.Gears.Plugin.KeyJoints;

namespace TFlex.Gears.Plugin.Key
{
	public class TaperKeyJointModelInput : KeyJointBaseKeyModelInput
	{
		/// <summary>
		/// Starts true, and KeywaysToCreate starts at Both.
		/// </summary>
		public bool IsKeyToBeCreated { get; set; } = true;
		public StandardForTaperKey Standard { get; set; }
		public KeyCreationType KeyCreationType { get; set; }
		public bool CreateOnlyKey { get; set; }
		public bool IsShaftKeywaySetupGotFromAnotherAssembly { get; set; }
		public bool IsHubKeywaySetupGotFromAnotherAssembly { get; set; }
		public bool IsKeyFreed { get; set; }
		public TypeOfConnectedSurface TypeOfConnectedShaftSurface { get; set; }
		public TypeOfConnectedSurface TypeOfConnectedHubSurface { get; set; }

		public KeywaysToCreate KeywaysToCreate { get; set; } = KeywaysToCreate.Both;
		/// <summary>
		/// Runs the base copy first, then copies the fields declared here. IsKeyFreed is not
		/// copied.
		/// </summary>
		public void Assign(TaperKeyJointModelInput other)
		{
			base.Assign(other);
			Standard = other.Standard;
			KeyCreationType = other.KeyCreationType;
			IsKeyToBeCreated = other.IsKeyToBeCreated;
			CreateOnlyKey = other.CreateOnlyKey;
			KeywaysToCreate = other.KeywaysToCreate;
			IsShaftKeywaySetupGotFromAnotherAssembly = other.IsShaftKeywaySetupGotFromAnotherAssembly;
			IsHubKeywaySetupGotFromAnotherAssembly = other.IsHubKeywaySetupGotFromAnotherAssembly;
			TypeOfConnectedShaftSurface = other.TypeOfConnectedShaftSurface;
			TypeOfConnectedHubSurface = other.TypeOfConnectedHubSurface;
		}
	}
}
