/*
 * Holds one settings view model per gear kind and per spline part for a document's product
 * structure settings window, all built from one DocumentPsSettings object. The constructor keeps
 * that object and builds every child from its blocks, and each gear child writes its edits back
 * into the block it was constructed with. A reset clears the blocks, reloads defaults into the
 * same object and rebuilds the children. Closing asks every child to copy its edits back.
 * Replacing a block without rebuilding its child leaves the window editing the old block.
 */
using System.Windows;
using Res = TFlex.Gears.Plugin.Properties.Resources;

namespace TFlex.Gears.Plugin.Interface
{
    public class PsSettingsDocumentWindowVM : BaseVM
    {
        /// <summary>
        /// Gear view models; each one keeps a reference to the settings block it was built from.
        /// </summary>
        private ProductStructureSettingsVM _spurVm;
        private ProductStructureSettingsVM _bevelVm;
        private ProductStructureSettingsVM _wormVm;
        private ProductStructureSettingsVM _wormWheelVm;
        /// <summary>
        /// Spline view models, a shaft and a hub one per spline kind. Each pair uses the same class
        /// but gets its own settings block and label.
        /// </summary>
        private SplineProductStructureSettingsVM _straightShaftSplineVm;
        private SplineProductStructureSettingsVM _straightHubSplineVm;
        private SplineProductStructureSettingsVM _involuteShaftSplineVm;
        private SplineProductStructureSettingsVM _involuteHubSplineVm;
        private SplineProductStructureSettingsVM _serrationShaftSplineVm;
        private SplineProductStructureSettingsVM _serrationHubSplineVm;
        /// <summary>
        /// Kept so that a reset reloads defaults into the very object the caller passed in and will
        /// read back.
        /// </summary>
        private readonly DocumentPsSettings _settings;

        #region props
        /// <summary>
        /// Every property setter raises a change notification, which is what lets the window pick
        /// up the new children after a reset rebuilds them.
        /// </summary>
        public ProductStructureSettingsVM SpurVm
        {
            get { return _spurVm; }
            set
            {
                _spurVm = value;
                RaiseChanged(nameof(SpurVm));
            }
        }

        public ProductStructureSettingsVM BevelVm
        {
            get { return _bevelVm; }
            set
            {
                _bevelVm = value;
                RaiseChanged(nameof(BevelVm));
            }
        }

        public ProductStructureSettingsVM WormVm
        {
            get { return _wormVm; }
            set
            {
                _wormVm = value;
                RaiseChanged(nameof(WormVm));
            }
        }

        public ProductStructureSettingsVM WormWheelVm
        {
            get { return _wormWheelVm; }
            set
            {
                _wormWheelVm = value;
                RaiseChanged(nameof(WormWheelVm));
            }
        }

        public SplineProductStructureSettingsVM StraightShaftSplineVm
        {
            get { return _straightShaftSplineVm; }
            set
            {
                _straightShaftSplineVm = value;
                RaiseChanged(nameof(StraightShaftSplineVm));
            }
        }
        public SplineProductStructureSettingsVM StraightHubSplineVm
        {
            get { return _straightHubSplineVm; }
            set
            {
                _straightHubSplineVm = value;
                RaiseChanged(nameof(StraightHubSplineVm));
            }
        }
        public SplineProductStructureSettingsVM InvoluteShaftSplineVm
        {
            get { return _involuteShaftSplineVm; }
            set
            {
                _involuteShaftSplineVm = value;
                RaiseChanged(nameof(InvoluteShaftSplineVm));
            }
        }
        public SplineProductStructureSettingsVM InvoluteHubSplineVm
        {
            get { return _involuteHubSplineVm; }
            set
            {
                _involuteHubSplineVm = value;
                RaiseChanged(nameof(InvoluteHubSplineVm));
            }
        }
        public SplineProductStructureSettingsVM SerrationShaftSplineVm
        {
            get { return _serrationShaftSplineVm; }
            set
            {
                _serrationShaftSplineVm = value;
                RaiseChanged(nameof(SerrationShaftSplineVm));
            }
        }
        public SplineProductStructureSettingsVM SerrationHubSplineVm
        {
            get { return _serrationHubSplineVm; }
            set
            {
                _serrationHubSplineVm = value;
                RaiseChanged(nameof(SerrationHubSplineVm));
            }
        }
        #endregion

        public PsSettingsDocumentWindowVM(DocumentPsSettings settings)
        {
            _settings = settings;
            CreateVm(settings);
        }

        /// <summary>
        /// Builds a fresh view model for each of the ten settings blocks and is called again after
        /// a reset. It must replace all ten properties, or a section keeps editing a block that has
        /// been replaced.
        /// </summary>
        private void CreateVm(DocumentPsSettings settings)
        {
            SpurVm = new SpurPSSettingsVM(settings.Spur);
            BevelVm = new BevelPSSettingsVM(settings.Bevel);
            WormVm = new WormPSSettingsVM(settings.Worm);
            WormWheelVm = new WormWheelPSSettingsVM(settings.WormWheel);

            // The second argument is the localized shaft or hub label from the resources.
            StraightShaftSplineVm = new StraightSplinePSSettingsVM(settings.StraightShaftSpline, Res.IDS_Commands_Shaft);
            StraightHubSplineVm = new StraightSplinePSSettingsVM(settings.StraightHubSpline, Res.IDS_SplineJoint_FaceSelection_Hub);
            InvoluteShaftSplineVm = new InvoluteSplinePSSettingsVM(settings.InvoluteShaftSpline, Res.IDS_Commands_Shaft);
            InvoluteHubSplineVm = new InvoluteSplinePSSettingsVM(settings.InvoluteHubSpline, Res.IDS_SplineJoint_FaceSelection_Hub);
            SerrationShaftSplineVm = new SerrationSplinePSSettingsVM(settings.SerrationShaftSpline, Res.IDS_Commands_Shaft);
            SerrationHubSplineVm = new SerrationSplinePSSettingsVM(settings.SerrationHubSpline, Res.IDS_SplineJoint_FaceSelection_Hub);
        }

        /// <summary>
        /// Defaults are loaded into the DocumentPsSettings given to the constructor, so after a
        /// reset, closing still writes into that object. LoadDefaults fills only null blocks, so
        /// every block is cleared first.
        /// </summary>
        internal void OnRefreshClicked()
        {
            _settings.Spur = _settings.Bevel = _settings.Worm = _settings.WormWheel = null;
            _settings.StraightShaftSpline = _settings.StraightHubSpline = _settings.InvoluteShaftSpline = null;
            _settings.InvoluteHubSpline = _settings.SerrationShaftSpline = _settings.SerrationHubSpline = null;
            _settings.LoadDefaults();
            // Rebuilding is required because the old children still point at the detached blocks.
            // Without it, closing would write their edits into those blocks instead of the new
            // defaults.
            CreateVm(_settings);
        }

        /// <summary>
        /// Called from the window's Closing handler. It makes each child copy its table contents
        /// back into its settings block.
        /// </summary>
        public void OnClosing()
        {
            foreach (var vm in new ProductStructureSettingsVM[] { SpurVm, BevelVm, WormVm, WormWheelVm})
            {
                vm.OnClosing();
            }
            
            // All six spline children must be listed here. A child left out would lose its edits
            // on close.
            foreach (var vm in new SplineProductStructureSettingsVM[] { StraightShaftSplineVm, StraightHubSplineVm,
                InvoluteHubSplineVm, InvoluteShaftSplineVm, SerrationShaftSplineVm, SerrationHubSplineVm})
            {
                vm.OnClosing();
            }
        }
    }
}
