/*
 * Keeps the calculation options as one set of flags plus a separate materials-reload switch, and
 * ComputePlots reads and writes one flag of that set.
 */
namespace TFlex.Gears.Plugin
{
    internal class CalculationOptions
    {
        public bool ReloadMaterials { get; set; } = true;
        public bool ComputePlots
        {
            get { return this.Current.HasFlag(CalculationOption.ComputePlots); }
            set { this.Set(CalculationOption.ComputePlots, value); }
        }

        public CalculationOption Current { get; set; }

        internal bool HasFlag(CalculationOption option)
        {
            return this.Current.HasFlag(option);
        }

        /// <summary>
        /// True when every flag set in the other options is also set here, so an other set with no
        /// flags always matches.
        /// </summary>
        internal bool Contains(CalculationOptions options)
        {
            return this.Current.HasFlag(options.Current);
        }
        
        public void Set(CalculationOption option, bool value)
        {
            if(value)
                this.Current |= option;
            else if (this.Current.HasFlag(option))
                this.Current &= ~option;
        }
    }
}
