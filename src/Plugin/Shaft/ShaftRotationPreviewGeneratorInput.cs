/*
 * Revolve input for the preview: BooleanData points to the preview document, and the path is
 * calculated again after the base constructor, which replaces PipePathData.
 */
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.ProxyObjects;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class ShaftRotationPreviewGeneratorInput : ShaftRotationGeneratorInput
    {
        internal override DocumentAndFragmentData BooleanData => _shaft.Input.PreviewDocumentInfo;

        public ShaftRotationPreviewGeneratorInput(ShaftOperation shaft, GeneratedPath generatedPath, ShaftBooleansFragmentParameters.BooleanFragmentKey key) : base(shaft, generatedPath, key)
        {
            CalculatePath(generatedPath);
        }
    }
}
