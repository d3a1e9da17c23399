/*
 * Restyles what the base assembly changer draws. Construction lines and the basic, pitch and
 * working diameter circles are first built by the base class, then given their own colour, line
 * width and pattern scale here. A change request rebuilds only the 2D model.
 */
namespace TFlex.Gears.Plugin
{
    using TFlex.Model;
    using TFlex.Model.Model2D;
    using TFlex.Model.Model3D;

    class AnimationAssemblyChanger : AssemblyChanger
    {
        public AnimationAssemblyChanger(Document document, GearPair gearPair, FragmentPaths fragmentPaths, GearingModelTypes modelTypes)
           : base(document, gearPair, fragmentPaths, modelTypes)
        { }

        protected override ConstructionOutline CreateConstructionLine(Document document, Page page, Layer layer, FreeNode start, FreeNode end)
        {
            // The base class builds the line on the given page and layer, so only its look is
            // changed after this call.
            var outline = base.CreateConstructionLine(document, page, layer, start, end);
            outline.Color = 12;
            outline.Priority = 10;
            outline.StartArrowSize = 0.1;
            outline.EndArrowSize = 0.1;
            return outline;
        }

        protected override CircleOutline MakeBasicDiameter(Document document, Page page, FreeNode center, GearData2D data, Layer layer)
        {
            var outline = base.MakeBasicDiameter(document, page, center, data, layer);
            // All three diameters share line width 0.04 and differ only in pattern scale and
            // colour, which keeps them apart visually.
            outline.PatternScale = 0.8;
            outline.LineWidth = 0.04;
            outline.Color = 1;
            return outline;
        }

        protected override CircleOutline MakePitchDiameter(Document document, Page page, FreeNode center, GearData2D data, Layer layer)
        {
            var outline = base.MakePitchDiameter(document, page, center, data, layer);
            outline.PatternScale = 1.2;
            outline.LineWidth = 0.04;
            outline.Color = 162;
            return outline;
        }

        protected override CircleOutline MakeWorkingDiameter(Document document, Page page, FreeNode center, GearData2D data, Layer layer)
        {
            var outline = base.MakeWorkingDiameter(document, page, center, data, layer);
            outline.PatternScale = 1.5;
            outline.LineWidth = 0.04;
            outline.Color = 12;
            return outline;
        }

        internal override void Change(GearData gearData, ExternalOperation operation)
        {
            // The 2D model is recreated from the document, gear pair and fragment paths handed to
            // the base constructor. No 3D step runs here.
            Create2DModel(_document, gearData, _gearPair, _fragmentPaths);
        }
    }
}
