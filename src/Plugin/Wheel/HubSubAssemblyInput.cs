/*
 * Holds a list of prototype path strings and their count; Assign replaces the list with a new copy
 * of another instance's list.
 */
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Gears.Plugin.Wheel
{
	public class HubSubAssemblyInput
	{
		public List<string> PrototypePathString { get; set; } = new List<string>();

		public int Count => PrototypePathString.Count();
		internal void Assign(HubSubAssemblyInput other)
		{
			PrototypePathString = new List<string>(other.PrototypePathString);
		}
	}
}
