/*
 * Fits an elliptic spoke prototype fragment to computed wheel data. SetElementsParameters runs the
 * base setup and rewrites twelve attribute-tagged pipe paths (guide lines, section planes and
 * filler planes) from the input sections. It then sets the first loft to skin faces and sets the
 * circular array step, stopping at the first step that fails. After regeneration,
 * GetResultFromDocumentErrors judges success by the fragment's error diagnostics and exposes the
 * outcome through SpokeGenerationError.
 */
using System;
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Wheel
{
    class EllipseSpokeGenerator : BaseGenerator
    {
        /// <summary>
        /// Sections, element count and the other spoke data taken from the generator input item.
        /// </summary>
        private readonly EllipseSpokeEntityOutParameters _input;
        const string GuidePath1 = "TFGearPlugin_SpokePrototype_GuidePath1";
        const string GuidePath2 = "TFGearPlugin_SpokePrototype_GuidePath2";
        const string GuidePath3 = "TFGearPlugin_SpokePrototype_GuidePath3";

        const string SectionPath1 = "TFGearPlugin_SpokePrototype_SectionPath1";
        const string SectionPath2 = "TFGearPlugin_SpokePrototype_SectionPath2";
        const string SectionPath3 = "TFGearPlugin_SpokePrototype_SectionPath3";
        const string SectionPath4 = "TFGearPlugin_SpokePrototype_SectionPath4";
        const string SectionPath5 = "TFGearPlugin_SpokePrototype_SectionPath5";

        const string OuterFillerPath1 = "TFGearPlugin_SpokePrototype_OuterFillerPath1";
        const string OuterFillerPath2 = "TFGearPlugin_SpokePrototype_OuterFillerPath2";

        const string InnerFillerPath1 = "TFGearPlugin_SpokePrototype_InnerFillerPath1";
        const string InnerFillerPath2 = "TFGearPlugin_SpokePrototype_InnerFillerPath2";

        const string SpokeArray = "TFGearPlugin_EllipseSpokePrototype_SpokeArray";

        /// <summary>
        /// True when the last error check found at least one error diagnostic in the fragment
        /// document.
        /// </summary>
        public bool SpokeGenerationError { get; protected set; }
        public EllipseSpokeGenerator(GeneratorInput.EllipseSpoke input) : base(input.PrototypeSourcePath)
        {
            _input = input.Input;
        }

        /// <summary>
        /// Any false result stops the later edits, so a failure can leave the fragment partly
        /// edited.
        /// </summary>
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
        /// The &amp;&amp; chain short-circuits, so the first path that fails to edit leaves every
        /// following path untouched and makes the whole call false.
        /// </summary>
        private bool EditPaths()
        {
            return EditPath(GuidePath1, _input.EllipseSpokeEntitySpokeGuideLine1Sections) &&
                EditPath(GuidePath2, _input.EllipseSpokeEntitySpokeGuideLine2Sections) &&
                EditPath(GuidePath3, _input.EllipseSpokeEntitySpokeGuideLine3Sections) &&
                EditPath(SectionPath1, _input.EllipseSpokeEntitySpokePlane1Sections ) &&
                EditPath(SectionPath2, _input.EllipseSpokeEntitySpokePlane2Sections) &&
                EditPath(SectionPath3, _input.EllipseSpokeEntitySpokePlane3Sections) &&
                EditPath(SectionPath4, _input.EllipseSpokeEntitySpokePlane4Sections) &&
                EditPath(SectionPath5, _input.EllipseSpokeEntitySpokePlane5Sections) &&
                EditPath(OuterFillerPath1, _input.EllipseSpokeEntityOuterFillerPlane1Sections) &&
                EditPath(OuterFillerPath2, _input.EllipseSpokeEntityOuterFillerPlane2Sections) &&
                EditPath(InnerFillerPath1, _input.EllipseSpokeEntityInnerFillerPlane1Sections) &&
                EditPath(InnerFillerPath2, _input.EllipseSpokeEntityInnerFillerPlane2Sections);
        }
        private bool EditArray()
        {
            var array = FragmentDocument.GetObjectByAttribute<CircularArrayOperation>(SpokeArray);
            if (array == null)
                return false;
            var numberOfElement = _input.NumberOfElements;
            array.RotateType = ArrayDirectionType.Direction1;
            // Spreads the copies evenly over a full turn: with 8 elements the step is 360/8 = 45
            // degrees.
            array.RotateStep = new TFlex.Model.Parameter(360d / numberOfElement);
            return true;
        }

        private bool EditLoft()
        {
            // Takes the first LoftOperation in the document, so the prototype is expected to hold
            // a single loft; Skin differs from the Outline faces the planar spoke generator sets.
            var loft = FragmentDocument.GetObjects().Where(it => it is LoftOperation).FirstOrDefault() as LoftOperation;
            if (loft == null)
                return false;
            loft.Faces = LoftOperation.FacesType.Skin;
            return true;
        }
        protected override bool GetResultFromDocumentErrors(ChangesResult changesResult)
        {
            // The ChangesResult argument is not consulted; any error-type diagnostic marks
            // generation as failed, e.g. one error among several warnings.
            var errorCount = FragmentDocument.Diagnostics.ToList().Where(message => message.Type == DiagnosticsMessageType.Error).Count();
            SpokeGenerationError = errorCount != 0;
            return !SpokeGenerationError;
        }
    }
}
