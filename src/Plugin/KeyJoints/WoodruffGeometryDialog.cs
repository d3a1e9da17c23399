/*
 * Builds the read-only geometry view of a Woodruff key joint as a tab control with key, shaft and
 * hub pages, and fills the key and shaft pages with dimensions taken from the Woodruff tolerance
 * parameters. WoodruffGeometryDialog owns the three page dialogs. Its UpdateData first refreshes
 * the base and every page, then works out from the model settings which pages apply, moves the
 * selection off a page that is about to be hidden, and finally sets page visibility. The key and
 * shaft page dialogs each hold three read-only millimetre fields and copy the current width,
 * height and diameter into them, rounded to the general precision.
 */
namespace TFlex.Gears.Plugin.KeyJoints
{
    using System.Linq;
    using TFlex.Dialogs;
    using TFlex.Gears.GeneralUtils;
    using TFlex.Gears.Plugin.Key;
    using TFlex.Gears.Plugin.Properties;

    /// <summary>
    /// Tab container for the key, shaft and hub geometry pages; the getter-only page properties are
    /// assigned once, in the constructor.
    /// </summary>
    internal class WoodruffGeometryDialog : KeyJointGeometryDialog
    {
        #region Properties

        public WoodruffKeyGeometryDialog KeyDialog { get; }

        public WoodruffShaftGeometryDialog ShaftDialog { get; }

        public WoodruffHubGeometryDialog HubDialog { get; }

        #endregion


        #region Constructor

        internal WoodruffGeometryDialog(DialogEvents dialogEvents)
            : base(dialogEvents)
        {
            // The nested initializer sets Label on the Parent that each page dialog already has,
            // rather than replacing it; that same Parent becomes the tab content below.
            KeyDialog = new WoodruffKeyGeometryDialog { Parent = { Label = Resources.IDS_KeyJoint_Key_Title } };
            ShaftDialog = new WoodruffShaftGeometryDialog { Parent = { Label = Resources.IDS_KeyJoint_Shaft_Title } };
            HubDialog = new WoodruffHubGeometryDialog { Parent = { Label = Resources.IDS_KeyJoint_Hub_Title } };

            // Each tab carries a CommonData tag, and UpdateData finds tabs only by these tags, so
            // a lookup for a tag that no tab carries yields null from FirstOrDefault.
            TabControl.Tabs.Add(
                new Tab
                {
                    Control = KeyDialog.Parent,
                    Tag = CommonData.KeyTabTag,
                });
            TabControl.Tabs.Add(
                new Tab
                {
                    Control = ShaftDialog.Parent,
                    Tag = CommonData.ShaftTabTag,
                });
            TabControl.Tabs.Add(
                new Tab
                {
                    Control = HubDialog.Parent,
                    Tag = CommonData.HubTabTag,
                });
            // The tab control is added to Parent only after all three tabs are in it.
            Parent.Add(TabControl);
        }

        #endregion


        #region Methods

        /// <summary>
        /// The base and every page are refreshed first, so the page fields already hold current
        /// values before tab selection and visibility change.
        /// </summary>
        public override void UpdateData(KeyJointDialogHandler handler)
        {
            base.UpdateData(handler);
            KeyDialog.UpdateData(handler);
            ShaftDialog.UpdateData(handler);
            HubDialog.UpdateData(handler);

            var modelInput = handler.Input.ParallelKey.Model;
            // The key page applies when IsKeyToBeCreated is set; a keyway page applies only when
            // CreateOnlyKey is false and KeywaysToCreate names that keyway or Both. Example:
            // CreateOnlyKey false with KeywaysToCreate HubKeyway gives shaft false and hub true.
            bool isKeyToBeCreated = modelInput.IsKeyToBeCreated;
            bool isShaftKeywayToBeCreated = !modelInput.CreateOnlyKey
                                            && (modelInput.KeywaysToCreate == KeywaysToCreate.Both ||
                                                modelInput.KeywaysToCreate == KeywaysToCreate.ShaftKeyway);
            bool isHubKeywayToBeCreated = !modelInput.CreateOnlyKey
                                          && (modelInput.KeywaysToCreate == KeywaysToCreate.Both ||
                                              modelInput.KeywaysToCreate == KeywaysToCreate.HubKeyway);

            // The tab selected on entry is captured once, and all three checks below compare
            // against it, not against a selection that an earlier check has just changed.
            Tab selectedTab = TabControl.SelectedTab;
            // If the selected page is about to be hidden, the selection moves before visibility is
            // applied; from the key page it goes to the shaft page when that keyway is created,
            // otherwise to the hub page.
            if ((string)selectedTab.Tag == CommonData.KeyTabTag &&
                !isKeyToBeCreated)
            {
                if (isShaftKeywayToBeCreated)
                {
                    TabControl.SelectedTab = TabControl.Tabs.Where(it => (string)it.Tag == CommonData.ShaftTabTag).FirstOrDefault();
                }
                else
                {
                    TabControl.SelectedTab = TabControl.Tabs.Where(it => (string)it.Tag == CommonData.HubTabTag).FirstOrDefault();
                }
            }

            // From a shaft page that is about to be hidden, the key page is chosen when the key is
            // created, otherwise the hub page.
            if ((string)selectedTab.Tag == CommonData.ShaftTabTag &&
                       !isShaftKeywayToBeCreated)
            {
                if (isKeyToBeCreated)
                {
                    TabControl.SelectedTab = TabControl.Tabs.Where(it => (string)it.Tag == CommonData.KeyTabTag).FirstOrDefault();
                }
                else
                {
                    TabControl.SelectedTab = TabControl.Tabs.Where(it => (string)it.Tag == CommonData.HubTabTag).FirstOrDefault();
                }
            }

            // From a hub page that is about to be hidden, the key page is chosen when the key is
            // created, otherwise the shaft page. Example: no key and only the shaft keyway
            // requested moves the selection from hub to shaft.
            if ((string)selectedTab.Tag == CommonData.HubTabTag &&
                !isHubKeywayToBeCreated)
            {
                if (isKeyToBeCreated)
                {
                    TabControl.SelectedTab = TabControl.Tabs.Where(it => (string)it.Tag == CommonData.KeyTabTag).FirstOrDefault();
                }
                else
                {
                    TabControl.SelectedTab = TabControl.Tabs.Where(it => (string)it.Tag == CommonData.ShaftTabTag).FirstOrDefault();
                }
            }

            // Visibility is set last, after any selection change above.
            KeyDialog.Parent.IsVisible = modelInput.IsKeyToBeCreated;
            ShaftDialog.Parent.IsVisible = isShaftKeywayToBeCreated;
            HubDialog.Parent.IsVisible = isHubKeywayToBeCreated;
        }

        #endregion
    }

    /// <summary>
    /// Key geometry page: width, height and diameter shown read-only in millimetres.
    /// </summary>
    internal class WoodruffKeyGeometryDialog : KeyJointAbstractDialog
    {
        #region Properties

        public NumericInputControl WidthNumeric { get; }

        public NumericInputControl HeightNumeric { get; }

        public NumericInputControl DiameterNumeric { get; }

        #endregion


        #region Constructor

        public WoodruffKeyGeometryDialog()
        {
            WidthNumeric = AddReadonlyNumeric(
                Resources.IDS_KeyJoint_Geometry_Width,
                TFlex.Model.Units.StandardUnits.Length.Millimeter);
            HeightNumeric = AddReadonlyNumeric(
                Resources.IDS_KeyJoint_Geometry_Height,
                TFlex.Model.Units.StandardUnits.Length.Millimeter);
            DiameterNumeric = AddReadonlyNumeric(
                Resources.IDS_KeyJoint_Geometry_Diameter,
                TFlex.Model.Units.StandardUnits.Length.Millimeter);
        }

        #endregion


        #region Methods

        public void UpdateData(KeyJointDialogHandler handler)
        {
            // GeometryCalculationWithTolerances is read from the ParallelKey tolerance input and
            // passed to GetCurrentValue for each Woodruff key parameter; each result is rounded
            // with RoundByGeneralPrecision before it is shown.
            var geometryCalculationWithTolerances = handler.Input.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
            var woodruffParameterToleranceInput = handler.Input.Woodruff.Tolerances.Parameters;
            HeightNumeric.SetValue(woodruffParameterToleranceInput.KeyHeight
                .GetCurrentValue(geometryCalculationWithTolerances)
                .RoundByGeneralPrecision());
            WidthNumeric.SetValue(woodruffParameterToleranceInput.KeyWidth
                .GetCurrentValue(geometryCalculationWithTolerances)
                .RoundByGeneralPrecision());
            DiameterNumeric.SetValue(woodruffParameterToleranceInput.KeyDiameter
                .GetCurrentValue(geometryCalculationWithTolerances)
                .RoundByGeneralPrecision());
        }

        #endregion
    }

    /// <summary>
    /// Shaft keyway geometry page, built like the key page but reading the ShaftKeyway parameters.
    /// </summary>
    internal class WoodruffShaftGeometryDialog : KeyJointAbstractDialog
    {
        #region Properties

        public NumericInputControl WidthNumeric { get; }

        public NumericInputControl HeightNumeric { get; }

        public NumericInputControl DiameterNumeric { get; }

        #endregion


        #region Constructor

        public WoodruffShaftGeometryDialog()
        {
            WidthNumeric = AddReadonlyNumeric(
                Resources.IDS_KeyJoint_Geometry_Width,
                TFlex.Model.Units.StandardUnits.Length.Millimeter);
            HeightNumeric = AddReadonlyNumeric(
                Resources.IDS_KeyJoint_Geometry_Height,
                TFlex.Model.Units.StandardUnits.Length.Millimeter);
            DiameterNumeric = AddReadonlyNumeric(
                Resources.IDS_KeyJoint_Geometry_Diameter,
                TFlex.Model.Units.StandardUnits.Length.Millimeter);
        }

        #endregion


        #region Methods

        public void UpdateData(KeyJointDialogHandler handler)
        {
            // Uses the same tolerance flag and rounding as the key page, so key and shaft values
            // follow the same tolerance setting.
            var geometryCalculationWithTolerances = handler.Input.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
            var woodruffParameterToleranceInput = handler.Input.Woodruff.Tolerances.Parameters;
            HeightNumeric.SetValue(woodruffParameterToleranceInput.ShaftKeywayHeight
                .GetCurrentValue(geometryCalculationWithTolerances)
                .RoundByGeneralPrecision());
            WidthNumeric.SetValue(woodruffParameterToleranceInput.ShaftKeywayWidth
                .GetCurrentValue(geometryCalculationWithTolerances)
                .RoundByGeneralPrecision());
            DiameterNumeric.SetValue(woodruffParameterToleranceInput.ShaftKeywayDiameter
                .GetCurrentValue(geometryCalculationWithTolerances)
                .RoundByGeneralPrecision());
        }

        #endregion
    }
}
