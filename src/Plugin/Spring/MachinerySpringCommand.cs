/*
 * Runs the interactive command that edits a machinery spring proxy operation through a properties
 * window. CreatePropertiesWindow builds the spring dialog, the handler that ties it to the proxy
 * operation and document, and seven tabs. Object selection and command start are passed to that
 * handler so it can refresh the dialog data. OK hands the document, external operation and spring
 * operation to a generator, then ends the command. The handler is only assigned in
 * CreatePropertiesWindow, so the methods that use it depend on that having run first.
 */
using TFlex.Command;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using TFlex.Model.Model3D;


namespace TFlex.Gears.Plugin.Spring
{
    class MachinerySpringCommand : BaseProxyCommand
    {
        /// <summary>
        /// Each tab appended in CreatePropertiesWindow gets one of these identifiers, so each must
        /// stay distinct from the others.
        /// </summary>
        private const string GeometryParametersTabId = "TFlexGearsPluginGeometryParametersTab";
        private const string OperationParametersTabId = "TFlexGearsPluginOPerationParametersTab";
        private const string CalculatedGeometryTabId = "TFlexGearsPluginCalculatedGeometryTab";
        private const string MaterialTabId = "TFlexGearsPluginMaterialTab";
        private const string LoadsTabId = "TFlexGearsPluginLoadsTab";
        private const string StressesTabId = "TFlexGearsPluginStressesTab";
        private const string FactorsTabId = "TFlexGearsPluginFactorsTab";

        private InputState _state;
        private MachinerySpringDialog _springDialog;
        private MachinerySpringDialogHandler _dialogHandler;

        /// <summary>
        /// Setting the state refreshes the selection, the selector and the geometric filters in
        /// that order, then rebuilds the automenu and buttons so they match the new state.
        /// </summary>
        public InputState InputState
        {
            get
            {
                return _state;
            }

            set
            {
                _state = value;

                UpdateSelection(Document);
                UpdateSelector();
                UpdateGeometricFilters();

                ReinitAutomenuAndButtons();
            }
        }

        protected override TFProxyObjectsId ProxyObjectId => TFProxyObjectsId.MachinerySpring;
        protected override Commands CommandId => Commands.MachinerySpring;

        protected override BaseDialogHandler BaseDialogHandler => _dialogHandler;

        /// <summary>
        /// The `as` cast yields null when ProxyOperation is some other operation type, and that
        /// null would then reach EditorOptions in OnOk.
        /// </summary>
        private MachinerySpringOperation MachinerySpringOperation
        {
            get { return ProxyOperation as MachinerySpringOperation; }
        }

        public MachinerySpringCommand(Document document, ExternalOperation externalOperation) : base(document, externalOperation)
        {
        }

        protected override void OnSelect(object sender, SelectEventArgs e)
        {
        }

        /// <summary>
        /// The base handling runs first, then the dialog handler takes the object and reloads its
        /// data, and the buttons are rebuilt last so they reflect the updated dialog.
        /// </summary>
        protected override void OnObjectSelected(TFlex.Model.ModelObject selectedObject)
        {
            base.OnObjectSelected(selectedObject);
            _dialogHandler.OnObjectSelected(selectedObject);
            _dialogHandler.UpdateData();
            ReinitAutomenuAndButtons();
        }

        protected override void OnCommandInitialize(object sender, InitializeEventArgs e)
        {
            base.OnCommandInitialize(sender, e);

            // Fills the dialog from the operation once the command has started.
            _dialogHandler.UpdateData();
        }

        protected override PropertiesWindow CreatePropertiesWindow()
        {
            // The dialog instance created here is stored for tab content and shared with the
            // handler.
            _springDialog = new SpringGost13765Dialog();
            _dialogHandler = new MachinerySpringDialogHandler(this, ProxyOperation, _springDialog, Document);

            var propWindow = new PropertiesWindow();

            propWindow.AppendTab(GeometryParametersTabId, _springDialog.Geometry, Resources.IDS_Spring_GeometryParametersTab);
            propWindow.AppendTab(OperationParametersTabId, _springDialog.OperationCharacteristics, Resources.IDS_OperatingCharacteristics);
            propWindow.AppendTab(CalculatedGeometryTabId, _springDialog.GeometryCalculated, Resources.IDS_CompressionSpring_CalculatedGeometry);
            propWindow.AppendTab(MaterialTabId, _springDialog.Material, Resources.IDS_ReportWindow_Chapters_Strength_Materials);
            propWindow.AppendTab(LoadsTabId, _springDialog.Loads, Resources.IDS_ReportWindow_Chapters_Strength_Stressing);
            propWindow.AppendTab(StressesTabId, _springDialog.Stresses, Resources.IDS_OperatingAnalysisResultsTitle);
            propWindow.AppendTab(FactorsTabId, _springDialog.CalculatedFactors, Resources.IDS_Report_Subtitle_Coefficients);

            return propWindow;
        }

        protected override void OnOk()
        {
            // The generator builds its result from the current spring operation values, and
            // Terminate only runs after Run returns.
            var options = new EditorOptions(Document, ExternalOperation, MachinerySpringOperation);
            var springGenerator = new MachinerySpringGenerator(options);
            springGenerator.Run();

            Terminate();
        }

        protected override void UpdateSelection(TFlex.Model.Document doc)
        {
            base.UpdateSelection(doc);
        }

        protected override void UpdateSelector()
        {
            base.UpdateSelector();
        }

        protected override void UpdateGeometricFilters()
        {
            base.UpdateGeometricFilters();
        }
    }
}
