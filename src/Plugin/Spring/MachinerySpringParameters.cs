/*
 * Keeps a proxy-owned dictionary of real parameters keyed by MachinerySpringParameterKey and
 * regenerates them and copies them as a set.
 */
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Spring
{
	public class MachinerySpringParameterKey
	{
		public MachinerySpringParameterKey()
		{
		}
	}

	public class MachinerySpringParameters : InputParameterDictionary<MachinerySpringParameterKey, RealParameter>
	{
		public MachinerySpringParameters(ProxyOperation owner) : base(owner)
		{
		}

		/// <summary>
		/// Every holder is regenerated even after one returns true, because |= does not
		/// short-circuit. Null entries are skipped, and an empty dictionary gives false.
		/// </summary>
		public override bool Regenerate(bool shouldRewrite)
		{
			var result = false;
			foreach (var pair in Data)
			{
				var holder = pair.Value;
				if (holder == null)
					continue;

				result |= holder.Regenerate(shouldRewrite);
			}

			return result;
		}

		public override void CreateHolder(int id, ProxyOperation owner)
		{
			foreach (var pair in Data)
			{
				var key = pair.Key;
				var value = pair.Value;
			}
		}

		/// <summary>
		/// Clears first, then gives each entry a new RealParameter copy under the same key object.
		/// Input of any other type leaves Data unchanged.
		/// </summary>
		public override void Assign(IInputParameter other, bool withReferences)
		{
			if (other is MachinerySpringParameters parameters)
			{
				Data.Clear();

				foreach (var pair in parameters.Data)
				{
					var key = pair.Key;
					var value = pair.Value;
					var copy = new RealParameter();

					copy.Assign(value, withReferences);
					Data.Add(key, copy);
				}
			}
		}

		public override void CreateHolder(GeneralUtils.DictionarySerializible<MachinerySpringParameterKey,
			RealParameter>.DictionaryElement element)
		{
			// Elements without a key are ignored.
			if (element?.Key == null)
				return;

			var parameter = element.Value;
		}
	}
}
