/*
 * Abstract keyed collection of input parameters that is itself an input parameter, so a group of
 * parameters can be nested and handled as one. Subclasses define how holders are created,
 * regenerated and assigned. The base keeps the owning proxy operation and offers add, remove and
 * lookup over the inherited Data dictionary. Adds never overwrite an existing key, and lookups and
 * removals ignore missing keys.
 */
using System.Collections.Generic;
using System.Windows;
using TFlex.Gears;
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Model3D;
namespace TFlex.Gears.Plugin
{
    public abstract class InputParameterDictionary<Key, Value> : DictionarySerializible<Key, Value>, IInputParameter where Value : IInputParameter
    {
        protected ProxyOperation _owner;
        public abstract void CreateHolder(int id, ProxyOperation owner);
        public abstract bool Regenerate(bool shouldRewrite);
        public abstract void Assign(IInputParameter other, bool withReferences);
        public abstract void CreateHolder(DictionaryElement element);
        internal int Count => Data.Count;
        public InputParameterDictionary(ProxyOperation owner)
        {
            _owner = owner;
        }
        public InputParameterDictionary() { }
        public IEnumerable<Value> GetInputParameters()
        {
            foreach (var item in Data)
                yield return item.Value;
        }
        /// <summary>
        /// Keys already present are skipped, so existing parameters keep their values.
        /// </summary>
        public void AddNew(Dictionary<Key, Value> parameters)
        {
            foreach (var item in parameters)
            {
                if (!Data.ContainsKey(item.Key))
                {
                    Data.Add(item.Key, item.Value);
                }
            }
        }
        /// <summary>
        /// For each new key the subclass creates its holder first, then the value is stored;
        /// duplicate keys get no holder.
        /// </summary>
        public void AddNew(params DictionaryElement[] parameters)
        {
            foreach (var item in parameters)
            {
                var key = item.Key;
                var value = item.Value;
                if (!Data.ContainsKey(key))
                {
                    CreateHolder(item);
                    Data.Add(key, value);
                }
            }
        }
        public void RemoveByKeys(params Key[] keys)
        {
            foreach (var key in keys)
            {
                if (Data.ContainsKey(key))
                    Data.Remove(key);
            }
        }
        /// <summary>
        /// Used when the owning operation object is replaced, for example after a copy, so later
        /// holder creation refers to the new owner.
        /// </summary>
        public void UpdateReference(ProxyOperation owner)
        {
            _owner = owner;
        }
        /// <summary>
        /// Returns default (null for reference types) when the key is missing, instead of throwing.
        /// </summary>
        internal Value GetParameter(Key key)
        {
            return Data.ContainsKey(key) ? Data[key] : default;
        }
    }
}
