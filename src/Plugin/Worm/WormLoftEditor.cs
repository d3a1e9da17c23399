/*
 * Configures a loft for worm-wheel teeth from computed gear data. The constructor copies the loft
 * precision and turns each wheel transverse section into one loft section made of its six named
 * segments, in fixed order, dropping any segment with no points. Match groups come from the
 * per-section match-point lists, and the loft parameters are tightened after the base editor has
 * set its own. Missing gear or output data yields no sections and no match groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Plugin.Worm
{
    class WormLoftEditor : BaseLoftEditor
    {
        /// <summary>
        /// These names are returned through the LoftOperName and LoftOperAtrName overrides.
        /// </summary>
        internal static readonly string WormLoftOperationName = "WormWheelToothPath";
        internal static readonly string WormWheelToothPathAttrName = "LorroRexWormWheelToothPath";
        private readonly WormFragmentEditorInput _input;

        protected override string GeneratedAttribName => "LorroRexWormToothElement";
        public override string LoftOperName => WormLoftOperationName;
        public override string LoftOperAtrName => WormWheelToothPathAttrName;

        public WormLoftEditor(TFlex.Model.Document document, WormFragmentEditorInput input) : base(document)
        {
            _input = input;

            // Set before sections are built, and read again when the loft tolerance is chosen.
            this.LoftPrecision = _input.GearInput.PrecisionInput.LoftPrecision;
            var wheelTransverseSections = input.GearData?.WormOutParameters?.WheelSections;
            if (wheelTransverseSections == null)
                return;

            // Segments keep the listed order, and those without points are removed, so a section
            // may have fewer than six.
            Sections.AddRange(wheelTransverseSections.Select(it => new Section
            {
                Segments = new List<Segment>
                {
                    new Segment(it.RightTrochSegment1),
                    new Segment(it.RightEvolSegment2),
                    new Segment(it.TipSegment3),
                    new Segment(it.LeftEvolSegment4),
                    new Segment(it.LeftTrochSegment5),
                    new Segment(it.RootSegment6),
                }.Where(segment => segment.Points.Count > 0).ToList()
            })
                );
        }

        protected override bool EditLoftOperParameters(TFlex.Model.Model3D.LoftOperation loft)
        {
            // A base failure or a null loft returns false, and the tolerance and face type are
            // left unchanged.
            if (!base.EditLoftOperParameters(loft) || loft == null)
            {
                return false;
            }

            // The tolerance is the smaller of 0.0001 and LoftPrecision; for example, 0.01 gives
            // 0.0001 and 0.00005 gives 0.00005.
            loft.Tolerance = new TFlex.Model.Parameter(Math.Min(0.0001, LoftPrecision));
            loft.Faces = TFlex.Model.Model3D.LoftOperation.FacesType.General;
            return true;
        }

        protected override IEnumerable<MatchGroup> GetMatchGroups()
        {
            var gearData = _input.GearData;
            if (gearData == null)
            {
                return null;
            }

            var outParameters = gearData.WormOutParameters;
            if (outParameters == null)
            {
                return null;
            }

            // One MatchGroup per entry of the match-point list, with the entry used directly as
            // its Items.
            return outParameters.WheelSectionMatchPointsList.Select(it => new MatchGroup { Items = it });
        }
    }
}
