/*
 * Builds a GearPair with default parameters. It starts from the saved settings and the Version1
 * build, lets a temporary external operation apply its defaults, and copies them back. The
 * document changes opened for this are then cancelled.
 */
using TFlex.Gears.Plugin.Cylindrical;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
    internal class GearPairDocumentDefault
    {
        private Document _document;

        public GearPairDocumentDefault(Document document)
        {
            _document = document;
        }

        public GearPair Load()
        {
            GearPair gearPair = new GearPair();
            gearPair.Parameters.SetFromSettings(Settings.Instance);
            gearPair.Parameters.BuildVersion = CylindricalBuildVersion.Version1;

            _document.BeginChanges("Init default parameters");

            var operation =
                new TFlex.Model.Model3D.ExternalOperation(gearPair, _document, LorroRex.CurrentInstance);

            // When the operation reports no defaults applied, the pair keeps its settings-based
            // values.
            if (operation.ApplyDefaultParameters())
            {
                var volatileGearPair = operation.VolatileObject as GearPair;
                gearPair.DeepAssign(volatileGearPair);

            }

            _document.CancelChanges();

            // If the document still reports changes in progress after cancelling, the temporary
            // operation is deleted silently and those changes are applied.
            if (_document.IsChanging())
            {
                _document.DeleteObjects(new ObjectArray(operation), new DeleteOptions(true));
                _document.ApplyChanges();
            }

            return gearPair;
        }
    }
}
