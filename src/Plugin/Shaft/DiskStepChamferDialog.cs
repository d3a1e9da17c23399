/*
 * Edge dialog for a chamfer on a disk step, where the chamfer is given either by length and angle
 * or by two offsets. The constructor builds a seven-row label and control grid, restricts the
 * shared edge-type selector and subscribes the toggle and both selectors to dialogEvents.
 * UpdateData moves values between the controls and a ChamferInput in the direction chosen by
 * isSaved. SetEnable then shows only the pair of inputs that matches the chosen option, and the
 * other pair stays in the grid but hidden.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using static TFlex.Gears.Plugin.Shaft.ShaftNames;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class DiskStepChamferDialog : ShaftStepEdgeBaseDialog
    {
        internal override EdgeElements Type => EdgeElements.DiskStepChamfer;
        public ChamferOptionSelect ChamferOptionSelect { get; }
        public NumericInputControl FirstOffsetNumeric { get; }
        public NumericInputControl SecondOffsetNumeric { get; }
        public NumericInputControl LengthNumeric { get; }
        public NumericInputControl AngleNumeric { get; }
        public ToggleControl ReversedToggle { get; }
        internal StaticTextControl ChamferOptionLabel { get; }
        internal StaticTextControl FirstOffsetLabel { get; }
        internal StaticTextControl SecondOffsetLabel { get; }
        internal StaticTextControl LengthLabel { get; }
        internal StaticTextControl AngleLabel { get; }
        internal StaticTextControl ReversedLabel { get; }
        public DiskStepChamferDialog(DialogEvents dialogEvents, EditedEdge side)
            : base(side)
        {
            // Preselects this dialog's own edge type, the same value the Type property reports.
            EdgeTypeSelect.Load(EdgeElements.DiskStepChamfer);

            ChamferOptionSelect = new ChamferOptionSelect();

            // The numerics come from dialogEvents.AddNumeric rather than being constructed here,
            // unlike the toggle and the labels.
            FirstOffsetNumeric = dialogEvents.AddNumeric();
            SecondOffsetNumeric = dialogEvents.AddNumeric();
            LengthNumeric = dialogEvents.AddNumeric();
            AngleNumeric = dialogEvents.AddNumeric();

            ReversedToggle = new ToggleControl();

            ChamferOptionLabel = new StaticTextControl { Label = Resources.IDS_Shaft_Geometry_ChamferOption };
            FirstOffsetLabel = new StaticTextControl { Label = Resources.IDS_SplineJoint_Chamfer_FirstOffset };
            SecondOffsetLabel = new StaticTextControl { Label = Resources.IDS_SplineJoint_Chamfer_SecondOffset };
            LengthLabel = new StaticTextControl { Label = Resources.IDS_SplineJoint_Chamfer_Length };
            AngleLabel = new StaticTextControl { Label = Resources.IDS_SplineJoint_Chamfer_Angle };
            ReversedLabel = new StaticTextControl { Label = Resources.IDS_Shaft_Geometry_ReversedDirection };

            // Seven rows by two columns, one row per label and control pair, with rows 0 to 6
            // filled below.
            var grid = new GridControl("DiskStepChamferDialogGrid", 7, 2);
            grid.SetControlsToGridRow(0, EdgeTypeLabel, EdgeTypeSelect);
            grid.SetControlsToGridRow(1, ChamferOptionLabel, ChamferOptionSelect);
            grid.SetControlsToGridRow(2, FirstOffsetLabel, FirstOffsetNumeric);
            grid.SetControlsToGridRow(3, SecondOffsetLabel, SecondOffsetNumeric);
            grid.SetControlsToGridRow(4, LengthLabel, LengthNumeric);
            grid.SetControlsToGridRow(5, AngleLabel, AngleNumeric);
            grid.SetControlsToGridRow(6, ReversedLabel, ReversedToggle);
            grid.SetAutoWidth();

            dialogEvents.SubscribeControlsToChanges(ReversedToggle);
            dialogEvents.SubscribeToChanges(ChamferOptionSelect);
            dialogEvents.SubscribeToChanges(EdgeTypeSelect);

            // Hides the first four edge types, so the selector shows only the remaining entries.
            EdgeTypeSelect.Items[0].IsVisible = false;
            EdgeTypeSelect.Items[2].IsVisible = false;
            EdgeTypeSelect.Items[1].IsVisible = false;
            EdgeTypeSelect.Items[3].IsVisible = false;

            Parent.Add(grid);
            // 10^-3 = 0.001 goes to all four numerics, the angle included; this runs after the
            // numerics exist, since SetPrecision dereferences each of them.
            SetPrecision(Math.Pow(10, -3));
        }

        protected override void SetEnable()
        {
            // ByLenghtAndAngle shows length and angle and hides both offsets; any other option
            // shows the offsets and hides length and angle.
            if (ChamferOptionSelect.SelectedEnum == ChamferOptions.ByLenghtAndAngle)
            {
                // Длина и угол
                FirstOffsetLabel.IsVisible = false;
                SecondOffsetLabel.IsVisible = false;

                FirstOffsetNumeric.IsVisible = false;
                SecondOffsetNumeric.IsVisible = false;

                LengthLabel.IsVisible = true;
                AngleLabel.IsVisible = true;

                LengthNumeric.IsVisible = true;
                AngleNumeric.IsVisible = true;
            }
            else
            {
                // Смещения
                FirstOffsetLabel.IsVisible = true;
                SecondOffsetLabel.IsVisible = true;

                FirstOffsetNumeric.IsVisible = true;
                SecondOffsetNumeric.IsVisible = true;

                LengthLabel.IsVisible = false;
                AngleLabel.IsVisible = false;

                LengthNumeric.IsVisible = false;
                AngleNumeric.IsVisible = false;
            }
        }

        protected override void SetPrecision(double precision)
        {
            FirstOffsetNumeric.Precision = precision;
            SecondOffsetNumeric.Precision = precision;
            LengthNumeric.Precision = precision;
            AngleNumeric.Precision = precision;
        }

        public override void UpdateData(EdgeElementInputBase input, bool isSaved)
        {
            // Inputs that are not a ChamferInput are ignored, leaving both the controls and the
            // input unchanged.
            if (input is not ChamferInput modification)
                return;

            // Both pairs are passed regardless of the chosen option, so the hidden pair is also
            // saved or loaded.
            modification.ChamferOptions = ChamferOptionSelect.UpdateData(modification.ChamferOptions, isSaved);
            FirstOffsetNumeric.UpdateData(modification.First, isSaved);
            SecondOffsetNumeric.UpdateData(modification.Second, isSaved);
            LengthNumeric.UpdateData(modification.Lenght, isSaved);
            AngleNumeric.UpdateData(modification.Angle, isSaved);

            // On save an unset (null) toggle state is stored as false; on load the toggle is set
            // from the input.
            if (isSaved)
                modification.IsReversed = ReversedToggle.IsChecked ?? false;
            else
                ReversedToggle.Load(modification.IsReversed);

            // Runs after the option has been saved or loaded, so visibility follows the option now
            // in effect.
            SetEnable();
        }
    }
}
