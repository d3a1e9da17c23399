/*
 * Handles material selection on the pinion and gear controls. It copies the control values into
 * the temporary pair, reloads material parameters through MaterialLoader, and then refreshes the
 * controls from the pair. ReloadGearPairMaterials reloads without touching the controls.
 */
using System;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
    internal class MaterialHandler
    {
        private readonly Controls _controls;
        private readonly AnimationGearing _tempPair;
        private readonly MaterialLoader _materialLoader;

        public MaterialHandler(Controls controls, AnimationGearing tempPair, Document document)
        {
            _controls = controls;
            _tempPair = tempPair;
            _materialLoader = new MaterialLoader(document);

            _controls.PinionMaterialControl.MaterialSelected += OnMaterialSelected;
            _controls.GearMaterialControl.MaterialSelected += OnMaterialSelected;
        }

        /// <summary>
        /// The controls are read before the reload, so it works from the newly selected material,
        /// and they are refreshed afterwards to show the reloaded values.
        /// </summary>
        private void OnMaterialSelected(object sender, EventArgs e)
        {
            _controls.UpdateGearPairFromControls(_tempPair.GearPair);
            ReloadGearPairMaterials(_tempPair.GearPair);
            _controls.UpdateFromModel(_tempPair.GearPair);
        }

        internal void ReloadGearPairMaterials(GearPair gearPair)
        {
            _materialLoader.ReloadMaterialParameters(gearPair);
        }
    }
}
