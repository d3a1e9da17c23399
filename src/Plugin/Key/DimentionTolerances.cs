 /*
  * Stores a lower and an upper tolerance value exactly as given, with no check of their order.
  */
 namespace TFlex.Gears.Plugin.Key
{
    public class DimentionTolerances
    {
        internal double LowerValue { get; set; }
        internal double UpperValue { get; set; }

        public DimentionTolerances(double lowerValue, double upperValue)
        {
            LowerValue = lowerValue;
            UpperValue = upperValue;
        }
    }
}
