/*
 * Drives the interactive rolling bearing command. It builds a seven-tab properties window backed
 * by a RollingBearingDialog and its handler, and limits what the user may pick according to the
 * current InputState. On Apply it runs RollingBearingGenerator over the bearing operation. Setting
 * InputState refreshes selection, selector, geometric filters and menu together, so the picking
 * mode and the visible filters stay in step. OnSelect accepts only shafts, wheels or coordinate
 * systems, and only while a binding state is active. OnObjectSelected passes an accepted pick to
 * the dialog handler and recalculates; that handler exists only once CreatePropertiesWindow has
 * run.
 */
using System.Linq;
using TFlex.Command;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.RollingBearing;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.RollingBearing
{
    internal class RollingBearingCommand : BaseProxyCommand
    {
        #region Поля
        /// <summary>
        /// Ids of the seven property tabs, in the order CreatePropertiesWindow appends them.
        /// </summary>
        private const string PositioningGroupId = "TFlexGearsPluginRollingBearingPositioning";
        private const string MainTypeParametersGroupId = "TFlexGearsPluginRollingBearingMainTypeParameters";
        private const string ParametersInfoGroupId = "TFlexGearsPluginRollingBearingParametersInfo";
        private const string AdditionalTypeParametersGroupId = "TFlexGearsPluginRollingBearingAdditionalTypeParameters";
        private const string OperatingGroupId = "TFlexGearsPluginRollingBearingOperating";
        private const string ModelOptionsGroupId = "TFlexGearsPluginRollingBearingModelOptions";
        private const string CalculationsGroupId = "TFlexGearsPluginRollingBearingCalculations";
        
        /// <summary>
        /// Backing field for InputState; assign through the property so that the dependent
        /// refreshes run.
        /// </summary>
        private InputState _state;
        private RollingBearingDialog _rollingBearingDialog;
        private RollingBearingDialogHandler _dialogHandler;
        #endregion

        #region Свойства
        public InputState InputState
        {
            get => _state;
            // Each refresh below reads the new state, so the field must be assigned first; writing
            // _state alone would leave the selector and menu showing the previous mode.
            set
            {
                _state = value;
                UpdateSelection(Document);
                UpdateSelector();
                UpdateGeometricFilters();
                ReinitAutomenuAndButtons();
            }
        }

        #region Переопределения
        protected override TFProxyObjectsId ProxyObjectId => TFProxyObjectsId.RollingBearing;
        protected override Commands CommandId => Commands.RollingBearing;
        protected override BaseDialogHandler BaseDialogHandler => _dialogHandler;
        /// <summary>
        /// Yields null when ProxyOperation is not a RollingBearingOperation.
        /// </summary>
        private RollingBearingOperation RollingBearingOperation => ProxyOperation as RollingBearingOperation;
        #endregion
        #endregion

        #region Конструктор
        public RollingBearingCommand(Document document, ExternalOperation externalOperation)
            : base(document, externalOperation)
        {
        }
        #endregion
        
        #region Переопределения базовых событий
        protected override void OnSelect(object sender, SelectEventArgs e)
        {
            base.OnSelect(sender, e);

            // Only these four binding states accept picks; in any other state result stays false
            // and every object is rejected.
            bool isBindingToPosition =
                this.InputState == InputState.BindingToShaftByStart ||
                this.InputState == InputState.BindingToShaftByEnd ||
                this.InputState == InputState.BindingToHubByStart ||
                 this.InputState == InputState.BindingToHubByEnd;

            bool result = false;
            if (isBindingToPosition)
            {
                if (e.Object != null)
                {
                    // A directly picked external operation goes through the local helper, which
                    // may set result to true.
                    if (e.Object is ExternalOperation externalOperation)
                    {
                        HandleBindingExternalOperation(externalOperation);
                    }
                }

                if (e.Object != null && e.Object.GroupType == ObjectType.TopolReference)
                {
                    // A picked topological reference is traced up to its owning external
                    // operation, which is then checked in the same way.
                    if (e.Object is TopolReference topolReference)
                    {
                        ExternalOperation externOperation = GearingAndJointHelper.FindParentExternalOperation(topolReference, Document, 0);
                        HandleBindingExternalOperation(externOperation);
                    }
                }

                // Coordinate systems are accepted in every binding state; this test reads the
                // event's GroupType rather than the object's.
                if (e.Object != null && e.GroupType == ObjectType.CoordSystem3D)
                {
                    result = true;
                }
            }

            // Replaces whatever result base.OnSelect set with the value worked out here.
            e.Result = result;

            // Local function that captures result; it can only set it to true and never resets it
            // to false.
            void HandleBindingExternalOperation(ExternalOperation externOperation)
            {
                // A null operation, or one whose ConstObject is neither a ShaftOperation nor a
                // WheelOperation, leaves result unchanged.
                if (externOperation is null || (!(externOperation.ConstObject is ShaftOperation) && !(externOperation.ConstObject is WheelOperation)) )
                {
                    return;
                }

                switch (this.InputState)
                {
                    // Shaft binding accepts only an operation whose TypeID is the shaft id; a
                    // wheel leaves result as it was.
                    case InputState.BindingToShaftByEnd:
                    case InputState.BindingToShaftByStart:
                    {
                            if (externOperation.TypeID == (int)(TFProxyObjectsId.Shaft))
                            {
                                result = true;
                                return;
                            }
                            break;
                        }
                    // Hub binding accepts either a shaft or a wheel TypeID.
                    case InputState.BindingToHubByStart:
                    case InputState.BindingToHubByEnd:
                        {
                            if (externOperation.TypeID == (int)(TFProxyObjectsId.Shaft))
                            {
                                result = true;
                            }
                            if (externOperation.TypeID == (int)(TFProxyObjectsId.Wheel))
                            {
                                result = true;
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// After base handling, the pick is forwarded to the dialog handler. An intermediate
        /// recalculation then refreshes the dialog values, and the menu and buttons are rebuilt to
        /// match.
        /// </summary>
        protected override void OnObjectSelected(ModelObject selectedObject)
        {
            base.OnObjectSelected(selectedObject);

            _dialogHandler.OnObjectSelected(selectedObject);
            _dialogHandler.RunIntermediateRecalculation(true, true, true);
            ReinitAutomenuAndButtons();
        }

        protected override void OnCommandInitialize(object sender, InitializeEventArgs e)
        {
            base.OnCommandInitialize(sender, e);
            // Recalculates once at start, so the dialog shows values for the current operation
            // before any pick is made.
            _dialogHandler.RunIntermediateRecalculation(true, true, true);
        }

        protected override PropertiesWindow CreatePropertiesWindow()
        {
            // The dialog and its handler are created only here, so _dialogHandler stays null until
            // this runs; OnObjectSelected, OnCommandInitialize and BaseDialogHandler all use it.
            _rollingBearingDialog = new RollingBearingDialog();
            _dialogHandler = new RollingBearingDialogHandler(this, ProxyOperation, _rollingBearingDialog, Document);
            var window = new PropertiesWindow();
            // Each tab hosts the Parent control of one sub-dialog and takes its title from
            // localized resources.
            window.AppendTab(
                PositioningGroupId,
                _rollingBearingDialog.PositioningDialog.Parent,
                Resources.IDS_RollingBearing_Positioning_Title);
            window.AppendTab(
                MainTypeParametersGroupId,
                _rollingBearingDialog.MainTypeParametersDialog.Parent,
                Resources.IDS_RollingBearing_MainTypeParameters_Title);
            window.AppendTab(
                ParametersInfoGroupId,
                _rollingBearingDialog.ParametersInfoDialog.Parent,
                Resources.IDS_RollingBearing_ParametersInfo_Title);
            window.AppendTab(
                AdditionalTypeParametersGroupId,
                _rollingBearingDialog.AdditionalTypeParametersDialog.Parent,
                Resources.IDS_RollingBearing_AdditionalTypeParameters_Title);
            window.AppendTab(
                OperatingGroupId,
                _rollingBearingDialog.OperatingDialog.Parent,
                Resources.IDS_RollingBearing_Operating_Title);
            window.AppendTab(
                ModelOptionsGroupId,
                _rollingBearingDialog.ModelOptionsDialog.Parent,
                Resources.IDS_RollingBearing_ModelOptions_Title);
            // The Calculations tab is the only one appended with the extra true argument.
            window.AppendTab(
                CalculationsGroupId,
                _rollingBearingDialog.CalculationsDialog.Parent,
                Resources.IDS_RollingBearing_Calculations_Title,
                true);

            return window;
        }

        /// <summary>
        /// Обработчик события нажатия Применить
        /// </summary>
        protected override void OnOk()
        {
            // Generation is wrapped in BeginChanges and EndChanges when the operation has a change
            // handler; without one, the generator still runs and the command still terminates.
            RollingBearingOperation.DocumentChangeHandler?.BeginChanges();

            var editorOptions = new EditorOptions(Document, ExternalOperation, RollingBearingOperation);
            var editor = new RollingBearingGenerator(new EditorOptions(Document, ExternalOperation, RollingBearingOperation));
            editor.Run();

            // The command ends before EndChanges receives the external operation and file links
            // are refreshed.
            Terminate();

            RollingBearingOperation.DocumentChangeHandler?.EndChanges(editorOptions.ExternalOperation);
            RollingBearingOperation.DocumentChangeHandler?.Document?.FileLinks.RefreshAll();
        }

        protected override void UpdateSelection(Document doc)
        {
            base.UpdateSelection(doc);
        }

        protected override void UpdateSelector()
        {
            base.UpdateSelector();
            // Model choicing hides every pickable type; every other state shows only external
            // operations, which OnSelect then narrows further.
            if (InputState == InputState.ModelChoicing)
            {
                this.SetVisibleFilters(this, Enumerable.Empty<ObjectType>());
            }
            else
            {
                this.SetVisibleFilters(this, ObjectType.ExternalOperation);
            }
        }

        protected override void UpdateGeometricFilters()
        {
            base.UpdateGeometricFilters();
        }
        #endregion
    }
}
