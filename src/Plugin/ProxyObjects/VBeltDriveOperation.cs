/*
 * Proxy operation for a V-belt drive that carries a BeltDriveInput and the Document it was created
 * with. Input is set from outside or replaced by Read. Write calls the parameterless
 * UpdateReferences and then serializes Input with ParameterSerializer.
 */
using System.IO;

using TFlex.Gears.Plugin.BeltDrive;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;

namespace TFlex.Gears.Plugin.ProxyObjects
{
    internal class VBeltDriveOperation : BaseProxyOperation
    {
        /// <summary>
        /// Set by the two-argument constructor or by UpdateReferences(Document); the parameterless
        /// constructor leaves it null.
        /// </summary>
        internal Document Assembly { get; private set; }

        protected override int Version => 12;
        protected override int TypeID => 180;

        protected override string TypeName => Resources.IDS_ProxyObjectNames_Shaft;

        protected override int IconID => 0;

        protected override Commands CommandId => Commands.VBeltDrive;

        /// <summary>
        /// Has a public setter and no initializer, so it stays null until it is assigned or read
        /// from a stream.
        /// </summary>
        public BeltDriveInput Input { get; set; }

        public VBeltDriveOperation()
        {
            Init();
        }

        public VBeltDriveOperation(System.IntPtr ownerHandle, Document doc) : base(ownerHandle)
        {
            Assembly = doc;
            Init();
        }

        void Init() { }

        internal void UpdateReferences(Document document)
        {
            this.Assembly = document;
        }

        internal void UpdateReferences()
        {
        }

        protected override void Read(Stream stream, int version)
        {
            // Builds a new input from the stream, with this operation as owner and the stored
            // version.
            Input = new ParameterSerializer<BeltDriveInput>().Deserialize(stream, this, version);
        }

        protected override void Write(Stream stream)
        {
            UpdateReferences();
            new ParameterSerializer<BeltDriveInput>().Serialize(stream, Input);
        }
    }
}
