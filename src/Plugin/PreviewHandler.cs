/*
 * Keeps at most one preview gearing operation in the document. Rebuild removes the previous
 * operation and creates a new one by build version. RemovePreview deletes the construction's
 * fragments and then the operation itself in a silent change block.
 */
using TFlex.Gears.Plugin.Cylindrical;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    internal class PreviewHandler
    {
        private ExternalOperation _operation;
        private Document _document;
        private TFlex.Plugin _owner;

        public PreviewHandler(Document document, TFlex.Plugin owner)
        {
            _document = document;
            _owner = owner;
        }

        /// <summary>
        /// Fragments are deleted through a construction rebuilt from the operation before the
        /// operation is removed; clearing the field makes a second call do nothing.
        /// </summary>
        public void RemovePreview()
        {
            if (_operation == null)
            {
                return;
            }
            GearingConstruction construction = GearingConstruction.FromExistingOperation(_document, _operation.ConstObject as GearPair, _owner, _operation);
            construction.DeleteFragments();
            _document.BeginChanges(Resources.IDS_CreateGearingPair);
            _document.DeleteObjects(new ObjectArray(_operation), new DeleteOptions { Silent = true });
            _document.EndChanges();
            _operation = null;
        }


        /// <summary>
        /// Null when there is no preview or when its constant object is not a GearPair.
        /// </summary>
        internal GearPair GetConstPair()
        {
            return _operation?.ConstObject as GearPair;
        }

        internal void Rebuild(GearPair gearPair)
        {
            if (_operation != null)
            {
                RemovePreview();
            }
            // Version1 pairs are built by the generator in preview mode, and the operation is kept
            // only if that run succeeds; otherwise no preview is held.
            if (gearPair.Parameters.BuildVersion == CylindricalBuildVersion.Version1)
            {
                var drawOperationByType = new CylindricalGearGenerator(gearPair, _document, externalOperation: null, updatePrototypes: false);
                if (drawOperationByType.Run(isPreview: true))
                {
                    _operation = drawOperationByType.ExternalOperation;
                }
            }
            else
            {
                // For other build versions, whatever CreateNewGearing returns is kept as the
                // preview.
                this._operation = GearingConstruction.CreateNewGearing(_document, gearPair, _owner);
            }    
        }
    }
}
