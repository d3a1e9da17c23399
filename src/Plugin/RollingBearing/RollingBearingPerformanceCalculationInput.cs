/*
 * Bundles the inputs for three performance calculations, one for each standard named by its
 * properties. Each is copied through its own Assign, so this instance keeps its own objects.
 */
namespace TFlex.Gears.Plugin.RollingBearing
{
    public class RollingBearingPerformanceCalculationInput
    {

        public void Assign(RollingBearingPerformanceCalculationInput other)
        {
            this.GOST18854_2013Input.Assign(other.GOST18854_2013Input);
            this.GOST18855_2013Input.Assign(other.GOST18855_2013Input);
            this.ISO_TS16281_2008Input.Assign(other.ISO_TS16281_2008Input);
        }

        public RollingBearingGOST18854_2013Input GOST18854_2013Input { get; set; } = new RollingBearingGOST18854_2013Input();
        public RollingBearingGOST18855_2013Input GOST18855_2013Input { get; set; } = new RollingBearingGOST18855_2013Input();
        public RollingBearingISO_TS16281_2008Input ISO_TS16281_2008Input { get; set; } = new RollingBearingISO_TS16281_2008Input();
    }
}
