/*
 * Keeps data for each boolean fragment in a serializable dictionary keyed by step id, location and
 * target geometry. Keys compare by value, so a freshly built key with the same three numbers finds
 * an existing entry. GetByKey creates an empty entry on first access, so reading can add keys.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Policy;
using TFlex.Gears.GeneralUtils;
using static System.Net.Mime.MediaTypeNames;

namespace TFlex.Gears.Plugin.Shaft
{
	#region ShaftStepBooleansParametrs
	public class ShaftBooleansFragmentParameters
	{
		
		/// <summary>
		/// Equality and hash use all three integers, which lets distinct key instances act as the
		/// same dictionary key.
		/// </summary>
		public  class BooleanFragmentKey
		{
			public int StepId { get; set; }
			public int Location { get; set; }
			public int TargetGeometry { get; set; }

			public BooleanFragmentKey() { }
			public BooleanFragmentKey(int stepId, int location, int targetGeometry)
			{
				StepId = stepId;
				Location = location;
				TargetGeometry = targetGeometry;
			}

			internal string GetText()
			{
				return $"{StepId}{Location}{TargetGeometry}";
			}
			public override bool Equals(object obj)
			{
				if (obj == null || !(obj is BooleanFragmentKey other))
						return false;

				return this.StepId == other.StepId && this.Location == other.Location
					&& this.TargetGeometry == other.TargetGeometry;
			}

			public override int GetHashCode()
			{
				return StepId.GetHashCode() ^ Location.GetHashCode() ^ TargetGeometry.GetHashCode();
			}
		}
		public class DictionaryElement
		{
			public BooleanFragmentKey Key { get; set; }
			public DocumentAndFragmentData FragmentData { get; set; }

			public DictionaryElement(){}
			public DictionaryElement(BooleanFragmentKey key, DocumentAndFragmentData data)
			{
				Key = key;
				FragmentData = data;
			}
		}

		public DictionarySerializible<BooleanFragmentKey, DocumentAndFragmentData> Fragments { get; set; } = new DictionarySerializible<BooleanFragmentKey, DocumentAndFragmentData>();
		/// <summary>
		/// Every method below works on this inner dictionary, so changes go straight into the
		/// serialized Fragments.
		/// </summary>
		internal Dictionary<BooleanFragmentKey, DocumentAndFragmentData> Data => Fragments.Data;


		/// <summary>
		/// Duplicate keys are ignored, so repeated calls keep the existing data untouched.
		/// </summary>
		public void AddNewKey(BooleanFragmentKey key)
		{
			if (Data.ContainsKey(key)) return;
			Data.Add(key, new DocumentAndFragmentData());
		}
		public void AddNewKeys(params BooleanFragmentKey[] keys)
		{
			if (keys == null) return;
			keys.ToList().ForEach(AddNewKey);
		}
		/// <summary>
		/// Uses Dictionary.Add, which throws on a key already present, unlike AddNewKey.
		/// </summary>
		public void AddNew(params DictionaryElement[] parameters)
		{
			foreach (var param in parameters)
			{
				BooleanFragmentKey k = param.Key;
				DocumentAndFragmentData v = param.FragmentData;
				Data.Add(k, v);
			}
		}

		public void RemoveByKey(BooleanFragmentKey key)
		{

			if (Data.ContainsKey(key))
				Data.Remove(key);
		}

		public void RemoveByKeys(params BooleanFragmentKey[] keys)
		{
			// Null keys are filtered out, while a null array itself is not handled here.
			keys.Where(it => it != null).ToList().ForEach(it => { RemoveByKey(it); });
		}

		/// <summary>
		/// A null key yields null, and an unknown key gets a new empty entry that is stored and
		/// returned.
		/// </summary>
		public DocumentAndFragmentData GetByKey(BooleanFragmentKey key)
		{
			if (key == null) return null;
			if (!Data.ContainsKey(key))
				AddNewKey(key);

			return Data[key];
		}

		/// <summary>
		/// Replaces all current entries with the pairs from the other instance.
		/// </summary>
		public void Assign(ShaftBooleansFragmentParameters other)
		{
			Data.Clear();
			foreach (var kv in other.Data)
			{
				BooleanFragmentKey k = kv.Key;
				DocumentAndFragmentData v = kv.Value;

				Data.Add(k, v);
			}
		}
	}
	#endregion
}
