/*
 * Bundles the standard-control inputs: the selected standard together with a GOST sub-input and a
 * DIN sub-input. Assign and LoadIntermediate both pass through to both sub-inputs.
 */
using TFlex.Gears.Worm;
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Plugin.Worm
{
    public class StandardControllInput
    {
        public StandardParametersType Standard { get; set; }
        public StandardControllInputGost Gost { get; set; } = new StandardControllInputGost();
        public StandardControllInputDin Din { get; set; } = new StandardControllInputDin();
        internal void Assign(StandardControllInput other)
        {
            Standard = other.Standard;
            Gost.Assign(other.Gost);
            Din.Assign(other.Din);
        }
        /// <summary>
        /// Both sub-inputs are refreshed whichever Standard is selected. This keeps both sets of
        /// values current if the user switches the selection.
        /// </summary>
        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            Gost.LoadIntermediate(computedWormData);
            Din.LoadIntermediate(computedWormData);
        }
    }
}
