/*
 * Worm material sub-tab with a material picker and a flank roughness group. Saving stores the
 * picked material name and the roughness Rz1 value with its custom flag. Loading shows the input's
 * material name, or the worm fragment's material when the input has none, along with the stored
 * roughness.
 */
using System.Windows;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Worm;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Worm
{
    internal class WormStrengthIsoMaterialWormTab
    {
        internal GroupControl Parent { get; } = new GroupControl();
        public MaterialControl WormMaterialControl { get; }
        public RoughnessListGroup SurfaceRoughnessSelect { get; }

        public WormStrengthIsoMaterialWormTab(DialogEvents dialogEvents)
        {
            Parent = new GroupControl() { Label = Resources.IDS_WormGearing_StrengthIso_MaterialTab_Worm_Title };

            // Материал.
            WormMaterialControl = new MaterialControl() { Label = Resources.IDS_WormGearing_StrengthIso_MaterialTab_Worm_Title };
            Parent.Add(WormMaterialControl.CompoundControl);
            dialogEvents.SubscribeToChanges(WormMaterialControl);

            // Шероховатость.
            SurfaceRoughnessSelect = Parent.Add(new RoughnessListGroup(dialogEvents, Resources.IDS_BevelStandardStrength_Iso_SurfaceRoughness));
        }

        public void UpdateData(WormDialogHandler dialogHandler)
        {
            var input = dialogHandler.Input.StrengthInput.IsoAndDin.Material;

            if (dialogHandler.IsSaved)
            {
                // Each save replaces the stored object with a new WormMaterial that carries only
                // the name.
                input.WormMaterialObject = new WormMaterial() { Name = WormMaterialControl.MaterialName, };
                SurfaceRoughnessSelect.LoadDataFromControls(input.WormFlanksRoughness_Rz1);
                input.CustomFlanksRoughness_Rz1 = SurfaceRoughnessSelect.CustomValueSelected;
            }
            else
            {
                WormMaterialControl.SetMaterialName(GetMaterialName(dialogHandler.Gear.WormFragment.Value, input.WormMaterialObject), true);
                SurfaceRoughnessSelect.LoadData(input.WormFlanksRoughness_Rz1, input.CustomFlanksRoughness_Rz1);
            }
        }

        /// <summary>
        /// Returns the input's material name when it is non-empty; otherwise it returns the worm
        /// fragment's operation material name, or an empty string when the fragment or its material
        /// is null. For example, an input name of null with a fragment material named Steel gives
        /// Steel.
        /// </summary>
        private string GetMaterialName(Fragment3D fragment, WormMaterial inputMaterial)
        {
            var name = inputMaterial.Name;
            if (string.IsNullOrEmpty(name))
            {
                name = ((Operation)fragment)?.Material?.Name ?? "";
            }
            return name;
        }
    }
}
