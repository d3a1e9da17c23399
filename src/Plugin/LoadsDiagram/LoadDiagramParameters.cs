/*
 * Stores the real-valued inputs of a loads diagram in a dictionary keyed by base part, complex
 * force and shaft load type. The key compares by value, so a key rebuilt from the same three
 * numbers finds the stored parameter. The collection regenerates parameters, copies them and
 * attaches their holders, passing each key's parts along with the owner operation. Static helpers
 * build keys and new entries and look parameters up.
 */
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Units;
using TFlex.Model.Model3D;
using static TFlex.Gears.Plugin.LoadsDiagram.LoadsDiagramInput;
namespace TFlex.Gears.Plugin.LoadsDiagram
{
    /// <summary>
    /// Key with value equality: two instances with the same three fields are equal and hash alike.
    /// </summary>
    public class LoadDiagramParameterKey
    {
        public ulong BasePartID { get; set; }

        public int ComplexForceID { get; set; }

        /// <summary>
        /// The load type is stored as an int; GenerateKey converts it from LoadTypes.
        /// </summary>
        public int ShaftLoadTypes { get; set; }

        public LoadDiagramParameterKey() { }

        public LoadDiagramParameterKey(ulong objID, int complexForceID, int shaftLoadTypes)
        {

            this.BasePartID = objID;
            this.ComplexForceID = complexForceID;
            this.ShaftLoadTypes = shaftLoadTypes;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is LoadDiagramParameterKey))
            {
                return false;
            }
            var key = (LoadDiagramParameterKey)obj;

            return BasePartID == key.BasePartID && ComplexForceID == key.ComplexForceID && ShaftLoadTypes == key.ShaftLoadTypes;
        }

        public override int GetHashCode()
        {
            // XOR of the three field hashes gives equal keys the same hash; unequal keys may
            // collide, and Equals tells them apart.
            return BasePartID.GetHashCode() ^ ComplexForceID.GetHashCode() ^ ShaftLoadTypes.GetHashCode();
        }
    }




    public class LoadDiagramParameters : InputParameterDictionary<LoadDiagramParameterKey, RealParameter>
    {
        public LoadDiagramParameters(ProxyOperation owner) :
            base(owner)
        {
        }

        public LoadDiagramParameters()
        {
        }


        /// <summary>
        /// Regenerates every non-null parameter and reports whether any of them changed. Because |=
        /// does not short-circuit, the remaining parameters still regenerate after one reports a
        /// change.
        /// </summary>
        public override bool Regenerate(bool shouldRewrite)
        {
            bool modified = false;

            foreach (var keyValue in Data)
            {
                var value = keyValue.Value;

                if (value != null)
                {
                    modified |= value.Regenerate(shouldRewrite);
                }
            }

            return modified;
        }

        /// <summary>
        /// Each holder is built from its own key's part ID, force ID and load type, with the given
        /// owner.
        /// </summary>
        public override void CreateHolder(int id, ProxyOperation owner)
        {
            foreach (var keyValue in Data)
            {
                var key = keyValue.Key;
                var value = keyValue.Value;

                value.CreateHolder((int)key.BasePartID, owner, key.ComplexForceID, key.ShaftLoadTypes);
            }
        }

        /// <summary>
        /// Copies only from another LoadDiagramParameters; any other input leaves this one
        /// unchanged. Each entry gets a fresh RealParameter, bound to this collection's owner,
        /// before the values are copied, so the two collections share no parameter objects.
        /// </summary>
        public override void Assign(IInputParameter other, bool withReferences)
        {
            if (other is LoadDiagramParameters parameters)
            {
                this.Data.Clear();

                foreach (var keyValue in parameters.Data)
                {
                    var key = keyValue.Key;
                    var value = keyValue.Value;

                    var newValue = new RealParameter();
                    newValue.CreateHolder((int)key.BasePartID, this._owner, key.ComplexForceID, key.ShaftLoadTypes);
                    newValue.Assign(value, withReferences);

                    this.Data.Add(key, newValue);
                }
            }
        }

        /// <summary>
        /// Handles one serialized element: a null element or key is ignored, and a null value gets
        /// no holder.
        /// </summary>
        public override void CreateHolder(DictionarySerializible<LoadDiagramParameterKey, RealParameter>.DictionaryElement element)
        {
            var key = element?.Key;
            if (key == null)
            {
                return;
            }
            element.Value?.CreateHolder((int)key.BasePartID, this._owner, key.ComplexForceID, key.ShaftLoadTypes);
        }

        internal static LoadDiagramParameterKey GenerateKey(ulong basePartID, int complexForceID, LoadTypes shaftLoadTypes)
        {
            return new LoadDiagramParameterKey(basePartID, complexForceID, (int)shaftLoadTypes);
        }

        /// <summary>
        /// Returns null when the input or its Parameters is null; otherwise it looks up by a new
        /// key that equals the stored one by value.
        /// </summary>
        internal static RealParameter GetParameter(LoadsDiagramInput input, ulong basePartID, int complexForceID, LoadTypes shaftLoadTypes)
        {
            var key = GenerateKey(basePartID, complexForceID, shaftLoadTypes);
            return input?.Parameters?.GetParameter(key);
        }

        /// <summary>
        /// Builds an entry with a default value and unit but does not add it to any collection.
        /// </summary>
        internal static DictionarySerializible<LoadDiagramParameterKey, RealParameter>.DictionaryElement CreateParameter(double defaultValue, Unit unit, ulong basePartID, int complexForceID, LoadTypes shaftLoadTypes)
        {
            var parameter = new RealParameter(defaultValue, unit);

            var key = LoadDiagramParameters.GenerateKey(basePartID, complexForceID, shaftLoadTypes);

            return new DictionarySerializible<LoadDiagramParameterKey, RealParameter>.DictionaryElement(key, parameter);
        }

        /// <summary>
        /// Removal works with a freshly built key because keys compare by value.
        /// </summary>
        public void RemoveParameter(ulong basePartID, int complexForceID, LoadTypes shaftLoadTypes)
        {
            var key = GenerateKey(basePartID, complexForceID, shaftLoadTypes);
            RemoveByKeys(key);
        }
    }
}
