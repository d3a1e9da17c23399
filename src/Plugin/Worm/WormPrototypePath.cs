/*
 * Small data holders. WormPrototypePath carries each part's prototype file, null for a part not
 * built. WormFragmentEditorInput bundles one file with the calculation results and input for a
 * fragment editor.
 */
namespace TFlex.Gears.Plugin.Worm
{
    internal class WormPrototypePath
    {
        public PrototypePath Worm { get; set; }
        public PrototypePath Gear { get; set; }
    }

    internal class WormFragmentEditorInput
    {
        public PrototypePath Path { get; }
        public Gears.Worm.Calculation.GearData GearData { get; }
        public WormGearInput GearInput { get; }

        public WormFragmentEditorInput(PrototypePath path, Gears.Worm.Calculation.GearData gearData, WormGearInput gearInput)
        {
            Path = path;
            this.GearData = gearData;
            GearInput = gearInput;
        }
    }
}
