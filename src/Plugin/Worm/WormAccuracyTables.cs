using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Worm;
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Plugin.Worm
{
    #region WormAccuracyBacklashNormsWindow
    
    /// <summary>
    /// Класс окна с таблицами "Результаты расчётов по ГОСТ"
    /// </summary>
    
    internal class WormAccuracyBacklashNormsWindow : WormModalDialogBase
    {
        internal WormAccuracyBacklashNormsWindow() : base(Resources.IDS_WormGearing_Accuracy_GostResults_BacklashWindowTitle)
        {
            AddTab(new WormAccuracyBacklashTab(DialogEvents));
        }
    }

    #endregion

    #region WormAccuracyKinematicTab
    
    /// <summary>
    /// Класс вкладки «Кинематическая точность колеса»
    /// </summary>
    
    internal class WormAccuracyKinematicTab : WormAccuracyTabBase
    {
        internal NumericInputControl ParameterFr { get; }
        internal NumericInputControl ParameterFc { get; }
        internal NumericInputControl ParameterFdoubleDashi { get; }
        internal NumericInputControl ParameterFdashi { get; }
        internal NumericInputControl ParameterFdashio { get; }
        internal NumericInputControl KParameterWheel { get; }
        internal NumericInputControl ParameterFpk { get; }
        internal NumericInputControl ParameterFp { get; }
        internal NumericInputControl GloboidParameter_Fdashi { get; }
        internal NumericInputControl GloboidParameter_Fvj { get; }
        internal NumericInputControl GloboidParameter_Fc { get; }
        internal NumericInputControl GloboidParameter_Fr { get; }
        internal NumericInputControl GloboidParameter_Fp { get; }
        internal NumericInputControl GloboidKParameterWheel { get; }
        internal NumericInputControl GloboidParameter_Fpk { get; }

        internal WormAccuracyKinematicTab(DialogEvents dialogEvents) : base(dialogEvents)
        {
            ParameterFr = AddNumeric(Constants.WormAccuracyParametersGost.ParameterFr);
            ParameterFc = AddNumeric(Constants.WormAccuracyParametersGost.ParameterFc);
            ParameterFdoubleDashi = AddNumeric(Constants.WormAccuracyParametersGost.ParameterFdoubleDashi);
            ParameterFdashi = AddNumeric(Constants.WormAccuracyParametersGost.ParameterFdashi);
            ParameterFdashio = AddNumeric(Constants.WormAccuracyParametersGost.ParameterFdashio);
            KParameterWheel = AddNumeric(Constants.WormAccuracyParametersGost.KParameterWheel);
            KParameterWheel.IsIntegral = true;
            KParameterWheel.Range = new Range(1, Range.AnyRealValue.Max);
            ParameterFpk = AddNumeric(Constants.WormAccuracyParametersGost.ParameterFpk);
            ParameterFp = AddNumeric(Constants.WormAccuracyParametersGost.ParameterFp);
            GloboidParameter_Fdashi = AddNumeric(Constants.GloboidWormAccuracyParametersGost.Parameter_Fdashi);
            GloboidParameter_Fvj = AddNumeric(Constants.GloboidWormAccuracyParametersGost.Parameter_Fvj);
            GloboidParameter_Fc = AddNumeric(Constants.GloboidWormAccuracyParametersGost.Parameter_Fc);
            GloboidParameter_Fr = AddNumeric(Constants.GloboidWormAccuracyParametersGost.Parameter_Fr);
            GloboidKParameterWheel = AddNumeric(Constants.WormAccuracyParametersGost.KParameterWheel);
            GloboidParameter_Fp = AddNumeric(Constants.GloboidWormAccuracyParametersGost.Parameter_Fp);
            GloboidKParameterWheel.IsIntegral = true;
            GloboidKParameterWheel.Range = new Range(1, Range.AnyRealValue.Max);
            GloboidParameter_Fpk = AddNumeric(Constants.GloboidWormAccuracyParametersGost.Parameter_Fpk);
        }

        public override void UpdateData(WormDialogHandler handler)
        {
            bool isGlobeid = handler.Input.GeometryInput.CylindricalOrGloboid == WormType.Globoid;
            bool isSaved = handler.IsSaved;

            foreach (NumericInputControl control in new[] { ParameterFr, ParameterFc, ParameterFdoubleDashi, ParameterFdashi, ParameterFdashio, KParameterWheel, ParameterFpk, ParameterFp })
            {
                control.IsVisible = !isGlobeid;
            }
            
            foreach (NumericInputControl control in new[] { GloboidParameter_Fdashi, GloboidParameter_Fvj, GloboidParameter_Fc, GloboidParameter_Fr, GloboidParameter_Fp, GloboidKParameterWheel, GloboidParameter_Fpk })
            {
                control.IsVisible = isGlobeid;
            }


            if (!isGlobeid)
            {
                AccuracyInputGostResults accuracyInputGostResults = handler.Input.AccuracyInput.Gost.Results;
                AccuracyParametersGost accuracyParameters = handler.ComputedWormData.AccuracyGost;
                if (accuracyParameters == null) return;

                UpdateData(ParameterFr, accuracyInputGostResults.ParameterFr, accuracyParameters.Kinematics.ParameterFr, isSaved);
                UpdateData(ParameterFc, accuracyInputGostResults.ParameterFc, accuracyParameters.Kinematics.ParameterFc, isSaved);
                UpdateData(ParameterFdoubleDashi, accuracyInputGostResults.ParameterFdoubleDashi, accuracyParameters.Kinematics.ParameterFdoubleDashi, isSaved);
                UpdateData(ParameterFdashi, accuracyInputGostResults.ParameterFdashi, accuracyParameters.Kinematics.ParameterFdashi, isSaved);
                UpdateData(ParameterFdashio, accuracyInputGostResults.ParameterFdashio, accuracyParameters.Kinematics.ParameterFdashio, isSaved);
                KParameterWheel.UpdateData(accuracyInputGostResults.KParameterWheel, isSaved, false);
                UpdateData(ParameterFpk, accuracyInputGostResults.ParameterFpk, accuracyParameters.Kinematics.ParameterFpk, isSaved);
                UpdateData(ParameterFp, accuracyInputGostResults.ParameterFp, accuracyParameters.Kinematics.ParameterFp, isSaved);
            }
            else
            {
                GloboidAccuracyInputGostResults globoidInputGostResults = handler.Input.AccuracyInput.Gost.GloboidResults;
                GloboidAccuracyParameters globoidAccuracyParameter = handler.ComputedWormData.GloboidAccuracyGost;
                if (globoidAccuracyParameter == null) return;

                UpdateData(GloboidParameter_Fdashi, globoidInputGostResults.Parameter_Fdashi, globoidAccuracyParameter.Kinematics.Parameter_Fdashi, isSaved);
                UpdateData(GloboidParameter_Fvj, globoidInputGostResults.Parameter_Fvj, globoidAccuracyParameter.Kinematics.Parameter_Fvj, isSaved);
                UpdateData(GloboidParameter_Fc, globoidInputGostResults.Parameter_Fc, globoidAccuracyParameter.Kinematics.Parameter_Fc, isSaved);
                UpdateData(GloboidParameter_Fr, globoidInputGostResults.Parameter_Fr, globoidAccuracyParameter.Kinematics.Parameter_Fr, isSaved);
                UpdateData(GloboidParameter_Fp, globoidInputGostResults.Parameter_Fp, globoidAccuracyParameter.Kinematics.Parameter_Fp, isSaved);
                GloboidKParameterWheel.UpdateData(globoidInputGostResults.KParameterWheel, isSaved, false);
                UpdateData(GloboidParameter_Fpk, globoidInputGostResults.Parameter_Fpk, globoidAccuracyParameter.Kinematics.Parameter_Fpk, isSaved);
            }
        }

        public override string GetName()
        {
            return Resources.IDS_WormGearing_Accuracy_Gost_Kinematic;
        }
    }

    #endregion

    #region WormAccuracySmoothnessTab
    
    /// <summary>
    /// Класс вкладки «Показатели плавности»
    /// </summary>
    
    internal class WormAccuracySmoothnessTab : WormAccuracyTabBase
    {
        private WormAccuracySmoothnessWormTab WormTab { get; }
        private WormAccuracySmoothnessWheelTab WheelTab { get; }

        public WormAccuracySmoothnessTab(DialogEvents dialogEvents) : base(dialogEvents)
        {
            TabControl tabControl = new TabControl();
            Parent.Add(tabControl);
            WormTab = new WormAccuracySmoothnessWormTab(dialogEvents);
            WormTab.Parent.Label = WormTab.GetName();
            tabControl.Tabs.Add(new Tab { Control = WormTab.Parent });
            WheelTab = new WormAccuracySmoothnessWheelTab(dialogEvents);
            WheelTab.Parent.Label = WheelTab.GetName();
            tabControl.Tabs.Add(new Tab { Control = WheelTab.Parent });
        }

        public override void UpdateData(WormDialogHandler handler)
        {
            WormTab.UpdateData(handler);
            WheelTab.UpdateData(handler);
        }

        public override string GetName()
        {
            return Resources.IDS_WormGearing_Accuracy_Gost_Smoothness;
        }
    }

    #endregion

    #region WormAccuracySmoothnessWormTab
    
    /// <summary>
    /// Класс вкладки «Показатели плавности червяка»
    /// </summary>
    
    internal class WormAccuracySmoothnessWormTab : WormAccuracyTabBase
    {
        internal NumericInputControl Parameter_fhs { get; }
        internal NumericInputControl Parameter_fh { get; }
        internal NumericInputControl Parameter_fhk { get; }
        internal NumericInputControl Parameter_fPx { get; }
        internal NumericInputControl Parameter_fPxk { get; }
        internal NumericInputControl Parameter_ff1 { get; }
        internal NumericInputControl Parameter_fr { get; }

        internal NumericInputControl GloboidParameter_fh { get; }
        internal NumericInputControl GloboidParameter_fhk { get; }
        internal NumericInputControl GloboidParameter_fPx { get; }
        internal NumericInputControl GloboidParameter_fPxk { get; }

        public WormAccuracySmoothnessWormTab(DialogEvents dialogEvents) : base(dialogEvents)
        {
            Parameter_fhs = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fhs);
            Parameter_fh = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fh);
            Parameter_fhk = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fhk);
            Parameter_fPx = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fPx, true);
            Parameter_fPxk = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fPxk, true);
            Parameter_ff1 = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_ff1);
            Parameter_fr = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fr);

            GloboidParameter_fh = AddNumeric(Constants.GloboidWormAccuracyParametersGost.Parameter_fh);
            GloboidParameter_fhk = AddNumeric(Constants.GloboidWormAccuracyParametersGost.Parameter_fhk);
            GloboidParameter_fPx = AddNumeric(Constants.GloboidWormAccuracyParametersGost.Parameter_fPx, true);
            GloboidParameter_fPxk = AddNumeric(Constants.GloboidWormAccuracyParametersGost.Parameter_fPxk);
        }


        public override void UpdateData(WormDialogHandler handler)
        {
            bool isGlobeid = handler.Input.GeometryInput.CylindricalOrGloboid == WormType.Globoid;
            bool isSaved = handler.IsSaved;

            foreach (NumericInputControl control in new[] { Parameter_fhs, Parameter_fh, Parameter_fhk, Parameter_fPx, Parameter_fPxk, Parameter_ff1, Parameter_fr })
            {
                control.IsVisible = !isGlobeid;
            }

            foreach (NumericInputControl control in new[] { GloboidParameter_fh, GloboidParameter_fhk, GloboidParameter_fPx, GloboidParameter_fPxk })
            {
                control.IsVisible = isGlobeid;
            }

            if (!isGlobeid)
            {
                AccuracyInputGostResults accuracyInputGostResults = handler.Input.AccuracyInput.Gost.Results;
                AccuracyParametersGost accuracyParameters = handler.ComputedWormData.AccuracyGost;
                if (accuracyParameters == null) return;

                UpdateData(Parameter_fhs, accuracyInputGostResults.Parameter_fhs, accuracyParameters.Smooth.Parameter_fhs, isSaved);
                UpdateData(Parameter_fh, accuracyInputGostResults.Parameter_fh, accuracyParameters.Smooth.Parameter_fh, isSaved);
                UpdateData(Parameter_fhk, accuracyInputGostResults.Parameter_fhk, accuracyParameters.Smooth.Parameter_fhk, isSaved);
                UpdateData(Parameter_fPx, accuracyInputGostResults.Parameter_fPx, accuracyParameters.Smooth.Parameter_fPx, isSaved);
                UpdateData(Parameter_fPxk, accuracyInputGostResults.Parameter_fPxk, accuracyParameters.Smooth.Parameter_fPxk, isSaved);
                UpdateData(Parameter_ff1, accuracyInputGostResults.Parameter_ff1, accuracyParameters.Smooth.Parameter_ff1, isSaved);
                UpdateData(Parameter_fr, accuracyInputGostResults.Parameter_fr, accuracyParameters.Smooth.Parameter_fr, isSaved);
            }
            else
            {
                GloboidAccuracyInputGostResults globoidInputGostResults = handler.Input.AccuracyInput.Gost.GloboidResults;
                GloboidAccuracyParameters globoidAccuracyParameter = handler.ComputedWormData.GloboidAccuracyGost;
                if (globoidAccuracyParameter == null) return;

                UpdateData(GloboidParameter_fh, globoidInputGostResults.Parameter_fh, globoidAccuracyParameter.Smooth.Parameter_fh, isSaved);
                UpdateData(GloboidParameter_fhk, globoidInputGostResults.Parameter_fhk, globoidAccuracyParameter.Smooth.Parameter_fhk, isSaved);
                UpdateData(GloboidParameter_fPx, globoidInputGostResults.Parameter_fPx, globoidAccuracyParameter.Smooth.Parameter_fPx, isSaved);
                UpdateData(GloboidParameter_fPxk, globoidInputGostResults.Parameter_fPxk, globoidAccuracyParameter.Smooth.Parameter_fPxk, isSaved);
            }
        }

        public override string GetName()
        {
            return Resources.IDS_WormGearing_Accuracy_Gost_Smoothness_Worm;
        }
    }

    #endregion

    #region WormAccuracySmoothnessWheelTab
    
    /// <summary>
    /// Класс вкладки «Показатели плавности колеса»
    /// </summary>
    
    internal class WormAccuracySmoothnessWheelTab : WormAccuracyTabBase
    {
        internal NumericInputControl Parameter_fPt { get; }
        internal NumericInputControl Parameter_ff2 { get; }
        internal NumericInputControl Parameter_fdoubledashi { get; }
        internal NumericInputControl Parameter_fzzo { get; }
        internal NumericInputControl Parameter_fzk { get; }

        internal NumericInputControl GloboidParameter_fPt2 { get; }
        internal NumericInputControl GloboidParameter_fzzo { get; }
        internal NumericInputControl GloboidParameter_fzk { get; }

        public WormAccuracySmoothnessWheelTab(DialogEvents dialogEvents) : base(dialogEvents)
        {
            Parameter_fPt = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fPt, true);
            Parameter_ff2 = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_ff2);
            Parameter_fdoubledashi = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fdoubledashi);
            Parameter_fzzo = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fzzo);
            Parameter_fzk = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fzk);
            
            GloboidParameter_fPt2 = AddNumeric(Constants.GloboidWormAccuracyParametersGost.Parameter_fPt2, true);
            GloboidParameter_fzzo = AddNumeric(Constants.GloboidWormAccuracyParametersGost.Parameter_fzzo);
            GloboidParameter_fzk = AddNumeric(Constants.GloboidWormAccuracyParametersGost.Parameter_fzk);
        }


        public override void UpdateData(WormDialogHandler handler)
        {
            bool isGlobeid = handler.Input.GeometryInput.CylindricalOrGloboid == WormType.Globoid;
            bool isSaved = handler.IsSaved;

            foreach (NumericInputControl control in new[] { Parameter_fPt, Parameter_ff2, Parameter_fdoubledashi, Parameter_fzzo, Parameter_fzk })
            {
                control.IsVisible = !isGlobeid;
            }

            foreach (NumericInputControl control in new[] { GloboidParameter_fPt2, GloboidParameter_fzzo, GloboidParameter_fzk })
            {
                control.IsVisible = isGlobeid;
            }


            if (!isGlobeid)
            {
                AccuracyInputGostResults accuracyInputGostResults = handler.Input.AccuracyInput.Gost.Results;
                AccuracyParametersGost accuracyParameters = handler.ComputedWormData.AccuracyGost;
                if (accuracyParameters == null) return;

                UpdateData(Parameter_fPt, accuracyInputGostResults.Parameter_fPt, accuracyParameters.Smooth.Parameter_fPt, isSaved);
                UpdateData(Parameter_ff2, accuracyInputGostResults.Parameter_ff2, accuracyParameters.Smooth.Parameter_ff2, isSaved);
                UpdateData(Parameter_fdoubledashi, accuracyInputGostResults.Parameter_fdoubledashi, accuracyParameters.Smooth.Parameter_fdoubledashi, isSaved);
                UpdateData(Parameter_fzzo, accuracyInputGostResults.Parameter_fzzo, accuracyParameters.Smooth.Parameter_fzzo, isSaved);
                UpdateData(Parameter_fzk, accuracyInputGostResults.Parameter_fzk, accuracyParameters.Smooth.Parameter_fzk, isSaved);
            }

            else
            {
                GloboidAccuracyInputGostResults globoidInputGostResults = handler.Input.AccuracyInput.Gost.GloboidResults;
                GloboidAccuracyParameters globoidAccuracyParameter = handler.ComputedWormData.GloboidAccuracyGost;
                if (globoidAccuracyParameter == null) return;

                UpdateData(GloboidParameter_fPt2, globoidInputGostResults.Parameter_fPt2, globoidAccuracyParameter.Smooth.Parameter_fPt2, isSaved);
                UpdateData(GloboidParameter_fzzo, globoidInputGostResults.Parameter_fzzo, globoidAccuracyParameter.Smooth.Parameter_fzzo, isSaved);
                UpdateData(GloboidParameter_fzk, globoidInputGostResults.Parameter_fzk, globoidAccuracyParameter.Smooth.Parameter_fzk, isSaved);
            }
        }

        public override string GetName()
        {
            return Resources.IDS_WormGearing_Accuracy_Gost_Smoothness_Wheel;
        }
    }

    #endregion

    #region WormAccuracyContactTab
    
    /// <summary>
    /// Класс вкладки «Показатели контакта»
    /// </summary>
    
    internal class WormAccuracyContactTab : WormAccuracyTabBase
    {
        private GloboidWormAccuracyContactGeneralTab GeneralTab { get; }
        private GloboidWormAccuracyContactWormTab WormTab { get; }
        private GloboidWormAccuracyContactWheelTab WheelTab { get; }

        public WormAccuracyContactTab(DialogEvents dialogEvents) : base(dialogEvents)
        {
            TabControl tabControl = new TabControl();
            Parent.Add(tabControl);
            GeneralTab = new GloboidWormAccuracyContactGeneralTab(dialogEvents);
            GeneralTab.Parent.Label = GeneralTab.GetName();
            tabControl.Tabs.Add(new Tab { Control = GeneralTab.Parent });
            WormTab = new GloboidWormAccuracyContactWormTab(dialogEvents);
            WormTab.Parent.Label = WormTab.GetName();
            tabControl.Tabs.Add(new Tab { Control = WormTab.Parent });
            WheelTab = new GloboidWormAccuracyContactWheelTab(dialogEvents);
            WheelTab.Parent.Label = WheelTab.GetName();
            tabControl.Tabs.Add(new Tab { Control = WheelTab.Parent });
        }

        public override void UpdateData(WormDialogHandler handler)
        {
            bool isGlobeid = handler.Input.GeometryInput.CylindricalOrGloboid == WormType.Globoid;

            WormTab.Parent.IsVisible = isGlobeid;
            WheelTab.Parent.IsVisible = isGlobeid;

            if (!isGlobeid)
            {
                GeneralTab.UpdateData(handler);
            }
            else
            {
                GeneralTab.UpdateData(handler);
                WormTab.UpdateData(handler);
                WheelTab.UpdateData(handler);
            }
        }

        public override string GetName()
        {
            return Resources.IDS_WormGearing_Accuracy_Gost_Contact;
        }
    }

    
    /// <summary>
    /// Класс вкладки «Общие показатели контакта»
    /// </summary>
    internal class GloboidWormAccuracyContactGeneralTab : WormAccuracyTabBase
    {
        internal NumericInputControl Parameter_fa { get; }
        internal NumericInputControl Parameter_fx { get; }
        internal NumericInputControl Parameter_fsumm { get; }

        internal NumericInputControl GloboidParameter_fa { get; }
        internal NumericInputControl GloboidParameter_fsumm { get; }

        public GloboidWormAccuracyContactGeneralTab(DialogEvents dialogEvents) : base(dialogEvents)
        {
            Parameter_fa = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fa, true);
            Parameter_fx = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fx, true);
            Parameter_fsumm = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fsumm, true);
            GloboidParameter_fa = AddNumeric(Constants.GloboidWormAccuracyParametersGost.Parameter_fa, true);
            GloboidParameter_fsumm = AddNumeric(Constants.GloboidWormAccuracyParametersGost.Parameter_fsumm, true);
        }


        public override void UpdateData(WormDialogHandler handler)
        {
            bool isGlobeid = handler.Input.GeometryInput.CylindricalOrGloboid == WormType.Globoid;
            bool isSaved = handler.IsSaved;

            foreach (NumericInputControl control in new[] { Parameter_fa, Parameter_fx, Parameter_fsumm })
            {
                control.IsVisible = !isGlobeid;
            }

            foreach (NumericInputControl control in new[] { GloboidParameter_fa, GloboidParameter_fsumm })
            {
                control.IsVisible = isGlobeid;
            }

            if (!isGlobeid)
            {
                AccuracyInputGostResults accuracyInputGostResults = handler.Input.AccuracyInput.Gost.Results;
                AccuracyParametersGost accuracyParameters = handler.ComputedWormData.AccuracyGost;
                if (accuracyParameters == null) return;

                UpdateData(Parameter_fa, accuracyInputGostResults.Parameter_fa, accuracyParameters.Contact.Parameter_fa, isSaved);
                UpdateData(Parameter_fx, accuracyInputGostResults.Parameter_fx, accuracyParameters.Contact.Parameter_fx, isSaved);
                UpdateData(Parameter_fsumm, accuracyInputGostResults.Parameter_fsumm, accuracyParameters.Contact.Parameter_fsumm, isSaved);
            }
            else
            {
                GloboidAccuracyInputGostResults globoidInputGostResults = handler.Input.AccuracyInput.Gost.GloboidResults;
                GloboidAccuracyParameters globoidAccuracyParameter = handler.ComputedWormData.GloboidAccuracyGost;
                if (globoidAccuracyParameter == null) return;

                UpdateData(GloboidParameter_fa, globoidInputGostResults.Parameter_fa, globoidAccuracyParameter.Contact.Parameter_fa, isSaved);
                UpdateData(GloboidParameter_fsumm, globoidInputGostResults.Parameter_fsumm, globoidAccuracyParameter.Contact.Parameter_fsumm, isSaved);
            }
        }
        public override string GetName()
        {
            return Resources.IDS_WormGearing_Accuracy_Gost_Contact;
        }
    }

    
    /// <summary>
    /// Класс вкладки «Показатели контакта глобоидного червяка»
    /// </summary>
    internal class GloboidWormAccuracyContactWormTab : WormAccuracyTabBase
    {
        internal NumericInputControl Parameter_fx1 { get; }
        internal NumericInputControl Parameter_ff1 { get; }

        public GloboidWormAccuracyContactWormTab(DialogEvents dialogEvents) : base(dialogEvents)
        {
            Parameter_fx1 = AddNumeric(Constants.GloboidWormAccuracyParametersGost.Parameter_fx1, true);
            Parameter_ff1 = AddNumeric(Constants.GloboidWormAccuracyParametersGost.Parameter_ff1);
        }

        public override void UpdateData(WormDialogHandler handler)
        {
            bool isSaved = handler.IsSaved;
            GloboidAccuracyInputGostResults globoidInputGostResults = handler.Input.AccuracyInput.Gost.GloboidResults;
            GloboidAccuracyParameters globoidAccuracyParameter = handler.ComputedWormData.GloboidAccuracyGost;
            if (globoidAccuracyParameter == null) return;

            UpdateData(Parameter_fx1, globoidInputGostResults.Parameter_fx1, globoidAccuracyParameter.Contact.Parameter_fx1, isSaved);
            UpdateData(Parameter_ff1, globoidInputGostResults.Parameter_ff1, globoidAccuracyParameter.Contact.Parameter_ff1, isSaved);
        }

        public override string GetName()
        {
            return Resources.IDS_WormGearing_Accuracy_Gost_Smoothness_Worm;
        }
    }

    
    /// <summary>
    /// Класс вкладки «Показатели контакта колеса глобоидной передачи»
    /// </summary>
    internal class GloboidWormAccuracyContactWheelTab : WormAccuracyTabBase
    {
        internal NumericInputControl Parameter_fx2 { get; }
        internal NumericInputControl Parameter_ff2 { get; }

        public GloboidWormAccuracyContactWheelTab(DialogEvents dialogEvents) : base(dialogEvents)
        {
            Parameter_fx2 = AddNumeric(Constants.GloboidWormAccuracyParametersGost.Parameter_fx2, true);
            Parameter_ff2 = AddNumeric(Constants.GloboidWormAccuracyParametersGost.Parameter_ff2);
        }

        public override void UpdateData(WormDialogHandler handler)
        {
            bool isSaved = handler.IsSaved;
            GloboidAccuracyInputGostResults globoidInputGostResults = handler.Input.AccuracyInput.Gost.GloboidResults;
            GloboidAccuracyParameters globoidAccuracyParameter = handler.ComputedWormData.GloboidAccuracyGost;
            if (globoidAccuracyParameter == null) return;

            UpdateData(Parameter_fx2, globoidInputGostResults.Parameter_fx2, globoidAccuracyParameter.Contact.Parameter_fx2, isSaved);
            UpdateData(Parameter_ff2, globoidInputGostResults.Parameter_ff2, globoidAccuracyParameter.Contact.Parameter_ff2, isSaved);
        }

        public override string GetName()
        {
            return Resources.IDS_WormGearing_Accuracy_Gost_Smoothness_Wheel;
        }
    }

    #endregion

    #region WormAccuracyParametersWindow
    
    /// <summary>
    /// Класс окна с таблицами «Результаты расчётов по ГОСТ»
    /// </summary>
    
    internal class WormAccuracyParametersWindow : WormModalDialogBase
    {
        internal WormAccuracyParametersWindow() : base(Resources.IDS_WormGearing_Accuracy_GostResults_ParamsWindowTitle)
        {
            AddTab(new WormAccuracyKinematicTab(DialogEvents));
            AddTab(new WormAccuracySmoothnessTab(DialogEvents));
            AddTab(new WormAccuracyContactTab(DialogEvents));
        }
    }

    #endregion
    
    #region WormAccuracyBacklashTab
    /// <summary>
    /// Класс вкладки «Норма бокового зазора по ГОСТ» 
    /// </summary>
    internal class WormAccuracyBacklashTab : WormAccuracyTabBase
    {
        internal NumericInputControl Parameter_jnmin { get; }
        internal NumericInputControl GloboidParameter_jnmin { get; }

        private WormAccuracyBacklashWormTab WormTab { get; }
        private WormAccuracyBacklashWheelTab WheelTab { get; }


        internal WormAccuracyBacklashTab(DialogEvents dialogEvents) : base(dialogEvents)
        {
            Parameter_jnmin = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_jnmin);
            GloboidParameter_jnmin = AddNumeric(Constants.GloboidWormAccuracyParametersGost.Parameter_jnmin);

            TabControl tabControl = new TabControl();
            Parent.Add(tabControl);
            WormTab = new WormAccuracyBacklashWormTab(dialogEvents);
            WormTab.Parent.Label = WormTab.GetName();
            tabControl.Tabs.Add(new Tab { Control = WormTab.Parent });
            WheelTab = new WormAccuracyBacklashWheelTab(dialogEvents);
            WheelTab.Parent.Label = WheelTab.GetName();
            tabControl.Tabs.Add(new Tab { Control = WheelTab.Parent });
        }

        
        public override void UpdateData(WormDialogHandler handler)
        {
            bool isGlobeid = handler.Input.GeometryInput.CylindricalOrGloboid == WormType.Globoid;
            bool isSaved = handler.IsSaved;

            Parameter_jnmin.IsVisible = !isGlobeid;
            GloboidParameter_jnmin.IsVisible = isGlobeid;

            if (!isGlobeid)
            {
                AccuracyInputGostResults accuracyInputGostResults = handler.Input.AccuracyInput.Gost.Results;
                AccuracyParametersGost accuracyParameters = handler.ComputedWormData.AccuracyGost;
                if (accuracyParameters == null) return;

                UpdateData(Parameter_jnmin, accuracyInputGostResults.Parameter_jnmin, accuracyParameters.Backlash.Parameter_jnmin, isSaved);
            }
            else
            {
                GloboidAccuracyInputGostResults globoidInputGostResults = handler.Input.AccuracyInput.Gost.GloboidResults;
                GloboidAccuracyParameters globoidAccuracyParameter = handler.ComputedWormData.GloboidAccuracyGost;
                if (globoidAccuracyParameter == null) return;

                UpdateData(GloboidParameter_jnmin, globoidInputGostResults.Parameter_jnmin, globoidAccuracyParameter.Backlash.Parameter_jnmin, isSaved);
            }
            
            WormTab.UpdateData(handler);
            WheelTab.UpdateData(handler);

        }
      
        public override string GetName()
        {
            return Resources.IDS_WormGearing_Accuracy_Gost_Backlash;
        }
    }
    #endregion
}
