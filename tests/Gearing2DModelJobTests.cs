using System.Linq;
using TFlex.Gears.Plugin;
using TFlex.Model;
using TFlex.Model.Model2D;
using Xunit;

namespace TFlex.Gears.Tests
{
    /// <summary>
    /// Job 1 with the panel's "2D models" on: OK also edits a copy of each animation prototype and
    /// places both on a page of the document.
    /// </summary>
    public class Gearing2DModelJobTests : JobTest
    {
        private Document Document => Session.Document;

        /// <summary>
        /// Each side's 2D fragment shows its part's front workplane page at the wheel's contour
        /// centre, and the part holds the tip arc and the tooth count that the pair's calculation
        /// gives.
        /// </summary>
        [Fact]
        public void GearingOkWith2DModelsPlacesBothEdited2DFragments()
        {
            var pair = new CreateGearCommand(Session.Plugin, Document).GearPair;
            var data = pair.Parameters;
            data.Model = Plugin.Model.NumberGearTeeth;
            data.ShiftModel = ShiftModel.Defined;
            data.PinionTeethNumber.Set(20);
            data.GearTeethNumber.Set(40);
            data.Module.Set(2);
            data.ToothLeaningAngle.Value = 0;
            data.Has2DModel = true;

            pair = (GearPair)CylindricalGearingJobTests.PressOk(Document, pair).ConstObject;

            var calculated = new CalculatedGearData(pair, new MaterialLoader(Document));
            calculated.Recalculate(new CalculationOptions { Current = CalculationOption.ComputePlots });
            var fragments = new[] { pair.Pinion2D.Value, pair.Gear2D.Value };
            Assert.Equal(fragments, Document.GetFragments());
            Assert.Same(fragments[0].Page, fragments[1].Page);
            var models = calculated.GearData.GearModelDatas;
            foreach (var (fragment, model, teeth) in new[] { (fragments[0], models[0], 20), (fragments[1], models[1], 40) })
            {
                Assert.Equal(Constants.frontWorkplanePageName, fragment.FragmentDocumentPage.Name);
                Assert.Equal(model.gearData2D.ContourCenterPoint.Y, fragment.StartY, 9);
                var part = new Document(fragment.FileLink.FilePath);
                part.Load();
                var tipArcMiddleY = (LineConstruction)part.GetObjectByName(Constants.TopArcY2Name);
                Assert.Equal(model.gearData2D.GeometryFirstMode.TopArc.MiddlePoint.Y, tipArcMiddleY.Param.Value, 9);
                Assert.Equal(teeth, part.GetObjects().OfType<RevolveArray>().Single().Count.Value);
            }
        }
    }
}
