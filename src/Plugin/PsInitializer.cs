/*
 * Creates or refreshes the plugin's product structure in a document and edits the settings stored
 * in it. Generate first checks the scheme file. UpdateProductStructure then finds the structure by
 * SCHEME_ID, or creates it with default settings, within one change block, and shows it. The
 * stored settings are then loaded, completed with defaults and edited in a dialog on a clone.
 * DocumentPsSettings keeps ten settings, four for gears and six for splines, each serialized to
 * Base64 text in its own attribute on the structure. UpdateStructure adds the plugin's elements
 * whenever a structure of this scheme is updated.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Interface;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
    internal class ProductStructureGenerator
    {
        LorroRex _plugin = null;
        Document _document = null;

        /// <summary>
        /// Keeps the plugin, whose IsRussianVersion flag decides the version attribute, and the
        /// document whose product structures are handled.
        /// </summary>
        public ProductStructureGenerator(LorroRex lorroRex, Document document)
        {
            _plugin = lorroRex;
            _document = document;
        }

        public static readonly string ContourInputAttr = "ContourInput";
        public static readonly string ContourInputStandardAttr = "ContourInputStandard";
        /// <summary>
        /// Identifies the product structure this class manages; both the lookup and the update
        /// handler compare SchemeId with it.
        /// </summary>
        public static readonly Guid SCHEME_ID = Guid.Parse("b051974f-3379-4e1a-993f-c834a60b96d6");
        public static readonly Guid ROOT_NODE_ID = Guid.Parse("0D337CA3-9281-4147-9AEA-852D00FDCD41");
        /// <summary>
        /// Set to "1" on a newly created structure when the plugin is not the Russian version.
        /// </summary>
        public static readonly string PsEngVersionAttrib = "TFGeasPluginPsForeignVersion";
        public static readonly string ParameterId = "GearsPsParameterId";

        string GetSchemePath(string fileName)
        {
            // Scheme files are looked up in the product structure scheme folder from the
            // application settings, resolved through FindPathName.
            return Path.Combine(Application.FindPathName(Application.Settings.Specification.PSSchemeFolder), fileName);
        }
        ProductStructure CreateProductStructure()
        {

            // The file link is disposed when the using block ends, after the structure has been
            // created from it.
            using (FileLink fileLink = new FileLink(_document, GetSchemePath(Constants.ProductStructureSchemeName)))
            {
                return ProductStructure.CreateProductStructure(_document, fileLink);
            }

        }

        internal void Generate()
        {
            var cadPath = GetSchemePath(Constants.ProductStructureSchemeName);
            // Without the scheme file nothing is created; only an error naming the expected path
            // is shown.
            if (!File.Exists(cadPath))
            {
                AlertUtils.ShowError(string.Format(Properties.Resources.IDS_SchemeNotFound, cadPath));
                return;
            }

            var ps = UpdateProductStructure();
            PsSettingsDocumentWindow settingsWindow = new PsSettingsDocumentWindow();
            DocumentPsSettings docSettings = new DocumentPsSettings();
            //попытаемся загрузить настройки, если не получится - загрузятся настройки по умолчанию
            if (!docSettings.Load(ps))
            {
                // LoadDefaults fills only the properties Load left null, so settings found in the
                // document are kept. For example, with only Spur and Bevel stored, Load returns
                // false and the other eight come from the global defaults.
                docSettings.LoadDefaults();
            }
            // The dialog edits a clone, and a cancelled dialog writes nothing, since Save runs
            // only after ShowDialog returns true.
            var vm = docSettings.Clone();

            settingsWindow.VM = new PsSettingsDocumentWindowVM(vm);
            if (settingsWindow.ShowDialog() == true)
                if (docSettings != vm)
                {
                    // Saving is wrapped in its own change block so it is recorded as one named
                    // action.
                    _document.BeginChanges(Properties.Resources.IDS_SaveDocSettingsAction);
                    vm.Save(ps);
                    _document.EndChanges();
                }
        }

        /// <summary>
        /// Both branches open a change block, which the shared EndChanges closes after the
        /// structure is updated and shown. A new structure gets default settings and, outside the
        /// Russian version, the version attribute.
        /// </summary>
        private ProductStructure UpdateProductStructure()
        {
            // Only the first structure with this scheme id is used.
            var ps = _document.GetProductStructures().FirstOrDefault(structure => structure.SchemeId == SCHEME_ID);
            if (ps == null)
            {
                _document.BeginChanges(Properties.Resources.IDS_ActionFillProductStructure);
                ps = CreateProductStructure();
                DocumentPsSettings docSettings = new DocumentPsSettings();
                docSettings.LoadDefaults();
                docSettings.Save(ps);
                if (!_plugin.IsRussianVersion)
                    ps.GetAttributes().SetTextAttribute(PsEngVersionAttrib, "1");
            }
            else
            {
                _document.BeginChanges(Properties.Resources.IDS_RefreshProductStructureAction);
            }

            ps.UpdateStructure();
            ps.ShowInProductStructureWindow();
            _document.EndChanges();
            return ps;
        }

        /// <summary>
        /// Handles an update of any product structure. Structures of other schemes are ignored; for
        /// this scheme, the Info of every element found by FindAllFromPs is added to the elements
        /// the application adds.
        /// </summary>
        internal void UpdateStructure(ProductStructureUpdatingEventArgs args)
        {
            var ps = args.ProductStructure;
            if (ps.SchemeId != SCHEME_ID)
                return;

            var finamAddedElements = BaseFragmentTableInfo.FindAllFromPs(ps);
            foreach (var addElement in finamAddedElements)
            {
                args.AppAddedElements.AddRange(addElement.Info);
            }
        }
    }

    /// <summary>
    /// Непосредственно сеттер и геттер настроек
    /// </summary>
    public class DocumentPsSettings
    {
        /// <summary>
        /// Gear settings use ProductStructureSettings and spline settings use
        /// SplineProductStructureSetting; each pair of spline properties covers the shaft side and
        /// the hub side of one spline kind.
        /// </summary>
        internal ProductStructureSettings Spur { get; set; }
        internal ProductStructureSettings Bevel { get; set; }
        internal ProductStructureSettings Worm { get; set; }
        internal ProductStructureSettings WormWheel { get; set; }
        internal SplineProductStructureSetting StraightShaftSpline { get; set; }
        internal SplineProductStructureSetting StraightHubSpline { get; set; }
        internal SplineProductStructureSetting InvoluteShaftSpline { get; set; }
        internal SplineProductStructureSetting InvoluteHubSpline { get; set; }
        internal SplineProductStructureSetting SerrationShaftSpline { get; set; }
        internal SplineProductStructureSetting SerrationHubSpline { get; set; }

        public static readonly string PsSpurSettingsAttrib = "PsSettings";
        public static readonly string PsBevelSettingsAttrib = "PsBevelSettings";
        public static readonly string PsWormSettingsAttrib = "PsWormSettings";
        public static readonly string PsWormWheelSettingsAttrib = "PsWormWheelSettings";
        public static readonly string PsStraightSplineShaftSettingsAttrib = "PsStraightSplineShaftSettingsAttrib";
        public static readonly string PsStraightSplineHubSettingsAttrib = "PsStraightSplineHubSettingsAttrib";
        public static readonly string PsInvoluteSplineShaftSettingsAttrib = "PsInvoluteSplineShaftSettingsAttrib";
        public static readonly string PsInvoluteSplineHubSettingsAttrib = "PsInvoluteSplineHubSettingsAttrib";
        public static readonly string PsSerrationSplineShaftSettingsAttrib = "PsSerrationSplineShaftSettingsAttrib";
        public static readonly string PsSerrationSplineHubSettingsAttrib = "PsSerrationSplineHubSettingsAttrib";

        /// <summary>
        /// Writes all ten settings as Base64 text attributes on the structure, each under its own
        /// name; the shown code always returns true.
        /// </summary>
        internal bool Save(ProductStructure ps)
        {
            ps.GetAttributes().SetTextAttribute(PsSpurSettingsAttrib, Spur.ToBase64String());
            ps.GetAttributes().SetTextAttribute(PsBevelSettingsAttrib, Bevel.ToBase64String());
            ps.GetAttributes().SetTextAttribute(PsWormSettingsAttrib, Worm.ToBase64String());
            ps.GetAttributes().SetTextAttribute(PsWormWheelSettingsAttrib, WormWheel.ToBase64String());
            ps.GetAttributes().SetTextAttribute(PsStraightSplineShaftSettingsAttrib, StraightShaftSpline.ToBase64String());
            ps.GetAttributes().SetTextAttribute(PsStraightSplineHubSettingsAttrib, StraightHubSpline.ToBase64String());
            ps.GetAttributes().SetTextAttribute(PsInvoluteSplineShaftSettingsAttrib, InvoluteShaftSpline.ToBase64String());
            ps.GetAttributes().SetTextAttribute(PsInvoluteSplineHubSettingsAttrib, InvoluteHubSpline.ToBase64String());
            ps.GetAttributes().SetTextAttribute(PsSerrationSplineShaftSettingsAttrib, SerrationShaftSpline.ToBase64String());
            ps.GetAttributes().SetTextAttribute(PsSerrationSplineHubSettingsAttrib, SerrationHubSpline.ToBase64String());
            return true;
        }

        /// <summary>
        /// Reads all ten attributes. A missing or empty attribute leaves its property null, and the
        /// result is true only when all ten were found.
        /// </summary>
        internal bool Load(ProductStructure ps)
        {
            var attribs = ps.GetAttributes();
            Spur = LoadSettingsFromAttrib(attribs, PsSpurSettingsAttrib);
            Bevel = LoadSettingsFromAttrib(attribs, PsBevelSettingsAttrib);
            Worm = LoadSettingsFromAttrib(attribs, PsWormSettingsAttrib);
            WormWheel = LoadSettingsFromAttrib(attribs, PsWormWheelSettingsAttrib);
            StraightShaftSpline = LoadSplineSettingsFromAttrib(attribs, PsStraightSplineShaftSettingsAttrib);
            StraightHubSpline = LoadSplineSettingsFromAttrib(attribs, PsStraightSplineHubSettingsAttrib);
            InvoluteShaftSpline = LoadSplineSettingsFromAttrib(attribs, PsInvoluteSplineShaftSettingsAttrib);
            InvoluteHubSpline = LoadSplineSettingsFromAttrib(attribs, PsInvoluteSplineHubSettingsAttrib);
            SerrationShaftSpline = LoadSplineSettingsFromAttrib(attribs, PsSerrationSplineShaftSettingsAttrib);
            SerrationHubSpline = LoadSplineSettingsFromAttrib(attribs, PsSerrationSplineHubSettingsAttrib);

            return Spur != null && Bevel != null && Worm != null && WormWheel != null &&
                StraightShaftSpline != null && StraightHubSpline != null && InvoluteShaftSpline != null &&
                InvoluteHubSpline != null && SerrationShaftSpline != null && SerrationHubSpline != null;
        }

        /// <summary>
        /// Empty or missing text yields null without any attempt to parse it.
        /// </summary>
        private static ProductStructureSettings LoadSettingsFromAttrib(ModelAttributes attribs, string attribName)
        {
            var data = attribs.GetTextAttribute(attribName);
            if (!string.IsNullOrEmpty(data))
                return ProductStructureSettings.FromBase64String(data);
            else
                return null;
        }

        /// <summary>
        /// Same rule as for the gear settings, applied to the spline setting type.
        /// </summary>
        private static SplineProductStructureSetting LoadSplineSettingsFromAttrib(ModelAttributes attribs, string attribName)
        {
            var data = attribs.GetTextAttribute(attribName);
            if (!string.IsNullOrEmpty(data))
                return SplineProductStructureSetting.FromBase64String(data);
            else
                return null;
        }

        /// <summary>
        /// Builds a new instance that holds a Clone of each of the ten settings; the settings
        /// dialog works on this copy.
        /// </summary>
        public DocumentPsSettings Clone()
        {
            return new DocumentPsSettings()
            {
                Spur = Spur.Clone(),
                Bevel = Bevel.Clone(),
                Worm = Worm.Clone(),
                WormWheel = WormWheel.Clone(),
                StraightShaftSpline = StraightShaftSpline.Clone(),
                InvoluteShaftSpline = InvoluteShaftSpline.Clone(),
                SerrationShaftSpline = SerrationShaftSpline.Clone(),
                StraightHubSpline = StraightHubSpline.Clone(),
                InvoluteHubSpline = InvoluteHubSpline.Clone(),
                SerrationHubSpline = SerrationHubSpline.Clone()
            };
        }

        /// <summary>
        /// Each null property takes a clone of the matching default from the global Settings
        /// instance. Spur comes from its top-level ProductStructure, and the worm wheel from the
        /// worm settings' ProductStructureWheel.
        /// </summary>
        public void LoadDefaults()
        {
            if (Spur == null)
            {
                Spur = Settings.Instance.ProductStructure.Clone();
            }
            if (Bevel == null)
            {
                Bevel = Settings.Instance.BevelSettings.ProductStructure.Clone();
            }
            if (Worm == null)
            {
                Worm = Settings.Instance.WormSettings.ProductStructure.Clone();
            }
            if (WormWheel == null)
            {
                WormWheel = Settings.Instance.WormSettings.ProductStructureWheel.Clone();
            }
            if (StraightShaftSpline == null)
            {
                StraightShaftSpline = Settings.Instance.SplineSettings.StraightShaftProductStructure.Clone();
            }
            if (StraightHubSpline == null)
            {
                StraightHubSpline = Settings.Instance.SplineSettings.StraightHubProductStructure.Clone();
            }
            if (InvoluteShaftSpline == null)
            {
                InvoluteShaftSpline = Settings.Instance.SplineSettings.InvoluteShaftProductStructure.Clone();
            }
            if (InvoluteHubSpline == null)
            {
                InvoluteHubSpline = Settings.Instance.SplineSettings.InvoluteHubProductStructure.Clone();
            }
            if (SerrationShaftSpline == null)
            {
                SerrationShaftSpline = Settings.Instance.SplineSettings.SerrationShaftProductStructure.Clone();
            }
            if (SerrationHubSpline == null)
            {
                SerrationHubSpline = Settings.Instance.SplineSettings.SerrationHubProductStructure.Clone();
            }
        }
    }
}
