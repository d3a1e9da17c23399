/*
 * Represents one side of a fit joint; editing its detail reports true, and its binding info is a
 * newly constructed ShaftBodyInfo.
 */
using TFlex.Gears.Plugin.Shaft;

namespace TFlex.Gears.Plugin.FitJoints
{
    internal class FitJointPart
    {
        public FitJointPart(BaseFitJointContext context)
        {
        } 

        public bool EditFitDetail()
        {
            return true;

        }

        
        public ShaftBodyInfo GetBindingInfo()
        {
            return new ShaftBodyInfo();
        }
    }
}
