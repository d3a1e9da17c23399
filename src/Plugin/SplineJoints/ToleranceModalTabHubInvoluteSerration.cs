/*
 * Builds and refreshes the hub tab of the spline accuracy dialog: a four-row grid with a title row
 * and tolerance rows for the hub's root diameter, tip diameter and tooth width. The constructor
 * creates the rows, and SetRows picks the selector controls for the involute standard in effect at
 * that moment and subscribes them to dialog events. UpdateData reads the current geometry, caches
 * the hub and base diameters, and pushes the standard's tolerance data through the selectors and
 * rows. SetMinMax then uses those cached diameters and the current row values to bound the
 * deviation and limit inputs.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Spline;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.SplineJoints
{
    class ToleranceModalTabHubInvoluteSerration : SplineAccuracyTabBase
    {
        private SplineJointDialogHandler handler;
        private const string ControlTableToleranceModalWindowtId = "TFlexSplineAccuracyWindowControlTable";
        private const string OuterDiamHubToleranceModalWindowtId = "TFlexSplineAccuracyWindowOuterDiamHub";
        private const string InnerDiamHubToleranceModalWindowtId = "TFlexSplineAccuracyWindowInnerDiamHub";
        private const string ToothWidhtHubToleranceModalWindowtId = "TFlexSplineAccuracyWindowToothWidthHub";
        private DialogEvents dialogEvents;



        public GridControl GridControl { get; set; }
        /// <summary>
        /// Header texts for row 0; UpdateDisplayChanges also passes each new ToleranceOutput to
        /// them.
        /// </summary>
        private ToleranceModalTitleRows titles { get; }
        /// <summary>
        /// Despite its name, this row carries the root-diameter title, and innerDiamHub carries the
        /// tip-diameter title.
        /// </summary>
        private ToleranceRow outerDiamHub { get; }
        private ToleranceRow innerDiamHub { get; }
        public ToleranceRow toothWidthHub { get; set; }
        /// <summary>
        /// SetRows creates only the selectors of the standard current at construction, so the rest
        /// stay null; StandardUpdate reads each one only in the branch of its own standard.
        /// </summary>
        HubToleranceGOST6033Select HubToleranceSelect { get; set; }
        ToleranceHubDIN5480Select HubDeviationSelect { get; set; }
        ToleranceClassDIN5480Select HubClassSelect { get; set; } 
        HubToleranceISO4156Select HubToleranceIsoSelect { get; set; } 
        TolClassISO4156Select ToleranceClassIsoSelect { get; set; } 
        /// <summary>
        /// Title row 0 plus tolerance rows 1 to 3; UpdateDisplayChanges refreshes rows by the same
        /// indices.
        /// </summary>
        private int _rowCount = 4;
        private double teethNumber;
        /// <summary>
        /// Hub outer cylinder diameter, set by UpdateData. While it is zero (the default),
        /// SetMinMax gives the outer-diameter row infinite upper bounds.
        /// </summary>
        private double hubDiam;
        /// <summary>
        /// Base circle diameter, set by StandardUpdate; it is the floor for the tip-diameter limits
        /// in SetMinMax and stays zero until the first update.
        /// </summary>
        private double baseDiam;

        public ToleranceModalTabHubInvoluteSerration(DialogEvents dialogEvents, SplineJointDialogHandler handler) : base(dialogEvents)
        {
            this.handler = handler;
            this.dialogEvents = dialogEvents;
            titles = new ToleranceModalTitleRows();
            // The rows must exist before SetRows runs, because SetRows swaps the tolerance control
            // of toothWidthHub and places every row in the grid.
            outerDiamHub = new ToleranceRow(OuterDiamHubToleranceModalWindowtId, Resources.IDS_SplineJoint_AccuracyModalWindow_RootDiamTitle, _dialogEvents, true);
            innerDiamHub = new ToleranceRow(InnerDiamHubToleranceModalWindowtId, Resources.IDS_SplineJoint_AccuracyModalWindow_TipDiamTitle, _dialogEvents, true);
            toothWidthHub = new ToleranceRow(ToothWidhtHubToleranceModalWindowtId, Resources.IDS_SplineJoint_AccuracyModalWindow_ToothGrooveWidthTiltle, _dialogEvents, true);
            GridControl = new GridControl(ControlTableToleranceModalWindowtId, _rowCount, _columnCount);
            GridControl.MinWidth = 650;
            SetRows();
            GridControl.SetAutoWidth(0);
            // The grid is added to the parent only after all of its rows are placed.
            Parent.Add(GridControl);
        }
        
        private void SetRows()
        {
            
            // The choice depends on the geometry at construction, and later standard changes do
            // not rebuild selectors here. Serration geometry, OST and unknown standards get no
            // selector, so the tooth-width row keeps its own tolerance control.
            switch (handler.Context.SplineJoint.Input.GeometricProperties.Geometry)
            {
                // The guard needs both an involute geometry object and an involute SplineType
                // before any selector is created.
                case InvoluteGeometricProperties inv when handler.Context.SplineJoint.Input.GeometricProperties.SplineType == TFlex.Gears.Plugin.Spline.SplineType.Involute:
                    switch (inv.Standard)
                    {
                        case TFlex.Gears.Plugin.Spline.InvoluteSplineStandard.GOST6033:
                            HubToleranceSelect = new HubToleranceGOST6033Select();
                            dialogEvents.SubscribeToChanges(HubToleranceSelect);
                            toothWidthHub.ChangeTableToleranceControl(HubToleranceSelect);
                            break;
                        case TFlex.Gears.Plugin.Spline.InvoluteSplineStandard.DIN5480:
                            // DIN 5480 puts the class and deviation selectors side by side in a
                            // one-row, two-column grid, and that grid replaces the tooth-width
                            // tolerance control.
                            var auxGridControl = new GridControl("auxGrid", 1, 2);
                            HubClassSelect = new ToleranceClassDIN5480Select(); dialogEvents.SubscribeToChanges(HubClassSelect);
                            HubDeviationSelect = new ToleranceHubDIN5480Select(); dialogEvents.SubscribeToChanges(HubDeviationSelect);
                            auxGridControl.SetControl(0, 0, HubClassSelect);
                            auxGridControl.SetControl(0, 1, HubDeviationSelect);
                            toothWidthHub.ChangeTableToleranceControl(auxGridControl);
                            break;
                        case TFlex.Gears.Plugin.Spline.InvoluteSplineStandard.ISO4156:
                            // ISO 4156 uses the same layout, with the class selector in column 0
                            // and the tolerance selector in column 1.
                            var auxGridCont = new GridControl("auxGrid", 1, 2);
                            HubToleranceIsoSelect = new HubToleranceISO4156Select(); dialogEvents.SubscribeToChanges(HubToleranceIsoSelect);
                            ToleranceClassIsoSelect = new TolClassISO4156Select(); dialogEvents.SubscribeToChanges(ToleranceClassIsoSelect);
                            auxGridCont.SetControl(0, 0, ToleranceClassIsoSelect);
                            auxGridCont.SetControl(0, 1, HubToleranceIsoSelect);
                            toothWidthHub.ChangeTableToleranceControl(auxGridCont);

                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
            // Первая строка этого контрола
            SetRowToGrid(0, GridControl, titles.PartName, titles.PartName, titles.LowerValue, titles.NominalValue, titles.UpperValue, null, titles.Tolerance);

            // Row 0, column 4 spans two columns. The title row passes null in the slot after the
            // upper-value title, so that neighbour cell has no header of its own.
            GridControl.SetColumnSpan(0, 4, 2);

            // Вторая строка этого контрола
            SetRowToGrid(1, GridControl, outerDiamHub, true, true);

            // Третья строка этого контрола
            SetRowToGrid(2, GridControl, innerDiamHub, true, true);

            SetRowToGrid(3, GridControl, toothWidthHub, true, true);

        }

        public override void ResetToleranceStringIfFailed()
        {
            outerDiamHub.ResetToleranceStringControlIfFailed();
            innerDiamHub.ResetToleranceStringControlIfFailed();
            toothWidthHub.ResetToleranceStringControlIfFailed();
        }


        /// <summary>
        /// Only involute and serration geometries update the cached values; any other geometry
        /// leaves teethNumber and hubDiam as they were.
        /// </summary>
        public override void UpdateData(SplineJointDialogHandler handler)
        {
            switch (handler.Input.GeometricProperties.Geometry)
            {
                case InvoluteGeometricProperties x:
                    StandardUpdate(handler);
                    teethNumber = (double)x.TeethNumber;
                    // The hub diameter comes from the binding info, not from the spline geometry.
                    hubDiam = handler.Context.BindingInfo.Hub.OuterCylinderDiameter;
                    break;

                case SerrationGeometricProperties x:
                    StandardUpdate(handler);
                    teethNumber = (double)x.TeethNumber;
                    hubDiam = handler.Context.BindingInfo.Hub.OuterCylinderDiameter;
                    break;
            }
        }

        /// <summary>
        /// The isSaved flag goes to every selector and row update, so all of them treat the refresh
        /// the same way.
        /// </summary>
        private void StandardUpdate(SplineJointDialogHandler handler)
        {
            var proper = handler.Input.GeometricProperties;
            var isSaved = handler.IsSaved;
            SplineGeometricProperties spline = proper.Geometry;
            switch (spline)
            {
                case InvoluteGeometricProperties x:
                    baseDiam = x.BaseCircleDiameter;
                    switch (x.Standard)
                    {
                        case TFlex.Gears.Plugin.Spline.InvoluteSplineStandard.GOST6033:
                            // The selector is enabled only when the toggle is explicitly
                            // unchecked; a null toggle state counts as checked and disables it.
                            HubToleranceSelect.IsEnabled = toothWidthHub.NameSelectToggle.IsChecked == false;
                            // The selection is written back into the model first; the rows are
                            // then refreshed from the same tolerance object.
                            UpdateHubGostSelectInput(x, isSaved);
                            UpdateDisplayChanges(x.ToleranceGOST6033.ToleranceDisplay);
                            outerDiamHub.UpdateData((x.ToleranceGOST6033.HubRootDiam), isSaved);
                            innerDiamHub.UpdateData((x.ToleranceGOST6033.HubTipDiam), isSaved);
                            toothWidthHub.UpdateData((x.ToleranceGOST6033.HubToothWidth), isSaved);
                            break;
                        case TFlex.Gears.Plugin.Spline.InvoluteSplineStandard.DIN5480:
                            UpdateHubClassDINSelectInput(x, isSaved);
                            UpdateHubDeviationDINSelectInput(x, isSaved);
                            UpdateDisplayChanges(x.ToleranceDIN5480.ToleranceDisplay);
                            outerDiamHub.UpdateData((x.ToleranceDIN5480.HubRootDiam), isSaved);
                            innerDiamHub.UpdateData((x.ToleranceDIN5480.HubTipDiam), isSaved);
                            toothWidthHub.UpdateData((x.ToleranceDIN5480.HubToothWidth), isSaved);
                            break;
                        case TFlex.Gears.Plugin.Spline.InvoluteSplineStandard.ISO4156:
                            UpdateClassISOSelectInput(x, isSaved);                            
                            UpdateToleranceISOSelectInput(x, isSaved);
                            UpdateDisplayChanges(x.ToleranceISO4156.ToleranceDisplay);
                            outerDiamHub.UpdateData((x.ToleranceISO4156.HubRootDiam), isSaved);
                            innerDiamHub.UpdateData((x.ToleranceISO4156.HubTipDiam), isSaved);
                            toothWidthHub.UpdateData((x.ToleranceISO4156.HubToothWidth), isSaved);
                            break;
                        // OST 1 00086 has no selector control, so only the display and the three
                        // rows are refreshed.
                        case TFlex.Gears.Plugin.Spline.InvoluteSplineStandard.OST1_00086:
                            UpdateDisplayChanges(x.ToleranceOST.ToleranceDisplay);
                            outerDiamHub.UpdateData((x.ToleranceOST.HubRootDiam), isSaved);
                            innerDiamHub.UpdateData((x.ToleranceOST.HubTipDiam), isSaved);
                            toothWidthHub.UpdateData((x.ToleranceOST.HubToothWidth), isSaved);
                            break;
                    }
                    break;

                case SerrationGeometricProperties x:
                    // For serration, the base diameter comes from InvoluteBaseDiameter; neither
                    // serration standard has a selector.
                    baseDiam = x.InvoluteBaseDiameter;
                    switch (x.Standard)
                    {
                        case TFlex.Gears.Plugin.Spline.SerrSplineStandard.DIN5481:
                            UpdateDisplayChanges(x.ToleranceDIN.ToleranceDisplay);
                            outerDiamHub.UpdateData((x.ToleranceDIN.HubRootDiam), isSaved);
                            innerDiamHub.UpdateData((x.ToleranceDIN.HubTipDiam), isSaved);
                            toothWidthHub.UpdateData((x.ToleranceDIN.HubToothWidth), isSaved);
                            break;
                        case TFlex.Gears.Plugin.Spline.SerrSplineStandard.OST100092:
                            UpdateDisplayChanges(x.ToleranceOST.ToleranceDisplay);
                            outerDiamHub.UpdateData((x.ToleranceOST.HubRootDiam), isSaved);
                            innerDiamHub.UpdateData((x.ToleranceOST.HubTipDiam), isSaved);
                            toothWidthHub.UpdateData((x.ToleranceOST.HubToothWidth), isSaved);
                            break;
                    }
                    break;
            }
        }
        /// <summary>
        /// All three rows share one output object, and their numerics are refreshed at the grid
        /// indices set in SetRows.
        /// </summary>
        private void UpdateDisplayChanges(ToleranceOutput tol)
        {
            outerDiamHub.output = tol;
            innerDiamHub.output = tol;
            toothWidthHub.output = tol;

            titles.DimensionDisplay(tol);
            UpdateNumerics(1, GridControl, outerDiamHub);
            UpdateNumerics(2, GridControl, innerDiamHub);
            UpdateNumerics(3, GridControl, toothWidthHub);
        }
        /// <summary>
        /// Each of these helpers sends the stored selection to its control and stores the returned
        /// value back in the model, keeping the control and the model in step.
        /// </summary>
        void UpdateHubGostSelectInput(InvoluteGeometricProperties involute, bool isSaved)
        {
            involute.ToleranceGOST6033.HubToleranceSelect = HubToleranceSelect.UpdateData(involute.ToleranceGOST6033.HubToleranceSelect, isSaved);
        }
        void UpdateHubClassDINSelectInput(InvoluteGeometricProperties involute, bool isSaved)
        {
            involute.ToleranceDIN5480.HubClassSelect = HubClassSelect.UpdateData(involute.ToleranceDIN5480.HubClassSelect, isSaved);
        }
        void UpdateHubDeviationDINSelectInput(InvoluteGeometricProperties involute, bool isSaved)
        {
            involute.ToleranceDIN5480.HubDeviationSelect = HubDeviationSelect.UpdateData(involute.ToleranceDIN5480.HubDeviationSelect, isSaved);
        }
        void UpdateToleranceISOSelectInput(InvoluteGeometricProperties involute, bool isSaved)
        {
            involute.ToleranceISO4156.HubToleranceSelect = HubToleranceIsoSelect.UpdateData(involute.ToleranceISO4156.HubToleranceSelect, isSaved);
        }
        
        void UpdateClassISOSelectInput(InvoluteGeometricProperties involute, bool isSaved)
        {
            involute.ToleranceISO4156.TolClassSelect = ToleranceClassIsoSelect.UpdateData(involute.ToleranceISO4156.TolClassSelect, isSaved);
        }
        public override void CheckDimensions()
        {
            // The same call is applied to each row in grid order.
            outerDiamHub.FlipDeviations();
            innerDiamHub.FlipDeviations();
            toothWidthHub.FlipDeviations();
        }
        public override string GetName() => Resources.IDS_SplineJoint_AccuracyModalWindow_HubTitle;

        /// <summary>
        /// Reads the same tooth-width toggle that decides whether the GOST selector is enabled.
        /// </summary>
        public Boolean IsWidthChecked()
        {
            return toothWidthHub.NameSelectToggle.IsChecked.Value;
        }
        public override void SetMinMax()
        {
            // The upper deviation bound keeps the upper limit inside the hub. Example: hub
            // diameter 60 and nominal 50 give 10 − RangeAccuracy.
            double outMax = 0;
            if (hubDiam == 0)
            {
                outMax = Double.PositiveInfinity;
            }
            else outMax = hubDiam - outerDiamHub.NominalNumeric.Value - RangeAccuracy;
            // The lower deviation bound is the negative gap between nominal and the tip-diameter
            // upper limit, plus a margin. Example: nominal 50, tip upper limit 44 -> lower bound -6 + RangeAccuracy.
            Range outerDiamDeviationRange = new Range(-(outerDiamHub.NominalNumeric.Value - innerDiamHub.UpperLimitNumeric.Value) + RangeAccuracy, outMax);
            // One Range instance is shared by the lower and upper deviation inputs, so both get
            // identical bounds.
            outerDiamHub.LowerDevNumeric.Range = outerDiamDeviationRange;
            outerDiamHub.UpperDevNumeric.Range = outerDiamDeviationRange;

            double maxValInner = 0;
            if (hubDiam == 0)
            {
                maxValInner = Double.PositiveInfinity;
            }
            else maxValInner = hubDiam - RangeAccuracy;
            // The outer-row limits lie between the tip upper limit and the hub diameter, each with
            // a margin. Example: tip upper limit 44 and hub 60 give 44 + RangeAccuracy to 60 −
            // RangeAccuracy.
            Range outerDiamSpaceSetRange = new Range(innerDiamHub.UpperLimitNumeric.Value + RangeAccuracy, maxValInner);
            outerDiamHub.LowerLimitNumeric.Range = outerDiamSpaceSetRange;
            outerDiamHub.UpperLimitNumeric.Range = outerDiamSpaceSetRange;

            // The tip-diameter deviation stays above the base circle and below the root lower
            // limit (nominal plus lower deviation). Example: tip nominal 44, base 40, root nominal
            // 50, lower deviation 0 give −4 + RangeAccuracy to 6 − RangeAccuracy.
            Range innerDiamDeviationRange = new Range(-(innerDiamHub.NominalNumeric.Value - baseDiam) + RangeAccuracy, outerDiamHub.NominalNumeric.Value + outerDiamHub.LowerDevNumeric.Value - RangeAccuracy - innerDiamHub.NominalNumeric.Value);
            innerDiamHub.LowerDevNumeric.Range = innerDiamDeviationRange;
            innerDiamHub.UpperDevNumeric.Range = innerDiamDeviationRange;

            // The same bounds expressed as absolute limits: with the numbers above, 40 +
            // RangeAccuracy to 50 − RangeAccuracy. These ranges read the current root values, so
            // they reflect whatever the root row holds when SetMinMax runs.
            Range innerDiamSpaceSetRange = new Range(baseDiam + RangeAccuracy, outerDiamHub.NominalNumeric.Value + outerDiamHub.LowerDevNumeric.Value - RangeAccuracy);
            innerDiamHub.LowerLimitNumeric.Range = innerDiamSpaceSetRange;
            innerDiamHub.UpperLimitNumeric.Range = innerDiamSpaceSetRange;
        }
    }
}
