/*
 * Accuracy window for a straight-sided spline, bound to the ToleranceData of
 * StraightGeometricProperties. The constructor builds shaft and hub tabs and a tolerance-display
 * selector that carries its own label. UpdateData ignores any other geometry. It writes defaults
 * for an unsaved joint, checks dimensions and stores the selector value back into the model. It
 * then loads both tabs from the handler.
 */
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.SplineJoints
{
    /// <summary>
    /// Окно точностей для прямобочного соединения
    /// </summary>
    internal class ToleranceStraightModalWindow : SplineAccuracyModalDialogBase
    {
        #region Properties

        public ToleranceDisplaySelect ToleranceDisplaySelect { get; }

        #endregion

        #region Constructors

        /// <summary>
        /// Конструктор модального окна точностей прямобочного соединения
        /// </summary>
        internal ToleranceStraightModalWindow () : base ( Resources.IDS_SplineJoint_AccuracyModalWindowHeader )
        {
            // Creates MainTab; the following calls need it.
            MainTabInit();

            MainTab.InitializeTabs(
                new ToleranceModalTabShaftStraight (this.DialogEvents),
                new ToleranceModalTabHubStraight (this.DialogEvents)
            );

            MainTab.AddTabsAndControls();

            ToleranceDisplaySelect = new ToleranceDisplaySelect();
            // The label is set on the selector itself, since it is added to MainTab directly
            // rather than through a label grid.
            ToleranceDisplaySelect.Label = Resources.IDS_SplineJoint_AccuracyModalWindow_ToleranceDisplayType;


            MainTab.AddControl(ToleranceDisplaySelect);

            this.AppendTab ( MainTab.Parent, MainTab.GetName() );
        }
        #endregion

        #region Methods

        /// <summary>
        /// Обновление данных из коннектора
        /// </summary>
        /// <param name="handler"> Обработчик данных в диалоге </param>
        public override void UpdateData ( SplineJointDialogHandler handler )
        {
            // Any geometry that is not straight-sided returns without changes.
            if ( !( handler.Input.GeometricProperties.Geometry is StraightGeometricProperties straightInput ) ) { return; }

            bool isSaved = handler.IsSaved;

            if ( !isSaved )
            {
                // An unsaved joint gets default tolerance data before the tabs read it.
                straightInput.ToleranceData.SetDefaultValues ( straightInput );
            }

            // Checked once, before the selector and tabs load their data.
            CheckDimensions();
            UpdateToleranceDisplaySelectInput(straightInput, isSaved);

            MainTab.ShaftTab.UpdateData ( handler );
            MainTab.HubTab.UpdateData ( handler );
        }

        public override void CheckDimensions ()
        {
            MainTab.ShaftTab.CheckDimensions ();
            MainTab.HubTab.CheckDimensions ();
        }

        public override void SetMinMax ()
        {

        }

        private void UpdateToleranceDisplaySelectInput(StraightGeometricProperties input, bool isSaved)
        {
            // Stores the selector's returned value so the model matches the selector.
            input.ToleranceData.ToleranceDisplay = ToleranceDisplaySelect.UpdateData(input.ToleranceData.ToleranceDisplay, isSaved);
        }
        #endregion

    }
}
