/*
 * Stores rope-drive item parameters as RealParameter values keyed by a triple of type code, item
 * Id and a second index. GenerateKey builds that key the same way for creating, looking up and
 * removing, so a parameter is found again only through the same type and the same item Id. Assign
 * rebuilds entries as new parameters bound to this instance's owner. CreateHolder binds parameters
 * to their key parts, and Regenerate asks every parameter to regenerate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.BeltDrive;
using TFlex.Model.Model3D;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.RopeDrive
{
    /// <summary>
    /// Equality compares all three fields, so separately built keys with equal values find the same
    /// dictionary entry.
    /// </summary>
    public class BeltDriveParameterKey
    {
        public int Code { get; set; }
        public int Index { get; set; }
        public int Index1 { get; set; }

        public BeltDriveParameterKey()
        {
        }

        public BeltDriveParameterKey(int code, int index, int index1)
        {
            this.Code = code;
            this.Index = index;
            this.Index1 = index1;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is BeltDriveParameterKey p))
            {
                return false;
            }

            return Code == p.Code &&
                Index == p.Index &&
                Index1 == p.Index1;
        }

        /// <summary>
        /// XOR keeps equal keys on equal hashes, but it is symmetric, so keys such as (1,2,0) and
        /// (2,1,0) share a hash and are told apart only by Equals.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                return Code.GetHashCode() ^ Index.GetHashCode() ^ Index1.GetHashCode();
            }
        }
    }

    public class RopeDriveInputParameters : InputParameterDictionary<BeltDriveParameterKey, RealParameter>
    {
        /// <summary>
        /// Index is the item's Id, or -1 when no item is given, and Index1 is always 0; for
        /// example, type 3 with an item whose Id is 5 gives (3,5,0).
        /// </summary>
        internal static BeltDriveParameterKey GenerateKey(int typeCode, RopeDriveItemInputBase input)
        {
            var generatedIndex = -1;
            var index1 = 0;

            if (input != null)
            {
                generatedIndex = input.Id;
            }

            return new BeltDriveParameterKey(typeCode, generatedIndex, index1);
        }

        internal static DictionarySerializible<BeltDriveParameterKey, RealParameter>.DictionaryElement CreateParameter(double defaultValue, Unit unit, BeltDriveGeometryParameters type, RopeDriveItemInputBase input)
        {
            RealParameter par = new RealParameter(defaultValue, unit, null);
            var newKey = GenerateKey((int)type, input);
            return new DictionarySerializible<BeltDriveParameterKey, RealParameter>.DictionaryElement(newKey, par);
        }

        public void RemoveByTypes(RopeDriveItemInputBase input,
                                    params BeltDriveGeometryParameters[] types)
        {
            // Each type is turned into the key it was created under for this same input, so only
            // that item's entries are removed.
            var keysToRemove = types.Select(it => GenerateKey((int)it, input)).ToArray();

            RemoveByKeys(keysToRemove);
        }

        internal RealParameter GetParameter(int type, RopeDriveItemInputBase input)
        {
            var key = GenerateKey(type, input);
            // A missing entry throws ArgumentNullException whose parameter name is the numeric
            // type code.
            return GetParameter(key) ?? throw new ArgumentNullException($"{type}");
        }

        internal RealParameter GetParameter(BeltDriveGeometryParameters type, RopeDriveItemInputBase input)
        {
            return GetParameter((int)type, input);
        }

        public override void Assign(IInputParameter other, bool withReferences)
        {
            // Any other input type leaves the current data untouched.
            if (other is RopeDriveInputParameters otherConverted)
            {
                Data.Clear();

                foreach (KeyValuePair<BeltDriveParameterKey, RealParameter> element in otherConverted.Data)
                {
                    var key = element.Key;
                    var value = element.Value;
                    // Each copy is a fresh RealParameter with its holder created on this
                    // instance's _owner before the value is assigned, so copies are not bound to
                    // the source's owner.
                    RealParameter p = new RealParameter();
                    p.CreateHolder(key.Code, _owner, key.Index, key.Index1);
                    p.Assign(value, withReferences);
                    Data.Add(key, p);
                }
            }
        }

        public override void CreateHolder(int id, ProxyOperation owner)
        {
            foreach (KeyValuePair<BeltDriveParameterKey, RealParameter> element in Data)
            {
                var key = element.Key;
                // Holders are built from each key's own code and indexes with the given owner.
                element.Value.CreateHolder(key.Code, owner, key.Index, key.Index1);
            }
        }

        public override void CreateHolder(DictionarySerializible<BeltDriveParameterKey, RealParameter>.DictionaryElement element)
        {
            // A null element, key or value returns without creating anything.
            var key = element?.Key;
            if (key == null) { return; }

            var value = element?.Value;
            if (value == null) { return; }

            value.CreateHolder(key.Code, this._owner, key.Index, key.Index1);
        }

        public override bool Regenerate(bool shouldRewrite)
        {
            var regenerated = false;

            foreach (KeyValuePair<BeltDriveParameterKey, RealParameter> element in Data)
            {
                if (element.Value is RealParameter value)
                {
                    // With |=, every parameter is regenerated, and the result is true if any one
                    // of them reported regeneration.
                    regenerated |= value.Regenerate(shouldRewrite);
                }
            }

            return regenerated;
        }
    }
}
