/*
 * Describes, for each kind of external operation, which report chapters the user can pick and in
 * what order they appear. Each chapter class exposes its entries as properties and yields them
 * from GetAllParameters. GetControlsToDisplay turns those entries into WPF controls in the same
 * order, so the window shows a heading label followed by check boxes. Entries are created with the
 * chapter and their controls are cached, so every display returns the same controls and states.
 * The chapter object itself is passed on to report generation, carrying the user's choices in its
 * properties.
 */
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Model3D;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace TFlex.Gears.Plugin
{
    internal abstract class ReportChapterBase
    {
        /// <summary>
        /// The order of the yielded entries is the order of the controls on screen.
        /// </summary>
        protected abstract IEnumerable<ReportChapterInfoBase> GetAllParameters();
        public string OperationName { get; }
        /// <summary>
        /// Leaves OperationName null. ReportFileGenerator sorts chapters by this name.
        /// </summary>
        public ReportChapterBase() { }

        public ReportChapterBase(string name)
        {
            OperationName = name;
        }

        public ReportChapterBase(ExternalOperation exOper)
        {
            // A null operation or display name gives an empty string rather than null.
            OperationName = exOper?.DisplayName ?? string.Empty;
        }

        /// <summary>
        /// Calls GetAllParameters again on every access. The chapter classes yield the same
        /// property instances each time.
        /// </summary>
        protected IEnumerable<ReportChapterInfoBase> PropertiesArray => GetAllParameters();

        public IEnumerable<ContentControl> GetControlsToDisplay()
        {
            // Nulls are filtered out before counting, and with none left nothing is yielded. props
            // is deferred, so Count and the loop each enumerate GetAllParameters. Because the
            // entries are property instances, both passes see the same objects, and GetControl
            // returns the control already built.
            var props = PropertiesArray.Where(it => it != null);
            if (props.Count() == 0)
                yield break;

            foreach (var p in props)
                if (p != null)
                    yield return p.GetControl();
        }
    }

    internal class GearingReportChapter : ReportChapterBase
    {
        public ReportChapterLabel Chapters { get; } = new ReportChapterLabel(Resources.IDS_ReportWindow_Chapters);
        /// <summary>
        /// The arguments true and false make the main chapter checked and disabled, so it is always
        /// included and cannot be cleared. The other chapters start unchecked and enabled.
        /// </summary>
        public ReportChapterCheckBox Gost { get; } = new ReportChapterCheckBox(Resources.IDS_ReportWindow_Chapters_Main, true, false);
        public ReportChapterCheckBox Accuracy { get; } = new ReportChapterCheckBox(Resources.IDS_ReportWindow_Chapters_Accuracy, false, true);
        public ReportChapterCheckBox GeometricalAnalysis { get; } = new ReportChapterCheckBox(Resources.IDS_ReportWindow_Chapters_Control, false, true);
        public ReportChapterLabel Strength { get; } = new ReportChapterLabel(Resources.IDS_ReportWindow_Chapters_Strength);
        public ReportChapterCheckBox Materials { get; } = new ReportChapterCheckBox(Resources.IDS_ReportWindow_Chapters_Strength_Materials, false, true);
        public ReportChapterCheckBox Stressing { get; } = new ReportChapterCheckBox(Resources.IDS_ReportWindow_Chapters_Strength_Stressing, false, true);
        public ReportChapterCheckBox StrengthCalculation { get; } = new ReportChapterCheckBox(Resources.IDS_ReportWindow_Chapters_Strength_Calc, false, true);
        public ReportChapterCheckBox StrengthAnalysis { get; } = new ReportChapterCheckBox(Resources.IDS_ReportWindow_Chapters_Strength_Analysis, false, true);

        /// <summary>
        /// Passes an empty name instead of leaving it null, so this chapter sorts before any
        /// chapter with a non-empty name.
        /// </summary>
        public GearingReportChapter() : base("") { }
        public GearingReportChapter(string name) : base(name) { }
        public GearingReportChapter(ExternalOperation exOper) : base(exOper) { }

        protected override IEnumerable<ReportChapterInfoBase> GetAllParameters()
        {
            yield return Chapters;
            yield return Gost;
            yield return Accuracy;
            yield return GeometricalAnalysis;
            yield return Strength;
            yield return Materials;
            yield return Stressing;
            yield return StrengthCalculation;
            yield return StrengthAnalysis;
        }
    }

    internal class SplineJointReportChapter : ReportChapterBase
    {
        public ReportChapterLabel MainParametersLabel { get; } = new ReportChapterLabel(Resources.IDS_SplineJoint_MainParams_ReportGeometry);
        /// <summary>
        /// Uses the same checked-and-locked pattern as the main chapter of the gearing report.
        /// </summary>
        public ReportChapterCheckBox MainParametner { get; } = new ReportChapterCheckBox(Resources.IDS_SplineJoint_MainParams_MainParametersLabel, true, false);
        public ReportChapterCheckBox StandardDimensions { get; } = new ReportChapterCheckBox(Resources.IDS_SplineJoint_MainParams_StandardDimensions, false, true);
        public ReportChapterCheckBox StrengthLoad { get; } = new ReportChapterCheckBox(Resources.IDS_SplineJoint_MainParams_StrengthLoad, false, true);
        public ReportChapterCheckBox StrengthFactors { get; } = new ReportChapterCheckBox(Resources.IDS_SplineJoint_Strength_Factors, false, true);
        public ReportChapterCheckBox StrengthStress { get; } = new ReportChapterCheckBox(Resources.IDS_SplineJoint_MainParams_StrengthStress, false, true);
        public ReportChapterCheckBox MaterialInformation { get; } = new ReportChapterCheckBox(Resources.IDS_SplineJoint_MainParams_MaterialInfo, false, true);
        public ReportChapterCheckBox StrengthResult { get; } = new ReportChapterCheckBox(Resources.IDS_SplineJoint_MainParams_StrengthResult, false, true);

        public SplineJointReportChapter(ExternalOperation exOper) : base(exOper) { }
        public SplineJointReportChapter(string name) : base(name) { }

        protected override IEnumerable<ReportChapterInfoBase> GetAllParameters()
        {
            yield return MainParametersLabel;
            yield return MainParametner;
            yield return StandardDimensions;
            yield return StrengthLoad;
            yield return StrengthFactors;
            yield return StrengthStress;
            yield return MaterialInformation;
            yield return StrengthResult;
        }
    }

    internal class KeyJointReportChapter : ReportChapterBase
    {
        public ReportChapterLabel Chapters { get; } = new ReportChapterLabel(Resources.IDS_ReportWindow_Chapters);
        public ReportChapterCheckBox Gost { get; } = new ReportChapterCheckBox(Resources.IDS_ReportWindow_Chapters_Main, true, false);
        /// <summary>
        /// This strength check box reuses the strength analysis title resource.
        /// </summary>
        public ReportChapterCheckBox StrengthCalculation { get; } = new ReportChapterCheckBox(Resources.IDS_ReportWindow_Chapters_Strength_Analysis, false, true);

        public KeyJointReportChapter(ExternalOperation exOper) : base(exOper) { }

        protected override IEnumerable<ReportChapterInfoBase> GetAllParameters()
        {
            yield return Chapters;
            yield return Gost;
            yield return StrengthCalculation;
        }
    }

    internal class WheelReportChapter : ReportChapterBase
    {
        /// <summary>
        /// The heading text is the literal "NotFound" rather than a resource, and it is shown as is
        /// above the check box.
        /// </summary>
        public ReportChapterLabel Chapters { get; } = new ReportChapterLabel("NotFound");
        public ReportChapterCheckBox Gost { get; } = new ReportChapterCheckBox(Resources.IDS_ReportWindow_Chapters_Main, true, false);

        public WheelReportChapter(ExternalOperation exOper) : base(exOper) { }

        protected override IEnumerable<ReportChapterInfoBase> GetAllParameters()
        {
            yield return Chapters;
            yield return Gost;
        }
    }

    internal class RollingBearingReportChapter : ReportChapterBase
    {
        public ReportChapterLabel Chapters { get; } = new ReportChapterLabel("NotFound");
        public ReportChapterCheckBox Gost { get; } = new ReportChapterCheckBox(Resources.IDS_ReportWindow_Chapters_Main, true, false);
        /// <summary>
        /// Rolling bearings offer only the main chapter, which is locked on, and an optional
        /// strength calculation.
        /// </summary>
        public ReportChapterCheckBox StrengthCalculation { get; } = new ReportChapterCheckBox(Resources.IDS_ReportWindow_Chapters_Strength_Calc, false, true);

        public RollingBearingReportChapter(ExternalOperation exOper) : base(exOper) { }

        protected override IEnumerable<ReportChapterInfoBase> GetAllParameters()
        {
            yield return Chapters;
            yield return Gost;
            yield return StrengthCalculation;
        }

    }
}
