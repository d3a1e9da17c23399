/*
 * Builds and refreshes the shaft page of the spline accuracy dialog: a four-row grid with a header
 * row and three tolerance rows titled tip diameter, root diameter and tooth width. The constructor
 * lays out the grid and, depending on the spline type and standard found at that moment, puts
 * standard-specific selector controls into the tooth-width row. UpdateData routes by geometry type
 * to StandardUpdate. StandardUpdate writes the selector choices back into the matching tolerance
 * model, shares its ToleranceDisplay with the rows and header, and loads tip, root and
 * tooth-thickness values into the rows. SetMinMax derives the allowed ranges for both diameter
 * rows from each other's current values. The selectors built at construction must match the
 * standard that StandardUpdate later handles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Spline;
using TFlex.Gears.Plugin.Properties;


namespace TFlex.Gears.Plugin.SplineJoints
{
    /// <summary>
    /// Represents a tolerance modal tab for shaft involute serration in spline joints.
    /// </summary>
    class ToleranceModalTabShaftInvoluteSerration : SplineAccuracyTabBase
    {
        // Declare constants and variables used in the class
        string ControlTableToleranceModalWindowtId = "TFlexSplineAccuracyWindowControlTable";
        string OuterDiamShaftToleranceModalWindowtId = "TFlexSplineAccuracyWindowOuterDiamShaft";
        string InnerDiamShaftToleranceModalWindowtId = "TFlexSplineAccuracyWindowInnerDiamShaft";
        string ToothWidhtShaftToleranceModalWindowtId = "TFlexSplineAccuracyWindowToothWidthShaft";
        double teethNumber;
        /// <summary>
        /// Read only by SetRows during construction; UpdateData works on the handler passed to it
        /// instead.
        /// </summary>
        private SplineJointDialogHandler handler;
        /// <summary>
        /// One header row plus the three tolerance rows; SetRows fills grid indices 0 to 3.
        /// </summary>
        private int _rowCont = 4;
        private DialogEvents dialogEvents;

        // Declare public properties and methods
        public GridControl GridControl { set; get; }
        private ToleranceModalTitleRows titles { get; }
        private ToleranceRow outerDiamShaft { get; }
        private ToleranceRow innerDiamShaft { get; }
        public ToleranceRow toothWidthShaft { get; }
        /// <summary>
        /// The selector properties stay null unless SetRows created them for the matching standard,
        /// so for any one geometry at most two of them are set.
        /// </summary>
        private ToleranceShaftDIN5480Select ShaftDeviationSelect { get; set; }
        private ToleranceClassDIN5480Select ShaftClassSelect { get; set; }
        private ShaftToleranceGOST6033Select ShaftToleranceGostSelect { get; set; }
        private TolClassISO4156Select ToleranceClassIsoSelect { get; set; }
        private ShaftToleranceISO4156Select ShaftToleranceIsoSelect { get; set; }
        private ShaftToleranceGradeDIN5481Select GradeDINSelect { get; set; }

        /// <summary>
        /// Order matters here: handler and dialogEvents are assigned before SetRows reads them. The
        /// three rows exist before SetRows swaps the tooth-width control and places them. The grid
        /// is added to Parent only after it is filled.
        /// </summary>
        public ToleranceModalTabShaftInvoluteSerration(DialogEvents dialogEvents, SplineJointDialogHandler handler) : base(dialogEvents)
        {            
            this.handler = handler;
            this.dialogEvents = dialogEvents;
            titles = new ToleranceModalTitleRows();
            outerDiamShaft = new ToleranceRow(OuterDiamShaftToleranceModalWindowtId,
                TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_TipDiamTitle,
                    _dialogEvents, true);
            innerDiamShaft = new ToleranceRow(InnerDiamShaftToleranceModalWindowtId,
                TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_RootDiamTitle,
                    _dialogEvents, true);
            toothWidthShaft = new ToleranceRow(ToothWidhtShaftToleranceModalWindowtId,
                TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_ToothWidthTiltle,
                    _dialogEvents, true);
            GridControl = new GridControl(ControlTableToleranceModalWindowtId, _rowCont, _columnCount);
            GridControl.MinWidth = 650;
            SetRows();
            GridControl.SetAutoWidth(0);
            Parent.Children.Add(GridControl);
        }

        /// <summary>
        /// Chooses the tooth-width tolerance control from handler.Context's geometry and lays out
        /// the grid. For OST standards no branch matches, so no selector is created and the
        /// tooth-width row keeps its default control.
        /// </summary>
        private void SetRows()
        {
            // Assigns the ToleranceModalTabShaftInvoluteSerration controls for a specific spline type and standard
            if (handler.Context.SplineJoint.Input.GeometricProperties.Geometry as InvoluteGeometricProperties is InvoluteGeometricProperties involute)
            {
                // Assigns ShaftToleranceGostSelect if the spline type is Involute and the standard is GOST
                if (handler.Context.SplineJoint.Input.GeometricProperties.SplineType == SplineType.Involute && involute.Standard == InvoluteSplineStandard.GOST6033)
                {
                    // GOST6033 needs a single selector, which directly replaces the tooth-width
                    // row's tolerance control.
                    ShaftToleranceGostSelect = new ShaftToleranceGOST6033Select();
                    dialogEvents.SubscribeToChanges(ShaftToleranceGostSelect);
                    toothWidthShaft.ChangeTableToleranceControl(ShaftToleranceGostSelect);
                }

                // Assigns ShaftClassSelect and ShaftDeviationSelect if the spline type is Involute and the standard is DIN5480
                else if (handler.Context.SplineJoint.Input.GeometricProperties.SplineType == SplineType.Involute && involute.Standard == InvoluteSplineStandard.DIN5480)
                {
                    // DIN5480 needs two selectors side by side, so a one-row, two-column grid
                    // holds class then deviation, and that grid becomes the tooth-width control.
                    var auxGrid = new GridControl("auxGrid", 1, 2);
                    ShaftClassSelect = new ToleranceClassDIN5480Select();
                    dialogEvents.SubscribeToChanges(ShaftClassSelect);
                    ShaftDeviationSelect = new ToleranceShaftDIN5480Select();
                    dialogEvents.SubscribeToChanges(ShaftDeviationSelect);

                    auxGrid.SetControl(0, 0, ShaftClassSelect);
                    auxGrid.SetControl(0, 1, ShaftDeviationSelect);

                    toothWidthShaft.ChangeTableToleranceControl(auxGrid);
                }
                // Assigns ShaftToleranceIsoSelect and ToleranceClassIsoSelect if the spline type is Involute and the standard is ISO4156
                else if (handler.Context.SplineJoint.Input.GeometricProperties.SplineType == SplineType.Involute && involute.Standard == InvoluteSplineStandard.ISO4156)
                {
                    // ISO4156 uses the same two-cell layout, with the tolerance class on the left
                    // and the shaft tolerance on the right.
                    var auxGrid = new GridControl("auxGrid", 1, 2);
                    ToleranceClassIsoSelect = new TolClassISO4156Select();
                    dialogEvents.SubscribeToChanges(ToleranceClassIsoSelect);
                    ShaftToleranceIsoSelect = new ShaftToleranceISO4156Select();
                    dialogEvents.SubscribeToChanges(ShaftToleranceIsoSelect);

                    auxGrid.SetControl(0, 0, ToleranceClassIsoSelect);
                    auxGrid.SetControl(0, 1, ShaftToleranceIsoSelect);

                    toothWidthShaft.ChangeTableToleranceControl(auxGrid);
                }
            }
            // Assigns GradeDINSelect if the spline type is Serration and the standard is DIN5481
            if (handler.Context.SplineJoint.Input.GeometricProperties.Geometry as SerrationGeometricProperties is SerrationGeometricProperties serration)
            {
                if (handler.Context.SplineJoint.Input.GeometricProperties.SplineType == SplineType.Serration && serration.Standard == SerrSplineStandard.DIN5481)
                {
                    // Only DIN5481 serrations get a grade selector; OST100092 serrations keep the
                    // default control.
                    GradeDINSelect = new ShaftToleranceGradeDIN5481Select();
                    dialogEvents.SubscribeToChanges(GradeDINSelect);
                    toothWidthShaft.ChangeTableToleranceControl(GradeDINSelect);
                }
            }
            // Sets the rows in the control table grid
            SetRowToGrid(0, GridControl, titles.PartName, titles.PartName, titles.LowerValue, titles.NominalValue, titles.UpperValue, null, titles.Tolerance);
            GridControl.SetColumnSpan(0, 4, 2);
            // Grid row indices 1 to 3 must stay in step with the indices UpdateDisplayChanges
            // passes to UpdateNumerics, or numerics would refresh the wrong row.
            SetRowToGrid(1, GridControl, outerDiamShaft, true, true);
            SetRowToGrid(2, GridControl, innerDiamShaft, true, true);
            SetRowToGrid(3, GridControl, toothWidthShaft, true, true);
        }


        /// <summary>
        /// Delegates to all three rows. The header row holds no tolerance string.
        /// </summary>
        public override void ResetToleranceStringIfFailed()
        {
            outerDiamShaft.ResetToleranceStringControlIfFailed();
            innerDiamShaft.ResetToleranceStringControlIfFailed();
            toothWidthShaft.ResetToleranceStringControlIfFailed();
        }

        /// <summary>
        /// Reads geometry from the handler argument, which shadows the field. Types other than
        /// Serration and Involute fall through with no change to the tab.
        /// </summary>
        public override void UpdateData(SplineJointDialogHandler handler)
        {
            SplineGeometricProperties spline = handler.Input.GeometricProperties.Geometry;

            // Check if the spline type is Serration
            if (spline.Type == SplineType.Serration)
            {
                // Cast the SplineGeometricProperties to SerrationGeometricProperties
                if (spline as SerrationGeometricProperties is SerrationGeometricProperties serration)
                {
                    // Update the standard-specific data
                    StandardUpdate(handler);

                    teethNumber = serration.TeethNumber;
                    bool isNameChecked = toothWidthShaft.NameSelectToggle.IsChecked.GetValueOrDefault();
                }
                else
                {
                    // A Serration type whose geometry object is not SerrationGeometricProperties
                    // leaves every row unchanged.
                    return;
                }
            }
            else if (spline.Type == SplineType.Involute)
            {
                // Cast the SplineGeometricProperties to InvoluteGeometricProperties
                if (spline as InvoluteGeometricProperties is InvoluteGeometricProperties involute)
                {
                    // Update the standard-specific data
                    StandardUpdate(handler);

                    teethNumber = involute.TeethNumber;
                    bool isNameChecked = toothWidthShaft.NameSelectToggle.IsChecked.GetValueOrDefault();
                }
                else
                {
                    // Same for an Involute type whose geometry is not InvoluteGeometricProperties.
                    return;
                }
            }
        }

        /// <summary>
        /// Updates the display changes in the control grid based on the tolerance output.
        /// </summary>
        /// <param name="tol">The tolerance output.</param>
        private void UpdateDisplayChanges(ToleranceOutput tol)
        {
            //Sets the tolerance output to the respective tolerance rows
            outerDiamShaft.output = tol;
            // All three rows and the header share one ToleranceOutput instance, so they all
            // display with the same settings.
            innerDiamShaft.output = tol;
            toothWidthShaft.output = tol;
            titles.DimensionDisplay(tol);
            //Updates the numerics displayed in the control grid rows
            UpdateNumerics(1, GridControl, outerDiamShaft);
            // Numerics are refreshed only after every row and the header hold the new output.
            UpdateNumerics(2, GridControl, innerDiamShaft);
            UpdateNumerics(3, GridControl, toothWidthShaft);
        }

        /// <summary>
        /// For each known standard the steps run in the same order. First the selector choices are
        /// written back into the tolerance model, then the display output is applied, then tip,
        /// root and tooth-thickness data are loaded. A standard not matched here leaves the tab as
        /// it was.
        /// </summary>
        private void StandardUpdate(SplineJointDialogHandler handler)
        {
            GeometricProperties geometryProperties = handler.Input.GeometricProperties;
            SplineType splineType = handler.Input.GeometricProperties.SplineType;
            // The same saved flag goes to every selector and row UpdateData call, so all of them
            // decide alike whether to use stored values.
            bool isSaved = handler.IsSaved;
            // Check if the spline is Involute
            if (geometryProperties.Geometry as InvoluteGeometricProperties is InvoluteGeometricProperties involute)
            {
                // Check the standard
                if (involute.Standard == InvoluteSplineStandard.GOST6033)
                {
                    //Retrieves the ToleranceGOST6033 data
                    var toleranceGostShaft = involute.ToleranceGOST6033;
                    // Dereferences ShaftToleranceGostSelect, which exists only if SetRows also saw
                    // GOST6033.
                    UpdateShaftGOSTToleranceSelectInput(involute, isSaved);

                    // Extract parameters from Geometric Properties and compare them to the actual data.

                    UpdateDisplayChanges(toleranceGostShaft.ToleranceDisplay);
                    outerDiamShaft.UpdateData(toleranceGostShaft.ShaftTipDiam, isSaved); //shaftDiamUpper
                    innerDiamShaft.UpdateData(toleranceGostShaft.ShaftRootDiam, isSaved); //shaftDiamLower
                    toothWidthShaft.UpdateData(toleranceGostShaft.ShaftToothThick, isSaved);

                } // Check if the standard is DIN5480
                else if (involute.Standard == InvoluteSplineStandard.DIN5480)
                {
                    // Retrieves the ToleranceDIN5480 data
                    var toleranceDinShaft = involute.ToleranceDIN5480;

                    // Both DIN5480 selectors are synchronised before the rows load data, and class
                    // comes before deviation.
                    UpdateShaftDINClassSelectInput(involute, isSaved);
                    UpdateShaftDINDeviationSelectInput(involute, isSaved);

                    // Extract parameters from Geometric Properties and compare them to the actual data.

                    UpdateDisplayChanges(toleranceDinShaft.ToleranceDisplay);
                    outerDiamShaft.UpdateData(toleranceDinShaft.ShaftTipDiam, isSaved); //shaftDiamUpper
                    innerDiamShaft.UpdateData(toleranceDinShaft.ShaftRootDiam, isSaved); //shaftDiamLower
                    toothWidthShaft.UpdateData(toleranceDinShaft.ShaftToothThick, isSaved);

                }
                // Check if the standard is IS04156
                else if (involute.Standard == InvoluteSplineStandard.ISO4156)
                {
                    // Retrieves the ToleranceISO416 data
                    var toleranceIso416Shaft = involute.ToleranceISO4156;

                    // The ISO tolerance selector is synchronised before the class selector, which
                    // is the reverse of the order used for DIN5480.
                    UpdateToleranceISOSelectInput(involute, isSaved);
                    UpdateClassISOSelectInput(involute, isSaved);

                    // Extract parameters from Geometric Properties and compare them to the actual data.

                    UpdateDisplayChanges(toleranceIso416Shaft.ToleranceDisplay);
                    outerDiamShaft.UpdateData(toleranceIso416Shaft.ShaftTipDiam, isSaved); //shaftDiamUpper
                    innerDiamShaft.UpdateData(toleranceIso416Shaft.ShaftRootDiam, isSaved); //shaftDiamLower
                    toothWidthShaft.UpdateData(toleranceIso416Shaft.ShaftToothThick, isSaved);

                }
                // Check if the standard is OST100086
                else if (involute.Standard == InvoluteSplineStandard.OST1_00086)
                {
                    // OST1_00086 has no selector, so only the display output and row data are
                    // updated.
                    var toleranceOstShaft = involute.ToleranceOST;

                    // Extract parameters from Geometric Properties and compare them to the actual data.

                    UpdateDisplayChanges(toleranceOstShaft.ToleranceDisplay);
                    outerDiamShaft.UpdateData(toleranceOstShaft.ShaftTipDiam, isSaved); //shaftDiamUpper
                    innerDiamShaft.UpdateData(toleranceOstShaft.ShaftRootDiam, isSaved); //shaftDiamLower
                    toothWidthShaft.UpdateData(toleranceOstShaft.ShaftToothThick, isSaved);

                }  
            }
            // Check if the spline is Serration
            else if (geometryProperties.Geometry as SerrationGeometricProperties is SerrationGeometricProperties serration)
            {
                // Check the standard
                if (serration.Standard == SerrSplineStandard.DIN5481)
                {
                    //Retrieves the ToleranceDIN5481 data
                    var toleranceDinShaft = serration.ToleranceDIN;
               
                    UpdateGradeDINSelectInput(serration, isSaved);

                    // Extract parameters from Geometric Properties and compare them to the actual data.

                    UpdateDisplayChanges(toleranceDinShaft.ToleranceDisplay);
                    // For DIN5481 serrations, as in every other standard here, the row titled tip
                    // diameter receives ShaftTipDiam and the root-diameter row receives
                    // ShaftRootDiam. The SetMinMax bounds assume the first row is the larger
                    // diameter.
                    outerDiamShaft.UpdateData(toleranceDinShaft.ShaftTipDiam, isSaved); //shaftDiamUpper
                    innerDiamShaft.UpdateData(toleranceDinShaft.ShaftRootDiam, isSaved); //shaftDiamLower
                    toothWidthShaft.UpdateData(toleranceDinShaft.ShaftToothThick, isSaved);

                }
                // Check if the standard is OST1_00092
                else if (serration.Standard == SerrSplineStandard.OST100092)
                {
                    //Retrieves the ToleranceOST100092 data
                    var toleranceOstShaft = serration.ToleranceOST;
                    // OST100092 likewise has no selector and goes straight to display and row
                    // data.
                    UpdateDisplayChanges(toleranceOstShaft.ToleranceDisplay);
                    outerDiamShaft.UpdateData(toleranceOstShaft.ShaftTipDiam, isSaved); //shaftDiamUpper
                    innerDiamShaft.UpdateData(toleranceOstShaft.ShaftRootDiam, isSaved); //shaftDiamLower
                    toothWidthShaft.UpdateData(toleranceOstShaft.ShaftToothThick, isSaved);
                }
            }
        }

        /// <summary>
        /// Passes the stored grade and the saved flag to the selector and stores its return value
        /// back into ToleranceDIN. This requires the selector that SetRows created for DIN5481.
        /// </summary>
        private void UpdateGradeDINSelectInput(SerrationGeometricProperties serration, bool isSaved)
        {
            serration.ToleranceDIN.GradeSelect = GradeDINSelect.UpdateData(serration.ToleranceDIN.GradeSelect, isSaved);
        }

        /// <summary>
        /// Applies FlipDeviations to each of the three rows in grid order; the tab keeps no
        /// deviation state of its own.
        /// </summary>
        public override void CheckDimensions()
        {
            outerDiamShaft.FlipDeviations();
            innerDiamShaft.FlipDeviations();
            toothWidthShaft.FlipDeviations();
        }
        public override string GetName()
        {
            return TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_ShaftTitle;
        }

        /// <summary>
        /// Unlike UpdateData, which uses GetValueOrDefault, reading Value throws
        /// InvalidOperationException when the toggle's state is null.
        /// </summary>
        public bool IsWidthChecked()
        {
            return toothWidthShaft.NameSelectToggle.IsChecked.Value;
        }

        /// <summary>
        /// Each of the selector helpers below follows the same pattern. It hands the stored
        /// selection and saved flag to its selector and writes the result back into the model. Each
        /// needs its selector to be non-null.
        /// </summary>
        private void UpdateShaftGOSTToleranceSelectInput(InvoluteGeometricProperties involute, bool isSaved)
        {
            involute.ToleranceGOST6033.ShaftToleranceSelect = ShaftToleranceGostSelect.UpdateData(involute.ToleranceGOST6033.ShaftToleranceSelect, isSaved);
        }

        private void UpdateToleranceISOSelectInput(InvoluteGeometricProperties involute, bool isSaved)
        {
            involute.ToleranceISO4156.ShaftToleranceSelect = ShaftToleranceIsoSelect.UpdateData(involute.ToleranceISO4156.ShaftToleranceSelect, isSaved);

        }

        private void UpdateClassISOSelectInput(InvoluteGeometricProperties involute, bool isSaved)
        {
            involute.ToleranceISO4156.TolClassSelect = ToleranceClassIsoSelect.UpdateData(involute.ToleranceISO4156.TolClassSelect, isSaved);

        }

        private void UpdateShaftDINClassSelectInput(InvoluteGeometricProperties involute, bool isSaved)
        {
            involute.ToleranceDIN5480.ShaftClassSelect = ShaftClassSelect.UpdateData(involute.ToleranceDIN5480.ShaftClassSelect, isSaved);
        }

        private void UpdateShaftDINDeviationSelectInput(InvoluteGeometricProperties involute, bool isSaved)
        {
            involute.ToleranceDIN5480.ShaftDeviationSelect = ShaftDeviationSelect.UpdateData(involute.ToleranceDIN5480.ShaftDeviationSelect, isSaved);
        }

        /// <summary>
        /// Bounds are computed from the current numeric values, so they reflect the state at the
        /// time of the call. The outer row is bounded by the inner upper limit, and the inner row
        /// by the outer nominal plus upper deviation.
        /// </summary>
        public override void SetMinMax()
        {
            {
                // Outer deviations must keep the outer size above the inner upper limit. For
                // example, with nominal 30 and inner upper limit 27.5, both deviations must be at
                // least -2.5 + RangeAccuracy, with no upper bound.
                var maxRandL = new Range(-((outerDiamShaft.NominalNumeric.Value - innerDiamShaft.UpperLimitNumeric.Value)) + RangeAccuracy, double.PositiveInfinity);
                outerDiamShaft.LowerDevNumeric.Range = maxRandL;
                outerDiamShaft.UpperDevNumeric.Range = maxRandL;

                // Outer limits themselves must be at least the inner upper limit plus
                // RangeAccuracy, so with inner upper limit 27.5 the minimum is 27.5 +
                // RangeAccuracy.
                var maximum = new Range(innerDiamShaft.UpperLimitNumeric.Value + RangeAccuracy, double.PositiveInfinity);
                outerDiamShaft.LowerLimitNumeric.Range = maximum;
                outerDiamShaft.UpperLimitNumeric.Range = maximum;

                // Inner deviations keep the inner size above zero and below the outer upper size.
                // With inner nominal 27, outer nominal 30 and outer upper deviation -0.1, the
                // range runs from -27 + RangeAccuracy to 2.9 - RangeAccuracy.
                var maxRandL2 = new Range(-innerDiamShaft.NominalNumeric.Value + RangeAccuracy,
                    outerDiamShaft.NominalNumeric.Value + outerDiamShaft.UpperDevNumeric.Value - innerDiamShaft.NominalNumeric.Value - RangeAccuracy);
                innerDiamShaft.LowerDevNumeric.Range = maxRandL2;
                innerDiamShaft.UpperDevNumeric.Range = maxRandL2;

                // Inner limits follow the same bounds as absolute sizes. With the numbers above
                // they run from RangeAccuracy to 29.9 - RangeAccuracy.
                var maximum2 = new Range((0.0 + RangeAccuracy), outerDiamShaft.NominalNumeric.Value + outerDiamShaft.UpperDevNumeric.Value - RangeAccuracy);
                innerDiamShaft.LowerLimitNumeric.Range = maximum2;
                innerDiamShaft.UpperLimitNumeric.Range = maximum2;
            }

        }
    }
}
