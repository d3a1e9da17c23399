using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Wheel
{
    class PlanarSpokeGenerator : BaseGenerator
    {
        private readonly LoftEntityOutParameters _input;
        private readonly bool _isRib;
        const string UpperSectionPath = "TFGearPlugin_SpokePrototype_LoftEntityUpperSectionPathway";
        const string LowerSectionPath = "TFGearPlugin_SpokePrototype_LoftEntityLowerSectionPathway";
        const string SpokeArrayCommand = "TFGearPlugin_PlanarSpokePrototype_SpokeArray";
        const string SpokeLoftCommand = "TFGearPlugin_PlanarSpokePrototype_LoftCommand";
        public PlanarSpokeGenerator(GeneratorInput.PlanarSpoke input) : base(input.PrototypeSourcePath)
        {
            _input = input.Input;
            _isRib = input.WheelEntity == WheelEntity.Rib;
        }

        protected override bool SetElementsParameters()
        {
            if (!base.SetElementsParameters())
                return false;
            if (!EditPaths())
                return false;
            if (!EditLoft())
                return false;
            if (!EditArray())
                return false;
            return true;
        }

        /// <summary>
        /// The lower path is edited only when the upper one succeeded.
        /// </summary>
        private bool EditPaths()
        {
            return EditPath(UpperSectionPath, _input.LoftEntityUpperSections) &&
                EditPath(LowerSectionPath, _input.LoftEntityLowerSections);
        }
        /// <summary>
        /// The step is 360 degrees divided by the input element count, so the copies are spread
        /// evenly over a full turn. A rib keeps one copy (a 360 degree step), since the assembly
        /// repeats rib fragments around the wheel with a rotation array of its own.
        /// </summary>
        private bool EditArray()
        {
            var array = FragmentDocument.GetObjectByAttribute<CircularArrayOperation>(SpokeArrayCommand);
            if (array == null)
                return false;
            // The count comes from NumberOfElements of the input, except for a rib.
            var numberOfElement = _isRib ? 1 : _input.NumberOfElements;
            array.RotateType = ArrayDirectionType.Direction1;
            array.RotateStep = new TFlex.Model.Parameter(360d / numberOfElement);
            return true;
        }

        private bool EditLoft()
        {
            // Takes the first loft in the fragment, so the prototype is expected to hold exactly
            // one.
            var loft = FragmentDocument.GetObjects().Where(it => it is LoftOperation).FirstOrDefault() as LoftOperation;
            if (loft == null)
                return false;
            // Outline faces here, whereas the ellipse spoke loft uses Skin.
            loft.Faces = LoftOperation.FacesType.Outline;
            return true;
        }
    }
}
